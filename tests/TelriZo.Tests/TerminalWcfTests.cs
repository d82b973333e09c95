using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Xml.Linq;
using TelriZo.TerminalServer.Classe.code;
using TelriZo.TerminalServer.Classe.servicos;
using Xunit;

namespace TelriZo.Tests
{
    /// <summary>
    /// The ITerminal service hosted as the Windows service hosts it (BasicHttpBinding) on a free
    /// local port and called through a WCF client. There is no SQL Server here, so each order call
    /// ends at its SQL Server call with the connection taken from TerminalServer.xml.
    /// </summary>
    public class TerminalWcfTests : IDisposable
    {
        private readonly ServiceHost host;
        private readonly ChannelFactory<ITerminal> fabrica;
        private readonly ITerminal terminal;

        public TerminalWcfTests()
        {
            Ambiente.CarregarConfiguracao();
            string url = "http://127.0.0.1:" + Ambiente.PortaLivre() + "/terminal/";
            host = new ServiceHost(typeof(Terminal), new Uri(url));
            host.AddServiceEndpoint(typeof(ITerminal), new BasicHttpBinding(), url);
            Ambiente.EmOutraThread(host.Open);
            fabrica = new ChannelFactory<ITerminal>(new BasicHttpBinding(), new EndpointAddress(url));
            terminal = fabrica.CreateChannel();
        }

        public void Dispose()
        {
            try { fabrica.Close(); } catch { fabrica.Abort(); }
            Ambiente.EmOutraThread(host.Close);
        }

        [Fact]
        public void PedidosComandasEMesasChegamAoSqlServer()
        {
            Assert.Contains("127.0.0.1", Configuracoes.CfgTerminal.StringConexaoLocal);
            Assert.Contains("dbsaurus_sync", Configuracoes.CfgTerminal.StringConexaoLocal);

            int idPedido = terminal.PedidoSalvar("garcom", "C001", out string texto, out int numero);
            Assert.Equal(0, idPedido);
            Assert.Equal(1, numero);
            Assert.False(string.IsNullOrEmpty(texto));

            int idComanda = terminal.LocalizarPedidoComandaAberta("garcom", "c7", out texto, out numero);
            Assert.Equal(0, idComanda);
            Assert.Equal(1, numero);

            // The table, guest-count and customer calls report the failed lookup of the order in
            // their text and result code, and the table call returns no id.
            int idMesa = terminal.PedidoSalvarMesa(10, 4, out string textoMesa, out numero);
            Assert.Equal(0, idMesa);
            Assert.Equal(texto, textoMesa);
            Assert.Equal(1, numero);

            terminal.PedidoSalvarNroCliente(10, 4, out textoMesa, out numero);
            Assert.Equal(texto, textoMesa);
            Assert.Equal(1, numero);

            Assert.False(terminal.PedidoSalvarCliente("garcom", 10, "", "Ana", out textoMesa, out numero));
            Assert.Equal(texto, textoMesa);
            Assert.Equal(1, numero);
        }

        [Fact]
        public void PedidoSemNumeroNaoVaiAoBanco()
        {
            terminal.PedidoSalvarComanda("garcom", 0, "C001", out string texto, out int numero);
            Assert.Equal(1, numero);
            Assert.Equal("Informe o número do pedido.", texto);
        }

        [Fact]
        public void PagamentoSemImpressoraNaoVaiAoBanco()
        {
            // The connection names the SQLEXPRESS instance on this machine, so any call to the
            // database first asks the SQL Browser port (UDP 1434) where the instance listens.
            using (var browser = new UdpClient(new IPEndPoint(IPAddress.Loopback, 1434)))
            {
                var pagamento = new XElement("xmlIntegracao", new XElement("IndAcao", "S"), new XElement("IdPedido", 10), new XElement("VPag", 5));
                Assert.Null(terminal.evPedidoPagamento(Encoding.UTF8.GetBytes(pagamento.ToString()), out string texto, out int numero));
                Assert.Equal("Caminho da Impressora não Informado", texto);
                Assert.Equal(0, browser.Available);
            }
        }
    }
}
