using System.Data.Linq.Mapping;

namespace JalviVan.Fit.Classe.linq
{
	/// <summary>
	/// Row of dbo.fn_retFatMov: the movement that an invoice belongs to.
	/// </summary>
	public class fn_retFatMovResult
	{
		private System.Guid _mov_idMov;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idMov", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid mov_idMov
		{
			get { return this._mov_idMov; }
			set { this._mov_idMov = value; }
		}
	}
}
