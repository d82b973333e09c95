#pragma warning disable 1591

namespace TelriZo.TerminalServer.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwPedidoDadosCompleto")]
	public partial class vwPedidoDadosCompleto
	{
		/// <summary>
		/// Backing field for the view's ped_idPedido column. It is a plain int because the column
		/// is Int NOT NULL. LINQ to SQL fills it directly through the Storage mapping, and because
		/// it is not marked as a key it plays no part in identity tracking.
		/// </summary>
		private int _ped_idPedido;
		
		/// <summary>
		/// Holds null when the view returns NULL, since strings are reference types and the column
		/// allows NULL.
		/// </summary>
		private string _ped_nroComanda;
		
		/// <summary>
		/// Nullable int, so a NULL column comes through as null rather than 0, and callers must
		/// check HasValue before using it.
		/// </summary>
		private System.Nullable<int> _ped_nroMesa;
		
		private System.Nullable<int> _ped_nroClientes;
		
		private System.Nullable<decimal> _ped_percGarcon;
		
		private System.Nullable<decimal> _ped_vCouvert;
		
		private string _ped_codVendedor;
		
		private string _ped_codEntregador;
		
		private string _ped_docCliente;
		
		private string _ped_xNomeCliente;
		
		private string _ped_tel;
		
		private string _ped_cep;
		
		private string _ped_xLgr;
		
		private string _ped_nro;
		
		private string _ped_xCpl;
		
		private string _ped_xBairro;
		
		private System.Nullable<int> _ped_cMun;
		
		private string _ped_xMun;
		
		private string _ped_uf;
		
		private string _ped_infAdic;
		
		private int _ped_indStatus;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		private System.Nullable<System.Guid> _SID;
		
		private System.Nullable<System.Guid> _SIDC;
		
		private decimal _ped_vProd;
		
		private decimal _ped_vPrePag;
		
		private decimal _ped_qCom;
		
		private int _ped_qtdItens;
		
		private System.Nullable<System.DateTime> _ped_ultAlteracao;
		
		private System.Nullable<System.DateTime> _ped_dReabertura;
		
		private string _ped_referencia;
		
		private string _ped_ie;
		
		private System.Nullable<int> _ped_indIEDest;
		
		/// <summary>
		/// LINQ to SQL calls this parameterless constructor to create each row object before it
		/// fills the Storage fields. Until then, every field holds its CLR default: 0, null or
		/// DateTime.MinValue.
		/// </summary>
		public vwPedidoDadosCompleto()
		{
		}
		
		/// <summary>
		/// With no Name given, the column name defaults to the property name, so this reads column
		/// ped_idPedido. DbType only describes the SQL type, for schema generation and parameters,
		/// and the setter does not check values against it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idPedido", DbType="Int NOT NULL")]
		public int ped_idPedido
		{
			get
			{
				return this._ped_idPedido;
			}
			set
			{
				// The inequality guard skips redundant stores. No change notification exists here,
				// so skipping the write has no other effect.
				if ((this._ped_idPedido != value))
				{
					this._ped_idPedido = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(100) is not enforced in the setter, so a longer string assigned in code is kept
		/// in memory untruncated.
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
				// String != compares contents, not references. Assigning a new "12" while "12" is
				// stored leaves the existing instance in place.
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
				// With int?, null and 0 are unequal, so setting 0 over null writes, while setting
				// 5 over 5 does nothing.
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
		/// Decimal(6,3) holds up to 999.999 with three decimals, for example 10.000.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_percGarcon", DbType="Decimal(6,3)")]
		public System.Nullable<decimal> ped_percGarcon
		{
			get
			{
				return this._ped_percGarcon;
			}
			set
			{
				// Decimal equality ignores scale. If 10.0 is stored and 10.000 is assigned, the
				// guard sees them as equal, the field keeps 10.0, and ToString still prints
				// "10.0".
				if ((this._ped_percGarcon != value))
				{
					this._ped_percGarcon = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,2) allows thirteen integer digits and two decimals, for example
		/// 1234567890123.45.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_vCouvert", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> ped_vCouvert
		{
			get
			{
				return this._ped_vCouvert;
			}
			set
			{
				if ((this._ped_vCouvert != value))
				{
					this._ped_vCouvert = value;
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks this string column as non-nullable, which LINQ to SQL cannot infer
		/// from the string type itself. The same-named column in vwPedidoItens is mapped without it
		/// and may be null there.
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
		
		/// <summary>
		/// Same NVarChar(30) size as ped_codVendedor, but this one is nullable.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_codEntregador", DbType="NVarChar(30)")]
		public string ped_codEntregador
		{
			get
			{
				return this._ped_codEntregador;
			}
			set
			{
				if ((this._ped_codEntregador != value))
				{
					this._ped_codEntregador = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_tel", DbType="NVarChar(30)")]
		public string ped_tel
		{
			get
			{
				return this._ped_tel;
			}
			set
			{
				if ((this._ped_tel != value))
				{
					this._ped_tel = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(8) caps the view column at eight characters. Nothing in this class pads, trims
		/// or checks values assigned in code.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_cep", DbType="NVarChar(8)")]
		public string ped_cep
		{
			get
			{
				return this._ped_cep;
			}
			set
			{
				if ((this._ped_cep != value))
				{
					this._ped_cep = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_xLgr", DbType="NVarChar(60)")]
		public string ped_xLgr
		{
			get
			{
				return this._ped_xLgr;
			}
			set
			{
				if ((this._ped_xLgr != value))
				{
					this._ped_xLgr = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_nro", DbType="NVarChar(60)")]
		public string ped_nro
		{
			get
			{
				return this._ped_nro;
			}
			set
			{
				if ((this._ped_nro != value))
				{
					this._ped_nro = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_xCpl", DbType="NVarChar(60)")]
		public string ped_xCpl
		{
			get
			{
				return this._ped_xCpl;
			}
			set
			{
				if ((this._ped_xCpl != value))
				{
					this._ped_xCpl = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_xBairro", DbType="NVarChar(60)")]
		public string ped_xBairro
		{
			get
			{
				return this._ped_xBairro;
			}
			set
			{
				if ((this._ped_xBairro != value))
				{
					this._ped_xBairro = value;
				}
			}
		}
		
		/// <summary>
		/// Numeric and nullable, kept apart from the text column ped_xMun below. The class does
		/// nothing to keep the two consistent.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_cMun", DbType="Int")]
		public System.Nullable<int> ped_cMun
		{
			get
			{
				return this._ped_cMun;
			}
			set
			{
				if ((this._ped_cMun != value))
				{
					this._ped_cMun = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_xMun", DbType="NVarChar(60)")]
		public string ped_xMun
		{
			get
			{
				return this._ped_xMun;
			}
			set
			{
				if ((this._ped_xMun != value))
				{
					this._ped_xMun = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(2) holds at most two characters in the view.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_uf", DbType="NVarChar(2)")]
		public string ped_uf
		{
			get
			{
				return this._ped_uf;
			}
			set
			{
				if ((this._ped_uf != value))
				{
					this._ped_uf = value;
				}
			}
		}
		
		/// <summary>
		/// Up to 4000 characters here, while the same-named column in vwPedidoItens is
		/// NVarChar(250).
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
		
		/// <summary>
		/// Int NOT NULL mapped to a non-nullable int. If the view yielded NULL here, LINQ to SQL
		/// would throw when materializing the row, because null cannot be assigned to int.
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
		
		/// <summary>
		/// Non-nullable DateTime. Before a row is loaded it reads DateTime.MinValue.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dInsert", DbType="DateTime NOT NULL")]
		public System.DateTime sys_dInsert
		{
			get
			{
				return this._sys_dInsert;
			}
			set
			{
				// DateTime != compares ticks only. A value with the same tick count but a
				// different Kind is treated as equal and not written, so the stored Kind stays
				// unchanged.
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
		/// UniqueIdentifier maps to Guid. Making it nullable lets a NULL column arrive as null
		/// instead of a Guid value.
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
		
		/// <summary>
		/// Mapped the same way as SID, but independent of it: either can be null while the other is
		/// set.
		/// </summary>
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
		/// SQL Decimal(38,2) can exceed System.Decimal, which holds about 28 to 29 significant
		/// digits. Only values within roughly ±7.9e28 can be read into this property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_vProd", DbType="Decimal(38,2) NOT NULL")]
		public decimal ped_vProd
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
		/// Same Decimal(38,2) NOT NULL mapping and decimal range as ped_vProd.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_vPrePag", DbType="Decimal(38,2) NOT NULL")]
		public decimal ped_vPrePag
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
		
		/// <summary>
		/// Four decimal places, for example 2.5000. The setter treats 2.5 and 2.5000 as equal
		/// because decimal comparison ignores scale.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_qCom", DbType="Decimal(38,4) NOT NULL")]
		public decimal ped_qCom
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
		/// An int count, separate from the decimal ped_qCom. Nothing in this class ties the two
		/// values together.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_qtdItens", DbType="Int NOT NULL")]
		public int ped_qtdItens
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
		
		/// <summary>
		/// Nullable, unlike sys_dUpdate, so it is null whenever the view has no value for it.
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
		
		/// <summary>
		/// Nullable DateTime, so rows with a NULL column load as null rather than
		/// DateTime.MinValue.
		/// </summary>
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
		/// Up to 250 characters. Like the other string columns, the length is not checked on
		/// assignment.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_referencia", DbType="NVarChar(250)")]
		public string ped_referencia
		{
			get
			{
				return this._ped_referencia;
			}
			set
			{
				if ((this._ped_referencia != value))
				{
					this._ped_referencia = value;
				}
			}
		}
		
		/// <summary>
		/// The explicit Name equals the property name, so the mapping matches the default. Unlike
		/// the other properties, renaming this property would still read column ped_ie.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ped_ie", Storage="_ped_ie", DbType="NVarChar(15)")]
		public string ped_ie
		{
			get
			{
				return this._ped_ie;
			}
			set
			{
				if ((this._ped_ie != value))
				{
					this._ped_ie = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable int, so callers must treat a missing value separately from any number.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_indIEDest", DbType="Int")]
		public System.Nullable<int> ped_indIEDest
		{
			get
			{
				return this._ped_indIEDest;
			}
			set
			{
				if ((this._ped_indIEDest != value))
				{
					this._ped_indIEDest = value;
				}
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwPedidoEntregaDados")]
	public partial class vwPedidoEntregaDados
	{
		/// <summary>
		/// Backing fields for dbo.vwPedidoEntregaDados. Its ped_idPedido, like the one in
		/// vwPedidoDadosCompleto, is not a mapped key, so rows from the two views are not linked by
		/// LINQ to SQL itself.
		/// </summary>
		private int _ped_idPedido;
		
		private string _nome_cliente;
		
		private string _documento_cliente;
		
		/// <summary>
		/// Decimal(38,2) NOT NULL, so it is bound by the same System.Decimal range of about ±7.9e28
		/// as ped_vProd.
		/// </summary>
		private decimal _valor_pedido;
		
		private string _endereco;
		
		private int _ped_idEntrega;
		
		private string _ped_idReferencia;
		
		private int _ped_tpEntrega;
		
		private int _status_entrega;
		
		private System.DateTime _sys_dInsert;
		
		/// <summary>
		/// Required by LINQ to SQL to create each row before it fills the Storage fields.
		/// </summary>
		public vwPedidoEntregaDados()
		{
		}
		
		/// <summary>
		/// The column name comes from the property name, because no Name is given.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nome_cliente", DbType="NVarChar(60)")]
		public string nome_cliente
		{
			get
			{
				return this._nome_cliente;
			}
			set
			{
				if ((this._nome_cliente != value))
				{
					this._nome_cliente = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_documento_cliente", DbType="NVarChar(20)")]
		public string documento_cliente
		{
			get
			{
				return this._documento_cliente;
			}
			set
			{
				if ((this._documento_cliente != value))
				{
					this._documento_cliente = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_valor_pedido", DbType="Decimal(38,2) NOT NULL")]
		public decimal valor_pedido
		{
			get
			{
				return this._valor_pedido;
			}
			set
			{
				if ((this._valor_pedido != value))
				{
					this._valor_pedido = value;
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks this NVarChar(255) string as non-nullable. It is the only column
		/// in this view mapped that way.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_endereco", DbType="NVarChar(255) NOT NULL", CanBeNull=false)]
		public string endereco
		{
			get
			{
				return this._endereco;
			}
			set
			{
				if ((this._endereco != value))
				{
					this._endereco = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idEntrega", DbType="Int NOT NULL")]
		public int ped_idEntrega
		{
			get
			{
				return this._ped_idEntrega;
			}
			set
			{
				if ((this._ped_idEntrega != value))
				{
					this._ped_idEntrega = value;
				}
			}
		}
		
		/// <summary>
		/// A string of up to 200 characters, despite the id prefix. The setter compares contents,
		/// so "7" and "07" count as different values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idReferencia", DbType="NVarChar(200)")]
		public string ped_idReferencia
		{
			get
			{
				return this._ped_idReferencia;
			}
			set
			{
				if ((this._ped_idReferencia != value))
				{
					this._ped_idReferencia = value;
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL, so a NULL from the view would make materialization throw.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_tpEntrega", DbType="Int NOT NULL")]
		public int ped_tpEntrega
		{
			get
			{
				return this._ped_tpEntrega;
			}
			set
			{
				if ((this._ped_tpEntrega != value))
				{
					this._ped_tpEntrega = value;
				}
			}
		}
		
		/// <summary>
		/// Same non-nullable int mapping as ped_tpEntrega. Before loading it reads 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_status_entrega", DbType="Int NOT NULL")]
		public int status_entrega
		{
			get
			{
				return this._status_entrega;
			}
			set
			{
				if ((this._status_entrega != value))
				{
					this._status_entrega = value;
				}
			}
		}
		
		/// <summary>
		/// Non-nullable here, while the same-named column in vwPedidoItens is nullable.
		/// </summary>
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwPedidoItens")]
	public partial class vwPedidoItens
	{
		/// <summary>
		/// Nullable item id, so rows without an item still load. ped_idPedido is the only
		/// non-nullable id in this view.
		/// </summary>
		private System.Nullable<int> _ped_idItem;
		
		/// <summary>
		/// NVarChar(MAX) text, with no length limit implied by the mapping.
		/// </summary>
		private string _ped_idItensGrupo;
		
		private System.Nullable<int> _ped_idProduto;
		
		private int _ped_idPedido;
		
		/// <summary>
		/// Nullable int, with a separate string column ped_pedidoAnterior beside it. The class does
		/// not keep the two in step.
		/// </summary>
		private System.Nullable<int> _ped_idPedidoAnterior;
		
		private string _ped_pedidoAnterior;
		
		private System.Nullable<int> _ped_indGrupo;
		
		private string _ped_codProduto;
		
		private string _ped_codVendedor;
		
		private string _ped_uCom;
		
		/// <summary>
		/// Decimal(38,6) keeps six decimals, for example 12.345678, and is bound by
		/// System.Decimal's range of about ±7.9e28.
		/// </summary>
		private System.Nullable<decimal> _ped_vOrig;
		
		private System.Nullable<decimal> _ped_vUnCom;
		
		/// <summary>
		/// Nullable here, unlike the non-nullable ped_qCom in vwPedidoDadosCompleto.
		/// </summary>
		private System.Nullable<decimal> _ped_qCom;
		
		private System.Nullable<decimal> _ped_vProd;
		
		private string _ped_descProduto;
		
		private string _ped_descSetor;
		
		/// <summary>
		/// The three ind columns that follow are Int NOT NULL, so each row must supply them or
		/// materialization throws.
		/// </summary>
		private int _ped_indProc;
		
		private int _ped_indEnvio;
		
		private int _ped_indStatus;
		
		private string _ped_infAdic;

		private string _ped_localizacao;

		/// <summary>
		/// Both system dates are nullable in this view, unlike in the other two classes.
		/// </summary>
		private System.Nullable<System.DateTime> _sys_dInsert;
		
		private System.Nullable<System.DateTime> _sys_dUpdate;
		
		private string _ped_descOpcoes;
		
		/// <summary>
		/// Parameterless constructor that LINQ to SQL uses to build each item row before filling
		/// the fields.
		/// </summary>
		public vwPedidoItens()
		{
		}
		
		/// <summary>
		/// Int without NOT NULL, hence the int? property type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idItem", DbType="Int")]
		public System.Nullable<int> ped_idItem
		{
			get
			{
				return this._ped_idItem;
			}
			set
			{
				if ((this._ped_idItem != value))
				{
					this._ped_idItem = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idItensGrupo", DbType="NVarChar(MAX)")]
		public string ped_idItensGrupo
		{
			get
			{
				return this._ped_idItensGrupo;
			}
			set
			{
				if ((this._ped_idItensGrupo != value))
				{
					this._ped_idItensGrupo = value;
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
		
		/// <summary>
		/// Nullable, so an item with no value here loads with null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idPedidoAnterior", DbType="Int")]
		public System.Nullable<int> ped_idPedidoAnterior
		{
			get
			{
				return this._ped_idPedidoAnterior;
			}
			set
			{
				if ((this._ped_idPedidoAnterior != value))
				{
					this._ped_idPedidoAnterior = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(318) sets the column's maximum length. The setter does not enforce it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_pedidoAnterior", DbType="NVarChar(318)")]
		public string ped_pedidoAnterior
		{
			get
			{
				return this._ped_pedidoAnterior;
			}
			set
			{
				if ((this._ped_pedidoAnterior != value))
				{
					this._ped_pedidoAnterior = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_indGrupo", DbType="Int")]
		public System.Nullable<int> ped_indGrupo
		{
			get
			{
				return this._ped_indGrupo;
			}
			set
			{
				if ((this._ped_indGrupo != value))
				{
					this._ped_indGrupo = value;
				}
			}
		}
		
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
		
		/// <summary>
		/// Six-decimal precision. The setter treats 4.5 and 4.500000 as the same value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_vOrig", DbType="Decimal(38,6)")]
		public System.Nullable<decimal> ped_vOrig
		{
			get
			{
				return this._ped_vOrig;
			}
			set
			{
				if ((this._ped_vOrig != value))
				{
					this._ped_vOrig = value;
				}
			}
		}
		
		/// <summary>
		/// Same Decimal(38,6) mapping as ped_vOrig. The two are independent fields.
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
		
		/// <summary>
		/// Nullable quantity with four decimals, for example 1.2500.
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
				// For decimal?, null and 0m are unequal, so assigning 0m over null writes.
				// Assigning 1.50m over 1.5m does not, since scale is ignored.
				if ((this._ped_qCom != value))
				{
					this._ped_qCom = value;
				}
			}
		}
		
		/// <summary>
		/// Two-decimal nullable value, bound by the same System.Decimal range as the other
		/// Decimal(38,x) columns.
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
		/// NVarChar(MAX), so the mapping sets no length bound.
		/// </summary>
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
		/// Up to 2000 characters in the view.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_descSetor", DbType="NVarChar(2000)")]
		public string ped_descSetor
		{
			get
			{
				return this._ped_descSetor;
			}
			set
			{
				if ((this._ped_descSetor != value))
				{
					this._ped_descSetor = value;
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL, mapped to a non-nullable int that reads 0 before loading.
		/// </summary>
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
		/// Same non-nullable mapping as ped_indProc.
		/// </summary>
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
		
		/// <summary>
		/// Limited to 250 characters here, against 4000 for the same-named column in
		/// vwPedidoDadosCompleto.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_infAdic", DbType="NVarChar(250)")]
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

		/// <summary>
		/// Up to 1000 characters. Nothing in this class parses or checks the text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_localizacao", DbType="NVarChar(1000)")]
		public string ped_localizacao
		{
			get
			{
				return this._ped_localizacao;
			}
			set
			{
				if ((this._ped_localizacao != value))
				{
					this._ped_localizacao = value;
				}
			}
		}

		/// <summary>
		/// Nullable DateTime in this view, so a row may load with no insert time.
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
		
		/// <summary>
		/// Nullable like sys_dInsert. The setter compares ticks only, so only a tick change or a
		/// null change writes.
		/// </summary>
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
		
		/// <summary>
		/// The only CanBeNull=false column in this view. It marks the NVarChar(MAX) string as
		/// non-nullable even though the CLR type allows null.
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
				// As in every property here, the store is skipped when the contents already match.
				if ((this._ped_descOpcoes != value))
				{
					this._ped_descOpcoes = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
