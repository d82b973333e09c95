#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	public class fn_informacoesDetIbsUFResult
	{
		
		private System.Nullable<int> _nItem;
		
		private System.Nullable<System.Guid> _idProd;
		
		private string _CST;
		
		private string _cClassTrib;
		
		private System.Nullable<decimal> _vBC;
		
		private System.Nullable<decimal> _pIBSUF;
		
		private System.Nullable<decimal> _pDif;
		
		private System.Nullable<decimal> _vDif;
		
		private System.Nullable<decimal> _vDevTrib;
		
		private System.Nullable<decimal> _pRedAliq;
		
		private System.Nullable<decimal> _pAliqEfet;
		
		private System.Nullable<decimal> _vIBSUF;
		
		public fn_informacoesDetIbsUFResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nItem", DbType="Int")]
		public System.Nullable<int> nItem
		{
			get
			{
				return this._nItem;
			}
			set
			{
				if ((this._nItem != value))
				{
					this._nItem = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idProd", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> idProd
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CST", DbType="NVarChar(3)")]
		public string CST
		{
			get
			{
				return this._CST;
			}
			set
			{
				if ((this._CST != value))
				{
					this._CST = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cClassTrib", DbType="NVarChar(10)")]
		public string cClassTrib
		{
			get
			{
				return this._cClassTrib;
			}
			set
			{
				if ((this._cClassTrib != value))
				{
					this._cClassTrib = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vBC", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vBC
		{
			get
			{
				return this._vBC;
			}
			set
			{
				if ((this._vBC != value))
				{
					this._vBC = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pIBSUF", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pIBSUF
		{
			get
			{
				return this._pIBSUF;
			}
			set
			{
				if ((this._pIBSUF != value))
				{
					this._pIBSUF = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pDif", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pDif
		{
			get
			{
				return this._pDif;
			}
			set
			{
				if ((this._pDif != value))
				{
					this._pDif = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vDif", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vDif
		{
			get
			{
				return this._vDif;
			}
			set
			{
				if ((this._vDif != value))
				{
					this._vDif = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vDevTrib", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vDevTrib
		{
			get
			{
				return this._vDevTrib;
			}
			set
			{
				if ((this._vDevTrib != value))
				{
					this._vDevTrib = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pRedAliq", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pRedAliq
		{
			get
			{
				return this._pRedAliq;
			}
			set
			{
				if ((this._pRedAliq != value))
				{
					this._pRedAliq = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pAliqEfet", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pAliqEfet
		{
			get
			{
				return this._pAliqEfet;
			}
			set
			{
				if ((this._pAliqEfet != value))
				{
					this._pAliqEfet = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vIBSUF", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vIBSUF
		{
			get
			{
				return this._vIBSUF;
			}
			set
			{
				if ((this._vIBSUF != value))
				{
					this._vIBSUF = value;
				}
			}
		}
	}
	
	public class fn_informacoesDetIcmsResult
	{
		
		private System.Nullable<int> _nItem;
		
		private System.Nullable<System.Guid> _idProd;
		
		private System.Nullable<int> _orig;
		
		private string _CST;
		
		private string _CSOSN;
		
		private System.Nullable<int> _modBC;
		
		private System.Nullable<decimal> _vBC;
		
		private System.Nullable<decimal> _pRedBC;
		
		private System.Nullable<decimal> _pICMS;
		
		private System.Nullable<decimal> _vICMS;
		
		private System.Nullable<decimal> _vICMSOp;
		
		private System.Nullable<decimal> _pDif;
		
		private System.Nullable<decimal> _vICMSDif;
		
		private System.Nullable<int> _modBCST;
		
		private System.Nullable<decimal> _pMVAST;
		
		private System.Nullable<decimal> _pRedBCST;
		
		private System.Nullable<decimal> _vBCST;
		
		private System.Nullable<decimal> _pICMSST;
		
		private System.Nullable<decimal> _vICMSST;
		
		private System.Nullable<decimal> _vBCSTRet;
		
		private System.Nullable<decimal> _vICMSSTRet;
		
		private System.Nullable<decimal> _vBCSTDest;
		
		private System.Nullable<decimal> _vICMSSTDest;
		
		private System.Nullable<decimal> _pBCOp;
		
		private string _UFST;
		
		private System.Nullable<decimal> _pCredSN;
		
		private System.Nullable<decimal> _vCredICMSSN;
		
		private System.Nullable<decimal> _vICMSDeson;
		
		private System.Nullable<int> _motDesICMS;
		
		public fn_informacoesDetIcmsResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nItem", DbType="Int")]
		public System.Nullable<int> nItem
		{
			get
			{
				return this._nItem;
			}
			set
			{
				if ((this._nItem != value))
				{
					this._nItem = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idProd", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> idProd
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_orig", DbType="Int")]
		public System.Nullable<int> orig
		{
			get
			{
				return this._orig;
			}
			set
			{
				if ((this._orig != value))
				{
					this._orig = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CST", DbType="NVarChar(3)")]
		public string CST
		{
			get
			{
				return this._CST;
			}
			set
			{
				if ((this._CST != value))
				{
					this._CST = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CSOSN", DbType="NVarChar(3)")]
		public string CSOSN
		{
			get
			{
				return this._CSOSN;
			}
			set
			{
				if ((this._CSOSN != value))
				{
					this._CSOSN = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_modBC", DbType="Int")]
		public System.Nullable<int> modBC
		{
			get
			{
				return this._modBC;
			}
			set
			{
				if ((this._modBC != value))
				{
					this._modBC = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vBC", DbType="Decimal(18,4)")]
		public System.Nullable<decimal> vBC
		{
			get
			{
				return this._vBC;
			}
			set
			{
				if ((this._vBC != value))
				{
					this._vBC = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pRedBC", DbType="Decimal(18,4)")]
		public System.Nullable<decimal> pRedBC
		{
			get
			{
				return this._pRedBC;
			}
			set
			{
				if ((this._pRedBC != value))
				{
					this._pRedBC = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pICMS", DbType="Decimal(18,4)")]
		public System.Nullable<decimal> pICMS
		{
			get
			{
				return this._pICMS;
			}
			set
			{
				if ((this._pICMS != value))
				{
					this._pICMS = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vICMS", DbType="Decimal(18,4)")]
		public System.Nullable<decimal> vICMS
		{
			get
			{
				return this._vICMS;
			}
			set
			{
				if ((this._vICMS != value))
				{
					this._vICMS = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vICMSOp", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vICMSOp
		{
			get
			{
				return this._vICMSOp;
			}
			set
			{
				if ((this._vICMSOp != value))
				{
					this._vICMSOp = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pDif", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pDif
		{
			get
			{
				return this._pDif;
			}
			set
			{
				if ((this._pDif != value))
				{
					this._pDif = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vICMSDif", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vICMSDif
		{
			get
			{
				return this._vICMSDif;
			}
			set
			{
				if ((this._vICMSDif != value))
				{
					this._vICMSDif = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_modBCST", DbType="Int")]
		public System.Nullable<int> modBCST
		{
			get
			{
				return this._modBCST;
			}
			set
			{
				if ((this._modBCST != value))
				{
					this._modBCST = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pMVAST", DbType="Decimal(18,4)")]
		public System.Nullable<decimal> pMVAST
		{
			get
			{
				return this._pMVAST;
			}
			set
			{
				if ((this._pMVAST != value))
				{
					this._pMVAST = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pRedBCST", DbType="Decimal(18,4)")]
		public System.Nullable<decimal> pRedBCST
		{
			get
			{
				return this._pRedBCST;
			}
			set
			{
				if ((this._pRedBCST != value))
				{
					this._pRedBCST = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vBCST", DbType="Decimal(18,4)")]
		public System.Nullable<decimal> vBCST
		{
			get
			{
				return this._vBCST;
			}
			set
			{
				if ((this._vBCST != value))
				{
					this._vBCST = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pICMSST", DbType="Decimal(18,4)")]
		public System.Nullable<decimal> pICMSST
		{
			get
			{
				return this._pICMSST;
			}
			set
			{
				if ((this._pICMSST != value))
				{
					this._pICMSST = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vICMSST", DbType="Decimal(18,4)")]
		public System.Nullable<decimal> vICMSST
		{
			get
			{
				return this._vICMSST;
			}
			set
			{
				if ((this._vICMSST != value))
				{
					this._vICMSST = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vBCSTRet", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vBCSTRet
		{
			get
			{
				return this._vBCSTRet;
			}
			set
			{
				if ((this._vBCSTRet != value))
				{
					this._vBCSTRet = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vICMSSTRet", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vICMSSTRet
		{
			get
			{
				return this._vICMSSTRet;
			}
			set
			{
				if ((this._vICMSSTRet != value))
				{
					this._vICMSSTRet = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vBCSTDest", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vBCSTDest
		{
			get
			{
				return this._vBCSTDest;
			}
			set
			{
				if ((this._vBCSTDest != value))
				{
					this._vBCSTDest = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vICMSSTDest", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vICMSSTDest
		{
			get
			{
				return this._vICMSSTDest;
			}
			set
			{
				if ((this._vICMSSTDest != value))
				{
					this._vICMSSTDest = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pBCOp", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pBCOp
		{
			get
			{
				return this._pBCOp;
			}
			set
			{
				if ((this._pBCOp != value))
				{
					this._pBCOp = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UFST", DbType="Char(2)")]
		public string UFST
		{
			get
			{
				return this._UFST;
			}
			set
			{
				if ((this._UFST != value))
				{
					this._UFST = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pCredSN", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pCredSN
		{
			get
			{
				return this._pCredSN;
			}
			set
			{
				if ((this._pCredSN != value))
				{
					this._pCredSN = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vCredICMSSN", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vCredICMSSN
		{
			get
			{
				return this._vCredICMSSN;
			}
			set
			{
				if ((this._vCredICMSSN != value))
				{
					this._vCredICMSSN = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vICMSDeson", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vICMSDeson
		{
			get
			{
				return this._vICMSDeson;
			}
			set
			{
				if ((this._vICMSDeson != value))
				{
					this._vICMSDeson = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_motDesICMS", DbType="Int")]
		public System.Nullable<int> motDesICMS
		{
			get
			{
				return this._motDesICMS;
			}
			set
			{
				if ((this._motDesICMS != value))
				{
					this._motDesICMS = value;
				}
			}
		}
	}
	
	public class fn_informacoesDetISResult
	{
		
		private System.Nullable<int> _nItem;
		
		private System.Nullable<System.Guid> _idProd;
		
		private string _CSTIS;
		
		private string _cClassTribIS;
		
		private System.Nullable<decimal> _vBCIS;
		
		private System.Nullable<decimal> _pIS;
		
		private System.Nullable<decimal> _pISEspec;
		
		private System.Nullable<decimal> _vIS;
		
		private string _uTrib;
		
		private System.Nullable<decimal> _qTrib;
		
		public fn_informacoesDetISResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nItem", DbType="Int")]
		public System.Nullable<int> nItem
		{
			get
			{
				return this._nItem;
			}
			set
			{
				if ((this._nItem != value))
				{
					this._nItem = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idProd", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> idProd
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CSTIS", DbType="NVarChar(3)")]
		public string CSTIS
		{
			get
			{
				return this._CSTIS;
			}
			set
			{
				if ((this._CSTIS != value))
				{
					this._CSTIS = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cClassTribIS", DbType="NVarChar(10)")]
		public string cClassTribIS
		{
			get
			{
				return this._cClassTribIS;
			}
			set
			{
				if ((this._cClassTribIS != value))
				{
					this._cClassTribIS = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vBCIS", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vBCIS
		{
			get
			{
				return this._vBCIS;
			}
			set
			{
				if ((this._vBCIS != value))
				{
					this._vBCIS = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pIS", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pIS
		{
			get
			{
				return this._pIS;
			}
			set
			{
				if ((this._pIS != value))
				{
					this._pIS = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pISEspec", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pISEspec
		{
			get
			{
				return this._pISEspec;
			}
			set
			{
				if ((this._pISEspec != value))
				{
					this._pISEspec = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vIS", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vIS
		{
			get
			{
				return this._vIS;
			}
			set
			{
				if ((this._vIS != value))
				{
					this._vIS = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uTrib", DbType="NVarChar(6)")]
		public string uTrib
		{
			get
			{
				return this._uTrib;
			}
			set
			{
				if ((this._uTrib != value))
				{
					this._uTrib = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_qTrib", DbType="Decimal(15,4)")]
		public System.Nullable<decimal> qTrib
		{
			get
			{
				return this._qTrib;
			}
			set
			{
				if ((this._qTrib != value))
				{
					this._qTrib = value;
				}
			}
		}
	}
	
	public class fn_informacoesDetPISResult
	{
		
		private System.Nullable<int> _nItem;
		
		private System.Nullable<System.Guid> _idProd;
		
		private string _CST;
		
		private System.Nullable<decimal> _vBC;
		
		private System.Nullable<decimal> _pPIS;
		
		private System.Nullable<decimal> _qBCProd;
		
		private System.Nullable<decimal> _vAliqProd;
		
		private System.Nullable<decimal> _vPIS;
		
		public fn_informacoesDetPISResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nItem", DbType="Int")]
		public System.Nullable<int> nItem
		{
			get
			{
				return this._nItem;
			}
			set
			{
				if ((this._nItem != value))
				{
					this._nItem = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idProd", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> idProd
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CST", DbType="NVarChar(2)")]
		public string CST
		{
			get
			{
				return this._CST;
			}
			set
			{
				if ((this._CST != value))
				{
					this._CST = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vBC", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vBC
		{
			get
			{
				return this._vBC;
			}
			set
			{
				if ((this._vBC != value))
				{
					this._vBC = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pPIS", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pPIS
		{
			get
			{
				return this._pPIS;
			}
			set
			{
				if ((this._pPIS != value))
				{
					this._pPIS = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_qBCProd", DbType="Decimal(16,4)")]
		public System.Nullable<decimal> qBCProd
		{
			get
			{
				return this._qBCProd;
			}
			set
			{
				if ((this._qBCProd != value))
				{
					this._qBCProd = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vAliqProd", DbType="Decimal(15,4)")]
		public System.Nullable<decimal> vAliqProd
		{
			get
			{
				return this._vAliqProd;
			}
			set
			{
				if ((this._vAliqProd != value))
				{
					this._vAliqProd = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vPIS", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vPIS
		{
			get
			{
				return this._vPIS;
			}
			set
			{
				if ((this._vPIS != value))
				{
					this._vPIS = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
