/*
 * Maps each row of the database view dbo.vwMovRecepcoes onto one object through LINQ to SQL
 * attributes, so a DataContext query can return these rows as typed objects. Each public property
 * is bound by its ColumnAttribute to a column and, through Storage, to a private backing field.
 * LINQ to SQL writes query results straight into those fields, so the setters run only when
 * application code assigns a value. Nullable column types become Nullable<T> or string. NOT NULL
 * columns become plain value types or strings marked CanBeNull = false.
 */
using System;

namespace JalviVan.Fit.Classe.linq
{
    /// <summary>
    /// No column here sets IsPrimaryKey, so the DataContext has no identity for a row and cannot
    /// submit inserts, updates or deletes through this type; it serves for reading.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.vwMovRecepcoes")]
    public class vwMovRecepcoes
    {
        /// <summary>
        /// Each field below is the Storage target named by its column attribute, so renaming a
        /// field without updating that Storage string breaks materialization.
        /// </summary>
        private System.Guid _mov_idRecepcao;
        private System.Nullable<System.Guid> _mov_idReg;
        private System.Nullable<int> _cai_idCaixa;
        private System.Nullable<int> _cai_numCaixa;
        private string _mov_caixa;
        private int _mov_tpLanc;
        private string _mov_lancamento;
        /// <summary>
        /// Holds the whole XML column as a parsed element tree rather than as text.
        /// </summary>
        private System.Xml.Linq.XElement _mov_arqXML;
        private int _mov_indStatus;
        private string _mov_status;
        private System.DateTime _mov_data;
        private string _mov_motRevisao;
        private System.Nullable<int> _cai_indStatus;
        private string _mov_caixaStatus;
        /// <summary>
        /// LINQ to SQL creates each result object through this parameterless constructor and then
        /// fills the fields.
        /// </summary>
        public vwMovRecepcoes()
        {
        }
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_mov_idRecepcao", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid mov_idRecepcao
        {
            get
            {
                return this._mov_idRecepcao;
            }
            set
            {
                // Guid inequality compares the value, so assigning an equal Guid leaves the field
                // untouched; no change notification is raised in either case.
                if ((this._mov_idRecepcao != value))
                {
                    this._mov_idRecepcao = value;
                }
            }
        }
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_mov_idReg", DbType = "UniqueIdentifier")]
        public System.Nullable<System.Guid> mov_idReg
        {
            get
            {
                return this._mov_idReg;
            }
            set
            {
                // The lifted Nullable comparison treats null and null as equal and null and any
                // Guid as different, so only a real change is stored.
                if ((this._mov_idReg != value))
                {
                    this._mov_idReg = value;
                }
            }
        }
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cai_idCaixa", DbType = "Int")]
        public System.Nullable<int> cai_idCaixa
        {
            get
            {
                return this._cai_idCaixa;
            }
            set
            {
                if ((this._cai_idCaixa != value))
                {
                    this._cai_idCaixa = value;
                }
            }
        }
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cai_numCaixa", DbType = "Int")]
        public System.Nullable<int> cai_numCaixa
        {
            get
            {
                return this._cai_numCaixa;
            }
            set
            {
                if ((this._cai_numCaixa != value))
                {
                    this._cai_numCaixa = value;
                }
            }
        }
        /// <summary>
        /// The setter does not enforce the NVarChar length in the DbType; an over-long string is
        /// kept in memory as given.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_mov_caixa", DbType = "NVarChar(1006)")]
        public string mov_caixa
        {
            get
            {
                return this._mov_caixa;
            }
            set
            {
                if ((this._mov_caixa != value))
                {
                    this._mov_caixa = value;
                }
            }
        }
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_mov_tpLanc", DbType = "Int NOT NULL")]
        public int mov_tpLanc
        {
            get
            {
                return this._mov_tpLanc;
            }
            set
            {
                if ((this._mov_tpLanc != value))
                {
                    this._mov_tpLanc = value;
                }
            }
        }
        /// <summary>
        /// CanBeNull = false marks the column non-nullable for LINQ to SQL, but the setter itself
        /// still accepts null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_mov_lancamento", DbType = "VarChar(10) NOT NULL", CanBeNull = false)]
        public string mov_lancamento
        {
            get
            {
                return this._mov_lancamento;
            }
            set
            {
                if ((this._mov_lancamento != value))
                {
                    this._mov_lancamento = value;
                }
            }
        }
        /// <summary>
        /// UpdateCheck.Never keeps this column out of optimistic-concurrency comparisons, since SQL
        /// Server cannot compare xml values for equality.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_mov_arqXML", DbType = "Xml NOT NULL", CanBeNull = false, UpdateCheck = global::System.Data.Linq.Mapping.UpdateCheck.Never)]
        public System.Xml.Linq.XElement mov_arqXML
        {
            get
            {
                return this._mov_arqXML;
            }
            set
            {
                // XElement does not overload the equality operator, so this compares references: a
                // new element with identical content is still assigned, and editing the existing
                // element in place never passes through this setter.
                if ((this._mov_arqXML != value))
                {
                    this._mov_arqXML = value;
                }
            }
        }
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_mov_indStatus", DbType = "Int NOT NULL")]
        public int mov_indStatus
        {
            get
            {
                return this._mov_indStatus;
            }
            set
            {
                if ((this._mov_indStatus != value))
                {
                    this._mov_indStatus = value;
                }
            }
        }
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_mov_status", DbType = "VarChar(8) NOT NULL", CanBeNull = false)]
        public string mov_status
        {
            get
            {
                return this._mov_status;
            }
            set
            {
                if ((this._mov_status != value))
                {
                    this._mov_status = value;
                }
            }
        }
        /// <summary>
        /// Maps to SQL DateTime, which stores less precision than System.DateTime, so a value
        /// round-tripped through the database can differ in its last ticks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_mov_data", DbType = "DateTime NOT NULL")]
        public System.DateTime mov_data
        {
            get
            {
                return this._mov_data;
            }
            set
            {
                // DateTime inequality compares Ticks only and ignores Kind; for example, assigning
                // the same instant marked Utc over a Local value counts as equal and leaves the
                // old Kind in place.
                if ((this._mov_data != value))
                {
                    this._mov_data = value;
                }
            }
        }
        /// <summary>
        /// Unlike the 1006-character box column, this text column can hold up to 4000 characters
        /// and may be null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_mov_motRevisao", DbType = "NVarChar(4000)")]
        public string mov_motRevisao
        {
            get
            {
                return this._mov_motRevisao;
            }
            set
            {
                if ((this._mov_motRevisao != value))
                {
                    this._mov_motRevisao = value;
                }
            }
        }
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cai_indStatus", DbType = "Int")]
        public System.Nullable<int> cai_indStatus
        {
            get
            {
                return this._cai_indStatus;
            }
            set
            {
                if ((this._cai_indStatus != value))
                {
                    this._cai_indStatus = value;
                }
            }
        }
        /// <summary>
        /// Mapped as non-nullable even though the neighbouring cai_ columns are nullable; the
        /// setter does not check for null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_mov_caixaStatus", DbType = "VarChar(10) NOT NULL", CanBeNull = false)]
        public string mov_caixaStatus
        {
            get
            {
                return this._mov_caixaStatus;
            }
            set
            {
                if ((this._mov_caixaStatus != value))
                {
                    this._mov_caixaStatus = value;
                }
            }
        }
    }
}
