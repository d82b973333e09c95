/*
 * Maps rows of the view dbo.vwProdutoSubItens to LINQ to SQL objects describing sub-items of a
 * product: the linked item and optional modifier, their descriptions, ordering, a factor and
 * quantity limits. The empty constructor runs first and the DataContext then fills the Storage
 * fields; no column is a primary key, so the objects are only read, and setters change nothing in
 * the database. Values are stored as the view supplies them, with no cross-field checks.
 */
#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwProdutoSubItens")]
	public partial class vwProdutoSubItens
	{
		private int _pro_idSubItem;
		
		private int _pro_idProduto;
		
		/// <summary>
		/// Nullable: a sub-item row may carry no item id, yet _pro_descItem is NOT NULL, so a
		/// description is still present when the id is missing.
		/// </summary>
		private System.Nullable<int> _pro_idItem;
		
		private string _pro_descItem;
		
		private string _pro_uCom;
		
		/// <summary>
		/// Nullable like the item id, while _pro_descModificador is NVarChar(30) NOT NULL, so code
		/// should test HasValue rather than the description to see whether a modifier is linked.
		/// </summary>
		private System.Nullable<int> _pro_idModificador;
		
		private int _pro_tpSubItem;
		
		private string _pro_descModificador;
		
		/// <summary>
		/// Int NOT NULL; the class does not sort by it, so any ordering must be applied in the
		/// query.
		/// </summary>
		private int _pro_ordem;
		
		/// <summary>
		/// Decimal(15,4): four decimal places and up to 11 integer digits, e.g. 1.2500.
		/// </summary>
		private decimal _pro_fator;
		
		/// <summary>
		/// Int here, while the same-named column in vwProdutoKits is Decimal(21,10), so the two
		/// views' quantities are not interchangeable without a conversion.
		/// </summary>
		private int _pro_qtd;
		
		private int _pro_qtdMin;
		
		/// <summary>
		/// Nothing in the setters checks that pro_qtdMin is at most pro_qtdMax or that pro_qtd lies
		/// between them; a row with min 3 and max 1 loads as is.
		/// </summary>
		private int _pro_qtdMax;
		
		private string _pro_tpItem;
		
		public vwProdutoSubItens()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idSubItem", DbType="Int NOT NULL")]
		public int pro_idSubItem
		{
			get
			{
				return this._pro_idSubItem;
			}
			set
			{
				if ((this._pro_idSubItem != value))
				{
					this._pro_idSubItem = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idItem", DbType="Int")]
		public System.Nullable<int> pro_idItem
		{
			get
			{
				return this._pro_idItem;
			}
			set
			{
				if ((this._pro_idItem != value))
				{
					this._pro_idItem = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descItem", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string pro_descItem
		{
			get
			{
				return this._pro_descItem;
			}
			set
			{
				if ((this._pro_descItem != value))
				{
					this._pro_descItem = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_uCom", DbType="NVarChar(6) NOT NULL", CanBeNull=false)]
		public string pro_uCom
		{
			get
			{
				return this._pro_uCom;
			}
			set
			{
				if ((this._pro_uCom != value))
				{
					this._pro_uCom = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idModificador", DbType="Int")]
		public System.Nullable<int> pro_idModificador
		{
			get
			{
				return this._pro_idModificador;
			}
			set
			{
				if ((this._pro_idModificador != value))
				{
					this._pro_idModificador = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_tpSubItem", DbType="Int NOT NULL")]
		public int pro_tpSubItem
		{
			get
			{
				return this._pro_tpSubItem;
			}
			set
			{
				if ((this._pro_tpSubItem != value))
				{
					this._pro_tpSubItem = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descModificador", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string pro_descModificador
		{
			get
			{
				return this._pro_descModificador;
			}
			set
			{
				if ((this._pro_descModificador != value))
				{
					this._pro_descModificador = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ordem", DbType="Int NOT NULL")]
		public int pro_ordem
		{
			get
			{
				return this._pro_ordem;
			}
			set
			{
				if ((this._pro_ordem != value))
				{
					this._pro_ordem = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_fator", DbType="Decimal(15,4) NOT NULL")]
		public decimal pro_fator
		{
			get
			{
				return this._pro_fator;
			}
			set
			{
				if ((this._pro_fator != value))
				{
					this._pro_fator = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_qtd", DbType="Int NOT NULL")]
		public int pro_qtd
		{
			get
			{
				return this._pro_qtd;
			}
			set
			{
				if ((this._pro_qtd != value))
				{
					this._pro_qtd = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_qtdMin", DbType="Int NOT NULL")]
		public int pro_qtdMin
		{
			get
			{
				return this._pro_qtdMin;
			}
			set
			{
				if ((this._pro_qtdMin != value))
				{
					this._pro_qtdMin = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_qtdMax", DbType="Int NOT NULL")]
		public int pro_qtdMax
		{
			get
			{
				return this._pro_qtdMax;
			}
			set
			{
				if ((this._pro_qtdMax != value))
				{
					this._pro_qtdMax = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(11) NOT NULL, non-Unicode text of at most 11 characters; the class does not
		/// check its contents.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_tpItem", DbType="VarChar(11) NOT NULL", CanBeNull=false)]
		public string pro_tpItem
		{
			get
			{
				return this._pro_tpItem;
			}
			set
			{
				if ((this._pro_tpItem != value))
				{
					this._pro_tpItem = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
