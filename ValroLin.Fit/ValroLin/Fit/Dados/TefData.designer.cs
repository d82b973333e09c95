#pragma warning disable 1591

namespace ValroLin.Fit.Dados
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="dbjalvivanfit")]
	public partial class dbTefDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
    #region Definições do método de extensibilidade
    partial void OnCreated();
    #endregion
		
		public dbTefDataContext() : 
				base(global::ValroLin.Fit.Properties.Settings.Default.dbjalvivanfitConnectionString, mappingSource)
		{
			OnCreated();
		}
		
		public dbTefDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public dbTefDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public dbTefDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public dbTefDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public System.Data.Linq.Table<tbTefDado> tbTefDados
		{
			get
			{
				return this.GetTable<tbTefDado>();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbTefDados")]
	public partial class tbTefDado : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _tef_idTef;
		
		private string _tef_tid;
		
		private int _tef_indStatus;
		
		private System.Xml.Linq.XElement _tef_xml;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
    #region Definições do método de extensibilidade
    partial void OnCreated();
    partial void Ontef_idTefChanging(System.Guid value);
    partial void Ontef_idTefChanged();
    partial void Ontef_tidChanging(string value);
    partial void Ontef_tidChanged();
    partial void Ontef_indStatusChanging(int value);
    partial void Ontef_indStatusChanged();
    partial void Ontef_xmlChanging(System.Xml.Linq.XElement value);
    partial void Ontef_xmlChanged();
    partial void Onsys_dInsertChanging(System.DateTime value);
    partial void Onsys_dInsertChanged();
    partial void Onsys_dUpdateChanging(System.DateTime value);
    partial void Onsys_dUpdateChanged();
    #endregion

		public tbTefDado()
		{
			OnCreated();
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
					this.Ontef_idTefChanging(value);
					this.SendPropertyChanging();
					this._tef_idTef = value;
					this.SendPropertyChanged("tef_idTef");
					this.Ontef_idTefChanged();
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
					this.Ontef_tidChanging(value);
					this.SendPropertyChanging();
					this._tef_tid = value;
					this.SendPropertyChanged("tef_tid");
					this.Ontef_tidChanged();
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
					this.Ontef_indStatusChanging(value);
					this.SendPropertyChanging();
					this._tef_indStatus = value;
					this.SendPropertyChanged("tef_indStatus");
					this.Ontef_indStatusChanged();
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
					this.Ontef_xmlChanging(value);
					this.SendPropertyChanging();
					this._tef_xml = value;
					this.SendPropertyChanged("tef_xml");
					this.Ontef_xmlChanged();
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
		
		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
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
