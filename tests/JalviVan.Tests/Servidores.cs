/*
 * Local HTTP test double. ServidorHttp binds a listener to a free loopback port and serves
 * requests one at a time on a background thread. It records each request as a Pedido and answers
 * with the status, body and content type its handler returns. Tests read Recebidos directly or
 * call Proximo, which waits up to ten seconds for the next recorded request.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace JalviVan.Tests
{
    /// <summary>A request as the local listener received it.</summary>
    public class Pedido
    {
        public string Metodo;
        public string Caminho;
        public string Corpo;
        public WebHeaderCollection Cabecalhos;
    }

    /// <summary>
    /// HTTP listener on 127.0.0.1 and a free port: answers each request with the handler's
    /// status and body and keeps what it received.
    /// </summary>
    public sealed class ServidorHttp : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// The handler's tuple is the status code, the body text sent as UTF-8 and the content
        /// type, in that order.
        /// </summary>
        private readonly Func<Pedido, Tuple<int, string, string>> _resposta;
        /// <summary>
        /// Thread-safe queue shared by the listener thread and the test; Proximo takes items from
        /// it, so a taken request is no longer in the queue.
        /// </summary>
        public readonly BlockingCollection<Pedido> Recebidos = new BlockingCollection<Pedido>();
        public readonly string Url;

        public ServidorHttp(Func<Pedido, Tuple<int, string, string>> resposta)
        {
            _resposta = resposta;
            // HttpListener prefixes must end in a slash.
            Url = "http://127.0.0.1:" + PortaLivre() + "/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            new Thread(Atender) { IsBackground = true }.Start();
        }

        public static int PortaLivre()
        {
            // Port 0 lets the system pick a free port; the listener is stopped at once and only
            // the number is kept.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int porta = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return porta;
        }

        private void Atender()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                // GetContext throws once Dispose closes the listener, and the loop then ends
                // without an error.
                try { ctx = _listener.GetContext(); } catch { return; }
                // The body is read to the end before the handler runs, so handlers can inspect
                // Corpo.
                Pedido p = new Pedido
                {
                    Metodo = ctx.Request.HttpMethod,
                    Caminho = ctx.Request.Url.PathAndQuery,
                    Cabecalhos = new WebHeaderCollection { ctx.Request.Headers },
                    Corpo = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd()
                };
                Recebidos.Add(p);
                Tuple<int, string, string> r = _resposta(p);
                byte[] corpo = Encoding.UTF8.GetBytes(r.Item2);
                ctx.Response.StatusCode = r.Item1;
                ctx.Response.ContentType = r.Item3;
                // The length comes from the encoded byte count, not the string length, since UTF-8
                // can use more than one byte per char.
                ctx.Response.ContentLength64 = corpo.Length;
                ctx.Response.OutputStream.Write(corpo, 0, corpo.Length);
                ctx.Response.Close();
            }
        }

        public Pedido Proximo()
        {
            Pedido p;
            // TryTake blocks for up to 10000 ms; on timeout the assertion fails the test with the
            // message instead of hanging.
            Assert.True(Recebidos.TryTake(out p, 10000), "o servidor local não recebeu o pedido");
            return p;
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
