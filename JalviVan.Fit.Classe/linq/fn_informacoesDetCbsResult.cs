/*
 * Holds one row of a database function's result read through LINQ to SQL: an item number, a Guid,
 * two short text codes and eight nullable decimals. Each ColumnAttribute maps its property to the
 * private field that LINQ to SQL fills directly. The decimals come in two precisions: the
 * v-prefixed columns are Decimal(15,2) and the p-prefixed ones Decimal(7,4). No property derives
 * another, so every value is as the function returned it, with NULL as null.
 */
namespace JalviVan.Fit.Classe.linq
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System;

    public class fn_informacoesDetCbsResult
    {
        /// <summary>
        /// nItem is int? rather than int, so a row can come back with no item number. Ordering rows
        /// by it with LINQ to Objects OrderBy puts such nulls first.
        /// </summary>
        private System.Nullable<int> _nItem;

        private System.Nullable<System.Guid> _idProd;

        private string _CST;

        private string _cClassTrib;

        private System.Nullable<decimal> _vBC;

        private System.Nullable<decimal> _pCBS;

        private System.Nullable<decimal> _pDif;

        private System.Nullable<decimal> _vDif;

        private System.Nullable<decimal> _vDevTrib;

        private System.Nullable<decimal> _pRedAliq;

        private System.Nullable<decimal> _pAliqEfet;

        private System.Nullable<decimal> _vCBS;

        public fn_informacoesDetCbsResult()
        {
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nItem", DbType="Int")]
        public System.Nullable<int> nItem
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
        /// idProd is a Guid? mapped to UniqueIdentifier. When it is null, comparing it with == to
        /// any Guid gives false.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idProd", DbType="UniqueIdentifier")]
        public System.Nullable<System.Guid> idProd
        {
            get
            {
                return this._idProd;
            }
            set
            {
                if ((this._idProd != value))
                {
                    this._idProd = value;
                }
            }
        }

        /// <summary>
        /// CST (NVarChar(3)) and cClassTrib (NVarChar(10)) are text, so codes keep any leading
        /// zeros: "010" stays three characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CST", DbType="NVarChar(3)")]
        public string CST
        {
            get
            {
                return this._CST;
            }
            set
            {
                if ((this._CST != value))
                {
                    this._CST = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cClassTrib", DbType="NVarChar(10)")]
        public string cClassTrib
        {
            get
            {
                return this._cClassTrib;
            }
            set
            {
                if ((this._cClassTrib != value))
                {
                    this._cClassTrib = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vBC", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> vBC
        {
            get
            {
                return this._vBC;
            }
            set
            {
                if ((this._vBC != value))
                {
                    this._vBC = value;
                }
            }
        }

        /// <summary>
        /// Decimal(7,4) allows 3 digits before the point and 4 after, so its largest value is
        /// 999.9999. The Decimal(15,2) columns here go up to 9999999999999.99.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pCBS", DbType="Decimal(7,4)")]
        public System.Nullable<decimal> pCBS
        {
            get
            {
                return this._pCBS;
            }
            set
            {
                if ((this._pCBS != value))
                {
                    this._pCBS = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pDif", DbType="Decimal(7,4)")]
        public System.Nullable<decimal> pDif
        {
            get
            {
                return this._pDif;
            }
            set
            {
                if ((this._pDif != value))
                {
                    this._pDif = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vDif", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> vDif
        {
            get
            {
                return this._vDif;
            }
            set
            {
                if ((this._vDif != value))
                {
                    this._vDif = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vDevTrib", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> vDevTrib
        {
            get
            {
                return this._vDevTrib;
            }
            set
            {
                if ((this._vDevTrib != value))
                {
                    this._vDevTrib = value;
                }
            }
        }

        /// <summary>
        /// Multiplying a Decimal(15,2) value by a Decimal(7,4) value in C# adds their scales:
        /// 1000.00m * 12.3456m gives 12345.600000m, with six decimals. Storing that result in one
        /// of the Decimal(15,2) properties keeps all six, because the setter does not round.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pRedAliq", DbType="Decimal(7,4)")]
        public System.Nullable<decimal> pRedAliq
        {
            get
            {
                return this._pRedAliq;
            }
            set
            {
                if ((this._pRedAliq != value))
                {
                    this._pRedAliq = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pAliqEfet", DbType="Decimal(7,4)")]
        public System.Nullable<decimal> pAliqEfet
        {
            get
            {
                return this._pAliqEfet;
            }
            set
            {
                if ((this._pAliqEfet != value))
                {
                    this._pAliqEfet = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vCBS", DbType="Decimal(15,2)")]
        public System.Nullable<decimal> vCBS
        {
            get
            {
                return this._vCBS;
            }
            set
            {
                // vCBS is kept as read, not computed from vBC and the p-prefixed columns, so the
                // caller must check whether it matches them.
                if ((this._vCBS != value))
                {
                    this._vCBS = value;
                }
            }
        }
    }
}
