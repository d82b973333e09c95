/*
 * Holds one LINQ to SQL result row of three nullable columns: a Guid idFatura, an int tpTroco and
 * a Decimal(15,2) vTroco. LINQ to SQL fills them through the Storage fields after the
 * parameterless constructor runs.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace JalviVan.Fit.Classe.linq
{
	public class fn_informacoesDupTrocoResult
	{
		
		private System.Nullable<System.Guid> _idFatura;
		
		private System.Nullable<int> _tpTroco;
		
		private System.Nullable<decimal> _vTroco;
		
		public fn_informacoesDupTrocoResult()
		{
		}
		
		/// <summary>
		/// idFatura is also a column of fn_informacoesDupNFeResult, so rows of both shapes can be
		/// related by equal values. Two null values compare equal with C# ==.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idFatura", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> idFatura
		{
			get
			{
				return this._idFatura;
			}
			set
			{
				if ((this._idFatura != value))
				{
					this._idFatura = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpTroco", DbType="Int")]
		public System.Nullable<int> tpTroco
		{
			get
			{
				return this._tpTroco;
			}
			set
			{
				if ((this._tpTroco != value))
				{
					this._tpTroco = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vTroco", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vTroco
		{
			get
			{
				return this._vTroco;
			}
			set
			{
				if ((this._vTroco != value))
				{
					this._vTroco = value;
				}
			}
		}
	}
}
