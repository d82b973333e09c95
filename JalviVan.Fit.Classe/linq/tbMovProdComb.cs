/*
 * Maps rows of dbo.tbMovProdComb to a LINQ to SQL entity that raises change events around every
 * edit. Each column setter compares the new value with the stored one. Only when they differ does
 * it raise PropertyChanging, write the field, then raise PropertyChanged with the property name,
 * which is how a subscribed change tracker or bound view sees edits. The sys_idInsert column and
 * the tbCadastroLogins reference describe one link, matched against cad_idLogin on the other
 * entity. The reference setter writes the key field itself and keeps the other side's
 * tbMovProdComb collection in step. Once that reference is loaded or assigned, the key can no
 * longer be changed directly.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace JalviVan.Fit.Classe.linq
{
    /// <summary>
    /// Nothing here assigns a key, so prod_idProd stays Guid.Empty unless set, and two new rows
    /// left that way would share one primary key value.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbMovProdComb")]
    public class tbMovProdComb : INotifyPropertyChanging, INotifyPropertyChanged
    {
		
		/// <summary>
		/// One shared args instance with an empty property name serves every PropertyChanging
		/// raise, so nothing is allocated per edit, but listeners cannot tell from it which
		/// property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _prod_idProd;
		
		private string _prod_cProdANP;
		
		private string _prod_descANP;
		
		private System.Nullable<decimal> _prod_pBio;
		
		private System.Nullable<int> _prod_indImport;
		
		private string _prod_cUFOrig;
		
		private System.Nullable<decimal> _prod_pOrig;
		
		private System.Nullable<decimal> _prod_pGLP;
		
		private System.Nullable<decimal> _prod_pGNn;
		
		private System.Nullable<decimal> _prod_pGNi;
		
		private System.Nullable<decimal> _prod_vPart;
		
		private string _prod_CODIF;
		
		private System.Nullable<decimal> _prod_qTemp;
		
		private string _prod_UFCons;
		
		private System.Nullable<int> _prod_nBico;
		
		private System.Nullable<int> _prod_nBomba;
		
		private System.Nullable<int> _prod_nTanque;
		
		private System.Nullable<decimal> _prod_vEncIni;
		
		private System.Nullable<decimal> _prod_vEncFin;
		
		private int _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		/// <summary>
		/// Holds the related tbCadastroLogins row, whether loaded by the library or assigned
		/// through the tbCadastroLogins property; once it has a value, the sys_idInsert setter
		/// rejects changes.
		/// </summary>
		private EntityRef<tbCadastroLogins> _tbCadastroLogins;

        public tbMovProdComb()
        {
            // A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false,
            // so until the reference is assigned or loaded, sys_idInsert can be set directly.
            this._tbCadastroLogins = default(EntityRef<tbCadastroLogins>);
        }
		
		/// <summary>
		/// Primary key: LINQ to SQL rejects a change to an identity member of an object it already
		/// tracks when changes are submitted, so set this only on new objects.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_idProd", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid prod_idProd
		{
			get
			{
				return this._prod_idProd;
			}
			set
			{
				// The equality guard makes re-assigning the current value a no-op: no events fire
				// and no change is recorded.
				if ((this._prod_idProd != value))
				{
					this.SendPropertyChanging();
					this._prod_idProd = value;
					this.SendPropertyChanged("prod_idProd");
				}
			}
		}
		
		/// <summary>
		/// NOT NULL and CanBeNull=false are declared only for the mapping; the setter itself
		/// accepts null and does not enforce the length of 9.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_cProdANP", DbType="NVarChar(9) NOT NULL", CanBeNull=false)]
		public string prod_cProdANP
		{
			get
			{
				return this._prod_cProdANP;
			}
			set
			{
				// String != compares characters ordinally, so changing only letter case counts as
				// a change, while a different string instance with the same characters does not.
				if ((this._prod_cProdANP != value))
				{
					this.SendPropertyChanging();
					this._prod_cProdANP = value;
					this.SendPropertyChanged("prod_cProdANP");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_descANP", DbType="NVarChar(95) NOT NULL", CanBeNull=false)]
		public string prod_descANP
		{
			get
			{
				return this._prod_descANP;
			}
			set
			{
				if ((this._prod_descANP != value))
				{
					this.SendPropertyChanging();
					this._prod_descANP = value;
					this.SendPropertyChanged("prod_descANP");
				}
			}
		}
		
		/// <summary>
		/// Decimal(7,4) holds at most three integer digits and four decimal places, e.g. 123.4567;
		/// the setter does no range or scale check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_pBio", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_pBio
		{
			get
			{
				return this._prod_pBio;
			}
			set
			{
				// Lifted Nullable comparison: null to null is no change, null to 0 is a change,
				// and 1.0m to 1.00m compares equal, so a value differing only in trailing zeros is
				// not stored.
				if ((this._prod_pBio != value))
				{
					this.SendPropertyChanging();
					this._prod_pBio = value;
					this.SendPropertyChanged("prod_pBio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_indImport", DbType="Int")]
		public System.Nullable<int> prod_indImport
		{
			get
			{
				return this._prod_indImport;
			}
			set
			{
				if ((this._prod_indImport != value))
				{
					this.SendPropertyChanging();
					this._prod_indImport = value;
					this.SendPropertyChanged("prod_indImport");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_cUFOrig", DbType="NVarChar(2)")]
		public string prod_cUFOrig
		{
			get
			{
				return this._prod_cUFOrig;
			}
			set
			{
				if ((this._prod_cUFOrig != value))
				{
					this.SendPropertyChanging();
					this._prod_cUFOrig = value;
					this.SendPropertyChanged("prod_cUFOrig");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_pOrig", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_pOrig
		{
			get
			{
				return this._prod_pOrig;
			}
			set
			{
				if ((this._prod_pOrig != value))
				{
					this.SendPropertyChanging();
					this._prod_pOrig = value;
					this.SendPropertyChanged("prod_pOrig");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_pGLP", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_pGLP
		{
			get
			{
				return this._prod_pGLP;
			}
			set
			{
				if ((this._prod_pGLP != value))
				{
					this.SendPropertyChanging();
					this._prod_pGLP = value;
					this.SendPropertyChanged("prod_pGLP");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_pGNn", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_pGNn
		{
			get
			{
				return this._prod_pGNn;
			}
			set
			{
				if ((this._prod_pGNn != value))
				{
					this.SendPropertyChanging();
					this._prod_pGNn = value;
					this.SendPropertyChanged("prod_pGNn");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_pGNi", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> prod_pGNi
		{
			get
			{
				return this._prod_pGNi;
			}
			set
			{
				if ((this._prod_pGNi != value))
				{
					this.SendPropertyChanging();
					this._prod_pGNi = value;
					this.SendPropertyChanged("prod_pGNi");
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,2) allows up to 13 integer digits and 2 decimal places, e.g.
		/// 1234567890123.45.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_vPart", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> prod_vPart
		{
			get
			{
				return this._prod_vPart;
			}
			set
			{
				if ((this._prod_vPart != value))
				{
					this.SendPropertyChanging();
					this._prod_vPart = value;
					this.SendPropertyChanged("prod_vPart");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_CODIF", DbType="NVarChar(21)")]
		public string prod_CODIF
		{
			get
			{
				return this._prod_CODIF;
			}
			set
			{
				if ((this._prod_CODIF != value))
				{
					this.SendPropertyChanging();
					this._prod_CODIF = value;
					this.SendPropertyChanged("prod_CODIF");
				}
			}
		}
		
		/// <summary>
		/// Decimal(16,4) allows up to 12 integer digits and 4 decimal places.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_qTemp", DbType="Decimal(16,4)")]
		public System.Nullable<decimal> prod_qTemp
		{
			get
			{
				return this._prod_qTemp;
			}
			set
			{
				if ((this._prod_qTemp != value))
				{
					this.SendPropertyChanging();
					this._prod_qTemp = value;
					this.SendPropertyChanged("prod_qTemp");
				}
			}
		}
		
		/// <summary>
		/// Unlike prod_cUFOrig, this two-character column is declared NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_UFCons", DbType="NVarChar(2) NOT NULL", CanBeNull=false)]
		public string prod_UFCons
		{
			get
			{
				return this._prod_UFCons;
			}
			set
			{
				if ((this._prod_UFCons != value))
				{
					this.SendPropertyChanging();
					this._prod_UFCons = value;
					this.SendPropertyChanged("prod_UFCons");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_nBico", DbType="Int")]
		public System.Nullable<int> prod_nBico
		{
			get
			{
				return this._prod_nBico;
			}
			set
			{
				if ((this._prod_nBico != value))
				{
					this.SendPropertyChanging();
					this._prod_nBico = value;
					this.SendPropertyChanged("prod_nBico");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_nBomba", DbType="Int")]
		public System.Nullable<int> prod_nBomba
		{
			get
			{
				return this._prod_nBomba;
			}
			set
			{
				if ((this._prod_nBomba != value))
				{
					this.SendPropertyChanging();
					this._prod_nBomba = value;
					this.SendPropertyChanged("prod_nBomba");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_nTanque", DbType="Int")]
		public System.Nullable<int> prod_nTanque
		{
			get
			{
				return this._prod_nTanque;
			}
			set
			{
				if ((this._prod_nTanque != value))
				{
					this.SendPropertyChanging();
					this._prod_nTanque = value;
					this.SendPropertyChanged("prod_nTanque");
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,3) allows up to 12 integer digits and 3 decimal places; the same type is used
		/// for prod_vEncFin.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_vEncIni", DbType="Decimal(15,3)")]
		public System.Nullable<decimal> prod_vEncIni
		{
			get
			{
				return this._prod_vEncIni;
			}
			set
			{
				if ((this._prod_vEncIni != value))
				{
					this.SendPropertyChanging();
					this._prod_vEncIni = value;
					this.SendPropertyChanged("prod_vEncIni");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_vEncFin", DbType="Decimal(15,3)")]
		public System.Nullable<decimal> prod_vEncFin
		{
			get
			{
				return this._prod_vEncFin;
			}
			set
			{
				if ((this._prod_vEncFin != value))
				{
					this.SendPropertyChanging();
					this._prod_vEncFin = value;
					this.SendPropertyChanged("prod_vEncFin");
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
					// Once the tbCadastroLogins reference is loaded or assigned, a direct key
					// change would disagree with the referenced row, so it throws; change the
					// reference instead. Re-setting the same value still passes because the
					// equality check runs first.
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
		
		/// <summary>
		/// DateTime equality compares ticks only, so a value that differs just in Kind is treated
		/// as unchanged and not stored.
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
					this.SendPropertyChanging();
					this._sys_dInsert = value;
					this.SendPropertyChanged("sys_dInsert");
				}
			}
		}
		
		/// <summary>
		/// This class never sets either timestamp itself; a DateTime left at its default lies below
		/// the range of SQL Server's DateTime type.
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
					this.SendPropertyChanging();
					this._sys_dUpdate = value;
					this.SendPropertyChanged("sys_dUpdate");
				}
			}
		}
		
		/// <summary>
		/// IsForeignKey marks this side as holding the key: sys_idInsert here must equal
		/// cad_idLogin on the referenced row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovProdComb", Storage="_tbCadastroLogins", ThisKey="sys_idInsert", OtherKey="cad_idLogin", IsForeignKey=true)]
		public tbCadastroLogins tbCadastroLogins
		{
			get
			{
				// Reading Entity may load the related row on first access when a DataContext set
				// the reference up for deferred loading.
				return this._tbCadastroLogins.Entity;
			}
			set
			{
				tbCadastroLogins previousValue = this._tbCadastroLogins.Entity;
				// Runs when a different entity is given or when the reference was never loaded or
				// assigned, so even assigning null to a fresh object marks it assigned and from
				// then on locks sys_idInsert.
				if (((previousValue != value) 
							|| (this._tbCadastroLogins.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before Remove means that, during the removal,
						// this object no longer points at the owner it is leaving.
						this._tbCadastroLogins.Entity = null;
						previousValue.tbMovProdComb.Remove(this);
					}
					this._tbCadastroLogins.Entity = value;
					if ((value != null))
					{
						value.tbMovProdComb.Add(this);
						// Example: assigning a row whose cad_idLogin is 7 adds this object to its
						// tbMovProdComb collection and writes 7 to the field directly, skipping
						// the sys_idInsert setter's lock check and its own change event.
						this._sys_idInsert = value.cad_idLogin;
					}
					else
					{
						// With no referenced row, the key falls back to 0.
						this._sys_idInsert = default(int);
					}
					this.SendPropertyChanged("tbCadastroLogins");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called by every setter before the field is written, so a subscriber sees the object as
		/// it was before the edit; with no subscribers nothing is raised.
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
				// A new args object is built for each raise because it carries the property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
