/*
 * Maps each row of the dbo.tbOpcoes table to one object for LINQ to SQL, with a database-generated
 * key, two required text columns, nullable int and decimal columns, and non-nullable audit
 * columns. Each setter compares the incoming value with the stored one and, only when they differ,
 * runs its partial Changing hook, raises PropertyChanging, writes the field, raises
 * PropertyChanged with its name, and runs its Changed hook. This lets a tracking DataContext
 * capture the original state before the first edit and send only real changes.
 */
namespace TelriZo.TerminalServer.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbOpcoes")]
	public partial class tbOpcoes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single nameless argument is shared by all setters, so the notification says only that
		/// this object is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _op_idOpcao;
		
		private System.Nullable<int> _op_idProduto;
		
		private string _op_descCategoria;
		
		private string _op_descOpcao;
		
		/// <summary>
		/// Nullable so that a NULL in the column maps to null rather than 0.
		/// </summary>
		private System.Nullable<decimal> _op_valorVenda;
		
		private System.Nullable<int> _op_idProdutoVenda;
		
		/// <summary>
		/// The two audit ints are NOT NULL, so they start as 0 and are written as 0 unless
		/// assigned.
		/// </summary>
		private int _sys_idInsert;
		
		private int _sys_idUpdate;
		
		/// <summary>
		/// Both timestamps start as default(DateTime), below what SQL Server's datetime type
		/// accepts, so they must be set before an insert.
		/// </summary>
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
    #region Definições de Extensibilidade
    partial void OnCreated();
    partial void Onop_idOpcaoChanging(int value);
    partial void Onop_idOpcaoChanged();
    partial void Onop_idProdutoChanging(System.Nullable<int> value);
    partial void Onop_idProdutoChanged();
    partial void Onop_descCategoriaChanging(string value);
    partial void Onop_descCategoriaChanged();
    partial void Onop_descOpcaoChanging(string value);
    partial void Onop_descOpcaoChanged();
    partial void Onop_valorVendaChanging(System.Nullable<decimal> value);
    partial void Onop_valorVendaChanged();
    partial void Onop_idProdutoVendaChanging(System.Nullable<int> value);
    partial void Onop_idProdutoVendaChanged();
    partial void Onsys_idInsertChanging(int value);
    partial void Onsys_idInsertChanged();
    partial void Onsys_idUpdateChanging(int value);
    partial void Onsys_idUpdateChanged();
    partial void Onsys_dInsertChanging(System.DateTime value);
    partial void Onsys_dInsertChanged();
    partial void Onsys_dUpdateChanging(System.DateTime value);
    partial void Onsys_dUpdateChanged();
    #endregion
    
		public tbOpcoes()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Generated by the database on insert and read back through AutoSync.OnInsert, so a new
		/// object shows 0 here until it has been submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_op_idOpcao", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int op_idOpcao
		{
			get
			{
				return this._op_idOpcao;
			}
			set
			{
				if ((this._op_idOpcao != value))
				{
					this.Onop_idOpcaoChanging(value);
					this.SendPropertyChanging();
					this._op_idOpcao = value;
					this.SendPropertyChanged("op_idOpcao");
					this.Onop_idOpcaoChanged();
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
					this.Onop_idProdutoChanging(value);
					this.SendPropertyChanging();
					this._op_idProduto = value;
					this.SendPropertyChanged("op_idProduto");
					this.Onop_idProdutoChanged();
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks the mapped column as non-nullable. The setter itself still accepts
		/// null and raises its events like any other change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_op_descCategoria", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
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
					this.Onop_descCategoriaChanging(value);
					this.SendPropertyChanging();
					this._op_descCategoria = value;
					this.SendPropertyChanged("op_descCategoria");
					this.Onop_descCategoriaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_op_descOpcao", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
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
					this.Onop_descOpcaoChanging(value);
					this.SendPropertyChanging();
					this._op_descOpcao = value;
					this.SendPropertyChanged("op_descOpcao");
					this.Onop_descOpcaoChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,10) leaves 5 digits before the point and 10 after, so 12345.1234567890 fits
		/// but 123456 does not.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_op_valorVenda", DbType="Decimal(15,10)")]
		public System.Nullable<decimal> op_valorVenda
		{
			get
			{
				return this._op_valorVenda;
			}
			set
			{
				// Decimal equality compares numeric value, so changing 1.0m to 1.00m counts as
				// equal and raises no events, while null against 0m counts as different.
				if ((this._op_valorVenda != value))
				{
					this.Onop_valorVendaChanging(value);
					this.SendPropertyChanging();
					this._op_valorVenda = value;
					this.SendPropertyChanged("op_valorVenda");
					this.Onop_valorVendaChanged();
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
					this.Onop_idProdutoVendaChanging(value);
					this.SendPropertyChanging();
					this._op_idProdutoVenda = value;
					this.SendPropertyChanged("op_idProdutoVenda");
					this.Onop_idProdutoVendaChanged();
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
					this.Onsys_idInsertChanging(value);
					this.SendPropertyChanging();
					this._sys_idInsert = value;
					this.SendPropertyChanged("sys_idInsert");
					this.Onsys_idInsertChanged();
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
					this.Onsys_idUpdateChanging(value);
					this.SendPropertyChanging();
					this._sys_idUpdate = value;
					this.SendPropertyChanged("sys_idUpdate");
					this.Onsys_idUpdateChanged();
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
					this.Onsys_dInsertChanging(value);
					this.SendPropertyChanging();
					this._sys_dInsert = value;
					this.SendPropertyChanged("sys_dInsert");
					this.Onsys_dInsertChanged();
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
					this.Onsys_dUpdateChanging(value);
					this.SendPropertyChanging();
					this._sys_dUpdate = value;
					this.SendPropertyChanged("sys_dUpdate");
					this.Onsys_dUpdateChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Runs from every setter before the field is written; it is virtual so a subclass can
		/// extend it.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// Without a subscriber, such as an untracked object, the call does nothing.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Runs after the field is written and names the property, so bound views can refresh just
		/// that value.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Handlers run synchronously before the setter's Changed hook.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
