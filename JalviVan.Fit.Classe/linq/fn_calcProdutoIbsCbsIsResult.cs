/*
 * Holds one row of query results read through LINQ to SQL, with one public property and one
 * private backing field for each result column. The mapping attributes tie each property to its
 * field by Storage name, so LINQ to SQL writes the fields directly when it materializes a row;
 * code that builds or edits a row goes through the setters instead. Columns fall into groups by
 * prefix (is_, ibsCbs_, ibsUf_, ibsMun_, cbs_), and each one can hold null. No state is shared
 * between instances, and nothing beyond construction must happen before the properties are used.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace JalviVan.Fit.Classe.linq
{
	/// <summary>
	/// The class carries column mappings but no Table attribute and no key column, so rows are read
	/// as results rather than tracked as table entities. The setters raise no change events, so a
	/// data context has nothing to observe when a property is changed after loading.
	/// </summary>
	public class fn_calcProdutoIbsCbsIsResult
	{
		/// <summary>
		/// Code columns are strings bounded by NVarChar(3) on the database side only; the setter
		/// does not check length, so a longer string assigned in code stays whole in memory.
		/// </summary>
		private string _is_cst;
		
		/// <summary>
		/// Classification strings allow up to ten characters (NVarChar(10)); as with the code
		/// columns, the limit lives only in the mapping.
		/// </summary>
		private string _is_cClassTrib;
		
		/// <summary>
		/// Rate columns use Decimal(7,4): four decimal places and three integer digits, so the
		/// largest value the column holds is 999.9999, and a rate of 12.5 is held by the column as
		/// 12.5000.
		/// </summary>
		private System.Nullable<decimal> _is_pis;
		
		private System.Nullable<decimal> _is_pISEspec;
		
		/// <summary>
		/// Amount columns use Decimal(15,2): two decimal places and up to thirteen integer digits,
		/// so the widest value is 9999999999999.99.
		/// </summary>
		private System.Nullable<decimal> _is_vBcIs;
		
		private System.Nullable<decimal> _is_vIs;
		
		/// <summary>
		/// The ibsCbs_ fields here pair a three-character code and a ten-character classification
		/// with one base amount and one computed amount.
		/// </summary>
		private string _ibsCbs_cst;
		
		private string _ibsCbs_cClassTrib;
		
		private System.Nullable<decimal> _ibsCbs_vBC;
		
		private System.Nullable<decimal> _ibsCbs_vIBS;
		
		/// <summary>
		/// The ibsUf_ group has seven fields: four rates (p prefix, Decimal(7,4)) followed by three
		/// amounts (v prefix, Decimal(15,2)); the ibsMun_ and cbs_ groups below repeat the same
		/// layout.
		/// </summary>
		private System.Nullable<decimal> _ibsUf_pIBSUF;
		
		private System.Nullable<decimal> _ibsUf_pDif;
		
		private System.Nullable<decimal> _ibsUf_pRedAliq;
		
		private System.Nullable<decimal> _ibsUf_pAliqEfet;
		
		private System.Nullable<decimal> _ibsUf_vDif;
		
		private System.Nullable<decimal> _ibsUf_vDevTrib;
		
		private System.Nullable<decimal> _ibsUf_vIbsUF;
		
		/// <summary>
		/// Same seven-field layout as the ibsUf_ group: pIBSMun, pDif, pRedAliq and pAliqEfet are
		/// rates, while vDif, vDevTrib and vIbsMun are amounts.
		/// </summary>
		private System.Nullable<decimal> _ibsMun_pIBSMun;
		
		private System.Nullable<decimal> _ibsMun_pDif;
		
		private System.Nullable<decimal> _ibsMun_pRedAliq;
		
		private System.Nullable<decimal> _ibsMun_pAliqEfet;
		
		private System.Nullable<decimal> _ibsMun_vDif;
		
		private System.Nullable<decimal> _ibsMun_vDevTrib;
		
		private System.Nullable<decimal> _ibsMun_vIbsMun;
		
		/// <summary>
		/// Same seven-field layout again for the cbs_ group, ending in the amount cbs_vCbs.
		/// </summary>
		private System.Nullable<decimal> _cbs_pCBS;
		
		private System.Nullable<decimal> _cbs_pDif;
		
		private System.Nullable<decimal> _cbs_pRedAliq;
		
		private System.Nullable<decimal> _cbs_pAliqEfet;
		
		private System.Nullable<decimal> _cbs_vDif;
		
		private System.Nullable<decimal> _cbs_vDevTrib;
		
		private System.Nullable<decimal> _cbs_vCbs;
		
		/// <summary>
		/// Quantity fields (q prefix) map to Decimal(15,4), not the Decimal(15,2) used for amounts,
		/// so they keep four decimal places.
		/// </summary>
		private System.Nullable<decimal> _ibsCbs_qBCMono;
		
		/// <summary>
		/// pAdRemIbsMono and pAdRemCbsMono are Decimal(7,4) rates; the v fields that follow are
		/// Decimal(15,2) amounts.
		/// </summary>
		private System.Nullable<decimal> _ibsCbs_pAdRemIbsMono;
		
		private System.Nullable<decimal> _ibsCbs_pAdRemCbsMono;
		
		private System.Nullable<decimal> _ibsCbs_vIBSMono;
		
		private System.Nullable<decimal> _ibsCbs_vCBSMono;
		
		/// <summary>
		/// The Reten group (quantity, two ad-rem rates, two amounts) is a separate set of columns
		/// from the Ret group below; the names differ only by suffix, so a mix-up would silently
		/// read the wrong column.
		/// </summary>
		private System.Nullable<decimal> _ibsCbs_qBCMonoReten;
		
		/// <summary>
		/// adRemIBSReten has no p prefix yet is mapped as a Decimal(7,4) rate; the storage type
		/// follows the attribute, not the name.
		/// </summary>
		private System.Nullable<decimal> _ibsCbs_adRemIBSReten;
		
		private System.Nullable<decimal> _ibsCbs_adRemCBSReten;
		
		private System.Nullable<decimal> _ibsCbs_vIBSMonoReten;
		
		private System.Nullable<decimal> _ibsCbs_vCBSMonoReten;
		
		/// <summary>
		/// The Ret group mirrors the Reten group field for field: quantity Decimal(15,4), two rates
		/// Decimal(7,4), two amounts Decimal(15,2).
		/// </summary>
		private System.Nullable<decimal> _ibsCbs_qBCMonoRet;
		
		private System.Nullable<decimal> _ibsCbs_adRemIBSRet;
		
		private System.Nullable<decimal> _ibsCbs_adRemCBSRet;
		
		private System.Nullable<decimal> _ibsCbs_vIBSMonoRet;
		
		private System.Nullable<decimal> _ibsCbs_vCBSMonoRet;
		
		/// <summary>
		/// The two pMonoDif fields are Decimal(7,4) rates; the two vMonoDif fields after them are
		/// Decimal(15,2) amounts.
		/// </summary>
		private System.Nullable<decimal> _ibsCbs_pMonoDifIBS;
		
		private System.Nullable<decimal> _ibsCbs_pMonoDifCBS;
		
		private System.Nullable<decimal> _ibsCbs_vIBSMonoDif;
		
		private System.Nullable<decimal> _ibsCbs_vCBSMonoDif;
		
		/// <summary>
		/// The item totals are plain stored values: nothing in this class sums the mono, retention
		/// or deferral amounts into them, so they hold whatever the query returned.
		/// </summary>
		private System.Nullable<decimal> _ibsCbs_vTotIBSMonoItem;
		
		private System.Nullable<decimal> _ibsCbs_vTotCBSMonoItem;
		
		/// <summary>
		/// CSTReg and cClassTribReg use the same sizes as the other code and classification
		/// columns, NVarChar(3) and NVarChar(10).
		/// </summary>
		private string _ibsCbs_CSTReg;
		
		private string _ibsCbs_cClassTribReg;
		
		/// <summary>
		/// Three rate fields for the Reg columns, followed at 124 by three matching amount fields.
		/// </summary>
		private System.Nullable<decimal> _ibsCbs_pAliqEfetRegIBSUF;
		
		private System.Nullable<decimal> _ibsCbs_pAliqEfetRegIBSMun;
		
		private System.Nullable<decimal> _ibsCbs_pAliqEfetRegCBS;
		
		private System.Nullable<decimal> _ibsCbs_vTribRegIBSUF;
		
		private System.Nullable<decimal> _ibsCbs_vTribRegIBSMun;
		
		private System.Nullable<decimal> _ibsCbs_vTribRegCBS;
		
		/// <summary>
		/// LINQ to SQL needs a parameterless constructor to create each row before it fills the
		/// fields; every field starts as null, so a column the query does not return stays null.
		/// </summary>
		public fn_calcProdutoIbsCbsIsResult()
		{
		}
		
		/// <summary>
		/// Storage names the private field that LINQ to SQL fills directly, bypassing the setter,
		/// so any logic added to a setter would not run when rows are loaded. Renaming the field
		/// without updating Storage breaks the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_cst", DbType="NVarChar(3)")]
		public string is_cst
		{
			get
			{
				return this._is_cst;
			}
			set
			{
				// String != compares content, so assigning an equal string keeps the existing
				// reference, and assigning null over null does nothing; the effect is the same as
				// a plain assignment.
				if ((this._is_cst != value))
				{
					this._is_cst = value;
				}
			}
		}
		
		/// <summary>
		/// With no Name given in the attribute, LINQ to SQL matches the result column by the member
		/// name, so renaming a property changes which column it reads.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_cClassTrib", DbType="NVarChar(10)")]
		public string is_cClassTrib
		{
			get
			{
				return this._is_cClassTrib;
			}
			set
			{
				if ((this._is_cClassTrib != value))
				{
					this._is_cClassTrib = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_pis", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> is_pis
		{
			get
			{
				return this._is_pis;
			}
			set
			{
				// Nullable != is lifted: null against a value counts as different, and null
				// against null does not. Decimal equality ignores trailing zeros, so with 1.5
				// stored, setting 1.5000 is skipped and the field keeps 1.5 with its original
				// scale.
				if ((this._is_pis != value))
				{
					this._is_pis = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_pISEspec", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> is_pISEspec
		{
			get
			{
				return this._is_pISEspec;
			}
			set
			{
				if ((this._is_pISEspec != value))
				{
					this._is_pISEspec = value;
				}
			}
		}
		
		/// <summary>
		/// Base amount for the is_ group, Decimal(15,2); is_vIs follows as the amount with the same
		/// precision.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_vBcIs", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> is_vBcIs
		{
			get
			{
				return this._is_vBcIs;
			}
			set
			{
				if ((this._is_vBcIs != value))
				{
					this._is_vBcIs = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_vIs", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> is_vIs
		{
			get
			{
				return this._is_vIs;
			}
			set
			{
				if ((this._is_vIs != value))
				{
					this._is_vIs = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_cst", DbType="NVarChar(3)")]
		public string ibsCbs_cst
		{
			get
			{
				return this._ibsCbs_cst;
			}
			set
			{
				if ((this._ibsCbs_cst != value))
				{
					this._ibsCbs_cst = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_cClassTrib", DbType="NVarChar(10)")]
		public string ibsCbs_cClassTrib
		{
			get
			{
				return this._ibsCbs_cClassTrib;
			}
			set
			{
				if ((this._ibsCbs_cClassTrib != value))
				{
					this._ibsCbs_cClassTrib = value;
				}
			}
		}
		
		/// <summary>
		/// Base amount for the ibsCbs_ group; the setter does not tie it to the amounts computed
		/// from it, so changing it alone leaves them as they are.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_vBC", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> ibsCbs_vBC
		{
			get
			{
				return this._ibsCbs_vBC;
			}
			set
			{
				if ((this._ibsCbs_vBC != value))
				{
					this._ibsCbs_vBC = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_vIBS", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> ibsCbs_vIBS
		{
			get
			{
				return this._ibsCbs_vIBS;
			}
			set
			{
				if ((this._ibsCbs_vIBS != value))
				{
					this._ibsCbs_vIBS = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsUf_pIBSUF", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> ibsUf_pIBSUF
		{
			get
			{
				return this._ibsUf_pIBSUF;
			}
			set
			{
				if ((this._ibsUf_pIBSUF != value))
				{
					this._ibsUf_pIBSUF = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsUf_pDif", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> ibsUf_pDif
		{
			get
			{
				return this._ibsUf_pDif;
			}
			set
			{
				if ((this._ibsUf_pDif != value))
				{
					this._ibsUf_pDif = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsUf_pRedAliq", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> ibsUf_pRedAliq
		{
			get
			{
				return this._ibsUf_pRedAliq;
			}
			set
			{
				if ((this._ibsUf_pRedAliq != value))
				{
					this._ibsUf_pRedAliq = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsUf_pAliqEfet", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> ibsUf_pAliqEfet
		{
			get
			{
				return this._ibsUf_pAliqEfet;
			}
			set
			{
				if ((this._ibsUf_pAliqEfet != value))
				{
					this._ibsUf_pAliqEfet = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsUf_vDif", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> ibsUf_vDif
		{
			get
			{
				return this._ibsUf_vDif;
			}
			set
			{
				if ((this._ibsUf_vDif != value))
				{
					this._ibsUf_vDif = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsUf_vDevTrib", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> ibsUf_vDevTrib
		{
			get
			{
				return this._ibsUf_vDevTrib;
			}
			set
			{
				if ((this._ibsUf_vDevTrib != value))
				{
					this._ibsUf_vDevTrib = value;
				}
			}
		}
		
		/// <summary>
		/// Last field of the ibsUf_ group; like every v field it takes any value the setter
		/// receives without range checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsUf_vIbsUF", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> ibsUf_vIbsUF
		{
			get
			{
				return this._ibsUf_vIbsUF;
			}
			set
			{
				if ((this._ibsUf_vIbsUF != value))
				{
					this._ibsUf_vIbsUF = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsMun_pIBSMun", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> ibsMun_pIBSMun
		{
			get
			{
				return this._ibsMun_pIBSMun;
			}
			set
			{
				if ((this._ibsMun_pIBSMun != value))
				{
					this._ibsMun_pIBSMun = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsMun_pDif", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> ibsMun_pDif
		{
			get
			{
				return this._ibsMun_pDif;
			}
			set
			{
				if ((this._ibsMun_pDif != value))
				{
					this._ibsMun_pDif = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsMun_pRedAliq", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> ibsMun_pRedAliq
		{
			get
			{
				return this._ibsMun_pRedAliq;
			}
			set
			{
				if ((this._ibsMun_pRedAliq != value))
				{
					this._ibsMun_pRedAliq = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsMun_pAliqEfet", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> ibsMun_pAliqEfet
		{
			get
			{
				return this._ibsMun_pAliqEfet;
			}
			set
			{
				if ((this._ibsMun_pAliqEfet != value))
				{
					this._ibsMun_pAliqEfet = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsMun_vDif", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> ibsMun_vDif
		{
			get
			{
				return this._ibsMun_vDif;
			}
			set
			{
				if ((this._ibsMun_vDif != value))
				{
					this._ibsMun_vDif = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsMun_vDevTrib", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> ibsMun_vDevTrib
		{
			get
			{
				return this._ibsMun_vDevTrib;
			}
			set
			{
				if ((this._ibsMun_vDevTrib != value))
				{
					this._ibsMun_vDevTrib = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsMun_vIbsMun", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> ibsMun_vIbsMun
		{
			get
			{
				return this._ibsMun_vIbsMun;
			}
			set
			{
				if ((this._ibsMun_vIbsMun != value))
				{
					this._ibsMun_vIbsMun = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cbs_pCBS", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> cbs_pCBS
		{
			get
			{
				return this._cbs_pCBS;
			}
			set
			{
				if ((this._cbs_pCBS != value))
				{
					this._cbs_pCBS = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cbs_pDif", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> cbs_pDif
		{
			get
			{
				return this._cbs_pDif;
			}
			set
			{
				if ((this._cbs_pDif != value))
				{
					this._cbs_pDif = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cbs_pRedAliq", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> cbs_pRedAliq
		{
			get
			{
				return this._cbs_pRedAliq;
			}
			set
			{
				if ((this._cbs_pRedAliq != value))
				{
					this._cbs_pRedAliq = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cbs_pAliqEfet", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> cbs_pAliqEfet
		{
			get
			{
				return this._cbs_pAliqEfet;
			}
			set
			{
				if ((this._cbs_pAliqEfet != value))
				{
					this._cbs_pAliqEfet = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cbs_vDif", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> cbs_vDif
		{
			get
			{
				return this._cbs_vDif;
			}
			set
			{
				if ((this._cbs_vDif != value))
				{
					this._cbs_vDif = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cbs_vDevTrib", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> cbs_vDevTrib
		{
			get
			{
				return this._cbs_vDevTrib;
			}
			set
			{
				if ((this._cbs_vDevTrib != value))
				{
					this._cbs_vDevTrib = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cbs_vCbs", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> cbs_vCbs
		{
			get
			{
				return this._cbs_vCbs;
			}
			set
			{
				if ((this._cbs_vCbs != value))
				{
					this._cbs_vCbs = value;
				}
			}
		}
		
		/// <summary>
		/// Four decimal places here, unlike the amounts, so 2.125 is held as 2.1250 rather than
		/// rounded to two places.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_qBCMono", DbType="Decimal(15,4)")]
		public System.Nullable<decimal> ibsCbs_qBCMono
		{
			get
			{
				return this._ibsCbs_qBCMono;
			}
			set
			{
				if ((this._ibsCbs_qBCMono != value))
				{
					this._ibsCbs_qBCMono = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_pAdRemIbsMono", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> ibsCbs_pAdRemIbsMono
		{
			get
			{
				return this._ibsCbs_pAdRemIbsMono;
			}
			set
			{
				if ((this._ibsCbs_pAdRemIbsMono != value))
				{
					this._ibsCbs_pAdRemIbsMono = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_pAdRemCbsMono", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> ibsCbs_pAdRemCbsMono
		{
			get
			{
				return this._ibsCbs_pAdRemCbsMono;
			}
			set
			{
				if ((this._ibsCbs_pAdRemCbsMono != value))
				{
					this._ibsCbs_pAdRemCbsMono = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_vIBSMono", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> ibsCbs_vIBSMono
		{
			get
			{
				return this._ibsCbs_vIBSMono;
			}
			set
			{
				if ((this._ibsCbs_vIBSMono != value))
				{
					this._ibsCbs_vIBSMono = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_vCBSMono", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> ibsCbs_vCBSMono
		{
			get
			{
				return this._ibsCbs_vCBSMono;
			}
			set
			{
				if ((this._ibsCbs_vCBSMono != value))
				{
					this._ibsCbs_vCBSMono = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_qBCMonoReten", DbType="Decimal(15,4)")]
		public System.Nullable<decimal> ibsCbs_qBCMonoReten
		{
			get
			{
				return this._ibsCbs_qBCMonoReten;
			}
			set
			{
				if ((this._ibsCbs_qBCMonoReten != value))
				{
					this._ibsCbs_qBCMonoReten = value;
				}
			}
		}
		
		/// <summary>
		/// Rate despite the missing p prefix: Decimal(7,4), range up to 999.9999.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_adRemIBSReten", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> ibsCbs_adRemIBSReten
		{
			get
			{
				return this._ibsCbs_adRemIBSReten;
			}
			set
			{
				if ((this._ibsCbs_adRemIBSReten != value))
				{
					this._ibsCbs_adRemIBSReten = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_adRemCBSReten", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> ibsCbs_adRemCBSReten
		{
			get
			{
				return this._ibsCbs_adRemCBSReten;
			}
			set
			{
				if ((this._ibsCbs_adRemCBSReten != value))
				{
					this._ibsCbs_adRemCBSReten = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_vIBSMonoReten", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> ibsCbs_vIBSMonoReten
		{
			get
			{
				return this._ibsCbs_vIBSMonoReten;
			}
			set
			{
				if ((this._ibsCbs_vIBSMonoReten != value))
				{
					this._ibsCbs_vIBSMonoReten = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_vCBSMonoReten", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> ibsCbs_vCBSMonoReten
		{
			get
			{
				return this._ibsCbs_vCBSMonoReten;
			}
			set
			{
				if ((this._ibsCbs_vCBSMonoReten != value))
				{
					this._ibsCbs_vCBSMonoReten = value;
				}
			}
		}
		
		/// <summary>
		/// First field of the Ret group, distinct from qBCMonoReten above even though it shares the
		/// Decimal(15,4) type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_qBCMonoRet", DbType="Decimal(15,4)")]
		public System.Nullable<decimal> ibsCbs_qBCMonoRet
		{
			get
			{
				return this._ibsCbs_qBCMonoRet;
			}
			set
			{
				if ((this._ibsCbs_qBCMonoRet != value))
				{
					this._ibsCbs_qBCMonoRet = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_adRemIBSRet", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> ibsCbs_adRemIBSRet
		{
			get
			{
				return this._ibsCbs_adRemIBSRet;
			}
			set
			{
				if ((this._ibsCbs_adRemIBSRet != value))
				{
					this._ibsCbs_adRemIBSRet = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_adRemCBSRet", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> ibsCbs_adRemCBSRet
		{
			get
			{
				return this._ibsCbs_adRemCBSRet;
			}
			set
			{
				if ((this._ibsCbs_adRemCBSRet != value))
				{
					this._ibsCbs_adRemCBSRet = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_vIBSMonoRet", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> ibsCbs_vIBSMonoRet
		{
			get
			{
				return this._ibsCbs_vIBSMonoRet;
			}
			set
			{
				if ((this._ibsCbs_vIBSMonoRet != value))
				{
					this._ibsCbs_vIBSMonoRet = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_vCBSMonoRet", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> ibsCbs_vCBSMonoRet
		{
			get
			{
				return this._ibsCbs_vCBSMonoRet;
			}
			set
			{
				if ((this._ibsCbs_vCBSMonoRet != value))
				{
					this._ibsCbs_vCBSMonoRet = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_pMonoDifIBS", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> ibsCbs_pMonoDifIBS
		{
			get
			{
				return this._ibsCbs_pMonoDifIBS;
			}
			set
			{
				if ((this._ibsCbs_pMonoDifIBS != value))
				{
					this._ibsCbs_pMonoDifIBS = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_pMonoDifCBS", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> ibsCbs_pMonoDifCBS
		{
			get
			{
				return this._ibsCbs_pMonoDifCBS;
			}
			set
			{
				if ((this._ibsCbs_pMonoDifCBS != value))
				{
					this._ibsCbs_pMonoDifCBS = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_vIBSMonoDif", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> ibsCbs_vIBSMonoDif
		{
			get
			{
				return this._ibsCbs_vIBSMonoDif;
			}
			set
			{
				if ((this._ibsCbs_vIBSMonoDif != value))
				{
					this._ibsCbs_vIBSMonoDif = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_vCBSMonoDif", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> ibsCbs_vCBSMonoDif
		{
			get
			{
				return this._ibsCbs_vCBSMonoDif;
			}
			set
			{
				if ((this._ibsCbs_vCBSMonoDif != value))
				{
					this._ibsCbs_vCBSMonoDif = value;
				}
			}
		}
		

		/// <summary>
		/// Item total with amount precision; nothing here recomputes it when the mono fields
		/// change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_vTotIBSMonoItem", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> ibsCbs_vTotIBSMonoItem
		{
			get
			{
				return this._ibsCbs_vTotIBSMonoItem;
			}
			set
			{
				if ((this._ibsCbs_vTotIBSMonoItem != value))
				{
					this._ibsCbs_vTotIBSMonoItem = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_vTotCBSMonoItem", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> ibsCbs_vTotCBSMonoItem
		{
			get
			{
				return this._ibsCbs_vTotCBSMonoItem;
			}
			set
			{
				if ((this._ibsCbs_vTotCBSMonoItem != value))
				{
					this._ibsCbs_vTotCBSMonoItem = value;
				}
			}
		}
		
		/// <summary>
		/// Code column with the three-character limit of the other codes; it is separate from
		/// ibsCbs_cst and is not kept in step with it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_CSTReg", DbType="NVarChar(3)")]
		public string ibsCbs_CSTReg
		{
			get
			{
				return this._ibsCbs_CSTReg;
			}
			set
			{
				if ((this._ibsCbs_CSTReg != value))
				{
					this._ibsCbs_CSTReg = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_cClassTribReg", DbType="NVarChar(10)")]
		public string ibsCbs_cClassTribReg
		{
			get
			{
				return this._ibsCbs_cClassTribReg;
			}
			set
			{
				if ((this._ibsCbs_cClassTribReg != value))
				{
					this._ibsCbs_cClassTribReg = value;
				}
			}
		}
		
		/// <summary>
		/// The three effective-rate Reg fields share Decimal(7,4) and are not derived from the
		/// ibsUf_, ibsMun_ or cbs_ rates in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_pAliqEfetRegIBSUF", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> ibsCbs_pAliqEfetRegIBSUF
		{
			get
			{
				return this._ibsCbs_pAliqEfetRegIBSUF;
			}
			set
			{
				if ((this._ibsCbs_pAliqEfetRegIBSUF != value))
				{
					this._ibsCbs_pAliqEfetRegIBSUF = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_pAliqEfetRegIBSMun", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> ibsCbs_pAliqEfetRegIBSMun
		{
			get
			{
				return this._ibsCbs_pAliqEfetRegIBSMun;
			}
			set
			{
				if ((this._ibsCbs_pAliqEfetRegIBSMun != value))
				{
					this._ibsCbs_pAliqEfetRegIBSMun = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_pAliqEfetRegCBS", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> ibsCbs_pAliqEfetRegCBS
		{
			get
			{
				return this._ibsCbs_pAliqEfetRegCBS;
			}
			set
			{
				if ((this._ibsCbs_pAliqEfetRegCBS != value))
				{
					this._ibsCbs_pAliqEfetRegCBS = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_vTribRegIBSUF", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> ibsCbs_vTribRegIBSUF
		{
			get
			{
				return this._ibsCbs_vTribRegIBSUF;
			}
			set
			{
				if ((this._ibsCbs_vTribRegIBSUF != value))
				{
					this._ibsCbs_vTribRegIBSUF = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_vTribRegIBSMun", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> ibsCbs_vTribRegIBSMun
		{
			get
			{
				return this._ibsCbs_vTribRegIBSMun;
			}
			set
			{
				if ((this._ibsCbs_vTribRegIBSMun != value))
				{
					this._ibsCbs_vTribRegIBSMun = value;
				}
			}
		}
		
		/// <summary>
		/// Last mapped column; like the others it is written directly into its field on load and
		/// changed only through this setter afterwards.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ibsCbs_vTribRegCBS", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> ibsCbs_vTribRegCBS
		{
			get
			{
				return this._ibsCbs_vTribRegCBS;
			}
			set
			{
				if ((this._ibsCbs_vTribRegCBS != value))
				{
					this._ibsCbs_vTribRegCBS = value;
				}
			}
		}
	}
}
