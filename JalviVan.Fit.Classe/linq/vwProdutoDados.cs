/*
 * Maps each row of the view dbo.vwProdutoDados onto one vwProdutoDados object, so a LINQ to SQL
 * query over the type yields one flat record per row. When rows load, LINQ to SQL writes each
 * column straight into the private field named by its Storage setting, bypassing the public
 * setters. The setters only serve callers that change an object after it has loaded. No column
 * carries IsPrimaryKey, so the DataContext can read these objects but rejects inserts, updates or
 * deletes of them on SubmitChanges.
 */
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	
	/// <summary>
	/// No ColumnAttribute in the class names its column, so each property name is the view column
	/// it reads. Renaming a property breaks that binding unless the view column is renamed too.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwProdutoDados")]
	public class vwProdutoDados
	{
		
		/// <summary>
		/// Int NOT NULL columns map to plain int fields. A NULL in any of them cannot be loaded,
		/// and on a newly constructed object they read 0 until filled.
		/// </summary>
		private int _pro_idProduto;
		
		/// <summary>
		/// This is the first of four Nullable&lt;int&gt; fields, along with _pro_tpBalanca,
		/// _pro_dVal and _pro_combIndImport. Their columns allow NULL, which a plain int could not
		/// receive.
		/// </summary>
		private System.Nullable<int> _pro_idTabPreco;
		
		private int _pro_idImposto;
		
		private int _pro_idPagamento;
		
		private int _pro_idNcm;
		
		/// <summary>
		/// This is the first of five strings declared NOT NULL with CanBeNull=false, along with
		/// _pro_descProduto, _pro_descMedida, _pro_descLocal and _pro_codNcm. Each still reads null
		/// on a new object until a value is assigned.
		/// </summary>
		private string _pro_codProduto;
		
		private int _pro_origem;
		
		private string _pro_descProduto;
		
		/// <summary>
		/// Strings whose DbType lacks NOT NULL and whose CanBeNull is unset accept null from the
		/// view. These include this field and the other text fields without NOT NULL.
		/// </summary>
		private string _pro_descCategoria;
		
		private string _pro_descSubCategoria;
		
		private string _pro_descMarca;
		
		/// <summary>
		/// NVarChar(6) makes this the narrowest NOT NULL text column in the view.
		/// </summary>
		private string _pro_descMedida;
		
		/// <summary>
		/// At NVarChar(2000), this is the widest capped text column in the view, twice the 1000
		/// characters of _pro_infAdic.
		/// </summary>
		private string _pro_urlImpressora;
		
		private string _pro_descLocal;
		
		/// <summary>
		/// Decimal(21,10) allows 11 digits before the point and 10 after, such as
		/// 12345678901.0123456789. That is 21 significant digits, within what System.Decimal can
		/// represent.
		/// </summary>
		private decimal _pro_vCompra;
		
		private decimal _pro_vProd;
		
		private System.Nullable<int> _pro_tpBalanca;
		
		private System.Nullable<int> _pro_dVal;
		
		private string _pro_infAdic;
		
		private string _pro_cProdANP;
		
		private string _pro_descANP;
		
		/// <summary>
		/// Decimal(7,4) leaves only 3 digits before the point, so 999.9999 is the largest magnitude
		/// this column and the other Decimal(7,4) columns can hold.
		/// </summary>
		private System.Nullable<decimal> _pro_pGLP;
		
		private System.Nullable<decimal> _pro_pGNn;
		
		private System.Nullable<decimal> _pro_pGNi;
		
		private string _pro_CODIF;
		
		private System.Nullable<decimal> _pro_combPBio;
		
		private System.Nullable<int> _pro_combIndImport;
		
		private string _pro_combCUFOrig;
		
		private System.Nullable<decimal> _pro_combPOrig;
		
		/// <summary>
		/// This is the only nullable decimal declared Decimal(15,4), giving 11 digits before the
		/// point rather than the 3 allowed by the Decimal(7,4) fields above it.
		/// </summary>
		private System.Nullable<decimal> _pro_combAdRem;
		
		private string _pro_codNcm;
		
		private string _pro_descNcm;
		
		/// <summary>
		/// Decimal(17,3) gives this field and _pro_pTribImp 14 digits before the point. The four
		/// Decimal(15,3) fields that follow have 12.
		/// </summary>
		private decimal _pro_pTribNac;
		
		private decimal _pro_pTribImp;
		
		private decimal _pro_pTribFedNac;
		
		private decimal _pro_pTribEst;
		
		private decimal _pro_pTribMun;
		
		private decimal _pro_pTribManual;
		
		private int _pro_indStatus;
		
		private int _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;

		/// <summary>
		/// Decimal(38,4) gives this NOT NULL column the widest declared precision in the view, with
		/// four places after the point.
		/// </summary>
		private decimal _pro_qSaldo;
		
		/// <summary>
		/// LINQ to SQL builds each result through this parameterless constructor before it fills
		/// the fields. Until then, the numeric fields read 0, the nullable ones null, and both
		/// DateTime fields DateTime.MinValue.
		/// </summary>
		public vwProdutoDados()
		{
		}
		
		/// <summary>
		/// Every setter in this class stores the value only when it differs from the current one.
		/// No event or change tracking is attached, so the test only avoids a redundant write.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idProduto", DbType="Int NOT NULL")]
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
					this._pro_idProduto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idTabPreco", DbType="Int")]
		public System.Nullable<int> pro_idTabPreco
		{
			get
			{
				return this._pro_idTabPreco;
			}
			set
			{
				// The lifted != on Nullable<int> treats null against null as equal and null
				// against any number as different. Assigning 0 over null stores 0, while null over
				// null is skipped.
				if ((this._pro_idTabPreco != value))
				{
					this._pro_idTabPreco = value;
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
					this._pro_idImposto = value;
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
					this._pro_idPagamento = value;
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
					this._pro_idNcm = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_codProduto", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string pro_codProduto
		{
			get
			{
				return this._pro_codProduto;
			}
			set
			{
				// String != compares characters, not references. An equal string from another
				// instance leaves the stored instance in place, and a different string replaces
				// it.
				if ((this._pro_codProduto != value))
				{
					this._pro_codProduto = value;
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
					this._pro_origem = value;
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
					this._pro_descProduto = value;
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
					this._pro_descCategoria = value;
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
					this._pro_descSubCategoria = value;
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
					this._pro_descMarca = value;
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
					this._pro_descMedida = value;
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
					this._pro_urlImpressora = value;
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
					this._pro_descLocal = value;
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
				// Decimal equality ignores trailing zeros. With 2.5 stored, assigning 2.5000000000
				// compares equal and is skipped, so the field keeps its earlier scale.
				if ((this._pro_vCompra != value))
				{
					this._pro_vCompra = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_vProd", DbType="Decimal(21,10) NOT NULL")]
		public decimal pro_vProd
		{
			get
			{
				return this._pro_vProd;
			}
			set
			{
				if ((this._pro_vProd != value))
				{
					this._pro_vProd = value;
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
					this._pro_tpBalanca = value;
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
					this._pro_dVal = value;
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
					this._pro_infAdic = value;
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
					this._pro_cProdANP = value;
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
					this._pro_descANP = value;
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
				// Nullable<decimal> != combines both rules. Null and 0 differ, so 0 replaces null,
				// while 0.5 over a stored 0.50 compares equal and is skipped.
				if ((this._pro_pGLP != value))
				{
					this._pro_pGLP = value;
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
					this._pro_pGNn = value;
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
					this._pro_pGNi = value;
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
					this._pro_CODIF = value;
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
					this._pro_combPBio = value;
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
					this._pro_combIndImport = value;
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
				// NVarChar(2) caps this nullable code at two characters; a null is stored as is.
				if ((this._pro_combCUFOrig != value))
				{
					this._pro_combCUFOrig = value;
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
					this._pro_combPOrig = value;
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
					this._pro_combAdRem = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_codNcm", DbType="NVarChar(8) NOT NULL", CanBeNull=false)]
		public string pro_codNcm
		{
			get
			{
				return this._pro_codNcm;
			}
			set
			{
				// NVarChar(8) NOT NULL with CanBeNull=false caps this code at eight characters and
				// rules out null from the view.
				if ((this._pro_codNcm != value))
				{
					this._pro_codNcm = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descNcm", DbType="NVarChar(60)")]
		public string pro_descNcm
		{
			get
			{
				return this._pro_descNcm;
			}
			set
			{
				if ((this._pro_descNcm != value))
				{
					this._pro_descNcm = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_pTribNac", DbType="Decimal(17,3) NOT NULL")]
		public decimal pro_pTribNac
		{
			get
			{
				return this._pro_pTribNac;
			}
			set
			{
				if ((this._pro_pTribNac != value))
				{
					this._pro_pTribNac = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_pTribImp", DbType="Decimal(17,3) NOT NULL")]
		public decimal pro_pTribImp
		{
			get
			{
				return this._pro_pTribImp;
			}
			set
			{
				if ((this._pro_pTribImp != value))
				{
					this._pro_pTribImp = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_pTribFedNac", DbType="Decimal(15,3) NOT NULL")]
		public decimal pro_pTribFedNac
		{
			get
			{
				return this._pro_pTribFedNac;
			}
			set
			{
				if ((this._pro_pTribFedNac != value))
				{
					this._pro_pTribFedNac = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_pTribEst", DbType="Decimal(15,3) NOT NULL")]
		public decimal pro_pTribEst
		{
			get
			{
				return this._pro_pTribEst;
			}
			set
			{
				if ((this._pro_pTribEst != value))
				{
					this._pro_pTribEst = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_pTribMun", DbType="Decimal(15,3) NOT NULL")]
		public decimal pro_pTribMun
		{
			get
			{
				return this._pro_pTribMun;
			}
			set
			{
				if ((this._pro_pTribMun != value))
				{
					this._pro_pTribMun = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_pTribManual", DbType="Decimal(15,3) NOT NULL")]
		public decimal pro_pTribManual
		{
			get
			{
				return this._pro_pTribManual;
			}
			set
			{
				if ((this._pro_pTribManual != value))
				{
					this._pro_pTribManual = value;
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
					this._pro_indStatus = value;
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
				// DateTime equality looks only at ticks, not Kind. A Utc value with the same ticks
				// as a stored Local value is skipped, and the stored Kind stays.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_qSaldo", DbType="Decimal(38,4) NOT NULL")]
		public decimal pro_qSaldo
		{
			get
			{
				return this._pro_qSaldo;
			}
			set
			{
				// The same equality test as the other decimal setters applies. A quantity of 10
				// over a stored 10.0000 compares equal and is not reassigned.
				if ((this._pro_qSaldo != value))
				{
					this._pro_qSaldo = value;
				}
			}
		}
	}
}
