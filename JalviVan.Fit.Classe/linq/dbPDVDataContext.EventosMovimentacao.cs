/*
 * Declares typed wrappers over SQL Server stored procedures, attached to the LINQ to SQL data
 * context as one part of the partial class. Each method carries a FunctionAttribute with the
 * procedure name and a ParameterAttribute with the SQL type on every argument. ExecuteMethodCall
 * reads that metadata by reflecting on the current method and sends the arguments in declared
 * order. After the call, the method copies each ref argument back from the result by its
 * zero-based position. It then returns either the procedure's integer return code or a typed
 * result set. Most procedures share a pattern: an action flag, user and store ids as inputs, and a
 * text message plus an id as outputs.
 */
using System;
using System.Data.Linq;
using System.Data.SqlTypes;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Security.Policy;
using System.Xml;
using System.Xml.Linq;

namespace JalviVan.Fit.Classe.linq
{
    public partial class dbPDVDataContext : System.Data.Linq.DataContext
	{
		#region sp_evMovFaturas
		/// <summary>
		/// Maps this method to dbo.sp_evMovFaturas; the C# parameter names become the procedure
		/// parameter names because no Name is given on the ParameterAttributes.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evMovFaturas")]
		public int sp_evMovFaturas(
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> novoTpMov,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> novoNNF,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			// Arguments must be passed in exactly the order the parameters are declared, because
			// LINQ to SQL pairs values with the reflected parameter list by position. The ref
			// arguments ret and retId become input-output parameters, so whatever the caller put
			// in them is also sent.
			IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodBase.GetCurrentMethod(), indAcao, idMov, novoTpMov, novoNNF, idUsuario, idLojaMaster, ret, retId);
			// Index 6 is ret's position in the signature: indAcao 0, idMov 1, novoTpMov 2, novoNNF
			// 3, idUsuario 4, idLojaMaster 5, ret 6. Adding a parameter before it means changing
			// this index too.
			ret = ((string)(result.GetParameterValue(6)));
			// retId sits at position 7, right after ret; a SQL NULL output comes back as a null
			// Guid.
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(7)));
			// The result's ReturnValue holds the integer from the procedure's RETURN statement,
			// which is the method's own return value.
			return ((int)(result.ReturnValue));
		}
		#endregion
		#region sp_evMovFaturaTroco
		/// <summary>
		/// Wraps dbo.sp_evMovFaturaTroco, which takes an invoice id in place of a movement id and
		/// needs no new type or number fields.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evMovFaturaTroco")]
		public int sp_evMovFaturaTroco(
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idFatura,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			// The six values follow the declared order; ret and retId are sent as input-output
			// parameters.
			IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodBase.GetCurrentMethod(), indAcao, idFatura, idUsuario, idLojaMaster, ret, retId);
			// With six parameters, ret is at position 4 (indAcao 0, idFatura 1, idUsuario 2,
			// idLojaMaster 3).
			ret = ((string)(result.GetParameterValue(4)));
			// retId follows ret at position 5.
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(5)));
			// Returns the procedure's RETURN code.
			return ((int)(result.ReturnValue));
		}
		#endregion
		#region sp_evMovInfCpl
		/// <summary>
		/// Wraps dbo.sp_evMovInfCpl, which sends a free-text field of up to 4000 characters for one
		/// movement, chosen by idMov.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evMovInfCpl")]
		public int sp_evMovInfCpl(
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] string infCpl,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retid)
		{
			// The output parameter here is spelled retid in lower case, and that spelling is also
			// what goes to the database as the parameter name.
			IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodBase.GetCurrentMethod(), indAcao, idMov, infCpl, idUsuario, idLojaMaster, ret, retid);
			// infCpl at position 2 pushes ret to position 5.
			ret = ((string)(result.GetParameterValue(5)));
			// retid is read back from position 6.
			retid = ((System.Nullable<System.Guid>)(result.GetParameterValue(6)));
			// Returns the integer RETURN code of the procedure.
			return ((int)(result.ReturnValue));
		}
		#endregion
		#region sp_evMovProd
		/// <summary>
		/// Wraps dbo.sp_evMovProd, the widest call here, carrying one product line of a movement.
		/// It has ids, code and name, a unit price at Decimal(21,10) and quantity at Decimal(16,4).
		/// Amounts, discounts and surcharges are at Decimal(15,2), which allows at most 13 digits
		/// before the decimal point. The line also carries a parent line id, type and end-use
		/// flags, and extra text.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evMovProd")]
		public int sp_evMovProd(
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idProd,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idOperador,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idVendedor,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idTabPreco,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idProduto,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(60)")] string cProd,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(120)")] string xProd,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(21,10)")] System.Nullable<decimal> vUnCom,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,4)")] System.Nullable<decimal> qCom,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> vProd,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> vDesc,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> vOutro,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> pDesc,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(15,2)")] System.Nullable<decimal> pOutro,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idProdPai,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpProduto,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> indFin,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(2000)")] string infAdProd,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] ref System.Xml.Linq.XElement retXml,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			// All 25 arguments are listed in signature order; a value moved out of place here
			// would be sent to the wrong procedure parameter with no compile error whenever the
			// types happen to match.
			IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodBase.GetCurrentMethod(), indAcao, idProd, idMov, idOperador, idVendedor, idTabPreco, idProduto, cProd, xProd, vUnCom, qCom, vProd, vDesc, vOutro, pDesc, pOutro, idProdPai, tpProduto, indFin, infAdProd, idUsuario, idLojaMaster, retXml, ret, retId);
			// retXml is the first of three outputs and sits at position 22, after the 22 inputs
			// numbered 0 to 21 (indAcao 0 through idLojaMaster 21).
			retXml = ((System.Xml.Linq.XElement)(result.GetParameterValue(22)));
			// ret is at position 23.
			ret = ((string)(result.GetParameterValue(23)));
			// retId is the last parameter, at position 24.
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(24)));
			// Returns the procedure's RETURN code; the XML, text and id come back only through the
			// ref arguments above.
			return ((int)(result.ReturnValue));
		}
		#endregion
		#region sp_evMovProdImpNFe
		/// <summary>
		/// Wraps dbo.sp_evMovProdImpNFe, which receives a whole XML document as one Xml parameter
		/// together with the user and store ids.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evMovProdImpNFe")]
		public int sp_evMovProdImpNFe(
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement xmlNFe,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			// The XElement is passed as is and sent as the Xml parameter; ret and retId go as
			// input-output parameters.
			IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodBase.GetCurrentMethod(), xmlNFe, idUsuario, idLojaMaster, ret, retId);
			// ret is at position 3, after xmlNFe 0, idUsuario 1 and idLojaMaster 2.
			ret = ((string)(result.GetParameterValue(3)));
			// Unlike the movement procedures above, this one returns its id as a nullable int
			// rather than a Guid, so the cast must match the declared Int type.
			retId = ((System.Nullable<int>)(result.GetParameterValue(4)));
			// Returns the procedure's RETURN code.
			return ((int)(result.ReturnValue));
		}
		#endregion
		#region sp_evMovProdPromocoes
		/// <summary>
		/// Wraps dbo.sp_evMovProdPromocoes, called with only a movement id and the user id; it
		/// takes no store id and no action flag.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evMovProdPromocoes")]
		public int sp_evMovProdPromocoes(
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			// The four values are passed in declared order, with ret and retId as input-output
			// parameters.
			IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodBase.GetCurrentMethod(), idMov, idUsuario, ret, retId);
			// ret is at position 2.
			ret = ((string)(result.GetParameterValue(2)));
			// retId is at position 3.
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(3)));
			// Returns the procedure's RETURN code.
			return ((int)(result.ReturnValue));
		}
		#endregion
		#region sp_evMovProdSubItens
		/// <summary>
		/// Wraps dbo.sp_evMovProdSubItens, the only call here that both returns a typed result set
		/// of sp_evMovProdSubItensResult rows and fills output parameters. The outputs include a
		/// second XML value, retXml.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evMovProdSubItens")]
		public ISingleResult<sp_evMovProdSubItensResult> sp_evMovProdSubItens(
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement xml,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] ref System.Xml.Linq.XElement retXml)
		{
			// xml is the only pure input; ret, retId and retXml follow it as input-output
			// parameters.
			IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodBase.GetCurrentMethod(), xml, ret, retId, retXml);
			// ret is at position 1, directly after xml.
			ret = ((string)(result.GetParameterValue(1)));
			// retId is at position 2.
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(2)));
			// retXml is the last parameter, at position 3.
			retXml = ((System.Xml.Linq.XElement)(result.GetParameterValue(3)));
			// Here ReturnValue is the row sequence rather than an int, so the cast is to
			// ISingleResult; callers get the rows by enumerating it.
			return ((ISingleResult<sp_evMovProdSubItensResult>)(result.ReturnValue));
		}
		#endregion
		#region sp_evMovRecepcaoCorrecao
		/// <summary>
		/// Wraps dbo.sp_evMovRecepcaoCorrecao, which takes a reception id, an error code, a posting
		/// type and a flag. It also takes three NVarChar(MAX) text values, which are not limited to
		/// 4000 characters the way ret is.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evMovRecepcaoCorrecao")]
		public int sp_evMovRecepcaoCorrecao(
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idRecepcao,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> codErro,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpLancamento,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> passaValorErro,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string valorErro,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string indErroXml,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string valor,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retid)
		{
			// Eleven values are passed in signature order; retid is declared as Int here, not
			// UniqueIdentifier.
			IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodBase.GetCurrentMethod(), idRecepcao, codErro, tpLancamento, passaValorErro, valorErro, indErroXml, valor, idUsuario, idLojaMaster, ret, retid);
			// ret is at position 9, after the nine inputs idRecepcao 0 through idLojaMaster 8.
			ret = ((string)(result.GetParameterValue(9)));
			// retid is at position 10 and is read as a nullable int.
			retid = ((System.Nullable<int>)(result.GetParameterValue(10)));
			// Returns the procedure's RETURN code.
			return ((int)(result.ReturnValue));
		}
		#endregion
		#region sp_evMovRetornarPuloNumeracao
		/// <summary>
		/// Wraps dbo.sp_evMovRetornarPuloNumeracao, a read-only query over a date-time range, a
		/// movement type and a register number. It has no output parameters and returns its rows as
		/// sp_evMovRetornarPuloNumeracaoResult.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evMovRetornarPuloNumeracao")]
		public ISingleResult<sp_evMovRetornarPuloNumeracaoResult> sp_evMovRetornarPuloNumeracao(
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dhIni,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dhFim,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpMov,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nroCaixa)
		{
			// Any of the four nullable inputs can be left null and is then sent as SQL NULL; how
			// the procedure treats a null bound is decided on the database side.
			IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodBase.GetCurrentMethod(), dhIni, dhFim, tpMov, nroCaixa);
			// ReturnValue holds the row sequence, which is returned without being read here.
			return ((ISingleResult<sp_evMovRetornarPuloNumeracaoResult>)(result.ReturnValue));
		}
		#endregion
		#region sp_evMovStatus
		/// <summary>
		/// Wraps dbo.sp_evMovStatus, which records a status change for a movement. The call carries
		/// an XML file, a numeric and a text return from an outside service, and a contingency
		/// flag. It has the most outputs of any method here: message, id, a 47-character document
		/// id, a status type and XML.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evMovStatus")]
		public int sp_evMovStatus(
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement arqXml,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> retNumero,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string retTexto,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> indContingencia,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(47)")] ref string retIdNFe,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retTpStatus,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] ref System.Xml.Linq.XElement retXml)
		{
			// The eight inputs come first and the five input-output values after them, matching
			// the declaration.
			IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodBase.GetCurrentMethod(), indAcao, idMov, arqXml, retNumero, retTexto, indContingencia, idUsuario, idLojaMaster, ret, retId, retIdNFe, retTpStatus, retXml);
			// ret is at position 8, right after the inputs indAcao 0 through idLojaMaster 7.
			ret = ((string)(result.GetParameterValue(8)));
			// retId is at position 9.
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(9)));
			// retIdNFe is at position 10; its NVarChar(47) type caps the text the database can
			// return in it.
			retIdNFe = ((string)(result.GetParameterValue(10)));
			// retTpStatus is at position 11, read as a nullable int.
			retTpStatus = ((System.Nullable<int>)(result.GetParameterValue(11)));
			// retXml is the last parameter, at position 12.
			retXml = ((System.Xml.Linq.XElement)(result.GetParameterValue(12)));
			// Returns the procedure's RETURN code.
			return ((int)(result.ReturnValue));
		}
		#endregion
		#region sp_evPromocoesIntegracao
		/// <summary>
		/// Wraps dbo.sp_evPromocoesIntegracao, which sends an XML block of promotion data for one
		/// movement.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evPromocoesIntegracao")]
		public int sp_evPromocoesIntegracao(
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement xmlPromo, 
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, 
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			// idMov, xmlPromo and idUsuario are inputs; ret and retId are input-output parameters.
			IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodBase.GetCurrentMethod(), idMov, xmlPromo, idUsuario, ret, retId);
			// ret is at position 3.
			ret = ((string)(result.GetParameterValue(3)));
			// retId is at position 4, as a Guid.
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(4)));
			// Returns the procedure's RETURN code.
			return ((int)(result.ReturnValue));
		}
		#endregion
		#region sp_preparacaoPreProcessamentoCarga
		/// <summary>
		/// Wraps dbo.sp_preparacaoPreProcessamentoCarga, keyed only by a system id.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_preparacaoPreProcessamentoCarga")]
		public int sp_preparacaoPreProcessamentoCarga(
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idSistema,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			// idSistema is sent as the single input, followed by the two input-output values.
			IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodBase.GetCurrentMethod(), idSistema, ret, retId);
			// ret is at position 1.
			ret = ((string)(result.GetParameterValue(1)));
			// retId is at position 2 and is an int for this procedure.
			retId = ((System.Nullable<int>)(result.GetParameterValue(2)));
			// Returns the procedure's RETURN code.
			return ((int)(result.ReturnValue));
		}
		#endregion
		#region sp_reenviarServidor
		/// <summary>
		/// Wraps dbo.sp_reenviarServidor; dInicio is typed Date, so only the date part of the
		/// DateTime reaches the procedure.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_reenviarServidor")]
		public int sp_reenviarServidor(
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> dInicio,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			// dInicio is sent first, then ret and retId as input-output parameters.
			IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodBase.GetCurrentMethod(), dInicio, ret, retId);
			// ret is at position 1.
			ret = ((string)(result.GetParameterValue(1)));
			// retId is at position 2, as an int.
			retId = ((System.Nullable<int>)(result.GetParameterValue(2)));
			// Returns the procedure's RETURN code.
			return ((int)(result.ReturnValue));
		}
		#endregion
		#region sp_relHistoricoMovimentacoes
		/// <summary>
		/// Wraps dbo.sp_relHistoricoMovimentacoes, a report filtered by type, date range, number,
		/// register, recipient, product fields, XML lists and a value range. Parameters with an
		/// explicit Name (Prod, Vendedor, Categoria, SubCategoria, Marca, FormaPag, ValorInicial,
		/// ValorFinal) are sent under that capitalised name instead of the C# name. tpRelatorio is
		/// a TinyInt, so it only holds 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_relHistoricoMovimentacoes")]
		public int sp_relHistoricoMovimentacoes(
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> tpRelatorio,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> dInicial,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> dFinal,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nNf,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> numCaixa,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(50)")] string destDoc,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(120)")] string destNome,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> indDoc,
			[global::System.Data.Linq.Mapping.ParameterAttribute(Name = "Prod", DbType="NVarChar(120)")] string prod,
			[global::System.Data.Linq.Mapping.ParameterAttribute(Name = "Vendedor", DbType="NVarChar(120)")] string vendedor,
			[global::System.Data.Linq.Mapping.ParameterAttribute(Name = "Categoria", DbType="NVarChar(120)")] string categoria,
			[global::System.Data.Linq.Mapping.ParameterAttribute(Name = "SubCategoria", DbType="NVarChar(120)")] string subCategoria,
			[global::System.Data.Linq.Mapping.ParameterAttribute(Name = "Marca", DbType="NVarChar(120)")] string marca,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement tpMov,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement tpStatus,
			[global::System.Data.Linq.Mapping.ParameterAttribute(Name="FormaPag", DbType="Xml")] System.Xml.Linq.XElement formaPag,
			[global::System.Data.Linq.Mapping.ParameterAttribute(Name="ValorInicial", DbType="Decimal(15,2)")] System.Nullable<decimal> valorInicial,
			[global::System.Data.Linq.Mapping.ParameterAttribute(Name="ValorFinal", DbType="Decimal(15,2)")] System.Nullable<decimal> valorFinal)
		{
			// All eighteen filters are passed in declared order; a filter left null is sent as SQL
			// NULL.
			IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodBase.GetCurrentMethod(), tpRelatorio, dInicial, dFinal, nNf, numCaixa, destDoc, destNome, indDoc, prod, vendedor, categoria, subCategoria, marca, tpMov, tpStatus, formaPag, valorInicial, valorFinal);
			// Only the integer RETURN code is surfaced, since the method declares no output
			// parameters and no result type.
			return ((int)(result.ReturnValue));
		}
		#endregion
		#region sp_tbApiConfigs
		/// <summary>
		/// Wraps dbo.sp_tbApiConfigs, which pairs a numeric code with a configuration value of
		/// unlimited NVarChar(MAX) length.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbApiConfigs")]
		public int sp_tbApiConfigs(
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cod,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string vConfig,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			// The four inputs come first, then ret and retId as input-output parameters.
			IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodBase.GetCurrentMethod(), cod, vConfig, idUsuario, idLojaMaster, ret, retId);
			// ret is at position 4.
			ret = ((string)(result.GetParameterValue(4)));
			// retId is at position 5, as an int.
			retId = ((System.Nullable<int>)(result.GetParameterValue(5)));
			// Returns the procedure's RETURN code.
			return ((int)(result.ReturnValue));
		}
		#endregion
		#region sp_tbCadastroDados
		/// <summary>
		/// Wraps dbo.sp_tbCadastroDados, which carries a full registration record: action flag,
		/// ids, document and state registration, name, address fields, municipality code, phone,
		/// email, status, birth date and credit limit. The field lengths in the attributes, such as
		/// NVarChar(8) for cep and NVarChar(2) for uf, are the sizes the parameters are declared
		/// with.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.sp_tbCadastroDados")]
		public int sp_tbCadastroDados(
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Char(1)")] System.Nullable<char> indAcao,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] System.Nullable<int> idCadastro,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] System.Nullable<int> idPagamento,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(30)")] string descRegime, 
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] System.Nullable<int> tpCadastro, 
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(20)")] string doc, 
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] System.Nullable<int> indIEDest,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(15)")] string ie,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(60)")] string xNome, 
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(8)")] string cep,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(60)")] string xLgr,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(60)")] string nro,  
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(60)")] string xCpl, 
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(250)")] string referencia, 
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(60)")] string xBairro, 
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] System.Nullable<int> cMun,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(60)")] string xMun,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(2)")] string uf, 
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(30)")] string tel, 
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(1000)")] string email,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(250)")] string infAdic,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] System.Nullable<int> indStatus, 
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "DateTime")] System.Nullable<System.DateTime> dtNasc, 
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(15,2)")] System.Nullable<decimal> limiteCredito,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] System.Nullable<int> idUsuario,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] System.Nullable<int> idLojaMaster,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(4000)")] ref string ret,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] ref System.Nullable<int> retId
		)
        {
			// ExecuteMethodCall is called without this. but is the same inherited DataContext
			// method; the 28 values must still line up one to one with the signature.
			IExecuteResult result = ExecuteMethodCall(this, (MethodInfo)(MethodBase.GetCurrentMethod()), indAcao, idCadastro, idPagamento, descRegime,
				tpCadastro, doc, indIEDest, ie, xNome, cep, xLgr, nro, xCpl, referencia, xBairro, cMun, xMun, uf, tel,
				 email, infAdic, indStatus, dtNasc, limiteCredito, idUsuario, idLojaMaster, ret, retId);
			// ret is at position 26: indAcao 0 through idLojaMaster 25 takes 26 slots, so ret is
			// the 27th parameter.
			ret = ((string)(result.GetParameterValue(26)));
			// retId is the final parameter at position 27, read as an int.
			retId = ((System.Nullable<int>)(result.GetParameterValue(27)));
			// Returns the procedure's RETURN code.
			return ((int)(result.ReturnValue));
		}
		#endregion
		#region sp_tbCadastroDadoTefs
		/// <summary>
		/// Wraps dbo.sp_tbCadastroDadoTefs, which records an electronic payment entry. It links a
		/// registration, a movement, a payment on the invoice and a register, and holds the
		/// requested amount, the number of installments and the reversal data. Unlike most calls
		/// here, it has no idLojaMaster parameter.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.sp_tbCadastroDadoTefs")]
		public int sp_tbCadastroDadoTefs(
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Char(1)")] System.Nullable<char> indAcao,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] System.Nullable<int> idCadTef,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] System.Nullable<int> idCadastro,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "UniqueIdentifier")] System.Nullable<System.Guid> idMov, 
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "UniqueIdentifier")] System.Nullable<System.Guid> idFaturaPag,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] System.Nullable<int> idCaixa,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(40)")] string idTef,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] System.Nullable<int> nnf,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Decimal(15,2)")] System.Nullable<decimal> vSolicitado,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] System.Nullable<int> qParc,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] System.Nullable<int> indStatus,  
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] System.Nullable<int> idEstorno, 
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "DateTime")] System.Nullable<System.DateTime> dEstorno, 
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(50)")] string motEstorno, 
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(250)")] string infAdic,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] System.Nullable<int> idUsuario, 
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "NVarChar(4000)")] ref string ret, 
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] ref System.Nullable<int> retId
		)
        {
			// The 18 values follow the declared order, ending with ret and retId as input-output
			// parameters.
			IExecuteResult result = ExecuteMethodCall(this, (MethodInfo)(MethodBase.GetCurrentMethod()), indAcao, idCadTef, idCadastro, idMov, idFaturaPag, idCaixa,
				idTef, nnf, vSolicitado, qParc, indStatus, idEstorno, dEstorno, motEstorno, infAdic, idUsuario, ret, retId);
			// ret is at position 16, after idUsuario at 15; the missing store id shifts it one
			// lower than the same layout would be with idLojaMaster.
			ret = ((string)(result.GetParameterValue(16)));
			// retId is at position 17, as an int.
			retId = ((System.Nullable<int>)(result.GetParameterValue(17)));
			// Returns the procedure's RETURN code.
			return ((int)(result.ReturnValue));
		}
		#endregion
		#region sp_tbCadastroLoginPermissoes
		/// <summary>
		/// Wraps dbo.sp_tbCadastroLoginPermissoes, which sets one permission value, of up to 30
		/// characters, for one option code of one login.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_tbCadastroLoginPermissoes")]
		public int sp_tbCadastroLoginPermissoes(
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLogin,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> codOpcao,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(30)")] string vPermissao,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret,
			[global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retId)
		{
			// The five inputs are followed by ret and retId as input-output parameters.
			IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodBase.GetCurrentMethod(), idLogin, codOpcao, vPermissao, idUsuario, idLojaMaster, ret, retId);
			// ret is at position 5.
			ret = ((string)(result.GetParameterValue(5)));
			// retId is at position 6, as an int.
			retId = ((System.Nullable<int>)(result.GetParameterValue(6)));
			// Returns the procedure's RETURN code.
			return ((int)(result.ReturnValue));
		}
		#endregion
	}
}
