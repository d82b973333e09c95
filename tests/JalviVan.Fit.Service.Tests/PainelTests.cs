/*
 * Runs the publishing panel on its own STA thread, as Windows Forms requires. With no Windows
 * service installed, the panel must offer installation, keep start disabled, and report the
 * service running in-process at the address PublicarEmPortaLivre just set. Clicking the toggle
 * button must then clear SyncService.xServicoSync and switch the label to paused. The UI thread's
 * exception is carried back and rethrown on the test thread.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using JalviVan.Fit.Service.testes;
using Xunit;

namespace JalviVan.Fit.Service.Tests
{
    /// <summary>The `manual` panel (testes.frmPublicar), opened as Main opens it, needs an X display.</summary>
    public class PainelTests
    {
        private static T Controle<T>(Form xForm, string xNome) where T : Control
        {
            // Find searches nested controls too; a missing name throws here on the empty array.
            return (T)xForm.Controls.Find(xNome, true)[0];
        }

        [Fact]
        public void PainelAbrePublicaOServicoEPara()
        {
            string url = Ambiente.PublicarEmPortaLivre();
            Exception erro = null;
            // An exception left unhandled on this thread would end the whole process, so it is
            // caught and stored instead.
            var ui = new Thread(() =>
            {
                try
                {
                    using (var form = new frmPublicar())
                    {
                        form.Show();
                        Application.DoEvents();

                        // no Windows service here: the panel offers to install it and publishes in-process
                        Assert.Equal(url, Controle<TextBox>(form, "txtURLSyncService").Text);
                        Assert.Contains("não está Instalado", Controle<Label>(form, "lblServico").Text);
                        Assert.True(Controle<Button>(form, "btnInstalar").Enabled);
                        Assert.False(Controle<Button>(form, "btnIniciar").Enabled);
                        Assert.Equal("Serviço em Execução", Controle<Label>(form, "lblUltimoRetorno").Text);
                        Assert.NotNull(SyncService.xServicoSync);
                        Assert.Equal(url, SyncService.xServicoSync.BaseAddresses[0].ToString());

                        Button botao = Controle<Button>(form, "btnSyncService");
                        Assert.Equal("Parar", botao.Text);
                        botao.PerformClick();
                        Assert.Null(SyncService.xServicoSync);
                        Assert.Equal("Iniciar", botao.Text);
                        Assert.Equal("Serviço Pausado", Controle<Label>(form, "lblUltimoRetorno").Text);
                        form.Close();
                    }
                }
                catch (Exception ex)
                {
                    erro = ex;
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            try
            {
                ui.Start();
                // The two-minute limit turns a hung form into a failed test rather than a stuck
                // run.
                Assert.True(ui.Join(TimeSpan.FromMinutes(2)));
            }
            finally
            {
                // Stops the host and service threads even when the UI thread failed or timed out.
                Ambiente.Parar();
            }
            // The stored exception becomes the inner one, so its stack trace is kept.
            if (erro != null)
                throw new Exception(erro.Message, erro);
        }
    }
}
