/*
 * Exposes a LINQ to SQL DataContext for the dbjalvivanfit database. Each constructor passes a
 * connection and a mapping source to the base class, each Table property returns the context's
 * typed table for one mapped entity class, and each method tagged with FunctionAttribute calls a
 * dbo stored procedure. Queries built on the table properties run through this same context
 * instance, so they share its connection and its change tracking. Inserts, updates and deletes
 * queued on those tables reach the database only when SubmitChanges is called on that instance.
 * The procedure wrappers share one pattern: the method's own attributes describe the call,
 * arguments go out in declaration order, any ref arguments are read back by zero-based position,
 * and the procedure's return code becomes the int result.
 */
#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Reflection;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="dbjalvivanfit")]
	public partial class dbPDVDataContext : global::System.Data.Linq.DataContext
	{
		
    /// <summary>
    /// Reads the connection string from the project settings entry dbjalvivanfitConnectionString4,
    /// so the server and database come from configuration rather than from the caller. The
    /// mappingSource named here is a static member of the class, because a constructor initializer
    /// can only reference static members.
    /// </summary>
    public dbPDVDataContext() : 
				base(global::JalviVan.Fit.Classe.Properties.Settings.Default.dbjalvivanfitConnectionString4, mappingSource)
		{
		}
		
    /// <summary>
    /// Accepts whatever string the base DataContext takes, such as a full connection string. It
    /// keeps the class's static mapping, so every table property and procedure wrapper below is
    /// still resolved from this class's attributes.
    /// </summary>
    public dbPDVDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
    /// <summary>
    /// Wraps a connection object the caller has already built, for example one whose settings a
    /// plain connection string cannot carry. Every query and procedure call below then goes through
    /// that connection.
    /// </summary>
    public dbPDVDataContext(global::System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
    /// <summary>
    /// In this overload the mappingSource parameter hides the static member of the same name, so
    /// the caller's mapping replaces the class's own. The caller therefore decides how the entity
    /// classes and procedures below map to the database.
    /// </summary>
    public dbPDVDataContext(string connection, global::System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
    /// <summary>
    /// Combines the two previous overloads: both the connection object and the mapping come from
    /// the caller, and nothing else is set here.
    /// </summary>
    public dbPDVDataContext(global::System.Data.IDbConnection connection, global::System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}

		/// <summary>
		/// Each Table property returns the context's table for one mapped class. A LINQ query
		/// written against it sends no SQL until it is enumerated, and by default the rows it
		/// yields are tracked by this context instance.
		/// </summary>
		public global::System.Data.Linq.Table<config_audit> config_audit
		{
			get
			{
				// GetTable resolves the class through the context's mapping. An entity class that
				// is not mapped as a table therefore makes this getter throw instead of returning
				// an empty table.
				return this.GetTable<config_audit>();
			}
		}
		
		/// <summary>
		/// Where a property sits in this list has no effect on the mapping, since each getter
		/// resolves its own entity type independently of the others.
		/// </summary>
		public global::System.Data.Linq.Table<tbTefDados> tbTefDados
		{
			get
			{
				return this.GetTable<tbTefDados>();
			}
		}
		
		public global::System.Data.Linq.Table<config_coluna> config_coluna
		{
			get
			{
				return this.GetTable<config_coluna>();
			}
		}
		
		public global::System.Data.Linq.Table<config_log> config_log
		{
			get
			{
				return this.GetTable<config_log>();
			}
		}
		
		public global::System.Data.Linq.Table<config_logErro> config_logErro
		{
			get
			{
				return this.GetTable<config_logErro>();
			}
		}
		
		public global::System.Data.Linq.Table<config_prog> config_prog
		{
			get
			{
				return this.GetTable<config_prog>();
			}
		}
		
		public global::System.Data.Linq.Table<config_sync> config_sync
		{
			get
			{
				return this.GetTable<config_sync>();
			}
		}
		
		public global::System.Data.Linq.Table<config_tabela> config_tabela
		{
			get
			{
				return this.GetTable<config_tabela>();
			}
		}
		
		public global::System.Data.Linq.Table<config_tipo> config_tipo
		{
			get
			{
				return this.GetTable<config_tipo>();
			}
		}
		
		public global::System.Data.Linq.Table<config_versao> config_versao
		{
			get
			{
				return this.GetTable<config_versao>();
			}
		}
		
		public global::System.Data.Linq.Table<relFatos> relFatos
		{
			get
			{
				return this.GetTable<relFatos>();
			}
		}
		
		public global::System.Data.Linq.Table<tbAcessoOpcoes> tbAcessoOpcoes
		{
			get
			{
				return this.GetTable<tbAcessoOpcoes>();
			}
		}
		
		public global::System.Data.Linq.Table<tbApiConfigs> tbApiConfigs
		{
			get
			{
				return this.GetTable<tbApiConfigs>();
			}
		}
		
		public global::System.Data.Linq.Table<tbCadastroCartoes> tbCadastroCartoes
		{
			get
			{
				return this.GetTable<tbCadastroCartoes>();
			}
		}
		
		public global::System.Data.Linq.Table<tbCadastroDados> tbCadastroDados
		{
			get
			{
				return this.GetTable<tbCadastroDados>();
			}
		}
		
		public global::System.Data.Linq.Table<tbCadastroDadoTefs> tbCadastroDadoTefs
		{
			get
			{
				return this.GetTable<tbCadastroDadoTefs>();
			}
		}
		
		public global::System.Data.Linq.Table<tbCadastroLoginPermissoes> tbCadastroLoginPermissoes
		{
			get
			{
				return this.GetTable<tbCadastroLoginPermissoes>();
			}
		}
		
		public global::System.Data.Linq.Table<tbCadastroLogins> tbCadastroLogins
		{
			get
			{
				return this.GetTable<tbCadastroLogins>();
			}
		}
		
		/// <summary>
		/// Rows added with InsertOnSubmit on any of these tables, or edited after being queried,
		/// are held in memory by this context. SubmitChanges then sends the pending changes from
		/// every table together.
		/// </summary>
		public global::System.Data.Linq.Table<tbCadastroPagamentos> tbCadastroPagamentos
		{
			get
			{
				return this.GetTable<tbCadastroPagamentos>();
			}
		}
		
		public global::System.Data.Linq.Table<tbCadastroRegimes> tbCadastroRegimes
		{
			get
			{
				return this.GetTable<tbCadastroRegimes>();
			}
		}
		
		public global::System.Data.Linq.Table<tbCaixaConfigs> tbCaixaConfigs
		{
			get
			{
				return this.GetTable<tbCaixaConfigs>();
			}
		}
		
		public global::System.Data.Linq.Table<tbCaixaDados> tbCaixaDados
		{
			get
			{
				return this.GetTable<tbCaixaDados>();
			}
		}
		
		public global::System.Data.Linq.Table<tbCaixaMaster> tbCaixaMaster
		{
			get
			{
				return this.GetTable<tbCaixaMaster>();
			}
		}
		
		public global::System.Data.Linq.Table<tbCampanhaSincs> tbCampanhaSincs
		{
			get
			{
				return this.GetTable<tbCampanhaSincs>();
			}
		}
		
		public global::System.Data.Linq.Table<tbEtiquetaDados> tbEtiquetaDados
		{
			get
			{
				return this.GetTable<tbEtiquetaDados>();
			}
		}
		
		public global::System.Data.Linq.Table<tbFinDadosPag> tbFinDadosPag
		{
			get
			{
				return this.GetTable<tbFinDadosPag>();
			}
		}
		
		public global::System.Data.Linq.Table<tbFinPag> tbFinPag
		{
			get
			{
				return this.GetTable<tbFinPag>();
			}
		}
		
		public global::System.Data.Linq.Table<tbLojaConfigs> tbLojaConfigs
		{
			get
			{
				return this.GetTable<tbLojaConfigs>();
			}
		}
		
		public global::System.Data.Linq.Table<tbLojaDados> tbLojaDados
		{
			get
			{
				return this.GetTable<tbLojaDados>();
			}
		}
		
		public global::System.Data.Linq.Table<tbModificadorDados> tbModificadorDados
		{
			get
			{
				return this.GetTable<tbModificadorDados>();
			}
		}
		
		public global::System.Data.Linq.Table<tbModificadorProdutos> tbModificadorProdutos
		{
			get
			{
				return this.GetTable<tbModificadorProdutos>();
			}
		}
		
		/// <summary>
		/// Each property name matches its entity class name. Code that writes tbMovDados on the
		/// context and code that calls GetTable&lt;tbMovDados&gt;() work on the same tracked rows
		/// of that context.
		/// </summary>
		public global::System.Data.Linq.Table<tbMovDados> tbMovDados
		{
			get
			{
				return this.GetTable<tbMovDados>();
			}
		}
		
		public global::System.Data.Linq.Table<tbMovDest> tbMovDest
		{
			get
			{
				return this.GetTable<tbMovDest>();
			}
		}
		
		public global::System.Data.Linq.Table<tbMovFaturaPagProds> tbMovFaturaPagProds
		{
			get
			{
				return this.GetTable<tbMovFaturaPagProds>();
			}
		}
		
		public global::System.Data.Linq.Table<tbMovFaturaPags> tbMovFaturaPags
		{
			get
			{
				return this.GetTable<tbMovFaturaPags>();
			}
		}
		
		public global::System.Data.Linq.Table<tbMovFaturaParcs> tbMovFaturaParcs
		{
			get
			{
				return this.GetTable<tbMovFaturaParcs>();
			}
		}
		
		public global::System.Data.Linq.Table<tbMovFaturaProds> tbMovFaturaProds
		{
			get
			{
				return this.GetTable<tbMovFaturaProds>();
			}
		}
		
		public global::System.Data.Linq.Table<tbMovFaturas> tbMovFaturas
		{
			get
			{
				return this.GetTable<tbMovFaturas>();
			}
		}
		
		public global::System.Data.Linq.Table<tbMovFaturaTefs> tbMovFaturaTefs
		{
			get
			{
				return this.GetTable<tbMovFaturaTefs>();
			}
		}
		
		public global::System.Data.Linq.Table<tbMovFaturaTrocos> tbMovFaturaTrocos
		{
			get
			{
				return this.GetTable<tbMovFaturaTrocos>();
			}
		}
		
		public global::System.Data.Linq.Table<tbMovProd> tbMovProd
		{
			get
			{
				return this.GetTable<tbMovProd>();
			}
		}
		
		public global::System.Data.Linq.Table<tbMovProdComb> tbMovProdComb
		{
			get
			{
				return this.GetTable<tbMovProdComb>();
			}
		}
		
		public global::System.Data.Linq.Table<tbMovProdEstoques> tbMovProdEstoques
		{
			get
			{
				return this.GetTable<tbMovProdEstoques>();
			}
		}
		
		public global::System.Data.Linq.Table<tbMovProdImpostos> tbMovProdImpostos
		{
			get
			{
				return this.GetTable<tbMovProdImpostos>();
			}
		}
		
		public global::System.Data.Linq.Table<tbMovProdImpostosIbsCbsIs> tbMovProdImpostosIbsCbsIs
		{
			get
			{
				return this.GetTable<tbMovProdImpostosIbsCbsIs>();
			}
		}
		
		public global::System.Data.Linq.Table<tbMovProdInfs> tbMovProdInfs
		{
			get
			{
				return this.GetTable<tbMovProdInfs>();
			}
		}
		
		public global::System.Data.Linq.Table<tbMovProdPromocoes> tbMovProdPromocoes
		{
			get
			{
				return this.GetTable<tbMovProdPromocoes>();
			}
		}
		
		public global::System.Data.Linq.Table<tbMovSessoes> tbMovSessoes
		{
			get
			{
				return this.GetTable<tbMovSessoes>();
			}
		}
		
		public global::System.Data.Linq.Table<tbMovSessoesValores> tbMovSessoesValores
		{
			get
			{
				return this.GetTable<tbMovSessoesValores>();
			}
		}
		
		public global::System.Data.Linq.Table<tbMovStatus> tbMovStatus
		{
			get
			{
				return this.GetTable<tbMovStatus>();
			}
		}
		
		public global::System.Data.Linq.Table<tbMovTp> tbMovTp
		{
			get
			{
				return this.GetTable<tbMovTp>();
			}
		}
		
		public global::System.Data.Linq.Table<tbMovTpStatus> tbMovTpStatus
		{
			get
			{
				return this.GetTable<tbMovTpStatus>();
			}
		}
		
		public global::System.Data.Linq.Table<tbPagDados> tbPagDados
		{
			get
			{
				return this.GetTable<tbPagDados>();
			}
		}
		
		public global::System.Data.Linq.Table<tbPagOpcoes> tbPagOpcoes
		{
			get
			{
				return this.GetTable<tbPagOpcoes>();
			}
		}
		
		public global::System.Data.Linq.Table<tbPagPlanos> tbPagPlanos
		{
			get
			{
				return this.GetTable<tbPagPlanos>();
			}
		}
		
		public global::System.Data.Linq.Table<tbPostoBicos> tbPostoBicos
		{
			get
			{
				return this.GetTable<tbPostoBicos>();
			}
		}
		
		public global::System.Data.Linq.Table<tbProdutoCategorias> tbProdutoCategorias
		{
			get
			{
				return this.GetTable<tbProdutoCategorias>();
			}
		}
		
		public global::System.Data.Linq.Table<tbProdutoCodigos> tbProdutoCodigos
		{
			get
			{
				return this.GetTable<tbProdutoCodigos>();
			}
		}
		
		public global::System.Data.Linq.Table<tbProdutoDados> tbProdutoDados
		{
			get
			{
				return this.GetTable<tbProdutoDados>();
			}
		}
		
		public global::System.Data.Linq.Table<tbProdutoImagens> tbProdutoImagens
		{
			get
			{
				return this.GetTable<tbProdutoImagens>();
			}
		}
		
		public global::System.Data.Linq.Table<tbProdutoImpostos> tbProdutoImpostos
		{
			get
			{
				return this.GetTable<tbProdutoImpostos>();
			}
		}
		
		public global::System.Data.Linq.Table<tbProdutoKits> tbProdutoKits
		{
			get
			{
				return this.GetTable<tbProdutoKits>();
			}
		}
		
		public global::System.Data.Linq.Table<tbProdutoNcms> tbProdutoNcms
		{
			get
			{
				return this.GetTable<tbProdutoNcms>();
			}
		}
		
		public global::System.Data.Linq.Table<tbProdutoPagamentos> tbProdutoPagamentos
		{
			get
			{
				return this.GetTable<tbProdutoPagamentos>();
			}
		}
		
		public global::System.Data.Linq.Table<tbProdutoPrecos> tbProdutoPrecos
		{
			get
			{
				return this.GetTable<tbProdutoPrecos>();
			}
		}
		
		public global::System.Data.Linq.Table<tbProdutoSubItens> tbProdutoSubItens
		{
			get
			{
				return this.GetTable<tbProdutoSubItens>();
			}
		}
		
		public global::System.Data.Linq.Table<tbProdutoTabPrecos> tbProdutoTabPrecos
		{
			get
			{
				return this.GetTable<tbProdutoTabPrecos>();
			}
		}
		
		public global::System.Data.Linq.Table<tbPromocaoDados> tbPromocaoDados
		{
			get
			{
				return this.GetTable<tbPromocaoDados>();
			}
		}
		
		public global::System.Data.Linq.Table<tbPromocaoItens> tbPromocaoItens
		{
			get
			{
				return this.GetTable<tbPromocaoItens>();
			}
		}
		
		public global::System.Data.Linq.Table<tbPromocaoParceiros> tbPromocaoParceiros
		{
			get
			{
				return this.GetTable<tbPromocaoParceiros>();
			}
		}

		public global::System.Data.Linq.Table<tbPromocaoRegras> tbPromocaoRegras
		{
			get
			{
				return this.GetTable<tbPromocaoRegras>();
			}
		}
		
		/// <summary>
		/// The vw-prefixed classes are exposed through the same Table&lt;T&gt; type. Whether
		/// inserts or updates on them succeed depends on their own mappings and on the database
		/// object behind each name, not on anything in this class.
		/// </summary>
		public global::System.Data.Linq.Table<vwCadastroLoginFuncionarios> vwCadastroLoginFuncionarios
		{
			get
			{
				return this.GetTable<vwCadastroLoginFuncionarios>();
			}
		}
		
		public global::System.Data.Linq.Table<vwTelaConfiguracoesSistema> vwTelaConfiguracoesSistema
		{
			get
			{
				return this.GetTable<vwTelaConfiguracoesSistema>();
			}
		}
		
		public global::System.Data.Linq.Table<vwCadastroLoginPermissoes> vwCadastroLoginPermissoes
		{
			get
			{
				return this.GetTable<vwCadastroLoginPermissoes>();
			}
		}
		
		public global::System.Data.Linq.Table<vwConsultaDocs> vwConsultaDocs
		{
			get
			{
				return this.GetTable<vwConsultaDocs>();
			}
		}
		
		public global::System.Data.Linq.Table<vwFinDados> vwFinDados
		{
			get
			{
				return this.GetTable<vwFinDados>();
			}
		}
		
		public global::System.Data.Linq.Table<vwImagens> vwImagens
		{
			get
			{
				return this.GetTable<vwImagens>();
			}
		}
		
		public global::System.Data.Linq.Table<vwModificadorDados> vwModificadorDados
		{
			get
			{
				return this.GetTable<vwModificadorDados>();
			}
		}
		
		public global::System.Data.Linq.Table<vwModificadorProdutos> vwModificadorProdutos
		{
			get
			{
				return this.GetTable<vwModificadorProdutos>();
			}
		}
		
		public global::System.Data.Linq.Table<vwMovFaturas> vwMovFaturas
		{
			get
			{
				return this.GetTable<vwMovFaturas>();
			}
		}
		
		public global::System.Data.Linq.Table<vwMovProd> vwMovProd
		{
			get
			{
				return this.GetTable<vwMovProd>();
			}
		}
		
		public global::System.Data.Linq.Table<vwMovRecepcoes> vwMovRecepcoes
		{
			get
			{
				return this.GetTable<vwMovRecepcoes>();
			}
		}
		
		public global::System.Data.Linq.Table<vwMovStatusNFCeContigencia> vwMovStatusNFCeContigencia
		{
			get
			{
				return this.GetTable<vwMovStatusNFCeContigencia>();
			}
		}
		
		public global::System.Data.Linq.Table<vwMovTotal> vwMovTotal
		{
			get
			{
				return this.GetTable<vwMovTotal>();
			}
		}
		
		public global::System.Data.Linq.Table<vwMovTotalFaturas> vwMovTotalFaturas
		{
			get
			{
				return this.GetTable<vwMovTotalFaturas>();
			}
		}
		
		public global::System.Data.Linq.Table<vwPagDados> vwPagDados
		{
			get
			{
				return this.GetTable<vwPagDados>();
			}
		}
		
		public global::System.Data.Linq.Table<vwPostoBicos> vwPostoBicos
		{
			get
			{
				return this.GetTable<vwPostoBicos>();
			}
		}
		
		public global::System.Data.Linq.Table<vwProdutoCargaBalancaFilizola> vwProdutoCargaBalancaFilizola
		{
			get
			{
				return this.GetTable<vwProdutoCargaBalancaFilizola>();
			}
		}
		
		public global::System.Data.Linq.Table<vwProdutoCargaBalancaFilizolaSetor> vwProdutoCargaBalancaFilizolaSetor
		{
			get
			{
				return this.GetTable<vwProdutoCargaBalancaFilizolaSetor>();
			}
		}
		
		public global::System.Data.Linq.Table<vwProdutoCargaBalancaToledo> vwProdutoCargaBalancaToledo
		{
			get
			{
				return this.GetTable<vwProdutoCargaBalancaToledo>();
			}
		}
		
		public global::System.Data.Linq.Table<vwProdutoDados> vwProdutoDados
		{
			get
			{
				return this.GetTable<vwProdutoDados>();
			}
		}
		
		public global::System.Data.Linq.Table<vwProdutoDadosEtiquetas> vwProdutoDadosEtiquetas
		{
			get
			{
				return this.GetTable<vwProdutoDadosEtiquetas>();
			}
		}
		
		public global::System.Data.Linq.Table<vwProdutoGertecPreco> vwProdutoGertecPreco
		{
			get
			{
				return this.GetTable<vwProdutoGertecPreco>();
			}
		}
		
		public global::System.Data.Linq.Table<vwProdutoKits> vwProdutoKits
		{
			get
			{
				return this.GetTable<vwProdutoKits>();
			}
		}
		
		public global::System.Data.Linq.Table<vwProdutoSubItens> vwProdutoSubItens
		{
			get
			{
				return this.GetTable<vwProdutoSubItens>();
			}
		}
		
		public global::System.Data.Linq.Table<vwPromocaoDados> vwPromocaoDados
		{
			get
			{
				return this.GetTable<vwPromocaoDados>();
			}
		}
		
		public global::System.Data.Linq.Table<vwRelatorioBasePagamentos> vwRelatorioBasePagamentos
		{
			get
			{
				return this.GetTable<vwRelatorioBasePagamentos>();
			}
		}
		
		public global::System.Data.Linq.Table<vwRelatorioBaseProdutos> vwRelatorioBaseProdutos
		{
			get
			{
				return this.GetTable<vwRelatorioBaseProdutos>();
			}
		}
		
		public global::System.Data.Linq.Table<vwRelFatos> vwRelFatos
		{
			get
			{
				return this.GetTable<vwRelFatos>();
			}
		}
		
		/// <summary>
		/// This is the last table property. A property like this is a convenience only, because
		/// GetTable&lt;T&gt;() on the context reaches any mapped class either way.
		/// </summary>
		public global::System.Data.Linq.Table<vwTelaConfiguracoesIntegracoes> vwTelaConfiguracoesIntegracoes
		{
			get
			{
				return this.GetTable<vwTelaConfiguracoesIntegracoes>();
			}
		}

        /// <summary>
        /// Calls dbo.config_atualizarConfigApis with an Xml-typed payload. No Name is set on the
        /// ParameterAttribute entries, so the C# parameter names become the SQL parameter names,
        /// and renaming xmlApi, ret or retId changes what the procedure receives.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_atualizarConfigApis")]
		public int config_atualizarConfigApis([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] global::System.Xml.Linq.XElement xmlApi, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			// ExecuteMethodCall reads the FunctionAttribute and ParameterAttribute entries from
			// the method that GetCurrentMethod returns, so the arguments must be passed in the
			// declared order. Each ref argument maps to an input-output parameter, which means the
			// current values of ret and retId are sent as well.
			global::System.Data.Linq.IExecuteResult result = this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodInfo.GetCurrentMethod())), xmlApi, ret, retId);
			// GetParameterValue takes the zero-based index of the parameter in this method's
			// signature, not its position among the outputs. With xmlApi at 0, ret is 1 and retId
			// is 2, so moving or adding a parameter without updating these indexes reads the wrong
			// value.
			ret = ((string)(result.GetParameterValue(1)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(2)));
			// ReturnValue holds the procedure's integer return code. The unboxing cast to int
			// means a null return value would throw rather than become zero.
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Uses the same call shape as config_atualizarConfigApis, carrying xmlConfigCaixas to
		/// dbo.config_atualizarConfigCaixasPdv. The ret output is typed NVarChar(4000), so no
		/// message longer than 4000 characters can come back through it.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_atualizarConfigCaixasPdv")]
		public int config_atualizarConfigCaixasPdv([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] global::System.Xml.Linq.XElement xmlConfigCaixas, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			global::System.Data.Linq.IExecuteResult result = this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodInfo.GetCurrentMethod())), xmlConfigCaixas, ret, retId);
			ret = ((string)(result.GetParameterValue(1)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(2)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Follows the same three-parameter pattern. The XML argument sits at position 0, so
		/// indexes 1 and 2 again point at ret and retId.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_atualizarConfigLojasPdv")]
		public int config_atualizarConfigLojasPdv([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] global::System.Xml.Linq.XElement xmlConfigLojas, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			global::System.Data.Linq.IExecuteResult result = this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodInfo.GetCurrentMethod())), xmlConfigLojas, ret, retId);
			ret = ((string)(result.GetParameterValue(1)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(2)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Here the integer output is named retid in lower case. Because the C# names are the SQL
		/// parameter names, that spelling is what the procedure is called with.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_atualizarLocalXML")]
		public int config_atualizarLocalXML([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] global::System.Xml.Linq.XElement xml, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retid)
		{
			global::System.Data.Linq.IExecuteResult result = this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodInfo.GetCurrentMethod())), xml, ret, retid);
			ret = ((string)(result.GetParameterValue(1)));
			// The cast to Nullable<int> lets a NULL output come back as null; an unboxing cast to
			// plain int would throw in that case.
			retid = ((System.Nullable<int>)(result.GetParameterValue(2)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Sends xmlAcessoOpcoes to dbo.config_atualizarModulosPdv and reports back through ret and
		/// retId exactly as the other config_atualizar wrappers do.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_atualizarModulosPdv")]
		public int config_atualizarModulosPdv([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] global::System.Xml.Linq.XElement xmlAcessoOpcoes, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			global::System.Data.Linq.IExecuteResult result = this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodInfo.GetCurrentMethod())), xmlAcessoOpcoes, ret, retId);
			ret = ((string)(result.GetParameterValue(1)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(2)));
			return ((int)(result.ReturnValue));
		}

        /// <summary>
        /// The two string inputs are declared NVarChar(60) and NVarChar(450), so longer values do
        /// not fit the declared parameter types. Unlike the XML wrappers, the integer output comes
        /// before the text output.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_atualizarBackupPendente")]
        public int config_atualizarBackupPendente(
            [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string dbName,
            [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(450)")] string localBackup,
            [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> iret,
            [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret)
        {
            // The arguments go out in signature order: dbName at 0, localBackup at 1, iret at 2
            // and ret at 3.
            global::System.Data.Linq.IExecuteResult result = this.ExecuteMethodCall(this,
                ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodInfo.GetCurrentMethod())),
                dbName, localBackup, iret, ret);
            // The positions follow from that order, so iret is read at index 2 and ret at index 3,
            // the reverse of the XML wrappers above.
            iret = ((System.Nullable<int>)(result.GetParameterValue(2)));
            ret = ((string)(result.GetParameterValue(3)));
            return ((int)(result.ReturnValue));
        }

        /// <summary>
        /// Passes two nullable Guids and a desctabela of up to 50 characters to
        /// dbo.config_criarcoluna. A null idlog or idtabela goes out as a database NULL because the
        /// parameters are Nullable&lt;Guid&gt;.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_criarcoluna")]
        public int config_criarcoluna(
            [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idlog, 
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idtabela, 
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string desctabela, 
            [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, 
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retid)
		{
			global::System.Data.Linq.IExecuteResult result = this.ExecuteMethodCall(this, 
				( (global::System.Reflection.MethodInfo)
                  (global::System.Reflection.MethodInfo.GetCurrentMethod() ) ), 
				  idlog, idtabela, desctabela, ret, retid);
			// idlog, idtabela and desctabela take positions 0 to 2, so the outputs ret and retid
			// are read at 3 and 4.
			ret = ( (string)(result.GetParameterValue(3)) );
			retid = ( (System.Nullable<int>)(result.GetParameterValue(4)) );
			return ( (int)(result.ReturnValue) );
		}
		
		/// <summary>
		/// Takes the same inputs as config_criarcoluna, but ret and retid are by-value parameters
		/// here. They are only sent to the procedure, whatever it writes into them is not handed
		/// back, and callers receive nothing but the return code.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_criarindex")]
		public int config_criarindex(
            [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idlog, 
            [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idtabela, 
            [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string desctabela, 
            [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] string ret, 
            [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> retid)
		{
			// The IExecuteResult is not stored, so ReturnValue is the only thing read from it.
			return ( (int)
                ( this.ExecuteMethodCall(this, 
                    ( (global::System.Reflection.MethodInfo)(
                        global::System.Reflection.MethodInfo.GetCurrentMethod() ) ), idlog, 
                    idtabela, desctabela, ret, retid).ReturnValue ) );
		}

		/// <summary>
		/// Has the identical five-parameter signature and output positions as config_criarcoluna,
		/// calling dbo.config_criartabela. Here ret and retid are passed by reference and refreshed
		/// after the call.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_criartabela")]
        public int config_criartabela(
            [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] 
            System.Nullable<System.Guid> idlog,
            [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")]
            System.Nullable<System.Guid> idtabela,
            [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")]
            string desctabela,
            [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")]
            ref string ret, 
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retid)
		{
			global::System.Data.Linq.IExecuteResult result = this.ExecuteMethodCall(this, 
				( (global::System.Reflection.MethodInfo)(
                    global::System.Reflection.MethodInfo.GetCurrentMethod() ) ),
                      idlog, idtabela, desctabela, ret, retid);
			ret = ( (string)(result.GetParameterValue(3)) );
			retid = ( (System.Nullable<int>)(result.GetParameterValue(4)) );
			return ( (int)(result.ReturnValue) );
		}
		
        /// <summary>
        /// Sends err (up to 4000 characters), the int sql, local (up to 30 characters) and an
        /// optional xml to dbo.config_erro. Nothing is passed by reference, so the return code is
        /// the only value read back.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_erro")]
        public int config_erro(
            [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] string err, 
            [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> sql, 
            [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string local,
            [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] global::System.Xml.Linq.XElement xml)
		{
            return ((int)
                (this.ExecuteMethodCall( this, 
                    ((global::System.Reflection.MethodInfo)
                        (global::System.Reflection.MethodInfo.GetCurrentMethod())),
                            err, sql, local, xml).ReturnValue));
		}
		
		/// <summary>
		/// Takes no inputs of its own: both parameters are ref outputs, so they sit at indexes 0
		/// and 1. Whatever values the caller passes in are sent along as their starting values.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_inicial")]
		public int config_inicial(
            [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, 
            [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			global::System.Data.Linq.IExecuteResult result = this.ExecuteMethodCall(this, 
                ((global::System.Reflection.MethodInfo)(
                  global::System.Reflection.MethodInfo.GetCurrentMethod())), ret, retId);
			ret = ( (string)(result.GetParameterValue(0)));
			retId = ( (System.Nullable<int>)(result.GetParameterValue(1)));
			return ( (int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Passes dInsert, idStatus and arqXml to dbo.config_inserirXmlStatus. A null dInsert or
		/// idStatus goes out as a database NULL because both are nullable types.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_inserirXmlStatus")]
		public int config_inserirXmlStatus(
            [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dInsert, 
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idStatus, 
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] global::System.Xml.Linq.XElement arqXml, 
            [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> iret, 
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret)
		{
			global::System.Data.Linq.IExecuteResult result = this.ExecuteMethodCall(this, 
                ((global::System.Reflection.MethodInfo)(
                  global::System.Reflection.MethodInfo.GetCurrentMethod())), 
                    dInsert, idStatus, arqXml, iret, ret);
			// iret and ret follow three inputs, so they are read from positions 3 and 4. As in
			// config_atualizarBackupPendente, the integer output precedes the text.
			iret = ((System.Nullable<int>)(result.GetParameterValue(3)));
			ret = ((string)(result.GetParameterValue(4)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Wraps dbo.sp_tbPromocaoItens, which takes eleven inputs before its two outputs. indAcao
		/// travels as a single Char(1) character, qPromocao and vPromocao are typed Decimal(16,4)
		/// and Decimal(21,10), and retId comes back as a Guid rather than an int.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbPromocaoItens")]
		public int sp_tbPromocaoItens(
            [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idPromocaoItem,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idPromocaoRegra,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idPromocao,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idProduto,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpPromocao,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,4)")] System.Nullable<decimal> qPromocao,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(21,10)")] System.Nullable<decimal> vPromocao,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(30)")] string codProduto,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			// The arguments are listed in signature order. Counting from zero, indAcao is 0,
			// codProduto is 8 and idLojaMaster is 10, so ret lands at 11 and retId at 12.
			global::System.Data.Linq.IExecuteResult result = this.ExecuteMethodCall(this, ((global::System.Reflection.MethodInfo)(global::System.Reflection.MethodInfo.GetCurrentMethod())), indAcao, idPromocaoItem, idPromocaoRegra, idPromocao, idProduto, tpPromocao, qPromocao, vPromocao, codProduto, idUsuario, idLojaMaster, ret, retId);
			ret = ((string)(result.GetParameterValue(11)));
			// The cast to Nullable<Guid> lets a NULL retId come back as null instead of throwing,
			// while the return code below still uses a plain unboxing cast to int.
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(12)));
			return ((int)(result.ReturnValue));
		}
    }
}
#pragma warning restore 1591
