using System.Windows.Forms;
using TelriZo.TerminalServer.Classe.code;
using TelriZo.TerminalServer.Service;
using TelriZo.TerminalServer.Service.testes;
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
        }

        /// <summary>
        /// The `manual` panel (testes.frmPublicar) opens as Main opens it, with the service's settings
        /// read and the publishing address shown (needs an X display: xvfb-run).
        /// </summary>
        [Fact]
        public void PainelManualAbreComOEnderecoDePublicacao()
        {
            Configuracoes.CfgTerminal = null;

            using (var form = new frmPublicar())
            {
                form.Show();
                Application.DoEvents();

                Assert.Equal("http://127.0.0.1:8844/terminal/", form.Controls.Find("txtURLSyncService", true)[0].Text);
                Assert.Equal("C", Configuracoes.CfgTerminal.CfgPrefixo);
                form.Close();
            }
        }
    }
}
