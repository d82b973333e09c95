/*
 * Runs an Aditum or a Safrapay sale through Comunicacao against an HttpListener on a free loopback
 * port. The listener answers paths ending in "/status" with success and READY, and every other
 * path with an empty error list. Reflection points the provider's private tef object at the
 * listener through its _urlBase field. Each case then waits up to 15 seconds for the sale to end
 * with result 1 and the generic error message.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using ValroLin.Fit;
using ValroLin.Fit.Modelos;
using Xunit;
using static ValroLin.Fit.PayGo.Enums;

namespace ValroLin.Tests
{
    /// <summary>
    /// The Aditum and Safrapay providers poll a local service for the sale; these tests point them at
    /// their own listener, which starts the sale and then answers each poll without a status.
    /// </summary>
    public class ServicoLocalTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string url;

        public ServicoLocalTests()
        {
            // Binding to port 0 lets the system pick a free port. The listener is stopped at once
            // so that HttpListener can take that port.
            var porta = new TcpListener(IPAddress.Loopback, 0);
            porta.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint)porta.LocalEndpoint).Port + "/";
            porta.Stop();
            listener.Prefixes.Add(url);
            listener.Start();
            new Thread(Atender) { IsBackground = true }.Start();
        }

        private void Atender()
        {
            while (listener.IsListening)
            {
                HttpListenerContext contexto;
                // Once Dispose closes the listener, GetContext throws, and returning here ends the
                // background thread.
                try { contexto = listener.GetContext(); } catch { return; }

                // Only the status path reports READY; the other replies carry no status field.
                byte[] bytes = Encoding.UTF8.GetBytes(contexto.Request.Url.AbsolutePath.EndsWith("/status")
                    ? "{\"success\":true,\"status\":\"READY\",\"errors\":[]}" : "{\"errors\":[]}");
                contexto.Response.ContentType = "application/json";
                contexto.Response.ContentLength64 = bytes.Length;
                contexto.Response.OutputStream.Write(bytes, 0, bytes.Length);
                contexto.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        [Theory]
        [InlineData(Comunicacao.TipoTEF.Aditum)]
        [InlineData(Comunicacao.TipoTEF.SafrapayTef)]
        public void VendaSemStatusNoServicoFinalizaComErro(Comunicacao.TipoTEF tipo)
        {
            var retornos = new ComunicacaoTests.Retornos();
            var comunicacao = retornos.Criar(tipo);
            // The names "tef" and "_urlBase" are read by reflection, so renaming either field
            // breaks this test at run time rather than at compile time.
            var tef = typeof(Comunicacao).GetField("tef", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(comunicacao);
            tef.GetType().GetField("_urlBase").SetValue(tef, url);

            comunicacao.IniciarVenda(new DadosVenda
            {
                IdFaturaTef = Guid.NewGuid(),
                Token = "TOKEN",
                CodAtivacao = "ATIVACAO",
                NomeLoja = "LOJA",
                ValorTotal = 12.34m,
                CartaoTipo = TipoCartao.Credito,
                Financiamento = TipoFinanciamento.AVista
            });

            Assert.True(retornos.Finalizou.Wait(TimeSpan.FromSeconds(15)));
            Assert.Equal(1, retornos.Retorno);
            Assert.Equal("Ocorreu um erro ao concluir a transação.", retornos.Mensagem);
        }
    }
}
