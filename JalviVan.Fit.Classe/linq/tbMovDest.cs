#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbMovDest")]
	public class tbMovDest : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One args object with an empty property name is shared by every SendPropertyChanging
		/// call, so no allocation happens per change, but PropertyChanging listeners cannot tell
		/// which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _dest_idDest;
		
		private System.Guid _dest_idMov;
		
		private int _dest_idCadastro;
		
		private System.Nullable<int> _dest_idRegime;
		
		private string _dest_doc;
		
		private int _dest_indIEDest;
		
		private string _dest_ie;
		
		private string _dest_xNome;
		
		private string _dest_fone;
		
		private string _dest_email;
		
		private string _dest_cep;
		
		private string _dest_xLgr;
		
		private string _dest_nro;
		
		private string _dest_xCpl;
		
		private string _dest_xBairro;
		
		private System.Nullable<int> _dest_cMun;
		
		private string _dest_xMun;
		
		private string _dest_uf;
		
		private System.Nullable<int> _dest_cPais;
		
		private string _dest_xPais;
		
		private System.Nullable<System.DateTime> _dest_dtNasc;

		private string _dest_referencia;

		private int _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		/// <summary>
		/// Each EntityRef holds the parent row for one association, while the matching column field
		/// (dest_idCadastro, dest_idMov or sys_idInsert) holds its key; the association setters
		/// keep the two in step.
		/// </summary>
		private EntityRef<tbCadastroDados> _tbCadastroDados;
		
		private EntityRef<tbMovDados> _tbMovDados;
		
		private EntityRef<tbCadastroLogins> _tbCadastroLogins;

		public tbMovDest()
		{
			// A default EntityRef has no loaded or assigned value, so the key setters accept new
			// values until the association is read from the database or assigned.
			this._tbCadastroDados = default(EntityRef<tbCadastroDados>);
			this._tbMovDados = default(EntityRef<tbMovDados>);
			this._tbCadastroLogins = default(EntityRef<tbCadastroLogins>);
		}
		
		/// <summary>
		/// Primary key; unlike the foreign-key columns it has no association guard, so a change is
		/// only announced and stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dest_idDest", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid dest_idDest
		{
			get
			{
				return this._dest_idDest;
			}
			set
			{
				if ((this._dest_idDest != value))
				{
					this.SendPropertyChanging();
					this._dest_idDest = value;
					this.SendPropertyChanged("dest_idDest");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dest_idMov", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid dest_idMov
		{
			get
			{
				return this._dest_idMov;
			}
			set
			{
				if ((this._dest_idMov != value))
				{
					// Once tbMovDados has been loaded or assigned, the key must come from that
					// entity. Writing a different Guid here would leave key and reference
					// disagreeing, so the setter throws instead. Change tbMovDados itself to move
					// the row to another parent.
					if (this._tbMovDados.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._dest_idMov = value;
					this.SendPropertyChanged("dest_idMov");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dest_idCadastro", DbType="Int NOT NULL")]
		public int dest_idCadastro
		{
			get
			{
				return this._dest_idCadastro;
			}
			set
			{
				if ((this._dest_idCadastro != value))
				{
					// The same guard as for dest_idMov: after tbCadastroDados is loaded or
					// assigned, a differing id throws ForeignKeyReferenceAlreadyHasValueException;
					// assign tbCadastroDados instead.
					if (this._tbCadastroDados.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._dest_idCadastro = value;
					this.SendPropertyChanged("dest_idCadastro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dest_idRegime", DbType="Int")]
		public System.Nullable<int> dest_idRegime
		{
			get
			{
				return this._dest_idRegime;
			}
			set
			{
				// Nullable comparison is lifted: null against 5 counts as a change, null against
				// null does not, so assigning null twice raises no events.
				if ((this._dest_idRegime != value))
				{
					this.SendPropertyChanging();
					this._dest_idRegime = value;
					this.SendPropertyChanged("dest_idRegime");
				}
			}
		}
		
		/// <summary>
		/// The setter checks neither null nor length; the mapping records the column as NOT NULL
		/// with room for 20 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dest_doc", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string dest_doc
		{
			get
			{
				return this._dest_doc;
			}
			set
			{
				// String != compares contents, so assigning an equal but separate string instance
				// raises no events and leaves the stored reference unchanged.
				if ((this._dest_doc != value))
				{
					this.SendPropertyChanging();
					this._dest_doc = value;
					this.SendPropertyChanged("dest_doc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dest_indIEDest", DbType="Int NOT NULL")]
		public int dest_indIEDest
		{
			get
			{
				return this._dest_indIEDest;
			}
			set
			{
				if ((this._dest_indIEDest != value))
				{
					this.SendPropertyChanging();
					this._dest_indIEDest = value;
					this.SendPropertyChanged("dest_indIEDest");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dest_ie", DbType="NVarChar(15)")]
		public string dest_ie
		{
			get
			{
				return this._dest_ie;
			}
			set
			{
				if ((this._dest_ie != value))
				{
					this.SendPropertyChanging();
					this._dest_ie = value;
					this.SendPropertyChanged("dest_ie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dest_xNome", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string dest_xNome
		{
			get
			{
				return this._dest_xNome;
			}
			set
			{
				if ((this._dest_xNome != value))
				{
					this.SendPropertyChanging();
					this._dest_xNome = value;
					this.SendPropertyChanged("dest_xNome");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dest_fone", DbType="NVarChar(20)")]
		public string dest_fone
		{
			get
			{
				return this._dest_fone;
			}
			set
			{
				if ((this._dest_fone != value))
				{
					this.SendPropertyChanging();
					this._dest_fone = value;
					this.SendPropertyChanged("dest_fone");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dest_email", DbType="NVarChar(60)")]
		public string dest_email
		{
			get
			{
				return this._dest_email;
			}
			set
			{
				if ((this._dest_email != value))
				{
					this.SendPropertyChanging();
					this._dest_email = value;
					this.SendPropertyChanged("dest_email");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dest_cep", DbType="NVarChar(8)")]
		public string dest_cep
		{
			get
			{
				return this._dest_cep;
			}
			set
			{
				if ((this._dest_cep != value))
				{
					this.SendPropertyChanging();
					this._dest_cep = value;
					this.SendPropertyChanged("dest_cep");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dest_xLgr", DbType="NVarChar(60)")]
		public string dest_xLgr
		{
			get
			{
				return this._dest_xLgr;
			}
			set
			{
				if ((this._dest_xLgr != value))
				{
					this.SendPropertyChanging();
					this._dest_xLgr = value;
					this.SendPropertyChanged("dest_xLgr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dest_nro", DbType="NVarChar(60)")]
		public string dest_nro
		{
			get
			{
				return this._dest_nro;
			}
			set
			{
				if ((this._dest_nro != value))
				{
					this.SendPropertyChanging();
					this._dest_nro = value;
					this.SendPropertyChanged("dest_nro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dest_xCpl", DbType="NVarChar(60)")]
		public string dest_xCpl
		{
			get
			{
				return this._dest_xCpl;
			}
			set
			{
				if ((this._dest_xCpl != value))
				{
					this.SendPropertyChanging();
					this._dest_xCpl = value;
					this.SendPropertyChanged("dest_xCpl");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dest_xBairro", DbType="NVarChar(60)")]
		public string dest_xBairro
		{
			get
			{
				return this._dest_xBairro;
			}
			set
			{
				if ((this._dest_xBairro != value))
				{
					this.SendPropertyChanging();
					this._dest_xBairro = value;
					this.SendPropertyChanged("dest_xBairro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dest_cMun", DbType="Int")]
		public System.Nullable<int> dest_cMun
		{
			get
			{
				return this._dest_cMun;
			}
			set
			{
				if ((this._dest_cMun != value))
				{
					this.SendPropertyChanging();
					this._dest_cMun = value;
					this.SendPropertyChanged("dest_cMun");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dest_xMun", DbType="NVarChar(60)")]
		public string dest_xMun
		{
			get
			{
				return this._dest_xMun;
			}
			set
			{
				if ((this._dest_xMun != value))
				{
					this.SendPropertyChanging();
					this._dest_xMun = value;
					this.SendPropertyChanged("dest_xMun");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dest_uf", DbType="NVarChar(2)")]
		public string dest_uf
		{
			get
			{
				return this._dest_uf;
			}
			set
			{
				if ((this._dest_uf != value))
				{
					this.SendPropertyChanging();
					this._dest_uf = value;
					this.SendPropertyChanged("dest_uf");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dest_cPais", DbType="Int")]
		public System.Nullable<int> dest_cPais
		{
			get
			{
				return this._dest_cPais;
			}
			set
			{
				if ((this._dest_cPais != value))
				{
					this.SendPropertyChanging();
					this._dest_cPais = value;
					this.SendPropertyChanged("dest_cPais");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dest_xPais", DbType="NVarChar(60)")]
		public string dest_xPais
		{
			get
			{
				return this._dest_xPais;
			}
			set
			{
				if ((this._dest_xPais != value))
				{
					this.SendPropertyChanging();
					this._dest_xPais = value;
					this.SendPropertyChanged("dest_xPais");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dest_dtNasc", DbType="DateTime")]
		public System.Nullable<System.DateTime> dest_dtNasc
		{
			get
			{
				return this._dest_dtNasc;
			}
			set
			{
				if ((this._dest_dtNasc != value))
				{
					this.SendPropertyChanging();
					this._dest_dtNasc = value;
					this.SendPropertyChanged("dest_dtNasc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dest_referencia", DbType="NVarChar(250)")]
		public string dest_referencia
		{
			get
			{
				return this._dest_referencia;
			}
			set
			{
				if ((this._dest_referencia != value))
				{
					this.SendPropertyChanging();
					this._dest_referencia = value;
					this.SendPropertyChanged("dest_referencia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_idInsert", DbType="Int NOT NULL")]
		public int sys_idInsert
		{
			get
			{
				return this._sys_idInsert;
			}
			set
			{
				if ((this._sys_idInsert != value))
				{
					// sys_idInsert is the key for the tbCadastroLogins association, so it follows
					// the same rule: once that login entity is loaded or assigned, a differing
					// value throws.
					if (this._tbCadastroLogins.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._sys_idInsert = value;
					this.SendPropertyChanged("sys_idInsert");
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
		
		/// <summary>
		/// Joins this row's dest_idCadastro to cad_idCadastro on tbCadastroDados; the row is on the
		/// foreign-key side of the link.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroDados_tbMovDest", Storage="_tbCadastroDados", ThisKey="dest_idCadastro", OtherKey="cad_idCadastro", IsForeignKey=true)]
		public tbCadastroDados tbCadastroDados
		{
			get
			{
				return this._tbCadastroDados.Entity;
			}
			set
			{
				tbCadastroDados previousValue = this._tbCadastroDados.Entity;
				// Runs when the parent differs or when the reference has never been loaded or
				// assigned, so even a first assignment of the current value, null included, goes
				// through and marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._tbCadastroDados.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's tbMovDest collection
						// drops this row, so at the moment of removal the row no longer points to
						// that parent.
						this._tbCadastroDados.Entity = null;
						previousValue.tbMovDest.Remove(this);
					}

					this._tbCadastroDados.Entity = value;
					if (value != null)
					{
						value.tbMovDest.Add(this);
						// Writes the backing field directly, because the dest_idCadastro setter
						// would now throw: the reference has just been assigned. No separate
						// change event is raised for the key column. For a parent with
						// cad_idCadastro 42, dest_idCadastro becomes 42.
						this._dest_idCadastro = value.cad_idCadastro;
					}
					else
					{
						// With no parent the key falls back to 0, which is still written to a NOT
						// NULL column if the row is saved this way.
						this._dest_idCadastro = default(int);
					}
					this.SendPropertyChanged("tbCadastroDados");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull tells LINQ to SQL that setting tbMovDados to null marks this row for
		/// deletion on submit rather than saving it with an empty key; the CASCADE rule records
		/// that the database also deletes it with its parent.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovDados_tbMovDest", Storage="_tbMovDados", ThisKey="dest_idMov", OtherKey="mov_idMov", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public tbMovDados tbMovDados
		{
			get
			{
				return this._tbMovDados.Entity;
			}
			set
			{
				tbMovDados previousValue = this._tbMovDados.Entity;
				if (((previousValue != value) 
							|| (this._tbMovDados.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbMovDados.Entity = null;
						previousValue.tbMovDest.Remove(this);
					}

					this._tbMovDados.Entity = value;
					if (value != null)
					{
						value.tbMovDest.Add(this);
						// Copies the parent's mov_idMov into dest_idMov through the field,
						// skipping the guarded setter for the same reason as in tbCadastroDados.
						this._dest_idMov = value.mov_idMov;
					}
					else
					{
						// Without a parent the key becomes Guid.Empty; with DeleteOnNull set, a
						// row left like this is marked for deletion instead of being written.
						this._dest_idMov = default(System.Guid);
					}
					this.SendPropertyChanged("tbMovDados");
				}
			}
		}
		
		/// <summary>
		/// The login association uses sys_idInsert as its key, matched to cad_idLogin on
		/// tbCadastroLogins.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovDest", Storage="_tbCadastroLogins", ThisKey="sys_idInsert", OtherKey="cad_idLogin", IsForeignKey=true)]
		public tbCadastroLogins tbCadastroLogins
		{
			get
			{
				return this._tbCadastroLogins.Entity;
			}
			set
			{
				tbCadastroLogins previousValue = this._tbCadastroLogins.Entity;
				if (((previousValue != value) 
							|| (this._tbCadastroLogins.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbCadastroLogins.Entity = null;
						previousValue.tbMovDest.Remove(this);
					}

					this._tbCadastroLogins.Entity = value;
					if (value != null)
					{
						value.tbMovDest.Add(this);
						// Takes the login's cad_idLogin as sys_idInsert; clearing the login below
						// sets it to 0.
						this._sys_idInsert = value.cad_idLogin;
					}
					else
					{
						this._sys_idInsert = default(int);
					}
					this.SendPropertyChanged("tbCadastroLogins");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before the field is written, so a listener such as a change tracker still sees
		/// the old value.
		/// </summary>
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
				// A new args object per call carries the changed property's name, unlike the
				// shared empty one used for PropertyChanging.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
