#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Reflection;
	using System.Linq;
	using System.Linq.Expressions;
	using System;
	
	public partial class dbPDVDataContext : System.Data.Linq.DataContext
	{
		#region Context - Stored Procedures
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_tbMovFaturaPags", IsComposable=true)]
		public IQueryable<fn_tbMovFaturaPagsResult> fn_tbMovFaturaPags([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idFatura, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idFaturaPag)
		{
			return this.CreateMethodCallQuery<fn_tbMovFaturaPagsResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idFatura, idMov, idFaturaPag);
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_tbMovFaturaTefsStatus", IsComposable=true)]
		public IQueryable<fn_tbMovFaturaTefsStatusResult> fn_tbMovFaturaTefsStatus([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> indStatus)
		{
			return this.CreateMethodCallQuery<fn_tbMovFaturaTefsStatusResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov, indStatus);
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_tbMovFaturaVPag", IsComposable=true)]
		public IQueryable<fn_tbMovFaturaVPagResult> fn_tbMovFaturaVPag([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idSessao)
		{
			return this.CreateMethodCallQuery<fn_tbMovFaturaVPagResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idSessao);
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_tbMovProdImportacaoNFe", IsComposable=true)]
		public IQueryable<fn_tbMovProdImportacaoNFeResult> fn_tbMovProdImportacaoNFe([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> retXmlNFe)
		{
			return this.CreateMethodCallQuery<fn_tbMovProdImportacaoNFeResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), retXmlNFe);
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_tbMovProdInfs", IsComposable=true)]
		public IQueryable<fn_tbMovProdInfsResult> fn_tbMovProdInfs([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idProd)
		{
			return this.CreateMethodCallQuery<fn_tbMovProdInfsResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov, idProd);
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_tbMovSessoes", IsComposable=true)]
		public IQueryable<fn_tbMovSessoesResult> fn_tbMovSessoes([global::System.Data.Linq.Mapping.ParameterAttribute(Name="IdSessao", DbType="UniqueIdentifier")] System.Nullable<System.Guid> idSessao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario)
		{
			return this.CreateMethodCallQuery<fn_tbMovSessoesResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idSessao, dInicial, dFinal, idUsuario);
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_tbMovSessoesValores", IsComposable=true)]
		public IQueryable<fn_tbMovSessoesValoresResult> fn_tbMovSessoesValores([global::System.Data.Linq.Mapping.ParameterAttribute(Name="IdSessao", DbType="UniqueIdentifier")] System.Nullable<System.Guid> idSessao, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TpLanc", DbType="Int")] System.Nullable<int> tpLanc)
		{
			return this.CreateMethodCallQuery<fn_tbMovSessoesValoresResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idSessao, tpLanc);
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_tbPagDadosFechamento", IsComposable=true)]
		public IQueryable<fn_tbPagDadosFechamentoResult> fn_tbPagDadosFechamento([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idSessao)
		{
			return this.CreateMethodCallQuery<fn_tbPagDadosFechamentoResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idSessao);
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_tbPendenciasEnvio", IsComposable=true)]
		public IQueryable<fn_tbPendenciasEnvioResult> fn_tbPendenciasEnvio([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpSync)
		{
			return this.CreateMethodCallQuery<fn_tbPendenciasEnvioResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tpSync);
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_tbProdutoDadosVendas", IsComposable=true)]
		public IQueryable<fn_tbProdutoDadosVendasResult> fn_tbProdutoDadosVendas([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> topRegistros)
		{
			return this.CreateMethodCallQuery<fn_tbProdutoDadosVendasResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idProduto, dInicial, dFinal, topRegistros);
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_tbProdutoKits", IsComposable=true)]
		public IQueryable<fn_tbProdutoKitsResult> fn_tbProdutoKits([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idTabPreco, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string cProd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(120)")] string xProd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpBalanca, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(21,10)")] System.Nullable<decimal> vOrig, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,4)")] System.Nullable<decimal> qCom, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> vProd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> vFrete, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> vDesc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> vSeg, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> vOutro)
		{
			return this.CreateMethodCallQuery<fn_tbProdutoKitsResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idProduto, idTabPreco, cProd, xProd, tpBalanca, vOrig, qCom, vProd, vFrete, vDesc, vSeg, vOutro);
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_tbPromocaoRegras", IsComposable=true)]
		public IQueryable<fn_tbPromocaoRegrasResult> fn_tbPromocaoRegras([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idPromocao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpPromocao)
		{
			return this.CreateMethodCallQuery<fn_tbPromocaoRegrasResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idPromocao, tpPromocao);
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_tbPromocaoRegrasItens", IsComposable=true)]
		public IQueryable<fn_tbPromocaoRegrasItensResult> fn_tbPromocaoRegrasItens([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idPromocaoRegra)
		{
			return this.CreateMethodCallQuery<fn_tbPromocaoRegrasItensResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idPromocaoRegra);
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_validaPromocao", IsComposable=true)]
		public string fn_validaPromocao([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idPromocao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> hrInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> hrFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(60)")] string codProduto)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idProduto, idPromocao, dInicial, dFinal, hrInicial, hrFinal, codProduto).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_vDoc", IsComposable=true)]
		public System.Nullable<bool> fn_vDoc([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(18)")] string doc)
		{
			return ((System.Nullable<bool>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), doc).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_vEAN", IsComposable=true)]
		public System.Nullable<int> fn_vEAN([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(MAX)")] string number)
		{
			return ((System.Nullable<int>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), number).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_xmlImpressaoComprovanteTef", IsComposable=true)]
		public System.Xml.Linq.XElement fn_xmlImpressaoComprovanteTef([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idFaturaPag)
		{
			return ((System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idFaturaPag).ReturnValue));
		}
		#endregion
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
	}
}
#pragma warning restore 1591
