/*
 * Gathers shared PDV helpers on the static Configuracoes class. It works out the next receipt
 * number for a movement type, asking the operator when the back office cannot answer, and writes
 * the XML settings files that the terminal and fuel station services read. Printed texts (TEF
 * copies, promissory notes, vouchers, lists, conference QR codes) are built in the printer tag
 * markup, then sent through Impressao or returned to the caller. Messages run on the UI dispatcher
 * and the loading notice on its own STA thread, so both can be called from any thread. Each data
 * object is filled with Id_Master, Id_Loja and StringConexao before its Registro_ call, whose
 * RetNumero 1 and RetTexto report a failure; CancelamentoTEF reverses card and wallet payments and
 * reports through its events.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.Sockets;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using ObvaVan.Models;
using ObvaVan.Reciever;
using LorvaRix;
using JalviVan.Dispositivos;
using JalviVan.Fit.Classe;
using JalviVan.Fit.Classe.code;
using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clSync;
using CyveLix.Master.Code;
using Microsoft.Azure.Devices;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using TorleRix;
using TorleRix.WPF.Toolkit;

using SeltaTix.Estrutura.Models;

using TimeSpan = System.TimeSpan;
using JalviVan.Opcoes;

using System.Security.Cryptography;
using System.ServiceProcess;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml.Linq;
using JalviVan.Fit.Classe.code.whitelabel.model;
using JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex.ValeModels;
using JalviVan.Fit.Code.Integracoes.Scanntech.Models;
using ValroLin.Fit;
using ValroLin.Fit.Modelos;

#endregion

namespace JalviVan.Fit.Code
{
    public partial class Configuracoes
    {
        //------------------------------------------------------------------------------------------
        private static int Registro_CorrigirNNFMov(int xTpMov)
        {
            // Works out a receipt number for movement type xTpMov and returns it, or 0 when none
            // is set here. The object carries the store context and TpMov, which the existence
            // check and the back office query below both use. Type 70 gives 1 at once, type 80
            // reads the fiscal printer, and any other type first asks the database whether
            // movements of that type exist.
            var movimentacao = new Classe.code.clMovimentacao.Movimentacao_Dados
            {
                Id_Master = Id_Master,
                Id_LojaMaster = Id_Loja,
                StringConexao = StringConexao,
                TpMov = xTpMov
            };

            var retorno = 0;

            // For type 80 the number is the fiscal printer's last receipt. A nonzero answer skips
            // the prompt block below, because retorno is then nonzero, and is returned as it is.
            switch (xTpMov)
            {
                case 70: //OS Delivery
                    return 1;
                case 80: // Consulta NFC-e SEFAZ
                    retorno = clDispositivos.ImpressoraECF.Impressor.RetNumCupom();
                    break;
                default:
                    // When Registro_VerificaExisteTpMov reports true, the method returns 0 with no
                    // prompt; only a false answer goes on to the query and prompts.
                    if (movimentacao.Registro_VerificaExisteTpMov())
                        return 0;
                    break;
            }

            // A fiscal printer that reports no last receipt also gives 0 with no prompt, so the
            // dialogs below only serve types other than 80.
            if (retorno == 0 && xTpMov == 80)
                return 0;

            // Prompt texts for a failed query. The branch without ReceberCadastros replaces them
            // with the first-sale wording, and they stay replaced on later rounds of the loop.
            var msg = "Consulta da Última Venda";
            var subMsg = "Não foi possível consultar o Número do Último Cupom na Retaguarda Online. Selecione a ação que deseja fazer para Continuar:";                        
            var defaultButton = "Tentar Novamente";

            if (retorno == 0)
            {
                // op starts at 1 so the operator is always asked when no back-office query runs.
                // The query sets op from RetNumero, where 0 means a number came back.
                var op = 1;
                var tentarNovamente = true;
                // Each round queries again, or prompts again, until the operator picks something
                // other than "Tentar Novamente"; that button sets tentarNovamente and starts
                // another round.
                while (tentarNovamente)
                {
                    tentarNovamente = false;
                    string[] buttons;
                    // With ReceberCadastros the back office is asked for the current number of
                    // this type, till and store. Otherwise there is nothing to ask, and the
                    // operator chooses between typing a number and starting a new numbering.
                    if (clSincronizacao.ReceberCadastros)
                    {

                        buttons = new[] { "Digitar Manualmente", "Finalizar PDV", "Tentar Novamente" };
                        var retNumero = string.Empty;
                        try
                        {
                            MostrarCarregando("Consultando Última Numeração", "Aguarde enquanto realizamos a comunicação para verificarmos o número da última venda emitida em seu PDV.");

                            var retaguarda = new Classe.code.clSync.Retaguarda(Chave, Dominio, WsRetaguarda)
                            {
                                Id_LojaMaster = Id_Loja,
                                Id_Master = Id_Master,
                                StringConexao = StringConexao
                            };
                            // The back office returns the last number used. On success (op 0) it
                            // is incremented so the result is the next number: a last number of
                            // 1520 gives 1521.
                            retorno = retaguarda.Registro_RetNNfMovAtual(movimentacao.TpMov, Nro_Caixa, Id_Loja);
                            
                            op = retaguarda.RetNumero;
                            retNumero = retaguarda.RetTexto;
                            OcultarCarregando();
                            if (op == 0)
                                retorno++;
                        }
                        catch (Exception)
                        {
                            // Any exception in the query, including one from building Retaguarda,
                            // counts as op 1 so the operator is prompted. The loading notice still
                            // showing is hidden by MostrarMensagem.
                            op = 1;
                            retNumero = "Problema de Comunicação com o WebService";
                        }

                    }
                    else
                    {
                        msg = "Primeira Venda?";
                        subMsg = "Não identificamos nenhuma venda neste Ponto de Venda. Selecione a ação que deseja fazer para Continuar:";
                        buttons = new[] { "Digitar Número", "Começar nova Numeração"};
                        defaultButton = "Começar nova Numeração";
                    }

                    // The operator only chooses when the number was not obtained (op 1). After a
                    // successful query the outer loop ends with retorno already holding the next
                    // number.
                    if (op == 1)
                    {
                        // The prompt repeats until it gets a usable answer. A blank or zero manual
                        // number returns to the button choice instead of leaving with 0.
                        while (true)
                        {
                            var result = MostrarMensagem(msg, subMsg, Mensagem.TpMensagem.Alerta, buttons: buttons, defaultButton: defaultButton);

                            if (result == "Finalizar PDV")
                            {
                                // FecharProjeto returns without ending the process when the
                                // closing maintenance screen opened. In that case this method
                                // gives 0.
                                FecharProjeto();
                                return 0;
                            }

                            if (result == "Tentar Novamente")
                            {
                                tentarNovamente = true;
                                break;
                            }

                            if (result == "Começar nova Numeração")
                            {
                                // A new numbering gives 0 and leaves the prompt loop.
                                retorno = 0;
                            }
                            else if (result == "Digitar Manualmente" || result == "Digitar Número")
                            {
                                // Before a number may be typed, the answer must equal a value
                                // built from the current day, month and hour. A wrong answer
                                // leaves s empty, and the prompt is shown again.
                                var senhasync = "@" + (DateTime.Now.Day + DateTime.Now.Month) + (DateTime.Now.Hour + 10);
                                string s = string.Empty;
                                if (MostrarMensagem("Última Venda", "Informe a Senha Sync para digitar o número do próximo cupom", Mensagem.TpMensagem.Pergunta, new string[] { "OK", "TextBox" }) == senhasync)
                                {
                                    // Under domain activation the prompt shows the till, movement
                                    // type and store, so the number can be checked against the
                                    // back office; otherwise only the till is shown.
                                    if(TpAtivacaoPDV == TpAtivacao.Dominio)
                                        s = MostrarMensagem("Consulta da Última Venda", "Informe o Número da Próxima Venda. Informações Importantes:\nNúmero do Caixa: " + Nro_Caixa.ToString() + "\nTipo de Movimentação: " + movimentacao.TpMov.ToString() + "\nId Loja: " + Id_Loja.ToString(), Mensagem.TpMensagem.Alerta, new string[] { "TextBox", "Confirmar" });
                                    else
                                        s = MostrarMensagem("Última Venda", "Informe o Número da Próxima Venda para o PDV " + Nro_Caixa.ToString(), Mensagem.TpMensagem.Alerta, new string[] { "TextBox", "Confirmar" });
                                }
                                // Blank input, or input that Converte.ToInt turns into 0, counts
                                // as no answer and returns to the choice.
                                if (s.Length == 0 || Converte.ToInt(s) == 0)
                                    continue;
                                retorno = Converte.ToInt(s);
                            }
                            // Any other answer, including COMMAND_EXIT from Escape, ends the
                            // prompt with retorno as it is.
                            break;
                        }
                    }
                }
            }
            // A result of 0 means that no number was set here, and the caller passes it on
            // unchanged.
            return retorno;
        }

        /// <summary>
        /// Overwrites TerminalServer.xml in the PDV folder from the current Configuracoes and
        /// TerminalServer settings, under a single root element. xDominio and xIpTerminal, when not
        /// blank, replace the stored domain and service URL. Registro_ImprimirSetor reads this same
        /// file. Any exception ends the write inside the catch, with no message to the caller.
        /// </summary>
        public static void Registro_SalvarXmlTerminalServer(string xIpTerminal = "", string xDominio = "")
        {
            try
            {
                var path = Path.Combine(Funcoes.CurrentDirectory, "TerminalServer.xml");

                XmlWriter writer = XmlWriter.Create(path, new XmlWriterSettings { Indent = true });
                writer.WriteStartElement("sql");

                SqlConnectionStringBuilder conStr = new SqlConnectionStringBuilder(StringConexao);

                writer.WriteElementString("cfgpgarcon", TerminalServer.PercentualGarcon.ToString("F3"));
                // cfgcouvert is written as a flag: "1" when a cover product code is set, "0" when
                // it is blank.
                writer.WriteElementString("cfgcouvert", (string.IsNullOrEmpty(CodigoProdutoCouvert.Trim()) ? "0" : "1"));

                // With a tab range set, the minimum and maximum each hold table|tab. For example,
                // tables 1 to 50 with tabs 100 to 199 give "1|100" and "50|199". Without a tab
                // range only the table numbers are written.
                if (TerminalServer.ComandaInicial > 0 || TerminalServer.ComandaInicial != 0)
                {
                    writer.WriteElementString("cfgmesamin", TerminalServer.MesaInicial.ToString() + "|" + TerminalServer.ComandaInicial.ToString());
                    writer.WriteElementString("cfgmesamax", TerminalServer.MesaFinal.ToString() + "|" + TerminalServer.ComandaFinal.ToString());
                }
                else
                {
                    writer.WriteElementString("cfgmesamin", TerminalServer.MesaInicial.ToString());
                    writer.WriteElementString("cfgmesamax", TerminalServer.MesaFinal.ToString());
                }

                writer.WriteElementString("cfgconexao", StringConexao);
                writer.WriteElementString("cfgprefixo", TerminalServer.PrefixoComanda);
                writer.WriteElementString("cfgcodbal", TamanhoCodBalanca.ToString());
                writer.WriteElementString("cfgdominio", string.IsNullOrWhiteSpace(xDominio) ? Dominio : xDominio);
                writer.WriteElementString("cfglocalbkp", TerminalServer.LocalBackupVendas);
                writer.WriteElementString("cfgidloja", Id_Loja.ToString());
                writer.WriteElementString("cfgimpsetor", TerminalServer.TpImpressaoSetor.ToString());
                writer.WriteElementString("cfgbeepsetor", TerminalServer.TpBeepSetor.ToString());
                writer.WriteElementString("cfgminutosinativo", TerminalServer.MinutosInativo.ToString());
                writer.WriteElementString("cfgdiasbackuporcamento", TerminalServer.DiasBackupOrcamento.ToString());
                writer.WriteElementString("cfgdeletarvazias", TerminalServer.DeletarAbertos.ToString());
                writer.WriteElementString("cfgurl", string.IsNullOrWhiteSpace(xIpTerminal) ? WsTerminalServer : "http://" + xIpTerminal + ":8844/terminal/");
                writer.WriteElementString("cfgwsretaguarda", WsRetaguarda);
                // The SQL texts that the terminal service runs come from the PDV's embedded
                // resources, not from store settings.
                writer.WriteElementString("sqlusuarios", Properties.Resources.sqlusuariosTerminalServer);
                writer.WriteElementString("sqlclientes", Properties.Resources.sqlclientesTerminalServer);
                writer.WriteElementString("sqlprodutos", Properties.Resources.sqlprodutosTerminalServer);
                writer.WriteElementString("sqlcategoria", Properties.Resources.sqlcategoriaTerminalServer);
                writer.WriteElementString("sqlentregadores", Properties.Resources.sqlentregadores);
                writer.WriteElementString("sqlprodutosestoque", Properties.Resources.sqlprodutosestoqueTerminalServer);
                writer.WriteElementString("sqlsubcategoria", Properties.Resources.sqlsubcategoriaTerminalServer);
                writer.WriteElementString("cabecalhoimpressao", TerminalServer.CabecalhoImpressao);
                writer.WriteElementString("rodapeimpressao", TerminalServer.RodapeImpressao);
                writer.WriteElementString("tconfirmacaoautomatica", TerminalServer.MinutosConfirmacaoAutomatica.ToString());
                writer.WriteElementString("separarcomandapedido", TerminalServer.SepararComandasPedidos.ToString());
                writer.WriteElementString("caminhocatracaadvances", TerminalServer.CaminhoCatracaAdvances);
                writer.WriteElementString("catracatamanhocomanda", Converte.ParseString(TerminalServer.TamanhoComandaCatraca));
                writer.WriteElementString("tpprefixocatraca", Converte.ToInt(TerminalServer.TpPrefixoComandaCatraca).ToString());
                writer.WriteElementString("cfgprefixoPedido", Converte.ParseString(Converte.ToInt(TerminalServer.PrefixoPedido)));
                writer.WriteElementString("Log", (TerminalServer.LogHabilitado.ToString()));
                writer.WriteElementString("casasvalor", (TerminalServer.CasasValor.ToString()));
                writer.WriteElementString("casasqtde", (TerminalServer.CasasQtde.ToString()));
                writer.WriteElementString("agruparitens", (TerminalServer.AgruparItens.ToString()));
                writer.WriteElementString("ValorConsulmoMaximo", TerminalServer.ValorMaximoConsulmo.ToString());
                writer.WriteElementString("ModeloTerminal", Converte.ToInt(TerminalServer.ModeloTerminal).ToString());
                writer.WriteElementString("imprimircancelamentoitem", TerminalServer.ImprimirCancelamentoItem.ToString());
                writer.WriteElementString("bloquearpedidoaposimpressao", TerminalServer.BloquearPedidoAposImpressao.ToString());
                writer.WriteElementString("caminhoimpressoraconferencia", TerminalServer.CaminhoImpressoraConferencia.ToString());
                // Written as the number form of the negated TpFinalCodBalanca.
                writer.WriteElementString("cfgTpEtiquetaBalancaValor", Converte.ToInt(!Converte.ToBoolean(TpFinalCodBalanca)).ToString());
                writer.WriteElementString("periodoHistorico", TerminalServer.PeriodoHistorico.ToString());
                // The store document is what ToAlphaNumericString leaves of Cabecalho2 once its
                // "CNPJ:" label is removed.
                string cabecalho = Converte.ToAlphaNumericString(Cabecalho2.Replace("CNPJ:", ""));
                writer.WriteElementString("documentoloja", cabecalho);
                writer.WriteElementString("urltouchone", UrlAPITouchone);
                writer.WriteElementString("urlsetorestouchone", UrlAPISetores);
                // Close ends the open root element and flushes the writer to the file.
                writer.Close();
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Rewrites TorsaNoServer.xml for the fuel station service. dominiolmc and urllmc are not
        /// PDV settings, so they are first read back from the existing file and written again;
        /// recreating the file would otherwise drop them. Any exception ends the write inside the
        /// catch.
        /// </summary>
        public static void Registro_SalvarXmlPostoServer(string xIpPosto = "")
        {
            try
            {
                var path = Path.Combine(Funcoes.CurrentDirectory, "TorsaNoServer.xml");

                string dominioLmc = "";
                string urlLMC = "";

                // If the existing file cannot be read as a DataSet, the two values stay empty and
                // are left out of the new file.
                if (File.Exists(path))
                {
                    try
                    {
                        DataSet dtEnviar = new DataSet();
                        dtEnviar.ReadXml(path);
                        if (dtEnviar.Tables.Count > 0)
                        {
                            // DataSet reads the root's child elements as columns of one table, so
                            // both values come from the first row of the first table.
                            if (dtEnviar.Tables[0].Columns["dominiolmc"] != null)
                            {
                                dominioLmc = Converte.CString(dtEnviar.Tables[0].Rows[0]["dominiolmc"]);
                            }

                            if (dtEnviar.Tables[0].Columns["urllmc"] != null)
                            {
                                urlLMC = Converte.CString(dtEnviar.Tables[0].Rows[0]["urllmc"]);
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
                XmlWriter writer = XmlWriter.Create(path, new XmlWriterSettings { Indent = true });
                writer.WriteStartElement("config");

                SqlConnectionStringBuilder conStr = new SqlConnectionStringBuilder(StringConexao);

                // Only the server is kept from the PDV's connection string. The service connects
                // to its own database, dbtorsano, with Windows authentication.
                writer.WriteElementString("stringconexao", "Data Source=" + conStr.DataSource + ";Integrated Security=true;Initial Catalog=dbtorsano;");
                if(!string.IsNullOrEmpty(dominioLmc))
                    writer.WriteElementString("dominiolmc", dominioLmc);
                if(!string.IsNullOrEmpty(urlLMC))
                    writer.WriteElementString("urllmc", urlLMC);

                // When an IP is given, the URL points at that host's fuel station service on port
                // 8844; otherwise WsPosto is used.
                writer.WriteElementString("urlservices", string.IsNullOrWhiteSpace(xIpPosto) ? WsPosto : "http://" + xIpPosto + ":8844/posto/");
                writer.WriteElementString("tempoatualizacao", PostoServer.TimeoutComando.ToString());
                writer.WriteElementString("bloqueioinicial", (PostoServer.BloqueioInicial ? "1" : "0").ToString());
                writer.WriteElementString("casasdecimaisbomba", PostoServer.CasasDecimaisBomba.ToString());
                writer.WriteElementString("serial", PostoServer.PortaIP);
                writer.WriteElementString("baudrate", PostoServer.BaudPorta);
                writer.WriteElementString("tpcomunicacao", PostoServer.TpComunicacao.ToString());
                writer.WriteElementString("timeout", PostoServer.WaitTime.ToString());
                writer.WriteElementString("chave", Chave.ToString());
                writer.WriteElementString("senhaconsumo", PostoServer.SenhaConsumo.ToString());
                writer.WriteElementString("logconcentrador", PostoServer.LogConcentrador.ToString());
                writer.WriteElementString("tpcomandoabastecida", PostoServer.TpComandoAbastecida.ToString());
                writer.Close();
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Finds the TEF rows of movement xIdMov, each paired with its receipt number, and builds
        /// their print text through the list overload.
        /// </summary>
        public static string Registro_ImprimirTef(Guid? xIdMov, bool xReimpressao)
        {
            var fatura = new Classe.code.clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs
            {
                Id_Master = Id_Master,
                Id_LojaMaster = Id_Loja,
                StringConexao = StringConexao
            };
            return Registro_ImprimirTef(fatura.Registro_LocalizarIdTefImpressao(xIdMov), xReimpressao);
        }

        /// <summary>
        /// Builds the printer text of the TEF receipts in xLista (TEF id and receipt number) and
        /// returns it; nothing is sent to a printer here. The fatura object is reused for every
        /// row.
        /// </summary>
        public static string Registro_ImprimirTef(List<Tuple<Guid, int>> xLista, bool xReimpressao)
        {
            var fatura = new Classe.code.clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs
            {
                Id_Master = Id_Master,
                Id_LojaMaster = Id_Loja,
                StringConexao = StringConexao
            };

            var config = new Classe.code.clCaixa.Caixa_Config
            {
                Id_Master = Id_Master,
                Id_LojaMaster = Id_Loja,
                IdCaixa = Id_Caixa,
                StringConexao = StringConexao
            };

            // Till setting 96 picks the copies: 1 prints the establishment copy, 2 the customer
            // copy, and 3 both. 3 is also the value when the setting is not found, and 0 prints
            // nothing.
            int guilhotinaport = 3;
            config.Registro_LocalizarCod(96);
            if (config.RetNumero == 0)
                guilhotinaport = Converte.ToInt(config.VConfig);

            if (guilhotinaport == 0)
                return string.Empty;
            var print = new StringBuilder();

            foreach (var item in xLista)
            {
                fatura.IdFaturaTef = item.Item1;
                // A TEF row that cannot be read stops the whole print with a message and an empty
                // result, which drops the copies already built for earlier rows.
                fatura.Registro_LocalizarID();
                if (fatura.RetNumero == 1)
                {
                    MostrarMensagem("Impressão de TEF", "Ocorreu um erro inesperado ao imprimir o comprovante de pagamento. Detalhe: " + fatura.RetTexto, Mensagem.TpMensagem.Alerta);
                    return "";
                }

                var movimentacaoPag = new Classe.code.clMovimentacao.Movimentacao_Pagamento
                {
                    Id_Master = Id_Master,
                    Id_LojaMaster = Id_Loja,
                    StringConexao = StringConexao
                };

                var pagamentoDados = new Classe.code.clPagamento.Pagamento_Dados
                {
                    Id_Master = Id_Master,
                    Id_LojaMaster = Id_Loja,
                    StringConexao = StringConexao
                };

                movimentacaoPag.IdFaturaPag = fatura.IdFaturaPag;
                movimentacaoPag.Registro_LocalizarID();

                // A payment row that is not found is only logged, so the payment form below keeps
                // the values it was created with.
                if (movimentacaoPag.RetNumero == 1)
                {
                    Log.SalvarLogDia($"FaturaPag não encontrado para o IdTef {fatura.IdFaturaTef}. Detalhe: {movimentacaoPag.RetTexto}");
                }

                if (movimentacaoPag.IdFaturaPag != null)
                {
                    pagamentoDados.IdPag = movimentacaoPag.IdPag;
                    pagamentoDados.Registro_LocalizarID();
                }

                // Transactions of type 5 are left out unless their payment form's TpMod is 17 or
                // this is a reprint.
                if (fatura.TpTransacao == 5 && pagamentoDados.TpMod != 17 && !xReimpressao)
                    continue;

                // Each copy starts with the </cond> tag and has its double quotes removed. @@nnf@@
                // is replaced by the receipt number, and a cut tag is appended unless the copy
                // already holds one.
                if (!string.IsNullOrEmpty(fatura.ViaCliente) && (guilhotinaport == 2 || guilhotinaport == 3))
                {
                    print.Append("</cond>");
                    print.Append(fatura.ViaCliente.Replace("\"", "").Replace("@@nnf@@", item.Item2.ToString()));
                    if (!fatura.ViaCliente.Contains("<guilhotina>"))
                        print.Append("<guilhotina>");
                }

                if (!string.IsNullOrEmpty(fatura.ViaEstabelecimento) && (guilhotinaport == 1 || guilhotinaport == 3))
                {
                    print.Append("</cond>");
                    print.Append(fatura.ViaEstabelecimento.Replace("\"", "").Replace("@@nnf@@", item.Item2.ToString()));
                    if (!fatura.ViaEstabelecimento.Contains("<guilhotina>"))
                        print.Append("<guilhotina>");
                }
            }

            return print.ToString();
        }

        #region Mensagens e Carregando

        // The message window only hides after an answer, so one instance serves every message; a
        // new one is made only while the kept one is still on screen.
        private static Mensagem frmMensagem;

        // The loading notice lives on its own thread and dispatcher, so it keeps moving while the
        // thread that asked for it is busy; every call reaches it through that dispatcher.
        private static Carregando frmCarregando;
        /// <summary>
        /// Makes the check for an existing notice and the start of a new notice thread one step, so
        /// two callers cannot each start a notice. FinalizarCarregando takes the same lock.
        /// </summary>
        private static readonly object lockCarregando = new object();

        /// <summary>
        /// Shows a modal message and returns the pressed button, the typed text ("TextBox"
        /// entries) or "COMMAND_EXIT" on Escape. Without buttons a question offers Sim/Não
        /// (Não as default) and anything else OK. Callable from any thread.
        /// </summary>
        public static string MostrarMensagem(string xTitulo, string xMensagem, Mensagem.TpMensagem xTipo, string[] buttons = null, string defaultButton = "", object xTagForm = null, bool xPossuiBackground = true)
        {
            // With no WPF application there is no dispatcher to show a window on, so the answer is
            // empty text.
            Dispatcher xDispatcher = Application.Current?.Dispatcher;
            if (xDispatcher == null)
                return string.Empty;
            // A call from another thread runs synchronously on the UI dispatcher and returns that
            // call's answer, because a window can only be shown from its own dispatcher's thread.
            if (!xDispatcher.CheckAccess())
                return xDispatcher.Invoke(new Func<string>(() => MostrarMensagem(xTitulo, xMensagem, xTipo, buttons, defaultButton, xTagForm, xPossuiBackground)));

            if (buttons == null || buttons.Length == 0)
            {
                buttons = xTipo == Mensagem.TpMensagem.Pergunta ? new string[] { "Sim", "Não" } : new string[] { "OK" };
                // A defaultButton given by the caller is kept even when the default buttons
                // replace the missing ones.
                if (string.IsNullOrEmpty(defaultButton))
                    defaultButton = buttons[buttons.Length - 1];
            }

            // The loading notice stays above every window, so it is hidden while the operator
            // reads and answers.
            OcultarCarregando();

            // The kept window is reused while it is hidden. When it is on screen, as with a
            // message shown while another one is open, a fresh window is made so nested messages
            // stack instead of replacing the open one.
            Mensagem xForm = frmMensagem;
            if (xForm == null || xForm.IsVisible)
            {
                xForm = new Mensagem(xTitulo, xMensagem, xTipo, buttons, defaultButton, xTagForm, xPossuiBackground);
                // The kept reference is cleared only when the kept window itself closes; a nested
                // window closing leaves it in place.
                xForm.Closed += (s, e) => { if (frmMensagem == s) frmMensagem = null; };
                // A nested window becomes the kept one only when no window is kept.
                if (frmMensagem == null)
                    frmMensagem = xForm;
            }
            else
            {
                xForm.Registro_IniciarForm(xTitulo, xMensagem, xTipo, buttons, defaultButton, xTagForm, xPossuiBackground);
            }

            try
            {
                // The owner is the active window other than the message itself, which keeps the
                // dialog above it. If choosing an owner fails, the dialog opens without one.
                Window xDono = Application.Current.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive && w != xForm);
                if (xDono != null)
                    xForm.Owner = xDono;
            }
            catch
            {
            }

            xForm.ShowDialog();
            // Retorno is read once ShowDialog returns, i.e. after the window is closed or hidden
            // with an answer.
            return Converte.CString(xForm.Retorno);
        }

        /// <summary>
        /// Shows or updates the loading notice. xJanela (a window) places a new notice at its top
        /// centre; xAjusteProgress drops the queued show/hide requests; xOnCancelar shows the cancel
        /// button.
        /// </summary>
        public static void MostrarCarregando(string titulo, string mensagem, object xJanela = null, bool xAjusteProgress = false, Carregando.OnCancelar xOnCancelar = null)
        {
            // An existing notice is updated through Alterar instead of opening a second one.
            lock (lockCarregando)
            {
                if (frmCarregando != null)
                {
                    frmCarregando.Alterar(titulo, mensagem, xAjusteProgress, xOnCancelar);
                    return;
                }

                Rect? xArea = null;
                try
                {
                    // The window is read only from its own thread, and only when it is visible in
                    // the normal state; bounds of a maximised or minimised window would misplace
                    // the notice.
                    if (xJanela is Window xW && xW.CheckAccess() && xW.IsVisible && xW.WindowState == WindowState.Normal)
                        xArea = new Rect(xW.Left, xW.Top, xW.ActualWidth, xW.ActualHeight);
                }
                catch
                {
                }

                // xPronto blocks the caller until the new thread has shown the notice or failed.
                // frmCarregando is therefore set before the lock is released, and the next call
                // updates that notice instead of starting another thread.
                ManualResetEventSlim xPronto = new ManualResetEventSlim(false);
                Thread xThread = new Thread(() =>
                {
                    bool xAberto = false;
                    try
                    {
                        Carregando xForm = new Carregando(titulo, mensagem, xAjusteProgress, xOnCancelar);
                        if (xArea.HasValue)
                        {
                            xForm.WindowStartupLocation = WindowStartupLocation.Manual;
                            // The notice is centred over the window and aligned with its top. A
                            // window at Left 100 with Width 800 and a notice 400 wide gives Left
                            // 100 + (800 - 400) / 2 = 300.
                            xForm.Left = xArea.Value.Left + (xArea.Value.Width - xForm.Width) / 2;
                            xForm.Top = xArea.Value.Top;
                        }
                        // Closing the notice shuts down its dispatcher, which ends Dispatcher.Run
                        // below and lets the thread finish.
                        xForm.Closed += (s, e) => Dispatcher.CurrentDispatcher.BeginInvokeShutdown(DispatcherPriority.Background);
                        xForm.Show();
                        frmCarregando = xForm;
                        xAberto = true;
                    }
                    catch (Exception ex)
                    {
                        Log.SalvarLogDia("-Carregando", "Erro ao abrir a tela de carregamento: " + ex.Message);
                    }
                    finally
                    {
                        // Set in finally so the waiting caller is released even when the window
                        // fails to open.
                        xPronto.Set();
                    }
                    // The dispatcher loop runs only for an opened notice. After a failure the
                    // thread ends at once and frmCarregando stays null.
                    if (xAberto)
                        Dispatcher.Run();
                });
                // WPF windows need an STA thread. As a background thread it does not keep the
                // process alive at exit.
                xThread.SetApartmentState(ApartmentState.STA);
                xThread.IsBackground = true;
                xThread.Name = "Carregando";
                xThread.Start();
                xPronto.Wait();
            }
        }

        /// <summary>
        /// Hides the loading notice; it is kept for the next MostrarCarregando.
        /// </summary>
        public static void OcultarCarregando()
        {
            // Does nothing when no notice exists; it does not take lockCarregando.
            frmCarregando?.Fechar();
        }

        /// <summary>
        /// Closes the loading notice and ends its thread; the next MostrarCarregando makes a new one.
        /// </summary>
        public static void FinalizarCarregando()
        {
            lock (lockCarregando)
            {
                // Clearing the field under the lock makes the next MostrarCarregando start a new
                // thread and window.
                frmCarregando?.Encerrar();
                frmCarregando = null;
            }
        }

        #endregion

        #region Janelas

        /// <summary>
        /// Without AltaQualidade the window draws in software and scales images with the faster,
        /// lower quality mode. Called before InitializeComponent, so the render mode is set once the
        /// window has its handle.
        /// </summary>
        public static void AlterarRenderizacao(Window xJanela)
        {
            if (xJanela == null)
                return;

            // The bitmap scaling mode set on the window is inherited by the images it holds.
            RenderOptions.SetBitmapScalingMode(xJanela, AltaQualidade ? BitmapScalingMode.HighQuality : BitmapScalingMode.LowQuality);
            if (!AltaQualidade)
            {
                // The window's HwndSource exists only from SourceInitialized, so the software
                // render mode is set in that event.
                xJanela.SourceInitialized += (s, e) =>
                {
                    if (PresentationSource.FromVisual(xJanela) is HwndSource xSource)
                        xSource.CompositionTarget.RenderMode = RenderMode.SoftwareOnly;
                };
            }
        }

        /// <summary>
        /// The branding is read at most once per run. whitelabellido is set before the read, so a
        /// missing or unreadable file is not tried again, and dadoswhitelabel then stays null.
        /// </summary>
        private static clCorWhiteLabel dadoswhitelabel;
        private static bool whitelabellido = false;

        /// <summary>
        /// Names the window (or the window holding the control) after the reseller branding kept
        /// in Whitelabel\Whitelabel.json, followed by xTitulo, and uses its icon. Without branding
        /// the title is xTitulo alone.
        /// </summary>
        public static void WhiteLabel(FrameworkElement xControle, string xTitulo = "")
        {
            try
            {
                // A control that is not a window uses the window holding it. A control that is not
                // yet in a window is left alone.
                Window xJanela = xControle as Window ?? Window.GetWindow(xControle);
                if (xJanela == null)
                    return;

                if (!whitelabellido)
                {
                    whitelabellido = true;
                    string xArquivo = Path.Combine(Funcoes.CurrentDirectory, "Whitelabel", "Whitelabel.json");
                    if (File.Exists(xArquivo))
                        dadoswhitelabel = JsonConvert.DeserializeObject<clCorWhiteLabel>(File.ReadAllText(xArquivo));
                }

                string xNome = Converte.CString(dadoswhitelabel?.Nome).Trim();
                // Examples: branding "Marca" with xTitulo "Vendas" gives "Marca - Vendas", and a
                // blank xTitulo gives "Marca".
                if (xNome.Length == 0)
                    xJanela.Title = Converte.CString(xTitulo);
                else
                    xJanela.Title = string.IsNullOrWhiteSpace(xTitulo) ? xNome : xNome + " - " + xTitulo;

                // The icon path must name an existing file and be absolute, since the Uri is built
                // with UriKind.Absolute.
                if (!string.IsNullOrWhiteSpace(dadoswhitelabel?.UrlIcone) && File.Exists(dadoswhitelabel.UrlIcone))
                    xJanela.Icon = BitmapFrame.Create(new Uri(dadoswhitelabel.UrlIcone, UriKind.Absolute));
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia("-WhiteLabel", "Erro ao aplicar o WhiteLabel: " + ex.Message);
            }
        }

        /// <summary>
        /// Every element of type T under xPai in the logical tree (items of combos included).
        /// </summary>
        public static IEnumerable<T> GetControles<T>(DependencyObject xPai) where T : DependencyObject
        {
            if (xPai == null)
                yield break;

            // Walks the logical tree depth first and yields each match before its descendants.
            // Children that are not DependencyObjects, such as plain strings used as content, are
            // skipped.
            foreach (object xFilho in LogicalTreeHelper.GetChildren(xPai))
            {
                if (!(xFilho is DependencyObject xObjeto))
                    continue;
                if (xObjeto is T xControle)
                    yield return xControle;
                foreach (T xNeto in GetControles<T>(xObjeto))
                    yield return xNeto;
            }
        }

        /// <summary>
        /// Sets IsTabStop on every Control in the logical tree under xPai, which puts the whole
        /// area into or out of the Tab key order.
        /// </summary>
        public static void Registro_ControlaTabStop(bool xIsTabStop, DependencyObject xPai)
        {
            foreach (Control xControle in GetControles<Control>(xPai))
                xControle.IsTabStop = xIsTabStop;
        }

        /// <summary>
        /// Ends the PDV. xManutencao first offers the database maintenance screen of the closing
        /// (which calls back here without it); xPararThreads stops the PDV's background work;
        /// xReiniciar starts the PDV again; xDesligar turns the computer off.
        /// </summary>
        public static void FecharProjeto(bool xDesligar = false, bool xReiniciar = false, bool xManutencao = true, bool xPararThreads = true)
        {
            // Maintenance is offered only when there is a database connection. When the hook
            // reports that it opened the screen (xAbriu), closing stops here and that screen takes
            // over.
            if (xManutencao && ConexaoBD)
            {
                bool xAbriu = false;
                Registro_MostrarManutencaoFechamento(xDesligar, ref xAbriu);
                if (xAbriu)
                    return;
            }

            // Set before threads are stopped, so code that checks it, such as
            // Registro_AlterarTpMov, stops instead of carrying on.
            Fechou_Projeto = true;

            if (xPararThreads && thsistema != null)
            {
                // ToList copies the list so it can change while threads are aborted. The calling
                // thread is skipped so it can finish the closing, and an error on one thread does
                // not stop the others.
                foreach (Thread xThread in thsistema.ToList())
                {
                    try
                    {
                        if (xThread != null && xThread.IsAlive && xThread != Thread.CurrentThread)
                            xThread.Abort();
                    }
                    catch
                    {
                    }
                }
            }

            // The loading notice and its thread are ended before the process exits.
            FinalizarCarregando();

            try
            {
                if (xReiniciar)
                    Process.Start(Process.GetCurrentProcess().MainModule.FileName);
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia("-FecharProjeto", "Erro ao reiniciar o PDV: " + ex.Message);
            }

            if (xDesligar)
                Registro_DesligarComputador();

            // Exit code 0 ends the process and every thread still running in it.
            Environment.Exit(0);
        }

        static partial void Registro_MostrarManutencaoFechamento(bool xDesligar, ref bool xAbriu);

        /// <summary>
        /// Windows API values used to enable the shutdown privilege in the process token and to
        /// call ExitWindowsEx with the shut down, power off and force flags combined.
        /// </summary>
        private const int SE_PRIVILEGE_ENABLED = 0x00000002;
        private const int TOKEN_QUERY = 0x00000008;
        private const int TOKEN_ADJUST_PRIVILEGES = 0x00000020;
        private const string SE_SHUTDOWN_NAME = "SeShutdownPrivilege";
        private const int EWX_SHUTDOWN = 0x00000001;
        private const int EWX_FORCE = 0x00000004;
        private const int EWX_POWEROFF = 0x00000008;

        [DllImport("kernel32.dll", ExactSpelling = true)]
        private static extern IntPtr GetCurrentProcess();

        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern bool OpenProcessToken(IntPtr h, int acc, ref IntPtr phtok);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LookupPrivilegeValue(string host, string name, ref long pluid);

        /// <summary>
        /// The new state is a single TokPriv1Luid passed by reference; the previous-state buffer
        /// and its length are not requested.
        /// </summary>
        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern bool AdjustTokenPrivileges(IntPtr htok, bool disall, ref TokPriv1Luid newst, int len, IntPtr prev, IntPtr relen);

        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern bool ExitWindowsEx(int flg, int rea);

        /// <summary>
        /// Takes the shutdown privilege for this process and powers the computer off.
        /// </summary>
        private static void Registro_DesligarComputador()
        {
            try
            {
                IntPtr xToken = IntPtr.Zero;
                // Holds one privilege, marked enabled; its Luid is filled in by
                // LookupPrivilegeValue below.
                TokPriv1Luid xPrivilegio = new TokPriv1Luid { Count = 1, Luid = 0, Attr = SE_PRIVILEGE_ENABLED };
                // The token is opened with adjust and query rights so the privilege can be
                // enabled; ExitWindowsEx needs that privilege to power the computer off. EWX_FORCE
                // closes the other applications without asking them.
                OpenProcessToken(GetCurrentProcess(), TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, ref xToken);
                LookupPrivilegeValue(null, SE_SHUTDOWN_NAME, ref xPrivilegio.Luid);
                AdjustTokenPrivileges(xToken, false, ref xPrivilegio, 0, IntPtr.Zero, IntPtr.Zero);
                ExitWindowsEx(EWX_SHUTDOWN | EWX_POWEROFF | EWX_FORCE, 0);
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia("-FecharProjeto", "Erro ao desligar o computador: " + ex.Message);
            }
        }

        /// <summary>
        /// Continues the till's open session, or opens one with an opening entry (TpLanc.Abertura),
        /// and opens the sale window from xJanela (the admin hub), which it closes.
        /// </summary>
        public static void Registro_IniciarSessao(Window xJanela)
        {
            // Passing the hub window centres the loading notice over it.
            MostrarCarregando("Iniciando Sessão", "Aguarde enquanto preparamos a tela de vendas", xJanela);
            try
            {
                Classe.code.clMovimentacao.Movimentacao_Sessao xSessao = new Classe.code.clMovimentacao.Movimentacao_Sessao
                {
                    Id_Master = Id_Master,
                    Id_LojaMaster = Id_Loja,
                    StringConexao = StringConexao,
                    IdCaixa = Id_Caixa
                };
                // RetNumero 1 here means this till has no open session. An opening entry is then
                // saved, and the lookup is repeated to get the new session.
                xSessao.Registro_LocalizarAberta(Id_Master);
                if (xSessao.RetNumero == 1)
                {
                    // The opening is recorded with the master id as operator and with the payment
                    // form Id_Pagamento.
                    Classe.code.clMovimentacao.Movimentacao_Sessao_Valor xAbertura = new Classe.code.clMovimentacao.Movimentacao_Sessao_Valor
                    {
                        Id_Master = Id_Master,
                        Id_LojaMaster = Id_Loja,
                        StringConexao = StringConexao,
                        IdCaixa = Id_Caixa,
                        IdPag = Id_Pagamento,
                        IdOperador = Id_Master,
                        TpLancamento = (int)TpLanc.Abertura
                    };
                    xAbertura.Registro_Salvar();
                    if (xAbertura.RetNumero == 1)
                    {
                        MostrarMensagem("Iniciar Sessão", "Não foi possível abrir a Sessão. Detalhe: " + xAbertura.RetTexto, Mensagem.TpMensagem.Erro);
                        return;
                    }
                    xSessao.Registro_LocalizarAberta(Id_Master);
                }
                // After the first lookup, this is reached with 1 only when a saved opening still
                // could not be found by the second lookup.
                if (xSessao.RetNumero == 1)
                {
                    MostrarMensagem("Iniciar Sessão", "Não foi possível localizar a Sessão. Detalhe: " + xSessao.RetTexto, Mensagem.TpMensagem.Erro);
                    return;
                }
                // Id_Sessao is read later by the last-sale lookup and by the X reading.
                Id_Sessao = xSessao.IdSessao;
                Registro_AbrirPrincipal(xJanela);
            }
            catch (Exception ex)
            {
                MostrarMensagem("Iniciar Sessão", "Não foi possível abrir a tela de vendas. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
            finally
            {
                // The finally hides the notice on every path, the early returns included.
                OcultarCarregando();
            }
        }

        static partial void Registro_AbrirPrincipal(Window xJanela);

        #endregion

        #region Teclas e Valores

        [DllImport("user32.dll")]
        private static extern int ToUnicode(uint wVirtKey, uint wScanCode, byte[] lpKeyState, [Out, MarshalAs(UnmanagedType.LPWStr, SizeParamIndex = 4)] StringBuilder pwszBuff, int cchBuff, uint wFlags);

        [DllImport("user32.dll")]
        private static extern bool GetKeyboardState(byte[] lpKeyState);

        [DllImport("user32.dll")]
        private static extern uint MapVirtualKey(uint uCode, MapType uMapType);

        /// <summary>
        /// The character the key gives on the current keyboard layout and shift state, or ' ' when
        /// it gives none.
        /// </summary>
        public static char GetCharFromKey(Key key)
        {
            char xCaractere = ' ';
            // The WPF key is turned into a virtual key and a scan code. Windows then reports what
            // that key types with the current keyboard state (Shift, Caps Lock), so the answer
            // follows the active layout.
            int xVirtualKey = KeyInterop.VirtualKeyFromKey(key);
            byte[] xEstadoTeclado = new byte[256];
            GetKeyboardState(xEstadoTeclado);
            uint xScanCode = MapVirtualKey((uint)xVirtualKey, MapType.MAPVK_VK_TO_VSC);
            StringBuilder xBuffer = new StringBuilder(2);
            // ToUnicode returns how many characters it wrote: 0 for none and a negative value for
            // a dead key. Only a positive count is used.
            int xResultado = ToUnicode((uint)xVirtualKey, xScanCode, xEstadoTeclado, xBuffer, xBuffer.Capacity, 0);
            if (xResultado > 0)
                xCaractere = xBuffer[0];
            return xCaractere;
        }

        /// <summary>
        /// xTexto after the key: Back drops the last character, Delete clears it all, digits are
        /// added, and other printable keys only when xSomenteNumeros is false (in capitals when
        /// xMaiusculo). Any other key leaves the text as it was.
        /// </summary>
        public static string RetornaStringControle(string xTexto, KeyEventArgs xEvTecla, bool xSomenteNumeros = false, bool xMaiusculo = true)
        {
            string xRetorno = xTexto ?? string.Empty;
            // With Alt held, WPF reports Key.System and puts the real key in SystemKey.
            Key xTecla = xEvTecla.Key == Key.System ? xEvTecla.SystemKey : xEvTecla.Key;

            if (xTecla == Key.Back)
                return xRetorno.Length > 0 ? xRetorno.Substring(0, xRetorno.Length - 1) : xRetorno;
            if (xTecla == Key.Delete)
                return string.Empty;

            // Keypad digits are added straight from the key code, e.g. NumPad7 adds '7'.
            if (xTecla >= Key.NumPad0 && xTecla <= Key.NumPad9)
                return xRetorno + (char)('0' + (xTecla - Key.NumPad0));
            // Top-row digits count only when the layout gives a digit for them, so a shifted digit
            // key that types a symbol is not taken as a number.
            if (xTecla >= Key.D0 && xTecla <= Key.D9 && char.IsDigit(GetCharFromKey(xTecla)))
                return xRetorno + (char)('0' + (xTecla - Key.D0));
            // In digits-only mode every other key leaves the text unchanged.
            if (xSomenteNumeros)
                return xRetorno;

            char xCaractere = GetCharFromKey(xTecla);
            // Control characters, and keys that give no character (returned as ' '), are ignored;
            // only the Space key adds a space.
            if (char.IsControl(xCaractere) || (xCaractere == ' ' && xTecla != Key.Space))
                return xRetorno;
            return xRetorno + (xMaiusculo ? char.ToUpper(xCaractere) : xCaractere);
        }

        /// <summary>
        /// For the typed-amount boxes: the digits kept in the tag after the key, and the same
        /// digits shown with xCasas decimals (tag "1250" with 2 places shows "12,50").
        /// </summary>
        public static (string, string) RetornaTagTextoControleDecimal(string xTag, KeyEventArgs xEvTecla, int xCasas)
        {
            // The tag is reduced to digits before the key is applied, so it only ever holds
            // digits. Back removes the last digit: "1250" becomes "125", shown as 1,25 with 2
            // places.
            string xNovaTag = RetornaStringControle(Converte.ToNumericString(Converte.CString(xTag)), xEvTecla, true);
            return (xNovaTag, RetornaStringTextoDecimal(xNovaTag, xCasas));
        }

        /// <summary>
        /// Typed digits read as an amount with xCasas decimals: "1250" gives "12,50".
        /// </summary>
        public static string RetornaStringTextoDecimal(string xTag, int xCasas = 2)
        {
            // Dividing the decimal by 10 once per place keeps it exact: "1250" with 3 places gives
            // 1.250. The separator comes from the current culture.
            decimal xValor = Converte.CDecimal(Converte.ToNumericString(Converte.CString(xTag)));
            for (int i = 0; i < xCasas; i++)
                xValor /= 10;
            return xValor.ToString("F" + xCasas.ToString());
        }

        /// <summary>
        /// The amount with the currency symbol and Casas_Valor decimals (or xCasas).
        /// </summary>
        public static string RetornaValor(decimal xValor)
        {
            return RetornaValor(xValor, Casas_Valor);
        }

        public static string RetornaValor(decimal xValor, int xCasas)
        {
            // The F format fixes the number of decimals, and Moeda comes first with a space, so
            // 12.5 with 2 places gives Moeda followed by " 12,50" under a comma culture.
            return Moeda + " " + xValor.ToString("F" + xCasas.ToString());
        }

        /// <summary>
        /// The quantity with Casas_Qtde decimals.
        /// </summary>
        public static string RetornaQuantidade(decimal xQuantidade)
        {
            return xQuantidade.ToString("F" + Casas_Qtde.ToString());
        }

        /// <summary>
        /// Reads the scale. Without a scale the quantity already typed (xQuantidade) is kept; a
        /// failed reading is shown and gives 0.
        /// </summary>
        public static decimal RetornaPesoBalanca(string xQuantidade)
        {
            // Without a scale, the typed text is converted with Casas_Qtde decimals, so quantities
            // typed on the keyboard still work.
            if (clDispositivos.Balanca == null || clDispositivos.Balanca.ModeloBalanca == Dispositivos.LerPeso.clLerPeso.TpModeloBal.Nenhum)
                return Converte.CDecimal(xQuantidade, Casas_Qtde);

            decimal xPeso = clDispositivos.Balanca.PegarPeso();
            // A failed reading gives 0, which callers receive as the weight.
            if (clDispositivos.Balanca.RetNumero == 1)
            {
                MostrarMensagem("Leitura da Balança", "Não foi possível ler o peso da balança. Detalhe: " + clDispositivos.Balanca.RetTexto, Mensagem.TpMensagem.Alerta);
                return 0;
            }
            return xPeso;
        }

        #endregion

        #region Grids

        /// <summary>
        /// Text of column xColuna in the grid row whose button raised e.
        /// </summary>
        public static string RetornaTextoCelula(int xColuna, RoutedEventArgs e)
        {
            DataGridRow xLinha = null;
            DataGrid xGrid = null;
            // Climbs the visual tree from the event source. It keeps the first DataGridRow it
            // meets and stops at the first DataGrid, so a button in a nested grid uses the
            // innermost grid.
            for (DependencyObject xItem = (e?.Source ?? e?.OriginalSource) as DependencyObject; xItem != null; xItem = VisualTreeHelper.GetParent(xItem))
            {
                if (xLinha == null && xItem is DataGridRow xRow)
                    xLinha = xRow;
                if (xItem is DataGrid xDataGrid)
                {
                    xGrid = xDataGrid;
                    break;
                }
            }
            // Gives empty text when the source is not inside a grid row or the column index is out
            // of range.
            if (xLinha == null || xGrid == null || xColuna < 0 || xColuna >= xGrid.Columns.Count)
                return string.Empty;

            // GetCellContent returns null for a cell that has not been generated, such as one
            // virtualised off screen; that case also ends as empty text.
            FrameworkElement xConteudo = xGrid.Columns[xColuna].GetCellContent(xLinha);
            if (xConteudo is TextBlock xTextBlock)
                return xTextBlock.Text;
            if (xConteudo is TextBox xTextBox)
                return xTextBox.Text;
            if (xConteudo is ContentControl xContent)
                return Converte.CString(xContent.Content);
            return string.Empty;
        }

        /// <summary>
        /// The id of the first, previous, next or last row of xGrid from the row holding xIdAtual;
        /// 0 when there is none that way. An empty column name reads the first column.
        /// </summary>
        public static int ManipulaRegistroGrid(DataTable xGrid, DirecaoRegistroGrid xDirecao, string xNomeColunaId, int xIdAtual)
        {
            // Ids are taken in table row order, so the direction follows the DataTable and not any
            // sort in the view. IndexOf gives -1 when xIdAtual is absent, and then only Primeiro
            // and Ultimo find a row.
            List<int> xIds = RetornaIdsGrid(xGrid, xNomeColunaId).Select(x => Converte.CInt(x)).ToList();
            return RetornaIdDirecao(xIds, xIds.IndexOf(xIdAtual), xDirecao);
        }

        public static Guid? ManipulaRegistroGrid(DataTable xGrid, DirecaoRegistroGrid xDirecao, string xNomeColunaId, Guid? xIdAtual)
        {
            // Converts the column to Guid? and uses the list overload, where no row that way gives
            // null.
            return ManipulaRegistroGrid(RetornaIdsGrid(xGrid, xNomeColunaId).Select(x => Converte.CGuid(x)).ToList(), xDirecao, xIdAtual);
        }

        public static Guid? ManipulaRegistroGrid(List<Guid?> xLista, DirecaoRegistroGrid xDirecao, Guid? xIdAtual)
        {
            if (xLista == null)
                return null;
            return RetornaIdDirecao(xLista, xLista.IndexOf(xIdAtual), xDirecao);
        }

        private static List<object> RetornaIdsGrid(DataTable xGrid, string xNomeColunaId)
        {
            if (xGrid == null || xGrid.Columns.Count == 0)
                return new List<object>();
            DataColumn xColuna = string.IsNullOrEmpty(xNomeColunaId) ? xGrid.Columns[0] : xGrid.Columns[xNomeColunaId];
            // Deleted rows are skipped, because reading their current values would throw.
            return xGrid.Rows.Cast<DataRow>().Where(x => x.RowState != DataRowState.Deleted).Select(x => x[xColuna]).ToList();
        }

        /// <summary>
        /// With ids [4, 7, 9]: from 7, Avancar gives 9 and Voltar gives 4. From 9, Avancar gives
        /// default(T), i.e. 0 for int and null for Guid?. An empty list gives default(T) in every
        /// direction.
        /// </summary>
        private static T RetornaIdDirecao<T>(IList<T> xIds, int xPosicao, DirecaoRegistroGrid xDirecao)
        {
            if (xIds.Count == 0)
                return default(T);
            switch (xDirecao)
            {
                case DirecaoRegistroGrid.Primeiro:
                    return xIds[0];
                case DirecaoRegistroGrid.Ultimo:
                    return xIds[xIds.Count - 1];
                case DirecaoRegistroGrid.Avancar:
                    return xPosicao >= 0 && xPosicao < xIds.Count - 1 ? xIds[xPosicao + 1] : default(T);
                case DirecaoRegistroGrid.Voltar:
                    return xPosicao > 0 ? xIds[xPosicao - 1] : default(T);
            }
            return default(T);
        }

        /// <summary>
        /// Writes the table to xArquivo as ";"-separated text with a header line and opens it.
        /// </summary>
        public static void Registro_ExportarCSV(DataTable xTabela, string xArquivo)
        {
            if (xTabela == null || xTabela.Rows.Count == 0)
            {
                MostrarMensagem("Exportar Registros", "Não existem registros para exportar. Realize uma pesquisa primeiro.", Mensagem.TpMensagem.Alerta);
                return;
            }

            try
            {
                StringBuilder xTexto = new StringBuilder();
                // Every field, header names included, passes through RetornaCampoCSV. Values are
                // the text forms given by Converte.CString.
                xTexto.AppendLine(string.Join(";", xTabela.Columns.Cast<DataColumn>().Select(x => RetornaCampoCSV(x.ColumnName))));
                foreach (DataRow xLinha in xTabela.Rows)
                    xTexto.AppendLine(string.Join(";", xLinha.ItemArray.Select(x => RetornaCampoCSV(Converte.CString(x)))));
                // Encoding.UTF8 writes a byte order mark, which lets programs that open the file
                // detect its encoding.
                File.WriteAllText(xArquivo, xTexto.ToString(), Encoding.UTF8);
            }
            catch (Exception ex)
            {
                MostrarMensagem("Exportar Registros", "Não foi possível gerar o arquivo. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
                return;
            }

            try
            {
                // Opens the file with the program Windows associates with its extension. If none
                // can start, the path is shown instead.
                Process.Start(xArquivo);
            }
            catch
            {
                MostrarMensagem("Exportar Registros", "Arquivo gerado em: " + xArquivo, Mensagem.TpMensagem.Sucesso);
            }
        }

        private static string RetornaCampoCSV(string xCampo)
        {
            // A field is quoted only when it holds ';', a quote or a line break, and inner quotes
            // are doubled: ab"c becomes "ab""c".
            if (xCampo.IndexOfAny(new char[] { ';', '"', '\r', '\n' }) < 0)
                return xCampo;
            return "\"" + xCampo.Replace("\"", "\"\"") + "\"";
        }

        #endregion

        #region Validações

        /// <summary>
        /// Both boxes must hold dates (when xObrigatorio, or when filled) and the first may not be
        /// after the second; a failure is shown and focuses the box.
        /// </summary>
        public static bool ValidarDataInicialFinal(TextBox xTxtInicial, TextBox xTxtFinal, bool xObrigatorio, string xTitulo = "Validação de Data", string xDescricao = "")
        {
            string xCampo = string.IsNullOrWhiteSpace(xDescricao) ? "data" : xDescricao;
            DateTime? xInicial = Converte.CDateNullable(xTxtInicial.Text);
            DateTime? xFinal = Converte.CDateNullable(xTxtFinal.Text);
            // xInicial > xFinal is false when either date is missing, so the order check only
            // applies when both dates are present.
            return ValidarInicialFinal(xTxtInicial, xTxtFinal, xObrigatorio, xTitulo, xCampo, xInicial.HasValue, xFinal.HasValue, xInicial > xFinal);
        }

        /// <summary>
        /// As ValidarDataInicialFinal, for whole numbers.
        /// </summary>
        public static bool ValidarNumeroInicialFinal(TextBox xTxtInicial, TextBox xTxtFinal, bool xObrigatorio, string xTitulo = "Validação de Número", string xDescricao = "")
        {
            string xCampo = string.IsNullOrWhiteSpace(xDescricao) ? "número" : xDescricao;
            bool xInicialValido = long.TryParse(Converte.CString(xTxtInicial.Text).Trim(), out long xInicial);
            bool xFinalValido = long.TryParse(Converte.CString(xTxtFinal.Text).Trim(), out long xFinal);
            // The order check needs both numbers parsed, matching how null dates behave in the
            // date version.
            return ValidarInicialFinal(xTxtInicial, xTxtFinal, xObrigatorio, xTitulo, xCampo, xInicialValido, xFinalValido, xInicialValido && xFinalValido && xInicial > xFinal);
        }

        private static bool ValidarInicialFinal(TextBox xTxtInicial, TextBox xTxtFinal, bool xObrigatorio, string xTitulo, string xCampo, bool xInicialValido, bool xFinalValido, bool xInvertido)
        {
            // The initial box is checked before the final one, so the first problem found is the
            // one shown and focused.
            foreach (var xItem in new[] { (xTxtInicial, xInicialValido, "inicial"), (xTxtFinal, xFinalValido, "final") })
            {
                // Emptiness is judged on what ToAlphaNumericString leaves of the text, not on the
                // raw text.
                bool xVazio = string.IsNullOrWhiteSpace(Converte.ToAlphaNumericString(Converte.CString(xItem.Item1.Text)));
                // A valid value passes, and an empty one passes only when the field is optional. A
                // filled but invalid value fails even when the field is optional.
                if (xItem.Item2 || (xVazio && !xObrigatorio))
                    continue;
                MostrarMensagem(xTitulo, (xVazio ? "Informe " : "Informe corretamente ") + "o campo " + xCampo + " " + xItem.Item3 + ".", Mensagem.TpMensagem.Alerta);
                xItem.Item1.Focus();
                return false;
            }

            if (xInvertido)
            {
                MostrarMensagem(xTitulo, "O campo " + xCampo + " inicial não pode ser maior que o campo " + xCampo + " final.", Mensagem.TpMensagem.Alerta);
                xTxtInicial.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// True when xTexto is an e-mail address or a phone number with area code (10 or 11 digits).
        /// </summary>
        public static bool ValidaEmailOuTelefone(string xTexto, out bool xEmail, out bool xTelefone)
        {
            string xValor = Converte.CString(xTexto).Trim();
            xEmail = Regex.IsMatch(xValor, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
            string xNumeros = Converte.ToNumericString(xValor);
            // A phone may hold only digits, spaces, parentheses, + and -, with 10 or 11 digits in
            // all: "(11) 91234-5678" has 11. Because of !xEmail, a text is never counted as both.
            xTelefone = !xEmail && Regex.IsMatch(xValor, @"^[\d\s()+\-]+$") && (xNumeros.Length == 10 || xNumeros.Length == 11);
            return xEmail || xTelefone;
        }

        /// <summary>
        /// True when the document is the store's own CNPJ.
        /// </summary>
        public static bool Registro_DocumentoEhCnpjLoja(string xDocumento)
        {
            string xDoc = Converte.ToAlphaNumericString(Converte.CString(xDocumento));
            // Both sides go through ToAlphaNumericString, so formatting does not matter. An empty
            // document never matches.
            return xDoc.Length > 0 && xDoc == Converte.ToAlphaNumericString(Converte.CString(Loja_Doc));
        }

        /// <summary>
        /// Whether the customer can go on the receipt. The store's own CNPJ and a document that is
        /// no valid CPF/CNPJ are refused with a message; the default customer's own document goes on
        /// it as none (xDocumentoCupom empty), a typed document also with the default customer.
        /// </summary>
        public static bool Registro_TentarUsarClienteCupom(int xIdCliente, string xDocumento, out string xDocumentoCupom)
        {
            xDocumentoCupom = Converte.CString(xDocumento);
            string xDoc = Converte.ToAlphaNumericString(xDocumentoCupom);

            // The default customer's document is checked first, so it is accepted without
            // validation and cleared from the receipt.
            if (xDoc.Length > 0 && xDoc == Converte.ToAlphaNumericString(Converte.CString(Doc_Cliente_Padrao)))
            {
                xDocumentoCupom = string.Empty;
                return true;
            }
            // No document means a receipt without a customer, which is accepted.
            if (xDoc.Length == 0)
                return true;

            if (Registro_DocumentoEhCnpjLoja(xDoc))
            {
                MostrarMensagem("Cliente do Cupom", "O documento informado é o CNPJ da própria loja e não pode ser usado como cliente do cupom.", Mensagem.TpMensagem.Alerta);
                return false;
            }
            // Funcoes.ValidaDocumento decides whether xDoc is a valid CPF or CNPJ.
            if (!Funcoes.ValidaDocumento(xDoc))
            {
                MostrarMensagem("Cliente do Cupom", "O documento '" + xDocumentoCupom + "' não é um CPF ou CNPJ válido.", Mensagem.TpMensagem.Alerta);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A company recipient (a valid CNPJ other than the default customer's and the store's)
        /// needs the full recipient data of an NF-e.
        /// </summary>
        public static bool Registro_ValidaDestinatarioObrigaNFe(string xDocumento, string xDocumentoPadrao)
        {
            string xDoc = Converte.ToAlphaNumericString(Converte.CString(xDocumento));
            // Only 14-character documents qualify, so an 11-digit CPF never requires the NF-e
            // recipient data.
            return xDoc.Length == 14 && Funcoes.ValidaDocumento(xDoc)
                && xDoc != Converte.ToAlphaNumericString(Converte.CString(xDocumentoPadrao))
                && !Registro_DocumentoEhCnpjLoja(xDoc);
        }

        #endregion

        #region Serviços

        /// <summary>
        /// The installed Windows service whose name starts with xNome (instances may carry a
        /// " - suffix"), or null.
        /// </summary>
        public static ServiceController RetornaServico(string xNome)
        {
            // Matches by a case-insensitive name prefix, so "Abc" also matches "Abc - 2". The
            // first match in GetServices order is returned.
            return ServiceController.GetServices().FirstOrDefault(x => x.ServiceName.StartsWith(xNome, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Path of the executable registered for the service, without quotes or arguments.
        /// </summary>
        public static string RetornaPathServico(ServiceController xServico)
        {
            if (xServico == null)
                return string.Empty;

            // Reads the service's command line (PathName) through WMI. Single quotes in the name
            // are escaped for the object path.
            using (ManagementObject xWmi = new ManagementObject("Win32_Service.Name='" + xServico.ServiceName.Replace("'", "\\'") + "'"))
            {
                string xCaminho = Converte.CString(xWmi["PathName"]).Trim();
                // A quoted command line gives the text between its first two quotes, e.g.
                // "C:\S\svc.exe" -x gives C:\S\svc.exe.
                if (xCaminho.StartsWith("\""))
                    return xCaminho.Substring(1, xCaminho.IndexOf('"', 1) - 1);
                int xFimExe = xCaminho.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
                // An unquoted line is cut right after the first ".exe", which drops any arguments.
                // A line without ".exe" is returned whole.
                return xFimExe > 0 ? xCaminho.Substring(0, xFimExe + 4) : xCaminho;
            }
        }

        #endregion

        #region Impressões

        /// <summary>
        /// Opens the cash drawer on the first non-fiscal printer. Unless xPermissaoValidada, the
        /// operator must first confirm a login with the drawer permission.
        /// </summary>
        public static void Registro_AbrirGaveta(bool xPermissaoValidada = true)
        {
            if (!xPermissaoValidada)
            {
                bool xResenha = false;
                // Repeats until permitted or cancelled. A null answer means cancel and leaves
                // without opening, "1" means permitted, and after a refusal xResenha is true for
                // the next attempt.
                while (true)
                {
                    ValidarPermissao(530111, xResenha, Login_Master, 0, "Confirme as credenciais com permissão de abertura de gaveta.", out string xRetorno);
                    if (xRetorno == null)
                        return;
                    if (Converte.CBool(Converte.CInt(xRetorno)))
                        break;
                    xResenha = true;
                }
            }

            // The thermal printer is preferred; the fiscal printer is used only when no thermal
            // one is configured.
            clDispositivos.Impressora xImpressora = clDispositivos.ImpressoraTermica ?? clDispositivos.ImpressoraECF;
            if (xImpressora == null)
            {
                MostrarMensagem("Abertura de Gaveta", "Nenhum equipamento de impressão configurado para abrir a gaveta.", Mensagem.TpMensagem.Alerta);
                return;
            }
            xImpressora.Impressor.AbreGaveta();
            if (xImpressora.Impressor.RetNumero == 1)
                MostrarMensagem("Abertura de Gaveta", "Não foi possível abrir a gaveta. Detalhe: " + xImpressora.Impressor.RetTexto, Mensagem.TpMensagem.Alerta);
        }

        /// <summary>
        /// X reading. Without a screen it is the fiscal printer's own report. With the screen the
        /// operator picks the report options first (Salvar only keeps them).
        /// </summary>
        public static bool Registro_ImprimirLeituraX(bool xReimpressao, TpTelaConfiguracaoLeituraX xTpTela = TpTelaConfiguracaoLeituraX.SemTela, int xAcC = 0, Guid? xIdSessao = null)
        {
            if (xTpTela == TpTelaConfiguracaoLeituraX.SemTela)
            {
                clDispositivos.Impressora xEcf = clDispositivos.ImpressoraECF;
                if (xEcf == null)
                    return false;
                // The fiscal report runs synchronously while the notice is shown, and the notice
                // is hidden before the result is checked.
                MostrarCarregando("Leitura X", "Aguarde enquanto o equipamento fiscal imprime a Leitura X");
                xEcf.Impressor.LeituraX();
                OcultarCarregando();
                if (xEcf.Impressor.RetNumero == 1)
                {
                    MostrarMensagem("Leitura X", "Não foi possível imprimir a Leitura X. Detalhe: " + xEcf.Impressor.RetTexto, Mensagem.TpMensagem.Alerta);
                    return false;
                }
                return true;
            }

            bool xImprimiu = false;
            // The session defaults to the current one. xImprimiu stays false unless the screen
            // sets it.
            Registro_MostrarLeituraX(xIdSessao ?? Id_Sessao, xReimpressao, xTpTela, ref xImprimiu);
            return xImprimiu;
        }

        static partial void Registro_MostrarLeituraX(Guid? xIdSessao, bool xReimpressao, TpTelaConfiguracaoLeituraX xTpTela, ref bool xImprimiu);

        /// <summary>
        /// The session report with the options chosen on the X reading screen, previewed or sent
        /// to the first non-fiscal printer.
        /// </summary>
        private static bool Registro_ImprimirRelatorioSessao(Guid? xIdSessao, bool xVisualizar, bool xDetalhado, bool xProdutos, bool xSubcategoria, bool xVendedores, bool xVendedoresItem, bool xCancelamentos, bool xEncerrantes)
        {
            clDispositivos.Impressora xImpressora = clDispositivos.ImpressoraTermica;
            if (xImpressora == null)
            {
                MostrarMensagem("Leitura de Caixa", "Nenhuma impressora não fiscal configurada para a Leitura de Caixa.", Mensagem.TpMensagem.Alerta);
                return false;
            }

            MostrarCarregando("Leitura de Caixa", "Aguarde enquanto montamos a Leitura de Caixa");
            try
            {
                Classe.code.clMovimentacao.Movimentacao_Sessao xSessao = new Classe.code.clMovimentacao.Movimentacao_Sessao
                {
                    Id_Master = Id_Master,
                    Id_LojaMaster = Id_Loja,
                    StringConexao = StringConexao,
                    IdSessao = xIdSessao
                };
                // The report is laid out for the printer's column count, even when it is only
                // previewed.
                string xRelatorio = xSessao.Registro_RelatorioSessao(xImpressora.ColunasEquipamento, xDetalhado, xProdutos, xSubcategoria, xVendedores, xVendedoresItem, xCancelamentos, xEncerrantes);
                if (xSessao.RetNumero == 1)
                {
                    MostrarMensagem("Leitura de Caixa", "Não foi possível montar a Leitura de Caixa. Detalhe: " + xSessao.RetTexto, Mensagem.TpMensagem.Alerta);
                    return false;
                }

                if (xVisualizar)
                {
                    OcultarCarregando();
                    // The preview shows the text as RetornaImpressao converts it for the GENERICO
                    // model, inside an empty message, with no printer involved.
                    MostrarMensagem("Leitura de Caixa", Impressao.RetornaImpressao("GENERICO", xRelatorio), Mensagem.TpMensagem.Vazio);
                    return true;
                }
                Impressao.ImprimirPortaErro(xImpressora.Impressor.Impressor, xRelatorio, xImpressora.Impressor.Porta, 1);
                return true;
            }
            catch (Exception ex)
            {
                MostrarMensagem("Leitura de Caixa", "Não foi possível imprimir a Leitura de Caixa. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
                return false;
            }
            finally
            {
                // The finally hides the notice on every path; the earlier hide before the preview
                // keeps it off the message.
                OcultarCarregando();
            }
        }

        /// <summary>
        /// Z reduction on the fiscal printer, asked for when the printer reports it pending.
        /// </summary>
        public static void Registro_ImprimirReducaoZ()
        {
            clDispositivos.Impressora xEcf = clDispositivos.ImpressoraECF;
            if (xEcf == null)
                return;
            MostrarCarregando("Redução Z", "Aguarde enquanto o equipamento fiscal imprime a Redução Z");
            // Runs synchronously while the notice is shown; the notice is hidden before the result
            // is checked.
            xEcf.Impressor.ReducaoZ();
            OcultarCarregando();
            if (xEcf.Impressor.RetNumero == 1)
                MostrarMensagem("Redução Z", "Não foi possível imprimir a Redução Z. Detalhe: " + xEcf.Impressor.RetTexto, Mensagem.TpMensagem.Alerta);
        }

        /// <summary>
        /// Sends the session's pending items to the sector printers, with the terminal settings the
        /// PDV writes to TerminalServer.xml. When the terminal service runs it does this itself.
        /// </summary>
        public static void Registro_ImprimirSetor()
        {
            string xArquivo = Path.Combine(Funcoes.CurrentDirectory, "TerminalServer.xml");
            // Nothing is done when the file is missing or when TerminalServer.ServicoAtivo is set.
            if (!File.Exists(xArquivo) || (TerminalServer != null && TerminalServer.ServicoAtivo))
                return;

            // The file is read only while CfgTerminal is still null, so the first call loads the
            // settings.
            if (TelriZo.TerminalServer.Classe.code.Configuracoes.CfgTerminal == null)
                TelriZo.TerminalServer.Classe.code.ConfigServer.LerArqXml(xArquivo);

            // A failure is raised as an exception carrying the terminal code's message, so callers
            // must catch it.
            if (!TelriZo.TerminalServer.Classe.code.PedidoSetor.Registro_ImprimirPendenciasSetor(out string xRetTexto, out int xRetNumero) || xRetNumero == 1)
                throw new Exception(xRetTexto);
        }

        /// <summary>
        /// Prints the consumption ticket of the movement (table/tab sales) on its printer.
        /// </summary>
        public static void Registro_ImprimirTicketConsumacao(Guid? xIdMov, clDispositivos.Impressora xImpressora)
        {
            if (xIdMov == null || xImpressora == null)
                return;

            Classe.code.clMovimentacao.Movimentacao_Dados.Impressao xImpressao = new Classe.code.clMovimentacao.Movimentacao_Dados.Impressao
            {
                Id_Master = Id_Master,
                Id_LojaMaster = Id_Loja,
                StringConexao = StringConexao
            };
            string xTicket = xImpressao.Registro_ImprimirTicketConsumacao(xIdMov, xImpressora.ColunasEquipamento);
            // A lookup failure is raised as an exception; an empty ticket prints nothing.
            if (xImpressao.RetNumero == 1)
                throw new Exception(xImpressao.RetTexto);
            if (!string.IsNullOrWhiteSpace(xTicket))
                Impressao.ImprimirPortaErro(xImpressora.Impressor.Impressor, xTicket, xImpressora.Impressor.Porta, 1);
        }

        /// <summary>
        /// Text of the conference QR code of the movement, printed after the receipt.
        /// </summary>
        public static string Registro_ImprimirConferenciaQrCode(Guid? xIdMov)
        {
            if (xIdMov == null)
                return string.Empty;

            Classe.code.clMovimentacao.Movimentacao_Dados xMov = new Classe.code.clMovimentacao.Movimentacao_Dados
            {
                Id_Master = Id_Master,
                Id_LojaMaster = Id_Loja,
                StringConexao = StringConexao,
                IdMov = xIdMov
            };
            xMov.Registro_LocalizarID();
            // A movement that cannot be read gives empty text, so nothing extra is printed.
            if (xMov.RetNumero == 1)
                return string.Empty;

            StringBuilder xTexto = new StringBuilder();
            xTexto.Append("</cond>");
            xTexto.AppendLine("<centro><n>CONFERÊNCIA</n>");
            xTexto.AppendLine("Cupom: " + xMov.NNf.ToString() + " - " + xMov.DhEmi.ToString("dd/MM/yyyy HH:mm"));
            // The QR code holds the movement id itself, in the Guid's default text form.
            xTexto.AppendLine("<qrcode>" + xIdMov.Value.ToString() + "</qrcode>");
            xTexto.AppendLine("</centro><esquerda>");
            xTexto.Append("<guilhotina>");
            return xTexto.ToString();
        }

        /// <summary>
        /// Promissory notes for the movement's payments whose form is listed in
        /// promissoriaPagamento.Json (a list of payment ids), appended to the receipt.
        /// </summary>
        public static string Registro_ImprimirPromissoriaPagamento(Guid xIdMov, clDispositivos.Impressora xImpressora)
        {
            string xArquivo = Path.Combine(Funcoes.CurrentDirectory, "promissoriaPagamento.Json");
            // The file holds a JSON array of payment form ids, e.g. [3, 7]. File.ReadAllText
            // throws when the file is missing, and the exception reaches the caller.
            List<int> xPagamentos = JsonConvert.DeserializeObject<List<int>>(File.ReadAllText(xArquivo)) ?? new List<int>();

            Classe.code.clMovimentacao.Movimentacao_Pagamento xMovPag = new Classe.code.clMovimentacao.Movimentacao_Pagamento
            {
                Id_Master = Id_Master,
                Id_LojaMaster = Id_Loja,
                StringConexao = StringConexao
            };
            StringBuilder xTexto = new StringBuilder();
            // One note is made for each payment whose form is listed, with its own paid amount.
            // The width is 40 columns when no printer is given.
            foreach (var xPag in xMovPag.Registro_LocalizarListFaturaPags(xIdMov).Where(x => xPagamentos.Contains(x.IdPag)))
                xTexto.Append(Registro_MontarPromissoria(xPag.VPago, xImpressora?.ColunasEquipamento ?? 40, xPag.DescPag));
            return xTexto.ToString();
        }

        /// <summary>
        /// The promissory note of an offline loyalty (customer credit) payment, with the optional
        /// justification lines (card, name, odometer) of the establishment copy.
        /// </summary>
        public static string Registro_GerarComprovanteFidelidadeOffline(Guid? xIdFaturaPag, int xColunas, string xJustificativa = "")
        {
            Classe.code.clMovimentacao.Movimentacao_Pagamento xMovPag = new Classe.code.clMovimentacao.Movimentacao_Pagamento
            {
                Id_Master = Id_Master,
                Id_LojaMaster = Id_Loja,
                StringConexao = StringConexao,
                IdFaturaPag = xIdFaturaPag
            };
            // The amount is VPago of the payment row read by xIdFaturaPag; the note's description
            // is fixed to FIDELIDADE.
            xMovPag.Registro_LocalizarID();
            return Registro_MontarPromissoria(xMovPag.VPago, xColunas, "FIDELIDADE", xJustificativa);
        }

        private static string Registro_MontarPromissoria(decimal xValor, int xColunas, string xDescricao, string xJustificativa = "")
        {
            StringBuilder xTexto = new StringBuilder();
            xTexto.Append("</cond>");
            xTexto.AppendLine(Alinhamento.AlinhaCentro(Converte.CString(Cabecalho1), " ", xColunas));
            xTexto.AppendLine(Alinhamento.AlinhaCentro(Converte.CString(Cabecalho2), " ", xColunas));
            xTexto.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xColunas));
            xTexto.AppendLine("<n>" + Alinhamento.AlinhaCentro("NOTA PROMISSORIA", " ", xColunas) + "</n>");
            xTexto.AppendLine(Alinhamento.AlinhaCentro(Converte.CString(xDescricao).ToUpper(), " ", xColunas));
            // The amount always has 2 decimals, whatever Casas_Valor holds.
            xTexto.AppendLine("VALOR: " + RetornaValor(xValor, 2));
            xTexto.AppendLine("DATA: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm"));
            xTexto.AppendLine("Pagarei a importancia acima a " + Converte.CString(Loja_Nome) + ", referente as compras realizadas nesta data.");
            // xJustificativa is appended as it is, so it must bring its own line breaks.
            if (!string.IsNullOrWhiteSpace(xJustificativa))
                xTexto.Append(xJustificativa);
            xTexto.AppendLine();
            xTexto.AppendLine();
            // The signature line is 6 columns shorter than the paper and centred; with 40 columns
            // it is 34 characters long.
            xTexto.AppendLine(Alinhamento.AlinhaCentro(Alinhamento.AlinhaEsquerda("_", "_", xColunas - 6), " ", xColunas));
            xTexto.AppendLine(Alinhamento.AlinhaCentro("ASSINATURA", " ", xColunas));
            xTexto.Append("<guilhotina>");
            return xTexto.ToString();
        }

        /// <summary>
        /// Prints a voucher (exchange, container, ...) on the first non-fiscal printer.
        /// </summary>
        public static void Registro_ImprimirVale(Vale xVale, bool xReimpressao)
        {
            clDispositivos.Impressora xImpressora = clDispositivos.ImpressoraTermica;
            if (xVale == null || xImpressora == null)
                return;

            int xColunas = xImpressora.ColunasEquipamento;
            StringBuilder xTexto = new StringBuilder();
            xTexto.Append("</cond>");
            xTexto.AppendLine(Alinhamento.AlinhaCentro(Converte.CString(Cabecalho1), " ", xColunas));
            xTexto.AppendLine(Alinhamento.AlinhaCentro(Converte.CString(Cabecalho2), " ", xColunas));
            xTexto.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xColunas));
            // The voucher type's enum name prints with underscores turned into spaces, so a name
            // A_B prints as "VALE A B".
            xTexto.AppendLine("<n>" + Alinhamento.AlinhaCentro("VALE " + xVale.Tipo.ToString().Replace("_", " "), " ", xColunas) + "</n>");
            if (xReimpressao)
                xTexto.AppendLine(Alinhamento.AlinhaCentro("REIMPRESSAO", " ", xColunas));
            // The voucher number is printed both as a barcode and as text.
            xTexto.AppendLine("<centro><barcode>" + Converte.CString(xVale.NroVale) + "</barcode></centro><esquerda>");
            xTexto.AppendLine("NUMERO: " + Converte.CString(xVale.NroVale));
            xTexto.AppendLine("VALOR: " + RetornaValor(xVale.Valor, 2));
            xTexto.AppendLine("EMISSAO: " + xVale.DtCriacao.ToString("dd/MM/yyyy HH:mm"));
            xTexto.AppendLine("VALIDADE: " + xVale.DtExpiracao.ToString("dd/MM/yyyy"));
            // The customer line is printed only when a name or a document is present.
            if (!string.IsNullOrWhiteSpace(xVale.ClienteNome) || !string.IsNullOrWhiteSpace(xVale.ClienteDocumento))
                xTexto.AppendLine("CLIENTE: " + Converte.CString(xVale.ClienteNome) + " " + Funcoes.FormataDocumento(Converte.CString(xVale.ClienteDocumento)));
            if (xVale.TrocaItens != null && xVale.TrocaItens.Count > 0)
            {
                xTexto.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xColunas));
                foreach (ValeTrocaItens xItem in xVale.TrocaItens)
                    xTexto.AppendLine(Converte.CString(xItem.CodProduto) + " " + Converte.CString(xItem.DescProduto) + " " + RetornaQuantidade(xItem.QCom) + " " + RetornaValor(xItem.VProd, 2));
            }
            xTexto.Append("<guilhotina>");

            try
            {
                Impressao.ImprimirPortaErro(xImpressora.Impressor.Impressor, xTexto.ToString(), xImpressora.Impressor.Porta, 1);
            }
            catch (Exception ex)
            {
                MostrarMensagem("Impressão de Vale", "Não foi possível imprimir o vale. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        /// <summary>
        /// The last sale of the session, or null (with the reason shown) when there is none.
        /// </summary>
        private static Guid? Registro_RetornaUltimaVenda(string xTitulo)
        {
            Classe.code.clMovimentacao.Movimentacao_Dados xMov = new Classe.code.clMovimentacao.Movimentacao_Dados
            {
                StringConexao = StringConexao,
                Id_LojaMaster = Id_Loja,
                Id_Master = Id_Master,
                IdSessao = Id_Sessao
            };
            // Reads the session's movements of type 2 and takes the first item of the list as the
            // last sale, so the result depends on the lookup's ordering.
            var xLista = xMov.Registro_LocalizarListDados(tpMov: 2);
            if (xMov.RetNumero == 1 || xLista == null || xLista.Count == 0)
            {
                MostrarMensagem(xTitulo, "Nenhuma venda foi localizada nesta sessão.", Mensagem.TpMensagem.Alerta);
                return null;
            }
            return xLista[0].IdMov;
        }

        /// <summary>
        /// Reprints the session's last sale through clEmissaoFiscal; when no sale is found, only
        /// the message is shown.
        /// </summary>
        public static void Registro_ImprimirUltimaVenda()
        {
            Guid? xIdMov = Registro_RetornaUltimaVenda("Impressão de Venda");
            if (xIdMov != null)
                clEmissaoFiscal.Registro_ImprimirCupom(xIdMov, null, false);
        }

        /// <summary>
        /// Sends the session's last sale by e-mail through clEmissaoFiscal; when no sale is found,
        /// only the message is shown.
        /// </summary>
        public static void Registro_EnviarEmailUltimaVenda()
        {
            Guid? xIdMov = Registro_RetornaUltimaVenda("Enviar Comprovante");
            if (xIdMov != null)
                clEmissaoFiscal.EmailCupom.Registro_EnviarCupomPorEmail(xIdMov);
        }

        /// <summary>
        /// Prints or previews the product list of the registers screen.
        /// </summary>
        public static void Registro_ImprimirListaProduto(DataTable xTabela, bool xVisualizar)
        {
            Registro_ImprimirLista("Lista de Produtos", xTabela, xVisualizar, new string[] { "pro_codProduto", "pro_descProduto", "pro_vProd" });
        }

        /// <summary>
        /// As Registro_ImprimirListaProduto, with each product's stock.
        /// </summary>
        public static void Registro_ImprimirListaProdutoEstoque(DataTable xTabela, bool xVisualizar)
        {
            Registro_ImprimirLista("Lista de Estoque", xTabela, xVisualizar, new string[] { "pro_codProduto", "pro_descProduto", "pro_qSaldo" });
        }

        /// <summary>
        /// Lays out rows as a description made of the first two listed columns plus a right-hand
        /// value from the third, then previews or prints the result.
        /// </summary>
        private static void Registro_ImprimirLista(string xTitulo, DataTable xTabela, bool xVisualizar, string[] xColunas)
        {
            clDispositivos.Impressora xImpressora = clDispositivos.ImpressoraTermica;
            if (xTabela == null || xTabela.Rows.Count == 0)
                return;
            // A preview needs no printer, and the width falls back to 40 columns when there is
            // none.
            if (xImpressora == null && !xVisualizar)
            {
                MostrarMensagem(xTitulo, "Nenhuma impressora não fiscal configurada.", Mensagem.TpMensagem.Alerta);
                return;
            }

            int xLargura = xImpressora?.ColunasEquipamento ?? 40;
            // Listed columns that are missing from the table are dropped, which shifts the layout:
            // with only two present there is no value column.
            string[] xCampos = xColunas.Where(x => xTabela.Columns.Contains(x)).ToArray();
            StringBuilder xTexto = new StringBuilder();
            xTexto.Append("</cond>");
            xTexto.AppendLine("<n>" + Alinhamento.AlinhaCentro(xTitulo.ToUpper(), " ", xLargura) + "</n>");
            xTexto.AppendLine(Alinhamento.AlinhaCentro(DateTime.Now.ToString("dd/MM/yyyy HH:mm"), " ", xLargura));
            xTexto.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xLargura));
            foreach (DataRow xLinha in xTabela.Rows)
            {
                string xValor = xCampos.Length > 2 ? Converte.CString(xLinha[xCampos[2]]) : string.Empty;
                string xDescricao = string.Join(" ", xCampos.Take(2).Select(x => Converte.CString(xLinha[x])));
                // The description is padded to the width minus the value's length minus one, then
                // a space and the value follow. With 40 columns and value "12,50" that is 34 + 1 +
                // 5. Math.Max keeps the width at least 1 for long values.
                xTexto.AppendLine(Alinhamento.AlinhaEsquerda(xDescricao, " ", Math.Max(xLargura - xValor.Length - 1, 1)) + " " + xValor);
            }
            xTexto.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xLargura));
            xTexto.AppendLine("Registros: " + xTabela.Rows.Count.ToString());
            xTexto.Append("<guilhotina>");

            if (xVisualizar)
            {
                MostrarMensagem(xTitulo, Impressao.RetornaImpressao("GENERICO", xTexto.ToString()), Mensagem.TpMensagem.Vazio);
                return;
            }
            try
            {
                Impressao.ImprimirPortaErro(xImpressora.Impressor.Impressor, xTexto.ToString(), xImpressora.Impressor.Porta, 1);
            }
            catch (Exception ex)
            {
                MostrarMensagem(xTitulo, "Não foi possível imprimir. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        /// <summary>
        /// Shows the label printer path on the label, or asks for one when none is set.
        /// </summary>
        public static void Registro_PreencherCaminhoImpressora(TextBlock xLabel)
        {
            if (xLabel != null)
                xLabel.Text = string.IsNullOrWhiteSpace(ImpressoraEtiqueta) ? "Selecione a Impressora" : ImpressoraEtiqueta;
        }

        /// <summary>
        /// Asks for the label printer path (a port or a share as \\computador\impressora); false
        /// when none is given.
        /// </summary>
        public static bool Registro_SelecionarCaminhoImpressao(TextBlock xLabel)
        {
            // Cancel and Escape both answer COMMAND_EXIT, and a blank answer also counts as
            // cancel. The current path is passed as the dialog's default.
            string xCaminho = MostrarMensagem("Impressora de Etiquetas", "Informe o caminho da impressora de etiquetas (porta ou compartilhamento, ex.: \\\\computador\\impressora).", Mensagem.TpMensagem.Pergunta, new string[] { "COMMAND_EXIT-Cancelar", "Confirmar", "TextBox" }, Converte.CString(ImpressoraEtiqueta));
            if (xCaminho == "COMMAND_EXIT" || string.IsNullOrWhiteSpace(xCaminho))
                return false;

            ImpressoraEtiqueta = xCaminho.Trim();
            Registro_PreencherCaminhoImpressora(xLabel);
            return true;
        }

        /// <summary>
        /// The next waiting-line number (1 to 999, then 1 again), kept in Fila.txt in the shared
        /// LocalFilaEspera folder (or in that file) so every PDV draws from the same sequence; 0
        /// when it cannot be read.
        /// </summary>
        public static int Registro_ProximoFila()
        {
            // LocalFilaEspera may be a folder, with Fila.txt inside it, or the path of the file
            // itself.
            string xArquivo = Directory.Exists(LocalFilaEspera) ? Path.Combine(LocalFilaEspera, "Fila.txt") : LocalFilaEspera;
            for (int xTentativa = 0; xTentativa < 20; xTentativa++)
            {
                try
                {
                    // FileShare.None locks the file for the whole read and write, so two PDVs
                    // cannot draw the same number. A PDV that finds it locked gets an IOException
                    // and retries up to 20 times, 100 ms apart (about 2 seconds), before giving 0.
                    using (FileStream xStream = new FileStream(xArquivo, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
                    {
                        StreamReader xLeitor = new StreamReader(xStream);
                        // The stored number plus one: "41" gives 42, and 999 gives 1000, which
                        // wraps to 1.
                        int xNumero = Converte.CInt(xLeitor.ReadToEnd().Trim()) + 1;
                        if (xNumero > 999)
                            xNumero = 1;
                        byte[] xConteudo = Encoding.ASCII.GetBytes(xNumero.ToString());
                        // Emptying the file before writing leaves only the new number, so going
                        // from 999 to 1 stores "1".
                        xStream.SetLength(0);
                        xStream.Write(xConteudo, 0, xConteudo.Length);
                        return xNumero;
                    }
                }
                catch (IOException)
                {
                    Thread.Sleep(100);
                }
                catch (Exception ex)
                {
                    Log.SalvarLogDia("-FilaEspera", "Erro ao gerar a senha da fila: " + ex.Message);
                    return 0;
                }
            }
            return 0;
        }

        #endregion

        #region Movimentações

        /// <summary>
        /// Turns the movement into another type (e.g. back into a quote). With xNumerar it gets
        /// the next number of the new type. Returns the number and type it ended with.
        /// </summary>
        public static bool Registro_AlterarTpMov(Guid? xIdMov, int xTpMov, bool xNumerar, out int xNNf, out int xTpMovRetorno, out string xRetTexto)
        {
            xNNf = 0;
            xTpMovRetorno = 0;
            xRetTexto = string.Empty;

            Classe.code.clMovimentacao.Movimentacao_Dados xMov = new Classe.code.clMovimentacao.Movimentacao_Dados
            {
                Id_Master = Id_Master,
                Id_LojaMaster = Id_Loja,
                StringConexao = StringConexao,
                IdMov = xIdMov
            };

            // Numbering may prompt the operator, and "Finalizar PDV" there closes the project;
            // Fechou_Projeto then stops the change.
            int xNovoNNf = xNumerar ? Registro_CorrigirNNFMov(xTpMov) : 0;
            if (Fechou_Projeto)
                return false;

            // When xNumerar is false, 0 is passed as the new number.
            xMov.Registro_AlterarTpMov(xTpMov, xNovoNNf);
            if (xMov.RetNumero == 1)
            {
                xRetTexto = xMov.RetTexto;
                return false;
            }

            // The movement is read again so the caller gets the number and type the database
            // actually holds.
            xMov.Registro_LocalizarID();
            xNNf = xMov.NNf;
            xTpMovRetorno = xMov.TpMov;
            return true;
        }

        /// <summary>
        /// Online (Touchone) orders imported into each movement in this run, kept at the import by
        /// PedidosTouchone: the database keeps no link from a sale to the orders it came from.
        /// </summary>
        private static readonly Dictionary<Guid, List<Guid?>> PedidosOnlineMov = new Dictionary<Guid, List<Guid?>>();

        /// <summary>
        /// Keeps the online order xPedido as an origin of the movement xIdMov.
        /// </summary>
        public static void Registro_GuardarOrigemVenda(Guid? xIdMov, Guid? xPedido)
        {
            if (xIdMov == null || xPedido == null)
                return;
            // The dictionary itself is the lock, shared by the three methods below. An order
            // stored twice for a sale is added again, not merged.
            lock (PedidosOnlineMov)
            {
                if (!PedidosOnlineMov.TryGetValue(xIdMov.Value, out List<Guid?> xPedidos))
                    PedidosOnlineMov[xIdMov.Value] = xPedidos = new List<Guid?>();
                xPedidos.Add(xPedido);
            }
        }

        /// <summary>
        /// Undoes the origin of a cancelled sale (xIdMov): its online orders are reopened. An online
        /// order is reopened whole, so a cancelled item (xIdProd, without xIdMov) leaves it as it is,
        /// whatever the status (xIndStatus) the sale or item had.
        /// </summary>
        public static void Registro_EstornarOrigemVenda(Guid? xIdMov, Guid? xIdProd, int xIndStatus)
        {
            List<Guid?> xPedidos = null;
            lock (PedidosOnlineMov)
            {
                // The entry is removed, so a second cancel of the same sale reopens nothing.
                // xIdProd and xIndStatus do not change what happens.
                if (xIdMov != null && PedidosOnlineMov.TryGetValue(xIdMov.Value, out xPedidos))
                    PedidosOnlineMov.Remove(xIdMov.Value);
            }
            // Orders are reopened outside the lock, because each call waits for its network
            // answer.
            Registro_AtualizarPedidosOnline(xPedidos, false);
        }

        /// <summary>
        /// After a finished sale its online orders are closed at their origin.
        /// </summary>
        public static void Registro_ConfirmarFinalizacaoOrigemVenda(Guid? xIdMov)
        {
            List<Guid?> xPedidos = null;
            lock (PedidosOnlineMov)
            {
                // A copy is taken under the lock and the entry stays, so a later cancel of the
                // sale can still reopen the orders.
                if (xIdMov != null && PedidosOnlineMov.TryGetValue(xIdMov.Value, out xPedidos))
                    xPedidos = xPedidos.ToList();
            }
            Registro_AtualizarPedidosOnline(xPedidos, true);
        }

        private static void Registro_AtualizarPedidosOnline(List<Guid?> xPedidos, bool xFechar)
        {
            // Orders are updated one after another, each waiting for its call to finish. A failure
            // is logged and the remaining orders still go through.
            foreach (Guid? xPedido in (xPedidos ?? new List<Guid?>()).Where(x => x.HasValue))
            {
                try
                {
                    if (xFechar)
                        PedidosTouchone.FecharPedido(xPedido).GetAwaiter().GetResult();
                    else
                        PedidosTouchone.ReabrirPedido(xPedido).GetAwaiter().GetResult();
                }
                catch (Exception ex)
                {
                    Log.SalvarLogDia("-Touchone", "Erro ao atualizar o pedido " + xPedido.ToString() + ": " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Starts the NFC-e contingency with the given state, environment, wait and mode, stopping the
        /// one it replaces: once the user has logged in (and when the store settings load again after
        /// it), and again after the SEFAZ did not answer while contingency was not allowed.
        /// </summary>
        public static void Registro_IniciarEmissaoContingencia(int xCUf, int xTpAmb, int xTempoTentativaConexao, int xAtivacaoContingencia)
        {
            // The previous contingency's thread is stopped before the new object replaces it.
            NfeContingencia?.Registro_FinalizarThread();
            NfeContingencia = new clNFe.Contingencia(StringConexao, Id_Loja, Id_Caixa, Id_Master, xCUf, xTpAmb, xTempoTentativaConexao,
                                                     xAtivacaoContingencia, AutorizacaoSemDigVal, LocalBackupVendas, TipoBackupVendas,
                                                     ForcarNFCeSP, CodCobranca, Loja_Doc, SistemaId, Touchone_TokenKeyMaster, UrlAPIFiscal,
                                                     UrlAPITouchone, TimeoutTransmissaoFiscal, ContingenciaLocal, Dominio);
        }

        #endregion

        #region Pagamentos

        // Payment forms this till may offer (till setting 120, ids joined by ";"); empty means all.
        private static List<int> formaspagamentodisponiveis;

        public static void AtualizarFormasPagamentoDisponiveis(string xValor)
        {
            // Accepts ';' or ',' as separators and keeps only ids above 0, so "1; 4,,7" gives [1,
            // 4, 7]. An empty value gives an empty list, which allows every form.
            formaspagamentodisponiveis = Converte.CString(xValor).Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries)
                                                                   .Select(x => Converte.CInt(x.Trim())).Where(x => x > 0).ToList();
        }

        /// <summary>
        /// Drops the payment forms (pag_idPag) this till may not offer.
        /// </summary>
        public static void FiltrarFormasPagamento(DataTable xFormasPagamento)
        {
            // Till setting 120 is read only while the list has never been set. A failed read
            // stores an empty list, which allows every form.
            if (formaspagamentodisponiveis == null)
            {
                Classe.code.clCaixa.Caixa_Config xConfig = new Classe.code.clCaixa.Caixa_Config
                {
                    Id_Master = Id_Master,
                    Id_LojaMaster = Id_Loja,
                    IdCaixa = Id_Caixa,
                    StringConexao = StringConexao
                };
                xConfig.Registro_LocalizarCod(120);
                AtualizarFormasPagamentoDisponiveis(xConfig.RetNumero == 0 ? xConfig.VConfig : string.Empty);
            }

            if (xFormasPagamento == null || formaspagamentodisponiveis.Count == 0 || !xFormasPagamento.Columns.Contains("pag_idPag"))
                return;

            // The rows are copied to a list first, because removing from the row collection while
            // enumerating it would throw.
            foreach (DataRow xLinha in xFormasPagamento.Rows.Cast<DataRow>().ToList())
            {
                if (!formaspagamentodisponiveis.Contains(Converte.CInt(xLinha["pag_idPag"])))
                    xFormasPagamento.Rows.Remove(xLinha);
            }
        }

        #endregion

        #region Integrações

        /// <summary>
        /// Loads the Scanntech settings from the store's "Scanntech" integration group, taken in
        /// code order: enabled, base URL, sales, promotions, closings, sales resend and closings
        /// resend endpoints, user, password, company and local. Without the group it is disabled.
        /// </summary>
        public static void CarregarConfiguracoesScanntech()
        {
            List<string> xValores = new List<string>();
            try
            {
                Classe.code.clConfiguracao.Loja_Integracao xIntegracao = new Classe.code.clConfiguracao.Loja_Integracao
                {
                    Id_Master = Id_Master,
                    Id_LojaMaster = Id_Loja,
                    StringConexao = StringConexao
                };
                xIntegracao.Registro_LocalizarConfigs();
                if (xIntegracao.RetNumero == 0 && xIntegracao.ListConfig != null)
                {
                    // The group name is compared trimmed and without regard to case. Values are
                    // ordered by api_cod, so a value's position, not its name, decides which
                    // setting it becomes.
                    xValores = xIntegracao.ListConfig.Where(x => Converte.CString(x.api_xGrupoConfig).Trim().Equals("Scanntech", StringComparison.OrdinalIgnoreCase))
                                                     .OrderBy(x => x.api_cod).Select(x => Converte.CString(x.api_vConfig)).ToList();
                }
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia("-Scanntech", "Erro ao carregar as configurações: " + ex.Message);
            }

            // The list is padded to 11 entries, so a missing group or a short list gives empty
            // values (integration off) instead of an index error. Values past the 11th are
            // ignored.
            while (xValores.Count < 11)
                xValores.Add(string.Empty);
            Scanntech = new ScanntechIntegracao(Converte.CBool(xValores[0]), xValores[1], xValores[2], xValores[3], xValores[4],
                                               xValores[5], xValores[6], xValores[7], xValores[8], Converte.CInt(xValores[9]), Converte.CInt(xValores[10]));
        }

        /// <summary>
        /// The SEFAZ registration of a CNPJ in the UF, through the master service.
        /// </summary>
        public static DadosCnpj ConsultarDadosCnpjSefaz(string xDocumento, string xUF)
        {
            DadosCnpj xDados = new DadosCnpj();
            WsMaster.Consultas xConsultas = new WsMaster.Consultas();
            XElement xRetorno = xConsultas.Registro_Localizar_Documento(xDocumento, xUF);
            if (xConsultas.RetNumero == 1 || xRetorno == null)
            {
                xDados.RetNumero = 1;
                xDados.RetTexto = string.IsNullOrWhiteSpace(xConsultas.RetTexto) ? "Documento não localizado na SEFAZ - " + xUF : xConsultas.RetTexto;
                return xDados;
            }

            // infCad is searched at any depth by local name, which ignores XML namespaces. Without
            // it, the fields are searched in the whole answer.
            XElement xCad = xRetorno.Descendants().FirstOrDefault(x => x.Name.LocalName == "infCad") ?? xRetorno;
            // Each field is the trimmed value of the first descendant with that local name.
            Func<string, string> xCampo = (xNome) => Converte.CString(xCad.Descendants().FirstOrDefault(x => x.Name.LocalName == xNome)?.Value).Trim();

            xDados.IE = xCampo("IE");
            xDados.Nome = xCampo("xNome");
            xDados.Lgr = xCampo("xLgr");
            xDados.Nro = xCampo("nro");
            xDados.Cpl = xCampo("xCpl");
            xDados.Bairro = xCampo("xBairro");
            xDados.cMun = Converte.CInt(xCampo("cMun"));
            xDados.Mun = xCampo("xMun");
            xDados.Cep = xCampo("CEP");
            // An empty UF is stored as null rather than as empty text.
            xDados.Uf = string.IsNullOrWhiteSpace(xCampo("UF")) ? null : xCampo("UF");
            // The trade name (xFant) is stored in InfAdic.
            xDados.InfAdic = xCampo("xFant");
            xDados.RetNumero = 0;
            xDados.RetTexto = string.Empty;
            return xDados;
        }

        public static bool LocalizarCep(TextBox xTxtCep, TextBox xTxtEndereco, TextBox xTxtBairro, TextBox xTxtMunicipio, TextBox xTxtCodMun, ComboBox xCmbUf, out string xRetTexto)
        {
            // Same lookup without the state code and country boxes.
            return LocalizarCep(xTxtCep, xTxtEndereco, xTxtBairro, xTxtMunicipio, xTxtCodMun, xCmbUf, null, null, null, out xRetTexto);
        }

        /// <summary>
        /// Fills the address boxes from the CEP through the master service. The optional boxes
        /// get the state code and the country (1058, BRASIL).
        /// </summary>
        public static bool LocalizarCep(TextBox xTxtCep, TextBox xTxtEndereco, TextBox xTxtBairro, TextBox xTxtMunicipio, TextBox xTxtCodMun, ComboBox xCmbUf, TextBox xTxtCodUf, TextBox xTxtCodPais, TextBox xTxtPais, out string xRetTexto)
        {
            xRetTexto = string.Empty;
            string xCep = Converte.ToNumericString(Converte.CString(xTxtCep?.Text));
            // Only digits count, so "12345-678" passes. Anything other than 8 digits fails before
            // the service is called.
            if (xCep.Length != 8)
            {
                xRetTexto = "Informe um CEP válido com 8 dígitos.";
                return false;
            }

            WsMaster.Consultas xConsultas = new WsMaster.Consultas();
            XElement xRetorno = xConsultas.Registro_Localizar_CEP(xCep);
            if (xConsultas.RetNumero == 1 || xRetorno == null)
            {
                xRetTexto = string.IsNullOrWhiteSpace(xConsultas.RetTexto) ? "CEP não localizado." : xConsultas.RetTexto;
                return false;
            }

            // The answer is read from direct child elements. Each box is filled only when it is
            // passed.
            if (xTxtEndereco != null) xTxtEndereco.Text = Converte.CString(xRetorno.Element("Logradouro")?.Value);
            if (xTxtBairro != null) xTxtBairro.Text = Converte.CString(xRetorno.Element("Bairro")?.Value);
            if (xTxtMunicipio != null) xTxtMunicipio.Text = Converte.CString(xRetorno.Element("Municipio")?.Value);
            if (xTxtCodMun != null) xTxtCodMun.Text = Converte.CString(xRetorno.Element("CMun")?.Value);
            if (xCmbUf != null) xCmbUf.Text = Converte.CString(xRetorno.Element("UF")?.Value);
            if (xTxtCodUf != null) xTxtCodUf.Text = Converte.CString(xRetorno.Element("CUF")?.Value);
            if (xTxtCodPais != null) xTxtCodPais.Text = "1058";
            if (xTxtPais != null) xTxtPais.Text = "BRASIL";
            return true;
        }

        /// <summary>
        /// The product photo kept as Fotos\{code}.jpg/.png/.bmp in the PDV folder, or null.
        /// </summary>
        public static BitmapImage RetornaFotoProduto(string xCodigo)
        {
            if (string.IsNullOrWhiteSpace(xCodigo))
                return null;
            try
            {
                string xPasta = Path.Combine(Funcoes.CurrentDirectory, "Fotos");
                // Extensions are tried in the order .jpg, .jpeg, .png, .bmp, and the first file
                // that exists is used. Any error loading it gives null.
                string xArquivo = new string[] { ".jpg", ".jpeg", ".png", ".bmp" }.Select(x => Path.Combine(xPasta, xCodigo.Trim() + x)).FirstOrDefault(File.Exists);
                if (xArquivo == null)
                    return null;

                BitmapImage xImagem = new BitmapImage();
                xImagem.BeginInit();
                // OnLoad reads the whole file during EndInit so the file is not kept open, and
                // Freeze lets the image be used from any thread.
                xImagem.CacheOption = BitmapCacheOption.OnLoad;
                xImagem.UriSource = new Uri(xArquivo, UriKind.Absolute);
                xImagem.EndInit();
                xImagem.Freeze();
                return xImagem;
            }
            catch
            {
                return null;
            }
        }

        #endregion

        #region CancelamentoTEF

        /// <summary>
        /// Reverses card payments. The file-based methods reverse at once; the library methods
        /// (PayGo DLL, SiTef, Safrapay, PagSeguro, PayTef, Aditum) run on their own thread and
        /// report through the events. Wallet and PIX payments are refunded through their
        /// integration, the screen following the refund through OnApresentarS2Pay. A reversal
        /// ends on the payment's own TEF row: reversed, with the reversal's receipt.
        /// </summary>
        public class CancelamentoTEF
        {
            /// <summary>
            /// Reports the end of a reversal: 0 for success or 1 for failure, a message, and the
            /// TEF row id.
            /// </summary>
            public delegate void FinalizouTransacao(int xRetNumero, string xRetTexto, Guid? xIdFaturaTef);
            public delegate void GravarRetorno(DadosRetornoTransacao dadosRetorno);
            public delegate void StatusTEFAlterado(string xMensagem);
            public delegate void ApresentarS2Pay(Guid? xIdFaturaPag, int xTpTransacao, string QrCode = null, DateTime? Date = null);

            public event FinalizouTransacao OnFinalizouTransacao;
            public event GravarRetorno OnGravarRetorno;
            public event StatusTEFAlterado OnStatusTEFAlterado;
            public event ApresentarS2Pay OnApresentarS2Pay;

            /// <summary>
            /// tef and idfaturatefatual hold the library reversal in progress, and the callbacks
            /// below use idfaturatefatual to find the row to update. Starting a second reversal on
            /// the same instance replaces both.
            /// </summary>
            private Comunicacao tef;
            private Guid? idfaturatefatual;

            private Classe.code.clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs NovaFatura(Guid? xIdFaturaTef)
            {
                return new Classe.code.clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs
                {
                    Id_Master = Id_Master,
                    Id_LojaMaster = Id_Loja,
                    StringConexao = StringConexao,
                    IdFaturaTef = xIdFaturaTef
                };
            }

            /// <summary>
            /// Reverses one card payment. xValor and xRede replace the stored amount and network
            /// when given; xDataTransacao replaces the stored date.
            /// </summary>
            public void Registro_EstornarPagamentos(Guid? xIdFaturaTef, decimal? xValor = null, string xRede = null, DateTime? xDataTransacao = null)
            {
                var xFatura = NovaFatura(xIdFaturaTef);
                xFatura.Registro_LocalizarID();
                if (xFatura.RetNumero == 1)
                {
                    OnFinalizouTransacao?.Invoke(1, "Registro não foi localizado para realizar o estorno.", xIdFaturaTef);
                    return;
                }

                // The transaction type stored on the TEF row decides whether an S2Pay integration
                // refunds the payment instead of the card terminal.
                var xTpS2Pay = Converte.ToEnum<Classe.code.Integracoes.S2Pay.S2PayEnums.TpTransacaoPagamento>(xFatura.TpTransacao);
                if (Integracoes.S2PayHelper.ValidaIntegracaoTEF(xTpS2Pay))
                {
                    Registro_EstornarS2Pay(xIdFaturaTef, xFatura.IdFaturaPag, xTpS2Pay);
                    return;
                }

                // With no library type, the method is file based and the reversal completes on
                // this thread.
                Comunicacao.TipoTEF? xTipo = RetornaTipoTef();
                if (xTipo == null)
                {
                    Registro_EstornarArquivo(xIdFaturaTef);
                    return;
                }

                // The amount is the card payment's own (tbMovFaturaPags).
                Classe.code.clMovimentacao.Movimentacao_Pagamento xPagamento = new Classe.code.clMovimentacao.Movimentacao_Pagamento
                {
                    Id_Master = Id_Master,
                    Id_LojaMaster = Id_Loja,
                    StringConexao = StringConexao,
                    IdFaturaPag = xFatura.IdFaturaPag
                };
                // The payment row is read only when no amount is given, since xValor replaces its
                // VPago.
                if (xValor == null)
                    xPagamento.Registro_LocalizarID();

                // Set before the library starts, because the callbacks below read it.
                idfaturatefatual = xIdFaturaTef;
                tef = new Comunicacao(Tef_OnMudaStatus, Tef_OnAddParametros, Tef_OnFinalizar, Tef_OnGravarRetorno, xTipo.Value);
                DadosCancelamento xDados = new DadosCancelamento
                {
                    CNPJ = Converte.ToAlphaNumericString(Loja_Doc),
                    CNPJSoftwareHouse = CNPJHomologacaoTEF,
                    IdLoja = SiTEF_IdLoja,
                    IdTerminal = Nro_Caixa.ToString(),
                    IPServer = SiTEF_IPServidor,
                    NomeLoja = Loja_Nome,
                    CodAtivacao = MetodoComunicacaoTef == TpMetodoTef.SafrapayTef ? SAFRAPAY_ActivationCode : MetodoComunicacaoTef == TpMetodoTef.Aditum ? ADITUM_ActivationCode : string.Empty,
                    Token = SAFRAPAY_Token,
                    IdFaturaTef = xIdFaturaTef,
                    IdFaturaPag = xFatura.IdFaturaPag,
                    Rede = xRede ?? Converte.CString(xFatura.Rede),
                    ValorTotal = xValor ?? xPagamento.VPago,
                    DataTransacao = xDataTransacao ?? xFatura.DataTransacao,
                    NsuOriginal = xFatura.CodNSU,
                    CodigoAutorizacao = xFatura.CodAut,
                    CodigoControle = xFatura.CodControle,
                    Operador = Converte.CString(Login_Master)
                };
                // The reversal then proceeds through the library, and its result comes through
                // Tef_OnFinalizar.
                tef.IniciarCancelamento(xDados);
            }

            /// <summary>
            /// After a cancelled sale: its card payments still waiting for confirmation take
            /// xStatus, so they are never confirmed; confirmed ones stay for the reversal screen.
            /// </summary>
            public void Registro_EstornarPagamentosMov(Guid? xIdMov, StatusTransacao xStatus)
            {
                var xFaturas = NovaFatura(null);
                // A missing list means there is nothing to do. Each row is read again by id, and a
                // failed save is logged without stopping the others.
                foreach (var xItem in xFaturas.Registro_LocalizarIdTefImpressao(xIdMov) ?? new List<Tuple<Guid, int>>())
                {
                    var xFatura = NovaFatura(xItem.Item1);
                    xFatura.Registro_LocalizarID();
                    if (xFatura.RetNumero == 1)
                        continue;
                    if (xFatura.IndStatus != (int)StatusTransacao.Aberta && xFatura.IndStatus != (int)StatusTransacao.ConfirmacaoPendente)
                        continue;
                    xFatura.IndStatus = (int)xStatus;
                    xFatura.Registro_Salvar();
                    if (xFatura.RetNumero == 1)
                        Log.SalvarLogDia("-EstornoTEF", "Erro ao alterar o TEF " + xItem.Item1.ToString() + ": " + xFatura.RetTexto);
                }
            }

            /// <summary>
            /// Asks the integration for the refund (DevolucaoPagamento). The integrations that
            /// only look the refund up show no screen: the screen is then shown here, to follow it.
            /// </summary>
            private void Registro_EstornarS2Pay(Guid? xIdFaturaTef, Guid? xIdFaturaPag, Classe.code.Integracoes.S2Pay.S2PayEnums.TpTransacaoPagamento xTpTransacao)
            {
                bool xApresentou = false;
                // Wraps OnApresentarS2Pay to record whether the integration showed the follow-up
                // screen itself.
                ApresentarS2Pay xApresentar = (xId, xTp, xQrCode, xData) => { xApresentou = true; OnApresentarS2Pay?.Invoke(xId, xTp, xQrCode, xData); };
                try
                {
                    var xPagamento = new Classe.code.clMovimentacao.Movimentacao_Pagamento { Id_Master = Id_Master, Id_LojaMaster = Id_Loja, StringConexao = StringConexao, IdFaturaPag = xIdFaturaPag };
                    xPagamento.Registro_LocalizarID();
                    // The integration needs the payment form's modality, so the payment row is
                    // read and then its form.
                    var xFPag = new Classe.code.clPagamento.Pagamento_Dados { Id_Master = Id_Master, Id_LojaMaster = Id_Loja, StringConexao = StringConexao, IdPag = xPagamento.IdPag };
                    xFPag.Registro_LocalizarID();

                    var xRetorno = Integracoes.S2PayHelper.RetornaImplementacaoInterface(xTpTransacao).DevolucaoPagamento(null, xIdFaturaPag, xTpTransacao,
                        Converte.ToEnum<Classe.code.clPagamento.Pagamento_Dados.tpMod>(xFPag.TpMod), xApresentar);
                    // bSairMetodoCancelar false means the refund failed, and mErro is reported.
                    // True means it went ahead, and the screen is shown here if the integration
                    // did not show it.
                    if (!xRetorno.bSairMetodoCancelar)
                        OnFinalizouTransacao?.Invoke(1, xRetorno.mErro, xIdFaturaTef);
                    else if (!xApresentou)
                        xApresentar(xIdFaturaPag, (int)xTpTransacao, null, null);
                }
                catch (Exception ex)
                {
                    // Any exception, including one from the lookups, ends as a failed transaction
                    // carrying its message.
                    OnFinalizouTransacao?.Invoke(1, ex.Message, xIdFaturaTef);
                }
            }

            public void CancelarTransacaoAtual()
            {
                // Asks the running library transaction to stop. Nothing happens before a library
                // reversal has started.
                tef?.CancelarTransacaoAtual();
            }

            /// <summary>
            /// The library behind the configured method, or null for the file-based ones.
            /// </summary>
            private static Comunicacao.TipoTEF? RetornaTipoTef()
            {
                switch (MetodoComunicacaoTef)
                {
                    case TpMetodoTef.PayGoDll: return Comunicacao.TipoTEF.PayGo;
                    case TpMetodoTef.Sitef: return Comunicacao.TipoTEF.SiTef;
                    case TpMetodoTef.PagSeguro: return Comunicacao.TipoTEF.PagSeguro;
                    case TpMetodoTef.SafrapayTef: return Comunicacao.TipoTEF.SafrapayTef;
                    case TpMetodoTef.PayTef: return Comunicacao.TipoTEF.PayTef;
                    case TpMetodoTef.Aditum: return Comunicacao.TipoTEF.Aditum;
                    default: return null;
                }
            }

            private void Registro_EstornarArquivo(Guid? xIdFaturaTef)
            {
                OnStatusTEFAlterado?.Invoke("Realizando o estorno no TEF");
                // The file-based exchange runs synchronously using the method's number. On
                // success, the TEF row is updated with the fields of the reversal's answer.
                bool xRetorno = Transacoes.Registro_CancelaVenda((int)MetodoComunicacaoTef, xIdFaturaTef, out ResultadoComunicacao xResultado, out int xRetNumero, out string xRetTexto);
                if (xRetorno)
                {
                    var xEstorno = NovaFatura(xIdFaturaTef);
                    xEstorno.Registro_LocalizarID();
                    xEstorno.TpComando = (int)xResultado.TpComunicacao;
                    xEstorno.IdTef = xResultado._001_Identificacao;
                    xEstorno.CodNSU = xResultado._012_NSU;
                    xEstorno.CodAut = xResultado._013_CodAut;
                    xEstorno.DRetorno = RetornaDataTef(xResultado._022_dComp, xResultado._023_hComp);
                    xEstorno.CodControle = xResultado._027_codControle;
                    xEstorno.MsgOperador = xResultado._030_MsgOp;
                    // When the answer has no separate copies (both sizes 0), the single receipt
                    // _029 goes into the customer copy and the establishment copy is left empty;
                    // otherwise each copy takes its own field.
                    xEstorno.ViaCliente = xResultado._712_tamViaCliente == 0 && xResultado._714_tamViaEstab == 0 ? xResultado._029_ImpVia : xResultado._713_viaCliente;
                    xEstorno.ViaEstabelecimento = xResultado._712_tamViaCliente == 0 && xResultado._714_tamViaEstab == 0 ? string.Empty : xResultado._715_viaEstab;
                    xEstorno.TpConfirmacao = xResultado._729_statusConf;
                    xEstorno.NumCartao = xResultado._740_numCartao;
                    xEstorno.IndStatus = 2;
                    xEstorno.ArqRetorno = xResultado._arquivo;
                    xEstorno.Registro_Salvar();
                    // A failed save is reported as 1 and returns, so the terminal's own result is
                    // not reported.
                    if (xEstorno.RetNumero == 1)
                    {
                        OnFinalizouTransacao?.Invoke(1, "Não foi possível gravar o TEF. Detalhe: " + xEstorno.RetTexto, xIdFaturaTef);
                        return;
                    }
                    OnGravarRetorno?.Invoke(new DadosRetornoTransacao { IdFaturaTef = xIdFaturaTef, TipoComunicacao = DadosRetornoTransacao.TpComunicacao.Cancelamento });
                }
                // The terminal's own result is reported both after a successful update and when
                // the terminal refused.
                OnFinalizouTransacao?.Invoke(xRetNumero, xRetTexto, xIdFaturaTef);
            }

            /// <summary>
            /// Terminal date and time come as bare digits, day first ("25122024") or year first.
            /// </summary>
            private static DateTime RetornaDataTef(string xData, string xHora)
            {
                xData = Converte.CString(xData);
                xHora = Converte.CString(xHora);
                // Anything other than 8 date digits and 6 time digits gives DateTime.MinValue.
                if (xData.Length != 8 || xHora.Length != 6)
                    return DateTime.MinValue;
                // "143005" becomes "14:30:05". Inserting at index 4 first keeps index 2 in the
                // right place.
                string xTextoHora = xHora.Insert(4, ":").Insert(2, ":");
                // Day first is tried under the current culture: "25122024" becomes "25/12/2024".
                if (DateTime.TryParse(xData.Insert(4, "/").Insert(2, "/") + " " + xTextoHora, out DateTime xDataTef))
                    return xDataTef;
                // Year first follows: "20241225" becomes "2024/12/25". If both fail, TryParse
                // leaves DateTime.MinValue.
                DateTime.TryParse(xData.Insert(6, "/").Insert(4, "/") + " " + xTextoHora, out xDataTef);
                return xDataTef;
            }

            private void Tef_OnMudaStatus(string xMensagem)
            {
                OnStatusTEFAlterado?.Invoke(xMensagem);
            }

            /// <summary>
            /// The library asks for data: the operator answers through a message (text, menu or
            /// yes/no) and the answer goes back as the transaction parameter.
            /// </summary>
            private void Tef_OnAddParametros(TipoParametro xTipo, string xTitulo, List<DadosOpcoesMenu> xMenu)
            {
                string xResposta;
                // Free text is asked for when the library wants text or offers no menu. Otherwise
                // each option becomes a button, a Cancel button is added, and the first option is
                // preselected.
                if (xTipo == TipoParametro.Texto || xMenu == null || xMenu.Count == 0)
                {
                    xResposta = MostrarMensagem("Estorno TEF", xTitulo, Mensagem.TpMensagem.Pergunta, new string[] { "COMMAND_EXIT-Cancelar", "Confirmar", "TextBox" }, string.Empty);
                }
                else
                {
                    string xOpcao = MostrarMensagem("Estorno TEF", xTitulo, Mensagem.TpMensagem.Pergunta, xMenu.Select(x => x.Texto).Concat(new string[] { "COMMAND_EXIT-Cancelar" }).ToArray(), xMenu[0].Texto);
                    // The chosen button's text is mapped back to its option value. An answer
                    // matching no option, such as COMMAND_EXIT, passes through.
                    xResposta = xMenu.FirstOrDefault(x => x.Texto == xOpcao)?.Valor ?? xOpcao;
                }
                // Cancel, Escape or an empty answer sends "CANCELAR" to the library.
                tef.ParametroTransacao = xResposta == "COMMAND_EXIT" || string.IsNullOrEmpty(xResposta) ? "CANCELAR" : xResposta;
            }

            private void Tef_OnGravarRetorno(DadosRetornoTransacao xDados)
            {
                // Library answers that come without an id are tied to the TEF row being reversed.
                if (xDados != null && xDados.IdFaturaTef == null)
                    xDados.IdFaturaTef = idfaturatefatual;
                OnGravarRetorno?.Invoke(xDados);
            }

            private void Tef_OnFinalizar(int xRetorno, string xMensagem, DadosRetornoTransacao xDados, List<ValroLin.Fit.PayGo.CustomObjects.PW_Parameter> xParametros)
            {
                // Success with data writes the reversal's receipts to the payment's TEF row and
                // marks it Estornada. A failed save turns the result into 1, so the caller sees
                // it.
                if (xRetorno == 0 && xDados != null)
                {
                    var xFatura = NovaFatura(idfaturatefatual);
                    xFatura.Registro_LocalizarID();
                    xFatura.ViaCliente = xDados.ReciboCliente;
                    xFatura.ViaEstabelecimento = xDados.ReciboEstabelecimento;
                    xFatura.IndStatus = (int)StatusTransacao.Estornada;
                    xFatura.Registro_Salvar();
                    if (xFatura.RetNumero == 1)
                    {
                        xRetorno = 1;
                        xMensagem = "Não foi possível gravar o TEF. Detalhe: " + xFatura.RetTexto;
                    }
                }
                // The reported id prefers the one in the data and falls back to the row being
                // reversed.
                OnFinalizouTransacao?.Invoke(xRetorno, xMensagem, xDados?.IdFaturaTef ?? idfaturatefatual);
            }
        }

        #endregion
    }

    /// <summary>
    /// Configuracoes' amount and quantity texts called on the value (xValor.RetornaValor()).
    /// </summary>
    public static class ConfiguracoesExtensoes
    {
        /// <summary>
        /// Uses Casas_Valor and the Moeda prefix, exactly as Configuracoes.RetornaValor(decimal)
        /// does.
        /// </summary>
        public static string RetornaValor(this decimal xValor) => Configuracoes.RetornaValor(xValor);
        public static string RetornaQuantidade(this decimal xQuantidade) => Configuracoes.RetornaQuantidade(xQuantidade);
    }
}
