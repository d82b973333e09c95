#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	public partial class fn_retCentralVendaSessoesDetalhamentoResult
	{
		
		private System.Guid _mov_idSessao;
		
		private System.Nullable<System.DateTime> _mov_dAbertura;
		
		private System.Nullable<decimal> _mov_vAbertura;
		
		private System.Nullable<System.DateTime> _mov_dFechamento;
		
		private System.Nullable<decimal> _mov_vFechamento;
		
		private System.Nullable<decimal> _mov_vCaixa;
		
		private int _mov_idCaixa;
		
		private decimal _mov_vDesc;
		
		private decimal _mov_vNF;
		
		public fn_retCentralVendaSessoesDetalhamentoResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idSessao", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid mov_idSessao
		{
			get
			{
				return this._mov_idSessao;
			}
			set
			{
				if ((this._mov_idSessao != value))
				{
					this._mov_idSessao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_dAbertura", DbType="DateTime")]
		public System.Nullable<System.DateTime> mov_dAbertura
		{
			get
			{
				return this._mov_dAbertura;
			}
			set
			{
				if ((this._mov_dAbertura != value))
				{
					this._mov_dAbertura = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vAbertura", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> mov_vAbertura
		{
			get
			{
				return this._mov_vAbertura;
			}
			set
			{
				if ((this._mov_vAbertura != value))
				{
					this._mov_vAbertura = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_dFechamento", DbType="DateTime")]
		public System.Nullable<System.DateTime> mov_dFechamento
		{
			get
			{
				return this._mov_dFechamento;
			}
			set
			{
				if ((this._mov_dFechamento != value))
				{
					this._mov_dFechamento = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vFechamento", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> mov_vFechamento
		{
			get
			{
				return this._mov_vFechamento;
			}
			set
			{
				if ((this._mov_vFechamento != value))
				{
					this._mov_vFechamento = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vCaixa", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> mov_vCaixa
		{
			get
			{
				return this._mov_vCaixa;
			}
			set
			{
				if ((this._mov_vCaixa != value))
				{
					this._mov_vCaixa = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idCaixa", DbType="Int NOT NULL")]
		public int mov_idCaixa
		{
			get
			{
				return this._mov_idCaixa;
			}
			set
			{
				if ((this._mov_idCaixa != value))
				{
					this._mov_idCaixa = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vDesc", DbType="Decimal(38,2) NOT NULL")]
		public decimal mov_vDesc
		{
			get
			{
				return this._mov_vDesc;
			}
			set
			{
				if ((this._mov_vDesc != value))
				{
					this._mov_vDesc = value;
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
