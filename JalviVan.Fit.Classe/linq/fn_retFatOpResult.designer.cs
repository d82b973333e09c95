#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	public partial class fn_retFatOpResult
	{
		
		private System.Nullable<System.Guid> _idFatura;
		
		private System.Nullable<int> _idPag;
		
		private System.Nullable<int> _idPlano;
		
		private System.Nullable<int> _idConta;
		
		private System.Nullable<int> _idAdmin;
		
		private System.Nullable<decimal> _adminTx;
		
		private string _descPag;
		
		private System.Nullable<int> _tpTransacao;
		
		private System.Nullable<int> _tpMod;
		
		private string _descPlano;
		
		private System.Nullable<int> _ordem;
		
		private System.Nullable<decimal> _vImpostos;
		
		private System.Nullable<decimal> _vFinal;
		
		private System.Nullable<decimal> _vPagamento;
		
		private System.Nullable<decimal> _vBase;
		
		private System.Nullable<decimal> _vRecebido;
		
		private System.Nullable<decimal> _vFalta;
		
		private System.Nullable<decimal> _fatvAcresc;
		
		private System.Nullable<decimal> _fatpAcresc;
		
		private System.Nullable<decimal> _fatvDesc;
		
		private System.Nullable<decimal> _fatpDesc;
		
		private System.Nullable<decimal> _fatpJuros;
		
		private System.Nullable<decimal> _fatvJuros;
		
		private System.Nullable<int> _dEntrada;
		
		private System.Nullable<decimal> _vEntrada;
		
		private System.Nullable<int> _qParc;
		
		private System.Nullable<decimal> _vParc;
		
		private System.Nullable<int> _contVenc;
		
		private System.Nullable<int> _tpVenc;
		
		private System.Nullable<decimal> _vTotDesc;
		
		private System.Nullable<decimal> _vTotAcresc;

		public fn_retFatOpResult()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idFatura", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> idFatura
		{
			get
			{
				return this._idFatura;
			}
			set
			{
				if ((this._idFatura != value))
				{
					this._idFatura = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idPag", DbType="Int")]
		public System.Nullable<int> idPag
		{
			get
			{
				return this._idPag;
			}
			set
			{
				if ((this._idPag != value))
				{
					this._idPag = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idPlano", DbType="Int")]
		public System.Nullable<int> idPlano
		{
			get
			{
				return this._idPlano;
			}
			set
			{
				if ((this._idPlano != value))
				{
					this._idPlano = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idConta", DbType="Int")]
		public System.Nullable<int> idConta
		{
			get
			{
				return this._idConta;
			}
			set
			{
				if ((this._idConta != value))
				{
					this._idConta = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idAdmin", DbType="Int")]
		public System.Nullable<int> idAdmin
		{
			get
			{
				return this._idAdmin;
			}
			set
			{
				if ((this._idAdmin != value))
				{
					this._idAdmin = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_adminTx", DbType="Decimal(15,4)")]
		public System.Nullable<decimal> adminTx
		{
			get
			{
				return this._adminTx;
			}
			set
			{
				if ((this._adminTx != value))
				{
					this._adminTx = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descPag", DbType="NVarChar(60)")]
		public string descPag
		{
			get
			{
				return this._descPag;
			}
			set
			{
				if ((this._descPag != value))
				{
					this._descPag = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpTransacao", DbType="Int")]
		public System.Nullable<int> tpTransacao
		{
			get
			{
				return this._tpTransacao;
			}
			set
			{
				if ((this._tpTransacao != value))
				{
					this._tpTransacao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpMod", DbType="Int")]
		public System.Nullable<int> tpMod
		{
			get
			{
				return this._tpMod;
			}
			set
			{
				if ((this._tpMod != value))
				{
					this._tpMod = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descPlano", DbType="NVarChar(30)")]
		public string descPlano
		{
			get
			{
				return this._descPlano;
			}
			set
			{
				if ((this._descPlano != value))
				{
					this._descPlano = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ordem", DbType="Int")]
		public System.Nullable<int> ordem
		{
			get
			{
				return this._ordem;
			}
			set
			{
				if ((this._ordem != value))
				{
					this._ordem = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vImpostos", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vImpostos
		{
			get
			{
				return this._vImpostos;
			}
			set
			{
				if ((this._vImpostos != value))
				{
					this._vImpostos = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vFinal", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vFinal
		{
			get
			{
				return this._vFinal;
			}
			set
			{
				if ((this._vFinal != value))
				{
					this._vFinal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vPagamento", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vPagamento
		{
			get
			{
				return this._vPagamento;
			}
			set
			{
				if ((this._vPagamento != value))
				{
					this._vPagamento = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vBase", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vBase
		{
			get
			{
				return this._vBase;
			}
			set
			{
				if ((this._vBase != value))
				{
					this._vBase = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vRecebido", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vRecebido
		{
			get
			{
				return this._vRecebido;
			}
			set
			{
				if ((this._vRecebido != value))
				{
					this._vRecebido = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vFalta", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vFalta
		{
			get
			{
				return this._vFalta;
			}
			set
			{
				if ((this._vFalta != value))
				{
					this._vFalta = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fatvAcresc", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> fatvAcresc
		{
			get
			{
				return this._fatvAcresc;
			}
			set
			{
				if ((this._fatvAcresc != value))
				{
					this._fatvAcresc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fatpAcresc", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> fatpAcresc
		{
			get
			{
				return this._fatpAcresc;
			}
			set
			{
				if ((this._fatpAcresc != value))
				{
					this._fatpAcresc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fatvDesc", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> fatvDesc
		{
			get
			{
				return this._fatvDesc;
			}
			set
			{
				if ((this._fatvDesc != value))
				{
					this._fatvDesc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fatpDesc", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> fatpDesc
		{
			get
			{
				return this._fatpDesc;
			}
			set
			{
				if ((this._fatpDesc != value))
				{
					this._fatpDesc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fatpJuros", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> fatpJuros
		{
			get
			{
				return this._fatpJuros;
			}
			set
			{
				if ((this._fatpJuros != value))
				{
					this._fatpJuros = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fatvJuros", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> fatvJuros
		{
			get
			{
				return this._fatvJuros;
			}
			set
			{
				if ((this._fatvJuros != value))
				{
					this._fatvJuros = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dEntrada", DbType="Int")]
		public System.Nullable<int> dEntrada
		{
			get
			{
				return this._dEntrada;
			}
			set
			{
				if ((this._dEntrada != value))
				{
					this._dEntrada = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vEntrada", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vEntrada
		{
			get
			{
				return this._vEntrada;
			}
			set
			{
				if ((this._vEntrada != value))
				{
					this._vEntrada = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_qParc", DbType="Int")]
		public System.Nullable<int> qParc
		{
			get
			{
				return this._qParc;
			}
			set
			{
				if ((this._qParc != value))
				{
					this._qParc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vParc", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vParc
		{
			get
			{
				return this._vParc;
			}
			set
			{
				if ((this._vParc != value))
				{
					this._vParc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_contVenc", DbType="Int")]
		public System.Nullable<int> contVenc
		{
			get
			{
				return this._contVenc;
			}
			set
			{
				if ((this._contVenc != value))
				{
					this._contVenc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpVenc", DbType="Int")]
		public System.Nullable<int> tpVenc
		{
			get
			{
				return this._tpVenc;
			}
			set
			{
				if ((this._tpVenc != value))
				{
					this._tpVenc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vTotDesc", DbType="Decimal(21,10)")]
		public System.Nullable<decimal> vTotDesc
		{
			get
			{
				return this._vTotDesc;
			}
			set
			{
				if ((this._vTotDesc != value))
				{
					this._vTotDesc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vTotAcresc", DbType="Decimal(21,10)")]
		public System.Nullable<decimal> vTotAcresc
		{
			get
			{
				return this._vTotAcresc;
			}
			set
			{
				if ((this._vTotAcresc != value))
				{
					this._vTotAcresc = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
