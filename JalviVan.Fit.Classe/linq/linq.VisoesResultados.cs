/*
 * Maps two database views and several single-row result shapes onto plain classes that LINQ to SQL
 * fills from query results. Each property's ColumnAttribute names a private field as Storage, so
 * the mapper writes the field directly when it reads a row; the public setters run only when
 * calling code assigns a value. Setters store a value only when it differs from the current one
 * and raise no change events. Neither view class marks a primary key, so LINQ to SQL can query
 * them but will not insert, update or delete through them. Warning 1591, about missing XML
 * comments on public members, is switched off for everything up to the restore at the end.
 */
#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	/// <summary>
	/// One object per row of dbo.vwRelFatos, holding Guid and integer identifiers, integer codes,
	/// short strings and decimal amounts. No column carries IsPrimaryKey, so SubmitChanges cannot
	/// write these objects back. Changing a property only alters the object in memory.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwRelFatos")]
	public class vwRelFatos
	{
		
		/// <summary>
		/// Non-nullable Guid because the column is declared UniqueIdentifier NOT NULL; the mapper
		/// writes it through Storage rather than the idProd setter.
		/// </summary>
		private System.Guid _idProd;
		
		/// <summary>
		/// Nullable because its column allows NULL, so rows with no value in that column read back
		/// as null instead of throwing.
		/// </summary>
		private System.Nullable<System.Guid> _idProdPai;
		
		private System.Guid _idMov;
		
		private System.Guid _idSessao;
		
		/// <summary>
		/// Nullable int, unlike the neighbouring identifiers, because its column is the only Int
		/// column here without NOT NULL apart from indStatusMov.
		/// </summary>
		private System.Nullable<int> _idCaixa;
		
		private int _idLoja;
		
		private int _idCadastro;
		
		private int _idVendedor;
		
		private int _idProduto;
		
		private int _CFOP;
		
		private int _nItem;
		
		private int _tpProduto;
		
		/// <summary>
		/// Backs an NVarChar(120) NOT NULL column, so values read from the view are at most 120
		/// characters.
		/// </summary>
		private string _xProd;
		
		private string _doc;
		
		private int _tpMov;
		
		private int _tpAmb;
		
		private int _tpOp;
		
		private int _tpNF;
		
		private int _serie;
		
		private int _nNF;
		
		private System.DateTime _dhEmi;
		
		private int _indEstTpMov;
		
		private int _indFinTpMov;
		
		private string _cProd;
		
		private string _uCom;
		
		/// <summary>
		/// Backs Decimal(16,4), which keeps 12 digits before the point and 4 after; 2.5 comes back
		/// as 2.5000.
		/// </summary>
		private decimal _qCom;
		
		/// <summary>
		/// Backs Decimal(21,10): 11 integer digits and 10 decimal places, the finest scale in this
		/// class alongside vOrig.
		/// </summary>
		private decimal _fator;
		
		private int _qTransf;
		
		private decimal _vCusto;
		
		private decimal _vOrig;
		
		/// <summary>
		/// One of three nullable amounts in this class, with vDescTotal and vOutrosTotal; callers
		/// need HasValue or ?? before doing arithmetic.
		/// </summary>
		private System.Nullable<decimal> _vProd;
		
		private decimal _vDesc;
		
		private System.Nullable<decimal> _vDescTotal;
		
		private decimal _vPromocao;
		
		private decimal _vOutros;
		
		private System.Nullable<decimal> _vOutrosTotal;
		
		private decimal _vFrete;
		
		private decimal _vSeg;
		
		/// <summary>
		/// Plain int, so this column holds whole numbers only, in the range of a 32-bit signed
		/// integer.
		/// </summary>
		private int _vIPI;
		
		private decimal _vIcmsST;
		
		private int _vIcmsDeson;
		
		private int _indStatusProd;
		
		/// <summary>
		/// Nullable, while indStatusProd is not, because only this column allows NULL.
		/// </summary>
		private System.Nullable<int> _indStatusMov;
		
		/// <summary>
		/// LINQ to SQL needs a public parameterless constructor to create the object before it
		/// fills the Storage fields.
		/// </summary>
		public vwRelFatos()
		{
		}
		
		/// <summary>
		/// Storage points the mapper at _idProd, so materializing rows bypasses this property's
		/// setter. The same pattern repeats for every property below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idProd", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid idProd
		{
			get
			{
				return this._idProd;
			}
			set
			{
				// Guids compare by value, so assigning the same id again changes nothing.
				if ((this._idProd != value))
				{
					this._idProd = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idProdPai", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> idProdPai
		{
			get
			{
				return this._idProdPai;
			}
			set
			{
				// Lifted nullable comparison: null against null counts as equal and is skipped,
				// while null against a Guid, or the reverse, counts as different and is stored.
				if ((this._idProdPai != value))
				{
					this._idProdPai = value;
				}
			}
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idSessao", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid idSessao
		{
			get
			{
				return this._idSessao;
			}
			set
			{
				if ((this._idSessao != value))
				{
					this._idSessao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idCaixa", DbType="Int")]
		public System.Nullable<int> idCaixa
		{
			get
			{
				return this._idCaixa;
			}
			set
			{
				if ((this._idCaixa != value))
				{
					this._idCaixa = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idLoja", DbType="Int NOT NULL")]
		public int idLoja
		{
			get
			{
				return this._idLoja;
			}
			set
			{
				if ((this._idLoja != value))
				{
					this._idLoja = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idCadastro", DbType="Int NOT NULL")]
		public int idCadastro
		{
			get
			{
				return this._idCadastro;
			}
			set
			{
				if ((this._idCadastro != value))
				{
					this._idCadastro = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idVendedor", DbType="Int NOT NULL")]
		public int idVendedor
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idProduto", DbType="Int NOT NULL")]
		public int idProduto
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CFOP", DbType="Int NOT NULL")]
		public int CFOP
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nItem", DbType="Int NOT NULL")]
		public int nItem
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpProduto", DbType="Int NOT NULL")]
		public int tpProduto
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
		/// CanBeNull=false tells LINQ to SQL the column never holds NULL. The NVarChar(120) length
		/// is the column's limit, not a check done by this setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xProd", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string xProd
		{
			get
			{
				return this._xProd;
			}
			set
			{
				// String inequality compares text, so a different string instance with the same
				// characters is not stored.
				if ((this._xProd != value))
				{
					this._xProd = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(20) NOT NULL, so at most 20 characters and never NULL when read from the view.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpMov", DbType="Int NOT NULL")]
		public int tpMov
		{
			get
			{
				return this._tpMov;
			}
			set
			{
				if ((this._tpMov != value))
				{
					this._tpMov = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpAmb", DbType="Int NOT NULL")]
		public int tpAmb
		{
			get
			{
				return this._tpAmb;
			}
			set
			{
				if ((this._tpAmb != value))
				{
					this._tpAmb = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpOp", DbType="Int NOT NULL")]
		public int tpOp
		{
			get
			{
				return this._tpOp;
			}
			set
			{
				if ((this._tpOp != value))
				{
					this._tpOp = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpNF", DbType="Int NOT NULL")]
		public int tpNF
		{
			get
			{
				return this._tpNF;
			}
			set
			{
				if ((this._tpNF != value))
				{
					this._tpNF = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_serie", DbType="Int NOT NULL")]
		public int serie
		{
			get
			{
				return this._serie;
			}
			set
			{
				if ((this._serie != value))
				{
					this._serie = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nNF", DbType="Int NOT NULL")]
		public int nNF
		{
			get
			{
				return this._nNF;
			}
			set
			{
				if ((this._nNF != value))
				{
					this._nNF = value;
				}
			}
		}
		
		/// <summary>
		/// DateTime NOT NULL maps to a non-nullable DateTime. A SQL Server datetime column cannot
		/// represent dates before 1753, so default(DateTime) used as a query parameter against it
		/// falls outside that range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dhEmi", DbType="DateTime NOT NULL")]
		public System.DateTime dhEmi
		{
			get
			{
				return this._dhEmi;
			}
			set
			{
				if ((this._dhEmi != value))
				{
					this._dhEmi = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_indEstTpMov", DbType="Int NOT NULL")]
		public int indEstTpMov
		{
			get
			{
				return this._indEstTpMov;
			}
			set
			{
				if ((this._indEstTpMov != value))
				{
					this._indEstTpMov = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_indFinTpMov", DbType="Int NOT NULL")]
		public int indFinTpMov
		{
			get
			{
				return this._indFinTpMov;
			}
			set
			{
				if ((this._indFinTpMov != value))
				{
					this._indFinTpMov = value;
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
		
		/// <summary>
		/// NVarChar(6): the shortest text column in this class, at most 6 characters.
		/// </summary>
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
		
		/// <summary>
		/// Four decimal places for quantities, while the money columns below mostly keep two.
		/// </summary>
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
		
		/// <summary>
		/// Decimal(21,10) keeps ten decimal places, e.g. 0.3333333333 for one third.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fator", DbType="Decimal(21,10) NOT NULL")]
		public decimal fator
		{
			get
			{
				return this._fator;
			}
			set
			{
				if ((this._fator != value))
				{
					this._fator = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_qTransf", DbType="Int NOT NULL")]
		public int qTransf
		{
			get
			{
				return this._qTransf;
			}
			set
			{
				if ((this._qTransf != value))
				{
					this._qTransf = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,4): 11 integer digits and 4 decimal places, two more places than the 15,2
		/// amounts below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vCusto", DbType="Decimal(15,4) NOT NULL")]
		public decimal vCusto
		{
			get
			{
				return this._vCusto;
			}
			set
			{
				if ((this._vCusto != value))
				{
					this._vCusto = value;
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
		
		/// <summary>
		/// Decimal(16,2) and nullable: a NULL in the view becomes a null vProd, so an expression
		/// like vProd ?? 0 is needed before summing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vProd", DbType="Decimal(16,2)")]
		public System.Nullable<decimal> vProd
		{
			get
			{
				return this._vProd;
			}
			set
			{
				if ((this._vProd != value))
				{
					this._vProd = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,2) NOT NULL: 13 integer digits and 2 decimal places, so 12.5 reads back as
		/// 12.50.
		/// </summary>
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
		
		/// <summary>
		/// Decimal(38,2) is SQL Server's widest precision. System.Decimal carries about 28 to 29
		/// significant digits, so only values inside that range can be read into this property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vDescTotal", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> vDescTotal
		{
			get
			{
				return this._vDescTotal;
			}
			set
			{
				if ((this._vDescTotal != value))
				{
					this._vDescTotal = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(38,4) but NOT NULL, so it maps to plain decimal. The same 28 to 29 digit limit
		/// of System.Decimal applies when reading.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vPromocao", DbType="Decimal(38,4) NOT NULL")]
		public decimal vPromocao
		{
			get
			{
				return this._vPromocao;
			}
			set
			{
				if ((this._vPromocao != value))
				{
					this._vPromocao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vOutros", DbType="Decimal(15,2) NOT NULL")]
		public decimal vOutros
		{
			get
			{
				return this._vOutros;
			}
			set
			{
				if ((this._vOutros != value))
				{
					this._vOutros = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable counterpart to vOutros, with the same wide Decimal(38,2) type as vDescTotal.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vOutrosTotal", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> vOutrosTotal
		{
			get
			{
				return this._vOutrosTotal;
			}
			set
			{
				if ((this._vOutrosTotal != value))
				{
					this._vOutrosTotal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vFrete", DbType="Decimal(15,2) NOT NULL")]
		public decimal vFrete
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vSeg", DbType="Decimal(15,2) NOT NULL")]
		public decimal vSeg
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
		/// Mapped as Int NOT NULL, so this value arrives as a whole number, unlike vIcmsST next to
		/// it, which is Decimal(15,2).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vIPI", DbType="Int NOT NULL")]
		public int vIPI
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vIcmsST", DbType="Decimal(15,2) NOT NULL")]
		public decimal vIcmsST
		{
			get
			{
				return this._vIcmsST;
			}
			set
			{
				if ((this._vIcmsST != value))
				{
					this._vIcmsST = value;
				}
			}
		}
		
		/// <summary>
		/// Also Int NOT NULL, so only whole values in the int range can be held here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vIcmsDeson", DbType="Int NOT NULL")]
		public int vIcmsDeson
		{
			get
			{
				return this._vIcmsDeson;
			}
			set
			{
				if ((this._vIcmsDeson != value))
				{
					this._vIcmsDeson = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_indStatusProd", DbType="Int NOT NULL")]
		public int indStatusProd
		{
			get
			{
				return this._indStatusProd;
			}
			set
			{
				if ((this._indStatusProd != value))
				{
					this._indStatusProd = value;
				}
			}
		}
		
		/// <summary>
		/// Only the lifted comparison differs from indStatusProd: assigning null over null is
		/// skipped.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_indStatusMov", DbType="Int")]
		public System.Nullable<int> indStatusMov
		{
			get
			{
				return this._indStatusMov;
			}
			set
			{
				if ((this._indStatusMov != value))
				{
					this._indStatusMov = value;
				}
			}
		}
	}

	/// <summary>
	/// One object per row of dbo.vwTelaConfiguracoesIntegracoes. Each row combines a tpConfig code
	/// with api_ columns: text values, a group name, a width, decimal minimum and maximum, a
	/// control type, two text settings and an ordering number. Like vwRelFatos it has no primary
	/// key column, so it can be queried but not written back through SubmitChanges.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwTelaConfiguracoesIntegracoes")]
	public class vwTelaConfiguracoesIntegracoes
	{
		
		private int _tpConfig;
		
		/// <summary>
		/// Backs an IDENTITY column, so its value comes from the database and not from code in this
		/// class.
		/// </summary>
		private int _api_idApi;
		
		private int _api_cod;
		
		/// <summary>
		/// NVarChar(60) without NOT NULL or CanBeNull=false, so this description may read back as
		/// null.
		/// </summary>
		private string _api_descConfig;
		
		/// <summary>
		/// NVarChar(MAX) NOT NULL, so it has no fixed length limit but is never NULL when read.
		/// </summary>
		private string _api_vConfig;
		
		private string _api_xGrupoConfig;
		
		private int _api_xWidth;
		
		/// <summary>
		/// Decimal(15,4): 11 integer digits and 4 decimal places. api_xVmax below uses the same
		/// type.
		/// </summary>
		private decimal _api_xVmin;
		
		private decimal _api_xVmax;
		
		/// <summary>
		/// The only nullable decimal in this class; a NULL in the view gives null here.
		/// </summary>
		private System.Nullable<decimal> _api_xAcresc;
		
		private int _api_xTpControle;
		
		private string _api_xTpTxtZenlenex;
		
		private string _api_xItemDropZenlenex;
		
		private int _api_xOrdem;
		
		/// <summary>
		/// Required parameterless constructor, so LINQ to SQL can build rows before writing the
		/// Storage fields.
		/// </summary>
		public vwTelaConfiguracoesIntegracoes()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpConfig", DbType="Int NOT NULL")]
		public int tpConfig
		{
			get
			{
				return this._tpConfig;
			}
			set
			{
				if ((this._tpConfig != value))
				{
					this._tpConfig = value;
				}
			}
		}
		
		/// <summary>
		/// IsDbGenerated marks the value as produced by the database, and AutoSync.Always tells
		/// LINQ to SQL to re-read it after inserts and updates. Without a primary key this class is
		/// never written back, so the value comes only from queries.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_api_idApi", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int api_idApi
		{
			get
			{
				return this._api_idApi;
			}
			set
			{
				// Writes go only to the in-memory object; nothing here sends the new value to the
				// database.
				if ((this._api_idApi != value))
				{
					this._api_idApi = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_api_cod", DbType="Int NOT NULL")]
		public int api_cod
		{
			get
			{
				return this._api_cod;
			}
			set
			{
				if ((this._api_cod != value))
				{
					this._api_cod = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_api_descConfig", DbType="NVarChar(60)")]
		public string api_descConfig
		{
			get
			{
				return this._api_descConfig;
			}
			set
			{
				if ((this._api_descConfig != value))
				{
					this._api_descConfig = value;
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false with NVarChar(MAX): any length the column allows, but never null when
		/// read from the view.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_api_vConfig", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string api_vConfig
		{
			get
			{
				return this._api_vConfig;
			}
			set
			{
				if ((this._api_vConfig != value))
				{
					this._api_vConfig = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(60) NOT NULL, at most 60 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_api_xGrupoConfig", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string api_xGrupoConfig
		{
			get
			{
				return this._api_xGrupoConfig;
			}
			set
			{
				if ((this._api_xGrupoConfig != value))
				{
					this._api_xGrupoConfig = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_api_xWidth", DbType="Int NOT NULL")]
		public int api_xWidth
		{
			get
			{
				return this._api_xWidth;
			}
			set
			{
				if ((this._api_xWidth != value))
				{
					this._api_xWidth = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_api_xVmin", DbType="Decimal(15,4) NOT NULL")]
		public decimal api_xVmin
		{
			get
			{
				return this._api_xVmin;
			}
			set
			{
				if ((this._api_xVmin != value))
				{
					this._api_xVmin = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_api_xVmax", DbType="Decimal(15,4) NOT NULL")]
		public decimal api_xVmax
		{
			get
			{
				return this._api_xVmax;
			}
			set
			{
				if ((this._api_xVmax != value))
				{
					this._api_xVmax = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_api_xAcresc", DbType="Decimal(15,4)")]
		public System.Nullable<decimal> api_xAcresc
		{
			get
			{
				return this._api_xAcresc;
			}
			set
			{
				if ((this._api_xAcresc != value))
				{
					this._api_xAcresc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_api_xTpControle", DbType="Int NOT NULL")]
		public int api_xTpControle
		{
			get
			{
				return this._api_xTpControle;
			}
			set
			{
				if ((this._api_xTpControle != value))
				{
					this._api_xTpControle = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(60) NOT NULL, so it arrives as a string of at most 60 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_api_xTpTxtZenlenex", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string api_xTpTxtZenlenex
		{
			get
			{
				return this._api_xTpTxtZenlenex;
			}
			set
			{
				if ((this._api_xTpTxtZenlenex != value))
				{
					this._api_xTpTxtZenlenex = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) NOT NULL like api_vConfig, so the text is unbounded but always present.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_api_xItemDropZenlenex", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string api_xItemDropZenlenex
		{
			get
			{
				return this._api_xItemDropZenlenex;
			}
			set
			{
				if ((this._api_xItemDropZenlenex != value))
				{
					this._api_xItemDropZenlenex = value;
				}
			}
		}
		
		/// <summary>
		/// Plain int NOT NULL; sorting on it gives a stable order only where the view provides
		/// distinct values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_api_xOrdem", DbType="Int NOT NULL")]
		public int api_xOrdem
		{
			get
			{
				return this._api_xOrdem;
			}
			set
			{
				if ((this._api_xOrdem != value))
				{
					this._api_xOrdem = value;
				}
			}
		}
	}
	
	/// <summary>
	/// No TableAttribute, so this type is not tied to a table. It is a row shape that LINQ to SQL
	/// can fill from a result set with one mov_id column.
	/// </summary>
	public class if_xmlSatCancelamentoResult
	{
		
		private string _mov_id;
		
		public if_xmlSatCancelamentoResult()
		{
		}
		
		/// <summary>
		/// NVarChar(47) NOT NULL, so each value read is a string of at most 47 characters and never
		/// null.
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
				// String inequality compares content, so reassigning equal text leaves the field
				// untouched.
				if ((this._mov_id != value))
				{
					this._mov_id = value;
				}
			}
		}
	}

	/// <summary>
	/// Row shape with three columns, an Xml value, a text value and a Guid. Each of them allows
	/// NULL.
	/// </summary>
	public class is_Arq60Result
	{
		
		/// <summary>
		/// An Xml column maps to XElement, so the mapper hands over parsed XML rather than raw
		/// text.
		/// </summary>
		private System.Xml.Linq.XElement _retXml;
		
		private string _ret;
		
		private System.Nullable<System.Guid> _retId;
		
		public is_Arq60Result()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_retXml", DbType="Xml")]
		public System.Xml.Linq.XElement retXml
		{
			get
			{
				return this._retXml;
			}
			set
			{
				// XElement defines no equality operator, so this compares references: a different
				// XElement with identical content still replaces the stored one.
				if ((this._retXml != value))
				{
					this._retXml = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(4000): at most 4000 characters, or null because the column allows NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ret", DbType="NVarChar(4000)")]
		public string ret
		{
			get
			{
				return this._ret;
			}
			set
			{
				if ((this._ret != value))
				{
					this._ret = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable Guid; a row without a value in this column reads back as null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_retId", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> retId
		{
			get
			{
				return this._retId;
			}
			set
			{
				if ((this._retId != value))
				{
					this._retId = value;
				}
			}
		}
	}
	
	/// <summary>
	/// Row shape with one nullable int column, filled through Storage into _Column1.
	/// </summary>
	public class sp_evMovProdSubItensResult
	{
		
		private System.Nullable<int> _Column1;
		
		public sp_evMovProdSubItensResult()
		{
		}
		
		/// <summary>
		/// DbType Int without NOT NULL, so the single value may be null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="", Storage="_Column1", DbType="Int")]
		public System.Nullable<int> Column1
		{
			get
			{
				return this._Column1;
			}
			set
			{
				if ((this._Column1 != value))
				{
					this._Column1 = value;
				}
			}
		}
	}

	/// <summary>
	/// Row shape with five columns: three ints, a DateTime and a Guid. All five are nullable, so a
	/// row may carry NULL in any of them and callers must check HasValue.
	/// </summary>
	public class sp_evMovRetornarPuloNumeracaoResult
	{
		
		private System.Nullable<int> _mov_nNF;
		
		private System.Nullable<int> _mov_nroCaixa;
		
		private System.Nullable<int> _mov_tpMov;
		
		/// <summary>
		/// Nullable DateTime, so a missing time is null rather than default(DateTime).
		/// </summary>
		private System.Nullable<System.DateTime> _mov_dhAproximada;
		
		private System.Nullable<System.Guid> _mov_idMov;
		
		public sp_evMovRetornarPuloNumeracaoResult()
		{
		}
		
		/// <summary>
		/// Lifted comparisons in these setters treat null and null as equal, so they skip that
		/// assignment.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_nNF", DbType="Int")]
		public System.Nullable<int> mov_nNF
		{
			get
			{
				return this._mov_nNF;
			}
			set
			{
				if ((this._mov_nNF != value))
				{
					this._mov_nNF = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_nroCaixa", DbType="Int")]
		public System.Nullable<int> mov_nroCaixa
		{
			get
			{
				return this._mov_nroCaixa;
			}
			set
			{
				if ((this._mov_nroCaixa != value))
				{
					this._mov_nroCaixa = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpMov", DbType="Int")]
		public System.Nullable<int> mov_tpMov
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_dhAproximada", DbType="DateTime")]
		public System.Nullable<System.DateTime> mov_dhAproximada
		{
			get
			{
				return this._mov_dhAproximada;
			}
			set
			{
				if ((this._mov_dhAproximada != value))
				{
					this._mov_dhAproximada = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idMov", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> mov_idMov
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
	}

	/// <summary>
	/// Row shape with three nullable decimals of different scale: vUnCom with 10 decimal places,
	/// qCom with 4 and vProd with 2.
	/// </summary>
	public class fc_retCalcValorProdResult
	{
		
		private System.Nullable<decimal> _vUnCom;
		
		private System.Nullable<decimal> _qCom;
		
		private System.Nullable<decimal> _vProd;
		
		public fc_retCalcValorProdResult()
		{
		}
		
		/// <summary>
		/// Decimal(21,10): 11 integer digits and 10 decimal places, e.g. 1.2345678901.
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
		/// Decimal(16,4), the same scale as qCom in vwRelFatos, but nullable here.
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
		/// Decimal(15,2): 13 integer digits and 2 decimal places, or null.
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
				if ((this._vProd != value))
				{
					this._vProd = value;
				}
			}
		}
	}
	
	/// <summary>
	/// Row shape with five nullable columns: two int identifiers, a product code text, a quantity
	/// and a value. Every one of them may come back null.
	/// </summary>
	public class fc_retCalcValorProdCodigoVariacaoResult
	{
		
		private System.Nullable<int> _idProduto;
		
		private System.Nullable<int> _idCodigo;
		
		/// <summary>
		/// NVarChar(60) without NOT NULL, so the code is at most 60 characters or null.
		/// </summary>
		private string _codigoProduto;
		
		private System.Nullable<decimal> _qCom;
		
		private System.Nullable<decimal> _vProd;
		
		public fc_retCalcValorProdCodigoVariacaoResult()
		{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idCodigo", DbType="Int")]
		public System.Nullable<int> idCodigo
		{
			get
			{
				return this._idCodigo;
			}
			set
			{
				if ((this._idCodigo != value))
				{
					this._idCodigo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_codigoProduto", DbType="NVarChar(60)")]
		public string codigoProduto
		{
			get
			{
				return this._codigoProduto;
			}
			set
			{
				if ((this._codigoProduto != value))
				{
					this._codigoProduto = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(16,4) nullable, matching qCom in fc_retCalcValorProdResult.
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
		/// Decimal(15,2) nullable; use ?? or HasValue before arithmetic, as with the other nullable
		/// amounts.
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
				if ((this._vProd != value))
				{
					this._vProd = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
