/*
 * Holds seven row classes into which LINQ to SQL copies the columns of query results, one object
 * per row. Each public property carries a ColumnAttribute whose Storage names the private field
 * the mapper writes directly. Its DbType records the SQL type, length, precision and nullability
 * the values must fit. NOT NULL columns use plain CLR value types, or strings marked
 * CanBeNull=false. Nullable columns use Nullable<T>, so a NULL column reaches callers as null
 * rather than as a default. The classes share no state, never call each other and carry no change
 * tracking; every setter only skips the write when the new value equals the stored one.
 */
namespace JalviVan.Fit.Classe.linq
{
    /// <summary>
    /// One result row in which every column is NOT NULL. It pairs unprefixed columns with
    /// pro_-prefixed columns of the same kind and width: NCM with pro_ncm, uCom with pro_uCom, qCom
    /// with pro_qCom, cProd with pro_codProduto and xProd with pro_descProduto. One object
    /// therefore carries both sets of values side by side for a caller to compare.
    /// </summary>
    public class fn_tbMovProdImportacaoNFeResult
    {

        /// <summary>
        /// Backing store for idProduto. Because the ColumnAttribute names this field as Storage,
        /// LINQ to SQL writes it directly when reading a row and does not go through the property
        /// setter.
        /// </summary>
        private int _idProduto;

        private int _nItem;

        private string _cEAN;

        private string _cProd;

        private string _CFOP;

        private string _xProd;

        private decimal _qCom;

        private string _uCom;

        private decimal _vUnCom;

        private string _NCM;

        private string _CSTCSON;

        private string _idNfe;

        private string _xUrl;

        private bool _pro_indRevisado;

        private string _pro_codProduto;

        private string _pro_descProduto;

        private int _pro_idImposto;

        private string _pro_ncm;

        private string _pro_uCom;

        private decimal _pro_qCom;

        private decimal _pro_vProd;

        /// <summary>
        /// LINQ to SQL creates each row object with this parameterless constructor and then fills
        /// the fields. An object built by hand keeps the CLR defaults until assigned: 0 for
        /// numbers, false for the bool and null for every string.
        /// </summary>
        public fn_tbMovProdImportacaoNFeResult()
        {
        }

