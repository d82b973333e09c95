/*
 * Maps rows of the view dbo.vwPedidoDados to objects for LINQ to SQL reads, one object per row
 * with twenty-one columns of integers, strings, dates, GUIDs and decimals. LINQ to SQL fills each
 * private field straight through the Storage name on its column attribute, so the setters run only
 * for assignments made by other code. NOT NULL columns map to int, DateTime or strings marked
 * CanBeNull=false. Nullable columns map to Nullable<T> or plain strings. No property raises change
 * events, so each object holds no state beyond its fields.
 */
#pragma warning disable 1591

namespace TelriZo.TerminalServer.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwPedidoDados")]
	public partial class vwPedidoDados
	{
		
		/// <summary>
		/// The column is Int NOT NULL, so a new instance holds 0 here until a row or a caller sets
		/// it.
		/// </summary>
		private int _ped_idPedido;
		
		private string _ped_nroComanda;
		
		/// <summary>
		/// Nullable int columns such as this one read as null when the view returns NULL, not as 0.
		/// Callers must check HasValue before using the number.
		/// </summary>
		private System.Nullable<int> _ped_nroMesa;
		
		private System.Nullable<int> _ped_nroClientes;
		
		private string _ped_codVendedor;
		
		private string _ped_docCliente;
		
		private string _ped_xNomeCliente;
		
		private string _ped_infAdic;
		
		private int _ped_indStatus;
		
		/// <summary>
		/// A new instance holds DateTime.MinValue here, which is below the lowest value the SQL
		/// datetime type accepts. A row read from the view replaces it because the column is NOT
		/// NULL.
		/// </summary>
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		private System.Nullable<System.Guid> _SID;
		
		private System.Nullable<System.Guid> _SIDC;
		
		private System.Nullable<decimal> _ped_vProd;
		
		private System.Nullable<decimal> _ped_qCom;
		
		private System.Nullable<int> _ped_qtdItens;
		
		private System.Nullable<decimal> _ped_vPrePag;
		
		private System.Nullable<System.DateTime> _ped_dInsertItem;
		
		private System.Nullable<System.DateTime> _ped_ultAlteracao;
		
		private System.Nullable<System.DateTime> _ped_dReabertura;
		
		private System.Nullable<int> _TipoPedido;
		
		public vwPedidoDados()
		{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_nroClientes", DbType="Int")]
		public System.Nullable<int> ped_nroClientes
		{
			get
			{
				return this._ped_nroClientes;
			}
			set
			{
				if ((this._ped_nroClientes != value))
				{
					this._ped_nroClientes = value;
				}
			}
		}
		
		/// <summary>
		/// Unlike the nullable strings around it, this column is declared NOT NULL with
		/// CanBeNull=false. The setter still accepts null without complaint.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_codVendedor", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_docCliente", DbType="NVarChar(20)")]
		public string ped_docCliente
		{
			get
			{
				return this._ped_docCliente;
			}
			set
			{
				if ((this._ped_docCliente != value))
				{
					this._ped_docCliente = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_xNomeCliente", DbType="NVarChar(60)")]
		public string ped_xNomeCliente
		{
			get
			{
				return this._ped_xNomeCliente;
			}
			set
			{
				if ((this._ped_xNomeCliente != value))
				{
					this._ped_xNomeCliente = value;
				}
			}
		}
		
		/// <summary>
		/// The setter puts no limit on the length it stores, although the column is declared
		/// NVarChar(4000).
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dUpdate", DbType="DateTime NOT NULL")]
		public System.DateTime sys_dUpdate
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
		
		/// <summary>
		/// SID and SIDC are both nullable uniqueidentifier columns. The lifted != treats two nulls
		/// as equal, so assigning null over null skips the store.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SID", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> SID
		{
			get
			{
				return this._SID;
			}
			set
			{
				if ((this._SID != value))
				{
					this._SID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SIDC", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> SIDC
		{
			get
			{
				return this._SIDC;
			}
			set
			{
				if ((this._SIDC != value))
				{
					this._SIDC = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(38,10) allows 38 digits, which is more than System.Decimal can hold. A stored
		/// value needing more than about 28 significant digits cannot be represented in this
		/// property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_vProd", DbType="Decimal(38,10)")]
		public System.Nullable<decimal> ped_vProd
		{
			get
			{
				return this._ped_vProd;
			}
			// Decimal equality ignores scale. With 1.50 stored, assigning 1.5000000000 compares
			// equal, so 1.50 stays with its two-digit scale.
			set
			{
				if ((this._ped_vProd != value))
				{
					this._ped_vProd = value;
				}
			}
		}
		
		/// <summary>
		/// This column has four decimal places, while ped_vProd has ten and ped_vPrePag has two.
		/// The three amounts are therefore not held at the same precision.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_qtdItens", DbType="Int")]
		public System.Nullable<int> ped_qtdItens
		{
			get
			{
				return this._ped_qtdItens;
			}
			set
			{
				if ((this._ped_qtdItens != value))
				{
					this._ped_qtdItens = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_vPrePag", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> ped_vPrePag
		{
			get
			{
				return this._ped_vPrePag;
			}
			set
			{
				if ((this._ped_vPrePag != value))
				{
					this._ped_vPrePag = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_dInsertItem", DbType="DateTime")]
		public System.Nullable<System.DateTime> ped_dInsertItem
		{
			get
			{
				return this._ped_dInsertItem;
			}
			set
			{
				if ((this._ped_dInsertItem != value))
				{
					this._ped_dInsertItem = value;
				}
			}
		}
		
		/// <summary>
		/// ped_ultAlteracao and ped_dReabertura are nullable, unlike sys_dInsert and sys_dUpdate,
		/// so a row may carry no value for them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_ultAlteracao", DbType="DateTime")]
		public System.Nullable<System.DateTime> ped_ultAlteracao
		{
			get
			{
				return this._ped_ultAlteracao;
			}
			set
			{
				if ((this._ped_ultAlteracao != value))
				{
					this._ped_ultAlteracao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_dReabertura", DbType="DateTime")]
		public System.Nullable<System.DateTime> ped_dReabertura
		{
			get
			{
				return this._ped_dReabertura;
			}
			set
			{
				if ((this._ped_dReabertura != value))
				{
					this._ped_dReabertura = value;
				}
			}
		}
		
		/// <summary>
		/// A nullable int with no range check: the setter stores any int or null as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TipoPedido", DbType="Int")]
		public System.Nullable<int> TipoPedido
		{
			get
			{
				return this._TipoPedido;
			}
			set
			{
				if ((this._TipoPedido != value))
				{
					this._TipoPedido = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
