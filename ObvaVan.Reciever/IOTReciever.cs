/*
 * Receives cloud-to-device messages for one device identity on an Azure IoT Hub and passes them to
 * subscribers through events. Registro_Inicializar blocks on ExecutarComReconexao. On each
 * attempt, that method registers or looks up the device through RegistryManager to get its primary
 * symmetric key, then opens an MQTT DeviceClient and polls for messages until cancellation. Each
 * message is decoded as UTF-8 JSON into IOTMensagem, filtered by its expiry date, raised on an
 * event and then completed. Exceptions tear the connection down and retry after a growing delay.
 * The cts field links the blocking start method to Parar, which cancels it from another thread.
 */
using Microsoft.Azure.Devices;
using Microsoft.Azure.Devices.Client;
using Newtonsoft.Json;
using ObvaVan.Models;
using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace ObvaVan.Reciever
{
    public class IOTReciever
    {
        #region Eventos
        public delegate void RegistroMsgRecebida(IOTMensagem mensagem);
        /// <summary>
        /// Raised only for messages that deserialize and are not expired. An exception thrown by a
        /// handler is logged and does not stop the loop.
        /// </summary>
        public event RegistroMsgRecebida OnRegistroMsgRecebida;

        public delegate void RegistroMsgNaoSerializadaRecebida(string mensagem);
        /// <summary>
        /// Raised with the raw text when deserialization throws. An exception from this handler
        /// reaches the outer catch around message interpretation and is logged.
        /// </summary>
        public event RegistroMsgNaoSerializadaRecebida OnRegistroMsgNaoSerializadaRecebida;

        public delegate void RegistroLog(string mensagem);
        /// <summary>
        /// Handler exceptions are swallowed by Log, so a failing logger cannot interrupt
        /// registration or receiving.
        /// </summary>
        public event RegistroLog OnLog;
        #endregion

        #region Variáveis
        private string urlHub = string.Empty;
        /// <summary>
        /// Overwritten with the device's primary key on each successful registration and read when
        /// building the DeviceClient credentials.
        /// </summary>
        private string chaveAzure = string.Empty;
        private string recieverID = string.Empty;
        private string sConHub = string.Empty;
        private RegistryManager registryManager = null;
        /// <summary>
        /// Created up front so Parar works before start. Registro_Inicializar replaces it once it
        /// has been cancelled, so the receiver can be started again after Parar.
        /// </summary>
        private CancellationTokenSource cts = new CancellationTokenSource();
        #endregion

        public IOTReciever(string recieverID, string urlHub, string sConHub)
        {
            this.urlHub = urlHub;
            this.sConHub = sConHub;
            // Upper-cased, so "van01" and "VAN01" both address the hub device "VAN01".
            this.recieverID = recieverID.ToUpper();
        }

        #region Métodos
        private void Log(string mensagem)
        {
            try
            {
                OnLog?.Invoke(mensagem);
            }
            catch { }
        }

        private async Task Registro_CadastrarDispositivo()
        {
            Log("Conectando ao Hub de Notificações...");
            try
            {
                // Each reconnect attempt disposes the previous RegistryManager before creating a
                // fresh one from the connection string.
                if (registryManager != null)
                {
                    try { registryManager.Dispose(); } catch { }
                }
                registryManager = RegistryManager.CreateFromConnectionString(sConHub);
            }
            catch (Exception ex)
            {
                Log($"Erro ao conectar ao Hub de Notificações. Detalhe: {ex.Message}");
                // The rethrown exception reaches ExecutarComReconexao, which waits with backoff
                // and retries.
                throw new Exception($"Erro ao Conectar ao Hub de Notificações. Detalhe: {ex.Message}");
            }

            Device device = null;
            try
            {
                Log($"Registrando dispositivo '{recieverID}' no Hub...");
                // Only DeviceAlreadyExistsException is handled here. Any other failure from
                // AddDeviceAsync propagates to the retry loop.
                device = await registryManager.AddDeviceAsync(new Device(recieverID));
                Log($"Dispositivo '{recieverID}' registrado.");
            }
            catch (Microsoft.Azure.Devices.Common.Exceptions.DeviceAlreadyExistsException)
            {
                Log($"Dispositivo '{recieverID}' já existe no Hub. Obtendo dados existentes...");
                try
                {
                    device = await registryManager.GetDeviceAsync(recieverID);
                }
                catch (Exception ex)
                {
                    Log($"Erro ao obter o dispositivo '{recieverID}' já existente. Detalhe: {ex.Message}");
                }
            }

            // Null when GetDeviceAsync failed or found nothing. In that case chaveAzure is left
            // unchanged.
            if (device == null)
            {
                Log($"Não foi possível obter o dispositivo '{recieverID}'. O recebimento não será iniciado.");
                return;
            }

            // The key is re-read on every attempt, so a key regenerated on the hub is picked up at
            // the next reconnect.
            chaveAzure = device.Authentication.SymmetricKey.PrimaryKey;
            Log($"Dispositivo '{recieverID}' autenticado com sucesso.");
        }

        private async Task Registro_AguardarMensagem(CancellationToken cancellationToken, Action onConectado)
        {
            Log($"Criando conexão de recebimento (DeviceClient via MQTT) em '{urlHub}'...");
            var deviceClient = DeviceClient.Create(urlHub, new DeviceAuthenticationWithRegistrySymmetricKey(recieverID, chaveAzure), Microsoft.Azure.Devices.Client.TransportType.Mqtt);

            try
            {
                await deviceClient.OpenAsync();

                Log("Conexão aberta. Aguardando mensagens...");

                // Invoked only after OpenAsync succeeds. The caller uses it to reset its failure
                // counter, so the backoff restarts from 5 s after a good connection.
                onConectado?.Invoke();

                while (!cancellationToken.IsCancellationRequested)
                {
                    Microsoft.Azure.Devices.Client.Message receivedMessage;
                    try
                    {
                        // The token is not passed to ReceiveAsync. The 10-second timeout bounds
                        // how long it takes to notice a cancellation, since the loop condition is
                        // re-checked after each null return.
                        receivedMessage = await deviceClient.ReceiveAsync(TimeSpan.FromSeconds(10));
                    }
                    catch when (cancellationToken.IsCancellationRequested)
                    {
                        // An exception raised while cancellation is pending ends the loop quietly.
                        // Any other exception escapes, runs the finally block and triggers a
                        // reconnect.
                        break;
                    }

                    if (receivedMessage == null)
                    {
                        // timeout de 10s esperado: nenhuma mensagem chegou — loop retoma ReceiveAsync
                        continue;
                    }

                    Log($"Mensagem recebida (ID: {receivedMessage.MessageId}).");

                    try
                    {
                        string mensagem = Encoding.UTF8.GetString(receivedMessage.GetBytes());

                        try
                        {
                            var msg = JsonConvert.DeserializeObject<IOTMensagem>(mensagem);

                            // A null DtVencimento means the message never expires. Otherwise it
                            // must be later than local DateTime.Now; for example, a date one
                            // minute in the past is discarded. A JSON body of "null" yields a null
                            // msg, and the resulting exception lands in the catch below.
                            if (msg.DtVencimento == null || msg.DtVencimento > DateTime.Now)
                            {
                                Log($"Mensagem ID {receivedMessage.MessageId} desserializada. Repassando para OnRegistroMsgRecebida.");
                                try
                                {
                                    OnRegistroMsgRecebida?.Invoke(msg);
                                }
                                catch (Exception exEvt)
                                {
                                    Log($"Erro no handler de OnRegistroMsgRecebida (ID {receivedMessage.MessageId}). Detalhe: {exEvt.Message}");
                                }
                            }
                            else
                            {
                                Log($"Mensagem ID {receivedMessage.MessageId} descartada (vencida em {msg.DtVencimento}).");
                            }
                        }
                        catch
                        {
                            Log($"Mensagem ID {receivedMessage.MessageId} não pôde ser desserializada como IOTMensagem. Repassando texto cru para OnRegistroMsgNaoSerializadaRecebida.");
                            OnRegistroMsgNaoSerializadaRecebida?.Invoke(mensagem);
                        }
                    }
                    catch (Exception e)
                    {
                        Log($"Erro ao interpretar a mensagem ID {receivedMessage.MessageId}. Detalhe: {e.Message}");
                    }

                    try
                    {
                        // Every received message is completed, including expired, unparseable or
                        // handler-failing ones, so the hub removes it instead of redelivering. A
                        // failure here is only logged.
                        await deviceClient.CompleteAsync(receivedMessage);
                        Log($"Mensagem ID {receivedMessage.MessageId} confirmada (CompleteAsync).");
                    }
                    catch (Exception exComplete)
                    {
                        Log($"Erro ao confirmar a mensagem ID {receivedMessage.MessageId} (CompleteAsync). Detalhe: {exComplete.Message}");
                    }
                }
            }
            finally
            {
                // Runs on both cancellation and error, so the old client is closed and disposed
                // before any reconnect opens a new one.
                Log("Encerrando recebimento. Fechando conexão com o Hub...");
                try
                {
                    await deviceClient.CloseAsync();
                }
                catch (Exception ex)
                {
                    Log($"Erro ao fechar a conexão com o Hub. Detalhe: {ex.Message}");
                }
                deviceClient.Dispose();
                Log("Conexão com o Hub encerrada.");
            }
        }

        /// <summary>
        /// Mantém o recebimento vivo. Re-registra o dispositivo (chave pode ter sido regerada) e
        /// reabre a conexão do DeviceClient com backoff sempre que ela é perdida, até o cancelamento.
        /// </summary>
        private async Task ExecutarComReconexao(CancellationToken cancellationToken)
        {
            // Counts consecutive failed attempts and drives the backoff delay.
            int tentativa = 0;

            while (!cancellationToken.IsCancellationRequested)
            {
                try
                {
                    await Registro_CadastrarDispositivo();
                    // Registro_AguardarMensagem returns normally only after the token is
                    // cancelled, so reaching the break means a requested stop.
                    await Registro_AguardarMensagem(cancellationToken, () => { tentativa = 0; });
                    break; // saída limpa pelo cancelamento
                }
                catch (OperationCanceledException)
                {
                    break;
                }
                catch (Exception ex)
                {
                    tentativa++;
                    // Waits grow by 5 s per failure: attempt 1 waits 5 s and attempt 3 waits 15 s.
                    // From attempt 12 the wait stays at 60 s, since Min(60, 65) is 60 at attempt
                    // 13.
                    int delaySegundos = Math.Min(60, 5 * tentativa);
                    Log($"Conexão IOT perdida (tentativa {tentativa}). Detalhe: {ex.Message}. Tentando reconectar em {delaySegundos}s...");

                    try
                    {
                        // Passing the token lets Parar interrupt the wait immediately instead of
                        // after the full delay.
                        await Task.Delay(TimeSpan.FromSeconds(delaySegundos), cancellationToken);
                    }
                    catch (OperationCanceledException)
                    {
                        break;
                    }
                }
            }
        }
        #endregion

        #region Eventos Públicos
        /// <summary>
        /// Inicializa o recebimento IOT. Método de chamada SÍNCRONA:
        /// bloqueia a thread chamadora até o cancelamento e retorna no encerramento.
        /// </summary>
        public void Registro_Inicializar()
        {
            if (cts == null || cts.IsCancellationRequested)
                cts = new CancellationTokenSource();

            Log($"Inicializando recebimento IOT (device: {recieverID}).");
            // Sync-over-async call: the calling thread is held until the reconnection loop exits,
            // so Parar must be called from another thread.
            ExecutarComReconexao(cts.Token).GetAwaiter().GetResult();
            Log($"Recebimento IOT finalizado (device: {recieverID}).");
        }

        /// <summary>
        /// Solicita o cancelamento do recebimento (unblock do loop principal).
        /// </summary>
        public void Parar()
        {
            Log("Parada solicitada (Parar()). Sinalizando cancelamento do recebimento...");
            // Only signals the token. The receive loop stops after its current ReceiveAsync
            // returns, within about 10 seconds, and Registro_Inicializar then returns.
            cts?.Cancel();
        }
        #endregion
    }
}
