/*
 * Test form that starts and stops the terminal server in-process when the program runs with the
 * manual argument. It holds one TerminalServerService, whose construction loads the XML, and its
 * button calls IniciarServico or PararServico depending on whether serviceHost is set, then
 * updates the label from that field. The address box is kept in the user setting ipServidor.
 * Minimizing hides the form to the tray icon, and double-clicking the icon restores it.
 */
using System;
using System.Windows.Forms;
using System.ServiceProcess;
using TorleRix.Util;
using TelriZo.TerminalServer.Classe.servicos;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace TelriZo.TerminalServer.Service.testes
{
    public partial class frmPublicar : Form
    {
        ServiceController xServicoInstancia = null;
        TerminalServerService host = null;
        public frmPublicar()
        {
            InitializeComponent();
            Log.HabilitarLog = true;
            host = new TerminalServerService();

            // Shows the saved address when one exists, otherwise keeps the designer's default
            // text; the host itself publishes at the URL from the XML, not at this one.
            txtURLSyncService.Text = string.IsNullOrEmpty(TelriZo.TerminalServer.Service.Properties.Settings.Default.ipServidor) ? txtURLSyncService.Text : TelriZo.TerminalServer.Service.Properties.Settings.Default.ipServidor;
        }

        #region PontoVenda Sync Service

        private void btnSyncService_Click(object sender, EventArgs e)
        {
            try
            {
                TelriZo.TerminalServer.Service.Properties.Settings.Default.ipServidor = txtURLSyncService.Text;
                TelriZo.TerminalServer.Service.Properties.Settings.Default.Save();

                if (host.serviceHost == null)
                {
                    host.IniciarServico();
                }
                else
                {
                    host.PararServico();
                }

                // The field is read again after the call so the label shows the actual outcome,
                // e.g. a failed close leaves it set and the button keeps saying Parar.
                if (host.serviceHost == null)
                {
                    btnSyncService.Text = "Iniciar";
                    this.lblUltimoRetorno.Text = "Serviço Pausado";
                }
                else
                {
                    btnSyncService.Text = "Parar";
                    this.lblUltimoRetorno.Text = "Serviço em Execução";
                }
            }
            catch (Exception ex)
            {
                this.lblUltimoRetorno.Text = "Erro: " + ex.Message;
            }
        }

        #endregion

        private void frmPublicar_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == System.Windows.Forms.FormWindowState.Minimized)
            {
                this.Hide();
                notifyIcon1.Visible = true;
            }
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Show();
            this.WindowState = System.Windows.Forms.FormWindowState.Normal;
            notifyIcon1.Visible = false;
        }
    }
}
