/*
 * Maps one row of dbo.tbCadastroDados for LINQ to SQL change tracking. Each private field holds
 * one column, and the ColumnAttribute Storage setting lets LINQ to SQL write loaded values
 * straight into that field without going through the setter. Every property setter follows the
 * same order: compare with the current value, call its Changing hook, raise PropertyChanging,
 * assign, raise PropertyChanged with the property name, then call its Changed hook. LINQ to SQL
 * listens to PropertyChanging to snapshot the original values before the first edit, which is why
 * that event comes before the assignment.
 */
namespace TelriZo.TerminalClient.Client.Linq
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
		/// One shared instance with an empty property name, so PropertyChanging handlers learn only
		/// that the entity is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1050:DeclareTypesInNamespaces", Justification="Required by the LINQ to SQL object model.")]
		public tbCadastroDados()
		{
			// Runs after the field initial values are in place, so an OnCreated implementation can
			// override any of them.
			OnCreated();
		}
		
		/// <summary>
		/// Filled by the database identity and left at 0 on a new instance until it is inserted.
		/// </summary>
		private int _cad_idCadastro;
		
		/// <summary>
		/// Nullable, matching the nullable Int column; null is stored as NULL.
		/// </summary>
		private System.Nullable<int> _cad_tpCadastro;
		
		private string _cad_doc;
		
		/// <summary>
		/// NOT NULL column, so a new instance that is never assigned inserts 0.
		/// </summary>
		private int _cad_indIEDest;
		
		private string _cad_ie;
		
		private string _cad_xNome;
		
		/// <summary>
		/// Column allows 8 characters; nothing here checks length, so a longer value is only
		/// rejected by the database on SubmitChanges.
		/// </summary>
		private string _cad_cep;
		
		private string _cad_xLgr;
		
		private string _cad_nro;
		
		private string _cad_xCpl;
		
		private string _cad_referencia;
		
		private string _cad_xBairro;
		
		private System.Nullable<int> _cad_cMun;
		
		private string _cad_xMun;
		
		/// <summary>
		/// Column allows 2 characters; longer values fail only when changes are submitted.
		/// </summary>
		private string _cad_uf;
		
		private string _cad_tel;
		
		private string _cad_infAdic;
		
		private int _cad_indStatus;
		
		/// <summary>
		/// Starts at DateTime.MinValue, which the SQL DateTime type cannot hold (its range begins
		/// in 1753), so it must be set before insert; InsertCadastro does this.
		/// </summary>
		private System.DateTime _sys_dInsert;
		
		/// <summary>
		/// Set on insert by InsertCadastro and refreshed by UpdateCliente.
		/// </summary>
		private System.DateTime _sys_dUpdate;
		
		#region Definições de Extensibilidade
    /// <summary>
    /// Partial method declarations; a call to one with no implementing part does nothing.
    /// </summary>
    partial void OnCreated();
    /// <summary>
    /// This pair is named OncadIdCadastro rather than following the Oncad_ pattern, so an
    /// implementing part must use exactly this name.
    /// </summary>
    partial void OncadIdCadastroChanging(int value);
    partial void OncadIdCadastroChanged();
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
		/// IsDbGenerated with AutoSync.OnInsert makes LINQ to SQL leave this column out of the
		/// INSERT and copy the generated identity back into the field after SubmitChanges.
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
				// Assigning the same value raises no events and calls no hooks, so the entity is
				// not marked as changed.
				if ((this._cad_idCadastro != value))
				{
					this.OncadIdCadastroChanging(value);
					// Must precede the assignment so the tracker captures the old value first.
					this.SendPropertyChanging();
					this._cad_idCadastro = value;
					this.SendPropertyChanged("cad_idCadastro");
					this.OncadIdCadastroChanged();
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
				// Lifted comparison on Nullable<int>: null to 5 counts as a change, null to null
				// does not.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_doc", DbType="NVarChar(20)")]
		public string cad_doc
		{
			get
			{
				return this._cad_doc;
			}
			set
			{
				// String inequality compares content, so assigning an equal string is ignored
				// while "abc" to "ABC" counts as a change.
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
		
		/// <summary>
		/// Values such as "SP" fit; anything over 2 characters is rejected by the database on
		/// submit.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_infAdic", DbType="NVarChar(250)")]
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
		
		/// <summary>
		/// NOT NULL DateTime column; see the field note on its default.
		/// </summary>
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
		
		/// <summary>
		/// NOT NULL DateTime column, rewritten by UpdateCliente on every update.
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
		
		/// <summary>
		/// LINQ to SQL subscribes here when the entity is attached to a context.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when there are no subscribers, so a detached entity changes without
		/// notifications.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike PropertyChanging, each call allocates new arguments carrying the property name;
		/// virtual so a subclass can add behaviour.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
