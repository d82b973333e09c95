/*
 * Maps one result row holding two nullable GUIDs, two nullable two-decimal amounts and a nullable
 * timestamp. LINQ to SQL fills the private fields named in Storage, and every column is nullable,
 * so each property can be null independently.
 */
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq.Mapping;
	using System;



	public class fn_informacoesPagProdsResult
	{

		private System.Nullable<System.Guid> _idProd;

		private System.Nullable<System.Guid> _idFaturaPag;

		private System.Nullable<decimal> _vDescPag;

		private System.Nullable<decimal> _vAcrescPag;

		private System.Nullable<System.DateTime> _dUpdate;

		public fn_informacoesPagProdsResult()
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
				// The lifted != on Nullable<Guid> treats null and any GUID as unequal, so
				// switching between null and a value always assigns.
				if ((this._idProd != value))
				{
					this._idProd = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idFaturaPag", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> idFaturaPag
		{
			get
			{
				return this._idFaturaPag;
			}
			set
			{
				if ((this._idFaturaPag != value))
				{
					this._idFaturaPag = value;
				}
			}
		}

		/// <summary>
		/// Decimal(15,2) keeps two fractional digits and up to 13 integer digits, for example
		/// 1234567890123.45. A NULL column stays null rather than becoming 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vDescPag", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vDescPag
		{
			get
			{
				return this._vDescPag;
			}
			set
			{
				if ((this._vDescPag != value))
				{
					this._vDescPag = value;
				}
			}
		}

		/// <summary>
		/// Same type and nullability as the amount above. Neither property relates to the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vAcrescPag", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vAcrescPag
		{
			get
			{
				return this._vAcrescPag;
			}
			set
			{
				if ((this._vAcrescPag != value))
				{
					this._vAcrescPag = value;
				}
			}
		}

		/// <summary>
		/// Maps SQL datetime to a nullable System.DateTime. SQL Server's datetime covers a narrower
		/// range than System.DateTime, so any value read from it fits in the property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dUpdate", DbType="DateTime")]
		public System.Nullable<System.DateTime> dUpdate
		{
			get
			{
				return this._dUpdate;
			}
			set
			{
				if ((this._dUpdate != value))
				{
					this._dUpdate = value;
				}
			}
		}
	}
}
