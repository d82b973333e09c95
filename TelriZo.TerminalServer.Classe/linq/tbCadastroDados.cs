/*
 * Maps each row of the dbo.tbCadastroDados table to one object for LINQ to SQL, with one private
 * field and one column-mapped property per column. Every property setter follows the same
 * sequence: compare with the stored value, run the property's partial Changing hook, raise
 * PropertyChanging, store the value, raise PropertyChanged with the property name, then run the
 * partial Changed hook. The PropertyChanging notification lets a DataContext that tracks this
 * object record its original state before the first edit. An assignment that leaves the value
 * equal raises nothing, so it is not seen as a change.
 */
namespace TelriZo.TerminalServer.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbCadastroDados")]
	public partial class tbCadastroDados : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared, nameless PropertyChanging argument serves every setter. A listener learns
		/// only that this object is about to change, not which property, so no allocation is made
		/// per assignment.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Holds the database-generated key; it stays 0 on a new object until an insert has been
		/// submitted and the value read back.
		/// </summary>
		private int _cad_idCadastro;
		
		private System.Nullable<int> _cad_tpCadastro;
		
		private string _cad_doc;
		
		/// <summary>
		/// A non-nullable int column, so an object whose value was never set is written as 0 rather
		/// than NULL.
		/// </summary>
		private int _cad_indIEDest;
		
		private string _cad_ie;
		
		private string _cad_xNome;
		
		private string _cad_cep;
		
		private string _cad_xLgr;
		
		private string _cad_nro;
		
		private string _cad_xCpl;
		
		private string _cad_referencia;
		
		private string _cad_xBairro;
		
		private System.Nullable<int> _cad_cMun;
		
		private string _cad_xMun;
		
		private string _cad_uf;
		
		private string _cad_tel;
		
		private string _cad_infAdic;

		private int _cad_indStatus;

		/// <summary>
		/// Both timestamps start as default(DateTime), which is earlier than SQL Server's datetime
		/// type can store. They need a real value before an insert is submitted.
		/// </summary>
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
    #region Definições de Extensibilidade
    /// <summary>
    /// Optional per-property hooks. If no other part of this partial class implements one, its
    /// calls do nothing, so the setters run unchanged.
    /// </summary>
    partial void OnCreated();
    partial void Oncad_idCadastroChanging(int value);
    partial void Oncad_idCadastroChanged();
    partial void Oncad_tpCadastroChanging(System.Nullable<int> value);
    partial void Oncad_tpCadastroChanged();
    partial void Oncad_docChanging(string value);
    partial void Oncad_docChanged();
    partial void Oncad_indIEDestChanging(int value);
    partial void Oncad_indIEDestChanged();
    partial void Oncad_ieChanging(string value);
    partial void Oncad_ieChanged();
    partial void Oncad_xNomeChanging(string value);
    partial void Oncad_xNomeChanged();
    partial void Oncad_cepChanging(string value);
    partial void Oncad_cepChanged();
    partial void Oncad_xLgrChanging(string value);
    partial void Oncad_xLgrChanged();
    partial void Oncad_nroChanging(string value);
    partial void Oncad_nroChanged();
    partial void Oncad_xCplChanging(string value);
    partial void Oncad_xCplChanged();
    partial void Oncad_referenciaChanging(string value);
    partial void Oncad_referenciaChanged();
    partial void Oncad_xBairroChanging(string value);
    partial void Oncad_xBairroChanged();
    partial void Oncad_cMunChanging(System.Nullable<int> value);
    partial void Oncad_cMunChanged();
    partial void Oncad_xMunChanging(string value);
    partial void Oncad_xMunChanged();
    partial void Oncad_ufChanging(string value);
    partial void Oncad_ufChanged();
    partial void Oncad_telChanging(string value);
    partial void Oncad_telChanged();
    partial void Oncad_infAdicChanging(string value);
    partial void Oncad_infAdicChanged();
    partial void Oncad_indStatusChanging(int value);
    partial void Oncad_indStatusChanged();
    partial void Onsys_dInsertChanging(System.DateTime value);
    partial void Onsys_dInsertChanged();
    partial void Onsys_dUpdateChanging(System.DateTime value);
    partial void Onsys_dUpdateChanged();
    #endregion
    
		/// <summary>
		/// Also used when LINQ to SQL builds objects from query rows, so OnCreated runs for both
		/// new and loaded objects.
		/// </summary>
		public tbCadastroDados()
		{
			OnCreated();
		}
		
		/// <summary>
		/// IsDbGenerated together with AutoSync.OnInsert means the identity value is read back into
		/// this property after the row is inserted, replacing the 0 a new object carries.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_idCadastro", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int cad_idCadastro
		{
			get
			{
				return this._cad_idCadastro;
			}
			set
			{
				// The guard makes repeated assignments of an equal value silent: no hooks, no
				// events, and no entry in change tracking.
				if ((this._cad_idCadastro != value))
				{
					// The Changing hook and event run before the field is written, so listeners
					// can still read the old value. The Changed steps run after the write, so they
					// see the new value.
					this.Oncad_idCadastroChanging(value);
					this.SendPropertyChanging();
					this._cad_idCadastro = value;
					// The string passed here must match the property name exactly, because
					// data-binding listeners use it to locate the property.
					this.SendPropertyChanged("cad_idCadastro");
					this.Oncad_idCadastroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_tpCadastro", DbType="Int")]
		public System.Nullable<int> cad_tpCadastro
		{
			get
			{
				return this._cad_tpCadastro;
			}
			set
			{
				// Lifted nullable comparison: null against null counts as equal and fires nothing,
				// while null against 5 counts as different and fires the events.
				if ((this._cad_tpCadastro != value))
				{
					this.Oncad_tpCadastroChanging(value);
					this.SendPropertyChanging();
					this._cad_tpCadastro = value;
					this.SendPropertyChanged("cad_tpCadastro");
					this.Oncad_tpCadastroChanged();
				}
			}
		}
		
		/// <summary>
		/// The setter does not check length against the declared NVarChar(20); the value is stored
		/// in the object as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_doc", DbType="NVarChar(20)")]
		public string cad_doc
		{
			get
			{
				return this._cad_doc;
			}
			set
			{
				// String != compares content, so assigning a different string instance with the
				// same characters is not treated as a change.
				if ((this._cad_doc != value))
				{
					this.Oncad_docChanging(value);
					this.SendPropertyChanging();
					this._cad_doc = value;
					this.SendPropertyChanged("cad_doc");
					this.Oncad_docChanged();
				}
			}
		}
		
		/// <summary>
		/// Declared Int NOT NULL, so unlike the Nullable&lt;int&gt; columns this one can never be
		/// written as NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_indIEDest", DbType="Int NOT NULL")]
		public int cad_indIEDest
		{
			get
			{
				return this._cad_indIEDest;
			}
			set
			{
				if ((this._cad_indIEDest != value))
				{
					this.Oncad_indIEDestChanging(value);
					this.SendPropertyChanging();
					this._cad_indIEDest = value;
					this.SendPropertyChanged("cad_indIEDest");
					this.Oncad_indIEDestChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_ie", DbType="NVarChar(15)")]
		public string cad_ie
		{
			get
			{
				return this._cad_ie;
			}
			set
			{
				if ((this._cad_ie != value))
				{
					this.Oncad_ieChanging(value);
					this.SendPropertyChanging();
					this._cad_ie = value;
					this.SendPropertyChanged("cad_ie");
					this.Oncad_ieChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_xNome", DbType="NVarChar(60)")]
		public string cad_xNome
		{
			get
			{
				return this._cad_xNome;
			}
			set
			{
				if ((this._cad_xNome != value))
				{
					this.Oncad_xNomeChanging(value);
					this.SendPropertyChanging();
					this._cad_xNome = value;
					this.SendPropertyChanged("cad_xNome");
					this.Oncad_xNomeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_cep", DbType="NVarChar(8)")]
		public string cad_cep
		{
			get
			{
				return this._cad_cep;
			}
			set
			{
				if ((this._cad_cep != value))
				{
					this.Oncad_cepChanging(value);
					this.SendPropertyChanging();
					this._cad_cep = value;
					this.SendPropertyChanged("cad_cep");
					this.Oncad_cepChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_xLgr", DbType="NVarChar(60)")]
		public string cad_xLgr
		{
			get
			{
				return this._cad_xLgr;
			}
			set
			{
				if ((this._cad_xLgr != value))
				{
					this.Oncad_xLgrChanging(value);
					this.SendPropertyChanging();
					this._cad_xLgr = value;
					this.SendPropertyChanged("cad_xLgr");
					this.Oncad_xLgrChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_nro", DbType="NVarChar(60)")]
		public string cad_nro
		{
			get
			{
				return this._cad_nro;
			}
			set
			{
				if ((this._cad_nro != value))
				{
					this.Oncad_nroChanging(value);
					this.SendPropertyChanging();
					this._cad_nro = value;
					this.SendPropertyChanged("cad_nro");
					this.Oncad_nroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_xCpl", DbType="NVarChar(60)")]
		public string cad_xCpl
		{
			get
			{
				return this._cad_xCpl;
			}
			set
			{
				if ((this._cad_xCpl != value))
				{
					this.Oncad_xCplChanging(value);
					this.SendPropertyChanging();
					this._cad_xCpl = value;
					this.SendPropertyChanged("cad_xCpl");
					this.Oncad_xCplChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_referencia", DbType="NVarChar(250)")]
		public string cad_referencia
		{
			get
			{
				return this._cad_referencia;
			}
			set
			{
				if ((this._cad_referencia != value))
				{
					this.Oncad_referenciaChanging(value);
					this.SendPropertyChanging();
					this._cad_referencia = value;
					this.SendPropertyChanged("cad_referencia");
					this.Oncad_referenciaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_xBairro", DbType="NVarChar(60)")]
		public string cad_xBairro
		{
			get
			{
				return this._cad_xBairro;
			}
			set
			{
				if ((this._cad_xBairro != value))
				{
					this.Oncad_xBairroChanging(value);
					this.SendPropertyChanging();
					this._cad_xBairro = value;
					this.SendPropertyChanged("cad_xBairro");
					this.Oncad_xBairroChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable to match the column's plain Int type, so a missing value round-trips as null
		/// rather than 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_cMun", DbType="Int")]
		public System.Nullable<int> cad_cMun
		{
			get
			{
				return this._cad_cMun;
			}
			set
			{
				if ((this._cad_cMun != value))
				{
					this.Oncad_cMunChanging(value);
					this.SendPropertyChanging();
					this._cad_cMun = value;
					this.SendPropertyChanged("cad_cMun");
					this.Oncad_cMunChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_xMun", DbType="NVarChar(60)")]
		public string cad_xMun
		{
			get
			{
				return this._cad_xMun;
			}
			set
			{
				if ((this._cad_xMun != value))
				{
					this.Oncad_xMunChanging(value);
					this.SendPropertyChanging();
					this._cad_xMun = value;
					this.SendPropertyChanged("cad_xMun");
					this.Oncad_xMunChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_uf", DbType="NVarChar(2)")]
		public string cad_uf
		{
			get
			{
				return this._cad_uf;
			}
			set
			{
				if ((this._cad_uf != value))
				{
					this.Oncad_ufChanging(value);
					this.SendPropertyChanging();
					this._cad_uf = value;
					this.SendPropertyChanged("cad_uf");
					this.Oncad_ufChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_tel", DbType="NVarChar(30)")]
		public string cad_tel
		{
			get
			{
				return this._cad_tel;
			}
			set
			{
				if ((this._cad_tel != value))
				{
					this.Oncad_telChanging(value);
					this.SendPropertyChanging();
					this._cad_tel = value;
					this.SendPropertyChanged("cad_tel");
					this.Oncad_telChanged();
				}
			}
		}
		
		/// <summary>
		/// The widest text column here, mapped as NVarChar(4000); like the other string setters, it
		/// applies no length check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_infAdic", DbType="NVarChar(4000)")]
		public string cad_infAdic
		{
			get
			{
				return this._cad_infAdic;
			}
			set
			{
				if ((this._cad_infAdic != value))
				{
					this.Oncad_infAdicChanging(value);
					this.SendPropertyChanging();
					this._cad_infAdic = value;
					this.SendPropertyChanged("cad_infAdic");
					this.Oncad_infAdicChanged();
				}
			}
		}
		
		/// <summary>
		/// Non-nullable int, so a new object carries 0 here unless a value is assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_indStatus", DbType="Int NOT NULL")]
		public int cad_indStatus
		{
			get
			{
				return this._cad_indStatus;
			}
			set
			{
				if ((this._cad_indStatus != value))
				{
					this.Oncad_indStatusChanging(value);
					this.SendPropertyChanging();
					this._cad_indStatus = value;
					this.SendPropertyChanged("cad_indStatus");
					this.Oncad_indStatusChanged();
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
				// DateTime != compares ticks only, so two values with the same ticks but a
				// different Kind count as equal and do not fire the events.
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
		
		/// <summary>
		/// Runs from every setter before the field changes. It is virtual, so a derived class can
		/// add behaviour around the notification.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscriber, such as an object no DataContext is tracking, nothing is raised.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Runs from every setter after the field changes, creating a new argument that carries the
		/// changed property's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Listeners run synchronously inside the setter, before the property's Changed
				// hook.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
