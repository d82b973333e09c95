/*
 * Maps one row of grouped figures keyed by an integer type code and its text. It also holds a
 * nullable count and two non-nullable decimal totals. LINQ to SQL writes each column into the
 * Storage field, and the setters only skip equal assignments.
 */
namespace JalviVan.Fit.Classe.linq
{
    using System.Data.Linq.Mapping;

	
	public class fn_retCentralVendaImpostoResult
	{
		
		/// <summary>
		/// Declared Int NOT NULL, so it is a plain int. The setter does not limit it to particular
		/// values.
		/// </summary>
		private int _mov_tpMov;
		
		private string _mov_descTp;
		
		/// <summary>
		/// The only nullable member of this row. A NULL count stays null instead of becoming 0.
		/// </summary>
		private System.Nullable<int> _mov_qMov;
		
		private decimal _mov_qCom;
		
		private decimal _mov_vNF;
		
		public fn_retCentralVendaImpostoResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpMov", DbType="Int NOT NULL")]
		public int mov_tpMov
		{
			get
			{
				return this._mov_tpMov;
			}
			set
			{
				if ((this._mov_tpMov != value))
				{
					this._mov_tpMov = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_descTp", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string mov_descTp
		{
			get
			{
				return this._mov_descTp;
			}
			set
			{
				if ((this._mov_descTp != value))
				{
					this._mov_descTp = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_qMov", DbType="Int")]
		public System.Nullable<int> mov_qMov
		{
			get
			{
				return this._mov_qMov;
			}
			set
			{
				if ((this._mov_qMov != value))
				{
					this._mov_qMov = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(38,4) keeps four fractional digits, for example 12.5000. Values wider than
		/// System.Decimal's 28-29 significant digits cannot be held here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_qCom", DbType="Decimal(38,4) NOT NULL")]
		public decimal mov_qCom
		{
			get
			{
				return this._mov_qCom;
			}
			set
			{
				if ((this._mov_qCom != value))
				{
					this._mov_qCom = value;
				}
			}
		}
		
		/// <summary>
		/// Declared Decimal(38,2) NOT NULL, so it is a non-nullable decimal with two fractional
		/// digits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vNF", DbType="Decimal(38,2) NOT NULL")]
		public decimal mov_vNF
		{
			get
			{
				return this._mov_vNF;
			}
			set
			{
				if ((this._mov_vNF != value))
				{
					this._mov_vNF = value;
				}
			}
		}
	}
}
