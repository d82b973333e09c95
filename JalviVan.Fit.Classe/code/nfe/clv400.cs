/*
 * Builds, signs and sends NF-e and NFC-e documents for authorization, cancellation and number
 * voiding (inutilização), and falls back to contingency or a later key lookup when a send fails.
 * The public entry points call an envProcesso overload. It gets the document XML and a
 * configuration XElement from retXML, reads certificate and QR settings through
 * Registro_LerConfiguracoes, and signs the XML with Registro_AssinaValidaXML. It records the
 * signed file through MudarStatus, then sends the XML through EmissaoFiscalTouchone or directly
 * through clServicos.envSefaz. Results come back through the shared
 * RetNumero/RetTexto/RetXml/RetStatus properties rather than return values, so callers must read
 * them after each bool result. The contingency helpers addContingencia, adicionarContingencia,
 * TratarFalhaTransmissao and MarcarConsultaChaveRetaguarda also set IsContingencia,
 * ConsultaChaveRetaguarda and ComandoLog.
 */
using System;
using System.IO;
using TorleRix.Util;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using JalviVan.Fit.Classe.code.nfe.Models.EmissaoFiscal;
using System.Security.Cryptography.X509Certificates;
using static JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_NF;

namespace JalviVan.Fit.Classe.code.nfe
{
    /// <summary>
    /// Holds per-call settings (connection, store, cashier, API endpoints) that must be assigned
    /// before calling the env* methods. Each of those methods overwrites RetNumero, RetTexto and
    /// RetXml, so the values describe only the most recent call.
    /// </summary>
    public class clv400 : clNFe
    {
        private readonly XNamespace xNsNFe = XNamespace.Get("http://www.portalfiscal.inf.br/nfe");
        private readonly XNamespace xNsSig = XNamespace.Get("http://www.w3.org/2000/09/xmldsig#");

        /// <summary>
        /// Passed as IdCaixa to every Movimentacao_NF this class creates.
        /// </summary>
        public int Id_Caixa { get; set; }
        /// <summary>
        /// Server reply of the last call. It is set to "&lt;empty /&gt;" before sending and to
        /// "&lt;problemas_emissao /&gt;" when the send threw before any reply arrived. It is null
        /// when the document went to contingency or key lookup, and "" when a schema, certificate,
        /// rejection or general exception ended the call.
        /// </summary>
        public string RetXml { get; set; }
        /// <summary>
        /// Last cStat value found in an authorization reply whose status was Autorizado or
        /// Rejeitado. envProcesso compares it with the contingency rejection lists.
        /// </summary>
        public string RetStatus { get; set; }

