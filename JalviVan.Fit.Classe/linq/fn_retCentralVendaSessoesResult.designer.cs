#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	public partial class fn_retCentralVendaSessoesResult
	{
		
		private System.Nullable<int> _mov_idAbertura;
		
		private string _mov_usuAbertura;
		
		private int _mov_qtdItens;
		
		private decimal _mov_qCom;
		
		private decimal _mov_vNF;
		
		public fn_retCentralVendaSessoesResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idAbertura", DbType="Int")]
		public System.Nullable<int> mov_idAbertura
		{
			get
			{
				return this._mov_idAbertura;
			}
			set
			{
				if ((this._mov_idAbertura != value))
				{
					this._mov_idAbertura = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_usuAbertura", DbType="NVarChar(133)")]
		public string mov_usuAbertura
		{
			get
			{
				return this._mov_usuAbertura;
			}
			set
			{
				if ((this._mov_usuAbertura != value))
				{
					this._mov_usuAbertura = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_qtdItens", DbType="Int NOT NULL")]
		public int mov_qtdItens
		{
			get
			{
				return this._mov_qtdItens;
			}
			set
			{
				if ((this._mov_qtdItens != value))
				{
					this._mov_qtdItens = value;
				}
			}
		}
		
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
#pragma warning restore 1591
