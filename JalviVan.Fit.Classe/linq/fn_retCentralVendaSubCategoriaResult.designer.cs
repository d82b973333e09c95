#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	public partial class fn_retCentralVendaSubCategoriaResult
	{
		
		private string _pro_descSubCategoria;
		
		private System.Nullable<int> _pro_qItens;
		
		private decimal _pro_qCom;
		
		private decimal _pro_vFinal;
		
		public fn_retCentralVendaSubCategoriaResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descSubCategoria", DbType="NVarChar(60)")]
		public string pro_descSubCategoria
		{
			get
			{
				return this._pro_descSubCategoria;
			}
			set
			{
				if ((this._pro_descSubCategoria != value))
				{
					this._pro_descSubCategoria = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_qCom", DbType="Decimal(38,4) NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_vFinal", DbType="Decimal(38,2) NOT NULL")]
		public decimal pro_vFinal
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
