#pragma warning disable 1591

namespace TorsaNo.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	public class fc_tbPostoValidaAbastResult
	{
		
		private string _pos_nBico;
		
		private string _pos_arqRetorno;
		
		private System.Nullable<decimal> _pos_vTot;
		
		private System.Nullable<decimal> _pos_qLitros;
		
		private System.Nullable<decimal> _pos_vLitro;
		
		private System.Nullable<int> _pos_tAbast;
		
		private System.Nullable<System.DateTime> _pos_dAbast;
		
		private string _pos_nSerie;
		
		private System.Nullable<int> _pos_nAbast;
		
		private System.Nullable<decimal> _pos_nEncerranteInicial;
		
		private System.Nullable<decimal> _pos_nEncerranteFinal;
		
		private string _pos_idFrentista;
		
		private string _pos_idCliente;
		
		private System.Nullable<System.Guid> _sys_idEnvio;
		
		private System.Nullable<System.DateTime> _sys_dInsert;
		
		private System.Nullable<System.DateTime> _sys_dUpdate;
		
		public fc_tbPostoValidaAbastResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_nBico", DbType="Char(2)")]
		public string pos_nBico
		{
			get
			{
				return this._pos_nBico;
			}
			set
			{
				if ((this._pos_nBico != value))
				{
					this._pos_nBico = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_arqRetorno", DbType="VarChar(200)")]
		public string pos_arqRetorno
		{
			get
			{
				return this._pos_arqRetorno;
			}
			set
			{
				if ((this._pos_arqRetorno != value))
				{
					this._pos_arqRetorno = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_vTot", DbType="Decimal(6,2)")]
		public System.Nullable<decimal> pos_vTot
		{
			get
			{
				return this._pos_vTot;
			}
			set
			{
				if ((this._pos_vTot != value))
				{
					this._pos_vTot = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_qLitros", DbType="Decimal(9,4)")]
		public System.Nullable<decimal> pos_qLitros
		{
			get
			{
				return this._pos_qLitros;
			}
			set
			{
				if ((this._pos_qLitros != value))
				{
					this._pos_qLitros = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_vLitro", DbType="Decimal(6,3)")]
		public System.Nullable<decimal> pos_vLitro
		{
			get
			{
				return this._pos_vLitro;
			}
			set
			{
				if ((this._pos_vLitro != value))
				{
					this._pos_vLitro = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_tAbast", DbType="Int")]
		public System.Nullable<int> pos_tAbast
		{
			get
			{
				return this._pos_tAbast;
			}
			set
			{
				if ((this._pos_tAbast != value))
				{
					this._pos_tAbast = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_dAbast", DbType="DateTime")]
		public System.Nullable<System.DateTime> pos_dAbast
		{
			get
			{
				return this._pos_dAbast;
			}
			set
			{
				if ((this._pos_dAbast != value))
				{
					this._pos_dAbast = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_nSerie", DbType="VarChar(8)")]
		public string pos_nSerie
		{
			get
			{
				return this._pos_nSerie;
			}
			set
			{
				if ((this._pos_nSerie != value))
				{
					this._pos_nSerie = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_nAbast", DbType="Int")]
		public System.Nullable<int> pos_nAbast
		{
			get
			{
				return this._pos_nAbast;
			}
			set
			{
				if ((this._pos_nAbast != value))
				{
					this._pos_nAbast = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_nEncerranteInicial", DbType="Decimal(16,2)")]
		public System.Nullable<decimal> pos_nEncerranteInicial
		{
			get
			{
				return this._pos_nEncerranteInicial;
			}
			set
			{
				if ((this._pos_nEncerranteInicial != value))
				{
					this._pos_nEncerranteInicial = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_nEncerranteFinal", DbType="Decimal(16,2)")]
		public System.Nullable<decimal> pos_nEncerranteFinal
		{
			get
			{
				return this._pos_nEncerranteFinal;
			}
			set
			{
				if ((this._pos_nEncerranteFinal != value))
				{
					this._pos_nEncerranteFinal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_idFrentista", DbType="VarChar(16)")]
		public string pos_idFrentista
		{
			get
			{
				return this._pos_idFrentista;
			}
			set
			{
				if ((this._pos_idFrentista != value))
				{
					this._pos_idFrentista = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pos_idCliente", DbType="VarChar(16)")]
		public string pos_idCliente
		{
			get
			{
				return this._pos_idCliente;
			}
			set
			{
				if ((this._pos_idCliente != value))
				{
					this._pos_idCliente = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_idEnvio", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> sys_idEnvio
		{
			get
			{
				return this._sys_idEnvio;
			}
			set
			{
				if ((this._sys_idEnvio != value))
				{
					this._sys_idEnvio = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dInsert", DbType="DateTime")]
		public System.Nullable<System.DateTime> sys_dInsert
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dUpdate", DbType="DateTime")]
		public System.Nullable<System.DateTime> sys_dUpdate
		{
			get
			{
				return this._sys_dUpdate;
			}
			set
			{
				if ((this._sys_dUpdate != value))
				{
					this._sys_dUpdate = value;
				}
			}
		}
	}
	
	public class fn_tbPendenciasEnvioResult
	{
		
		private System.Guid _mov_idMov;
		
		public fn_tbPendenciasEnvioResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idMov", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid mov_idMov
		{
			get
			{
				return this._mov_idMov;
			}
			set
			{
				if ((this._mov_idMov != value))
				{
					this._mov_idMov = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
