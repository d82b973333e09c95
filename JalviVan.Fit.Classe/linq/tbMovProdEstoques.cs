/*
 * Maps rows of dbo.tbMovProdEstoques, keyed by the Guid prod_idProdEstoque, to a LINQ to SQL
 * entity that raises change events around each edit. Column setters share one pattern: compare,
 * raise PropertyChanging, write, then raise PropertyChanged with the name. Three key columns pair
 * with reference properties: prod_idProd with tbMovProd, prod_idProduto with tbProdutoDados, and
 * sys_idInsert with tbCadastroLogins. Each reference setter moves this row between the other
 * entity's tbMovProdEstoques collections and copies that entity's key into the field. Once a
 * reference is loaded or assigned, a direct change to its key throws.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace JalviVan.Fit.Classe.linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbMovProdEstoques")]
	public class tbMovProdEstoques : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared across all instances; its empty property name means PropertyChanging listeners
		/// are not told which member is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _prod_idProdEstoque;
		
		private System.Nullable<System.Guid> _prod_idProd;
		
		private int _prod_idProduto;
		
		private string _prod_cProd;
		
		private int _prod_tpOp;
		
		private decimal _prod_qCom;
		
		private int _prod_indStatus;
		
		private string _prod_idNf;
		
		private string _prod_xNome;
		
		private decimal _prod_vProd;
		
		private int _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		private EntityRef<tbMovProd> _tbMovProd;
		
		private EntityRef<tbCadastroLogins> _tbCadastroLogins;
		
		private EntityRef<tbProdutoDados> _tbProdutoDados;

        /// <summary>
        /// All three references start empty and unassigned, so each of the three key columns can be
        /// set directly until its reference is assigned or loaded.
        /// </summary>
        public tbMovProdEstoques()
        {
            this._tbMovProd = default(EntityRef<tbMovProd>);
            this._tbCadastroLogins = default(EntityRef<tbCadastroLogins>);
            this._tbProdutoDados = default(EntityRef<tbProdutoDados>);
        }
		
		/// <summary>
		/// Stays Guid.Empty unless assigned; here prod_idProd is not the key but a nullable link to
		/// tbMovProd.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_idProdEstoque", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid prod_idProdEstoque
		{
			get
			{
				return this._prod_idProdEstoque;
			}
			set
			{
				if ((this._prod_idProdEstoque != value))
				{
					this.SendPropertyChanging();
					this._prod_idProdEstoque = value;
					this.SendPropertyChanged("prod_idProdEstoque");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_idProd", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> prod_idProd
		{
			get
			{
				return this._prod_idProd;
			}
			set
			{
				// Lifted Guid? comparison treats null to null as no change.
				if ((this._prod_idProd != value))
				{
					// After tbMovProd has been loaded or assigned, even to null, any differing
					// value throws; set tbMovProd instead.
					if (this._tbMovProd.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._prod_idProd = value;
					this.SendPropertyChanged("prod_idProd");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_idProduto", DbType="Int NOT NULL")]
		public int prod_idProduto
		{
			get
			{
				return this._prod_idProduto;
			}
			set
			{
				if ((this._prod_idProduto != value))
				{
					// Same lock as prod_idProd, tied to the tbProdutoDados reference.
					if (this._tbProdutoDados.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._prod_idProduto = value;
					this.SendPropertyChanged("prod_idProduto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_cProd", DbType="NVarChar(30)")]
		public string prod_cProd
		{
			get
			{
				return this._prod_cProd;
			}
			set
			{
				if ((this._prod_cProd != value))
				{
					this.SendPropertyChanging();
					this._prod_cProd = value;
					this.SendPropertyChanged("prod_cProd");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_tpOp", DbType="Int NOT NULL")]
		public int prod_tpOp
		{
			get
			{
				return this._prod_tpOp;
			}
			set
			{
				if ((this._prod_tpOp != value))
				{
					this.SendPropertyChanging();
					this._prod_tpOp = value;
					this.SendPropertyChanged("prod_tpOp");
				}
			}
		}
		
		/// <summary>
		/// Decimal(16,4) NOT NULL: a non-nullable decimal, so a row never given a quantity carries
		/// 0; 5.0m and 5.0000m compare equal and do not trigger a write.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_qCom", DbType="Decimal(16,4) NOT NULL")]
		public decimal prod_qCom
		{
			get
			{
				return this._prod_qCom;
			}
			set
			{
				if ((this._prod_qCom != value))
				{
					this.SendPropertyChanging();
					this._prod_qCom = value;
					this.SendPropertyChanged("prod_qCom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_indStatus", DbType="Int NOT NULL")]
		public int prod_indStatus
		{
			get
			{
				return this._prod_indStatus;
			}
			set
			{
				if ((this._prod_indStatus != value))
				{
					this.SendPropertyChanging();
					this._prod_indStatus = value;
					this.SendPropertyChanged("prod_indStatus");
				}
			}
		}
		
		/// <summary>
		/// The NVarChar(47) length is declared only for the mapping; the setter accepts longer
		/// strings.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_idNf", DbType="NVarChar(47)")]
		public string prod_idNf
		{
			get
			{
				return this._prod_idNf;
			}
			set
			{
				if ((this._prod_idNf != value))
				{
					this.SendPropertyChanging();
					this._prod_idNf = value;
					this.SendPropertyChanged("prod_idNf");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_xNome", DbType="NVarChar(60)")]
		public string prod_xNome
		{
			get
			{
				return this._prod_xNome;
			}
			set
			{
				if ((this._prod_xNome != value))
				{
					this.SendPropertyChanging();
					this._prod_xNome = value;
					this.SendPropertyChanged("prod_xNome");
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,2) allows up to 13 integer digits and 2 decimal places, with no check in the
		/// setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_vProd", DbType="Decimal(15,2) NOT NULL")]
		public decimal prod_vProd
		{
			get
			{
				return this._prod_vProd;
			}
			set
			{
				if ((this._prod_vProd != value))
				{
					this.SendPropertyChanging();
					this._prod_vProd = value;
					this.SendPropertyChanged("prod_vProd");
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
					// Locked once tbCadastroLogins has been loaded or assigned; the equality check
					// before it lets the same value through.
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
				// DateTime equality ignores Kind, so only a change in ticks is stored and
				// announced.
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
				// Neither timestamp is set by this class; a default DateTime lies below the range
				// of SQL Server's DateTime type.
				if ((this._sys_dUpdate != value))
				{
					this.SendPropertyChanging();
					this._sys_dUpdate = value;
					this.SendPropertyChanged("sys_dUpdate");
				}
			}
		}
		
		/// <summary>
		/// Both key names are prod_idProd: this row's nullable prod_idProd points at the
		/// prod_idProd of a tbMovProd row. DeleteRule is mapping metadata; this setter deletes
		/// nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovProd_tbMovProdEstoques", Storage="_tbMovProd", ThisKey="prod_idProd", OtherKey="prod_idProd", IsForeignKey=true, DeleteRule="CASCADE")]
		public tbMovProd tbMovProd
		{
			get
			{
				return this._tbMovProd.Entity;
			}
			set
			{
				tbMovProd previousValue = this._tbMovProd.Entity;
				// Also runs on a never-assigned reference, so assigning null here still locks the
				// prod_idProd setter.
				if (((previousValue != value) 
							|| (this._tbMovProd.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before leaving the old collection, so during
						// the Remove this object no longer points at its previous owner.
						this._tbMovProd.Entity = null;
						previousValue.tbMovProdEstoques.Remove(this);
					}
					this._tbMovProd.Entity = value;
					if ((value != null))
					{
						value.tbMovProdEstoques.Add(this);
						// Example: assigning a tbMovProd whose prod_idProd is G writes G straight
						// to the field, bypassing the prod_idProd setter and its lock.
						this._prod_idProd = value.prod_idProd;
					}
					else
					{
						// Because the column is nullable, a cleared reference leaves the key null,
						// not Guid.Empty.
						this._prod_idProd = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("tbMovProd");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovProdEstoques", Storage="_tbCadastroLogins", ThisKey="sys_idInsert", OtherKey="cad_idLogin", IsForeignKey=true)]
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
						previousValue.tbMovProdEstoques.Remove(this);
					}
					this._tbCadastroLogins.Entity = value;
					if ((value != null))
					{
						value.tbMovProdEstoques.Add(this);
						// Example: a login with cad_idLogin 12 sets sys_idInsert to 12; assigning
						// null sets it to 0.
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
		
		/// <summary>
		/// Matches prod_idProduto here against pro_idProduto on the tbProdutoDados row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoDados_tbMovProdEstoques", Storage="_tbProdutoDados", ThisKey="prod_idProduto", OtherKey="pro_idProduto", IsForeignKey=true)]
		public tbProdutoDados tbProdutoDados
		{
			get
			{
				return this._tbProdutoDados.Entity;
			}
			set
			{
				tbProdutoDados previousValue = this._tbProdutoDados.Entity;
				if (((previousValue != value) 
							|| (this._tbProdutoDados.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbProdutoDados.Entity = null;
						previousValue.tbMovProdEstoques.Remove(this);
					}
					this._tbProdutoDados.Entity = value;
					if ((value != null))
					{
						value.tbMovProdEstoques.Add(this);
						// The key field is written directly, so the prod_idProduto setter's lock
						// and its own change event do not run; only tbProdutoDados is announced.
						this._prod_idProduto = value.pro_idProduto;
					}
					else
					{
						// The column is NOT NULL int, so a cleared reference resets the key to 0
						// instead of null.
						this._prod_idProduto = default(int);
					}
					this.SendPropertyChanged("tbProdutoDados");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised by every setter before the write, and only when there are subscribers.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after the write; each raise builds new args carrying the property name.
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
