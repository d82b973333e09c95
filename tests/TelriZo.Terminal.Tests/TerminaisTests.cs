using System;
using System.Net;
using System.Net.Sockets;
using TelriZo.TerminalServer.Microterminal.code.interfaces;
using Xunit;

namespace TelriZo.Terminal.Tests
{
    /// <summary>
    /// The display of each kind of microterminal as the key dialogue drives it.
    /// </summary>
    public class TerminaisTests
    {
        [Fact]
        public void LimparTelaApagaODisplayDoTerminalTcp()
        {
            var escuta = new TcpListener(IPAddress.Loopback, 0);
            escuta.Start();
            try
            {
                using (var mt = new Microterminal("127.0.0.1", ((IPEndPoint)escuta.LocalEndpoint).Port))
                {
                    var terminal = new TcpTerminal();
                    terminal.IniciaTerminal(Guid.NewGuid(), escuta.AcceptTcpClient());
                    terminal.EnviarTexto("ERRO PRODUTO", 1);
                    terminal.EnviarTexto("123", 2);
                    Assert.True(mt.EsperarTela("ERRO PRODUTO", "123", 10));

                    terminal.LimparTela();
                    Assert.True(mt.EsperarTela("", "", 5));
                    Assert.Equal(string.Empty, mt.LerSerial());
                }
            }
            finally
            {
                escuta.Stop();
            }
        }

        [Fact]
        public void TextoAntesDeLimparATelaNaoFalhaNoTerminalGertec()
        {
            // The Gertec library is not installed here, so nothing reaches a display; the line
            // text never set by a clear must not stop the call first.
            Assert.Null(Record.Exception(() => new GertecTerminal().EnviarTexto("DIGITE O CODIGO", 1)));
        }
    }
}
