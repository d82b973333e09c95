using System;
using System.IO;
using TelriZo.TerminalServer.Classe.code;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelriZo.Terminal.Tests
{
    /// <summary>
    /// Loads the TerminalServer.xml that ships beside the microterminal server, as the server does
    /// at start (prefix C, address 127.0.0.1, SQL Server at 127.0.0.1, which is absent here).
    /// </summary>
    public sealed class ConfiguracaoServidor
    {
        public ConfiguracaoServidor()
        {
            ConfigServer.LerArqXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TerminalServer.xml"));
        }
    }
}
