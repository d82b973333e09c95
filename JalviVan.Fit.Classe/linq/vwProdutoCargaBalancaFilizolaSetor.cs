/*
 * Maps each row of the view dbo.vwProdutoCargaBalancaFilizolaSetor onto an object with a single
 * nullable text column, Descricao, capped at 25 characters. Without a primary key, LINQ to SQL
 * only reads this type.
 */
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwProdutoCargaBalancaFilizolaSetor")]
	public class vwProdutoCargaBalancaFilizolaSetor
	{
		
		private string _Descricao;
		
		public vwProdutoCargaBalancaFilizolaSetor()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Descricao", DbType="NVarChar(25)")]
		public string Descricao
		{
			get
			{
				return this._Descricao;
			}
			set
			{
				if ((this._Descricao != value))
				{
					this._Descricao = value;
				}
			}
		}
	}
}
