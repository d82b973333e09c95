/*
 * Maps one row of dbo.tbMovDados to a LINQ to SQL entity. Each column lives in a private field
 * behind a property whose setter does nothing on an equal value, and otherwise raises
 * PropertyChanging before the write and PropertyChanged after it, so a DataContext tracking this
 * object can record the edit. Four EntitySet fields hold child rows matched on mov_idMov. Five
 * EntityRef fields hold parent rows whose keys are copied into mov_idSessao, mov_idEmit,
 * mov_idTransp, mov_idOperador and sys_idInsert. Parent setters and the child attach/detach
 * callbacks keep both ends of each association in step. Once a parent reference is loaded or
 * assigned, its key column can only be changed through that reference property.
 */
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbMovDados")]
	public class tbMovDados : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed to every PropertyChanging
		/// call, so listeners learn only that this entity is about to change, not which property;
		/// no allocation happens per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Key of this row; the four child associations below all match their rows against this
		/// value.
		/// </summary>
		private System.Guid _mov_idMov;
		
		private System.Guid _mov_idSessao;
		
		private int _mov_idEmit;
		
		private System.Nullable<int> _mov_idTransp;
		
		private int _mov_idOperador;
		
		private int _mov_tpMov;
		
		private string _mov_versao;
		
		private string _mov_id;
		
		private int _mov_cUf;
		
		private int _mov_cNf;
		
		private string _mov_natOp;
		
		private int _mov_indPag;
		
		private int _mov_mod;
		
		private int _mov_serie;
		
		private int _mov_nNf;
		
		private System.DateTime _mov_dhEmi;
		
		private System.Nullable<System.DateTime> _mov_dhSaiEnt;
		
		private int _mov_tpNF;
		
		private int _mov_idDest;
		
		private int _mov_cMunFG;
		
		private int _mov_tpImp;
		
		private int _mov_tpEmis;
		
		private int _mov_cDV;
		
		private int _mov_tpAmb;
		
		private int _mov_finNFe;
		
		private int _mov_indFinal;
		
		private int _mov_indPres;
		
		private string _mov_verProc;
		
		private string _mov_schema;
		
		private string _mov_infCpl;
		
		private string _mov_infAdFisco;
		
		private System.Nullable<System.Guid> _mov_idStatus;
		
		private System.Nullable<int> _mov_tpStatus;
		
		private System.Nullable<int> _mov_indStatus;

		private System.Nullable<int> _mov_indIntermed;

		private string _mov_infInterDoc;

		private string _mov_infInterIdCadTran;

		private string _mov_nroIdentificacao;
		
		private System.Nullable<System.Guid> _sys_idEnvio;
		
		private int _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		/// <summary>
		/// Child collections are created once in the constructor and never replaced, so these
		/// fields are never null; the public setters only swap their contents.
		/// </summary>
		private EntitySet<tbMovDest> _tbMovDest;
		
		private EntitySet<tbMovFaturas> _tbMovFaturas;
		
		private EntitySet<tbMovProd> _tbMovProd;
		
		private EntitySet<tbMovStatus> _tbMovStatus;
		
		/// <summary>
		/// Parent references start as default(EntityRef), which reports HasLoadedOrAssignedValue
		/// false until the DataContext loads the parent or one of the reference setters assigns it;
		/// the foreign-key column setters depend on that flag.
		/// </summary>
		private EntityRef<tbLojaDados> _tbLojaDados;
		
		private EntityRef<tbCadastroLogins> _tbCadastroLogins;
		
		private EntityRef<tbCadastroDados> _tbCadastroDados;
		
		/// <summary>
		/// Second reference to the same parent type as _tbCadastroLogins, kept apart because it is
		/// keyed by sys_idInsert instead of mov_idOperador.
		/// </summary>
		private EntityRef<tbCadastroLogins> _tbCadastroLogins1;
		
		private EntityRef<tbMovSessoes> _tbMovSessoes;
		
		/// <summary>
		/// Each EntitySet gets an attach and a detach callback, which it invokes when a child is
		/// added to or removed from the set, so the child's back reference follows membership; the
		/// parent references need no setup beyond their empty default.
		/// </summary>
		public tbMovDados()
		{
			this._tbMovDest = new EntitySet<tbMovDest>(new Action<tbMovDest>(this.attach_tbMovDest), new Action<tbMovDest>(this.detach_tbMovDest));
			this._tbMovFaturas = new EntitySet<tbMovFaturas>(new Action<tbMovFaturas>(this.attach_tbMovFaturas), new Action<tbMovFaturas>(this.detach_tbMovFaturas));
			this._tbMovProd = new EntitySet<tbMovProd>(new Action<tbMovProd>(this.attach_tbMovProd), new Action<tbMovProd>(this.detach_tbMovProd));
			this._tbMovStatus = new EntitySet<tbMovStatus>(new Action<tbMovStatus>(this.attach_tbMovStatus), new Action<tbMovStatus>(this.detach_tbMovStatus));
			this._tbLojaDados = default(EntityRef<tbLojaDados>);
			this._tbCadastroLogins = default(EntityRef<tbCadastroLogins>);
			this._tbCadastroDados = default(EntityRef<tbCadastroDados>);
			this._tbCadastroLogins1 = default(EntityRef<tbCadastroLogins>);
			this._tbMovSessoes = default(EntityRef<tbMovSessoes>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idMov", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid mov_idMov
		{
			get
			{
				return this._mov_idMov;
			}
			set
			{
				// Equal values return without raising any event, so reassigning the current value
				// never marks the entity as changed.
				if ((this._mov_idMov != value))
				{
					this.SendPropertyChanging();
					this._mov_idMov = value;
					this.SendPropertyChanged("mov_idMov");
				}
			}
		}
		
		/// <summary>
		/// Foreign key to tbMovSessoes; on the reference side, clearing that reference with
		/// DeleteOnNull set deletes this row rather than leaving an empty key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idSessao", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid mov_idSessao
		{
			get
			{
				return this._mov_idSessao;
			}
			set
			{
				if ((this._mov_idSessao != value))
				{
					// Once the session reference is loaded or assigned, writing a different raw
					// key would leave the key and the referenced object out of agreement, so the
					// setter throws; assign tbMovSessoes instead, which rewrites this field
					// itself. Writing the same value still succeeds because the equality check
					// comes first.
					if (this._tbMovSessoes.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._mov_idSessao = value;
					this.SendPropertyChanged("mov_idSessao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idEmit", DbType="Int NOT NULL")]
		public int mov_idEmit
		{
			get
			{
				return this._mov_idEmit;
			}
			set
			{
				if ((this._mov_idEmit != value))
				{
					// Same guard as for mov_idSessao: after tbLojaDados has been loaded or
					// assigned, only the tbLojaDados setter may change this key.
					if (this._tbLojaDados.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._mov_idEmit = value;
					this.SendPropertyChanged("mov_idEmit");
				}
			}
		}
		
		/// <summary>
		/// Nullable key: null means no transport parent, and clearing tbCadastroDados puts it back
		/// to null rather than 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idTransp", DbType="Int")]
		public System.Nullable<int> mov_idTransp
		{
			get
			{
				return this._mov_idTransp;
			}
			set
			{
				// Lifted comparison on Nullable<int>: null against null counts as equal and skips
				// the write, while null against 5 counts as a change.
				if ((this._mov_idTransp != value))
				{
					// Once the tbCadastroDados reference is loaded or assigned, a differing value
					// throws; change the reference instead.
					if (this._tbCadastroDados.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._mov_idTransp = value;
					this.SendPropertyChanged("mov_idTransp");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idOperador", DbType="Int NOT NULL")]
		public int mov_idOperador
		{
			get
			{
				return this._mov_idOperador;
			}
			set
			{
				if ((this._mov_idOperador != value))
				{
					// Guard tied to tbCadastroLogins; the other login reference,
					// tbCadastroLogins1, guards sys_idInsert instead.
					if (this._tbCadastroLogins.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._mov_idOperador = value;
					this.SendPropertyChanged("mov_idOperador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpMov", DbType="Int NOT NULL")]
		public int mov_tpMov
		{
			get
			{
				return this._mov_tpMov;
			}
			set
			{
				if ((this._mov_tpMov != value))
				{
					this.SendPropertyChanging();
					this._mov_tpMov = value;
					this.SendPropertyChanged("mov_tpMov");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false and the NVarChar(4) length come from the mapping only; the setter checks
		/// neither nullness nor length and just compares and stores.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_versao", DbType="NVarChar(4) NOT NULL", CanBeNull=false)]
		public string mov_versao
		{
			get
			{
				return this._mov_versao;
			}
			set
			{
				if ((this._mov_versao != value))
				{
					this.SendPropertyChanging();
					this._mov_versao = value;
					this.SendPropertyChanged("mov_versao");
				}
			}
		}
		
		/// <summary>
		/// As with mov_versao, the NVarChar(47) limit is declared in the mapping only; nothing here
		/// trims or checks the string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_id", DbType="NVarChar(47) NOT NULL", CanBeNull=false)]
		public string mov_id
		{
			get
			{
				return this._mov_id;
			}
			set
			{
				if ((this._mov_id != value))
				{
					this.SendPropertyChanging();
					this._mov_id = value;
					this.SendPropertyChanged("mov_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_cUf", DbType="Int NOT NULL")]
		public int mov_cUf
		{
			get
			{
				return this._mov_cUf;
			}
			set
			{
				if ((this._mov_cUf != value))
				{
					this.SendPropertyChanging();
					this._mov_cUf = value;
					this.SendPropertyChanged("mov_cUf");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_cNf", DbType="Int NOT NULL")]
		public int mov_cNf
		{
			get
			{
				return this._mov_cNf;
			}
			set
			{
				if ((this._mov_cNf != value))
				{
					this.SendPropertyChanging();
					this._mov_cNf = value;
					this.SendPropertyChanged("mov_cNf");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_natOp", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string mov_natOp
		{
			get
			{
				return this._mov_natOp;
			}
			set
			{
				if ((this._mov_natOp != value))
				{
					this.SendPropertyChanging();
					this._mov_natOp = value;
					this.SendPropertyChanged("mov_natOp");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_indPag", DbType="Int NOT NULL")]
		public int mov_indPag
		{
			get
			{
				return this._mov_indPag;
			}
			set
			{
				if ((this._mov_indPag != value))
				{
					this.SendPropertyChanging();
					this._mov_indPag = value;
					this.SendPropertyChanged("mov_indPag");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_mod", DbType="Int NOT NULL")]
		public int mov_mod
		{
			get
			{
				return this._mov_mod;
			}
			set
			{
				if ((this._mov_mod != value))
				{
					this.SendPropertyChanging();
					this._mov_mod = value;
					this.SendPropertyChanged("mov_mod");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_serie", DbType="Int NOT NULL")]
		public int mov_serie
		{
			get
			{
				return this._mov_serie;
			}
			set
			{
				if ((this._mov_serie != value))
				{
					this.SendPropertyChanging();
					this._mov_serie = value;
					this.SendPropertyChanged("mov_serie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_nNf", DbType="Int NOT NULL")]
		public int mov_nNf
		{
			get
			{
				return this._mov_nNf;
			}
			set
			{
				if ((this._mov_nNf != value))
				{
					this.SendPropertyChanging();
					this._mov_nNf = value;
					this.SendPropertyChanged("mov_nNf");
				}
			}
		}
		
		/// <summary>
		/// Until assigned, this holds DateTime.MinValue, which lies below the range of the SQL
		/// Server datetime type named in DbType; this class never fills it on its own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_dhEmi", DbType="DateTime NOT NULL")]
		public System.DateTime mov_dhEmi
		{
			get
			{
				return this._mov_dhEmi;
			}
			set
			{
				if ((this._mov_dhEmi != value))
				{
					this.SendPropertyChanging();
					this._mov_dhEmi = value;
					this.SendPropertyChanged("mov_dhEmi");
				}
			}
		}
		
		/// <summary>
		/// Nullable, so an absent value stays null instead of DateTime.MinValue.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_dhSaiEnt", DbType="DateTime")]
		public System.Nullable<System.DateTime> mov_dhSaiEnt
		{
			get
			{
				return this._mov_dhSaiEnt;
			}
			set
			{
				if ((this._mov_dhSaiEnt != value))
				{
					this.SendPropertyChanging();
					this._mov_dhSaiEnt = value;
					this.SendPropertyChanged("mov_dhSaiEnt");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpNF", DbType="Int NOT NULL")]
		public int mov_tpNF
		{
			get
			{
				return this._mov_tpNF;
			}
			set
			{
				if ((this._mov_tpNF != value))
				{
					this.SendPropertyChanging();
					this._mov_tpNF = value;
					this.SendPropertyChanged("mov_tpNF");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idDest", DbType="Int NOT NULL")]
		public int mov_idDest
		{
			get
			{
				return this._mov_idDest;
			}
			set
			{
				if ((this._mov_idDest != value))
				{
					this.SendPropertyChanging();
					this._mov_idDest = value;
					this.SendPropertyChanged("mov_idDest");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_cMunFG", DbType="Int NOT NULL")]
		public int mov_cMunFG
		{
			get
			{
				return this._mov_cMunFG;
			}
			set
			{
				if ((this._mov_cMunFG != value))
				{
					this.SendPropertyChanging();
					this._mov_cMunFG = value;
					this.SendPropertyChanged("mov_cMunFG");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpImp", DbType="Int NOT NULL")]
		public int mov_tpImp
		{
			get
			{
				return this._mov_tpImp;
			}
			set
			{
				if ((this._mov_tpImp != value))
				{
					this.SendPropertyChanging();
					this._mov_tpImp = value;
					this.SendPropertyChanged("mov_tpImp");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpEmis", DbType="Int NOT NULL")]
		public int mov_tpEmis
		{
			get
			{
				return this._mov_tpEmis;
			}
			set
			{
				if ((this._mov_tpEmis != value))
				{
					this.SendPropertyChanging();
					this._mov_tpEmis = value;
					this.SendPropertyChanged("mov_tpEmis");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_cDV", DbType="Int NOT NULL")]
		public int mov_cDV
		{
			get
			{
				return this._mov_cDV;
			}
			set
			{
				if ((this._mov_cDV != value))
				{
					this.SendPropertyChanging();
					this._mov_cDV = value;
					this.SendPropertyChanged("mov_cDV");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpAmb", DbType="Int NOT NULL")]
		public int mov_tpAmb
		{
			get
			{
				return this._mov_tpAmb;
			}
			set
			{
				if ((this._mov_tpAmb != value))
				{
					this.SendPropertyChanging();
					this._mov_tpAmb = value;
					this.SendPropertyChanged("mov_tpAmb");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_finNFe", DbType="Int NOT NULL")]
		public int mov_finNFe
		{
			get
			{
				return this._mov_finNFe;
			}
			set
			{
				if ((this._mov_finNFe != value))
				{
					this.SendPropertyChanging();
					this._mov_finNFe = value;
					this.SendPropertyChanged("mov_finNFe");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_indFinal", DbType="Int NOT NULL")]
		public int mov_indFinal
		{
			get
			{
				return this._mov_indFinal;
			}
			set
			{
				if ((this._mov_indFinal != value))
				{
					this.SendPropertyChanging();
					this._mov_indFinal = value;
					this.SendPropertyChanged("mov_indFinal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_indPres", DbType="Int NOT NULL")]
		public int mov_indPres
		{
			get
			{
				return this._mov_indPres;
			}
			set
			{
				if ((this._mov_indPres != value))
				{
					this.SendPropertyChanging();
					this._mov_indPres = value;
					this.SendPropertyChanged("mov_indPres");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_verProc", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string mov_verProc
		{
			get
			{
				return this._mov_verProc;
			}
			set
			{
				if ((this._mov_verProc != value))
				{
					this.SendPropertyChanging();
					this._mov_verProc = value;
					this.SendPropertyChanged("mov_verProc");
				}
			}
		}
		
		/// <summary>
		/// Unlike the NOT NULL string columns above, this one has no CanBeNull=false, so null is a
		/// valid stored value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_schema", DbType="NVarChar(30)")]
		public string mov_schema
		{
			get
			{
				return this._mov_schema;
			}
			set
			{
				if ((this._mov_schema != value))
				{
					this.SendPropertyChanging();
					this._mov_schema = value;
					this.SendPropertyChanged("mov_schema");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_infCpl", DbType="NVarChar(4000)")]
		public string mov_infCpl
		{
			get
			{
				return this._mov_infCpl;
			}
			set
			{
				if ((this._mov_infCpl != value))
				{
					this.SendPropertyChanging();
					this._mov_infCpl = value;
					this.SendPropertyChanged("mov_infCpl");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_infAdFisco", DbType="NVarChar(2000)")]
		public string mov_infAdFisco
		{
			get
			{
				return this._mov_infAdFisco;
			}
			set
			{
				if ((this._mov_infAdFisco != value))
				{
					this.SendPropertyChanging();
					this._mov_infAdFisco = value;
					this.SendPropertyChanged("mov_infAdFisco");
				}
			}
		}
		
		/// <summary>
		/// No association uses this column, so no guard applies and it can be set freely; the
		/// tbMovStatus children are matched on mov_idMov, not on this value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idStatus", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> mov_idStatus
		{
			get
			{
				return this._mov_idStatus;
			}
			set
			{
				if ((this._mov_idStatus != value))
				{
					this.SendPropertyChanging();
					this._mov_idStatus = value;
					this.SendPropertyChanged("mov_idStatus");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpStatus", DbType="Int")]
		public System.Nullable<int> mov_tpStatus
		{
			get
			{
				return this._mov_tpStatus;
			}
			set
			{
				if ((this._mov_tpStatus != value))
				{
					this.SendPropertyChanging();
					this._mov_tpStatus = value;
					this.SendPropertyChanged("mov_tpStatus");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_indStatus", DbType="Int")]
		public System.Nullable<int> mov_indStatus
		{
			get
			{
				return this._mov_indStatus;
			}
			set
			{
				if ((this._mov_indStatus != value))
				{
					this.SendPropertyChanging();
					this._mov_indStatus = value;
					this.SendPropertyChanged("mov_indStatus");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_indIntermed", DbType="Int")]
		public System.Nullable<int> mov_indIntermed
		{
			get
			{
				return this._mov_indIntermed;
			}
			set
			{
				if ((this._mov_indIntermed != value))
				{
					this.SendPropertyChanging();
					this._mov_indIntermed = value;
					this.SendPropertyChanged("mov_indIntermed");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_infInterDoc", DbType="NVarChar(14)")]
		public string mov_infInterDoc
		{
			get
			{
				return this._mov_infInterDoc;
			}
			set
			{
				if ((this._mov_infInterDoc != value))
				{
					this.SendPropertyChanging();
					this._mov_infInterDoc = value;
					this.SendPropertyChanged("mov_infInterDoc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_infInterIdCadTran", DbType="NVarChar(60)")]
		public string mov_infInterIdCadTran
		{
			get
			{
				return this._mov_infInterIdCadTran;
			}
			set
			{
				if ((this._mov_infInterIdCadTran != value))
				{
					this.SendPropertyChanging();
					this._mov_infInterIdCadTran = value;
					this.SendPropertyChanged("mov_infInterIdCadTran");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_nroIdentificacao", DbType="NVarChar(100)")]
		public string mov_nroIdentificacao
		{
			get
			{
				return this._mov_nroIdentificacao;
			}
			set
			{
				if ((this._mov_nroIdentificacao != value))
				{
					this.SendPropertyChanging();
					this._mov_nroIdentificacao = value;
					this.SendPropertyChanged("mov_nroIdentificacao");
				}
			}
		}
		
		/// <summary>
		/// Plain nullable column with no association behind it, so it can be written at any time
		/// without a guard.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_idEnvio", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> sys_idEnvio
		{
			get
			{
				return this._sys_idEnvio;
			}
			set
			{
				if ((this._sys_idEnvio != value))
				{
					this.SendPropertyChanging();
					this._sys_idEnvio = value;
					this.SendPropertyChanged("sys_idEnvio");
				}
			}
		}
		
		/// <summary>
		/// Key for the tbCadastroLogins1 parent; it is rewritten whenever that reference is
		/// assigned.
		/// </summary>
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
					// Throws once tbCadastroLogins1 is loaded or assigned and the new value
					// differs; assign tbCadastroLogins1 to change it.
					if (this._tbCadastroLogins1.HasLoadedOrAssignedValue)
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
		/// Like mov_dhEmi, this defaults to DateTime.MinValue; neither this field nor sys_dUpdate
		/// is stamped anywhere in this class.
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
		/// The getter returns the same live set every time. The setter calls Assign, which replaces
		/// the set's contents with the given items and runs the detach and attach callbacks for
		/// removed and added children, so the collection instance held here never changes.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovDados_tbMovDest", Storage="_tbMovDest", ThisKey="mov_idMov", OtherKey="dest_idMov")]
		public EntitySet<tbMovDest> tbMovDest
		{
			get
			{
				return this._tbMovDest;
			}
			set
			{
				this._tbMovDest.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovDados_tbMovFaturas", Storage="_tbMovFaturas", ThisKey="mov_idMov", OtherKey="fat_idMov")]
		public EntitySet<tbMovFaturas> tbMovFaturas
		{
			get
			{
				return this._tbMovFaturas;
			}
			set
			{
				this._tbMovFaturas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovDados_tbMovProd", Storage="_tbMovProd", ThisKey="mov_idMov", OtherKey="prod_idMov")]
		public EntitySet<tbMovProd> tbMovProd
		{
			get
			{
				return this._tbMovProd;
			}
			set
			{
				this._tbMovProd.Assign(value);
			}
		}
		
		/// <summary>
		/// Here the child side's key column is also named mov_idMov, matched against this row's
		/// primary key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovDados_tbMovStatus", Storage="_tbMovStatus", ThisKey="mov_idMov", OtherKey="mov_idMov")]
		public EntitySet<tbMovStatus> tbMovStatus
		{
			get
			{
				return this._tbMovStatus;
			}
			set
			{
				this._tbMovStatus.Assign(value);
			}
		}
		
		/// <summary>
		/// Foreign-key reference: setting it unlinks this row from the old parent's tbMovDados set,
		/// links it into the new one, and copies the parent's key. For example, a parent with
		/// loj_idLoja 7 sets _mov_idEmit to 7, and null sets it to 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbLojaDados_tbMovDados", Storage="_tbLojaDados", ThisKey="mov_idEmit", OtherKey="loj_idLoja", IsForeignKey=true)]
		public tbLojaDados tbLojaDados
		{
			get
			{
				return this._tbLojaDados.Entity;
			}
			set
			{
				tbLojaDados previousValue = this._tbLojaDados.Entity;
				// Runs on a real change, or on any first assignment, so assigning null to a fresh
				// entity still marks the reference as assigned and turns on the mov_idEmit guard.
				if (((previousValue != value) 
							|| (this._tbLojaDados.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing Entity before Remove means any call back into this setter with
						// null, caused by that removal, sees no change and returns at once.
						this._tbLojaDados.Entity = null;
						previousValue.tbMovDados.Remove(this);
					}
					this._tbLojaDados.Entity = value;
					if ((value != null))
					{
						// Adding to the new parent's set happens after Entity is set, so a call
						// back into this setter with the same object also finds nothing to do.
						value.tbMovDados.Add(this);
						// Writes the field directly to bypass the mov_idEmit guard, which would
						// throw now that the reference is assigned; no PropertyChanged is raised
						// for mov_idEmit itself.
						this._mov_idEmit = value.loj_idLoja;
					}
					else
					{
						this._mov_idEmit = default(int);
					}
					this.SendPropertyChanged("tbLojaDados");
				}
			}
		}
		
		/// <summary>
		/// Same linking pattern as tbLojaDados, keyed by mov_idOperador through the login's
		/// cad_idLogin and stored in the login's tbMovDados set; null sets the operator key to 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovDados", Storage="_tbCadastroLogins", ThisKey="mov_idOperador", OtherKey="cad_idLogin", IsForeignKey=true)]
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
						previousValue.tbMovDados.Remove(this);
					}
					this._tbCadastroLogins.Entity = value;
					if ((value != null))
					{
						value.tbMovDados.Add(this);
						this._mov_idOperador = value.cad_idLogin;
					}
					else
					{
						this._mov_idOperador = default(int);
					}
					this.SendPropertyChanged("tbCadastroLogins");
				}
			}
		}
		
		/// <summary>
		/// Same pattern for an optional parent: the key copied from cad_idCadastro goes into a
		/// nullable column, and clearing the reference yields null instead of 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroDados_tbMovDados", Storage="_tbCadastroDados", ThisKey="mov_idTransp", OtherKey="cad_idCadastro", IsForeignKey=true)]
		public tbCadastroDados tbCadastroDados
		{
			get
			{
				return this._tbCadastroDados.Entity;
			}
			set
			{
				tbCadastroDados previousValue = this._tbCadastroDados.Entity;
				if (((previousValue != value) 
							|| (this._tbCadastroDados.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbCadastroDados.Entity = null;
						previousValue.tbMovDados.Remove(this);
					}
					this._tbCadastroDados.Entity = value;
					if ((value != null))
					{
						value.tbMovDados.Add(this);
						this._mov_idTransp = value.cad_idCadastro;
					}
					else
					{
						this._mov_idTransp = default(Nullable<int>);
					}
					this.SendPropertyChanged("tbCadastroDados");
				}
			}
		}
		
		/// <summary>
		/// Uses the login's tbMovDados1 set, not tbMovDados, so one login can be both the operator
		/// and the sys_idInsert login of a row without the two memberships mixing.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovDados1", Storage="_tbCadastroLogins1", ThisKey="sys_idInsert", OtherKey="cad_idLogin", IsForeignKey=true)]
		public tbCadastroLogins tbCadastroLogins1
		{
			get
			{
				return this._tbCadastroLogins1.Entity;
			}
			set
			{
				tbCadastroLogins previousValue = this._tbCadastroLogins1.Entity;
				if (((previousValue != value) 
							|| (this._tbCadastroLogins1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbCadastroLogins1.Entity = null;
						previousValue.tbMovDados1.Remove(this);
					}
					this._tbCadastroLogins1.Entity = value;
					if ((value != null))
					{
						value.tbMovDados1.Add(this);
						this._sys_idInsert = value.cad_idLogin;
					}
					else
					{
						this._sys_idInsert = default(int);
					}
					this.SendPropertyChanged("tbCadastroLogins1");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull makes LINQ to SQL delete this row when the reference is set to null and
		/// changes are submitted. DeleteRule only describes the database constraint, for example
		/// when the schema is created from this mapping. Clearing the reference also resets
		/// mov_idSessao to Guid.Empty.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovSessoes_tbMovDados", Storage="_tbMovSessoes", ThisKey="mov_idSessao", OtherKey="mov_idSessao", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public tbMovSessoes tbMovSessoes
		{
			get
			{
				return this._tbMovSessoes.Entity;
			}
			set
			{
				tbMovSessoes previousValue = this._tbMovSessoes.Entity;
				if (((previousValue != value) 
							|| (this._tbMovSessoes.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbMovSessoes.Entity = null;
						previousValue.tbMovDados.Remove(this);
					}
					this._tbMovSessoes.Entity = value;
					if ((value != null))
					{
						value.tbMovDados.Add(this);
						// Copies the parent's key directly into the field, bypassing the
						// mov_idSessao guard that would otherwise throw once the reference is
						// assigned.
						this._mov_idSessao = value.mov_idSessao;
					}
					else
					{
						this._mov_idSessao = default(System.Guid);
					}
					this.SendPropertyChanged("tbMovSessoes");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before a field is written, so a tracker can capture the old state; with no
		/// handlers attached it does nothing. It is virtual, so subclasses can replace the
		/// notification.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called after the write with the property's name; unlike the changing event, it allocates
		/// fresh event args per call so listeners know which property changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Invoked by _tbMovDest when a child is added; it signals this entity is changing, then
		/// points the child's tbMovDados back at this row so both sides agree.
		/// </summary>
		private void attach_tbMovDest(tbMovDest entity)
		{
			this.SendPropertyChanging();
			entity.tbMovDados = this;
		}
		
		/// <summary>
		/// Invoked when a child leaves the set; clearing the child's back reference leaves it with
		/// no parent in memory.
		/// </summary>
		private void detach_tbMovDest(tbMovDest entity)
		{
			this.SendPropertyChanging();
			entity.tbMovDados = null;
		}
		
		/// <summary>
		/// Same attach step for invoices: raise PropertyChanging on this row, then set the child's
		/// back reference to it.
		/// </summary>
		private void attach_tbMovFaturas(tbMovFaturas entity)
		{
			this.SendPropertyChanging();
			entity.tbMovDados = this;
		}
		
		/// <summary>
		/// Detach counterpart for tbMovFaturas, clearing the child's back reference after the
		/// changing notice.
		/// </summary>
		private void detach_tbMovFaturas(tbMovFaturas entity)
		{
			this.SendPropertyChanging();
			entity.tbMovDados = null;
		}
		
		/// <summary>
		/// Attach for tbMovProd; only PropertyChanging is raised on this row, never
		/// PropertyChanged, for membership changes.
		/// </summary>
		private void attach_tbMovProd(tbMovProd entity)
		{
			this.SendPropertyChanging();
			entity.tbMovDados = this;
		}
		
		/// <summary>
		/// Detach for tbMovProd; the child keeps whatever key value its own setter leaves once its
		/// parent reference is null.
		/// </summary>
		private void detach_tbMovProd(tbMovProd entity)
		{
			this.SendPropertyChanging();
			entity.tbMovDados = null;
		}
		
		/// <summary>
		/// Attach for tbMovStatus, whose rows are matched on mov_idMov like the other child sets.
		/// </summary>
		private void attach_tbMovStatus(tbMovStatus entity)
		{
			this.SendPropertyChanging();
			entity.tbMovDados = this;
		}
		
		/// <summary>
		/// Detach for tbMovStatus; like the other callbacks, it runs whenever the set's contents
		/// change, including through Assign in the tbMovStatus setter.
		/// </summary>
		private void detach_tbMovStatus(tbMovStatus entity)
		{
			this.SendPropertyChanging();
			entity.tbMovDados = null;
		}
	}
}
