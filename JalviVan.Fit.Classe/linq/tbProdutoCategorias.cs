/*
 * Maps dbo.tbProdutoCategorias to a plain LINQ to SQL row class with column mappings only. The
 * class has no associations and no change events, and no column is marked IsPrimaryKey. LINQ to
 * SQL needs a key to insert, update or delete through a table, so these objects serve for reading
 * rows. Each setter only skips a write when the value is unchanged.
 */
#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbProdutoCategorias")]
	public class tbProdutoCategorias
	{
		
		private int _pro_idCategoria;
		
		private System.Nullable<int> _pro_idCategoriaPai;
		
		private string _pro_localImagem;
		
		private string _pro_descCategoria;
		
		private System.Nullable<int> _pro_ordem;
		
		private System.Nullable<int> _pro_favorito;
		
		private int _pro_indSinc;
		
		private int _pro_indStatus;
		
		private int _sys_idInsert;
		
		private int _sys_idUpdate;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		private int _pro_tipoExibicao;
		
		public tbProdutoCategorias()
		{
		}
		
		/// <summary>
		/// This is a plain Int column with no identity or key flag, so a new object keeps whatever
		/// the caller sets, 0 by default.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idCategoria", DbType="Int NOT NULL")]
		public int pro_idCategoria
		{
			get
			{
				return this._pro_idCategoria;
			}
			set
			{
				// Without INotifyPropertyChanging, a tracking DataContext has to keep a copy of
				// the original values to notice edits; this setter only avoids rewriting an equal
				// value.
				if ((this._pro_idCategoria != value))
				{
					this._pro_idCategoria = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable columns map to int?, so a database NULL reads back as null rather than 0, and
		/// the inequality check treats two nulls as equal.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idCategoriaPai", DbType="Int")]
		public System.Nullable<int> pro_idCategoriaPai
		{
			get
			{
				return this._pro_idCategoriaPai;
			}
			set
			{
				if ((this._pro_idCategoriaPai != value))
				{
					this._pro_idCategoriaPai = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_localImagem", DbType="NVarChar(MAX)")]
		public string pro_localImagem
		{
			get
			{
				return this._pro_localImagem;
			}
			set
			{
				if ((this._pro_localImagem != value))
				{
					this._pro_localImagem = value;
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false describes the column, yet a new object still starts with null here until
		/// a description is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descCategoria", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string pro_descCategoria
		{
			get
			{
				return this._pro_descCategoria;
			}
			set
			{
				if ((this._pro_descCategoria != value))
				{
					this._pro_descCategoria = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ordem", DbType="Int")]
		public System.Nullable<int> pro_ordem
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_favorito", DbType="Int")]
		public System.Nullable<int> pro_favorito
		{
			get
			{
				return this._pro_favorito;
			}
			set
			{
				if ((this._pro_favorito != value))
				{
					this._pro_favorito = value;
				}
			}
		}
		
		/// <summary>
		/// Like the other Int NOT NULL columns, this maps to a non-nullable int, so a missing value
		/// cannot be told apart from 0 on the object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_indSinc", DbType="Int NOT NULL")]
		public int pro_indSinc
		{
			get
			{
				return this._pro_indSinc;
			}
			set
			{
				if ((this._pro_indSinc != value))
				{
					this._pro_indSinc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_indStatus", DbType="Int NOT NULL")]
		public int pro_indStatus
		{
			get
			{
				return this._pro_indStatus;
			}
			set
			{
				if ((this._pro_indStatus != value))
				{
					this._pro_indStatus = value;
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
		
		/// <summary>
		/// New objects start at DateTime.MinValue, earlier than the SQL datetime type accepts, so
		/// both date fields need real values before a row is written.
		/// </summary>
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
		
		/// <summary>
		/// This column sits after the audit fields, but LINQ to SQL maps by column name, so its
		/// place in the class does not matter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_tipoExibicao", DbType="Int NOT NULL")]
		public int pro_tipoExibicao
		{
			get
			{
				return this._pro_tipoExibicao;
			}
			set
			{
				if ((this._pro_tipoExibicao != value))
				{
					this._pro_tipoExibicao = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
