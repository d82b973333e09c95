/*
 * Holds one row returned by a database function through LINQ to SQL. The class has a parameterless
 * constructor and seventeen nullable decimal properties, and each property's ColumnAttribute names
 * a private field in its Storage argument. When rows are read, LINQ to SQL creates the object with
 * the constructor and writes column values straight into those fields, so the setters run only
 * when caller code assigns a property. No member computes, rounds or checks anything: every value
 * is what the function returned, and a SQL NULL arrives as a null decimal?.
 */
namespace JalviVan.Fit.Classe.linq
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System;

    /// <summary>
    /// The class declares no key column and implements no change-notification interface. A property
    /// change therefore raises nothing and is seen only by code that reads the property again.
    /// </summary>
    public class fn_calcProdutoIcmsResult
    {
        /// <summary>
        /// LINQ to SQL fills this field directly because the icms_vbc attribute names it in
        /// Storage. Renaming the field without changing that string breaks the mapping.
        /// </summary>
        private System.Nullable<decimal> _icms_vbc;

        private System.Nullable<decimal> _icms_vicms;

        private System.Nullable<decimal> _icms_vicmsdeson;

        private System.Nullable<decimal> _icms_vbcst;

        private System.Nullable<decimal> _icms_vicmsst;

        private System.Nullable<decimal> _icms_vbcstret;

        private System.Nullable<decimal> _icms_vicmsstret;

        private System.Nullable<decimal> _icms_vbcstdest;

        private System.Nullable<decimal> _icms_vicmsstdest;

        private System.Nullable<decimal> _icms_vcredicmssn;

        private System.Nullable<decimal> _icms_vbcfcp;

        private System.Nullable<decimal> _icms_vfcp;

        private System.Nullable<decimal> _icms_vbcfcpst;

        private System.Nullable<decimal> _icms_vfcpst;

        private System.Nullable<decimal> _icms_vBcIcmsEfet;

        private System.Nullable<decimal> _icms_vIcmsEfet;

        private System.Nullable<decimal> _icms_vICMSMonoRet;

        /// <summary>
        /// LINQ to SQL needs this parameterless constructor to create each row object before it
        /// fills the fields. Removing it, or leaving only constructors with parameters, stops rows
        /// from being materialized.
        /// </summary>
        public fn_calcProdutoIcmsResult()
        {
        }

        /// <summary>
        /// The attribute gives no Name, so the result column is matched by the property name, and
        /// renaming the property changes which column it reads. Decimal(15,2) allows at most 13
        /// digits before the point and 2 after, up to 9999999999999.99.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_icms_vbc", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> icms_vbc
        {
            get
            {
                return this._icms_vbc;
            }
            set
            {
                // The lifted != compares nullable values: null against null counts as equal and
                // skips the write, while null against 5.00m differs and assigns. Decimal equality
                // ignores scale, so assigning 10.0m over a stored 10.00m is skipped and the field
                // keeps 10.00m, which prints as "10.00".
                if ((this._icms_vbc != value))
                {
                    this._icms_vbc = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_icms_vicms", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> icms_vicms
        {
            get
            {
                return this._icms_vicms;
            }
            set
            {
                // The setter raises no event, so the equality check only avoids a redundant store.
                // Without it, the only visible difference would be scale: 10.0m assigned over
                // 10.00m would then be kept as 10.0m.
                if ((this._icms_vicms != value))
                {
                    this._icms_vicms = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_icms_vicmsdeson", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> icms_vicmsdeson
        {
            get
            {
                return this._icms_vicmsdeson;
            }
            set
            {
                if ((this._icms_vicmsdeson != value))
                {
                    this._icms_vicmsdeson = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_icms_vbcst", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> icms_vbcst
        {
            get
            {
                return this._icms_vbcst;
            }
            set
            {
                if ((this._icms_vbcst != value))
                {
                    this._icms_vbcst = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_icms_vicmsst", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> icms_vicmsst
        {
            get
            {
                return this._icms_vicmsst;
            }
            set
            {
                // Sums across these properties use lifted arithmetic. If either operand of
                // icms_vbcst + icms_vicmsst is null, the result is null rather than the other
                // value, e.g. 150.00m + null is null. GetValueOrDefault() treats null as 0 when a
                // total is needed.
                if ((this._icms_vicmsst != value))
                {
                    this._icms_vicmsst = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_icms_vbcstret", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> icms_vbcstret
        {
            get
            {
                return this._icms_vbcstret;
            }
            set
            {
                if ((this._icms_vbcstret != value))
                {
                    this._icms_vbcstret = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_icms_vicmsstret", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> icms_vicmsstret
        {
            get
            {
                return this._icms_vicmsstret;
            }
            set
            {
                if ((this._icms_vicmsstret != value))
                {
                    this._icms_vicmsstret = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_icms_vbcstdest", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> icms_vbcstdest
        {
            get
            {
                return this._icms_vbcstdest;
            }
            set
            {
                if ((this._icms_vbcstdest != value))
                {
                    this._icms_vbcstdest = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_icms_vicmsstdest", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> icms_vicmsstdest
        {
            get
            {
                return this._icms_vicmsstdest;
            }
            set
            {
                if ((this._icms_vicmsstdest != value))
                {
                    this._icms_vicmsstdest = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_icms_vcredicmssn", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> icms_vcredicmssn
        {
            get
            {
                return this._icms_vcredicmssn;
            }
            set
            {
                // The Decimal(15,2) declaration does not round values assigned in code. Setting
                // 1.005m keeps three decimal places in this object.
                if ((this._icms_vcredicmssn != value))
                {
                    this._icms_vcredicmssn = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_icms_vbcfcp", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> icms_vbcfcp
        {
            get
            {
                return this._icms_vbcfcp;
            }
            set
            {
                if ((this._icms_vbcfcp != value))
                {
                    this._icms_vbcfcp = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_icms_vfcp", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> icms_vfcp
        {
            get
            {
                return this._icms_vfcp;
            }
            set
            {
                if ((this._icms_vfcp != value))
                {
                    this._icms_vfcp = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_icms_vbcfcpst", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> icms_vbcfcpst
        {
            get
            {
                return this._icms_vbcfcpst;
            }
            set
            {
                if ((this._icms_vbcfcpst != value))
                {
                    this._icms_vbcfcpst = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_icms_vfcpst", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> icms_vfcpst
        {
            get
            {
                return this._icms_vfcpst;
            }
            set
            {
                if ((this._icms_vfcpst != value))
                {
                    this._icms_vfcpst = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_icms_vBcIcmsEfet", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> icms_vBcIcmsEfet
        {
            get
            {
                // When the function returned NULL this gives null, and calling .Value on it throws
                // InvalidOperationException, so test HasValue first.
                return this._icms_vBcIcmsEfet;
            }
            set
            {
                if ((this._icms_vBcIcmsEfet != value))
                {
                    this._icms_vBcIcmsEfet = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_icms_vIcmsEfet", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> icms_vIcmsEfet
        {
            get
            {
                return this._icms_vIcmsEfet;
            }
            set
            {
                if ((this._icms_vIcmsEfet != value))
                {
                    this._icms_vIcmsEfet = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_icms_vICMSMonoRet", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> icms_vICMSMonoRet
        {
            get
            {
                return this._icms_vICMSMonoRet;
            }
            set
            {
                // Assigning null over a stored value counts as different under the lifted !=, so
                // it clears the field; nothing here rejects null.
                if ((this._icms_vICMSMonoRet != value))
                {
                    this._icms_vICMSMonoRet = value;
                }
            }
        }
    }
}
