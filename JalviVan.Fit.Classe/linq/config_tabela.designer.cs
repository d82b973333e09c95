#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq.Expressions;
	
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.config_tabela")]
	public partial class config_tabela : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _cfgid_tabela;
		
		private System.Guid _cfgid_versao;
		
		private string _cfg_desctabela;

		private System.DateTime _cfg_data;
		
		private EntitySet<config_coluna> _config_coluna;
		
		private EntityRef<config_versao> _config_versao;
		#region Extensibility Method Definitions
		partial void OnLoaded();
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		partial void OnCreated();
		partial void Oncfgid_tabelaChanging(System.Guid value);
		partial void Oncfgid_tabelaChanged();
		partial void Oncfgid_versaoChanging(System.Guid value);
		partial void Oncfgid_versaoChanged();
		partial void Oncfg_desctabelaChanging(string value);
		partial void Oncfg_desctabelaChanged();
		partial void Oncfg_dataChanging(System.DateTime value);
		partial void Oncfg_dataChanged();
		#endregion
		
		public config_tabela()
		{
			this._config_coluna = new EntitySet<config_coluna>(new Action<config_coluna>(this.attach_config_coluna), new Action<config_coluna>(this.detach_config_coluna));
			this._config_versao = default(EntityRef<config_versao>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfgid_tabela", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid cfgid_tabela
		{
			get
			{
				return this._cfgid_tabela;
			}
			set
			{
				if ((this._cfgid_tabela != value))
				{
					this.Oncfgid_tabelaChanging(value);
					this.SendPropertyChanging();
					this._cfgid_tabela = value;
					this.SendPropertyChanged("cfgid_tabela");
					this.Oncfgid_tabelaChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_desctabela", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string cfg_desctabela
		{
			get
			{
				return this._cfg_desctabela;
			}
			set
			{
				if ((this._cfg_desctabela != value))
				{
					this.Oncfg_desctabelaChanging(value);
					this.SendPropertyChanging();
					this._cfg_desctabela = value;
					this.SendPropertyChanged("cfg_desctabela");
					this.Oncfg_desctabelaChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="config_tabela_config_coluna", Storage="_config_coluna", ThisKey="cfgid_tabela", OtherKey="cfgid_tabela")]
		public EntitySet<config_coluna> config_coluna
		{
			get
			{
				return this._config_coluna;
			}
			set
			{
				this._config_coluna.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="config_versao_config_tabela", Storage="_config_versao", ThisKey="cfgid_versao", OtherKey="cfgid_versao", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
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
						previousValue.config_tabela.Remove(this);
					}
					this._config_versao.Entity = value;
					if ((value != null))
					{
						value.config_tabela.Add(this);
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
		
		private void attach_config_coluna(config_coluna entity)
		{
			this.SendPropertyChanging();
			entity.config_tabela = this;
		}
		
		private void detach_config_coluna(config_coluna entity)
		{
			this.SendPropertyChanging();
			entity.config_tabela = null;
		}
	}
}
#pragma warning restore 1591
