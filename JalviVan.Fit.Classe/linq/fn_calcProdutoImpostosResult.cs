/*
 * Holds one row of a database function's result read through LINQ to SQL, with six nullable
 * decimal properties. Each property's Storage argument points LINQ to SQL at the private field it
 * fills directly when rows are read, and the parameterless constructor lets it create each object
 * first. Nothing here computes, validates or rounds a value.
 */
namespace JalviVan.Fit.Classe.linq
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System;

    public class fn_calcProdutoImpostosResult
    {
        private System.Nullable<decimal> _cofins_vbc;

        private System.Nullable<decimal> _cofins_vcofins;

        private System.Nullable<decimal> _pis_vbc;

        private System.Nullable<decimal> _pis_vpis;

        private System.Nullable<decimal> _ipi_vbc;

        private System.Nullable<decimal> _ipi_vipi;

        /// <summary>
        /// LINQ to SQL calls this for every row before it writes the mapped fields.
        /// </summary>
        public fn_calcProdutoImpostosResult()
        {
        }

        /// <summary>
        /// Each column is declared Decimal(15,2), which allows at most 13 integer digits and 2
        /// decimals. A NULL from the function stays null, and under lifted arithmetic cofins_vbc *
        /// 2 on such a row is also null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cofins_vbc", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> cofins_vbc
        {
            get
            {
                return this._cofins_vbc;
            }
            set
            {
                // The store is skipped when the values are equal. Decimal equality ignores scale,
                // so 5.0m assigned over 5.00m leaves 5.00m in place.
                if ((this._cofins_vbc != value))
                {
                    this._cofins_vbc = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cofins_vcofins", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> cofins_vcofins
        {
            get
            {
                return this._cofins_vcofins;
            }
            set
            {
                if ((this._cofins_vcofins != value))
                {
                    this._cofins_vcofins = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pis_vbc", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> pis_vbc
        {
            get
            {
                return this._pis_vbc;
            }
            set
            {
                if ((this._pis_vbc != value))
                {
                    this._pis_vbc = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pis_vpis", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> pis_vpis
        {
            get
            {
                return this._pis_vpis;
            }
            set
            {
                if ((this._pis_vpis != value))
                {
                    this._pis_vpis = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ipi_vbc", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> ipi_vbc
        {
            get
            {
                return this._ipi_vbc;
            }
            set
            {
                if ((this._ipi_vbc != value))
                {
                    this._ipi_vbc = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ipi_vipi", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> ipi_vipi
        {
            get
            {
                return this._ipi_vipi;
            }
            set
            {
                // Assigning null over a stored amount counts as different under the lifted != and
                // clears it.
                if ((this._ipi_vipi != value))
                {
                    this._ipi_vipi = value;
                }
            }
        }
    }
}
