/*
 * Maps each row of the view dbo.vwPostoBicos onto a vwPostoBicos object for LINQ to SQL queries.
 * The loader fills the private fields named in each Storage setting rather than calling the
 * setters. No column is marked as primary key, so the type can be queried but not inserted,
 * updated or deleted through SubmitChanges.
 */
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwPostoBicos")]
	public class vwPostoBicos
	{
		
		/// <summary>
		/// The column is UniqueIdentifier NOT NULL. An object made with the constructor holds
		/// Guid.Empty here until a row or caller sets it.
		/// </summary>
		private System.Guid _pos_idBico;
		
		/// <summary>
		/// This field and _pos_nTanque are Nullable&lt;int&gt; because their columns allow NULL. A
		/// NULL could not be loaded into a plain int.
		/// </summary>
		private System.Nullable<int> _pos_idProduto;
		
		/// <summary>
		/// NVarChar(2) caps this NOT NULL code at two characters.
		/// </summary>
		private string _pos_codBico;
		
		private string _pos_descBico;
		
		private int _pos_numLogico;
		
		private System.Nullable<int> _pos_nTanque;
		
		/// <summary>
		/// Both audit ids are Int NOT NULL with plain int fields. A NULL arriving from the view in
		/// either column therefore cannot be loaded into the row.
		/// </summary>
		private int _sys_idInsert;
		
		private int _sys_idUpdate;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		private string _pos_descProduto;
		
		public vwPostoBicos()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_idBico", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid pos_idBico
		{
			get
			{
				return this._pos_idBico;
			}
			set
			{
				// Guid != compares the full 128-bit value, so only an identifier differing in any
				// byte is stored.
				if ((this._pos_idBico != value))
				{
					this._pos_idBico = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_idProduto", DbType="Int")]
		public System.Nullable<int> pos_idProduto
		{
			get
			{
				return this._pos_idProduto;
			}
			set
			{
				if ((this._pos_idProduto != value))
				{
					this._pos_idProduto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_codBico", DbType="NVarChar(2) NOT NULL", CanBeNull=false)]
		public string pos_codBico
		{
			get
			{
				return this._pos_codBico;
			}
			set
			{
				if ((this._pos_codBico != value))
				{
					this._pos_codBico = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_descBico", DbType="NVarChar(50)")]
		public string pos_descBico
		{
			get
			{
				return this._pos_descBico;
			}
			set
			{
				if ((this._pos_descBico != value))
				{
					this._pos_descBico = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_numLogico", DbType="Int NOT NULL")]
		public int pos_numLogico
		{
			get
			{
				return this._pos_numLogico;
			}
			set
			{
				if ((this._pos_numLogico != value))
				{
					this._pos_numLogico = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_nTanque", DbType="Int")]
		public System.Nullable<int> pos_nTanque
		{
			get
			{
				return this._pos_nTanque;
			}
			set
			{
				if ((this._pos_nTanque != value))
				{
					this._pos_nTanque = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_idUpdate", DbType="Int NOT NULL")]
		public int sys_idUpdate
		{
			get
			{
				return this._sys_idUpdate;
			}
			set
			{
				if ((this._sys_idUpdate != value))
				{
					this._sys_idUpdate = value;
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
				// DateTime equality compares ticks only and ignores Kind. Assigning a Utc value
				// with the same ticks as a stored Local value leaves the stored Kind unchanged.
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
		
		/// <summary>
		/// This column is NOT NULL with CanBeNull=false and is capped at 120 characters, whereas
		/// pos_descBico allows null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_descProduto", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string pos_descProduto
		{
			get
			{
				return this._pos_descProduto;
			}
			set
			{
				if ((this._pos_descProduto != value))
				{
					this._pos_descProduto = value;
				}
			}
		}
	}
}
