/*
 * Holds one LINQ to SQL result row of a nullable Guid and two long text columns. LINQ to SQL fills
 * them into the Storage fields after the parameterless constructor runs.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace JalviVan.Fit.Classe.linq
{
	public class fn_informacoesInfAdicNFeResult
	{
		
		private System.Nullable<System.Guid> _idMov;
		
		private string _infAdFisco;
		
		private string _infCpl;
		
		public fn_informacoesInfAdicNFeResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idMov", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> idMov
		{
			get
			{
				return this._idMov;
			}
			set
			{
				if ((this._idMov != value))
				{
					this._idMov = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_infAdFisco", DbType="NVarChar(2000)")]
		public string infAdFisco
		{
			get
			{
				return this._infAdFisco;
			}
			set
			{
				if ((this._infAdFisco != value))
				{
					this._infAdFisco = value;
				}
			}
		}
		
		/// <summary>
		/// infCpl allows 4000 characters in SQL, twice the 2000 of infAdFisco. Neither limit is
		/// checked in C#, so long text assigned in code is stored in full.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_infCpl", DbType="NVarChar(4000)")]
		public string infCpl
		{
			get
			{
				return this._infCpl;
			}
			set
			{
				if ((this._infCpl != value))
				{
					this._infCpl = value;
				}
			}
		}
	}
}
