using TelriZo.TerminalServer.Classe.code;
using TelriZo.TerminalServer.Service;
using Xunit;

namespace TelriZo.Tests
{
    public class ServicoTests
    {
        /// <summary>
        /// The Windows service reads the TerminalServer.xml beside its executable when it is created.
        /// </summary>
        [Fact]
        public void ServicoLeConfiguracaoAoLadoDoExecutavel()
        {
            Configuracoes.CfgTerminal = null;

            var servico = new TerminalServerService();

            Assert.Equal("http://127.0.0.1:8844/terminal/", Configuracoes.CfgTerminal.CfgUrl);
            Assert.Equal("C", Configuracoes.CfgTerminal.CfgPrefixo);
            Assert.StartsWith("Zenlenex Terminal - ", servico.ServiceName);
            Assert.Null(servico.serviceHost);
        }
    }
}
