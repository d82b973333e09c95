using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using TorleRix.Util;

namespace CyveLix.Tests
{
    /// <summary>Uma requisição recebida pelo servidor local.</summary>
    public class Requisicao
    {
        public string Metodo;
        public string Caminho;
        public NameValueHeaders Cabecalhos;
        public byte[] Corpo;
        /// <summary>
        /// The body is always decoded as UTF-8, whatever charset the request declares.
        /// </summary>
        public string Texto => Encoding.UTF8.GetString(Corpo);
    }

    public class NameValueHeaders : Dictionary<string, string>
    {
        /// <summary>
        /// Case-insensitive keys let tests look up "Content-Type" or "SOAPAction" whatever casing
        /// the client sent.
        /// </summary>
        public NameValueHeaders() : base(StringComparer.OrdinalIgnoreCase) { }
    }

    /// <summary>Resposta que o teste manda o servidor local devolver.</summary>
    public class Resposta
    {
        public int Status = 200;
        public string ContentType = "text/xml; charset=utf-8";
        /// <summary>
        /// The default reply is an empty body with status 200.
        /// </summary>
        public byte[] Corpo = new byte[0];
        public Dictionary<string, string> Cabecalhos = new Dictionary<string, string>();

        public static Resposta Texto(string xTexto, string xContentType, int xStatus = 200)
        {
            return new Resposta { Status = xStatus, ContentType = xContentType, Corpo = Encoding.UTF8.GetBytes(xTexto) };
        }
    }

    /// <summary>
    /// Servidor HTTP em 127.0.0.1, numa porta livre, que guarda cada requisição e responde com o
    /// que o teste definir.
    /// </summary>
    public sealed class ServidorLocal : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Func<Requisicao, Resposta> responder;
        public readonly ConcurrentQueue<Requisicao> Recebidas = new ConcurrentQueue<Requisicao>();
        public readonly int Porta;
        public string Url => "http://127.0.0.1:" + Porta + "/";

        public ServidorLocal(Func<Requisicao, Resposta> xResponder)
        {
            responder = xResponder;
            // Binding port 0 lets the OS choose a free port. It is released at once so that
            // HttpListener can take it.
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            Porta = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();
            listener.Prefixes.Add(Url);
            listener.Start();
            // Requests are handled on a background loop, one at a time, until the listener is
            // closed.
            Task.Run(() => Atender());
        }

        public Requisicao Unica => Recebidas.Single();

        private void Atender()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                // GetContext throws once Dispose closes the listener, and that ends the loop.
                try { ctx = listener.GetContext(); }
                catch { return; }

                var req = new Requisicao { Metodo = ctx.Request.HttpMethod, Caminho = ctx.Request.Url.AbsolutePath, Cabecalhos = new NameValueHeaders() };
                foreach (string h in ctx.Request.Headers) { req.Cabecalhos[h] = ctx.Request.Headers[h]; }
                using (var ms = new MemoryStream())
                {
                    ctx.Request.InputStream.CopyTo(ms);
                    req.Corpo = ms.ToArray();
                }
                // The request is queued before the reply is written, so it is already in Recebidas
                // when the client call returns.
                Recebidas.Enqueue(req);

                Resposta resp;
                try { resp = responder(req); }
                catch (Exception ex) { resp = Resposta.Texto(ex.ToString(), "text/plain", 599); }

                ctx.Response.StatusCode = resp.Status;
                ctx.Response.ContentType = resp.ContentType;
                foreach (var h in resp.Cabecalhos) { ctx.Response.Headers[h.Key] = h.Value; }
                // The length is set before writing so that the reply is not sent chunked.
                ctx.Response.ContentLength64 = resp.Corpo.Length;
                ctx.Response.OutputStream.Write(resp.Corpo, 0, resp.Corpo.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    /// <summary>Leitura e montagem dos envelopes SOAP 1.1 (document/literal) dos serviços ASMX.</summary>
    public static class Soap
    {
        private static readonly XNamespace Env = "http://schemas.xmlsoap.org/soap/envelope/";

        /// <summary>O elemento da operação dentro do Body da requisição.</summary>
        public static XElement Operacao(Requisicao xReq)
        {
            // Single throws unless the Body holds exactly one operation element.
            return XDocument.Parse(xReq.Texto).Root.Element(Env + "Body").Elements().Single();
        }

        public static string Valor(XElement xOperacao, string xNome)
        {
            // Single throws if the parameter is missing or repeated, so every test checks that it
            // was sent exactly once.
            return xOperacao.Elements().Single(e => e.Name.LocalName == xNome).Value;
        }

        /// <summary>O XML compactado que o cliente mandou em xBytesParametros.</summary>
        public static XElement ParametrosZip(XElement xOperacao)
        {
            byte[] bytes = Convert.FromBase64String(Valor(xOperacao, "xBytesParametros"));
            // The parameters arrive as base64 text of a compressed UTF-8 XML document, so they are
            // undone in that order.
            return XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(bytes)));
        }

        /// <summary>
        /// Resposta de uma operação: o retorno (compactado quando é XML, omitido quando null)
        /// seguido dos parâmetros de saída na ordem dada.
        /// </summary>
        public static Resposta Retorno(string xNamespace, string xOperacao, object xResultado, params (string nome, object valor)[] xSaidas)
        {
            XNamespace ns = xNamespace;
            var resp = new XElement(ns + (xOperacao + "Response"));
            if (xResultado is XElement xml)
            {
                // An XElement result is sent as base64 of the compressed XML without formatting,
                // the form the clients unpack. Strings and other values are sent as plain text.
                xResultado = Convert.ToBase64String(Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xml.ToString(SaveOptions.DisableFormatting))));
            }
            // A null result leaves the Result element out, which is how a refusal with no data
            // reaches the client.
            if (xResultado != null) { resp.Add(new XElement(ns + (xOperacao + "Result"), xResultado)); }
            foreach (var s in xSaidas) { resp.Add(new XElement(ns + s.nome, s.valor)); }
            var doc = new XDocument(new XElement(Env + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Env.NamespaceName), new XElement(Env + "Body", resp)));
            // XDocument.ToString omits the XML declaration, so it is prepended here.
            return Resposta.Texto("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + doc.ToString(SaveOptions.DisableFormatting), "text/xml; charset=utf-8");
        }

        public static Resposta Falha(string xMensagem)
        {
            var doc = new XDocument(new XElement(Env + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Env.NamespaceName),
                new XElement(Env + "Body", new XElement(Env + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", xMensagem)))));
            // A fault is returned with status 500 and the soap:Server faultcode, as SOAP 1.1
            // servers do.
            return Resposta.Texto("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + doc.ToString(SaveOptions.DisableFormatting), "text/xml; charset=utf-8", 500);
        }
    }
}
