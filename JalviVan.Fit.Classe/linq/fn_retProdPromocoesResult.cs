/*
 * Holds one row returned by a database function through LINQ to SQL. The mapping layer builds an
 * instance with the parameterless constructor and writes each column straight into the private
 * field named by the ColumnAttribute Storage value. Callers then read the values through the
 * properties. Every column is nullable, so a NULL from the database arrives as null rather than as
 * zero, Guid.Empty or an empty string. Setters store a value only when it differs and raise no
 * change events, and no member reads another, so properties can be read or set in any order.
 */
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;
	
	/// <summary>
	/// Declares no key and no equality override, so two rows with the same values are still
	/// distinct objects and compare unequal with ==.
	/// </summary>
	public class fn_retProdPromocoesResult
	{
		
		/// <summary>
		/// Nullable Guid keeps a NULL uniqueidentifier distinct from Guid.Empty.
		/// </summary>
		private System.Nullable<System.Guid> _Id_Prod;
		
		private System.Nullable<System.Guid> _Id_Mov;
		
		private string _cProd;
		
		private string _cEan;
		
		private string _xProd;
		
		private System.Nullable<decimal> _qCom;
		
		private System.Nullable<decimal> _vUnCom;
		
		private string _uCom;
		
		private System.Nullable<decimal> _vProd;
		
		private System.Nullable<decimal> _vFrete;
		
		private System.Nullable<decimal> _vSeg;
		
		private System.Nullable<decimal> _vDesc;
		
		private System.Nullable<decimal> _vOutro;
		
		private string _infAdProd;
		
		private System.Nullable<int> _indStatus;
		
		private System.Nullable<int> _indFin;
		
		private System.Nullable<int> _tpProduto;
		
		private System.Nullable<System.DateTime> _dInsert;
		
		private System.Nullable<int> _tpPromocao;
		
		private string _descPromocao;
		
		private System.Nullable<decimal> _totDesc;
		
		private System.Nullable<decimal> _vDescPromo;

    /// <summary>
    /// Must stay public and parameterless, because the mapping layer creates an empty instance
    /// before it writes the column values into the fields.
    /// </summary>
    public fn_retProdPromocoesResult()
		{
    }
		
		/// <summary>
		/// The database column name contains a space, so it is bracketed in Name while the property
		/// uses an underscore. Storage makes loads write _Id_Prod directly instead of calling the
		/// setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Id Prod]", Storage="_Id_Prod", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> Id_Prod
		{
			get
			{
				return this._Id_Prod;
			}
			set
			{
				// This uses the lifted nullable comparison: null against null counts as equal and
				// skips the assignment, while null against any Guid counts as a change.
				if ((this._Id_Prod != value))
				{
					this._Id_Prod = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Id Mov]", Storage="_Id_Mov", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> Id_Mov
		{
			get
			{
				return this._Id_Mov;
			}
			set
			{
				if ((this._Id_Mov != value))
				{
					this._Id_Mov = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar lengths count Unicode characters: 120 here, 28 for cEan, 240 for xProd, 12 for
		/// uCom and 120 for descPromocao.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cProd", DbType="NVarChar(120)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cEan", DbType="NVarChar(28)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xProd", DbType="NVarChar(240)")]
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
		/// Decimal(16,4) leaves twelve digits before the point and four after, so 123456789012.3456
		/// fits while a fifth decimal place does not.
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
		/// Decimal(21,10) keeps ten fractional digits and eleven whole digits, so 1.2345678901
		/// round-trips exactly. That is finer than the two decimal places of vProd.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uCom", DbType="NVarChar(12)")]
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
		/// Decimal(15,2) allows thirteen whole digits and two decimal places, up to
		/// 9999999999999.99. vFrete, vSeg, vDesc, vOutro, totDesc and vDescPromo use the same type.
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
		
		/// <summary>
		/// NVarChar(4000) makes this the widest text column of the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_infAdProd", DbType="NVarChar(4000)")]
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
		
		/// <summary>
		/// Int values stay nullable here, so a missing value reads as null rather than 0; indFin,
		/// tpProduto and tpPromocao behave the same.
		/// </summary>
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
		/// The DateTime column carries both date and time of day, unlike the Date columns in the
		/// other function results, which map only a day.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dInsert", DbType="DateTime")]
		public System.Nullable<System.DateTime> dInsert
		{
			get
			{
				return this._dInsert;
			}
			set
			{
				if ((this._dInsert != value))
				{
					this._dInsert = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descPromocao", DbType="NVarChar(120)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_totDesc", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> totDesc
		{
			get
			{
				return this._totDesc;
			}
			set
			{
				if ((this._totDesc != value))
				{
					this._totDesc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vDescPromo", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vDescPromo
		{
			get
			{
				return this._vDescPromo;
			}
			set
			{
				if ((this._vDescPromo != value))
				{
					this._vDescPromo = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
