#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.config_audit")]
	public class config_audit : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _cfg_idAudit;
		
		private string _cfg_origem;
		
		private string _cfg_tabela;
		
		private System.Xml.Linq.XElement _cfg_xml;
		
		private System.Nullable<System.DateTime> _sys_dInsert;
		
		public config_audit()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_idAudit", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid cfg_idAudit
		{
			get
			{
				return this._cfg_idAudit;
			}
			set
			{
				if ((this._cfg_idAudit != value))
				{
					this.SendPropertyChanging();
					this._cfg_idAudit = value;
					this.SendPropertyChanged("cfg_idAudit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_origem", DbType="NVarChar(60)")]
		public string cfg_origem
		{
			get
			{
				return this._cfg_origem;
			}
			set
			{
				if ((this._cfg_origem != value))
				{
					this.SendPropertyChanging();
					this._cfg_origem = value;
					this.SendPropertyChanged("cfg_origem");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_tabela", DbType="NVarChar(60)")]
		public string cfg_tabela
		{
			get
			{
				return this._cfg_tabela;
			}
			set
			{
				if ((this._cfg_tabela != value))
				{
					this.SendPropertyChanging();
					this._cfg_tabela = value;
					this.SendPropertyChanged("cfg_tabela");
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
					this.SendPropertyChanging();
					this._cfg_xml = value;
					this.SendPropertyChanged("cfg_xml");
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
					this.SendPropertyChanging();
					this._sys_dInsert = value;
					this.SendPropertyChanged("sys_dInsert");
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
