using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Ecommerce.Tests
{
    /// <summary>Order hub API on 127.0.0.1 for the tests: answers each request from a route function and records it.</summary>
    public sealed class ServidorPedidos : IDisposable
    {
        public class Requisicao
        {
            public string Metodo, Caminho, Consulta, Corpo, Authorization;
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly Func<Requisicao, (int, string)> rotas;
        private readonly Thread thread;
        public readonly List<Requisicao> Recebidas = new List<Requisicao>();
        public readonly Uri Url;

        public ServidorPedidos(Func<Requisicao, (int, string)> rotas)
        {
            this.rotas = rotas;
            // Port 0 lets the system pick a free port; the listener is stopped at once so
            // HttpListener can bind that port.
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            int porta = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();
            Url = new Uri($"http://127.0.0.1:{porta}/");
            listener.Prefixes.Add(Url.ToString());
            listener.Start();
            thread = new Thread(Atender) { IsBackground = true };
            thread.Start();
        }

        private void Atender()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                // Once the listener is closed GetContext throws, and returning here ends the
                // thread.
                try { ctx = listener.GetContext(); } catch { return; }
                var req = new Requisicao
                {
                    Metodo = ctx.Request.HttpMethod,
                    Caminho = ctx.Request.Url.AbsolutePath,
                    Consulta = Uri.UnescapeDataString(ctx.Request.Url.Query),
                    Authorization = ctx.Request.Headers["Authorization"]
                };
                // The body is read to the end before the route runs, so routes and tests can
                // inspect Corpo.
                using (var leitor = new StreamReader(ctx.Request.InputStream)) req.Corpo = leitor.ReadToEnd();
                // Recorded in arrival order before the route runs; tests index these by position.
                lock (Recebidas) Recebidas.Add(req);
                var (status, json) = rotas(req);
                // A null JSON reply becomes an empty body.
                var bytes = Encoding.UTF8.GetBytes(json ?? string.Empty);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "application/json";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                // Closing the response sends it to the client.
                ctx.Response.Close();
            }
        }

        public void Dispose() => listener.Close();
    }
}
