/*
 * Tests the HTTP helpers of ComunicacaoApi against an HttpListener on the loopback address. Each
 * test queues one canned reply with Responder and then calls the client. The listener task records
 * the method, path, content type and body of the request into public fields, which the test reads
 * after the call returns. The six-element result carries the typed reply, the typed error, the
 * status, a dynamic copy of the body and a flag saying whether the success type was filled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using SeltaTix.Shared.Util;
using Xunit;

namespace SeltaTix.Tests
{
    /// <summary>
    /// Resposta is the body type used for requests and replies, and Erro is the type the error body
    /// is read into.
    /// </summary>
    public class Resposta { public string Nome { get; set; } public int Quantidade { get; set; } }
    public class Erro { public string Mensagem { get; set; } }

    /// <summary>HTTP client helpers of the order hub API, against a listener on 127.0.0.1.</summary>
    public class ComunicacaoApiTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string url;
        public string Metodo, Corpo, Caminho, ContentType;

        public ComunicacaoApiTests()
        {
            // Binding to port 0 makes the system pick a free port. The port is read and then
            // released so that HttpListener can take it.
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            var porta = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();
            url = $"http://127.0.0.1:{porta}/api/";
            listener.Prefixes.Add(url);
            listener.Start();
        }

        private void Responder(int status, string json)
        {
            // The task serves exactly one request. A test that made two calls would leave the
            // second one waiting.
            Task.Run(() =>
            {
                var ctx = listener.GetContext();
                Metodo = ctx.Request.HttpMethod;
                Caminho = ctx.Request.Url.AbsolutePath;
                ContentType = ctx.Request.ContentType;
                // The request body is read before the reply is sent, so Corpo is filled by the
                // time the client has its reply.
                using (var leitor = new StreamReader(ctx.Request.InputStream)) Corpo = leitor.ReadToEnd();
                var bytes = Encoding.UTF8.GetBytes(json);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "application/json";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            });
        }

        [Fact]
        public void Get_LeRespostaTipada()
        {
            Responder(200, "{\"Nome\":\"Loja\",\"Quantidade\":3}");
            var cliente = new ComunicacaoApi(new Uri(url)).Registro_GerarHttpCliente();
            // The fourth element is not checked here.
            var (resposta, erro, status, _, dinamico, convertido) = cliente.Get<Resposta, Erro>("pedidos");

            Assert.Equal("GET", Metodo);
            Assert.Equal("/api/pedidos", Caminho);
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.True(convertido);
            Assert.Null(erro);
            Assert.NotNull(dinamico);
            Assert.Equal("Loja", resposta.Nome);
            Assert.Equal(3, resposta.Quantidade);
        }

        [Fact]
        public void Post_EnviaJsonELeErro()
        {
            Responder(400, "{\"Mensagem\":\"pedido inválido\"}");
            var cliente = new ComunicacaoApi(new Uri(url)).Registro_GerarHttpCliente();
            // A 400 status leaves resposta null and fills erro from the body instead.
            var (resposta, erro, status, _, _, convertido) = cliente.Post<Resposta, Erro>("pedidos", new Resposta { Nome = "X", Quantidade = 1 }, false);

            Assert.Equal("POST", Metodo);
            Assert.StartsWith("application/json", ContentType);
            // The expected text has a space after the colon, so the body has to be serialized with
            // that spacing.
            Assert.Contains("\"Nome\": \"X\"", Corpo);
            Assert.Equal(HttpStatusCode.BadRequest, status);
            Assert.False(convertido);
            Assert.Null(resposta);
            Assert.Equal("pedido inválido", erro.Mensagem);
        }

        [Fact]
        public void Post_FormularioUrlEncoded()
        {
            Responder(200, "{}");
            var cliente = new ComunicacaoApi(new Uri(url)).Registro_GerarHttpCliente();
            // A list of key/value pairs is sent as a form instead of JSON.
            cliente.Post<Resposta, Erro>("token", new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("grant_type", "client credentials") });

            Assert.StartsWith("application/x-www-form-urlencoded", ContentType);
            // The space in the value is encoded as "+".
            Assert.Equal("grant_type=client+credentials", Corpo);
        }

        [Fact]
        public void RespostaQueNaoEJson_LevantaComunicacaoException()
        {
            Responder(200, "<html>");
            var cliente = new ComunicacaoApi(new Uri(url)).Registro_GerarHttpCliente();
            // A reply that is not JSON must raise an exception rather than return a result with
            // empty fields.
            Assert.ThrowsAny<Exception>(() => cliente.Get<Resposta, Erro>("pedidos"));
        }

        public void Dispose() => listener.Close();
    }
}
