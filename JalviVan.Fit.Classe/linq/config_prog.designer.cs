#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq.Expressions;
	
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.config_prog")]
	public partial class config_prog : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _cfgid_prog;
		
		private System.Guid _cfgid_versao;
		
		private int _cfg_seqprog;
		
		private int _cfg_tpprog;
		
		private string _cfg_descprog;
		
		private string _cfg_delete;
		
		private string _cfg_create;
		
		private System.DateTime _cfg_data;
		
		private EntityRef<config_versao> _config_versao;
		#region Extensibility Method Definitions
		partial void OnLoaded();
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		partial void OnCreated();
		partial void Oncfgid_progChanging(System.Guid value);
		partial void Oncfgid_progChanged();
		partial void Oncfgid_versaoChanging(System.Guid value);
		partial void Oncfgid_versaoChanged();
		partial void Oncfg_seqprogChanging(int value);
		partial void Oncfg_seqprogChanged();
		partial void Oncfg_tpprogChanging(int value);
		partial void Oncfg_tpprogChanged();
		partial void Oncfg_descprogChanging(string value);
		partial void Oncfg_descprogChanged();
		partial void Oncfg_deleteChanging(string value);
		partial void Oncfg_deleteChanged();
		partial void Oncfg_createChanging(string value);
		partial void Oncfg_createChanged();
		partial void Oncfg_dataChanging(System.DateTime value);
		partial void Oncfg_dataChanged();
		#endregion
		
		public config_prog()
		{
			this._config_versao = default(EntityRef<config_versao>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfgid_prog", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid cfgid_prog
		{
			get
			{
				return this._cfgid_prog;
			}
			set
			{
				if ((this._cfgid_prog != value))
				{
					this.Oncfgid_progChanging(value);
					this.SendPropertyChanging();
					this._cfgid_prog = value;
					this.SendPropertyChanged("cfgid_prog");
					this.Oncfgid_progChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfgid_versao", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid cfgid_versao
		{
			get
			{
				return this._cfgid_versao;
			}
			set
			{
				if ((this._cfgid_versao != value))
				{
					if (this._config_versao.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.Oncfgid_versaoChanging(value);
					this.SendPropertyChanging();
					this._cfgid_versao = value;
					this.SendPropertyChanged("cfgid_versao");
					this.Oncfgid_versaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_seqprog", DbType="Int NOT NULL")]
		public int cfg_seqprog
		{
			get
			{
				return this._cfg_seqprog;
			}
			set
			{
				if ((this._cfg_seqprog != value))
				{
					this.Oncfg_seqprogChanging(value);
					this.SendPropertyChanging();
					this._cfg_seqprog = value;
					this.SendPropertyChanged("cfg_seqprog");
					this.Oncfg_seqprogChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_tpprog", DbType="Int NOT NULL")]
		public int cfg_tpprog
		{
			get
			{
				return this._cfg_tpprog;
			}
			set
			{
				if ((this._cfg_tpprog != value))
				{
					this.Oncfg_tpprogChanging(value);
					this.SendPropertyChanging();
					this._cfg_tpprog = value;
					this.SendPropertyChanged("cfg_tpprog");
					this.Oncfg_tpprogChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_descprog", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string cfg_descprog
		{
			get
			{
				return this._cfg_descprog;
			}
			set
			{
				if ((this._cfg_descprog != value))
				{
					this.Oncfg_descprogChanging(value);
					this.SendPropertyChanging();
					this._cfg_descprog = value;
					this.SendPropertyChanged("cfg_descprog");
					this.Oncfg_descprogChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_delete", DbType="NVarChar(MAX)")]
		public string cfg_delete
		{
			get
			{
				return this._cfg_delete;
			}
			set
			{
				if ((this._cfg_delete != value))
				{
					this.Oncfg_deleteChanging(value);
					this.SendPropertyChanging();
					this._cfg_delete = value;
					this.SendPropertyChanged("cfg_delete");
					this.Oncfg_deleteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_create", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string cfg_create
		{
			get
			{
				return this._cfg_create;
			}
			set
			{
				if ((this._cfg_create != value))
				{
					this.Oncfg_createChanging(value);
					this.SendPropertyChanging();
					this._cfg_create = value;
					this.SendPropertyChanged("cfg_create");
					this.Oncfg_createChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_data", DbType="DateTime NOT NULL")]
		public System.DateTime cfg_data
		{
			get
			{
				return this._cfg_data;
			}
			set
			{
				if ((this._cfg_data != value))
				{
					this.Oncfg_dataChanging(value);
					this.SendPropertyChanging();
					this._cfg_data = value;
					this.SendPropertyChanged("cfg_data");
					this.Oncfg_dataChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="config_versao_config_prog", Storage="_config_versao", ThisKey="cfgid_versao", OtherKey="cfgid_versao", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public config_versao config_versao
		{
			get
			{
				return this._config_versao.Entity;
			}
			set
			{
				config_versao previousValue = this._config_versao.Entity;
				if (((previousValue != value) 
							|| (this._config_versao.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._config_versao.Entity = null;
						previousValue.config_prog.Remove(this);
					}
					this._config_versao.Entity = value;
					if ((value != null))
					{
						value.config_prog.Add(this);
						this._cfgid_versao = value.cfgid_versao;
					}
					else
					{
						this._cfgid_versao = default(System.Guid);
					}
					this.SendPropertyChanged("config_versao");
				}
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
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
