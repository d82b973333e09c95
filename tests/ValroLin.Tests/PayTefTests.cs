/*
 * Tests the PayTef provider against an HTTP listener in the test process. The constructor picks a
 * free port, writes its URL into the UrlPayTef setting and starts a background thread. That thread
 * records each request's route and body and answers with the JSON registered for that route, or a
 * default body. Each test fills respostas, starts an operation through ComunicacaoTests.Retornos
 * and waits on its Finalizou signal. It then checks the callback values and, through Corpo, the
 * request bodies the provider sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using ValroLin.Fit;
using ValroLin.Fit.Modelos;
using Xunit;
using static ValroLin.Fit.PayGo.Enums;

namespace ValroLin.Tests
{
    /// <summary>
    /// The PayTef provider talks to the local agent its UrlPayTef setting names; these tests point
    /// it at their own listener on a free port and answer each route with the JSON given for it.
    /// </summary>
    public class PayTefTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Route (URL path without surrounding slashes) to the JSON body sent back. Routes missing
        /// from this map get the default reply.
        /// </summary>
        private readonly Dictionary<string, string> respostas = new Dictionary<string, string>();
        /// <summary>
        /// Every request received, as route and raw body in arrival order. The listener thread
        /// appends while tests read, so both sides lock the list.
        /// </summary>
        private readonly List<Tuple<string, string>> pedidos = new List<Tuple<string, string>>();

        public PayTefTests()
        {
            // Binding port 0 makes the OS choose a free port. The port number is read and the
            // socket stopped, so HttpListener can register a prefix on it.
            var porta = new TcpListener(IPAddress.Loopback, 0);
            porta.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)porta.LocalEndpoint).Port + "/";
            porta.Stop();
            // Set before the provider is created, so the provider the test creates afterwards uses
            // this listener's address.
            ValroLin.Fit.Properties.Settings.Default["UrlPayTef"] = url;
            listener.Prefixes.Add(url);
            listener.Start();
            // A background thread, so a GetContext call still blocked at the end does not keep the
            // test process alive.
            new Thread(Atender) { IsBackground = true }.Start();
        }

        private void Atender()
        {
            while (listener.IsListening)
            {
                HttpListenerContext contexto;
                // GetContext throws once Dispose closes the listener; returning then ends the
                // thread.
                try { contexto = listener.GetContext(); } catch { return; }

                // A request to /getStatus/ is stored and looked up under the key getStatus.
                string rota = contexto.Request.Url.AbsolutePath.Trim('/');
                string corpo;
                using (var leitor = new StreamReader(contexto.Request.InputStream))
                    corpo = leitor.ReadToEnd();
                lock (pedidos) pedidos.Add(Tuple.Create(rota, corpo));

                string resposta;
                lock (respostas)
                    respostas.TryGetValue(rota, out resposta);
                // Routes with no registered answer get a reply whose data.status is 0.
                byte[] bytes = Encoding.UTF8.GetBytes(resposta ?? "{\"data\":{\"status\":0}}");
                contexto.Response.ContentType = "application/json";
                // The length is set before writing, so the whole body is sent before Close.
                contexto.Response.ContentLength64 = bytes.Length;
                contexto.Response.OutputStream.Write(bytes, 0, bytes.Length);
                contexto.Response.Close();
            }
        }

        public void Dispose()
        {
            // Closing the listener makes the blocked GetContext throw, which ends the Atender
            // thread.
            listener.Close();
        }

        /// <summary>
        /// Returns the body of the latest request to the route, or null if that route was never
        /// called. Tests use the null to show that a call did not happen.
        /// </summary>
        private string Corpo(string rota)
        {
            lock (pedidos)
                return pedidos.FindLast(p => p.Item1 == rota)?.Item2;
        }

        private static DadosVenda Venda()
        {
            // Each call gives new ids, so tests can match the payment id in requests. Total is
            // 12.34 with zero installments, credit, single payment.
            return new DadosVenda
            {
                IdFaturaTef = Guid.NewGuid(),
                IdFaturaPag = Guid.NewGuid(),
                CNPJ = "12345678000199",
                NomeLoja = "LOJA",
                ValorTotal = 12.34m,
                NumeroParcelas = 0,
                CartaoTipo = TipoCartao.Credito,
                Financiamento = TipoFinanciamento.AVista
            };
        }

        [Fact]
        public void VendaAprovadaPeloAgente()
        {
            // The approved reply nests the fields under data.data.payload. The two acquirer
            // messages become the store receipt and the customer receipt.
            respostas["transactionManagerStart"] = "{\"data\":{\"status\":2,\"message\":\"APROVADA\",\"data\":{\"payload\":" +
                "{\"authorizeCode\":\"654321\",\"acquirerNsu\":\"000777\",\"bandeira\":\"VISA\",\"cardNumber\":\"4444\"," +
                "\"acquirerMessage\":\"VIA LOJA\",\"acquirerMessageTwo\":\"VIA CLIENTE\"}}}}";
            var retornos = new ComunicacaoTests.Retornos();
            var venda = Venda();

            retornos.Criar(Comunicacao.TipoTEF.PayTef).IniciarVenda(venda);

            Assert.True(retornos.Finalizou.Wait(TimeSpan.FromSeconds(30)));
            Assert.Equal(0, retornos.Retorno);
            Assert.Equal("APROVADA", retornos.Mensagem);
            Assert.Equal(StatusTransacao.Confirmada, retornos.Dados.statusTransacao);
            Assert.Equal("000777", retornos.Dados.NSU);
            Assert.Equal("654321", retornos.Dados.CodigoAutorizacao);
            Assert.Equal("VISA", retornos.Dados.Bandeira);
            Assert.Equal("VIA CLIENTE", retornos.Dados.ReciboCliente);
            Assert.Equal("VIA LOJA", retornos.Dados.ReciboEstabelecimento);
            Assert.NotNull(retornos.Dados.Xml);

            // The recorded body shows how the sale was sent: 12.34 becomes amount 1234, zero
            // installments go out as parcels 1, and transactionId is the sale's IdFaturaPag.
            var pedido = JObject.Parse(Corpo("transactionManagerStart"));
            Assert.Equal(1234, (int)pedido["amount"]);
            Assert.Equal(1, (int)pedido["parcels"]);
            Assert.Equal("003000", (string)pedido["processCode"]);
            Assert.Equal(venda.IdFaturaPag.ToString(), (string)pedido["transactionId"]);
            // getStatus was left on the default reply, and no activation request was sent.
            Assert.Null(Corpo("initialize"));
        }

        [Fact]
        public void PendenteEncontradaPeloIdDoPagamentoEnviadoNaVenda()
        {
            var venda = Venda();
            // Two documents come back: a random id marked CANCELED, and the sale's IdFaturaPag
            // marked CONFIRMED. The test expects the second to be chosen by its transactionId.
            respostas["getTransactions"] = "{\"data\":{\"status\":2,\"data\":{\"docs\":[" +
                "{\"transactionId\":\"" + Guid.NewGuid() + "\",\"status\":\"CANCELED\"}," +
                "{\"transactionId\":\"" + venda.IdFaturaPag + "\",\"status\":\"CONFIRMED\",\"acquirerNsu\":\"000888\",\"authorizeCode\":\"123456\"}]}}}";
            var retornos = new ComunicacaoTests.Retornos();

            retornos.Criar(Comunicacao.TipoTEF.PayTef).VerificaTransacaoPendente(venda);

            Assert.True(retornos.Finalizou.Wait(TimeSpan.FromSeconds(30)));
            Assert.Equal(0, retornos.Retorno);
            Assert.Equal(StatusTransacao.Confirmada, retornos.Dados.statusTransacao);
            Assert.Equal("000888", retornos.Dados.NSU);
            // IdFaturaTef comes from the sale passed in, since the agent reply does not contain
            // it.
            Assert.Equal(venda.IdFaturaTef, retornos.Dados.IdFaturaTef);
        }

        [Fact]
        public void VendaNegadaEFinalizadaComAMensagemDoAgente()
        {
            // A reply with status 5 ends the sale with Retorno 1, the agent's message and status
            // Ignorado.
            respostas["transactionManagerStart"] = "{\"data\":{\"status\":5,\"message\":\"SALDO INSUFICIENTE\"}}";
            var retornos = new ComunicacaoTests.Retornos();

            retornos.Criar(Comunicacao.TipoTEF.PayTef).IniciarVenda(Venda());

            Assert.True(retornos.Finalizou.Wait(TimeSpan.FromSeconds(30)));
            Assert.Equal(1, retornos.Retorno);
            Assert.Equal("SALDO INSUFICIENTE", retornos.Mensagem);
            Assert.Equal(StatusTransacao.Ignorado, retornos.Dados.statusTransacao);
        }

        [Fact]
        public void AgenteNaoAtivadoEAtivadoComODocumentoDaLoja()
        {
            // getStatus -1 leads to an initialize call. initialize then fails with status 3, and
            // its message is appended to the activation error text.
            respostas["getStatus"] = "{\"data\":{\"status\":-1}}";
            respostas["initialize"] = "{\"data\":{\"status\":3,\"message\":\"TERMINAL BLOQUEADO\"}}";
            var retornos = new ComunicacaoTests.Retornos();

            retornos.Criar(Comunicacao.TipoTEF.PayTef).IniciarVenda(Venda());

            Assert.True(retornos.Finalizou.Wait(TimeSpan.FromSeconds(30)));
            Assert.Equal(1, retornos.Retorno);
            Assert.Equal("Erro ao Iniciar a Transação. Detalhe: Não foi possível realizar a ativação. TERMINAL BLOQUEADO", retornos.Mensagem);
            // The activation request carries the sale's CNPJ in the document field.
            Assert.Equal("12345678000199", (string)JObject.Parse(Corpo("initialize"))["document"]);
            // The sale is not started after a failed activation.
            Assert.Null(Corpo("transactionManagerStart"));
        }

        [Fact]
        public void VendaSemDocumentoNaoChamaOAgente()
        {
            var retornos = new ComunicacaoTests.Retornos();
            var venda = Venda();
            // A document holding only a space counts as missing. No request of any kind reaches
            // the listener, not even getStatus.
            venda.CNPJ = " ";

            retornos.Criar(Comunicacao.TipoTEF.PayTef).IniciarVenda(venda);

            Assert.True(retornos.Finalizou.Wait(TimeSpan.FromSeconds(30)));
            Assert.Contains("Documento do Lojista não Informado", retornos.Mensagem);
            lock (pedidos) Assert.Empty(pedidos);
        }
    }
}
