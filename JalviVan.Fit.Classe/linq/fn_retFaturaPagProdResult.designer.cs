#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	public partial class fn_retFaturaPagProdResult
	{
		
		private System.Nullable<System.Guid> _idProd;
		
		private System.Nullable<decimal> _vDesc;

		private System.Nullable<decimal> _vAcresc;

		public fn_retFaturaPagProdResult()
		{
		}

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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vDesc", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vDesc
		{
			get
			{
				return this._vDesc;
			}
			set
			{
				if ((this._vDesc != value))
				{
					this._vDesc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vAcresc", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vAcresc
		{
			get
			{
				return this._vAcresc;
			}
			set
			{
				if ((this._vAcresc != value))
				{
					this._vAcresc = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
