using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using TorsaNo.Classe;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TorsaNo.Tests
{
    /// <summary>
    /// Controller stand-in on a free local port and a network link to it, set up as the service
    /// does through clPosto.
    /// </summary>
    public sealed class Ambiente : IDisposable
    {
        public Concentrador.Concentrador Controlador { get; }
        public ComunicacaoPosto Posto { get; }

        public Ambiente()
        {
            // Port 0 lets the OS pick the port, which is then read back through Porta.
            Controlador = new Concentrador.Concentrador(IPAddress.Loopback, 0);
            Controlador.Iniciar();

            // These are the same static fields the service fills from its settings file. In
            // network mode the host goes in PortaSerial and the port goes in BaudRate.
            clPosto.PortaSerial = "127.0.0.1";
            clPosto.BaudRate = Controlador.Porta;
            clPosto.TempoAtualizacao = 20;
            clPosto.TimeoutComando = 2000;
            clPosto.TpComandoAbastecida = 0;
            clPosto.CasasDecimaisBomba = 2;
            clPosto.LogConcentrador = 0;

            Posto = new ComunicacaoPosto();
            Assert.True(Posto.IniciarConexao(ComunicacaoPosto.TpComunicacao.Rede), Posto.RetTexto);
        }

        public static int PortaLivre()
        {
            // Binds port 0 and then releases it at once, so the number is only expected to be free
            // when the caller binds it later.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int porta = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return porta;
        }

        public static void Aguardar(Func<bool> xCondicao, int xMs = 5000)
        {
            // Polls every 20 ms. On timeout it just returns, so callers still assert the condition
            // afterwards.
            DateTime limite = DateTime.Now.AddMilliseconds(xMs);
            while (!xCondicao() && DateTime.Now < limite)
                Thread.Sleep(20);
        }

        public void Dispose()
        {
            // The link is closed before the controller it talks to stops.
            Posto.FecharConexao();
            Controlador.Parar();
        }
    }
}
