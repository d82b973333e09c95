/*
 * Maps each row of the view dbo.vwProdutoCargaBalancaFilizola onto an object holding one nullable
 * text column, Descricao, capped at 39 characters. It has no primary key, so LINQ to SQL only
 * reads it.
 */
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwProdutoCargaBalancaFilizola")]
	public class vwProdutoCargaBalancaFilizola
	{
		
		private string _Descricao;
		
		public vwProdutoCargaBalancaFilizola()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Descricao", DbType="NVarChar(39)")]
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
