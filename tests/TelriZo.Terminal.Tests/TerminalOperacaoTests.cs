using System;
using System.Net;
using System.Net.Sockets;
using TelriZo.TerminalServer.Microterminal.code;
using TelriZo.TerminalServer.Microterminal.code.interfaces;
using Xunit;

namespace TelriZo.Terminal.Tests
{
    /// <summary>
    /// The keypad dialogue of a logged-in attendant on a TCP/IP microterminal, wired as
    /// MicroTerminalServer wires it (keys to TrataBuf, scale readings to PesoCapturado). Each step
    /// calls the terminal service in process; with no SQL Server here each call fails and the
    /// terminal shows the failure.
    /// </summary>
    public class TerminalOperacaoTests : IClassFixture<ConfiguracaoServidor>, IDisposable
    {
        private readonly TcpListener escuta;
        private readonly Microterminal mt;
        private readonly TerminalOperacao operacao;
        private readonly GlobalData.TerminalConfig config = new GlobalData.TerminalConfig();

        public TerminalOperacaoTests(ConfiguracaoServidor configuracao)
        {
            escuta = new TcpListener(IPAddress.Loopback, 0);
            escuta.Start();
            mt = new Microterminal("127.0.0.1", ((IPEndPoint)escuta.LocalEndpoint).Port);
            var terminal = new TcpTerminal();
            terminal.IniciaTerminal(Guid.NewGuid(), escuta.AcceptTcpClient());

            // The attendant as Logar leaves it once the lookup has found the user.
            operacao = new TerminalOperacao(terminal, null) { Usuario = "GARCOM" };
            terminal.OnBufferRecebido += (t, tecla, atualizar, id) => operacao.TrataBuf(tecla, atualizar, config);
            terminal.OnPesoRecebido += (t, peso) => operacao.PesoCapturado(peso);
            operacao.TrataBuf(0, true, config);
            Assert.True(mt.EsperarTela("PASSE A COMANDA", ""));
        }

        public void Dispose()
        {
            mt.Dispose();
            escuta.Stop();
        }

        [Fact]
        public void ComandaChegaAoServidor()
        {
            mt.Teclar("15");
            Assert.True(mt.EsperarTela(null, "15"));
            mt.Teclar("\r");
            Assert.True(mt.EsperarTela("ERRO COMANDA", null));
            Assert.Equal(0, operacao.Pedido);
        }

        [Fact]
        public void ItemDoPedidoChegaAoServidor()
        {
            operacao.Pedido = 7;
            mt.Teclar("2*123\r");
            Assert.True(mt.EsperarTela("ERRO PRODUTO", null));
            Assert.Equal(7, operacao.Pedido);
        }

        [Fact]
        public void EntradaMaiorQueODisplayMostraOFim()
        {
            operacao.Pedido = 7;
            mt.Teclar("10*78912345678951");
            Assert.True(mt.EsperarTela(null, "0*78912345678951"));
        }

        [Fact]
        public void PesoDaBalancaVaiAoServidorComOCodigo()
        {
            operacao.Pedido = 7;
            // A code and then Esc (the '+' of the TCP keypad) ask the scale for the weight.
            mt.Teclar("123\u001b");
            Assert.True(mt.EsperarTela(null, "AGUARDANDO PESO"));
            Assert.True(mt.Esperar(t => t.LerSerial().Contains("\u0005")));

            // The scale answers 1.250 kg in grams between STX and ETX.
            mt.Teclar("\u000201250\u0003");
            Assert.True(mt.EsperarTela("ERRO PRODUTO", null));
            Assert.Equal(string.Empty, operacao.TextoDigitado);
        }

        [Fact]
        public void LeituraInvalidaDaBalancaDescartaOCodigo()
        {
            operacao.Pedido = 7;
            // More than five digits is not a weight.
            mt.Teclar("123\u001b");
            Assert.True(mt.Esperar(t => t.LerSerial().Contains("\u0005")));
            mt.Teclar("\u0002012500\u0003");
            Assert.True(mt.EsperarTela(null, "ERRO COMUNICACAO"));
            Assert.Equal(string.Empty, operacao.TextoDigitado);

            // Keys within two seconds of a scale request are dropped.
            System.Threading.Thread.Sleep(2500);

            // A zero weight means the scale is not stable.
            mt.Teclar("123\u001b");
            Assert.True(mt.Esperar(t => t.LerSerial().Contains("\u0005")));
            mt.Teclar("\u000200000\u0003");
            Assert.True(mt.EsperarTela(null, "BALANCA INSTAVEL"));
            Assert.Equal(string.Empty, operacao.TextoDigitado);
        }

        [Fact]
        public void MenuDeFuncoesDoPedido()
        {
            operacao.Pedido = 7;
            mt.Teclar("\u001b");
            Assert.True(mt.EsperarTela("DIGITE A FUNCAO", null));

            // 1: order total.
            mt.Teclar("1");
            Assert.True(mt.EsperarTela(null, "PEDIDO NAO ENCON"));

            // 4: printing needs a printer in the settings before the server is asked.
            mt.Teclar("\u001b4");
            Assert.True(mt.EsperarTela("IMPRESSORA NAO", "CONFIGURADA"));

            // 2: close the order for the number of people typed.
            mt.Teclar("\u001b2");
            Assert.True(mt.EsperarTela("QTD DE PESSOAS", null));
            mt.Teclar("3\r");
            Assert.True(mt.EsperarTela("ERRO FECHAMENTO", null));

            // 3: reopen.
            mt.Teclar("\u001b3");
            Assert.True(mt.EsperarTela("ERRO REABRIR", null));

            // 9: log off.
            mt.Teclar("\u001b9");
            Assert.True(mt.EsperarTela("LOGOFF EFETUADO", null));
            Assert.Equal(string.Empty, operacao.Usuario);
        }
    }
}
