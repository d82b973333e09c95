/*
 * Drives a SAT device through the LorvaRix Funcoes class to send sales, cancel them, query the
 * device and print receipts. Each public operation resets RetNumero and RetTexto at the start and
 * reports its outcome through them (sale and cancel replies also set RetXml), so callers read
 * these after every call. Sale and cancel share one path: check the device with
 * verificarStatusSAT, have a dbPDVDataContext routine build the XML, validate it, send it, then
 * pass the reply to a ret method that saves a status through clSat.MudarStatus. The private
 * ErroSat flag, set by some device replies and failed queries, makes later device checks also
 * query the operational status. Many failure paths call ErroProcesso, whose save result then
 * replaces RetNumero and RetTexto.
 */
namespace JalviVan.Fit.Classe.code.sat
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Xml.Linq;
    using Microsoft.VisualBasic.ApplicationServices;
    using JalviVan.Fit.Classe.linq;

    using LorvaRix.v006;
    using static LorvaRix.v006.Estrutura;
    using CFeSAT = LorvaRix.v006.Estrutura.SatReceiptPrinter;
    using LorvaRix.Comunicacao.SAT.Retornos;
    using TorleRix.Util;
    using LorvaRix.Comunicacao.SAT;
    using Funcoes = LorvaRix.Comunicacao.SAT.Funcoes;


    public class cl006 : JalviVan.Fit.Classe.code.clSat
    {


        /// <summary>
        /// One instance holds the connection context, activation code and driver path. ErroSat
        /// persists across calls on the same instance, so reuse one instance for a sequence of
        /// operations.
        /// </summary>
        public class Processos
        {
            public Processos()
            {
                // Sets a process-wide AppContext compatibility switch for System.Xml before any
                // XML is validated. Both constructors set it, so creating any instance applies it.
                AppContext.SetSwitch("Switch.System.Xml.IgnoreEmptyKeySequences", true);
            }

            /// <summary>
            /// Once true it stays true for this instance, because nothing here resets it, so every
            /// later device check takes the longer two-query path.
            /// </summary>
            private bool ErroSat = false;

            /// <summary>
            /// Sent to the device with every sale, cancel and operational-status call.
            /// </summary>
            public string CodAtivacao { get; set; }

            /// <summary>
            /// 0 means success and 1 failure on most paths. The printing overload copies whatever
            /// code the printer library returns.
            /// </summary>
            public int RetNumero { get; set; }

            public string RetTexto { get; set; }

            /// <summary>
            /// Filled only by retEnvDadosVenda and retCancDadosVenda; reset to empty at the start
            /// of each.
            /// </summary>
            public string RetXml { get; set; }

            private string stringconexao;
            private int id_master;
            private int id_lojamaster;
            private string _dllSAT;

            public int Id_Master
            {
                get { return id_master; }
                set
                {
                    id_master = Converte.CInt(value);
                }
            }

            public int Id_LojaMaster
            {
                get { return id_lojamaster; }
                set
                {
                    id_lojamaster = Converte.CInt(value);
                }
            }

            public string StringConexao
            {
                get { return stringconexao; }
                set
                {
                    stringconexao = Converte.CString(value, 500);
                }
            }

            /// <summary>
            /// Values go through the property setters, so the Converte conversions apply. The
            /// driver path is given to each new Funcoes instance before it makes a call.
            /// </summary>
            public Processos(string strConexao, int idMaster, string codAtivacao, int idLoja_Master, string dllSAT)
            {
                AppContext.SetSwitch("Switch.System.Xml.IgnoreEmptyKeySequences", true);

                StringConexao = strConexao;
                Id_Master = idMaster;
                this.CodAtivacao = codAtivacao;
                this.Id_LojaMaster = idLoja_Master;
                this._dllSAT = dllSAT;              
            }

            /// <summary>
            /// Sends one sale to the device. The order is fixed: check the device, build the XML
            /// from the database, validate it, send it, then record the outcome. Returns false on
            /// any failure before the send, with RetNumero 1 unless a process-error status was saved.
            /// </summary>
            public bool envDadosVenda(Guid? xIdMov, int xNumSessao)
            {
                try
                {
                    // Clears the previous operation's outcome; the steps below then set RetNumero
                    // to 1 on failure.
                    RetNumero = 0;
                    RetTexto = string.Empty;

                    //Verificar Status do SAT
                    if (!this.verificarStatusSAT())
                    {
                        // The device did not answer, so nothing is built or sent and the database
                        // is left untouched.
                        RetNumero = 1;
                        RetTexto = "Não foi possível realizar uma conexão com o equipamento SAT. A venda não foi efetuada para garantir a integridade das informações.";
                        return false;
                    }

                    //Criar o Xml SAT
                    var db = new dbPDVDataContext(StringConexao.ToString());

                    string xRetTexto = string.Empty;
                    Guid? vendaRetIdMov = null;
                    XElement xRetXml = null;

                    // The routine fills three by-ref values: the sale XML, a message text and the
                    // movement id it resolved.
                    db.if_xmlSatVenda(xIdMov, Id_Master, Id_LojaMaster, ref xRetXml, ref xRetTexto, ref vendaRetIdMov);

                    RetTexto = xRetTexto;

                    // Both values must be present to go on. RetTexto already holds the routine's
                    // text, which serves as the reason for the refusal.
                    if (!vendaRetIdMov.HasValue || xRetXml == null)
                    {
                        RetNumero = 1;
                        return false;
                    }

                    string xMensagem = string.Empty;

                    // A validation failure is thrown so the catch below formats the message and
                    // saves an ErroProcesso status.
                    if (!LorvaRix.v006.Validacao.ValidaArq(Validacao.tpValidacao.EnviarDadosVenda, xRetXml, out xMensagem))
                        throw new Exception(xMensagem);

                    //Enviar o Xml para o SAT
                    Funcoes Comunicacao = new Funcoes();
                    // Must be set before any Funcoes call, or the call does not use this
                    // instance's driver.
                    Comunicacao.dllSat = _dllSAT;
                    // DisableFormatting serializes the XML without indentation or added
                    // whitespace.
                    EnviarDadosVenda oRetornoSat = Comunicacao.EnviarDadosVenda(xNumSessao, CodAtivacao,
                                                                                xRetXml.ToString(SaveOptions.DisableFormatting));

                    // Reply code 6098 sets ErroSat, so the next device check also queries the
                    // operational status.
                    if (oRetornoSat.Codigo_Operacao == 6098)
                        this.ErroSat = true;

                    // Deciding success and recording the status happen entirely in
                    // retEnvDadosVenda.
                    return this.retEnvDadosVenda(xIdMov, xNumSessao, Comunicacao, oRetornoSat);
                }
                catch (Exception exc)
                {
                    // ErroProcesso runs last and replaces both values. If its save succeeds,
                    // RetNumero ends at 0 while the method still returns false.
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, exc.Message);
                    ErroProcesso(xIdMov);
                    return false;
                }
            }

            /// <summary>
            /// Public, with optional arguments. Calling it without a reply takes the driver-only
            /// branch below and saves a Rejeitada status.
            /// </summary>
            public bool retEnvDadosVenda(Guid? xIdMov, int xNumSessao,
                                         Funcoes xComunicacao = null, EnviarDadosVenda xRetorno = null)
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                RetXml = string.Empty;

                try
                {
                    if (xRetorno != null && !string.IsNullOrEmpty(xRetorno.Xml))
                    {
                        try
                        {
                            // Parsed only as a well-formedness test; the element is discarded.
                            XElement xml = XElement.Parse(xRetorno.Xml);
                        }
                        catch
                        {
                            try
                            {
                                // Keeps only the first <CFe>…</CFe> block. For "ab<CFe>1</CFe>cd",
                                // startIndex is 2 and endIndex is 8, so the length is 8 − 2 + 6 =
                                // 12, which gives "<CFe>1</CFe>"; the 6 is the length of "</CFe>".
                                // A missing tag makes Substring or Parse throw, which sends
                                // control to the inner catch.
                                int startIndex = xRetorno.Xml.IndexOf(@"<CFe>");
                                int endIndex = xRetorno.Xml.IndexOf(@"</CFe>");
                                string novoXml = xRetorno.Xml.Substring(startIndex, endIndex - startIndex + 6);
                                XElement xml = XElement.Parse(novoXml);

                                // Replaces the reply text, so RetXml later receives the trimmed
                                // XML.
                                xRetorno.Xml = novoXml;
                            }
                            catch
                            {
                                string xRet = string.Empty;
                                // No usable XML was found. The sale is saved as Rejeitada with a
                                // placeholder XML and the driver's code, or 1 when there is no
                                // driver object.
                                if (!clSat.MudarStatus(clSat.tpStatusSAT.Rejeitada, StringConexao, Id_Master, Id_LojaMaster, xIdMov, xNumSessao.ToString(),
                                                        "<retorno_sat_invalido />", xComunicacao?.RetNumero ?? 1, "Erro ao Capturar o XML do SAT (Retorno Inválido)", out xRet))
                                {
                                    // The Rejeitada status could not be saved, so ErroProcesso
                                    // records the failure instead.
                                    RetNumero = 1;
                                    RetTexto = "Erro ao Capturar o XML do SAT (Retorno Inválido). Retorno SAT: " + xComunicacao?.RetTexto;
                                    ErroProcesso(xIdMov);
                                    return false;
                                }

                                // The Rejeitada status was saved, but the call still counts as
                                // failed.
                                RetNumero = 1;
                                RetTexto = "Erro ao Capturar o XML do SAT (Retorno Inválido). Retorno SAT: " + xComunicacao?.RetTexto;
                                return false;
                            }
                        }
                    }

                    //Neste momento o SAT não retornou nada, tendo apenas o Retorno da Comunicação (Driver).
                    if ((xComunicacao != null && xComunicacao.RetNumero == 1) || xRetorno == null)
                    {
                        // RetXml is still empty here, because it was reset at the top, so an empty
                        // string is stored as the XML. With no driver object, the code saved is 1
                        // and the text is empty.
                        String x = string.Empty;
                        if (!clSat.MudarStatus(clSat.tpStatusSAT.Rejeitada, StringConexao, Id_Master, Id_LojaMaster, xIdMov, xNumSessao.ToString(),
                                               RetXml, xComunicacao?.RetNumero ?? 1, xComunicacao?.RetTexto ?? string.Empty, out x))
                        {
                            RetNumero = 1;
                            RetTexto = x;
                            ErroProcesso(xIdMov);
                            return false;
                        }
                        else
                        {
                            // The save worked, so RetNumero is 0 while the result is false.
                            // Callers must test the bool, not RetNumero, to know whether the sale
                            // went through.
                            RetNumero = 0;
                            RetTexto = xComunicacao?.RetTexto ?? string.Empty;
                            return false;
                        }
                    }

                    // Reaching here, with a reply and no driver failure, counts as success.
                    RetNumero = 0;
                    RetXml = xRetorno.Xml;
                    // The SEFAZ text is appended after a blank line only when Converte.ParseString
                    // returns a non-empty value. For example, operation message "OK" and SEFAZ "X"
                    // give "OK", two newlines, then "Mensagem SEFAZ:X".
                    RetTexto = xRetorno.Mensagem_Operacao + (!string.IsNullOrEmpty(Converte.ParseString(xRetorno.Mensagem_Sefaz))
                                ? Environment.NewLine + Environment.NewLine +
                                  "Mensagem SEFAZ:" + xRetorno.Mensagem_Sefaz
                                : "");
                    return true;
                }
                catch (Exception exc)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, exc.Message);
                    ErroProcesso(xIdMov);
                    return false;
                }
            }

            /// <summary>
            /// The public signature takes the session id first, but the private method expects the
            /// movement id first, so the two are swapped here.
            /// </summary>
            public bool cancDadosVenda(Guid? xIdSessao, Guid? xIdMov, int xNumSessao)
            {
                return canDadosVenda(xIdMov, xIdSessao, null, xNumSessao);
            }

            /// <summary>
            /// Cancels by access key alone: no movement id, with the inconsistency flag set.
            /// </summary>
            public bool cancDadosVendaNaoExistente(Guid? xIdSessao, string xChave, int xNumSessao)
            {
                return canDadosVenda(null, xIdSessao, xChave, xNumSessao, true);
            }

            /// <summary>
            /// Mirrors envDadosVenda, except that on an exception it only reports the error and
            /// saves no status.
            /// </summary>
            private bool canDadosVenda(Guid? xIdMov, Guid? xIdSessao, string xChave, int xNumSessao, bool xInconsistencia = false)
            {
                try
                {
                    RetNumero = 0;
                    RetTexto = string.Empty;

                    //Verificar Status do SAT
                    if (!this.verificarStatusSAT())
                    {
                        RetNumero = 1;
                        RetTexto = "Não foi possível realizar uma conexão com o equipamento SAT. O cancelamento não foi efetuado para garantir a integridade das informações.";
                        return false;
                    }

                    //Criar o Xml SAT
                    var db = new dbPDVDataContext(StringConexao.ToString());
                    string xRetTexto = string.Empty;
                    Guid? vendaCancIdMov = null;
                    XElement xCancRetXml = null;

                    // xChave is passed by ref, so the routine can supply the key when the caller
                    // passed null.
                    db.if_xmlSatCancelamento(xIdMov, xIdSessao, xInconsistencia, Id_Master, Id_LojaMaster, ref xCancRetXml, ref xChave, ref xRetTexto,
                        ref vendaCancIdMov);

                    RetTexto = xRetTexto;

                    // Both values must be present to go on; RetTexto keeps the routine's text as
                    // the reason.
                    if (!vendaCancIdMov.HasValue || xCancRetXml == null)
                    {
                        RetNumero = 1;
                        return false;
                    }

                    string xMensagem = string.Empty;

                    // Validated against the CancelarUltimaVenda rules, not the sale rules.
                    if (!LorvaRix.v006.Validacao.ValidaArq(Validacao.tpValidacao.CancelarUltimaVenda, xCancRetXml, out xMensagem))
                        throw new Exception(xMensagem);

                    //Enviar o Xml para o SAT
                    Funcoes Comunicacao = new Funcoes();
                    Comunicacao.dllSat = _dllSAT;
                    CancelarUltimaVenda oRetornoSat =
                        Comunicacao.CancelarUltimaVenda(xNumSessao, CodAtivacao, xChave, xCancRetXml.ToString(SaveOptions.DisableFormatting));

                    // Retries while the reply message contains the invalid-session text: up to
                    // four more attempts (i = 0 to 3), each with a new random session number from
                    // 55555 to 999998. The last number used is the one passed on for status
                    // saving. A null message would throw and end in the catch.
                    for (int i = 0; i <= 3 && oRetornoSat.Mensagem_Operacao.Contains("Número de sessão inválido"); i++)
                    {
                        xNumSessao = new Random().Next(55555, 999999);
                        oRetornoSat = Comunicacao.CancelarUltimaVenda(xNumSessao, CodAtivacao, xChave,
                                                                      xCancRetXml.ToString(SaveOptions.DisableFormatting));
                    }

                    // Reply code 7098 sets ErroSat, so the next device check also queries the
                    // operational status.
                    if (oRetornoSat.Codigo_Operacao == 7098)
                        this.ErroSat = true;



                    return this.retCancDadosVenda(xIdMov, xNumSessao, xInconsistencia, Comunicacao, oRetornoSat);
                }
                catch (Exception exc)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, exc.Message);
                    return false;
                }
            }

            /// <summary>
            /// Cancels an existing movement by id and key, with the inconsistency flag set.
            /// </summary>
            public bool cancDadosVendaExistenteInconsistente(Guid? xIdMov, Guid? xIdSessao, int xNumSessao, string xChave)
            {
                return canDadosVenda(xIdMov, xIdSessao, xChave, xNumSessao, true);
            }

            /// <summary>
            /// Unlike the sale path, it does not try to repair the reply XML.
            /// </summary>
            private bool retCancDadosVenda(Guid? xIdMov, int xNumSessao,
                                           bool xConsultaInconsistencia,
                                           Funcoes xComunicacao = null, CancelarUltimaVenda xRetorno = null)
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                RetXml = string.Empty;

                try
                {
                    //Neste momento o SAT não retornou nada, tendo apenas o Retorno da Comunicação (Driver).
                    if ((xComunicacao != null && xComunicacao.RetNumero == 1) || xRetorno == null)
                    {
                        // Cancellation code 1218 counts as success even on the driver-failure
                        // branch. It returns true with the driver text and a fixed error XML in
                        // RetXml.
                        if (xRetorno?.Codigo_Cancelamento == 1218)
                        {
                            RetNumero = 0;
                            RetTexto = xComunicacao.RetTexto;
                            RetXml = "<root><erro>Erro de resposta do SAT, não foi possível recuperar o XML de Cancelamento</erro></root>";
                            return true;
                        }

                        string x = string.Empty;

                        // Saves the status as Cancelando rather than Rejeitada, with empty XML and
                        // the driver's code and text. This branch reads xComunicacao without a
                        // null check.
                        if (!clSat.MudarStatus(clSat.tpStatusSAT.Cancelando, StringConexao, Id_Master, Id_LojaMaster, xIdMov, xNumSessao.ToString(),
                                               RetXml, xComunicacao.RetNumero, xComunicacao.RetTexto, out x))
                        {
                            RetNumero = 1;
                            RetTexto = x;
                            ErroProcesso(xIdMov);
                            return false;
                        }
                        else
                        {
                            // The status was saved, but the call returns false with RetNumero 0,
                            // so callers must rely on the bool.
                            RetNumero = 0;
                            RetTexto = xComunicacao.RetTexto;
                            return false;
                        }
                    }

                    RetNumero = 0;
                    // Success: RetXml holds the device's cancellation XML, and RetTexto is built
                    // the same way as for a sale.
                    RetXml = xRetorno.Xml;
                    RetTexto = xRetorno.Mensagem_Operacao + (!string.IsNullOrEmpty(Converte.ParseString(xRetorno.Mensagem_Sefaz))
                                ? Environment.NewLine + Environment.NewLine + "Mensagem SEFAZ:" + xRetorno.Mensagem_Sefaz
                                : "");
                    return true;
                }
                catch (Exception exc)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, exc.Message);
                    ErroProcesso(xIdMov);
                    return false;
                }
            }

            /// <summary>
            /// Returns true only when a reply exists, its operation code is 8000, and the driver
            /// did not report 1. Every failure sets ErroSat. RetTexto always ends up holding the
            /// driver text.
            /// </summary>
            public bool consEquipSat(int xNumSessao, out string xMensagemSefaz)
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                xMensagemSefaz = string.Empty;

                try
                {
                    Funcoes Comunicacao = new Funcoes();
                    Comunicacao.dllSat = _dllSAT;
                    ConsultarSAT oRetornoSat = Comunicacao.ConsultarSAT(xNumSessao);
                    RetTexto = Comunicacao.RetTexto;

                    // A missing reply or any other code counts as the device being unreachable.
                    if (oRetornoSat == null || oRetornoSat.Codigo_Operacao != 8000)
                    {
                        RetNumero = 1;
                        ErroSat = true;
                        return false;
                    }


                    if (Comunicacao.RetNumero == 1)
                    {
                        RetNumero = 1;
                        ErroSat = true;
                        return false;
                    }

                    // The SEFAZ message is handed back only on success; on failure it stays an
                    // empty string.
                    xMensagemSefaz = oRetornoSat.Mensagem_Sefaz;

                    return true;
                }
                catch (Exception exc)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, exc.Message);
                    return false;
                }
            }

            /// <summary>
            /// Returns the reply's Comando string, or "" on failure. A null reply throws, and the
            /// catch then returns "".
            /// </summary>
            [STAThread]
            public string consStatusOperacional(int xNumSessao)
            {
                RetNumero = 0;
                RetTexto = string.Empty;

                try
                {
                    Funcoes Comunicacao = new Funcoes();
                    Comunicacao.dllSat = _dllSAT;
                    ConsultarStatusOperacional oRetornoSat = Comunicacao.ConsultarStatusOperacional(xNumSessao, CodAtivacao);

                    RetTexto = Comunicacao.RetTexto;

                    if (Comunicacao.RetNumero == 1)
                    {
                        RetNumero = 1;
                        ErroSat = true;
                        return "";
                    }

                    return oRetornoSat.Comando;
                }
                catch (Exception exc)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, exc.Message);
                    return "";
                }
            }

            /// <summary>
            /// Loads the movement's stored receipt data, decides how many copies to print, and
            /// prints them through the overload below. It returns xTpImp on success and "" on
            /// failure. With xSalvarStatus set, a failed print also saves an ErroProcesso status.
            /// </summary>
            public string envImpressao(Guid? xIdMov, string xTpImp, string xModImpressora,
                                       int xVias, int xQtdColunas, string xNomeImpressora, bool xSalvarStatus,
                                       int xCasasDecimaisQtd, int xCasasDecimaisValores,
                                       string xCabecalhoGerencial = "", string xRodapeGerencial = "")
            {
                try
                {
                    clMovimentacao.Movimentacao_Status Saida = new clMovimentacao.Movimentacao_Status();

                    Saida.StringConexao = this.StringConexao;
                    Saida.Id_LojaMaster = this.Id_LojaMaster;
                    Saida.Id_Master = this.Id_Master;

                    Saida.IdMov = xIdMov;

                    // Only rows in Autorizada or Cancelada status are looked up.
                    Saida.Registro_LocalizarListCod(new List<int>() { (int)clSat.tpStatusSAT.Autorizada, (int)clSat.tpStatusSAT.Cancelada });

                    //Buscando quantas vias são vai ser impresso
                    int intVias = 1;
                    //busca nas configurações a quantidade de via que será impresso
                    clConfiguracao.Loja_Configuracao loja_config = new clConfiguracao.Loja_Configuracao();
                    loja_config.StringConexao = this.StringConexao;
                    loja_config.Id_LojaMaster = this.Id_LojaMaster;
                    loja_config.Id_Master = this.Id_Master;
                    // The copy count starts at 1, is replaced by configuration entry 935 when that
                    // lookup succeeds, then by xVias when xVias is above 1. For example, config 2
                    // with xVias 1 gives 2 copies, and xVias 3 gives 3. A config value of 0 with
                    // xVias 1 prints nothing, and the method still returns xTpImp.
                    loja_config.Registro_LocalizarCod(935);

                    if (loja_config.RetNumero == 0)
                    {
                        intVias = Converte.ToInt(loja_config.VConfig);
                    }

                    if (xVias > 1)
                    {
                        intVias = xVias;
                    }

                    // The movement lookup result is checked only after the configuration read, and
                    // its error is passed through unchanged.
                    if (Saida.RetNumero == 1)
                    {
                        this.RetNumero = Saida.RetNumero;
                        this.RetTexto = Saida.RetTexto;
                        return "";
                    }

                    RetNumero = 0;
                    if (intVias > 0)
                    {
                        for (int i = 0; i < intVias; i++)
                        {
                            // The management header and footer go on the first copy only.
                            this.envImpressao(Saida.ArqXml, Saida.RetTextoTb, Saida.IndStatus,
                                              xTpImp, xModImpressora, xQtdColunas, xNomeImpressora, xCasasDecimaisQtd, xCasasDecimaisValores,
                                              (i == 0 ? xCabecalhoGerencial : ""), (i == 0 ? xRodapeGerencial : ""));
                            // The overload sets RetNumero, so the first failed copy stops the
                            // loop.
                            if (RetNumero == 1) break;
                        }
                    }

                    string xMsg;
                        
                    // A failed copy stops printing; the status is saved only then, with that copy's RetNumero and RetTexto.
                    if (xSalvarStatus && RetNumero == 1 && !clSat.MudarStatus(clSat.tpStatusSAT.ErroProcesso, StringConexao, Id_Master, Id_LojaMaster, xIdMov,
                                                            string.Empty, "<empty />", RetNumero, RetTexto, out xMsg))
                    {
                        // Saving the status failed, so its message replaces the print error.
                        RetNumero = 1;
                        RetTexto = xMsg;
                        return "";
                    }

                    // The status was saved, but RetNumero and RetTexto still carry the print
                    // failure.
                    if (RetNumero == 1) return "";
                }
                catch (Exception exc)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, exc.Message);
                    return "";
                }

                return xTpImp;
            }

            /// <summary>
            /// Status 2 prints a sale receipt and status 3 a cancellation receipt with the given
            /// reason, which takes no decimal-place arguments. Any other status is reported as an
            /// error without printing.
            /// </summary>
            public void envImpressao(string xXml, string xMotivoCancelamento, int xIndStatus, string xTpImp, string xModImpressora,
                                     int xQtdColunas, string xNomeImpressora, int xCasasDecimaisQtd, int xCasasDecimaisValores,
                                     string xCabecalhoGerencial = "", string xRodapeGerencial = "")
            {
                try
                {
                    int xRet = 0;
                    // This default text is used only if the library leaves it unchanged; both
                    // library calls overwrite it through out parameters.
                    string xMsgRetorno = "Impressão Realizada com Sucesso";

                    if (xIndStatus == 2)
                    {
                        var modImpressora = CFeSAT.Retorna_ModeloImpressora(xModImpressora);

                        CFeSAT.ImprimeCupomSAT(xTpImp, modImpressora, xQtdColunas, xXml, xNomeImpressora, xCasasDecimaisQtd, xCasasDecimaisValores, out xRet, out xMsgRetorno, xCabecalhoGerencial, xRodapeGerencial);
                    }
                    else if (xIndStatus == 3)
                    {
                        var modImpressora = CFeSAT.Retorna_ModeloImpressora(xModImpressora);

                        CFeSAT.ImprimeCupomSATCancelamento(xTpImp, modImpressora, xQtdColunas, xXml, xMotivoCancelamento, xNomeImpressora, out xRet, out xMsgRetorno, xCabecalhoGerencial, xRodapeGerencial);
                    }
                    else
                    {
                        xRet = 1;
                        xMsgRetorno = "O status atual do cupom não permite impressão.";
                    }

                    RetNumero = xRet;
                    RetTexto = xMsgRetorno;
                }
                catch (Exception exc)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, exc.Message);
                }
            }
            /// <summary>
            /// Queries the device with a random session number from 250000 to 999998. With ErroSat
            /// set, it also asks for the operational status under a second random number. Any
            /// exception returns false. The queries overwrite RetTexto, which callers then replace
            /// with their own message on failure.
            /// </summary>
            private bool verificarStatusSAT()
            {
                try
                {
                    RetNumero = 0;
                    string xSefaz;
                    Random random = new Random();
                    int intSessaoConsulta = random.Next(250000, 999999);

                    if (ErroSat)
                    {
                        if (!this.consEquipSat(intSessaoConsulta, out xSefaz) || RetNumero == 1) return false;

                        // The returned string is ignored; only the RetNumero it sets decides the
                        // result.
                        this.consStatusOperacional(random.Next(250000, 999999));

                        if (RetNumero == 1) return false;

                        return true;
                    }

                    return this.consEquipSat(intSessaoConsulta, out xSefaz);
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Saves an ErroProcesso status, wrapping the current RetTexto in
            /// &lt;root&gt;&lt;erro&gt;…&lt;/erro&gt;&lt;/root&gt; as the XML. If the save fails,
            /// RetNumero becomes 1 with the save's message. If it succeeds, RetNumero becomes 0 and
            /// the text becomes the save's message, then " - Erro Anterior: ", then the old text.
            /// </summary>
            private void ErroProcesso(Guid? xIdMov)
            {
                string x = string.Empty;

                if (!clSat.MudarStatus(clSat.tpStatusSAT.ErroProcesso, StringConexao, Id_Master, Id_LojaMaster, xIdMov, string.Empty,
                                       "<root><erro>" + RetTexto + "</erro></root>", RetNumero, RetTexto, out x))
                {
                    RetNumero = 1;
                    RetTexto = x;
                }
                else
                {
                    RetNumero = 0;
                    RetTexto = (x + " - Erro Anterior: " + RetTexto);
                }
            }
        }
    }
}
