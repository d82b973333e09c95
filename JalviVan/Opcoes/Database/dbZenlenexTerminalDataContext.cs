/*
 * Gives LINQ to SQL access to the dbsaurus_sync database through two table properties, for
 * querying tbOpcoes and tbPedidoItensOpcoes rows, and two wrappers that run stored procedures. The
 * wrappers copy each procedure's output parameters back into ref arguments. Every constructor
 * passes a connection and a mapping source to DataContext. Those without a mapping source use the
 * shared attribute-based one, which reads the Table, Column, Function and Parameter attributes on
 * these classes.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Reflection;
namespace JalviVan.Opcoes.Database
{
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="dbsaurus_sync")]
	public class dbZenlenexTerminalDataContext : System.Data.Linq.DataContext
	{
		/// <summary>
		/// It is static so that the attribute mappings are read once for all contexts that don't
		/// pass their own source.
		/// </summary>
		private static MappingSource mappingSource = new AttributeMappingSource();

		/// <summary>
		/// Takes its connection string from the Opcoes project settings rather than from the
		/// caller.
		/// </summary>
		public dbZenlenexTerminalDataContext() : 
				base(global::JalviVan.Opcoes.Properties.Settings.Default.dbsaurus_syncConnectionString, mappingSource)
		{
		}

		public dbZenlenexTerminalDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public dbZenlenexTerminalDataContext(IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		public dbZenlenexTerminalDataContext(string connection, MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}

		public dbZenlenexTerminalDataContext(IDbConnection connection, MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public System.Data.Linq.Table<tbOpcoes> tbOpcoes
		{
			get
			{
				return this.GetTable<tbOpcoes>();
			}
		}
		
		public System.Data.Linq.Table<tbPedidoItensOpcoes> tbPedidoItensOpcoes
		{
			get
			{
				return this.GetTable<tbPedidoItensOpcoes>();
			}
		}
		
		/// <summary>
		/// Arguments reach the procedure in declaration order, named and typed by their Parameter
		/// attributes. The values of ret and retId are passed in and then read back as output
		/// values. The int result is the procedure's return code.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_OpcoesItens")]
		public int sp_OpcoesItens([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idOpcao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string descCategoria, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string descOpcao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,4)")] System.Nullable<decimal> valorVenda, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idProdutoVenda, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idOpcao, idProduto, descCategoria, descOpcao, valorVenda, idProdutoVenda, idMaster, ret, retId);
			// Indexes 8 and 9 are the zero-based positions of ret and retId in this method's
			// parameter list, so reordering the parameters means changing these indexes.
			ret = ((string)(result.GetParameterValue(8)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(9)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.is_CargaOpcoes")]
		public int is_CargaOpcoes([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(100)")] ref string retTexto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retNumero)
		{
			// Follows the same pattern with only output parameters, which sit at positions 0 and
			// 1.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), retTexto, retNumero);
			retTexto = ((string)(result.GetParameterValue(0)));
			retNumero = ((System.Nullable<int>)(result.GetParameterValue(1)));
			return ((int)(result.ReturnValue));
		}
	}
}
