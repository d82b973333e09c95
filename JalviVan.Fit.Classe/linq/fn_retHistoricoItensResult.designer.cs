#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	public partial class fn_retHistoricoItensResult
	{
		
		private System.Guid _mov_idMov;
		
		private int _mov_tpMov;
		
		private string _mov_tpmovDesc;
		
		private int _mov_nCaixa;
		
		private int _mov_nNf;

		private System.DateTime _mov_dhEmi;

		private string _mov_docDest;
		
		private string _mov_xNome;
		
		private int _mov_nItem;
		
		private string _mov_codProd;
		
		private string _mov_descProd;
		
		private string _mov_medida;
		
		private decimal _mov_qtdProd;
		
		private decimal _mov_vOriginal;
		
		private decimal _mov_vDesc;
		
		private decimal _mov_vOutros;
		
		private decimal _mov_vItem;
		
		private decimal _mov_vFinal;
		
		private int _mov_indStatus;
		
		private string _mov_xIndStatus;
		
		private string _mov_vendedor;
		
		private decimal _mov_percLucro;

		private decimal _mov_vLucro;

		public fn_retHistoricoItensResult()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpmovDesc", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string mov_tpmovDesc
		{
			get
			{
				return this._mov_tpmovDesc;
			}
			set
			{
				if ((this._mov_tpmovDesc != value))
				{
					this._mov_tpmovDesc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_nCaixa", DbType="Int NOT NULL")]
		public int mov_nCaixa
		{
			get
			{
				return this._mov_nCaixa;
			}
			set
			{
				if ((this._mov_nCaixa != value))
				{
					this._mov_nCaixa = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_nNf", DbType="Int NOT NULL")]
		public int mov_nNf
		{
			get
			{
				return this._mov_nNf;
			}
			set
			{
				if ((this._mov_nNf != value))
				{
					this._mov_nNf = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_dhEmi", DbType="DateTime NOT NULL")]
		public System.DateTime mov_dhEmi
		{
			get
			{
				return this._mov_dhEmi;
			}
			set
			{
				if ((this._mov_dhEmi != value))
				{
					this._mov_dhEmi = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_docDest", DbType="NVarChar(40) NOT NULL", CanBeNull=false)]
		public string mov_docDest
		{
			get
			{
				return this._mov_docDest;
			}
			set
			{
				if ((this._mov_docDest != value))
				{
					this._mov_docDest = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_xNome", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string mov_xNome
		{
			get
			{
				return this._mov_xNome;
			}
			set
			{
				if ((this._mov_xNome != value))
				{
					this._mov_xNome = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_nItem", DbType="Int NOT NULL")]
		public int mov_nItem
		{
			get
			{
				return this._mov_nItem;
			}
			set
			{
				if ((this._mov_nItem != value))
				{
					this._mov_nItem = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_codProd", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string mov_codProd
		{
			get
			{
				return this._mov_codProd;
			}
			set
			{
				if ((this._mov_codProd != value))
				{
					this._mov_codProd = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_descProd", DbType="NVarChar(240) NOT NULL", CanBeNull=false)]
		public string mov_descProd
		{
			get
			{
				return this._mov_descProd;
			}
			set
			{
				if ((this._mov_descProd != value))
				{
					this._mov_descProd = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_medida", DbType="NVarChar(12) NOT NULL", CanBeNull=false)]
		public string mov_medida
		{
			get
			{
				return this._mov_medida;
			}
			set
			{
				if ((this._mov_medida != value))
				{
					this._mov_medida = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_qtdProd", DbType="Decimal(15,2) NOT NULL")]
		public decimal mov_qtdProd
		{
			get
			{
				return this._mov_qtdProd;
			}
			set
			{
				if ((this._mov_qtdProd != value))
				{
					this._mov_qtdProd = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vOriginal", DbType="Decimal(15,2) NOT NULL")]
		public decimal mov_vOriginal
		{
			get
			{
				return this._mov_vOriginal;
			}
			set
			{
				if ((this._mov_vOriginal != value))
				{
					this._mov_vOriginal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vDesc", DbType="Decimal(15,2) NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vOutros", DbType="Decimal(15,2) NOT NULL")]
		public decimal mov_vOutros
		{
			get
			{
				return this._mov_vOutros;
			}
			set
			{
				if ((this._mov_vOutros != value))
				{
					this._mov_vOutros = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vItem", DbType="Decimal(15,2) NOT NULL")]
		public decimal mov_vItem
		{
			get
			{
				return this._mov_vItem;
			}
			set
			{
				if ((this._mov_vItem != value))
				{
					this._mov_vItem = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vFinal", DbType="Decimal(15,2) NOT NULL")]
		public decimal mov_vFinal
		{
			get
			{
				return this._mov_vFinal;
			}
			set
			{
				if ((this._mov_vFinal != value))
				{
					this._mov_vFinal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_indStatus", DbType="Int NOT NULL")]
		public int mov_indStatus
		{
			get
			{
				return this._mov_indStatus;
			}
			set
			{
				if ((this._mov_indStatus != value))
				{
					this._mov_indStatus = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_xIndStatus", DbType="NVarChar(9) NOT NULL", CanBeNull=false)]
		public string mov_xIndStatus
		{
			get
			{
				return this._mov_xIndStatus;
			}
			set
			{
				if ((this._mov_xIndStatus != value))
				{
					this._mov_xIndStatus = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vendedor", DbType="NVarChar(240) NOT NULL", CanBeNull=false)]
		public string mov_vendedor
		{
			get
			{
				return this._mov_vendedor;
			}
			set
			{
				if ((this._mov_vendedor != value))
				{
					this._mov_vendedor = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_percLucro", DbType="Decimal(10,2) NOT NULL")]
		public decimal mov_percLucro
		{
			get
			{
				return this._mov_percLucro;
			}
			set
			{
				if ((this._mov_percLucro != value))
				{
					this._mov_percLucro = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_vLucro", DbType="Decimal(15,2) NOT NULL")]
		public decimal mov_vLucro
		{
			get
			{
				return this._mov_vLucro;
			}
			set
			{
				if ((this._mov_vLucro != value))
				{
					this._mov_vLucro = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
