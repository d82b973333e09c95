using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using TelriZo.TerminalServer.Classe.code;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelriZo.Tests
{
    /// <summary>
    /// Loads the TerminalServer.xml embedded in the terminal server library, as the programs read it,
    /// and gives free local ports and temporary folders.
    /// </summary>
    internal static class Ambiente
    {
        public static void CarregarConfiguracao()
        {
            var assembly = typeof(ConfigServer).Assembly;
            string nome = assembly.GetManifestResourceNames().First(x => x.EndsWith("TerminalServer.xml"));
            string arquivo = Path.Combine(Path.GetTempPath(), "TerminalServer-" + Guid.NewGuid().ToString("N") + ".xml");
            using (var stream = assembly.GetManifestResourceStream(nome))
            using (var destino = File.Create(arquivo))
                stream.CopyTo(destino);
            ConfigServer.LerArqXml(arquivo);
            File.Delete(arquivo);
        }

        public static int PortaLivre()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int porta = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return porta;
        }

        /// <summary>
        /// Mono's ServiceHost.Open leaves an ambient transaction scope on the calling thread, and
        /// once the host is closed every later SQL call on that thread fails; the host is therefore
        /// opened and closed on a thread of its own.
        /// </summary>
        public static void EmOutraThread(Action acao)
        {
            Exception erro = null;
            var thread = new System.Threading.Thread(() => { try { acao(); } catch (Exception e) { erro = e; } });
            thread.Start();
            thread.Join();
            if (erro != null)
                throw erro;
        }

        public static string PastaTemporaria()
        {
            string pasta = Path.Combine(Path.GetTempPath(), "telrizo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            return pasta;
        }
    }
}
