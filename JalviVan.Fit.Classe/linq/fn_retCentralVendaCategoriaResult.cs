/*
 * Maps one row of grouped figures: a nullable description, a nullable integer count and two
 * non-nullable decimal totals. LINQ to SQL fills the Storage fields. The totals are declared NOT
 * NULL, so they arrive as values even when the count is null.
 */
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq.Mapping;


	public class fn_retCentralVendaCategoriaResult
	{

		private string _pro_descCategoria;

		/// <summary>
		/// A nullable int, whereas the two decimal totals below are non-nullable.
		/// </summary>
		private System.Nullable<int> _pro_qItens;

		private decimal _pro_qCom;

		private decimal _pro_vFinal;

		public fn_retCentralVendaCategoriaResult()
		{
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_qItens", DbType="Int")]
		public System.Nullable<int> pro_qItens
		{
			get
			{
				return this._pro_qItens;
			}
			set
			{
				if ((this._pro_qItens != value))
				{
					this._pro_qItens = value;
				}
			}
		}

		/// <summary>
		/// Decimal(38,4) is wider than System.Decimal's 28-29 significant digits. Only values
		/// within that narrower range can be represented in this property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_qCom", DbType="Decimal(38,4) NOT NULL")]
		public decimal pro_qCom
		{
			get
			{
				return this._pro_qCom;
			}
			set
			{
				if ((this._pro_qCom != value))
				{
					this._pro_qCom = value;
				}
			}
		}

		/// <summary>
		/// Two fractional digits, for example 1500.25. The same 38-digit width limit applies as for
		/// the column above.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_vFinal", DbType="Decimal(38,2) NOT NULL")]
		public decimal pro_vFinal
		{
			get
			{
				return this._pro_vFinal;
			}
			set
			{
				if ((this._pro_vFinal != value))
				{
					this._pro_vFinal = value;
				}
			}
		}
	}
}
