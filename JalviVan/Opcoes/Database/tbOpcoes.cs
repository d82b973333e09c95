/*
 * Maps rows of dbo.tbOpcoes to objects for LINQ to SQL: an option's id, product, category,
 * description, sale value and selling product, plus insert and update audit columns. Setters store
 * a value only when it differs, and they raise no change events. No member is marked as primary
 * key, so LINQ to SQL can read these rows but refuses to insert, update or delete them through a
 * Table.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
namespace JalviVan.Opcoes.Database
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbOpcoes")]
	public class tbOpcoes
	{
		private int _op_idOpcao;
		
		private System.Nullable<int> _op_idProduto;
		
		private string _op_descCategoria;
		
		private string _op_descOpcao;
		
		private System.Nullable<decimal> _op_valorVenda;
		
		private System.Nullable<int> _op_idProdutoVenda;
		
		private int _sys_idInsert;
		
		private int _sys_idUpdate;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;

	
		public tbOpcoes()
		{
		}

		/// <summary>
		/// The database identity fills this value, and AutoSync.Always makes LINQ to SQL read it
		/// back after both inserts and updates.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_op_idOpcao", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int op_idOpcao
		{
			get
			{
				return this._op_idOpcao;
			}
			set
			{
				// The value is compared before storing, but nothing else happens either way; every
				// setter in this class behaves the same.
				if ((this._op_idOpcao != value))
				{
					this._op_idOpcao = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_op_idProduto", DbType="Int")]
		public System.Nullable<int> op_idProduto
		{
			get
			{
				return this._op_idProduto;
			}
			set
			{
				if ((this._op_idProduto != value))
				{
					this._op_idProduto = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_op_descCategoria", DbType="VarChar(60)")]
		public string op_descCategoria
		{
			get
			{
				return this._op_descCategoria;
			}
			set
			{
				if ((this._op_descCategoria != value))
				{
					this._op_descCategoria = value;
				}
			}
		}

		/// <summary>
		/// This is the only text column here that must not be null, and CanBeNull=false tells LINQ
		/// to SQL the same.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_op_descOpcao", DbType="VarChar(60) NOT NULL", CanBeNull=false)]
		public string op_descOpcao
		{
			get
			{
				return this._op_descOpcao;
			}
			set
			{
				if ((this._op_descOpcao != value))
				{
					this._op_descOpcao = value;
				}
			}
		}

		/// <summary>
		/// The column keeps two decimals, so SQL Server rounds a value such as 12.345 to 12.35 when
		/// writing it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_op_valorVenda", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> op_valorVenda
		{
			get
			{
				return this._op_valorVenda;
			}
			set
			{
				if ((this._op_valorVenda != value))
				{
					this._op_valorVenda = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_op_idProdutoVenda", DbType="Int")]
		public System.Nullable<int> op_idProdutoVenda
		{
			get
			{
				return this._op_idProdutoVenda;
			}
			set
			{
				if ((this._op_idProdutoVenda != value))
				{
					this._op_idProdutoVenda = value;
				}
			}
		}

		/// <summary>
		/// The audit ids are non-nullable, so a new instance holds 0 until they are set.
		/// </summary>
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
		/// A new instance holds DateTime's default, which is below the smallest value that SQL
		/// Server's datetime type accepts.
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
	}
}
