/*
 * Maps a row with a required string, a nullable count and a nullable two-decimal total. LINQ to
 * SQL fills the private fields named by Storage.
 */
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq.Mapping;


	public class fn_retCentralVendaFormaPagamentoResult
	{

		private string _pag_descPag;

		private System.Nullable<int> _pag_qPags;

		private System.Nullable<decimal> _pag_vPago;

		public fn_retCentralVendaFormaPagamentoResult()
		{
		}

		/// <summary>
		/// CanBeNull=false declares the string non-nullable, in line with NOT NULL in its DbType.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_descPag", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string pag_descPag
		{
			get
			{
				return this._pag_descPag;
			}
			set
			{
				if ((this._pag_descPag != value))
				{
					this._pag_descPag = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_qPags", DbType="Int")]
		public System.Nullable<int> pag_qPags
		{
			get
			{
				return this._pag_qPags;
			}
			set
			{
				if ((this._pag_qPags != value))
				{
					this._pag_qPags = value;
				}
			}
		}

		/// <summary>
		/// Unlike the decimal totals in the neighbouring result classes, this one is nullable, so a
		/// NULL total comes back as null rather than 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_vPago", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> pag_vPago
		{
			get
			{
				return this._pag_vPago;
			}
			set
			{
				if ((this._pag_vPago != value))
				{
					this._pag_vPago = value;
				}
			}
		}
	}
}
