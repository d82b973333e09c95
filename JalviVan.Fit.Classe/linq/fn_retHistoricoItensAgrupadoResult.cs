/*
 * Holds one row of a query result. Each public property is mapped by a LINQ to SQL ColumnAttribute
 * to a result column of the same name, and its Storage setting names the private field behind it.
 * When LINQ to SQL materializes rows it writes those fields directly, so the property setters only
 * run when other code assigns a property itself. Value-type members that map NOT NULL columns are
 * plain types. mov_indStatus, mov_percLucro and mov_vLucro are nullable because their columns
 * allow NULL. The class has no logic beyond storage and raises no change notifications.
 */
namespace JalviVan.Fit.Classe.linq
{
    using System;
    using System.Data.Linq.Mapping;
    
    
    /// <summary>
    /// Carries no TableAttribute, so LINQ to SQL has no table to track an instance against.
    /// Assigning a property changes only this object and is never written back by a SubmitChanges
    /// call.
    /// </summary>
    public class fn_retHistoricoItensAgrupadoResult
    {
        
        private string _mov_tpmovDesc;
        
        private int _mov_tpMov;
        
        private string _mov_codProd;
        
        private string _mov_descProd;
        
        private string _mov_medida;
        
        /// <summary>
        /// The column allows 38 digits of precision, but a System.Decimal holds only about 28 to 29
        /// significant digits. Materialization therefore only succeeds for values that fit that
        /// smaller range.
        /// </summary>
        private decimal _mov_qtdProd;
        
        /// <summary>
        /// Scale 10 here, against scale 2 for mov_vDesc, mov_vOutros and mov_vFinal. Arithmetic
        /// mixing them keeps the larger scale: 1.5000000000 - 0.25 gives 1.2500000000.
        /// </summary>
        private decimal _mov_vOriginal;
        
        private decimal _mov_vDesc;
        
        private decimal _mov_vOutros;
        
        private decimal _mov_vFinal;
        
        /// <summary>
        /// Null when the row's Int column is NULL. Callers must check HasValue before reading
        /// Value, or they get an InvalidOperationException.
        /// </summary>
        private System.Nullable<int> _mov_indStatus;
        
        private string _mov_xIndStatus;
        
        /// <summary>
        /// Declared VarChar(1), so each row carries at most a single non-Unicode character.
        /// </summary>
        private string _mov_vendedor;
        
        /// <summary>
        /// Decimal(5,2) caps values between -999.99 and 999.99, and NULL arrives as a null
        /// Nullable&lt;decimal&gt;.
        /// </summary>
        private System.Nullable<decimal> _mov_percLucro;
        
        private System.Nullable<decimal> _mov_vLucro;
        
        /// <summary>
        /// Leaves every field at its default until populated: strings are null even though their
        /// columns are NOT NULL, and numbers are 0.
        /// </summary>
        public fn_retHistoricoItensAgrupadoResult()
        {
        }
        
