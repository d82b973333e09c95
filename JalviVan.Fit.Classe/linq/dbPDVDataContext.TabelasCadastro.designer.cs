#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Reflection;
	using System.Linq.Expressions;
	using System;
	
	public partial class dbPDVDataContext : System.Data.Linq.DataContext
	{
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbCadastroLogins")]
		public int sp_tbCadastroLogins([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLogin, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idCadastro, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(120)")] string login, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] string senha, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string lembrete, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idLogin, idCadastro, login, senha, lembrete, idUsuario, idLojaMaster, ret, retId);
			ret = ((string)(result.GetParameterValue(8)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(9)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbCaixaConfigs")]
		public int sp_tbCaixaConfigs([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idCaixa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cod, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string vConfig, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idCaixa, cod, vConfig, idUsuario, idLojaMaster, ret, retId);
			ret = ((string)(result.GetParameterValue(5)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(6)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbCaixaDados")]
		public int sp_tbCaixaDados([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idCaixa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> numCaixa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string chave, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> indStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idCaixa, numCaixa, chave, indStatus, idUsuario, idLojaMaster, ret, retId);
			ret = ((string)(result.GetParameterValue(7)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(8)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbCaixaMaster")]
		public int sp_tbCaixaMaster([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cod, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string vConfig, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), cod, vConfig, ret, retId);
			ret = ((string)(result.GetParameterValue(2)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(3)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbCampanhaSincs")]
		public int sp_tbCampanhaSincs([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> id, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpIntegracao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(400)")] string tabela, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(40)")] string referencia, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] string retorno, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idEnvio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, id, tpIntegracao, tabela, referencia, retorno, idEnvio, idUsuario, idLojaMaster, ret, retid);
			ret = ((string)(result.GetParameterValue(9)));
			retid = ((System.Nullable<System.Guid>)(result.GetParameterValue(10)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbEtiquetaDados")]
		public int sp_tbEtiquetaDados([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idEtiqueta, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string descEtiqueta, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] string script, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> qCol, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] string campos, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idEtiqueta, descEtiqueta, script, qCol, campos, idUsuario, idLojaMaster, ret, retId);
			ret = ((string)(result.GetParameterValue(8)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(9)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbFinPag")]
		public int sp_tbFinPag([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idFinPag, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idPag, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> data, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string numDoc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string historico, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> valor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> vDescAcresc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement xmlFin, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idFinPag, idPag, data, numDoc, historico, valor, vDescAcresc, xmlFin, idUsuario, idLojaMaster, ret, retId);
			ret = ((string)(result.GetParameterValue(11)));
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(12)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbLojaConfigs")]
		public int sp_tbLojaConfigs([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cod, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string vConfig, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), cod, vConfig, idUsuario, idLojaMaster, ret, retId);
			ret = ((string)(result.GetParameterValue(4)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(5)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbLojaDados")]
		public int sp_tbLojaDados([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLoja, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(14)")] string doc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(15)")] string ie, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string xNome, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string fant, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(8)")] string cep, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string xLgr, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string nro, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string xCpl, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string xBairro, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cMun, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string xMun, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(2)")] string uf, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string fone, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string email, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string site, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> crt, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpRegimeIBSCBS, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idLoja, doc, ie, xNome, fant, cep, xLgr, nro, xCpl, xBairro, cMun, xMun, uf, fone, email, site, crt, tpRegimeIBSCBS, idUsuario, idLojaMaster, ret, retId);
			ret = ((string)(result.GetParameterValue(21)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(22)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbModificadorDados")]
		public int sp_tbModificadorDados([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idModificador, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string descModificador, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpValor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idModificador, descModificador, tpValor, idUsuario, idLojaMaster, ret, retId);
			ret = ((string)(result.GetParameterValue(6)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(7)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbModificadorProdutos")]
		public int sp_tbModificadorProdutos([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idModProd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idModificador, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> ordem, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> valor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idModProd, idModificador, idProduto, ordem, valor, idUsuario, idLojaMaster, ret, retId);
			ret = ((string)(result.GetParameterValue(8)));
			retId = ((System.Nullable<int>)(result.GetParameterValue(9)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbMovDados")]
		public int sp_tbMovDados([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idTransp, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idOperador, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4)")] string versao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(47)")] string id, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cUf, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cNf, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string natOp, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> indPag, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> mod, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> serie, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nNf, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dhEmi, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dhSaiEnt, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpNF, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idDest, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cMunFG, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpImp, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpEmis, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cDV, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpAmb, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> finNFe, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> indFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> indPres, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(20)")] string verProc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string schema, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] string infCpl, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(2000)")] string infAdFisco, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> infIntermed, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(14)")] string infInterDoc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string infInterIdCadTran, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(100)")] string nroIdentificacao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idEnvio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov, idTransp, idOperador, tpMov, versao, id, cUf, cNf, natOp, indPag, mod, serie, nNf, dhEmi, dhSaiEnt, tpNF, idDest, cMunFG, tpImp, tpEmis, cDV, tpAmb, finNFe, indFinal, indPres, verProc, schema, infCpl, infAdFisco, infIntermed, infInterDoc, infInterIdCadTran, nroIdentificacao, idEnvio, idUsuario, idLojaMaster, ret, retId);
			ret = ((string)(result.GetParameterValue(36)));
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(37)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbMovDadosInserir")]
		public int sp_tbMovDadosInserir([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idSessao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idOperador, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idVendedor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idDest, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(20)")] string docDest, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idTransp, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idTabPreco, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idProduto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string cProd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(120)")] string xProd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,4)")] System.Nullable<decimal> qCom, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> vProd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> vDesc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> vOutro, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> pDesc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> pOutro, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(2000)")] string infAdProd, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] ref System.Xml.Linq.XElement retXml, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idSessao, idOperador, idVendedor, idDest, docDest, idTransp, idTabPreco, idProduto, cProd, xProd, qCom, vProd, vDesc, vOutro, pDesc, pOutro, infAdProd, idUsuario, idLojaMaster, retXml, ret, retId);
			retXml = ((System.Xml.Linq.XElement)(result.GetParameterValue(19)));
			ret = ((string)(result.GetParameterValue(20)));
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(21)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbMovDest")]
		public int sp_tbMovDest([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idCadastro, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idRegime, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(20)")] string doc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> indIEDest, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(15)")] string ie, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string xNome, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(14)")] string fone, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string email, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(8)")] string cep, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string xLgr, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string nro, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string xCpl, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string referencia, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string xBairro, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cMun, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string xMun, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(2)")] string uf, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cPais, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string xPais, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtNasc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov, idCadastro, idRegime, doc, indIEDest, ie, xNome, fone, email, cep, xLgr, nro, xCpl, referencia, xBairro, cMun, xMun, uf, cPais, xPais, dtNasc, idUsuario, idLojaMaster, ret, retId);
			ret = ((string)(result.GetParameterValue(23)));
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(24)));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbMovEnvioXmls")]
		public int sp_tbMovEnvioXmls([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpXml, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement arqXml, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idEnvio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tpXml, arqXml, idEnvio, ret, retId);
			ret = ((string)(result.GetParameterValue(3)));
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(4)));
			return ((int)(result.ReturnValue));
		}
	}
}
#pragma warning restore 1591
