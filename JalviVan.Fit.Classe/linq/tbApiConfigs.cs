/*
 * Maps each row of dbo.tbApiConfigs to a change-tracked LINQ to SQL object holding text, decimal,
 * integer and date columns, with no associations to other tables. Every setter ignores a value
 * equal to the current one. Otherwise it calls the partial Changing hook, raises PropertyChanging,
 * stores the field, raises PropertyChanged and calls the Changed hook, in that order. A tracking
 * DataContext relies on the PropertyChanging step to keep the original values before the first
 * edit, so writing fields directly instead of through the properties would hide changes from it.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace JalviVan.Fit.Classe.linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbApiConfigs")]
	public partial class tbApiConfigs : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is shared by every PropertyChanging notification, so the event carries no
		/// property name; listeners can tell only that something on the object is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _api_idApi;
		
		private int _api_cod;
		
		private string _api_descConfig;
		
		private string _api_vConfig;
		
		private string _api_xGrupoConfig;
		
		private int _api_xWidth;
		
		private decimal _api_xVmin;
		
		private decimal _api_xVmax;
		
		private System.Nullable<decimal> _api_xAcresc;
		
		private int _api_xTpControle;
		
		private string _api_xTpTxtZenlenex;
		
		private string _api_xItemDropZenlenex;
		
		private int _api_xOrdem;
		
		private System.DateTime _sys_dUpdate;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Optional hooks: a Changing hook sees the incoming value before anything is stored, and a
    /// Changed hook runs after both notifications.
    /// </summary>
    partial void OnCreated();
    partial void Onapi_idApiChanging(int value);
    partial void Onapi_idApiChanged();
    partial void Onapi_codChanging(int value);
    partial void Onapi_codChanged();
    partial void Onapi_descConfigChanging(string value);
    partial void Onapi_descConfigChanged();
    partial void Onapi_vConfigChanging(string value);
    partial void Onapi_vConfigChanged();
    partial void Onapi_xGrupoConfigChanging(string value);
    partial void Onapi_xGrupoConfigChanged();
    partial void Onapi_xWidthChanging(int value);
    partial void Onapi_xWidthChanged();
    partial void Onapi_xVminChanging(decimal value);
    partial void Onapi_xVminChanged();
    partial void Onapi_xVmaxChanging(decimal value);
    partial void Onapi_xVmaxChanged();
    partial void Onapi_xAcrescChanging(System.Nullable<decimal> value);
    partial void Onapi_xAcrescChanged();
    partial void Onapi_xTpControleChanging(int value);
    partial void Onapi_xTpControleChanged();
    partial void Onapi_xTpTxtZenlenexChanging(string value);
    partial void Onapi_xTpTxtZenlenexChanged();
    partial void Onapi_xItemDropZenlenexChanging(string value);
    partial void Onapi_xItemDropZenlenexChanged();
    partial void Onapi_xOrdemChanging(int value);
    partial void Onapi_xOrdemChanged();
    partial void Onsys_dUpdateChanging(System.DateTime value);
    partial void Onsys_dUpdateChanged();
    #endregion
		
		/// <summary>
		/// There are no association collections or references to set up, so construction only runs
		/// OnCreated; every field starts at its type default: 0, null, or DateTime's minimum value.
		/// </summary>
		public tbApiConfigs()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Primary key generated by the database; AutoSync.OnInsert reads it back only after an
		/// insert, so a new object reports 0 until its insert has been submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_api_idApi", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int api_idApi
		{
			get
			{
				return this._api_idApi;
			}
			set
			{
				if ((this._api_idApi != value))
				{
					this.Onapi_idApiChanging(value);
					this.SendPropertyChanging();
					this._api_idApi = value;
					this.SendPropertyChanged("api_idApi");
					this.Onapi_idApiChanged();
				}
			}
		}
		
		/// <summary>
		/// An ordinary integer column and not a key, so this mapping does not stop several rows
		/// from holding the same value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_api_cod", DbType="Int NOT NULL")]
		public int api_cod
		{
			get
			{
				return this._api_cod;
			}
			set
			{
				if ((this._api_cod != value))
				{
					this.Onapi_codChanging(value);
					this.SendPropertyChanging();
					this._api_cod = value;
					this.SendPropertyChanged("api_cod");
					this.Onapi_codChanged();
				}
			}
		}
		
		/// <summary>
		/// The only nullable string column here; null is written as NULL, and the setter does not
		/// check the 60-character limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_api_descConfig", DbType="NVarChar(60)")]
		public string api_descConfig
		{
			get
			{
				return this._api_descConfig;
			}
			set
			{
				if ((this._api_descConfig != value))
				{
					this.Onapi_descConfigChanging(value);
					this.SendPropertyChanging();
					this._api_descConfig = value;
					this.SendPropertyChanged("api_descConfig");
					this.Onapi_descConfigChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) removes the length limit, but the column is NOT NULL; the setter still
		/// accepts null, so that problem only surfaces when the row is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_api_vConfig", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string api_vConfig
		{
			get
			{
				return this._api_vConfig;
			}
			set
			{
				// String != compares contents, so assigning an equal string held in a different
				// instance raises nothing.
				if ((this._api_vConfig != value))
				{
					this.Onapi_vConfigChanging(value);
					this.SendPropertyChanging();
					this._api_vConfig = value;
					this.SendPropertyChanged("api_vConfig");
					this.Onapi_vConfigChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_api_xGrupoConfig", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string api_xGrupoConfig
		{
			get
			{
				return this._api_xGrupoConfig;
			}
			set
			{
				if ((this._api_xGrupoConfig != value))
				{
					this.Onapi_xGrupoConfigChanging(value);
					this.SendPropertyChanging();
					this._api_xGrupoConfig = value;
					this.SendPropertyChanged("api_xGrupoConfig");
					this.Onapi_xGrupoConfigChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_api_xWidth", DbType="Int NOT NULL")]
		public int api_xWidth
		{
			get
			{
				return this._api_xWidth;
			}
			set
			{
				if ((this._api_xWidth != value))
				{
					this.Onapi_xWidthChanging(value);
					this.SendPropertyChanging();
					this._api_xWidth = value;
					this.SendPropertyChanged("api_xWidth");
					this.Onapi_xWidthChanged();
				}
			}
		}
		
		/// <summary>
		/// Non-nullable decimals start at 0, so an unset minimum is written as 0; the column keeps
		/// four decimal places, so for example 1.23456 cannot be stored exactly.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_api_xVmin", DbType="Decimal(15,4) NOT NULL")]
		public decimal api_xVmin
		{
			get
			{
				return this._api_xVmin;
			}
			set
			{
				if ((this._api_xVmin != value))
				{
					this.Onapi_xVminChanging(value);
					this.SendPropertyChanging();
					this._api_xVmin = value;
					this.SendPropertyChanged("api_xVmin");
					this.Onapi_xVminChanged();
				}
			}
		}
		
		/// <summary>
		/// Same storage rules as api_xVmin: NOT NULL, four decimal places, and 0 if never assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_api_xVmax", DbType="Decimal(15,4) NOT NULL")]
		public decimal api_xVmax
		{
			get
			{
				return this._api_xVmax;
			}
			set
			{
				if ((this._api_xVmax != value))
				{
					this.Onapi_xVmaxChanging(value);
					this.SendPropertyChanging();
					this._api_xVmax = value;
					this.SendPropertyChanged("api_xVmax");
					this.Onapi_xVmaxChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable, unlike the minimum and maximum; lifted != makes a switch between null and 0
		/// count as a change and raise both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_api_xAcresc", DbType="Decimal(15,4)")]
		public System.Nullable<decimal> api_xAcresc
		{
			get
			{
				return this._api_xAcresc;
			}
			set
			{
				if ((this._api_xAcresc != value))
				{
					this.Onapi_xAcrescChanging(value);
					this.SendPropertyChanging();
					this._api_xAcresc = value;
					this.SendPropertyChanged("api_xAcresc");
					this.Onapi_xAcrescChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored as a plain int; the setter accepts any value and leaves its meaning to the code
		/// that reads it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_api_xTpControle", DbType="Int NOT NULL")]
		public int api_xTpControle
		{
			get
			{
				return this._api_xTpControle;
			}
			set
			{
				if ((this._api_xTpControle != value))
				{
					this.Onapi_xTpControleChanging(value);
					this.SendPropertyChanging();
					this._api_xTpControle = value;
					this.SendPropertyChanged("api_xTpControle");
					this.Onapi_xTpControleChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_api_xTpTxtZenlenex", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string api_xTpTxtZenlenex
		{
			get
			{
				return this._api_xTpTxtZenlenex;
			}
			set
			{
				if ((this._api_xTpTxtZenlenex != value))
				{
					this.Onapi_xTpTxtZenlenexChanging(value);
					this.SendPropertyChanging();
					this._api_xTpTxtZenlenex = value;
					this.SendPropertyChanged("api_xTpTxtZenlenex");
					this.Onapi_xTpTxtZenlenexChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL, like api_xTpTxtZenlenex. Use an empty string when there is nothing to store.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_api_xItemDropZenlenex", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string api_xItemDropZenlenex
		{
			get
			{
				return this._api_xItemDropZenlenex;
			}
			set
			{
				if ((this._api_xItemDropZenlenex != value))
				{
					this.Onapi_xItemDropZenlenexChanging(value);
					this.SendPropertyChanging();
					this._api_xItemDropZenlenex = value;
					this.SendPropertyChanged("api_xItemDropZenlenex");
					this.Onapi_xItemDropZenlenexChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_api_xOrdem", DbType="Int NOT NULL")]
		public int api_xOrdem
		{
			get
			{
				return this._api_xOrdem;
			}
			set
			{
				if ((this._api_xOrdem != value))
				{
					this.Onapi_xOrdemChanging(value);
					this.SendPropertyChanging();
					this._api_xOrdem = value;
					this.SendPropertyChanged("api_xOrdem");
					this.Onapi_xOrdemChanged();
				}
			}
		}
		
		/// <summary>
		/// DateTime's default value lies below the range SQL datetime accepts, so if this is left
		/// unset the insert fails; assign it before submitting. No setter in this class refreshes
		/// it when other columns change.
		/// </summary>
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
		
		/// <summary>
		/// Does nothing when nobody has subscribed; otherwise it sends the shared empty-name
		/// arguments.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new arguments on each call and names the property, so bound views can refresh
		/// just that member.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
