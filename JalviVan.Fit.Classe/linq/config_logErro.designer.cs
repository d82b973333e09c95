#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Xml.Linq;
	
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.config_logErro")]
	public partial class config_logErro : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _cfg_idlogErro;
		
		private string _cfg_local;
		
		private System.Nullable<int> _cfg_num;
		
		private string _cfg_err;
		
		private System.Xml.Linq.XElement _cfg_xml;
		
		private System.Nullable<System.DateTime> _sys_dInsert;
		
		#region Extensibility Method Definitions
		partial void OnLoaded();
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		partial void OnCreated();
		partial void Oncfg_idlogErroChanging(System.Guid value);
		partial void Oncfg_idlogErroChanged();
		partial void Oncfg_localChanging(string value);
		partial void Oncfg_localChanged();
		partial void Oncfg_numChanging(System.Nullable<int> value);
		partial void Oncfg_numChanged();
		partial void Oncfg_errChanging(string value);
		partial void Oncfg_errChanged();
		partial void Oncfg_xmlChanging(System.Xml.Linq.XElement value);
		partial void Oncfg_xmlChanged();
		partial void Onsys_dInsertChanging(System.Nullable<System.DateTime> value);
		partial void Onsys_dInsertChanged();
		#endregion
		
		public config_logErro()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_idlogErro", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid cfg_idlogErro
		{
			get
			{
				return this._cfg_idlogErro;
			}
			set
			{
				if ((this._cfg_idlogErro != value))
				{
					this.Oncfg_idlogErroChanging(value);
					this.SendPropertyChanging();
					this._cfg_idlogErro = value;
					this.SendPropertyChanged("cfg_idlogErro");
					this.Oncfg_idlogErroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_local", DbType="NVarChar(60)")]
		public string cfg_local
		{
			get
			{
				return this._cfg_local;
			}
			set
			{
				if ((this._cfg_local != value))
				{
					this.Oncfg_localChanging(value);
					this.SendPropertyChanging();
					this._cfg_local = value;
					this.SendPropertyChanged("cfg_local");
					this.Oncfg_localChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_num", DbType="Int")]
		public System.Nullable<int> cfg_num
		{
			get
			{
				return this._cfg_num;
			}
			set
			{
				if ((this._cfg_num != value))
				{
					this.Oncfg_numChanging(value);
					this.SendPropertyChanging();
					this._cfg_num = value;
					this.SendPropertyChanged("cfg_num");
					this.Oncfg_numChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_err", DbType="NVarChar(4000)")]
		public string cfg_err
		{
			get
			{
				return this._cfg_err;
			}
			set
			{
				if ((this._cfg_err != value))
				{
					this.Oncfg_errChanging(value);
					this.SendPropertyChanging();
					this._cfg_err = value;
					this.SendPropertyChanged("cfg_err");
					this.Oncfg_errChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_xml", DbType="Xml", UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement cfg_xml
		{
			get
			{
				return this._cfg_xml;
			}
			set
			{
				if ((this._cfg_xml != value))
				{
					this.Oncfg_xmlChanging(value);
					this.SendPropertyChanging();
					this._cfg_xml = value;
					this.SendPropertyChanged("cfg_xml");
					this.Oncfg_xmlChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dInsert", DbType="DateTime")]
		public System.Nullable<System.DateTime> sys_dInsert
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