        /// <summary>
        /// CanBeNull=false records that the column is NOT NULL. VarChar(5) limits it to five
        /// non-Unicode characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpmovDesc", DbType="VarChar(5) NOT NULL", CanBeNull=false)]
        public string mov_tpmovDesc
        {
            get
            {
                return this._mov_tpmovDesc;
            }
            set
            {
                // String != compares contents, so assigning an equal string keeps the existing
                // reference and skips the write.
                if ((this._mov_tpmovDesc != value))
                {
                    this._mov_tpmovDesc = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpMov", DbType="Int NOT NULL")]
        public int mov_tpMov
        {
            get
            {
                return this._mov_tpMov;
            }
            set
            {
                if ((this._mov_tpMov != value))
                {
                    this._mov_tpMov = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_codProd", DbType="VarChar(120) NOT NULL", CanBeNull=false)]
        public string mov_codProd
        {
            get
            {
                return this._mov_codProd;
            }
            set
            {
                if ((this._mov_codProd != value))
                {
                    this._mov_codProd = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_descProd", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
        public string mov_descProd
        {
            get
            {
                return this._mov_descProd;
            }
            set
            {
                if ((this._mov_descProd != value))
                {
                    this._mov_descProd = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_medida", DbType="NVarChar(6) NOT NULL", CanBeNull=false)]
        public string mov_medida
        {
            get
            {
                return this._mov_medida;
            }
            set
            {
                if ((this._mov_medida != value))
                {
                    this._mov_medida = value;
                }
            }
        }
        
        /// <summary>
        /// Scale 4 carries through to the decimal, so a stored 2.5 is read as 2.5000 and prints
        /// with four decimals.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_qtdProd", DbType="Decimal(38,4) NOT NULL")]
        public decimal mov_qtdProd
        {
            get
            {
                return this._mov_qtdProd;
            }
            set
            {
                if ((this._mov_qtdProd != value))
                {
                    this._mov_qtdProd = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vOriginal", DbType="Decimal(38,10) NOT NULL")]
        public decimal mov_vOriginal
        {
            get
            {
                return this._mov_vOriginal;
            }
            set
            {
                if ((this._mov_vOriginal != value))
                {
                    this._mov_vOriginal = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vDesc", DbType="Decimal(38,2) NOT NULL")]
        public decimal mov_vDesc
        {
            get
            {
                return this._mov_vDesc;
            }
            set
            {
                if ((this._mov_vDesc != value))
                {
                    this._mov_vDesc = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vOutros", DbType="Decimal(38,2) NOT NULL")]
        public decimal mov_vOutros
        {
            get
            {
                return this._mov_vOutros;
            }
            set
            {
                if ((this._mov_vOutros != value))
                {
                    this._mov_vOutros = value;
                }
            }
        }
        
        /// <summary>
        /// Like mov_vDesc and mov_vOutros, this is scale 2, so values such as 10 arrive as 10.00.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vFinal", DbType="Decimal(38,2) NOT NULL")]
        public decimal mov_vFinal
        {
            get
            {
                return this._mov_vFinal;
            }
            set
            {
                if ((this._mov_vFinal != value))
                {
                    this._mov_vFinal = value;
                }
            }
        }
        
        /// <summary>
        /// The only Int column here that allows NULL. Its text counterpart mov_xIndStatus is still
        /// declared NOT NULL.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_indStatus", DbType="Int")]
        public System.Nullable<int> mov_indStatus
        {
            get
            {
                return this._mov_indStatus;
            }
            set
            {
                // The lifted != treats two nulls as equal and null against a number as different.
                // Assigning null over 3 clears the field, while null over null does nothing.
                if ((this._mov_indStatus != value))
                {
                    this._mov_indStatus = value;
                }
            }
        }
        
        /// <summary>
        /// VarChar(5) NOT NULL, so a row always carries a string here even when mov_indStatus is
        /// null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_xIndStatus", DbType="VarChar(5) NOT NULL", CanBeNull=false)]
        public string mov_xIndStatus
        {
            get
            {
                return this._mov_xIndStatus;
            }
            set
            {
                if ((this._mov_xIndStatus != value))
                {
                    this._mov_xIndStatus = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vendedor", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
        public string mov_vendedor
        {
            get
            {
                return this._mov_vendedor;
            }
            set
            {
                if ((this._mov_vendedor != value))
                {
                    this._mov_vendedor = value;
                }
            }
        }
        
        /// <summary>
        /// Nullable, unlike the same-named member of fn_retHistoricoMovsResult, so values are not
        /// directly assignable between the two types.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_percLucro", DbType="Decimal(5,2)")]
        public System.Nullable<decimal> mov_percLucro
        {
            get
            {
                return this._mov_percLucro;
            }
            set
            {
                if ((this._mov_percLucro != value))
                {
                    this._mov_percLucro = value;
                }
            }
        }
        
        /// <summary>
        /// Decimal(15,2) leaves 13 integer digits, so the largest value is 9999999999999.99. NULL
        /// becomes a null Nullable&lt;decimal&gt;.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vLucro", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> mov_vLucro
        {
            get
            {
                return this._mov_vLucro;
            }
            set
            {
                if ((this._mov_vLucro != value))
                {
                    this._mov_vLucro = value;
                }
            }
        }
    }
}
