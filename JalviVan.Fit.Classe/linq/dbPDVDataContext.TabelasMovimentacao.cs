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
		/// <summary>Pagamentos das Faturas</summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbMovFaturaPags")]
		public int sp_tbMovFaturaPags([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idFaturaPag,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idFatura,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idPag,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idPlano,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> qParc,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(21,10)")] System.Nullable<decimal> vDesc,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(21,10)")] System.Nullable<decimal> vAcresc,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> vPago,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retid)
		{
			// GetCurrentMethod hands LINQ to SQL this very method, and LINQ to SQL reads its
			// attributes to build the dbo.sp_tbMovFaturaPags command. The argument list must match
			// the signature in count and order. The SQL parameter names come from the C# parameter
			// names, so renaming one changes what the procedure receives. The ref arguments ret
			// and retid are mapped as in/out parameters, so their current values are sent as well.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idFaturaPag, idFatura, idPag, idPlano, qParc, vDesc, vAcresc, vPago, idUsuario, idLojaMaster, ret, retid);
			// Index 11 is ret's place in the signature: indAcao 0, idFaturaPag 1, up through
			// idLojaMaster 10, then ret 11. Adding, removing or reordering any parameter before it
			// shifts this index. A null output casts to a null string.
			ret = ((string)(result.GetParameterValue(11)));
			// Index 12 is retid, the last parameter. Casting a null object to a nullable Guid
			// gives a null retid rather than an exception.
			retid = ((System.Nullable<System.Guid>)(result.GetParameterValue(12)));
			// ReturnValue holds the procedure's RETURN code unboxed to int. The procedure itself
			// decides what each code means, so the code passes it back untouched.
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>Retornos de Transações TEF</summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbMovFaturaTefs")]
		public int sp_tbMovFaturaTefs([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idFaturaTef,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idFaturaPag,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpTransacao,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpComando,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(40)")] string idTef,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(20)")] string codNSU,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(20)")] string codAut,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dRetorno,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string codControle,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(40)")] string msgOperador,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string viaCliente,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string viaEstabelecimento,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpConfirmacao,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(19)")] string numCartao,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(15)")] string bandeira,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> indStatus,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] string arqRetorno,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(20)")] string rede,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(20)")] string financiamento,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idEnvioPag,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			// Sends 25 arguments, each sized by its DbType. The NVarChar(MAX) fields viaCliente
			// and viaEstabelecimento carry text of any length. The fixed sizes, such as
			// NVarChar(19) for numCartao and NVarChar(20) for codNSU, codAut, rede and
			// financiamento, set the declared parameter length.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idFaturaTef, idFaturaPag, tpTransacao, tpComando, idTef, codNSU, codAut, dRetorno, codControle, msgOperador, viaCliente, viaEstabelecimento, tpConfirmacao, numCartao, bandeira, indStatus, arqRetorno, rede, financiamento, idEnvioPag, idUsuario, idLojaMaster, ret, retId);
			// The outputs sit after the 23 inputs: idUsuario is 21, idLojaMaster 22 and ret 23.
			// Inserting a new input anywhere above moves both reads.
			ret = ((string)(result.GetParameterValue(23)));
			// Index 24 is retId, the final parameter. Its C# spelling differs from retid in
			// sp_tbMovFaturaPags, and each sends the parameter name its own procedure is called
			// with.
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(24)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>Itens da Nota</summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbMovProd")]
		public int sp_tbMovProd([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idProd,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idOperador,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idVendedor,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idTabPreco,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idProduto,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string cProd,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(120)")] string xProd,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,4)")] System.Nullable<decimal> qCom,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> vProd,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> vDesc,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> vOutro,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> pDesc,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> pOutro,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(2000)")] string infAdProd,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] ref System.Xml.Linq.XElement retXml,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			// Besides ret and retId, this call passes retXml as an in/out Xml parameter. LINQ to
			// SQL converts the XElement to the SQL xml type on the way in and back on the way out.
			// The decimals keep separate scales: qCom is Decimal(16,4), so a quantity like 1.2345
			// fits, while the money and percentage fields are Decimal(15,2).
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idProd, idMov, idOperador, idVendedor, idTabPreco, idProduto, cProd, xProd, qCom, vProd, vDesc, vOutro, pDesc, pOutro, infAdProd, idUsuario, idLojaMaster, retXml, ret, retId);
			// The outputs are read in their signature order. Index 18 is retXml, right after
			// idLojaMaster at 17.
			retXml = ((System.Xml.Linq.XElement)(result.GetParameterValue(18)));
			// Index 19 is ret, between retXml and retId.
			ret = ((string)(result.GetParameterValue(19)));
			// Index 20 is retId, the last of the 21 parameters.
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(20)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>Alterar Vendedor dos Itens da Nota</summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbMovProdAlterarVendedor")]
		public int sp_tbMovProdAlterarVendedor([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idVendedor,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] ref System.Xml.Linq.XElement retXml,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			// Takes no action code and no item id, only the note's idMov and the new idVendedor
			// plus user and store. Whatever set of items gets the new seller is chosen inside the
			// procedure.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov, idVendedor, idUsuario, idLojaMaster, retXml, ret, retId);
			// With only four inputs (idMov 0 to idLojaMaster 3), retXml lands at index 4.
			retXml = ((System.Xml.Linq.XElement)(result.GetParameterValue(4)));
			// Index 5 is ret.
			ret = ((string)(result.GetParameterValue(5)));
			// Index 6 is retId, the last parameter.
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(6)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>Detalhamento de Combustíveis dos Itens da Nota</summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbMovProdComb")]
		public int sp_tbMovProdComb([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idProd,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(9)")] string cProdANP,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(95)")] string descANP,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(7,4)")] System.Nullable<decimal> pBio,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> indImport,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(2)")] string cUFOrig,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(7,4)")] System.Nullable<decimal> pOrig,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(7,4)")] System.Nullable<decimal> pGLP,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(7,4)")] System.Nullable<decimal> pGNn,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(7,4)")] System.Nullable<decimal> pGNi,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> vPart,
		[global::System.Data.Linq.Mapping.ParameterAttribute(Name="CODIF", DbType="NVarChar(21)")] string cODIF,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,4)")] System.Nullable<decimal> qTemp,
		[global::System.Data.Linq.Mapping.ParameterAttribute(Name="UFCons", DbType="NVarChar(2)")] string uFCons,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(2)")] string nBico,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nBomba,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nTanque,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,3)")] System.Nullable<decimal> vEncIni,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,3)")] System.Nullable<decimal> vEncFin,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			// cODIF and uFCons carry an explicit ParameterAttribute Name, so they go out as CODIF
			// and UFCons whatever the C# spelling. Renaming those C# parameters is harmless, but
			// renaming any other parameter changes the SQL name sent. Decimal(7,4) allows three
			// integer digits and four decimals, so 100.0000 and 12.3456 fit. The vEncIni and
			// vEncFin readings use Decimal(15,3).
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idProd, cProdANP, descANP, pBio, indImport, cUFOrig, pOrig, pGLP, pGNn, pGNi, vPart, cODIF, qTemp, uFCons, nBico, nBomba, nTanque, vEncIni, vEncFin, idUsuario, idLojaMaster, ret, retId);
			// Index 22 is ret, right after idUsuario 20 and idLojaMaster 21.
			ret = ((string)(result.GetParameterValue(22)));
			// Index 23 is retId, the 24th and last parameter.
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(23)));
			// Like every wrapper here, this returns the procedure's code and leaves all judgement
			// of it to the caller.
			return ((int)(result.ReturnValue));
		}

		/// <summary>Estoques dos itens da nota fiscal</summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbMovProdEstoques")]
		public int sp_tbMovProdEstoques([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idProdEstoque,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idProduto,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string cProd,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,4)")] System.Nullable<decimal> qCom,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(47)")] string idNf,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string xNome,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> vProd,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			// The stock row is keyed by idProdEstoque and described by idProduto, cProd, qCom,
			// idNf, xNome and vProd. No idMov or idProd is passed, so any link to a note item is
			// made inside the procedure. cProd is declared NVarChar(30) here.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idProdEstoque, idProduto, cProd, qCom, idNf, xNome, vProd, idUsuario, idLojaMaster, ret, retId);
			// Index 10 is ret, following idUsuario 8 and idLojaMaster 9.
			ret = ((string)(result.GetParameterValue(10)));
			// Index 11 is retId.
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(11)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>Ao emitir NFC-e força Importação da NF-e de Entrada</summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbMovProdImportacaoNFe")]
		public int sp_tbMovProdImportacaoNFe([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement xmlNFe,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] ref System.Xml.Linq.XElement retXmlDadosEmissao,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] ref System.Xml.Linq.XElement retXml,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			// Takes one input XML document and a user id, with no store id. The procedure answers
			// through two XML outputs, retXmlDadosEmissao and retXml, plus the usual ret and
			// retId.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), xmlNFe, idUsuario, retXmlDadosEmissao, retXml, ret, retId);
			// Index 2 is retXmlDadosEmissao, the first output after xmlNFe 0 and idUsuario 1.
			retXmlDadosEmissao = ((System.Xml.Linq.XElement)(result.GetParameterValue(2)));
			// Index 3 is retXml.
			retXml = ((System.Xml.Linq.XElement)(result.GetParameterValue(3)));
			// Index 4 is ret.
			ret = ((string)(result.GetParameterValue(4)));
			// Unlike the other wrappers, retId here is an Int parameter, so the cast is to a
			// nullable int. A boxed int or null converts cleanly, but a different boxed type such
			// as Guid would throw InvalidCastException. The cast therefore has to stay in step
			// with the DbType.
			retId = ((System.Nullable<int>)(result.GetParameterValue(5)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>Impostos dos Itens das Notas</summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbMovProdImpostos")]
		public int sp_tbMovProdImpostos([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idProd,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			// The only input is idProd, with no action code, user or store. All the procedure's
			// work is driven by that one item id.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idProd, ret, retId);
			// Index 1 is ret, directly after idProd 0.
			ret = ((string)(result.GetParameterValue(1)));
			// Index 2 is retId.
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(2)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>Informações específicas do produto ou serviço</summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbMovProdInfs")]
		public int sp_tbMovProdInfs([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idProd,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string descCampo,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(1000)")] string vCampo,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			// Sends one name/value pair for an item: descCampo holds up to 30 characters and
			// vCampo up to 1000. The user id is passed but no store id and no action code.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idProd, descCampo, vCampo, idUsuario, ret, retId);
			// Index 4 is ret, after idProd, descCampo, vCampo and idUsuario.
			ret = ((string)(result.GetParameterValue(4)));
			// Index 5 is retId.
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(5)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>Controle dos XML Importados / Exportados</summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbMovRecepcoes")]
		public int sp_tbMovRecepcoes([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idRecepcao,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idReg,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLoja,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idCaixa,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string chave,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpLanc,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpArqXml,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement arqXml,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			// Unlike most wrappers, this one takes idLoja and idCaixa but no idUsuario or
			// idLojaMaster. The key chave is NVarChar(MAX), so it is not length-limited. arqXml is
			// input only, so the XML is sent but not read back.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idRecepcao, idReg, idLoja, idCaixa, chave, tpLanc, tpArqXml, arqXml, ret, retId);
			// Index 9 is ret, right after arqXml 8.
			ret = ((string)(result.GetParameterValue(9)));
			// Index 10 is retId.
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(10)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>Atualiza o XML Importado / Exportado</summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbMovRecepcoesAtualizarXML")]
		public int sp_tbMovRecepcoesAtualizarXML([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idRecepcao,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement arqXml,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			// Identifies the stored record only by idRecepcao and sends the new arqXml as a plain
			// input. The method never returns the XML, only ret and retId.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idRecepcao, arqXml, idUsuario, idLojaMaster, ret, retId);
			// Index 4 is ret, after idRecepcao, arqXml, idUsuario and idLojaMaster.
			ret = ((string)(result.GetParameterValue(4)));
			// Index 5 is retId.
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(5)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>Sessões de Valores do Caixa</summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbMovSessoesValores")]
		public int sp_tbMovSessoesValores([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idValor,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idSessao,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idCaixa,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idPag,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idOperador,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idResponsavel,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpLancamento,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> vLanc,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(500)")] string obs,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement xmlAdic,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			// Sends 13 inputs before the two outputs. vLanc is Decimal(15,2), allowing thirteen
			// integer digits and two decimals, for example 1234.56. xmlAdic travels as an
			// input-only Xml parameter, and obs holds up to 500 characters.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idValor, idSessao, idCaixa, idPag, idOperador, idResponsavel, tpLancamento, vLanc, obs, xmlAdic, idUsuario, idLojaMaster, ret, retId);
			// Index 13 is ret, following idUsuario 11 and idLojaMaster 12.
			ret = ((string)(result.GetParameterValue(13)));
			// Index 14 is retId, the 15th parameter.
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(14)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>Fechamento dos valores da sessão Caixa</summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbMovSessoesValoresFechamento")]
		public int sp_tbMovSessoesValoresFechamento([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idSessao,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idPag,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> vLanc,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idOperador,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idResponsavel,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement xmlAdic,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement xmlSangrias,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			// Takes a single idPag and vLanc for the session plus two input XML documents, xmlAdic
			// and xmlSangrias. Any list of several amounts has to travel inside that XML, since
			// the signature has room for only one value.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idSessao, idPag, vLanc, idOperador, idResponsavel, xmlAdic, xmlSangrias, idUsuario, idLojaMaster, ret, retId);
			// Index 9 is ret, after the nine inputs from idSessao 0 to idLojaMaster 8.
			ret = ((string)(result.GetParameterValue(9)));
			// Index 10 is retId.
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(10)));
			return ((int)(result.ReturnValue));
		}

		/// <summary>Status das NF-e e NFC-e</summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbMovStatus")]
		public int sp_tbMovStatus([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpStatus,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement arqXml,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string nRef,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> retNumero,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string retTexto,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
		[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			// retNumero and retTexto are plain inputs despite their prefix. Only ret and retId are
			// ref parameters, so only those two come back from the procedure.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idMov, tpStatus, arqXml, nRef, retNumero, retTexto, idUsuario, idLojaMaster, ret, retId);
			// Index 9 is ret. retNumero at 5 and retTexto at 6 are never read from the result.
			ret = ((string)(result.GetParameterValue(9)));
			// Index 10 is retId, the last parameter.
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(10)));
			// Returns the procedure's RETURN code as in the other wrappers.
			return ((int)(result.ReturnValue));
		}
	}
}
#pragma warning restore 1591
