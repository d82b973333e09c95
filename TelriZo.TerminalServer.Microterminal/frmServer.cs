/*
 * The form keeps at most one MicroTerminalServer in a field, and whether that field is null
 * decides the rest: the button label, whether the two check boxes can be edited, and whether a
 * click starts or stops. Starting reads the server choices from Settings rather than from the
 * check boxes, so the click handler saves the boxes first, and the load handler starts straight
 * from the saved values.
 */
using System;
using System.Windows.Forms;
using TelriZo.TerminalServer.Microterminal.code;
using TelriZo.TerminalServer.Microterminal.Properties;

namespace TelriZo.TerminalServer.Microterminal
{
    /// <summary>
    /// Start window of the microterminal server. It starts the TCP/IP and Gertec servers that the
    /// settings select, at once when automatico is 1, and stops them when it closes.
    /// </summary>
    public partial class frmServer : Form
    {
        /// <summary>
        /// Null while stopped; set by IniciarServidor and cleared by PararServidor or by a start
        /// with a non-zero RetNumero.
        /// </summary>
        MicroTerminalServer server = null;

        public frmServer()
        {
            InitializeComponent();
            chkTcpIp.Checked = Settings.Default.servidor_tcpip;
            chkGertec.Checked = Settings.Default.servidor_gertec;
            if (Settings.Default.iniciar_minimizado)
            {
                this.WindowState = FormWindowState.Minimized;
            }
        }

        private void frmServer_Load(object sender, EventArgs e)
        {
            if (Settings.Default.automatico == 1)
            {
                IniciarServidor();
            }
        }

        private void btnServidor_Click(object sender, EventArgs e)
        {
            try
            {
                // Saved before IniciarServidor because it reads Settings.Default, not the check
                // boxes; a stop click saves them too, but they are disabled while running, so the
                // values do not change then.
                Settings.Default.servidor_tcpip = chkTcpIp.Checked;
                Settings.Default.servidor_gertec = chkGertec.Checked;
                Settings.Default.Save();

                if (server == null)
                {
                    IniciarServidor();
                }
                else
                {
                    PararServidor();
                }
            }
            catch (Exception ex)
            {
                this.lblUltimoRetorno.Text = "Erro: " + ex.Message;
            }
        }

        private void IniciarServidor()
        {
            server = new MicroTerminalServer();
            server.IniciarOperacao(Settings.Default.servidor_tcpip, Settings.Default.servidor_gertec);
            this.lblUltimoRetorno.Text = server.RetTexto;
            // On failure IniciarOperacao has already stopped whatever it started.
            if (server.RetNumero != 0)
            {
                server = null;
            }
            AtualizarTela();
        }

        private void PararServidor()
        {
            server.FinalizarOperacao();
            this.lblUltimoRetorno.Text = server.RetTexto;
            server = null;
            AtualizarTela();
        }

        private void AtualizarTela()
        {
            btnServidor.Text = server == null ? "Iniciar" : "Parar";
            // The boxes stay locked while a server runs, so the choice saved at start is the one
            // in use until it stops.
            chkTcpIp.Enabled = server == null;
            chkGertec.Enabled = server == null;
        }

        private void frmServer_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (server != null)
            {
                server.FinalizarOperacao();
            }
        }
    }
}
