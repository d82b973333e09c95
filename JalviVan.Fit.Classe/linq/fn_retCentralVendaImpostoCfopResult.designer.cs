#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	public partial class fn_retCentralVendaImpostoCfopResult
	{
		
		private System.Nullable<int> _prod_Cfop;
		
		private string _prod_icms_cst;
		
		private System.Nullable<decimal> _prod_icms_vBc;
		
		private System.Nullable<decimal> _prod_icms_vIcms;
		
		private System.Nullable<decimal> _prod_icms_vBcSt;
		
		private System.Nullable<decimal> _prod_icms_vIcmsSt;
		
		private System.Nullable<decimal> _prod_pis_vPis;
		
		private System.Nullable<decimal> _prod_cofins_vCofins;
		
		private System.Nullable<decimal> _prod_qCom;
		
		private System.Nullable<int> _prod_qItem;
		
		private System.Nullable<decimal> _prod_vFinal;
		
		public fn_retCentralVendaImpostoCfopResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_Cfop", DbType="Int")]
		public System.Nullable<int> prod_Cfop
		{
			get
			{
				return this._prod_Cfop;
			}
			set
			{
				if ((this._prod_Cfop != value))
				{
					this._prod_Cfop = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_cst", DbType="NVarChar(3) NOT NULL", CanBeNull=false)]
		public string prod_icms_cst
		{
			get
			{
				return this._prod_icms_cst;
			}
			set
			{
				if ((this._prod_icms_cst != value))
				{
					this._prod_icms_cst = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_vBc", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> prod_icms_vBc
		{
			get
			{
				return this._prod_icms_vBc;
			}
			set
			{
				if ((this._prod_icms_vBc != value))
				{
					this._prod_icms_vBc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_vIcms", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> prod_icms_vIcms
		{
			get
			{
				return this._prod_icms_vIcms;
			}
			set
			{
				if ((this._prod_icms_vIcms != value))
				{
					this._prod_icms_vIcms = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_vBcSt", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> prod_icms_vBcSt
		{
			get
			{
				return this._prod_icms_vBcSt;
			}
			set
			{
				if ((this._prod_icms_vBcSt != value))
				{
					this._prod_icms_vBcSt = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_icms_vIcmsSt", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> prod_icms_vIcmsSt
		{
			get
			{
				return this._prod_icms_vIcmsSt;
			}
			set
			{
				if ((this._prod_icms_vIcmsSt != value))
				{
					this._prod_icms_vIcmsSt = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_pis_vPis", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> prod_pis_vPis
		{
			get
			{
				return this._prod_pis_vPis;
			}
			set
			{
				if ((this._prod_pis_vPis != value))
				{
					this._prod_pis_vPis = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_cofins_vCofins", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> prod_cofins_vCofins
		{
			get
			{
				return this._prod_cofins_vCofins;
			}
			set
			{
				if ((this._prod_cofins_vCofins != value))
				{
					this._prod_cofins_vCofins = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_qCom", DbType="Decimal(38,4)")]
		public System.Nullable<decimal> prod_qCom
		{
			get
			{
				return this._prod_qCom;
			}
			set
			{
				if ((this._prod_qCom != value))
				{
					this._prod_qCom = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_qItem", DbType="Int")]
		public System.Nullable<int> prod_qItem
		{
			get
			{
				return this._prod_qItem;
			}
			set
			{
				if ((this._prod_qItem != value))
				{
					this._prod_qItem = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_vFinal", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> prod_vFinal
		{
			get
			{
				return this._prod_vFinal;
			}
			set
			{
				if ((this._prod_vFinal != value))
				{
					this._prod_vFinal = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
