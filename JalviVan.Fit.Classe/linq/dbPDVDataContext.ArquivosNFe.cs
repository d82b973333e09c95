/*
 * Maps SQL Server stored procedures onto methods of the LINQ to SQL data context, so callers run
 * each procedure as an ordinary C# call. Each method hands its own MethodInfo and its arguments to
 * ExecuteMethodCall. That call reads the FunctionAttribute and ParameterAttribute mappings to
 * build the command. Ref parameters become input/output parameters, and their values after
 * execution are copied back by position through GetParameterValue; the procedure's return code
 * becomes the int result. Most methods end with the same output pair, a text ret and a Guid retId,
 * and the four is_Arq6x methods also return an Xml element.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.Reflection;
using System.Xml.Linq;

namespace JalviVan.Fit.Classe.linq
{
	#pragma warning disable 1591
	
	public partial class dbPDVDataContext : System.Data.Linq.DataContext
	{		
		#region Métodos de Extensibilidade

		#endregion
		
		/// <summary>
		/// Maps to dbo.is_Arq61, which has fifteen parameters. Only the last three are ref, so only
		/// retXml, ret and retId are sent as input/output and read back after execution; every
		/// other argument is input only.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.is_Arq61")]
		public int is_Arq61([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> indAcao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idSessao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMovOriginal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idOperador, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idVendedor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idDest, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(20)")] string docDest, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idTransp, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idTabPreco, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] ref System.Xml.Linq.XElement retXml, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			// MethodInfo.GetCurrentMethod must run inside this method itself. ExecuteMethodCall
			// reads the attribute mapping from the MethodInfo it receives, so moving this call
			// into a shared helper would map the helper's signature instead. Arguments must follow
			// the declared parameter order one for one, because values are bound by position.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), indAcao, idSessao, idMov, idMovOriginal, idOperador, idVendedor, idDest, docDest, idTransp, idTabPreco, idUsuario, idLojaMaster, retXml, ret, retId);
			// Indices count every parameter from zero in declaration order. indAcao is 0, so
			// retXml is 12, ret is 13 and retId is 14. Adding or reordering a parameter shifts
			// these numbers, and the change must be mirrored here.
			retXml = ((System.Xml.Linq.XElement)(result.GetParameterValue(12)));
			// Reading back overwrites the caller's variable, which also served as the input value
			// for the same parameter.
			ret = ((string)(result.GetParameterValue(13)));
			// Casting a null object to Nullable<Guid> gives an empty value rather than throwing,
			// so callers must check HasValue before using retId.
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(14)));
			// ReturnValue holds the procedure's integer return code, separate from the output
			// parameters. Unboxing it to int throws if it is null.
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Maps to dbo.is_Arq62. Unlike is_Arq61 it takes no action flag, operator or original
		/// movement, but it sends an Xml document, arqXml, as input. Its thirteen parameters put
		/// the outputs at indices 10 to 12.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.is_Arq62")]
		public int is_Arq62([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idSessao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idDest, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(20)")] string docDest, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idTransp, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idVendedor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idTabPreco, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement arqXml, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] ref System.Xml.Linq.XElement retXml, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			// The argument order matches this signature, where idTransp comes before idVendedor,
			// the reverse of is_Arq61. Swapping them would still compile but would bind each id to
			// the other procedure parameter.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idSessao, idMov, idDest, docDest, idTransp, idVendedor, idTabPreco, arqXml, idUsuario, idLojaMaster, retXml, ret, retId);
			// idSessao is index 0 and idLojaMaster is index 9, so retXml, ret and retId are read
			// from 10, 11 and 12.
			retXml = ((System.Xml.Linq.XElement)(result.GetParameterValue(10)));
			ret = ((string)(result.GetParameterValue(11)));
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(12)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// dbo.is_Arq64 has the same signature and parameter indices as is_Arq62 and is_Arq65; only
		/// the mapped procedure name differs. A change to one parameter list needs checking against
		/// the procedure that each wrapper names.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.is_Arq64")]
		public int is_Arq64([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idSessao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idDest, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(20)")] string docDest, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idTransp, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idVendedor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idTabPreco, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement arqXml, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] ref System.Xml.Linq.XElement retXml, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			// retXml, ret and retId go in as inputs too, so any value the caller set before the
			// call reaches the procedure.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idSessao, idMov, idDest, docDest, idTransp, idVendedor, idTabPreco, arqXml, idUsuario, idLojaMaster, retXml, ret, retId);
			// Same positions as is_Arq62: ten inputs at 0 to 9, outputs at 10 to 12.
			retXml = ((System.Xml.Linq.XElement)(result.GetParameterValue(10)));
			ret = ((string)(result.GetParameterValue(11)));
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(12)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// dbo.is_Arq65 is shaped like is_Arq64: ten inputs including the arqXml document, then
		/// retXml, ret and retId as input/output.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.is_Arq65")]
		public int is_Arq65([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idSessao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idDest, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(20)")] string docDest, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idTransp, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idVendedor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idTabPreco, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement arqXml, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] ref System.Xml.Linq.XElement retXml, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idSessao, idMov, idDest, docDest, idTransp, idVendedor, idTabPreco, arqXml, idUsuario, idLojaMaster, retXml, ret, retId);
			retXml = ((System.Xml.Linq.XElement)(result.GetParameterValue(10)));
			ret = ((string)(result.GetParameterValue(11)));
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(12)));
			// The return code comes from the procedure's return value, not from any of the three
			// output parameters.
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Maps to dbo.is_ArqProcessar, which has a single input, idRecepcao, and no output
		/// parameters. The integer return code is therefore the only result the caller sees.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.is_ArqProcessar")]
		public int is_ArqProcessar([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idRecepcao)
		{
			// The signature allows a Nullable<Guid> with no value, and nothing here checks
			// idRecepcao before the call.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idRecepcao);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Maps to dbo.is_ArqReceber. chave is declared NVarChar(MAX), so it has no fixed length
		/// limit, unlike the NVarChar(20) docDest used elsewhere. arqXml carries the document as
		/// Xml.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.is_ArqReceber")]
		public int is_ArqReceber([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idReg, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(MAX)")] string chave, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpLanc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpArqXml, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement arqXml, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idReg, chave, tpLanc, tpArqXml, arqXml, ret, retId);
			// Seven parameters run from idReg at 0 to arqXml at 4, which leaves ret at 5 and retId
			// at 6.
			ret = ((string)(result.GetParameterValue(5)));
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(6)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// dbo.is_ArqSync takes the idSync Guid plus the user and store ids. It returns only the
		/// ret/retId pair and the code.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.is_ArqSync")]
		public int is_ArqSync([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idSync, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idSync, idUsuario, idLojaMaster, ret, retId);
			// idSync, idUsuario and idLojaMaster fill indices 0 to 2, so the outputs are read from
			// 3 and 4.
			ret = ((string)(result.GetParameterValue(3)));
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(4)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// dbo.is_NFeCancelar shares its eight-parameter layout with is_NFeCCe, is_NFeConsultar,
		/// is_NFeEnviar and is_NFeInutilizar. The inputs are idMov, tpStatus, the sent and returned
		/// Xml documents, and retTexto and retNumero; ret and retId follow as outputs.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.is_NFeCancelar")]
		public int is_NFeCancelar([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement arqXmlEnvio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement arqXmlRetorno, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string retTexto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> retNumero, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov, tpStatus, arqXmlEnvio, arqXmlRetorno, retTexto, retNumero, ret, retId);
			// With six inputs ahead of them, ret is index 6 and retId is index 7.
			ret = ((string)(result.GetParameterValue(6)));
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(7)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// dbo.is_NFeCancelarNFInexistente takes no idMov. It takes mod, nnf and serie instead,
		/// along with the user, idCaixa and store ids. Its ret is declared NVarChar(255) rather
		/// than 4000.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.is_NFeCancelarNFInexistente")]
		public int is_NFeCancelarNFInexistente([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement arqXmlEnvio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement arqXmlRetorno, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> mod, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nnf, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> serie, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string retTexto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> retNumero, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idCaixa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(255)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), arqXmlEnvio, arqXmlRetorno, mod, nnf, serie, retTexto, retNumero, idUsuario, idCaixa, idLojaMaster, ret, retId);
			// Ten inputs run from arqXmlEnvio at 0 to idLojaMaster at 9, which leaves ret at 10
			// and retId at 11.
			ret = ((string)(result.GetParameterValue(10)));
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(11)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// dbo.is_NFeCCe uses the same parameter list and indices as is_NFeCancelar.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.is_NFeCCe")]
		public int is_NFeCCe([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement arqXmlEnvio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement arqXmlRetorno, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string retTexto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> retNumero, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			// Keeping arqXmlEnvio before arqXmlRetorno matters. Both are XElement, so a swap would
			// compile yet send each document to the other parameter.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov, tpStatus, arqXmlEnvio, arqXmlRetorno, retTexto, retNumero, ret, retId);
			// Outputs again at 6 and 7, after the six inputs.
			ret = ((string)(result.GetParameterValue(6)));
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(7)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// dbo.is_NFeConsultar uses the same layout as is_NFeCancelar. tpStatus and retNumero are
		/// both nullable int, so swapping them would also compile unnoticed.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.is_NFeConsultar")]
		public int is_NFeConsultar([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement arqXmlEnvio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement arqXmlRetorno, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string retTexto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> retNumero, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			// The same positional binding applies: idMov at 0 through retNumero at 5.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov, tpStatus, arqXmlEnvio, arqXmlRetorno, retTexto, retNumero, ret, retId);
			ret = ((string)(result.GetParameterValue(6)));
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(7)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// dbo.is_NFeEnviar uses the same eight-parameter layout. retTexto is limited to
		/// NVarChar(250) as an input, while the ret output is declared with 4000.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.is_NFeEnviar")]
		public int is_NFeEnviar([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement arqXmlEnvio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement arqXmlRetorno, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string retTexto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> retNumero, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov, tpStatus, arqXmlEnvio, arqXmlRetorno, retTexto, retNumero, ret, retId);
			// ret and retId are read from 6 and 7, matching their place after the six inputs.
			ret = ((string)(result.GetParameterValue(6)));
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(7)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// dbo.is_NFeInutilizar keeps the shared layout but declares ret as NVarChar(255), so the
		/// output parameter is sized 255 instead of 4000.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.is_NFeInutilizar")]
		public int is_NFeInutilizar([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement arqXmlEnvio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement arqXmlRetorno, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string retTexto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> retNumero, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(255)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov, tpStatus, arqXmlEnvio, arqXmlRetorno, retTexto, retNumero, ret, retId);
			// Indices 6 and 7, as in the other single-note NFe wrappers.
			ret = ((string)(result.GetParameterValue(6)));
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(7)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// dbo.is_NFeInutilizarFaixa drops idMov and adds idUsuario, idCaixa and idLojaMaster after
		/// retNumero. Its ret is also NVarChar(255).
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.is_NFeInutilizarFaixa")]
		public int is_NFeInutilizarFaixa([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement arqXmlEnvio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement arqXmlRetorno, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string retTexto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> retNumero, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idCaixa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(255)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), tpStatus, arqXmlEnvio, arqXmlRetorno, retTexto, retNumero, idUsuario, idCaixa, idLojaMaster, ret, retId);
			// tpStatus at 0 through idLojaMaster at 7 puts ret at 8 and retId at 9.
			ret = ((string)(result.GetParameterValue(8)));
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(9)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// dbo.is_NFeRetornoWS runs the other way. Here retTexto and retNumero are ref and come
		/// back from the procedure, and there is no ret/retId pair. retTexto allows 4000 characters
		/// instead of the 250 used where it is an input.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.is_NFeRetornoWS")]
		public int is_NFeRetornoWS([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tpStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement arqXmlEnvio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement arqXmlRetorno, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string retTexto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> retNumero)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov, tpStatus, arqXmlEnvio, arqXmlRetorno, retTexto, retNumero);
			// idMov, tpStatus and the two documents occupy 0 to 3, so retTexto is 4 and retNumero
			// is 5.
			retTexto = ((string)(result.GetParameterValue(4)));
			// The cast to Nullable<int> lets retNumero come back empty without throwing.
			retNumero = ((System.Nullable<int>)(result.GetParameterValue(5)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// dbo.is_PreArqProcessar has the same single-Guid signature as is_ArqProcessar and
		/// likewise returns only the integer code.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.is_PreArqProcessar")]
		public int is_PreArqProcessar([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idRecepcao)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idRecepcao);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// dbo.sp_evAtualizarImagens takes one Xml argument and the user id. No store id is passed,
		/// unlike the other sp_ev wrappers here.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evAtualizarImagens")]
		public int sp_evAtualizarImagens([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement xml, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), xml, idUsuario, ret, retId);
			// xml at 0 and idUsuario at 1 leave ret at 2 and retId at 3.
			ret = ((string)(result.GetParameterValue(2)));
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(3)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// dbo.sp_evMovAtTpMov passes novotpMov and novoNNF as neighbouring nullable ints, so their
		/// order can be swapped without a compile error. The output Guid is spelled retid here; it
		/// is read back by index, so the spelling does not affect the read.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evMovAtTpMov")]
		public int sp_evMovAtTpMov([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> novotpMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> novoNNF, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(250)")] string retTextoTb, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov, novotpMov, novoNNF, retTextoTb, idUsuario, idLojaMaster, ret, retid);
			// Six inputs put ret at 6 and retid at 7.
			ret = ((string)(result.GetParameterValue(6)));
			retid = ((System.Nullable<System.Guid>)(result.GetParameterValue(7)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// dbo.sp_evMovAtualizarProdutos takes only the movement, user and store ids.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evMovAtualizarProdutos")]
		public int sp_evMovAtualizarProdutos([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idMov, idUsuario, idLojaMaster, ret, retid);
			// The outputs sit right after the three inputs, at 3 and 4.
			ret = ((string)(result.GetParameterValue(3)));
			retid = ((System.Nullable<System.Guid>)(result.GetParameterValue(4)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// dbo.sp_evMovDadosInserirTroca sends the xmlVale document with the session, user and
		/// store ids. Its ret is declared NVarChar(255).
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evMovDadosInserirTroca")]
		public int sp_evMovDadosInserirTroca([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Xml")] System.Xml.Linq.XElement xmlVale, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idSessao, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(255)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), xmlVale, idSessao, idUsuario, idLojaMaster, ret, retId);
			// Four inputs put ret at 4 and retId at 5.
			ret = ((string)(result.GetParameterValue(4)));
			retId = ((System.Nullable<System.Guid>)(result.GetParameterValue(5)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// dbo.sp_evMovFatPrePago takes two Guids, idFatura and then idMov. Both are
		/// Nullable&lt;Guid&gt;, so swapping them compiles but sends each id to the other
		/// parameter.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_evMovFatPrePago")]
		public int sp_evMovFatPrePago([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idFatura, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] System.Nullable<System.Guid> idMov, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idUsuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idLojaMaster, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(4000)")] ref string ret, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="UniqueIdentifier")] ref System.Nullable<System.Guid> retid)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), idFatura, idMov, idUsuario, idLojaMaster, ret, retid);
			// Outputs at 4 and 5, after idFatura, idMov, idUsuario and idLojaMaster.
			ret = ((string)(result.GetParameterValue(4)));
			retid = ((System.Nullable<System.Guid>)(result.GetParameterValue(5)));
			// The return code and the ret/retid outputs are returned independently; this method
			// only passes them on.
			return ((int)(result.ReturnValue));
		}
	}
	#pragma warning restore 1591
}
