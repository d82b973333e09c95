namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbMovProd")]
	public class tbMovProd : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _prod_idProd;
		
		private System.Nullable<System.Guid> _prod_idProdPai;
		
		private System.Guid _prod_idMov;
		
		private int _prod_idProduto;
		
		private int _prod_idOperador;
		
		private int _prod_idVendedor;
		
		private System.Nullable<int> _prod_idCancelamento;
		
		private System.Nullable<int> _prod_idTabPreco;
		
		private int _prod_nItem;
		
		private int _prod_tpProduto;
		
		private string _prod_cProd;
		
		private string _prod_cEan;
		
		private string _prod_xProd;
		
		private string _prod_ncm;
		
		private string _prod_cest;
		
		private int _prod_Cfop;
		
		private decimal _prod_vCusto;
		
		private decimal _prod_vOrig;
		
		private string _prod_uCom;
		
		private decimal _prod_qCom;
		
		private decimal _prod_fator;
		
		private decimal _prod_vUnCom;
		
		private decimal _prod_vProd;
		
		private decimal _prod_vFrete;
		
		private decimal _prod_vSeg;
		
		private decimal _prod_vDesc;
		
		private decimal _prod_vOutro;
		
		private System.Nullable<decimal> _prod_pTribFed;
		
		private System.Nullable<decimal> _prod_pTribEst;
		
		private System.Nullable<decimal> _prod_pTribMun;
		
		private decimal _prod_pTotTrib;
		
		private decimal _prod_ecfAliq;
		
		private string _prod_indEscala;
		
		private string _prod_CNPJFab;
		
		private string _prod_cBenef;
		
		private int _prod_indStatus;
		
		private System.Nullable<int> _prod_indFin;
		
		private string _prod_infAdProd;
		
		private int _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		private EntitySet<tbMovFaturaPagProds> _tbMovFaturaPagProds;
		
		private EntitySet<tbMovFaturaProds> _tbMovFaturaProds;
		
		private EntitySet<tbMovProd> _tbMovProd2;
		
		private EntitySet<tbMovProdEstoques> _tbMovProdEstoques;
		
		private EntitySet<tbMovProdImpostos> _tbMovProdImpostos;
		
		private EntitySet<tbMovProdImpostosIbsCbsIs> _tbMovProdImpostosIbsCbsIs;
		
		private EntitySet<tbMovProdInfs> _tbMovProdInfs;
		
		private EntitySet<tbMovProdPromocoes> _tbMovProdPromocoes;
		
		private EntityRef<tbCadastroLogins> _tbCadastroLogins;
		
		private EntityRef<tbMovDados> _tbMovDados;
		
		private EntityRef<tbCadastroLogins> _tbCadastroLogins1;
		
		private EntityRef<tbMovProd> _tbMovProd1;
		
		private EntityRef<tbCadastroLogins> _tbCadastroLogins2;
		
		private EntityRef<tbCadastroLogins> _tbCadastroLogins3;
		
		private EntityRef<tbProdutoDados> _tbProdutoDados;
		
		private EntityRef<tbProdutoTabPrecos> _tbProdutoTabPrecos;
		
		public tbMovProd()
		{
			this._tbMovFaturaPagProds = new EntitySet<tbMovFaturaPagProds>(new Action<tbMovFaturaPagProds>(this.attach_tbMovFaturaPagProds), new Action<tbMovFaturaPagProds>(this.detach_tbMovFaturaPagProds));
			this._tbMovFaturaProds = new EntitySet<tbMovFaturaProds>(new Action<tbMovFaturaProds>(this.attach_tbMovFaturaProds), new Action<tbMovFaturaProds>(this.detach_tbMovFaturaProds));
			this._tbMovProd2 = new EntitySet<tbMovProd>(new Action<tbMovProd>(this.attach_tbMovProd2), new Action<tbMovProd>(this.detach_tbMovProd2));
			this._tbMovProdEstoques = new EntitySet<tbMovProdEstoques>(new Action<tbMovProdEstoques>(this.attach_tbMovProdEstoques), new Action<tbMovProdEstoques>(this.detach_tbMovProdEstoques));
			this._tbMovProdImpostos = new EntitySet<tbMovProdImpostos>(new Action<tbMovProdImpostos>(this.attach_tbMovProdImpostos), new Action<tbMovProdImpostos>(this.detach_tbMovProdImpostos));
			this._tbMovProdImpostosIbsCbsIs = new EntitySet<tbMovProdImpostosIbsCbsIs>(new Action<tbMovProdImpostosIbsCbsIs>(this.attach_tbMovProdImpostosIbsCbsIs), new Action<tbMovProdImpostosIbsCbsIs>(this.detach_tbMovProdImpostosIbsCbsIs));
			this._tbMovProdInfs = new EntitySet<tbMovProdInfs>(new Action<tbMovProdInfs>(this.attach_tbMovProdInfs), new Action<tbMovProdInfs>(this.detach_tbMovProdInfs));
			this._tbMovProdPromocoes = new EntitySet<tbMovProdPromocoes>(new Action<tbMovProdPromocoes>(this.attach_tbMovProdPromocoes), new Action<tbMovProdPromocoes>(this.detach_tbMovProdPromocoes));
			this._tbCadastroLogins = default(EntityRef<tbCadastroLogins>);
			this._tbMovDados = default(EntityRef<tbMovDados>);
			this._tbCadastroLogins1 = default(EntityRef<tbCadastroLogins>);
			this._tbMovProd1 = default(EntityRef<tbMovProd>);
			this._tbCadastroLogins2 = default(EntityRef<tbCadastroLogins>);
			this._tbCadastroLogins3 = default(EntityRef<tbCadastroLogins>);
			this._tbProdutoDados = default(EntityRef<tbProdutoDados>);
			this._tbProdutoTabPrecos = default(EntityRef<tbProdutoTabPrecos>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_idProd", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid prod_idProd
		{
			get
			{
				return this._prod_idProd;
			}
			set
			{
				if ((this._prod_idProd != value))
				{
					this.SendPropertyChanging();
					this._prod_idProd = value;
					this.SendPropertyChanged("prod_idProd");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_idProdPai", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> prod_idProdPai
		{
			get
			{
				return this._prod_idProdPai;
			}
			set
			{
				if ((this._prod_idProdPai != value))
				{
					if (this._tbMovProd1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._prod_idProdPai = value;
					this.SendPropertyChanged("prod_idProdPai");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_idMov", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid prod_idMov
		{
			get
			{
				return this._prod_idMov;
			}
			set
			{
				if ((this._prod_idMov != value))
				{
					if (this._tbMovDados.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._prod_idMov = value;
					this.SendPropertyChanged("prod_idMov");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_idOperador", DbType="Int NOT NULL")]
		public int prod_idOperador
		{
			get
			{
				return this._prod_idOperador;
			}
			set
			{
				if ((this._prod_idOperador != value))
				{
					if (this._tbCadastroLogins1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._prod_idOperador = value;
					this.SendPropertyChanged("prod_idOperador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_idVendedor", DbType="Int NOT NULL")]
		public int prod_idVendedor
		{
			get
			{
				return this._prod_idVendedor;
			}
			set
			{
				if ((this._prod_idVendedor != value))
				{
					if (this._tbCadastroLogins2.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._prod_idVendedor = value;
					this.SendPropertyChanged("prod_idVendedor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_idCancelamento", DbType="Int")]
		public System.Nullable<int> prod_idCancelamento
		{
			get
			{
				return this._prod_idCancelamento;
			}
			set
			{
				if ((this._prod_idCancelamento != value))
				{
					if (this._tbCadastroLogins.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._prod_idCancelamento = value;
					this.SendPropertyChanged("prod_idCancelamento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_idTabPreco", DbType="Int")]
		public System.Nullable<int> prod_idTabPreco
		{
			get
			{
				return this._prod_idTabPreco;
			}
			set
			{
				if ((this._prod_idTabPreco != value))
				{
					if (this._tbProdutoTabPrecos.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._prod_idTabPreco = value;
					this.SendPropertyChanged("prod_idTabPreco");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_nItem", DbType="Int NOT NULL")]
		public int prod_nItem
		{
			get
			{
				return this._prod_nItem;
			}
			set
			{
				if ((this._prod_nItem != value))
				{
					this.SendPropertyChanging();
					this._prod_nItem = value;
					this.SendPropertyChanged("prod_nItem");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_tpProduto", DbType="Int NOT NULL")]
		public int prod_tpProduto
		{
			get
			{
				return this._prod_tpProduto;
			}
			set
			{
				if ((this._prod_tpProduto != value))
				{
					this.SendPropertyChanging();
					this._prod_tpProduto = value;
					this.SendPropertyChanged("prod_tpProduto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_cProd", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_cEan", DbType="NVarChar(14)")]
		public string prod_cEan
		{
			get
			{
				return this._prod_cEan;
			}
			set
			{
				if ((this._prod_cEan != value))
				{
					this.SendPropertyChanging();
					this._prod_cEan = value;
					this.SendPropertyChanged("prod_cEan");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_xProd", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string prod_xProd
		{
			get
			{
				return this._prod_xProd;
			}
			set
			{
				if ((this._prod_xProd != value))
				{
					this.SendPropertyChanging();
					this._prod_xProd = value;
					this.SendPropertyChanged("prod_xProd");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ncm", DbType="NVarChar(8) NOT NULL", CanBeNull=false)]
		public string prod_ncm
		{
			get
			{
				return this._prod_ncm;
			}
			set
			{
				if ((this._prod_ncm != value))
				{
					this.SendPropertyChanging();
					this._prod_ncm = value;
					this.SendPropertyChanged("prod_ncm");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_cest", DbType="NVarChar(7)")]
		public string prod_cest
		{
			get
			{
				return this._prod_cest;
			}
			set
			{
				if ((this._prod_cest != value))
				{
					this.SendPropertyChanging();
					this._prod_cest = value;
					this.SendPropertyChanged("prod_cest");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_Cfop", DbType="Int NOT NULL")]
		public int prod_Cfop
		{
			get
			{
				return this._prod_Cfop;
			}
			set
			{
				if ((this._prod_Cfop != value))
				{
					this.SendPropertyChanging();
					this._prod_Cfop = value;
					this.SendPropertyChanged("prod_Cfop");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_vCusto", DbType="Decimal(15,4) NOT NULL")]
		public decimal prod_vCusto
		{
			get
			{
				return this._prod_vCusto;
			}
			set
			{
				if ((this._prod_vCusto != value))
				{
					this.SendPropertyChanging();
					this._prod_vCusto = value;
					this.SendPropertyChanged("prod_vCusto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_vOrig", DbType="Decimal(21,10) NOT NULL")]
		public decimal prod_vOrig
		{
			get
			{
				return this._prod_vOrig;
			}
			set
			{
				if ((this._prod_vOrig != value))
				{
					this.SendPropertyChanging();
					this._prod_vOrig = value;
					this.SendPropertyChanged("prod_vOrig");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_uCom", DbType="NVarChar(6) NOT NULL", CanBeNull=false)]
		public string prod_uCom
		{
			get
			{
				return this._prod_uCom;
			}
			set
			{
				if ((this._prod_uCom != value))
				{
					this.SendPropertyChanging();
					this._prod_uCom = value;
					this.SendPropertyChanged("prod_uCom");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_fator", DbType="Decimal(21,10) NOT NULL")]
		public decimal prod_fator
		{
			get
			{
				return this._prod_fator;
			}
			set
			{
				if ((this._prod_fator != value))
				{
					this.SendPropertyChanging();
					this._prod_fator = value;
					this.SendPropertyChanged("prod_fator");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_vUnCom", DbType="Decimal(21,10) NOT NULL")]
		public decimal prod_vUnCom
		{
			get
			{
				return this._prod_vUnCom;
			}
			set
			{
				if ((this._prod_vUnCom != value))
				{
					this.SendPropertyChanging();
					this._prod_vUnCom = value;
					this.SendPropertyChanged("prod_vUnCom");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_vFrete", DbType="Decimal(15,2) NOT NULL")]
		public decimal prod_vFrete
		{
			get
			{
				return this._prod_vFrete;
			}
			set
			{
				if ((this._prod_vFrete != value))
				{
					this.SendPropertyChanging();
					this._prod_vFrete = value;
					this.SendPropertyChanged("prod_vFrete");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_vSeg", DbType="Decimal(15,2) NOT NULL")]
		public decimal prod_vSeg
		{
			get
			{
				return this._prod_vSeg;
			}
			set
			{
				if ((this._prod_vSeg != value))
				{
					this.SendPropertyChanging();
					this._prod_vSeg = value;
					this.SendPropertyChanged("prod_vSeg");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_vDesc", DbType="Decimal(15,2) NOT NULL")]
		public decimal prod_vDesc
		{
			get
			{
				return this._prod_vDesc;
			}
			set
			{
				if ((this._prod_vDesc != value))
				{
					this.SendPropertyChanging();
					this._prod_vDesc = value;
					this.SendPropertyChanged("prod_vDesc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_vOutro", DbType="Decimal(15,2) NOT NULL")]
		public decimal prod_vOutro
		{
			get
			{
				return this._prod_vOutro;
			}
			set
			{
				if ((this._prod_vOutro != value))
				{
					this.SendPropertyChanging();
					this._prod_vOutro = value;
					this.SendPropertyChanged("prod_vOutro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_pTribFed", DbType="Decimal(15,3)")]
		public System.Nullable<decimal> prod_pTribFed
		{
			get
			{
				return this._prod_pTribFed;
			}
			set
			{
				if ((this._prod_pTribFed != value))
				{
					this.SendPropertyChanging();
					this._prod_pTribFed = value;
					this.SendPropertyChanged("prod_pTribFed");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_pTribEst", DbType="Decimal(15,3)")]
		public System.Nullable<decimal> prod_pTribEst
		{
			get
			{
				return this._prod_pTribEst;
			}
			set
			{
				if ((this._prod_pTribEst != value))
				{
					this.SendPropertyChanging();
					this._prod_pTribEst = value;
					this.SendPropertyChanged("prod_pTribEst");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_pTribMun", DbType="Decimal(15,3)")]
		public System.Nullable<decimal> prod_pTribMun
		{
			get
			{
				return this._prod_pTribMun;
			}
			set
			{
				if ((this._prod_pTribMun != value))
				{
					this.SendPropertyChanging();
					this._prod_pTribMun = value;
					this.SendPropertyChanged("prod_pTribMun");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_pTotTrib", DbType="Decimal(15,2) NOT NULL")]
		public decimal prod_pTotTrib
		{
			get
			{
				return this._prod_pTotTrib;
			}
			set
			{
				if ((this._prod_pTotTrib != value))
				{
					this.SendPropertyChanging();
					this._prod_pTotTrib = value;
					this.SendPropertyChanged("prod_pTotTrib");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_ecfAliq", DbType="Decimal(15,2) NOT NULL")]
		public decimal prod_ecfAliq
		{
			get
			{
				return this._prod_ecfAliq;
			}
			set
			{
				if ((this._prod_ecfAliq != value))
				{
					this.SendPropertyChanging();
					this._prod_ecfAliq = value;
					this.SendPropertyChanged("prod_ecfAliq");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_indEscala", DbType="NVarChar(1)")]
		public string prod_indEscala
		{
			get
			{
				return this._prod_indEscala;
			}
			set
			{
				if ((this._prod_indEscala != value))
				{
					this.SendPropertyChanging();
					this._prod_indEscala = value;
					this.SendPropertyChanged("prod_indEscala");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_CNPJFab", DbType="NVarChar(14)")]
		public string prod_CNPJFab
		{
			get
			{
				return this._prod_CNPJFab;
			}
			set
			{
				if ((this._prod_CNPJFab != value))
				{
					this.SendPropertyChanging();
					this._prod_CNPJFab = value;
					this.SendPropertyChanged("prod_CNPJFab");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_cBenef", DbType="NVarChar(10)")]
		public string prod_cBenef
		{
			get
			{
				return this._prod_cBenef;
			}
			set
			{
				if ((this._prod_cBenef != value))
				{
					this.SendPropertyChanging();
					this._prod_cBenef = value;
					this.SendPropertyChanged("prod_cBenef");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_indFin", DbType="Int")]
		public System.Nullable<int> prod_indFin
		{
			get
			{
				return this._prod_indFin;
			}
			set
			{
				if ((this._prod_indFin != value))
				{
					this.SendPropertyChanging();
					this._prod_indFin = value;
					this.SendPropertyChanged("prod_indFin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_infAdProd", DbType="NVarChar(2000)")]
		public string prod_infAdProd
		{
			get
			{
				return this._prod_infAdProd;
			}
			set
			{
				if ((this._prod_infAdProd != value))
				{
					this.SendPropertyChanging();
					this._prod_infAdProd = value;
					this.SendPropertyChanged("prod_infAdProd");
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
					if (this._tbCadastroLogins3.HasLoadedOrAssignedValue)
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovProd_tbMovFaturaPagProds", Storage="_tbMovFaturaPagProds", ThisKey="prod_idProd", OtherKey="fat_idProd")]
		public EntitySet<tbMovFaturaPagProds> tbMovFaturaPagProds
		{
			get
			{
				return this._tbMovFaturaPagProds;
			}
			set
			{
				this._tbMovFaturaPagProds.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovProd_tbMovFaturaProds", Storage="_tbMovFaturaProds", ThisKey="prod_idProd", OtherKey="fat_idProd")]
		public EntitySet<tbMovFaturaProds> tbMovFaturaProds
		{
			get
			{
				return this._tbMovFaturaProds;
			}
			set
			{
				this._tbMovFaturaProds.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovProd_tbMovProd", Storage="_tbMovProd2", ThisKey="prod_idProd", OtherKey="prod_idProdPai")]
		public EntitySet<tbMovProd> tbMovProd2
		{
			get
			{
				return this._tbMovProd2;
			}
			set
			{
				this._tbMovProd2.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovProd_tbMovProdEstoques", Storage="_tbMovProdEstoques", ThisKey="prod_idProd", OtherKey="prod_idProd")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovProd_tbMovProdImpostos", Storage="_tbMovProdImpostos", ThisKey="prod_idProd", OtherKey="prod_idProd")]
		public EntitySet<tbMovProdImpostos> tbMovProdImpostos
		{
			get
			{
				return this._tbMovProdImpostos;
			}
			set
			{
				this._tbMovProdImpostos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovProd_tbMovProdImpostosIbsCbsIs", Storage="_tbMovProdImpostosIbsCbsIs", ThisKey="prod_idProd", OtherKey="prod_idProd")]
		public EntitySet<tbMovProdImpostosIbsCbsIs> tbMovProdImpostosIbsCbsIs
		{
			get
			{
				return this._tbMovProdImpostosIbsCbsIs;
			}
			set
			{
				this._tbMovProdImpostosIbsCbsIs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovProd_tbMovProdInfs", Storage="_tbMovProdInfs", ThisKey="prod_idProd", OtherKey="prod_idProd")]
		public EntitySet<tbMovProdInfs> tbMovProdInfs
		{
			get
			{
				return this._tbMovProdInfs;
			}
			set
			{
				this._tbMovProdInfs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovProd_tbMovProdPromocoes", Storage="_tbMovProdPromocoes", ThisKey="prod_idProd", OtherKey="prod_idProd")]
		public EntitySet<tbMovProdPromocoes> tbMovProdPromocoes
		{
			get
			{
				return this._tbMovProdPromocoes;
			}
			set
			{
				this._tbMovProdPromocoes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovProd", Storage="_tbCadastroLogins", ThisKey="prod_idCancelamento", OtherKey="cad_idLogin", IsForeignKey=true)]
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
						previousValue.tbMovProd.Remove(this);
					}
					this._tbCadastroLogins.Entity = value;
					if ((value != null))
					{
						value.tbMovProd.Add(this);
						this._prod_idCancelamento = value.cad_idLogin;
					}
					else
					{
						this._prod_idCancelamento = default(Nullable<int>);
					}
					this.SendPropertyChanged("tbCadastroLogins");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovDados_tbMovProd", Storage="_tbMovDados", ThisKey="prod_idMov", OtherKey="mov_idMov", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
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
						previousValue.tbMovProd.Remove(this);
					}
					this._tbMovDados.Entity = value;
					if ((value != null))
					{
						value.tbMovProd.Add(this);
						this._prod_idMov = value.mov_idMov;
					}
					else
					{
						this._prod_idMov = default(System.Guid);
					}
					this.SendPropertyChanged("tbMovDados");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovProd1", Storage="_tbCadastroLogins1", ThisKey="prod_idOperador", OtherKey="cad_idLogin", IsForeignKey=true)]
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
						previousValue.tbMovProd1.Remove(this);
					}
					this._tbCadastroLogins1.Entity = value;
					if ((value != null))
					{
						value.tbMovProd1.Add(this);
						this._prod_idOperador = value.cad_idLogin;
					}
					else
					{
						this._prod_idOperador = default(int);
					}
					this.SendPropertyChanged("tbCadastroLogins1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbMovProd_tbMovProd", Storage="_tbMovProd1", ThisKey="prod_idProdPai", OtherKey="prod_idProd", IsForeignKey=true)]
		public tbMovProd tbMovProd1
		{
			get
			{
				return this._tbMovProd1.Entity;
			}
			set
			{
				tbMovProd previousValue = this._tbMovProd1.Entity;
				if (((previousValue != value) 
							|| (this._tbMovProd1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbMovProd1.Entity = null;
						previousValue.tbMovProd2.Remove(this);
					}
					this._tbMovProd1.Entity = value;
					if ((value != null))
					{
						value.tbMovProd2.Add(this);
						this._prod_idProdPai = value.prod_idProd;
					}
					else
					{
						this._prod_idProdPai = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("tbMovProd1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovProd2", Storage="_tbCadastroLogins2", ThisKey="prod_idVendedor", OtherKey="cad_idLogin", IsForeignKey=true)]
		public tbCadastroLogins tbCadastroLogins2
		{
			get
			{
				return this._tbCadastroLogins2.Entity;
			}
			set
			{
				tbCadastroLogins previousValue = this._tbCadastroLogins2.Entity;
				if (((previousValue != value) 
							|| (this._tbCadastroLogins2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbCadastroLogins2.Entity = null;
						previousValue.tbMovProd2.Remove(this);
					}
					this._tbCadastroLogins2.Entity = value;
					if ((value != null))
					{
						value.tbMovProd2.Add(this);
						this._prod_idVendedor = value.cad_idLogin;
					}
					else
					{
						this._prod_idVendedor = default(int);
					}
					this.SendPropertyChanged("tbCadastroLogins2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbCadastroLogins_tbMovProd3", Storage="_tbCadastroLogins3", ThisKey="sys_idInsert", OtherKey="cad_idLogin", IsForeignKey=true)]
		public tbCadastroLogins tbCadastroLogins3
		{
			get
			{
				return this._tbCadastroLogins3.Entity;
			}
			set
			{
				tbCadastroLogins previousValue = this._tbCadastroLogins3.Entity;
				if (((previousValue != value) 
							|| (this._tbCadastroLogins3.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbCadastroLogins3.Entity = null;
						previousValue.tbMovProd3.Remove(this);
					}
					this._tbCadastroLogins3.Entity = value;
					if ((value != null))
					{
						value.tbMovProd3.Add(this);
						this._sys_idInsert = value.cad_idLogin;
					}
					else
					{
						this._sys_idInsert = default(int);
					}
					this.SendPropertyChanged("tbCadastroLogins3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoDados_tbMovProd", Storage="_tbProdutoDados", ThisKey="prod_idProduto", OtherKey="pro_idProduto", IsForeignKey=true)]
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
						previousValue.tbMovProd.Remove(this);
					}
					this._tbProdutoDados.Entity = value;
					if ((value != null))
					{
						value.tbMovProd.Add(this);
						this._prod_idProduto = value.pro_idProduto;
					}
					else
					{
						this._prod_idProduto = default(int);
					}
					this.SendPropertyChanged("tbProdutoDados");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbProdutoTabPrecos_tbMovProd", Storage="_tbProdutoTabPrecos", ThisKey="prod_idTabPreco", OtherKey="pro_idTabPreco", IsForeignKey=true)]
		public tbProdutoTabPrecos tbProdutoTabPrecos
		{
			get
			{
				return this._tbProdutoTabPrecos.Entity;
			}
			set
			{
				tbProdutoTabPrecos previousValue = this._tbProdutoTabPrecos.Entity;
				if (((previousValue != value) 
							|| (this._tbProdutoTabPrecos.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tbProdutoTabPrecos.Entity = null;
						previousValue.tbMovProd.Remove(this);
					}
					this._tbProdutoTabPrecos.Entity = value;
					if ((value != null))
					{
						value.tbMovProd.Add(this);
						this._prod_idTabPreco = value.pro_idTabPreco;
					}
					else
					{
						this._prod_idTabPreco = default(Nullable<int>);
					}
					this.SendPropertyChanged("tbProdutoTabPrecos");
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
		
		private void attach_tbMovFaturaPagProds(tbMovFaturaPagProds entity)
		{
			this.SendPropertyChanging();
			entity.tbMovProd = this;
		}
		
		private void detach_tbMovFaturaPagProds(tbMovFaturaPagProds entity)
		{
			this.SendPropertyChanging();
			entity.tbMovProd = null;
		}
		
		private void attach_tbMovFaturaProds(tbMovFaturaProds entity)
		{
			this.SendPropertyChanging();
			entity.tbMovProd = this;
		}
		
		private void detach_tbMovFaturaProds(tbMovFaturaProds entity)
		{
			this.SendPropertyChanging();
			entity.tbMovProd = null;
		}
		
		private void attach_tbMovProd2(tbMovProd entity)
		{
			this.SendPropertyChanging();
			entity.tbMovProd1 = this;
		}
		
		private void detach_tbMovProd2(tbMovProd entity)
		{
			this.SendPropertyChanging();
			entity.tbMovProd1 = null;
		}
		
		private void attach_tbMovProdEstoques(tbMovProdEstoques entity)
		{
			this.SendPropertyChanging();
			entity.tbMovProd = this;
		}
		
		private void detach_tbMovProdEstoques(tbMovProdEstoques entity)
		{
			this.SendPropertyChanging();
			entity.tbMovProd = null;
		}
		
		private void attach_tbMovProdImpostos(tbMovProdImpostos entity)
		{
			this.SendPropertyChanging();
			entity.tbMovProd = this;
		}
		
		private void detach_tbMovProdImpostos(tbMovProdImpostos entity)
		{
			this.SendPropertyChanging();
			entity.tbMovProd = null;
		}
		
		private void attach_tbMovProdImpostosIbsCbsIs(tbMovProdImpostosIbsCbsIs entity)
		{
			this.SendPropertyChanging();
			entity.tbMovProd = this;
		}
		
		private void detach_tbMovProdImpostosIbsCbsIs(tbMovProdImpostosIbsCbsIs entity)
		{
			this.SendPropertyChanging();
			entity.tbMovProd = null;
		}
		
		private void attach_tbMovProdInfs(tbMovProdInfs entity)
		{
			this.SendPropertyChanging();
			entity.tbMovProd = this;
		}
		
		private void detach_tbMovProdInfs(tbMovProdInfs entity)
		{
			this.SendPropertyChanging();
			entity.tbMovProd = null;
		}
		
		private void attach_tbMovProdPromocoes(tbMovProdPromocoes entity)
		{
			this.SendPropertyChanging();
			entity.tbMovProd = this;
		}
		
		private void detach_tbMovProdPromocoes(tbMovProdPromocoes entity)
		{
			this.SendPropertyChanging();
			entity.tbMovProd = null;
		}
	}
}
#pragma warning restore 1591
