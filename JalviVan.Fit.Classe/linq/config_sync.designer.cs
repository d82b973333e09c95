#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Xml.Linq;
	
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.config_sync")]
	public partial class config_sync : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _cfg_idSync;
		
		private int _cfg_tpSync;
		
		private System.Nullable<System.DateTime> _cfg_dSync;
		
		private System.Nullable<int> _cfg_nroCadastro;

		private System.Nullable<int> _cfg_nroProduto;
		
		private System.Xml.Linq.XElement _cfg_arqXml;
		
		private System.Xml.Linq.XElement _cfg_retXml;
		
		private int _cfg_indStatus;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		#region Extensibility Method Definitions
		partial void OnLoaded();
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		partial void OnCreated();
		partial void Oncfg_idSyncChanging(System.Guid value);
		partial void Oncfg_idSyncChanged();
		partial void Oncfg_tpSyncChanging(int value);
		partial void Oncfg_tpSyncChanged();
		partial void Oncfg_dSyncChanging(System.Nullable<System.DateTime> value);
		partial void Oncfg_dSyncChanged();
		partial void Oncfg_nroCadastroChanging(System.Nullable<int> value);
		partial void Oncfg_nroCadastroChanged();
		partial void Oncfg_nroProdutoChanging(System.Nullable<int> value);
		partial void Oncfg_nroProdutoChanged();
		partial void Oncfg_arqXmlChanging(System.Xml.Linq.XElement value);
		partial void Oncfg_arqXmlChanged();
		partial void Oncfg_retXmlChanging(System.Xml.Linq.XElement value);
		partial void Oncfg_retXmlChanged();
		partial void Oncfg_indStatusChanging(int value);
		partial void Oncfg_indStatusChanged();
		partial void Onsys_dInsertChanging(System.DateTime value);
		partial void Onsys_dInsertChanged();
		partial void Onsys_dUpdateChanging(System.DateTime value);
		partial void Onsys_dUpdateChanged();
		#endregion
		
		public config_sync()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_idSync", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid cfg_idSync
		{
			get
			{
				return this._cfg_idSync;
			}
			set
			{
				if ((this._cfg_idSync != value))
				{
					this.Oncfg_idSyncChanging(value);
					this.SendPropertyChanging();
					this._cfg_idSync = value;
					this.SendPropertyChanged("cfg_idSync");
					this.Oncfg_idSyncChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_tpSync", DbType="Int NOT NULL")]
		public int cfg_tpSync
		{
			get
			{
				return this._cfg_tpSync;
			}
			set
			{
				if ((this._cfg_tpSync != value))
				{
					this.Oncfg_tpSyncChanging(value);
					this.SendPropertyChanging();
					this._cfg_tpSync = value;
					this.SendPropertyChanged("cfg_tpSync");
					this.Oncfg_tpSyncChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_dSync", DbType="DateTime")]
		public System.Nullable<System.DateTime> cfg_dSync
		{
			get
			{
				return this._cfg_dSync;
			}
			set
			{
				if ((this._cfg_dSync != value))
				{
					this.Oncfg_dSyncChanging(value);
					this.SendPropertyChanging();
					this._cfg_dSync = value;
					this.SendPropertyChanged("cfg_dSync");
					this.Oncfg_dSyncChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_nroCadastro", DbType="Int")]
		public System.Nullable<int> cfg_nroCadastro
		{
			get
			{
				return this._cfg_nroCadastro;
			}
			set
			{
				if ((this._cfg_nroCadastro != value))
				{
					this.Oncfg_nroCadastroChanging(value);
					this.SendPropertyChanging();
					this._cfg_nroCadastro = value;
					this.SendPropertyChanged("cfg_nroCadastro");
					this.Oncfg_nroCadastroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_nroProduto", DbType="Int")]
		public System.Nullable<int> cfg_nroProduto
		{
			get
			{
				return this._cfg_nroProduto;
			}
			set
			{
				if ((this._cfg_nroProduto != value))
				{
					this.Oncfg_nroProdutoChanging(value);
					this.SendPropertyChanging();
					this._cfg_nroProduto = value;
					this.SendPropertyChanged("cfg_nroProduto");
					this.Oncfg_nroProdutoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_arqXml", DbType="Xml", UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement cfg_arqXml
		{
			get
			{
				return this._cfg_arqXml;
			}
			set
			{
				if ((this._cfg_arqXml != value))
				{
					this.Oncfg_arqXmlChanging(value);
					this.SendPropertyChanging();
					this._cfg_arqXml = value;
					this.SendPropertyChanged("cfg_arqXml");
					this.Oncfg_arqXmlChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_retXml", DbType="Xml", UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement cfg_retXml
		{
			get
			{
				return this._cfg_retXml;
			}
			set
			{
				if ((this._cfg_retXml != value))
				{
					this.Oncfg_retXmlChanging(value);
					this.SendPropertyChanging();
					this._cfg_retXml = value;
					this.SendPropertyChanged("cfg_retXml");
					this.Oncfg_retXmlChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_indStatus", DbType="Int NOT NULL")]
		public int cfg_indStatus
		{
			get
			{
				return this._cfg_indStatus;
			}
			set
			{
				if ((this._cfg_indStatus != value))
				{
					this.Oncfg_indStatusChanging(value);
					this.SendPropertyChanging();
					this._cfg_indStatus = value;
					this.SendPropertyChanged("cfg_indStatus");
					this.Oncfg_indStatusChanged();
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
