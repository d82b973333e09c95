/*
 * Checks the service's settings loading and startup. Comunicacao.CarregarXML fills clPosto's
 * static fields from an XML file, writing a default file first if none exists.
 * Registro_ConfigurarConcentrador and then Registro_IniciarConcentrador open the controller link
 * from those fields. The database check is also expected to report an unreachable server as a
 * failure with a message.
 */
using System.IO;
using System.Xml.Linq;
using TorsaNo.Classe;
using TorsaNo.Service.code;
using Xunit;

namespace TorsaNo.Tests
{
    public class ServicoTests
    {
        [Fact]
        public void Missing_settings_file_is_written_from_the_default_and_read()
        {
            // A random temporary name, so the file does not exist before the call.
            string arquivo = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            try
            {
                var cfg = new Comunicacao();
                cfg.CarregarXML(arquivo);

                Assert.Equal(0, cfg.RetNumero);
                Assert.True(File.Exists(arquivo));
                // The values below are the defaults written to the new file and then read back.
                Assert.Equal("http://127.0.0.1:8844/posto/", clPosto.UrlService);
                Assert.Equal("127.0.0.1", clPosto.PortaSerial);
                Assert.Equal(1771, clPosto.BaudRate);
                Assert.Equal(500, clPosto.TempoAtualizacao);
                Assert.Equal(5000, clPosto.TimeoutComando);
                Assert.Equal(0, clPosto.TpComunicacao);
                Assert.Contains("Initial Catalog=dbtorsano", clPosto.StringConexao);
                Assert.False(clPosto.BloqueioInicial);
            }
            finally
            {
                File.Delete(arquivo);
            }
        }

        [Fact]
        public void Network_address_in_settings_starts_the_network_link_to_the_controller()
        {
            using (var amb = new Ambiente())
            {
                string arquivo = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
                // The setting names are the file's element names. serial holds the host, baudrate
                // holds the port, and tpcomunicacao 0 selects network.
                new XElement("TorsaNoServer", new XElement("configuracao",
                    new XElement("serial", "127.0.0.1"), new XElement("baudrate", amb.Controlador.Porta),
                    new XElement("tpcomunicacao", 0), new XElement("tempoatualizacao", 20), new XElement("timeout", 2000),
                    new XElement("bloqueioinicial", 1))).Save(arquivo);
                try
                {
                    var cfg = new Comunicacao();
                    cfg.CarregarXML(arquivo);
                    // bloqueioinicial 1 is read as true.
                    Assert.True(clPosto.BloqueioInicial);
                    cfg.Registro_ConfigurarConcentrador();
                    cfg.Registro_IniciarConcentrador();

                    Assert.Equal(0, cfg.RetNumero);
                    // A status reply shows the new link really talks to the controller.
                    Assert.Equal(ComunicacaoPosto.TipoRetornoTratado.Status, clPosto.Concentrador.AtualizarStatusCanais());
                    // Only the service's link is closed here. Disposing Ambiente closes its own
                    // link.
                    clPosto.Concentrador.FecharConexao();
                }
                finally
                {
                    File.Delete(arquivo);
                }
            }
        }

        [Fact]
        public void Database_check_reports_an_unreachable_server()
        {
            // Nothing listens on port 1, and a 2-second connect timeout keeps the check short.
            clPosto.StringConexao = "Data Source=127.0.0.1,1;Initial Catalog=dbtorsano;User ID=sa;Password=x;Connect Timeout=2";
            string retorno = string.Empty;

            // The check returns false and writes the error text into retorno through ref.
            Assert.False(clPosto.Registro_VerificarDatabase(ref retorno));
            Assert.False(string.IsNullOrEmpty(retorno));
        }
    }
}
