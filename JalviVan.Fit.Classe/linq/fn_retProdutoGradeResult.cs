/*
 * Holds one row returned by a database function through LINQ to SQL, which creates the object with
 * the parameterless constructor and writes each column into the field named by Storage. No
 * ColumnAttribute here sets Name, so each property name has to match a column name in the
 * function's result exactly, and renaming a property breaks that match. All text columns are
 * VarChar, so they hold non-Unicode text. Each value is nullable, and setters store only changed
 * values without raising any event.
 */
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;
	
	/// <summary>
	/// Declares no key and no equality override, so each materialized row is an independent object.
	/// </summary>
	public class fn_retProdutoGradeResult
	{
		
		private System.Nullable<int> _pro_idProduto;
		
		private string _pro_codProduto;
		
		private string _pro_descProduto;
		
		private System.Nullable<int> _pro_idSubcategoria;
		
		private string _pro_descCategoria;
		
		private string _pro_descSubCategoria;
		
		private string _pro_descLocal;
		
		private string _pro_descSetor;
		
		private string _pro_uCom;
		
		/// <summary>
		/// Decimal(21,10) backs pro_vMinimo, pro_vUnCom and pro_vCompra alike. It leaves eleven
		/// whole digits and ten decimal places, so 12345678901.0000000001 is the widest value that
		/// fits.
		/// </summary>
		private System.Nullable<decimal> _pro_vMinimo;
		
		private System.Nullable<decimal> _pro_vUnCom;
		
		private System.Nullable<decimal> _pro_vCompra;
		
		/// <summary>
		/// Stored as Int, so pro_qSaldo holds whole numbers only, unlike the Decimal columns of
		/// this row.
		/// </summary>
		private System.Nullable<int> _pro_qSaldo;
		
		private System.Nullable<int> _pro_idTabPreco;
		
		private System.Nullable<int> _pro_idNcm;
		
		private System.Nullable<int> _pro_idImposto;
		
		/// <summary>
		/// Nullable bool keeps a NULL bit apart from false, so callers must test HasValue before
		/// treating it as a flag.
		/// </summary>
		private System.Nullable<bool> _pro_indBal;
		
		private System.Nullable<int> _pro_indStatus;
		
		private string _pro_infAdic;
		
		private System.Nullable<int> _pro_ordemCat;
		
		private System.Nullable<int> _pro_ordemSub;

    /// <summary>
    /// Public and parameterless because the mapping layer must create an empty instance before
    /// writing column values.
    /// </summary>
    public fn_retProdutoGradeResult()
		{
    }
		
		/// <summary>
		/// With no Name given, the column is matched by the property name pro_idProduto. Storage
		/// makes loads write the field directly rather than call the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idProduto", DbType="Int")]
		public System.Nullable<int> pro_idProduto
		{
			get
			{
				return this._pro_idProduto;
			}
			set
			{
				// Lifted nullable comparison: null against null counts as equal and skips the
				// assignment, while null against a number counts as a change.
				if ((this._pro_idProduto != value))
				{
					this._pro_idProduto = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(30) caps the code at 30 non-Unicode characters; descriptions take up to 120,
		/// pro_descLocal 250 and pro_uCom 6.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_codProduto", DbType="VarChar(30)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descProduto", DbType="VarChar(120)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idSubcategoria", DbType="Int")]
		public System.Nullable<int> pro_idSubcategoria
		{
			get
			{
				return this._pro_idSubcategoria;
			}
			set
			{
				if ((this._pro_idSubcategoria != value))
				{
					this._pro_idSubcategoria = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descCategoria", DbType="VarChar(120)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descSubCategoria", DbType="VarChar(120)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descLocal", DbType="VarChar(250)")]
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
		/// VarChar(2000) makes pro_descSetor the widest column of this row, ahead of pro_infAdic at
		/// 1000.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descSetor", DbType="VarChar(2000)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_uCom", DbType="VarChar(6)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_vMinimo", DbType="Decimal(21,10)")]
		public System.Nullable<decimal> pro_vMinimo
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_vUnCom", DbType="Decimal(21,10)")]
		public System.Nullable<decimal> pro_vUnCom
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_vCompra", DbType="Decimal(21,10)")]
		public System.Nullable<decimal> pro_vCompra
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_qSaldo", DbType="Int")]
		public System.Nullable<int> pro_qSaldo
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idTabPreco", DbType="Int")]
		public System.Nullable<int> pro_idTabPreco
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
		
		/// <summary>
		/// pro_idNcm, pro_idImposto, pro_idTabPreco and pro_idSubcategoria are nullable Int values,
		/// so a NULL reads as null rather than 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idNcm", DbType="Int")]
		public System.Nullable<int> pro_idNcm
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idImposto", DbType="Int")]
		public System.Nullable<int> pro_idImposto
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
		/// DbType Bit is the SQL Server type that maps to bool here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_indBal", DbType="Bit")]
		public System.Nullable<bool> pro_indBal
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_indStatus", DbType="Int")]
		public System.Nullable<int> pro_indStatus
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
		/// VarChar(1000) limits pro_infAdic to 1000 non-Unicode characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_infAdic", DbType="VarChar(1000)")]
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
		
		/// <summary>
		/// pro_ordemCat and pro_ordemSub are plain nullable Int values; nothing in this class sorts
		/// by them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ordemCat", DbType="Int")]
		public System.Nullable<int> pro_ordemCat
		{
			get
			{
				return this._pro_ordemCat;
			}
			set
			{
				if ((this._pro_ordemCat != value))
				{
					this._pro_ordemCat = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_ordemSub", DbType="Int")]
		public System.Nullable<int> pro_ordemSub
		{
			get
			{
				return this._pro_ordemSub;
			}
			set
			{
				if ((this._pro_ordemSub != value))
				{
					this._pro_ordemSub = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
