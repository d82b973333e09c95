/*
 * Holds one row of a query result. Each public property is mapped by a LINQ to SQL ColumnAttribute
 * whose Storage names the private field that materialization fills directly, bypassing the
 * setters. Every mapped column is NOT NULL, so all value-type members are non-nullable and each
 * string member sets CanBeNull=false. Several names match fn_retHistoricoItensAgrupadoResult, but
 * the types differ. mov_indStatus and mov_percLucro are non-nullable here, mov_vendedor holds up
 * to 240 Unicode characters rather than one, and mov_tpmovDesc is NVarChar(60) rather than
 * VarChar(5).
 */
namespace JalviVan.Fit.Classe.linq
{
    using System;
    using System.Data.Linq.Mapping;
    
    
    /// <summary>
    /// Has no TableAttribute, so instances are plain holders that LINQ to SQL does not track for
    /// updates.
    /// </summary>
    public class fn_retHistoricoMovsResult
    {
        
        /// <summary>
        /// A new instance holds Guid.Empty here until a row is materialized into it.
        /// </summary>
        private System.Guid _mov_idMov;
        
        private int _mov_tpMov;
        
        private string _mov_tpmovDesc;
        
        private int _mov_nCaixa;
        
        private int _mov_nNf;
        
        /// <summary>
        /// SQL Server datetime stores time in steps of about 3.33 ms, so read values end in .000,
        /// .003 or .007 seconds.
        /// </summary>
        private System.DateTime _mov_dhEmi;
        
        private string _mov_docDest;
        
        private string _mov_xNome;
        
        private int _mov_totItens;
        
        /// <summary>
        /// Decimal(15,2) allows at most 13 integer digits, for example 9999999999999.99.
        /// </summary>
        private decimal _mov_vTot;
        
        /// <summary>
        /// Plain int because the column is NOT NULL. A NULL value cannot be assigned to this member
        /// during materialization.
        /// </summary>
        private int _mov_indStatus;
        
        private string _mov_xIndStatus;
        
        private string _mov_vendedor;
        
        /// <summary>
        /// Decimal(5,2) NOT NULL restricts values to -999.99 through 999.99, and zero rather than
        /// null stands for no value.
        /// </summary>
        private decimal _mov_percLucro;
        
        private decimal _mov_vLucro;
        
        /// <summary>
        /// Leaves fields at defaults: Guid.Empty, DateTime.MinValue, zeros and null strings.
        /// DateTime.MinValue lies below the earliest date SQL Server's datetime type accepts.
        /// </summary>
        public fn_retHistoricoMovsResult()
        {
        }
        
        /// <summary>
        /// Not marked IsPrimaryKey, so LINQ to SQL applies no identity caching. Two result rows
        /// with the same Guid become two separate objects.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idMov", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid mov_idMov
        {
            get
            {
                return this._mov_idMov;
            }
            set
            {
                if ((this._mov_idMov != value))
                {
                    this._mov_idMov = value;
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpmovDesc", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
        public string mov_tpmovDesc
        {
            get
            {
                return this._mov_tpmovDesc;
            }
            set
            {
                if ((this._mov_tpmovDesc != value))
                {
                    this._mov_tpmovDesc = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_nCaixa", DbType="Int NOT NULL")]
        public int mov_nCaixa
        {
            get
            {
                return this._mov_nCaixa;
            }
            set
            {
                if ((this._mov_nCaixa != value))
                {
                    this._mov_nCaixa = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_nNf", DbType="Int NOT NULL")]
        public int mov_nNf
        {
            get
            {
                return this._mov_nNf;
            }
            set
            {
                if ((this._mov_nNf != value))
                {
                    this._mov_nNf = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_dhEmi", DbType="DateTime NOT NULL")]
        public System.DateTime mov_dhEmi
        {
            get
            {
                return this._mov_dhEmi;
            }
            set
            {
                // DateTime != compares ticks only and ignores Kind. A value with equal ticks but a
                // different Kind is not stored.
                if ((this._mov_dhEmi != value))
                {
                    this._mov_dhEmi = value;
                }
            }
        }
        
        /// <summary>
        /// NVarChar(40) NOT NULL, so the value is Unicode text of at most 40 characters and never
        /// null in a materialized row.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_docDest", DbType="NVarChar(40) NOT NULL", CanBeNull=false)]
        public string mov_docDest
        {
            get
            {
                return this._mov_docDest;
            }
            set
            {
                if ((this._mov_docDest != value))
                {
                    this._mov_docDest = value;
                }
            }
        }
        
        /// <summary>
        /// NVarChar(120) NOT NULL, holding up to 120 Unicode characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_xNome", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
        public string mov_xNome
        {
            get
            {
                return this._mov_xNome;
            }
            set
            {
                if ((this._mov_xNome != value))
                {
                    this._mov_xNome = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_totItens", DbType="Int NOT NULL")]
        public int mov_totItens
        {
            get
            {
                return this._mov_totItens;
            }
            set
            {
                if ((this._mov_totItens != value))
                {
                    this._mov_totItens = value;
                }
            }
        }
        
        /// <summary>
        /// Scale 2, so a stored total of 15 arrives as 15.00.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vTot", DbType="Decimal(15,2) NOT NULL")]
        public decimal mov_vTot
        {
            get
            {
                return this._mov_vTot;
            }
            set
            {
                if ((this._mov_vTot != value))
                {
                    this._mov_vTot = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_indStatus", DbType="Int NOT NULL")]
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
        
        /// <summary>
        /// NVarChar(9), wider than the VarChar(5) column of the same name in
        /// fn_retHistoricoItensAgrupadoResult.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_xIndStatus", DbType="NVarChar(9) NOT NULL", CanBeNull=false)]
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
        
        /// <summary>
        /// NVarChar(240) Unicode text, compared with VarChar(1) for the same name in
        /// fn_retHistoricoItensAgrupadoResult.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vendedor", DbType="NVarChar(240) NOT NULL", CanBeNull=false)]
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_percLucro", DbType="Decimal(5,2) NOT NULL")]
        public decimal mov_percLucro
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
        /// Same Decimal(15,2) shape as mov_vTot, but NOT NULL here, whereas the grouped result
        /// allows NULL.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vLucro", DbType="Decimal(15,2) NOT NULL")]
        public decimal mov_vLucro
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
