/*
 * Holds one row of a query result as a plain data object, with one private field and one public
 * property per column. LINQ to SQL fills instances through the ColumnAttribute on each property:
 * Storage names the private field to populate, and DbType records the SQL Server column type
 * expected. Every column is typed as Nullable<T> or string, so a NULL in any column arrives as
 * null instead of failing conversion. Properties share no state, and no call order is required.
 * Setters only skip rewriting an equal value and raise no change notifications.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace JalviVan.Fit.Classe.linq
{
	/// <summary>
	/// Carries no validation or cross-field rules, so any mix of null and non-null columns can be
	/// represented, including a row where every column is null.
	/// </summary>
	public class fn_informacoesDetProdResult
	{

		/// <summary>
		/// Each Storage string in the attributes below names one of these fields by text. Renaming
		/// a field without changing its Storage value breaks the mapping, and the compiler does not
		/// check the string.
		/// </summary>
		private System.Nullable<int> _nItem;

		private System.Nullable<System.Guid> _idProd;

		private System.Nullable<System.Guid> _idMov;

		private System.Nullable<int> _idProduto;

		private System.Nullable<int> _idVendedor;

		/// <summary>
		/// String fields need no Nullable wrapper because string is already a reference type; a
		/// NULL column leaves them null, which is distinct from an empty string.
		/// </summary>
		private string _cProd;

		private string _cEan;

		private string _xProd;

		private string _NCM;

		private string _NVE;

		private string _CEST;

		/// <summary>
		/// Held as a nullable int, so a leading-zero text value cannot be kept here; the column
		/// type in the attribute is Int.
		/// </summary>
		private System.Nullable<int> _EXTIPI;

		private System.Nullable<int> _CFOP;

		private string _uCom;

		private System.Nullable<decimal> _qCom;

		private System.Nullable<decimal> _vUnCom;

		private System.Nullable<decimal> _vProd;

		private string _cEANTrib;

		private string _uTrib;

		private System.Nullable<decimal> _qTrib;

		private System.Nullable<decimal> _vUnTrib;

		private System.Nullable<decimal> _vFrete;

		private System.Nullable<decimal> _vSeg;

		private System.Nullable<decimal> _vDesc;

		private System.Nullable<decimal> _vOutro;

		private System.Nullable<decimal> _vDescUsuario;

		private System.Nullable<decimal> _vRatDesc;

		private System.Nullable<decimal> _vOutroUsuario;

		private System.Nullable<decimal> _vRatAcr;

		private System.Nullable<System.Guid> _idPromocao;

		private string _descPromocao;

		private System.Nullable<int> _tpPromocao;

		private System.Nullable<decimal> _qPromocao;

		private System.Nullable<decimal> _totDescPromocao;

		private System.Nullable<decimal> _vDescPromocao;

		/// <summary>
		/// A NULL column leaves this as null rather than DateTime.MinValue, so callers must check
		/// HasValue before reading Value.
		/// </summary>
		private System.Nullable<System.DateTime> _sys_dUpdatePromocao;

		private System.Nullable<int> _indTot;

		private string _xPed;

		private System.Nullable<int> _nItemPed;

		private string _nFCI;

		private string _cProdANP;

		private System.Nullable<decimal> _pMixGN;

		private string _CODIF;

		private System.Nullable<decimal> _qTemp;

		private System.Nullable<decimal> _pDevol;

		private System.Nullable<decimal> _vIPIDevol;

		private string _infAdProd;

		private System.Nullable<decimal> _vTotTrib;

		private System.Nullable<decimal> _pTotTrib;

		private System.Nullable<decimal> _pTotTribFed;

		private System.Nullable<decimal> _pTotTribEst;

		private System.Nullable<decimal> _pTotTribMun;

		private System.Nullable<decimal> _vIPI;

		private System.Nullable<decimal> _vFCPST;

		private System.Nullable<decimal> _vIi;

		private System.Nullable<int> _indStatus;

		/// <summary>
		/// These eight string fields, through _devolucao_venda, all map to NVarChar(2000) columns
		/// and hold text. Nothing in this class parses them into other types.
		/// </summary>
		private string _idPosto;

		private string _idTerminal;

		private string _idImpV4;

		private string _devolucao_emitDoc;

		private string _devolucao_dtEmissao;

		private string _devolucao_idVale;

		private string _devolucao_serie;

		private string _devolucao_venda;

		private System.Nullable<System.Guid> _idProdPai;

		private System.Nullable<int> _tpProduto;

		private System.Nullable<int> _indFin;

		private System.Nullable<System.Guid> _idFaturaPag;

		/// <summary>
		/// Leaves every field at its default, null for all Nullable&lt;T&gt; and string fields, so
		/// an instance built by hand reads as a row of all-NULL columns until properties are set.
		/// </summary>
		public fn_informacoesDetProdResult()
		{
		}

		/// <summary>
		/// DbType Int corresponds to a 32-bit int. The Nullable&lt;int&gt; property type lets a
		/// NULL column come through as null instead of throwing during materialization.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nItem", DbType="Int")]
		public System.Nullable<int> nItem
		{
			// Returns the field exactly as stored; null is never replaced by zero here, so callers
			// doing arithmetic must handle null themselves.
			get
			{
				return this._nItem;
			}
			set
			{
				// The lifted != on Nullable<int> treats null and a value as unequal and two nulls
				// as equal. Setting null over null therefore skips the assignment, which has the
				// same result as assigning, since nothing else happens in the setter.
				if ((this._nItem != value))
				{
					this._nItem = value;
				}
			}
		}

		/// <summary>
		/// UniqueIdentifier columns map to System.Guid; a NULL column yields a null
		/// Nullable&lt;Guid&gt;, not Guid.Empty.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idProd", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> idProd
		{
			get
			{
				return this._idProd;
			}
			set
			{
				// Guid equality compares all 16 bytes, so only an identical identifier counts as
				// unchanged.
				if ((this._idProd != value))
				{
					this._idProd = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idMov", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> idMov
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idProduto", DbType="Int")]
		public System.Nullable<int> idProduto
		{
			get
			{
				return this._idProduto;
			}
			set
			{
				if ((this._idProduto != value))
				{
					this._idProduto = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idVendedor", DbType="Int")]
		public System.Nullable<int> idVendedor
		{
			get
			{
				return this._idVendedor;
			}
			set
			{
				if ((this._idVendedor != value))
				{
					this._idVendedor = value;
				}
			}
		}

		/// <summary>
		/// The NVarChar length is not enforced in this setter; a 61-character string is stored here
		/// unchanged, and the 60-character limit applies only on the database side.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cProd", DbType="NVarChar(60)")]
		public string cProd
		{
			get
			{
				return this._cProd;
			}
			set
			{
				// For strings, != uses the string operator, which compares contents ordinally and
				// not references. Two separate instances holding the same text count as equal, and
				// "a" versus "A" counts as a change.
				if ((this._cProd != value))
				{
					this._cProd = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cEan", DbType="NVarChar(14)")]
		public string cEan
		{
			get
			{
				return this._cEan;
			}
			set
			{
				if ((this._cEan != value))
				{
					this._cEan = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xProd", DbType="NVarChar(120)")]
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

		/// <summary>
		/// The NVarChar(8) limit is not enforced by this property either; the value is kept as
		/// text, so leading zeros survive.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NCM", DbType="NVarChar(8)")]
		public string NCM
		{
			get
			{
				return this._NCM;
			}
			set
			{
				if ((this._NCM != value))
				{
					this._NCM = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NVE", DbType="NVarChar(6)")]
		public string NVE
		{
			get
			{
				return this._NVE;
			}
			set
			{
				if ((this._NVE != value))
				{
					this._NVE = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CEST", DbType="NVarChar(7)")]
		public string CEST
		{
			get
			{
				return this._CEST;
			}
			set
			{
				if ((this._CEST != value))
				{
					this._CEST = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EXTIPI", DbType="Int")]
		public System.Nullable<int> EXTIPI
		{
			get
			{
				return this._EXTIPI;
			}
			set
			{
				if ((this._EXTIPI != value))
				{
					this._EXTIPI = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CFOP", DbType="Int")]
		public System.Nullable<int> CFOP
		{
			get
			{
				return this._CFOP;
			}
			set
			{
				if ((this._CFOP != value))
				{
					this._CFOP = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uCom", DbType="NVarChar(6)")]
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

		/// <summary>
		/// Decimal(16,4) allows 16 digits with 4 after the point, leaving 12 before it, so the
		/// largest column value is 999,999,999,999.9999. A C# decimal holds more, and nothing here
		/// rounds to 4 places.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_qCom", DbType="Decimal(16,4)")]
		public System.Nullable<decimal> qCom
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

		/// <summary>
		/// Decimal(21,10) leaves 11 integer digits and 10 fractional digits, so a unit value such
		/// as 12.3456789012 fits. An eleventh fractional digit would be lost only on the database
		/// side, not in this property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vUnCom", DbType="Decimal(21,10)")]
		public System.Nullable<decimal> vUnCom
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

		/// <summary>
		/// Decimal(15,2) leaves 13 integer digits and 2 decimals. Lifted arithmetic on
		/// Nullable&lt;decimal&gt; propagates null: vProd 10.00 plus a null vFrete gives null, not
		/// 10.00, so callers combining these columns should coalesce first.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vProd", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vProd
		{
			get
			{
				return this._vProd;
			}
			set
			{
				// Nullable<decimal> != compares numeric value, so 1.0 and 1.00 count as equal and
				// the second assignment is skipped, keeping the earlier scale.
				if ((this._vProd != value))
				{
					this._vProd = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cEANTrib", DbType="NVarChar(14)")]
		public string cEANTrib
		{
			get
			{
				return this._cEANTrib;
			}
			set
			{
				if ((this._cEANTrib != value))
				{
					this._cEANTrib = value;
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_qTrib", DbType="Decimal(16,4)")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vUnTrib", DbType="Decimal(21,10)")]
		public System.Nullable<decimal> vUnTrib
		{
			get
			{
				return this._vUnTrib;
			}
			set
			{
				if ((this._vUnTrib != value))
				{
					this._vUnTrib = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vFrete", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vFrete
		{
			get
			{
				return this._vFrete;
			}
			set
			{
				if ((this._vFrete != value))
				{
					this._vFrete = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vSeg", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vSeg
		{
			get
			{
				return this._vSeg;
			}
			set
			{
				if ((this._vSeg != value))
				{
					this._vSeg = value;
				}
			}
		}

		/// <summary>
		/// Shares the Decimal(15,2) shape of the other monetary columns; a value such as 0.005 has
		/// more decimals than the column holds, but this setter keeps all of them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vDesc", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vDesc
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vOutro", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vOutro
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vDescUsuario", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vDescUsuario
		{
			get
			{
				return this._vDescUsuario;
			}
			set
			{
				if ((this._vDescUsuario != value))
				{
					this._vDescUsuario = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vRatDesc", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vRatDesc
		{
			get
			{
				return this._vRatDesc;
			}
			set
			{
				if ((this._vRatDesc != value))
				{
					this._vRatDesc = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vOutroUsuario", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vOutroUsuario
		{
			get
			{
				return this._vOutroUsuario;
			}
			set
			{
				if ((this._vOutroUsuario != value))
				{
					this._vOutroUsuario = value;
				}
			}
		}

		/// <summary>
		/// Same Decimal(15,2) mapping as the preceding columns. The value is stored as received and
		/// is not checked against any other field in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vRatAcr", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vRatAcr
		{
			get
			{
				return this._vRatAcr;
			}
			set
			{
				if ((this._vRatAcr != value))
				{
					this._vRatAcr = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idPromocao", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> idPromocao
		{
			get
			{
				return this._idPromocao;
			}
			set
			{
				if ((this._idPromocao != value))
				{
					this._idPromocao = value;
				}
			}
		}

		/// <summary>
		/// The widest text column among the promotion fields at 1000 characters; like the others,
		/// the length is not checked in the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descPromocao", DbType="NVarChar(1000)")]
		public string descPromocao
		{
			get
			{
				return this._descPromocao;
			}
			set
			{
				if ((this._descPromocao != value))
				{
					this._descPromocao = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpPromocao", DbType="Int")]
		public System.Nullable<int> tpPromocao
		{
			get
			{
				return this._tpPromocao;
			}
			set
			{
				if ((this._tpPromocao != value))
				{
					this._tpPromocao = value;
				}
			}
		}

		/// <summary>
		/// Decimal(15,4) leaves 11 integer digits and 4 decimals, so a value such as 2.5000 fits
		/// exactly.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_qPromocao", DbType="Decimal(15,4)")]
		public System.Nullable<decimal> qPromocao
		{
			get
			{
				return this._qPromocao;
			}
			set
			{
				if ((this._qPromocao != value))
				{
					this._qPromocao = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_totDescPromocao", DbType="Decimal(15,4)")]
		public System.Nullable<decimal> totDescPromocao
		{
			get
			{
				return this._totDescPromocao;
			}
			set
			{
				if ((this._totDescPromocao != value))
				{
					this._totDescPromocao = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vDescPromocao", DbType="Decimal(15,4)")]
		public System.Nullable<decimal> vDescPromocao
		{
			get
			{
				return this._vDescPromocao;
			}
			set
			{
				if ((this._vDescPromocao != value))
				{
					this._vDescPromocao = value;
				}
			}
		}

		/// <summary>
		/// Nullable&lt;DateTime&gt; != compares DateTime values by ticks and ignores DateTimeKind,
		/// so a UTC and a local value with the same ticks count as equal and the setter keeps the
		/// old one.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dUpdatePromocao", DbType="DateTime")]
		public System.Nullable<System.DateTime> sys_dUpdatePromocao
		{
			get
			{
				return this._sys_dUpdatePromocao;
			}
			set
			{
				if ((this._sys_dUpdatePromocao != value))
				{
					this._sys_dUpdatePromocao = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_indTot", DbType="Int")]
		public System.Nullable<int> indTot
		{
			get
			{
				return this._indTot;
			}
			set
			{
				if ((this._indTot != value))
				{
					this._indTot = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xPed", DbType="NVarChar(15)")]
		public string xPed
		{
			get
			{
				return this._xPed;
			}
			set
			{
				if ((this._xPed != value))
				{
					this._xPed = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nItemPed", DbType="Int")]
		public System.Nullable<int> nItemPed
		{
			get
			{
				return this._nItemPed;
			}
			set
			{
				if ((this._nItemPed != value))
				{
					this._nItemPed = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nFCI", DbType="NVarChar(36)")]
		public string nFCI
		{
			get
			{
				return this._nFCI;
			}
			set
			{
				if ((this._nFCI != value))
				{
					this._nFCI = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cProdANP", DbType="NVarChar(9)")]
		public string cProdANP
		{
			get
			{
				return this._cProdANP;
			}
			set
			{
				if ((this._cProdANP != value))
				{
					this._cProdANP = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pMixGN", DbType="Decimal(15,4)")]
		public System.Nullable<decimal> pMixGN
		{
			get
			{
				return this._pMixGN;
			}
			set
			{
				if ((this._pMixGN != value))
				{
					this._pMixGN = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CODIF", DbType="NVarChar(21)")]
		public string CODIF
		{
			get
			{
				return this._CODIF;
			}
			set
			{
				if ((this._CODIF != value))
				{
					this._CODIF = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_qTemp", DbType="Decimal(15,4)")]
		public System.Nullable<decimal> qTemp
		{
			get
			{
				return this._qTemp;
			}
			set
			{
				if ((this._qTemp != value))
				{
					this._qTemp = value;
				}
			}
		}

		/// <summary>
		/// Decimal(7,4) leaves only 3 integer digits, so the largest column value is 999.9999 and
		/// the smallest step is 0.0001.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pDevol", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pDevol
		{
			get
			{
				return this._pDevol;
			}
			set
			{
				if ((this._pDevol != value))
				{
					this._pDevol = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vIPIDevol", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vIPIDevol
		{
			get
			{
				return this._vIPIDevol;
			}
			set
			{
				if ((this._vIPIDevol != value))
				{
					this._vIPIDevol = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_infAdProd", DbType="NVarChar(500)")]
		public string infAdProd
		{
			get
			{
				return this._infAdProd;
			}
			set
			{
				if ((this._infAdProd != value))
				{
					this._infAdProd = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vTotTrib", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vTotTrib
		{
			get
			{
				return this._vTotTrib;
			}
			set
			{
				if ((this._vTotTrib != value))
				{
					this._vTotTrib = value;
				}
			}
		}

		/// <summary>
		/// Decimal(15,3) leaves 12 integer digits and 3 decimals, so a value like 12.345 fits
		/// exactly while 12.3456 has one digit more than the column holds.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pTotTrib", DbType="Decimal(15,3)")]
		public System.Nullable<decimal> pTotTrib
		{
			get
			{
				return this._pTotTrib;
			}
			set
			{
				if ((this._pTotTrib != value))
				{
					this._pTotTrib = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pTotTribFed", DbType="Decimal(15,3)")]
		public System.Nullable<decimal> pTotTribFed
		{
			get
			{
				return this._pTotTribFed;
			}
			set
			{
				if ((this._pTotTribFed != value))
				{
					this._pTotTribFed = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pTotTribEst", DbType="Decimal(15,3)")]
		public System.Nullable<decimal> pTotTribEst
		{
			get
			{
				return this._pTotTribEst;
			}
			set
			{
				if ((this._pTotTribEst != value))
				{
					this._pTotTribEst = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pTotTribMun", DbType="Decimal(15,3)")]
		public System.Nullable<decimal> pTotTribMun
		{
			get
			{
				return this._pTotTribMun;
			}
			set
			{
				if ((this._pTotTribMun != value))
				{
					this._pTotTribMun = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vIPI", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vIPI
		{
			get
			{
				return this._vIPI;
			}
			set
			{
				if ((this._vIPI != value))
				{
					this._vIPI = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vFCPST", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vFCPST
		{
			get
			{
				return this._vFCPST;
			}
			set
			{
				// Same equality guard as every other setter: an equal value is not written again,
				// and a change from a value to null is written.
				if ((this._vFCPST != value))
				{
					this._vFCPST = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vIi", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vIi
		{
			get
			{
				return this._vIi;
			}
			set
			{
				if ((this._vIi != value))
				{
					this._vIi = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_indStatus", DbType="Int")]
		public System.Nullable<int> indStatus
		{
			get
			{
				return this._indStatus;
			}
			set
			{
				if ((this._indStatus != value))
				{
					this._indStatus = value;
				}
			}
		}

		/// <summary>
		/// Though named like an identifier, this column is mapped as NVarChar(2000) text, so
		/// comparisons in the setter are textual and case-sensitive rather than Guid or numeric.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idPosto", DbType="NVarChar(2000)")]
		public string idPosto
		{
			get
			{
				return this._idPosto;
			}
			set
			{
				if ((this._idPosto != value))
				{
					this._idPosto = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idTerminal", DbType="NVarChar(2000)")]
		public string idTerminal
		{
			get
			{
				return this._idTerminal;
			}
			set
			{
				if ((this._idTerminal != value))
				{
					this._idTerminal = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idImpV4", DbType="NVarChar(2000)")]
		public string idImpV4
		{
			get
			{
				return this._idImpV4;
			}
			set
			{
				if ((this._idImpV4 != value))
				{
					this._idImpV4 = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_devolucao_emitDoc", DbType="NVarChar(2000)")]
		public string devolucao_emitDoc
		{
			get
			{
				return this._devolucao_emitDoc;
			}
			set
			{
				if ((this._devolucao_emitDoc != value))
				{
					this._devolucao_emitDoc = value;
				}
			}
		}

		/// <summary>
		/// The column is text, not DateTime; the value arrives as the string the query produced,
		/// and any parsing or format handling is left to callers.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_devolucao_dtEmissao", DbType="NVarChar(2000)")]
		public string devolucao_dtEmissao
		{
			get
			{
				return this._devolucao_dtEmissao;
			}
			set
			{
				if ((this._devolucao_dtEmissao != value))
				{
					this._devolucao_dtEmissao = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_devolucao_idVale", DbType="NVarChar(2000)")]
		public string devolucao_idVale
		{
			get
			{
				return this._devolucao_idVale;
			}
			set
			{
				if ((this._devolucao_idVale != value))
				{
					this._devolucao_idVale = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_devolucao_serie", DbType="NVarChar(2000)")]
		public string devolucao_serie
		{
			get
			{
				return this._devolucao_serie;
			}
			set
			{
				if ((this._devolucao_serie != value))
				{
					this._devolucao_serie = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_devolucao_venda", DbType="NVarChar(2000)")]
		public string devolucao_venda
		{
			get
			{
				return this._devolucao_venda;
			}
			set
			{
				if ((this._devolucao_venda != value))
				{
					this._devolucao_venda = value;
				}
			}
		}

		/// <summary>
		/// Unlike the text identifier columns above, this one is a UniqueIdentifier mapped to
		/// Nullable&lt;Guid&gt;, so a NULL column leaves it null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idProdPai", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> idProdPai
		{
			get
			{
				return this._idProdPai;
			}
			set
			{
				// Assigning the same Guid twice leaves the field unchanged; assigning null over a
				// Guid clears it.
				if ((this._idProdPai != value))
				{
					this._idProdPai = value;
				}
			}
		}

		/// <summary>
		/// An Int column kept as nullable, so zero and NULL stay distinguishable: a row with 0
		/// gives a value of 0, while a row with NULL gives null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpProduto", DbType="Int")]
		public System.Nullable<int> tpProduto
		{
			get
			{
				return this._tpProduto;
			}
			set
			{
				if ((this._tpProduto != value))
				{
					this._tpProduto = value;
				}
			}
		}

		/// <summary>
		/// Same Int mapping as tpProduto; callers reading Value without checking HasValue get an
		/// InvalidOperationException when the column was NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_indFin", DbType="Int")]
		public System.Nullable<int> indFin
		{
			get
			{
				return this._indFin;
			}
			set
			{
				if ((this._indFin != value))
				{
					this._indFin = value;
				}
			}
		}

		/// <summary>
		/// The last column in the row shape. Like the other UniqueIdentifier columns, it arrives as
		/// null when the database value is NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idFaturaPag", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> idFaturaPag
		{
			get
			{
				return this._idFaturaPag;
			}
			set
			{
				// The guard here behaves like every other setter in the class: only a different
				// value, including a change to or from null, is written.
				if ((this._idFaturaPag != value))
				{
					this._idFaturaPag = value;
				}
			}
		}
	}
}
