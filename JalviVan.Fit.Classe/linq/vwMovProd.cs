/*
 * Maps each row of the database view dbo.vwMovProd onto a plain object that LINQ to SQL can fill
 * from query results. A DataContext reads every column named by a Column attribute's Storage
 * setting directly into the matching private field, and uses the DbType text to describe the SQL
 * type of that column. The public properties only read and write those same fields. No member is
 * marked as a primary key and no change notification is raised, so instances act as read results
 * rather than tracked entities that LINQ to SQL could insert, update or delete. Columns that allow
 * NULL map to Nullable<T> or string, and NOT NULL value columns map to plain value types.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;

namespace JalviVan.Fit.Classe.linq
{
		/// <summary>
		/// Queries such as DataContext.GetTable&lt;vwMovProd&gt;() select from the schema-qualified
		/// name given here, not from the class name. Renaming the view in the database therefore
		/// means changing this string, and a mismatch only shows up when a query runs.
		/// </summary>
		[Table(Name="dbo.vwMovProd")]
		public class vwMovProd
		{
			
			/// <summary>
			/// Each private field is the target of a Storage setting below. LINQ to SQL assigns it
			/// by reflection while building an instance, bypassing the property setter. If a field
			/// is renamed but its Storage string is not, the mapping fails at run time, not at
			/// compile time.
			/// </summary>
			private System.Guid _prod_idProd;
			
			/// <summary>
			/// Value-type fields wrapped in Nullable pair with columns that allow NULL. Plain
			/// value-type fields pair with NOT NULL columns. If a NULL arrives for one of those,
			/// LINQ to SQL throws instead of quietly storing a default such as 0 or Guid.Empty.
			/// </summary>
			private System.Nullable<System.Guid> _prod_idProdPai;
			
			/// <summary>
			/// Guid fields compare by value, so two rows share an identifier only when all 16 bytes
			/// match. A freshly constructed instance holds Guid.Empty here until a row is loaded.
			/// </summary>
			private System.Guid _prod_idMov;
			
			private int _prod_idProduto;
			
			private int _prod_idOperador;
			
			private System.Nullable<int> _prod_idCancelamento;
			
			private int _prod_idVendedor;
			
			/// <summary>
			/// String fields stay null until a row supplies a value. The length in each DbType
			/// describes the column only; nothing in these setters checks it, so a longer string
			/// assigned in memory is kept as is.
			/// </summary>
			private string _prod_vendedor;
			
			private int _prod_nItem;
			
			private int _prod_tpProduto;
			
			private string _prod_cProd;
			
			private string _prod_cEan;
			
			private string _prod_xProd;
			
			private string _prod_ncm;
			
			private string _prod_cest;
			
			private int _prod_Cfop;
			
			/// <summary>
			/// The decimal fields are filled from columns with different scales: four places here,
			/// ten places for the next one, and two places for most money-style columns further
			/// down. Each property's DbType states which scale applies.
			/// </summary>
			private decimal _prod_vCusto;
			
			private decimal _prod_vOrig;
			
			private string _prod_uCom;
			
			private decimal _prod_qCom;
			
			private decimal _prod_fator;
			
			private decimal _prod_vUnCom;
			
			private decimal _prod_vProd;
			
			private decimal _prod_vFrete;
			
			private decimal _prod_vSeg;
			
			private System.Nullable<decimal> _prod_vDesc;
			
			private decimal _prod_vDescUsuario;
			
			private decimal _prod_vOutro;
			
			private string _prod_infAdProd;
			
			private decimal _prod_pTotTrib;
			
			private System.Nullable<decimal> _prod_pTribEst;
			
			private System.Nullable<decimal> _prod_pTribFed;
			
			private System.Nullable<decimal> _prod_pTribMun;
			
			private decimal _prod_ecfAliq;
			
			private string _prod_indEscala;
			
			private string _prod_CNPJFab;
			
			private string _prod_cBenef;
			
			private string _prod_cProdANP;
			
			private string _prod_descANP;
			
			private System.Nullable<decimal> _prod_pBio;
			
			private System.Nullable<int> _prod_indImport;
			
			private string _prod_cUFOrig;
			
			private System.Nullable<decimal> _prod_pOrig;
			
			private System.Nullable<decimal> _prod_pGLP;
			
			private System.Nullable<decimal> _prod_pGNn;
			
			private System.Nullable<decimal> _prod_pGNi;
			
			private System.Nullable<decimal> _prod_vPart;
			
			private string _prod_CODIF;
			
			private System.Nullable<decimal> _prod_qTemp;
			
			private string _prod_UFCons;
			
			private System.Nullable<int> _prod_nBico;
			
			private System.Nullable<int> _prod_nBomba;
			
			private System.Nullable<int> _prod_nTanque;
			
			private System.Nullable<decimal> _prod_vEncIni;
			
			private System.Nullable<decimal> _prod_vEncFin;
			
			/// <summary>
			/// These two int fields differ in nullability: the first is NOT NULL and the second
			/// allows NULL. Code comparing them must unwrap the second with GetValueOrDefault or a
			/// null check first.
			/// </summary>
			private int _prod_indStatus;
			
			private System.Nullable<int> _prod_indFin;
			
			private int _sys_idInsert;
			
			/// <summary>
			/// The DateTime fields default to DateTime.MinValue on a new instance, which differs
			/// from any value a loaded row can carry.
			/// </summary>
			private System.DateTime _sys_dInsert;
			
			private System.DateTime _sys_dUpdate;
			
			private decimal _prod_vRatDesc;
			
			private decimal _prod_vRatAcr;
			
			/// <summary>
			/// These fields carry no prefix but map the same way: the Storage string on each
			/// property names the field, and the view's column names are taken from the property
			/// names.
			/// </summary>
			private System.Nullable<decimal> _vDesc;
			
			private System.Nullable<decimal> _vOutro;
			
			private System.Nullable<decimal> _vItem;
			
			private decimal _vImpostos;
			
			private System.Nullable<decimal> _vFinal;
			
			/// <summary>
			/// LINQ to SQL needs a parameterless constructor to create instances before filling
			/// their fields. Nothing is initialised here, so every field starts at its CLR default
			/// until a row is read.
			/// </summary>
			public vwMovProd()
			{
			}
			
			/// <summary>
			/// The UniqueIdentifier NOT NULL type pairs with a non-nullable Guid. A NULL in this
			/// column of the view makes materialisation throw.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_idProd", DbType="UniqueIdentifier NOT NULL")]
			public System.Guid prod_idProd
			{
				get
				{
					return this._prod_idProd;
				}
				set
				{
					// Every setter in this class uses this same guard. It compares by value and
					// skips the write when nothing differs, and it raises no PropertyChanging or
					// PropertyChanged events. The net effect is a plain assignment, and LINQ to
					// SQL itself writes the field directly without calling it.
					if ((this._prod_idProd != value))
					{
						this._prod_idProd = value;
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
					// Comparison on Nullable<Guid> is lifted: null against null counts as equal,
					// so the write is skipped. Null against any Guid counts as different, so
					// assigning null over a value clears it.
					if ((this._prod_idProdPai != value))
					{
						this._prod_idProdPai = value;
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
						this._prod_idMov = value;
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
						this._prod_idProduto = value;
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
						this._prod_idOperador = value;
					}
				}
			}
			
			/// <summary>
			/// Nullable int: a row with NULL yields HasValue false. Reading .Value on such an
			/// instance throws InvalidOperationException.
			/// </summary>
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
						this._prod_idCancelamento = value;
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
						this._prod_idVendedor = value;
					}
				}
			}
			
			/// <summary>
			/// No CanBeNull is given for this string, so LINQ to SQL treats the column as nullable,
			/// matching the NVarChar(120) type without NOT NULL.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_vendedor", DbType="NVarChar(120)")]
			public string prod_vendedor
			{
				get
				{
					return this._prod_vendedor;
				}
				set
				{
					// For strings, != compares contents ordinally, not references. Assigning an
					// equal string held in a different object therefore does nothing.
					if ((this._prod_vendedor != value))
					{
						this._prod_vendedor = value;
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
						this._prod_nItem = value;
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
						this._prod_tpProduto = value;
					}
				}
			}
			
			/// <summary>
			/// CanBeNull=false records that the column is NOT NULL, so LINQ to SQL can treat
			/// comparisons on it as non-null when building SQL. The setter itself still accepts
			/// null.
			/// </summary>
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
						this._prod_cProd = value;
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
						this._prod_cEan = value;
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
						this._prod_xProd = value;
					}
				}
			}
			
			/// <summary>
			/// Declared NOT NULL with a fixed upper length of 8 characters. Because the type is
			/// NVarChar, shorter values come back without padding.
			/// </summary>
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
						this._prod_ncm = value;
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
						this._prod_cest = value;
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
						this._prod_Cfop = value;
					}
				}
			}
			
			/// <summary>
			/// Decimal(15,4) allows 11 digits before the point and 4 after, so the largest value is
			/// 99,999,999,999.9999. The .NET decimal holds every such value exactly.
			/// </summary>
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
						this._prod_vCusto = value;
					}
				}
			}
			
			/// <summary>
			/// Decimal(21,10) keeps ten fractional digits, for example 12.3456789012 exactly. The
			/// 11 integer digits still fit well inside the .NET decimal range.
			/// </summary>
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
						this._prod_vOrig = value;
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
						this._prod_uCom = value;
					}
				}
			}
			
			/// <summary>
			/// Decimal(16,4) gives 12 integer digits and 4 fractional ones, so a value such as
			/// 2.5000 arrives with scale 4 and prints with those trailing zeros.
			/// </summary>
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
						this._prod_qCom = value;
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
						this._prod_fator = value;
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
						this._prod_vUnCom = value;
					}
				}
			}
			
			/// <summary>
			/// Decimal(15,2) allows 13 integer digits and 2 fractional ones, up to
			/// 9,999,999,999,999.99. This scale recurs for most NOT NULL decimal columns below.
			/// </summary>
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
						this._prod_vProd = value;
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
						this._prod_vFrete = value;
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
						this._prod_vSeg = value;
					}
				}
			}
			
			/// <summary>
			/// This decimal allows NULL while the next one does not. Arithmetic mixing them uses
			/// lifted operators, so prod_vDesc + prod_vDescUsuario is null whenever prod_vDesc is
			/// null.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_vDesc", DbType="Decimal(15,2)")]
			public System.Nullable<decimal> prod_vDesc
			{
				get
				{
					return this._prod_vDesc;
				}
				set
				{
					if ((this._prod_vDesc != value))
					{
						this._prod_vDesc = value;
					}
				}
			}
			
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_vDescUsuario", DbType="Decimal(15,2) NOT NULL")]
			public decimal prod_vDescUsuario
			{
				get
				{
					return this._prod_vDescUsuario;
				}
				set
				{
					if ((this._prod_vDescUsuario != value))
					{
						this._prod_vDescUsuario = value;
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
						this._prod_vOutro = value;
					}
				}
			}
			
			/// <summary>
			/// NVarChar(2000) holds up to 2000 UTF-16 code units. It is nullable, so an absent
			/// value is null rather than an empty string.
			/// </summary>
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
						this._prod_infAdProd = value;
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
						this._prod_pTotTrib = value;
					}
				}
			}
			
			/// <summary>
			/// Decimal(15,3) keeps three fractional digits, unlike the two-place column just above.
			/// A value such as 4.125 keeps its last digit instead of being rounded to two places.
			/// </summary>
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
						this._prod_pTribEst = value;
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
						this._prod_pTribFed = value;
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
						this._prod_pTribMun = value;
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
						this._prod_ecfAliq = value;
					}
				}
			}
			
			/// <summary>
			/// A one-character column is still mapped to string, not char, so callers see null, or
			/// a string of length 1, and index it with [0] when needed.
			/// </summary>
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
						this._prod_indEscala = value;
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
						this._prod_CNPJFab = value;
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
						this._prod_cBenef = value;
					}
				}
			}
			
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_cProdANP", DbType="NVarChar(9)")]
			public string prod_cProdANP
			{
				get
				{
					return this._prod_cProdANP;
				}
				set
				{
					if ((this._prod_cProdANP != value))
					{
						this._prod_cProdANP = value;
					}
				}
			}
			
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_descANP", DbType="NVarChar(95)")]
			public string prod_descANP
			{
				get
				{
					return this._prod_descANP;
				}
				set
				{
					if ((this._prod_descANP != value))
					{
						this._prod_descANP = value;
					}
				}
			}
			
			/// <summary>
			/// Decimal(7,4) allows 3 integer digits, so values range up to 999.9999. Several
			/// nullable columns below share this type.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_pBio", DbType="Decimal(7,4)")]
			public System.Nullable<decimal> prod_pBio
			{
				get
				{
					return this._prod_pBio;
				}
				set
				{
					if ((this._prod_pBio != value))
					{
						this._prod_pBio = value;
					}
				}
			}
			
			/// <summary>
			/// Nullable int: without a value, comparisons such as prod_indImport == 1 evaluate to
			/// false rather than throwing.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_indImport", DbType="Int")]
			public System.Nullable<int> prod_indImport
			{
				get
				{
					return this._prod_indImport;
				}
				set
				{
					if ((this._prod_indImport != value))
					{
						this._prod_indImport = value;
					}
				}
			}
			
			/// <summary>
			/// NVarChar(2) limits the column to two characters. It may be null.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_cUFOrig", DbType="NVarChar(2)")]
			public string prod_cUFOrig
			{
				get
				{
					return this._prod_cUFOrig;
				}
				set
				{
					if ((this._prod_cUFOrig != value))
					{
						this._prod_cUFOrig = value;
					}
				}
			}
			
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_pOrig", DbType="Decimal(7,4)")]
			public System.Nullable<decimal> prod_pOrig
			{
				get
				{
					return this._prod_pOrig;
				}
				set
				{
					if ((this._prod_pOrig != value))
					{
						this._prod_pOrig = value;
					}
				}
			}
			
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_pGLP", DbType="Decimal(7,4)")]
			public System.Nullable<decimal> prod_pGLP
			{
				get
				{
					return this._prod_pGLP;
				}
				set
				{
					if ((this._prod_pGLP != value))
					{
						this._prod_pGLP = value;
					}
				}
			}
			
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_pGNn", DbType="Decimal(7,4)")]
			public System.Nullable<decimal> prod_pGNn
			{
				get
				{
					return this._prod_pGNn;
				}
				set
				{
					if ((this._prod_pGNn != value))
					{
						this._prod_pGNn = value;
					}
				}
			}
			
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_pGNi", DbType="Decimal(7,4)")]
			public System.Nullable<decimal> prod_pGNi
			{
				get
				{
					return this._prod_pGNi;
				}
				set
				{
					if ((this._prod_pGNi != value))
					{
						this._prod_pGNi = value;
					}
				}
			}
			
			/// <summary>
			/// Nullable Decimal(15,2): the same scale as the non-nullable money columns, but
			/// callers must handle null before summing.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_vPart", DbType="Decimal(15,2)")]
			public System.Nullable<decimal> prod_vPart
			{
				get
				{
					return this._prod_vPart;
				}
				set
				{
					if ((this._prod_vPart != value))
					{
						this._prod_vPart = value;
					}
				}
			}
			
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_CODIF", DbType="NVarChar(21)")]
			public string prod_CODIF
			{
				get
				{
					return this._prod_CODIF;
				}
				set
				{
					if ((this._prod_CODIF != value))
					{
						this._prod_CODIF = value;
					}
				}
			}
			
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_qTemp", DbType="Decimal(16,4)")]
			public System.Nullable<decimal> prod_qTemp
			{
				get
				{
					return this._prod_qTemp;
				}
				set
				{
					if ((this._prod_qTemp != value))
					{
						this._prod_qTemp = value;
					}
				}
			}
			
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_UFCons", DbType="NVarChar(2)")]
			public string prod_UFCons
			{
				get
				{
					return this._prod_UFCons;
				}
				set
				{
					if ((this._prod_UFCons != value))
					{
						this._prod_UFCons = value;
					}
				}
			}
			
			/// <summary>
			/// These three nullable ints are independent. Any of them may be null while the others
			/// hold values.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_nBico", DbType="Int")]
			public System.Nullable<int> prod_nBico
			{
				get
				{
					return this._prod_nBico;
				}
				set
				{
					if ((this._prod_nBico != value))
					{
						this._prod_nBico = value;
					}
				}
			}
			
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_nBomba", DbType="Int")]
			public System.Nullable<int> prod_nBomba
			{
				get
				{
					return this._prod_nBomba;
				}
				set
				{
					if ((this._prod_nBomba != value))
					{
						this._prod_nBomba = value;
					}
				}
			}
			
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_nTanque", DbType="Int")]
			public System.Nullable<int> prod_nTanque
			{
				get
				{
					return this._prod_nTanque;
				}
				set
				{
					if ((this._prod_nTanque != value))
					{
						this._prod_nTanque = value;
					}
				}
			}
			
			/// <summary>
			/// Nullable Decimal(15,3) paired with the next property. Lifted subtraction
			/// prod_vEncFin - prod_vEncIni yields null whenever either side is null; for example
			/// 120.500 minus 100.250 gives 20.250.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_vEncIni", DbType="Decimal(15,3)")]
			public System.Nullable<decimal> prod_vEncIni
			{
				get
				{
					return this._prod_vEncIni;
				}
				set
				{
					if ((this._prod_vEncIni != value))
					{
						this._prod_vEncIni = value;
					}
				}
			}
			
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_vEncFin", DbType="Decimal(15,3)")]
			public System.Nullable<decimal> prod_vEncFin
			{
				get
				{
					return this._prod_vEncFin;
				}
				set
				{
					if ((this._prod_vEncFin != value))
					{
						this._prod_vEncFin = value;
					}
				}
			}
			
			/// <summary>
			/// NOT NULL int: a NULL here throws on materialisation, while the nullable int that
			/// follows simply reports HasValue false.
			/// </summary>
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
						this._prod_indStatus = value;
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
						this._prod_indFin = value;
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
			
			/// <summary>
			/// DateTime NOT NULL: values read from an SQL DateTime column carry no time-zone
			/// information, so treat their Kind as unspecified when converting.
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
					// DateTime equality compares ticks only and ignores Kind. Assigning the same
					// instant with a different Kind therefore leaves the stored Kind unchanged.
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
			
			/// <summary>
			/// Decimal(38,2) permits 36 integer digits, more than the .NET decimal can hold (about
			/// 7.9 × 10^28). A value past that range cannot be read into this property.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_vRatDesc", DbType="Decimal(38,2) NOT NULL")]
			public decimal prod_vRatDesc
			{
				get
				{
					return this._prod_vRatDesc;
				}
				set
				{
					if ((this._prod_vRatDesc != value))
					{
						this._prod_vRatDesc = value;
					}
				}
			}
			
			/// <summary>
			/// Same type and NOT NULL rule as the property above, so a NULL in either column throws
			/// during materialisation.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prod_vRatAcr", DbType="Decimal(38,2) NOT NULL")]
			public decimal prod_vRatAcr
			{
				get
				{
					return this._prod_vRatAcr;
				}
				set
				{
					if ((this._prod_vRatAcr != value))
					{
						this._prod_vRatAcr = value;
					}
				}
			}
			
			/// <summary>
			/// Nullable Decimal(38,2): the first of several wide columns near the end. All of these
			/// except vImpostos may be null.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vDesc", DbType="Decimal(38,2)")]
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
			
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vOutro", DbType="Decimal(38,2)")]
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
			
			/// <summary>
			/// Nullable, so an item row can yield no value here. Code building totals must choose
			/// how to treat null, for example with GetValueOrDefault(), which returns 0.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vItem", DbType="Decimal(38,2)")]
			public System.Nullable<decimal> vItem
			{
				get
				{
					return this._vItem;
				}
				set
				{
					if ((this._vItem != value))
					{
						this._vItem = value;
					}
				}
			}
			
			/// <summary>
			/// Unlike its neighbours, this column is NOT NULL Decimal(15,2) and maps to a plain
			/// decimal, so it is never null once loaded.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vImpostos", DbType="Decimal(15,2) NOT NULL")]
			public decimal vImpostos
			{
				get
				{
					return this._vImpostos;
				}
				set
				{
					if ((this._vImpostos != value))
					{
						this._vImpostos = value;
					}
				}
			}
			
			/// <summary>
			/// Nullable Decimal(38,2). In LINQ to Objects, Enumerable.Sum over this property skips
			/// null entries, so rows without a value add nothing rather than failing the sum.
			/// </summary>
			[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vFinal", DbType="Decimal(38,2)")]
			public System.Nullable<decimal> vFinal
			{
				get
				{
					return this._vFinal;
				}
				set
				{
					if ((this._vFinal != value))
					{
						this._vFinal = value;
					}
				}
			}
		}
}
