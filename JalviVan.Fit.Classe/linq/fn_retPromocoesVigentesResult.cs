/*
 * Holds one row returned by a database function through LINQ to SQL, which builds the object with
 * the parameterless constructor and writes each column into the field named by Storage. No
 * ColumnAttribute sets Name, so each property name must match a returned column exactly, including
 * pro_pro_limite as spelled. Dates map from Date columns and hours from Int columns, and every
 * value is nullable. Setters store only changed values and raise no events.
 */
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;
	
	/// <summary>
	/// Declares no key and no equality override, so each row is an independent object.
	/// </summary>
	public class fn_retPromocoesVigentesResult
	{
		
		private System.Nullable<int> _pro_idProduto;
		
		private string _pro_codProduto;
		
		private string _pro_descProduto;
		
		private System.Nullable<decimal> _pro_vProd;
		
		private string _pro_descPromocao;
		
		private System.Nullable<System.DateTime> _pro_dInicio;
		
		private System.Nullable<System.DateTime> _pro_dFinal;
		
		private System.Nullable<int> _pro_hInicio;
		
		private System.Nullable<int> _pro_hFinal;
		
		private System.Nullable<int> _pro_diasSemana;
		
		private System.Nullable<decimal> _pro_vMinimo;
		
		private System.Nullable<int> _pro_tpPromocao;
		
		private System.Nullable<decimal> _pro_qPromocao;
		
		private System.Nullable<decimal> _pro_vPromocao;
		
		private System.Nullable<int> _pro_pro_limite;

    /// <summary>
    /// Public and parameterless because the mapping layer must create an empty instance before
    /// filling its fields.
    /// </summary>
    public fn_retPromocoesVigentesResult()
		{
    }
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idProduto", DbType="Int")]
		public System.Nullable<int> pro_idProduto
		{
			get
			{
				return this._pro_idProduto;
			}
			set
			{
				// Lifted nullable comparison: null against null skips the assignment, while null
				// against a number counts as a change.
				if ((this._pro_idProduto != value))
				{
					this._pro_idProduto = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar here, unlike the VarChar code and description columns of the product grid
		/// result, so Unicode text is kept.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_codProduto", DbType="NVarChar(30)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descProduto", DbType="NVarChar(120)")]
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
		/// Decimal(15,10) leaves only five whole digits, so 99999.9999999999 is the largest value
		/// that fits and 100000 does not. pro_vMinimo, pro_qPromocao and pro_vPromocao share this
		/// type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_vProd", DbType="Decimal(15,10)")]
		public System.Nullable<decimal> pro_vProd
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_descPromocao", DbType="NVarChar(120)")]
		public string pro_descPromocao
		{
			get
			{
				return this._pro_descPromocao;
			}
			set
			{
				if ((this._pro_descPromocao != value))
				{
					this._pro_descPromocao = value;
				}
			}
		}
		
		/// <summary>
		/// A Date column has no time part, so values read here carry midnight as their time of day;
		/// pro_dFinal maps the same way.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_dInicio", DbType="Date")]
		public System.Nullable<System.DateTime> pro_dInicio
		{
			get
			{
				return this._pro_dInicio;
			}
			set
			{
				if ((this._pro_dInicio != value))
				{
					this._pro_dInicio = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_dFinal", DbType="Date")]
		public System.Nullable<System.DateTime> pro_dFinal
		{
			get
			{
				return this._pro_dFinal;
			}
			set
			{
				if ((this._pro_dFinal != value))
				{
					this._pro_dFinal = value;
				}
			}
		}
		
		/// <summary>
		/// pro_hInicio and pro_hFinal are stored as Int rather than a time type, and this class
		/// does no conversion to a time of day.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_hInicio", DbType="Int")]
		public System.Nullable<int> pro_hInicio
		{
			get
			{
				return this._pro_hInicio;
			}
			set
			{
				if ((this._pro_hInicio != value))
				{
					this._pro_hInicio = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_hFinal", DbType="Int")]
		public System.Nullable<int> pro_hFinal
		{
			get
			{
				return this._pro_hFinal;
			}
			set
			{
				if ((this._pro_hFinal != value))
				{
					this._pro_hFinal = value;
				}
			}
		}
		
		/// <summary>
		/// pro_diasSemana is a single Int; this class does not split or decode it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_diasSemana", DbType="Int")]
		public System.Nullable<int> pro_diasSemana
		{
			get
			{
				return this._pro_diasSemana;
			}
			set
			{
				if ((this._pro_diasSemana != value))
				{
					this._pro_diasSemana = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_vMinimo", DbType="Decimal(15,10)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_tpPromocao", DbType="Int")]
		public System.Nullable<int> pro_tpPromocao
		{
			get
			{
				return this._pro_tpPromocao;
			}
			set
			{
				if ((this._pro_tpPromocao != value))
				{
					this._pro_tpPromocao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_qPromocao", DbType="Decimal(15,10)")]
		public System.Nullable<decimal> pro_qPromocao
		{
			get
			{
				return this._pro_qPromocao;
			}
			set
			{
				if ((this._pro_qPromocao != value))
				{
					this._pro_qPromocao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_vPromocao", DbType="Decimal(15,10)")]
		public System.Nullable<decimal> pro_vPromocao
		{
			get
			{
				return this._pro_vPromocao;
			}
			set
			{
				if ((this._pro_vPromocao != value))
				{
					this._pro_vPromocao = value;
				}
			}
		}
		
		/// <summary>
		/// Mapped by its exact name pro_pro_limite, since no Name is given; a NULL reads as null
		/// rather than 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_pro_limite", DbType="Int")]
		public System.Nullable<int> pro_pro_limite
		{
			get
			{
				return this._pro_pro_limite;
			}
			set
			{
				if ((this._pro_pro_limite != value))
				{
					this._pro_pro_limite = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
