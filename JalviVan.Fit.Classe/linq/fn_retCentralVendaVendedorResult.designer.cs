#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	public partial class fn_retCentralVendaVendedorResult
	{
		
		private string _descProd;
		
		private string _prod_vendedor;
		
		private System.Nullable<int> _pro_qItens;
		
		private System.Nullable<decimal> _pro_qCom;
		
		private System.Nullable<decimal> _pro_vFinal;
		
		public fn_retCentralVendaVendedorResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descProd", DbType="NVarChar(120)")]
		public string descProd
		{
			get
			{
				return this._descProd;
			}
			set
			{
				if ((this._descProd != value))
				{
					this._descProd = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_vendedor", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string prod_vendedor
		{
			get
			{
				return this._prod_vendedor;
			}
			set
			{
				if ((this._prod_vendedor != value))
				{
					this._prod_vendedor = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_qItens", DbType="Int")]
		public System.Nullable<int> pro_qItens
		{
			get
			{
				return this._pro_qItens;
			}
			set
			{
				if ((this._pro_qItens != value))
				{
					this._pro_qItens = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_qCom", DbType="Decimal(38,4)")]
		public System.Nullable<decimal> pro_qCom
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_vFinal", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> pro_vFinal
		{
			get
			{
				return this._pro_vFinal;
			}
			set
			{
				if ((this._pro_vFinal != value))
				{
					this._pro_vFinal = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
