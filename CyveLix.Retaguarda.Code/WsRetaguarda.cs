/*
 * Client wrappers for a remote back-office SOAP service, one nested subclass per area: status,
 * product stock, cash-box review, financial payments, loyalty, stock movements and print feedback.
 * Every call follows the same path. It builds a new serviceRetaguarda proxy with this instance's
 * timeout and URL, and wraps the arguments as child elements of an "xmlIntegracao" root. That XML
 * is serialized without formatting, UTF-8 encoded and passed through Zip.ComprimirArquivo. It is
 * sent with Token, and any reply bytes go through Zip.DescomprimirArquivo and UTF-8 decoding
 * before XElement.Parse. RetNumero and RetTexto, inherited from clPropriedades, hold the outcome
 * of the most recent call on the instance, so callers read them right after each call.
 */
using System;
using CyveLix.Retaguarda.Code.wsRetaguarda;
using System.Xml.Linq;
using System.Text;
using TorleRix.Util;

namespace CyveLix.Retaguarda.Code
{
    /// <summary>
    /// Base for the nested service groups. Each nested class inherits from it, so every instance
    /// carries its own URL, token and timeout. Being nested, those subclasses can also read the
    /// private timeout field.
    /// </summary>
    public class WsRetaguarda : TorleRix.Util.clPropriedades
    {

        #region "Propriedades"
        /// <summary>
        /// Copied into every proxy's Timeout before a call. If the proxy reads it as milliseconds,
        /// 600000 is ten minutes. No property exposes it, so changing it means editing this
        /// initializer.
        /// </summary>
        private int timeout = 600000;

        /// <summary>
        /// Default endpoint used unless the caller sets URL. Each method reads the value at call
        /// time, so a change affects only calls made afterwards.
        /// </summary>
        private string url = "https://wsretaguarda.example/v001/serviceretaguarda.asmx";
        public string URL
        {
            get { return url; }
            set { url = value; }
        }

        /// <summary>
        /// Passed unchanged as the token argument of every service method except retStatusServico.
        /// Nothing here checks or refreshes it.
        /// </summary>
        private string token = "";
        public string Token
        {
            get { return this.token; }
            set { this.token = value; }
        }
        #endregion

        #region "Métodos de Serviço"
        /// <summary>
        /// Liveness check of the endpoint; it sends no XML and no token.
        /// </summary>
        public class Status : WsRetaguarda
        {


            /// <summary>
            /// Returns whatever retStatusServico returns, or 0 when the call throws. A 0 result
            /// alone is therefore ambiguous, and RetNumero (0 versus 1) is what separates success
            /// from failure.
            /// </summary>
            public int RetStatusServico()
            {


                serviceRetaguarda serv = new serviceRetaguarda();

                // A new proxy is created and configured on every call, so changes to URL or the
                // timeout take effect without rebuilding anything.
                serv.Timeout = this.timeout;
                serv.Url = this.URL;

                try
                {
                    // The success texts are written before the call. If the call returns normally
                    // they stay in place, and if it throws, the catch replaces them.
                    this.RetNumero = 0;
                    this.RetTexto = "Serviço em Funcionamento";

                    return serv.retStatusServico();
                }
                catch (Exception ex)
                {
                    // Any exception, such as a timeout, a connection failure or a SOAP fault, is
                    // turned into RetNumero 1 plus the exception message and is never rethrown.
                    this.RetNumero = 1;
                    this.RetTexto = "Erro: " + ex.Message;
                    return 0;
                }
            }

        }

        /// <summary>
        /// Product stock lookup.
        /// </summary>
        public class Produto : WsRetaguarda
        {

