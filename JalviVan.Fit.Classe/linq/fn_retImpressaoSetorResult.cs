/*
 * Holds one row of a query result with 24 columns. Each is mapped by a LINQ to SQL ColumnAttribute
 * to the private field named in Storage, which LINQ to SQL writes directly when materializing rows
 * instead of calling the setters. No column is declared NOT NULL, so every value-type member is
 * Nullable and every string may be null. A consumer must test HasValue or null before formatting
 * any of them. Types span Guid, int, decimals of several scales, DateTime, and strings from
 * fixed-length Char(3) to unbounded NVarChar(MAX).
 */
namespace JalviVan.Fit.Classe.linq
{
    using System;
    using System.Data.Linq.Mapping;
    
    
    /// <summary>
    /// Without a TableAttribute, LINQ to SQL does not track these objects, so changes to them stay
    /// in memory only.
    /// </summary>
    public class fn_retImpressaoSetorResult
    {
        
        /// <summary>
        /// A nullable Guid, separate from the int ped_idProduto. Nothing in this class derives one
        /// from the other.
        /// </summary>
        private System.Nullable<System.Guid> _ped_idProd;
        
        private System.Nullable<int> _ped_idItem;
        
        private System.Nullable<int> _ped_idPedido;
        
        private System.Nullable<int> _ped_serie;
        
        /// <summary>
        /// NVarChar(MAX) has no fixed length limit, so a single value may be very large.
        /// </summary>
        private string _ped_infAdic;
        
        /// <summary>
        /// Kept as text rather than a number, so values sort as strings: "10" orders before "9".
        /// Any leading zeros are kept.
        /// </summary>
        private string _ped_nroComanda;
        
        /// <summary>
        /// Same VarChar(200) text storage and string ordering as ped_nroComanda.
        /// </summary>
        private string _ped_nroMesa;
        
        private System.Nullable<int> _ped_idProduto;
        
        private string _ped_codProduto;
        
        private string _ped_descProduto;
        
        private string _ped_descOpcoes;
        
        /// <summary>
        /// Decimal(21,10) leaves 11 integer digits and 10 decimals, for example
        /// 99999999999.9999999999 at most.
        /// </summary>
        private System.Nullable<decimal> _ped_vUnCom;
        
        /// <summary>
        /// Decimal(15,4), so a stored 1.5 arrives as 1.5000.
        /// </summary>
        private System.Nullable<decimal> _ped_qCom;
        
        private string _ped_uCom;
        
        /// <summary>
        /// This class never computes ped_vProd from ped_vUnCom and ped_qCom. If a caller multiplies
        /// those two, the scales add: 2.5000000000 × 3.0000 gives 7.50000000000000 with 14
        /// decimals, while ped_vProd holds two.
        /// </summary>
        private System.Nullable<decimal> _ped_vProd;
        
        private string _ped_codVendedor;
        
        private string _ped_infAdProd;
        
        private string _ped_descSetor;
        
        /// <summary>
        /// Three separate nullable Int indicators follow. For each, null and 0 are different
        /// values.
        /// </summary>
        private System.Nullable<int> _ped_indStatus;
        
        private System.Nullable<int> _ped_indEnvio;
        
        private System.Nullable<int> _ped_indProc;
        
        private string _ped_tpDescricao;
        
        /// <summary>
        /// Fixed-length Char(3): shorter values come back padded with trailing spaces, so "7" is
        /// read as "7  ".
        /// </summary>
        private string _ped_senhaCupom;
        
        /// <summary>
        /// Nullable because the column allows NULL. A new instance holds null rather than
        /// DateTime.MinValue.
        /// </summary>
        private System.Nullable<System.DateTime> _sys_dInsert;
        
        /// <summary>
        /// Every member starts null, because each field is a reference type or Nullable.
        /// </summary>
        public fn_retImpressaoSetorResult()
        {
        }
        
