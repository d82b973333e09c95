namespace JalviVan.Fit.Classe.linq {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.relFatos")]
	public partial class relFatos : INotifyPropertyChanging, INotifyPropertyChanged {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _rel_idProd;
		
		private System.Nullable<System.Guid> _rel_idProdPai;
		
		private System.Nullable<int> _rel_tpProduto;
		
		private System.Nullable<System.Guid> _rel_idMov;
		
		private System.Nullable<System.Guid> _rel_idSessao;
		
		private System.Nullable<int> _rel_idCaixa;
		
		private System.Nullable<int> _rel_idLoja;
		
		private System.Nullable<int> _rel_idCadastro;
		
		private System.Nullable<int> _rel_idVendedor;
		
		private System.Nullable<int> _rel_idProduto;
		
		private System.Nullable<int> _rel_CFOP;
		
		private string _rel_doc;
		
		private System.Nullable<int> _rel_tpMov;
		
		private System.Nullable<int> _rel_tpAmb;
		
		private System.Nullable<int> _rel_tpOp;
		
		private System.Nullable<int> _rel_tpNF;
		
		private System.Nullable<int> _rel_nNF;
		
		private System.Nullable<int> _rel_serie;
		
		private System.Nullable<System.DateTime> _rel_dhEmi;
		
		private System.Nullable<int> _rel_indEstTpMov;
		
		private System.Nullable<int> _rel_indFinTpMov;
		
		private System.Nullable<int> _rel_indFinProd;
		
		private System.Nullable<int> _rel_nItem;
		
		private string _rel_cProd;
		
		private string _rel_xProd;
		
		private decimal _rel_qCom;
		
		private string _rel_uCom;
		
		private decimal _rel_fator;
		
		private decimal _rel_qTransf;
		
		private decimal _rel_vCusto;
		
		private decimal _rel_vOrig;
		
		private decimal _rel_vProd;
		
		private decimal _rel_vDesc;
		
		private decimal _rel_vDescTotal;
		
		private decimal _rel_vPromocao;
		
		private decimal _rel_vOutros;
		
		private decimal _rel_vOutrosTotal;
		
		private decimal _rel_vFrete;
		
		private decimal _rel_vSeg;
		
		private decimal _rel_vIPI;
		
		private decimal _rel_vIcmsST;

		private decimal _rel_vIcmsDeson;

		private System.Nullable<int> _rel_indStatusProd;

		private System.Nullable<int> _rel_indStatusMov;
		
		private System.Nullable<System.DateTime> _sys_dUpdate;
		
		private System.Nullable<System.DateTime> _sum_dEmi;
		
		private System.Nullable<int> _sum_hEmi;
		
		private System.Nullable<int> _sum_mEmi;
		
		private System.Nullable<int> _sum_mesEmi;
		
		private System.Nullable<int> _sum_anoEmi;
		
		private System.Nullable<int> _sum_anoMesEmi;
		
		private System.Nullable<decimal> _sum_vCusto;
		
		private System.Nullable<decimal> _sum_qCom;
		
		private System.Nullable<int> _sum_indEst;
		
		private System.Nullable<decimal> _sum_vDesc;
		
		private System.Nullable<decimal> _sum_vOutros;
		
		private System.Nullable<decimal> _sum_vImpostos;
		
		private System.Nullable<decimal> _sum_vItem;
		
		private System.Nullable<decimal> _sum_vTotal;
		
		private System.Nullable<int> _sum_indStatus;
		
		private int _sum_indFin;

		#region Definições de métodos de extensibilidade
		partial void OnCreated();
		partial void OnrelidProdChanging(System.Guid value);
		partial void OnrelidProdChanged();
		partial void OnrelidProdPaiChanging(System.Nullable<System.Guid> value);
		partial void OnrelidProdPaiChanged();
		partial void Onrel_tpProdutoChanging(System.Nullable<int> value);
		partial void Onrel_tpProdutoChanged();
		partial void Onrel_idMovChanging(System.Nullable<System.Guid> value);
		partial void Onrel_idMovChanged();
		partial void Onrel_idSessaoChanging(System.Nullable<System.Guid> value);
		partial void Onrel_idSessaoChanged();
		partial void Onrel_idCaixaChanging(System.Nullable<int> value);
		partial void Onrel_idCaixaChanged();
		partial void Onrel_idLojaChanging(System.Nullable<int> value);
		partial void Onrel_idLojaChanged();
		partial void Onrel_idCadastroChanging(System.Nullable<int> value);
		partial void Onrel_idCadastroChanged();
		partial void Onrel_idVendedorChanging(System.Nullable<int> value);
		partial void Onrel_idVendedorChanged();
		partial void Onrel_idProdutoChanging(System.Nullable<int> value);
		partial void Onrel_idProdutoChanged();
		partial void Onrel_CFOPChanging(System.Nullable<int> value);
		partial void Onrel_CFOPChanged();
		partial void Onrel_docChanging(string value);
		partial void Onrel_docChanged();
		partial void Onrel_tpMovChanging(System.Nullable<int> value);
		partial void Onrel_tpMovChanged();
		partial void Onrel_tpAmbChanging(System.Nullable<int> value);
		partial void Onrel_tpAmbChanged();
		partial void Onrel_tpOpChanging(System.Nullable<int> value);
		partial void Onrel_tpOpChanged();
		partial void Onrel_tpNFChanging(System.Nullable<int> value);
		partial void Onrel_tpNFChanged();
		partial void Onrel_nNFChanging(System.Nullable<int> value);
		partial void Onrel_nNFChanged();
		partial void Onrel_serieChanging(System.Nullable<int> value);
		partial void Onrel_serieChanged();
		partial void Onrel_dhEmiChanging(System.Nullable<System.DateTime> value);
		partial void Onrel_dhEmiChanged();
		partial void Onrel_indEstTpMovChanging(System.Nullable<int> value);
		partial void Onrel_indEstTpMovChanged();
		partial void Onrel_indFinTpMovChanging(System.Nullable<int> value);
		partial void Onrel_indFinTpMovChanged();
		partial void Onrel_indFinProdChanging(System.Nullable<int> value);
		partial void Onrel_indFinProdChanged();
		partial void Onrel_nItemChanging(System.Nullable<int> value);
		partial void Onrel_nItemChanged();
		partial void Onrel_cProdChanging(string value);
		partial void Onrel_cProdChanged();
		partial void Onrel_xProdChanging(string value);
		partial void Onrel_xProdChanged();
		partial void Onrel_qComChanging(decimal value);
		partial void Onrel_qComChanged();
		partial void Onrel_uComChanging(string value);
		partial void Onrel_uComChanged();
		partial void Onrel_fatorChanging(decimal value);
		partial void Onrel_fatorChanged();
		partial void Onrel_qTransfChanging(decimal value);
		partial void Onrel_qTransfChanged();
		partial void Onrel_vCustoChanging(decimal value);
		partial void Onrel_vCustoChanged();
		partial void Onrel_vOrigChanging(decimal value);
		partial void Onrel_vOrigChanged();
		partial void Onrel_vProdChanging(decimal value);
		partial void Onrel_vProdChanged();
		partial void Onrel_vDescChanging(decimal value);
		partial void Onrel_vDescChanged();
		partial void Onrel_vDescTotalChanging(decimal value);
		partial void Onrel_vDescTotalChanged();
		partial void Onrel_vPromocaoChanging(decimal value);
		partial void Onrel_vPromocaoChanged();
		partial void Onrel_vOutrosChanging(decimal value);
		partial void Onrel_vOutrosChanged();
		partial void Onrel_vOutrosTotalChanging(decimal value);
		partial void Onrel_vOutrosTotalChanged();
		partial void Onrel_vFreteChanging(decimal value);
		partial void Onrel_vFreteChanged();
		partial void Onrel_vSegChanging(decimal value);
		partial void Onrel_vSegChanged();
		partial void Onrel_vIPIChanging(decimal value);
		partial void Onrel_vIPIChanged();
		partial void Onrel_vIcmsSTChanging(decimal value);
		partial void Onrel_vIcmsSTChanged();
		partial void Onrel_vIcmsDesonChanging(decimal value);
		partial void Onrel_vIcmsDesonChanged();
		partial void onrel_indStatusProdChanging(System.Nullable<int> value);
		partial void onrel_indStatusProdChanged();
		partial void onrel_indStatusMovChanging(System.Nullable<int> value);
		partial void onrel_indStatusMovChanged();
		partial void Onsys_dUpdateChanging(System.Nullable<System.DateTime> value);
		partial void Onsys_dUpdateChanged();
		partial void Onsum_dEmiChanging(System.Nullable<System.DateTime> value);
		partial void Onsum_dEmiChanged();
		partial void Onsum_hEmiChanging(System.Nullable<int> value);
		partial void Onsum_hEmiChanged();
		partial void Onsum_mEmiChanging(System.Nullable<int> value);
		partial void Onsum_mEmiChanged();
		partial void Onsum_mesEmiChanging(System.Nullable<int> value);
		partial void Onsum_mesEmiChanged();
		partial void Onsum_anoEmiChanging(System.Nullable<int> value);
		partial void Onsum_anoEmiChanged();
		partial void Onsum_anoMesEmiChanging(System.Nullable<int> value);
		partial void Onsum_anoMesEmiChanged();
		partial void Onsum_vCustoChanging(System.Nullable<decimal> value);
		partial void Onsum_vCustoChanged();
		partial void Onsum_qComChanging(System.Nullable<decimal> value);
		partial void Onsum_qComChanged();
		partial void Onsum_indEstChanging(System.Nullable<int> value);
		partial void Onsum_indEstChanged();
		partial void Onsum_vDescChanging(System.Nullable<decimal> value);
		partial void Onsum_vDescChanged();
		partial void Onsum_vOutrosChanging(System.Nullable<decimal> value);
		partial void Onsum_vOutrosChanged();
		partial void Onsum_vImpostosChanging(System.Nullable<decimal> value);
		partial void Onsum_vImpostosChanged();
		partial void Onsum_vItemChanging(System.Nullable<decimal> value);
		partial void Onsum_vItemChanged();
		partial void Onsum_vTotalChanging(System.Nullable<decimal> value);
		partial void Onsum_vTotalChanged();
		partial void Onsum_indStatusChanging(System.Nullable<int> value);
		partial void Onsum_indStatusChanged();
		partial void Onsum_indFinChanging(int value);
		partial void Onsum_indFinChanged();
		#endregion

        #region Construtores

        public relFatos()
		{
			OnCreated();
		}
		#endregion

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_idProd", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid rel_idProd
		{
			get
			{
				return this._rel_idProd;
			}
			set
			{
				if ((this._rel_idProd != value))
				{
					this.OnrelidProdChanging(value);
					this.SendPropertyChanging();
					this._rel_idProd = value;
					this.SendPropertyChanged("rel_idProd");
					this.OnrelidProdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_idProdPai", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> rel_idProdPai
		{
			get
			{
				return this._rel_idProdPai;
			}
			set
			{
				if ((this._rel_idProdPai != value))
				{
					this.OnrelidProdPaiChanging(value);
					this.SendPropertyChanging();
					this._rel_idProdPai = value;
					this.SendPropertyChanged("rel_idProdPai");
					this.OnrelidProdPaiChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_tpProduto", DbType="Int")]
		public System.Nullable<int> rel_tpProduto
		{
			get
			{
				return this._rel_tpProduto;
			}
			set
			{
				if ((this._rel_tpProduto != value))
				{
					this.Onrel_tpProdutoChanging(value);
					this.SendPropertyChanging();
					this._rel_tpProduto = value;
					this.SendPropertyChanged("rel_tpProduto");
					this.Onrel_tpProdutoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_idMov", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> rel_idMov
		{
			get
			{
				return this._rel_idMov;
			}
			set
			{
				if ((this._rel_idMov != value))
				{
					this.Onrel_idMovChanging(value);
					this.SendPropertyChanging();
					this._rel_idMov = value;
					this.SendPropertyChanged("rel_idMov");
					this.Onrel_idMovChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_idSessao", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> rel_idSessao
		{
			get
			{
				return this._rel_idSessao;
			}
			set
			{
				if ((this._rel_idSessao != value))
				{
					this.Onrel_idSessaoChanging(value);
					this.SendPropertyChanging();
					this._rel_idSessao = value;
					this.SendPropertyChanged("rel_idSessao");
					this.Onrel_idSessaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_idCaixa", DbType="Int")]
		public System.Nullable<int> rel_idCaixa
		{
			get
			{
				return this._rel_idCaixa;
			}
			set
			{
				if ((this._rel_idCaixa != value))
				{
					this.Onrel_idCaixaChanging(value);
					this.SendPropertyChanging();
					this._rel_idCaixa = value;
					this.SendPropertyChanged("rel_idCaixa");
					this.Onrel_idCaixaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_idLoja", DbType="Int")]
		public System.Nullable<int> rel_idLoja
		{
			get
			{
				return this._rel_idLoja;
			}
			set
			{
				if ((this._rel_idLoja != value))
				{
					this.Onrel_idLojaChanging(value);
					this.SendPropertyChanging();
					this._rel_idLoja = value;
					this.SendPropertyChanged("rel_idLoja");
					this.Onrel_idLojaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_idCadastro", DbType="Int")]
		public System.Nullable<int> rel_idCadastro
		{
			get
			{
				return this._rel_idCadastro;
			}
			set
			{
				if ((this._rel_idCadastro != value))
				{
					this.Onrel_idCadastroChanging(value);
					this.SendPropertyChanging();
					this._rel_idCadastro = value;
					this.SendPropertyChanged("rel_idCadastro");
					this.Onrel_idCadastroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_idVendedor", DbType="Int")]
		public System.Nullable<int> rel_idVendedor
		{
			get
			{
				return this._rel_idVendedor;
			}
			set
			{
				if ((this._rel_idVendedor != value))
				{
					this.Onrel_idVendedorChanging(value);
					this.SendPropertyChanging();
					this._rel_idVendedor = value;
					this.SendPropertyChanged("rel_idVendedor");
					this.Onrel_idVendedorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_idProduto", DbType="Int")]
		public System.Nullable<int> rel_idProduto
		{
			get
			{
				return this._rel_idProduto;
			}
			set
			{
				if ((this._rel_idProduto != value))
				{
					this.Onrel_idProdutoChanging(value);
					this.SendPropertyChanging();
					this._rel_idProduto = value;
					this.SendPropertyChanged("rel_idProduto");
					this.Onrel_idProdutoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_CFOP", DbType="Int")]
		public System.Nullable<int> rel_CFOP
		{
			get
			{
				return this._rel_CFOP;
			}
			set
			{
				if ((this._rel_CFOP != value))
				{
					this.Onrel_CFOPChanging(value);
					this.SendPropertyChanging();
					this._rel_CFOP = value;
					this.SendPropertyChanged("rel_CFOP");
					this.Onrel_CFOPChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_doc", DbType="VarChar(30)")]
		public string rel_doc
		{
			get
			{
				return this._rel_doc;
			}
			set
			{
				if ((this._rel_doc != value))
				{
					this.Onrel_docChanging(value);
					this.SendPropertyChanging();
					this._rel_doc = value;
					this.SendPropertyChanged("rel_doc");
					this.Onrel_docChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_tpMov", DbType="Int")]
		public System.Nullable<int> rel_tpMov
		{
			get
			{
				return this._rel_tpMov;
			}
			set
			{
				if ((this._rel_tpMov != value))
				{
					this.Onrel_tpMovChanging(value);
					this.SendPropertyChanging();
					this._rel_tpMov = value;
					this.SendPropertyChanged("rel_tpMov");
					this.Onrel_tpMovChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_tpAmb", DbType="Int")]
		public System.Nullable<int> rel_tpAmb
		{
			get
			{
				return this._rel_tpAmb;
			}
			set
			{
				if ((this._rel_tpAmb != value))
				{
					this.Onrel_tpAmbChanging(value);
					this.SendPropertyChanging();
					this._rel_tpAmb = value;
					this.SendPropertyChanged("rel_tpAmb");
					this.Onrel_tpAmbChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_tpOp", DbType="Int")]
		public System.Nullable<int> rel_tpOp
		{
			get
			{
				return this._rel_tpOp;
			}
			set
			{
				if ((this._rel_tpOp != value))
				{
					this.Onrel_tpOpChanging(value);
					this.SendPropertyChanging();
					this._rel_tpOp = value;
					this.SendPropertyChanged("rel_tpOp");
					this.Onrel_tpOpChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_tpNF", DbType="Int")]
		public System.Nullable<int> rel_tpNF
		{
			get
			{
				return this._rel_tpNF;
			}
			set
			{
				if ((this._rel_tpNF != value))
				{
					this.Onrel_tpNFChanging(value);
					this.SendPropertyChanging();
					this._rel_tpNF = value;
					this.SendPropertyChanged("rel_tpNF");
					this.Onrel_tpNFChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_nNF", DbType="Int")]
		public System.Nullable<int> rel_nNF
		{
			get
			{
				return this._rel_nNF;
			}
			set
			{
				if ((this._rel_nNF != value))
				{
					this.Onrel_nNFChanging(value);
					this.SendPropertyChanging();
					this._rel_nNF = value;
					this.SendPropertyChanged("rel_nNF");
					this.Onrel_nNFChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_serie", DbType="Int")]
		public System.Nullable<int> rel_serie
		{
			get
			{
				return this._rel_serie;
			}
			set
			{
				if ((this._rel_serie != value))
				{
					this.Onrel_serieChanging(value);
					this.SendPropertyChanging();
					this._rel_serie = value;
					this.SendPropertyChanged("rel_serie");
					this.Onrel_serieChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_dhEmi", DbType="DateTime")]
		public System.Nullable<System.DateTime> rel_dhEmi
		{
			get
			{
				return this._rel_dhEmi;
			}
			set
			{
				if ((this._rel_dhEmi != value))
				{
					this.Onrel_dhEmiChanging(value);
					this.SendPropertyChanging();
					this._rel_dhEmi = value;
					this.SendPropertyChanged("rel_dhEmi");
					this.Onrel_dhEmiChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_indEstTpMov", DbType="Int")]
		public System.Nullable<int> rel_indEstTpMov
		{
			get
			{
				return this._rel_indEstTpMov;
			}
			set
			{
				if ((this._rel_indEstTpMov != value))
				{
					this.Onrel_indEstTpMovChanging(value);
					this.SendPropertyChanging();
					this._rel_indEstTpMov = value;
					this.SendPropertyChanged("rel_indEstTpMov");
					this.Onrel_indEstTpMovChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_indFinTpMov", DbType="Int")]
		public System.Nullable<int> rel_indFinTpMov
		{
			get
			{
				return this._rel_indFinTpMov;
			}
			set
			{
				if ((this._rel_indFinTpMov != value))
				{
					this.Onrel_indFinTpMovChanging(value);
					this.SendPropertyChanging();
					this._rel_indFinTpMov = value;
					this.SendPropertyChanged("rel_indFinTpMov");
					this.Onrel_indFinTpMovChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_indFinProd", DbType="Int")]
		public System.Nullable<int> rel_indFinProd
		{
			get
			{
				return this._rel_indFinProd;
			}
			set
			{
				if ((this._rel_indFinProd != value))
				{
					this.Onrel_indFinProdChanging(value);
					this.SendPropertyChanging();
					this._rel_indFinProd = value;
					this.SendPropertyChanged("rel_indFinProd");
					this.Onrel_indFinProdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_nItem", DbType="Int")]
		public System.Nullable<int> rel_nItem
		{
			get
			{
				return this._rel_nItem;
			}
			set
			{
				if ((this._rel_nItem != value))
				{
					this.Onrel_nItemChanging(value);
					this.SendPropertyChanging();
					this._rel_nItem = value;
					this.SendPropertyChanged("rel_nItem");
					this.Onrel_nItemChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_cProd", DbType="VarChar(120)")]
		public string rel_cProd
		{
			get
			{
				return this._rel_cProd;
			}
			set
			{
				if ((this._rel_cProd != value))
				{
					this.Onrel_cProdChanging(value);
					this.SendPropertyChanging();
					this._rel_cProd = value;
					this.SendPropertyChanged("rel_cProd");
					this.Onrel_cProdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_xProd", DbType="NVarChar(120)")]
		public string rel_xProd
		{
			get
			{
				return this._rel_xProd;
			}
			set
			{
				if ((this._rel_xProd != value))
				{
					this.Onrel_xProdChanging(value);
					this.SendPropertyChanging();
					this._rel_xProd = value;
					this.SendPropertyChanged("rel_xProd");
					this.Onrel_xProdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_qCom", DbType="Decimal(16,4) NOT NULL")]
		public decimal rel_qCom
		{
			get
			{
				return this._rel_qCom;
			}
			set
			{
				if ((this._rel_qCom != value))
				{
					this.Onrel_qComChanging(value);
					this.SendPropertyChanging();
					this._rel_qCom = value;
					this.SendPropertyChanged("rel_qCom");
					this.Onrel_qComChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_uCom", DbType="NVarChar(6) NOT NULL", CanBeNull=false)]
		public string rel_uCom
		{
			get
			{
				return this._rel_uCom;
			}
			set
			{
				if ((this._rel_uCom != value))
				{
					this.Onrel_uComChanging(value);
					this.SendPropertyChanging();
					this._rel_uCom = value;
					this.SendPropertyChanged("rel_uCom");
					this.Onrel_uComChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_fator", DbType="Decimal(21,10) NOT NULL")]
		public decimal rel_fator
		{
			get
			{
				return this._rel_fator;
			}
			set
			{
				if ((this._rel_fator != value))
				{
					this.Onrel_fatorChanging(value);
					this.SendPropertyChanging();
					this._rel_fator = value;
					this.SendPropertyChanged("rel_fator");
					this.Onrel_fatorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_qTransf", DbType="Decimal(16,4) NOT NULL")]
		public decimal rel_qTransf
		{
			get
			{
				return this._rel_qTransf;
			}
			set
			{
				if ((this._rel_qTransf != value))
				{
					this.Onrel_qTransfChanging(value);
					this.SendPropertyChanging();
					this._rel_qTransf = value;
					this.SendPropertyChanged("rel_qTransf");
					this.Onrel_qTransfChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_vCusto", DbType="Decimal(21,10) NOT NULL")]
		public decimal rel_vCusto
		{
			get
			{
				return this._rel_vCusto;
			}
			set
			{
				if ((this._rel_vCusto != value))
				{
					this.Onrel_vCustoChanging(value);
					this.SendPropertyChanging();
					this._rel_vCusto = value;
					this.SendPropertyChanged("rel_vCusto");
					this.Onrel_vCustoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_vOrig", DbType="Decimal(21,10) NOT NULL")]
		public decimal rel_vOrig
		{
			get
			{
				return this._rel_vOrig;
			}
			set
			{
				if ((this._rel_vOrig != value))
				{
					this.Onrel_vOrigChanging(value);
					this.SendPropertyChanging();
					this._rel_vOrig = value;
					this.SendPropertyChanged("rel_vOrig");
					this.Onrel_vOrigChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_vProd", DbType="Decimal(15,2) NOT NULL")]
		public decimal rel_vProd
		{
			get
			{
				return this._rel_vProd;
			}
			set
			{
				if ((this._rel_vProd != value))
				{
					this.Onrel_vProdChanging(value);
					this.SendPropertyChanging();
					this._rel_vProd = value;
					this.SendPropertyChanged("rel_vProd");
					this.Onrel_vProdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_vDesc", DbType="Decimal(15,2) NOT NULL")]
		public decimal rel_vDesc
		{
			get
			{
				return this._rel_vDesc;
			}
			set
			{
				if ((this._rel_vDesc != value))
				{
					this.Onrel_vDescChanging(value);
					this.SendPropertyChanging();
					this._rel_vDesc = value;
					this.SendPropertyChanged("rel_vDesc");
					this.Onrel_vDescChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_vDescTotal", DbType="Decimal(15,2) NOT NULL")]
		public decimal rel_vDescTotal
		{
			get
			{
				return this._rel_vDescTotal;
			}
			set
			{
				if ((this._rel_vDescTotal != value))
				{
					this.Onrel_vDescTotalChanging(value);
					this.SendPropertyChanging();
					this._rel_vDescTotal = value;
					this.SendPropertyChanged("rel_vDescTotal");
					this.Onrel_vDescTotalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_vPromocao", DbType="Decimal(15,2) NOT NULL")]
		public decimal rel_vPromocao
		{
			get
			{
				return this._rel_vPromocao;
			}
			set
			{
				if ((this._rel_vPromocao != value))
				{
					this.Onrel_vPromocaoChanging(value);
					this.SendPropertyChanging();
					this._rel_vPromocao = value;
					this.SendPropertyChanged("rel_vPromocao");
					this.Onrel_vPromocaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_vOutros", DbType="Decimal(15,2) NOT NULL")]
		public decimal rel_vOutros
		{
			get
			{
				return this._rel_vOutros;
			}
			set
			{
				if ((this._rel_vOutros != value))
				{
					this.Onrel_vOutrosChanging(value);
					this.SendPropertyChanging();
					this._rel_vOutros = value;
					this.SendPropertyChanged("rel_vOutros");
					this.Onrel_vOutrosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_vOutrosTotal", DbType="Decimal(15,2) NOT NULL")]
		public decimal rel_vOutrosTotal
		{
			get
			{
				return this._rel_vOutrosTotal;
			}
			set
			{
				if ((this._rel_vOutrosTotal != value))
				{
					this.Onrel_vOutrosTotalChanging(value);
					this.SendPropertyChanging();
					this._rel_vOutrosTotal = value;
					this.SendPropertyChanged("rel_vOutrosTotal");
					this.Onrel_vOutrosTotalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_vFrete", DbType="Decimal(15,2) NOT NULL")]
		public decimal rel_vFrete
		{
			get
			{
				return this._rel_vFrete;
			}
			set
			{
				if ((this._rel_vFrete != value))
				{
					this.Onrel_vFreteChanging(value);
					this.SendPropertyChanging();
					this._rel_vFrete = value;
					this.SendPropertyChanged("rel_vFrete");
					this.Onrel_vFreteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_vSeg", DbType="Decimal(15,2) NOT NULL")]
		public decimal rel_vSeg
		{
			get
			{
				return this._rel_vSeg;
			}
			set
			{
				if ((this._rel_vSeg != value))
				{
					this.Onrel_vSegChanging(value);
					this.SendPropertyChanging();
					this._rel_vSeg = value;
					this.SendPropertyChanged("rel_vSeg");
					this.Onrel_vSegChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_vIPI", DbType="Decimal(15,2) NOT NULL")]
		public decimal rel_vIPI
		{
			get
			{
				return this._rel_vIPI;
			}
			set
			{
				if ((this._rel_vIPI != value))
				{
					this.Onrel_vIPIChanging(value);
					this.SendPropertyChanging();
					this._rel_vIPI = value;
					this.SendPropertyChanged("rel_vIPI");
					this.Onrel_vIPIChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_vIcmsST", DbType="Decimal(15,2) NOT NULL")]
		public decimal rel_vIcmsST
		{
			get
			{
				return this._rel_vIcmsST;
			}
			set
			{
				if ((this._rel_vIcmsST != value))
				{
					this.Onrel_vIcmsSTChanging(value);
					this.SendPropertyChanging();
					this._rel_vIcmsST = value;
					this.SendPropertyChanged("rel_vIcmsST");
					this.Onrel_vIcmsSTChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_vIcmsDeson", DbType="Decimal(15,2) NOT NULL")]
		public decimal rel_vIcmsDeson
		{
			get
			{
				return this._rel_vIcmsDeson;
			}
			set
			{
				if ((this._rel_vIcmsDeson != value))
				{
					this.Onrel_vIcmsDesonChanging(value);
					this.SendPropertyChanging();
					this._rel_vIcmsDeson = value;
					this.SendPropertyChanged("rel_vIcmsDeson");
					this.Onrel_vIcmsDesonChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_indStatusProd", DbType="Int")]
		public System.Nullable<int> rel_indStatusProd
		{
			get
			{
				return this._rel_indStatusProd;
			}
			set
			{
				if ((this._rel_indStatusProd != value))
				{
					this.onrel_indStatusProdChanging(value);
					this.SendPropertyChanging();
					this._rel_indStatusProd = value;
					this.SendPropertyChanged("rel_indStatusProd");
					this.onrel_indStatusProdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rel_indStatusMov", DbType="Int")]
		public System.Nullable<int> rel_indStatusMov
		{
			get
			{
				return this._rel_indStatusMov;
			}
			set
			{
				if ((this._rel_indStatusMov != value))
				{
					this.onrel_indStatusMovChanging(value);
					this.SendPropertyChanging();
					this._rel_indStatusMov = value;
					this.SendPropertyChanged("rel_indStatusMov");
					this.onrel_indStatusMovChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dUpdate", DbType="DateTime")]
		public System.Nullable<System.DateTime> sys_dUpdate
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sum_dEmi", AutoSync=AutoSync.Always, DbType="Date", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> sum_dEmi
		{
			get
			{
				return this._sum_dEmi;
			}
			set
			{
				if ((this._sum_dEmi != value))
				{
					this.Onsum_dEmiChanging(value);
					this.SendPropertyChanging();
					this._sum_dEmi = value;
					this.SendPropertyChanged("sum_dEmi");
					this.Onsum_dEmiChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sum_hEmi", AutoSync=AutoSync.Always, DbType="Int", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> sum_hEmi
		{
			get
			{
				return this._sum_hEmi;
			}
			set
			{
				if ((this._sum_hEmi != value))
				{
					this.Onsum_hEmiChanging(value);
					this.SendPropertyChanging();
					this._sum_hEmi = value;
					this.SendPropertyChanged("sum_hEmi");
					this.Onsum_hEmiChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sum_mEmi", AutoSync=AutoSync.Always, DbType="Int", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> sum_mEmi
		{
			get
			{
				return this._sum_mEmi;
			}
			set
			{
				if ((this._sum_mEmi != value))
				{
					this.Onsum_mEmiChanging(value);
					this.SendPropertyChanging();
					this._sum_mEmi = value;
					this.SendPropertyChanged("sum_mEmi");
					this.Onsum_mEmiChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sum_mesEmi", AutoSync=AutoSync.Always, DbType="Int", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> sum_mesEmi
		{
			get
			{
				return this._sum_mesEmi;
			}
			set
			{
				if ((this._sum_mesEmi != value))
				{
					this.Onsum_mesEmiChanging(value);
					this.SendPropertyChanging();
					this._sum_mesEmi = value;
					this.SendPropertyChanged("sum_mesEmi");
					this.Onsum_mesEmiChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sum_anoEmi", AutoSync=AutoSync.Always, DbType="Int", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> sum_anoEmi
		{
			get
			{
				return this._sum_anoEmi;
			}
			set
			{
				if ((this._sum_anoEmi != value))
				{
					this.Onsum_anoEmiChanging(value);
					this.SendPropertyChanging();
					this._sum_anoEmi = value;
					this.SendPropertyChanged("sum_anoEmi");
					this.Onsum_anoEmiChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sum_anoMesEmi", AutoSync=AutoSync.Always, DbType="Int", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> sum_anoMesEmi
		{
			get
			{
				return this._sum_anoMesEmi;
			}
			set
			{
				if ((this._sum_anoMesEmi != value))
				{
					this.Onsum_anoMesEmiChanging(value);
					this.SendPropertyChanging();
					this._sum_anoMesEmi = value;
					this.SendPropertyChanged("sum_anoMesEmi");
					this.Onsum_anoMesEmiChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sum_vCusto", AutoSync=AutoSync.Always, DbType="Decimal(38,6)", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> sum_vCusto
		{
			get
			{
				return this._sum_vCusto;
			}
			set
			{
				if ((this._sum_vCusto != value))
				{
					this.Onsum_vCustoChanging(value);
					this.SendPropertyChanging();
					this._sum_vCusto = value;
					this.SendPropertyChanged("sum_vCusto");
					this.Onsum_vCustoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sum_qCom", AutoSync=AutoSync.Always, DbType="Decimal(38,6)", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> sum_qCom
		{
			get
			{
				return this._sum_qCom;
			}
			set
			{
				if ((this._sum_qCom != value))
				{
					this.Onsum_qComChanging(value);
					this.SendPropertyChanging();
					this._sum_qCom = value;
					this.SendPropertyChanged("sum_qCom");
					this.Onsum_qComChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sum_indEst", AutoSync=AutoSync.Always, DbType="Int", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> sum_indEst
		{
			get
			{
				return this._sum_indEst;
			}
			set
			{
				if ((this._sum_indEst != value))
				{
					this.Onsum_indEstChanging(value);
					this.SendPropertyChanging();
					this._sum_indEst = value;
					this.SendPropertyChanged("sum_indEst");
					this.Onsum_indEstChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sum_vDesc", AutoSync=AutoSync.Always, DbType="Decimal(17,2)", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> sum_vDesc
		{
			get
			{
				return this._sum_vDesc;
			}
			set
			{
				if ((this._sum_vDesc != value))
				{
					this.Onsum_vDescChanging(value);
					this.SendPropertyChanging();
					this._sum_vDesc = value;
					this.SendPropertyChanged("sum_vDesc");
					this.Onsum_vDescChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sum_vOutros", AutoSync=AutoSync.Always, DbType="Decimal(16,2)", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> sum_vOutros
		{
			get
			{
				return this._sum_vOutros;
			}
			set
			{
				if ((this._sum_vOutros != value))
				{
					this.Onsum_vOutrosChanging(value);
					this.SendPropertyChanging();
					this._sum_vOutros = value;
					this.SendPropertyChanged("sum_vOutros");
					this.Onsum_vOutrosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sum_vImpostos", AutoSync=AutoSync.Always, DbType="Decimal(17,2)", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> sum_vImpostos
		{
			get
			{
				return this._sum_vImpostos;
			}
			set
			{
				if ((this._sum_vImpostos != value))
				{
					this.Onsum_vImpostosChanging(value);
					this.SendPropertyChanging();
					this._sum_vImpostos = value;
					this.SendPropertyChanged("sum_vImpostos");
					this.Onsum_vImpostosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sum_vItem", AutoSync=AutoSync.Always, DbType="Decimal(19,2)", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> sum_vItem
		{
			get
			{
				return this._sum_vItem;
			}
			set
			{
				if ((this._sum_vItem != value))
				{
					this.Onsum_vItemChanging(value);
					this.SendPropertyChanging();
					this._sum_vItem = value;
					this.SendPropertyChanged("sum_vItem");
					this.Onsum_vItemChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sum_vTotal", AutoSync=AutoSync.Always, DbType="Decimal(20,2)", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> sum_vTotal
		{
			get
			{
				return this._sum_vTotal;
			}
			set
			{
				if ((this._sum_vTotal != value))
				{
					this.Onsum_vTotalChanging(value);
					this.SendPropertyChanging();
					this._sum_vTotal = value;
					this.SendPropertyChanged("sum_vTotal");
					this.Onsum_vTotalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sum_indStatus", AutoSync=AutoSync.Always, DbType="Int", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> sum_indStatus
		{
			get
			{
				return this._sum_indStatus;
			}
			set
			{
				if ((this._sum_indStatus != value))
				{
					this.Onsum_indStatusChanging(value);
					this.SendPropertyChanging();
					this._sum_indStatus = value;
					this.SendPropertyChanged("sum_indStatus");
					this.Onsum_indStatusChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sum_indFin", AutoSync=AutoSync.Always, DbType="Int NOT NULL", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int sum_indFin
		{
			get
			{
				return this._sum_indFin;
			}
			set
			{
				if ((this._sum_indFin != value))
				{
					this.Onsum_indFinChanging(value);
					this.SendPropertyChanging();
					this._sum_indFin = value;
					this.SendPropertyChanged("sum_indFin");
					this.Onsum_indFinChanged();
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
	}
}
#pragma warning restore 1591