            /// <summary>
            /// Returns the parsed stock reply, or null when the service sends no data or anything
            /// throws. In both null cases RetNumero and RetTexto explain why.
            /// </summary>
            public XElement Registro_RetornarProdutoEstoque(string xDominio, int xIdProduto, string xCodProduto, int xIdUsuario)
            {


                serviceRetaguarda serv = new serviceRetaguarda();

                serv.Timeout = this.timeout;
                serv.Url = this.URL;


                // Every request in this class tree shares the root name "xmlIntegracao", and only
                // its children differ per operation.
                XElement xe = new XElement("xmlIntegracao");

                xe.Add(new XElement("Dominio", xDominio));
                xe.Add(new XElement("IdUsuario", xIdUsuario));
                xe.Add(new XElement("IdProduto", xIdProduto));
                xe.Add(new XElement("CodProduto", xCodProduto));

                try
                {
                    int codRet = 0;
                    string retStr = string.Empty;


                    // SaveOptions.DisableFormatting keeps the serialized XML on one line with no
                    // added whitespace before it is UTF-8 encoded and handed to
                    // Zip.ComprimirArquivo.
                    byte[] xml = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xe.ToString(SaveOptions.DisableFormatting)));

                    // The service reports its own status through the two out parameters, which are
                    // copied straight into RetNumero and RetTexto.
                    byte[] dados = serv.retProdutoEstoque(xml, this.token, out codRet, out retStr);
                    
                    //Retorno de Erro de Conexão
                    this.RetNumero = codRet;
                    this.RetTexto = retStr;

                    // A null payload is returned as null without parsing, leaving the service's
                    // own code and text in RetNumero and RetTexto.
                    if (dados == null) { return null; }

