/*
 * Hosts the pump-station WCF service in-process on a free loopback port and drives it through the
 * generated PostoClient with the binding the POS uses. The test environment's Posto is set as the
 * static concentrator. The calls run in order: communication and status checks, then automation
 * blocking, a price table and a totalizer request, whose effects are read back from that
 * concentrator. Last come two database lookups, made after the static connection string is pointed
 * at a closed port.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml.Linq;
using JalviVan.Fit.wsPosto;
using TorsaNo.Classe;
using TorsaNo.Classe.servicos;
using TorsaNo.Tests;
using Xunit;

namespace JalviVan.Fit.Tests
{
    public class PostoClientTests
    {
        [Fact]
        public void Pump_client_reaches_the_pump_service_operations()
        {
            using (var amb = new Ambiente())
            {
                // clPosto members are reached through the type, so they are static and are set
                // before host.Open; the service instance the host creates then sees this test's
                // concentrator and an empty root element for XmlAtuBicos.
                clPosto.Concentrador = amb.Posto;
                clPosto.XmlAtuBicos = new XElement("root");
                string url = "http://127.0.0.1:" + Ambiente.PortaLivre() + "/posto/";
                var host = new ServiceHost(typeof(Posto), new Uri(url));
                host.Description.Behaviors.Add(new ServiceMetadataBehavior { HttpGetEnabled = true });
                host.AddServiceEndpoint(typeof(TorsaNo.Classe.servicos.IPosto), new BasicHttpBinding(), url);
                host.Open();
                // The binding the POS opens (Configuracoes.PostoServer).
                var cliente = new PostoClient(new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, new EndpointAddress(url));
                try
                {
                    Assert.Equal(0, cliente.Proc_TesteComunicacaoConcentrador());
                    string status = cliente.LocalizarStatus(out string texto, out int numero);
                    Assert.True(numero == 0, texto);
                    Assert.Equal(32, XElement.Parse(status).Elements("stat").Count());

                    Assert.True(cliente.Proc_AlterarStatusAutomacao(true, out texto, out numero));
                    Assert.True(amb.Posto.BloqueiaAutomacao);
                    // Once automation is blocked, the plain communication test is expected to
                    // return 2, where the concentrator check before it returned 0.
                    Assert.Equal(2, cliente.Proc_TesteComunicacao());

                    string tabela = "<bicos><bico><codBico>04</codBico><vUnCom>5.990</vUnCom><dhRevisao>2026-12-01T00:00:00</dhRevisao></bico></bicos>";
                    Assert.True(cliente.Proc_AlterarTodosPrecos(tabela, out texto, out numero), texto);
                    // The table holds one bico with codBico 04, and that code is expected as the
                    // single entry of the concentrator's PrecosAtualizar list.
                    Assert.Equal("04", amb.Posto.PrecosAtualizar.Single().NBico);

                    Assert.True(cliente.Proc_RecolherEncerrantes(new[] { "04", "05" }, out texto, out numero), texto);
                    Assert.Equal(new[] { "04", "05" }, amb.Posto.BuscaEncerrantes);

                    // With no database the service answers the failure, and the client hands it on.
                    clPosto.StringConexao = "Data Source=127.0.0.1,1;Initial Catalog=dbtorsano;User ID=sa;Password=x;Connect Timeout=2";
                    // Port 1 on loopback with Connect Timeout=2 makes the connection fail fast;
                    // the failure comes back as a null or false result with numero 1.
                    Assert.Null(cliente.LocalizarOpAbast("04", out texto, out numero));
                    Assert.Equal(1, numero);
                    Assert.False(cliente.Proc_AbastecimentoPendente(out texto, out numero));
                    Assert.Equal(1, numero);
                }
                finally
                {
                    // Abort drops the channel and the host at once, without the graceful close
                    // handshake, so teardown does not wait on either after a failed assertion.
                    cliente.Abort();
                    host.Abort();
                }
            }
        }
    }
}
