#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	public class fn_retWsNFCeResult
	{
		
		private string _ws_uf;
		
		private string _ws_versao;
		
		private System.Nullable<int> _ws_tpAmb;
		
		private string _ws_nfeAut;
		
		private string _ws_nfeRetAut;
		
		private string _ws_nfeInut;
		
		private string _ws_nfeConsProt;
		
		private string _ws_nfeStatusServ;
		
		private string _ws_recEvento;
		
		private string _ws_consCad;
		
		private System.Nullable<int> _GmtUF;
		
		private System.Nullable<int> _GmtVeraoUF;
		
		private System.Nullable<int> _HorarioVerao;
		
		public fn_retWsNFCeResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ws_uf", DbType="VarChar(4)")]
		public string ws_uf
		{
			get
			{
				return this._ws_uf;
			}
			set
			{
				if ((this._ws_uf != value))
				{
					this._ws_uf = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ws_versao", DbType="Char(4)")]
		public string ws_versao
		{
			get
			{
				return this._ws_versao;
			}
			set
			{
				if ((this._ws_versao != value))
				{
					this._ws_versao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ws_tpAmb", DbType="Int")]
		public System.Nullable<int> ws_tpAmb
		{
			get
			{
				return this._ws_tpAmb;
			}
			set
			{
				if ((this._ws_tpAmb != value))
				{
					this._ws_tpAmb = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ws_nfeAut", DbType="VarChar(1000)")]
		public string ws_nfeAut
		{
			get
			{
				return this._ws_nfeAut;
			}
			set
			{
				if ((this._ws_nfeAut != value))
				{
					this._ws_nfeAut = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ws_nfeRetAut", DbType="VarChar(1000)")]
		public string ws_nfeRetAut
		{
			get
			{
				return this._ws_nfeRetAut;
			}
			set
			{
				if ((this._ws_nfeRetAut != value))
				{
					this._ws_nfeRetAut = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ws_nfeInut", DbType="VarChar(1000)")]
		public string ws_nfeInut
		{
			get
			{
				return this._ws_nfeInut;
			}
			set
			{
				if ((this._ws_nfeInut != value))
				{
					this._ws_nfeInut = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ws_nfeConsProt", DbType="VarChar(1000)")]
		public string ws_nfeConsProt
		{
			get
			{
				return this._ws_nfeConsProt;
			}
			set
			{
				if ((this._ws_nfeConsProt != value))
				{
					this._ws_nfeConsProt = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ws_nfeStatusServ", DbType="VarChar(1000)")]
		public string ws_nfeStatusServ
		{
			get
			{
				return this._ws_nfeStatusServ;
			}
			set
			{
				if ((this._ws_nfeStatusServ != value))
				{
					this._ws_nfeStatusServ = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ws_recEvento", DbType="VarChar(1000)")]
		public string ws_recEvento
		{
			get
			{
				return this._ws_recEvento;
			}
			set
			{
				if ((this._ws_recEvento != value))
				{
					this._ws_recEvento = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ws_consCad", DbType="VarChar(1000)")]
		public string ws_consCad
		{
			get
			{
				return this._ws_consCad;
			}
			set
			{
				if ((this._ws_consCad != value))
				{
					this._ws_consCad = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GmtUF", DbType="Int")]
		public System.Nullable<int> GmtUF
		{
			get
			{
				return this._GmtUF;
			}
			set
			{
				if ((this._GmtUF != value))
				{
					this._GmtUF = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GmtVeraoUF", DbType="Int")]
		public System.Nullable<int> GmtVeraoUF
		{
			get
			{
				return this._GmtVeraoUF;
			}
			set
			{
				if ((this._GmtVeraoUF != value))
				{
					this._GmtVeraoUF = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HorarioVerao", DbType="Int")]
		public System.Nullable<int> HorarioVerao
		{
			get
			{
				return this._HorarioVerao;
			}
			set
			{
				if ((this._HorarioVerao != value))
				{
					this._HorarioVerao = value;
				}
			}
		}
	}
	
	public class fn_retWsSefazResult
	{
		
		private string _ws_descServico;
		
		private System.Nullable<short> _ws_tpStatus;
		
		private string _ws_urlSefaz;
		
		private System.Nullable<byte> _ws_tpAmb;
		
		public fn_retWsSefazResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ws_descServico", DbType="VarChar(25)")]
		public string ws_descServico
		{
			get
			{
				return this._ws_descServico;
			}
			set
			{
				if ((this._ws_descServico != value))
				{
					this._ws_descServico = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ws_tpStatus", DbType="SmallInt")]
		public System.Nullable<short> ws_tpStatus
		{
			get
			{
				return this._ws_tpStatus;
			}
			set
			{
				if ((this._ws_tpStatus != value))
				{
					this._ws_tpStatus = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ws_urlSefaz", DbType="VarChar(255)")]
		public string ws_urlSefaz
		{
			get
			{
				return this._ws_urlSefaz;
			}
			set
			{
				if ((this._ws_urlSefaz != value))
				{
					this._ws_urlSefaz = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ws_tpAmb", DbType="TinyInt")]
		public System.Nullable<byte> ws_tpAmb
		{
			get
			{
				return this._ws_tpAmb;
			}
			set
			{
				if ((this._ws_tpAmb != value))
				{
					this._ws_tpAmb = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
