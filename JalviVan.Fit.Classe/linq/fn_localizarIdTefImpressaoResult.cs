/*
 * Maps a two-column result row, a GUID and an int, both declared NOT NULL, so neither property is
 * nullable. LINQ to SQL fills the fields named in Storage directly.
 */
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq.Mapping;
	using System;


	public class fn_localizarIdTefImpressaoResult
	{

		/// <summary>
		/// A non-nullable Guid is enough because the column is UniqueIdentifier NOT NULL.
		/// </summary>
		private System.Guid _fat_idFaturaTef;

		private int _mov_nNf;

		public fn_localizarIdTefImpressaoResult()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_idFaturaTef", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid fat_idFaturaTef
		{
			get
			{
				return this._fat_idFaturaTef;
			}
			set
			{
				if ((this._fat_idFaturaTef != value))
				{
					this._fat_idFaturaTef = value;
				}
			}
		}

		/// <summary>
		/// Declared Int NOT NULL, so a plain int holds it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_nNf", DbType="Int NOT NULL")]
		public int mov_nNf
		{
			get
			{
				return this._mov_nNf;
			}
			set
			{
				if ((this._mov_nNf != value))
				{
					this._mov_nNf = value;
				}
			}
		}
	}
}
