#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	public partial class fn_retCentralVendaPrincipalResult
	{
		
		private System.Nullable<int> _loj_idLoja;
		
		private string _loj_xNome;
		
		private string _loj_doc;
		
		private System.Nullable<int> _mov_qEmitidas;
		
		private System.Nullable<decimal> _mov_qComEmitidas;
		
		private System.Nullable<decimal> _mov_qComCanceladas;
		
		private System.Nullable<int> _mov_qCanceladas;
		
		private System.Nullable<decimal> _mov_vEmitidas;
		
		private System.Nullable<decimal> _mov_vCanceladas;
		
		public fn_retCentralVendaPrincipalResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_idLoja", DbType="Int")]
		public System.Nullable<int> loj_idLoja
		{
			get
			{
				return this._loj_idLoja;
			}
			set
			{
				if ((this._loj_idLoja != value))
				{
					this._loj_idLoja = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_xNome", DbType="NVarChar(60)")]
		public string loj_xNome
		{
			get
			{
				return this._loj_xNome;
			}
			set
			{
				if ((this._loj_xNome != value))
				{
					this._loj_xNome = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loj_doc", DbType="NVarChar(20)")]
		public string loj_doc
		{
			get
			{
				return this._loj_doc;
			}
			set
			{
				if ((this._loj_doc != value))
				{
					this._loj_doc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_qEmitidas", DbType="Int")]
		public System.Nullable<int> mov_qEmitidas
		{
			get
			{
				return this._mov_qEmitidas;
			}
			set
			{
				if ((this._mov_qEmitidas != value))
				{
					this._mov_qEmitidas = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_qComEmitidas", DbType="Decimal(16,4)")]
		public System.Nullable<decimal> mov_qComEmitidas
		{
			get
			{
				return this._mov_qComEmitidas;
			}
			set
			{
				if ((this._mov_qComEmitidas != value))
				{
					this._mov_qComEmitidas = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_qComCanceladas", DbType="Decimal(16,4)")]
		public System.Nullable<decimal> mov_qComCanceladas
		{
			get
			{
				return this._mov_qComCanceladas;
			}
			set
			{
				if ((this._mov_qComCanceladas != value))
				{
					this._mov_qComCanceladas = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_qCanceladas", DbType="Int")]
		public System.Nullable<int> mov_qCanceladas
		{
			get
			{
				return this._mov_qCanceladas;
			}
			set
			{
				if ((this._mov_qCanceladas != value))
				{
					this._mov_qCanceladas = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vEmitidas", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> mov_vEmitidas
		{
			get
			{
				return this._mov_vEmitidas;
			}
			set
			{
				if ((this._mov_vEmitidas != value))
				{
					this._mov_vEmitidas = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vCanceladas", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> mov_vCanceladas
		{
			get
			{
				return this._mov_vCanceladas;
			}
			set
			{
				if ((this._mov_vCanceladas != value))
				{
					this._mov_vCanceladas = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
