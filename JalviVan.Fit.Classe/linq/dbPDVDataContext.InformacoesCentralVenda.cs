/*
 * Exposes SQL Server user-defined functions as methods on the LINQ to SQL data context, so callers
 * can query them like tables or call them for a single value. Table-valued functions go through
 * CreateMethodCallQuery, which returns a deferred IQueryable. That query runs only when
 * enumerated, and any further Where, Select or Join on it is translated into the same SQL
 * statement. Scalar functions go through ExecuteMethodCall, which runs at once and hands back one
 * value through ReturnValue. In every method the mapping attributes, read by reflection from the
 * current method, supply the SQL function name and the SQL type of each argument.
 */
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Reflection;
	using System.Linq;
	using System.Linq.Expressions;
	using System;

	public partial class dbPDVDataContext : System.Data.Linq.DataContext {
		
		/// <summary>
		/// The eleven fn_informacoes methods from here through fn_informacoesTranspNFe share one
		/// shape. A single nullable int retXmlNFe is sent as an Int parameter, and the query yields
		/// rows of the matching Result type. Passing null sends SQL NULL, and which rows come back
		/// then is decided inside the SQL function.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_informacoesDetIS", IsComposable=true)]
		public IQueryable<fn_informacoesDetISResult> fn_informacoesDetIS([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> retXmlNFe)
		{
			// MethodInfo.GetCurrentMethod() hands LINQ to SQL this very method, from which it
			// reads the FunctionAttribute and ParameterAttribute. The values after it are matched
			// to the method's parameters by position. Nothing reaches the database on this line:
			// the query runs on enumeration, and this context must still be undisposed at that
			// point.
			return this.CreateMethodCallQuery<fn_informacoesDetISResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), retXmlNFe);
		}
		
		/// <summary>
		/// Because IsComposable is true, the returned query can be joined with other queries on
		/// this context, for example with fn_informacoesDetProd on the same retXmlNFe, and the
		/// database receives one combined statement.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_informacoesDetPIS", IsComposable=true)]
		public IQueryable<fn_informacoesDetPISResult> fn_informacoesDetPIS([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> retXmlNFe)
		{
			// The cast to MethodInfo is needed because GetCurrentMethod returns MethodBase while
			// CreateMethodCallQuery takes MethodInfo. It succeeds here because the current member
			// is an ordinary method, not a constructor.
			return this.CreateMethodCallQuery<fn_informacoesDetPISResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), retXmlNFe);
		}
		
		/// <summary>
		/// The Name in the attribute, not the C# method name, decides which database function is
		/// called. Renaming the C# method leaves the SQL unchanged, while editing Name points the
		/// query at another function.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_informacoesDetProd", IsComposable=true)]
		public IQueryable<fn_informacoesDetProdResult> fn_informacoesDetProd([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> retXmlNFe)
		{
			return this.CreateMethodCallQuery<fn_informacoesDetProdResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), retXmlNFe);
		}
		
		/// <summary>
		/// Each enumeration of the returned query runs the SQL function again. When the rows are
		/// read more than once, materialising them with ToList avoids repeated round trips.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_informacoesDupNFe", IsComposable=true)]
		public IQueryable<fn_informacoesDupNFeResult> fn_informacoesDupNFe([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> retXmlNFe)
		{
			return this.CreateMethodCallQuery<fn_informacoesDupNFeResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), retXmlNFe);
		}
		
		/// <summary>
		/// Same single Int parameter. The result type fn_informacoesDupTrocoResult differs from the
		/// one fn_informacoesDupNFe uses, so the two queries cannot be concatenated without a
		/// projection to a common shape.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_informacoesDupTroco", IsComposable=true)]
		public IQueryable<fn_informacoesDupTrocoResult> fn_informacoesDupTroco([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> retXmlNFe)
		{
			return this.CreateMethodCallQuery<fn_informacoesDupTrocoResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), retXmlNFe);
		}
		
		/// <summary>
		/// Same pattern as the methods above, yielding fn_informacoesEmitNFeResult rows for the
		/// given retXmlNFe.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_informacoesEmitNFe", IsComposable=true)]
		public IQueryable<fn_informacoesEmitNFeResult> fn_informacoesEmitNFe([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> retXmlNFe)
		{
			return this.CreateMethodCallQuery<fn_informacoesEmitNFeResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), retXmlNFe);
		}
		
		/// <summary>
		/// Same pattern, yielding fn_informacoesIdeNFeResult rows. Like the others, it can be
		/// combined with further LINQ operators before execution.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_informacoesIdeNFe", IsComposable=true)]
		public IQueryable<fn_informacoesIdeNFeResult> fn_informacoesIdeNFe([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> retXmlNFe)
		{
			return this.CreateMethodCallQuery<fn_informacoesIdeNFeResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), retXmlNFe);
		}
		
		/// <summary>
		/// Same pattern, yielding fn_informacoesInfAdicNFeResult rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_informacoesInfAdicNFe", IsComposable=true)]
		public IQueryable<fn_informacoesInfAdicNFeResult> fn_informacoesInfAdicNFe([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> retXmlNFe)
		{
			return this.CreateMethodCallQuery<fn_informacoesInfAdicNFeResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), retXmlNFe);
		}
		
		/// <summary>
		/// Same pattern, yielding fn_informacoesInfIntermedResult rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_informacoesInfIntermed", IsComposable=true)]
		public IQueryable<fn_informacoesInfIntermedResult> fn_informacoesInfIntermed([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> retXmlNFe)
		{
			return this.CreateMethodCallQuery<fn_informacoesInfIntermedResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), retXmlNFe);
		}
		
		/// <summary>
		/// Same pattern, yielding fn_informacoesPagProdsResult rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_informacoesPagProds", IsComposable=true)]
		public IQueryable<fn_informacoesPagProdsResult> fn_informacoesPagProds([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> retXmlNFe)
		{
			return this.CreateMethodCallQuery<fn_informacoesPagProdsResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), retXmlNFe);
		}
		
		/// <summary>
		/// Last of the fn_informacoes group, yielding fn_informacoesTranspNFeResult rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_informacoesTranspNFe", IsComposable=true)]
		public IQueryable<fn_informacoesTranspNFeResult> fn_informacoesTranspNFe([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> retXmlNFe)
		{
			return this.CreateMethodCallQuery<fn_informacoesTranspNFeResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), retXmlNFe);
		}
		
		/// <summary>
		/// Keyed by a nullable Guid idMov, sent as UniqueIdentifier. A null idMov reaches the
		/// function as SQL NULL rather than as Guid.Empty.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_localizarIdTefImpressao", IsComposable=true)]
		public IQueryable<fn_localizarIdTefImpressaoResult> fn_localizarIdTefImpressao([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov)
		{
			return this.CreateMethodCallQuery<fn_localizarIdTefImpressaoResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov);
		}
		
		/// <summary>
		/// Takes one Int, tpIntegracao. The rows returned for each value are defined by the
		/// database function, not by this code.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_parametrosIntegracaoMarketplace", IsComposable=true)]
		public IQueryable<fn_parametrosIntegracaoMarketplaceResult> fn_parametrosIntegracaoMarketplace([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpIntegracao)
		{
			return this.CreateMethodCallQuery<fn_parametrosIntegracaoMarketplaceResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tpIntegracao);
		}
		
		/// <summary>
		/// Three arguments mapped to UniqueIdentifier, Int and Int. Any of them may be null and is
		/// then sent as SQL NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_parametrosSefaz", IsComposable=true)]
		public IQueryable<fn_parametrosSefazResult> fn_parametrosSefaz([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> indContingencia)
		{
			// The order idMov, tpStatus, indContingencia must match the signature. Swapping the
			// two ints still compiles and runs, but it feeds each value to the other SQL
			// parameter.
			return this.CreateMethodCallQuery<fn_parametrosSefazResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov, tpStatus, indContingencia);
		}
		
		/// <summary>
		/// Keyed by a nullable Guid idMov like fn_parametrosSefaz, but it takes no status arguments
		/// and yields fn_parametrosSefazUrlQrCodeResult rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_parametrosSefazUrlQrCode", IsComposable=true)]
		public IQueryable<fn_parametrosSefazUrlQrCodeResult> fn_parametrosSefazUrlQrCode([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov)
		{
			return this.CreateMethodCallQuery<fn_parametrosSefazUrlQrCodeResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov);
		}
		
		/// <summary>
		/// Eight arguments, two nullable ints and six strings. Each string is typed NVarChar with
		/// its own size, for example 30 for codProduto and 120 for descProduto. A null string is
		/// sent as SQL NULL, and how NULL or empty values act as filters is decided inside the SQL
		/// function.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_ProdutoPesq", IsComposable=true)]
		public IQueryable<fn_ProdutoPesqResult> fn_ProdutoPesq([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string codProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(120)")] string descProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string descCategoria, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string descSubCategoria, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string descLocal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idTabPreco, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string marca)
		{
			// The eight values follow the signature order. Six of them are strings, so passing
			// them in another order would compile and silently search the wrong columns.
			return this.CreateMethodCallQuery<fn_ProdutoPesqResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idProduto, codProduto, descProduto, descCategoria, descSubCategoria, descLocal, idTabPreco, marca);
		}
		
		/// <summary>
		/// This is a scalar function, so it returns a nullable decimal instead of a query and uses
		/// ExecuteMethodCall. Called directly, it makes a database round trip at once. Used inside
		/// a LINQ query on this context, the call is translated into SQL instead.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retArredondamentoSAT", IsComposable=true)]
		public System.Nullable<decimal> fn_retArredondamentoSAT([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(21,10)")] System.Nullable<decimal> valor)
		{
			// ReturnValue is typed object. Casting it to Nullable<decimal> yields null when the
			// function returns SQL NULL.
			return ((System.Nullable<decimal>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), valor).ReturnValue));
		}
		
		/// <summary>
		/// The fn_retCentralVenda methods from here on take idLoja, nCaixa, dInicial and dFinal.
		/// fn_retCentralVendaImpostoCfop adds tpMov third, fn_retCentralVendaPrincipal drops
		/// idLoja, fn_retCentralVendaSessoesDetalhamento adds idUsuario second, and
		/// fn_retCentralVendaSubCategoria adds descCategoria third. The dates are mapped as
		/// DateTime, so their time part is sent as well.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retCentralVendaCategoria", IsComposable=true)]
		public IQueryable<fn_retCentralVendaCategoriaResult> fn_retCentralVendaCategoria([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLoja, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nCaixa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dFinal)
		{
			// idLoja and nCaixa are both int, and dInicial and dFinal are both DateTime. Swapping
			// either pair compiles and runs but queries with the values reversed.
			return this.CreateMethodCallQuery<fn_retCentralVendaCategoriaResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idLoja, nCaixa, dInicial, dFinal);
		}
		
		/// <summary>
		/// Same four parameters and order as fn_retCentralVendaCategoria, yielding
		/// fn_retCentralVendaFormaPagamentoResult rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retCentralVendaFormaPagamento", IsComposable=true)]
		public IQueryable<fn_retCentralVendaFormaPagamentoResult> fn_retCentralVendaFormaPagamento([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLoja, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nCaixa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dFinal)
		{
			return this.CreateMethodCallQuery<fn_retCentralVendaFormaPagamentoResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idLoja, nCaixa, dInicial, dFinal);
		}
		
		/// <summary>
		/// Same four-parameter shape, yielding fn_retCentralVendaImpostoResult rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retCentralVendaImposto", IsComposable=true)]
		public IQueryable<fn_retCentralVendaImpostoResult> fn_retCentralVendaImposto([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLoja, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nCaixa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dFinal)
		{
			return this.CreateMethodCallQuery<fn_retCentralVendaImpostoResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idLoja, nCaixa, dInicial, dFinal);
		}
		
		/// <summary>
		/// Inserts an Int tpMov between nCaixa and the dates. Callers moving from
		/// fn_retCentralVendaImposto must add it in that position.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retCentralVendaImpostoCfop", IsComposable=true)]
		public IQueryable<fn_retCentralVendaImpostoCfopResult> fn_retCentralVendaImpostoCfop([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLoja, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nCaixa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dFinal)
		{
			// Five values in signature order. tpMov sits among three other ints, so a misplaced
			// argument is not caught by the compiler.
			return this.CreateMethodCallQuery<fn_retCentralVendaImpostoCfopResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idLoja, nCaixa, tpMov, dInicial, dFinal);
		}
		
		/// <summary>
		/// Takes only nCaixa and the two dates, with no idLoja, unlike the rest of this group.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retCentralVendaPrincipal", IsComposable=true)]
		public IQueryable<fn_retCentralVendaPrincipalResult> fn_retCentralVendaPrincipal([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nCaixa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dFinal)
		{
			return this.CreateMethodCallQuery<fn_retCentralVendaPrincipalResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), nCaixa, dInicial, dFinal);
		}
		
		/// <summary>
		/// Same four-parameter shape, yielding fn_retCentralVendaProdutoResult rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retCentralVendaProduto", IsComposable=true)]
		public IQueryable<fn_retCentralVendaProdutoResult> fn_retCentralVendaProduto([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLoja, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nCaixa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dFinal)
		{
			return this.CreateMethodCallQuery<fn_retCentralVendaProdutoResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idLoja, nCaixa, dInicial, dFinal);
		}
		
		/// <summary>
		/// Same four-parameter shape, yielding fn_retCentralVendaResumoVendedorResult rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retCentralVendaResumoVendedor", IsComposable=true)]
		public IQueryable<fn_retCentralVendaResumoVendedorResult> fn_retCentralVendaResumoVendedor([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLoja, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nCaixa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dFinal)
		{
			return this.CreateMethodCallQuery<fn_retCentralVendaResumoVendedorResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idLoja, nCaixa, dInicial, dFinal);
		}
		
		/// <summary>
		/// Same four-parameter shape, yielding fn_retCentralVendaSessoesResult rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retCentralVendaSessoes", IsComposable=true)]
		public IQueryable<fn_retCentralVendaSessoesResult> fn_retCentralVendaSessoes([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLoja, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nCaixa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dFinal)
		{
			return this.CreateMethodCallQuery<fn_retCentralVendaSessoesResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idLoja, nCaixa, dInicial, dFinal);
		}
		
		/// <summary>
		/// Adds idUsuario as the second argument, between idLoja and nCaixa, so three ints precede
		/// the dates.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retCentralVendaSessoesDetalhamento", IsComposable=true)]
		public IQueryable<fn_retCentralVendaSessoesDetalhamentoResult> fn_retCentralVendaSessoesDetalhamento([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLoja, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nCaixa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dFinal)
		{
			// idLoja, idUsuario and nCaixa are all int. Their order here must stay exactly as in
			// the signature.
			return this.CreateMethodCallQuery<fn_retCentralVendaSessoesDetalhamentoResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idLoja, idUsuario, nCaixa, dInicial, dFinal);
		}
		
		/// <summary>
		/// Same four-parameter shape, yielding fn_retCentralVendaSessoesValoresResult rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retCentralVendaSessoesValores", IsComposable=true)]
		public IQueryable<fn_retCentralVendaSessoesValoresResult> fn_retCentralVendaSessoesValores([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLoja, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nCaixa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dFinal)
		{
			return this.CreateMethodCallQuery<fn_retCentralVendaSessoesValoresResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idLoja, nCaixa, dInicial, dFinal);
		}
		
		/// <summary>
		/// Adds descCategoria as NVarChar(60) in third place. A null value is sent as SQL NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retCentralVendaSubCategoria", IsComposable=true)]
		public IQueryable<fn_retCentralVendaSubCategoriaResult> fn_retCentralVendaSubCategoria([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLoja, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nCaixa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string descCategoria, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dFinal)
		{
			return this.CreateMethodCallQuery<fn_retCentralVendaSubCategoriaResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idLoja, nCaixa, descCategoria, dInicial, dFinal);
		}
		
		/// <summary>
		/// Last of the fn_retCentralVenda group, with the usual four parameters.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retCentralVendaVendedor", IsComposable=true)]
		public IQueryable<fn_retCentralVendaVendedorResult> fn_retCentralVendaVendedor([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLoja, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nCaixa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dFinal)
		{
			return this.CreateMethodCallQuery<fn_retCentralVendaVendedorResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idLoja, nCaixa, dInicial, dFinal);
		}
		
		/// <summary>
		/// Scalar function returning a string built in the database from eight inputs. Each string
		/// argument has its own NVarChar size, from 2 for cUf and mod up to 14 for cnpj.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retChave", IsComposable=true)]
		public string fn_retChave([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(9)")] string nNF, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpEmi, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(3)")] string serie, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> data, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(2)")] string cUf, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(8)")] string cDv, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(2)")] string mod, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(14)")] string cnpj)
		{
			// The order nNF, tpEmi, serie, data, cUf, cDv, mod, cnpj must match the signature. Six
			// of the arguments are strings, so a swap compiles. A NULL result casts to a null
			// string.
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), nNF, tpEmi, serie, data, cUf, cDv, mod, cnpj).ReturnValue));
		}
		
		/// <summary>
		/// Name="EAN" fixes the SQL parameter name, so the C# parameter eAN may be renamed without
		/// effect on the call. The argument is mapped as VarChar(12), not NVarChar, and the result
		/// comes back as a nullable char.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retDigEan", IsComposable=true)]
		public System.Nullable<char> fn_retDigEan([global::System.Data.Linq.Mapping.ParameterAttribute(Name="EAN", DbType="VarChar(12)")] string eAN)
		{
			// A NULL result becomes a null char?. Callers reading .Value without checking HasValue
			// throw InvalidOperationException.
			return ((System.Nullable<char>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), eAN).ReturnValue));
		}
		
		/// <summary>
		/// Returns a nullable bool, so a NULL from the database reaches the caller as null,
		/// distinct from false. A test written as == true treats null the same as false.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retExisteTefMov", IsComposable=true)]
		public System.Nullable<bool> fn_retExisteTefMov([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov)
		{
			return ((System.Nullable<bool>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov).ReturnValue));
		}
		
		/// <summary>
		/// Keyed by a nullable Guid idFatura, yielding fn_retFatMovResult rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retFatMov", IsComposable=true)]
		public IQueryable<fn_retFatMovResult> fn_retFatMov([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idFatura)
		{
			return this.CreateMethodCallQuery<fn_retFatMovResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idFatura);
		}
		
		/// <summary>
		/// After the Guid it takes three decimals mapped as Decimal(15,2): paramValorPg,
		/// paramDescUsu and paramAcrescUsu, in that order. A null for any of them is sent as SQL
		/// NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retFatOp", IsComposable=true)]
		public IQueryable<fn_retFatOpResult> fn_retFatOp([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idFatura, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> paramValorPg, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> paramDescUsu, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> paramAcrescUsu)
		{
			// The three decimals share one type, so swapping paramDescUsu and paramAcrescUsu
			// compiles but passes each value to the other SQL parameter.
			return this.CreateMethodCallQuery<fn_retFatOpResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idFatura, paramValorPg, paramDescUsu, paramAcrescUsu);
		}
		
		/// <summary>
		/// Its decimals are mapped as Decimal(21,10), a finer scale than the Decimal(15,2) used by
		/// fn_retFatOp, so values are passed with up to ten decimal places.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retFaturaPagProd", IsComposable=true)]
		public IQueryable<fn_retFaturaPagProdResult> fn_retFaturaPagProd([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idFatura, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(21,10)")] System.Nullable<decimal> vTotDesc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(21,10)")] System.Nullable<decimal> vTotAcresc)
		{
			return this.CreateMethodCallQuery<fn_retFaturaPagProdResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idFatura, vTotDesc, vTotAcresc);
		}
		
		/// <summary>
		/// Seventeen parameters. The two dates are mapped as Date rather than DateTime, indDoc as
		/// Bit, and tpMov, tpStatus and formaPag as Xml carried in XElement objects. Name
		/// attributes fix the SQL names for Prod through ValorFinal, so those C# parameters can be
		/// renamed freely.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_retHistoricoDiario", IsComposable=true)]
		public IQueryable<fn_retHistoricoDiarioResult> fn_retHistoricoDiario([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> dInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> dFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nNf, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> numCaixa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string destDoc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(120)")] string destNome, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> indDoc, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Prod", DbType="NVarChar(120)")] string prod, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Vendedor", DbType="NVarChar(120)")] string vendedor, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Categoria", DbType="NVarChar(120)")] string categoria, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SubCategoria", DbType="NVarChar(120)")] string subCategoria, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Marca", DbType="NVarChar(120)")] string marca, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] global::System.Xml.Linq.XElement tpMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] global::System.Xml.Linq.XElement tpStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FormaPag", DbType="Xml")] global::System.Xml.Linq.XElement formaPag, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ValorInicial", DbType="Decimal(15,2)")] System.Nullable<decimal> valorInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ValorFinal", DbType="Decimal(15,2)")] System.Nullable<decimal> valorFinal)
		{
			// All seventeen values follow the signature order. Many are strings or share a type,
			// so only their position tells the SQL function which filter each one fills.
			return this.CreateMethodCallQuery<fn_retHistoricoDiarioResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), dInicial, dFinal, nNf, numCaixa, destDoc, destNome, indDoc, prod, vendedor, categoria, subCategoria, marca, tpMov, tpStatus, formaPag, valorInicial, valorFinal);
		}
	}
}
