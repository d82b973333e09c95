/*
 * Maps the dbo.config_versao table for LINQ to SQL: one row per version, keyed by a Guid, holding
 * integer fields, a description of up to 4000 characters and a date, all NOT NULL. Two one-to-many
 * links, to config_tabela and to config_prog, join on cfgid_versao. Setters follow the compare,
 * PropertyChanging, write, PropertyChanged order, so a DataContext records only fields whose value
 * actually changed.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System;

namespace JalviVan.Fit.Classe.linq
{
	/// <summary>
	/// Database version record.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.config_versao")]
	public partial class config_versao : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Reused for every PropertyChanging raise; the empty property name tells listeners only
		/// that some field is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		public config_versao()
		{
			// Both collections get callbacks that set or clear the child's config_versao when a
			// child is added or removed, so the child's side of the link follows this set.
			this._config_tabela = new EntitySet<config_tabela>(e => { this.SendPropertyChanging(); e.config_versao = this; }, e => { this.SendPropertyChanging(); e.config_versao = null; });
			this._config_prog = new EntitySet<config_prog>(e => { this.SendPropertyChanging(); e.config_versao = this; }, e => { this.SendPropertyChanging(); e.config_versao = null; });
		}

		private System.Guid _cfgid_versao;

		/// <summary>
		/// The key is not marked as generated by the database, so a new version must get its Guid
		/// from the caller before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfgid_versao", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid cfgid_versao
		{
			get { return this._cfgid_versao; }
			set
			{
				if ((this._cfgid_versao != value))
				{
					this.SendPropertyChanging();
					this._cfgid_versao = value;
					this.SendPropertyChanged("cfgid_versao");
				}
			}
		}

		private int _cfgid_sistema;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfgid_sistema", DbType="Int NOT NULL")]
		public int cfgid_sistema
		{
			get { return this._cfgid_sistema; }
			set
			{
				if ((this._cfgid_sistema != value))
				{
					this.SendPropertyChanging();
					this._cfgid_sistema = value;
					this.SendPropertyChanged("cfgid_sistema");
				}
			}
		}

		private int _cfg_versao;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_versao", DbType="Int NOT NULL")]
		public int cfg_versao
		{
			get { return this._cfg_versao; }
			set
			{
				if ((this._cfg_versao != value))
				{
					this.SendPropertyChanging();
					this._cfg_versao = value;
					this.SendPropertyChanged("cfg_versao");
				}
			}
		}

		private int _cfg_versaoapp;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_versaoapp", DbType="Int NOT NULL")]
		public int cfg_versaoapp
		{
			get { return this._cfg_versaoapp; }
			set
			{
				if ((this._cfg_versaoapp != value))
				{
					this.SendPropertyChanging();
					this._cfg_versaoapp = value;
					this.SendPropertyChanged("cfg_versaoapp");
				}
			}
		}

		private string _cfg_descversao;

		/// <summary>
		/// CanBeNull=false matches the NOT NULL column, so this string must be set before the row
		/// is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_descversao", DbType="NVarChar(4000) NOT NULL", CanBeNull=false)]
		public string cfg_descversao
		{
			get { return this._cfg_descversao; }
			set
			{
				if ((this._cfg_descversao != value))
				{
					this.SendPropertyChanging();
					this._cfg_descversao = value;
					this.SendPropertyChanged("cfg_descversao");
				}
			}
		}

		private System.DateTime _cfg_data;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_data", DbType="DateTime NOT NULL")]
		public System.DateTime cfg_data
		{
			get { return this._cfg_data; }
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

		private int _cfg_tpamb;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_tpamb", DbType="Int NOT NULL")]
		public int cfg_tpamb
		{
			get { return this._cfg_tpamb; }
			set
			{
				if ((this._cfg_tpamb != value))
				{
					this.SendPropertyChanging();
					this._cfg_tpamb = value;
					this.SendPropertyChanged("cfg_tpamb");
				}
			}
		}

		private int _cfg_atualizado;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cfg_atualizado", DbType="Int NOT NULL")]
		public int cfg_atualizado
		{
			get { return this._cfg_atualizado; }
			set
			{
				if ((this._cfg_atualizado != value))
				{
					this.SendPropertyChanging();
					this._cfg_atualizado = value;
					this.SendPropertyChanged("cfg_atualizado");
				}
			}
		}

		private EntitySet<config_tabela> _config_tabela;

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="config_versao_config_tabela", Storage="_config_tabela", ThisKey="cfgid_versao", OtherKey="cfgid_versao")]
		public EntitySet<config_tabela> config_tabela
		{
			get { return this._config_tabela; }
			// Assign keeps the same tracked set and the callbacks given in the constructor,
			// replacing only its contents.
			set { this._config_tabela.Assign(value); }
		}

		private EntitySet<config_prog> _config_prog;

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="config_versao_config_prog", Storage="_config_prog", ThisKey="cfgid_versao", OtherKey="cfgid_versao")]
		public EntitySet<config_prog> config_prog
		{
			get { return this._config_prog; }
			set { this._config_prog.Assign(value); }
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised before each field write so that change tracking can take its snapshot of the old
		/// values first; raising it after the write would lose them.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Reports the changed member by name; a new args object is made per call because the name
		/// differs.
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
