/*
 * Maps each row of dbo.tbCadastroCartoes to a change-tracked LINQ to SQL object that belongs to
 * one tbCadastroDados row through cad_idCadastro and refers to one tbCadastroLogins row through
 * sys_idInsert. Each foreign key can be set two ways. The plain column setter throws once the
 * matching reference has been loaded or assigned. The reference setter moves this object between
 * the parents' tbCadastroCartoes collections and copies the parent's key into the column. The
 * remaining setters follow the usual sequence: skip if equal, Changing hook, PropertyChanging,
 * store, PropertyChanged, Changed hook.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace JalviVan.Fit.Classe.linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbCadastroCartoes")]
	public partial class tbCadastroCartoes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-name arguments, so PropertyChanging never says which member is about to
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cad_idCartao;
		
		private int _cad_idCadastro;
		
		private string _cad_nomeCartao;
		
		private string _cad_numCartao;
		
		private string _cad_senhaCartao;
		
		private System.DateTime _cad_dValidade;
		
		private int _cad_indStatus;
		
		private int _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		/// <summary>
		/// Hold the parent objects; each stays empty until loaded or assigned, and its
		/// HasLoadedOrAssignedValue flag governs both the key setter and the reference setter.
		/// </summary>
		private EntityRef<tbCadastroDados> _tbCadastroDados;
		
		private EntityRef<tbCadastroLogins> _tbCadastroLogins;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void Oncad_idCartaoChanging(int value);
    partial void Oncad_idCartaoChanged();
    partial void Oncad_idCadastroChanging(int value);
    partial void Oncad_idCadastroChanged();
    partial void Oncad_nomeCartaoChanging(string value);
    partial void Oncad_nomeCartaoChanged();
    partial void Oncad_numCartaoChanging(string value);
    partial void Oncad_numCartaoChanged();
    partial void Oncad_senhaCartaoChanging(string value);
    partial void Oncad_senhaCartaoChanged();
    partial void Oncad_dValidadeChanging(System.DateTime value);
    partial void Oncad_dValidadeChanged();
    partial void Oncad_indStatusChanging(int value);
    partial void Oncad_indStatusChanged();
    partial void Onsys_idInsertChanging(int value);
    partial void Onsys_idInsertChanged();
    partial void Onsys_dInsertChanging(System.DateTime value);
    partial void Onsys_dInsertChanged();
    partial void Onsys_dUpdateChanging(System.DateTime value);
    partial void Onsys_dUpdateChanged();
    #endregion
		
		public tbCadastroCartoes()
		{
			// A default EntityRef has nothing loaded or assigned, so the first assignment of
			// either reference runs even when it sets null.
			this._tbCadastroDados = default(EntityRef<tbCadastroDados>);
			this._tbCadastroLogins = default(EntityRef<tbCadastroLogins>);
			OnCreated();
		}
		
		/// <summary>
		/// Generated by the database and read back by AutoSync.OnInsert once the insert completes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_idCartao", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int cad_idCartao
		{
			get
			{
				return this._cad_idCartao;
			}
			set
			{
				if ((this._cad_idCartao != value))
				{
					this.Oncad_idCartaoChanging(value);
					this.SendPropertyChanging();
					this._cad_idCartao = value;
					this.SendPropertyChanged("cad_idCartao");
					this.Oncad_idCartaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_idCadastro", DbType="Int NOT NULL")]
		public int cad_idCadastro
		{
			get
			{
				return this._cad_idCadastro;
			}
			set
			{
				if ((this._cad_idCadastro != value))
				{
					// Once the parent is loaded or assigned, the key cannot be edited directly, so
					// it cannot disagree with the referenced object; change the tbCadastroDados
					// property instead. Setting the same number is still allowed because the
					// equality check comes first.
					if (this._tbCadastroDados.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.Oncad_idCadastroChanging(value);
					this.SendPropertyChanging();
					this._cad_idCadastro = value;
					this.SendPropertyChanged("cad_idCadastro");
					this.Oncad_idCadastroChanged();
				}
			}
		}
		
		/// <summary>
		/// The setters for this column and the two after it do not check their 40, 19 and 10
		/// character limits or null; only the database enforces them when the row is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_nomeCartao", DbType="NVarChar(40) NOT NULL", CanBeNull=false)]
		public string cad_nomeCartao
		{
			get
			{
				return this._cad_nomeCartao;
			}
			set
			{
				if ((this._cad_nomeCartao != value))
				{
					this.Oncad_nomeCartaoChanging(value);
					this.SendPropertyChanging();
					this._cad_nomeCartao = value;
					this.SendPropertyChanged("cad_nomeCartao");
					this.Oncad_nomeCartaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_numCartao", DbType="NVarChar(19) NOT NULL", CanBeNull=false)]
		public string cad_numCartao
		{
			get
			{
				return this._cad_numCartao;
			}
			set
			{
				if ((this._cad_numCartao != value))
				{
					this.Oncad_numCartaoChanging(value);
					this.SendPropertyChanging();
					this._cad_numCartao = value;
					this.SendPropertyChanged("cad_numCartao");
					this.Oncad_numCartaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_senhaCartao", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		public string cad_senhaCartao
		{
			get
			{
				return this._cad_senhaCartao;
			}
			set
			{
				if ((this._cad_senhaCartao != value))
				{
					this.Oncad_senhaCartaoChanging(value);
					this.SendPropertyChanging();
					this._cad_senhaCartao = value;
					this.SendPropertyChanged("cad_senhaCartao");
					this.Oncad_senhaCartaoChanged();
				}
			}
		}
		
		/// <summary>
		/// DateTime's default is below SQL datetime's range, so this column and sys_dInsert and
		/// sys_dUpdate must each be given a value before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_dValidade", DbType="DateTime NOT NULL")]
		public System.DateTime cad_dValidade
		{
			get
			{
				return this._cad_dValidade;
			}
			set
			{
				if ((this._cad_dValidade != value))
				{
					this.Oncad_dValidadeChanging(value);
					this.SendPropertyChanging();
					this._cad_dValidade = value;
					this.SendPropertyChanged("cad_dValidade");
					this.Oncad_dValidadeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_indStatus", DbType="Int NOT NULL")]
		public int cad_indStatus
		{
			get
			{
				return this._cad_indStatus;
			}
			set
			{
				if ((this._cad_indStatus != value))
				{
					this.Oncad_indStatusChanging(value);
					this.SendPropertyChanging();
					this._cad_indStatus = value;
					this.SendPropertyChanged("cad_indStatus");
					this.Oncad_indStatusChanged();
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
					// The same guard as cad_idCadastro, tied to the tbCadastroLogins reference.
					if (this._tbCadastroLogins.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.Onsys_idInsertChanging(value);
					this.SendPropertyChanging();
					this._sys_idInsert = value;
					this.SendPropertyChanged("sys_idInsert");
					this.Onsys_idInsertChanged();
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
		
		/// <summary>
		/// With DeleteOnNull, setting this reference to null makes LINQ to SQL delete the card row
		/// on submit; the CASCADE rule describes the database side of the relationship.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroDados_tbCadastroCartoes", Storage="_tbCadastroDados", ThisKey="cad_idCadastro", OtherKey="cad_idCadastro", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public tbCadastroDados tbCadastroDados
		{
			get
			{
				return this._tbCadastroDados.Entity;
			}
			set
			{
				tbCadastroDados previousValue = this._tbCadastroDados.Entity;
				// Runs when the parent differs or when nothing has been loaded yet. For example,
				// assigning null to a fresh card still runs, marks the reference as assigned and
				// sets the key to 0.
				if (((previousValue != value) 
							|| (this._tbCadastroDados.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the stored entity before removing this object from the old
						// parent's collection means a callback that sets this property to null
						// again finds null already loaded and does nothing.
						this._tbCadastroDados.Entity = null;
						previousValue.tbCadastroCartoes.Remove(this);
					}
					// Stored before Add, so a callback that sets this property to the new parent
					// finds it already in place and returns.
					this._tbCadastroDados.Entity = value;
					if ((value != null))
					{
						value.tbCadastroCartoes.Add(this);
						// Copies the key straight into the field, bypassing the guarded setter,
						// its hooks and its events. For example, a parent whose cad_idCadastro is
						// 42 leaves this card's column at 42, and only the tbCadastroDados name is
						// announced.
						this._cad_idCadastro = value.cad_idCadastro;
					}
					else
					{
						// Without a parent, the key falls back to 0.
						this._cad_idCadastro = default(int);
					}
					this.SendPropertyChanged("tbCadastroDados");
				}
			}
		}
		
		/// <summary>
		/// There is no DeleteOnNull here, so clearing this reference only zeroes sys_idInsert and
		/// keeps the card.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbCadastroCartoes", Storage="_tbCadastroLogins", ThisKey="sys_idInsert", OtherKey="cad_idLogin", IsForeignKey=true)]
		public tbCadastroLogins tbCadastroLogins
		{
			get
			{
				return this._tbCadastroLogins.Entity;
			}
			set
			{
				tbCadastroLogins previousValue = this._tbCadastroLogins.Entity;
				if (((previousValue != value) 
							|| (this._tbCadastroLogins.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbCadastroLogins.Entity = null;
						previousValue.tbCadastroCartoes.Remove(this);
					}
					this._tbCadastroLogins.Entity = value;
					if ((value != null))
					{
						value.tbCadastroCartoes.Add(this);
						// The key comes from the login's cad_idLogin and is written to the field
						// directly, as the other reference does.
						this._sys_idInsert = value.cad_idLogin;
					}
					else
					{
						this._sys_idInsert = default(int);
					}
					this.SendPropertyChanged("tbCadastroLogins");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing without subscribers; otherwise it sends the shared empty-name arguments.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