        /// <summary>
        /// UniqueIdentifier without NOT NULL, hence Nullable&lt;Guid&gt;. Not marked IsPrimaryKey,
        /// so rows get no identity caching.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idProd", DbType="UniqueIdentifier")]
        public System.Nullable<System.Guid> ped_idProd
        {
            get
            {
                return this._ped_idProd;
            }
            set
            {
                // The lifted Guid != stores a change from null to a value, or between two
                // different Guids.
                if ((this._ped_idProd != value))
                {
                    this._ped_idProd = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idItem", DbType="Int")]
        public System.Nullable<int> ped_idItem
        {
            get
            {
                return this._ped_idItem;
            }
            set
            {
                if ((this._ped_idItem != value))
                {
                    this._ped_idItem = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idPedido", DbType="Int")]
        public System.Nullable<int> ped_idPedido
        {
            get
            {
                return this._ped_idPedido;
            }
            set
            {
                if ((this._ped_idPedido != value))
                {
                    this._ped_idPedido = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_serie", DbType="Int")]
        public System.Nullable<int> ped_serie
        {
            get
            {
                return this._ped_serie;
            }
            set
            {
                if ((this._ped_serie != value))
                {
                    this._ped_serie = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_infAdic", DbType="NVarChar(MAX)")]
        public string ped_infAdic
        {
            get
            {
                return this._ped_infAdic;
            }
            set
            {
                if ((this._ped_infAdic != value))
                {
                    this._ped_infAdic = value;
                }
            }
        }
        
        /// <summary>
        /// VarChar is non-Unicode, so characters outside the database code page may not survive the
        /// round trip.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_nroComanda", DbType="VarChar(200)")]
        public string ped_nroComanda
        {
            get
            {
                return this._ped_nroComanda;
            }
            set
            {
                if ((this._ped_nroComanda != value))
                {
                    this._ped_nroComanda = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_nroMesa", DbType="VarChar(200)")]
        public string ped_nroMesa
        {
            get
            {
                return this._ped_nroMesa;
            }
            set
            {
                if ((this._ped_nroMesa != value))
                {
                    this._ped_nroMesa = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idProduto", DbType="Int")]
        public System.Nullable<int> ped_idProduto
        {
            get
            {
                return this._ped_idProduto;
            }
            set
            {
                if ((this._ped_idProduto != value))
                {
                    this._ped_idProduto = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_codProduto", DbType="VarChar(60)")]
        public string ped_codProduto
        {
            get
            {
                return this._ped_codProduto;
            }
            set
            {
                if ((this._ped_codProduto != value))
                {
                    this._ped_codProduto = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_descProduto", DbType="VarChar(120)")]
        public string ped_descProduto
        {
            get
            {
                return this._ped_descProduto;
            }
            set
            {
                if ((this._ped_descProduto != value))
                {
                    this._ped_descProduto = value;
                }
            }
        }
        
        /// <summary>
        /// VarChar(MAX): unbounded but non-Unicode, unlike the NVarChar(MAX) ped_infAdic.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_descOpcoes", DbType="VarChar(MAX)")]
        public string ped_descOpcoes
        {
            get
            {
                return this._ped_descOpcoes;
            }
            set
            {
                if ((this._ped_descOpcoes != value))
                {
                    this._ped_descOpcoes = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_vUnCom", DbType="Decimal(21,10)")]
        public System.Nullable<decimal> ped_vUnCom
        {
            get
            {
                return this._ped_vUnCom;
            }
            set
            {
                // Decimal equality ignores scale, so 2.5 and 2.50 compare equal. Assigning 2.5
                // over a stored 2.50 keeps the old value and its scale.
                if ((this._ped_vUnCom != value))
                {
                    this._ped_vUnCom = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_qCom", DbType="Decimal(15,4)")]
        public System.Nullable<decimal> ped_qCom
        {
            get
            {
                return this._ped_qCom;
            }
            set
            {
                if ((this._ped_qCom != value))
                {
                    this._ped_qCom = value;
                }
            }
        }
        
        /// <summary>
        /// NVarChar(20) Unicode text of at most 20 characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_uCom", DbType="NVarChar(20)")]
        public string ped_uCom
        {
            get
            {
                return this._ped_uCom;
            }
            set
            {
                if ((this._ped_uCom != value))
                {
                    this._ped_uCom = value;
                }
            }
        }
        
        /// <summary>
        /// Decimal(15,2), allowing up to 9999999999999.99.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_vProd", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> ped_vProd
        {
            get
            {
                return this._ped_vProd;
            }
            set
            {
                if ((this._ped_vProd != value))
                {
                    this._ped_vProd = value;
                }
            }
        }
        
        /// <summary>
        /// NVarChar(120), Unicode, up to 120 characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_codVendedor", DbType="NVarChar(120)")]
        public string ped_codVendedor
        {
            get
            {
                return this._ped_codVendedor;
            }
            set
            {
                if ((this._ped_codVendedor != value))
                {
                    this._ped_codVendedor = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_infAdProd", DbType="NVarChar(MAX)")]
        public string ped_infAdProd
        {
            get
            {
                return this._ped_infAdProd;
            }
            set
            {
                if ((this._ped_infAdProd != value))
                {
                    this._ped_infAdProd = value;
                }
            }
        }
        
        /// <summary>
        /// NVarChar(MAX), so the value may be of any length.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_descSetor", DbType="NVarChar(MAX)")]
        public string ped_descSetor
        {
            get
            {
                return this._ped_descSetor;
            }
            set
            {
                if ((this._ped_descSetor != value))
                {
                    this._ped_descSetor = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_indStatus", DbType="Int")]
        public System.Nullable<int> ped_indStatus
        {
            get
            {
                return this._ped_indStatus;
            }
            set
            {
                if ((this._ped_indStatus != value))
                {
                    this._ped_indStatus = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_indEnvio", DbType="Int")]
        public System.Nullable<int> ped_indEnvio
        {
            get
            {
                return this._ped_indEnvio;
            }
            set
            {
                if ((this._ped_indEnvio != value))
                {
                    this._ped_indEnvio = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_indProc", DbType="Int")]
        public System.Nullable<int> ped_indProc
        {
            get
            {
                return this._ped_indProc;
            }
            set
            {
                if ((this._ped_indProc != value))
                {
                    this._ped_indProc = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_tpDescricao", DbType="NVarChar(200)")]
        public string ped_tpDescricao
        {
            get
            {
                return this._ped_tpDescricao;
            }
            set
            {
                if ((this._ped_tpDescricao != value))
                {
                    this._ped_tpDescricao = value;
                }
            }
        }
        
        /// <summary>
        /// Char(3) fixed length. Compare with trimmed text if trailing spaces matter.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_senhaCupom", DbType="Char(3)")]
        public string ped_senhaCupom
        {
            get
            {
                return this._ped_senhaCupom;
            }
            set
            {
                if ((this._ped_senhaCupom != value))
                {
                    this._ped_senhaCupom = value;
                }
            }
        }
        
        /// <summary>
        /// Nullable DateTime. SQL Server datetime rounds times to steps of about 3.33 ms.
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
                // Lifted DateTime comparison ignores Kind, so equal ticks with a different Kind
                // are not stored.
                if ((this._sys_dInsert != value))
                {
                    this._sys_dInsert = value;
                }
            }
        }
    }
}
