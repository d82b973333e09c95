#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	public partial class fn_retHistoricoDiarioResult
	{
		
		private System.DateTime _mov_dhEmi;
		
		private int _mov_qCupom;
		
		private int _mov_qCupomCanc;

		private decimal _mov_vFinal;

		private decimal _mov_vFinalCanc;

		private decimal _mov_vMedio;

		public fn_retHistoricoDiarioResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_dhEmi", DbType="Date NOT NULL")]
		public System.DateTime mov_dhEmi
		{
			get
			{
				return this._mov_dhEmi;
			}
			set
			{
				if ((this._mov_dhEmi != value))
				{
					this._mov_dhEmi = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_qCupom", DbType="Int NOT NULL")]
		public int mov_qCupom
		{
			get
			{
				return this._mov_qCupom;
			}
			set
			{
				if ((this._mov_qCupom != value))
				{
					this._mov_qCupom = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_qCupomCanc", DbType="Int NOT NULL")]
		public int mov_qCupomCanc
		{
			get
			{
				return this._mov_qCupomCanc;
			}
			set
			{
				if ((this._mov_qCupomCanc != value))
				{
					this._mov_qCupomCanc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vFinal", DbType="Decimal(15,2) NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vFinalCanc", DbType="Decimal(15,2) NOT NULL")]
		public decimal mov_vFinalCanc
		{
			get
			{
				return this._mov_vFinalCanc;
			}
			set
			{
				if ((this._mov_vFinalCanc != value))
				{
					this._mov_vFinalCanc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vMedio", DbType="Decimal(15,2) NOT NULL")]
		public decimal mov_vMedio
		{
			get
			{
				return this._mov_vMedio;
			}
			set
			{
				if ((this._mov_vMedio != value))
				{
					this._mov_vMedio = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
