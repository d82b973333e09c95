/*
 * Maps rows of the view dbo.vwProdutoGertecPreco to read-only LINQ to SQL objects holding a
 * product id, code, description, unit price and price-table id. Rows load through the Storage
 * fields after the empty constructor runs, and with no primary key column the DataContext never
 * writes them back.
 */
#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwProdutoGertecPreco")]
	public partial class vwProdutoGertecPreco
	{
		private int _pro_idProduto;
		
		/// <summary>
		/// VarChar(300) is non-Unicode and nullable, unlike the NVarChar(30) NOT NULL product code
		/// in vwProdutoDadosEtiquetas, so null is possible here.
		/// </summary>
		private string _pro_codProduto;
		
		private string _pro_descProduto;
		
		/// <summary>
		/// Decimal(38,15) nullable: up to 15 decimal places; a row without a price gives HasValue
		/// false.
		/// </summary>
		private System.Nullable<decimal> _pro_vUnCom;
		
		/// <summary>
		/// Int NOT NULL here, while the same-named column in vwProdutoDadosEtiquetas is nullable.
		/// </summary>
		private int _pro_idTabPreco;
		
		public vwProdutoGertecPreco()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idProduto", DbType="Int NOT NULL")]
		public int pro_idProduto
		{
			get
			{
				return this._pro_idProduto;
			}
			set
			{
				if ((this._pro_idProduto != value))
				{
					this._pro_idProduto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_codProduto", DbType="VarChar(300)")]
		public string pro_codProduto
		{
			get
			{
				return this._pro_codProduto;
			}
			set
			{
				if ((this._pro_codProduto != value))
				{
					this._pro_codProduto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descProduto", DbType="VarChar(300)")]
		public string pro_descProduto
		{
			get
			{
				return this._pro_descProduto;
			}
			set
			{
				if ((this._pro_descProduto != value))
				{
					this._pro_descProduto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_vUnCom", DbType="Decimal(38,15)")]
		public System.Nullable<decimal> pro_vUnCom
		{
			get
			{
				return this._pro_vUnCom;
			}
			set
			{
				if ((this._pro_vUnCom != value))
				{
					this._pro_vUnCom = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idTabPreco", DbType="Int NOT NULL")]
		public int pro_idTabPreco
		{
			get
			{
				return this._pro_idTabPreco;
			}
			set
			{
				if ((this._pro_idTabPreco != value))
				{
					this._pro_idTabPreco = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
