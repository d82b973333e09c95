/*
 * Maps the dbo.tbCadastroDadoTefs table for LINQ to SQL: each row carries cad_idCadastro, a
 * movement Guid cad_idMov and a register key cad_idCaixa, plus the requested amount with two
 * decimal places, instalment count, status, optional reversal fields and insert/update stamps. The
 * only association is a many-to-one link to tbCaixaDados through cad_idCaixa, and once that
 * reference is loaded or set, the key changes only through it. Other setters follow the compare,
 * PropertyChanging, write, PropertyChanged pattern used for change tracking.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System;

namespace JalviVan.Fit.Classe.linq
{
	/// <summary>
	/// Card (TEF) charge made on a customer account.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbCadastroDadoTefs")]
	public partial class tbCadastroDadoTefs : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared across all PropertyChanging raises, as the empty name carries no per-call data.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		public tbCadastroDadoTefs()
		{
			// Starts the reference as neither loaded nor assigned, which is the state that lets
			// cad_idCaixa be set directly.
			this._tbCaixaDados = default(EntityRef<tbCaixaDados>);
		}

		private int _cad_idCadTef;

		/// <summary>
		/// The database assigns this identity on insert and AutoSync.OnInsert reads it back, so a
		/// new row shows its real id only after SubmitChanges.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_idCadTef", DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, AutoSync=AutoSync.OnInsert, IsDbGenerated=true)]
		public int cad_idCadTef
		{
			get { return this._cad_idCadTef; }
			set
			{
				if ((this._cad_idCadTef != value))
				{
					this.SendPropertyChanging();
					this._cad_idCadTef = value;
					this.SendPropertyChanged("cad_idCadTef");
				}
			}
		}

		private int _cad_idCadastro;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_idCadastro", DbType="Int NOT NULL")]
		public int cad_idCadastro
		{
			get { return this._cad_idCadastro; }
			set
			{
				if ((this._cad_idCadastro != value))
				{
					this.SendPropertyChanging();
					this._cad_idCadastro = value;
					this.SendPropertyChanged("cad_idCadastro");
				}
			}
		}

		private System.Guid _cad_idMov;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_idMov", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid cad_idMov
		{
			get { return this._cad_idMov; }
			set
			{
				if ((this._cad_idMov != value))
				{
					this.SendPropertyChanging();
					this._cad_idMov = value;
					this.SendPropertyChanged("cad_idMov");
				}
			}
		}

		/// <summary>
		/// Nullable Guid: null writes NULL to the column; the != comparison treats two nulls as
		/// equal, so null to null raises no events.
		/// </summary>
		private System.Nullable<System.Guid> _cad_idFaturaPag;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_idFaturaPag", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> cad_idFaturaPag
		{
			get { return this._cad_idFaturaPag; }
			set
			{
				if ((this._cad_idFaturaPag != value))
				{
					this.SendPropertyChanging();
					this._cad_idFaturaPag = value;
					this.SendPropertyChanged("cad_idFaturaPag");
				}
			}
		}

		private int _cad_idCaixa;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_idCaixa", DbType="Int NOT NULL")]
		public int cad_idCaixa
		{
			get { return this._cad_idCaixa; }
			set
			{
				if ((this._cad_idCaixa != value))
				{
					// Once tbCaixaDados is loaded or assigned, changing the raw key would leave
					// the two out of step, so it throws; change the register through the
					// tbCaixaDados property instead, which writes the field directly.
					if (this._tbCaixaDados.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._cad_idCaixa = value;
					this.SendPropertyChanged("cad_idCaixa");
				}
			}
		}

		private string _cad_idTef;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_idTef", DbType="NVarChar(40)")]
		public string cad_idTef
		{
			get { return this._cad_idTef; }
			set
			{
				if ((this._cad_idTef != value))
				{
					this.SendPropertyChanging();
					this._cad_idTef = value;
					this.SendPropertyChanged("cad_idTef");
				}
			}
		}

		private System.Nullable<int> _cad_nnf;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_nnf", DbType="Int")]
		public System.Nullable<int> cad_nnf
		{
			get { return this._cad_nnf; }
			set
			{
				if ((this._cad_nnf != value))
				{
					this.SendPropertyChanging();
					this._cad_nnf = value;
					this.SendPropertyChanged("cad_nnf");
				}
			}
		}

		private decimal _cad_vSolicitado;

		/// <summary>
		/// Stores two decimal places; the setter itself does no rounding, so any finer fraction is
		/// left to the database conversion.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_vSolicitado", DbType="Decimal(15,2) NOT NULL")]
		public decimal cad_vSolicitado
		{
			get { return this._cad_vSolicitado; }
			set
			{
				if ((this._cad_vSolicitado != value))
				{
					this.SendPropertyChanging();
					this._cad_vSolicitado = value;
					this.SendPropertyChanged("cad_vSolicitado");
				}
			}
		}

		private int _cad_qParc;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_qParc", DbType="Int NOT NULL")]
		public int cad_qParc
		{
			get { return this._cad_qParc; }
			set
			{
				if ((this._cad_qParc != value))
				{
					this.SendPropertyChanging();
					this._cad_qParc = value;
					this.SendPropertyChanged("cad_qParc");
				}
			}
		}

		private int _cad_indStatus;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_indStatus", DbType="Int NOT NULL")]
		public int cad_indStatus
		{
			get { return this._cad_indStatus; }
			set
			{
				if ((this._cad_indStatus != value))
				{
					this.SendPropertyChanging();
					this._cad_indStatus = value;
					this.SendPropertyChanged("cad_indStatus");
				}
			}
		}

		private System.Nullable<int> _cad_idEstorno;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_idEstorno", DbType="Int")]
		public System.Nullable<int> cad_idEstorno
		{
			get { return this._cad_idEstorno; }
			set
			{
				if ((this._cad_idEstorno != value))
				{
					this.SendPropertyChanging();
					this._cad_idEstorno = value;
					this.SendPropertyChanged("cad_idEstorno");
				}
			}
		}

		private System.Nullable<System.DateTime> _cad_dEstorno;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_dEstorno", DbType="DateTime")]
		public System.Nullable<System.DateTime> cad_dEstorno
		{
			get { return this._cad_dEstorno; }
			set
			{
				if ((this._cad_dEstorno != value))
				{
					this.SendPropertyChanging();
					this._cad_dEstorno = value;
					this.SendPropertyChanged("cad_dEstorno");
				}
			}
		}

		private string _cad_motEstorno;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_motEstorno", DbType="NVarChar(50)")]
		public string cad_motEstorno
		{
			get { return this._cad_motEstorno; }
			set
			{
				if ((this._cad_motEstorno != value))
				{
					this.SendPropertyChanging();
					this._cad_motEstorno = value;
					this.SendPropertyChanged("cad_motEstorno");
				}
			}
		}

		private string _cad_infAdic;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_infAdic", DbType="NVarChar(250)")]
		public string cad_infAdic
		{
			get { return this._cad_infAdic; }
			set
			{
				if ((this._cad_infAdic != value))
				{
					this.SendPropertyChanging();
					this._cad_infAdic = value;
					this.SendPropertyChanged("cad_infAdic");
				}
			}
		}

		private int _sys_idInsert;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_idInsert", DbType="Int NOT NULL")]
		public int sys_idInsert
		{
			get { return this._sys_idInsert; }
			set
			{
				if ((this._sys_idInsert != value))
				{
					this.SendPropertyChanging();
					this._sys_idInsert = value;
					this.SendPropertyChanged("sys_idInsert");
				}
			}
		}

		private System.DateTime _sys_dInsert;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dInsert", DbType="DateTime NOT NULL")]
		public System.DateTime sys_dInsert
		{
			get { return this._sys_dInsert; }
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

		private System.DateTime _sys_dUpdate;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dUpdate", DbType="DateTime NOT NULL")]
		public System.DateTime sys_dUpdate
		{
			get { return this._sys_dUpdate; }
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

		private EntityRef<tbCaixaDados> _tbCaixaDados;

		/// <summary>
		/// Many-to-one side of the link: ThisKey cad_idCaixa matches cai_idCaixa, and IsForeignKey
		/// marks this class as the one holding the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCaixaDados_tbCadastroDadoTefs", Storage="_tbCaixaDados", ThisKey="cad_idCaixa", OtherKey="cai_idCaixa", IsForeignKey=true)]
		public tbCaixaDados tbCaixaDados
		{
			get { return this._tbCaixaDados.Entity; }
			set
			{
				tbCaixaDados previousValue = this._tbCaixaDados.Entity;
				// Runs on a real change, and also when the reference was never loaded, so even
				// assigning the same or a null value marks it assigned.
				if (((previousValue != value) || (this._tbCaixaDados.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so a call back into this setter
						// while Remove runs finds previousValue null and does not try to remove
						// again.
						this._tbCaixaDados.Entity = null;
						previousValue.tbCadastroDadoTefs.Remove(this);
					}
					this._tbCaixaDados.Entity = value;
					if ((value != null))
					{
						// Example: moving from a register with cai_idCaixa 3 to one with 7 removes
						// this row from the first's collection, adds it to the second's and sets
						// _cad_idCaixa to 7; the field is written directly to skip the throw in
						// the cad_idCaixa setter.
						value.tbCadastroDadoTefs.Add(this);
						this._cad_idCaixa = value.cai_idCaixa;
					}
					else
					{
						// Detaching sets the key to 0 while the reference counts as assigned, so
						// cad_idCaixa cannot then be set by number.
						this._cad_idCaixa = default(int);
					}
					// Raised under the association's name, not cad_idCaixa, even though the key
					// field changed too.
					this.SendPropertyChanged("tbCaixaDados");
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

		/// <summary>
		/// Listeners get the changed name; nothing is raised when no handler is subscribed.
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
