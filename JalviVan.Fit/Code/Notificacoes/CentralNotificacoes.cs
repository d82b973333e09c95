/*
 * Receives IoT hub messages on a background thread and queues them in memory to be polled.
 * ConfigurarNotificacoes starts a named, lowest-priority thread that creates the receiver for the
 * hub keyed by Configuracoes.Chave, wires its log and message handlers and initialises it.
 * Received messages are appended to a shared list under a lock, and LerMensagem removes and
 * returns the first one of a requested type. Startup errors and each received or unexpected
 * message are written to a daily IOT log file.
 */
using ObvaVan.Models;
using ObvaVan.Reciever;
using JalviVan.Fit.Classe.code;
using System;
using System.Linq;
using System.Collections.Generic;
using TorleRix.Util;
using System.IO;
using System.Threading;

namespace JalviVan.Fit.Code.Notificacoes
{
    public class CentralNotificacoes
    {
        /// <summary>
        /// This name both finds an already started receiver thread in Configuracoes.thsistema and
        /// names the new one.
        /// </summary>
        const string ThreadName = "ThIOT";

        /// <summary>
        /// Guards Mensagens, which the receiver callback fills and LerMensagem drains from
        /// different threads.
        /// </summary>
        private static readonly object LockMensagens = new object();

        private static List<IOTMensagem> Mensagens { get; set; }
        private static IOTReciever IotReciever { get; set; }

        public static event EventHandler<IOTMensagem> MensagemCarga;

        public static void ConfigurarNotificacoes()
        {
            //Verifica se a thread já foi iniciada ==>> Se estiver, não continua
            if (Configuracoes.thsistema.FindAll(x => x?.Name == ThreadName).Count == 0)
            {
                // The thread is registered in the shared list before it starts, so a later call
                // finds it by name and does not start a second receiver.
                Thread th = new Thread(delegate ()
                {
                    try
                    {
                        string hubName = Configuracoes.Chave.ToString();
                        IotReciever = new IOTReciever(hubName, Configuracoes.UrlHub, Configuracoes.StringConexaoHub);
                        IotReciever.OnRegistroMsgRecebida += Rec_OnRegistroMsgRecebida;
                        IotReciever.OnLog += Rec_OnLog;
                        IotReciever.OnRegistroMsgNaoSerializadaRecebida += Rec_OnRegistroMsgNaoSerializadaRecebida;
                        // The list exists before Registro_Inicializar, so incoming messages have
                        // somewhere to go; until this line runs, LerMensagem sees null and returns
                        // null.
                        Mensagens = new List<IOTMensagem>();

                        IotReciever.Registro_Inicializar();
                    }
                    catch (Exception ex)
                    {
                        // Initialisation failures are only logged, using the inner exception
                        // message when there is one, and the thread then ends.
                        Log.SalvarLog(Path.Combine(Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-IOT", DateTime.Now.ToString("HH:mm:ss.fff") + ": Erro ao inicializar IOT. Detalhe: " + (ex.InnerException?.Message ?? ex.Message), true, true);
                    }
                });
                th.Priority = ThreadPriority.Lowest;
                th.Name = ThreadName;
                Configuracoes.thsistema.Add(th);
                th.Start();
            }
        }

        private static void Registro_Parar()
        {
            if (IotReciever == null) return;
        }

        private static void Rec_OnLog(string mensagem)
        {
            Log.SalvarLog(Path.Combine(Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-IOT", DateTime.Now.ToString("HH:mm:ss.fff") + ": LogInterno: " + mensagem, true, true);
        }

        private static void Rec_OnRegistroMsgNaoSerializadaRecebida(string mensagem)
        {
            Log.SalvarLog(Path.Combine(Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-IOT", DateTime.Now.ToString("HH:mm:ss.fff") + ": Mensagem Recebida fora do Esperado: " + mensagem, true, true);
        }

        private static void Rec_OnRegistroMsgRecebida(IOTMensagem mensagem)
        {
            // The null-conditional accesses let even a null message be logged before it is dropped
            // below.
            Log.SalvarLog(Path.Combine(Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-IOT", DateTime.Now.ToString("HH:mm:ss.fff") + ": Mensagem Recebida: " + mensagem?.SenderId + " - " + (string.IsNullOrWhiteSpace(mensagem?.Conteudo) ? "Nulo" : "Não Nulo") + " - " + mensagem?.Tipo.ToString(), true, true);

            //Verifica se é nulo
            if (mensagem is null) return;

            lock (LockMensagens)
            {
                Mensagens.Add(mensagem);
            }
        }

        /// <summary>
        /// Returns and removes the oldest queued message of the given type, or null when none
        /// matches or the queue does not exist yet; qtdMensagens is always set to -1.
        /// </summary>
        public static IOTMensagem LerMensagem(IOTMensagem.TpMensagem tpMensagem, out int qtdMensagens)
        {
            lock (LockMensagens)
            {
                qtdMensagens = -1;

                if (Mensagens is null) return null;

                // Messages of other types stay queued in arrival order for later calls.
                IOTMensagem mens = Mensagens.Where(x => x.Tipo == tpMensagem).FirstOrDefault();

                if (mens is null) return null;

                //Remover a mensagem da listagem
                Mensagens.Remove(mens);

                return mens;
            }
        }
    }
}
