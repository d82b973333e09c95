namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	#pragma warning disable 1591

	public class fn_tbModelZenlenexPagResult
	{
		
		private System.Guid _idMov;
		
		private int _nNf;
		
		private int _idOperador;
		
		private string _xOperador;
		
		private System.Nullable<decimal> _vNF;
		
		private System.Guid _idDest;
		
		private string _xNome;
		
		private string _doc;
		
		private System.Guid _idFaturaPag;
		
		private int _tpOperacao;
		
		private int _tpTransacao;
		
		private int _qParc;
		
		private decimal _vParc;
		
		private System.Guid _idProd;
		
		private string _cProd;
		
		private string _xProd;
		
		private decimal _qCom;
		
		private decimal _vUnCom;
		
		private decimal _vOrig;
		
		private decimal _vDesc;
		
		private decimal _vOutro;
		
		private string _uCom;

		public fn_tbModelZenlenexPagResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idMov", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid idMov
		{
			get
			{
				return this._idMov;
			}
			set
			{
				if ((this._idMov != value))
				{
					this._idMov = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nNf", DbType="Int NOT NULL")]
		public int nNf
		{
			get
			{
				return this._nNf;
			}
			set
			{
				if ((this._nNf != value))
				{
					this._nNf = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idOperador", DbType="Int NOT NULL")]
		public int idOperador
		{
			get
			{
				return this._idOperador;
			}
			set
			{
				if ((this._idOperador != value))
				{
					this._idOperador = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xOperador", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string xOperador
		{
			get
			{
				return this._xOperador;
			}
			set
			{
				if ((this._xOperador != value))
				{
					this._xOperador = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vNF", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> vNF
		{
			get
			{
				return this._vNF;
			}
			set
			{
				if ((this._vNF != value))
				{
					this._vNF = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idDest", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid idDest
		{
			get
			{
				return this._idDest;
			}
			set
			{
				if ((this._idDest != value))
				{
					this._idDest = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xNome", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string xNome
		{
			get
			{
				return this._xNome;
			}
			set
			{
				if ((this._xNome != value))
				{
					this._xNome = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_doc", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string doc
		{
			get
			{
				return this._doc;
			}
			set
			{
				if ((this._doc != value))
				{
					this._doc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idFaturaPag", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid idFaturaPag
		{
			get
			{
				return this._idFaturaPag;
			}
			set
			{
				if ((this._idFaturaPag != value))
				{
					this._idFaturaPag = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpOperacao", DbType="Int NOT NULL")]
		public int tpOperacao
		{
			get
			{
				return this._tpOperacao;
			}
			set
			{
				if ((this._tpOperacao != value))
				{
					this._tpOperacao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpTransacao", DbType="Int NOT NULL")]
		public int tpTransacao
		{
			get
			{
				return this._tpTransacao;
			}
			set
			{
				if ((this._tpTransacao != value))
				{
					this._tpTransacao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_qParc", DbType="Int NOT NULL")]
		public int qParc
		{
			get
			{
				return this._qParc;
			}
			set
			{
				if ((this._qParc != value))
				{
					this._qParc = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vParc", DbType="Decimal(15,2) NOT NULL")]
		public decimal vParc
		{
			get
			{
				return this._vParc;
			}
			set
			{
				if ((this._vParc != value))
				{
					this._vParc = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idProd", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid idProd
		{
			get
			{
				return this._idProd;
			}
			set
			{
				if ((this._idProd != value))
				{
					this._idProd = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cProd", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string cProd
		{
			get
			{
				return this._cProd;
			}
			set
			{
				if ((this._cProd != value))
				{
					this._cProd = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xProd", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string xProd
		{
			get
			{
				return this._xProd;
			}
			set
			{
				if ((this._xProd != value))
				{
					this._xProd = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_qCom", DbType="Decimal(16,4) NOT NULL")]
		public decimal qCom
		{
			get
			{
				return this._qCom;
			}
			set
			{
				if ((this._qCom != value))
				{
					this._qCom = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vUnCom", DbType="Decimal(21,10) NOT NULL")]
		public decimal vUnCom
		{
			get
			{
				return this._vUnCom;
			}
			set
			{
				if ((this._vUnCom != value))
				{
					this._vUnCom = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vOrig", DbType="Decimal(21,10) NOT NULL")]
		public decimal vOrig
		{
			get
			{
				return this._vOrig;
			}
			set
			{
				if ((this._vOrig != value))
				{
					this._vOrig = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vDesc", DbType="Decimal(15,2) NOT NULL")]
		public decimal vDesc
		{
			get
			{
				return this._vDesc;
			}
			set
			{
				if ((this._vDesc != value))
				{
					this._vDesc = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vOutro", DbType="Decimal(15,2) NOT NULL")]
		public decimal vOutro
		{
			get
			{
				return this._vOutro;
			}
			set
			{
				if ((this._vOutro != value))
				{
					this._vOutro = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uCom", DbType="NVarChar(6) NOT NULL", CanBeNull=false)]
		public string uCom
		{
			get
			{
				return this._uCom;
			}
			set
			{
				if ((this._uCom != value))
				{
					this._uCom = value;
				}
			}
		}
	}
	
	public class fn_tbMovDadosResult
	{
		
		private System.Guid _mov_idMov;
		
		private System.Guid _mov_idSessao;
		
		private int _mov_tpMov;
		
		private string _mov_tpMovDesc;
		
		private string _mov_id;
		
		private int _mov_nNf;
		
		private System.DateTime _mov_dhEmi;
		
		private int _mov_idEmit;
		
		private System.Nullable<int> _mov_idTransp;
		
		private int _mov_idDest;
		
		private string _mov_docDest;
		
		private string _mov_xNome;
		
		private int _mov_totItens;
		
		private decimal _mov_vTot;
		
		private int _mov_indStatus;
		
		private string _mov_xIndStatus;
		
		private System.Nullable<System.Guid> _sys_idEnvio;
		
		private System.DateTime _sys_dUpdate;

		public fn_tbMovDadosResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idMov", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid mov_idMov
		{
			get
			{
				return this._mov_idMov;
			}
			set
			{
				if ((this._mov_idMov != value))
				{
					this._mov_idMov = value;
				}
			}
		}
		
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
					this._mov_idSessao = value;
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
					this._mov_tpMov = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpMovDesc", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string mov_tpMovDesc
		{
			get
			{
				return this._mov_tpMovDesc;
			}
			set
			{
				if ((this._mov_tpMovDesc != value))
				{
					this._mov_tpMovDesc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_id", DbType="NVarChar(47)")]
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
					this._mov_id = value;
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
					this._mov_nNf = value;
				}
			}
		}
		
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
					this._mov_dhEmi = value;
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
					this._mov_idEmit = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idTransp", DbType="Int")]
		public System.Nullable<int> mov_idTransp
		{
			get
			{
				return this._mov_idTransp;
			}
			set
			{
				if ((this._mov_idTransp != value))
				{
					this._mov_idTransp = value;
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
					this._mov_idDest = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_docDest", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string mov_docDest
		{
			get
			{
				return this._mov_docDest;
			}
			set
			{
				if ((this._mov_docDest != value))
				{
					this._mov_docDest = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_xNome", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string mov_xNome
		{
			get
			{
				return this._mov_xNome;
			}
			set
			{
				if ((this._mov_xNome != value))
				{
					this._mov_xNome = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_totItens", DbType="Int NOT NULL")]
		public int mov_totItens
		{
			get
			{
				return this._mov_totItens;
			}
			set
			{
				if ((this._mov_totItens != value))
				{
					this._mov_totItens = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vTot", DbType="Decimal(15,2) NOT NULL")]
		public decimal mov_vTot
		{
			get
			{
				return this._mov_vTot;
			}
			set
			{
				if ((this._mov_vTot != value))
				{
					this._mov_vTot = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_indStatus", DbType="Int NOT NULL")]
		public int mov_indStatus
		{
			get
			{
				return this._mov_indStatus;
			}
			set
			{
				if ((this._mov_indStatus != value))
				{
					this._mov_indStatus = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_xIndStatus", DbType="NVarChar(35) NOT NULL", CanBeNull=false)]
		public string mov_xIndStatus
		{
			get
			{
				return this._mov_xIndStatus;
			}
			set
			{
				if ((this._mov_xIndStatus != value))
				{
					this._mov_xIndStatus = value;
				}
			}
		}
		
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
					this._sys_idEnvio = value;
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
					this._sys_dUpdate = value;
				}
			}
		}
	}
	
	public class fn_tbMovDadosNFCeContingenciaResult
	{
		
		private System.Guid _mov_idMov;
		
		private System.Guid _mov_idSessao;
		
		private int _mov_tpMov;
		
		private string _mov_tpMovDesc;
		
		private string _mov_id;

		private string _mov_versao;

		private int _mov_nCaixa;
		
		private int _mov_nNf;
		
		private System.DateTime _mov_dhEmi;
		
		private int _mov_idEmit;
		
		private System.Nullable<int> _mov_idTransp;
		
		private int _mov_idDest;
		
		private string _mov_docDest;
		
		private string _mov_xNome;
		
		private int _mov_totItens;
		
		private decimal _mov_vTot;
		
		private int _mov_indStatus;
		
		private int _mov_indStatusEmi;
		
		private string _mov_xIndStatusEmi;
		
		private string _mov_motRejeicao;
		
		private System.Nullable<System.Guid> _sys_idEnvio;
		
		private System.DateTime _sys_dUpdate;

		public fn_tbMovDadosNFCeContingenciaResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idMov", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid mov_idMov
		{
			get
			{
				return this._mov_idMov;
			}
			set
			{
				if ((this._mov_idMov != value))
				{
					this._mov_idMov = value;
				}
			}
		}
		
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
					this._mov_idSessao = value;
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
					this._mov_tpMov = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpMovDesc", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string mov_tpMovDesc
		{
			get
			{
				return this._mov_tpMovDesc;
			}
			set
			{
				if ((this._mov_tpMovDesc != value))
				{
					this._mov_tpMovDesc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_id", DbType="NVarChar(47)")]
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
					this._mov_id = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_versao", DbType="NVarChar(4)")]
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
					this._mov_versao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_nCaixa", DbType="Int NOT NULL")]
		public int mov_nCaixa
		{
			get
			{
				return this._mov_nCaixa;
			}
			set
			{
				if ((this._mov_nCaixa != value))
				{
					this._mov_nCaixa = value;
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
					this._mov_nNf = value;
				}
			}
		}
		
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
					this._mov_dhEmi = value;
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
					this._mov_idEmit = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idTransp", DbType="Int")]
		public System.Nullable<int> mov_idTransp
		{
			get
			{
				return this._mov_idTransp;
			}
			set
			{
				if ((this._mov_idTransp != value))
				{
					this._mov_idTransp = value;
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
					this._mov_idDest = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_docDest", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string mov_docDest
		{
			get
			{
				return this._mov_docDest;
			}
			set
			{
				if ((this._mov_docDest != value))
				{
					this._mov_docDest = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_xNome", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string mov_xNome
		{
			get
			{
				return this._mov_xNome;
			}
			set
			{
				if ((this._mov_xNome != value))
				{
					this._mov_xNome = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_totItens", DbType="Int NOT NULL")]
		public int mov_totItens
		{
			get
			{
				return this._mov_totItens;
			}
			set
			{
				if ((this._mov_totItens != value))
				{
					this._mov_totItens = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vTot", DbType="Decimal(15,2) NOT NULL")]
		public decimal mov_vTot
		{
			get
			{
				return this._mov_vTot;
			}
			set
			{
				if ((this._mov_vTot != value))
				{
					this._mov_vTot = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_indStatus", DbType="Int NOT NULL")]
		public int mov_indStatus
		{
			get
			{
				return this._mov_indStatus;
			}
			set
			{
				if ((this._mov_indStatus != value))
				{
					this._mov_indStatus = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_indStatusEmi", DbType="Int NOT NULL")]
		public int mov_indStatusEmi
		{
			get
			{
				return this._mov_indStatusEmi;
			}
			set
			{
				if ((this._mov_indStatusEmi != value))
				{
					this._mov_indStatusEmi = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_xIndStatusEmi", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string mov_xIndStatusEmi
		{
			get
			{
				return this._mov_xIndStatusEmi;
			}
			set
			{
				if ((this._mov_xIndStatusEmi != value))
				{
					this._mov_xIndStatusEmi = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_motRejeicao", DbType="NVarChar(4000) NOT NULL", CanBeNull=false)]
		public string mov_motRejeicao
		{
			get
			{
				return this._mov_motRejeicao;
			}
			set
			{
				if ((this._mov_motRejeicao != value))
				{
					this._mov_motRejeicao = value;
				}
			}
		}
		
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
					this._sys_idEnvio = value;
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
					this._sys_dUpdate = value;
				}
			}
		}
	}
	
	public class fn_tbMovFaturaPagsResult
	{
		
		private System.Guid _fat_idFaturaPag;
		
		private System.Guid _fat_idFatura;
		
		private int _fat_idPag;
		
		private string _fat_descPag;
		
		private decimal _fat_vDesc;
		
		private decimal _fat_vAcresc;
		
		private decimal _fat_vPago;
		
		private int _fat_qtdParcelas;
		
		private int _fat_indStatus;
		
		private int _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;

		public fn_tbMovFaturaPagsResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_idFaturaPag", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid fat_idFaturaPag
		{
			get
			{
				return this._fat_idFaturaPag;
			}
			set
			{
				if ((this._fat_idFaturaPag != value))
				{
					this._fat_idFaturaPag = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_idFatura", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid fat_idFatura
		{
			get
			{
				return this._fat_idFatura;
			}
			set
			{
				if ((this._fat_idFatura != value))
				{
					this._fat_idFatura = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_idPag", DbType="Int NOT NULL")]
		public int fat_idPag
		{
			get
			{
				return this._fat_idPag;
			}
			set
			{
				if ((this._fat_idPag != value))
				{
					this._fat_idPag = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_descPag", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string fat_descPag
		{
			get
			{
				return this._fat_descPag;
			}
			set
			{
				if ((this._fat_descPag != value))
				{
					this._fat_descPag = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_vDesc", DbType="Decimal(15,2) NOT NULL")]
		public decimal fat_vDesc
		{
			get
			{
				return this._fat_vDesc;
			}
			set
			{
				if ((this._fat_vDesc != value))
				{
					this._fat_vDesc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_vAcresc", DbType="Decimal(15,2) NOT NULL")]
		public decimal fat_vAcresc
		{
			get
			{
				return this._fat_vAcresc;
			}
			set
			{
				if ((this._fat_vAcresc != value))
				{
					this._fat_vAcresc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_vPago", DbType="Decimal(15,2) NOT NULL")]
		public decimal fat_vPago
		{
			get
			{
				return this._fat_vPago;
			}
			set
			{
				if ((this._fat_vPago != value))
				{
					this._fat_vPago = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_qtdParcelas", DbType="Int NOT NULL")]
		public int fat_qtdParcelas
		{
			get
			{
				return this._fat_qtdParcelas;
			}
			set
			{
				if ((this._fat_qtdParcelas != value))
				{
					this._fat_qtdParcelas = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_indStatus", DbType="Int NOT NULL")]
		public int fat_indStatus
		{
			get
			{
				return this._fat_indStatus;
			}
			set
			{
				if ((this._fat_indStatus != value))
				{
					this._fat_indStatus = value;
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
					this._sys_idInsert = value;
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
					this._sys_dInsert = value;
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
					this._sys_dUpdate = value;
				}
			}
		}
	}
	
	public class fn_tbMovFaturaTefsStatusResult
	{
		
		private System.Guid _fat_idFaturaTef;

		public fn_tbMovFaturaTefsStatusResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_idFaturaTef", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid fat_idFaturaTef
		{
			get
			{
				return this._fat_idFaturaTef;
			}
			set
			{
				if ((this._fat_idFaturaTef != value))
				{
					this._fat_idFaturaTef = value;
				}
			}
		}
	}
	
	public class fn_tbMovFaturaVPagResult
	{
		
		private System.Guid _mov_idMov;
		
		private int _mov_tpMov;
		
		private string _mov_descTpMov;

		private int _mov_nnf;
		
		private decimal _mov_vFinal;
		
		private decimal _mov_vPago;
		
		private decimal _mov_vTroco;
		
		private System.DateTime _sys_dUpdate;

		public fn_tbMovFaturaVPagResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idMov", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid mov_idMov
		{
			get
			{
				return this._mov_idMov;
			}
			set
			{
				if ((this._mov_idMov != value))
				{
					this._mov_idMov = value;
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
					this._mov_tpMov = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_descTpMov", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string mov_descTpMov
		{
			get
			{
				return this._mov_descTpMov;
			}
			set
			{
				if ((this._mov_descTpMov != value))
				{
					this._mov_descTpMov = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_nnf", DbType="Int NOT NULL")]
		public int mov_nnf
		{
			get
			{
				return this._mov_nnf;
			}
			set
			{
				if ((this._mov_nnf != value))
				{
					this._mov_nnf = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vFinal", DbType="Decimal(15,2) NOT NULL")]
		public decimal mov_vFinal
		{
			get
			{
				return this._mov_vFinal;
			}
			set
			{
				if ((this._mov_vFinal != value))
				{
					this._mov_vFinal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vPago", DbType="Decimal(15,2) NOT NULL")]
		public decimal mov_vPago
		{
			get
			{
				return this._mov_vPago;
			}
			set
			{
				if ((this._mov_vPago != value))
				{
					this._mov_vPago = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vTroco", DbType="Decimal(15,2) NOT NULL")]
		public decimal mov_vTroco
		{
			get
			{
				return this._mov_vTroco;
			}
			set
			{
				if ((this._mov_vTroco != value))
				{
					this._mov_vTroco = value;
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
					this._sys_dUpdate = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
