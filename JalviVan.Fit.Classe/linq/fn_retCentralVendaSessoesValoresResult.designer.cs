#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	public partial class fn_retCentralVendaSessoesValoresResult
	{
		
		private int _cai_numCaixa;
		
		private int _mov_idPag;
		
		private string _pag_descPag;
		
		private int _mov_idOperador;
		
		private string _cad_login;
		
		private int _mov_tpLancamento;
		
		private string _mov_descTpLancamento;
		
		private decimal _mov_vLanc;
		
		private string _mov_obs;
		
		private System.DateTime _sys_dInsert;
		
		public fn_retCentralVendaSessoesValoresResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cai_numCaixa", DbType="Int NOT NULL")]
		public int cai_numCaixa
		{
			get
			{
				return this._cai_numCaixa;
			}
			set
			{
				if ((this._cai_numCaixa != value))
				{
					this._cai_numCaixa = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idPag", DbType="Int NOT NULL")]
		public int mov_idPag
		{
			get
			{
				return this._mov_idPag;
			}
			set
			{
				if ((this._mov_idPag != value))
				{
					this._mov_idPag = value;
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idOperador", DbType="Int NOT NULL")]
		public int mov_idOperador
		{
			get
			{
				return this._mov_idOperador;
			}
			set
			{
				if ((this._mov_idOperador != value))
				{
					this._mov_idOperador = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_login", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string cad_login
		{
			get
			{
				return this._cad_login;
			}
			set
			{
				if ((this._cad_login != value))
				{
					this._cad_login = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpLancamento", DbType="Int NOT NULL")]
		public int mov_tpLancamento
		{
			get
			{
				return this._mov_tpLancamento;
			}
			set
			{
				if ((this._mov_tpLancamento != value))
				{
					this._mov_tpLancamento = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_descTpLancamento", DbType="VarChar(10)")]
		public string mov_descTpLancamento
		{
			get
			{
				return this._mov_descTpLancamento;
			}
			set
			{
				if ((this._mov_descTpLancamento != value))
				{
					this._mov_descTpLancamento = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vLanc", DbType="Decimal(15,2) NOT NULL")]
		public decimal mov_vLanc
		{
			get
			{
				return this._mov_vLanc;
			}
			set
			{
				if ((this._mov_vLanc != value))
				{
					this._mov_vLanc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_obs", DbType="NVarChar(500)")]
		public string mov_obs
		{
			get
			{
				return this._mov_obs;
			}
			set
			{
				if ((this._mov_obs != value))
				{
					this._mov_obs = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dInsert", DbType="DateTime NOT NULL")]
		public System.DateTime sys_dInsert
		{
			get
			{
				return this._sys_dInsert;
			}
			set
			{
				if ((this._sys_dInsert != value))
				{
					this._sys_dInsert = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
