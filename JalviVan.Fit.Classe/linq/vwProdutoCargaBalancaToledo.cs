/*
 * Maps each row of the view dbo.vwProdutoCargaBalancaToledo onto an object holding one nullable
 * text column, Descricao, declared NVarChar(4000). With no primary key, the type is read-only
 * under LINQ to SQL.
 */
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwProdutoCargaBalancaToledo")]
	public class vwProdutoCargaBalancaToledo
	{
		
		private string _Descricao;
		
		public vwProdutoCargaBalancaToledo()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Descricao", DbType="NVarChar(4000)")]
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
