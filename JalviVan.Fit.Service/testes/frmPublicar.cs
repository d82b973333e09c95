/*
 * Manages a Windows service located by name, and a sync service run inside this process, from one
 * form. Install and uninstall run InstallUtil; start and stop go through ServiceController, with
 * `sc` setting restart-on-failure first. A timer calls Registro_PreencheStatus on every tick. That
 * method looks the service up again, rewrites lblServico and sets which of the four service
 * buttons is enabled. lblServico.Tag carries a stop-failure message that overrides the status text
 * until the next start or stop attempt clears it. Minimizing hides the form behind a tray icon.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.ServiceProcess;
using System.ServiceModel;
using System.Linq;
using System.Management;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using TorleRix;
using TorleRix.Util;


namespace JalviVan.Fit.Service.testes
{
    public partial class frmPublicar : Form
    {
        #region Propriedades ...
        /// <summary>
        /// Last ServiceController found, or null. Each status refresh and most handlers overwrite
        /// it, so uninstall acts on whatever the latest refresh found.
        /// </summary>
        private ServiceController xServicoInstancia = null;
        #endregion

        #region Metodos Privados...
        /// <summary>
        /// All four flags start false and each state turns on only some of them. Not found:
        /// Instalar. StartPending: none. Running: Pausar. Any other status: Iniciar and
        /// Desinstalar.
        /// </summary>
        private void Registro_PreencheStatus()
        {
            bool btnInstalarBeEnabled = false;
            bool btnIniciarBeEnabled = false;
            bool btnPausarBeEnabled = false;
            bool btnUnistalarBeEnabled = false;

            xServicoInstancia = RetornaServico("Zenlenex Sync Server");

            if (xServicoInstancia == null)
            {
                lblServico.Text = "O Serviço de Servidor de Terminal não está Instalado. Clique abaixo para configurar o Servidor.";
                btnInstalarBeEnabled = true;
            }
            else
            {
                try
                {
                    switch (xServicoInstancia.Status)
                    {
                        case ServiceControllerStatus.StartPending:
                            lblServico.Text = "O Serviço está sendo Iniciado. Por favor Aguarde.";
                            break;

                        case ServiceControllerStatus.Running:

                            // A non-empty Tag comes from a failed stop in btnPausar_Click. It
                            // replaces the standard text until Iniciar or Pausar clears it.
                            if (Converte.ParseString(lblServico.Tag).Length > 0)
                            {
                                lblServico.Text = lblServico.Tag.ToString();
                            }
                            else
                            {
                                lblServico.Text = "Serviço de Servidor de Terminal está em Execução. Clique no Botão de Testar para Verificar se o serviço está ao Alcance da Rede.";
                            }
                            btnPausarBeEnabled = true;

                            break;
                        // Covers every status other than StartPending and Running, e.g. Stopped,
                        // StopPending or Paused.
                        default:

                            if (Converte.ParseString(lblServico.Tag).Length > 0)
                            {
                                lblServico.Text = lblServico.Tag.ToString();
                            }
                            else
                            {
                                lblServico.Text = "Serviço de Servidor de Terminal está Pausado. Clique no Botão de Log para Verificar possíveis problemas de Execução.";
                            }

                            btnIniciarBeEnabled = true;
                            btnUnistalarBeEnabled = true;

                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Reading Status can throw if the service vanished after the lookup. That case
                    // is shown as not installed.
                    lblServico.Text = "O Serviço de Servidor de Terminal não está Instalado. Clique abaixo para configurar o Servidor.";
                    btnInstalarBeEnabled = true;
                }
            }

            // Enabled is assigned only when it differs from the computed flag, so a tick with no
            // state change leaves the buttons untouched.
            if (btnDesinstalar.Enabled != btnUnistalarBeEnabled)
            { btnDesinstalar.Enabled = btnUnistalarBeEnabled; }

            if (btnIniciar.Enabled != btnIniciarBeEnabled)
            { btnIniciar.Enabled = btnIniciarBeEnabled; }

            if (btnPausar.Enabled != btnPausarBeEnabled)
            { btnPausar.Enabled = btnPausarBeEnabled; }

            if (btnInstalar.Enabled != btnInstalarBeEnabled)
            { btnInstalar.Enabled = btnInstalarBeEnabled; }
        }

        /// <summary>
        /// Lists every Win32_Service through WMI. Keeps the first whose Name equals ServiceName
        /// exactly and whose StartMode is non-null. Returns its PathName with all double quotes
        /// stripped, or null when nothing matches. xService must be non-null because its
        /// ServiceName is read inside the filter.
        /// </summary>
        public static string RetornaPathServico(System.ServiceProcess.ServiceController xService)
        {
            ManagementObjectSearcher wmiService = null;
            string xPathInstalado = null;

            wmiService = new ManagementObjectSearcher("SELECT * FROM Win32_Service");

            xPathInstalado = wmiService.Get().Cast<ManagementBaseObject>().Where(mbo => mbo.GetPropertyValue("StartMode") != null
                                                             && (string)(mbo.GetPropertyValue("Name")) == xService.ServiceName)
                                                            .Select(mbo => ((string)(mbo.GetPropertyValue("PathName"))).Replace("\"", ""))
                                                            .FirstOrDefault();

            return xPathInstalado;
        }

        /// <summary>
        /// Case-sensitive substring match, first hit in enumeration order, so any service whose
        /// name contains the given text qualifies. Any exception during enumeration yields null,
        /// the same as not found.
        /// </summary>
        public static System.ServiceProcess.ServiceController RetornaServico(string xNomeServico)
        {
            try
            {
                return ServiceController.GetServices("LocalHost").Where(t => t.ServiceName.Contains(xNomeServico)).FirstOrDefault();            
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region Construtor / Destrutor

        /// <summary>
        /// Runs one status refresh before the first timer tick. If a publish URL is configured and
        /// the Windows service is absent, starts the in-process service by invoking its click
        /// handler with null arguments. Exceptions here are swallowed, including a null UrlPublish.
        /// </summary>
        public frmPublicar()
        {
            InitializeComponent();
            Log.HabilitarLog = true;

            // Replaces the designer's default address with the configured one.
            txtURLSyncService.Text = SyncService.UrlPublish;

            // --- Tratar demais servicos ------------------------
            Registro_PreencheStatus();

            try
            {
                if (SyncService.UrlPublish.Length > 0)
                {
                    xServicoInstancia = RetornaServico("Zenlenex Sync Server");
                    if (xServicoInstancia == null)
                    {
                        btnSyncService_Click(null, null);
                    }
                }

            }
            catch (Exception ex)
            { }
        }
        #endregion

        #region Metodos Publicos...

        /// <summary>
        /// Toggles the in-process service. A null xServicoSync means stopped, so it starts;
        /// otherwise it stops. The textbox value is saved to settings first. The labels are set by
        /// re-checking xServicoSync afterwards rather than assuming the call worked. The button
        /// text names the next action.
        /// </summary>
        private void btnSyncService_Click(object sender, EventArgs e)
        {
            try
            {
                JalviVan.Fit.Service.Properties.Settings.Default.ipServidor = txtURLSyncService.Text;
                JalviVan.Fit.Service.Properties.Settings.Default.Save();

                if (SyncService.xServicoSync == null)
                {
                    SyncService.IniciarServico();
                }
                else
                {
                    SyncService.FinalizarServico();
                }

                if (SyncService.xServicoSync == null)
                {
                    btnSyncService.Text = "Iniciar";
                    lblUltimoRetorno.Text = "Serviço Pausado";
                }
                else
                {
                    btnSyncService.Text = "Parar";
                    lblUltimoRetorno.Text = "Serviço em Execução";
                }

            }
            catch (Exception ex)
            {
                lblUltimoRetorno.Text = ("Erro: " + ex.Message);
            }
        }

        // --- Funcao -------------------------
        private void frmPublicar_Resize(object sender, EventArgs e)
        {
            // Only minimizing triggers this. The form leaves the taskbar and the tray icon becomes
            // the way back.
            if ((this.WindowState == FormWindowState.Minimized))
            {
                this.Hide();
                notifyIcon1.Visible = true;
            }
        }

        // --- Funcao -------------------------
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Shown before the state is set to Normal. The icon is hidden again, so only one of
            // form and icon is visible.
            this.Show();
            this.WindowState = FormWindowState.Normal;
            this.notifyIcon1.Visible = false;
        }

        // --- Funcao -------------------------
        private DialogResult MostrarMensagem(string xTitulo, string xMensagem, MessageBoxButtons xButtons = MessageBoxButtons.OK)
        {
            // MessageBox.Show takes the text before the caption, so the two parameters are passed
            // in reverse order.
            return MessageBox.Show(xMensagem, xTitulo, xButtons);
        }

        // --- Funcao -------------------------
        private void btnInstalar_Click(object sender, EventArgs e)
        {
            // Flow: a Yes/No check, where No aborts. Then account-format instructions, then a
            // check that the executable exists. Stale install files are deleted and InstallUtil
            // runs; success is judged by the service appearing. Paths are built by concatenation,
            // so Funcoes.CurrentDirectory must end with a separator.
            try
            {
                if (MostrarMensagem("Ativar Serviço", "Este computador possui usuário e senha do Windows? \nObs.: Obrigatório para ser um Servidor.", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                {
                    MostrarMensagem("Ativar Serviço", "Adicione uma Senha ao este Computador para prosseguir.", MessageBoxButtons.OK);
                    return;
                }

                MostrarMensagem("Ativar Serviço", "A Seguir, inicializaremos a instalação do serviço. Ao solicitar usuário e senha, siga o padrão:\n\nUsuário: .\\UsuarioDoWindows\nSenha: SenhaDoUsuario", MessageBoxButtons.OK);

                if (!System.IO.File.Exists(Funcoes.CurrentDirectory + "JalviVan.Fit.Service.exe"))
                {
                    MostrarMensagem("Sync Server", "O arquivo do serviço não foi encontrado.", MessageBoxButtons.OK);
                    return;
                }

                try
                {
                    // Leftovers from an earlier InstallUtil run are removed. A failed delete is
                    // ignored and installation continues.
                    if (System.IO.File.Exists(Funcoes.CurrentDirectory + "JalviVan.Fit.Service.InstallLog"))
                    {
                        System.IO.File.Delete(Funcoes.CurrentDirectory + "JalviVan.Fit.Service.InstallLog");
                    }
                    if (System.IO.File.Exists(Funcoes.CurrentDirectory + "JalviVan.Fit.Service.InstallState"))
                    {
                        System.IO.File.Delete(Funcoes.CurrentDirectory + "JalviVan.Fit.Service.InstallState");
                    }
                }
                catch (Exception ex)
                {}

                string pOpcoes = (" \"" + Funcoes.CurrentDirectory + "JalviVan.Fit.Service.exe\"");
                // Fixed path to the 32-bit .NET Framework 4 InstallUtil; the executable path is
                // passed quoted so spaces survive.
                System.Diagnostics.ProcessStartInfo InfoArq = new ProcessStartInfo((@"C:\Windows\Microsoft.NET\Framework\v4.0.30319\INSTALLUTIL.exe"), pOpcoes);
                InfoArq.WindowStyle = ProcessWindowStyle.Hidden;

                Process metodo = Process.Start(InfoArq);
                // Blocks the UI thread, so timer ticks and repaints wait until the installer,
                // including its credential prompt, exits.
                metodo.WaitForExit();

                // InstallUtil's exit code is not read. Only the presence of the service after the
                // run decides whether an error is shown.
                xServicoInstancia = RetornaServico("Zenlenex Sync Server");
                if (xServicoInstancia == null)
                {
                    MostrarMensagem("Sync Server", "Erro ao Instalar o Serviço. Verifique suas Permissões e/ou Usuário e Senha do Windows.", MessageBoxButtons.OK);
                }

            }
            catch (Exception ex)
            {
                MostrarMensagem("Sync Server", ("Erro:" + ex.Message), MessageBoxButtons.OK);
            }
        }

        // --- Funcao -------------------------
        private void btnDesinstalar_Click(object sender, EventArgs e)
        {
            try
            {
                // The local executable must exist even though the uninstall targets the path the
                // service is registered with, which WMI supplies.
                if (!System.IO.File.Exists(Funcoes.CurrentDirectory + "JalviVan.Fit.Service.exe"))
                {
                    return;
                }

                string xPathServico = frmPublicar.RetornaPathServico(xServicoInstancia);

                // Example: a registered path C:\Svc\a.exe produces the arguments: /u
                // "C:\Svc\a.exe".
                string pOpcoes = (" /u \"" + xPathServico + "\"");
                System.Diagnostics.ProcessStartInfo InfoArq = new ProcessStartInfo((@"C:\Windows\Microsoft.NET\Framework\v4.0.30319\INSTALLUTIL.exe"), pOpcoes);
                InfoArq.WindowStyle = ProcessWindowStyle.Hidden;

                Process metodo = Process.Start(InfoArq);
                metodo.WaitForExit();
            }
            catch (Exception ex)
            {
                MostrarMensagem("Terminal Server", ("Erro:" + ex.Message), MessageBoxButtons.OK);
            }
        }

        // --- Funcao -------------------------
        private void btnIniciar_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears any stop-failure text so the next refresh shows the standard status
                // again.
                lblServico.Tag = string.Empty;

                xServicoInstancia = RetornaServico("Zenlenex Sync Server");

                // If the service is not found, the null reference throws here and the catch
                // reports it.
                if (xServicoInstancia.Status != ServiceControllerStatus.Running)
                {
                    if (xServicoInstancia.Status != ServiceControllerStatus.StartPending)
                    {
                        using (var process = new Process())
                        {
                            var startInfo = process.StartInfo;
                            startInfo.FileName = "sc";
                            // tell Windows that the service should restart if it fails
                            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            // For service S this runs: failure "S" reset= 0 actions=
                            // restart/60000. That is a restart 60000 ms after a failure, with the
                            // failure count reset period set to 0 seconds.
                            startInfo.Arguments = string.Format("failure \"{0}\" reset= 0 actions= restart/60000", xServicoInstancia.ServiceName);

                            process.Start();
                            process.WaitForExit();
                            var exitCode = process.ExitCode;

                            // Any non-zero exit from sc aborts before Start, and the exception
                            // message reaches the label.
                            if (exitCode != 0)
                                throw new InvalidOperationException();
                        }

                        // Start does not wait; StartPending and then Running appear on later timer
                        // ticks.
                        xServicoInstancia.Start();
                    }
                    else
                    {
                        MostrarMensagem("Iniciar Serviço", "Aguarde enquanto o serviço inicia", MessageBoxButtons.OK);
                    }
                }
            }
            catch (Exception ex)
            {
                string xErro = ex.Message;
                if (ex.InnerException != null)
                {
                    xErro = ex.InnerException.Message;
                }
                // Written to Text rather than Tag, so the next status refresh replaces it.
                lblServico.Text = "Erro ao Iniciar o Serviço 'Zenlenex Terminal' - " + xErro;
            }
        }

        // --- Funcao -------------------------
        private void btnPausar_Click(object sender, EventArgs e)
        {
            try
            {
                lblServico.Tag = string.Empty;

                xServicoInstancia = RetornaServico("Zenlenex Sync Server");

                // Only a running service is stopped; any other state is left alone without a
                // message.
                if (xServicoInstancia.Status == ServiceControllerStatus.Running)
                {
                    xServicoInstancia.Stop();
                }
            }
            catch (Exception ex)
            {
                string xErro = ex.Message;
                if (ex.InnerException != null)
                {
                    xErro = ex.InnerException.Message;
                }
                // Stored in Tag, so the refresh keeps showing it in place of the Running or
                // stopped text.
                lblServico.Tag = ("Erro ao Pausar o Serviço 'Zenlenex Terminal' - " + xErro);
            }
        }

        // --- Funcao -------------------------
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The designer enables the timer without setting Interval, so this runs at the default
            // 100 ms. Each run re-enumerates the machine's services.
            Registro_PreencheStatus();
        }

        #endregion
    }
}
