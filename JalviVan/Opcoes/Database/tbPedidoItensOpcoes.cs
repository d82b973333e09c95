/*
 * Maps rows of dbo.tbPedidoItensOpcoes for LINQ to SQL with change notification. Each setter
 * ignores an equal value; otherwise it raises PropertyChanging, stores the value, then raises
 * PropertyChanged with the property name. The primary key ped_idOpcao is an identity column that
 * the database assigns, and the entity can be tracked for inserts, updates and deletes.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
namespace JalviVan.Opcoes.Database
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbPedidoItensOpcoes")]
	public class tbPedidoItensOpcoes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private int _ped_idOpcao;
		
		private int _ped_idItem;
		
		private string _ped_descOpcao;
		
		private System.DateTime _sys_dInsert;
		
		private System.Nullable<decimal> _ped_valorVenda;

		public tbPedidoItensOpcoes()
		{
		}

		/// <summary>
		/// After an insert is submitted, AutoSync.OnInsert copies the generated identity back into
		/// this field. Any value set beforehand is not sent.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idOpcao", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ped_idOpcao
		{
			get
			{
				return this._ped_idOpcao;
			}
			set
			{
				if ((this._ped_idOpcao != value))
				{
					// Raised before the assignment so that a change tracker can still see the old
					// value.
					this.SendPropertyChanging();
					this._ped_idOpcao = value;
					this.SendPropertyChanged("ped_idOpcao");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idItem", DbType="Int NOT NULL")]
		public int ped_idItem
		{
			get
			{
				return this._ped_idItem;
			}
			set
			{
				if ((this._ped_idItem != value))
				{
					this.SendPropertyChanging();
					this._ped_idItem = value;
					this.SendPropertyChanged("ped_idItem");
				}
			}
		}

		/// <summary>
		/// Holds at most 30 characters, which is half the width of tbOpcoes.op_descOpcao.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_descOpcao", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string ped_descOpcao
		{
			get
			{
				return this._ped_descOpcao;
			}
			set
			{
				if ((this._ped_descOpcao != value))
				{
					this.SendPropertyChanging();
					this._ped_descOpcao = value;
					this.SendPropertyChanged("ped_descOpcao");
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
					this.SendPropertyChanging();
					this._sys_dInsert = value;
					this.SendPropertyChanged("sys_dInsert");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_valorVenda", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> ped_valorVenda
		{
			get
			{
				return this._ped_valorVenda;
			}
			set
			{
				if ((this._ped_valorVenda != value))
				{
					this.SendPropertyChanging();
					this._ped_valorVenda = value;
					this.SendPropertyChanged("ped_valorVenda");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// All properties share one args instance whose property name is empty.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new args object is created on each call to carry the name of the property that
				// changed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Created once per type and reused, since it carries no per-call data.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
