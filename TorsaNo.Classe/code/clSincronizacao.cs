/*
 * Moves fueling records from the local database to a remote receiving web service. EnvioServidor
 * starts a background thread that runs SincronizarEnvios, then waits ten seconds, in an endless
 * loop. Each pass asks Consultas for pending ids, merges them into a static pending list and sends
 * them one at a time, stopping at the first failure so the next pass retries. For each id,
 * Consultas builds an XML document through a database routine, stamps it with the key and
 * consumption password, posts it to the web service and records the returned id in the database.
 * Progress is kept in static status fields and announced through OnAlterouStatus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.SqlClient;
using System.Xml.Linq;
using System.Threading;

using TorsaNo.Classe.linq;
using TorleRix.Util;
using CyveLix.Recepcao.Code;

namespace TorsaNo.Classe.code
{
    public class clSincronizacao
    {
        /// <summary>
        /// Every data context in Consultas is built from this, so it must be set before any pass
        /// runs.
        /// </summary>
        public static string StringConexao { get; set; }
        /// <summary>
        /// Added as the senhaConsumo attribute of each outgoing XML and passed to the web service
        /// as its consumption id.
        /// </summary>
        public static Guid? SenhaConsumo { get; set; }
        /// <summary>
        /// Added as the idChave attribute of each outgoing XML and passed to the web service as the
        /// key.
        /// </summary>
        public static Guid? Chave { get; set; }
        /// <summary>
        /// Gates nearly all log writes; the per-record "Enviando a Abastecida" line in
        /// SincronizarEnvios is written either way.
        /// </summary>
        public static bool HabilitarLog { get; set; }
        /// <summary>
        /// Assigned to the web service client on every send and logged at the start of each pass.
        /// </summary>
        public static string WsEnvio { get; set; } = "http://recepcao.example/v001/serviceRecepcao.asmx";
        /// <summary>
        /// Domain sent with every record; Registro_EnvWS rejects an empty value before contacting
        /// the service.
        /// </summary>
        public static string DominioPadrao { get; set; } = "lmc01";

        public class Comunicacao
        {
            // Delagate
            public delegate void AlterouStatus();
            /// <summary>
            /// Raised after each status change, on the thread that made the change, which is
            /// usually a background sync thread.
            /// </summary>
            public static event AlterouStatus OnAlterouStatus;

            /// <summary>
            /// Certo after a pass sends every id, Sincronizando while sending, SemConexao when one
            /// send fails, Erro when an exception escapes a pass.
            /// </summary>
            public enum TpStatus
            {
                Certo,
                Erro,
                Sincronizando,
                SemConexao
            }

            // Registro
            private static List<Guid> movpendente = new List<Guid>();
            /// <summary>
            /// Set, together with atualizar_encerrantes, by IniciarEnvioAgendado when a pass is
            /// flagged busy but its thread has ended.
            /// </summary>
            private static bool atualizar_abastecidas = false;
            private static bool atualizar_encerrantes = false;
            /// <summary>
            /// True while SincronizarEnvios runs a pass; every exit path of that method clears it,
            /// so EnviarDadosServidor can start another pass.
            /// </summary>
            private static bool trabalhando_envio = false;
            /// <summary>
            /// Each call to EnvioServidor replaces this with a new loop thread.
            /// </summary>
            private static Thread xTAgendamento = null;
            private static Thread thsincronizaenvios;
            private static DateTime? xDhAgendamento = DateTime.Now.AddYears(100);

            private static TpStatus status = TpStatus.Certo;
            private static string retorno = string.Empty;

            /// <summary>
            /// Stores the new state before raising the event, so handlers run after the fields are
            /// updated.
            /// </summary>
            private static void CallOnAlterouStatus(TpStatus xStatus, string xRetorno)
            {
                status = xStatus;
                retorno = xRetorno;

                if (OnAlterouStatus != null)
                    OnAlterouStatus.Invoke();
            }

            /// <summary>
            /// Starts the endless send loop on its own thread and returns at once; each call starts
            /// one more independent loop.
            /// </summary>
            public static void EnvioServidor()
            {
                try
                {
                    if (HabilitarLog)
                        Log.SalvarLog("ThreadPDV", DateTime.Now.ToString() + " - Envio Servidor ");

                    // A fresh GUID suffix keeps thread names distinct across calls.
                    string xNomeThread = "AgendaEnvia-" + Guid.NewGuid().ToString();
                    xTAgendamento = new Thread(delegate ()
                    {
                        try
                        {
                            if (HabilitarLog)
                                Log.SalvarLog("ThreadPDV", DateTime.Now.ToString() + " - Criou a Thread: " + xTAgendamento.Name);

                            // The inner catch logs and keeps looping, so an exception never ends
                            // the thread; it also skips the ten-second sleep, so the next pass
                            // starts at once.
                            while (true)
                            {
                                try
                                {
                                    if (HabilitarLog)
                                        Log.SalvarLog("ThreadPDV", DateTime.Now.ToString() + " - Sincronizar Envios ");

                                    SincronizarEnvios();

                                    if (HabilitarLog)
                                        Log.SalvarLog("ThreadPDV", DateTime.Now.ToString() + " - Aguardando Tempo para fazer na Sincronizacao ");

                                    // The pause begins only after a pass completes, so a slow pass
                                    // lengthens the cycle instead of overlapping the next one.
                                    Thread.Sleep(10000);

                                    if (HabilitarLog)
                                        Log.SalvarLog("ThreadPDV", DateTime.Now.ToString() + " - Finalizou Envios ");
                                }
                                catch (Exception t)
                                {
                                    if (HabilitarLog)
                                        Log.SalvarLog("ThreadPDV", DateTime.Now.ToString() + " - CATCH WHILE : " + t.Message);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            if (HabilitarLog)
                                Log.SalvarLog("ThreadPDV", DateTime.Now.ToString() + " - CATCH Thread EnvioServidor(): " + ex.Message);
                        }
                    });

                    xTAgendamento.Priority = ThreadPriority.Lowest;
                    xTAgendamento.Name = xNomeThread;
                    xTAgendamento.Start();
                }
                catch (Exception ex)
                {
                    if (HabilitarLog)
                        Log.SalvarLog("ThreadPDV", DateTime.Now.ToString() + " - CATCH EnvioServidor(): " + ex.Message);
                }
            }

            /// <summary>
            /// If a pass is flagged busy but its thread is no longer alive, only marks both data
            /// kinds for update; otherwise asks EnviarDadosServidor for an asynchronous pass.
            /// </summary>
            private static void IniciarEnvioAgendado()
            {
                if (trabalhando_envio && thsincronizaenvios != null && !thsincronizaenvios.IsAlive)
                {
                    if (HabilitarLog)
                        Log.SalvarLog("ThreadPDV", DateTime.Now.ToString() + " - " + Thread.CurrentThread.Name + " - IF 01");
                    atualizar_abastecidas = true;
                    atualizar_encerrantes = true;
                }
                else
                {
                    EnviarDadosServidor(true);
                }
            }

            /// <summary>
            /// Starts SincronizarEnvios on its own thread unless a pass is flagged busy. With
            /// xAssincrono false, the caller blocks until that thread ends, then clears the thread
            /// reference and busy flag itself.
            /// </summary>
            private static void EnviarDadosServidor(bool xAssincrono = true)
            {
                try
                {
                    if (!trabalhando_envio)
                    {
                        if (HabilitarLog)
                            Log.SalvarLog("ThreadPDV", DateTime.Now.ToString() + " - " + Thread.CurrentThread.Name + " - INICIANDO THREAD SINCRONIZARENVIOS");

                        thsincronizaenvios = new Thread(SincronizarEnvios);

                        thsincronizaenvios.Priority = ThreadPriority.Lowest;
                        thsincronizaenvios.Name = "EnviarVendas";
                        thsincronizaenvios.Start();

                        if (!xAssincrono)
                        {
                            while (thsincronizaenvios.IsAlive)
                            {
                                if (HabilitarLog)
                                    Log.SalvarLog("ThreadPDV", DateTime.Now.ToString() + " - " + Thread.CurrentThread.Name + " - IsAlive");
                            }
                            thsincronizaenvios = null;
                            trabalhando_envio = false;

                            if (HabilitarLog)
                                Log.SalvarLog("ThreadPDV", DateTime.Now.ToString() + " - " + Thread.CurrentThread.Name + " - Sincrono");
                        }
                    }
                    else if (HabilitarLog)
                        Log.SalvarLog("ThreadPDV", DateTime.Now.ToString() + " - " + Thread.CurrentThread.Name + " - ESTAVA TRABALHANDO");
                }
                catch (Exception ex)
                {
                    if (HabilitarLog)
                        Log.SalvarLog("ThreadPDV", DateTime.Now.ToString() + " - " + Thread.CurrentThread.Name + " - CATCH: " + ex.Message);
                    // Any failure while starting or waiting reports Erro, aborts the pass thread
                    // if there is one and clears the busy state so a later call can start again.
                    CallOnAlterouStatus(TpStatus.Erro, "Erro ao Sincronizar");
                    if (thsincronizaenvios != null)
                        thsincronizaenvios.Abort();
                    thsincronizaenvios = null;
                    trabalhando_envio = false;
                }
            }

            /// <summary>
            /// One send pass. Returns at the first failed send, leaving that id and every later one
            /// in movpendente for the next pass; reports Certo only when every id was sent.
            /// </summary>
            private static void SincronizarEnvios()
            {
                if (HabilitarLog)
                    Log.SalvarLogDia("-EnvPosto", "Iniciando Envio de Encerrantes e Abastecidas");

                // One instance carries RetNumero and RetTexto from each send call to the check
                // right after it.
                Consultas Consultas = new Consultas();

                try
                {
                    trabalhando_envio = true;

                    // Shows the count left over from an earlier pass, or "Localizando
                    // Abastecimentos" when nothing is pending yet.
                    CallOnAlterouStatus(TpStatus.Sincronizando, (movpendente.Count > 0 ? movpendente.Count.ToString() + " Abastecimentos Restantes" : "Localizando Abastecimentos"));

                    List<Guid> xLstIds = Consultas.Registro_ConsultaPendencias(TpSync.Abastecimentos);
                    // The query returns null on database errors; treating that as empty still lets
                    // ids kept from earlier passes be sent.
                    if (xLstIds == null)
                        xLstIds = new List<Guid>();

                    if (HabilitarLog)
                        Log.SalvarLogDia("-EnvPosto", "Qtd. de Abastecimentos não enviados : " + xLstIds.Count.ToString());

                    // Union drops duplicates, so an id both pending and reported again is sent
                    // once. Example: pending {A,B} and query {B,C} give {A,B,C}.
                    movpendente = movpendente.Union(xLstIds).ToList();

                    // Loop over a copy, because removing from movpendente while enumerating it
                    // would throw.
                    List<Guid> xMovPendIds = new List<Guid>(movpendente);

                    if (HabilitarLog)
                    {
                        Log.SalvarLogDia("-EnvPosto", "Iniciando Envio de Abastecimentos pelo WebService: " + WsEnvio);
                        Log.SalvarLogDia("-EnvPosto", "Iniciando Envio de Abastecimentos Dominio: " + DominioPadrao);
                        Log.SalvarLogDia("-EnvPosto", "Abastecimentos pendentes: " + xMovPendIds.Count.ToString());
                    }

                    // Enviando a Abastecida
                    foreach (Guid xMovPendTemp in xMovPendIds)
                    {
                        CallOnAlterouStatus(TpStatus.Sincronizando, (movpendente.Count.ToString() + " Abastecimentos Restantes"));
                        Log.SalvarLogDia("-EnvPosto", "Enviando a Abastecida: " + xMovPendTemp.ToString());

                        Consultas.Registro_EnviaArquivo(TpComunicacao.Abastecimentos, DominioPadrao, xMovPendTemp, SenhaConsumo, Chave, TpSync.Abastecimentos);
                        // RetNumero 0 means the record counts as sent and is dropped from the
                        // pending list.
                        if (Consultas.RetNumero == 0)
                        {
                            if (HabilitarLog)
                                Log.SalvarLogDia("-EnvPosto", ">>>>Sucesso ao Enviar a Abastecida: " + xMovPendTemp.ToString());
                            movpendente.Remove(xMovPendTemp);
                        }
                        else
                        {
                            if (HabilitarLog)
                                Log.SalvarLogDia("-EnvPosto", ">>>>Erro ao Enviar a Abastecida (AGENDADO 10s): " + xMovPendTemp.ToString() + " - " + Consultas.RetTexto);
                            // This early return skips the end of the method, so the busy flag is
                            // cleared here as well.
                            trabalhando_envio = false;
                            // Example: a failure at 14:05 with 3 ids pending shows "Erro de Envio
                            // - Tentativa às 14:05 - 3 Restantes".
                            CallOnAlterouStatus(TpStatus.SemConexao, "Erro de Envio - Tentativa às " + DateTime.Now.ToString("HH:mm") + (movpendente.Count > 0 ? " - " + movpendente.Count.ToString() + " Restantes" : ""));
                            return;
                        }
                    }

                    if (HabilitarLog)
                        Log.SalvarLogDia("-EnvPosto", "Envio de Abastecimentos Concluido");
                    CallOnAlterouStatus(TpStatus.Certo, "Sincronizado às " + System.DateTime.Now.ToString("HH:mm"));
                    trabalhando_envio = false;

                    if (HabilitarLog)
                        Log.SalvarLogDia("-EnvPosto", "Agendado para 10 segundos");
                }
                catch (Exception ex)
                {
                    if (HabilitarLog)
                        Log.SalvarLogDia("-EnvPosto", ex.Message);
                    CallOnAlterouStatus(TpStatus.Erro, "Erro ao Sincronizar - " + DateTime.Now.ToString("HH:mm"));
                    trabalhando_envio = false;
                }
            }
        }
        /// <summary>
        /// Database and web-service helper. Each method reports through RetNumero and RetTexto,
        /// where callers treat 0 as success; the next call overwrites both, so they must be read
        /// right after each call.
        /// </summary>
        public class Consultas
        {
            // Propriedades
            public int RetNumero { get; set; }
            public string RetTexto { get; set; }

            // Método pra consulta de Pendências
            public List<Guid> Registro_ConsultaPendencias(TpSync xTpSync)
            {
                // Reset so an error from an earlier call on this instance does not carry into this
                // result.
                RetNumero = 0;
                RetTexto = string.Empty;

                // Object tracking is off because this context is only read.
                dbsaurusDataContext DB = new dbsaurusDataContext(StringConexao);
                DB.ObjectTrackingEnabled = false;

                try
                {
                    // Chama a procedure no Banco
                    var verifica = DB.fn_tbPendenciasEnvio((int)xTpSync).Select(tb => tb.mov_idMov).ToList();

                    // Verifica se o objeto é nulo
                    if (verifica == null)
                        throw new Exception("O Registro não existe ou foi deletado");

                    // Retorna o Registro
                    return verifica;
                }
                catch (SqlException sqlEx)
                {
                    // On failure returns null rather than an empty list, with the translated error
                    // in RetTexto.
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(sqlEx.Number, sqlEx.Message, true);
                    return null;
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                    return null;
                }
            }

            // Método que faz a chamada da mensagem XML da procedure
            public XElement Registro_GeraArquivoXml(TpComunicacao xTpArqXml, Guid? xId, ref Guid? iretorno)
            {
                // Capturando o Objeto
                dbsaurusDataContext DB = new dbsaurusDataContext(StringConexao.ToString());
                string xRetTexto = string.Empty;
                XElement xArqXml = null;

                // Executando a chamada
                switch (xTpArqXml)
                {
                    case TpComunicacao.Abastecimentos:
                        // The routine fills the XML, a message and iretorno through ref
                        // parameters. No other kind calls anything, so iretorno stays as passed;
                        // Registro_EnviaArquivo passes null, which ends in an error with an empty
                        // RetTexto.
                        DB.if_xmlArqAbastecidas(xId, ref xArqXml, ref xRetTexto, ref iretorno);
                        break;

                    case TpComunicacao.Status:
                        break;

                    case TpComunicacao.Sessao:
                        break;

                    case TpComunicacao.Ticket:
                        break;

                    case TpComunicacao.Tef:
                        break;

                    case TpComunicacao.Encerrantes:
                        break;

                    case TpComunicacao.Venda:
                        break;

                    default:
                        break;
                }

                // Verifica as possibilidades de erros
                if (iretorno == null)
                {
                    // A null iretorno counts as failure, with the routine's own message as the
                    // error text.
                    RetNumero = 1;
                    RetTexto = xRetTexto;
                    return null;
                }
                else if (xArqXml == null)
                {
                    // An id without XML content is also an error.
                    RetNumero = 1;
                    RetTexto = "Não foram encontrado os dados para geração do XML.";
                    return null;
                }

                // Retorna o Registro
                return xArqXml;
            }

            /// <summary>
            /// Sends one record: builds its XML, posts it to the web service, then stores the XML
            /// and the returned id in the database. Only SqlException is caught here; other
            /// exceptions reach SincronizarEnvios and end the pass as Erro.
            /// </summary>
            public void Registro_EnviaArquivo(TpComunicacao xTpArqXml, string xDominio, Guid? xIdSincronizacao, Guid? xIdConsumo, Guid? xChave, TpSync xTpSync)
            {
                RetNumero = 0;
                RetTexto = string.Empty;

                // Verifica se a mensagem xml pode ser carregada
                try
                {
                    // Capturando o Objeto
                    dbsaurusDataContext DB = new dbsaurusDataContext(StringConexao.ToString());

                    // Chama a procedure pra buscar a mensagem XML
                    Guid? xIdTEMP = null;
                    // xIdTEMP starts null and receives the routine's id. An XML with no descendant
                    // elements returns below with RetNumero still 0, so SincronizarEnvios drops
                    // that id as sent.
                    var arqXml = Registro_GeraArquivoXml(xTpArqXml, xIdSincronizacao, ref xIdTEMP);

                    // Só segue se não tiver dado Erro
                    if (RetNumero == 1 || arqXml == null || arqXml.Descendants().Any() == false)
                        return;
                    
                    // Enviar o Arquivo
                    arqXml.Element("tbPostoReceberLog").Add(new XAttribute("idChave", xChave));
                    // Both attributes go on the tbPostoReceberLog child element, which must exist;
                    // a null Chave or SenhaConsumo makes the XAttribute constructor throw.
                    arqXml.Element("tbPostoReceberLog").Add(new XAttribute("senhaConsumo", xIdConsumo));

                    // Capturando o Objeto Webservice
                    var id = Registro_EnvWS(xDominio, -1, -1, -1, xChave, xIdConsumo, xTpSync, xTpArqXml, arqXml);

                    // Web-service errors keep the service's own text; a null id without an error
                    // flag is still a failure.
                    if (RetNumero == 1) return;
                    else if (id == null)
                    {
                        RetNumero = 1;
                        RetTexto = "Erro ao enviar o arquivo XML.";
                        return;
                    }

                    // Capturando o Id da Tabela
                    Guid? IdReg = null;
                    string ilog = "";

                    // Chamando a procedure pra inserir no banco
                    DB.sp_tbLancEnvioXmls((int)xTpArqXml, arqXml, id, ref ilog, ref IdReg);
                    // The database message replaces any web-service text, even on success; only a
                    // null IdReg marks failure.
                    RetTexto = ilog;

                    // Verifica se foi efetivado no Banco
                    if (IdReg == null)
                        RetNumero = 1;
                }
                catch (SqlException sqlEx)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(sqlEx.Number, sqlEx.Message, true);
                }
            }

            // Método que envia o arquivo xml para o webservice
            public Guid? Registro_EnvWS(string xDominio, int xIdLoja, int xIdCaixa, int xNumCaixa, Guid? xChave, Guid? xId, TpSync xTpLanc, TpComunicacao xTpArqXml, XElement xArqXml)
            {

                // Reset first, so an empty domain reports only its own error.
                RetNumero = 0;
                RetTexto = string.Empty;

                if (string.IsNullOrEmpty(xDominio))
                {
                    RetNumero = 1;
                    RetTexto = "O domínio é obrigatório.";
                    return null;
                }

                try
                {

                    // Capturando o Objeto Webservice
                    WsEnvios ws = new WsEnvios();
                    // Read from WsEnvio on each call, so a change applies to the next send.
                    ws.URL = WsEnvio;
                    ws.Token = "YOUR_WS_TOKEN";

                    // Executando o método
                    var idws = ws.Registro_EnviarArquivoIntegracao(xDominio, xIdLoja, xIdCaixa, xNumCaixa, xId, xArqXml, xChave, (int)xTpLanc, (int)xTpArqXml);
                    // The service's codes are copied as is, so any non-zero value, not only 1,
                    // makes SincronizarEnvios stop the pass.
                    RetNumero = ws.RetNumero;
                    RetTexto = ws.RetTexto;

                    // Retorna o Registro
                    return idws;
                }
                catch (Exception ex)
                {
                    // Any exception here, network failures included, becomes RetNumero 1 and a
                    // null id, which SincronizarEnvios treats as a send to retry on a later pass.
                    RetNumero = 1;
                    RetTexto = "Erro : " + ex.Message;
                    return null;
                }
            }
        }

        /// <summary>
        /// Cast to int for the database routine and the web service; values 5 and 6 match the same
        /// names in TpComunicacao.
        /// </summary>
        public enum TpSync
        {
            Abastecimentos = 5,
            Encerrantes = 6
        }

        /// <summary>
        /// Only Abastecimentos builds XML in Registro_GeraArquivoXml; every other kind ends there
        /// as an error.
        /// </summary>
        public enum TpComunicacao
        {
            Venda = 20,
            Status = 1,
            Sessao = 2,
            Ticket = 3,
            Tef = 4,
            Abastecimentos = 5,
            Encerrantes = 6
        }
    }
}