        /// <summary>
        /// Int NOT NULL maps to a plain int with no Nullable wrapper, because the column never
        /// holds NULL; a hand-built object reports 0 here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idProduto", DbType="Int NOT NULL")]
        public int idProduto
        {
            get
            {
                return this._idProduto;
            }
            set
            {
                // Assigning the value already stored does nothing. With no change event or dirty
                // flag in this class, skipping the write and doing it have the same visible
                // effect.
                if ((this._idProduto != value))
                {
                    this._idProduto = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nItem", DbType="Int NOT NULL")]
        public int nItem
        {
            get
            {
                return this._nItem;
            }
            set
            {
                if ((this._nItem != value))
                {
                    this._nItem = value;
                }
            }
        }

        /// <summary>
        /// CanBeNull=false tells the mapper the column holds no NULL. The field itself can still be
        /// null on an object made with the constructor, since nothing assigns it a starting value.
        /// NVarChar(60) caps values read from this column at 60 characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cEAN", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
        public string cEAN
        {
            get
            {
                return this._cEAN;
            }
            set
            {
                // String != compares content ordinally, not references: a different string
                // instance with the same characters counts as equal and is not written. Null and
                // "" count as different, so assigning "" over null does write.
                if ((this._cEAN != value))
                {
                    this._cEAN = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cProd", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
        public string cProd
        {
            get
            {
                return this._cProd;
            }
            set
            {
                if ((this._cProd != value))
                {
                    this._cProd = value;
                }
            }
        }

        /// <summary>
        /// Four-character column, so any value read here is at most four characters long.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CFOP", DbType="NVarChar(4) NOT NULL", CanBeNull=false)]
        public string CFOP
        {
            get
            {
                return this._CFOP;
            }
            set
            {
                if ((this._CFOP != value))
                {
                    this._CFOP = value;
                }
            }
        }

        /// <summary>
        /// 120-character column, the same width as pro_descProduto below, so a value from one
        /// column always fits the width of the other.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xProd", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
        public string xProd
        {
            get
            {
                return this._xProd;
            }
            set
            {
                if ((this._xProd != value))
                {
                    this._xProd = value;
                }
            }
        }

        /// <summary>
        /// Decimal(16,4) allows 16 digits in total with 4 after the point, so the largest magnitude
        /// is 999999999999.9999, with 12 digits before the point.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_qCom", DbType="Decimal(16,4) NOT NULL")]
        public decimal qCom
        {
            get
            {
                return this._qCom;
            }
            set
            {
                // Decimal equality ignores trailing zeros. If the field holds 2.5 and 2.5000 is
                // assigned, the two count as equal, so the field keeps scale 1 and ToString still
                // prints one decimal place rather than four.
                if ((this._qCom != value))
                {
                    this._qCom = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uCom", DbType="NVarChar(6) NOT NULL", CanBeNull=false)]
        public string uCom
        {
            get
            {
                return this._uCom;
            }
            set
            {
                if ((this._uCom != value))
                {
                    this._uCom = value;
                }
            }
        }

        /// <summary>
        /// Decimal(21,10) allows 11 digits before the point and 10 after, so the smallest positive
        /// step is 0.0000000001. This is finer than the four places of the quantity columns.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vUnCom", DbType="Decimal(21,10) NOT NULL")]
        public decimal vUnCom
        {
            get
            {
                return this._vUnCom;
            }
            set
            {
                if ((this._vUnCom != value))
                {
                    this._vUnCom = value;
                }
            }
        }

        /// <summary>
        /// Same NVarChar(8) width as pro_ncm, so the two values can be compared as plain strings
        /// without either one being cut short.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NCM", DbType="NVarChar(8) NOT NULL", CanBeNull=false)]
        public string NCM
        {
            get
            {
                return this._NCM;
            }
            set
            {
                if ((this._NCM != value))
                {
                    this._NCM = value;
                }
            }
        }

        /// <summary>
        /// Three-character column read as a string, not a number, so leading zeros survive as they
        /// were stored.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CSTCSON", DbType="NVarChar(3) NOT NULL", CanBeNull=false)]
        public string CSTCSON
        {
            get
            {
                return this._CSTCSON;
            }
            set
            {
                if ((this._CSTCSON != value))
                {
                    this._CSTCSON = value;
                }
            }
        }

        /// <summary>
        /// Despite the id prefix, this is text of up to 47 characters, not an int or Guid, so any
        /// comparison on it is a string comparison.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idNfe", DbType="NVarChar(47) NOT NULL", CanBeNull=false)]
        public string idNfe
        {
            get
            {
                return this._idNfe;
            }
            set
            {
                if ((this._idNfe != value))
                {
                    this._idNfe = value;
                }
            }
        }

        /// <summary>
        /// 100-character text column; like the other strings here it is marked CanBeNull=false.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xUrl", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
        public string xUrl
        {
            get
            {
                return this._xUrl;
            }
            set
            {
                if ((this._xUrl != value))
                {
                    this._xUrl = value;
                }
            }
        }

        /// <summary>
        /// Bit NOT NULL maps to bool, so there is no third, unknown state; a hand-built object
        /// starts at false.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_indRevisado", DbType="Bit NOT NULL")]
        public bool pro_indRevisado
        {
            get
            {
                return this._pro_indRevisado;
            }
            set
            {
                if ((this._pro_indRevisado != value))
                {
                    this._pro_indRevisado = value;
                }
            }
        }

        /// <summary>
        /// 60 characters wide, matching cProd, so either value fits the width of the other.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_codProduto", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
        public string pro_codProduto
        {
            get
            {
                return this._pro_codProduto;
            }
            set
            {
                if ((this._pro_codProduto != value))
                {
                    this._pro_codProduto = value;
                }
            }
        }

        /// <summary>
        /// 120 characters wide, matching xProd.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descProduto", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
        public string pro_descProduto
        {
            get
            {
                return this._pro_descProduto;
            }
            set
            {
                if ((this._pro_descProduto != value))
                {
                    this._pro_descProduto = value;
                }
            }
        }

        /// <summary>
        /// Int NOT NULL like idProduto, so a missing link cannot arrive as null; a hand-built
        /// object holds 0.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idImposto", DbType="Int NOT NULL")]
        public int pro_idImposto
        {
            get
            {
                return this._pro_idImposto;
            }
            set
            {
                if ((this._pro_idImposto != value))
                {
                    this._pro_idImposto = value;
                }
            }
        }

        /// <summary>
        /// Eight characters wide, matching NCM.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ncm", DbType="NVarChar(8) NOT NULL", CanBeNull=false)]
        public string pro_ncm
        {
            get
            {
                return this._pro_ncm;
            }
            set
            {
                if ((this._pro_ncm != value))
                {
                    this._pro_ncm = value;
                }
            }
        }

        /// <summary>
        /// Six characters wide, matching uCom.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_uCom", DbType="NVarChar(6) NOT NULL", CanBeNull=false)]
        public string pro_uCom
        {
            get
            {
                return this._pro_uCom;
            }
            set
            {
                if ((this._pro_uCom != value))
                {
                    this._pro_uCom = value;
                }
            }
        }

        /// <summary>
        /// Same Decimal(16,4) as qCom, so both quantities hold four places after the point and
        /// compare directly.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_qCom", DbType="Decimal(16,4) NOT NULL")]
        public decimal pro_qCom
        {
            get
            {
                return this._pro_qCom;
            }
            set
            {
                if ((this._pro_qCom != value))
                {
                    this._pro_qCom = value;
                }
            }
        }

        /// <summary>
        /// Uses Decimal(21,10), the same type as vUnCom, rather than the Decimal(16,4) of the
        /// quantity columns; it keeps up to ten places after the point.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_vProd", DbType="Decimal(21,10) NOT NULL")]
        public decimal pro_vProd
        {
            get
            {
                return this._pro_vProd;
            }
            set
            {
                if ((this._pro_vProd != value))
                {
                    this._pro_vProd = value;
                }
            }
        }
    }
}
namespace JalviVan.Fit.Classe.linq
{
    /// <summary>
    /// Row of four columns, all nullable: two UniqueIdentifier columns, a 30-character text and a
    /// 100-character text. Any property may come back null.
    /// </summary>
    public class fn_tbMovProdInfsResult
    {

        /// <summary>
        /// Nullable because the column lacks NOT NULL. A NULL arrives as null, not as Guid.Empty,
        /// so callers must test HasValue before reading Value.
        /// </summary>
        private System.Nullable<System.Guid> _prod_idInf;

        private System.Nullable<System.Guid> _prod_idProd;

        private string _prod_descCampo;

        private string _prod_vCampo;

        public fn_tbMovProdInfsResult()
        {
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_idInf", DbType="UniqueIdentifier")]
        public System.Nullable<System.Guid> prod_idInf
        {
            get
            {
                return this._prod_idInf;
            }
            set
            {
                // The lifted != on Nullable<Guid> treats null and null as equal and null and a
                // value as unequal. Assigning null over a Guid therefore writes, while assigning
                // null over null does not.
                if ((this._prod_idInf != value))
                {
                    this._prod_idInf = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_idProd", DbType="UniqueIdentifier")]
        public System.Nullable<System.Guid> prod_idProd
        {
            get
            {
                return this._prod_idProd;
            }
            set
            {
                if ((this._prod_idProd != value))
                {
                    this._prod_idProd = value;
                }
            }
        }

        /// <summary>
        /// Unlike the strings in the first class, this column has no CanBeNull=false, so the mapper
        /// accepts NULL here and the property can hold null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_descCampo", DbType="NVarChar(30)")]
        public string prod_descCampo
        {
            get
            {
                return this._prod_descCampo;
            }
            set
            {
                if ((this._prod_descCampo != value))
                {
                    this._prod_descCampo = value;
                }
            }
        }

        /// <summary>
        /// 100-character nullable text, with the same null handling as prod_descCampo.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_vCampo", DbType="NVarChar(100)")]
        public string prod_vCampo
        {
            get
            {
                return this._prod_vCampo;
            }
            set
            {
                if ((this._prod_vCampo != value))
                {
                    this._prod_vCampo = value;
                }
            }
        }
    }
}
namespace JalviVan.Fit.Classe.linq
{
    /// <summary>
    /// Row whose only NOT NULL columns are a Guid and an int. After them come two parallel groups
    /// of nullable columns, one suffixed Abertura and one suffixed Fechamento; each group has an
    /// int id, a user text, a Decimal(15,2) value, a payment id, a date and a payment text. Three
    /// nullable sys_ columns follow. Any column in either group may be null on its own, so callers
    /// check each one.
    /// </summary>
    public class fn_tbMovSessoesResult
    {

        /// <summary>
        /// UniqueIdentifier NOT NULL maps to a plain Guid; a hand-built object holds Guid.Empty
        /// here.
        /// </summary>
        private System.Guid _mov_idSessao;

        private int _mov_idCaixa;

        /// <summary>
        /// Nullable int: a NULL column leaves this null rather than 0, so a null and a real 0 stay
        /// apart.
        /// </summary>
        private System.Nullable<int> _mov_idAbertura;

        private string _mov_usuAbertura;

        /// <summary>
        /// Decimal(15,2) allows 13 digits before the point and 2 after, so the largest magnitude is
        /// 9999999999999.99.
        /// </summary>
        private System.Nullable<decimal> _mov_vAbertura;

        private System.Nullable<int> _mov_idPagAbertura;

        /// <summary>
        /// Nullable DateTime, so a missing date arrives as null, not as DateTime.MinValue.
        /// </summary>
        private System.Nullable<System.DateTime> _mov_dAbertura;

        private string _mov_descPagAbertura;

        private System.Nullable<int> _mov_idFechamento;

        private string _mov_usuFechamento;

        private System.Nullable<decimal> _mov_vFechamento;

        private System.Nullable<int> _mov_idPagFechamento;

        private System.Nullable<System.DateTime> _mov_dFechamento;

        private string _mov_descPagFechamento;

        private System.Nullable<int> _sys_idInsert;

        private System.Nullable<System.DateTime> _sys_dInsert;

        private System.Nullable<System.DateTime> _sys_dUpdate;

        /// <summary>
        /// Parameterless constructor used by LINQ to SQL. The nullable fields start as null and the
        /// two plain fields start as Guid.Empty and 0.
        /// </summary>
        public fn_tbMovSessoesResult()
        {
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idSessao", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid mov_idSessao
        {
            get
            {
                return this._mov_idSessao;
            }
            set
            {
                // Guid != compares all 16 bytes, so only an identical value skips the write.
                if ((this._mov_idSessao != value))
                {
                    this._mov_idSessao = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idCaixa", DbType="Int NOT NULL")]
        public int mov_idCaixa
        {
            get
            {
                return this._mov_idCaixa;
            }
            set
            {
                if ((this._mov_idCaixa != value))
                {
                    this._mov_idCaixa = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idAbertura", DbType="Int")]
        public System.Nullable<int> mov_idAbertura
        {
            get
            {
                return this._mov_idAbertura;
            }
            set
            {
                if ((this._mov_idAbertura != value))
                {
                    this._mov_idAbertura = value;
                }
            }
        }

        /// <summary>
        /// 120-character nullable text; it has no CanBeNull flag, so null is accepted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_usuAbertura", DbType="NVarChar(120)")]
        public string mov_usuAbertura
        {
            get
            {
                return this._mov_usuAbertura;
            }
            set
            {
                if ((this._mov_usuAbertura != value))
                {
                    this._mov_usuAbertura = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vAbertura", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> mov_vAbertura
        {
            get
            {
                return this._mov_vAbertura;
            }
            set
            {
                if ((this._mov_vAbertura != value))
                {
                    this._mov_vAbertura = value;
                }
            }
        }

        /// <summary>
        /// Nullable int, separate from mov_idAbertura. One can be null while the other holds a
        /// value.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idPagAbertura", DbType="Int")]
        public System.Nullable<int> mov_idPagAbertura
        {
            get
            {
                return this._mov_idPagAbertura;
            }
            set
            {
                if ((this._mov_idPagAbertura != value))
                {
                    this._mov_idPagAbertura = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_dAbertura", DbType="DateTime")]
        public System.Nullable<System.DateTime> mov_dAbertura
        {
            get
            {
                return this._mov_dAbertura;
            }
            set
            {
                // DateTime equality compares Ticks only and ignores Kind. A Utc value and a Local
                // value with the same ticks count as equal here, so the assignment is skipped and
                // the stored Kind stays.
                if ((this._mov_dAbertura != value))
                {
                    this._mov_dAbertura = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_descPagAbertura", DbType="NVarChar(60)")]
        public string mov_descPagAbertura
        {
            get
            {
                return this._mov_descPagAbertura;
            }
            set
            {
                if ((this._mov_descPagAbertura != value))
                {
                    this._mov_descPagAbertura = value;
                }
            }
        }

        /// <summary>
        /// Same type as mov_idAbertura, so both groups carry an id of the same kind.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idFechamento", DbType="Int")]
        public System.Nullable<int> mov_idFechamento
        {
            get
            {
                return this._mov_idFechamento;
            }
            set
            {
                if ((this._mov_idFechamento != value))
                {
                    this._mov_idFechamento = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_usuFechamento", DbType="NVarChar(120)")]
        public string mov_usuFechamento
        {
            get
            {
                return this._mov_usuFechamento;
            }
            set
            {
                if ((this._mov_usuFechamento != value))
                {
                    this._mov_usuFechamento = value;
                }
            }
        }

        /// <summary>
        /// Same Decimal(15,2) as mov_vAbertura, so both values hold exactly two places after the
        /// point.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vFechamento", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> mov_vFechamento
        {
            get
            {
                return this._mov_vFechamento;
            }
            set
            {
                if ((this._mov_vFechamento != value))
                {
                    this._mov_vFechamento = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idPagFechamento", DbType="Int")]
        public System.Nullable<int> mov_idPagFechamento
        {
            get
            {
                return this._mov_idPagFechamento;
            }
            set
            {
                if ((this._mov_idPagFechamento != value))
                {
                    this._mov_idPagFechamento = value;
                }
            }
        }

        /// <summary>
        /// Nullable DateTime with the same Kind-blind comparison in its setter as mov_dAbertura.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_dFechamento", DbType="DateTime")]
        public System.Nullable<System.DateTime> mov_dFechamento
        {
            get
            {
                return this._mov_dFechamento;
            }
            set
            {
                if ((this._mov_dFechamento != value))
                {
                    this._mov_dFechamento = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_descPagFechamento", DbType="NVarChar(60)")]
        public string mov_descPagFechamento
        {
            get
            {
                return this._mov_descPagFechamento;
            }
            set
            {
                if ((this._mov_descPagFechamento != value))
                {
                    this._mov_descPagFechamento = value;
                }
            }
        }

        /// <summary>
        /// Nullable here, while the column of the same name in fn_tbMovSessoesValoresResult is Int
        /// NOT NULL. Code that copies between the two classes must handle null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_idInsert", DbType="Int")]
        public System.Nullable<int> sys_idInsert
        {
            get
            {
                return this._sys_idInsert;
            }
            set
            {
                if ((this._sys_idInsert != value))
                {
                    this._sys_idInsert = value;
                }
            }
        }

        /// <summary>
        /// Nullable here, but a plain DateTime NOT NULL in fn_tbMovSessoesValoresResult.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dInsert", DbType="DateTime")]
        public System.Nullable<System.DateTime> sys_dInsert
        {
            get
            {
                return this._sys_dInsert;
            }
            set
            {
                if ((this._sys_dInsert != value))
                {
                    this._sys_dInsert = value;
                }
            }
        }

        /// <summary>
        /// Nullable DateTime; no other class in this set has this column.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dUpdate", DbType="DateTime")]
        public System.Nullable<System.DateTime> sys_dUpdate
        {
            get
            {
                return this._sys_dUpdate;
            }
            set
            {
                if ((this._sys_dUpdate != value))
                {
                    this._sys_dUpdate = value;
                }
            }
        }
    }
}
namespace JalviVan.Fit.Classe.linq
{
    /// <summary>
    /// Row in which every column is NOT NULL except the Xml one. It has two Guids, an int with a
    /// 60-character text, another int with a 120-character text, two more ints, a 10-character
    /// text, a Decimal(15,2) amount, a 500-character text, an XML element and two sys_ columns.
    /// </summary>
    public class fn_tbMovSessoesValoresResult
    {

        private System.Guid _mov_idValor;

        /// <summary>
        /// Same name and Guid type as mov_idSessao in fn_tbMovSessoesResult, so values from the two
        /// classes compare directly with ==.
        /// </summary>
        private System.Guid _mov_idSessao;

        private int _mov_idPag;

        private string _mov_descPag;

        private int _mov_idOperador;

        private string _cad_login;

        private int _mov_tpLancamento;

        private int _mov_nSeq;

        private string _mov_descTpLancamento;

        private decimal _mov_vLanc;

        private string _mov_obs;

        /// <summary>
        /// Holds the Xml column as an XElement; it is the only reference-typed field here that is
        /// not a string.
        /// </summary>
        private System.Xml.Linq.XElement _mov_xmlAdic;

        private int _sys_idInsert;

        private System.DateTime _sys_dInsert;

        /// <summary>
        /// Parameterless constructor. The Guids start as Guid.Empty, the ints as 0, sys_dInsert as
        /// DateTime.MinValue, and the strings and XElement as null.
        /// </summary>
        public fn_tbMovSessoesValoresResult()
        {
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idValor", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid mov_idValor
        {
            get
            {
                return this._mov_idValor;
            }
            set
            {
                if ((this._mov_idValor != value))
                {
                    this._mov_idValor = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idSessao", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid mov_idSessao
        {
            get
            {
                return this._mov_idSessao;
            }
            set
            {
                if ((this._mov_idSessao != value))
                {
                    this._mov_idSessao = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idPag", DbType="Int NOT NULL")]
        public int mov_idPag
        {
            get
            {
                return this._mov_idPag;
            }
            set
            {
                if ((this._mov_idPag != value))
                {
                    this._mov_idPag = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_descPag", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
        public string mov_descPag
        {
            get
            {
                return this._mov_descPag;
            }
            set
            {
                if ((this._mov_descPag != value))
                {
                    this._mov_descPag = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idOperador", DbType="Int NOT NULL")]
        public int mov_idOperador
        {
            get
            {
                return this._mov_idOperador;
            }
            set
            {
                if ((this._mov_idOperador != value))
                {
                    this._mov_idOperador = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_login", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
        public string cad_login
        {
            get
            {
                return this._cad_login;
            }
            set
            {
                if ((this._cad_login != value))
                {
                    this._cad_login = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpLancamento", DbType="Int NOT NULL")]
        public int mov_tpLancamento
        {
            get
            {
                return this._mov_tpLancamento;
            }
            set
            {
                if ((this._mov_tpLancamento != value))
                {
                    this._mov_tpLancamento = value;
                }
            }
        }

        /// <summary>
        /// Int NOT NULL, so a hand-built object reports 0 rather than null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_nSeq", DbType="Int NOT NULL")]
        public int mov_nSeq
        {
            get
            {
                return this._mov_nSeq;
            }
            set
            {
                if ((this._mov_nSeq != value))
                {
                    this._mov_nSeq = value;
                }
            }
        }

        /// <summary>
        /// VarChar rather than NVarChar, so the column stores non-Unicode text in the database; in
        /// C# it is an ordinary string either way.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_descTpLancamento", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
        public string mov_descTpLancamento
        {
            get
            {
                return this._mov_descTpLancamento;
            }
            set
            {
                if ((this._mov_descTpLancamento != value))
                {
                    this._mov_descTpLancamento = value;
                }
            }
        }

        /// <summary>
        /// Decimal(15,2) NOT NULL, so amounts carry two places after the point and never arrive as
        /// null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vLanc", DbType="Decimal(15,2) NOT NULL")]
        public decimal mov_vLanc
        {
            get
            {
                return this._mov_vLanc;
            }
            set
            {
                if ((this._mov_vLanc != value))
                {
                    this._mov_vLanc = value;
                }
            }
        }

        /// <summary>
        /// Non-Unicode, up to 500 characters, and NOT NULL; an empty value arrives as "" rather
        /// than null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_obs", DbType="VarChar(500) NOT NULL", CanBeNull=false)]
        public string mov_obs
        {
            get
            {
                return this._mov_obs;
            }
            set
            {
                if ((this._mov_obs != value))
                {
                    this._mov_obs = value;
                }
            }
        }

        /// <summary>
        /// UpdateCheck.Never keeps this column out of LINQ to SQL optimistic-concurrency checks. It
        /// is the only column in this class without NOT NULL, so mov_xmlAdic can be null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_xmlAdic", DbType="Xml", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
        public System.Xml.Linq.XElement mov_xmlAdic
        {
            get
            {
                return this._mov_xmlAdic;
            }
            set
            {
                // XElement defines no == operator, so != compares references. A second element
                // with identical XML still counts as different and is written; only the same
                // instance is skipped.
                if ((this._mov_xmlAdic != value))
                {
                    this._mov_xmlAdic = value;
                }
            }
        }

        /// <summary>
        /// Plain int here, unlike the Nullable&lt;int&gt; column of the same name in
        /// fn_tbMovSessoesResult.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_idInsert", DbType="Int NOT NULL")]
        public int sys_idInsert
        {
            get
            {
                return this._sys_idInsert;
            }
            set
            {
                if ((this._sys_idInsert != value))
                {
                    this._sys_idInsert = value;
                }
            }
        }

        /// <summary>
        /// DateTime NOT NULL; a hand-built object holds DateTime.MinValue until set.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dInsert", DbType="DateTime NOT NULL")]
        public System.DateTime sys_dInsert
        {
            get
            {
                return this._sys_dInsert;
            }
            set
            {
                if ((this._sys_dInsert != value))
                {
                    this._sys_dInsert = value;
                }
            }
        }
    }
}
namespace JalviVan.Fit.Classe.linq
{
    /// <summary>
    /// Row of four nullable columns: an int Ordem, an int payment id, a 60-character text and a
    /// Decimal(15,2) value. Any of them can be null independently of the others.
    /// </summary>
    public class fn_tbPagDadosFechamentoResult
    {

        /// <summary>
        /// Nullable int. When rows are sorted by this property with the default comparer, nulls
        /// sort before any value, so a row with null comes before a row with 1.
        /// </summary>
        private System.Nullable<int> _Ordem;

        private System.Nullable<int> _pag_idPag;

        private string _pag_descPag;

        /// <summary>
        /// Decimal(15,2), the same type as mov_vFechamento in fn_tbMovSessoesResult, so values of
        /// the two properties compare without any scale difference.
        /// </summary>
        private System.Nullable<decimal> _pag_vFechamento;

        public fn_tbPagDadosFechamentoResult()
        {
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ordem", DbType="Int")]
        public System.Nullable<int> Ordem
        {
            get
            {
                return this._Ordem;
            }
            set
            {
                if ((this._Ordem != value))
                {
                    this._Ordem = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_idPag", DbType="Int")]
        public System.Nullable<int> pag_idPag
        {
            get
            {
                return this._pag_idPag;
            }
            set
            {
                if ((this._pag_idPag != value))
                {
                    this._pag_idPag = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_descPag", DbType="NVarChar(60)")]
        public string pag_descPag
        {
            get
            {
                return this._pag_descPag;
            }
            set
            {
                if ((this._pag_descPag != value))
                {
                    this._pag_descPag = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_vFechamento", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> pag_vFechamento
        {
            get
            {
                return this._pag_vFechamento;
            }
            set
            {
                // Lifted != on Nullable<decimal>: 10.0 and 10.00 count as equal, and null and 0
                // count as unequal.
                if ((this._pag_vFechamento != value))
                {
                    this._pag_vFechamento = value;
                }
            }
        }
    }
}
namespace JalviVan.Fit.Classe.linq
{
    /// <summary>
    /// Single-column row: each object carries one NOT NULL Guid, so a result set of these is a list
    /// of identifiers.
    /// </summary>
    public class fn_tbPendenciasEnvioResult
    {

        private System.Guid _mov_idMov;

        public fn_tbPendenciasEnvioResult()
        {
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idMov", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid mov_idMov
        {
            get
            {
                return this._mov_idMov;
            }
            set
            {
                // Guid compare: only a different identifier replaces the stored one.
                if ((this._mov_idMov != value))
                {
                    this._mov_idMov = value;
                }
            }
        }
    }
}
namespace JalviVan.Fit.Classe.linq
{
    /// <summary>
    /// Row in which every column is NOT NULL: an int, four VarChar texts, a DateTime and two
    /// Decimal(15,4) amounts. The emission moment appears twice, once as pro_dhEmiDate and once as
    /// the text pro_dhEmi.
    /// </summary>
    public class fn_tbProdutoDadosVendasResult
    {

        private int _pro_nNf;

        private string _mov_descTp;

        /// <summary>
        /// Typed DateTime copy of the moment that pro_dhEmi also holds as text. The class does not
        /// link the two, so assigning one leaves the other unchanged.
        /// </summary>
        private System.DateTime _pro_dhEmiDate;

        /// <summary>
        /// Text of up to 20 characters read straight from the column; nothing here parses it or
        /// keeps it in step with pro_dhEmiDate.
        /// </summary>
        private string _pro_dhEmi;

        private string _pro_doc;

        private string _pro_xNome;

        private decimal _pro_qCom;

        private decimal _pro_vProd;

        public fn_tbProdutoDadosVendasResult()
        {
        }

        /// <summary>
        /// Int NOT NULL, so a hand-built object reports 0 here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_nNf", DbType="Int NOT NULL")]
        public int pro_nNf
        {
            get
            {
                return this._pro_nNf;
            }
            set
            {
                if ((this._pro_nNf != value))
                {
                    this._pro_nNf = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_descTp", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
        public string mov_descTp
        {
            get
            {
                return this._mov_descTp;
            }
            set
            {
                if ((this._mov_descTp != value))
                {
                    this._mov_descTp = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_dhEmiDate", DbType="DateTime NOT NULL")]
        public System.DateTime pro_dhEmiDate
        {
            get
            {
                return this._pro_dhEmiDate;
            }
            set
            {
                // DateTime != compares ticks and ignores Kind, as in the session class.
                if ((this._pro_dhEmiDate != value))
                {
                    this._pro_dhEmiDate = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_dhEmi", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
        public string pro_dhEmi
        {
            get
            {
                return this._pro_dhEmi;
            }
            set
            {
                if ((this._pro_dhEmi != value))
                {
                    this._pro_dhEmi = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_doc", DbType="VarChar(80) NOT NULL", CanBeNull=false)]
        public string pro_doc
        {
            get
            {
                return this._pro_doc;
            }
            set
            {
                if ((this._pro_doc != value))
                {
                    this._pro_doc = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_xNome", DbType="VarChar(60) NOT NULL", CanBeNull=false)]
        public string pro_xNome
        {
            get
            {
                return this._pro_xNome;
            }
            set
            {
                if ((this._pro_xNome != value))
                {
                    this._pro_xNome = value;
                }
            }
        }

        /// <summary>
        /// Decimal(15,4) leaves 11 digits before the point, one fewer than the Decimal(16,4)
        /// pro_qCom in fn_tbMovProdImportacaoNFeResult. A value of 100000000000 fits there but not
        /// in this column.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_qCom", DbType="Decimal(15,4) NOT NULL")]
        public decimal pro_qCom
        {
            get
            {
                return this._pro_qCom;
            }
            set
            {
                if ((this._pro_qCom != value))
                {
                    this._pro_qCom = value;
                }
            }
        }

        /// <summary>
        /// Same name as pro_vProd in the first class but only four places after the point instead
        /// of ten. A value such as 1.2345678901 from there does not fit this column's scale.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_vProd", DbType="Decimal(15,4) NOT NULL")]
        public decimal pro_vProd
        {
            get
            {
                return this._pro_vProd;
            }
            set
            {
                // Decimal equality ignores scale, so assigning 5.0000 over 5 keeps the stored 5
                // and its scale of zero.
                if ((this._pro_vProd != value))
                {
                    this._pro_vProd = value;
                }
            }
        }
    }
}
