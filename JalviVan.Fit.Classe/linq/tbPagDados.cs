/*
 * Maps rows of dbo.tbPagDados for LINQ to SQL: an identity key, int code columns, decimal columns
 * at two or four decimal places, nullable text columns, and sys_ insert and update fields. Each
 * column sits behind a setter that raises PropertyChanging, stores the value and raises
 * PropertyChanged, and only does so when the value differs. The row is the one side of four
 * one-to-many links, to tbMovSessoesValores, tbMovFaturaPags, tbPagOpcoes and tbFinPag, each
 * matched on pag_idPag. The constructor builds the four EntitySets with callbacks that set or
 * clear each child's tbPagDados as the child joins or leaves a set.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System;

namespace JalviVan.Fit.Classe.linq
{
	/// <summary>
	/// Payment method.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbPagDados")]
	public partial class tbPagDados : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// All PropertyChanging events of this class share these args, whose property name is
		/// empty.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		public tbPagDados()
		{
			// Each set gets two callbacks. When an item is added, this row raises PropertyChanging
			// and points the item's tbPagDados at itself. When an item is removed, it raises
			// PropertyChanging and clears that reference, so the child's reference follows its
			// membership in the set.
			this._tbMovSessoesValores = new EntitySet<tbMovSessoesValores>(e => { this.SendPropertyChanging(); e.tbPagDados = this; }, e => { this.SendPropertyChanging(); e.tbPagDados = null; });
			this._tbMovFaturaPags = new EntitySet<tbMovFaturaPags>(e => { this.SendPropertyChanging(); e.tbPagDados = this; }, e => { this.SendPropertyChanging(); e.tbPagDados = null; });
			this._tbPagOpcoes = new EntitySet<tbPagOpcoes>(e => { this.SendPropertyChanging(); e.tbPagDados = this; }, e => { this.SendPropertyChanging(); e.tbPagDados = null; });
			// The other three sets get the same pair of callbacks. Their property setters only
			// Assign into these instances and never replace them.
			this._tbFinPag = new EntitySet<tbFinPag>(e => { this.SendPropertyChanging(); e.tbPagDados = this; }, e => { this.SendPropertyChanging(); e.tbPagDados = null; });
		}

		private int _pag_idPag;

		/// <summary>
		/// Identity key: SQL Server assigns it on insert, and AutoSync.OnInsert copies it back into
		/// this property after SubmitChanges; until then it holds 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_idPag", DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, AutoSync=AutoSync.OnInsert, IsDbGenerated=true)]
		public int pag_idPag
		{
			get { return this._pag_idPag; }
			set
			{
				// Every setter here follows one pattern: compare, raise PropertyChanging, write,
				// then raise PropertyChanged with the property name. An unchanged value raises
				// nothing.
				if ((this._pag_idPag != value))
				{
					this.SendPropertyChanging();
					this._pag_idPag = value;
					this.SendPropertyChanged("pag_idPag");
				}
			}
		}

		private int _pag_idPlano;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_idPlano", DbType="Int NOT NULL")]
		public int pag_idPlano
		{
			get { return this._pag_idPlano; }
			set
			{
				if ((this._pag_idPlano != value))
				{
					this.SendPropertyChanging();
					this._pag_idPlano = value;
					this.SendPropertyChanged("pag_idPlano");
				}
			}
		}

		private string _pag_descPag;

		/// <summary>
		/// Neither null nor the 60-character limit is checked by the setter; the NOT NULL
		/// NVarChar(60) column enforces both when the row is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_descPag", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string pag_descPag
		{
			get { return this._pag_descPag; }
			set
			{
				if ((this._pag_descPag != value))
				{
					this.SendPropertyChanging();
					this._pag_descPag = value;
					this.SendPropertyChanged("pag_descPag");
				}
			}
		}

		private int _pag_tpMod;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_tpMod", DbType="Int NOT NULL")]
		public int pag_tpMod
		{
			get { return this._pag_tpMod; }
			set
			{
				if ((this._pag_tpMod != value))
				{
					this.SendPropertyChanging();
					this._pag_tpMod = value;
					this.SendPropertyChanged("pag_tpMod");
				}
			}
		}

		private int _pag_tpTransacao;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_tpTransacao", DbType="Int NOT NULL")]
		public int pag_tpTransacao
		{
			get { return this._pag_tpTransacao; }
			set
			{
				if ((this._pag_tpTransacao != value))
				{
					this.SendPropertyChanging();
					this._pag_tpTransacao = value;
					this.SendPropertyChanged("pag_tpTransacao");
				}
			}
		}

		private decimal _pag_prodVdesc;

		/// <summary>
		/// Decimal(15,4) holds at most 11 digits before the point and 4 after, up to
		/// 99999999999.9999; the setter does not check the range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_prodVdesc", DbType="Decimal(15,4) NOT NULL")]
		public decimal pag_prodVdesc
		{
			get { return this._pag_prodVdesc; }
			set
			{
				if ((this._pag_prodVdesc != value))
				{
					this.SendPropertyChanging();
					this._pag_prodVdesc = value;
					this.SendPropertyChanged("pag_prodVdesc");
				}
			}
		}

		private decimal _pag_prodPdesc;

		/// <summary>
		/// The other prod columns share the Decimal(15,4) range of pag_prodVdesc.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_prodPdesc", DbType="Decimal(15,4) NOT NULL")]
		public decimal pag_prodPdesc
		{
			get { return this._pag_prodPdesc; }
			set
			{
				if ((this._pag_prodPdesc != value))
				{
					this.SendPropertyChanging();
					this._pag_prodPdesc = value;
					this.SendPropertyChanged("pag_prodPdesc");
				}
			}
		}

		private decimal _pag_prodVacresc;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_prodVacresc", DbType="Decimal(15,4) NOT NULL")]
		public decimal pag_prodVacresc
		{
			get { return this._pag_prodVacresc; }
			set
			{
				if ((this._pag_prodVacresc != value))
				{
					this.SendPropertyChanging();
					this._pag_prodVacresc = value;
					this.SendPropertyChanged("pag_prodVacresc");
				}
			}
		}

		private decimal _pag_prodPacresc;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_prodPacresc", DbType="Decimal(15,4) NOT NULL")]
		public decimal pag_prodPacresc
		{
			get { return this._pag_prodPacresc; }
			set
			{
				if ((this._pag_prodPacresc != value))
				{
					this.SendPropertyChanging();
					this._pag_prodPacresc = value;
					this.SendPropertyChanged("pag_prodPacresc");
				}
			}
		}

		private int _pag_parcTpJuros;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_parcTpJuros", DbType="Int NOT NULL")]
		public int pag_parcTpJuros
		{
			get { return this._pag_parcTpJuros; }
			set
			{
				if ((this._pag_parcTpJuros != value))
				{
					this.SendPropertyChanging();
					this._pag_parcTpJuros = value;
					this.SendPropertyChanged("pag_parcTpJuros");
				}
			}
		}

		private decimal _pag_parcPjuros;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_parcPjuros", DbType="Decimal(15,4) NOT NULL")]
		public decimal pag_parcPjuros
		{
			get { return this._pag_parcPjuros; }
			set
			{
				if ((this._pag_parcPjuros != value))
				{
					this.SendPropertyChanging();
					this._pag_parcPjuros = value;
					this.SendPropertyChanged("pag_parcPjuros");
				}
			}
		}

		private decimal _pag_parcPrimPerc;

		/// <summary>
		/// Only two fraction digits here, against four in the prod and pag_parcPjuros columns: up
		/// to 13 integer digits, at most 9999999999999.99.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_parcPrimPerc", DbType="Decimal(15,2) NOT NULL")]
		public decimal pag_parcPrimPerc
		{
			get { return this._pag_parcPrimPerc; }
			set
			{
				if ((this._pag_parcPrimPerc != value))
				{
					this.SendPropertyChanging();
					this._pag_parcPrimPerc = value;
					this.SendPropertyChanged("pag_parcPrimPerc");
				}
			}
		}

		private int _pag_parcMax;

		/// <summary>
		/// No check ties this to the other parc columns; zero or negative values are stored as
		/// given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_parcMax", DbType="Int NOT NULL")]
		public int pag_parcMax
		{
			get { return this._pag_parcMax; }
			set
			{
				if ((this._pag_parcMax != value))
				{
					this.SendPropertyChanging();
					this._pag_parcMax = value;
					this.SendPropertyChanged("pag_parcMax");
				}
			}
		}

		private decimal _pag_parcVmin;

		/// <summary>
		/// Decimal(15,2), like pag_parcPrimPerc: two fraction digits, at most 9999999999999.99.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_parcVmin", DbType="Decimal(15,2) NOT NULL")]
		public decimal pag_parcVmin
		{
			get { return this._pag_parcVmin; }
			set
			{
				if ((this._pag_parcVmin != value))
				{
					this.SendPropertyChanging();
					this._pag_parcVmin = value;
					this.SendPropertyChanged("pag_parcVmin");
				}
			}
		}

		private int _pag_parcTpVenc;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_parcTpVenc", DbType="Int NOT NULL")]
		public int pag_parcTpVenc
		{
			get { return this._pag_parcTpVenc; }
			set
			{
				if ((this._pag_parcTpVenc != value))
				{
					this.SendPropertyChanging();
					this._pag_parcTpVenc = value;
					this.SendPropertyChanged("pag_parcTpVenc");
				}
			}
		}

		private int _pag_parcDia;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_parcDia", DbType="Int NOT NULL")]
		public int pag_parcDia
		{
			get { return this._pag_parcDia; }
			set
			{
				if ((this._pag_parcDia != value))
				{
					this.SendPropertyChanging();
					this._pag_parcDia = value;
					this.SendPropertyChanged("pag_parcDia");
				}
			}
		}

		private string _pag_docAdministradora;

		/// <summary>
		/// Nullable NVarChar(20): null is stored as NULL, while text longer than 20 characters is
		/// not cut here and fails at the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_docAdministradora", DbType="NVarChar(20)")]
		public string pag_docAdministradora
		{
			get { return this._pag_docAdministradora; }
			set
			{
				if ((this._pag_docAdministradora != value))
				{
					this.SendPropertyChanging();
					this._pag_docAdministradora = value;
					this.SendPropertyChanged("pag_docAdministradora");
				}
			}
		}

		private string _pag_redeCredenciadora;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_redeCredenciadora", DbType="NVarChar(25)")]
		public string pag_redeCredenciadora
		{
			get { return this._pag_redeCredenciadora; }
			set
			{
				if ((this._pag_redeCredenciadora != value))
				{
					this.SendPropertyChanging();
					this._pag_redeCredenciadora = value;
					this.SendPropertyChanged("pag_redeCredenciadora");
				}
			}
		}

		private string _pag_cnpjPag;

		/// <summary>
		/// NVarChar(MAX) and nullable, so the column sets no practical length limit; the same holds
		/// for pag_ufPag.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_cnpjPag", DbType="NVarChar(MAX)")]
		public string pag_cnpjPag
		{
			get { return this._pag_cnpjPag; }
			set
			{
				if ((this._pag_cnpjPag != value))
				{
					this.SendPropertyChanging();
					this._pag_cnpjPag = value;
					this.SendPropertyChanged("pag_cnpjPag");
				}
			}
		}

		private string _pag_ufPag;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_ufPag", DbType="NVarChar(MAX)")]
		public string pag_ufPag
		{
			get { return this._pag_ufPag; }
			set
			{
				if ((this._pag_ufPag != value))
				{
					this.SendPropertyChanging();
					this._pag_ufPag = value;
					this.SendPropertyChanged("pag_ufPag");
				}
			}
		}

		private System.Nullable<int> _pag_ordem;

		/// <summary>
		/// Nullable order value; null and 0 compare as different, so switching between them raises
		/// both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_ordem", DbType="Int")]
		public System.Nullable<int> pag_ordem
		{
			get { return this._pag_ordem; }
			set
			{
				if ((this._pag_ordem != value))
				{
					this.SendPropertyChanging();
					this._pag_ordem = value;
					this.SendPropertyChanged("pag_ordem");
				}
			}
		}

		private int _sys_idInsert;

		/// <summary>
		/// A plain NOT NULL int with no generation, so the caller sets it; left unset it saves as
		/// 0.
		/// </summary>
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

		/// <summary>
		/// Neither date is filled by this class. DateTime's default, DateTime.MinValue, lies below
		/// the range of the SQL DateTime type, so both must be set before saving.
		/// </summary>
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

		/// <summary>
		/// Nothing here updates this on change; the caller sets it like sys_dInsert.
		/// </summary>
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

		private EntitySet<tbMovSessoesValores> _tbMovSessoesValores;

		/// <summary>
		/// One-to-many: the set holds tbMovSessoesValores rows whose mov_idPag equals this
		/// pag_idPag. No IsForeignKey here, so the key lives on the child.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbPagDados_tbMovSessoesValores", Storage="_tbMovSessoesValores", ThisKey="pag_idPag", OtherKey="mov_idPag")]
		public EntitySet<tbMovSessoesValores> tbMovSessoesValores
		{
			get { return this._tbMovSessoesValores; }
			// Assign keeps the same set instance, with its constructor callbacks, and replaces its
			// contents with the given items.
			set { this._tbMovSessoesValores.Assign(value); }
		}

		private EntitySet<tbMovFaturaPags> _tbMovFaturaPags;

		/// <summary>
		/// The children are matched through their fat_idPag column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbPagDados_tbMovFaturaPags", Storage="_tbMovFaturaPags", ThisKey="pag_idPag", OtherKey="fat_idPag")]
		public EntitySet<tbMovFaturaPags> tbMovFaturaPags
		{
			get { return this._tbMovFaturaPags; }
			set { this._tbMovFaturaPags.Assign(value); }
		}

		private EntitySet<tbPagOpcoes> _tbPagOpcoes;

		/// <summary>
		/// Here the child's key column has the same name as this key, pag_idPag.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbPagDados_tbPagOpcoes", Storage="_tbPagOpcoes", ThisKey="pag_idPag", OtherKey="pag_idPag")]
		public EntitySet<tbPagOpcoes> tbPagOpcoes
		{
			get { return this._tbPagOpcoes; }
			set { this._tbPagOpcoes.Assign(value); }
		}

		private EntitySet<tbFinPag> _tbFinPag;

		/// <summary>
		/// The children are matched through their fin_idPag column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbPagDados_tbFinPag", Storage="_tbFinPag", ThisKey="pag_idPag", OtherKey="fin_idPag")]
		public EntitySet<tbFinPag> tbFinPag
		{
			get { return this._tbFinPag; }
			set { this._tbFinPag.Assign(value); }
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// With no handler attached, a property set just stores the value and raises nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Each call builds fresh args carrying the property name, unlike the shared, nameless
		/// changing args.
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
