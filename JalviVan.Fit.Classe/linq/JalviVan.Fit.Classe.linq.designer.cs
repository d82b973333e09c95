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
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbProdutoKits")]
		public int sp_tbProdutoKits([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idKit, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idProdutoKit, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(21,10)")] System.Nullable<decimal> qtd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> adMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idKit, idProduto, idProdutoKit, qtd, adMov, idUsuario, idLojaMaster, ret, retId);
			ret = ((string)(result.GetParameterValue(8)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(9)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbProdutoManutencao")]
		public int sp_tbProdutoManutencao([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tptable, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string comando, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] ref System.Xml.Linq.XElement retXml, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tptable, comando, idUsuario, idLojaMaster, retXml, ret, retId);
			retXml = ((System.Xml.Linq.XElement)(result.GetParameterValue(4)));
			ret = ((string)(result.GetParameterValue(5)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(6)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbProdutoNcms")]
		public int sp_tbProdutoNcms([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idNcm, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(8)")] string codigo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(7)")] string cest, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string descNcm, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,3)")] System.Nullable<decimal> pTribManual, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,3)")] System.Nullable<decimal> pTribFedNac, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,3)")] System.Nullable<decimal> pTribFedImp, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,3)")] System.Nullable<decimal> pTribEst, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,3)")] System.Nullable<decimal> pTribMun, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dhReferencia, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idNcm, codigo, cest, descNcm, pTribManual, pTribFedNac, pTribFedImp, pTribEst, pTribMun, dhReferencia, idUsuario, idLojaMaster, ret, retId);
			ret = ((string)(result.GetParameterValue(13)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(14)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbProdutoPagamentos")]
		public int sp_tbProdutoPagamentos([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idPagamento, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string descPagamento, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idPagamento, descPagamento, idUsuario, idLojaMaster, ret, retId);
			ret = ((string)(result.GetParameterValue(5)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(6)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbProdutoSubItens")]
		public int sp_tbProdutoSubItens([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idSubItem, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idItem, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idModificador, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpSubItem, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> ordem, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,4)")] System.Nullable<decimal> fator, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> qtd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> qtdMin, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> qtdMax, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idSubItem, idProduto, idItem, idModificador, tpSubItem, ordem, fator, qtd, qtdMin, qtdMax, idUsuario, idLojaMaster, ret, retId);
			ret = ((string)(result.GetParameterValue(13)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(14)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbPromocaoDados")]
		public int sp_tbPromocaoDados([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idPromocao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string descPromocao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dInicio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> hInicio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> hFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> diasSemana, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> vMinimo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> indStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> limite, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idPromocao, descPromocao, dInicio, dFinal, hInicio, hFinal, diasSemana, vMinimo, indStatus, limite, idUsuario, idLojaMaster, ret, retId);
			ret = ((string)(result.GetParameterValue(13)));
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(14)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_msg", IsComposable=true)]
		public string config_msg([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> num, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] string msg)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), num, msg).ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fn_xmlPrecoBicos", IsComposable=true)]
		public System.Xml.Linq.XElement fn_xmlPrecoBicos([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> forcarAtualizacao)
		{
			return ((System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), forcarAtualizacao).ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_retCaixaConfigPdv", IsComposable=true)]
		public string config_retCaixaConfigPdv([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cod)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), cod).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_retLojaConfigPdv", IsComposable=true)]
		public string config_retLojaConfigPdv([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cod)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), cod).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_retPermissao", IsComposable=true)]
		public System.Nullable<int> config_retPermissao([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> codOpcao)
		{
			return ((System.Nullable<int>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idUsuario, idLojaMaster, codOpcao).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.config_retPermissaoValor", IsComposable=true)]
		public string config_retPermissaoValor([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> codOpcao)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idUsuario, idLojaMaster, codOpcao).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fc_retCalcValorProd", IsComposable=true)]
		public IQueryable<fc_retCalcValorProdResult> fc_retCalcValorProd([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> truncar, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(21,10)")] System.Nullable<decimal> vOrig, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(21,10)")] System.Nullable<decimal> vUnCom, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,4)")] System.Nullable<decimal> qCom, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> vProd)
		{
			return this.CreateMethodCallQuery<fc_retCalcValorProdResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), truncar, vOrig, vUnCom, qCom, vProd);
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fc_retCalcValorProdCodigoVariacao", IsComposable=true)]
		public IQueryable<fc_retCalcValorProdCodigoVariacaoResult> fc_retCalcValorProdCodigoVariacao([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(60)")] string codigoProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,4)")] System.Nullable<decimal> qCom, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,4)")] System.Nullable<decimal> vOrig)
		{
			return this.CreateMethodCallQuery<fc_retCalcValorProdCodigoVariacaoResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idProduto, codigoProduto, qCom, vOrig);
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fc_retPagamentoDados", IsComposable=true)]
		public IQueryable<fc_retPagamentoDadosResult> fc_retPagamentoDados([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov)
		{
			return this.CreateMethodCallQuery<fc_retPagamentoDadosResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov);
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fc_retProdutoCodigoPreco", IsComposable=true)]
		public IQueryable<fc_retProdutoCodigoPrecoResult> fc_retProdutoCodigoPreco([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idCodigo)
		{
			return this.CreateMethodCallQuery<fc_retProdutoCodigoPrecoResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idProduto, idCodigo);
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fc_retPromocao", IsComposable=true)]
		public IQueryable<fc_retPromocaoResult> fc_retPromocao([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov)
		{
			return this.CreateMethodCallQuery<fc_retPromocaoResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov);
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fc_retPromocaoDePor", IsComposable=true)]
		public System.Nullable<decimal> fc_retPromocaoDePor([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dReferencia)
		{
			return ((System.Nullable<decimal>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idProduto, dReferencia).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fc_retPromocaoDePorCompleto", IsComposable=true)]
		public IQueryable<fc_retPromocaoDePorCompletoResult> fc_retPromocaoDePorCompleto([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(60)")] string codProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dReferencia, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idCliente)
		{
			return this.CreateMethodCallQuery<fc_retPromocaoDePorCompletoResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idProduto, codProduto, dReferencia, idCliente);
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fc_retRecepcoesErros", IsComposable=true)]
		public IQueryable<fc_retRecepcoesErrosResult> fc_retRecepcoesErros()
		{
			return this.CreateMethodCallQuery<fc_retRecepcoesErrosResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fc_retSchema", IsComposable=true)]
		public string fc_retSchema()
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod()))).ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fc_retXMLFidelidadePendentes", IsComposable=true)]
		public System.Xml.Linq.XElement fc_retXMLFidelidadePendentes([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(14)")] string docCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dFinal)
		{
			return ((System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idCliente, docCliente, dInicial, dFinal).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fc_retXMLFidelidadeVendas", IsComposable=true)]
		public System.Xml.Linq.XElement fc_retXMLFidelidadeVendas([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(14)")] string docCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dFinal)
		{
			return ((System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idCliente, docCliente, dInicial, dFinal).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.fc_retXMLProdutoEstoques", IsComposable=true)]
		public IQueryable<fc_retXMLProdutoEstoquesResult> fc_retXMLProdutoEstoques([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(20)")] string codProduto)
		{
			return this.CreateMethodCallQuery<fc_retXMLProdutoEstoquesResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idProduto, codProduto);
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ff_retImpressaoSetorSubItensJson", IsComposable=true)]
		public string ff_retImpressaoSetorSubItensJson([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idProd)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idProd).ReturnValue));
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ff_retSintegra", IsComposable=true)]
		public IQueryable<ff_retSintegraResult> ff_retSintegra([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dhIni, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dhFim, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLoja, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dhInventario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> impostosZerados, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> outrosZerados)
		{
			return this.CreateMethodCallQuery<ff_retSintegraResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), dhIni, dhFim, idLoja, dhInventario, impostosZerados, outrosZerados);
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ff_xmlECF", IsComposable=true)]
		public IQueryable<ff_xmlECFResult> ff_xmlECF([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov)
		{
			return this.CreateMethodCallQuery<ff_xmlECFResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov);
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ff_xmlNFeAutXml", IsComposable=true)]
		public System.Xml.Linq.XElement ff_xmlNFeAutXml([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4)")] string versao)
		{
			return ((System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov, versao).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ff_xmlNFeCobDub", IsComposable=true)]
		public System.Xml.Linq.XElement ff_xmlNFeCobDub([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4)")] string vesao)
		{
			return ((System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov, vesao).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ff_xmlNFeDest", IsComposable=true)]
		public System.Xml.Linq.XElement ff_xmlNFeDest([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> indID)
		{
			return ((System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov, indID).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ff_xmlNFeDet", IsComposable=true)]
		public System.Xml.Linq.XElement ff_xmlNFeDet([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> indID)
		{
			return ((System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov, indID).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ff_xmlNFeEmit", IsComposable=true)]
		public System.Xml.Linq.XElement ff_xmlNFeEmit([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> indID)
		{
			return ((System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov, indID).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ff_xmlNFeIde", IsComposable=true)]
		public System.Xml.Linq.XElement ff_xmlNFeIde([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> indContingencia, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> indID)
		{
			return ((System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov, indContingencia, indID).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ff_xmlNFeInfIntermed", IsComposable=true)]
		public System.Xml.Linq.XElement ff_xmlNFeInfIntermed([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4)")] string versao)
		{
			return ((System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov, versao).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ff_xmlNFeInutilizacao", IsComposable=true)]
		public System.Xml.Linq.XElement ff_xmlNFeInutilizacao([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idCaixa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nnfIni, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nnfFim, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] string xJustificativa)
		{
			return ((System.Xml.Linq.XElement)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov, idCaixa, nnfIni, nnfFim, xJustificativa).ReturnValue));
		}
	}
}
#pragma warning restore 1591
