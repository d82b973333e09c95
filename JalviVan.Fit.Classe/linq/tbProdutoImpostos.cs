/*
 * Maps each row of the dbo.tbProdutoImpostos table to one object for LINQ to SQL. A DataContext
 * reads rows through the Table and Column attributes and fills the private field named in each
 * Storage setting; callers then read or change values through the matching public properties. Each
 * property is a plain get/set pair over its own field, so instances share no state and no call
 * order is required. What reaches the database depends only on the field values at submit time,
 * within the ranges and lengths fixed by each DbType string.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System;
using System.Linq.Expressions;

namespace JalviVan.Fit.Classe.linq
{
	/// <summary>
	/// Binds the class to dbo.tbProdutoImpostos. None of the Column attributes below sets
	/// IsPrimaryKey, and LINQ to SQL needs a key to identify a row. So a DataContext can query this
	/// table, but it throws instead of inserting, updating or deleting through it. Each query also
	/// builds new objects rather than reusing tracked ones.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbProdutoImpostos")]
	public class tbProdutoImpostos
	{
		
		/// <summary>
		/// Backing field for pro_idImposto. Its Column attribute names it as Storage, so LINQ to
		/// SQL writes query results straight into this field and skips the property setter. Any
		/// logic added to a setter therefore runs only for code that assigns the property, never
		/// while rows are loaded.
		/// </summary>
		private int _pro_idImposto;
		
		/// <summary>
		/// Nullable because the mapped column allows NULL. A null here stands for a NULL column
		/// value, which is distinct from zero.
		/// </summary>
		private System.Nullable<int> _pro_idRegime;
		
		private string _pro_descImposto;
		
		private int _pro_Cfop;
		
		private string _pro_cBenef;
		
		private string _pro_icms_cst;
		
		private int _pro_icms_modBc;
		
		/// <summary>
		/// A missing value stays null here. Non-nullable decimal fields such as _pro_icms_pIcms
		/// start at 0 instead and are read back as 0.0000.
		/// </summary>
		private System.Nullable<decimal> _pro_icms_pRedBC;
		
		private decimal _pro_icms_pIcms;
		
		private int _pro_icms_modBcSt;
		
		private decimal _pro_icms_pMvaVunidSt;
		
		private System.Nullable<decimal> _pro_icms_pRedBcSt;
		
		private decimal _pro_icms_pIcmsSt;
		
		private int _pro_icms_motDesIcms;
		
		private int _pro_icms_indDeduzDeson;
		
		private System.Nullable<decimal> _pro_icms_pBcOp;
		
		private string _pro_icms_ufSt;
		
		private decimal _pro_icms_pCredSn;
		
		private System.Nullable<decimal> _pro_icms_pRedSn;
		
		private System.Nullable<decimal> _pro_icms_pFCP;
		
		private System.Nullable<decimal> _pro_icms_pFCPST;
		
		private string _pro_pis_cst;
		
		private System.Nullable<decimal> _pro_pis_percVunidPis;
		
		private string _pro_cofins_cst;
		
		private System.Nullable<decimal> _pro_cofins_percVunidCofins;
		
		private System.Nullable<decimal> _pro_ecf_aliq;
		
		private decimal _pro_pRedBcEfet;
		
		private decimal _pro_pIcmsEfet;
		
		private int _sys_idInsert;
		
		/// <summary>
		/// Starts at DateTime.MinValue, like _sys_dUpdate, until a value is assigned or loaded.
		/// </summary>
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		private string _pro_is_cst;
		
		private string _pro_is_cClassTrib;
		
		private System.Nullable<decimal> _pro_is_pIs;
		
		private System.Nullable<decimal> _pro_is_pISEspec;
		
		private string _pro_ibsCbs_cst;
		
		private string _pro_ibsCbs_cClassTrib;
		
		private System.Nullable<decimal> _pro_ibsUf_pIBSUF;
		
		private System.Nullable<decimal> _pro_ibsUf_pDif;
		
		private System.Nullable<decimal> _pro_ibsUf_pRedAliq;
		
		private System.Nullable<decimal> _pro_ibsUf_pAliqEfet;
		
		private System.Nullable<decimal> _pro_ibsMun_pIBSMun;
		
		private System.Nullable<decimal> _pro_ibsMun_pDif;
		
		private System.Nullable<decimal> _pro_ibsMun_pRedAliq;
		
		private System.Nullable<decimal> _pro_ibsMun_pAliqEfet;
		
		private System.Nullable<decimal> _pro_cbs_pCBS;
		
		private System.Nullable<decimal> _pro_cbs_pDif;
		
		private System.Nullable<decimal> _pro_cbs_pRedAliq;
		
		private System.Nullable<decimal> _pro_cbs_pAliqEfet;
		
		private System.Nullable<decimal> _pro_ibsCbs_pAdRemCbsMono;
		
		private System.Nullable<decimal> _pro_ibsCbs_pAdRemIbsMono;
		
		private System.Nullable<decimal> _pro_ibsCbs_adRemIBSReten;
		
		private System.Nullable<decimal> _pro_ibsCbs_adRemCBSReten;
		
		private System.Nullable<decimal> _pro_ibsCbs_adRemIBSRet;
		
		private System.Nullable<decimal> _pro_ibsCbs_adRemCBSRet;
		
		private System.Nullable<decimal> _pro_ibsCbs_pMonoDifIBS;
		
		private System.Nullable<decimal> _pro_ibsCbs_pMonoDifCBS;
		
		private string _pro_ibsCbs_CSTReg;
		
		private string _pro_ibsCbs_cClassTribReg;
		
		private System.Nullable<decimal> _pro_ibsCbs_pAliqEfetRegIBSUF;
		
		private System.Nullable<decimal> _pro_ibsCbs_pAliqEfetRegIBSMun;
		
		private System.Nullable<decimal> _pro_ibsCbs_pAliqEfetRegCBS;
		
		private string _pro_cAtivSN;
		
		private System.Nullable<decimal> _pro_pIBSSN;
		
		private System.Nullable<decimal> _pro_pCBSSN;
		
		private System.Nullable<decimal> _pro_ibsAv_pAliqMonoUF;
		
		private System.Nullable<decimal> _pro_ibsAv_pAliqMonoMun;
		
		private System.Nullable<decimal> _pro_ibsAv_pAliqMonoReten;
		
		private System.Nullable<decimal> _pro_cbsAv_pAliqMono;
		
		private System.Nullable<decimal> _pro_cbsAv_pAliqMonoReten;
		
		/// <summary>
		/// Leaves every field at its default: int and decimal fields are 0, nullable fields and
		/// strings are null, and DateTime fields are DateTime.MinValue. These are the values a new
		/// instance holds until each property is set.
		/// </summary>
		public tbProdutoImpostos()
		{
		}

		/// <summary>
		/// Int NOT NULL with neither IsPrimaryKey nor IsDbGenerated, so the value is carried
		/// exactly as set. A fresh instance holds 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idImposto", DbType="Int NOT NULL")]
		public int pro_idImposto
		{
			get
			{
				return this._pro_idImposto;
			}
			set
			{
				// Assigns only when the incoming value differs. The class raises no change events,
				// so skipping an equal assignment leaves the object in the same state either way.
				if ((this._pro_idImposto != value))
				{
					this._pro_idImposto = value;
				}
			}
		}
		
		/// <summary>
		/// The lifted != operator treats null specially. With the field null, setting 5 compares as
		/// different and stores 5. Setting null while the field is already null compares equal and
		/// skips the write.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idRegime", DbType="Int")]
		public System.Nullable<int> pro_idRegime
		{
			get
			{
				return this._pro_idRegime;
			}
			set
			{
				if ((this._pro_idRegime != value))
				{
					this._pro_idRegime = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(30) caps the stored text at 30 characters. A 31-character description fits in
		/// the string but is refused by SQL Server when written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descImposto", DbType="NVarChar(30)")]
		public string pro_descImposto
		{
			get
			{
				return this._pro_descImposto;
			}
			set
			{
				// String != compares by value, ordinal and case-sensitive. "ABC" replaces "abc",
				// and an empty string replaces null, because null and "" count as different.
				if ((this._pro_descImposto != value))
				{
					this._pro_descImposto = value;
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL. The property holds whatever number is assigned, with no range check in
		/// this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_Cfop", DbType="Int NOT NULL")]
		public int pro_Cfop
		{
			get
			{
				return this._pro_Cfop;
			}
			set
			{
				if ((this._pro_Cfop != value))
				{
					this._pro_Cfop = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_cBenef", DbType="NVarChar(10)")]
		public string pro_cBenef
		{
			get
			{
				return this._pro_cBenef;
			}
			set
			{
				if ((this._pro_cBenef != value))
				{
					this._pro_cBenef = value;
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks the string as required, matching the NOT NULL column. This field
		/// starts null, so a row written without setting it is rejected by the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_icms_cst", DbType="NVarChar(3) NOT NULL", CanBeNull=false)]
		public string pro_icms_cst
		{
			get
			{
				return this._pro_icms_cst;
			}
			set
			{
				if ((this._pro_icms_cst != value))
				{
					this._pro_icms_cst = value;
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL, so an unset value is stored as 0 rather than NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_icms_modBc", DbType="Int NOT NULL")]
		public int pro_icms_modBc
		{
			get
			{
				return this._pro_icms_modBc;
			}
			set
			{
				if ((this._pro_icms_modBc != value))
				{
					this._pro_icms_modBc = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(7,4) keeps four digits after the point and three before it, so values range up
		/// to 999.9999. SQL Server rounds extra places on write: 12.34567 is stored as 12.3457. A
		/// value of 1000 or more overflows the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_icms_pRedBC", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_icms_pRedBC
		{
			get
			{
				return this._pro_icms_pRedBC;
			}
			set
			{
				// Decimal equality ignores scale, so 1.0m equals 1.00m. Assigning 1.00 over a
				// stored 1.0 skips the write and keeps the old scale, which does not change the
				// value.
				if ((this._pro_icms_pRedBC != value))
				{
					this._pro_icms_pRedBC = value;
				}
			}
		}
		
		/// <summary>
		/// Same Decimal(7,4) range as pro_icms_pRedBC but NOT NULL. An unassigned value goes to the
		/// database as 0.0000, not NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_icms_pIcms", DbType="Decimal(7,4) NOT NULL")]
		public decimal pro_icms_pIcms
		{
			get
			{
				return this._pro_icms_pIcms;
			}
			set
			{
				if ((this._pro_icms_pIcms != value))
				{
					this._pro_icms_pIcms = value;
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL; like pro_icms_modBc it is stored as 0 when never assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_icms_modBcSt", DbType="Int NOT NULL")]
		public int pro_icms_modBcSt
		{
			get
			{
				return this._pro_icms_modBcSt;
			}
			set
			{
				if ((this._pro_icms_modBcSt != value))
				{
					this._pro_icms_modBcSt = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,4) is wider than the other decimal columns: up to eleven digits before the
		/// point, so the maximum is 99999999999.9999. Four decimal places are still kept, so
		/// 35.12345 is stored as 35.1235.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_icms_pMvaVunidSt", DbType="Decimal(15,4) NOT NULL")]
		public decimal pro_icms_pMvaVunidSt
		{
			get
			{
				return this._pro_icms_pMvaVunidSt;
			}
			set
			{
				if ((this._pro_icms_pMvaVunidSt != value))
				{
					this._pro_icms_pMvaVunidSt = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(7,4). Null is written as NULL, while 0 is written as 0.0000.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_icms_pRedBcSt", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_icms_pRedBcSt
		{
			get
			{
				return this._pro_icms_pRedBcSt;
			}
			set
			{
				if ((this._pro_icms_pRedBcSt != value))
				{
					this._pro_icms_pRedBcSt = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(7,4) NOT NULL, so values run from -999.9999 to 999.9999 and default to 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_icms_pIcmsSt", DbType="Decimal(7,4) NOT NULL")]
		public decimal pro_icms_pIcmsSt
		{
			get
			{
				return this._pro_icms_pIcmsSt;
			}
			set
			{
				if ((this._pro_icms_pIcmsSt != value))
				{
					this._pro_icms_pIcmsSt = value;
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL with no range check here; any int is accepted and stored as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_icms_motDesIcms", DbType="Int NOT NULL")]
		public int pro_icms_motDesIcms
		{
			get
			{
				return this._pro_icms_motDesIcms;
			}
			set
			{
				if ((this._pro_icms_motDesIcms != value))
				{
					this._pro_icms_motDesIcms = value;
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL; an instance that never sets it stores 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_icms_indDeduzDeson", DbType="Int NOT NULL")]
		public int pro_icms_indDeduzDeson
		{
			get
			{
				return this._pro_icms_indDeduzDeson;
			}
			set
			{
				if ((this._pro_icms_indDeduzDeson != value))
				{
					this._pro_icms_indDeduzDeson = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(7,4); values beyond four decimals are rounded by SQL Server on write.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_icms_pBcOp", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_icms_pBcOp
		{
			get
			{
				return this._pro_icms_pBcOp;
			}
			set
			{
				if ((this._pro_icms_pBcOp != value))
				{
					this._pro_icms_pBcOp = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(2) allows at most two characters. The column allows NULL, so leaving this unset
		/// is accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_icms_ufSt", DbType="NVarChar(2)")]
		public string pro_icms_ufSt
		{
			get
			{
				return this._pro_icms_ufSt;
			}
			set
			{
				if ((this._pro_icms_ufSt != value))
				{
					this._pro_icms_ufSt = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(7,4) NOT NULL; a row written without setting it carries 0.0000.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_icms_pCredSn", DbType="Decimal(7,4) NOT NULL")]
		public decimal pro_icms_pCredSn
		{
			get
			{
				return this._pro_icms_pCredSn;
			}
			set
			{
				if ((this._pro_icms_pCredSn != value))
				{
					this._pro_icms_pCredSn = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable, so null and 0 are stored as different column values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_icms_pRedSn", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_icms_pRedSn
		{
			get
			{
				return this._pro_icms_pRedSn;
			}
			set
			{
				if ((this._pro_icms_pRedSn != value))
				{
					this._pro_icms_pRedSn = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(7,4), limited to 999.9999 in magnitude.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_icms_pFCP", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_icms_pFCP
		{
			get
			{
				return this._pro_icms_pFCP;
			}
			set
			{
				if ((this._pro_icms_pFCP != value))
				{
					this._pro_icms_pFCP = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(7,4); same range and rounding as pro_icms_pFCP.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_icms_pFCPST", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_icms_pFCPST
		{
			get
			{
				return this._pro_icms_pFCPST;
			}
			set
			{
				if ((this._pro_icms_pFCPST != value))
				{
					this._pro_icms_pFCPST = value;
				}
			}
		}
		
		/// <summary>
		/// Required two-character string. CanBeNull=false and NOT NULL both apply, so it must be
		/// set before a row is written, and a third character exceeds the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_pis_cst", DbType="NVarChar(2) NOT NULL", CanBeNull=false)]
		public string pro_pis_cst
		{
			get
			{
				return this._pro_pis_cst;
			}
			set
			{
				if ((this._pro_pis_cst != value))
				{
					this._pro_pis_cst = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(7,4). Reads return null for rows where the column is NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_pis_percVunidPis", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_pis_percVunidPis
		{
			get
			{
				return this._pro_pis_percVunidPis;
			}
			set
			{
				if ((this._pro_pis_percVunidPis != value))
				{
					this._pro_pis_percVunidPis = value;
				}
			}
		}
		
		/// <summary>
		/// Required like pro_pis_cst: NVarChar(2) NOT NULL, and the field starts null in a new
		/// instance.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_cofins_cst", DbType="NVarChar(2) NOT NULL", CanBeNull=false)]
		public string pro_cofins_cst
		{
			get
			{
				return this._pro_cofins_cst;
			}
			set
			{
				if ((this._pro_cofins_cst != value))
				{
					this._pro_cofins_cst = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(7,4), stored with four decimal places.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_cofins_percVunidCofins", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_cofins_percVunidCofins
		{
			get
			{
				return this._pro_cofins_percVunidCofins;
			}
			set
			{
				if ((this._pro_cofins_percVunidCofins != value))
				{
					this._pro_cofins_percVunidCofins = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(7,4). A value of 1000.0 or more overflows the column on write.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ecf_aliq", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_ecf_aliq
		{
			get
			{
				return this._pro_ecf_aliq;
			}
			set
			{
				if ((this._pro_ecf_aliq != value))
				{
					this._pro_ecf_aliq = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(7,4) NOT NULL, so the C# decimal default of 0 becomes 0.0000 in the row rather
		/// than NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_pRedBcEfet", DbType="Decimal(7,4) NOT NULL")]
		public decimal pro_pRedBcEfet
		{
			get
			{
				return this._pro_pRedBcEfet;
			}
			set
			{
				if ((this._pro_pRedBcEfet != value))
				{
					this._pro_pRedBcEfet = value;
				}
			}
		}
		
		/// <summary>
		/// NOT NULL like pro_pRedBcEfet. A row written without setting it carries 0.0000.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_pIcmsEfet", DbType="Decimal(7,4) NOT NULL")]
		public decimal pro_pIcmsEfet
		{
			get
			{
				return this._pro_pIcmsEfet;
			}
			set
			{
				if ((this._pro_pIcmsEfet != value))
				{
					this._pro_pIcmsEfet = value;
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL; unset, it holds 0.
		/// </summary>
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
		
		/// <summary>
		/// DateTime NOT NULL. The field starts at DateTime.MinValue, which is earlier than the SQL
		/// Server datetime type accepts. A row carrying the unset value therefore fails with an
		/// overflow error when written.
		/// </summary>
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
		
		/// <summary>
		/// Nothing in this class updates this value when other properties change. It keeps whatever
		/// was loaded or last assigned, and an unset value has the same DateTime.MinValue overflow
		/// as sys_dInsert.
		/// </summary>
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
		
		/// <summary>
		/// Nullable NVarChar(3). Unlike pro_icms_cst it has no CanBeNull=false, so null is written
		/// as NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_is_cst", DbType="NVarChar(3)")]
		public string pro_is_cst
		{
			get
			{
				return this._pro_is_cst;
			}
			set
			{
				if ((this._pro_is_cst != value))
				{
					this._pro_is_cst = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(10); a string of more than ten characters is refused by the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_is_cClassTrib", DbType="NVarChar(10)")]
		public string pro_is_cClassTrib
		{
			get
			{
				return this._pro_is_cClassTrib;
			}
			set
			{
				if ((this._pro_is_cClassTrib != value))
				{
					this._pro_is_cClassTrib = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(7,4); null and 0 remain distinct when written and read back.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_is_pIs", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_is_pIs
		{
			get
			{
				return this._pro_is_pIs;
			}
			set
			{
				if ((this._pro_is_pIs != value))
				{
					this._pro_is_pIs = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(7,4), rounded to four decimal places on write.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_is_pISEspec", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_is_pISEspec
		{
			get
			{
				return this._pro_is_pISEspec;
			}
			set
			{
				if ((this._pro_is_pISEspec != value))
				{
					this._pro_is_pISEspec = value;
				}
			}
		}
		
		/// <summary>
		/// Optional three-character code; null is accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ibsCbs_cst", DbType="NVarChar(3)")]
		public string pro_ibsCbs_cst
		{
			get
			{
				return this._pro_ibsCbs_cst;
			}
			set
			{
				if ((this._pro_ibsCbs_cst != value))
				{
					this._pro_ibsCbs_cst = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(10) and nullable, like pro_is_cClassTrib.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ibsCbs_cClassTrib", DbType="NVarChar(10)")]
		public string pro_ibsCbs_cClassTrib
		{
			get
			{
				return this._pro_ibsCbs_cClassTrib;
			}
			set
			{
				if ((this._pro_ibsCbs_cClassTrib != value))
				{
					this._pro_ibsCbs_cClassTrib = value;
				}
			}
		}
		
		/// <summary>
		/// Begins a run of nullable Decimal(7,4) columns through pro_cbs_pAliqEfet. Each holds null
		/// or a value up to 999.9999, and none is computed from the others in this class. Each is
		/// stored exactly as assigned, so any relation between them must be kept by the caller.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ibsUf_pIBSUF", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_ibsUf_pIBSUF
		{
			get
			{
				return this._pro_ibsUf_pIBSUF;
			}
			set
			{
				if ((this._pro_ibsUf_pIBSUF != value))
				{
					this._pro_ibsUf_pIBSUF = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ibsUf_pDif", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_ibsUf_pDif
		{
			get
			{
				return this._pro_ibsUf_pDif;
			}
			set
			{
				if ((this._pro_ibsUf_pDif != value))
				{
					this._pro_ibsUf_pDif = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ibsUf_pRedAliq", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_ibsUf_pRedAliq
		{
			get
			{
				return this._pro_ibsUf_pRedAliq;
			}
			set
			{
				if ((this._pro_ibsUf_pRedAliq != value))
				{
					this._pro_ibsUf_pRedAliq = value;
				}
			}
		}
		
		/// <summary>
		/// Stored as given. This class does not derive it from pro_ibsUf_pIBSUF, pro_ibsUf_pDif or
		/// pro_ibsUf_pRedAliq.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ibsUf_pAliqEfet", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_ibsUf_pAliqEfet
		{
			get
			{
				return this._pro_ibsUf_pAliqEfet;
			}
			set
			{
				if ((this._pro_ibsUf_pAliqEfet != value))
				{
					this._pro_ibsUf_pAliqEfet = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(7,4); same range as the pro_ibsUf_ columns above.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ibsMun_pIBSMun", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_ibsMun_pIBSMun
		{
			get
			{
				return this._pro_ibsMun_pIBSMun;
			}
			set
			{
				if ((this._pro_ibsMun_pIBSMun != value))
				{
					this._pro_ibsMun_pIBSMun = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ibsMun_pDif", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_ibsMun_pDif
		{
			get
			{
				return this._pro_ibsMun_pDif;
			}
			set
			{
				if ((this._pro_ibsMun_pDif != value))
				{
					this._pro_ibsMun_pDif = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ibsMun_pRedAliq", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_ibsMun_pRedAliq
		{
			get
			{
				return this._pro_ibsMun_pRedAliq;
			}
			set
			{
				if ((this._pro_ibsMun_pRedAliq != value))
				{
					this._pro_ibsMun_pRedAliq = value;
				}
			}
		}
		
		/// <summary>
		/// Assigned independently, like pro_ibsUf_pAliqEfet; no value here is calculated from its
		/// neighbours.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ibsMun_pAliqEfet", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_ibsMun_pAliqEfet
		{
			get
			{
				return this._pro_ibsMun_pAliqEfet;
			}
			set
			{
				if ((this._pro_ibsMun_pAliqEfet != value))
				{
					this._pro_ibsMun_pAliqEfet = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(7,4); null means the column is NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_cbs_pCBS", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_cbs_pCBS
		{
			get
			{
				return this._pro_cbs_pCBS;
			}
			set
			{
				if ((this._pro_cbs_pCBS != value))
				{
					this._pro_cbs_pCBS = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_cbs_pDif", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_cbs_pDif
		{
			get
			{
				return this._pro_cbs_pDif;
			}
			set
			{
				if ((this._pro_cbs_pDif != value))
				{
					this._pro_cbs_pDif = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_cbs_pRedAliq", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_cbs_pRedAliq
		{
			get
			{
				return this._pro_cbs_pRedAliq;
			}
			set
			{
				if ((this._pro_cbs_pRedAliq != value))
				{
					this._pro_cbs_pRedAliq = value;
				}
			}
		}
		
		/// <summary>
		/// Assigned independently; not derived from pro_cbs_pCBS, pro_cbs_pDif or pro_cbs_pRedAliq
		/// here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_cbs_pAliqEfet", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_cbs_pAliqEfet
		{
			get
			{
				return this._pro_cbs_pAliqEfet;
			}
			set
			{
				if ((this._pro_cbs_pAliqEfet != value))
				{
					this._pro_cbs_pAliqEfet = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(7,4), so the value must stay below 1000 in magnitude.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ibsCbs_pAdRemCbsMono", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_ibsCbs_pAdRemCbsMono
		{
			get
			{
				return this._pro_ibsCbs_pAdRemCbsMono;
			}
			set
			{
				if ((this._pro_ibsCbs_pAdRemCbsMono != value))
				{
					this._pro_ibsCbs_pAdRemCbsMono = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ibsCbs_pAdRemIbsMono", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_ibsCbs_pAdRemIbsMono
		{
			get
			{
				return this._pro_ibsCbs_pAdRemIbsMono;
			}
			set
			{
				if ((this._pro_ibsCbs_pAdRemIbsMono != value))
				{
					this._pro_ibsCbs_pAdRemIbsMono = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(7,4); four decimal places survive a round trip, and a fifth is rounded
		/// away.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ibsCbs_adRemIBSReten", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_ibsCbs_adRemIBSReten
		{
			get
			{
				return this._pro_ibsCbs_adRemIBSReten;
			}
			set
			{
				if ((this._pro_ibsCbs_adRemIBSReten != value))
				{
					this._pro_ibsCbs_adRemIBSReten = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ibsCbs_adRemCBSReten", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_ibsCbs_adRemCBSReten
		{
			get
			{
				return this._pro_ibsCbs_adRemCBSReten;
			}
			set
			{
				if ((this._pro_ibsCbs_adRemCBSReten != value))
				{
					this._pro_ibsCbs_adRemCBSReten = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ibsCbs_adRemIBSRet", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_ibsCbs_adRemIBSRet
		{
			get
			{
				return this._pro_ibsCbs_adRemIBSRet;
			}
			set
			{
				if ((this._pro_ibsCbs_adRemIBSRet != value))
				{
					this._pro_ibsCbs_adRemIBSRet = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ibsCbs_adRemCBSRet", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_ibsCbs_adRemCBSRet
		{
			get
			{
				return this._pro_ibsCbs_adRemCBSRet;
			}
			set
			{
				if ((this._pro_ibsCbs_adRemCBSRet != value))
				{
					this._pro_ibsCbs_adRemCBSRet = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(7,4); null and 0.0000 are stored differently.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ibsCbs_pMonoDifIBS", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_ibsCbs_pMonoDifIBS
		{
			get
			{
				return this._pro_ibsCbs_pMonoDifIBS;
			}
			set
			{
				if ((this._pro_ibsCbs_pMonoDifIBS != value))
				{
					this._pro_ibsCbs_pMonoDifIBS = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ibsCbs_pMonoDifCBS", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_ibsCbs_pMonoDifCBS
		{
			get
			{
				return this._pro_ibsCbs_pMonoDifCBS;
			}
			set
			{
				if ((this._pro_ibsCbs_pMonoDifCBS != value))
				{
					this._pro_ibsCbs_pMonoDifCBS = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(3); a fourth character exceeds the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ibsCbs_CSTReg", DbType="NVarChar(3)")]
		public string pro_ibsCbs_CSTReg
		{
			get
			{
				return this._pro_ibsCbs_CSTReg;
			}
			set
			{
				if ((this._pro_ibsCbs_CSTReg != value))
				{
					this._pro_ibsCbs_CSTReg = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(10), matching the other cClassTrib columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ibsCbs_cClassTribReg", DbType="NVarChar(10)")]
		public string pro_ibsCbs_cClassTribReg
		{
			get
			{
				return this._pro_ibsCbs_cClassTribReg;
			}
			set
			{
				if ((this._pro_ibsCbs_cClassTribReg != value))
				{
					this._pro_ibsCbs_cClassTribReg = value;
				}
			}
		}
		
		/// <summary>
		/// Begins three nullable Decimal(7,4) columns, each stored as assigned and independent of
		/// the pro_ibsUf_, pro_ibsMun_ and pro_cbs_ values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ibsCbs_pAliqEfetRegIBSUF", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_ibsCbs_pAliqEfetRegIBSUF
		{
			get
			{
				return this._pro_ibsCbs_pAliqEfetRegIBSUF;
			}
			set
			{
				if ((this._pro_ibsCbs_pAliqEfetRegIBSUF != value))
				{
					this._pro_ibsCbs_pAliqEfetRegIBSUF = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ibsCbs_pAliqEfetRegIBSMun", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_ibsCbs_pAliqEfetRegIBSMun
		{
			get
			{
				return this._pro_ibsCbs_pAliqEfetRegIBSMun;
			}
			set
			{
				if ((this._pro_ibsCbs_pAliqEfetRegIBSMun != value))
				{
					this._pro_ibsCbs_pAliqEfetRegIBSMun = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ibsCbs_pAliqEfetRegCBS", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_ibsCbs_pAliqEfetRegCBS
		{
			get
			{
				return this._pro_ibsCbs_pAliqEfetRegCBS;
			}
			set
			{
				if ((this._pro_ibsCbs_pAliqEfetRegCBS != value))
				{
					this._pro_ibsCbs_pAliqEfetRegCBS = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(2); at most two characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_cAtivSN", DbType="NVarChar(2)")]
		public string pro_cAtivSN
		{
			get
			{
				return this._pro_cAtivSN;
			}
			set
			{
				if ((this._pro_cAtivSN != value))
				{
					this._pro_cAtivSN = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(7,4), paired in the table with pro_pCBSSN but set separately.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_pIBSSN", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_pIBSSN
		{
			get
			{
				return this._pro_pIBSSN;
			}
			set
			{
				if ((this._pro_pIBSSN != value))
				{
					this._pro_pIBSSN = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_pCBSSN", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_pCBSSN
		{
			get
			{
				return this._pro_pCBSSN;
			}
			set
			{
				if ((this._pro_pCBSSN != value))
				{
					this._pro_pCBSSN = value;
				}
			}
		}
		
		/// <summary>
		/// Begins the last run of nullable Decimal(7,4) columns. Each accepts null or a value up to
		/// 999.9999 and is rounded to four decimal places when written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ibsAv_pAliqMonoUF", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_ibsAv_pAliqMonoUF
		{
			get
			{
				return this._pro_ibsAv_pAliqMonoUF;
			}
			set
			{
				if ((this._pro_ibsAv_pAliqMonoUF != value))
				{
					this._pro_ibsAv_pAliqMonoUF = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ibsAv_pAliqMonoMun", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_ibsAv_pAliqMonoMun
		{
			get
			{
				return this._pro_ibsAv_pAliqMonoMun;
			}
			set
			{
				if ((this._pro_ibsAv_pAliqMonoMun != value))
				{
					this._pro_ibsAv_pAliqMonoMun = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ibsAv_pAliqMonoReten", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_ibsAv_pAliqMonoReten
		{
			get
			{
				return this._pro_ibsAv_pAliqMonoReten;
			}
			set
			{
				if ((this._pro_ibsAv_pAliqMonoReten != value))
				{
					this._pro_ibsAv_pAliqMonoReten = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_cbsAv_pAliqMono", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_cbsAv_pAliqMono
		{
			get
			{
				return this._pro_cbsAv_pAliqMono;
			}
			set
			{
				if ((this._pro_cbsAv_pAliqMono != value))
				{
					this._pro_cbsAv_pAliqMono = value;
				}
			}
		}
		
		/// <summary>
		/// Last mapped column. As with every property here, the setter stores the value only when
		/// it differs, and LINQ to SQL fills the field directly when reading.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_cbsAv_pAliqMonoReten", DbType="Decimal(7,4)")]
		public System.Nullable<decimal> pro_cbsAv_pAliqMonoReten
		{
			get
			{
				return this._pro_cbsAv_pAliqMonoReten;
			}
			set
			{
				if ((this._pro_cbsAv_pAliqMonoReten != value))
				{
					this._pro_cbsAv_pAliqMonoReten = value;
				}
			}
		}
	}
}
