/*
 * Forwards text lines (typically point-of-sale events) over one persistent TCP connection to a DVR
 * whose IP:PORT comes from a caixa configuration record or from the constructor. Callers only
 * enqueue: Enfileirar normalizes each text, drops duplicates seen within a short window, and puts
 * it in a bounded queue. One long-running worker drains the queue and writes each item to the
 * shared socket, waiting while offline. A second worker opens the socket, checks that it is still
 * alive and reconnects with a growing delay. Both workers and the configuration code read and
 * replace the same connection fields (_ip, _porta, _ativo, _conexaoValidada, _tcpClient,
 * _tcpStream) under _lockConexao, and Dispose cancels both workers and releases the socket.
 */
using System;
using TorleRix.Util;
using JalviVan.Fit.Classe.code;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System.Text.RegularExpressions;

namespace JalviVan.Fit.Classe.DvrIntelbras
{
    /// <summary>
    /// One instance owns one queue, one socket and two background tasks; Dispose must be called to
    /// stop the tasks and close the connection.
    /// </summary>
    public class clPosLog : TorleRix.Util.clPropriedades, IDisposable
    {
        // ====================================================================
        // Sincronização global (DetalheVenda dispara várias threads simultâneas)
        // ====================================================================
        private static readonly object _lockDuplicidade = new object();
        /// <summary>
        /// Static, so the duplicate check spans every instance in the process: a text sent through
        /// one instance suppresses the same text from another within the window.
        /// </summary>
        private static string   _ultimaChaveEnviada = string.Empty;
        /// <summary>
        /// Time of the last accepted (not ignored) text; DateTime.MinValue makes the first
        /// comparison fall far outside the window.
        /// </summary>
        private static DateTime _ultimoEnvioEm      = DateTime.MinValue;

        // ====================================================================
        // Configuração atual (preenchida pelo constructor ou ConfigurarContexto)
        // ====================================================================
        private string _ip;
        /// <summary>
        /// Zero (PortaPadrao) marks "no destination"; only values in 1..65535 come from
        /// configuration.
        /// </summary>
        private int    _porta;
        /// <summary>
        /// Master switch checked by Enfileirar, the send worker and the monitor; false makes the
        /// send worker discard items and the monitor close the socket.
        /// </summary>
        private bool   _ativo;
        /// <summary>
        /// Used both as the connect timeout and as the limit for a single write in EnviarTcpAsync.
        /// </summary>
        private int    _timeoutMs;

        /// <summary>
        /// Set once configuration has been read (or supplied by the parameterized constructor);
        /// ConfigurarContexto clears it to force another read.
        /// </summary>
        private bool   _configCarregada;

        // ====================================================================
        // Estado interno
        // ====================================================================
        private readonly BlockingCollection<string>     _filaEnvio;
        /// <summary>
        /// Its token stops both workers and interrupts their Task.Delay waits; cancelled in
        /// Dispose.
        /// </summary>
        private readonly CancellationTokenSource        _cancelamento;
        private readonly Task                           _workerEnvio;
        private readonly Task                           _workerConectividade;
        /// <summary>
        /// Guards the socket, stream and the destination/active fields so both workers see a
        /// consistent snapshot of them.
        /// </summary>
        private readonly object                         _lockConexao   = new object();
        /// <summary>
        /// Only serializes the lazy configuration load in GarantirConfigCarregada.
        /// </summary>
        private readonly object                         _lockConfig    = new object();

        /// <summary>
        /// When 50 items are pending, Enfileirar drops the oldest to make room instead of blocking
        /// the caller.
        /// </summary>
        private const int CapacidadeFila = 50;

        /// <summary>
        /// True only between a successful AbrirConexaoPersistenteAsync and the next close or
        /// failure; the send worker waits while it is false.
        /// </summary>
        private bool _conexaoValidada;

        private TcpClient     _tcpClient;
        private NetworkStream _tcpStream;
        private bool          _disposed;

        // ====================================================================
        // Constantes de configuração
        // ====================================================================
        private const int    JanelaDuplicidadeMs        = 2500;
        /// <summary>
        /// Code of the caixa configuration record whose value holds the DVR address as IP:PORTA.
        /// </summary>
        private const int    CodigoConfigDvrIntelbras   = 86;
        private const string IpPadrao                   = "0.0.0.0";
        private const int    PortaPadrao                = 0;
        private const int    TimeoutPadraoMs            = 1200;
        /// <summary>
        /// Reconnect delay after a failure starts here and doubles on each further failure up to
        /// IntervaloReconnectMaximoMs: 5000, 10000, 20000, then 30000 (40000 capped).
        /// </summary>
        private const int    IntervaloReconnectInicialMs = 5000;
        private const int    IntervaloReconnectMaximoMs = 30000;
        private const string LogEnvio                   = "-DvrIntelbras-Envio";
        private const string LogConectividade           = "-DvrIntelbras-Conectividade";
        private const string LogFila                    = "-DvrIntelbras-Fila";

        private int _idCaixa;

