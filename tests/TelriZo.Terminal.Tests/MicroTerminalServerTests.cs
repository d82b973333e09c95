using System;
using System.Net.Sockets;
using TelriZo.TerminalServer.Classe.code;
using TelriZo.TerminalServer.Microterminal.code;
using Xunit;

namespace TelriZo.Terminal.Tests
{
    /// <summary>
    /// The microterminal server as its window starts it: MicroTerminalServer reads
    /// TerminalServer.xml and listens on port 1001 at the address of cfgurl (127.0.0.1 here).
    /// </summary>
    public class MicroTerminalServerTests : IClassFixture<MicroTerminalServerTests.Servidor>, IDisposable
    {
        public sealed class Servidor
        {
            public MicroTerminalServer Server { get; } = new MicroTerminalServer();
        }

        private readonly MicroTerminalServer server;

        public MicroTerminalServerTests(Servidor servidor)
        {
            server = servidor.Server;
        }

        public void Dispose()
        {
            server.FinalizarOperacao();
        }

        [Fact]
        public void MicroterminalConectaPedeOAtendenteEOLoginChegaAoServidor()
        {
            Assert.Equal("http://127.0.0.1:8844/terminal/", Configuracoes.CfgTerminal.CfgUrl);
            server.IniciarOperacao(true, false);
            Assert.Equal(0, server.RetNumero);

            using (var mt = new Microterminal("127.0.0.1", 1001))
            {
                Assert.True(mt.EsperarTela("DIGITE ATENDENTE", ""));

                // Before login only the number of typed characters is shown.
                mt.Teclar("12*34");
                Assert.True(mt.EsperarTela("DIGITE ATENDENTE", "#####"));

                // The attendant lookup needs the customer database: with none, the login fails.
                mt.Teclar("\r");
                Assert.True(mt.EsperarTela("DIGITE ATENDENTE", "SENHA INVALIDA"));

                // Without a password the server is not asked.
                mt.Teclar("12*\r");
                Assert.True(mt.EsperarTela("SENHA DE ACESSO", null));
            }
        }

        [Fact]
        public void FalhaDoServidorGertecParaTambemOServidorTcp()
        {
            // The Gertec library is not installed here, so starting both servers fails as a whole.
            server.IniciarOperacao(true, true);
            Assert.Equal(1, server.RetNumero);
            Assert.StartsWith("Falha ao Inicializar o Servidor. Detalhe: ", server.RetTexto);
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", 1001));
        }

        [Fact]
        public void FalhaAoAceitarUmTerminalLiberaAPorta()
        {
            var tcp = new MicroTerminalServerFabric.TcpServer();
            var chamado = new System.Threading.ManualResetEventSlim();
            tcp.OnBufferRecebido = (t, tecla, atualizar, id) => { chamado.Set(); throw new InvalidOperationException("tela"); };
            tcp.IniciaServidor("127.0.0.1");
            Assert.Equal(0, tcp.RetNumero);
            try
            {
                using (new TcpClient("127.0.0.1", 1001))
                    Assert.True(chamado.Wait(10000));

                // The accept loop ended on the failure: a new start listens on the port again.
                tcp.IniciaServidor("127.0.0.1");
                Assert.Equal(0, tcp.RetNumero);
            }
            finally
            {
                tcp.FinalizarServidor();
            }
        }
    }
}
