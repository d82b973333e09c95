/*
 * Opens the test form, checks that its text box starts with a CRT request, replaces the text with
 * semicolon-separated settings and clicks the sale button. It then waits for the output and checks
 * the echoed settings, the return line and an XML block.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using ValroLin.Fit.Teste;
using Xunit;

namespace ValroLin.Tests
{
    /// <summary>
    /// Needs an X display (run under xvfb-run).
    /// </summary>
    public class FrmTesteTests
    {
        [Fact]
        public void TelaDeTesteAbreEDisparaAVendaPixComAsConfiguracoesDigitadas()
        {
            using (var form = new frmTeste())
            {
                form.Show();
                var texto = (TextBox)form.Controls["textBox1"];
                Assert.StartsWith("000-000 = CRT", texto.Text);

                texto.Text = "IP=127.0.0.1;LOJA=00000001;TERMINAL=7;VALOR=2.50";
                ((Button)form.Controls["btnVendaSiTef"]).PerformClick();

                var relogio = Stopwatch.StartNew();
                // Application.DoEvents keeps the form's message loop running on this thread, so
                // text box updates are processed while waiting. The loop stops as soon as the dump
                // marker appears, or after 20 seconds.
                while (!texto.Text.Contains("(LogDumpCamposSiTef)") && relogio.Elapsed < TimeSpan.FromSeconds(20))
                    Application.DoEvents();

                Assert.Contains("IP=127.0.0.1 | Loja=00000001 | Terminal=7", texto.Text);
                Assert.Contains("Retorno: 1 | Mensagem: CliSiTef32I", texto.Text);
                Assert.Contains("<transacao>", texto.Text);
            }
        }
    }
}
