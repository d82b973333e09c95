/*
 * Maps each row of dbo.tbAcessoOpcoes to an object that LINQ to SQL can load, track and write
 * back, and links it to its tbCadastroLoginPermissoes rows by matching ace_codOpcao against
 * cad_codOpcao. Every column setter follows the same sequence: it returns early if the value is
 * unchanged, then runs the partial Changing hook, raises PropertyChanging, stores the field,
 * raises PropertyChanged and runs the Changed hook. Child rows enter or leave the permissions set
 * through the attach and detach callbacks, which point each child's tbAcessoOpcoes reference at
 * this object or clear it.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace JalviVan.Fit.Classe.linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbAcessoOpcoes")]
	public partial class tbAcessoOpcoes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging
		/// notification, so listeners learn that the object is about to change but not which
		/// member; a tracking DataContext needs only that signal to keep the original values before
		/// the first edit.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ace_idOpcao;
		
		private int _ace_codOpcao;
		
		private string _ace_descModulo;
		
		private string _ace_descOpcao;
		
		private string _ace_infOpcao;
		
		private int _ace_tpOpcao;
		
		private System.Nullable<decimal> _ace_vMax;
		
		private string _ace_vPadrao;
		
		private System.Nullable<System.DateTime> _sys_dUpdate;
		
		/// <summary>
		/// Created once in the constructor and never replaced; the property setter copies items
		/// into it, so the callbacks wired up at construction stay in force.
		/// </summary>
		private EntitySet<tbCadastroLoginPermissoes> _tbCadastroLoginPermissoes;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Hooks that other parts of this partial class may implement; a Changing hook receives the new
    /// value while the field still holds the old one, and a Changed hook runs after both events.
    /// </summary>
    partial void OnCreated();
    partial void Onace_idOpcaoChanging(int value);
    partial void Onace_idOpcaoChanged();
    partial void Onace_codOpcaoChanging(int value);
    partial void Onace_codOpcaoChanged();
    partial void Onace_descModuloChanging(string value);
    partial void Onace_descModuloChanged();
    partial void Onace_descOpcaoChanging(string value);
    partial void Onace_descOpcaoChanged();
    partial void Onace_infOpcaoChanging(string value);
    partial void Onace_infOpcaoChanged();
    partial void Onace_tpOpcaoChanging(int value);
    partial void Onace_tpOpcaoChanged();
    partial void Onace_vMaxChanging(System.Nullable<decimal> value);
    partial void Onace_vMaxChanged();
    partial void Onace_vPadraoChanging(string value);
    partial void Onace_vPadraoChanged();
    partial void Onsys_dUpdateChanging(System.Nullable<System.DateTime> value);
    partial void Onsys_dUpdateChanged();
    #endregion
		
		public tbAcessoOpcoes()
		{
			// The two callbacks run when a child is added to or removed from the set, keeping each
			// child's back-reference in step with membership; OnCreated comes last, so a hook sees
			// the set already in place.
			this._tbCadastroLoginPermissoes = new EntitySet<tbCadastroLoginPermissoes>(new Action<tbCadastroLoginPermissoes>(this.attach_tbCadastroLoginPermissoes), new Action<tbCadastroLoginPermissoes>(this.detach_tbCadastroLoginPermissoes));
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns this identity value, and AutoSync.Always reads it back after each
		/// insert and update; it is not the key, so rows are identified by ace_codOpcao instead.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ace_idOpcao", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int ace_idOpcao
		{
			get
			{
				return this._ace_idOpcao;
			}
			set
			{
				// Assigning the current value raises no events and leaves the object unmodified
				// for change tracking.
				if ((this._ace_idOpcao != value))
				{
					// The hook runs before the events and the store, so it can still read the old
					// field value.
					this.Onace_idOpcaoChanging(value);
					this.SendPropertyChanging();
					this._ace_idOpcao = value;
					this.SendPropertyChanged("ace_idOpcao");
					this.Onace_idOpcaoChanged();
				}
			}
		}
		
		/// <summary>
		/// The primary key is not generated, so the caller must give each new row a distinct value
		/// before inserting it; the permissions association also joins on this value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ace_codOpcao", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int ace_codOpcao
		{
			get
			{
				return this._ace_codOpcao;
			}
			set
			{
				if ((this._ace_codOpcao != value))
				{
					this.Onace_codOpcaoChanging(value);
					this.SendPropertyChanging();
					this._ace_codOpcao = value;
					this.SendPropertyChanged("ace_codOpcao");
					this.Onace_codOpcaoChanged();
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false is not checked here: the setter accepts null, and the 30-character limit
		/// is also left to the database when the row is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ace_descModulo", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string ace_descModulo
		{
			get
			{
				return this._ace_descModulo;
			}
			set
			{
				if ((this._ace_descModulo != value))
				{
					this.Onace_descModuloChanging(value);
					this.SendPropertyChanging();
					this._ace_descModulo = value;
					this.SendPropertyChanged("ace_descModulo");
					this.Onace_descModuloChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ace_descOpcao", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string ace_descOpcao
		{
			get
			{
				return this._ace_descOpcao;
			}
			set
			{
				if ((this._ace_descOpcao != value))
				{
					this.Onace_descOpcaoChanging(value);
					this.SendPropertyChanging();
					this._ace_descOpcao = value;
					this.SendPropertyChanged("ace_descOpcao");
					this.Onace_descOpcaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ace_infOpcao", DbType="NVarChar(250)")]
		public string ace_infOpcao
		{
			get
			{
				return this._ace_infOpcao;
			}
			set
			{
				if ((this._ace_infOpcao != value))
				{
					this.Onace_infOpcaoChanging(value);
					this.SendPropertyChanging();
					this._ace_infOpcao = value;
					this.SendPropertyChanged("ace_infOpcao");
					this.Onace_infOpcaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ace_tpOpcao", DbType="Int NOT NULL")]
		public int ace_tpOpcao
		{
			get
			{
				return this._ace_tpOpcao;
			}
			set
			{
				if ((this._ace_tpOpcao != value))
				{
					this.Onace_tpOpcaoChanging(value);
					this.SendPropertyChanging();
					this._ace_tpOpcao = value;
					this.SendPropertyChanged("ace_tpOpcao");
					this.Onace_tpOpcaoChanged();
				}
			}
		}
		
		/// <summary>
		/// Lifted != treats two nulls as equal but null and 0 as different, so switching between
		/// those raises the events; the column keeps two decimal places, so a value such as 1.005
		/// cannot be stored exactly.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ace_vMax", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> ace_vMax
		{
			get
			{
				return this._ace_vMax;
			}
			set
			{
				if ((this._ace_vMax != value))
				{
					this.Onace_vMaxChanging(value);
					this.SendPropertyChanging();
					this._ace_vMax = value;
					this.SendPropertyChanged("ace_vMax");
					this.Onace_vMaxChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ace_vPadrao", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		public string ace_vPadrao
		{
			get
			{
				return this._ace_vPadrao;
			}
			set
			{
				if ((this._ace_vPadrao != value))
				{
					this.Onace_vPadraoChanging(value);
					this.SendPropertyChanging();
					this._ace_vPadrao = value;
					this.SendPropertyChanged("ace_vPadrao");
					this.Onace_vPadraoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dUpdate", DbType="DateTime")]
		public System.Nullable<System.DateTime> sys_dUpdate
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbAcessoOpcoes_tbCadastroLoginPermissoes", Storage="_tbCadastroLoginPermissoes", ThisKey="ace_codOpcao", OtherKey="cad_codOpcao")]
		public EntitySet<tbCadastroLoginPermissoes> tbCadastroLoginPermissoes
		{
			get
			{
				return this._tbCadastroLoginPermissoes;
			}
			set
			{
				// Assign copies the given items into the existing set rather than swapping the
				// instance, so the callbacks set up in the constructor stay attached.
				this._tbCadastroLoginPermissoes.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates fresh arguments on each call because each one carries the name of the changed
		/// member.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_tbCadastroLoginPermissoes(tbCadastroLoginPermissoes entity)
		{
			// Raises this option's own PropertyChanging before the child's reference is repointed,
			// so listeners on this object hear of the change as well.
			this.SendPropertyChanging();
			entity.tbAcessoOpcoes = this;
		}
		
		private void detach_tbCadastroLoginPermissoes(tbCadastroLoginPermissoes entity)
		{
			this.SendPropertyChanging();
			entity.tbAcessoOpcoes = null;
		}
	}
}
