/*
 * Maps one row of dbo.tbCadastroLogins: cad_login, optional cad_lembrete and cad_senha text, a
 * cad_idCadastro number, a status and the audit columns. The rest of the class is 40 one-to-many
 * EntitySets, each collecting rows of another table whose key column equals this row's
 * cad_idLogin. Thirty of them match on sys_idInsert; the rest use sys_idUpdate or role columns
 * such as mov_idOperador or prod_idVendedor. When one child type refers to a login through several
 * columns, there is one set per column, and the child's back-reference carries the same numeric
 * suffix. The class has no parent reference, so none of its scalar setters can throw.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System;

namespace JalviVan.Fit.Classe.linq
{
	/// <summary>
	/// Login (operator) of a register; most tables keep the login that inserted or changed a row in sys_idInsert.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbCadastroLogins")]
	public partial class tbCadastroLogins : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Every PropertyChanging from this type uses this one instance with an empty name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		public tbCadastroLogins()
		{
			// Each set's add callback raises PropertyChanging and points the child's
			// tbCadastroLogins at this login; the remove callback raises it and sets that
			// reference to null. The set and the child property must stay paired. Wiring a set to
			// the wrong back-reference would move children into a different set than the one they
			// were added to.
			this._tbProdutoKits = new EntitySet<tbProdutoKits>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			this._tbProdutoPrecos = new EntitySet<tbProdutoPrecos>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			this._tbMovSessoes = new EntitySet<tbMovSessoes>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			this._tbMovSessoesValores = new EntitySet<tbMovSessoesValores>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			// This set and the next write tbCadastroLogins1 and tbCadastroLogins2 on the child,
			// not tbCadastroLogins. They are the second and third ways a tbMovSessoesValores row
			// can point at a login.
			this._tbMovSessoesValores1 = new EntitySet<tbMovSessoesValores>(e => { this.SendPropertyChanging(); e.tbCadastroLogins1 = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins1 = null; });
			this._tbMovSessoesValores2 = new EntitySet<tbMovSessoesValores>(e => { this.SendPropertyChanging(); e.tbCadastroLogins2 = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins2 = null; });
			this._tbMovFaturaPags = new EntitySet<tbMovFaturaPags>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			this._tbMovFaturaParcs = new EntitySet<tbMovFaturaParcs>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			this._tbMovProdImpostosIbsCbsIs = new EntitySet<tbMovProdImpostosIbsCbsIs>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			this._tbCadastroCartoes = new EntitySet<tbCadastroCartoes>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			this._tbPagOpcoes = new EntitySet<tbPagOpcoes>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			this._tbPostoBicos = new EntitySet<tbPostoBicos>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			// The second tbPostoBicos set drives tbCadastroLogins1 on the child, matching its
			// separate key column.
			this._tbPostoBicos1 = new EntitySet<tbPostoBicos>(e => { this.SendPropertyChanging(); e.tbCadastroLogins1 = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins1 = null; });
			this._tbMovFaturaTrocos = new EntitySet<tbMovFaturaTrocos>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			this._tbProdutoDados = new EntitySet<tbProdutoDados>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			this._tbProdutoPagamentos = new EntitySet<tbProdutoPagamentos>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			this._tbEtiquetaDados = new EntitySet<tbEtiquetaDados>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			this._tbFinPag = new EntitySet<tbFinPag>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			this._tbModificadorDados = new EntitySet<tbModificadorDados>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			// As with tbPostoBicos, the unsuffixed set uses the child's tbCadastroLogins and the
			// suffixed one uses tbCadastroLogins1.
			this._tbModificadorDados1 = new EntitySet<tbModificadorDados>(e => { this.SendPropertyChanging(); e.tbCadastroLogins1 = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins1 = null; });
			this._tbMovDest = new EntitySet<tbMovDest>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			this._tbModificadorProdutos = new EntitySet<tbModificadorProdutos>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			this._tbModificadorProdutos1 = new EntitySet<tbModificadorProdutos>(e => { this.SendPropertyChanging(); e.tbCadastroLogins1 = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins1 = null; });
			this._tbMovProd = new EntitySet<tbMovProd>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			this._tbMovProd1 = new EntitySet<tbMovProd>(e => { this.SendPropertyChanging(); e.tbCadastroLogins1 = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins1 = null; });
			this._tbMovProd2 = new EntitySet<tbMovProd>(e => { this.SendPropertyChanging(); e.tbCadastroLogins2 = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins2 = null; });
			// The fourth tbMovProd set writes tbCadastroLogins3. A single tbMovProd row can sit in
			// all four sets when all four of its columns hold the same login id.
			this._tbMovProd3 = new EntitySet<tbMovProd>(e => { this.SendPropertyChanging(); e.tbCadastroLogins3 = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins3 = null; });
			this._tbProdutoSubItens = new EntitySet<tbProdutoSubItens>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			this._tbProdutoSubItens1 = new EntitySet<tbProdutoSubItens>(e => { this.SendPropertyChanging(); e.tbCadastroLogins1 = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins1 = null; });
			this._tbMovProdEstoques = new EntitySet<tbMovProdEstoques>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			this._tbMovProdImpostos = new EntitySet<tbMovProdImpostos>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			this._tbProdutoTabPrecos = new EntitySet<tbProdutoTabPrecos>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			this._tbMovDados = new EntitySet<tbMovDados>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			// tbMovDados has two sets here; the suffixed one is bound to tbCadastroLogins1 on the
			// child.
			this._tbMovDados1 = new EntitySet<tbMovDados>(e => { this.SendPropertyChanging(); e.tbCadastroLogins1 = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins1 = null; });
			this._tbProdutoNcms = new EntitySet<tbProdutoNcms>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			this._tbPagPlanos = new EntitySet<tbPagPlanos>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			this._tbMovProdComb = new EntitySet<tbMovProdComb>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			this._tbCadastroPagamentos = new EntitySet<tbCadastroPagamentos>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			this._tbCaixaDados = new EntitySet<tbCaixaDados>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
			this._tbProdutoCodigos = new EntitySet<tbProdutoCodigos>(e => { this.SendPropertyChanging(); e.tbCadastroLogins = this; }, e => { this.SendPropertyChanging(); e.tbCadastroLogins = null; });
		}

		private int _cad_idLogin;

		/// <summary>
		/// Identity key filled by the database and read back on insert. It is the value every child
		/// key column listed below is compared with.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_idLogin", DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, AutoSync=AutoSync.OnInsert, IsDbGenerated=true)]
		public int cad_idLogin
		{
			get { return this._cad_idLogin; }
			set
			{
				if ((this._cad_idLogin != value))
				{
					this.SendPropertyChanging();
					this._cad_idLogin = value;
					this.SendPropertyChanged("cad_idLogin");
				}
			}
		}

		private string _cad_login;

		/// <summary>
		/// NOT NULL and up to 120 characters. Nothing in this class checks that two logins differ
		/// in this value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_login", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string cad_login
		{
			get { return this._cad_login; }
			set
			{
				if ((this._cad_login != value))
				{
					this.SendPropertyChanging();
					this._cad_login = value;
					this.SendPropertyChanged("cad_login");
				}
			}
		}

		private string _cad_lembrete;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_lembrete", DbType="NVarChar(250)")]
		public string cad_lembrete
		{
			get { return this._cad_lembrete; }
			set
			{
				if ((this._cad_lembrete != value))
				{
					this.SendPropertyChanging();
					this._cad_lembrete = value;
					this.SendPropertyChanged("cad_lembrete");
				}
			}
		}

		private string _cad_senha;

		/// <summary>
		/// Nullable text of up to 4000 characters, stored exactly as passed to the setter; this
		/// class applies no transformation.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_senha", DbType="NVarChar(4000)")]
		public string cad_senha
		{
			get { return this._cad_senha; }
			set
			{
				if ((this._cad_senha != value))
				{
					this.SendPropertyChanging();
					this._cad_senha = value;
					this.SendPropertyChanged("cad_senha");
				}
			}
		}

		private int _cad_idCadastro;

		/// <summary>
		/// A plain int column with no reference object in this class. Setting it never throws and
		/// does not check that a matching register exists.
		/// </summary>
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

		private int _cad_indStatus;

		/// <summary>
		/// Non-nullable int; a new object holds 0 until it is set.
		/// </summary>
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

		private int _sys_idInsert;

		/// <summary>
		/// This row's own inserter id is a plain number. No association in this class resolves it
		/// to another login object.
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
		/// Must be set before insert, because the default DateTime.MinValue falls below the SQL
		/// Server datetime range.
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
		/// Stores only what it is given; editing other columns does not touch it.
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

		private EntitySet<tbProdutoKits> _tbProdutoKits;

		/// <summary>
		/// Rows whose sys_idInsert equals this cad_idLogin. The getter always returns the set built
		/// in the constructor. The setter keeps that instance and Assign replaces its contents,
		/// sending each entity through the add or remove callback. On an object attached to a
		/// DataContext with deferred loading, the first enumeration can query the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbProdutoKits", Storage="_tbProdutoKits", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbProdutoKits> tbProdutoKits
		{
			get { return this._tbProdutoKits; }
			set { this._tbProdutoKits.Assign(value); }
		}

		private EntitySet<tbProdutoPrecos> _tbProdutoPrecos;

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbProdutoPrecos", Storage="_tbProdutoPrecos", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbProdutoPrecos> tbProdutoPrecos
		{
			get { return this._tbProdutoPrecos; }
			set { this._tbProdutoPrecos.Assign(value); }
		}

		private EntitySet<tbMovSessoes> _tbMovSessoes;

		/// <summary>
		/// Matched on sys_idInsert, like most sets in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovSessoes", Storage="_tbMovSessoes", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbMovSessoes> tbMovSessoes
		{
			get { return this._tbMovSessoes; }
			set { this._tbMovSessoes.Assign(value); }
		}

		private EntitySet<tbMovSessoesValores> _tbMovSessoesValores;

		/// <summary>
		/// Matched on the child's mov_idOperador, not on sys_idInsert, even though this set has no
		/// suffix.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovSessoesValores", Storage="_tbMovSessoesValores", ThisKey="cad_idLogin", OtherKey="mov_idOperador")]
		public EntitySet<tbMovSessoesValores> tbMovSessoesValores
		{
			get { return this._tbMovSessoesValores; }
			set { this._tbMovSessoesValores.Assign(value); }
		}

		private EntitySet<tbMovSessoesValores> _tbMovSessoesValores1;

		/// <summary>
		/// Matched on mov_idResponsavel; children reach this login through their tbCadastroLogins1
		/// property.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovSessoesValores1", Storage="_tbMovSessoesValores1", ThisKey="cad_idLogin", OtherKey="mov_idResponsavel")]
		public EntitySet<tbMovSessoesValores> tbMovSessoesValores1
		{
			get { return this._tbMovSessoesValores1; }
			set { this._tbMovSessoesValores1.Assign(value); }
		}

		private EntitySet<tbMovSessoesValores> _tbMovSessoesValores2;

		/// <summary>
		/// The third tbMovSessoesValores set, matched on sys_idInsert with back-reference
		/// tbCadastroLogins2. A row whose operator, responsible and inserter ids are equal appears
		/// in all three sets.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovSessoesValores2", Storage="_tbMovSessoesValores2", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbMovSessoesValores> tbMovSessoesValores2
		{
			get { return this._tbMovSessoesValores2; }
			set { this._tbMovSessoesValores2.Assign(value); }
		}

		private EntitySet<tbMovFaturaPags> _tbMovFaturaPags;

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovFaturaPags", Storage="_tbMovFaturaPags", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbMovFaturaPags> tbMovFaturaPags
		{
			get { return this._tbMovFaturaPags; }
			set { this._tbMovFaturaPags.Assign(value); }
		}

		private EntitySet<tbMovFaturaParcs> _tbMovFaturaParcs;

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovFaturaParcs", Storage="_tbMovFaturaParcs", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbMovFaturaParcs> tbMovFaturaParcs
		{
			get { return this._tbMovFaturaParcs; }
			set { this._tbMovFaturaParcs.Assign(value); }
		}

		private EntitySet<tbMovProdImpostosIbsCbsIs> _tbMovProdImpostosIbsCbsIs;

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovProdImpostosIbsCbsIs", Storage="_tbMovProdImpostosIbsCbsIs", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbMovProdImpostosIbsCbsIs> tbMovProdImpostosIbsCbsIs
		{
			get { return this._tbMovProdImpostosIbsCbsIs; }
			set { this._tbMovProdImpostosIbsCbsIs.Assign(value); }
		}

		private EntitySet<tbCadastroCartoes> _tbCadastroCartoes;

		/// <summary>
		/// Here cards are matched on sys_idInsert, while tbCadastroDados collects cards on
		/// cad_idCadastro. A card can belong to both objects at once.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbCadastroCartoes", Storage="_tbCadastroCartoes", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbCadastroCartoes> tbCadastroCartoes
		{
			get { return this._tbCadastroCartoes; }
			set { this._tbCadastroCartoes.Assign(value); }
		}

		private EntitySet<tbPagOpcoes> _tbPagOpcoes;

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbPagOpcoes", Storage="_tbPagOpcoes", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbPagOpcoes> tbPagOpcoes
		{
			get { return this._tbPagOpcoes; }
			set { this._tbPagOpcoes.Assign(value); }
		}

		private EntitySet<tbPostoBicos> _tbPostoBicos;

		/// <summary>
		/// Pairs with the next set: this one matches sys_idInsert and the next matches
		/// sys_idUpdate. Changing a nozzle's sys_idUpdate moves it only between the suffixed sets.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbPostoBicos", Storage="_tbPostoBicos", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbPostoBicos> tbPostoBicos
		{
			get { return this._tbPostoBicos; }
			set { this._tbPostoBicos.Assign(value); }
		}

		private EntitySet<tbPostoBicos> _tbPostoBicos1;

		/// <summary>
		/// Matched on sys_idUpdate through the child's tbCadastroLogins1.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbPostoBicos1", Storage="_tbPostoBicos1", ThisKey="cad_idLogin", OtherKey="sys_idUpdate")]
		public EntitySet<tbPostoBicos> tbPostoBicos1
		{
			get { return this._tbPostoBicos1; }
			set { this._tbPostoBicos1.Assign(value); }
		}

		private EntitySet<tbMovFaturaTrocos> _tbMovFaturaTrocos;

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovFaturaTrocos", Storage="_tbMovFaturaTrocos", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbMovFaturaTrocos> tbMovFaturaTrocos
		{
			get { return this._tbMovFaturaTrocos; }
			set { this._tbMovFaturaTrocos.Assign(value); }
		}

		private EntitySet<tbProdutoDados> _tbProdutoDados;

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbProdutoDados", Storage="_tbProdutoDados", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbProdutoDados> tbProdutoDados
		{
			get { return this._tbProdutoDados; }
			set { this._tbProdutoDados.Assign(value); }
		}

		private EntitySet<tbProdutoPagamentos> _tbProdutoPagamentos;

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbProdutoPagamentos", Storage="_tbProdutoPagamentos", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbProdutoPagamentos> tbProdutoPagamentos
		{
			get { return this._tbProdutoPagamentos; }
			set { this._tbProdutoPagamentos.Assign(value); }
		}

		private EntitySet<tbEtiquetaDados> _tbEtiquetaDados;

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbEtiquetaDados", Storage="_tbEtiquetaDados", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbEtiquetaDados> tbEtiquetaDados
		{
			get { return this._tbEtiquetaDados; }
			set { this._tbEtiquetaDados.Assign(value); }
		}

		private EntitySet<tbFinPag> _tbFinPag;

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbFinPag", Storage="_tbFinPag", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbFinPag> tbFinPag
		{
			get { return this._tbFinPag; }
			set { this._tbFinPag.Assign(value); }
		}

		private EntitySet<tbModificadorDados> _tbModificadorDados;

		/// <summary>
		/// Same insert/update pairing as tbPostoBicos: this set matches sys_idInsert.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbModificadorDados", Storage="_tbModificadorDados", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbModificadorDados> tbModificadorDados
		{
			get { return this._tbModificadorDados; }
			set { this._tbModificadorDados.Assign(value); }
		}

		private EntitySet<tbModificadorDados> _tbModificadorDados1;

		/// <summary>
		/// Update side of the pair, matched on sys_idUpdate.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbModificadorDados1", Storage="_tbModificadorDados1", ThisKey="cad_idLogin", OtherKey="sys_idUpdate")]
		public EntitySet<tbModificadorDados> tbModificadorDados1
		{
			get { return this._tbModificadorDados1; }
			set { this._tbModificadorDados1.Assign(value); }
		}

		private EntitySet<tbMovDest> _tbMovDest;

		/// <summary>
		/// Matched on sys_idInsert, while tbCadastroDados collects tbMovDest rows by
		/// dest_idCadastro.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovDest", Storage="_tbMovDest", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbMovDest> tbMovDest
		{
			get { return this._tbMovDest; }
			set { this._tbMovDest.Assign(value); }
		}

		private EntitySet<tbModificadorProdutos> _tbModificadorProdutos;

		/// <summary>
		/// Insert side of a pair; the next set uses sys_idUpdate.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbModificadorProdutos", Storage="_tbModificadorProdutos", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbModificadorProdutos> tbModificadorProdutos
		{
			get { return this._tbModificadorProdutos; }
			set { this._tbModificadorProdutos.Assign(value); }
		}

		private EntitySet<tbModificadorProdutos> _tbModificadorProdutos1;

		/// <summary>
		/// Update side, through tbCadastroLogins1 on the child.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbModificadorProdutos1", Storage="_tbModificadorProdutos1", ThisKey="cad_idLogin", OtherKey="sys_idUpdate")]
		public EntitySet<tbModificadorProdutos> tbModificadorProdutos1
		{
			get { return this._tbModificadorProdutos1; }
			set { this._tbModificadorProdutos1.Assign(value); }
		}

		private EntitySet<tbMovProd> _tbMovProd;

		/// <summary>
		/// The suffix numbering does not follow column meaning. The unsuffixed tbMovProd set
		/// matches prod_idCancelamento, while the insert column belongs to tbMovProd3.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovProd", Storage="_tbMovProd", ThisKey="cad_idLogin", OtherKey="prod_idCancelamento")]
		public EntitySet<tbMovProd> tbMovProd
		{
			get { return this._tbMovProd; }
			set { this._tbMovProd.Assign(value); }
		}

		private EntitySet<tbMovProd> _tbMovProd1;

		/// <summary>
		/// Matched on prod_idOperador through the child's tbCadastroLogins1.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovProd1", Storage="_tbMovProd1", ThisKey="cad_idLogin", OtherKey="prod_idOperador")]
		public EntitySet<tbMovProd> tbMovProd1
		{
			get { return this._tbMovProd1; }
			set { this._tbMovProd1.Assign(value); }
		}

		private EntitySet<tbMovProd> _tbMovProd2;

		/// <summary>
		/// Matched on prod_idVendedor through tbCadastroLogins2.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovProd2", Storage="_tbMovProd2", ThisKey="cad_idLogin", OtherKey="prod_idVendedor")]
		public EntitySet<tbMovProd> tbMovProd2
		{
			get { return this._tbMovProd2; }
			set { this._tbMovProd2.Assign(value); }
		}

		private EntitySet<tbMovProd> _tbMovProd3;

		/// <summary>
		/// Matched on sys_idInsert through tbCadastroLogins3.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovProd3", Storage="_tbMovProd3", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbMovProd> tbMovProd3
		{
			get { return this._tbMovProd3; }
			set { this._tbMovProd3.Assign(value); }
		}

		private EntitySet<tbProdutoSubItens> _tbProdutoSubItens;

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbProdutoSubItens", Storage="_tbProdutoSubItens", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbProdutoSubItens> tbProdutoSubItens
		{
			get { return this._tbProdutoSubItens; }
			set { this._tbProdutoSubItens.Assign(value); }
		}

		private EntitySet<tbProdutoSubItens> _tbProdutoSubItens1;

		/// <summary>
		/// Update side of the tbProdutoSubItens pair, matched on sys_idUpdate.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbProdutoSubItens1", Storage="_tbProdutoSubItens1", ThisKey="cad_idLogin", OtherKey="sys_idUpdate")]
		public EntitySet<tbProdutoSubItens> tbProdutoSubItens1
		{
			get { return this._tbProdutoSubItens1; }
			set { this._tbProdutoSubItens1.Assign(value); }
		}

		private EntitySet<tbMovProdEstoques> _tbMovProdEstoques;

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovProdEstoques", Storage="_tbMovProdEstoques", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbMovProdEstoques> tbMovProdEstoques
		{
			get { return this._tbMovProdEstoques; }
			set { this._tbMovProdEstoques.Assign(value); }
		}

		private EntitySet<tbMovProdImpostos> _tbMovProdImpostos;

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovProdImpostos", Storage="_tbMovProdImpostos", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbMovProdImpostos> tbMovProdImpostos
		{
			get { return this._tbMovProdImpostos; }
			set { this._tbMovProdImpostos.Assign(value); }
		}

		private EntitySet<tbProdutoTabPrecos> _tbProdutoTabPrecos;

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbProdutoTabPrecos", Storage="_tbProdutoTabPrecos", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbProdutoTabPrecos> tbProdutoTabPrecos
		{
			get { return this._tbProdutoTabPrecos; }
			set { this._tbProdutoTabPrecos.Assign(value); }
		}

		private EntitySet<tbMovDados> _tbMovDados;

		/// <summary>
		/// The unsuffixed tbMovDados set matches mov_idOperador, and tbMovDados1 matches
		/// sys_idInsert. tbCadastroDados instead collects tbMovDados by mov_idTransp.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovDados", Storage="_tbMovDados", ThisKey="cad_idLogin", OtherKey="mov_idOperador")]
		public EntitySet<tbMovDados> tbMovDados
		{
			get { return this._tbMovDados; }
			set { this._tbMovDados.Assign(value); }
		}

		private EntitySet<tbMovDados> _tbMovDados1;

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovDados1", Storage="_tbMovDados1", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbMovDados> tbMovDados1
		{
			get { return this._tbMovDados1; }
			set { this._tbMovDados1.Assign(value); }
		}

		private EntitySet<tbProdutoNcms> _tbProdutoNcms;

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbProdutoNcms", Storage="_tbProdutoNcms", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbProdutoNcms> tbProdutoNcms
		{
			get { return this._tbProdutoNcms; }
			set { this._tbProdutoNcms.Assign(value); }
		}

		private EntitySet<tbPagPlanos> _tbPagPlanos;

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbPagPlanos", Storage="_tbPagPlanos", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbPagPlanos> tbPagPlanos
		{
			get { return this._tbPagPlanos; }
			set { this._tbPagPlanos.Assign(value); }
		}

		private EntitySet<tbMovProdComb> _tbMovProdComb;

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovProdComb", Storage="_tbMovProdComb", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbMovProdComb> tbMovProdComb
		{
			get { return this._tbMovProdComb; }
			set { this._tbMovProdComb.Assign(value); }
		}

		private EntitySet<tbCadastroPagamentos> _tbCadastroPagamentos;

		/// <summary>
		/// Here tbCadastroPagamentos is a collection matched on sys_idInsert. In tbCadastroDados,
		/// the same name is a single parent reference matched on cad_idPagamento.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbCadastroPagamentos", Storage="_tbCadastroPagamentos", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbCadastroPagamentos> tbCadastroPagamentos
		{
			get { return this._tbCadastroPagamentos; }
			set { this._tbCadastroPagamentos.Assign(value); }
		}

		private EntitySet<tbCaixaDados> _tbCaixaDados;

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbCaixaDados", Storage="_tbCaixaDados", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbCaixaDados> tbCaixaDados
		{
			get { return this._tbCaixaDados; }
			set { this._tbCaixaDados.Assign(value); }
		}

		private EntitySet<tbProdutoCodigos> _tbProdutoCodigos;

		/// <summary>
		/// The last of the sys_idInsert sets; none of the 40 sets loads anything until it is read.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbProdutoCodigos", Storage="_tbProdutoCodigos", ThisKey="cad_idLogin", OtherKey="sys_idInsert")]
		public EntitySet<tbProdutoCodigos> tbProdutoCodigos
		{
			get { return this._tbProdutoCodigos; }
			set { this._tbProdutoCodigos.Assign(value); }
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Skipped when nobody has subscribed; a subclass may override it.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Each call builds new args with the given name and fires them after the field has been
		/// written.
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
