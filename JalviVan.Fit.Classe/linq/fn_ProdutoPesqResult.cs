/*
 * Holds one row returned by a LINQ to SQL query, with each public property mapped to a column
 * through a ColumnAttribute. The attribute's Storage names the private field that receives the
 * value, and its DbType records the SQL type. When LINQ to SQL builds a result it calls the
 * parameterless constructor and writes the column values straight into those fields, so the
 * property setters run only when other code assigns them. No property raises change notifications
 * or reads another member, so properties can be read or written in any order.
 */
namespace JalviVan.Fit.Classe.linq
{
    using System.Data.Linq.Mapping;
	
	
	public class fn_ProdutoPesqResult
	{
		
		/// <summary>
		/// A plain int because the column is declared NOT NULL; the row gives no way to express a
		/// missing value here.
		/// </summary>
		private int _pro_idProduto;
		
		private string _pro_codProduto;
		
		private string _pro_descProduto;
		
		private string _pro_descCategoria;
		
		private string _pro_descSubCategoria;
		
		private string _pro_descLocal;
		
		private string _pro_descSetor;
		
		private string _pro_uCom;
		
		private decimal _pro_vMinimo;
		
		private decimal _pro_vUnCom;
		
		private decimal _pro_vCompra;
		
		private decimal _pro_qSaldo;
		
		private int _pro_idTabPreco;
		
		private int _pro_idNcm;
		
		private int _pro_idImposto;
		
		private int _pro_indBal;
		
		private int _pro_indStatus;
		
		private string _pro_infAdic;
		
		private string _pro_descMarca;
		
		/// <summary>
		/// LINQ to SQL needs a public parameterless constructor to create each row object. Until
		/// the fields are filled, they hold their defaults: 0 for numbers and null for strings.
		/// </summary>
		public fn_ProdutoPesqResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idProduto", DbType="Int NOT NULL")]
		public int pro_idProduto
		{
			get
			{
				return this._pro_idProduto;
			}
			set
			{
				// The setter assigns only when the new value differs. Because nothing observes
				// changes here, an equal value just leaves the field as it was.
				if ((this._pro_idProduto != value))
				{
					this._pro_idProduto = value;
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks this string column as non-nullable in the mapping, matching the
		/// NOT NULL in its DbType, unlike the nullable description columns below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_codProduto", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string pro_codProduto
		{
			get
			{
				return this._pro_codProduto;
			}
			set
			{
				if ((this._pro_codProduto != value))
				{
					this._pro_codProduto = value;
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
		
		/// <summary>
		/// Without NOT NULL or CanBeNull=false, this string is null whenever the row carries no
		/// value for the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descCategoria", DbType="NVarChar(120)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descSubCategoria", DbType="NVarChar(120)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descLocal", DbType="NVarChar(250)")]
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
		
		/// <summary>
		/// The NVarChar(2000) column is much wider than the neighbouring description columns,
		/// though the property type is the same string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descSetor", DbType="NVarChar(2000)")]
		public string pro_descSetor
		{
			get
			{
				return this._pro_descSetor;
			}
			set
			{
				if ((this._pro_descSetor != value))
				{
					this._pro_descSetor = value;
				}
			}
		}
		
		/// <summary>
		/// The third non-nullable string in the row, declared six characters wide.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_uCom", DbType="NVarChar(6) NOT NULL", CanBeNull=false)]
		public string pro_uCom
		{
			get
			{
				return this._pro_uCom;
			}
			set
			{
				if ((this._pro_uCom != value))
				{
					this._pro_uCom = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(21,10) keeps up to 11 integer digits and 10 fractional digits, for example
		/// 12345678901.0123456789. That fits within System.Decimal's 28-29 significant digits, so
		/// the value converts without loss.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_vMinimo", DbType="Decimal(21,10) NOT NULL")]
		public decimal pro_vMinimo
		{
			get
			{
				return this._pro_vMinimo;
			}
			set
			{
				if ((this._pro_vMinimo != value))
				{
					this._pro_vMinimo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_vUnCom", DbType="Decimal(21,10) NOT NULL")]
		public decimal pro_vUnCom
		{
			get
			{
				return this._pro_vUnCom;
			}
			set
			{
				if ((this._pro_vUnCom != value))
				{
					this._pro_vUnCom = value;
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
				if ((this._pro_vCompra != value))
				{
					this._pro_vCompra = value;
				}
			}
		}
		
		/// <summary>
		/// Mapped as a non-nullable decimal, like the three columns above. Negative values are not
		/// rejected by the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_qSaldo", DbType="Decimal(21,10) NOT NULL")]
		public decimal pro_qSaldo
		{
			get
			{
				return this._pro_qSaldo;
			}
			set
			{
				if ((this._pro_qSaldo != value))
				{
					this._pro_qSaldo = value;
				}
			}
		}
		
		/// <summary>
		/// The four id columns are plain ints declared NOT NULL. Any int value is accepted, since
		/// the setter checks nothing but equality.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idTabPreco", DbType="Int NOT NULL")]
		public int pro_idTabPreco
		{
			get
			{
				return this._pro_idTabPreco;
			}
			set
			{
				if ((this._pro_idTabPreco != value))
				{
					this._pro_idTabPreco = value;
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
		
		/// <summary>
		/// Stored as a plain int. Nothing in this class limits it to particular values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_indBal", DbType="Int NOT NULL")]
		public int pro_indBal
		{
			get
			{
				return this._pro_indBal;
			}
			set
			{
				if ((this._pro_indBal != value))
				{
					this._pro_indBal = value;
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
		
		/// <summary>
		/// This column and the next are both nullable NVarChar(1000), so either can be null
		/// independently of the rest of the row.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descMarca", DbType="NVarChar(1000)")]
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
	}
}
