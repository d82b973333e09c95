/*
 * Runs the point-of-sale terminal's background exchange with the back office: it receives
 * catalogue changes, refreshes tax rates per NCM code, downloads product images, fetches partner
 * promotions, and sends sales and their related records. All state is static: busy flags, thread
 * references, the next-send time and the four "what to send" flags are shared by UI-thread callers
 * and worker threads, and none of them is guarded by a lock. Receiving starts from the dispatcher
 * timers or IniciarRecebimentoCadastros, which runs SincronizarRecebimentos on a worker thread.
 * That worker may then start the IBPT thread, the image download, the revision report and the
 * promotion fetch. Sending runs on one long-lived thread created by the first AgendarEnvioServidor
 * call; later callers only set flags and a due time that the loop polls. Every stage reports
 * progress through CallOnAlterouStatus, which updates Status and Retorno and raises
 * OnAlterouStatus on whatever thread is running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JalviVan.Fit.Classe.code;
using System.Threading;
using TorleRix.Util;
using System.Data;
using static JalviVan.Fit.Classe.code.clSync;
using TorleRix;
using System.Windows.Documents;
using System.Net;
using System.Windows.Threading;
using System.Windows;
using System.Xml.Linq;
using CampanhaModel = JalviVan.Fit.Classe.code.Integracoes.Campanha.CampanhaModel;
using clCampanha = JalviVan.Fit.Classe.code.clCampanha;
using System.Linq.Expressions;
using static JalviVan.Fit.Classe.code.clProduto;
using static JalviVan.Fit.Classe.code.clCadastro;
using static JalviVan.Fit.Classe.code.clConfiguracao;
using System.IO;
using System.Security.Cryptography;
using JalviVan.Fit.Code.Integracoes.Scanntech.Helper;
using JalviVan.Fit.Code.Integracoes.Scanntech.Services;
using JalviVan.Fit.Code.Notificacoes;
using ObvaVan.Models;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using JalviVan.Fit.Classe.code.touchone.promocoes.Models;
using Microsoft.Azure.Devices.Client;
using Newtonsoft.Json;
using System.Windows.Media.Effects;
using JalviVan.Fit.Classe.linq;
using TorleRix.WPF.Toolkit;
using System.Windows.Controls;
using Newtonsoft.Json.Linq;
using JalviVan.Fit.Code.Integracoes.Scanntech.Models;

namespace JalviVan.Fit.Code {
    public class clSincronizacao {
        /// <summary>
        /// The value is cast to int before it reaches SincronizarRecebimentos, where the same int
        /// is compared both with TpSync members and with Recebimentos.TpAtualizacao members.
        /// CargaInicial also adds "(Forçado)" to the status text and clears the image folders. Any
        /// value other than Data bypasses the 30-minute promotion throttle.
        /// </summary>
        public enum TpSync { CargaInicial = 0, Data = 1, PorRevisao = 2 }
        /// <summary>
        /// Carries no arguments; handlers read the current Status and Retorno properties, which
        /// CallOnAlterouStatus has just written.
        /// </summary>
        public delegate void AlterouStatus();
        /// <summary>
        /// Erro is set when an exception or a failed receive occurs, SemConexao when a send fails
        /// and is rescheduled, Sincronizando while a stage is working, and Certo when a stage
        /// completes.
        /// </summary>
        public enum TpStatus { Certo = 0, Erro = 1, Sincronizando = 2, SemConexao = 3 }
        /// <summary>
        /// Raised from the receive, IBPT and send worker threads as well as the UI thread, so a
        /// handler runs on whichever thread posted the status and has to use the dispatcher itself
        /// before touching WPF controls.
        /// </summary>
        public static event AlterouStatus OnAlterouStatus;

        /// <summary>
        /// True while a revision report thread runs; Registro_CarregarRevisoes reads it to skip a
        /// second report and to end its wait loop.
        /// </summary>
        private static bool trabalhando_enviorevisao = false;
        /// <summary>
        /// Set by SincronizarRecebimentos on entry and cleared at its end or in its catch. A call
        /// that finds it already true returns at once and does nothing.
        /// </summary>
        private static bool trabalhando_recebimento = false;
        private static bool trabalhando_recebimentoibpt = false;
        /// <summary>
        /// True only between the point where a send pass starts working and the top of the next
        /// pass.
        /// </summary>
        private static bool trabalhando_envio = false;
        /// <summary>
        /// Set by the IBPT worker itself and cleared on every exit path of SincronizarIBPT;
        /// ReceberIBPT only starts a thread while it is false.
        /// </summary>
        private static bool trabalhando_ibpt = false;

        /// <summary>
        /// Follows the convention of 0 for success and 1 for failure. It is copied from
        /// Recebimentos after the download and after the apply, and forced to 1 when the receive
        /// worker throws. The image sync and the post-apply steps read it.
        /// </summary>
        private static int retnumero;
        public static int RetNumero {
            get { return retnumero; }
            set { retnumero = value; }
        }

        /// <summary>
        /// Message text paired with RetNumero, taken from the same Recebimentos calls and written
        /// to the receive log.
        /// </summary>
        private static string rettexto;
        public static string RetTexto {
            get { return rettexto; }
            set { rettexto = value; }
        }

        /// <summary>
        /// Last status posted through CallOnAlterouStatus. Only that method writes it, so it always
        /// matches the latest event.
        /// </summary>
        private static TpStatus status = TpStatus.Certo;
        public static TpStatus Status {
            get { return status; }
        }

        /// <summary>
        /// Text shown with Status; it is overwritten on every progress update, so a handler sees
        /// only the latest message.
        /// </summary>
        private static string retorno = string.Empty;
        public static string Retorno {
            get { return retorno; }
        }

        /// <summary>
        /// Holds the most recent receive worker. A waiting ReceberDadosServidor sets it to null
        /// once the thread has finished, and leaves it set after a cancel or a non-waiting start.
        /// </summary>
        private static Thread thsincronizarecebimentos;
        public static Thread ThSincronizaRecebimentos {
            get { return thsincronizarecebimentos; }
        }

        public static bool Trabalhando_RecebimentoIBPT {
            get { return trabalhando_recebimentoibpt; }
        }

        public static bool Trabalhando_Recebimento {
            get { return trabalhando_recebimento; }
        }

        public static bool Trabalhando_Envio {
            get { return trabalhando_envio; }
        }

        public static bool Trabalhando_IBPT {
            get { return trabalhando_ibpt; }
        }

        /// <summary>
        /// True only when the configured server type is neither Desabilitado nor ServidorLocal.
        /// With ServidorLocal, for example, no catalogue download happens and the receive worker
        /// only refreshes tax tables and promotions.
        /// </summary>
        public static bool ReceberCadastros {
            get {
                bool xretorno = false;
                if (Configuracoes.TpServidorPDV != Configuracoes.TpServidor.Desabilitado && Configuracoes.TpServidorPDV != Configuracoes.TpServidor.ServidorLocal) {
                    xretorno = true;
                }
                return xretorno;
            }
        }

        /// <summary>
        /// Uses the same test as ReceberCadastros. It masks the four send flags in
        /// AgendarEnvioServidor, so with a local or disabled server only the integration steps of
        /// the send loop run.
        /// </summary>
        public static bool EnviarVendas {
            get {
                bool xretorno = false;
                if (Configuracoes.TpServidorPDV != Configuracoes.TpServidor.Desabilitado && Configuracoes.TpServidorPDV != Configuracoes.TpServidor.ServidorLocal) {
                    xretorno = true;
                }
                return xretorno;
            }
        }

        /// <summary>
        /// Worker that reports revisions. A new one is created for each report, and the reference
        /// is never cleared.
        /// </summary>
        private static Thread thsincronizarrevisao;
        /// <summary>
        /// Created once by IniciarThreadEnvio and never replaced, so exactly one send loop runs for
        /// the life of the process once it is created.
        /// </summary>
        private static Thread thsincronizaenvios;

        /// <summary>
        /// Set from the return of Registro_Receber and cleared after any run that asked for
        /// processing. While it is true, IniciarRecebimentoCadastros skips downloading and only
        /// applies through Registro_VerificarRevisoesBD, and only when no sale is in progress.
        /// </summary>
        private static bool processamentopendente = false;
        public static bool ProcessamentoPendente {
            get { return processamentopendente; }
            set { processamentopendente = value; }
        }

        /// <summary>
        /// The four flags choose which categories the next send pass handles. AgendarEnvioServidor
        /// overwrites them, and the send loop clears each one just before sending that category.
        /// </summary>
        private static bool atualizar_status = false;
        private static bool atualizar_valores = false;
        private static bool atualizar_mov = false;
        private static bool atualizar_tef = false;

        /// <summary>
        /// DateTime.MinValue means nothing is scheduled. The send loop waits while this lies in the
        /// future, and resets it to MinValue when a pass starts.
        /// </summary>
        private static DateTime xProximoEnvio = DateTime.MinValue;
        private static Thread thsincronizaibpt;

        /// <summary>
        /// Last revision pair reported. Both start at 0, so the first report is skipped only when
        /// both configured revisions are also 0.
        /// </summary>
        public static int nroregversaocad_enviado = 0;
        public static int nroregversaoprod_enviado = 0;

        /// <summary>
        /// Starts at MinValue, so the first date-based sync after startup always fetches
        /// promotions.
        /// </summary>
        private static DateTime dhUltimaSincronizacaoScanntech = DateTime.MinValue;

        /// <summary>
        /// Reads the last confirmed catalogue and product revisions into configuration and, when
        /// asked, reports them to the back office on a worker thread while this thread shows a
        /// cancellable wait dialog. This only applies to domain activation.
        /// </summary>
        public static void Registro_CarregarRevisoes(bool xEnviarRevisoes) {
            // Only domain-activated terminals read or report revisions. Other modes return here,
            // before the final OcultarCarregando call.
            if (Configuracoes.TpAtivacaoPDV != Configuracoes.TpAtivacao.Dominio) return;
            try {
                // Looks up the last confirmed catalogue and product revisions stored locally.
                Versoes vrs = new Versoes() { StringConexao = Configuracoes.StringConexao };
                vrs.Registro_LocalizarUltConfirmacao();
                // A failed lookup hides the dialog and returns without reporting, so the
                // configuration keeps its previous revision numbers.
                if (vrs.RetNumero == 1) {
                    Configuracoes.OcultarCarregando();
                    return;
                }

                int xNroRevCadastro = 0;
                int xNroRevProduto = 0;

                xNroRevCadastro = vrs.NroCadastro;
                xNroRevProduto = vrs.NroProduto;
                Configuracoes.NroVersaoCadastro = xNroRevCadastro;
                // Any exception during the lookup is swallowed, and the method goes on to report
                // whatever numbers configuration already holds.
                Configuracoes.NroVersaoProduto = xNroRevProduto;
            } catch { }

            if (xEnviarRevisoes) {
                // Skips the report when the same pair of revisions was already sent, so repeated
                // receive cycles don't resend it.
                if (nroregversaocad_enviado == Configuracoes.NroVersaoCadastro && nroregversaoprod_enviado == Configuracoes.NroVersaoProduto) return;

                if (trabalhando_enviorevisao) return;

                bool xCancelou = false;
                // The cancel callback only sets xCancelou. The wait loop below sees it through the
                // captured local variable.
                Configuracoes.MostrarCarregando("Reportando Processamento", "Por favor aguarde enquanto reportamos o processamento da carga para a retaguarda...",
                    null, false,
                    new Carregando.OnCancelar(delegate () {
                        xCancelou = true;
                }));

                thsincronizarrevisao = new Thread(() => {
                    trabalhando_enviorevisao = true;
                    try {

                        if (xEnviarRevisoes) {
                            // A new back-office client is built with the current key, domain and
                            // URL, and with the store and master ids from configuration.
                            Retaguarda rta = new Retaguarda(Configuracoes.Chave, Configuracoes.Dominio, Configuracoes.WsRetaguarda) { Id_LojaMaster = Configuracoes.Id_Loja, Id_Master = Configuracoes.Id_Master, StringConexao = Configuracoes.StringConexao };
                            rta.Registro_EnviarRevisaoPDV(Configuracoes.NroVersaoCadastro, Configuracoes.NroVersaoProduto);
                        }

                    } catch (Exception) { }

                    // These are recorded even when the send failed, so a failed report is not
                    // retried until a revision number changes.
                    nroregversaocad_enviado = Configuracoes.NroVersaoCadastro;
                    nroregversaoprod_enviado = Configuracoes.NroVersaoProduto;

                    trabalhando_enviorevisao = false;
                });
                // Set here as well as inside the thread so the wait loop below can't see false
                // before the thread has started.
                trabalhando_enviorevisao = true;
                thsincronizarrevisao.Start();

                // Polls every 100 ms; cancelling only stops the wait, and the thread keeps running
                // in the background.
                while (trabalhando_enviorevisao && !xCancelou) {
                    Thread.Sleep(100);
                }
            }
            // Reached after the wait ends or when no report was asked for. It hides both this
            // method's dialog and any dialog left open by a caller.
            Configuracoes.OcultarCarregando();
        }

        /// <summary>
        /// Drains every queued catalogue-update message and returns true when at least one was
        /// present, so a burst of notifications triggers a single receive.
        /// </summary>
        public static bool LerMensagemIOTCarga() {
            var retorno = false;

            while (true) {
                // Removes one catalogue-update message per call and discards the out value; the
                // loop stops at the first null. Example: with three messages queued, it makes four
                // calls, empties the queue and returns true.
                var mensagem = Notificacoes.CentralNotificacoes.LerMensagem(IOTMensagem.TpMensagem.AtualizarCadastro, out _);

                if (mensagem != null) {
                    retorno = true;
                } else {
                    break;
                }
            }

            return retorno;

        }
        /// <summary>
        /// DispatcherTimer ticks on the dispatcher of the thread that created it, so this has to be
        /// called from a thread with a running dispatcher, normally the UI thread. The receive it
        /// starts therefore begins on that thread.
        /// </summary>
        public static void AgendarRecebimento() {
            // One-shot timer: it fires once after 100 ms on the UI dispatcher and then stops
            // itself.
            DispatcherTimer xTimer = new DispatcherTimer();
            xTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
            xTimer.Tick += (s, e) => {
                // Se configurado para receber por push ou receber instantaneamente, chama o método que recebe imediatamente um pedido de atualização
                if (Configuracoes.TpRecCadastros == Configuracoes.TpEnvioCadastros.AutomaticoPush || LerMensagemIOTCarga()) {
                    IniciarRecebimentoCadastros();
                }
                ((DispatcherTimer)s).Stop();
            };
            xTimer.Start();
        }
        /// <summary>
        /// Each call creates a separate timer, so calling it twice runs the check twice a minute.
        /// </summary>
        public static void IniciarTimerRecebimentoAutomatico() {
            DispatcherTimer xTimer = new DispatcherTimer();
            // Repeats every minute for the life of the dispatcher and is never stopped.
            xTimer.Interval = new TimeSpan(0, 1, 0);
            xTimer.Tick += (s, e) => {
                // Se configurado para receber por push ou instantaneamente, chama o método que aguarda receber um pedido de atualização
                if (Configuracoes.TpRecCadastros == Configuracoes.TpEnvioCadastros.AutomaticoPush || LerMensagemIOTCarga()) {
                    IniciarRecebimentoCadastros();
                }
            };
            xTimer.Start();
        }


        /// <summary>
        /// Writes the two fields one after the other and then raises the event. A handler on
        /// another thread can briefly see a status from one call and text from another.
        /// </summary>
        private static void CallOnAlterouStatus(TpStatus xStatus, string xRetorno) {
            status = xStatus;
            retorno = xRetorno;
            if (OnAlterouStatus != null) OnAlterouStatus();
        }

        /// <summary>
        /// Downloads and applies catalogue changes. Push mode fetches by revision without applying;
        /// other modes fetch by date and apply in the same call. Pending data is then applied by
        /// revision check, but only while no sale is in progress.
        /// </summary>
        public static void IniciarRecebimentoCadastros() {
            // Compares enum values by their order, so any mode declared after NaoReceber counts as
            // receiving.
            if (Configuracoes.TpRecCadastros > Configuracoes.TpEnvioCadastros.NaoReceber) {
                if (ReceberCadastros) {
                    // When data is already waiting to be applied, no new download is started, so
                    // the pending data is not replaced before it is applied.
                    if (!processamentopendente) {
                        if (Configuracoes.TpRecCadastros == Configuracoes.TpEnvioCadastros.AutomaticoPush)
                            ReceberDadosServidor(TpSync.PorRevisao, true, false);
                        else
                            ReceberDadosServidor(TpSync.Data, true, true);
                    }

                    // The download above can set processamentopendente in push mode, so the same
                    // call can apply right away. When FrmPrincipal is null, the ?. makes the
                    // comparison null != EmVenda, which is true, and the apply runs.
                    if (processamentopendente && Configuracoes.FrmPrincipal?.Status != Principal.Status_PDV.EmVenda) {
                        Configuracoes.Registro_VerificarRevisoesBD();
                    }
                }
            }
        }

        /// <summary>
        /// Shows a cancellable dialog and starts the receive worker. With xProcessar true it waits
        /// for the worker; with false it returns immediately and the finally block hides the dialog
        /// while the worker keeps running.
        /// </summary>
        public static void ReceberDadosServidor(TpSync xTpSync, bool xDownload, bool xProcessar) {
            bool xCancelou = false;
            Configuracoes.MostrarCarregando("Atualizando Cadastros", "Obtendo atualizações cadastrais realizadas na Retaguarda",
                null, true,
                new Carregando.OnCancelar(delegate () {
                    try {
                        xCancelou = true;
                    } catch { }
                }));

            try {
                // The TpSync value is passed as an int, and SincronizarRecebimentos compares that
                // number with both enum types.
                thsincronizarecebimentos = new Thread(() => { SincronizarRecebimentos((int)xTpSync, xDownload, xProcessar); });
                // Runs above normal priority, and the thread is added to Configuracoes.thsistema
                // alongside the other workers.
                thsincronizarecebimentos.Priority = ThreadPriority.AboveNormal;
                thsincronizarecebimentos.Name = "ReceberDadosServidor";
                thsincronizarecebimentos.Start();
                Configuracoes.thsistema.Add(thsincronizarecebimentos);

                // Only a call that also applies the data waits here. A download-only push call
                // leaves the worker running in the background.
                if (xProcessar) {

                    // Busy spin with no sleep; it blocks the calling thread until the receive
                    // finishes or the user cancels.
                    while (thsincronizarecebimentos.IsAlive && !xCancelou) { }

                    // After a cancel the thread is still running, so its reference and busy flag
                    // are left for the thread to clear.
                    if (!xCancelou) {
                        thsincronizarecebimentos = null;
                        trabalhando_recebimento = false;
                    }

                }
            } catch {
                // A failure to start or wait posts an error and aborts the worker if it exists, so
                // a later call can start a new one.
                CallOnAlterouStatus(TpStatus.Erro, "Erro ao Sincronizar");
                if (thsincronizarecebimentos != null) thsincronizarecebimentos.Abort();
                try {
                    Configuracoes.thsistema.Add(thsincronizarecebimentos);
                } catch { }
                thsincronizarecebimentos = null;
                trabalhando_recebimento = false;
            } finally {
                // Runs on every path, so the dialog closes whether the receive finished, was
                // cancelled, was left running or failed.
                Configuracoes.OcultarCarregando();
            }

        }

        /// <summary>
        /// Accepted promotions are saved first, then rejected ones are deactivated, one after the
        /// other on the calling receive thread.
        /// </summary>
        private static void ReceberDadosScanntech() {
            Scanntech_ValidarPromocaoAceita();
            Scanntech_ValidarPromocaoRejeitada();
        }

        private static void Scanntech_ValidarPromocaoAceita() {
            // Failures are logged to the daily "-Scanntech" log and never thrown, so a promotion
            // error does not mark the catalogue receive as failed.
            try {
                Configuracoes.MostrarCarregando("Atualizando promoções", "Obtendo promoções confirmadas em seu portal de promoções",
                                 null, true, null);
                PromocaoService service = new PromocaoService(Configuracoes.Scanntech.IdLoja, Configuracoes.Scanntech.IdLocal,
                    Configuracoes.Scanntech.Usuario, Configuracoes.Scanntech.Senha,
                    Configuracoes.VersaoApp.ToString("#'.'##'.'##'.'###"),
                    clPDV.VersaoDatabase.ToString("#'.'##'.'##'.'###"));

                // Only promotions in the accepted state are requested and saved.
                var result = service.ObterPromocoes(TpEstadoPromocao.ACEPTADA);

                // Errors gathered by the service, such as HTTP failures, are logged and nothing is
                // saved for this fetch.
                if (!service.ValidarProcessamento()) {
                    Log.SalvarLogDia("-Scanntech", "Erro ao consultar promocões: " + string.Join(", ", service.ObterErros()));
                    Log.SalvarLogDia("-Scanntech", "--------------------------------------------------------------------------");
                    return;
                }

                // The full reply is serialized and written to a separate log name, so the raw data
                // can be checked apart from the summary lines.
                Log.SalvarLogDia("ScanntechPromocao", service.ObterJson(result));

                PromocaoDadosHelper.SalvarPromocao(result);

                // Reading Results.Count throws on a null result or list, and the catch below logs
                // that as an error after the save step has already run.
                Log.SalvarLogDia("-Scanntech", $"Promoções encontradas: {result.Results.Count}");
                Log.SalvarLogDia("-Scanntech", "Promoções sincronizadas com sucesso");
                Log.SalvarLogDia("-Scanntech", "--------------------------------------------------------------------------");

            } catch (Exception ex) {
                // When there is no inner exception, the concatenation with null writes just "Erro:
                // ". The outer message follows on its own line.
                Log.SalvarLogDia("-Scanntech", "Erro: " + ex.InnerException?.Message);
                Log.SalvarLogDia("-Scanntech", "Erro: " + ex.Message);
            } finally {
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Mirrors the accepted fetch but asks for rejected promotions and deactivates them, and
        /// its catch logs only the outer message.
        /// </summary>
        private static void Scanntech_ValidarPromocaoRejeitada() {
            try {
                Configuracoes.MostrarCarregando("Atualizando promoções", "Obtendo promoções rejeitadas em seu portal de promoções",
                                 null, true, null);
                PromocaoService service = new PromocaoService(Configuracoes.Scanntech.IdLoja, Configuracoes.Scanntech.IdLocal,
                    Configuracoes.Scanntech.Usuario, Configuracoes.Scanntech.Senha,
                    Configuracoes.VersaoApp.ToString("#'.'##'.'##'.'###"),
                    clPDV.VersaoDatabase.ToString("#'.'##'.'##'.'###"));

                // Only promotions in the rejected state are requested here.
                var result = service.ObterPromocoes(TpEstadoPromocao.RECHAZADA);

                if (!service.ValidarProcessamento()) {
                    Log.SalvarLogDia("-Scanntech", "Erro ao consultar promocões: " + string.Join(", ", service.ObterErros()));
                    Log.SalvarLogDia("-Scanntech", "--------------------------------------------------------------------------");
                    return;
                }

                Log.SalvarLogDia("ScanntechPromocao", service.ObterJson(result));

                // Rejected promotions are turned off locally by the helper rather than saved.
                PromocaoDadosHelper.DesativarPromocao(result);

                Log.SalvarLogDia("-Scanntech", $"Promoções rejeitadas: {result.Results.Count}");
                Log.SalvarLogDia("-Scanntech", "Promoções sincronizadas com sucesso");
                Log.SalvarLogDia("-Scanntech", "--------------------------------------------------------------------------");

            } catch (Exception ex) {
                Log.SalvarLogDia("-Scanntech", "Erro: " + ex.Message);
            } finally {
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Guarded by a plain static flag; two threads passing the check together could both run.
        /// </summary>
        private static void SincronizarRecebimentos(int xTpSync, bool xBaixar, bool xProcessar) {
            if (trabalhando_recebimento) return;
            try {
                trabalhando_recebimento = true;

                // Posted on the worker thread before any work starts, so the UI shows that
                // receiving has begun.
                CallOnAlterouStatus(TpStatus.Sincronizando, "Recebendo do Servidor");

                bool processaIbpt = false;
                bool sincronizarImagens = false;
                if (ReceberCadastros) {
                    // A receive client is built with the key, domain and receive URL, and shares
                    // the connection string and ids with the rest of this run.
                    Recebimentos rec = new Recebimentos(Configuracoes.Chave, Configuracoes.Dominio, Configuracoes.WsRecebimento) { StringConexao = Configuracoes.StringConexao, Id_LojaMaster = Configuracoes.Id_Loja, Id_Master = Configuracoes.Id_Master };
                    StringBuilder infoLog = new StringBuilder();

                    if (xBaixar) {
                        // Returns whether downloaded data is still waiting to be applied; this is
                        // kept across calls and used by IniciarRecebimentoCadastros.
                        processamentopendente = rec.Registro_Receber(xTpSync, ref infoLog);
                        RetNumero = rec.RetNumero;
                        RetTexto = rec.RetTexto;
                    }

                    // Applies only when the client's latest status is 0, so a failed download
                    // never reaches the apply step.
                    if (xProcessar && rec.RetNumero == 0) {

                        // The apply result replaces the download result in RetNumero and RetTexto,
                        // so the log and status below reflect the apply.
                        rec.Registro_ProcessaAtualizacoes(null);
                        RetNumero = rec.RetNumero;
                        RetTexto = rec.RetTexto;

                        // Tax tables and images are refreshed only after a successful incremental
                        // apply, never after an initial load.
                        if (xTpSync != (int)Recebimentos.TpAtualizacao.CargaInicial && rec.RetNumero == 0) {
                            processaIbpt = true;
                            sincronizarImagens = true;
                        }
                    }

                    // The log file name carries the time down to the minute, and the line holds
                    // RetNumero, RetTexto and the text gathered by the download.
                    if (Log.HabilitarLog) {
                        Log.SalvarLog(Path.Combine(Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMddHHmm") + "-Rec.log", RetNumero.ToString() + "-" + RetTexto + " - " + infoLog.ToString(), true, true);
                    }
                    if (RetNumero == 1) {
                        CallOnAlterouStatus(TpStatus.Erro, "Falha ao Receber");
                    } else {
                        // Example: a forced initial load that finishes at 14:05 shows "Recebimento
                        // (Forçado) Concluído às 14:05"; a date sync shows "Recebimento Concluído
                        // às 14:05".
                        CallOnAlterouStatus(TpStatus.Certo, "Recebimento " + (xTpSync == (int)TpSync.CargaInicial ? "(Forçado) " : "") + "Concluído às " + DateTime.Now.ToString("HH:mm"));
                    }

                }
                // Requires both the success flag set during the apply and a RetNumero that is
                // still 0.
                if (sincronizarImagens && RetNumero == 0) {
                    Registro_SincronizarImagens(xTpSync == (int)TpSync.CargaInicial);
                }
                // When catalogue receiving is off, tax tables are still refreshed for the sync
                // types up to the NCM tax one.
                if (!ReceberCadastros && xTpSync <= (int)Recebimentos.TpAtualizacao.NCMImposto && xProcessar) processaIbpt = true;
                // A pending promotion state blocks the IBPT refresh even when processaIbpt was
                // set.
                if (!Configuracoes.PendenciaPromocoes && processaIbpt) {
                    IniciarIbptAgendado();
                }
                if (xProcessar) {
                    // Cleared whenever processing was asked for, whether or not the apply
                    // succeeded, so the next cycle downloads again instead of only re-applying.
                    processamentopendente = false;
                }

                if (ReceberCadastros) {
                    // Called on this worker thread, so the wait inside it blocks this receive run,
                    // not the UI. Its dialog calls still go through configuration.
                    Registro_CarregarRevisoes(true);
                    if (xProcessar && RetNumero == 0) {
                        // Runs only after a successful apply, and only when the optional
                        // PostoServer object exists.
                        Configuracoes.PostoServer?.Registro_AlterarPrecoBicos();
                    }

                }

                // Settings are reloaded on every run, so enabling or disabling the integration
                // takes effect on the next receive without a restart.
                Configuracoes.CarregarConfiguracoesScanntech();
                if (Configuracoes.Scanntech.Habilitado) {
                    // Partner promotions are fetched at most every 30 minutes on date-based syncs;
                    // every other sync type fetches them right away.
                    if (dhUltimaSincronizacaoScanntech.AddMinutes(30) < DateTime.Now || xTpSync != (int)TpSync.Data) {
                        ReceberDadosScanntech();

                        // Recorded after the fetch whatever its outcome, since both fetch methods
                        // catch their own errors. Example: a fetch at 10:00 makes a Data sync at
                        // 10:20 skip it and one at 10:31 run it.
                        dhUltimaSincronizacaoScanntech = DateTime.Now;
                    }
                }

                trabalhando_recebimento = false;
            } catch {
                // Any exception in this run is reported as a receive failure and frees the busy
                // flag, so the next timer tick can try again.
                RetNumero = 1;
                CallOnAlterouStatus(TpStatus.Erro, "Falha ao Receber");
                trabalhando_recebimento = false;
            }
        }
        private static void Registro_SincronizarImagens(bool xCargaInicial) {
            // Brackets the download with status posts. The closing Certo also replaces any
            // per-image error status posted during the run.
            CallOnAlterouStatus(TpStatus.Sincronizando, "Sincronizando Imagens");
            AtualizarImagens(xCargaInicial);
            CallOnAlterouStatus(TpStatus.Certo, "Sincronização de Imagens Finalizado");
        }
        private static void AtualizarImagens(bool xCargaInicial) {
            try {
                // Only these three folders are created or cleared here. Each downloaded file goes
                // into the folder named by its row's Tipo column.
                string[] pastas = { "Produtos", "Categorias", "Subcategorias" };

                foreach (string pasta in pastas) {
                    string pastaLocal = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, pasta);

                    // An initial load deletes the image folders so images removed on the server
                    // don't stay behind on disk.
                    if (xCargaInicial) {
                        if (System.IO.Directory.Exists(pastaLocal))
                            System.IO.Directory.Delete(pastaLocal, true);
                    }
                    if (!System.IO.Directory.Exists(pastaLocal))
                        System.IO.Directory.CreateDirectory(pastaLocal);
                }

                // Master id 0 is replaced by 1 for this query.
                Produto_Imagens img = new Produto_Imagens() { StringConexao = Configuracoes.StringConexao, Id_Master = Configuracoes.Id_Master == 0 ? 1 : Configuracoes.Id_Master, Id_LojaMaster = Configuracoes.Id_Loja };
                // Returns rows of images still pending on the server; a null or empty result
                // returns before anything is reported back.
                var imagens = img.Registro_RetornaImagensPendentes();

                if (imagens == null || imagens.Rows.Count == 0)
                    return;

                List<(int ImagemID, string TipoArquivo)> xListaImagens = new List<(int, string)>();

                // One WebClient serves every download in the run and is disposed when the loop
                // ends.
                using (WebClient client = new WebClient()) {
                    int total = imagens.Rows.Count;
                    int processadas = 0;

                    CallOnAlterouStatus(TpStatus.Sincronizando, $"Sincronizando Imagens - 0 de {total}");

                    foreach (DataRow imagem in imagens.Rows) {
                        int xIdImagem = Converte.ToInt(imagem["Id Imagem"]);
                        string xTipo = imagem["Tipo"].ToString();
                        string xUrlImagem = imagem["Url Imagem"].ToString();
                        // The reference becomes the file name after sanitizing; for example,
                        // "AB/12" is saved as "AB_12" plus the extension.
                        string xReferencia = SanitizeFileName(imagem["Referencia"].ToString());
                        // The extension is taken before any query string and lowercased.
                        // GetExtension returns an empty string, not null, when there is none, so
                        // the file then has no extension.
                        string xExtensao = Path.GetExtension(xUrlImagem)?.ToLowerInvariant()?.Split('?')[0]
                            ?? ".jpg";
                        string xCaminhoFinal = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, xTipo, $"{xReferencia}{xExtensao}");
                        // Downloads go to a unique temp file and are only moved into place once
                        // complete, so a broken download never replaces a good image.
                        string xCaminhoTemporario = Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid()}{xExtensao}");

                        try {
                            client.DownloadFile(xUrlImagem, xCaminhoTemporario);

                            // File.Move does not overwrite an existing target, so the old image is
                            // deleted first; for a moment neither file is present.
                            if (File.Exists(xCaminhoFinal)) File.Delete(xCaminhoFinal);
                            File.Move(xCaminhoTemporario, xCaminhoFinal);

                            // Only images saved successfully are reported back, so failed ones
                            // stay pending on the server.
                            xListaImagens.Add((xIdImagem, xTipo));

                        } catch (Exception ex) {
                            // A failed image posts an error status and the loop goes on to the
                            // next row.
                            CallOnAlterouStatus(TpStatus.Erro, $"Erro ao Sincronizar Imagem de ID {xReferencia}: {ex.Message}");
                        } finally {
                            try {
                                if (File.Exists(xCaminhoTemporario)) File.Delete(xCaminhoTemporario);
                            } catch { }

                            processadas++;
                            // The count includes failures as well as successes; for example, with
                            // 5 images the status reads "Sincronizando Imagens - 3 de 5" after the
                            // third attempt.
                            CallOnAlterouStatus(TpStatus.Sincronizando, $"Sincronizando Imagens - {processadas} de {total}");
                        }
                    }
                }

                // Builds one element per saved image, for example an Imagem element with
                // Tipo="Produtos" and the id as its text. If every download failed, an empty
                // Imagens element is still sent.
                XElement root = new XElement("Imagens",
                    xListaImagens.Select(x =>
                        new XElement("Imagem",
                            new XAttribute("Tipo", x.TipoArquivo),
                            x.ImagemID
                        )
                    )
                );
                img.Registro_NotificarRecebimento(root);

            } catch (Exception ex) {
                // Errors outside the per-image loop, such as folder deletion or the database
                // query, end the whole image run with this status.
                CallOnAlterouStatus(TpStatus.Erro, $"Falha ao Sincronizar Imagens: {ex.Message}");
            }
        }
        /// <summary>
        /// Replaces each character that is not allowed in a file name with an underscore, one for
        /// one, so the name keeps its length.
        /// </summary>
        static string SanitizeFileName(string input) {
            char[] invalidChars = Path.GetInvalidFileNameChars();
            return new string(input.Select(c => invalidChars.Contains(c) ? '_' : c).ToArray());
        }
        /// <summary>
        /// Returns false when the lengths differ, otherwise compares byte by byte. Both arrays must
        /// be non-null.
        /// </summary>
        static bool ExistingBytesEquals(byte[] a, byte[] b) {
            if (a.Length != b.Length) return false;
            for (int i = 0; i < a.Length; i++)
                if (a[i] != b[i]) return false;
            return true;
        }
        private static void IniciarIbptAgendado() {
            // Starts a tax-table refresh unless one is already marked running. ReceberIBPT checks
            // the busy flag again before creating its thread.
            if (!trabalhando_ibpt || thsincronizaibpt is null || thsincronizaibpt.IsAlive) {
                // Observação: Não é necessário verificar se o IBPT esta Atualizado, o método aceita validar e ajustar oque precisa ser ajustado.
                ReceberIBPT(true);
            }
        }

        /// <summary>
        /// Starts SincronizarIBPT on a lowest-priority thread when no refresh is flagged as
        /// running. With xAssincrono false it spins until the thread ends and then clears the
        /// state; the shown callers pass true.
        /// </summary>
        private static void ReceberIBPT(bool xAssincrono = true) {
            try {
                if (!trabalhando_ibpt) {
                    thsincronizaibpt = new Thread(() => SincronizarIBPT());
                    thsincronizaibpt.Priority = ThreadPriority.Lowest;
                    thsincronizaibpt.Name = "ReceberIBPT";
                    thsincronizaibpt.Start();
                    Configuracoes.thsistema.Add(thsincronizaibpt);

                    if (!xAssincrono) {
                        while (thsincronizaibpt.IsAlive) { }
                        thsincronizaibpt = null;
                        trabalhando_ibpt = false;
                    }
                }
            } catch {
                CallOnAlterouStatus(TpStatus.Erro, "Erro ao Sincronizar IBPT");
                // If starting fails, the thread is aborted when it exists and the state is reset,
                // so a later call can try again.
                if (thsincronizaibpt != null) thsincronizaibpt.Abort();
                thsincronizaibpt = null;
                trabalhando_ibpt = false;
            }
        }

        private static void SincronizarIBPT() {
            try {
                try {
                    Log.SalvarLogDia("-Ibpt", "Iniciando Recebimento de IBPT Pendentes");
                    Envios eft = new Envios(Configuracoes.Dominio, Configuracoes.WsEnvio) { StringConexao = Configuracoes.StringConexao };

                    // The busy flag is set inside the worker, so a second call made just after
                    // starting can still pass the check in ReceberIBPT.
                    trabalhando_ibpt = true;
                    CallOnAlterouStatus(TpStatus.Sincronizando, "Localizando Pendências IBPT");

                    // Consulta relacionamentos
                    Cadastro_Login login = new Cadastro_Login() { StringConexao = Configuracoes.StringConexao, Id_Master = int.MaxValue, Id_LojaMaster = Configuracoes.Id_Loja };
                    login.Registro_LocalizarPrimeiro();
                    // Without a login the run cannot continue. The exception goes to the catch
                    // below, which clears the busy flag and posts an error.
                    if (login.IdLogin == 0) throw new Exception("O Login não foi Identificado");

                    clPDV pdv = new clPDV() { StringConexao = Configuracoes.StringConexao, Id_Master = login.IdLogin, Id_LojaMaster = Configuracoes.Id_Loja };

                    // The stored reference date of the last rate update. It stays null when the
                    // setting is not found, and the master is then asked without a date.
                    DateTime? xDtReferencia = null;
                    pdv.Registro_LocalizarCod(clPDV.TpRegMaster.DtMaxAtualizacaoNCM);
                    if (pdv.RetNumero == 0) xDtReferencia = Converte.ToDateNullable(pdv.VConfig);

                    Loja_Dados loja = new Loja_Dados() { StringConexao = Configuracoes.StringConexao, Id_Master = login.IdLogin, Id_LojaMaster = Configuracoes.Id_Loja };
                    loja.IdLoja = Configuracoes.Id_Loja;
                    // Loads the store record to obtain its state (UF), which both master queries
                    // need.
                    loja.Registro_LocalizarID();
                    if (loja.RetNumero == 1) throw new Exception("Os dados da empresa não foram Identificado");

                    // Sincroniza com Master
                    CyveLix.Master.Code.WsMaster.Consultas wrs = new CyveLix.Master.Code.WsMaster.Consultas();
                    // Asks the master whether new rates exist for the store's state since the
                    // reference date.
                    XElement xResposta = wrs.Registro_Validar_NCM_NovasAliquotas(loja.Uf, xDtReferencia);

                    // An error or empty reply from the master service ends the run, reporting an
                    // error status and clearing the busy flag.
                    if (wrs.RetNumero == 1 || xResposta == null) {
                        trabalhando_ibpt = false;
                        CallOnAlterouStatus(TpStatus.Erro, "Erro ao Sincronizar - " + DateTime.Now.ToString("HH:mm"));
                        return;
                    }

                    // A reply without the novasAtualizacoes element throws here, and the run ends
                    // in the catch with an error status.
                    bool xNovasAtualizacoes = Converte.ToBoolean(Converte.ToInt(xResposta.Element("novasAtualizacoes").Value));

                    Produto_NCM ncm = new Produto_NCM() { StringConexao = Configuracoes.StringConexao, Id_Master = login.IdLogin, Id_LojaMaster = Configuracoes.Id_Loja };
                    // Normally only NCM codes never referenced are refreshed; when the master
                    // reports new rates, all codes are.
                    string xWhere = "AND pro_dhReferencia IS NULL";
                    if (xNovasAtualizacoes) {
                        xWhere = "";
                    }
                    // Returns the NCM rows to refresh, either the never-referenced ones or all of
                    // them, depending on the filter chosen above.
                    DataTable dt = ncm.Registro_Consulta(xWhere, "pro_codigo", 0);

                    int x = 1;
                    Log.SalvarLogDia("-Ibpt", "IBPT Pendentes: " + dt.Rows.Count.ToString());
                    foreach (DataRow rw in dt.Rows) {
                        Log.SalvarLogDia("-Ibpt", String.Format("IBPT - {0}/{1} - NCM {2} - Atualizando", x, dt.Rows.Count, rw["pro_codigo"]));
                        DateTime? xDhReferencia = rw["pro_dhReferencia"] is null ? null : Converte.ToDateNullable(rw["pro_dhReferencia"]);

                        // Consulta eficácia de Alíquota
                        CallOnAlterouStatus(TpStatus.Sincronizando, String.Format("Atualizando IBPT - {0}/{1} - NCM {2}", x, dt.Rows.Count, rw["pro_codigo"]));
                        // Each code is queried with the store's state and its own reference date,
                        // so the master can answer relative to that date.
                        XElement eafNcm = wrs.Registro_Localizar_NCMAliquotas(rw["pro_codigo"].ToString(), loja.Uf, xDhReferencia);
                        // Used when the master returns no rate for the NCM: the rates stay at zero
                        // and the reference date is set so the code is not picked up again as
                        // never referenced.
                        DateTime xEafNcmDhReferencia = Converte.ToDate("2001-01-01 00:00:00", false);
                        decimal xPTribEst = 0;
                        decimal xPTribMun = 0;
                        decimal xPTribFedImp = 0;
                        decimal xPTribFedNac = 0;
                        // Only the first NCM element of the reply is read. Its start date and four
                        // rates replace the zero defaults, each parsed with a precision argument
                        // of 3.
                        if (eafNcm != null && eafNcm.Elements("NCM").FirstOrDefault() != null) {
                            xEafNcmDhReferencia = Converte.ToDate(eafNcm.Elements("NCM").FirstOrDefault().Element("DtInicial").Value, false);
                            xPTribEst = Converte.ToDecimal(eafNcm.Elements("NCM").FirstOrDefault().Element("AliqEst").Value, 3);
                            xPTribMun = Converte.ToDecimal(eafNcm.Elements("NCM").FirstOrDefault().Element("AliqMun").Value, 3);
                            xPTribFedImp = Converte.ToDecimal(eafNcm.Elements("NCM").FirstOrDefault().Element("AliqFedImp").Value, 3);
                            xPTribFedNac = Converte.ToDecimal(eafNcm.Elements("NCM").FirstOrDefault().Element("AliqFedNac").Value, 3);
                        }
                        // Keeps the code's id, CEST, description and manual rate from the row, and
                        // overwrites only the reference date and the four computed rates.
                        ncm = new Produto_NCM() {
                            StringConexao = Configuracoes.StringConexao,
                            Id_Master = login.IdLogin, Id_LojaMaster = Configuracoes.Id_Loja,
                            IdNcm = Converte.ToInt(rw["pro_idNcm"]),
                            Cest = rw["pro_cest"].ToString(),
                            Codigo = rw["pro_codigo"].ToString(),
                            DescNcm = rw["pro_descNcm"].ToString(),
                            DhReferencia = xEafNcmDhReferencia,
                            PTribEst = xPTribEst,
                            PTribMun = xPTribMun,
                            PTribFedImp = xPTribFedImp,
                            PTribFedNac = xPTribFedNac,
                            PTribManual = Converte.ToDecimalNullable(rw["pro_pTribManual"], 3)
                        };
                        // A failed save is only logged with ERRO and RetTexto, and the loop moves
                        // on to the next code.
                        ncm.Registro_Salvar();

                        Log.SalvarLogDia("-Ibpt", String.Format("IBPT - {0}/{1} - NCM {2} - {3} - {4}", x, dt.Rows.Count, rw["pro_codigo"], ncm.RetNumero == 1 ? "ERRO" : "SUCESSO", ncm.RetTexto));
                        x++;
                    }

                    // Atualiza a referencia IBPT para controle no PDV
                    ncm = new Produto_NCM() { StringConexao = Configuracoes.StringConexao, Id_Master = login.IdLogin, Id_LojaMaster = Configuracoes.Id_Loja };
                    // The stored reference date moves only when new rates were reported, so the
                    // next check asks from the newest applied date.
                    if (xNovasAtualizacoes) {
                        // Finds the newest reference date now stored among the NCM rows and saves
                        // it as "yyyy-MM-dd HH:mm:ss", or saves null when none exists.
                        DateTime? xDtUltimaAtualizacao = ncm.Registro_LocalizarReferencia();
                        if (ncm.RetNumero == 0) pdv.Registro_SalvarMaster(clPDV.TpRegMaster.DtMaxAtualizacaoNCM, xDtUltimaAtualizacao == null ? null : xDtUltimaAtualizacao.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                    }

                    Log.SalvarLogDia("-Ibpt", "Recebimento de IBPT Concluído");

                    // The final status is posted even when some individual code failed to save,
                    // because those failures were only logged.
                    CallOnAlterouStatus(TpStatus.Certo, "IBPT Sincronizado às " + DateTime.Now.ToString("HH:mm"));

                    trabalhando_ibpt = false;
                } catch (Exception erro) {
                    // Any exception clears the flag first, so a later IniciarIbptAgendado can
                    // start a new refresh.
                    trabalhando_ibpt = false;
                    Log.SalvarLogDia("-Ibpt", erro.Message);
                    CallOnAlterouStatus(TpStatus.Erro, "Erro ao Sincronizar - " + DateTime.Now.ToString("HH:mm"));
                }
            } finally {
            }
        }

        public static void AgendarEnvioServidor(bool xAtualizarMov, bool xAtualizarStatus, bool xAtualizarValores, bool xAtualizarTef, bool xForcar) {
            // Schedules all the given categories for an immediate send, with a delay of 0 s.
            AgendarEnvioServidor(xAtualizarMov, xAtualizarStatus, xAtualizarValores, xAtualizarTef, 0);
        }

        /// <summary>
        /// The four flags are overwritten, not combined. Example: a call asking for receipts only,
        /// followed by a call asking for status only before the loop reads them, leaves only status
        /// to send.
        /// </summary>
        public static void AgendarEnvioServidor(bool xAtualizarMov, bool xAtualizarStatus, bool xAtualizarValores, bool xAtualizarTef, int xSegundos) {
            // The sender thread is created once and lives for the process; later calls only set
            // flags and the due time it polls.
            IniciarThreadEnvio();

            // When sales are not sent (server disabled or local), every flag is forced false so
            // the loop only runs the integration steps.
            atualizar_mov = (EnviarVendas ? xAtualizarMov : false);
            atualizar_status = (EnviarVendas ? xAtualizarStatus : false);
            atualizar_valores = (EnviarVendas ? xAtualizarValores : false);
            atualizar_tef = (EnviarVendas ? xAtualizarTef : false);

            AgendarEnvioServidor(xSegundos);
        }

        /// <summary>
        /// Returns quietly, since any exception is swallowed. A MinValue schedule always counts as
        /// free, so the first request is always accepted.
        /// </summary>
        private static void AgendarEnvioServidor(int xSegundos) {
            try {
                // Keeps the earlier of two schedules: if a send is already due in the future and
                // sooner than the new request, the request is ignored. Example: next send in 10 s
                // and a call asks for 30 s, so it stays at 10 s; a call asking for 0 s moves it to
                // now.
                if (xProximoEnvio < DateTime.Now.AddSeconds(xSegundos) && xProximoEnvio > DateTime.Now) return;
                xProximoEnvio = DateTime.Now.AddSeconds(xSegundos);
                Log.SalvarLogDia("-Env", "Agendamento de Envio realizado para: " + xProximoEnvio.ToString("HH:mm:ss.fff"));
            } catch { }
        }

        private static void IniciarThreadEnvio() {
            try {
                // Once the reference is set, later calls do nothing, even if the thread has since
                // ended.
                if (thsincronizaenvios == null) {
                    thsincronizaenvios = new Thread(() => SincronizarEnvios());
                    thsincronizaenvios.Priority = ThreadPriority.Lowest;
                    thsincronizaenvios.Name = "EnviarVendas";
                    thsincronizaenvios.Start();
                    Configuracoes.thsistema.Add(thsincronizaenvios);
                }
            } catch {
                CallOnAlterouStatus(TpStatus.Erro, "Erro ao Sincronizar");
            }
        }

        /// <summary>
        /// Endless worker loop. Each pass waits until the scheduled time, then sends in a fixed
        /// order: receipts, status history, cash session values, card transactions, and only after
        /// those the payment and campaign integrations.
        /// </summary>
        private static void SincronizarEnvios() {
            // Never exits on its own. The 500 ms pause at the top also follows every continue, so
            // a restart waits at least that long.
            while (true) {
                Thread.Sleep(500);

                // Cleared at the top of every pass so the flag reads true only while a pass is
                // actually sending.
                trabalhando_envio = false;
                try {
                    bool xReiniciar = false;

                    // Logs at most every 5 seconds while waiting. Starting at MinValue makes the
                    // first wait log right away.
                    DateTime xPreMsg = DateTime.MinValue;
                    while (xProximoEnvio > DateTime.Now) {
                        if (xPreMsg.AddSeconds(5) < DateTime.Now) {
                            xPreMsg = DateTime.Now;
                            Log.SalvarLogDia("-Env", "Aguardando Agendamento: " + xProximoEnvio.ToString("HH:mm:ss.fff"));
                        }
                        Thread.Sleep(500);
                    }
                    // Clearing the schedule before sending lets a new request made during this
                    // pass set a fresh time that the end-of-loop check will see.
                    xProximoEnvio = DateTime.MinValue;

                    trabalhando_envio = true;

                    Log.SalvarLogDia("-Env", "Iniciando Envio de Vendas Pendentes");
                    // A new client is created on each pass, so domain or URL changes in
                    // configuration apply on the next pass.
                    Envios eft = new Envios(Configuracoes.Dominio, Configuracoes.WsEnvio) { StringConexao = Configuracoes.StringConexao };

                    // MovData deve ser atualizado por primeiro
                    if (atualizar_mov) {
                        // Flags are cleared before the work so a request arriving mid-send sets
                        // them again and triggers another pass instead of being lost.
                        atualizar_mov = false;
                        List<Guid> xMovsPendentes = new List<Guid>();
                        // The list was just created empty, so this always shows the "locating"
                        // message.
                        CallOnAlterouStatus(TpStatus.Sincronizando, (xMovsPendentes.Count > 0 ? xMovsPendentes.Count.ToString() + " Cupons Restantes" : "Localizando Cupons"));

                        // Localiza pendências
                        List<Guid> xMovs1 = eft.Registro_ConsultaPendencias(Envios.TpSync.Venda);
                        if (xMovs1 == null) xMovs1 = new List<Guid>();
                        Log.SalvarLogDia("-Env", "  Envio de MovDados");
                        Log.SalvarLogDia("-Env", "      Movs Anteriormente na Lista : " + xMovs1.Count.ToString());
                        // The union also removes duplicate ids, so a receipt listed twice is sent
                        // once.
                        xMovsPendentes = xMovsPendentes.Union(xMovs1).ToList();

                        // Envia antigas que não foram atualizadas
                        List<Guid> xListaMovs = new List<Guid>(xMovsPendentes);
                        Log.SalvarLogDia("-Env", "      Iniciando Envio de Movs pelo WebService: " + Configuracoes.WsEnvio);
                        Log.SalvarLogDia("-Env", "      Movs Pendentes (Apos Consulta): " + xListaMovs.Count.ToString());
                        // Empty ids are skipped and stay in xMovsPendentes, so the remaining count
                        // still includes them.
                        foreach (var item in xListaMovs.Where(x => x != Guid.Empty)) {
                            CallOnAlterouStatus(TpStatus.Sincronizando, xMovsPendentes.Count.ToString() + " Cupons Restantes");
                            eft.Registro_EnviaArquivo(Envios.TpComunicacao.Venda, item, Configuracoes.Id_Loja, Configuracoes.Id_Caixa, Configuracoes.Nro_Caixa, Configuracoes.Chave, 1);
                            // Success removes the id from the pending list; for example, with 3
                            // receipts the status reads 3, then 2 after the first success.
                            if (eft.RetNumero == 0) {
                                Log.SalvarLogDia("-Env", "          Sucesso ao Enviar a Mov: " + item.ToString());
                                xMovsPendentes.Remove(item);
                            } else {
                                Log.SalvarLogDia("-Env", "          ***Erro ao Enviar a Mov (AGENDADO 30s): " + item.ToString() + " - " + eft.RetTexto);
                                // Any failure reschedules all four categories in 30 s and abandons
                                // the rest of this pass, so later steps never run ahead of an
                                // unsent receipt.
                                AgendarEnvioServidor(true, true, true, true, 30);
                                CallOnAlterouStatus(TpStatus.SemConexao, "Erro de Envio - Tentativa às " + DateTime.Now.ToString("HH:mm") + (xMovsPendentes.Count > 0 ? " - " + xMovsPendentes.Count.ToString() + " Restantes" : ""));
                                xReiniciar = true;
                                break;
                            }

                        }
                        // Goes back to the top of the outer loop, which then waits out the 30 s
                        // retry before sending anything.
                        if (xReiniciar) continue;
                        Log.SalvarLogDia("-Env", "  Envio de Movs Concluido");
                    }

                    // A new receipt request arrived while receipts were being sent; restart so
                    // receipts go out before anything else.
                    if (atualizar_mov) continue;

                    if (atualizar_status) {
                        atualizar_status = false;

                        Log.SalvarLogDia("-Env", "  Iniciando Envio de Status");
                        // Envia atualizações de status dos cupons
                        CallOnAlterouStatus(TpStatus.Sincronizando, "Localizando Histórico dos Cupons");
                        // Status history is read as a list of movement ids; a null result skips
                        // the sending and still logs completion.
                        List<Guid> xMovsStatus = eft.Registro_ConsultaPendencias(Envios.TpSync.Status);
                        if (xMovsStatus != null) {
                            Log.SalvarLogDia("-Env", "       Status Pendentes para Envio: " + xMovsStatus.Count.ToString());
                            int xi = 0;
                            foreach (var item in xMovsStatus) {
                                // y counts down from the total; for example, with 4 entries the
                                // status shows 4, 3, 2 and 1.
                                int y = xMovsStatus.Count - xi;
                                CallOnAlterouStatus(TpStatus.Sincronizando, "Enviando " + y.ToString() + " Históricos");
                                xi += 1;
                                Log.SalvarLogDia("-Env", "          Enviando Status da Mov: " + item.ToString());
                                eft.Registro_EnviaArquivo(Envios.TpComunicacao.Status, item, Configuracoes.Id_Loja, Configuracoes.Id_Caixa, Configuracoes.Nro_Caixa, Configuracoes.Chave, 0);
                                // Status sending counts only RetNumero 1 as a failure, and it
                                // reschedules every category in 30 s like receipts do.
                                if (eft.RetNumero == 1) {
                                    Log.SalvarLogDia("-Env", "              Erro no envio do Status da Mov (AGENDADO 30s): " + item.ToString() + " - " + eft.RetTexto);
                                    AgendarEnvioServidor(true, true, true, true, 30);
                                    CallOnAlterouStatus(TpStatus.SemConexao, "Erro de Envio de Status - Tentativa às " + DateTime.Now.ToString("HH:mm") + (y > 0 ? " - " + y.ToString() + " Restantes" : ""));
                                    xReiniciar = true;
                                    break;
                                }

                            }
                            // This continue is inside the status branch but still restarts the
                            // outer while loop, skipping session values and card transactions.
                            if (xReiniciar) continue;
                        }
                        Log.SalvarLogDia("-Env", "  Envio de Status Concluído");

                    }
                    if (atualizar_valores) {
                        atualizar_valores = false;

                        Log.SalvarLogDia("-Env", "  Iniciando Envio Valores da Sessão");
                        CallOnAlterouStatus(TpStatus.Sincronizando, "Enviando as Movimentações de Caixa");
                        // Cash session values go in a single call with no movement id.
                        eft.Registro_EnviaArquivo(Envios.TpComunicacao.Sessao, null, Configuracoes.Id_Loja, Configuracoes.Id_Caixa, Configuracoes.Nro_Caixa, Configuracoes.Chave, 0);
                        if (eft.RetNumero == 1) {
                            Log.SalvarLogDia("-Env", "      Erro no envio do Valor da Sessao (AGENDADO 30s): " + eft.RetTexto);
                            AgendarEnvioServidor(true, true, true, true, 30);
                            CallOnAlterouStatus(TpStatus.SemConexao, "Erro de Envio de Sessão - Tentativa às " + DateTime.Now.ToString("HH:mm"));
                            // A session failure restarts the loop before TEF sending, which waits
                            // for the rescheduled pass.
                            continue;
                        }
                        Log.SalvarLogDia("-Env", "      " + eft.RetTexto);
                        Log.SalvarLogDia("-Env", "  Envio Valores da Sessão Concluído");
                    }
                    if (atualizar_tef) {
                        atualizar_tef = false;

                        Log.SalvarLogDia("-Env", "  Iniciando Envio de TEFs");
                        CallOnAlterouStatus(TpStatus.Sincronizando, "Enviando os TEFs dos Cupons");
                        // Card transactions follow the same countdown and failure handling as the
                        // status history.
                        List<Guid> xMovsTef = eft.Registro_ConsultaPendencias(Envios.TpSync.Tef);
                        if (xMovsTef != null) {
                            Log.SalvarLogDia("-Env", "       TEFs Pendentes para Envio: " + xMovsTef.Count.ToString());
                            int xi = 0;
                            foreach (var item in xMovsTef) {
                                int y = xMovsTef.Count - xi;
                                CallOnAlterouStatus(TpStatus.Sincronizando, "Enviando " + y.ToString() + " Transações");
                                xi += 1;
                                Log.SalvarLogDia("-Env", "          Enviando TEFs da Mov: " + item.ToString());
                                eft.Registro_EnviaArquivo(Envios.TpComunicacao.Tef, item, Configuracoes.Id_Loja, Configuracoes.Id_Caixa, Configuracoes.Nro_Caixa, Configuracoes.Chave, 0);
                                if (eft.RetNumero == 1) {
                                    Log.SalvarLogDia("-Env", "              Erro no envio do TEF da Mov (AGENDADO 30s): " + item.ToString() + " - " + eft.RetTexto);
                                    AgendarEnvioServidor(true, true, true, true, 30);
                                    CallOnAlterouStatus(TpStatus.SemConexao, "Erro de Envio de Transações - Tentativa às " + DateTime.Now.ToString("HH:mm") + (y > 0 ? " - " + y.ToString() + " Restantes" : ""));
                                    xReiniciar = true;
                                    break;
                                }

                            }
                            if (xReiniciar) continue;
                        }
                        Log.SalvarLogDia("-Env", "  Envio de TEFs Concluído");

                    }

                    // Conclui se achar alguma operação ignorando o envio do sistema e enviando antes da thread verificar (Enviar outros por ultimo para a integração receber os dados já prontos, posteriormente avaliar o envio imediato nessas operações)
                    if (atualizar_mov || atualizar_status || atualizar_valores || atualizar_tef) continue;

                    Log.SalvarLogDia("-Env", "  Iniciando Envio das Transações S2Pay");
                    CallOnAlterouStatus(TpStatus.Sincronizando, "Enviando Transações S2Pay");
                    // Payment transactions pending for the payment API are read by movement id; a
                    // null list skips the sending.
                    List<Guid> xMovsS2Pay = eft.Registro_ConsultaPendencias(Envios.TpSync.Pag);
                    if (xMovsS2Pay != null) {
                        int x = 0;
                        Log.SalvarLogDia("-Env", "      Transações S2Pay Pendentes para Envio: " + xMovsS2Pay.Count.ToString());
                        foreach (var item in xMovsS2Pay) {
                            // Checked before each item so a new sale interrupts the slower
                            // integration queues.
                            if (atualizar_mov || atualizar_status || atualizar_valores || atualizar_tef) {
                                xReiniciar = true;
                                break;
                            }
                            int y = xMovsS2Pay.Count - x;
                            CallOnAlterouStatus(TpStatus.Sincronizando, $"Enviando {y} Transações S2Pay");
                            x += 1;
                            Log.SalvarLogDia("-Env", "          Enviando Transações S2Pay: " + item.ToString());
                            // Sends each transaction to the configured payment URL with the
                            // terminal key and public key.
                            eft.Registro_EnviarPagamentoS2Pay(Configuracoes.UrlAPIPag, item, Configuracoes.Chave, Configuracoes.ChavePublica);
                            // Errors here are only logged; the item stays pending and is retried
                            // on a later pass rather than rescheduling everything.
                            if (eft.RetNumero == 1) {
                                Log.SalvarLogDia("-Env", "              Erro (AGENDADO 30s): " + item.ToString() + " - " + eft.RetTexto);
                            }
                        }
                        // When interrupted by a new request, the campaign and Cresce Vendas steps
                        // are skipped until a later pass.
                        if (xReiniciar) continue;
                    }
                    Log.SalvarLogDia("-Env", "  Envio Transações S2Pay Concluído");

                    // A missing Scanntech configuration counts as disabled.
                    if (Configuracoes.Scanntech?.Habilitado ?? false) {
                        try {
                            Log.SalvarLogDia("-Env", "  Iniciando Envio das Campanhas");
                            CallOnAlterouStatus(TpStatus.Sincronizando, "Enviando Cupons Campanha");

                            // Sales movements still waiting to be sent to the campaign partner.
                            List<CampanhaModel> pendenteMovimentacao = ScanntechService.ObterPendentes(clCampanha.EnumTabela.tbMovDados);

                            if (pendenteMovimentacao is not null) {
                                int x = 0;
                                Log.SalvarLogDia("-Env", "      Movimentacoes Campanha Pendentes para Envio: " + pendenteMovimentacao.Count.ToString());
                                foreach (var item in pendenteMovimentacao) {
                                    if (atualizar_mov || atualizar_status || atualizar_valores || atualizar_tef) {
                                        xReiniciar = true;
                                        break;
                                    }
                                    CallOnAlterouStatus(TpStatus.Sincronizando, $"Enviando {pendenteMovimentacao.Count - x} Vendas - Scanntech");
                                    x++;
                                    Log.SalvarLogDia("-Env", "          Enviando Movimentacao Campanha: " + item.Referencia.ToString());
                                    // Reference holds a movement id and a numeric code separated
                                    // by '|'; both parts are read by index, so a reference without
                                    // the separator throws and ends the campaign step for this
                                    // pass.
                                    string[] referencia = item.Referencia.Split('|');

                                    (Guid? IdEnvio, string Retorno) enviarMov = ScanntechService.EnviarMovimentacoes(Converte.ToGuid(referencia[0]), Converte.ToInt(referencia[1]));

                                    if (enviarMov.IdEnvio == null) {
                                        Log.SalvarLogDia("-Env", "              ERRO: " + Converte.ToGuid(referencia[0]));
                                        // Items with no send id are left pending and retried on a
                                        // later pass.
                                        continue;
                                    }
                                    // Records the send id and reply on the sync row, which takes
                                    // it out of the pending list.
                                    ScanntechService.AtualizarCampanhaSinc(item.IdSinc, enviarMov.IdEnvio, enviarMov.Retorno);
                                }
                                if (xReiniciar) continue;
                            }

                            // Closings are sent after the sales. Unlike the sales loop, this loop
                            // does not check for new send requests, so a request arriving now
                            // waits until it ends.
                            List<CampanhaModel> pendenteFechamento = ScanntechService.ObterPendentes(clCampanha.EnumTabela.tbMovSessaoValores);

                            if (pendenteFechamento is not null) {
                                int x = 0;
                                Log.SalvarLogDia("-Env", "      Fechamentos Campanha Pendentes para Envio: " + pendenteFechamento.Count.ToString());
                                foreach (var item in pendenteFechamento) {
                                    CallOnAlterouStatus(TpStatus.Sincronizando, $"Enviando {pendenteFechamento.Count - x} Fechamentos - Scanntech");
                                    x++;
                                    Log.SalvarLogDia("-Env", "          Enviando Fechamento Campanha: " + item.Referencia.ToString());

                                    (Guid? IdEnvio, string Retorno) enviarFechamento = ScanntechService.EnviarFechamentos(Converte.ToDate(item.Referencia, false));

                                    if (enviarFechamento.IdEnvio == null) {
                                        Log.SalvarLogDia("-Env", "              ERRO: " + item.Referencia.ToString());
                                        continue;
                                    }
                                    ScanntechService.AtualizarCampanhaSinc(item.IdSinc, enviarFechamento.IdEnvio, enviarFechamento.Retorno);
                                }
                            }

                            // Both resend checks run on every pass in which the campaign step
                            // reaches this point.
                            ScanntechService.ValidarMovimentacaoReenvios();
                            ScanntechService.ValidarFechamentosReenvios();

                            Log.SalvarLogDia("-Env", "  Envio de campanha concluído");
                        } catch (Exception erro) {
                            // A campaign failure is logged only, and the pass goes on to Cresce
                            // Vendas and the final status.
                            Log.SalvarLogDia("-Scanntech", erro.Message);
                        }
                    }

                    // Runs only when the integration is on and both the e-mail and the password
                    // are non-empty.
                    if (Configuracoes.IntegracaoCresceVendas && !string.IsNullOrEmpty(Configuracoes.Touchone_Email) && !string.IsNullOrEmpty(Configuracoes.Touchone_Senha)) {
                        try {
                            Log.SalvarLogDia("-Env", "  Iniciando Envio - Touchone");
                            CallOnAlterouStatus(TpStatus.Sincronizando, "Enviando Cupons Touchone");

                            // A store or master id of 0 or less is replaced by 1. One campaign
                            // object is reused for every item, and its fields are overwritten each
                            // time.
                            clCampanha.Sincronizar campanha = new clCampanha.Sincronizar() { StringConexao = Configuracoes.StringConexao, Id_LojaMaster = Configuracoes.Id_Loja > 0 ? Configuracoes.Id_Loja : 1, Id_Master = Configuracoes.Id_Master > 0 ? Configuracoes.Id_Master : 1 };
                            List<CampanhaModel> pendenteMovimentacao = campanha.Registro_ObterPendentes(clCampanha.EnumTpIntegracao.CresceVendas, clCampanha.EnumTabela.tbMovDados);
                            // A failed pending read throws into the catch below, skipping the
                            // whole Cresce Vendas step for this pass.
                            if (campanha.RetNumero == 1) throw new Exception(campanha.RetTexto);
                            if (pendenteMovimentacao is not null) {
                                int x = 0;
                                Log.SalvarLogDia("-Env", "      Movimentacoes Campanha Pendentes para Envio: " + pendenteMovimentacao.Count.ToString());
                                foreach (var item in pendenteMovimentacao) {
                                    if (atualizar_mov || atualizar_status || atualizar_valores || atualizar_tef) {
                                        xReiniciar = true;
                                        break;
                                    }
                                    CallOnAlterouStatus(TpStatus.Sincronizando, $"Enviando {pendenteMovimentacao.Count - x} Vendas - Cresce Vendas");
                                    x++;
                                    Log.SalvarLogDia("-Env", "          Enviando Movimentacao Campanha: " + item.Referencia.ToString());

                                    string[] referencia = item.Referencia.Split('|');

                                    TouchonePromocoes _promocao = new TouchonePromocoes();
                                    // Code 3 means the sale is cancelled: the partner is told to
                                    // cancel and the item is recorded as sent without building the
                                    // sale payload.
                                    if (Converte.ToInt(referencia[1]) is 3) {
                                        // The cancel call is awaited synchronously on this send
                                        // thread, so a slow partner holds up the whole loop.
                                        _promocao.CancelarProcessamento(Converte.ToGuid(referencia[0]), true).GetAwaiter().GetResult();
                                        // Adiciona registro de sucesso
                                        campanha.Retorno = $"Cancelado com sucesso";
                                        campanha.IdEnvio = Guid.NewGuid();
                                        campanha.TpIntegracao = clCampanha.EnumTpIntegracao.CresceVendas;
                                        campanha.IdSinc = item.IdSinc;
                                        campanha.Registro_Salvar();
                                        continue;
                                    }

                                    Movimentacao_Pagamento movimentacaoPag = new Movimentacao_Pagamento() { StringConexao = Configuracoes.StringConexao, Id_LojaMaster = Configuracoes.Id_Loja > 0 ? Configuracoes.Id_Loja : 1, Id_Master = Configuracoes.Id_Master > 0 ? Configuracoes.Id_Master : 1 };
                                    // Payments and products of the sale are both loaded by the
                                    // movement id taken from the reference.
                                    List<fc_retPagamentoDadosResult> movPagamentos = movimentacaoPag.Registro_RetornaPagamentoDados(Converte.ToGuid(referencia[0]));

                                    Movimentacao_Prod movimentacao = new Movimentacao_Prod() { StringConexao = Configuracoes.StringConexao, Id_LojaMaster = Configuracoes.Id_Loja > 0 ? Configuracoes.Id_Loja : 1, Id_Master = Configuracoes.Id_Master > 0 ? Configuracoes.Id_Master : 1, IdMov = Converte.ToGuid(referencia[0]) };
                                    List<fn_retProdPromocoesResult> movProdutos = movimentacao.Registro_RetornaProdPromocoes();
                                    // The sale payload is built only when both lists are
                                    // non-empty.
                                    if (movPagamentos.Count > 0 && movProdutos.Count > 0) {
                                        List<MovProdTouchone> produtosTouchone = new List<MovProdTouchone>();
                                        List<MovPagResponse> pagamentos;
                                        // One entry per product id; fields come from the first row
                                        // of the group, and discount rows are kept only when the
                                        // group has a promotion of type 100 or 101.
                                        foreach (var prodGroup in movProdutos.GroupBy(prod => prod.Id_Prod)) {
                                            var prod = prodGroup.First();
                                            List<MovProdDescontoTouchone> promocoes = new List<MovProdDescontoTouchone>();
                                            if (prodGroup.Any(x => x.tpPromocao == 100 || x.tpPromocao == 101)) {
                                                promocoes = prodGroup.Select(prod => new MovProdDescontoTouchone {
                                                    ValorDesconto = prod.vDescPromo,
                                                    Promocao = new Promocao {
                                                        PromocaoId = Guid.NewGuid(),
                                                        ValorDesconto = prod.vDescPromo,
                                                        PercentualDesconto = 0,
                                                        PromocaoNome = prod.descPromocao,
                                                        TipoPromocaoRegra = prod.tpPromocao
                                                    }
                                                }).ToList();
                                            }
                                            // Ids the terminal doesn't track are sent as
                                            // Guid.Empty; Cancelado is set when indStatus is 1,
                                            // and IndFin when indFin is 1.
                                            MovProdTouchone movTouchone = new MovProdTouchone() {
                                                Id = prod.Id_Prod,
                                                ProdutoGradeId = Guid.Empty,
                                                VendedorId = Guid.Empty,
                                                DepositoId = Guid.Empty,
                                                CProd = prod.cProd,
                                                Cean = prod.cEan,
                                                XProd = prod.xProd,
                                                QCom = prod.qCom,
                                                UCom = prod.uCom,
                                                VUnCom = prod.vUnCom,
                                                VProd = prod.vProd,
                                                VFrete = prod.vFrete,
                                                VSeg = prod.vSeg,
                                                VDesc = prod.vDesc,
                                                VOutro = prod.vOutro,
                                                VDescEmbutido = 0,
                                                VOutroEmbutido = 0,
                                                InfAdic = prod.infAdProd,
                                                Cancelado = prod.indStatus == 1,
                                                TabelaPrecoId = Guid.Empty,
                                                TaxaServico = 0,
                                                ValorServico = 0,
                                                ProdutoPaiId = prod.Id_Prod,
                                                IndFin = prod.indFin == 1,
                                                IndEstoque = true,
                                                TpProduto = prod.tpProduto,
                                                SetorId = Guid.Empty,
                                                EnviarSetor = true,
                                                DataHoraLancamento = prod.dInsert,
                                                Descontos = promocoes
                                            };
                                            produtosTouchone.Add(movTouchone);
                                        }
                                        pagamentos = new List<MovPagResponse>();
                                        // Each group replaces the list, so only the last
                                        // movement's payments are kept; all rows share the queried
                                        // movement id, so in practice there is one group.
                                        foreach (var pagGroup in movPagamentos.GroupBy(x => x.Id_Mov)) {
                                            pagamentos = pagGroup.Select(pag => new MovPagResponse {
                                                Id = pag.Id_Fatura,
                                                TPag = Converte.ToEnum<PagEnum>(Converte.ToInt(pag.TpMod)),
                                                TpTransacao = Converte.ToEnum<TipoTransacaoEnum>(Converte.ToInt(pag.TpTransacao)),
                                                VPag = pag.vPago,
                                                QtdeParcela = pag.TParc,
                                                Descricao = pag.Desc_Pag,
                                                Cancelado = pag.indStatus == 2
                                            }).ToList();
                                        }

                                        // Customer document, issue time and total are all taken
                                        // from the payment rows. Example: payments of 30 and 20
                                        // give a total of 50, because every row is summed whatever
                                        // its indStatus.
                                        clTouchonePromocoes touchone = new clTouchonePromocoes() {
                                            Produtos = produtosTouchone,
                                            // Exclui cliente padrão
                                            DocumentoCliente = movPagamentos.FirstOrDefault().Doc == Configuracoes.Doc_Cliente_Padrao ? null : Converte.ToAlphaNumericString(movPagamentos.FirstOrDefault().Doc),
                                            Movimentacao = new clTouchoneMovDadosSimplificado {
                                                Id = Converte.ToGuid(referencia[0]),
                                                DhEmi = movPagamentos.FirstOrDefault().Data,
                                                Pags = pagamentos,
                                                Total = new MovTotalResponse {
                                                    VNf = movPagamentos.Select(x => x.vPago).Sum()
                                                }
                                            }
                                        };

                                        // An exception from the partner reaches the outer catch
                                        // before this item is marked, so the item is sent again on
                                        // a later pass.
                                        _promocao.FinalizarProcessamento(touchone, true).GetAwaiter().GetResult();

                                        campanha.Retorno = $"Enviado com sucesso";
                                    } else {
                                        // Sales missing payments or products are still marked with
                                        // a send id, so they leave the pending queue instead of
                                        // being retried forever.
                                        campanha.Retorno = $"Referencia ignorada. Motivo: {(movPagamentos.Count == 0 ? "Sem pagamento encontrado " : "")}{(movProdutos.Count == 0 ? "Produtos não encontrados" : "")}";
                                    }
                                    // Adiciona registro de sucesso
                                    campanha.IdEnvio = Guid.NewGuid();
                                    campanha.TpIntegracao = clCampanha.EnumTpIntegracao.CresceVendas;
                                    campanha.IdSinc = item.IdSinc;
                                    campanha.Registro_Salvar();
                                }
                                // Skips the final success status when new send requests
                                // interrupted the loop.
                                if (xReiniciar) continue;
                            }
                        } catch (Exception erro) {
                            Log.SalvarLogDia("-CresceVendas", erro.Message);

                        }
                    }

                    // Reached even when an integration step failed inside its own catch, so a
                    // Certo status can follow a logged integration error.
                    Log.SalvarLogDia("-Env", "Sincronização Finalizada sem Erro");
                    CallOnAlterouStatus(TpStatus.Certo, "Sincronizado às " + DateTime.Now.ToString("HH:mm"));

                } catch (ThreadAbortException erro) {
                    Log.SalvarLogDia("-Env", "Sincronização Finalizada com Erro (Thread Abort): " + erro.Message);
                } catch (Exception erro) {
                    // Any other exception ends this pass with an error status, and the loop goes
                    // on to the rescheduling check below.
                    Log.SalvarLogDia("-Env", "Sincronização Finalizada com Erro: " + erro.Message);
                    CallOnAlterouStatus(TpStatus.Erro, "Erro ao Sincronizar - " + DateTime.Now.ToString("HH:mm"));
                }

                // Only reschedules when nothing else set a time during the pass; a failure already
                // booked a 30 s retry, so this 90 s fallback keeps the loop polling without
                // overriding that retry.
                if (xProximoEnvio == DateTime.MinValue) {
                    // Passing true for all four flags makes the next idle pass re-check every
                    // queue, so pending work found later by the database is still sent.
                    AgendarEnvioServidor(true, true, true, true, 90);
                }
            }
        }
    }
}
