/*
 * Maps the local order database for LINQ to SQL: eight table and view properties for queries and
 * inserts, wrapper methods for the stored procedures, and the tbPedidoPagamentos entity with its
 * link to tbPedidoDados. Each wrapper passes its arguments, in declaration order, to
 * ExecuteMethodCall, which reads the procedure name and parameter types from the attributes on the
 * method it is given. After the call, the wrapper copies the two output parameters back into its
 * ref arguments by their zero-based position and returns the procedure's return value. A context
 * tracks the entities it loads, so changes to them are written by SubmitChanges on that same
 * context.
 */
#pragma warning disable 1591

namespace TelriZo.TerminalServer.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Reflection;

	/// <summary>
	/// LINQ to SQL context of the terminal server's local database (dbsaurus_sync): the order tables and
	/// views and the stored procedures that the order classes call. Procedures report through their two
	/// last output parameters (message, number).
	/// </summary>
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="dbsaurus_sync")]
	public partial class dbsaurusDataContext : System.Data.Linq.DataContext
	{
		/// <summary>
		/// Shared by every instance, so the attribute mapping is built once rather than once per
		/// context; both constructors hand it to DataContext.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

		/// <summary>
		/// Builds the context from a connection string, as PedidoItensOpcoes does with
		/// StringConexao.
		/// </summary>
		public dbsaurusDataContext(string connection) :
				base(connection, mappingSource)
		{
		}

		/// <summary>
		/// Uses a connection object that the caller creates and supplies, instead of a connection
		/// string.
		/// </summary>
		public dbsaurusDataContext(System.Data.IDbConnection connection) :
				base(connection, mappingSource)
		{
		}

		/// <summary>
		/// Each access calls GetTable, which returns the context's table object for the entity
		/// type; queries built on it run only when they are enumerated.
		/// </summary>
		public System.Data.Linq.Table<tbPedidoDados> tbPedidoDados => this.GetTable<tbPedidoDados>();

		public System.Data.Linq.Table<tbPedidoItens> tbPedidoItens => this.GetTable<tbPedidoItens>();

		public System.Data.Linq.Table<tbPedidoItensOpcoes> tbPedidoItensOpcoes => this.GetTable<tbPedidoItensOpcoes>();

		public System.Data.Linq.Table<tbPedidoPagamentos> tbPedidoPagamentos => this.GetTable<tbPedidoPagamentos>();

		public System.Data.Linq.Table<tbPedidoLog> tbPedidoLog => this.GetTable<tbPedidoLog>();

		public System.Data.Linq.Table<vwPedidoItens> vwPedidoItens => this.GetTable<vwPedidoItens>();

		public System.Data.Linq.Table<vwPedidoItensPendentesSetor> vwPedidoItensPendentesSetor => this.GetTable<vwPedidoItensPendentesSetor>();

		public System.Data.Linq.Table<vwPedidoEntregaDados> vwPedidoEntregaDados => this.GetTable<vwPedidoEntregaDados>();

		/// <summary>
		/// sp_tbPedidoItens takes 25 parameters, so its outputs xRetTexto and xRetNumero sit at
		/// positions 23 and 24. xTipo is a single character passed as Char(1), and its meaning is
		/// decided inside the procedure.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbPedidoItens")]
		public int sp_tbPedidoItens([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> xTipo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> ped_idItem, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> ped_idProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> ped_idPedido, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string ped_codVendedor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string ped_codProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string ped_uCom, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,4)")] System.Nullable<decimal> ped_vUnCom, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,4)")] System.Nullable<decimal> ped_qCom, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,4)")] System.Nullable<decimal> ped_vOrig, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> ped_vProd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string ped_infAdic, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(120)")] string ped_descProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string ped_descCategoria, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string ped_descSubCategoria, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(2000)")] string ped_descsetor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> ped_indProc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> ped_indStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string ped_localizacao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(20)")] string ped_marketCNPJ, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> ped_marketTp, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(120)")] string ped_marketLoja, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string ped_marketReferenciaId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string xRetTexto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> xRetNumero)
		{
			// ExecuteMethodCall gets this method's attributes through GetCurrentMethod, so the
			// argument list must match the parameter list in number and order; an argument out of
			// place would be sent as the wrong SQL parameter.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), xTipo, ped_idItem, ped_idProduto, ped_idPedido, ped_codVendedor, ped_codProduto, ped_uCom, ped_vUnCom, ped_qCom, ped_vOrig, ped_vProd, ped_infAdic, ped_descProduto, ped_descCategoria, ped_descSubCategoria, ped_descsetor, ped_indProc, ped_indStatus, ped_localizacao, ped_marketCNPJ, ped_marketTp, ped_marketLoja, ped_marketReferenciaId, xRetTexto, xRetNumero);
			// Reads the output values back after execution; without these two lines, the caller's
			// ref variables would still hold what it passed in.
			xRetTexto = ((string)(result.GetParameterValue(23)));
			xRetNumero = ((System.Nullable<int>)(result.GetParameterValue(24)));
			// ReturnValue is the integer from the procedure's RETURN, which is separate from the
			// xRetNumero output.
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Moves a quantity of an item to the order of another tab (created when it has none); the
		/// number returned is the destination order.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbPedidoItensDesvincular")]
		public int sp_tbPedidoItensDesvincular([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(100)")] string ped_nroComandaDestino, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> ped_idPedidoDestino, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> ped_idItem, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,4)")] System.Nullable<decimal> ped_qCom, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string xRetTexto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> xRetNumero)
		{
			// Six parameters put the outputs at positions 4 and 5; ped_qCom is Decimal(16,4), so a
			// fractional quantity can be moved.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), ped_nroComandaDestino, ped_idPedidoDestino, ped_idItem, ped_qCom, xRetTexto, xRetNumero);
			xRetTexto = ((string)(result.GetParameterValue(4)));
			xRetNumero = ((System.Nullable<int>)(result.GetParameterValue(5)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Five parameters put the outputs at positions 3 and 4. ped_idPedidoDestino comes first
		/// and ped_idPedidoOrigem second; swapping them would still compile, because both are int?.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbPedidoItensDuplicar")]
		public int sp_tbPedidoItensDuplicar([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> ped_idPedidoDestino, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> ped_idPedidoOrigem, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string ped_codVendedor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string xRetTexto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> xRetNumero)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), ped_idPedidoDestino, ped_idPedidoOrigem, ped_codVendedor, xRetTexto, xRetNumero);
			xRetTexto = ((string)(result.GetParameterValue(3)));
			xRetNumero = ((System.Nullable<int>)(result.GetParameterValue(4)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Eight parameters put the outputs at positions 6 and 7. ped_idItem, ped_indStatus,
		/// ped_indProc, ped_idPedido and usu_permCancelamentoItem are all int?, so the compiler
		/// cannot catch them given in the wrong order.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evPedidoItensStatus")]
		public int sp_evPedidoItensStatus([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> ped_idItem, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> ped_indStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> ped_indProc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> ped_idPedido, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> usu_permCancelamentoItem, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,4)")] System.Nullable<decimal> ped_qCom, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string xRetTexto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> xRetNumero)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), ped_idItem, ped_indStatus, ped_indProc, ped_idPedido, usu_permCancelamentoItem, ped_qCom, xRetTexto, xRetNumero);
			xRetTexto = ((string)(result.GetParameterValue(6)));
			xRetNumero = ((System.Nullable<int>)(result.GetParameterValue(7)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Four parameters put the outputs at positions 2 and 3. No item or order id is passed, so
		/// which rows change is decided entirely inside the procedure from xMinutos and
		/// xAguardarPedido.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evPedidoItensStatusAutomatico")]
		public int sp_evPedidoItensStatusAutomatico([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> xMinutos, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> xAguardarPedido, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string xRetTexto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> xRetNumero)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), xMinutos, xAguardarPedido, xRetTexto, xRetNumero);
			xRetTexto = ((string)(result.GetParameterValue(2)));
			xRetNumero = ((System.Nullable<int>)(result.GetParameterValue(3)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Ten parameters put the outputs at positions 8 and 9. ped_vPag is Decimal(15,2), like the
		/// ped_vPag column of tbPedidoPagamentos, and sys_uUpdate has the same NVarChar(120) width
		/// as the column of that name.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbPedidoPagamentos")]
		public int sp_tbPedidoPagamentos([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> xTipo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> ped_idPagamento, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> ped_idPedido, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> ped_idPag, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string ped_descPag, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string ped_xNome, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> ped_vPag, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(120)")] string sys_uUpdate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string xRetTexto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> xRetNumero)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), xTipo, ped_idPagamento, ped_idPedido, ped_idPag, ped_descPag, ped_xNome, ped_vPag, sys_uUpdate, xRetTexto, xRetNumero);
			xRetTexto = ((string)(result.GetParameterValue(8)));
			xRetNumero = ((System.Nullable<int>)(result.GetParameterValue(9)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Six parameters put the outputs at positions 4 and 5; ped_idReferencia is text of up to
		/// 200 characters, not an int id.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_insertTbPedidoEntregas")]
		public int sp_insertTbPedidoEntregas([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> ped_idPedido, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(200)")] string ped_idReferencia, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> ped_indStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> ped_tpEntrega, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string xRetTexto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> xRetNumero)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), ped_idPedido, ped_idReferencia, ped_indStatus, ped_tpEntrega, xRetTexto, xRetNumero);
			xRetTexto = ((string)(result.GetParameterValue(4)));
			xRetNumero = ((System.Nullable<int>)(result.GetParameterValue(5)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>
		/// Takes no inputs, so the outputs are parameters 0 and 1, and the whole effect is defined
		/// by the procedure.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_limparDados")]
		public int config_limparDados([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string xRetTexto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> xRetNumero)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), xRetTexto, xRetNumero);
			xRetTexto = ((string)(result.GetParameterValue(0)));
			xRetNumero = ((System.Nullable<int>)(result.GetParameterValue(1)));
			return ((int)(result.ReturnValue));
		}
	}

	/// <summary>
	/// Advance payments of an order (dbo.tbPedidoPagamentos); ped_indStatus 0 is an active payment.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbPedidoPagamentos")]
	public class tbPedidoPagamentos
	{
		/// <summary>
		/// Backing field named in the Storage of ped_idPedido, so LINQ to SQL and the association
		/// setter write the key here directly rather than through the property.
		/// </summary>
		private int _ped_idPedido;

		/// <summary>
		/// Holds the parent order once it is loaded or assigned; its HasLoadedOrAssignedValue tells
		/// the setter below whether either has happened.
		/// </summary>
		private EntityRef<tbPedidoDados> _tbPedidoDados;

		public tbPedidoPagamentos()
		{
			// EntityRef is a struct, so this only puts it in its empty, unassigned state.
			this._tbPedidoDados = default(EntityRef<tbPedidoDados>);
		}

		/// <summary>
		/// IDENTITY column: IsDbGenerated keeps it out of the INSERT, and AutoSync.OnInsert copies
		/// the new value into this property during SubmitChanges, so a new payment reads 0 until
		/// then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ped_idPagamento { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ped_idPedido", DbType="Int NOT NULL")]
		public int ped_idPedido
		{
			get { return this._ped_idPedido; }
			set { this._ped_idPedido = value; }
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int ped_idPag { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(60)")]
		public string ped_descPag { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(60)")]
		public string ped_xNome { get; set; }

		/// <summary>
		/// NOT NULL columns map to non-nullable CLR types, so a new row inserts the type's default,
		/// such as 0, for any of them left unset.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(15,2) NOT NULL")]
		public decimal ped_vPag { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int ped_indStatus { get; set; }

		/// <summary>
		/// Must be set before inserting, because the unset default DateTime.MinValue is outside the
		/// range of SQL Server's DateTime type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="DateTime NOT NULL")]
		public System.DateTime sys_dInsert { get; set; }

		/// <summary>
		/// Nullable, unlike sys_dInsert, so a row can be stored with no update date.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="DateTime")]
		public System.Nullable<System.DateTime> sys_dUpdate { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(120)")]
		public string sys_uInsert { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(120)")]
		public string sys_uUpdate { get; set; }

		/// <summary>
		/// Links ped_idPedido to tbPedidoDados.ped_idPedido; IsForeignKey marks this side as the
		/// one holding the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tbPedidoDados_tbPedidoPagamentos", Storage="_tbPedidoDados", ThisKey="ped_idPedido", OtherKey="ped_idPedido", IsForeignKey=true)]
		public tbPedidoDados tbPedidoDados
		{
			get
			{
				return this._tbPedidoDados.Entity;
			}
			set
			{
				tbPedidoDados previousValue = this._tbPedidoDados.Entity;
				// Skips the work when the same parent is assigned again, unless nothing has been
				// loaded or assigned yet. For example, assigning null to a new payment still
				// records the null and zeroes the key.
				if (((previousValue != value)
							|| (this._tbPedidoDados.HasLoadedOrAssignedValue == false)))
				{
					if ((previousValue != null))
					{
						// The reference is cleared before the removal, so if removing from the old
						// parent's collection sets this property to null again, the check above
						// finds nothing left to change.
						this._tbPedidoDados.Entity = null;
						previousValue.tbPedidoPagamentos.Remove(this);
					}
					this._tbPedidoDados.Entity = value;
					if ((value != null))
					{
						// Adding to the new parent's collection and copying its ped_idPedido keep
						// both sides and the foreign key in agreement as of this assignment.
						value.tbPedidoPagamentos.Add(this);
						this._ped_idPedido = value.ped_idPedido;
					}
					else
					{
						// Detaching the parent resets the key to 0, and the NOT NULL column then
						// receives 0 unless a parent or key is set again before submitting.
						this._ped_idPedido = default(int);
					}
				}
			}
		}
	}
}
#pragma warning restore 1591
