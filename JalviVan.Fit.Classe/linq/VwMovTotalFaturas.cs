/*
 * Maps each row of the SQL Server view dbo.vwMovTotalFaturas to a plain LINQ to SQL object, one
 * instance per row, for reading totals keyed by a movement identifier and an optional invoice
 * identifier. Every column is a public property backed by a private field named in its Storage
 * setting. The DataContext fills those fields directly when it materializes query results, so the
 * setters run only when other code assigns values. Columns declared NOT NULL use plain Guid or
 * decimal types, and all others use Nullable types, so a SQL NULL comes back as a value with
 * HasValue false. No member is marked IsPrimaryKey, so LINQ to SQL refuses to insert, update or
 * delete through this type and it serves for reading only.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
namespace JalviVan.Fit.Classe.linq
{
	/// <summary>
	/// The Name binds the class to the view in the dbo schema, and queries through
	/// DataContext.GetTable&lt;vwMovTotalFaturas&gt;() select from that name. Renaming the view in
	/// the database means changing this string.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwMovTotalFaturas")]
	public class vwMovTotalFaturas
	{
		/// <summary>
		/// There is one backing field per mapped column. When loading rows, LINQ to SQL writes
		/// these fields directly because each property's Storage names one. Renaming a field
		/// without updating its Storage string therefore fails at run time, not at compile time.
		/// </summary>
		private System.Guid _tot_idMov;
		private System.Nullable<System.Guid> _tot_idFatura;
		private System.Nullable<int> _tot_indImpostoFat;
		private System.Nullable<int> _tot_qtdItens;
		private System.Nullable<decimal> _tot_qCom;
		private System.Nullable<decimal> _tot_vCusto;
		private System.Nullable<decimal> _tot_vProd;
		private System.Nullable<decimal> _tot_vSeg;
		private System.Nullable<decimal> _tot_vFrete;
		private System.Nullable<decimal> _tot_vBcIcms;
		private System.Nullable<decimal> _tot_vIcms;
		private System.Nullable<decimal> _tot_vIcmsDeson;
		private System.Nullable<decimal> _tot_vBcIcmsSt;
		private System.Nullable<decimal> _tot_vIcmsSt;
		private System.Nullable<decimal> _tot_pCredSn;
		private System.Nullable<decimal> _tot_vCredIcmsSn;
		/// <summary>
		/// Unlike its neighbours, this total is a plain decimal because its column is NOT NULL. A
		/// loaded row always carries a number here, and a newly constructed instance holds zero
		/// until it is filled.
		/// </summary>
		private decimal _tot_vTotTrib;
		private System.Nullable<decimal> _tot_pTotTrib;
		private System.Nullable<decimal> _prod_pTotTribFed;
		private System.Nullable<decimal> _tot_vTotTribFed;
		private System.Nullable<decimal> _prod_pTotTribEst;
		private System.Nullable<decimal> _tot_vTotTribEst;
		private System.Nullable<decimal> _prod_pTotTribMun;
		private System.Nullable<decimal> _tot_vTotTribMun;
		private System.Nullable<decimal> _tot_vCofins;
		private System.Nullable<decimal> _tot_vPis;
		private System.Nullable<decimal> _tot_vRatDesc;
		private System.Nullable<decimal> _tot_vRatAcr;
		private System.Nullable<decimal> _tot_vDesc;
		private System.Nullable<decimal> _tot_vOutro;
		private System.Nullable<decimal> _tot_vNF;
		private System.Nullable<decimal> _tot_vFCP;
		private System.Nullable<decimal> _tot_vFCPST;
		private System.Nullable<decimal> _tot_qBCMono;
		private System.Nullable<decimal> _tot_vICMSMono;
		private System.Nullable<decimal> _tot_qBCMonoReten;
		private System.Nullable<decimal> _tot_vICMSMonoReten;
		private System.Nullable<decimal> _tot_qBCMonoRet;
		private System.Nullable<decimal> _tot_vICMSMonoRet;
		private System.Nullable<decimal> _tot_vBCIS;
		private System.Nullable<decimal> _tot_vIS;
		private System.Nullable<decimal> _tot_ibsCbs_vBC;
		private System.Nullable<decimal> _tot_ibsCbs_vIBS;
		private System.Nullable<decimal> _tot_ibsUf_vDif;
		private System.Nullable<decimal> _tot_ibsUf_vDevTrib;
		private System.Nullable<decimal> _tot_ibsUf_vIBSUF;
		private System.Nullable<decimal> _tot_ibsMun_vDif;
		private System.Nullable<decimal> _tot_ibsMun_vDevTrib;
		private System.Nullable<decimal> _tot_ibsMun_vIBSMun;
		private System.Nullable<decimal> _tot_Cbs_vDif;
		private System.Nullable<decimal> _tot_cbs_vDevTrib;
		private System.Nullable<decimal> _tot_cbs_vCBS;
		private System.Nullable<decimal> _tot_ibsCbs_vTribRegCBS;
		private System.Nullable<decimal> _tot_ibsCbs_vTribRegIBSMun;
		private System.Nullable<decimal> _tot_ibsCbs_vTribRegIBSUF;
		/// <summary>
		/// These ten fields are non-nullable to match columns declared Decimal(38,2) NOT NULL. Code
		/// reading them needs no null check, unlike the other IBS and CBS totals above.
		/// </summary>
		private decimal _tot_ibsCbs_vIBSMono;
		private decimal _tot_ibsCbs_vCBSMono;
		private decimal _tot_ibsCbs_vIBSMonoReten;
		private decimal _tot_ibsCbs_vCBSMonoReten;
		private decimal _tot_ibsCbs_vIBSMonoRet;
		private decimal _tot_ibsCbs_vCBSMonoRet;
		private decimal _tot_ibsCbs_vIBSMonoDif;
		private decimal _tot_ibsCbs_vCBSMonoDif;
		private decimal _tot_ibsCbs_vTotIBSMonoItem;
		private decimal _tot_ibsCbs_vTotCBSMonoItem;
		/// <summary>
		/// LINQ to SQL creates instances through this parameterless constructor before filling
		/// their fields, so it must stay. Every field keeps its default value until the query
		/// result is copied in.
		/// </summary>
		public vwMovTotalFaturas()
		{
		}
		/// <summary>
		/// tot_idMov is the only Guid column declared NOT NULL, so each row carries a movement
		/// identifier. It is not marked IsPrimaryKey, so the mapping itself does not declare it
		/// unique.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_idMov", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid tot_idMov
		{
			get
			{
				return this._tot_idMov;
			}
			// The setter stores only when the new value differs from the current one. The class
			// raises no change events, so the check only skips writing an equal value. Every
			// property below follows the same pattern.
			set
			{
				if ((this._tot_idMov != value))
				{
					this._tot_idMov = value;
				}
			}
		}
		/// <summary>
		/// This property is nullable because its column allows NULL, so a row may carry no invoice
		/// identifier. Queries or code filtering on it must handle HasValue false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_idFatura", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> tot_idFatura
		{
			get
			{
				return this._tot_idFatura;
			}
			set
			{
				// For Nullable types the != operator is lifted. Null compared with null counts as
				// equal, so nothing is written, while null compared with any Guid counts as
				// unequal and the assignment happens.
				if ((this._tot_idFatura != value))
				{
					this._tot_idFatura = value;
				}
			}
		}
		/// <summary>
		/// This Int column is read as int? and is not converted to an enum, so callers compare it
		/// against raw numbers themselves. A NULL column gives null here, not zero.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_indImpostoFat", DbType="Int")]
		public System.Nullable<int> tot_indImpostoFat
		{
			get
			{
				return this._tot_indImpostoFat;
			}
			set
			{
				if ((this._tot_indImpostoFat != value))
				{
					this._tot_indImpostoFat = value;
				}
			}
		}
		/// <summary>
		/// A NULL column gives null rather than zero, so summing or displaying this count needs
		/// GetValueOrDefault() or a null check first.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_qtdItens", DbType="Int")]
		public System.Nullable<int> tot_qtdItens
		{
			get
			{
				return this._tot_qtdItens;
			}
			set
			{
				if ((this._tot_qtdItens != value))
				{
					this._tot_qtdItens = value;
				}
			}
		}
		/// <summary>
		/// Decimal(15,4) keeps four places after the point, as in 12.3456, and up to eleven digits
		/// before it. tot_vCusto below uses the same scale, while the money totals from tot_vProd
		/// onward use two places.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_qCom", DbType="Decimal(15,4)")]
		public System.Nullable<decimal> tot_qCom
		{
			get
			{
				return this._tot_qCom;
			}
			set
			{
				if ((this._tot_qCom != value))
				{
					this._tot_qCom = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vCusto", DbType="Decimal(15,4)")]
		public System.Nullable<decimal> tot_vCusto
		{
			get
			{
				return this._tot_vCusto;
			}
			set
			{
				if ((this._tot_vCusto != value))
				{
					this._tot_vCusto = value;
				}
			}
		}
		/// <summary>
		/// Decimal(15,2) holds up to 13 integer digits and two decimal places, so the largest value
		/// is 9999999999999.99. Most totals in the class share this type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vProd", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_vProd
		{
			get
			{
				return this._tot_vProd;
			}
			set
			{
				if ((this._tot_vProd != value))
				{
					this._tot_vProd = value;
				}
			}
		}
		/// <summary>
		/// Like tot_vProd, this and the following value columns map to decimal? with scale 2. A
		/// value such as 150.75 arrives exactly as the view returns it, with no rounding done in
		/// this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vSeg", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_vSeg
		{
			get
			{
				return this._tot_vSeg;
			}
			set
			{
				if ((this._tot_vSeg != value))
				{
					this._tot_vSeg = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vFrete", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_vFrete
		{
			get
			{
				return this._tot_vFrete;
			}
			set
			{
				if ((this._tot_vFrete != value))
				{
					this._tot_vFrete = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vBcIcms", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_vBcIcms
		{
			get
			{
				return this._tot_vBcIcms;
			}
			set
			{
				if ((this._tot_vBcIcms != value))
				{
					this._tot_vBcIcms = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vIcms", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_vIcms
		{
			get
			{
				return this._tot_vIcms;
			}
			set
			{
				if ((this._tot_vIcms != value))
				{
					this._tot_vIcms = value;
				}
			}
		}
		/// <summary>
		/// This is an ordinary nullable scale-2 total with no link in code to tot_vIcms above. The
		/// class never derives one property from another.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vIcmsDeson", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_vIcmsDeson
		{
			get
			{
				return this._tot_vIcmsDeson;
			}
			set
			{
				if ((this._tot_vIcmsDeson != value))
				{
					this._tot_vIcmsDeson = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vBcIcmsSt", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_vBcIcmsSt
		{
			get
			{
				return this._tot_vBcIcmsSt;
			}
			set
			{
				if ((this._tot_vBcIcmsSt != value))
				{
					this._tot_vBcIcmsSt = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vIcmsSt", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_vIcmsSt
		{
			get
			{
				return this._tot_vIcmsSt;
			}
			set
			{
				if ((this._tot_vIcmsSt != value))
				{
					this._tot_vIcmsSt = value;
				}
			}
		}
		/// <summary>
		/// This p-prefixed column uses scale 2, so a value like 2.56 fits, while the other
		/// p-prefixed columns below use Decimal(21,4) and keep four places.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_pCredSn", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_pCredSn
		{
			get
			{
				return this._tot_pCredSn;
			}
			set
			{
				if ((this._tot_pCredSn != value))
				{
					this._tot_pCredSn = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vCredIcmsSn", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_vCredIcmsSn
		{
			get
			{
				return this._tot_vCredIcmsSn;
			}
			set
			{
				if ((this._tot_vCredIcmsSn != value))
				{
					this._tot_vCredIcmsSn = value;
				}
			}
		}
		/// <summary>
		/// This column is mapped NOT NULL, hence decimal rather than decimal?. Assigning through
		/// the setter follows the same compare-then-store rule as the nullable properties.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vTotTrib", DbType="Decimal(15,2) NOT NULL")]
		public decimal tot_vTotTrib
		{
			get
			{
				return this._tot_vTotTrib;
			}
			set
			{
				if ((this._tot_vTotTrib != value))
				{
					this._tot_vTotTrib = value;
				}
			}
		}
		/// <summary>
		/// Decimal(21,4) allows 17 integer digits and four decimals, as in 1.2345. This gives the p
		/// columns finer precision than the Decimal(15,2) value columns next to them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_pTotTrib", DbType="Decimal(21,4)")]
		public System.Nullable<decimal> tot_pTotTrib
		{
			get
			{
				return this._tot_pTotTrib;
			}
			set
			{
				if ((this._tot_pTotTrib != value))
				{
					this._tot_pTotTrib = value;
				}
			}
		}
		/// <summary>
		/// This property and its Est and Mun counterparts carry a prod_ prefix instead of tot_. No
		/// Name is given in the ColumnAttribute, so the property name is also the column name LINQ
		/// to SQL expects in the view.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_pTotTribFed", DbType="Decimal(21,4)")]
		public System.Nullable<decimal> prod_pTotTribFed
		{
			get
			{
				return this._prod_pTotTribFed;
			}
			set
			{
				if ((this._prod_pTotTribFed != value))
				{
					this._prod_pTotTribFed = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vTotTribFed", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_vTotTribFed
		{
			get
			{
				return this._tot_vTotTribFed;
			}
			set
			{
				if ((this._tot_vTotTribFed != value))
				{
					this._tot_vTotTribFed = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_pTotTribEst", DbType="Decimal(21,4)")]
		public System.Nullable<decimal> prod_pTotTribEst
		{
			get
			{
				return this._prod_pTotTribEst;
			}
			set
			{
				if ((this._prod_pTotTribEst != value))
				{
					this._prod_pTotTribEst = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vTotTribEst", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_vTotTribEst
		{
			get
			{
				return this._tot_vTotTribEst;
			}
			set
			{
				if ((this._tot_vTotTribEst != value))
				{
					this._tot_vTotTribEst = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_pTotTribMun", DbType="Decimal(21,4)")]
		public System.Nullable<decimal> prod_pTotTribMun
		{
			get
			{
				return this._prod_pTotTribMun;
			}
			set
			{
				if ((this._prod_pTotTribMun != value))
				{
					this._prod_pTotTribMun = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vTotTribMun", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_vTotTribMun
		{
			get
			{
				return this._tot_vTotTribMun;
			}
			set
			{
				if ((this._tot_vTotTribMun != value))
				{
					this._tot_vTotTribMun = value;
				}
			}
		}
		/// <summary>
		/// Like every ColumnAttribute here, this one names no column, so the property name
		/// tot_vCofins is the column name used in the generated SQL. Renaming the property changes
		/// that query.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vCofins", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_vCofins
		{
			get
			{
				return this._tot_vCofins;
			}
			set
			{
				if ((this._tot_vCofins != value))
				{
					this._tot_vCofins = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vPis", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_vPis
		{
			get
			{
				return this._tot_vPis;
			}
			set
			{
				if ((this._tot_vPis != value))
				{
					this._tot_vPis = value;
				}
			}
		}
		/// <summary>
		/// tot_vRatDesc and tot_vRatAcr are held as separate nullable totals. The class neither
		/// nets them against tot_vDesc or tot_vOutro nor checks them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vRatDesc", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_vRatDesc
		{
			get
			{
				return this._tot_vRatDesc;
			}
			set
			{
				if ((this._tot_vRatDesc != value))
				{
					this._tot_vRatDesc = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vRatAcr", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_vRatAcr
		{
			get
			{
				return this._tot_vRatAcr;
			}
			set
			{
				if ((this._tot_vRatAcr != value))
				{
					this._tot_vRatAcr = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vDesc", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_vDesc
		{
			get
			{
				return this._tot_vDesc;
			}
			set
			{
				if ((this._tot_vDesc != value))
				{
					this._tot_vDesc = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vOutro", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_vOutro
		{
			get
			{
				return this._tot_vOutro;
			}
			set
			{
				if ((this._tot_vOutro != value))
				{
					this._tot_vOutro = value;
				}
			}
		}
		/// <summary>
		/// tot_vNF is nullable like the parts around it. The class does not compute it or compare
		/// it with the other totals, so its value is whatever the view returns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vNF", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_vNF
		{
			get
			{
				return this._tot_vNF;
			}
			set
			{
				if ((this._tot_vNF != value))
				{
					this._tot_vNF = value;
				}
			}
		}
		/// <summary>
		/// tot_vFCP and tot_vFCPST follow the same nullable Decimal(15,2) mapping. A NULL from the
		/// view reaches callers as null, not as zero.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vFCP", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_vFCP
		{
			get
			{
				return this._tot_vFCP;
			}
			set
			{
				if ((this._tot_vFCP != value))
				{
					this._tot_vFCP = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vFCPST", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_vFCPST
		{
			get
			{
				return this._tot_vFCPST;
			}
			set
			{
				if ((this._tot_vFCPST != value))
				{
					this._tot_vFCPST = value;
				}
			}
		}
		/// <summary>
		/// Although named with q, this column is Decimal(15,2) like the value columns, unlike
		/// tot_qCom, which keeps four decimals. Quantities here come back with two decimal places.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_qBCMono", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_qBCMono
		{
			get
			{
				return this._tot_qBCMono;
			}
			set
			{
				if ((this._tot_qBCMono != value))
				{
					this._tot_qBCMono = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vICMSMono", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_vICMSMono
		{
			get
			{
				return this._tot_vICMSMono;
			}
			set
			{
				if ((this._tot_vICMSMono != value))
				{
					this._tot_vICMSMono = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_qBCMonoReten", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_qBCMonoReten
		{
			get
			{
				return this._tot_qBCMonoReten;
			}
			set
			{
				if ((this._tot_qBCMonoReten != value))
				{
					this._tot_qBCMonoReten = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vICMSMonoReten", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_vICMSMonoReten
		{
			get
			{
				return this._tot_vICMSMonoReten;
			}
			set
			{
				if ((this._tot_vICMSMonoReten != value))
				{
					this._tot_vICMSMonoReten = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_qBCMonoRet", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_qBCMonoRet
		{
			get
			{
				return this._tot_qBCMonoRet;
			}
			set
			{
				if ((this._tot_qBCMonoRet != value))
				{
					this._tot_qBCMonoRet = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vICMSMonoRet", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_vICMSMonoRet
		{
			get
			{
				return this._tot_vICMSMonoRet;
			}
			set
			{
				if ((this._tot_vICMSMonoRet != value))
				{
					this._tot_vICMSMonoRet = value;
				}
			}
		}
		/// <summary>
		/// tot_vBCIS and tot_vIS follow the usual nullable Decimal(15,2) pattern, with setters that
		/// store only on a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vBCIS", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_vBCIS
		{
			get
			{
				return this._tot_vBCIS;
			}
			set
			{
				if ((this._tot_vBCIS != value))
				{
					this._tot_vBCIS = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_vIS", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_vIS
		{
			get
			{
				return this._tot_vIS;
			}
			set
			{
				if ((this._tot_vIS != value))
				{
					this._tot_vIS = value;
				}
			}
		}
		/// <summary>
		/// From here on, the IBS and CBS totals are grouped by the prefixes tot_ibsCbs_,
		/// tot_ibsUf_, tot_ibsMun_ and tot_cbs_. Each of these is Decimal(15,2) and nullable, so a
		/// NULL from the view reaches callers as null rather than zero.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsCbs_vBC", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_ibsCbs_vBC
		{
			get
			{
				return this._tot_ibsCbs_vBC;
			}
			set
			{
				if ((this._tot_ibsCbs_vBC != value))
				{
					this._tot_ibsCbs_vBC = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsCbs_vIBS", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_ibsCbs_vIBS
		{
			get
			{
				return this._tot_ibsCbs_vIBS;
			}
			set
			{
				if ((this._tot_ibsCbs_vIBS != value))
				{
					this._tot_ibsCbs_vIBS = value;
				}
			}
		}
		/// <summary>
		/// The UF and Mun groups each hold a vDif, a vDevTrib and a total as three independent
		/// nullable values. No property here adds them together.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsUf_vDif", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_ibsUf_vDif
		{
			get
			{
				return this._tot_ibsUf_vDif;
			}
			set
			{
				if ((this._tot_ibsUf_vDif != value))
				{
					this._tot_ibsUf_vDif = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsUf_vDevTrib", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_ibsUf_vDevTrib
		{
			get
			{
				return this._tot_ibsUf_vDevTrib;
			}
			set
			{
				if ((this._tot_ibsUf_vDevTrib != value))
				{
					this._tot_ibsUf_vDevTrib = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsUf_vIBSUF", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_ibsUf_vIBSUF
		{
			get
			{
				return this._tot_ibsUf_vIBSUF;
			}
			set
			{
				if ((this._tot_ibsUf_vIBSUF != value))
				{
					this._tot_ibsUf_vIBSUF = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsMun_vDif", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_ibsMun_vDif
		{
			get
			{
				return this._tot_ibsMun_vDif;
			}
			set
			{
				if ((this._tot_ibsMun_vDif != value))
				{
					this._tot_ibsMun_vDif = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsMun_vDevTrib", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_ibsMun_vDevTrib
		{
			get
			{
				return this._tot_ibsMun_vDevTrib;
			}
			set
			{
				if ((this._tot_ibsMun_vDevTrib != value))
				{
					this._tot_ibsMun_vDevTrib = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsMun_vIBSMun", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_ibsMun_vIBSMun
		{
			get
			{
				return this._tot_ibsMun_vIBSMun;
			}
			set
			{
				if ((this._tot_ibsMun_vIBSMun != value))
				{
					this._tot_ibsMun_vIBSMun = value;
				}
			}
		}
		/// <summary>
		/// This property spells its prefix tot_Cbs_ while its neighbours use tot_cbs_. Because the
		/// property name is also the column name, this spelling must match the view's column as SQL
		/// Server resolves it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_Cbs_vDif", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_Cbs_vDif
		{
			get
			{
				return this._tot_Cbs_vDif;
			}
			set
			{
				if ((this._tot_Cbs_vDif != value))
				{
					this._tot_Cbs_vDif = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_cbs_vDevTrib", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_cbs_vDevTrib
		{
			get
			{
				return this._tot_cbs_vDevTrib;
			}
			set
			{
				if ((this._tot_cbs_vDevTrib != value))
				{
					this._tot_cbs_vDevTrib = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_cbs_vCBS", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_cbs_vCBS
		{
			get
			{
				return this._tot_cbs_vCBS;
			}
			set
			{
				if ((this._tot_cbs_vCBS != value))
				{
					this._tot_cbs_vCBS = value;
				}
			}
		}
		/// <summary>
		/// The three vTribReg totals stay nullable, in contrast with the Mono totals after them,
		/// which are declared NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsCbs_vTribRegCBS", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_ibsCbs_vTribRegCBS
		{
			get
			{
				return this._tot_ibsCbs_vTribRegCBS;
			}
			set
			{
				if ((this._tot_ibsCbs_vTribRegCBS != value))
				{
					this._tot_ibsCbs_vTribRegCBS = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsCbs_vTribRegIBSMun", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_ibsCbs_vTribRegIBSMun
		{
			get
			{
				return this._tot_ibsCbs_vTribRegIBSMun;
			}
			set
			{
				if ((this._tot_ibsCbs_vTribRegIBSMun != value))
				{
					this._tot_ibsCbs_vTribRegIBSMun = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsCbs_vTribRegIBSUF", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> tot_ibsCbs_vTribRegIBSUF
		{
			get
			{
				return this._tot_ibsCbs_vTribRegIBSUF;
			}
			set
			{
				if ((this._tot_ibsCbs_vTribRegIBSUF != value))
				{
					this._tot_ibsCbs_vTribRegIBSUF = value;
				}
			}
		}
		/// <summary>
		/// Decimal(38,2) NOT NULL is the widest column type in the class and keeps two decimals. It
		/// maps to plain decimal, so a loaded row never yields null here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsCbs_vIBSMono", DbType="Decimal(38,2) NOT NULL")]
		public decimal tot_ibsCbs_vIBSMono
		{
			get
			{
				return this._tot_ibsCbs_vIBSMono;
			}
			set
			{
				if ((this._tot_ibsCbs_vIBSMono != value))
				{
					this._tot_ibsCbs_vIBSMono = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsCbs_vCBSMono", DbType="Decimal(38,2) NOT NULL")]
		public decimal tot_ibsCbs_vCBSMono
		{
			get
			{
				return this._tot_ibsCbs_vCBSMono;
			}
			set
			{
				if ((this._tot_ibsCbs_vCBSMono != value))
				{
					this._tot_ibsCbs_vCBSMono = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsCbs_vIBSMonoReten", DbType="Decimal(38,2) NOT NULL")]
		public decimal tot_ibsCbs_vIBSMonoReten
		{
			get
			{
				return this._tot_ibsCbs_vIBSMonoReten;
			}
			set
			{
				if ((this._tot_ibsCbs_vIBSMonoReten != value))
				{
					this._tot_ibsCbs_vIBSMonoReten = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsCbs_vCBSMonoReten", DbType="Decimal(38,2) NOT NULL")]
		public decimal tot_ibsCbs_vCBSMonoReten
		{
			get
			{
				return this._tot_ibsCbs_vCBSMonoReten;
			}
			set
			{
				if ((this._tot_ibsCbs_vCBSMonoReten != value))
				{
					this._tot_ibsCbs_vCBSMonoReten = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsCbs_vIBSMonoRet", DbType="Decimal(38,2) NOT NULL")]
		public decimal tot_ibsCbs_vIBSMonoRet
		{
			get
			{
				return this._tot_ibsCbs_vIBSMonoRet;
			}
			set
			{
				if ((this._tot_ibsCbs_vIBSMonoRet != value))
				{
					this._tot_ibsCbs_vIBSMonoRet = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsCbs_vCBSMonoRet", DbType="Decimal(38,2) NOT NULL")]
		public decimal tot_ibsCbs_vCBSMonoRet
		{
			get
			{
				return this._tot_ibsCbs_vCBSMonoRet;
			}
			set
			{
				if ((this._tot_ibsCbs_vCBSMonoRet != value))
				{
					this._tot_ibsCbs_vCBSMonoRet = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsCbs_vIBSMonoDif", DbType="Decimal(38,2) NOT NULL")]
		public decimal tot_ibsCbs_vIBSMonoDif
		{
			get
			{
				return this._tot_ibsCbs_vIBSMonoDif;
			}
			set
			{
				if ((this._tot_ibsCbs_vIBSMonoDif != value))
				{
					this._tot_ibsCbs_vIBSMonoDif = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsCbs_vCBSMonoDif", DbType="Decimal(38,2) NOT NULL")]
		public decimal tot_ibsCbs_vCBSMonoDif
		{
			get
			{
				return this._tot_ibsCbs_vCBSMonoDif;
			}
			set
			{
				if ((this._tot_ibsCbs_vCBSMonoDif != value))
				{
					this._tot_ibsCbs_vCBSMonoDif = value;
				}
			}
		}
		/// <summary>
		/// This property and tot_ibsCbs_vTotCBSMonoItem below are stored as the view gives them.
		/// The class does not add up the other Mono fields to produce these values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsCbs_vTotIBSMonoItem", DbType="Decimal(38,2) NOT NULL")]
		public decimal tot_ibsCbs_vTotIBSMonoItem
		{
			get
			{
				return this._tot_ibsCbs_vTotIBSMonoItem;
			}
			set
			{
				if ((this._tot_ibsCbs_vTotIBSMonoItem != value))
				{
					this._tot_ibsCbs_vTotIBSMonoItem = value;
				}
			}
		}
		/// <summary>
		/// This is the last mapped column. A new column in the view needs a new field and a
		/// matching property with its ColumnAttribute here, since LINQ to SQL selects only the
		/// mapped columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tot_ibsCbs_vTotCBSMonoItem", DbType="Decimal(38,2) NOT NULL")]
		public decimal tot_ibsCbs_vTotCBSMonoItem
		{
			get
			{
				return this._tot_ibsCbs_vTotCBSMonoItem;
			}
			set
			{
				if ((this._tot_ibsCbs_vTotCBSMonoItem != value))
				{
					this._tot_ibsCbs_vTotCBSMonoItem = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
