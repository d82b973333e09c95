/*
 * Maps rows of the view dbo.vwPedidoItensPendentesSetor to objects for LINQ to SQL reads, one per
 * row with twenty-four columns. The columns mix ids, product text, decimal amounts, integer
 * indicators and notes. Each property's Storage names its private field, which LINQ to SQL fills
 * directly when it reads a row, so the setters run only for assignments by other code. A setter
 * stores a value only when it differs from the current one, and raises no change events. Several
 * columns share names with vwPedidoDados but differ in type or nullability.
 */
#pragma warning disable 1591

namespace TelriZo.TerminalServer.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwPedidoItensPendentesSetor")]
	public partial class vwPedidoItensPendentesSetor
	{
		
		/// <summary>
		/// This Int column and the uniqueidentifier column below are both nullable. A row may fill
		/// either, both or neither of them, so code reading them has to handle null in each.
		/// </summary>
		private System.Nullable<int> _ped_idItemInt;
		
		private System.Nullable<System.Guid> _ped_idItemGuid;
		
		private int _ped_idPedido;
		
		private int _ped_serie;
		
		private System.Nullable<int> _ped_idProduto;
		
		/// <summary>
		/// This column is a nullable NVarChar(30), while vwPedidoDados declares its ped_codVendedor
		/// NOT NULL. Code copying values between the two has to expect null from this side.
		/// </summary>
		private string _ped_codVendedor;
		
		private string _ped_codProduto;
		
		private string _ped_descProduto;
		
		private string _ped_descOpcoes;
		
		private System.Nullable<decimal> _ped_vUnCom;
		
		private string _ped_uCom;
		
		private System.Nullable<decimal> _ped_qCom;
		
		private System.Nullable<decimal> _ped_vProd;
		
		private string _ped_nroComanda;
		
		private System.Nullable<int> _ped_nroMesa;
		
		private int _ped_indStatus;
		
		private int _ped_indEnvio;
		
		private int _ped_indProc;
		
		private string _ped_descsetor;
		
		private System.Nullable<System.DateTime> _sys_dInsert;
		
		private string _ped_infAdic;
		
		private string _ped_infAdicProd;
		
		private string _ped_tpDescricao;
		
		private string _ped_senhaCupom;
		
		public vwPedidoItensPendentesSetor()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idItemInt", DbType="Int")]
		public System.Nullable<int> ped_idItemInt
		{
			get
			{
				return this._ped_idItemInt;
			}
			set
			{
				if ((this._ped_idItemInt != value))
				{
					this._ped_idItemInt = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idItemGuid", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> ped_idItemGuid
		{
			get
			{
				return this._ped_idItemGuid;
			}
			set
			{
				if ((this._ped_idItemGuid != value))
				{
					this._ped_idItemGuid = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idPedido", DbType="Int NOT NULL")]
		public int ped_idPedido
		{
			get
			{
				return this._ped_idPedido;
			}
			set
			{
				if ((this._ped_idPedido != value))
				{
					this._ped_idPedido = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_serie", DbType="Int NOT NULL")]
		public int ped_serie
		{
			get
			{
				return this._ped_serie;
			}
			set
			{
				if ((this._ped_serie != value))
				{
					this._ped_serie = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idProduto", DbType="Int")]
		public System.Nullable<int> ped_idProduto
		{
			get
			{
				return this._ped_idProduto;
			}
			set
			{
				if ((this._ped_idProduto != value))
				{
					this._ped_idProduto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_codVendedor", DbType="NVarChar(30)")]
		public string ped_codVendedor
		{
			get
			{
				return this._ped_codVendedor;
			}
			set
			{
				if ((this._ped_codVendedor != value))
				{
					this._ped_codVendedor = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) has no length bound, and the setter adds none.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_codProduto", DbType="NVarChar(MAX)")]
		public string ped_codProduto
		{
			get
			{
				return this._ped_codProduto;
			}
			set
			{
				if ((this._ped_codProduto != value))
				{
					this._ped_codProduto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_descProduto", DbType="NVarChar(MAX)")]
		public string ped_descProduto
		{
			get
			{
				return this._ped_descProduto;
			}
			set
			{
				if ((this._ped_descProduto != value))
				{
					this._ped_descProduto = value;
				}
			}
		}
		
		/// <summary>
		/// ped_descOpcoes is declared NOT NULL with CanBeNull=false, while the product code and
		/// description above it may be null. The setter enforces neither rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_descOpcoes", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string ped_descOpcoes
		{
			get
			{
				return this._ped_descOpcoes;
			}
			set
			{
				if ((this._ped_descOpcoes != value))
				{
					this._ped_descOpcoes = value;
				}
			}
		}
		
		/// <summary>
		/// This unit price keeps six decimal places, while ped_vProd keeps two. A value such as
		/// 1.234567 fits here but would round to 1.23 in a two-place column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_vUnCom", DbType="Decimal(38,6)")]
		public System.Nullable<decimal> ped_vUnCom
		{
			get
			{
				return this._ped_vUnCom;
			}
			set
			{
				if ((this._ped_vUnCom != value))
				{
					this._ped_vUnCom = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_uCom", DbType="NVarChar(10)")]
		public string ped_uCom
		{
			get
			{
				return this._ped_uCom;
			}
			set
			{
				if ((this._ped_uCom != value))
				{
					this._ped_uCom = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_qCom", DbType="Decimal(38,4)")]
		public System.Nullable<decimal> ped_qCom
		{
			get
			{
				return this._ped_qCom;
			}
			set
			{
				if ((this._ped_qCom != value))
				{
					this._ped_qCom = value;
				}
			}
		}
		
		/// <summary>
		/// This column is Decimal(38,2), against Decimal(38,10) for ped_vProd in vwPedidoDados.
		/// Values from the two views can therefore differ in scale even when they are equal. Both
		/// overflow System.Decimal above about 28 significant digits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_vProd", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> ped_vProd
		{
			get
			{
				return this._ped_vProd;
			}
			set
			{
				if ((this._ped_vProd != value))
				{
					this._ped_vProd = value;
				}
			}
		}
		
		/// <summary>
		/// This column has the same NVarChar(100) width as ped_nroComanda in vwPedidoDados and
		/// vwComandaStatus. NCOMANDA in VIEW_SOLIDTICKETGATE is only NVarChar(3).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_nroComanda", DbType="NVarChar(100)")]
		public string ped_nroComanda
		{
			get
			{
				return this._ped_nroComanda;
			}
			set
			{
				if ((this._ped_nroComanda != value))
				{
					this._ped_nroComanda = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_nroMesa", DbType="Int")]
		public System.Nullable<int> ped_nroMesa
		{
			get
			{
				return this._ped_nroMesa;
			}
			set
			{
				if ((this._ped_nroMesa != value))
				{
					this._ped_nroMesa = value;
				}
			}
		}
		
		/// <summary>
		/// ped_indStatus, ped_indEnvio and ped_indProc are Int NOT NULL mapped to plain int. A new
		/// instance holds 0 in each until a row sets them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_indStatus", DbType="Int NOT NULL")]
		public int ped_indStatus
		{
			get
			{
				return this._ped_indStatus;
			}
			set
			{
				if ((this._ped_indStatus != value))
				{
					this._ped_indStatus = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_indEnvio", DbType="Int NOT NULL")]
		public int ped_indEnvio
		{
			get
			{
				return this._ped_indEnvio;
			}
			set
			{
				if ((this._ped_indEnvio != value))
				{
					this._ped_indEnvio = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_indProc", DbType="Int NOT NULL")]
		public int ped_indProc
		{
			get
			{
				return this._ped_indProc;
			}
			set
			{
				if ((this._ped_indProc != value))
				{
					this._ped_indProc = value;
				}
			}
		}
		
		/// <summary>
		/// The NVarChar(2000) text is read as one string, and the setter neither splits nor trims
		/// it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_descsetor", DbType="NVarChar(2000)")]
		public string ped_descsetor
		{
			get
			{
				return this._ped_descsetor;
			}
			set
			{
				if ((this._ped_descsetor != value))
				{
					this._ped_descsetor = value;
				}
			}
		}
		
		/// <summary>
		/// This column is nullable here, whereas vwPedidoDados maps its sys_dInsert as a non-null
		/// DateTime. Reading it needs a HasValue check.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_infAdic", DbType="NVarChar(4000)")]
		public string ped_infAdic
		{
			get
			{
				return this._ped_infAdic;
			}
			set
			{
				if ((this._ped_infAdic != value))
				{
					this._ped_infAdic = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_infAdicProd", DbType="NVarChar(250)")]
		public string ped_infAdicProd
		{
			get
			{
				return this._ped_infAdicProd;
			}
			set
			{
				if ((this._ped_infAdicProd != value))
				{
					this._ped_infAdicProd = value;
				}
			}
		}
		
		/// <summary>
		/// ped_tpDescricao and ped_senhaCupom are non-null VarChar(8) and VarChar(1) columns. Their
		/// setters accept any length and null, so only values read from the view are bounded by
		/// these widths.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_tpDescricao", DbType="VarChar(8) NOT NULL", CanBeNull=false)]
		public string ped_tpDescricao
		{
			get
			{
				return this._ped_tpDescricao;
			}
			set
			{
				if ((this._ped_tpDescricao != value))
				{
					this._ped_tpDescricao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_senhaCupom", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string ped_senhaCupom
		{
			get
			{
				return this._ped_senhaCupom;
			}
			set
			{
				// String != compares by ordinal value. Assigning "A" over "a" therefore counts as
				// a change and replaces the stored string.
				if ((this._ped_senhaCupom != value))
				{
					this._ped_senhaCupom = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
