/*
 * Exposes dbo user-defined functions of a SQL Server database as methods on the LINQ to SQL data
 * context, so callers reach them through the context's own connection. Each method is a thin
 * wrapper. Its FunctionAttribute and ParameterAttribute metadata tell LINQ to SQL which function
 * to call and how to type each argument, and its body passes its own MethodInfo and the arguments
 * to the DataContext. Table-valued functions come back as deferred IQueryable sources that run
 * only when enumerated. Scalar functions run at once and return their unboxed ReturnValue. No
 * state is kept apart from the context itself.
 */
namespace JalviVan.Fit.Classe.linq
{
	using global::System.Data.Linq;
	using global::System.Data.Linq.Mapping;
	using global::System.Data;
	using global::System.Collections.Generic;
	using global::System.Reflection;
	using global::System.Linq;
	using global::System.Linq.Expressions;
	using global::System.ComponentModel;
	using global::System;

	public partial class dbPDVDataContext : global::System.Data.Linq.DataContext
	{
		/// <summary>
		/// Maps a table-valued function. IsComposable=true lets LINQ to SQL treat the result as a
		/// query source that can be filtered or joined inside a larger LINQ expression. Unlike the
		/// two sibling history functions below, dInicial and dFinal are typed DateTime here, so the
		/// time of day reaches the database instead of only the date.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retHistoricoItens", IsComposable=true)]
		public global::System.Linq.IQueryable<fn_retHistoricoItensResult> fn_retHistoricoItens([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nNf, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> numCaixa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string destDoc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(120)")] string destNome, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> indDoc, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Prod", DbType="NVarChar(120)")] string prod, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Vendedor", DbType="NVarChar(120)")] string vendedor, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Categoria", DbType="NVarChar(120)")] string categoria, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SubCategoria", DbType="NVarChar(120)")] string subCategoria, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Marca", DbType="NVarChar(120)")] string marca, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] global::System.Xml.Linq.XElement tpMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] global::System.Xml.Linq.XElement tpStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FormaPag", DbType="Xml")] global::System.Xml.Linq.XElement formaPag, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ValorInicial", DbType="Decimal(15,2)")] System.Nullable<decimal> valorInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ValorFinal", DbType="Decimal(15,2)")] System.Nullable<decimal> valorFinal)
		{
			// CreateMethodCallQuery records this call and its seventeen arguments in an expression
			// tree. No SQL is sent until the IQueryable is enumerated, and each enumeration sends
			// it again. MethodInfo.GetCurrentMethod() is how the framework finds the attributes
			// above. The argument list must therefore follow the declared parameter order:
			// swapping prod and vendedor still compiles, because the arguments go in as objects,
			// but it binds each value to the other SQL parameter. A null argument goes to the
			// database as SQL NULL.
			return this.CreateMethodCallQuery<fn_retHistoricoItensResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), dInicial, dFinal, nNf, numCaixa, destDoc, destNome, indDoc, prod, vendedor, categoria, subCategoria, marca, tpMov, tpStatus, formaPag, valorInicial, valorFinal);
		}
		
		/// <summary>
		/// Takes the same filters as fn_retHistoricoItens with two differences. dInicial and dFinal
		/// are declared as Date, so a value carrying a time of day reaches the function as its date
		/// alone. A single Valor parameter replaces the ValorInicial and ValorFinal pair.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retHistoricoItensAgrupado", IsComposable=true)]
		public global::System.Linq.IQueryable<fn_retHistoricoItensAgrupadoResult> fn_retHistoricoItensAgrupado([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> dInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> dFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nNf, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> numCaixa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string destDoc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(120)")] string destNome, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> indDoc, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Prod", DbType="NVarChar(120)")] string prod, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Vendedor", DbType="NVarChar(120)")] string vendedor, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Categoria", DbType="NVarChar(120)")] string categoria, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SubCategoria", DbType="NVarChar(120)")] string subCategoria, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Marca", DbType="NVarChar(120)")] string marca, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] global::System.Xml.Linq.XElement tpMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] global::System.Xml.Linq.XElement tpStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FormaPag", DbType="Xml")] global::System.Xml.Linq.XElement formaPag, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Valor", DbType="Decimal(15,2)")] System.Nullable<decimal> valor)
		{
			// Sixteen arguments are forwarded here. Adding or removing a parameter means changing
			// both the signature and this list in matching positions, otherwise the values no
			// longer line up with the mapped SQL parameters.
			return this.CreateMethodCallQuery<fn_retHistoricoItensAgrupadoResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), dInicial, dFinal, nNf, numCaixa, destDoc, destNome, indDoc, prod, vendedor, categoria, subCategoria, marca, tpMov, tpStatus, formaPag, valor);
		}
		
		/// <summary>
		/// Its parameter list matches fn_retHistoricoItensAgrupado name for name and type for type,
		/// so the same filter values can be passed to both. Only the result row type,
		/// fn_retHistoricoMovsResult, differs.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retHistoricoMovs", IsComposable=true)]
		public global::System.Linq.IQueryable<fn_retHistoricoMovsResult> fn_retHistoricoMovs([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> dInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> dFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nNf, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> numCaixa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string destDoc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(120)")] string destNome, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> indDoc, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Prod", DbType="NVarChar(120)")] string prod, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Vendedor", DbType="NVarChar(120)")] string vendedor, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Categoria", DbType="NVarChar(120)")] string categoria, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SubCategoria", DbType="NVarChar(120)")] string subCategoria, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Marca", DbType="NVarChar(120)")] string marca, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] global::System.Xml.Linq.XElement tpMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] global::System.Xml.Linq.XElement tpStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FormaPag", DbType="Xml")] global::System.Xml.Linq.XElement formaPag, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Valor", DbType="Decimal(15,2)")] System.Nullable<decimal> valor)
		{
			// As with the other table-valued wrappers, callers can narrow the returned query with
			// Where or shape it with Select before enumerating it. LINQ to SQL folds those
			// operators into the same SQL statement that selects from the function.
			return this.CreateMethodCallQuery<fn_retHistoricoMovsResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), dInicial, dFinal, nNf, numCaixa, destDoc, destNome, indDoc, prod, vendedor, categoria, subCategoria, marca, tpMov, tpStatus, formaPag, valor);
		}
		
		/// <summary>
		/// Declaring cProd as NVarChar(60) fixes the SQL type and size of that parameter in the
		/// generated command, instead of leaving them to be inferred from the .NET string.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retIdProdutos", IsComposable=true)]
		public global::System.Linq.IQueryable<fn_retIdProdutosResult> fn_retIdProdutos([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idTabPreco, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string cProd)
		{
			// Calling this method alone touches no database. The values of idTabPreco and cProd
			// are captured now and sent only when the result is enumerated.
			return this.CreateMethodCallQuery<fn_retIdProdutosResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idTabPreco, cProd);
		}
		
		/// <summary>
		/// Takes a single UniqueIdentifier. A Guid? with no value is sent as NULL, and the function
		/// in the database decides which rows that yields.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retImpressaoSetor", IsComposable=true)]
		public global::System.Linq.IQueryable<fn_retImpressaoSetorResult> fn_retImpressaoSetor([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idSessao)
		{
			// The IQueryable stays bound to this context, so enumerating it after the context has
			// been disposed throws instead of returning rows.
			return this.CreateMethodCallQuery<fn_retImpressaoSetorResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idSessao);
		}
		
		/// <summary>
		/// A scalar function also mapped with IsComposable=true. It can appear inside a LINQ query
		/// and be translated into the SQL there, or be called directly as in this body.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retImpressaoSetorOpcoesProd", IsComposable=true)]
		public string fn_retImpressaoSetorOpcoesProd([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idProd)
		{
			// ExecuteMethodCall sends a SELECT of the function at once, unlike the deferred
			// table-valued wrappers, and ReturnValue holds the single scalar. A NULL result comes
			// back as a null reference, which the string cast passes through unchanged.
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idProd).ReturnValue));
		}
		
		/// <summary>
		/// The function's xml result is materialized as an XElement.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retImpTicketConsumacao", IsComposable=true)]
		public global::System.Xml.Linq.XElement fn_retImpTicketConsumacao([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov)
		{
			// When the function returns NULL, ReturnValue is null and the cast yields a null
			// XElement without throwing, so callers receive null rather than an empty element.
			return ((global::System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov).ReturnValue));
		}
		
		/// <summary>
		/// Both decimal inputs are typed Decimal(18,4), which carries four decimal places, wider
		/// than the Decimal(15,2) values used by the history functions above.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retJuros", IsComposable=true)]
		public System.Nullable<decimal> fn_retJuros([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,4)")] System.Nullable<decimal> valor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> vezes, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,4)")] System.Nullable<decimal> txJuros, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpJuros)
		{
			// The arguments travel in signature order: valor, vezes, txJuros, tpJuros. ReturnValue
			// is unboxed to decimal?. A SQL NULL becomes an empty decimal? rather than an
			// exception, because unboxing a null reference to a Nullable type yields no value.
			return ((System.Nullable<decimal>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), valor, vezes, txJuros, tpJuros).ReturnValue));
		}
		
		/// <summary>
		/// Takes a session Guid and an Int, and returns a single nullable decimal.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retMovSessaoValorGaveta", IsComposable=true)]
		public System.Nullable<decimal> fn_retMovSessaoValorGaveta([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idSessao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idPag)
		{
			// Each direct call is one database round trip, so calling it for n sessions in a loop
			// sends n separate SELECT statements. Used inside a LINQ query, it is instead
			// translated into that query's single statement.
			return ((System.Nullable<decimal>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idSessao, idPag).ReturnValue));
		}
		
		/// <summary>
		/// Like fn_retImpressaoSetor, it is keyed by one UniqueIdentifier, here idMov, and returns
		/// rows of its own result type.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retMovStatusTable", IsComposable=true)]
		public global::System.Linq.IQueryable<fn_retMovStatusTableResult> fn_retMovStatusTable([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov)
		{
			return this.CreateMethodCallQuery<fn_retMovStatusTableResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov);
		}
		
		/// <summary>
		/// Name="NroCaixa" makes the SQL parameter name differ from the C# name nroCaixa. Where no
		/// Name is given, LINQ to SQL takes the parameter name from the C# identifier.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retNumNota", IsComposable=true)]
		public System.Nullable<int> fn_retNumNota([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpMov, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NroCaixa", DbType="Int")] System.Nullable<int> nroCaixa)
		{
			// The Int result is unboxed to int?. A NULL from the function gives an int? without a
			// value, not zero.
			return ((System.Nullable<int>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tpMov, nroCaixa).ReturnValue));
		}
		
		/// <summary>
		/// Another single-Guid table-valued wrapper, so its result can be joined in LINQ with other
		/// queries from the same context.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retProdPromocoes", IsComposable=true)]
		public global::System.Linq.IQueryable<fn_retProdPromocoesResult> fn_retProdPromocoes([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov)
		{
			return this.CreateMethodCallQuery<fn_retProdPromocoesResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov);
		}
		
		/// <summary>
		/// indFavorito is a Bit parameter: true and false are sent as 1 and 0, and a null bool? is
		/// sent as NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retProdutoGrade", IsComposable=true)]
		public global::System.Linq.IQueryable<fn_retProdutoGradeResult> fn_retProdutoGrade([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idTabelaPreco, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(120)")] string descCategoria, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(120)")] string descSubCategoria, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> indFavorito)
		{
			// Four arguments, passed in declared order: idTabelaPreco, descCategoria,
			// descSubCategoria, indFavorito.
			return this.CreateMethodCallQuery<fn_retProdutoGradeResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idTabelaPreco, descCategoria, descSubCategoria, indFavorito);
		}
		
		/// <summary>
		/// The function takes no parameters.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retProdutosCodigoLetra", IsComposable=true)]
		public System.Nullable<int> fn_retProdutosCodigoLetra()
		{
			// ExecuteMethodCall receives only the context and the MethodInfo, so the generated SQL
			// calls the function with an empty argument list.
			return ((System.Nullable<int>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod()))).ReturnValue));
		}
		
		/// <summary>
		/// Both inputs are Int and nullable, and each is sent as NULL when it has no value.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retProdutoSubItensXml", IsComposable=true)]
		public global::System.Linq.IQueryable<fn_retProdutoSubItensXmlResult> fn_retProdutoSubItensXml([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idCadastro)
		{
			return this.CreateMethodCallQuery<fn_retProdutoSubItensXmlResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idProduto, idCadastro);
		}
		
		/// <summary>
		/// Eight parameters whose declared string sizes differ from one argument to the next, from
		/// NVarChar(30) for codProduto to NVarChar(250) for descLocal and marca.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retPromocoesVigentes", IsComposable=true)]
		public global::System.Linq.IQueryable<fn_retPromocoesVigentesResult> fn_retPromocoesVigentes([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string codProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(120)")] string descProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string descCategoria, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string descSubCategoria, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string descLocal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idTabPreco, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string marca)
		{
			// The eight values are forwarded in the same order as the signature. idTabPreco sits
			// seventh here, not first as in fn_retIdProdutos.
			return this.CreateMethodCallQuery<fn_retPromocoesVigentesResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idProduto, codProduto, descProduto, descCategoria, descSubCategoria, descLocal, idTabPreco, marca);
		}
		
		/// <summary>
		/// Mixes an Int product id with a UniqueIdentifier session id and returns a nullable
		/// decimal.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retQComSessao", IsComposable=true)]
		public System.Nullable<decimal> fn_retQComSessao([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idSessao)
		{
			return ((System.Nullable<decimal>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idProduto, idSessao).ReturnValue));
		}
		
		/// <summary>
		/// A parameterless table-valued function. The returned query can still be filtered further
		/// before it runs.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retRejeicoesContigenciaNFCe", IsComposable=true)]
		public global::System.Linq.IQueryable<fn_retRejeicoesContigenciaNFCeResult> fn_retRejeicoesContigenciaNFCe()
		{
			// With no arguments, only the context and the MethodInfo are passed, yet the result is
			// still deferred until enumeration.
			return this.CreateMethodCallQuery<fn_retRejeicoesContigenciaNFCeResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retSplitVarchar", IsComposable=true)]
		public string fn_retSplitVarchar([global::System.Data.Linq.Mapping.ParameterAttribute(Name="String", DbType="VarChar(8000)")] string @string, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Separador", DbType="VarChar(8000)")] string separador, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PosBusca", DbType="Int")] System.Nullable<int> posBusca)
		{
			// Three arguments in declared order. PosBusca is a nullable Int, so an empty value is
			// sent as NULL.
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), @string, separador, posBusca).ReturnValue));
		}
		
		/// <summary>
		/// Passes an XElement as an Xml parameter together with an NVarChar(100) name, and returns
		/// an XElement.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retTagXml", IsComposable=true)]
		public global::System.Xml.Linq.XElement fn_retTagXml([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] global::System.Xml.Linq.XElement xml, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(100)")] string tag)
		{
			// A NULL result gives a null XElement, by the same cast rule as
			// fn_retImpTicketConsumacao.
			return ((global::System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), xml, tag).ReturnValue));
		}
		
		/// <summary>
		/// NVarChar(MAX) puts no fixed length on inputString, unlike the sized string parameters
		/// elsewhere in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retTextoXML", IsComposable=true)]
		public string fn_retTextoXML([global::System.Data.Linq.Mapping.ParameterAttribute(Name="InputString", DbType="NVarChar(MAX)")] string inputString)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), inputString).ReturnValue));
		}
		
		/// <summary>
		/// The single string argument is declared NVarChar(4000), and the result is unboxed to
		/// int?.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retTpMovEquipamento", IsComposable=true)]
		public System.Nullable<int> fn_retTpMovEquipamento([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] string modVenda)
		{
			return ((System.Nullable<int>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), modVenda).ReturnValue));
		}
		
		/// <summary>
		/// Two Int inputs, tpStatus and cStat, combine into one nullable Int result.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retTpStatus", IsComposable=true)]
		public System.Nullable<int> fn_retTpStatus([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cStat)
		{
			return ((System.Nullable<int>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tpStatus, cStat).ReturnValue));
		}
		
		/// <summary>
		/// Parameterless scalar function whose string ReturnValue is null whenever the function
		/// returns NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retUltimoCodigoInterno", IsComposable=true)]
		public string fn_retUltimoCodigoInterno()
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod()))).ReturnValue));
		}
		
		/// <summary>
		/// UF and versao are declared as fixed-length Char(2) and Char(4). Name="UF" maps the C#
		/// identifier uF to the SQL parameter name.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retWsNFCe", IsComposable=true)]
		public global::System.Linq.IQueryable<fn_retWsNFCeResult> fn_retWsNFCe([global::System.Data.Linq.Mapping.ParameterAttribute(Name="UF", DbType="Char(2)")] string uF, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(4)")] string versao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpAmb)
		{
			return this.CreateMethodCallQuery<fn_retWsNFCeResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), uF, versao, tpAmb);
		}
		
		/// <summary>
		/// Takes an idMov and an Int tpStatus and returns a deferred query of fn_retWsSefazResult
		/// rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retWsSefaz", IsComposable=true)]
		public global::System.Linq.IQueryable<fn_retWsSefazResult> fn_retWsSefaz([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpStatus)
		{
			return this.CreateMethodCallQuery<fn_retWsSefazResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov, tpStatus);
		}
		
		/// <summary>
		/// Returns System.Data.Linq.Binary, the LINQ to SQL wrapper for varbinary values. Callers
		/// get the raw bytes through its ToArray method.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_stringHexadecimalParaVarbinary", IsComposable=true)]
		public global::System.Data.Linq.Binary fn_stringHexadecimalParaVarbinary([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(8000)")] string hexstr)
		{
			// A NULL from the function leaves ReturnValue null, so the cast yields a null Binary,
			// and calling ToArray on it would throw a NullReferenceException.
			return ((global::System.Data.Linq.Binary)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), hexstr).ReturnValue));
		}
		
		/// <summary>
		/// Six optional filters. doc is VarChar(20), a non-Unicode type, while the other strings
		/// are NVarChar.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_tbCadastroDados", IsComposable=true)]
		public global::System.Linq.IQueryable<fn_tbCadastroDadosResult> fn_tbCadastroDados([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idCadastro, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(20)")] string doc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string razaoSocial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string xLgr, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string tel, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(254)")] string email)
		{
			// The six arguments must stay in this order: idCadastro, doc, razaoSocial, xLgr, tel,
			// email.
			return this.CreateMethodCallQuery<fn_tbCadastroDadosResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idCadastro, doc, razaoSocial, xLgr, tel, email);
		}
		
		/// <summary>
		/// Two Int filters followed by two NVarChar(120) strings, all nullable.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_tbCadastroLogins", IsComposable=true)]
		public global::System.Linq.IQueryable<fn_tbCadastroLoginsResult> fn_tbCadastroLogins([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLogin, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpCadastro, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(120)")] string login, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(120)")] string descLogin)
		{
			return this.CreateMethodCallQuery<fn_tbCadastroLoginsResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idLogin, tpCadastro, login, descLogin);
		}
		
		/// <summary>
		/// id is VarChar(47) and nSerieSAT is VarChar(20), both non-Unicode, so characters outside
		/// the database code page do not survive the conversion.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_tbChavesSAT", IsComposable=true)]
		public global::System.Linq.IQueryable<fn_tbChavesSATResult> fn_tbChavesSAT([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(47)")] string id, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(20)")] string nSerieSAT)
		{
			return this.CreateMethodCallQuery<fn_tbChavesSATResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id, nSerieSAT);
		}
		
		/// <summary>
		/// Takes an Int cod and two Bit flags, each sent as NULL when it has no value.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_tbConfigs", IsComposable=true)]
		public global::System.Linq.IQueryable<fn_tbConfigsResult> fn_tbConfigs([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cod, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> lojaConfig, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> caixaConfig)
		{
			return this.CreateMethodCallQuery<fn_tbConfigsResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), cod, lojaConfig, caixaConfig);
		}
		
		/// <summary>
		/// dInicial and dFinal are DateTime here, as in fn_retHistoricoItens, so times of day are
		/// kept.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_tbEstornoTef", IsComposable=true)]
		public global::System.Linq.IQueryable<fn_tbEstornoTefResult> fn_tbEstornoTef([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dFinal)
		{
			return this.CreateMethodCallQuery<fn_tbEstornoTefResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov, dInicial, dFinal);
		}
		
		/// <summary>
		/// Takes a single UniqueIdentifier, idFaturaPag, and returns a deferred query of rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_tbModelZenlenexPag", IsComposable=true)]
		public global::System.Linq.IQueryable<fn_tbModelZenlenexPagResult> fn_tbModelZenlenexPag([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idFaturaPag)
		{
			return this.CreateMethodCallQuery<fn_tbModelZenlenexPagResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idFaturaPag);
		}
		
		/// <summary>
		/// Nine parameters combining two Guids, three Ints, a DateTime range and two strings.
		/// Nullable types let any of them be sent as NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_tbMovDados", IsComposable=true)]
		public global::System.Linq.IQueryable<fn_tbMovDadosResult> fn_tbMovDados([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idSessao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nNf, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> indStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dhIni, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dhFim, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(20)")] string destDoc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string destNome)
		{
			// The forwarded order must match the signature: idSessao, idMov, tpMov, nNf,
			// indStatus, dhIni, dhFim, destDoc, destNome.
			return this.CreateMethodCallQuery<fn_tbMovDadosResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idSessao, idMov, tpMov, nNf, indStatus, dhIni, dhFim, destDoc, destNome);
		}
		
		/// <summary>
		/// indDoc is an Int here, whereas the history functions declare it as a Bit. xmlIdPag is
		/// passed as an Xml parameter.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_tbMovDadosNFCeContingencia", IsComposable=true)]
		public global::System.Linq.IQueryable<fn_tbMovDadosNFCeContingenciaResult> fn_tbMovDadosNFCeContingencia([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> indStatusEmi, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nNf, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dhIni, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dhFim, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> indDoc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(20)")] string destDoc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string destNome, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] global::System.Xml.Linq.XElement xmlIdPag)
		{
			// Forwards the nine arguments in declared order, from idMov through xmlIdPag. The
			// query stays deferred until it is enumerated.
			return this.CreateMethodCallQuery<fn_tbMovDadosNFCeContingenciaResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov, indStatusEmi, nNf, dhIni, dhFim, indDoc, destDoc, destNome, xmlIdPag);
		}
	}
}
#pragma warning restore 1591