        /// <summary>
        /// Write-only logging sink: assigning a string appends a timestamped line to NFCe.log in
        /// the "log" folder under the current directory. Any logging failure is swallowed so it
        /// cannot break a transmission.
        /// </summary>
        public string ComandoLog
        {
            set
            {
                try
                {
                    TorleRix.Util.Log.SalvarLog(System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), "NFCe.log", (DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - " + value), true, true);
                }
                catch { }
            }
        }
        /// <summary>
        /// This and the settings below, through TimeoutTransmissaoFiscal, are copied onto
        /// EmissaoFiscalTouchone right before each API send.
        /// </summary>
        public string TokenKeyMaster { get; set; }
        public string UrlAPITouchone { get; set; }
        /// <summary>
        /// Also used by addContingencia as the base for a connectivity probe.
        /// </summary>
        public string UrlAPIFiscal { get; set; }
        public int TimeoutTransmissaoFiscal { get; set; }
        public string CodCobranca { get; set; }
        public string SistemaId { get; set; }
        public string LojaDoc { get; set; }
        /// <summary>
        /// When true, PdvComRetaguarda is false, so a failed NFC-e authorization goes to
        /// contingency instead of to a back-office key lookup.
        /// </summary>
        public bool ContingenciaLocal { get; set; }
        public string Dominio { get; set; }
        /// <summary>
        /// Set true whenever a contingency or key-lookup path ends the call. addContingencia resets
        /// it to false at its start.
        /// </summary>
        public bool IsContingencia { get; set; }
        /// <summary>
        /// Reset to false at the start of the document-based envProcesso. Only
        /// MarcarConsultaChaveRetaguarda sets it true, which tells the caller to look the access
        /// key up before treating the sale as contingency.
        /// </summary>
        public bool ConsultaChaveRetaguarda { get; private set; }

        /// <summary>
        /// Reply status codes that, when the Contingencia allows it (PermContigencia), move the
        /// document into contingency and make envProcesso return true with RetNumero 2.
        /// </summary>
        public static int[] xSitSSolicitarDadosCliente = new int[10] { 204, 205, 206, 218, 241, 256, 485, 539, 661, 662 };

        /// <summary>
        /// Maps a process type to the status recorded for it, with separate NF-e and NFC-e variants
        /// chosen by xNFe. Both consultation types share the Verificando status, and
        /// CancelamentoSubstituicao maps to the CCE_ statuses. Any process type not listed falls
        /// through to the Transmitindo pair, the same result as Autorizacao.
        /// </summary>
        private clNFe.tpStatusNFCe Ret_TpStatus(Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso xTpProcesso, bool xNFe)
        {
            switch (xTpProcesso)
            {
                case Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.Autorizacao:
                    return xNFe ? clNFe.tpStatusNFCe.TransmitindoNFe : tpStatusNFCe.Transmitindo;
                case Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.ConsultaProtocolo:
                case Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.ConsultaRetorno:
                    return xNFe ? clNFe.tpStatusNFCe.VerificandoNFe : tpStatusNFCe.Verificando;
                case Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.Inutilizacao:
                    return xNFe ? clNFe.tpStatusNFCe.InutilizandoNFe : tpStatusNFCe.Inutilizando;
                case Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.Cancelamento:
                    return xNFe ? clNFe.tpStatusNFCe.CancelandoNFe : tpStatusNFCe.Cancelando;
                case Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.CancelamentoSubstituicao:
                    return xNFe ? clNFe.tpStatusNFCe.CCE_TransmitindoNFe : tpStatusNFCe.CCE_Transmitindo;
                case Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.ConsultaStatus:
                    return xNFe ? clNFe.tpStatusNFCe.ConsultandoStatusNFe : tpStatusNFCe.ConsultandoStatus;
            }
            return xNFe ? clNFe.tpStatusNFCe.TransmitindoNFe : tpStatusNFCe.Transmitindo;
        }

        /// <summary>
        /// Finds the service URL among retWebServices/wsSefaz entries whose ws_tpStatus equals the
        /// status number. For the two Verificando statuses, the entry's ws_descServico must be
        /// "NFeRetAutorizacao" when the process is ConsultaRetorno, and "NfeConsultaProtocolo" for
        /// any other process. For every other status the description is compared with itself, so it
        /// matches any entry. If no entry matches, FirstOrDefault yields null and reading .Value
        /// throws.
        /// </summary>
        private string Ret_WebService(Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso xTpProcesso, clNFe.tpStatusNFCe xTpStatus, XElement xXmlParametrosConfiguracao)
        { return xXmlParametrosConfiguracao.Element("retWebServices").Elements("wsSefaz").Where(x => x.Attribute("ws_tpStatus").Value.ToInt() == (int)xTpStatus && x.Attribute("ws_descServico").Value == ((xTpStatus == clNFe.tpStatusNFCe.Verificando || xTpStatus == tpStatusNFCe.VerificandoNFe) ? (xTpProcesso == Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.ConsultaRetorno ? "NFeRetAutorizacao" : "NfeConsultaProtocolo") : x.Attribute("ws_descServico").Value)).Attributes("ws_urlSefaz").FirstOrDefault().Value; }

        /// <summary>
        /// Sends the movement identified by xIdMov for authorization. The signed XML output of
        /// envProcesso is discarded.
        /// </summary>
        public bool envAutorizacao(Guid? xIdMov, bool xNFe, clNFe.Contingencia xContingencia, bool xAutorizarSemDigVal)
        { string retXmlAssinado; return envProcesso(xIdMov, Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.Autorizacao, xContingencia, 60000, xAutorizarSemDigVal, xNFe, out retXmlAssinado); }

        /// <summary>
        /// Cancels the movement. envProcesso rejects justifications shorter than 15 characters
        /// before doing any work.
        /// </summary>
        public bool envCancelamento(Guid? xIdMov, bool xNFe, clNFe.Contingencia xContingencia, string xJustificativa)
        { string retXmlAssinado; return envProcesso(xIdMov, Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.Cancelamento, xContingencia, 60000, false, xNFe, out retXmlAssinado, xJustificativa); }

        /// <summary>
        /// Voids the number range nNfIni..nNfFim and returns the signed request through
        /// xXmlAssinado.
        /// </summary>
        public bool envInutilizacao(int nNfIni, int nNfFim, string xJustificativa, out string xXmlAssinado)
        { return envProcesso(nNfIni, nNfFim, xJustificativa, 60000, out xXmlAssinado); }

        /// <summary>
        /// Builds the 44-character access key: 43 base digits plus a modulo-11 check digit appended
        /// at the end.
        /// </summary>
        private string GerarChaveAcessoNotaFiscal(string cnpjEmitente, string codigoUF, string modelo, string serie, string numeroNFe, string tipoEmissao, string codigoNumerico, DateTime dataEmissao)
        {
            // Each part is left-padded to its fixed width (UF 2, model 2, series 3, number 9,
            // emission type 1, numeric code 8). The 14-digit CNPJ and the 4-digit yyMM make the
            // base 43 digits, and the check digit brings it to 44. PadLeft does not truncate, so
            // an over-long part shifts every later position.
            cnpjEmitente = cnpjEmitente.ToAlphaNumericString();
            codigoUF = codigoUF.PadLeft(2, '0');
            modelo = modelo.PadLeft(2, '0');
            serie = serie.PadLeft(3, '0');
            numeroNFe = numeroNFe.PadLeft(9, '0');
            tipoEmissao = tipoEmissao.PadLeft(1, '0');
            codigoNumerico = codigoNumerico.PadLeft(8, '0');

            // Concatenation order: UF code, yyMM of the emission date, CNPJ, model, series,
            // number, emission type, numeric code. With this layout the emission type sits at
            // zero-based index 34, which envProcesso reads to detect contingency keys.
            string anoMesEmissao = String.Format("{0}{1:yyMM}{2}{3}{4}{5}{6}{7}", codigoUF, dataEmissao, cnpjEmitente, modelo, serie, numeroNFe, tipoEmissao, codigoNumerico);

            // Weights run 2,3,…,9 starting from the rightmost digit and then restart at 2. Any
            // non-digit character makes int.Parse throw a FormatException.
            int multiplicadorAtual = 2;
            int somaMultiplicacao = 0;
            for (int i = anoMesEmissao.Length - 1; i >= 0; i--)
            {
                int idx = int.Parse(anoMesEmissao[i].ToString());
                somaMultiplicacao += (idx * multiplicadorAtual);
                if (multiplicadorAtual == 9)
                {
                    multiplicadorAtual = 2;
                }
                else
                {
                    multiplicadorAtual++;
                }
            }

            // Example: a weighted sum of 300 gives 300 % 11 = 3, so the check digit is 11 - 3 = 8.
            // Remainders 0 and 1 both produce check digit 0, so the result is always one digit.
            int resto = somaMultiplicacao % 11;

            int resultadoDigitoVerificador = (resto == 0 || resto == 1) ? 0 : 11 - resto;

            anoMesEmissao += resultadoDigitoVerificador;
            return anoMesEmissao;
        }

        /// <summary>
        /// Re-issues an earlier stored document under a skipped number and series. It authorizes
        /// that document and, if the reply carries a receipt number, queries the receipt and
        /// immediately cancels the resulting key. Returns false with RetNumero 1 when no source
        /// movement is found or the number already exists.
        /// </summary>
        public bool envTentarCancelarPorNumeroESerie(int refNNF, int refSerie, bool contingencia, out string xXmlAssinado)
        {
            xXmlAssinado = "";

            var mov = new clMovimentacao.Movimentacao_Dados
            {
                StringConexao = StringConexao,
                Id_LojaMaster = Id_LojaMaster,
                Id_Master = Id_Master,
            };

            // Walks numbers downward from refNNF, at most 100 steps, calling
            // Registro_LocalizarMovAnterior each time. The loop continues while the lookup reports
            // RetNumero 1 and stops at the first other result. mov then holds the state of that
            // last lookup.
            int nNFVarredura = refNNF;
            for (int i = 0; i < 100; i++)
            {
                mov.Registro_LocalizarMovAnterior(nNFVarredura, refSerie, 20);

                if (mov.RetNumero != 1)
                {
                    break;
                }

                nNFVarredura--;
            }

            if (mov.IdMov == null)
            {
                RetNumero = 1;
                RetTexto = "Não foi Possível identificar a NF Original";
                RetXml = null;
                return false;
            }

            // If the lookup landed on refNNF itself, the number is not missing, so nothing is
            // re-issued.
            if (mov.NNf == refNNF)
            {
                RetNumero = 1;
                RetTexto = "A NF Original já consta em sua base de Dados.";
                RetXml = null;
                return false;
            }

            try
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                string retXmlNormal = string.Empty;
                XElement xmlParametrosRetaguarda;
                X509Certificate2 digitalCertificate = null;
                Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso xTpProcesso = Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.Autorizacao;

                // The default namespace declaration is removed so the unqualified
                // Element("infNFe") lookups below match. It is put back on the root <NFe> after
                // editing.
                string xXmlEnvio = retXML(mov.IdMov, null, null, Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.Autorizacao, IndContingenciaEnum.SemContingencia, "", out xmlParametrosRetaguarda)
                    .Replace(@" xmlns=""http://www.portalfiscal.inf.br/nfe""", "");

                var newDoc = XElement.Parse(xXmlEnvio);
                // Series, number and emission type are overwritten: tpEmis 9 for contingency, 1
                // otherwise. Both must agree with the values passed to GerarChaveAcessoNotaFiscal
                // below, or the Id attribute and the key fields diverge.
                newDoc.Element("infNFe").Element("ide").Element("serie").SetValue(refSerie);
                newDoc.Element("infNFe").Element("ide").Element("nNF").SetValue(refNNF);
                newDoc.Element("infNFe").Element("ide").Element("tpEmis").SetValue(contingencia ? 9 : 1);

                // Leftover contingency fields from the source document are removed first, so they
                // appear only when contingency is requested and never twice.
                if (newDoc.Element("infNFe").Element("ide").Element("xJust") != null)
                {
                    newDoc.Element("infNFe").Element("ide").Element("xJust").Remove();
                }
                if (newDoc.Element("infNFe").Element("ide").Element("dhCont") != null)
                {
                    newDoc.Element("infNFe").Element("ide").Element("dhCont").Remove();
                }

                if (contingencia)
                {
                    newDoc.Element("infNFe").Element("ide").Add(new XElement("xJust", "Problemas de Comunicacao com o Servidor"));
                    // The timestamp format hard-codes the -03:00 offset instead of using the
                    // machine's zone.
                    newDoc.Element("infNFe").Element("ide").Add(new XElement("dhCont", DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss'-03:00'")));
                }

                // The emission time is replaced with the current time, and the key's yyMM is
                // derived from this new value.
                newDoc.Element("infNFe").Element("ide").Element("dhEmi").SetValue(DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss'-03:00'"));

                var cnpjEmit = newDoc.Element("infNFe").Element("emit").Element("CNPJ").Value;
                // The emitter's UF code comes from the municipality code through ParseString(2).
                var ufEmit = newDoc.Element("infNFe").Element("emit").Element("enderEmit").Element("cMun").Value.ParseString(2);
                var mod = newDoc.Element("infNFe").Element("ide").Element("mod").Value;
                var tpAmb = newDoc.Element("infNFe").Element("ide").Element("tpAmb").Value;

                var dataEmi = newDoc.Element("infNFe").Element("ide").Element("dhEmi").ToDate(false);

                var chave = GerarChaveAcessoNotaFiscal(
                    cnpjEmit,
                    ufEmit,
                    mod,
                    refSerie.ToString(),
                    refNNF.ToString(),
                    contingencia ? "9" : "1",
                    newDoc.Element("infNFe").Element("ide").Element("cNF").Value,
                    dataEmi
                );

                // The Id attribute is "NFe" followed by the 44-character key.
                newDoc.Element("infNFe").Attribute("Id").SetValue($"NFe{chave}");
                // The last character of the key is its check digit, which goes into cDV.
                newDoc.Element("infNFe").Element("ide").Element("cDV").SetValue(chave.Reverse().ToArray()[0]);

                xXmlEnvio = newDoc.ToString(SaveOptions.DisableFormatting)
                    .Replace("<NFe>", $"<NFe xmlns=\"http://www.portalfiscal.inf.br/nfe\">");

                // The configuration read here also provides xNFe and the authorization status that
                // Ret_WebService uses to pick the authorization URL.
                Registro_LerConfiguracoes(xmlParametrosRetaguarda, out string xCertificado, out string xSchema, out string xEnderecoConsultaQRCodeNFCe, out string xEnderecoConsultaDanfe, out string xIdCodSegurancaContribuinte, out string xCodSegurancaContribuinte, out bool xNFe, out clNFe.tpStatusNFCe xTpStatus, out int xVersaoQrCode);
                string retXmlAssinado = Zenlenex_NFe.v400.Esquema.Arquivos.Registro_AssinaValidaXML(xTpProcesso, xCertificado, xSchema, xEnderecoConsultaQRCodeNFCe, xEnderecoConsultaDanfe, xIdCodSegurancaContribuinte, xCodSegurancaContribuinte, xXmlEnvio, ref digitalCertificate, xVersaoQrCode, tentaCorrigirCasoFalhe: 1, tentarInstalar: false);
                Zenlenex_NFe.v400.clServicos xNFeFit = new Zenlenex_NFe.v400.clServicos();
                RetNumero = 0;
                RetTexto = string.Empty;
                string retXmlSefazServidor = string.Empty;
                string xRetornoServidorXML = "<empty />";

                RetXml = xRetornoServidorXML;

                try
                {
                    // Sends straight to envSefaz with a 10000 timeout instead of through
                    // EmissaoFiscalTouchone. A WebException from this first send is handled by the
                    // catch below. Exceptions from the follow-up requests are rewrapped by the
                    // inner catch.
                    retXmlSefazServidor = xNFeFit.envSefaz(xTpProcesso, retXmlAssinado, Ret_WebService(Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.Autorizacao, xTpStatus, xmlParametrosRetaguarda), digitalCertificate, 10000, ref retXmlNormal);

                    // The reply text is searched for a "[nRec:" marker. When it is absent, the
                    // method returns true with the reply in RetXml and no cancellation.
                    if (retXmlSefazServidor.Contains("[nRec:"))
                    {
                        try
                        {
                            // Takes up to 20 characters after the marker and cuts at "]". For
                            // example, "[nRec:123456789012345]…" yields "123456789012345". A
                            // missing "]" within those 20 characters, or fewer than 20 characters
                            // left in the text, makes Substring throw, and that ends up as the
                            // generic error below.
                            var newNRecibo = retXmlSefazServidor.Substring(retXmlSefazServidor.IndexOf("[nRec:") + 6, 20);
                            newNRecibo = newNRecibo.Substring(0, newNRecibo.IndexOf("]"));
                            if (newNRecibo.Length > 0)
                            {
                                var takeResult = new Zenlenex_NFe.v400.Esquema.Arquivos();
                                // Queries the receipt to get the key and protocol that the server
                                // actually assigned, since the cancellation event must reference
                                // them.
                                var xmlRetaurar = takeResult.xmlRetAutorizacao(tpAmb.ToInt(), newNRecibo);
                                retXmlAssinado = Zenlenex_NFe.v400.Esquema.Arquivos.Registro_AssinaValidaXML(Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.ConsultaRetorno, xCertificado, xSchema, xEnderecoConsultaQRCodeNFCe, xEnderecoConsultaDanfe, xIdCodSegurancaContribuinte, xCodSegurancaContribuinte, xmlRetaurar, ref digitalCertificate, xVersaoQrCode, tentaCorrigirCasoFalhe: 1, tentarInstalar: true);
                                xTpStatus = Ret_TpStatus(Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.ConsultaRetorno, xNFe);
                                retXmlSefazServidor = xNFeFit.envSefaz(Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.ConsultaRetorno, retXmlAssinado, Ret_WebService(Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.ConsultaRetorno, xTpStatus, xmlParametrosRetaguarda), digitalCertificate, 10000, ref retXmlNormal);

                                var chavePersonalizada = retXmlSefazServidor.RetTag("chNFe");
                                var nProtocoloPersonalizado = retXmlSefazServidor.RetTag("nProt");

                                // Any value that is not 44 digits aborts into the catch below
                                // instead of sending a cancellation for a bad key.
                                if (chavePersonalizada.ToNumericString().Length != 44)
                                    throw new Exception();

                                // Event sequence 1 with a fixed justification. The XML declaration
                                // is removed before signing.
                                var cancelamentoPorPulo = takeResult.xmlEventoCancelamento(
                                    tpAmb.ToInt(),
                                    ufEmit.ToInt(),
                                    cnpjEmit,
                                    chavePersonalizada,
                                    DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss'-03:00'"),
                                    1,
                                    "Cancelamento Por Pulo de Numeração",
                                    nProtocoloPersonalizado).Replace(@"<?xml version=""1.0"" encoding=""UTF-8""?>", "");

                                retXmlAssinado = Zenlenex_NFe.v400.Esquema.Arquivos.Registro_AssinaValidaXML(Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.Cancelamento, xCertificado, xSchema, xEnderecoConsultaQRCodeNFCe, xEnderecoConsultaDanfe, xIdCodSegurancaContribuinte, xCodSegurancaContribuinte, cancelamentoPorPulo, ref digitalCertificate, xVersaoQrCode, tentaCorrigirCasoFalhe: 1, tentarInstalar: true);
                                xTpStatus = Ret_TpStatus(Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.Cancelamento, xNFe);
                                retXmlSefazServidor = xNFeFit.envSefaz(Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.Cancelamento, retXmlAssinado, Ret_WebService(Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.Cancelamento, xTpStatus, xmlParametrosRetaguarda), digitalCertificate, 10000, ref retXmlNormal);

                                RetTexto = "Cancelamento Por Pulo de Numeração efetuado: " + retXmlSefazServidor.RetTag("retEvento").RetTag("xMotivo") + " - " + chavePersonalizada + " - " + nProtocoloPersonalizado;
                            }
                        }
                        catch (Exception)
                        {
                            throw new Exception("Erro ao identificar a Chave e Protocolo original da NF. Cancelamento não será possível via Sistema.");
                        }
                    }
                }
                catch (WebException e)
                {
                    RetNumero = 1;
                    RetTexto = e.Message;
                    // "<empty />" means no reply was received, so RetXml shows the problem marker
                    // instead.
                    if ("<empty />".Equals(retXmlSefazServidor)) { retXmlSefazServidor = "<problemas_emissao />"; }
                    RetXml = retXmlSefazServidor;
                    return false;
                }

                // Extra text that envSefaz returned through retXmlNormal is appended to RetTexto,
                // separated by " - " when RetTexto already has content.
                if (!string.IsNullOrWhiteSpace(retXmlNormal))
                {
                    RetTexto += (string.IsNullOrWhiteSpace(RetTexto) ? "" : " - ") + retXmlNormal;
                }
                RetXml = retXmlSefazServidor;
                return true;
            }
            catch (Zenlenex_NFe.v400.ValidacaoSchemaException e)
            {
                RetNumero = 1;
                RetTexto = "Validação de Schema: " + e.MensagemFormatada;
                RetXml = "";
                return false;
            }
            catch (Zenlenex_NFe.v400.CertificadoNotFoundException e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
                RetXml = "";
                return false;
            }
            catch (Zenlenex_NFe.v400.RejeicaoSefazException e)
            {
                RetNumero = 1;
                RetTexto = e.MsgRejeicao;
                RetXml = "";
                return false;
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
                RetXml = "";
                return false;
            }
        }

        /// <summary>
        /// Pulls signing and QR settings from retParametros/lojaConfig entries selected by their
        /// cod attribute. It also tries to make the certificate available before signing.
        /// </summary>
        private void Registro_LerConfiguracoes(XElement xXmlParametrosConfiguracao, out string xCertificado, out string xSchema, out string xEnderecoConsultaQRCodeNFCe, out string xEnderecoConsultaDanfe, out string xIdCodSegurancaContribuinte, out string xCodSegurancaContribuinte, out bool xNFe, out clNFe.tpStatusNFCe xTpStatus, out int xVersaoQrCode)
        {
            // The cod 119 value is kept only as the fallback certificate reference used in the
            // catch below.
            var md5 = xXmlParametrosConfiguracao?.Element("retParametros")?.Elements("lojaConfig").Where(x => x.Attribute("cod").Value == "119").FirstOrDefault()?.Attribute("vConfig")?.Value;
            xCertificado = xXmlParametrosConfiguracao?.Element("retParametros")?.Elements("lojaConfig").Where(x => x.Attribute("cod").Value == "120").FirstOrDefault()?.Attribute("vConfig")?.Value;
            var cert = new TorleRix.Util.Certificado();
            try
            {
                // Only the exception matters here: the returned certificate is discarded. When the
                // cod 120 lookup throws, the cod 119 certificate is exported to a temporary .pfx
                // and installed. Any failure in that fallback is ignored, so a missing certificate
                // surfaces later during signing.
                cert.RetornarCertificado(xCertificado);
            }
            catch
            {
                try
                {
                    var certificado = cert.RetornarCertificado(md5);
                    if (certificado != null)
                    {
                        // A fresh GUID file name avoids collisions. The finally block deletes the
                        // file even if installation throws.
                        string certPath = Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid()}.pfx");
                        try
                        {
                            File.WriteAllBytes(certPath, certificado.Export(X509ContentType.Pfx, "PFX_PASSWORD_PLACEHOLDER"));
                            cert.InstalarCertificado(certPath, "PFX_PASSWORD_PLACEHOLDER");
                        }
                        finally
                        {
                            File.Delete(certPath);
                        }
                    }
                }
                catch { }
            }
            xSchema = xXmlParametrosConfiguracao?.Element("schema")?.Value;
            xEnderecoConsultaQRCodeNFCe = xXmlParametrosConfiguracao?.Element("retParametros")?.Elements("lojaConfig").Where(x => x.Attribute("cod").Value == "516").FirstOrDefault()?.Attribute("vConfig")?.Value;
            xEnderecoConsultaDanfe = xXmlParametrosConfiguracao?.Element("retParametros")?.Elements("lojaConfig").Where(x => x.Attribute("cod").Value == "517").FirstOrDefault()?.Attribute("vConfig")?.Value;
            xIdCodSegurancaContribuinte = xXmlParametrosConfiguracao?.Element("retParametros")?.Elements("lojaConfig").Where(x => x.Attribute("cod").Value == "518").FirstOrDefault()?.Attribute("vConfig")?.Value;
            xCodSegurancaContribuinte = xXmlParametrosConfiguracao?.Element("retParametros")?.Elements("lojaConfig").Where(x => x.Attribute("cod").Value == "519").FirstOrDefault()?.Attribute("vConfig")?.Value;
            // This line has no null-conditional, so a null configuration, or one without tpMov,
            // throws here even though the earlier reads tolerate null. A tpMov of "10" selects the
            // NF-e variants.
            xNFe = xXmlParametrosConfiguracao.Element("tpMov").Value == "10";
            xTpStatus = Ret_TpStatus(Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.Autorizacao, xNFe);
            // The QR code version defaults to 2 when entry 548 is absent or not numeric.
            xVersaoQrCode = xXmlParametrosConfiguracao?.Element("retParametros")?.Elements("lojaConfig").Where(x => x.Attribute("cod").Value == "548").FirstOrDefault()?.Attribute("vConfig")?.Value.ToIntNullable() ?? 2;
        }

        /// <summary>
        /// Shared path for authorization and cancellation of a stored movement. It validates input,
        /// chooses the contingency indicator, builds, signs and records the document, and may
        /// short-circuit into contingency. Otherwise it transmits through EmissaoFiscalTouchone and
        /// interprets the reply. Returns true on success or when contingency or key lookup took
        /// over, which callers tell apart through IsContingencia, ConsultaChaveRetaguarda and
        /// RetNumero (2 for the listed reply statuses).
        /// </summary>
        private bool envProcesso(Guid? xIdMov, Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso xTpProcesso, clNFe.Contingencia xContingencia, int xTimeout, bool xAutorizarSemDigVal, bool xNFe, out string xXmlAssinado, string xJustificativa = "")
        {
            xXmlAssinado = "";
            ConsultaChaveRetaguarda = false;

            try
            {
                if (Id_Master <= 0)
                    throw new Exception("Informe o Usuário");
                if (xTpProcesso == Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.Cancelamento || xTpProcesso == Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.CancelamentoSubstituicao || xTpProcesso == Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.Inutilizacao)
                {
                    // Only cancellation-type and voiding processes require the 15-character
                    // justification. A null justification on these paths throws a
                    // NullReferenceException, which the general catch reports.
                    if (xJustificativa.Length < 15)
                        throw new Exception("A Justificativa deve conter no mínimo 15 caracteres");
                }
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                string retXmlNormal = string.Empty;
                X509Certificate2 digitalCertificate = null;

                // NF-e never uses contingency here: xContingencia is discarded. For NFC-e, no
                // contingency object means background transmission, an enabled contingency means
                // first transmission, and otherwise none.
                IndContingenciaEnum indContingenciaXML = IndContingenciaEnum.SemContingencia;
                if (xNFe)
                {
                    xContingencia = null;
                    indContingenciaXML = IndContingenciaEnum.SemContingencia;
                }
                else if (xContingencia == null)
                    indContingenciaXML = IndContingenciaEnum.TransmissaoBackground;
                else if (xContingencia.ContingenciaHabilitada)
                    indContingenciaXML = IndContingenciaEnum.PrimeiraTransmissao;
                else
                    indContingenciaXML = IndContingenciaEnum.SemContingencia;

                string xXmlEnvio = retXML(xIdMov, null, null, xTpProcesso, indContingenciaXML, xJustificativa, out XElement xmlParametrosRetaguarda);

                Registro_LerConfiguracoes(xmlParametrosRetaguarda, out string xCertificado, out string xSchema, out string xEnderecoConsultaQRCodeNFCe, out string xEnderecoConsultaDanfe, out string xIdCodSegurancaContribuinte, out string xCodSegurancaContribuinte, out bool bolNFe, out clNFe.tpStatusNFCe xTpStatus, out int xVersaoQrCode);

                // Emission and authorization times are read from the configuration element and
                // decide the cancellation contingency rule below.
                DateTime? dataEmissao = xmlParametrosRetaguarda?.Element("dhEmi").ToDate(false);
                DateTime? dataAutorizacao = xmlParametrosRetaguarda?.Element("dhAut").ToDate();

                bool bolCancContingencia = false;
                // Index 34 of the access key is the emission-type digit (see
                // GerarChaveAcessoNotaFiscal). A value of 9 marks a document issued in
                // contingency, whose cancellation then goes straight to contingency handling.
                if ((xTpProcesso == Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.Cancelamento) && xContingencia != null && xXmlEnvio.RetTag("chNFe").Substring(34, 1) == "9")
                {
                    bolCancContingencia = true;
                }

                xXmlAssinado = Zenlenex_NFe.v400.Esquema.Arquivos.Registro_AssinaValidaXML(xTpProcesso, xCertificado, xSchema, xEnderecoConsultaQRCodeNFCe, xEnderecoConsultaDanfe, xIdCodSegurancaContribuinte, xCodSegurancaContribuinte, xXmlEnvio, ref digitalCertificate, xVersaoQrCode, 1, tentarInstalar: false);

                switch (xTpProcesso)
                {
                    case Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.Autorizacao:
                        // The signed file is stored before any send, so a crash after this point
                        // still leaves the signed XML on record.
                        if (!MudarStatus(bolNFe ? tpStatusNFCe.TransmitindoNFe : tpStatusNFCe.Transmitindo, StringConexao, Id_Master, Id_LojaMaster, xIdMov, "", xXmlAssinado, 0, $"Arquivo NFC-e assinado", out var erroGravacaoEnvio))
                        {
                            throw new Exception($"Não foi possível gravar o arquivo assinado. {erroGravacaoEnvio}");
                        }
                        // If contingency is already enabled, addContingencia registers it and the
                        // method ends here without transmitting. If contingency is off and
                        // connectivity is fine, it returns false and transmission continues.
                        if (addContingencia(xTpProcesso, xIdMov, xContingencia, xXmlAssinado))
                        {
                            return true;
                        }
                        break;
                    case Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.Cancelamento:
                        if (!MudarStatus(bolNFe ? tpStatusNFCe.CancelandoNFe : tpStatusNFCe.Cancelando, StringConexao, Id_Master, Id_LojaMaster, xIdMov, "", xXmlAssinado, 0, "", out var erroGravacaoCancelamento))
                        {
                            throw new Exception($"Não foi possível gravar o arquivo assinado. {erroGravacaoCancelamento}");
                        }
                        // The right side runs only when dataAutorizacao has a value, so the test
                        // means "never authorized, or authorized at least 7 days ago". Example:
                        // authorized 10 days ago takes this branch, 2 days ago does not.
                        if (dataAutorizacao == null || (dataAutorizacao ?? dataEmissao ?? DateTime.Now) <= DateTime.Now.AddDays(-7))
                        {
                            if (bolCancContingencia || addContingencia(xTpProcesso, xIdMov, xContingencia, xXmlAssinado))
                            {
                                IsContingencia = true;
                                ComandoLog = "AC-SEFAZ|CancContigencia|" + xIdMov.ToString() + "|" + xXmlAssinado;
                                RetXml = null;
                                base.RetNumero = 0;
                                base.RetTexto = "NFC-e Cancelada em Contingência";
                                return true;
                            }
                        }
                        break;
                }

                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                string xRetornoServidorXML = "<empty />";

                RetXml = xRetornoServidorXML;

                try
                {
                    // These settings are assigned again before every send, so values from a
                    // previous call on another instance never carry over to this one.
                    EmissaoFiscalTouchone.AutorizarDigValDiferente = xAutorizarSemDigVal;
                    EmissaoFiscalTouchone.CodCobranca = CodCobranca;
                    EmissaoFiscalTouchone.LojaDoc = LojaDoc;
                    EmissaoFiscalTouchone.SistemaId = SistemaId;
                    EmissaoFiscalTouchone.ContingenciaLocal = ContingenciaLocal;
                    EmissaoFiscalTouchone.Dominio = Dominio;
                    EmissaoFiscalTouchone.TokenKeyMaster = TokenKeyMaster;
                    EmissaoFiscalTouchone.UrlAPIFiscal = UrlAPIFiscal;
                    EmissaoFiscalTouchone.UrlAPITouchone = UrlAPITouchone;
                    EmissaoFiscalTouchone.TimeoutTransmissaoFiscal = TimeoutTransmissaoFiscal;
                    // With a contingency object, the activation mode is its own mode only when
                    // PermContigencia allows it, otherwise Nunca. Without one, NF-e gets Nunca and
                    // NFC-e gets Automatico.
                    if (xContingencia != null)
                    {
                        EmissaoFiscalTouchone.TpAtivacaoContingencia = xContingencia.PermContigencia ? xContingencia.AtivacaoContingencia : clNFe.Contingencia.TpAtivacaoContingencia.Nunca;
                    }
                    else
                    {
                        if (xNFe)
                        {
                            EmissaoFiscalTouchone.TpAtivacaoContingencia = clNFe.Contingencia.TpAtivacaoContingencia.Nunca;
                        }
                        else
                        {
                            EmissaoFiscalTouchone.TpAtivacaoContingencia = clNFe.Contingencia.TpAtivacaoContingencia.Automatico;
                        }
                    }


                    // Blocks on the async call. The identifier is the movement GUID, and
                    // xXmlEnvio, the XML before signing, is what is passed.
                    var retornoTransmissao = EmissaoFiscalTouchone.EmissaoFiscalAsync(xIdMov.ToString(), xXmlEnvio, xmlParametrosRetaguarda, true).GetAwaiter().GetResult();

                    // A transport-level failure reported by the API client. For authorization this
                    // may become contingency or a key lookup instead of an error.
                    if (EmissaoFiscalTouchone.RetNumero == 1)
                    {
                        if (TratarFalhaTransmissao(xIdMov, xTpProcesso, xContingencia, xXmlAssinado, xNFe, EmissaoFiscalTouchone.RetTexto))
                        {
                            return true;
                        }
                        RetXml = xRetornoServidorXML;
                        RetTexto = EmissaoFiscalTouchone.RetTexto;
                        return false;
                    }

                    xRetornoServidorXML = retornoTransmissao.RetornoXml;

                    // The message of the last event becomes RetTexto, or null when there are no
                    // events.
                    RetTexto = retornoTransmissao.Eventos?.LastOrDefault()?.MsgSefaz;

                    if (xTpProcesso == Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.Autorizacao)
                    {
                        // For authorized or rejected replies the last cStat in the reply must be
                        // present. A missing cStat or unparsable XML returns false with RetNumero
                        // 1 and RetXml still "<empty />".
                        if (retornoTransmissao.Status == EnumTransmissaoStatus.Autorizado || retornoTransmissao.Status == EnumTransmissaoStatus.Rejeitado)
                        {
                            try
                            {
                                var xmlDoc = XDocument.Parse(xRetornoServidorXML);
                                RetStatus = xmlDoc.Descendants().LastOrDefault(x => x.Name.LocalName == "cStat")?.Value?.Trim();
                                if (string.IsNullOrEmpty(RetStatus))
                                {
                                    base.RetNumero = 1;
                                    return false;
                                }
                            }
                            catch (Exception)
                            {
                                base.RetNumero = 1;
                                return false;
                            }
                        }
                    }

                    if (xContingencia != null)
                    {
                        // The API itself reported contingency, so it is registered as a rejection
                        // case, which skips the connectivity probe in addContingencia.
                        if (retornoTransmissao.Status == EnumTransmissaoStatus.ContingenciaApi)
                        {
                            if (addContingencia(xTpProcesso, xIdMov, xContingencia, xXmlAssinado, true, retornoTransmissao.TpContingencia))
                                return true;
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(RetStatus))
                            {
                                // AutomaticoMaisRejeicoes treats the configured rejection codes as
                                // a contingency trigger. Otherwise the xSitSSolicitarDadosCliente
                                // codes trigger it when permitted, and that case returns RetNumero
                                // 2 so the caller can tell it apart.
                                if (xContingencia.AtivacaoContingencia == clNFe.Contingencia.TpAtivacaoContingencia.AutomaticoMaisRejeicoes && Registro_CarregarRejeicoesContigencia().Contains(RetStatus.ToInt()))
                                {
                                    if (addContingencia(xTpProcesso, xIdMov, xContingencia, xXmlAssinado, true))
                                        return true;
                                }
                                else if ((xSitSSolicitarDadosCliente.Contains(RetStatus.ToInt()) && xContingencia.PermContigencia) && addContingencia(xTpProcesso, xIdMov, xContingencia, xXmlAssinado, true))
                                {
                                    base.RetNumero = 2;
                                    return true;
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Covers exceptions from the API call and from addContingencia throwing above.
                    // For authorization this gives contingency or key lookup one more chance
                    // before reporting the error.
                    if (TratarFalhaTransmissao(xIdMov, xTpProcesso, xContingencia, xXmlAssinado, xNFe, e.Message))
                    {
                        return true;
                    }
                    base.RetNumero = 1;
                    base.RetTexto = e.Message;
                    if ("<empty />".Equals(xRetornoServidorXML)) { xRetornoServidorXML = "<problemas_emissao />"; }
                    RetXml = xRetornoServidorXML;
                    return false;
                }

                RetXml = xRetornoServidorXML;

                return true;
            }
            catch (Zenlenex_NFe.v400.ValidacaoSchemaException e)
            {
                base.RetNumero = 1;
                base.RetTexto = "Validação de Schema: " + e.MensagemFormatada;
                RetXml = "";
                return false;
            }
            catch (Zenlenex_NFe.v400.CertificadoNotFoundException e)
            {
                base.RetNumero = 1;
                base.RetTexto = e.Message;
                RetXml = "";
                return false;
            }
            catch (Zenlenex_NFe.v400.RejeicaoSefazException e)
            {
                base.RetNumero = 1;
                base.RetTexto = e.MsgRejeicao;
                RetXml = "";
                return false;
            }
            catch (Exception e)
            {
                base.RetNumero = 1;
                base.RetTexto = e.Message;
                RetXml = "";
                return false;
            }
        }

        /// <summary>
        /// Voids a number range. There is no contingency: activation is forced to Nunca and
        /// failures simply return false. The signed request is returned through xXmlAssinado even
        /// when the send fails.
        /// </summary>
        private bool envProcesso(int nNfIni, int nNfFim, string xJustificativa, int xTimeout, out string xXmlAssinado)
        {
            xXmlAssinado = "";
            var xTpProcesso = Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.Inutilizacao;
            try
            {
                if (Id_Master <= 0)
                    throw new Exception("Informe o Usuário");

                if (xJustificativa.Length < 15)
                    throw new Exception("A Justificativa deve conter no mínimo 15 caracteres");

                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                string retXmlNormal = string.Empty;
                X509Certificate2 digitalCertificate = null;


                // No movement id is used: the range bounds identify the request.
                string xXmlEnvio = retXML(null, nNfIni, nNfFim, xTpProcesso, IndContingenciaEnum.SemContingencia, xJustificativa, out XElement xmlParametrosRetaguarda);

                Registro_LerConfiguracoes(xmlParametrosRetaguarda, out string xCertificado, out string xSchema, out string xEnderecoConsultaQRCodeNFCe, out string xEnderecoConsultaDanfe, out string xIdCodSegurancaContribuinte, out string xCodSegurancaContribuinte, out bool bolNFe, out clNFe.tpStatusNFCe xTpStatus, out int xVersaoQrCode);

                xXmlAssinado = Zenlenex_NFe.v400.Esquema.Arquivos.Registro_AssinaValidaXML(xTpProcesso, xCertificado, xSchema, xEnderecoConsultaQRCodeNFCe, xEnderecoConsultaDanfe, xIdCodSegurancaContribuinte, xCodSegurancaContribuinte, xXmlEnvio, ref digitalCertificate, xVersaoQrCode, 1, tentarInstalar: false);

                base.RetNumero = 0;
                string xRetornoServidorXML = "<empty />";

                try
                {
                    EmissaoFiscalTouchone.AutorizarDigValDiferente = false;
                    EmissaoFiscalTouchone.CodCobranca = CodCobranca;
                    EmissaoFiscalTouchone.LojaDoc = LojaDoc;
                    EmissaoFiscalTouchone.SistemaId = SistemaId;
                    EmissaoFiscalTouchone.ContingenciaLocal = ContingenciaLocal;
                    EmissaoFiscalTouchone.Dominio = Dominio;
                    EmissaoFiscalTouchone.TokenKeyMaster = TokenKeyMaster;
                    EmissaoFiscalTouchone.UrlAPIFiscal = UrlAPIFiscal;
                    EmissaoFiscalTouchone.UrlAPITouchone = UrlAPITouchone;
                    EmissaoFiscalTouchone.TimeoutTransmissaoFiscal = TimeoutTransmissaoFiscal;
                    EmissaoFiscalTouchone.TpAtivacaoContingencia = clNFe.Contingencia.TpAtivacaoContingencia.Nunca;

                    // The API identifier is built from the range, for example "Inutilizacao-10-15"
                    // for numbers 10 to 15.
                    var retornoTransmissao = EmissaoFiscalTouchone.EmissaoFiscalAsync($"Inutilizacao-{nNfIni}-{nNfFim}", xXmlEnvio, xmlParametrosRetaguarda, true).GetAwaiter().GetResult();
                    // On this path RetTexto takes the client's message while RetXml keeps its
                    // previous value.
                    if (EmissaoFiscalTouchone.RetNumero == 1)
                    {
                        base.RetTexto = EmissaoFiscalTouchone.RetTexto;
                        return false;
                    }

                    xRetornoServidorXML = retornoTransmissao.RetornoXml;
                    RetTexto = retornoTransmissao.Eventos?.LastOrDefault()?.MsgSefaz;

                }
                catch (Exception e)
                {
                    base.RetNumero = 1;
                    base.RetTexto = e.Message;
                    if ("<empty />".Equals(xRetornoServidorXML)) { xRetornoServidorXML = "<problemas_emissao />"; }
                    RetXml = xRetornoServidorXML;
                    return false;
                }

                RetXml = xRetornoServidorXML;

                return true;
            }
            catch (Zenlenex_NFe.v400.ValidacaoSchemaException e)
            {
                base.RetNumero = 1;
                base.RetTexto = "Validação de Schema: " + e.MensagemFormatada;
                RetXml = "";
                return false;
            }
            catch (Zenlenex_NFe.v400.CertificadoNotFoundException e)
            {
                base.RetNumero = 1;
                base.RetTexto = e.Message;
                RetXml = "";
                return false;
            }
            catch (Zenlenex_NFe.v400.RejeicaoSefazException e)
            {
                base.RetNumero = 1;
                base.RetTexto = e.MsgRejeicao;
                RetXml = "";
                return false;
            }
            catch (Exception e)
            {
                base.RetNumero = 1;
                base.RetTexto = e.Message;
                RetXml = "";
                return false;
            }
        }

        /// <summary>
        /// Generates the XML for a movement or number range through
        /// Movimentacao_NF.Registro_ValidaGeraXmlNFe and hands back the configuration element it
        /// produces. A RetNumero of 1 from generation is turned into an exception carrying its
        /// text, which the env* callers catch.
        /// </summary>
        public string retXML(Guid? xIdMov, int? nNfIni, int? nNfFim, Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso xTpProcesso, IndContingenciaEnum xIndContingencia, string xJustificativa, out XElement xXmlParametrosConfiguracao)
        {
            var Mov = new clMovimentacao.Movimentacao_NF
            {
                StringConexao = StringConexao,
                Id_LojaMaster = Id_LojaMaster,
                Id_Master = Id_Master,
                IdCaixa = Id_Caixa,
                IdMov = xIdMov,
                NfIni = nNfIni,
                NfFim = nNfFim,
                TpProcesso = (int)xTpProcesso,
            };
            string retXml = Mov.Registro_ValidaGeraXmlNFe(xIndContingencia, xJustificativa, out xXmlParametrosConfiguracao);

            if (Mov.RetNumero == 1)
                throw new Exception(Mov.RetTexto);

            return retXml;
        }

        /// <summary>
        /// Records the outcome of a voiding request through Registro_InutilizarFaixa. It throws on
        /// RetNumero 1 and copies the result only on success.
        /// </summary>
        public void processarInutilizacao(int xRetNumeroEnvio, string xRetTextoEnvio, string xXmlEnvio, string xXmlSefaz)
        {
            var Mov = new clMovimentacao.Movimentacao_NF
            {
                StringConexao = StringConexao,
                Id_LojaMaster = Id_LojaMaster,
                Id_Master = Id_Master,
                IdCaixa = Id_Caixa,
            };
            Mov.Registro_InutilizarFaixa(xRetNumeroEnvio, xRetTextoEnvio, xXmlEnvio, xXmlSefaz);
            if (Mov.RetNumero == 1)
                throw new Exception(Mov.RetTexto);
            RetNumero = Mov.RetNumero;
            RetTexto = Mov.RetTexto;
        }

        /// <summary>
        /// Records a cancellation for a document that is not stored locally. Unlike
        /// processarInutilizacao, a RetNumero of 1 is copied instead of thrown.
        /// </summary>
        public void processarCancelamento(int xRetNumeroEnvio, string xRetTextoEnvio, int mod, int nnf, int serie, string xXmlEnvio, string xXmlSefaz)
        {
            var Mov = new clMovimentacao.Movimentacao_NF
            {
                StringConexao = StringConexao,
                Id_LojaMaster = Id_LojaMaster,
                Id_Master = Id_Master,
                IdCaixa = Id_Caixa,
            };
            Mov.Registro_CancelarNaoExistente(xRetNumeroEnvio, xRetTextoEnvio, mod, nnf, serie, xXmlEnvio, xXmlSefaz);
            RetNumero = Mov.RetNumero;
            RetTexto = Mov.RetTexto;
        }

        /// <summary>
        /// Returns true only when a response is obtained within timeoutMs. HttpWebRequest throws
        /// WebException for error statuses and timeouts, so those, along with DNS or socket
        /// failures, give false. The response is disposed right away.
        /// </summary>
        public static bool CheckForInternetConnection(string endpoint = "http://www.gstatic.com/generate_204", int timeoutMs = 10000)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(endpoint);
                request.KeepAlive = false;
                request.Timeout = timeoutMs;
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// A PDV linked to a back office is one not running local contingency.
        /// </summary>
        private bool PdvComRetaguarda()
        {
            return !ContingenciaLocal;
        }

        /// <summary>
        /// Only authorization failures are recovered. An NFC-e on a back-office PDV is flagged for
        /// key lookup, since the sale may have reached the server. Every other case is forced into
        /// contingency as a rejection, which skips the connectivity probe.
        /// </summary>
        private bool TratarFalhaTransmissao(Guid? xIdMov, Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso xTpProcesso, clNFe.Contingencia xContingencia, string xXmlAssinado, bool xNFe, string xTextoErro)
        {
            if (xTpProcesso != Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.Autorizacao)
            {
                return false;
            }

            if (!xNFe && PdvComRetaguarda())
            {
                return MarcarConsultaChaveRetaguarda(xIdMov, xXmlAssinado, xTextoErro);
            }

            return addContingencia(xTpProcesso, xIdMov, xContingencia, xXmlAssinado, true);
        }

        /// <summary>
        /// Reports success (true, RetNumero 0) with both flags set so the caller defers the
        /// decision. It keeps the server error text, or a default message when none was given, and
        /// logs the signed XML.
        /// </summary>
        private bool MarcarConsultaChaveRetaguarda(Guid? xIdMov, string xXmlAssinado, string xTextoErro)
        {
            ConsultaChaveRetaguarda = true;
            IsContingencia = true;
            base.RetNumero = 0;
            base.RetTexto = string.IsNullOrWhiteSpace(xTextoErro) ? "Falha de comunicação na transmissão da NFC-e. A chave será consultada antes de tratar como contingência." : xTextoErro;
            RetXml = null;
            ComandoLog = "AC-SEFAZ|ConsultaChave|" + xIdMov.ToString() + "|" + RetTexto + "|" + xXmlAssinado;
            return true;
        }

        /// <summary>
        /// Registers the document in contingency. Without a contingency object it returns false.
        /// When contingency is not yet enabled, it first probes the API's swagger path with a
        /// 1-second timeout and stays online (returns false) if reachable, unless xRejeicao forces
        /// the switch. Failure to register throws with RetTexto, and IsContingencia becomes true
        /// only on success.
        /// </summary>
        private bool addContingencia(Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso xTpProcesso, Guid? xIdMov, clNFe.Contingencia xContingencia, string xXmlAssinado, bool xRejeicao = false, EnumTipoContingenciaTransmissaoStatus? xTpContingencia = null)
        {
            IsContingencia = false;
            if (xContingencia == null) return false;
            if (!xContingencia.ContingenciaHabilitada)
            {
                // The probe path is "swagger" appended after a single slash, so "base" and "base/"
                // both become "base/swagger".
                bool hasConnection = CheckForInternetConnection(UrlAPIFiscal + (UrlAPIFiscal.EndsWith("/") ? "swagger" : "/swagger"), 1000);
                if (!hasConnection)
                    TorleRix.Util.Log.SalvarLogDia("-ComunicacaoFiscalTouchone", "Sem conexão com a API - " + UrlAPIFiscal);
                if (hasConnection && !xRejeicao)
                {
                    return false;
                }

                // For authorization the XML is regenerated with the first-transmission contingency
                // indicator, signed again and recorded, so the stored file matches what the
                // contingency flow will later send.
                if (xTpProcesso == Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.Autorizacao)
                {
                    //Gravar o XML Assinado e avisar emissão em contingência
                    var retXmlServidor = retXML(xIdMov, null, null, Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.Autorizacao, IndContingenciaEnum.PrimeiraTransmissao, null, out var xmlParametrosRetaguarda);
                    Registro_LerConfiguracoes(xmlParametrosRetaguarda, out string xCertificado, out string xSchema, out string xEnderecoConsultaQRCodeNFCe, out string xEnderecoConsultaDanfe, out string xIdCodSegurancaContribuinte, out string xCodSegurancaContribuinte, out bool bolNFe, out clNFe.tpStatusNFCe xTpStatus, out int xVersaoQrCode);
                    X509Certificate2 digitalCertificate = null;
                    var xmlServidorAssinado = Zenlenex_NFe.v400.Esquema.Arquivos.Registro_AssinaValidaXML(Zenlenex_NFe.v400.Esquema.Arquivos.TpProcesso.Autorizacao, xCertificado, xSchema, xEnderecoConsultaQRCodeNFCe, xEnderecoConsultaDanfe, xIdCodSegurancaContribuinte, xCodSegurancaContribuinte, retXmlServidor, ref digitalCertificate, xVersaoQrCode, 1, tentarInstalar: false);
                    JalviVan.Fit.Classe.code.clNFe.MudarStatus((bolNFe ? clNFe.tpStatusNFCe.TransmitindoNFe : clNFe.tpStatusNFCe.Transmitindo), StringConexao, Id_Master, Id_LojaMaster, xIdMov, "", xmlServidorAssinado, 0, "Arquivo NFC-e assinado", out var erroGravacao);
                }

                // Both branches end the same way. Registration failure turns RetTexto, which
                // adicionarContingencia may have extended, into an exception.
                if (!adicionarContingencia(xIdMov, xContingencia, xXmlAssinado))
                    throw new Exception(RetTexto);

                IsContingencia = true;

                return true;
            }
            else
            {
                if (!adicionarContingencia(xIdMov, xContingencia, xXmlAssinado))
                    throw new Exception(RetTexto);

                IsContingencia = true;

                return true;
            }
        }


        /// <summary>
        /// Starts contingency for the movement through Registro_IniciarContengencia and copies its
        /// result number into RetNumero. On failure (1) its message is appended on a new line. On
        /// success it logs the XML, clears RetXml and supplies a default pending-transmission
        /// message when RetTexto is blank.
        /// </summary>
        private bool adicionarContingencia(Guid? xIdMov, clNFe.Contingencia xContingencia, string xXml)
        {
            var contingenciaIniciada = xContingencia.Registro_IniciarContengencia(xIdMov, out int RetNumeroContingencia, out string RetTextoContingencia);
            RetNumero = RetNumeroContingencia;
            if (RetNumeroContingencia == 1)
            {
                RetTexto = RetTexto + Environment.NewLine + RetTextoContingencia;
            }
            if (contingenciaIniciada)
            {
                ComandoLog = "AC-SEFAZ|EmisContigencia|" + xIdMov.ToString() + "|" + RetNumero.ToString() + "-" + RetTexto + "|" + xXml;
                RetXml = null;
                if (String.IsNullOrWhiteSpace(RetTexto))
                {
                    RetTexto = "NFC-e finalizada em contingência, transmissão com a SEFAZ pendente";
                }
            }
            return contingenciaIniciada;
        }
    }
}