                    // The reply is undone in reverse order: Zip.DescomprimirArquivo, then UTF-8
                    // decoding, then XElement.Parse. Malformed data throws and ends in the catch.
                    return XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(dados)));
                }
                catch (Exception ex)
                {
                    // The same catch pattern as every other method: code 1, the "Erro: " prefix
                    // and a neutral return value.
                    this.RetNumero = 1;
                    this.RetTexto = "Erro: " + ex.Message;
                    return null;
                }
            }
            
        }

        /// <summary>
        /// Cash-box revision saving.
        /// </summary>
        public class Caixa : WsRetaguarda
        {

            /// <summary>
            /// The result only says whether the service returned a non-null payload. The payload
            /// itself is never decompressed or read.
            /// </summary>
            public bool Registro_SalvarRevisaoCaixa(string xDominio, Guid? xChaveCaixa, int xIdRegCadastro, int xIdRegProduto)
            {


                serviceRetaguarda serv = new serviceRetaguarda();

                serv.Timeout = this.timeout;
                serv.Url = this.URL;


                XElement xe = new XElement("xmlIntegracao");

                xe.Add(new XElement("Dominio", xDominio));
                // With a null xChaveCaixa, LINQ to XML still adds the element, as an empty
                // <ChaveCaixa />, so the tag is always present.
                xe.Add(new XElement("ChaveCaixa", xChaveCaixa));
                xe.Add(new XElement("IdRegCadastro", xIdRegCadastro));
                xe.Add(new XElement("IdRegProdutos", xIdRegProduto));

                try
                {
                    int codRet = 0;
                    string retStr = string.Empty;

                    byte[] xml = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xe.ToString(SaveOptions.DisableFormatting)));

                    byte[] ret = serv.evSalvarRevisoesCaixa(xml, this.token, out codRet, out retStr);

                    //Retorno de Erro de Conexão
                    this.RetNumero = codRet;
                    this.RetTexto = retStr;

                    // Success is judged only on the reply being non-null. A non-null reply gives
                    // true whatever codRet says.
                    if (ret == null)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }


                }
                catch (Exception ex)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Erro: " + ex.Message;
                    return false;
                }
            }
        }

        /// <summary>
        /// Financial payments: save one payment, save a grouped set, delete a payment, and list
        /// open entries.
        /// </summary>
        public class Financeiro : WsRetaguarda
        {

            /// <summary>
            /// Sends one payment and returns the idFinPag value from the reply. It returns null
            /// when no payload comes back or anything fails.
            /// </summary>
            public Guid? Registro_SalvarPagamento(string xDominio, int xIdPag, string xNumDoc, string xHistorico, DateTime xDataPag, decimal xValorTotal, decimal xMulta, decimal xJuros, XElement xXmlFinanceiro)
            {

                serviceRetaguarda serv = new serviceRetaguarda();

                serv.Timeout = this.timeout;
                serv.Url = this.URL;


                XElement xe = new XElement("xmlIntegracao");

                xe.Add(new XElement("Dominio", xDominio));
                // Id_Master and Id_LojaMaster come from the inherited clPropriedades state, so
                // they must be set on this instance before the call.
                xe.Add(new XElement("IdMaster", this.Id_Master));
                xe.Add(new XElement("IdLoja", this.Id_LojaMaster));
                xe.Add(new XElement("IdPag", xIdPag));
                xe.Add(new XElement("NumDoc", xNumDoc));
                // A DateTime passed as XElement content is written in LINQ to XML's XML-schema
                // form, not with a custom format string, unlike the filtered queries further down.
                xe.Add(new XElement("DataPag", xDataPag));
                xe.Add(new XElement("Historico", xHistorico));
                // Decimal content is written in XML form with a "." decimal point whatever the
                // current culture is.
                xe.Add(new XElement("Valor", xValorTotal));
                xe.Add(new XElement("Multa", xMulta));
                xe.Add(new XElement("Juros", xJuros));
                // The caller's element is nested as a child. If it already belongs to another
                // tree, LINQ to XML adds a copy and leaves the original where it is.
                xe.Add(new XElement("XmlFinanceiro", xXmlFinanceiro));


                try
                {
                    int codRet = 0;
                    string retStr = String.Empty;

                    byte[] xml = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xe.ToString(SaveOptions.DisableFormatting)));

                    byte[] ret = serv.evSalvarPagamentoFinanceiro(xml, this.token, out codRet, out retStr);

                    //Retorno de Erro de Conexão
                    this.RetNumero = codRet;
                    this.RetTexto = retStr;

                    if (ret == null) { return null; }
                    
                    // The ?. only guards the parsed root. Converte.CGuidElement receives the
                    // idFinPag element, or null if that element is absent, and its handling of
                    // that case decides the result.
                    return Converte.CGuidElement(XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(ret)))?.Element("idFinPag"));
                    
                }
                catch (Exception ex)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Erro: " + ex.Message;
                    return null;
                }
            }

            /// <summary>
            /// Grouped variant. It carries no per-payment fields and returns the whole parsed reply
            /// instead of a single id.
            /// </summary>
            public XElement Registro_SalvarPagamentoAgrupado(string xDominio, DateTime xDataPag, XElement xXmlFinanceiro)
            {

                serviceRetaguarda serv = new serviceRetaguarda();

                serv.Timeout = this.timeout;
                serv.Url = this.URL;


                XElement xe = new XElement("xmlIntegracao");

                xe.Add(new XElement("Dominio", xDominio));
                xe.Add(new XElement("IdMaster", this.Id_Master));
                xe.Add(new XElement("IdLoja", this.Id_LojaMaster));
                xe.Add(new XElement("DataPag", xDataPag));
                xe.Add(new XElement("XmlFinanceiro", xXmlFinanceiro));


                try
                {
                    int codRet = 0;
                    string retStr = String.Empty;

                    byte[] xml = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xe.ToString(SaveOptions.DisableFormatting)));

                    byte[] ret = serv.evSalvarPagamentoFinanceiroAgrupado(xml, this.token, out codRet, out retStr);

                    //Retorno de Erro de Conexão
                    this.RetNumero = codRet;
                    this.RetTexto = retStr;

                    if (ret == null) { return null; }

                    return XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(ret)));

                }
                catch (Exception ex)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Erro: " + ex.Message;
                    return null;
                }
            }


            /// <summary>
            /// Deletes the payment identified by xIdFinPag and returns the idFinPag read back from
            /// the reply.
            /// </summary>
            public Guid? Registro_DeletarPagamento(string xDominio, Guid xIdFinPag)
            {

                serviceRetaguarda serv = new serviceRetaguarda();

                serv.Timeout = this.timeout;
                serv.Url = this.URL;


                XElement xe = new XElement("xmlIntegracao");

                xe.Add(new XElement("Dominio", xDominio));
                xe.Add(new XElement("IdMaster", this.Id_Master));
                xe.Add(new XElement("IdLoja", this.Id_LojaMaster));
                xe.Add(new XElement("IdFinPag", xIdFinPag));

                try
                {
                    int codRet = 0;
                    string retStr = String.Empty;

                    byte[] xml = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xe.ToString(SaveOptions.DisableFormatting)));

                    byte[] ret = serv.evDeletarPagamentoFinanceiro(xml, this.token, out codRet, out retStr);

                    //Retorno de Erro de Conexão
                    this.RetNumero = codRet;
                    this.RetTexto = retStr;

                    if (ret == null) { return null; }

                    var xIdFinanceiroPag = XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(ret)));

                    if (xIdFinanceiroPag == null) { return null; }

                    // If the reply has no idFinPag child, .Value throws. The catch then reports
                    // code 1 and returns null.
                    return Converte.ToGuid(xIdFinanceiroPag.Element("idFinPag").Value);
                    

                }
                catch (Exception ex)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Erro: " + ex.Message;
                    return null;
                }
            }


            /// <summary>
            /// Queries open financial entries. Type, cash-box key and user are always sent, while
            /// the card, customer and date filters are added only when supplied.
            /// </summary>
            public XElement Registro_RetornarFinanceiroAberto(string xDominio, int xTpLancamento, int? xIdCadastro, string xDocumento, string xNumCartao, DateTime? xDInicial, DateTime? xDFinal, Guid xChaveCaixa, int xIdUsuario)
            {

                serviceRetaguarda serv = new serviceRetaguarda();

                serv.Timeout = this.timeout;
                serv.Url = this.URL;


                XElement xe = new XElement("xmlIntegracao");

                xe.Add(new XElement("Dominio", xDominio));

                // Optional filters are omitted entirely rather than sent empty. Empty strings and
                // null ids are both treated as absent.
                if (!string.IsNullOrEmpty(xNumCartao)) { xe.Add(new XElement("NumCartao", xNumCartao)); }
                if (xIdCadastro != null) { xe.Add(new XElement("IdCadastro", xIdCadastro)); }
                if (!string.IsNullOrEmpty(xDocumento)) { xe.Add(new XElement("DocCadastro", xDocumento)); }

                xe.Add(new XElement("TpLancamento", xTpLancamento));
                xe.Add(new XElement("ChaveCaixa", xChaveCaixa));
                xe.Add(new XElement("IdUsuario", xIdUsuario));

                // Here dates use "dd/MM/yyyy HH:mm:ss", whereas the movement queries use
                // "yyyy-MM-dd HH:mm:ss". In custom .NET formats, '/' and ':' are the current
                // culture's date and time separators, so the text can change with the machine's
                // culture.
                if (xDInicial != null) { xe.Add(new XElement("DInicial", xDInicial.Value.ToString("dd/MM/yyyy HH:mm:ss"))); }
                if (xDFinal != null) { xe.Add(new XElement("DFinal", xDFinal.Value.ToString("dd/MM/yyyy HH:mm:ss"))); }

                try
                {
                    int codRet = 0;
                    string retStr = String.Empty;

                    byte[] xml = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xe.ToString(SaveOptions.DisableFormatting)));

                    byte[] ret = serv.retFinanceiroAberto(xml, this.token, out codRet, out retStr);

                    //Retorno de Erro de Conexão
                    this.RetNumero = codRet;
                    this.RetTexto = retStr;

                    if (ret == null) { return null; }

                    return XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(ret)));

                }
                catch (Exception ex)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Erro: " + ex.Message;
                    return null;
                }
            }
        }

        /// <summary>
        /// Loyalty processing.
        /// </summary>
        public class Fidelidade : WsRetaguarda
        {

            /// <summary>
            /// Forwards the caller's XML file with the two loyalty parameters and returns the
            /// parsed reply, or null on an empty reply or any error.
            /// </summary>
            public XElement Registro_ProcessarFidelidade(string xDominio, XElement xArquivoXml, int xColImpViaCliente, string xSenhaCartao)
            {


                serviceRetaguarda serv = new serviceRetaguarda();

                serv.Timeout = this.timeout;
                serv.Url = this.URL;


                XElement xe = new XElement("xmlIntegracao");

                xe.Add(new XElement("Dominio", xDominio));
                xe.Add(new XElement("ArquivoXml", xArquivoXml));
                xe.Add(new XElement("ColImpViaCliente", xColImpViaCliente));
                // The password goes into the request XML as plain element text inside the
                // compressed payload.
                xe.Add(new XElement("SenhaCartao", xSenhaCartao));

                try
                {
                    int codRet = 0;
                    string retStr = String.Empty;

                    byte[] xml = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xe.ToString(SaveOptions.DisableFormatting)));

                    byte[] ret = serv.evProcessarFidelidade(xml, this.token, out codRet, out retStr);

                    //Retorno de Erro de Conexão
                    this.RetNumero = codRet;
                    this.RetTexto = retStr;

                    if (ret == null) { return null; }

                    return XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(ret)));

                }
                catch (Exception ex)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Erro: " + ex.Message;
                    return null;
                }
            }
        }

        /// <summary>
        /// Stock movements: last fiscal number, status saving and movement queries.
        /// </summary>
        public class Movimentacao : WsRetaguarda
        {

            /// <summary>
            /// Reads ultNNF from the reply. It returns 0 when an exception occurs, so callers must
            /// check RetNumero to tell a real 0 from a failure.
            /// </summary>
            public int Registro_RetornarNNfUltimaMov(string xDominio, int xTpMov, int xNumCaixa, int xIdLoja)
            {

                serviceRetaguarda serv = new serviceRetaguarda();

                serv.Timeout = this.timeout;
                serv.Url = this.URL;


                XElement xe = new XElement("xmlIntegracao");

                xe.Add(new XElement("Dominio", xDominio));

                xe.Add(new XElement("TpMov", xTpMov));
                xe.Add(new XElement("NumCaixa", xNumCaixa));
                xe.Add(new XElement("IdLoja", xIdLoja));
                
                try
                {
                    int codRet = 0;
                    string retStr = String.Empty;

                    byte[] xml = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xe.ToString(SaveOptions.DisableFormatting)));

                    byte[] ret = serv.retNNfMovimentacaoAtual(xml, this.token, out codRet, out retStr);

                    //Retorno de Erro de Conexão
                    this.RetNumero = codRet;
                    this.RetTexto = retStr;

                    // There is no null check on ret before this line, so a null payload reaches
                    // Zip.DescomprimirArquivo. Whatever that raises, and any missing ultNNF, is
                    // handled by the catch and yields 0 with RetNumero 1.
                    return Converte.CIntElement(XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(ret))).Element("ultNNF"));
                   

                }
                catch (Exception ex)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Erro: " + ex.Message;
                    return 0;
                }
            }

            /// <summary>
            /// Saves a status for a movement and returns the mov_idStatus from the reply. The
            /// trailing optional arguments add elements only when they carry a value.
            /// </summary>
            public Guid? Registro_SalvarMovStatus(string xDominio, Guid? xIdMov, int xTpStatus, string xNFRef = "", XElement xArqXml = null, int? xRetNumero = null, string xRetTexto = "")
            {

                serviceRetaguarda serv = new serviceRetaguarda();

                serv.Timeout = this.timeout;
                serv.Url = this.URL;


                XElement xe = new XElement("xmlIntegracao");

                xe.Add(new XElement("Dominio", xDominio));
                xe.Add(new XElement("IdMov", xIdMov));
                xe.Add(new XElement("IdMaster", this.Id_Master));
                xe.Add(new XElement("IdLoja", this.Id_LojaMaster));
                xe.Add(new XElement("TpStatus", xTpStatus));

                // Converte.CString(...).Length > 0 is used as the "has value" test. For example,
                // with xNFRef = "" no NRef element is sent.
                if (Converte.CString(xNFRef).Length > 0) { xe.Add(new XElement("NRef", xNFRef)); }
                if (xArqXml != null) { xe.Add(new XElement("ArqXml", xArqXml)); }
                if (xRetNumero != null) { xe.Add(new XElement("RetNumero", xRetNumero)); }
                if (Converte.CString(xRetTexto).Length > 0) { xe.Add(new XElement("RetTexto", xRetTexto)); }


                try
                {
                    int codRet = 0;
                    string retStr = String.Empty;

                    byte[] xml = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xe.ToString(SaveOptions.DisableFormatting)));

                    byte[] ret = serv.evSalvarMovStatus(xml, this.token, out codRet, out retStr);

                    //Retorno de Erro de Conexão
                    this.RetNumero = codRet;
                    this.RetTexto = retStr;

                    // The early null return needs both a null reply and a service code of 1. Any
                    // other null reply continues to the parse line, and what that throws is caught
                    // and reported as code 1.
                    if (ret == null && this.RetNumero == 1) { return null; }

                    return Converte.CGuidElement(XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(ret))).Element("mov_idStatus"));

                }
                catch (Exception ex)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Erro: " + ex.Message;
                    return null;
                }
            }

            /// <summary>
            /// Movement search. Only the date range is required, and each other filter is sent only
            /// when non-null or non-empty. It returns the parsed reply, or null.
            /// </summary>
            public XElement Registro_RetornarMov(string xDominio, DateTime xDInicial, DateTime xDFinal, Guid? xIdMov = null, int? xTpMov = null, int? xNNf = null, string xDoc = "", string xNome = "", int? xIndStatus = null, int? xSerie = null, string xDocEmitente = null, int? xIdUsuario = null)
            {

                serviceRetaguarda serv = new serviceRetaguarda();

                serv.Timeout = this.timeout;
                serv.Url = this.URL;


                XElement xe = new XElement("xmlIntegracao");

                xe.Add(new XElement("Dominio", xDominio));

                // A null filter is left out rather than sent as an empty element, which is
                // different from IdMov in Registro_SalvarMovStatus, where it is always present.
                if (xIdMov != null) { xe.Add(new XElement("IdMov", xIdMov)); }
                if (xTpMov != null) { xe.Add(new XElement("TpMov", xTpMov)); }
                if (xSerie != null) { xe.Add(new XElement("Serie", xSerie)); }
                if (xNNf != null) { xe.Add(new XElement("NNF", xNNf)); }


                if (xIndStatus != null) { xe.Add(new XElement("IndStatus", xIndStatus)); }
                if (xIdUsuario != null) { xe.Add(new XElement("IdUsuario", xIdUsuario)); }
                if (Converte.CString(xDoc).Length > 0) { xe.Add(new XElement("Doc", xDoc)); }
                // The element for the name filter is literally named "xNome", matching the
                // parameter name rather than the pattern of the other tags.
                if (Converte.CString(xNome).Length > 0) { xe.Add(new XElement("xNome", xNome)); }
                if (Converte.CString(xDocEmitente).Length > 0) { xe.Add(new XElement("DocEmitente", xDocEmitente)); }

                // The range is sent as "yyyy-MM-dd HH:mm:ss". As noted for the open-entries query,
                // ':' follows the current culture's time separator.
                xe.Add(new XElement("DInicial", xDInicial.ToString("yyyy-MM-dd HH:mm:ss")));
                xe.Add(new XElement("DFinal", xDFinal.ToString("yyyy-MM-dd HH:mm:ss")));

                try
                {
                    int codRet = 0;
                    string retStr = String.Empty;

                    byte[] xml = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xe.ToString(SaveOptions.DisableFormatting)));

                    byte[] ret = serv.retMovimentacoes(xml, this.token, out codRet, out retStr);

                    //Retorno de Erro de Conexão
                    this.RetNumero = codRet;
                    this.RetTexto = retStr;

                    if (ret == null) { return null; }

                    return XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(ret)));

                }
                catch (Exception ex)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Erro: " + ex.Message;
                    return null;
                }
            }

            /// <summary>
            /// The same search as Registro_RetornarMov, sent to retMovimentacoesCompleto. It has no
            /// Serie filter, and the issuer document goes out as "DocEmit" instead of
            /// "DocEmitente".
            /// </summary>
            public XElement Registro_RetornaMovCompleta(string xDominio
                , Guid? xIdMov
                , int? xTpMov
                , int? xNNF
                , string xDoc
                , string xDocEmit
                , string xNome
                , DateTime xDInicial
                , DateTime xDFinal
                , int? xIndStatus
                , int? xIdUsuario = null)
            {

                serviceRetaguarda serv = new serviceRetaguarda();

                serv.Timeout = this.timeout;
                serv.Url = this.URL;

                XElement xe = new XElement("xmlIntegracao");

                xe.Add(new XElement("Dominio", xDominio));

                if (xIdMov != null) { xe.Add(new XElement("IdMov", xIdMov)); }
                if (xTpMov != null) { xe.Add(new XElement("TpMov", xTpMov)); }
                if (xNNF != null) { xe.Add(new XElement("NNF", xNNF)); }

                if (xIndStatus != null) { xe.Add(new XElement("IndStatus", xIndStatus)); }
                if (xIdUsuario != null) { xe.Add(new XElement("IdUsuario", xIdUsuario)); }
                if (Converte.CString(xDoc).Length > 0) { xe.Add(new XElement("Doc", xDoc)); }
                if (Converte.CString(xNome).Length > 0) { xe.Add(new XElement("xNome", xNome)); }
                // The tag name differs from the one in Registro_RetornarMov, so the two requests
                // are not interchangeable on the service side.
                if (Converte.CString(xDocEmit).Length > 0) { xe.Add(new XElement("DocEmit", xDocEmit)); }

                xe.Add(new XElement("DInicial", xDInicial.ToString("yyyy-MM-dd HH:mm:ss")));
                xe.Add(new XElement("DFinal", xDFinal.ToString("yyyy-MM-dd HH:mm:ss")));

                try
                {
                    int codRet = 0;
                    string retStr = String.Empty;

                    byte[] xml = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xe.ToString(SaveOptions.DisableFormatting)));

                    byte[] ret = serv.retMovimentacoesCompleto(xml, this.token, out codRet, out retStr);

                    //Retorno de Erro de Conexão
                    this.RetNumero = codRet;
                    this.RetTexto = retStr;

                    if (ret == null) { return null; }

                    return XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(ret)));

                }
                catch (Exception ex)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Erro: " + ex.Message;
                    return null;
                }
            }
        }

        /// <summary>
        /// Print-job feedback. It reports the outcome of a pending print job back to the service.
        /// </summary>
        public class Impressao : WsRetaguarda
        {

            /// <summary>
            /// Retorno de Impressão
            /// </summary>
            public XElement Registro_RetornaImpressao(string xDominio, int idPendencia, int status, string retTexto)
            {


                serviceRetaguarda serv = new serviceRetaguarda();

                serv.Timeout = this.timeout;
                serv.Url = this.URL;


                XElement xe = new XElement("xmlIntegracao");

                xe.Add(new XElement("Dominio", xDominio));
                xe.Add(new XElement("idPendencia", idPendencia));
                xe.Add(new XElement("status", status));

                // Only null is treated as absent here. An empty string still produces an empty
                // retTexto element, unlike the CString length checks in Movimentacao.
                if (retTexto != null) { xe.Add(new XElement("retTexto", retTexto)); }


                try
                {
                    int codRet = 0;
                    string retStr = String.Empty;

                    byte[] xml = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xe.ToString(SaveOptions.DisableFormatting)));

                    // The same envelope and compression as the other calls. The reply, when
                    // present, is parsed and returned unchanged.
                    byte[] ret = serv.envStatusPendenciaImpressao(xml, this.token, out codRet, out retStr);

                    //Retorno de Erro de Conexão
                    this.RetNumero = codRet;
                    this.RetTexto = retStr;

                    if (ret == null) { return null; }

                    return XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(ret)));

                }
                catch (Exception ex)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Erro: " + ex.Message;
                    return null;
                }
            }
        }


        #endregion "Métodos de Serviço"

    }



}
