/*
 * Checks how Consultas.Registro_EnvWS sends a fueling file to the reception web service. A local
 * HttpListener plays the SOAP service, so the tests can see both the request and the response. The
 * service is reached through the static Sinc.WsEnvio address, which each test sets first. The
 * request's parameters arrive as compressed, base64-encoded XML. The reply carries a similarly
 * encoded result plus a number and a text, and the caller exposes these as the returned id,
 * RetNumero and RetTexto.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using TorleRix.Util;
using Xunit;
using Sinc = TorsaNo.Classe.code.clSincronizacao;

namespace TorsaNo.Tests
{
    public class RecepcaoTests
    {
        static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace ns = "http://zenlenex.net.br/";

        /// <summary>
        /// Local reception web service: answers one envArqIntegracao call with the given result
        /// and keeps the request.
        /// </summary>
        sealed class Recepcao : IDisposable
        {
            /// <summary>
            /// Owned by this object. Closing it in Dispose ends the serving thread.
            /// </summary>
            readonly HttpListener listener = new HttpListener();
            public string Url { get; }
            public XElement Integracao { get; private set; }
            public string Senha { get; private set; }
            /// <summary>
            /// Counts requests received. The properties are written on the listener thread and read
            /// by the test after the call returns.
            /// </summary>
            public int Chamadas { get; private set; }

            public Recepcao(Guid? xIdRecepcao, int xRetNumero, string xRetTexto)
            {
                Url = "http://127.0.0.1:" + Ambiente.PortaLivre() + "/recepcao/";
                listener.Prefixes.Add(Url);
                listener.Start();
                // Serves requests one at a time until the listener is closed. GetContext then
                // throws one of the two caught exceptions and the thread ends.
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            var ctx = listener.GetContext();
                            Chamadas++;
                            // Each request must contain exactly one envArqIntegracao element in
                            // the service namespace; Single throws otherwise.
                            XElement pedido = XElement.Load(ctx.Request.InputStream).Descendants(ns + "envArqIntegracao").Single();
                            Senha = pedido.Element(ns + "xSenha").Value;
                            // Undoes the sender's encoding: base64 to bytes, then decompression,
                            // then UTF-8 text, then XML.
                            Integracao = XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(Convert.FromBase64String(pedido.Element(ns + "xBytesParametros").Value))));

                            var resposta = new XElement(ns + "envArqIntegracaoResponse");
                            // With no id given, the result element is left out, which is how a
                            // refusal is simulated.
                            if (xIdRecepcao != null)
                                resposta.Add(new XElement(ns + "envArqIntegracaoResult", Convert.ToBase64String(Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(
                                    new XElement("retorno", new XElement("idRecepcao", xIdRecepcao)).ToString())))));
                            // The number and text are always sent, whatever the result.
                            resposta.Add(new XElement(ns + "xRetNumero", xRetNumero), new XElement(ns + "xRetTexto", xRetTexto));
                            byte[] corpo = Encoding.UTF8.GetBytes(new XElement(soap + "Envelope", new XElement(soap + "Body", resposta)).ToString());
                            ctx.Response.ContentType = "text/xml; charset=utf-8";
                            ctx.Response.OutputStream.Write(corpo, 0, corpo.Length);
                            ctx.Response.Close();
                        }
                    }
                    catch (HttpListenerException) { }
                    catch (ObjectDisposedException) { }
                }) { IsBackground = true }.Start();
            }

            public void Dispose()
            {
                listener.Close();
            }
        }

        [Fact]
        public void Fueling_file_goes_to_the_reception_service_zipped_with_token_and_returns_its_id()
        {
            // chave goes out as ChaveTerminal and idMov goes out as IdReg.
            Guid idRecepcao = Guid.NewGuid(), chave = Guid.NewGuid(), idMov = Guid.NewGuid();
            var arquivo = new XElement("abastecidas", new XElement("tbPostoReceberLog", new XAttribute("idChave", chave)));
            using (var ws = new Recepcao(idRecepcao, 0, "Arquivo recebido"))
            {
                Sinc.WsEnvio = ws.Url;
                var consultas = new Sinc.Consultas();

                // The three -1 arguments appear below as IdLoja, IdCaixa and NumCaixa, in that
                // order.
                Guid? id = consultas.Registro_EnvWS("lmc01", -1, -1, -1, chave, idMov, Sinc.TpSync.Abastecimentos, Sinc.TpComunicacao.Abastecimentos, arquivo);

                Assert.Equal(idRecepcao, id);
                Assert.Equal(0, consultas.RetNumero);
                Assert.Equal("Arquivo recebido", consultas.RetTexto);
                // The password element must carry exactly this token string.
                Assert.Equal("YOUR_WS_TOKEN", ws.Senha);
                var x = ws.Integracao;
                Assert.Equal("xmlIntegracao", x.Name.LocalName);
                Assert.Equal("lmc01", x.Element("Dominio").Value);
                Assert.Equal("-1", x.Element("IdLoja").Value);
                Assert.Equal("-1", x.Element("IdCaixa").Value);
                Assert.Equal("-1", x.Element("NumCaixa").Value);
                Assert.Equal(chave.ToString(), x.Element("ChaveTerminal").Value);
                Assert.Equal(idMov.ToString(), x.Element("IdReg").Value);
                // For Abastecimentos, both the sync type and the communication type are sent as 5.
                Assert.Equal("5", x.Element("TpLanc").Value);
                Assert.Equal("5", x.Element("TpArqXml").Value);
                // The file is carried unchanged as the only child of ArquivoXml.
                Assert.True(XNode.DeepEquals(arquivo, x.Element("ArquivoXml").Elements().Single()));
            }
        }

        [Fact]
        public void Refusal_of_the_reception_service_reaches_the_caller()
        {
            using (var ws = new Recepcao(null, 1, "Chave inválida"))
            {
                Sinc.WsEnvio = ws.Url;
                var consultas = new Sinc.Consultas();

                // A missing result together with xRetNumero 1 makes the call return null, and the
                // service's text reaches RetTexto unchanged.
                Assert.Null(consultas.Registro_EnvWS("lmc01", -1, -1, -1, null, null, Sinc.TpSync.Abastecimentos, Sinc.TpComunicacao.Abastecimentos, new XElement("abastecidas")));
                Assert.Equal(1, consultas.RetNumero);
                Assert.Equal("Chave inválida", consultas.RetTexto);
                // A null record id leaves the IdReg element out of the request.
                Assert.Null(ws.Integracao.Element("IdReg"));

                // An empty domain is rejected before any request is made, so the call count stays
                // at 1.
                Assert.Null(consultas.Registro_EnvWS("", -1, -1, -1, null, null, Sinc.TpSync.Abastecimentos, Sinc.TpComunicacao.Abastecimentos, new XElement("abastecidas")));
                Assert.Equal("O domínio é obrigatório.", consultas.RetTexto);
                Assert.Equal(1, ws.Chamadas);
            }
        }

        [Fact]
        public void Unreachable_reception_service_is_an_error()
        {
            // A free port with nothing listening, so the connection is refused.
            Sinc.WsEnvio = "http://127.0.0.1:" + Ambiente.PortaLivre() + "/recepcao/";
            var consultas = new Sinc.Consultas();

            Assert.Null(consultas.Registro_EnvWS("lmc01", -1, -1, -1, null, null, Sinc.TpSync.Abastecimentos, Sinc.TpComunicacao.Abastecimentos, new XElement("abastecidas")));
            Assert.Equal(1, consultas.RetNumero);
        }
    }
}
