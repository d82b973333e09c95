/*
 * Drives the customer form through its controls, which are found by name and clicked in code, and
 * checks what the form reports when the database named in the embedded configuration cannot be
 * reached. A last test calls the data class directly. The connection string is compared with the
 * cfgconexao value read straight from the embedded XML, so only the server part has to match.
 */
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using TelriZo.TerminalClient.Client;
using TelriZo.TerminalClient.Client.Linq;
using TelriZo.TerminalClient.Data;
using TelriZo.TerminalServer.Classe.code;
using Xunit;

namespace TelriZo.Terminal.Tests
{
    /// <summary>
    /// The customer register. Its database is dbsaurus_sync on the SQL Server named in the
    /// TerminalServer.xml embedded in the terminal server library (127.0.0.1, absent here), so every
    /// operation reaches its LINQ to SQL call and reports the failure.
    /// </summary>
    public class CadastroClientesTests
    {
        /// <summary>
        /// Find also searches nested containers. If no control has the name, [0] throws, and a
        /// control of another type fails the cast.
        /// </summary>
        private static T Controle<T>(Form form, string nome) where T : Control
            => (T)form.Controls.Find(nome, true)[0];

        /// <summary>
        /// ReadXml turns each XML element into a table, so the setting is the cfgconexao column of
        /// the first sistema row. First throws if no resource name ends in TerminalServer.xml.
        /// </summary>
        private static string ConexaoDoXml()
        {
            var assembly = typeof(ConfigServer).Assembly;
            var ds = new DataSet();
            using (var stream = assembly.GetManifestResourceStream(assembly.GetManifestResourceNames().First(x => x.EndsWith("TerminalServer.xml"))))
                ds.ReadXml(stream);
            return ds.Tables["sistema"].Rows[0]["cfgconexao"].ToString();
        }

        [Fact]
        public void PesquisaDaTelaUsaOBancoDeSincronizacao()
        {
            using (var form = new FormConsulta())
            {
                // PerformClick only raises Click on a button that can be selected, and that needs
                // the form shown.
                form.Show();
                Controle<TextBox>(form, "txtPesquisa").Text = "MARIA";
                Controle<Button>(form, "btnPesquisar").PerformClick();

                // Only the server of cfgconexao is kept; the catalog and Windows login are forced.
                var conexao = new SqlConnectionStringBuilder(Configuracoes.CfgTerminal.StringConexaoLocal);
                Assert.Equal(new SqlConnectionStringBuilder(ConexaoDoXml()).DataSource, conexao.DataSource);
                Assert.StartsWith("127.0.0.1", conexao.DataSource);
                Assert.Equal("dbsaurus_sync", conexao.InitialCatalog);
                Assert.True(conexao.IntegratedSecurity);
                Assert.Equal("", conexao.UserID);

                // With the search failing, the label holds a message and the grid is left with no
                // rows.
                Assert.NotEqual("", Controle<Label>(form, "lblRetorno").Text);
                Assert.DoesNotContain("encontrado", Controle<Label>(form, "lblRetorno").Text);
                Assert.Equal(0, Controle<DataGridView>(form, "dgvCadastros").Rows.Count);
            }
        }

        [Fact]
        public void InclusaoDaTelaChegaAoBanco()
        {
            using (var form = new FormConsulta())
            {
                form.Show();
                Controle<TextBox>(form, "txtNome").Text = "MARIA DA SILVA";
                Controle<TextBox>(form, "txtDoc").Text = "12345678909";
                Controle<Button>(form, "btnIncluir").PerformClick();

                string retorno = Controle<Label>(form, "lblRetorno").Text;
                Assert.NotEqual("", retorno);
                Assert.NotEqual("Incluido com sucesso", retorno);
                // The code label keeps its bare caption because no customer number came back.
                Assert.Equal("Código:", Controle<Label>(form, "lblCodigo").Text);
            }
        }

        [Fact]
        public void AlteracaoEExclusaoRelatamAFalhaEmRetNumero()
        {
            // The data class is built without the form, so its return value and its Ret fields can
            // be checked separately.
            var dados = new clCadastroDados();

            // Both return true whatever happens; the outcome is in RetNumero and RetTexto.
            Assert.True(dados.UpdateCliente(new tbCadastroDados { cad_idCadastro = 5, cad_xNome = "MARIA" }));
            Assert.Equal(1, dados.RetNumero);
            Assert.NotEqual("Atualizado com sucesso", dados.RetTexto);

            Assert.True(dados.DeleteCliente(5));
            Assert.Equal(1, dados.RetNumero);
            Assert.NotEqual("Deletado com sucesso", dados.RetTexto);
        }
    }
}
