/*
 * Maps rows of the view dbo.vwPromocaoDados to LINQ to SQL objects that combine a promotion and
 * one of its rules with a product, a payment id, date and hour bounds, a minimum value, a weekday
 * value, quantity and value fields and a limit. The DataContext creates each object with the empty
 * constructor and then fills the Storage fields; with no primary key mapped, nothing here is
 * written back. The class only holds these values: it applies no date, hour or weekday test
 * itself.
 */
#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwPromocaoDados")]
	public partial class vwPromocaoDados
	{
		/// <summary>
		/// Guid ids map UniqueIdentifier NOT NULL columns; Guid is a value type, so an unloaded
		/// object holds Guid.Empty.
		/// </summary>
		private System.Guid _idPromocao;
		
		private System.Guid _idRegra;
		
		private string _descPromocao;
		
		/// <summary>
		/// dInicio and dFinal are both DateTime NOT NULL; nothing here checks that the start comes
		/// before the end.
		/// </summary>
		private System.DateTime _dInicio;
		
		private System.DateTime _dFinal;
		
		/// <summary>
		/// hInicio and hFinal are plain ints rather than TimeSpan or DateTime, stored exactly as
		/// the view returns them with no range check.
		/// </summary>
		private int _hInicio;
		
		private int _hFinal;
		
		/// <summary>
		/// Decimal(15,2) and nullable: two decimal places, e.g. 50.00, and HasValue is false when
		/// the row has no minimum.
		/// </summary>
		private System.Nullable<decimal> _vMinimo;
		
		/// <summary>
		/// Nullable int, stored without interpretation; a row without a value gives HasValue false.
		/// </summary>
		private System.Nullable<int> _diasSemana;
		
		private int _indStatus;
		
		private int _tpPromocao;
		
		/// <summary>
		/// Decimal(16,4): four decimal places and up to 12 integer digits, e.g. 3.0000.
		/// </summary>
		private decimal _qPromocao;
		
		/// <summary>
		/// Decimal(21,10): up to 11 integer digits and 10 decimal places, e.g. 9.9900000000.
		/// </summary>
		private decimal _vPromocao;
		
		private int _idProduto;
		
		private int _idPagamento;
		
		private int _pro_limite;
		
		private string _codProduto;
		
		public vwPromocaoDados()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idPromocao", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid idPromocao
		{
			get
			{
				return this._idPromocao;
			}
			set
			{
				// Guid != compares the 16-byte values, so an equal Guid parsed from a string
				// counts as no change.
				if ((this._idPromocao != value))
				{
					this._idPromocao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idRegra", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid idRegra
		{
			get
			{
				return this._idRegra;
			}
			set
			{
				if ((this._idRegra != value))
				{
					this._idRegra = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descPromocao", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dInicio", DbType="DateTime NOT NULL")]
		public System.DateTime dInicio
		{
			get
			{
				return this._dInicio;
			}
			set
			{
				if ((this._dInicio != value))
				{
					this._dInicio = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dFinal", DbType="DateTime NOT NULL")]
		public System.DateTime dFinal
		{
			get
			{
				return this._dFinal;
			}
			set
			{
				if ((this._dFinal != value))
				{
					this._dFinal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hInicio", DbType="Int NOT NULL")]
		public int hInicio
		{
			get
			{
				return this._hInicio;
			}
			set
			{
				if ((this._hInicio != value))
				{
					this._hInicio = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hFinal", DbType="Int NOT NULL")]
		public int hFinal
		{
			get
			{
				return this._hFinal;
			}
			set
			{
				if ((this._hFinal != value))
				{
					this._hFinal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vMinimo", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vMinimo
		{
			get
			{
				return this._vMinimo;
			}
			set
			{
				if ((this._vMinimo != value))
				{
					this._vMinimo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_diasSemana", DbType="Int")]
		public System.Nullable<int> diasSemana
		{
			get
			{
				return this._diasSemana;
			}
			set
			{
				// Lifted comparison: null to 0 counts as a change and is written, while null to
				// null is skipped.
				if ((this._diasSemana != value))
				{
					this._diasSemana = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_indStatus", DbType="Int NOT NULL")]
		public int indStatus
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpPromocao", DbType="Int NOT NULL")]
		public int tpPromocao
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_qPromocao", DbType="Decimal(16,4) NOT NULL")]
		public decimal qPromocao
		{
			get
			{
				return this._qPromocao;
			}
			set
			{
				if ((this._qPromocao != value))
				{
					this._qPromocao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vPromocao", DbType="Decimal(21,10) NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idPagamento", DbType="Int NOT NULL")]
		public int idPagamento
		{
			get
			{
				return this._idPagamento;
			}
			set
			{
				if ((this._idPagamento != value))
				{
					this._idPagamento = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_limite", DbType="Int NOT NULL")]
		public int pro_limite
		{
			get
			{
				return this._pro_limite;
			}
			set
			{
				if ((this._pro_limite != value))
				{
					this._pro_limite = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(30) with no NOT NULL and no CanBeNull=false, so unlike the integer idProduto
		/// this code may be null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_codProduto", DbType="NVarChar(30)")]
		public string codProduto
		{
			get
			{
				return this._codProduto;
			}
			set
			{
				if ((this._codProduto != value))
				{
					this._codProduto = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
