/*
 * Maps rows of the view dbo.vwProdutoKits to LINQ to SQL objects that tie a kit id and a product
 * id to a component product, with its description, quantity and the sys_ columns. The DataContext
 * creates each object through the empty constructor and fills the Storage fields directly; since
 * no column is a primary key, these objects are read-only to the DataContext and the setters only
 * change memory.
 */
#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwProdutoKits")]
	public partial class vwProdutoKits
	{
		private int _pro_idKit;
		
		private int _pro_idProduto;
		
		/// <summary>
		/// All three ids are Int NOT NULL; nothing in the class checks that they refer to existing
		/// rows or that pro_idProdutoKit differs from pro_idProduto.
		/// </summary>
		private int _pro_idProdutoKit;
		
		private string _pro_descProduto;
		
		/// <summary>
		/// Decimal(21,10), so fractional quantities such as 0.5 or 2.2500000000 are allowed, unlike
		/// the integer quantities in vwProdutoSubItens.
		/// </summary>
		private decimal _pro_qtd;
		
		/// <summary>
		/// Int NOT NULL stored exactly as the view returns it; this class gives the number no
		/// meaning of its own.
		/// </summary>
		private int _pro_adMov;
		
		private int _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		public vwProdutoKits()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idKit", DbType="Int NOT NULL")]
		public int pro_idKit
		{
			get
			{
				return this._pro_idKit;
			}
			set
			{
				if ((this._pro_idKit != value))
				{
					this._pro_idKit = value;
				}
			}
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idProdutoKit", DbType="Int NOT NULL")]
		public int pro_idProdutoKit
		{
			get
			{
				return this._pro_idProdutoKit;
			}
			set
			{
				if ((this._pro_idProdutoKit != value))
				{
					this._pro_idProdutoKit = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descProduto", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_qtd", DbType="Decimal(21,10) NOT NULL")]
		public decimal pro_qtd
		{
			get
			{
				return this._pro_qtd;
			}
			set
			{
				// Decimal equality ignores trailing zeros, so setting 2.50m over 2.5m counts as no
				// change and keeps the stored value.
				if ((this._pro_qtd != value))
				{
					this._pro_qtd = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_adMov", DbType="Int NOT NULL")]
		public int pro_adMov
		{
			get
			{
				return this._pro_adMov;
			}
			set
			{
				if ((this._pro_adMov != value))
				{
					this._pro_adMov = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_idInsert", DbType="Int NOT NULL")]
		public int sys_idInsert
		{
			get
			{
				return this._sys_idInsert;
			}
			set
			{
				if ((this._sys_idInsert != value))
				{
					this._sys_idInsert = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dInsert", DbType="DateTime NOT NULL")]
		public System.DateTime sys_dInsert
		{
			get
			{
				return this._sys_dInsert;
			}
			set
			{
				if ((this._sys_dInsert != value))
				{
					this._sys_dInsert = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dUpdate", DbType="DateTime NOT NULL")]
		public System.DateTime sys_dUpdate
		{
			get
			{
				return this._sys_dUpdate;
			}
			set
			{
				if ((this._sys_dUpdate != value))
				{
					this._sys_dUpdate = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
