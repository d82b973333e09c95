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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbProdutoDados")]
	public class tbProdutoDados : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _pro_idProduto;
		
		private int _pro_idImposto;
		
		private int _pro_idPagamento;
		
		private int _pro_idNcm;
		
		private System.Nullable<int> _pro_idSubCategoria;
		
		private int _pro_tpItem;
		
		private int _pro_origem;
		
		private string _pro_descProduto;
		
		private string _pro_descCategoria;
		
		private string _pro_descSubCategoria;
		
		private string _pro_descMarca;
		
		private string _pro_descMedida;
		
		private string _pro_descLocal;
		
		private string _pro_urlImpressora;

		private decimal _pro_vCompra;

		private System.Nullable<decimal> _pro_vMinimo;
		
		private System.Nullable<int> _pro_tpBalanca;
		
		private System.Nullable<int> _pro_dVal;
		
		private string _pro_infAdic;

		private string _pro_cProdANP;

		private string _pro_descANP;

		private System.Nullable<decimal> _pro_combPBio;

		private System.Nullable<int> _pro_combIndImport;

		private string _pro_combCUFOrig;

		private System.Nullable<decimal> _pro_combPOrig;

		private System.Nullable<decimal> _pro_combAdRem;

		private System.Nullable<decimal> _pro_pGLP;

		private System.Nullable<decimal> _pro_pGNn;

		private System.Nullable<decimal> _pro_pGNi;

		private string _pro_CODIF;

		private int _pro_indStatus;

		private int _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		private EntitySet<tbModificadorProdutos> _tbModificadorProdutos;
		
		private EntitySet<tbMovProd> _tbMovProd;
		
		private EntitySet<tbMovProdEstoques> _tbMovProdEstoques;
		
		private EntitySet<tbPostoBicos> _tbPostoBicos;
		
		private EntitySet<tbProdutoCodigos> _tbProdutoCodigos;
		
		private EntitySet<tbProdutoImagens> _tbProdutoImagens;
		
		private EntitySet<tbProdutoKits> _tbProdutoKits;
		
		private EntitySet<tbProdutoKits> _tbProdutoKits1;
		
		private EntitySet<tbProdutoPrecos> _tbProdutoPrecos;
		
		private EntitySet<tbProdutoSubItens> _tbProdutoSubItens;
		
		private EntitySet<tbProdutoSubItens> _tbProdutoSubItens1;
		
		private EntitySet<tbPromocaoItens> _tbPromocaoItens;
		
		private EntityRef<tbCadastroLogins> _tbCadastroLogins;
		
		private EntityRef<tbProdutoNcms> _tbProdutoNcms;
		
		private EntityRef<tbProdutoPagamentos> _tbProdutoPagamentos;
		
		public tbProdutoDados()
		{
			this._tbModificadorProdutos = new EntitySet<tbModificadorProdutos>(new Action<tbModificadorProdutos>(this.attach_tbModificadorProdutos), new Action<tbModificadorProdutos>(this.detach_tbModificadorProdutos));
			this._tbMovProd = new EntitySet<tbMovProd>(new Action<tbMovProd>(this.attach_tbMovProd), new Action<tbMovProd>(this.detach_tbMovProd));
			this._tbMovProdEstoques = new EntitySet<tbMovProdEstoques>(new Action<tbMovProdEstoques>(this.attach_tbMovProdEstoques), new Action<tbMovProdEstoques>(this.detach_tbMovProdEstoques));
			this._tbPostoBicos = new EntitySet<tbPostoBicos>(new Action<tbPostoBicos>(this.attach_tbPostoBicos), new Action<tbPostoBicos>(this.detach_tbPostoBicos));
			this._tbProdutoCodigos = new EntitySet<tbProdutoCodigos>(new Action<tbProdutoCodigos>(this.attach_tbProdutoCodigos), new Action<tbProdutoCodigos>(this.detach_tbProdutoCodigos));
			this._tbProdutoImagens = new EntitySet<tbProdutoImagens>(new Action<tbProdutoImagens>(this.attach_tbProdutoImagens), new Action<tbProdutoImagens>(this.detach_tbProdutoImagens));
			this._tbProdutoKits = new EntitySet<tbProdutoKits>(new Action<tbProdutoKits>(this.attach_tbProdutoKits), new Action<tbProdutoKits>(this.detach_tbProdutoKits));
			this._tbProdutoKits1 = new EntitySet<tbProdutoKits>(new Action<tbProdutoKits>(this.attach_tbProdutoKits1), new Action<tbProdutoKits>(this.detach_tbProdutoKits1));
			this._tbProdutoPrecos = new EntitySet<tbProdutoPrecos>(new Action<tbProdutoPrecos>(this.attach_tbProdutoPrecos), new Action<tbProdutoPrecos>(this.detach_tbProdutoPrecos));
			this._tbProdutoSubItens = new EntitySet<tbProdutoSubItens>(new Action<tbProdutoSubItens>(this.attach_tbProdutoSubItens), new Action<tbProdutoSubItens>(this.detach_tbProdutoSubItens));
			this._tbProdutoSubItens1 = new EntitySet<tbProdutoSubItens>(new Action<tbProdutoSubItens>(this.attach_tbProdutoSubItens1), new Action<tbProdutoSubItens>(this.detach_tbProdutoSubItens1));
			this._tbPromocaoItens = new EntitySet<tbPromocaoItens>(new Action<tbPromocaoItens>(this.attach_tbPromocaoItens), new Action<tbPromocaoItens>(this.detach_tbPromocaoItens));
			this._tbCadastroLogins = default(EntityRef<tbCadastroLogins>);
			this._tbProdutoNcms = default(EntityRef<tbProdutoNcms>);
			this._tbProdutoPagamentos = default(EntityRef<tbProdutoPagamentos>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idProduto", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int pro_idProduto
		{
			get
			{
				return this._pro_idProduto;
			}
			set
			{
				if ((this._pro_idProduto != value))
				{
					this.SendPropertyChanging();
					this._pro_idProduto = value;
					this.SendPropertyChanged("pro_idProduto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idImposto", DbType="Int NOT NULL")]
		public int pro_idImposto
		{
			get
			{
				return this._pro_idImposto;
			}
			set
			{
				if ((this._pro_idImposto != value))
				{
					this.SendPropertyChanging();
					this._pro_idImposto = value;
					this.SendPropertyChanged("pro_idImposto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idPagamento", DbType="Int NOT NULL")]
		public int pro_idPagamento
		{
			get
			{
				return this._pro_idPagamento;
			}
			set
			{
				if ((this._pro_idPagamento != value))
				{
					if (this._tbProdutoPagamentos.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._pro_idPagamento = value;
					this.SendPropertyChanged("pro_idPagamento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idNcm", DbType="Int NOT NULL")]
		public int pro_idNcm
		{
			get
			{
				return this._pro_idNcm;
			}
			set
			{
				if ((this._pro_idNcm != value))
				{
					if (this._tbProdutoNcms.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._pro_idNcm = value;
					this.SendPropertyChanged("pro_idNcm");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idSubCategoria", DbType="Int")]
		public System.Nullable<int> pro_idSubCategoria
		{
			get
			{
				return this._pro_idSubCategoria;
			}
			set
			{
				if ((this._pro_idSubCategoria != value))
				{
					this.SendPropertyChanging();
					this._pro_idSubCategoria = value;
					this.SendPropertyChanged("pro_idSubCategoria");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_tpItem", DbType="Int NOT NULL")]
		public int pro_tpItem
		{
			get
			{
				return this._pro_tpItem;
			}
			set
			{
				if ((this._pro_tpItem != value))
				{
					this.SendPropertyChanging();
					this._pro_tpItem = value;
					this.SendPropertyChanged("pro_tpItem");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_origem", DbType="Int NOT NULL")]
		public int pro_origem
		{
			get
			{
				return this._pro_origem;
			}
			set
			{
				if ((this._pro_origem != value))
				{
					this.SendPropertyChanging();
					this._pro_origem = value;
					this.SendPropertyChanged("pro_origem");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descProduto", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string pro_descProduto
		{
			get
			{
				return this._pro_descProduto;
			}
			set
			{
				if ((this._pro_descProduto != value))
				{
					this.SendPropertyChanging();
					this._pro_descProduto = value;
					this.SendPropertyChanged("pro_descProduto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descCategoria", DbType="NVarChar(60)")]
		public string pro_descCategoria
		{
			get
			{
				return this._pro_descCategoria;
			}
			set
			{
				if ((this._pro_descCategoria != value))
				{
					this.SendPropertyChanging();
					this._pro_descCategoria = value;
					this.SendPropertyChanged("pro_descCategoria");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descSubCategoria", DbType="NVarChar(60)")]
		public string pro_descSubCategoria
		{
			get
			{
				return this._pro_descSubCategoria;
			}
			set
			{
				if ((this._pro_descSubCategoria != value))
				{
					this.SendPropertyChanging();
					this._pro_descSubCategoria = value;
					this.SendPropertyChanged("pro_descSubCategoria");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descMarca", DbType="NVarChar(60)")]
		public string pro_descMarca
		{
			get
			{
				return this._pro_descMarca;
			}
			set
			{
				if ((this._pro_descMarca != value))
				{
					this.SendPropertyChanging();
					this._pro_descMarca = value;
					this.SendPropertyChanged("pro_descMarca");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descMedida", DbType="NVarChar(6) NOT NULL", CanBeNull=false)]
		public string pro_descMedida
		{
			get
			{
				return this._pro_descMedida;
			}
			set
			{
				if ((this._pro_descMedida != value))
				{
					this.SendPropertyChanging();
					this._pro_descMedida = value;
					this.SendPropertyChanged("pro_descMedida");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descLocal", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		public string pro_descLocal
		{
			get
			{
				return this._pro_descLocal;
			}
			set
			{
				if ((this._pro_descLocal != value))
				{
					this.SendPropertyChanging();
					this._pro_descLocal = value;
					this.SendPropertyChanged("pro_descLocal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_urlImpressora", DbType="NVarChar(2000)")]
		public string pro_urlImpressora
		{
			get
			{
				return this._pro_urlImpressora;
			}
			set
			{
				if ((this._pro_urlImpressora != value))
				{
					this.SendPropertyChanging();
					this._pro_urlImpressora = value;
					this.SendPropertyChanged("pro_urlImpressora");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_vCompra", DbType="Decimal(21,10) NOT NULL")]
		public decimal pro_vCompra
		{
			get
			{
				return this._pro_vCompra;
			}
			set
			{
				if ((this._pro_vCompra != value))
				{
					this.SendPropertyChanging();
					this._pro_vCompra = value;
					this.SendPropertyChanged("pro_vCompra");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_vMinimo", DbType="Decimal(21,10)")]
		public System.Nullable<decimal> pro_vMinimo
		{
			get
			{
				return this._pro_vMinimo;
			}
			set
			{
				if ((this._pro_vMinimo != value))
				{
					this.SendPropertyChanging();
					this._pro_vMinimo = value;
					this.SendPropertyChanged("pro_vMinimo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_tpBalanca", DbType="Int")]
		public System.Nullable<int> pro_tpBalanca
		{
			get
			{
				return this._pro_tpBalanca;
			}
			set
			{
				if ((this._pro_tpBalanca != value))
				{
					this.SendPropertyChanging();
					this._pro_tpBalanca = value;
					this.SendPropertyChanged("pro_tpBalanca");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_dVal", DbType="Int")]
		public System.Nullable<int> pro_dVal
		{
			get
			{
				return this._pro_dVal;
			}
			set
			{
				if ((this._pro_dVal != value))
				{
					this.SendPropertyChanging();
					this._pro_dVal = value;
					this.SendPropertyChanged("pro_dVal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_infAdic", DbType="NVarChar(1000)")]
		public string pro_infAdic
		{
			get
			{
				return this._pro_infAdic;
			}
			set
			{
				if ((this._pro_infAdic != value))
				{
					this.SendPropertyChanging();
					this._pro_infAdic = value;
					this.SendPropertyChanged("pro_infAdic");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_cProdANP", DbType="NVarChar(9)")]
		public string pro_cProdANP
		{
			get
			{
				return this._pro_cProdANP;
			}
			set
			{
				if ((this._pro_cProdANP != value))
				{
					this.SendPropertyChanging();
					this._pro_cProdANP = value;
					this.SendPropertyChanged("pro_cProdANP");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descANP", DbType="NVarChar(95)")]
		public string pro_descANP
		{
			get
			{
				return this._pro_descANP;
			}
			set
			{
				if ((this._pro_descANP != value))
				{
					this.SendPropertyChanging();
					this._pro_descANP = value;
					this.SendPropertyChanged("pro_descANP");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_combPBio", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_combPBio
		{
			get
			{
				return this._pro_combPBio;
			}
			set
			{
				if ((this._pro_combPBio != value))
				{
					this.SendPropertyChanging();
					this._pro_combPBio = value;
					this.SendPropertyChanged("pro_combPBio");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_combIndImport", DbType="Int")]
		public System.Nullable<int> pro_combIndImport
		{
			get
			{
				return this._pro_combIndImport;
			}
			set
			{
				if ((this._pro_combIndImport != value))
				{
					this.SendPropertyChanging();
					this._pro_combIndImport = value;
					this.SendPropertyChanged("pro_combIndImport");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_combCUFOrig", DbType="NVarChar(2)")]
		public string pro_combCUFOrig
		{
			get
			{
				return this._pro_combCUFOrig;
			}
			set
			{
				if ((this._pro_combCUFOrig != value))
				{
					this.SendPropertyChanging();
					this._pro_combCUFOrig = value;
					this.SendPropertyChanged("pro_combCUFOrig");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_combPOrig", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_combPOrig
		{
			get
			{
				return this._pro_combPOrig;
			}
			set
			{
				if ((this._pro_combPOrig != value))
				{
					this.SendPropertyChanging();
					this._pro_combPOrig = value;
					this.SendPropertyChanged("pro_combPOrig");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_combAdRem", DbType="Decimal(15,4)")]
		public System.Nullable<decimal> pro_combAdRem
		{
			get
			{
				return this._pro_combAdRem;
			}
			set
			{
				if ((this._pro_combAdRem != value))
				{
					this.SendPropertyChanging();
					this._pro_combAdRem = value;
					this.SendPropertyChanged("pro_combAdRem");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_pGLP", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_pGLP
		{
			get
			{
				return this._pro_pGLP;
			}
			set
			{
				if ((this._pro_pGLP != value))
				{
					this.SendPropertyChanging();
					this._pro_pGLP = value;
					this.SendPropertyChanged("pro_pGLP");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_pGNn", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_pGNn
		{
			get
			{
				return this._pro_pGNn;
			}
			set
			{
				if ((this._pro_pGNn != value))
				{
					this.SendPropertyChanging();
					this._pro_pGNn = value;
					this.SendPropertyChanged("pro_pGNn");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_pGNi", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_pGNi
		{
			get
			{
				return this._pro_pGNi;
			}
			set
			{
				if ((this._pro_pGNi != value))
				{
					this.SendPropertyChanging();
					this._pro_pGNi = value;
					this.SendPropertyChanged("pro_pGNi");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_CODIF", DbType="NVarChar(21)")]
		public string pro_CODIF
		{
			get
			{
				return this._pro_CODIF;
			}
			set
			{
				if ((this._pro_CODIF != value))
				{
					this.SendPropertyChanging();
					this._pro_CODIF = value;
					this.SendPropertyChanged("pro_CODIF");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_indStatus", DbType="Int NOT NULL")]
		public int pro_indStatus
		{
			get
			{
				return this._pro_indStatus;
			}
			set
			{
				if ((this._pro_indStatus != value))
				{
					this.SendPropertyChanging();
					this._pro_indStatus = value;
					this.SendPropertyChanged("pro_indStatus");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoDados_tbModificadorProdutos", Storage="_tbModificadorProdutos", ThisKey="pro_idProduto", OtherKey="mod_idProduto")]
		public EntitySet<tbModificadorProdutos> tbModificadorProdutos
		{
			get
			{
				return this._tbModificadorProdutos;
			}
			set
			{
				this._tbModificadorProdutos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoDados_tbMovProd", Storage="_tbMovProd", ThisKey="pro_idProduto", OtherKey="prod_idProduto")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoDados_tbMovProdEstoques", Storage="_tbMovProdEstoques", ThisKey="pro_idProduto", OtherKey="prod_idProduto")]
		public EntitySet<tbMovProdEstoques> tbMovProdEstoques
		{
			get
			{
				return this._tbMovProdEstoques;
			}
			set
			{
				this._tbMovProdEstoques.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoDados_tbPostoBicos", Storage="_tbPostoBicos", ThisKey="pro_idProduto", OtherKey="pos_idProduto")]
		public EntitySet<tbPostoBicos> tbPostoBicos
		{
			get
			{
				return this._tbPostoBicos;
			}
			set
			{
				this._tbPostoBicos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoDados_tbProdutoCodigos", Storage="_tbProdutoCodigos", ThisKey="pro_idProduto", OtherKey="pro_idProduto")]
		public EntitySet<tbProdutoCodigos> tbProdutoCodigos
		{
			get
			{
				return this._tbProdutoCodigos;
			}
			set
			{
				this._tbProdutoCodigos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoDados_tbProdutoImagens", Storage="_tbProdutoImagens", ThisKey="pro_idProduto", OtherKey="pro_idProduto")]
		public EntitySet<tbProdutoImagens> tbProdutoImagens
		{
			get
			{
				return this._tbProdutoImagens;
			}
			set
			{
				this._tbProdutoImagens.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoDados_tbProdutoKits", Storage="_tbProdutoKits", ThisKey="pro_idProduto", OtherKey="pro_idProduto")]
		public EntitySet<tbProdutoKits> tbProdutoKits
		{
			get
			{
				return this._tbProdutoKits;
			}
			set
			{
				this._tbProdutoKits.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoDados_tbProdutoKits1", Storage="_tbProdutoKits1", ThisKey="pro_idProduto", OtherKey="pro_idProdutoKit")]
		public EntitySet<tbProdutoKits> tbProdutoKits1
		{
			get
			{
				return this._tbProdutoKits1;
			}
			set
			{
				this._tbProdutoKits1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoDados_tbProdutoPrecos", Storage="_tbProdutoPrecos", ThisKey="pro_idProduto", OtherKey="pro_idProduto")]
		public EntitySet<tbProdutoPrecos> tbProdutoPrecos
		{
			get
			{
				return this._tbProdutoPrecos;
			}
			set
			{
				this._tbProdutoPrecos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoDados_tbProdutoSubItens", Storage="_tbProdutoSubItens", ThisKey="pro_idProduto", OtherKey="pro_idItem")]
		public EntitySet<tbProdutoSubItens> tbProdutoSubItens
		{
			get
			{
				return this._tbProdutoSubItens;
			}
			set
			{
				this._tbProdutoSubItens.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoDados_tbProdutoSubItens1", Storage="_tbProdutoSubItens1", ThisKey="pro_idProduto", OtherKey="pro_idProduto")]
		public EntitySet<tbProdutoSubItens> tbProdutoSubItens1
		{
			get
			{
				return this._tbProdutoSubItens1;
			}
			set
			{
				this._tbProdutoSubItens1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoDados_tbPromocaoItens", Storage="_tbPromocaoItens", ThisKey="pro_idProduto", OtherKey="pro_idProduto")]
		public EntitySet<tbPromocaoItens> tbPromocaoItens
		{
			get
			{
				return this._tbPromocaoItens;
			}
			set
			{
				this._tbPromocaoItens.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbProdutoDados", Storage="_tbCadastroLogins", ThisKey="sys_idInsert", OtherKey="cad_idLogin", IsForeignKey=true)]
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
						previousValue.tbProdutoDados.Remove(this);
					}
					this._tbCadastroLogins.Entity = value;
					if ((value != null))
					{
						value.tbProdutoDados.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoNcms_tbProdutoDados", Storage="_tbProdutoNcms", ThisKey="pro_idNcm", OtherKey="pro_idNcm", IsForeignKey=true)]
		public tbProdutoNcms tbProdutoNcms
		{
			get
			{
				return this._tbProdutoNcms.Entity;
			}
			set
			{
				tbProdutoNcms previousValue = this._tbProdutoNcms.Entity;
				if (((previousValue != value) 
							|| (this._tbProdutoNcms.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbProdutoNcms.Entity = null;
						previousValue.tbProdutoDados.Remove(this);
					}
					this._tbProdutoNcms.Entity = value;
					if ((value != null))
					{
						value.tbProdutoDados.Add(this);
						this._pro_idNcm = value.pro_idNcm;
					}
					else
					{
						this._pro_idNcm = default(int);
					}
					this.SendPropertyChanged("tbProdutoNcms");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoPagamentos_tbProdutoDados", Storage="_tbProdutoPagamentos", ThisKey="pro_idPagamento", OtherKey="pro_idPagamento", IsForeignKey=true)]
		public tbProdutoPagamentos tbProdutoPagamentos
		{
			get
			{
				return this._tbProdutoPagamentos.Entity;
			}
			set
			{
				tbProdutoPagamentos previousValue = this._tbProdutoPagamentos.Entity;
				if (((previousValue != value) 
							|| (this._tbProdutoPagamentos.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbProdutoPagamentos.Entity = null;
						previousValue.tbProdutoDados.Remove(this);
					}
					this._tbProdutoPagamentos.Entity = value;
					if ((value != null))
					{
						value.tbProdutoDados.Add(this);
						this._pro_idPagamento = value.pro_idPagamento;
					}
					else
					{
						this._pro_idPagamento = default(int);
					}
					this.SendPropertyChanged("tbProdutoPagamentos");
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
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_tbModificadorProdutos(tbModificadorProdutos entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoDados = this;
		}
		
		private void detach_tbModificadorProdutos(tbModificadorProdutos entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoDados = null;
		}
		
		private void attach_tbMovProd(tbMovProd entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoDados = this;
		}
		
		private void detach_tbMovProd(tbMovProd entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoDados = null;
		}
		
		private void attach_tbMovProdEstoques(tbMovProdEstoques entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoDados = this;
		}
		
		private void detach_tbMovProdEstoques(tbMovProdEstoques entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoDados = null;
		}
		
		private void attach_tbPostoBicos(tbPostoBicos entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoDados = this;
		}
		
		private void detach_tbPostoBicos(tbPostoBicos entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoDados = null;
		}
		
		private void attach_tbProdutoCodigos(tbProdutoCodigos entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoDados = this;
		}
		
		private void detach_tbProdutoCodigos(tbProdutoCodigos entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoDados = null;
		}
		
		private void attach_tbProdutoImagens(tbProdutoImagens entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoDados = this;
		}
		
		private void detach_tbProdutoImagens(tbProdutoImagens entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoDados = null;
		}
		
		private void attach_tbProdutoKits(tbProdutoKits entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoDados = this;
		}
		
		private void detach_tbProdutoKits(tbProdutoKits entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoDados = null;
		}
		
		private void attach_tbProdutoKits1(tbProdutoKits entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoDados1 = this;
		}
		
		private void detach_tbProdutoKits1(tbProdutoKits entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoDados1 = null;
		}
		
		private void attach_tbProdutoPrecos(tbProdutoPrecos entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoDados = this;
		}
		
		private void detach_tbProdutoPrecos(tbProdutoPrecos entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoDados = null;
		}
		
		private void attach_tbProdutoSubItens(tbProdutoSubItens entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoDados = this;
		}
		
		private void detach_tbProdutoSubItens(tbProdutoSubItens entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoDados = null;
		}
		
		private void attach_tbProdutoSubItens1(tbProdutoSubItens entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoDados1 = this;
		}
		
		private void detach_tbProdutoSubItens1(tbProdutoSubItens entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoDados1 = null;
		}
		
		private void attach_tbPromocaoItens(tbPromocaoItens entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoDados = this;
		}
		
		private void detach_tbPromocaoItens(tbPromocaoItens entity)
		{
			this.SendPropertyChanging();
			entity.tbProdutoDados = null;
		}
	}
}
#pragma warning restore 1591
