/*
 * Tests IOTReciever against an IoT hub whose host name is made unique for each test instance.
 * Iniciar puts both parsed IOTMensagem objects and raw unparsed text into one BlockingCollection,
 * then runs Registro_Inicializar on a background thread. Enviar sends cloud-to-device messages
 * with the Azure IoT service client once the device exists. Parar ends the receiver and joins its
 * thread.
 */
using System;
using System.Collections.Concurrent;
using System.Text;
using System.Threading;
using Microsoft.Azure.Devices;
using ObvaVan.Models;
using ObvaVan.Reciever;
using Xunit;

namespace Ecommerce.Tests
{
    /// <summary>Order alerts from the notification hub: what IOTReciever hands to the screen and what it drops.</summary>
    public class IOTRecieverTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own host name and no
        /// devices are shared.
        /// </summary>
        private readonly string host = "hub-" + Guid.NewGuid().ToString("N") + ".local";
        private string ConexaoHub => $"HostName={host};SharedAccessKeyName=iothubowner;SharedAccessKey=chave";

        private (IOTReciever, Thread, BlockingCollection<object>) Iniciar(string id)
        {
            var recebidas = new BlockingCollection<object>();
            var rec = new IOTReciever(id, host, ConexaoHub);
            // Both events feed the same queue, so tests see deliveries in arrival order whatever
            // their kind.
            rec.OnRegistroMsgRecebida += m => recebidas.Add(m);
            rec.OnRegistroMsgNaoSerializadaRecebida += m => recebidas.Add(m);
            var thread = new Thread(rec.Registro_Inicializar) { IsBackground = true };
            thread.Start();
            return (rec, thread, recebidas);
        }

        private void Enviar(string id, string corpo)
        {
            var registro = RegistryManager.CreateFromConnectionString(ConexaoHub);
            // Waits up to five seconds for the hub to report the device; the SpinUntil result is
            // ignored, so sending goes ahead even on timeout.
            SpinWait.SpinUntil(() => registro.GetDeviceAsync(id).Result != null, 5000);
            ServiceClient.CreateFromConnectionString(ConexaoHub).SendAsync(id, new Message(Encoding.UTF8.GetBytes(corpo))).Wait();
        }

        private static object Proxima(BlockingCollection<object> recebidas)
        {
            // Waits up to five seconds for one delivery and fails the test if none arrives.
            Assert.True(recebidas.TryTake(out object item, 5000), "nenhuma mensagem entregue");
            return item;
        }

        private static void Parar(IOTReciever rec, Thread thread)
        {
            rec.Parar();
            // Parar must make Registro_Inicializar return within 15 seconds for the join to
            // succeed.
            Assert.True(thread.Join(15000));
        }

        [Fact]
        public void NovoPedido_EntregueAoOuvinteComTipoEConteudo()
        {
            var (rec, thread, recebidas) = Iniciar("terminal-1");

            // The receiver was started as "terminal-1", yet the test expects a message addressed
            // in upper case to reach it.
            Enviar("TERMINAL-1", "{\"Tipo\":\"INTEGRACAO_PEDIDO_NOVOPEDIDO\",\"SenderId\":\"hub\",\"Conteudo\":\"{\\\"Pedidos\\\":[\\\"a1\\\"]}\"}");

            var msg = Assert.IsType<IOTMensagem>(Proxima(recebidas));
            Assert.Equal(IOTMensagem.TpMensagem.INTEGRACAO_PEDIDO_NOVOPEDIDO, msg.Tipo);
            // Conteudo is handed over as the inner JSON text, not parsed.
            Assert.Equal("{\"Pedidos\":[\"a1\"]}", msg.Conteudo);
            Parar(rec, thread);
        }

        [Fact]
        public void MensagensVencidasSaoDescartadasEOutrosTextosVaoCrus()
        {
            var (rec, thread, recebidas) = Iniciar("T2");

            // The first message's expiry is in the past, so it is expected to be dropped.
            Enviar("T2", "{\"Tipo\":\"INTEGRACAO_PEDIDO_CANCELAMENTOPEDIDO\",\"DtVencimento\":\"2000-01-01T00:00:00\"}");
            // The trailing x makes this invalid JSON, so it should arrive unchanged as a string
            // through the unparsed-message event.
            Enviar("T2", "{\"TpStatus\":6,\"Pedidos\":[\"b2\"]}x");
            // An expiry far in the future keeps this message, and it arrives after the raw text.
            Enviar("T2", "{\"Tipo\":\"INTEGRACAO_PEDIDO_CANCELAMENTOPEDIDO\",\"DtVencimento\":\"2999-01-01T00:00:00\"}");

            Assert.Equal("{\"TpStatus\":6,\"Pedidos\":[\"b2\"]}x", Proxima(recebidas));
            Assert.Equal(IOTMensagem.TpMensagem.INTEGRACAO_PEDIDO_CANCELAMENTOPEDIDO, Assert.IsType<IOTMensagem>(Proxima(recebidas)).Tipo);
            Parar(rec, thread);
            // An empty queue after stopping shows the expired message was never delivered, not
            // even late.
            Assert.Equal(0, recebidas.Count);
        }

        [Fact]
        public void Reinicio_UsaODispositivoJaRegistradoENaoRecebeDeNovoOQueFoiConfirmado()
        {
            var (rec, thread, recebidas) = Iniciar("T3");
            Enviar("T3", "{\"Tipo\":\"INTEGRACAO_PEDIDO_NOVOPEDIDO\",\"Conteudo\":\"1\"}");
            Assert.Equal("1", ((IOTMensagem)Proxima(recebidas)).Conteudo);
            Parar(rec, thread);

            // A second receiver with the same id must get only message "2"; getting "1" again
            // would mean it was not confirmed the first time.
            var (rec2, thread2, recebidas2) = Iniciar("T3");
            Enviar("T3", "{\"Tipo\":\"INTEGRACAO_PEDIDO_NOVOPEDIDO\",\"Conteudo\":\"2\"}");
            Assert.Equal("2", ((IOTMensagem)Proxima(recebidas2)).Conteudo);
            Parar(rec2, thread2);
        }
    }
}
