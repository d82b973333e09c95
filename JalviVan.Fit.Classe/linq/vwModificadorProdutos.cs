/*
 * Maps each row of the database view dbo.vwModificadorProdutos onto a plain object that LINQ to
 * SQL fills when a query over this type runs. Each property's ColumnAttribute names a private
 * field as Storage, so loading a row writes the fields directly and bypasses the setters. The
 * class marks no primary key and raises no change events, so its objects act as read results and
 * are not tracked entities.
 */
namespace JalviVan.Fit.Classe.linq {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;
	
	
	/// <summary>
	/// The Name must match the view in the database exactly, because LINQ to SQL builds its SELECT
	/// against it; a mismatch fails when the query runs, not at compile time.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwModificadorProdutos")]
	public class vwModificadorProdutos
	{
		
		private int _mod_idModProd;
		
		private int _mod_idModificador;
		
		private string _mod_descModificador;
		
		private int _mod_idProduto;
		
		private string _mod_descProduto;
		
		private int _mod_ordem;
		
		/// <summary>
		/// This is the only nullable column here, so a NULL from the view arrives as a Nullable
		/// with no value; a NULL in any of the NOT NULL int columns would make loading the row
		/// throw.
		/// </summary>
		private System.Nullable<decimal> _mod_valor;
		
		public vwModificadorProdutos()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mod_idModProd", DbType="Int NOT NULL")]
		public int mod_idModProd
		{
			get
			{
				return this._mod_idModProd;
			}
			set
			{
				if ((this._mod_idModProd != value))
				{
					this._mod_idModProd = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mod_idModificador", DbType="Int NOT NULL")]
		public int mod_idModificador
		{
			get
			{
				return this._mod_idModificador;
			}
			set
			{
				if ((this._mod_idModificador != value))
				{
					this._mod_idModificador = value;
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false tells LINQ to SQL this column never holds NULL; the setter accepts any
		/// length, since the 30-character limit exists only in the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mod_descModificador", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string mod_descModificador
		{
			get
			{
				return this._mod_descModificador;
			}
			set
			{
				if ((this._mod_descModificador != value))
				{
					this._mod_descModificador = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mod_idProduto", DbType="Int NOT NULL")]
		public int mod_idProduto
		{
			get
			{
				return this._mod_idProduto;
			}
			set
			{
				if ((this._mod_idProduto != value))
				{
					this._mod_idProduto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mod_descProduto", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string mod_descProduto
		{
			get
			{
				return this._mod_descProduto;
			}
			set
			{
				if ((this._mod_descProduto != value))
				{
					this._mod_descProduto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mod_ordem", DbType="Int NOT NULL")]
		public int mod_ordem
		{
			get
			{
				return this._mod_ordem;
			}
			set
			{
				if ((this._mod_ordem != value))
				{
					this._mod_ordem = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mod_valor", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> mod_valor
		{
			get
			{
				return this._mod_valor;
			}
			set
			{
				if ((this._mod_valor != value))
				{
					this._mod_valor = value;
				}
			}
		}
	}
}
