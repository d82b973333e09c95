namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbTefDados")]
	public class tbTefDados : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _tef_idTef;
		
		private string _tef_tid;
		
		private int _tef_indStatus;
		
		private System.Xml.Linq.XElement _tef_xml;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;

		public tbTefDados()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tef_idTef", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid tef_idTef
		{
			get
			{
				return this._tef_idTef;
			}
			set
			{
				if ((this._tef_idTef != value))
				{
					this.SendPropertyChanging();
					this._tef_idTef = value;
					this.SendPropertyChanged("tef_idTef");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tef_tid", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string tef_tid
		{
			get
			{
				return this._tef_tid;
			}
			set
			{
				if ((this._tef_tid != value))
				{
					this.SendPropertyChanging();
					this._tef_tid = value;
					this.SendPropertyChanged("tef_tid");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tef_indStatus", DbType="Int NOT NULL")]
		public int tef_indStatus
		{
			get
			{
				return this._tef_indStatus;
			}
			set
			{
				if ((this._tef_indStatus != value))
				{
					this.SendPropertyChanging();
					this._tef_indStatus = value;
					this.SendPropertyChanged("tef_indStatus");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tef_xml", DbType="Xml NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement tef_xml
		{
			get
			{
				return this._tef_xml;
			}
			set
			{
				if ((this._tef_xml != value))
				{
					this.SendPropertyChanging();
					this._tef_xml = value;
					this.SendPropertyChanged("tef_xml");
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
					this.SendPropertyChanging();
					this._sys_dUpdate = value;
					this.SendPropertyChanged("sys_dUpdate");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.config_coluna")]
	public class config_coluna : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _cfgid_coluna;
		
		private System.Guid _cfgid_tabela;
		
		private int _cfgid_tipo;
		
		private int _cfg_nseq;
		
		private string _cfg_desccoluna;
		
		private int _cfg_tamanho;
		
		private int _cfg_casas;
		
		private int _cfg_nulo;
		
		private int _cfg_index;
		
		private string _cfg_fk_tabela;
		
		private string _cfg_fk_coluna;
		
		private int _cfg_fk_delete;
		
		private int _cfg_fk_update;
		
		private System.DateTime _cfg_data;
		
		private EntityRef<config_tabela> _config_tabela;
		
		private EntityRef<config_tipo> _config_tipo;

		public config_coluna()
		{
			this._config_tabela = default(EntityRef<config_tabela>);
			this._config_tipo = default(EntityRef<config_tipo>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfgid_coluna", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid cfgid_coluna
		{
			get
			{
				return this._cfgid_coluna;
			}
			set
			{
				if ((this._cfgid_coluna != value))
				{
					this.SendPropertyChanging();
					this._cfgid_coluna = value;
					this.SendPropertyChanged("cfgid_coluna");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfgid_tabela", DbType="UniqueIdentifier NOT NULL")]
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
					if (this._config_tabela.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._cfgid_tabela = value;
					this.SendPropertyChanged("cfgid_tabela");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfgid_tipo", DbType="Int NOT NULL")]
		public int cfgid_tipo
		{
			get
			{
				return this._cfgid_tipo;
			}
			set
			{
				if ((this._cfgid_tipo != value))
				{
					if (this._config_tipo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._cfgid_tipo = value;
					this.SendPropertyChanged("cfgid_tipo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_nseq", DbType="Int NOT NULL")]
		public int cfg_nseq
		{
			get
			{
				return this._cfg_nseq;
			}
			set
			{
				if ((this._cfg_nseq != value))
				{
					this.SendPropertyChanging();
					this._cfg_nseq = value;
					this.SendPropertyChanged("cfg_nseq");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_desccoluna", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string cfg_desccoluna
		{
			get
			{
				return this._cfg_desccoluna;
			}
			set
			{
				if ((this._cfg_desccoluna != value))
				{
					this.SendPropertyChanging();
					this._cfg_desccoluna = value;
					this.SendPropertyChanged("cfg_desccoluna");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_tamanho", DbType="Int NOT NULL")]
		public int cfg_tamanho
		{
			get
			{
				return this._cfg_tamanho;
			}
			set
			{
				if ((this._cfg_tamanho != value))
				{
					this.SendPropertyChanging();
					this._cfg_tamanho = value;
					this.SendPropertyChanged("cfg_tamanho");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_casas", DbType="Int NOT NULL")]
		public int cfg_casas
		{
			get
			{
				return this._cfg_casas;
			}
			set
			{
				if ((this._cfg_casas != value))
				{
					this.SendPropertyChanging();
					this._cfg_casas = value;
					this.SendPropertyChanged("cfg_casas");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_nulo", DbType="Int NOT NULL")]
		public int cfg_nulo
		{
			get
			{
				return this._cfg_nulo;
			}
			set
			{
				if ((this._cfg_nulo != value))
				{
					this.SendPropertyChanging();
					this._cfg_nulo = value;
					this.SendPropertyChanged("cfg_nulo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_index", DbType="Int NOT NULL")]
		public int cfg_index
		{
			get
			{
				return this._cfg_index;
			}
			set
			{
				if ((this._cfg_index != value))
				{
					this.SendPropertyChanging();
					this._cfg_index = value;
					this.SendPropertyChanged("cfg_index");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_fk_tabela", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string cfg_fk_tabela
		{
			get
			{
				return this._cfg_fk_tabela;
			}
			set
			{
				if ((this._cfg_fk_tabela != value))
				{
					this.SendPropertyChanging();
					this._cfg_fk_tabela = value;
					this.SendPropertyChanged("cfg_fk_tabela");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_fk_coluna", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string cfg_fk_coluna
		{
			get
			{
				return this._cfg_fk_coluna;
			}
			set
			{
				if ((this._cfg_fk_coluna != value))
				{
					this.SendPropertyChanging();
					this._cfg_fk_coluna = value;
					this.SendPropertyChanged("cfg_fk_coluna");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_fk_delete", DbType="Int NOT NULL")]
		public int cfg_fk_delete
		{
			get
			{
				return this._cfg_fk_delete;
			}
			set
			{
				if ((this._cfg_fk_delete != value))
				{
					this.SendPropertyChanging();
					this._cfg_fk_delete = value;
					this.SendPropertyChanged("cfg_fk_delete");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_fk_update", DbType="Int NOT NULL")]
		public int cfg_fk_update
		{
			get
			{
				return this._cfg_fk_update;
			}
			set
			{
				if ((this._cfg_fk_update != value))
				{
					this.SendPropertyChanging();
					this._cfg_fk_update = value;
					this.SendPropertyChanged("cfg_fk_update");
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
					this.SendPropertyChanging();
					this._cfg_data = value;
					this.SendPropertyChanged("cfg_data");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="config_tabela_config_coluna", Storage="_config_tabela", ThisKey="cfgid_tabela", OtherKey="cfgid_tabela", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public config_tabela config_tabela
		{
			get
			{
				return this._config_tabela.Entity;
			}
			set
			{
				config_tabela previousValue = this._config_tabela.Entity;
				if (((previousValue != value) 
							|| (this._config_tabela.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._config_tabela.Entity = null;
						previousValue.config_coluna.Remove(this);
					}
					this._config_tabela.Entity = value;
					if ((value != null))
					{
						value.config_coluna.Add(this);
						this._cfgid_tabela = value.cfgid_tabela;
					}
					else
					{
    						this._cfgid_tabela = default(System.Guid);
					}
					this.SendPropertyChanged("config_tabela");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="config_tipo_config_coluna", Storage="_config_tipo", ThisKey="cfgid_tipo", OtherKey="cfgid_tipo", IsForeignKey=true)]
		public config_tipo config_tipo
		{
			get
			{
				return this._config_tipo.Entity;
			}
			set
			{
				config_tipo previousValue = this._config_tipo.Entity;
				if (((previousValue != value) 
							|| (this._config_tipo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._config_tipo.Entity = null;
						previousValue.config_coluna.Remove(this);
					}
					this._config_tipo.Entity = value;
					if ((value != null))
					{
						value.config_coluna.Add(this);
						this._cfgid_tipo = value.cfgid_tipo;
					}
					else
					{
    						this._cfgid_tipo = default(int);
					}
					this.SendPropertyChanged("config_tipo");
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
