/*
 * Holds one row of a database function's result read through LINQ to SQL. It mixes nullable Guid,
 * int and DateTime properties with string properties, and each ColumnAttribute's Storage names the
 * private field that LINQ to SQL fills directly. The parameterless constructor creates the object
 * before the fields are set, so setters run only for assignments made by callers. String widths
 * exist only as declared NVarChar sizes: the class enforces none of them and converts nothing, so
 * each value is exactly what the function returned, with SQL NULL as null.
 */
namespace JalviVan.Fit.Classe.linq
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System;

    public class fn_informacoesDestNFeResult
    {
        /// <summary>
        /// Both Guid properties are nullable, so a row can carry no id at all. Code that filters on
        /// them must test HasValue, because comparing a null idDest with any Guid using == gives
        /// false.
        /// </summary>
        private System.Nullable<System.Guid> _idDest;

        private System.Nullable<System.Guid> _idMov;

        private System.Nullable<int> _idCadastro;

        private System.Nullable<int> _idRegime;

        private System.Nullable<int> _idEndereco;

        private string _doc;

        private string _xNome;

        private string _xLgr;

        private string _nro;

        private string _xCpl;

        private string _referencia;

        private string _xBairro;

        private System.Nullable<int> _cMun;

        private string _xMun;

        private string _uf;

        private string _cep;

        private System.Nullable<int> _cPais;

        private string _xPais;

        private string _fone;

        private System.Nullable<int> _indIEDest;

        private string _ie;

        private System.Nullable<int> _isUF;

        private string _im;

        private string _email;

        private System.Nullable<System.DateTime> _dtNasc;

        /// <summary>
        /// LINQ to SQL calls this constructor for every row. Any work added here runs once per row
        /// before the fields are filled, and a value it puts into a mapped field is replaced when
        /// that column is read.
        /// </summary>
        public fn_informacoesDestNFeResult()
        {
        }

        /// <summary>
        /// UniqueIdentifier columns map to Guid?. The setter's != compares the 16-byte values, so
        /// two Guid instances parsed from the same text are equal and the second assignment is
        /// skipped.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idDest", DbType="UniqueIdentifier")]
        public System.Nullable<System.Guid> idDest
        {
            get
            {
                return this._idDest;
            }
            set
            {
                if ((this._idDest != value))
                {
                    this._idDest = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idMov", DbType="UniqueIdentifier")]
        public System.Nullable<System.Guid> idMov
        {
            get
            {
                return this._idMov;
            }
            set
            {
                if ((this._idMov != value))
                {
                    this._idMov = value;
                }
            }
        }

        /// <summary>
        /// These Int columns map to int? and are independent values; nothing here checks that they
        /// refer to existing records.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idCadastro", DbType="Int")]
        public System.Nullable<int> idCadastro
        {
            get
            {
                return this._idCadastro;
            }
            set
            {
                if ((this._idCadastro != value))
                {
                    this._idCadastro = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idRegime", DbType="Int")]
        public System.Nullable<int> idRegime
        {
            get
            {
                return this._idRegime;
            }
            set
            {
                if ((this._idRegime != value))
                {
                    this._idRegime = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idEndereco", DbType="Int")]
        public System.Nullable<int> idEndereco
        {
            get
            {
                return this._idEndereco;
            }
            set
            {
                if ((this._idEndereco != value))
                {
                    this._idEndereco = value;
                }
            }
        }

        /// <summary>
        /// doc is declared NVarChar(20). String != is an ordinal value comparison, so "ABC"
        /// assigned over "ABC" is skipped, while "abc" assigned over "ABC" is stored; a null and a
        /// non-null string always differ.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_doc", DbType="NVarChar(20)")]
        public string doc
        {
            get
            {
                return this._doc;
            }
            set
            {
                // Values set in code are not checked against the declared width. A 25-character
                // string assigned to doc stays 25 characters in this object.
                if ((this._doc != value))
                {
                    this._doc = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xNome", DbType="NVarChar(60)")]
        public string xNome
        {
            get
            {
                return this._xNome;
            }
            set
            {
                if ((this._xNome != value))
                {
                    this._xNome = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xLgr", DbType="NVarChar(60)")]
        public string xLgr
        {
            get
            {
                return this._xLgr;
            }
            set
            {
                if ((this._xLgr != value))
                {
                    this._xLgr = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nro", DbType="NVarChar(60)")]
        public string nro
        {
            get
            {
                return this._nro;
            }
            set
            {
                if ((this._nro != value))
                {
                    this._nro = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xCpl", DbType="NVarChar(60)")]
        public string xCpl
        {
            get
            {
                return this._xCpl;
            }
            set
            {
                if ((this._xCpl != value))
                {
                    this._xCpl = value;
                }
            }
        }

        /// <summary>
        /// At NVarChar(250), referencia is the widest text column in the class; every other string
        /// column here is declared 60 characters or fewer.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_referencia", DbType="NVarChar(250)")]
        public string referencia
        {
            get
            {
                return this._referencia;
            }
            set
            {
                if ((this._referencia != value))
                {
                    this._referencia = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xBairro", DbType="NVarChar(60)")]
        public string xBairro
        {
            get
            {
                return this._xBairro;
            }
            set
            {
                if ((this._xBairro != value))
                {
                    this._xBairro = value;
                }
            }
        }

        /// <summary>
        /// cMun maps to int? and xMun to a string. The class stores each as returned and does not
        /// check one against the other.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cMun", DbType="Int")]
        public System.Nullable<int> cMun
        {
            get
            {
                return this._cMun;
            }
            set
            {
                if ((this._cMun != value))
                {
                    this._cMun = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xMun", DbType="NVarChar(60)")]
        public string xMun
        {
            get
            {
                return this._xMun;
            }
            set
            {
                if ((this._xMun != value))
                {
                    this._xMun = value;
                }
            }
        }

        /// <summary>
        /// uf is declared NVarChar(2), so text read from that column has at most two characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uf", DbType="NVarChar(2)")]
        public string uf
        {
            get
            {
                return this._uf;
            }
            set
            {
                if ((this._uf != value))
                {
                    this._uf = value;
                }
            }
        }

        /// <summary>
        /// cep is declared as text rather than a number, so leading zeros survive: "01234567" stays
        /// eight characters instead of becoming 1234567.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cep", DbType="NVarChar(8)")]
        public string cep
        {
            get
            {
                return this._cep;
            }
            set
            {
                if ((this._cep != value))
                {
                    this._cep = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cPais", DbType="Int")]
        public System.Nullable<int> cPais
        {
            get
            {
                return this._cPais;
            }
            set
            {
                if ((this._cPais != value))
                {
                    this._cPais = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xPais", DbType="NVarChar(60)")]
        public string xPais
        {
            get
            {
                return this._xPais;
            }
            set
            {
                if ((this._xPais != value))
                {
                    this._xPais = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fone", DbType="NVarChar(20)")]
        public string fone
        {
            get
            {
                return this._fone;
            }
            set
            {
                if ((this._fone != value))
                {
                    this._fone = value;
                }
            }
        }

        /// <summary>
        /// indIEDest and isUF are declared Int rather than Bit, so they arrive as int? and can hold
        /// any integer. Tests must compare numbers, e.g. isUF == 1, and a null value makes that
        /// comparison false.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_indIEDest", DbType="Int")]
        public System.Nullable<int> indIEDest
        {
            get
            {
                return this._indIEDest;
            }
            set
            {
                if ((this._indIEDest != value))
                {
                    this._indIEDest = value;
                }
            }
        }

        /// <summary>
        /// ie is declared NVarChar(14) and im NVarChar(15); the class applies neither limit to
        /// assigned values.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ie", DbType="NVarChar(14)")]
        public string ie
        {
            get
            {
                return this._ie;
            }
            set
            {
                if ((this._ie != value))
                {
                    this._ie = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isUF", DbType="Int")]
        public System.Nullable<int> isUF
        {
            get
            {
                return this._isUF;
            }
            set
            {
                if ((this._isUF != value))
                {
                    this._isUF = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_im", DbType="NVarChar(15)")]
        public string im
        {
            get
            {
                return this._im;
            }
            set
            {
                if ((this._im != value))
                {
                    this._im = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_email", DbType="NVarChar(60)")]
        public string email
        {
            get
            {
                // Like the other text columns, email is null when the function returns NULL, so a
                // call such as email.Trim() needs a null check first.
                return this._email;
            }
            set
            {
                if ((this._email != value))
                {
                    this._email = value;
                }
            }
        }

        /// <summary>
        /// DateTime equality compares only ticks and ignores Kind. Assigning the same instant with
        /// DateTimeKind.Utc over a stored value of another Kind is therefore skipped, and the old
        /// Kind stays. The DateTime column itself carries no time-zone information.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtNasc", DbType="DateTime")]
        public System.Nullable<System.DateTime> dtNasc
        {
            get
            {
                return this._dtNasc;
            }
            set
            {
                if ((this._dtNasc != value))
                {
                    this._dtNasc = value;
                }
            }
        }
    }
}