        // ====================================================================
        // Construtores
        // ====================================================================
        public clPosLog()
        {
            // Runs before _filaEnvio exists, which is why LimparFila checks the queue for null.
            UsarConfigPadrao();
            _configCarregada = false;

            // Bounded by CapacidadeFila, so TryAdd fails instead of blocking once 50 items are
            // pending.
            _filaEnvio           = new BlockingCollection<string>(new System.Collections.Concurrent.ConcurrentQueue<string>(), CapacidadeFila);
            _cancelamento        = new CancellationTokenSource();
            // LongRunning gives each loop its own thread, since both loops block on waits for
            // their whole lifetime.
            _workerEnvio         = Task.Factory.StartNew(ProcessarFilaEnvio,      _cancelamento.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
            _workerConectividade = Task.Factory.StartNew(MonitorarConectividade,  _cancelamento.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
        }

        /// <summary>
        /// Uses the given destination directly and marks configuration as loaded, so no database
        /// lookup happens until ConfigurarContexto resets that flag.
        /// </summary>
        public clPosLog(string ip, int porta, bool ativo, int timeoutMs)
        {
            _ip        = string.IsNullOrWhiteSpace(ip) ? IpPadrao : ip.Trim();
            // Out-of-range ports fall back to 0; e.g. porta 70000 becomes 0, and the monitor's
            // connect attempt then fails with "Porta inválida".
            _porta     = (porta > 0 && porta <= 65535) ? porta : PortaPadrao;
            _ativo     = ativo;
            // A timeout of 0 or less becomes TimeoutPadraoMs (1200 ms).
            _timeoutMs = timeoutMs > 0 ? timeoutMs : TimeoutPadraoMs;
            _configCarregada = true;
            _conexaoValidada = false;

            _filaEnvio           = new BlockingCollection<string>(new System.Collections.Concurrent.ConcurrentQueue<string>(), CapacidadeFila);
            _cancelamento        = new CancellationTokenSource();
            _workerEnvio         = Task.Factory.StartNew(ProcessarFilaEnvio,      _cancelamento.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
            _workerConectividade = Task.Factory.StartNew(MonitorarConectividade, _cancelamento.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);

            Log.SalvarLogDia(LogConectividade, "Construtor parametrizado. " +
                "Destino: " + _ip + ":" + _porta + " | Ativo: " + _ativo + " | TimeoutMs: " + _timeoutMs);
        }

        // ====================================================================
        // ConfigurarContexto
        // ====================================================================
        /// <summary>
        /// Define contexto do banco e força a releitura da configuração do driver (config 86).
        /// </summary>
        public void ConfigurarContexto(string stringConexao, int idCaixa, int idMaster, int idLojaMaster)
        {
            // The database context must be in place before GarantirConfigCarregada runs, because
            // CarregaConfigDvrIntelbras builds its lookup from these values.
            this.StringConexao = stringConexao;
            _idCaixa           = idCaixa;
            this.Id_Master     = idMaster;
            this.Id_LojaMaster = idLojaMaster;

            // Invalida a conexão antiga para refletir nova config
            FecharConexao();
            // Deactivating before the reload makes the send worker discard, rather than send,
            // anything taken from the queue to the old destination while the new config is read.
            lock (_lockConexao)
            {
                _ativo           = false;
                _conexaoValidada = false;
            }
            // Items queued for the previous destination are dropped rather than sent to the new
            // one.
            LimparFila();

            // Força releitura ao próximo uso
            _configCarregada = false;

            Log.SalvarLogDia(LogConectividade, "ConfigurarContexto. " +
                "IdCaixa: " + idCaixa + " | IdMaster: " + idMaster + " | IdLojaMaster: " + idLojaMaster);

            try
            {
                // Loading now rather than on the next Enfileirar lets the monitor start connecting
                // to the new destination right away; errors are only logged so the caller is never
                // interrupted.
                GarantirConfigCarregada();
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia(LogConectividade, "Erro ao carregar configuração no ConfigurarContexto: " + ex.Message);
            }
        }

        // ====================================================================
        // API pública
        // ====================================================================

        /// <summary>
        /// Fire-and-forget via enfileiramento. A thread chamadora volta imediatamente.
        /// Texto vazio, integração inativa ou duplicidade são descartados.
        /// </summary>
        public void Enviar(string texto)
        {
            Enfileirar(texto);
        }

        /// <summary>
        /// Enfileira o texto de forma assíncrona.
        /// </summary>
        public Task EnviarAsync(string texto)
        {
            // The returned task is already complete and says nothing about delivery; the item may
            // still be waiting for a connection.
            Enfileirar(texto);
            return Task.FromResult(true);
        }

        /// <summary>
        /// Enfileira a mensagem para envio assíncrono controlado.
        /// A thread chamadora sempre retorna imediatamente.
        /// </summary>
        public void Enfileirar(string texto)
        {
            try
            {
                // Once Dispose has begun, texts are logged and dropped instead of touching the
                // completed queue.
                if (_disposed)
                {
                    Log.SalvarLogDia(LogFila, "Enfileirar ignorado: instância disposed. Texto: [" + texto + "]");
                    return;
                }

                // Lazy load: the first call after construction or ConfigurarContexto may query the
                // database on the caller's thread.
                GarantirConfigCarregada();

                if (!_ativo)
                {
                    Log.SalvarLogDia(LogFila, "Enfileirar ignorado: integração inativa (sem config válida). Texto: [" + texto + "]");
                    return;
                }

                if (string.IsNullOrWhiteSpace(texto))
                {
                    Log.SalvarLogDia(LogFila, "Enfileirar ignorado: texto vazio.");
                    return;
                }

                // Normalization happens before the duplicate check so "ABC" and "ABC\r\n" produce
                // the same key.
                string textoEnvio = NormalizarTextoParaEnvio(texto);
                string chaveDuplicidade = GerarChaveDuplicidade(textoEnvio);

                // Also records this key and time as the last accepted text when it is not a
                // duplicate, even if the queue add below then fails.
                if (DeveIgnorarPorDuplicidade(chaveDuplicidade))
                {
                    Log.SalvarLogDia(LogFila, "Enfileirar ignorado por duplicidade (" + JanelaDuplicidadeMs + "ms). Texto: [" + textoEnvio.TrimEnd() + "]");
                    return;
                }

                // Count taken before the add, used only for the log line; other threads may change
                // it meanwhile.
                int filaAntes = _filaEnvio.Count;

                // TryAdd without timeout returns false immediately when 50 items are pending.
                if (!_filaEnvio.TryAdd(textoEnvio))
                {
                    // Fila cheia: recicla pela mais antiga.
                    string descartado;
                    // Dropping the oldest keeps the most recent events, which matters when the DVR
                    // stays offline for a long time.
                    _filaEnvio.TryTake(out descartado);
                    _filaEnvio.TryAdd(textoEnvio);
                    Log.SalvarLogDia(LogFila, "Fila cheia (" + CapacidadeFila + "). Descartado o mais antigo e enfileirado o novo. " +
                        "| Descartado: [" + (descartado ?? string.Empty).TrimEnd() + "] | Novo: [" + textoEnvio.TrimEnd() + "]" +
                        " | Conectado: " + _conexaoValidada);
                    return;
                }

                Log.SalvarLogDia(LogFila, "Enfileirado. Fila: " + (filaAntes + 1) + "/" + CapacidadeFila +
                    " | Conectado: " + _conexaoValidada + " | Destino: " + _ip + ":" + _porta +
                    " | Texto: [" + textoEnvio.TrimEnd() + "]");
            }
            catch (InvalidOperationException)
            {
                // Fila completada (shutdown) - descarta silenciosamente
                Log.SalvarLogDia(LogFila, "Enfileirar: fila encerrada (PDV em shutdown).");
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia(LogFila, "Erro ao enfileirar. Texto: [" + texto + "] | Erro: " + ex.Message);
            }
        }

        // ====================================================================
        // Worker de envio
        // ====================================================================
        private void ProcessarFilaEnvio()
        {
            // Runs on its own thread for the life of the instance, handling one item at a time so
            // texts reach the DVR in queue order.
            Log.SalvarLogDia(LogEnvio, "Worker de envio iniciado.");

            try
            {
                while (!_cancelamento.IsCancellationRequested && !_disposed)
                {
                    string texto;

                    try
                    {
                        // The one-second timeout makes the loop recheck _disposed regularly even
                        // when nothing is queued and no cancellation arrives.
                        if (!_filaEnvio.TryTake(out texto, 1000, _cancelamento.Token))
                            continue;
                    }
                    catch (OperationCanceledException) { break; }
                    catch (ObjectDisposedException)     { break; }

                    // Blocks until this item is sent, discarded or shutdown begins, so later items
                    // wait behind it.
                    ProcessarMensagemAteEnviarOuDescartar(texto);
                }
            }
            catch (OperationCanceledException) { /* shutdown */ }
            catch (ObjectDisposedException)    { /* shutdown */ }
            catch (Exception ex)
            {
                Log.SalvarLogDia(LogEnvio, "Erro inesperado no worker de envio: " + ex.GetType().FullName + " - " + ex.Message);
                // Closes the socket so the monitor reopens it; the worker itself does not restart
                // after this.
                MarcarOffline("Erro inesperado no worker de envio.", ex);
            }

            Log.SalvarLogDia(LogEnvio, "Worker de envio finalizado.");
        }

        /// <summary>
        /// Holds one item until it is written, retrying every 500 ms; it only gives up when the
        /// integration turns inactive or shutdown begins, in which case the item is lost.
        /// </summary>
        private void ProcessarMensagemAteEnviarOuDescartar(string texto)
        {
            // Wait/Retry SIMPLES, sem cancelar nada.
            //   - DVR desligado ou rede caiu? Item aguarda e é enviado
            //     quando voltar a conexão.
            //   - PDV em shutdown? _cancelamento sai do loop.
            // O único caso de descarte antes do envio é integração inativa
            // ou flag _disposed=true.
            bool jaLogouAguarde = false;

            while (!_cancelamento.IsCancellationRequested && !_disposed)
            {
                bool   ativoAtual;
                bool   conexaoAtual;
                string ipAtual;
                int    portaAtual;

                // Takes a snapshot so the checks and log lines below use one consistent
                // destination even if configuration changes concurrently.
                lock (_lockConexao)
                {
                    ativoAtual    = _ativo;
                    conexaoAtual  = _conexaoValidada;
                    ipAtual       = _ip;
                    portaAtual    = _porta;
                }

                if (!ativoAtual)
                {
                    Log.SalvarLogDia(LogEnvio, "Mensagem descartada: integração inativa. Texto: [" + texto.TrimEnd() + "]");
                    return;
                }

                if (!conexaoAtual)
                {
                    if (!jaLogouAguarde)
                    {
                        Log.SalvarLogDia(LogEnvio,
                            "Aguardando conexão para enviar. Destino: " + ipAtual + ":" + portaAtual +
                            " | Fila restante: " + _filaEnvio.Count +
                            " | Texto: [" + texto.TrimEnd() + "]");
                        jaLogouAguarde = true;
                    }

                    // Short poll; the monitor, not this loop, is responsible for reopening the
                    // connection.
                    try { Task.Delay(500, _cancelamento.Token).GetAwaiter().GetResult(); }
                    catch (OperationCanceledException) { break; }
                    continue;
                }

                // Conexão marcada; jogamos o envio. Se estourar exceção, marcamos offline
                // e tentamos a mesma mensagem novamente quando o monitor religar.
                jaLogouAguarde = false;
                try
                {
                    Log.SalvarLogDia(LogEnvio,
                        "Enviando TCP. Destino: " + ipAtual + ":" + portaAtual +
                        " | TimeoutMs: " + _timeoutMs +
                        " | Texto: [" + texto.TrimEnd() + "]");

                    // EnviarTcpAsync does its work synchronously under _lockConexao and returns a
                    // completed task, so this call blocks for at most about _timeoutMs.
                    EnviarTcpAsync(texto).GetAwaiter().GetResult();

                    Log.SalvarLogDia(LogEnvio,
                        "Envio TCP OK. Destino: " + ipAtual + ":" + portaAtual +
                        " | Texto: [" + texto.TrimEnd() + "]");
                    break; // Mensagem entregue, pega a próxima da fila
                }
                catch (Exception exEnvio)
                {
                    // EnviarTcpAsync may already have cleared _conexaoValidada before throwing, in
                    // which case MarcarOffline logs "Continua offline" instead of a new offline
                    // transition.
                    MarcarOffline(
                        "Falha no envio TCP para " + ipAtual + ":" + portaAtual +
                        ". Texto: [" + texto.TrimEnd() + "]", exEnvio);

                    // Aguarda e tenta o mesmo texto de novo assim que o monitor religar.
                    try { Task.Delay(500, _cancelamento.Token).GetAwaiter().GetResult(); }
                    catch (OperationCanceledException) { break; }
                }
            }
        }

        // ====================================================================
        // Monitor de conectividade
        // ====================================================================
        private void MonitorarConectividade()
        {
            // Runs on its own thread and is the only code that opens the persistent connection;
            // the send worker only uses it.
            Log.SalvarLogDia(LogConectividade, "Monitor de conectividade iniciado.");

            // Delay between iterations; it doubles after failures and is reset to the initial 5000
            // ms after success, a dropped socket or deactivation, so a live connection is checked
            // every 5 seconds.
            int intervaloReconnectMs = IntervaloReconnectInicialMs;

            try
            {
                while (!_cancelamento.IsCancellationRequested && !_disposed)
                {
                    bool   ativoAtual;
                    bool   conexaoAtual;
                    string ipAtual;
                    int    portaAtual;
                    int    timeoutAtual;

                    // Snapshot under lock so one iteration acts on a single consistent state.
                    lock (_lockConexao)
                    {
                        ativoAtual   = _ativo;
                        conexaoAtual = _conexaoValidada;
                        ipAtual      = _ip;
                        portaAtual   = _porta;
                        timeoutAtual = _timeoutMs;
                    }

                    // Active but not connected: attempt a connect; success is detected by the
                    // message prefix, so AbrirConexaoPersistenteAsync must keep starting its
                    // success message with "Conexão realizada com sucesso".
                    if (ativoAtual && !conexaoAtual)
                    {
                        Log.SalvarLogDia(LogConectividade,
                            "Tentando abrir conexão persistente. Destino: " + ipAtual + ":" + portaAtual +
                            " | TimeoutMs: " + timeoutAtual + " | Próximo intervalo: " + intervaloReconnectMs + "ms");

                        try
                        {
                            string retorno = AbrirConexaoPersistenteAsync(ipAtual, portaAtual, timeoutAtual).GetAwaiter().GetResult();
                            if (retorno.StartsWith("Conexão realizada com sucesso", StringComparison.OrdinalIgnoreCase))
                            {
                                intervaloReconnectMs = IntervaloReconnectInicialMs;
                                Log.SalvarLogDia(LogConectividade,
                                    "Conexão persistente aberta. Destino: " + ipAtual + ":" + portaAtual +
                                    " | Resultado: " + retorno + " | Fila pendente: " + _filaEnvio.Count);
                            }
                            else
                            {
                                Log.SalvarLogDia(LogConectividade,
                                    "Falha ao abrir conexão persistente. Destino: " + ipAtual + ":" + portaAtual + " | Resultado: " + retorno);
                                // Example: after a failure at 5000 ms the next wait is 10000, then
                                // 20000, then 30000, and it stays at 30000 until a connect
                                // succeeds.
                                intervaloReconnectMs = Math.Min(intervaloReconnectMs * 2, IntervaloReconnectMaximoMs);
                            }
                        }
                        catch (Exception exCon)
                        {
                            Log.SalvarLogDia(LogConectividade,
                                "Erro ao abrir conexão persistente. Destino: " + ipAtual + ":" + portaAtual + " | Erro: " + exCon.Message);
                            intervaloReconnectMs = Math.Min(intervaloReconnectMs * 2, IntervaloReconnectMaximoMs);
                        }
                    }
                    else if (ativoAtual && conexaoAtual)
                    {
                        // Verifica se o socket ainda está vivo (sem consumir bytes do stream)
                        if (!ConexaoPersistenteEstaViva())
                        {
                            MarcarOffline("Socket persistente caiu (Connected=false).", null);
                            intervaloReconnectMs = IntervaloReconnectInicialMs;
                        }
                    }
                    else if (!ativoAtual)
                    {
                        // Sem integração ativa: garante que conexão está fechada (idempotente)
                        FecharConexao();
                        intervaloReconnectMs = IntervaloReconnectInicialMs;
                    }

                    // The cancellation token wakes this wait early, so Dispose does not have to
                    // wait out a 30 second delay.
                    try { Task.Delay(intervaloReconnectMs, _cancelamento.Token).GetAwaiter().GetResult(); }
                    catch (OperationCanceledException) { break; }
                }
            }
            catch (OperationCanceledException) { /* shutdown */ }
            catch (Exception ex)
            {
                Log.SalvarLogDia(LogConectividade, "Erro inesperado no monitor de conectividade: " + ex.Message);
            }

            Log.SalvarLogDia(LogConectividade, "Monitor de conectividade finalizado.");
        }

        // ====================================================================
        // Operações de conexão/desconexão
        // ====================================================================
        private void MarcarOffline(string mensagem, Exception ex)
        {
            bool estavaOffline;

            lock (_lockConexao)
            {
                // Remembers whether this is a new transition so repeated failures while offline
                // produce the shorter "Continua offline" log line.
                estavaOffline = !_conexaoValidada;
                _conexaoValidada = false;
                FecharConexaoSemLock();
            }

            string detalhes = mensagem;
            if (ex != null)
            {
                detalhes += " | Tipo: " + ex.GetType().FullName + " | Erro: " + ex.Message;
                if (ex.InnerException != null)
                    detalhes += " | Inner: " + ex.InnerException.Message;
            }

            if (estavaOffline)
            {
                Log.SalvarLogDia(LogConectividade, "Continua offline. " + detalhes);
                return;
            }

            Log.SalvarLogDia(LogConectividade,
                "Conexão marcada como offline (TcpClient fechado). " +
                "Destino: " + _ip + ":" + _porta +
                " | Fila preservada: " + _filaEnvio.Count +
                " | " + detalhes);
        }

        /// <summary>
        /// A socket counts as alive only if it is flagged valid, both objects exist, Connected is
        /// true, and it is not both readable and empty.
        /// </summary>
        private bool ConexaoPersistenteEstaViva()
        {
            lock (_lockConexao)
            {
                // The send path calls this too, under the same lock, so the monitor and the writer
                // agree on what "alive" means.
                return _conexaoValidada && _tcpClient != null && _tcpStream != null && _tcpClient.Connected &&
                       !(_tcpClient.Client.Poll(0, SelectMode.SelectRead) && _tcpClient.Client.Available == 0);
            }
        }

        /// <summary>
        /// Returns a status message instead of throwing; only the success message begins with
        /// "Conexão realizada com sucesso", which the monitor relies on.
        /// </summary>
        private async Task<string> AbrirConexaoPersistenteAsync(string ip, int porta, int timeoutMs)
        {
            if (string.IsNullOrWhiteSpace(ip))
                return "IP não informado.";

            // Only literal addresses are accepted, so a host name in the configuration is rejected
            // here instead of being resolved.
            if (!IPAddress.TryParse(ip, out _))
                return "IP inválido: " + ip;

            if (porta <= 0 || porta > 65535)
                return "Porta inválida: " + porta;

            if (timeoutMs <= 0)
                timeoutMs = TimeoutPadraoMs;

            TcpClient client = new TcpClient();
            client.NoDelay     = true;
            client.SendTimeout = timeoutMs;
            client.ReceiveTimeout = timeoutMs;

            try
            {
                Task conectarTask = client.ConnectAsync(ip, porta);
                // ConnectAsync has no timeout of its own, so it races a delay; e.g. with timeoutMs
                // 1200 an unreachable host returns the timeout message after about 1.2 seconds.
                Task resultado = await Task.WhenAny(conectarTask, Task.Delay(timeoutMs)).ConfigureAwait(false);

                if (resultado != conectarTask)
                {
                    try { client.Close(); } catch { /* ignora */ }
                    try { client.Dispose(); } catch { /* ignora */ }
                    return "Timeout de " + timeoutMs + "ms ao conectar em " + ip + ":" + porta + ".";
                }

                // Awaiting the finished task rethrows its SocketException, which the catch below
                // turns into a status message.
                await conectarTask.ConfigureAwait(false);

                if (!client.Connected)
                {
                    try { client.Dispose(); } catch { /* ignora */ }
                    return "Não foi possível estabelecer conexão com " + ip + ":" + porta + ".";
                }

                NetworkStream stream = client.GetStream();

                // The connect ran without the lock, so configuration may have changed in the
                // meantime; a socket to an old destination is discarded instead of installed.
                lock (_lockConexao)
                {
                    // Re-confere se config não mudou durante o connect
                    if (_disposed || !_ativo || !string.Equals(_ip, ip, StringComparison.Ordinal) || _porta != porta)
                    {
                        try { stream.Dispose(); } catch { /* ignora */ }
                        try { client.Dispose(); } catch { /* ignora */ }
                        return "Configuração alterada durante a abertura da conexão.";
                    }

                    // Any previous socket is closed before the new one replaces it, so at most one
                    // connection is held.
                    FecharConexaoSemLock();
                    _tcpClient = client;
                    _tcpStream = stream;
                    _conexaoValidada = true;
                }

                return "Conexão realizada com sucesso em " + ip + ":" + porta + ".";
            }
            catch (SocketException so)
            {
                try { client.Dispose(); } catch { /* ignora */ }
                return "Falha de conexão em " + ip + ":" + porta + ". Código: " + so.SocketErrorCode + ". Erro: " + so.Message;
            }
            catch (Exception ex)
            {
                try { client.Dispose(); } catch { /* ignora */ }
                return "Erro ao conectar em " + ip + ":" + porta + ". " + ex.Message;
            }
        }

        // ====================================================================
        // Teste de conexão (sem efeito colateral, fecha imediatamente)
        // ====================================================================
        public async Task<string> TestarConexaoAsync(string ip, int porta, int timeoutMs = 1500)
        {
            if (string.IsNullOrWhiteSpace(ip))
                return "IP não informado.";

            if (!IPAddress.TryParse(ip, out _))
                return "IP inválido: " + ip;

            if (porta <= 0 || porta > 65535)
                return "Porta inválida: " + porta;

            if (timeoutMs <= 0)
                timeoutMs = TimeoutPadraoMs;

            try
            {
                using (TcpClient client = new TcpClient())
                {
                    Task conectarTask = client.ConnectAsync(ip, porta);
                    Task resultado    = await Task.WhenAny(conectarTask, Task.Delay(timeoutMs)).ConfigureAwait(false);

                    if (resultado != conectarTask)
                    {
                        client.Close();
                        return "Timeout de " + timeoutMs + "ms ao conectar em " + ip + ":" + porta + ".";
                    }

                    await conectarTask.ConfigureAwait(false);

                    if (!client.Connected)
                        return "Não foi possível estabelecer conexão com " + ip + ":" + porta + ".";

                    return "Conexão realizada com sucesso em " + ip + ":" + porta + ".";
                }
            }
            catch (SocketException ex)
            {
                return "Falha de conexão em " + ip + ":" + porta + ". Código: " + ex.SocketErrorCode + ". Erro: " + ex.Message;
            }
            catch (Exception ex)
            {
                return "Erro ao testar " + ip + ":" + porta + ". " + ex.Message;
            }
        }

        // ====================================================================
        // Envio de dados TCP
        // ====================================================================
        /// <summary>
        /// Grava o texto no stream já aberto pelo monitor de conectividade.
        /// Se o stream/socket não estiver vivo, lança SocketException(NotConnected) e
        /// marca conexão offline para o monitor reabrir.
        /// </summary>
        private Task EnviarTcpAsync(string textoEnvio)
        {
            // The text is encoded as UTF-8 with no length prefix; the CRLF added by
            // NormalizarTextoParaEnvio is the only line delimiter sent.
            byte[] buffer = Encoding.UTF8.GetBytes(textoEnvio);

            // Holding the lock for the whole write keeps the monitor and configuration changes
            // from closing or replacing the stream mid-write; they wait up to _timeoutMs.
            lock (_lockConexao)
            {
                // Monitor locks are reentrant, so calling this check while already holding
                // _lockConexao is allowed.
                if (!ConexaoPersistenteEstaViva())
                {
                    // Conexão caiu sem o monitor ter detectado ainda — força reset e falha
                    FecharConexaoSemLock();
                    _conexaoValidada = false;
                    throw new SocketException((int)SocketError.NotConnected);
                }

                Task writeTask = _tcpStream.WriteAsync(buffer, 0, buffer.Length);

                // Aguarda com timeout.
                if (Task.WhenAny(writeTask, Task.Delay(_timeoutMs)).GetAwaiter().GetResult() != writeTask)
                {
                    FecharConexaoSemLock();
                    _conexaoValidada = false;
                    throw new TimeoutException("Timeout de " + _timeoutMs + "ms ao escrever no DVR " + _ip + ":" + _porta + ".");
                }

                // Propaga exceção do WriteAsync, se houver
                writeTask.GetAwaiter().GetResult();
            }

            // All work is done synchronously above; the returned task is already complete.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Locking wrapper used from outside the lock; it also clears the connected flag so the
        /// send worker waits and the monitor reconnects.
        /// </summary>
        private void FecharConexao()
        {
            lock (_lockConexao)
            {
                FecharConexaoSemLock();
                _conexaoValidada = false;
            }
        }

        /// <summary>
        /// Callers must already hold _lockConexao; it releases the stream before the client and
        /// nulls both so later calls do nothing.
        /// </summary>
        private void FecharConexaoSemLock()
        {
            if (_tcpStream != null)
            {
                try { _tcpStream.Close(); } catch { /* ignora */ }
                try { _tcpStream.Dispose(); } catch { /* ignora */ }
                _tcpStream = null;
            }

            if (_tcpClient != null)
            {
                try { _tcpClient.Close(); } catch { /* ignora */ }
                try { _tcpClient.Dispose(); } catch { /* ignora */ }
                _tcpClient = null;
            }
        }

        /// <summary>
        /// Drops every pending item and logs the count; the null check covers the call made from
        /// the parameterless constructor before the queue is created.
        /// </summary>
        private void LimparFila()
        {
            try
            {
                int removidos = 0;
                string dummy;
                while (_filaEnvio != null && _filaEnvio.TryTake(out dummy))
                    removidos++;

                if (removidos > 0)
                    Log.SalvarLogDia(LogFila, "Fila limpa. Mensagens descartadas: " + removidos);
            }
            catch { /* ignora */ }
        }

        // ====================================================================
        // Configuração (lazy load)
        // ====================================================================
        private void GarantirConfigCarregada()
        {
            if (_configCarregada)
                return;

            lock (_lockConfig)
            {
                if (_configCarregada)
                    return;

                CarregaConfigDvrIntelbras();
                // Set even when loading falls back to inactive defaults, so a missing or invalid
                // record is not queried again until ConfigurarContexto resets the flag.
                _configCarregada = true;
            }
        }

        /// <summary>
        /// Reads the DVR address from caixa configuration record 86; every failure path ends in
        /// UsarConfigPadrao, which disables sending and clears the queue, and stores a reason in
        /// RetTexto.
        /// </summary>
        private void CarregaConfigDvrIntelbras()
        {
            this.RetNumero = 0;
            this.RetTexto = string.Empty;

            try
            {
                if (string.IsNullOrWhiteSpace(Convert.ToString(this.StringConexao)))
                {
                    UsarConfigPadrao();
                    this.RetTexto = "StringConexao não informada. Envio para o DVR Intelbras desativado.";
                    Log.SalvarLogDia(LogConectividade, RetTexto);
                    return;
                }

                JalviVan.Fit.Classe.code.clCaixa.Caixa_Config objConfigCaixa = new JalviVan.Fit.Classe.code.clCaixa.Caixa_Config
                {
                    StringConexao = this.StringConexao,
                    Id_Master     = this.Id_Master,
                    Id_LojaMaster = this.Id_LojaMaster,
                    IdCaixa       = _idCaixa
                };

                objConfigCaixa.Registro_LocalizarCod(CodigoConfigDvrIntelbras);

                // A nonzero RetNumero from the lookup is treated as "record not found"; RetNumero
                // is then reset so this instance reports no error code.
                if (objConfigCaixa.RetNumero != 0)
                {
                    UsarConfigPadrao();
                    this.RetNumero = 0;
                    this.RetTexto = "Configuração de caixa " + CodigoConfigDvrIntelbras +
                                    " não encontrada. Envio para o DVR Intelbras desativado.";
                    Log.SalvarLogDia(LogConectividade, RetTexto);
                    return;
                }

                string valorConfig = Converte.CString(objConfigCaixa.VConfig);

                if (string.IsNullOrWhiteSpace(valorConfig))
                {
                    UsarConfigPadrao();
                    this.RetNumero = 0;
                    this.RetTexto = "Configuração de caixa " + CodigoConfigDvrIntelbras +
                                    " vazia. Envio para o DVR Intelbras desativado.";
                    Log.SalvarLogDia(LogConectividade, RetTexto);
                    return;
                }

                // Only this path can turn the integration on, and only if the value parses as a
                // valid IP:PORTA.
                AplicarIpPorta(valorConfig);
            }
            catch (Exception ex)
            {
                UsarConfigPadrao();
                this.RetNumero = 0;
                this.RetTexto = "Erro ao carregar configuração do DVR Intelbras. Envio desativado. Erro: " + ex.Message;
                Log.SalvarLogDia(LogConectividade, RetTexto);
            }
        }

        private void AplicarIpPorta(string valorConfig)
        {
            valorConfig = Converte.CString(valorConfig);

            if (string.IsNullOrWhiteSpace(valorConfig))
            {
                UsarConfigPadrao();
                return;
            }

            int separador = valorConfig.LastIndexOf(':');

            if (separador <= 0 || separador >= valorConfig.Length - 1)
            {
                UsarConfigPadrao();
                this.RetTexto = "Configuração do DVR Intelbras inválida: " + valorConfig +
                                ". Informe no formato IP:PORTA. Envio desativado.";
                Log.SalvarLogDia(LogConectividade, RetTexto);
                return;
            }

            string ip        = valorConfig.Substring(0, separador).Trim();
            string portaTexto = valorConfig.Substring(separador + 1).Trim();

            IPAddress enderecoIp;
            int portaConvertida;

            bool ipValido    = IPAddress.TryParse(ip, out enderecoIp);
            bool portaValida = int.TryParse(portaTexto, out portaConvertida) &&
                               portaConvertida > 0 && portaConvertida <= 65535;

            if (!ipValido || !portaValida)
            {
                UsarConfigPadrao();
                this.RetTexto = "Configuração do DVR Intelbras inválida: " + valorConfig + ". Envio desativado.";
                Log.SalvarLogDia(LogConectividade, RetTexto);
                return;
            }

            // Replaces the destination under lock and closes any socket to the old one; the
            // monitor opens the new connection on its next iteration.
            lock (_lockConexao)
            {
                FecharConexaoSemLock();
                _ip              = ip;
                _porta           = portaConvertida;
                // A configuration-sourced destination always uses the default 1200 ms timeout,
                // replacing any timeout given to the constructor.
                _timeoutMs       = TimeoutPadraoMs;
                _ativo           = true;
                _conexaoValidada = false;
            }

            // Items queued before the destination changed are discarded instead of being sent to
            // the new DVR.
            LimparFila();

            Log.SalvarLogDia(LogConectividade, "Configuração aplicada. Destino: " + _ip + ":" + _porta +
                " | Ativo: true | Aguardando abertura da conexão persistente pelo monitor.");
        }

        private void UsarConfigPadrao()
        {
            lock (_lockConexao)
            {
                FecharConexaoSemLock();
                _ip              = IpPadrao;
                _porta           = PortaPadrao;
                _ativo           = false;
                _timeoutMs       = TimeoutPadraoMs;
                _conexaoValidada = false;
            }

            LimparFila();
        }

        // ====================================================================
        // Helpers de texto / duplicidade
        // ====================================================================
        private string NormalizarTextoParaEnvio(string texto)
        {
            texto = texto.TrimEnd();

            if (!texto.EndsWith("\r\n"))
                texto += "\r\n";

            return texto;
        }

        /// <summary>
        /// Builds a comparison key that ignores whitespace layout and letter case, e.g. "Item 1\t
        /// x\r\n" and "ITEM 1 X" both give "ITEM 1 X".
        /// </summary>
        private string GerarChaveDuplicidade(string texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
                return string.Empty;

            string normalizado = texto;
            normalizado = normalizado.Replace("\r", " ");
            normalizado = normalizado.Replace("\n", " ");
            normalizado = normalizado.Replace("\t", " ");
            normalizado = Regex.Replace(normalizado, @"\s+", " ").Trim();
            return normalizado.ToUpperInvariant();
        }

        /// <summary>
        /// Ignores a key equal to the last accepted one within 2500 ms; e.g. "A" at t=0 is sent,
        /// "A" at t=2.0 s is ignored, and "A" at t=3.0 s is sent, because ignored calls do not move
        /// the timestamp.
        /// </summary>
        private bool DeveIgnorarPorDuplicidade(string chaveDuplicidade)
        {
            lock (_lockDuplicidade)
            {
                // Local wall-clock time, so a clock adjustment can make the difference negative
                // and fall inside the window.
                DateTime agora  = DateTime.Now;
                bool mesmoTexto = string.Equals(_ultimaChaveEnviada, chaveDuplicidade, StringComparison.Ordinal);
                bool naJanela   = (agora - _ultimoEnvioEm).TotalMilliseconds <= JanelaDuplicidadeMs;

                if (mesmoTexto && naJanela)
                    return true;

                // Only a different key or an expired window updates the stored key, so alternating
                // texts ("A", "B", "A") are all accepted.
                _ultimaChaveEnviada = chaveDuplicidade;
                _ultimoEnvioEm      = agora;
                return false;
            }
        }

        // ====================================================================
        // Dispose
        // ====================================================================
        public void Dispose()
        {
            if (_disposed)
                return;

            // Set first so Enfileirar and both worker loops stop accepting and processing items.
            _disposed = true;
            Log.SalvarLogDia(LogConectividade, "Dispose iniciado.");

            try
            {
                FecharConexao();
                // Further adds now throw InvalidOperationException, which Enfileirar catches and
                // logs.
                _filaEnvio.CompleteAdding();
                _cancelamento.Cancel();

                // Waits at most 500 ms per worker; a worker still inside a blocking call may
                // finish after the queue and token below are disposed, which its
                // ObjectDisposedException handlers treat as shutdown.
                if (_workerEnvio != null)         _workerEnvio.Wait(500);
                if (_workerConectividade != null) _workerConectividade.Wait(500);
            }
            catch { /* ignora */ }
            finally
            {
                // Repeated in finally so the socket is released even if the waits above throw.
                FecharConexao();
                _filaEnvio.Dispose();
                _cancelamento.Dispose();
            }
        }
    }
}
