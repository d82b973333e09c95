/*
 * Maps the dbo.config_tipo table for LINQ to SQL: a row keyed by cfgid_tipo with a description of
 * up to 60 characters, linked one-to-many to config_coluna rows that carry the same cfgid_tipo.
 * Each setter compares first and, only on a real change, raises PropertyChanging before the write
 * and PropertyChanged after, which is what lets a DataContext notice edits.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System;

namespace JalviVan.Fit.Classe.linq
{
	/// <summary>
	/// Column data type of the configuration dictionary.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.config_tipo")]
	public partial class config_tipo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance serves every PropertyChanging call, since the event carries an empty
		/// property name and needs no per-call data.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		public config_tipo()
		{
			// The add and remove callbacks keep each config_coluna's back-reference in step with
			// this collection, so adding a column points it at this type and removing it sets its
			// config_tipo to null.
			this._config_coluna = new EntitySet<config_coluna>(e => { this.SendPropertyChanging(); e.config_tipo = this; }, e => { this.SendPropertyChanging(); e.config_tipo = null; });
		}

		private int _cfgid_tipo;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfgid_tipo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int cfgid_tipo
		{
			get { return this._cfgid_tipo; }
			set
			{
				if ((this._cfgid_tipo != value))
				{
					this.SendPropertyChanging();
					this._cfgid_tipo = value;
					this.SendPropertyChanged("cfgid_tipo");
				}
			}
		}

		private string _cfg_desctipo;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_desctipo", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string cfg_desctipo
		{
			get { return this._cfg_desctipo; }
			set
			{
				if ((this._cfg_desctipo != value))
				{
					this.SendPropertyChanging();
					this._cfg_desctipo = value;
					this.SendPropertyChanged("cfg_desctipo");
				}
			}
		}

		private EntitySet<config_coluna> _config_coluna;

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="config_tipo_config_coluna", Storage="_config_coluna", ThisKey="cfgid_tipo", OtherKey="cfgid_tipo")]
		public EntitySet<config_coluna> config_coluna
		{
			get { return this._config_coluna; }
			set { this._config_coluna.Assign(value); }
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

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
