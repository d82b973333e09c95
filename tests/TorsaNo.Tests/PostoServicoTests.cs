using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using System.Xml.Linq;
using TorsaNo.Classe;
using TorsaNo.Classe.servicos;
using Xunit;

namespace TorsaNo.Tests
{
    public class PostoServicoTests
    {
        /// <summary>
        /// Hosts servicos.Posto on a local port with the binding the service opens in OnStart.
        /// </summary>
        static ServiceHost Hospedar(out IPosto xCliente)
        {
            // The path and binding settings match what the service opens in OnStart. The caller
            // owns the returned host and must abort it.
            string url = "http://127.0.0.1:" + Ambiente.PortaLivre() + "/posto/";
            var host = new ServiceHost(typeof(Posto), new Uri(url));
            host.Description.Behaviors.Add(new ServiceMetadataBehavior { HttpGetEnabled = true });
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
            binding.Security.Mode = BasicHttpSecurityMode.None;
            host.AddServiceEndpoint(typeof(IPosto), binding, url);
            host.Open();
            // The client uses the same binding instance as the endpoint, so message size and
            // security settings agree on both sides.
            xCliente = new ChannelFactory<IPosto>(binding, new EndpointAddress(url)).CreateChannel();
            return host;
        }

        [Fact]
        public void Client_reads_nozzle_status_and_switches_automation()
        {
            using (var amb = new Ambiente())
            {
                // Service instances reach the controller only through this static field.
                clPosto.Concentrador = amb.Posto;
                var host = Hospedar(out IPosto cliente);
                try
                {
                    // On this call, 0 means the controller answered.
                    Assert.Equal(0, cliente.Proc_TesteComunicacaoConcentrador());

                    string xml = cliente.LocalizarStatus(out string texto, out int numero);
                    Assert.Equal(0, numero);
                    var stat = XElement.Parse(xml).Elements("stat").ToList();
                    Assert.Equal(32, stat.Count);
                    Assert.Equal("0", stat[0].Element("Status").Value);
                    Assert.Equal("9", stat[31].Element("Status").Value);

                    // Switching automation on changes this call's result from 1 to 2 and sets
                    // BloqueiaAutomacao on the link.
                    Assert.Equal(1, cliente.Proc_TesteComunicacao());
                    Assert.True(cliente.Proc_AlterarStatusAutomacao(true, out texto, out numero));
                    Assert.Equal(2, cliente.Proc_TesteComunicacao());
                    Assert.True(amb.Posto.BloqueiaAutomacao);
                }
                finally
                {
                    host.Abort();
                }
            }
        }

        [Fact]
        public void Price_table_is_queued_by_revision_and_sent_by_the_polling_thread()
        {
            using (var amb = new Ambiente())
            {
                clPosto.Concentrador = amb.Posto;
                // An empty stored table makes every nozzle in the first upload count as changed.
                clPosto.XmlAtuBicos = new XElement("root");
                var host = Hospedar(out IPosto cliente);
                try
                {
                    string tabela = "<bicos><bico><codBico>04</codBico><vUnCom>5.990</vUnCom><dhRevisao>{0}</dhRevisao></bico>"
                        + "<bico><codBico>05</codBico><vUnCom>6.490</vUnCom><dhRevisao>{1}</dhRevisao></bico></bicos>";
                    // Both nozzles have the same revision here, so both are queued.
                    Assert.True(cliente.Proc_AlterarTodosPrecos(string.Format(tabela, "2026-12-01T00:00:00", "2026-12-01T00:00:00"), out string texto, out int numero), texto);
                    Assert.Equal(2, amb.Posto.PrecosAtualizar.Count);

                    // Only the nozzle whose revision is newer than the stored table is queued again.
                    amb.Posto.PrecosAtualizar.Clear();
                    Assert.True(cliente.Proc_AlterarTodosPrecos(string.Format(tabela, "2026-12-02T00:00:00", "2026-12-01T00:00:00"), out texto, out numero), texto);
                    Assert.Equal("04", amb.Posto.PrecosAtualizar.Single().NBico);

                    // An unparsable table is rejected with error number 1, and nothing new is
                    // queued.
                    Assert.False(cliente.Proc_AlterarTodosPrecos("<bicos>", out texto, out numero));
                    Assert.Equal(1, numero);

                    // The price command is written in the station's culture (decimal comma).
                    CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("pt-BR");
                    amb.Posto.IniciarVerificacaoAbastecimento();
                    Ambiente.Aguardar(() => amb.Controlador.Preco("04") == 5.99m);
                    Assert.Equal(5.99m, amb.Controlador.Preco("04"));
                    Assert.Empty(amb.Posto.PrecosAtualizar);
                    Assert.Contains("&M04L" + TorsaNo.Classe.code.ComunicacaoConcentrador.retCheckSum("&M04L"), amb.Controlador.Recebidos);
                }
                finally
                {
                    // The default culture is process-wide, so it is reset to keep other tests
                    // unaffected.
                    CultureInfo.DefaultThreadCurrentCulture = null;
                    // The polling thread has no stop of its own.
                    ((Thread)typeof(ComunicacaoPosto).GetField("thEnviarComandos", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(amb.Posto))?.Abort();
                    host.Abort();
                }
            }
        }

        [Fact]
        public void Controller_that_does_not_answer_fails_the_link_test()
        {
            // The listener accepts TCP connections but never reads or replies, so the link opens
            // but every command times out.
            var mudo = new TcpListener(IPAddress.Loopback, 0);
            mudo.Start();
            var posto = new ComunicacaoPosto();
            try
            {
                clPosto.PortaSerial = "127.0.0.1";
                clPosto.BaudRate = ((IPEndPoint)mudo.LocalEndpoint).Port;
                clPosto.TempoAtualizacao = 20;
                // A short timeout keeps the failed test command quick.
                clPosto.TimeoutComando = 300;
                clPosto.LogConcentrador = 0;
                Assert.True(posto.IniciarConexao(ComunicacaoPosto.TpComunicacao.Rede), posto.RetTexto);
                clPosto.Concentrador = posto;

                // The service is called directly, without a host. A result of 1 means the
                // controller gave no valid reply.
                Assert.Equal(1, new Posto().Proc_TesteComunicacaoConcentrador());
            }
            finally
            {
                posto.FecharConexao();
                mudo.Stop();
            }
        }

        [Fact]
        public void Database_operations_report_the_failure_to_the_client()
        {
            // Nothing listens on port 1, and the short connect timeout makes the failure quick.
            clPosto.StringConexao = "Data Source=127.0.0.1,1;Initial Catalog=dbtorsano;User ID=sa;Password=x;Connect Timeout=2";
            var host = Hospedar(out IPosto cliente);
            try
            {
                // A failed query returns null, with error number 1 and a non-empty message in the
                // out parameters.
                Assert.Null(cliente.LocalizarOpAbast("04", out string texto, out int numero));
                Assert.Equal(1, numero);
                Assert.False(string.IsNullOrEmpty(texto));
            }
            finally
            {
                host.Abort();
            }
        }
    }
}
