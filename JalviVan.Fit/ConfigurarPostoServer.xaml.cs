/*
 * Configures the pump communication server, either as a Windows service on this machine or as a
 * remote endpoint. Registro_Preencher loads the saved IP into four octet boxes and picks the local
 * or remote panel. In local mode it starts a 1.5-second DispatcherTimer whose ticks rerun
 * Registro_PreencheStatus, so the buttons shown always match the current service state. Install,
 * uninstall, start and stop each rebuild the IP from the boxes and save the server XML before
 * acting through InstallUtil, sc or ServiceController. Start and stop failures are parked in
 * TxtMensagem.Tag, and the next status refresh shows that text in place of the default message.
 */
using Microsoft.Win32;
using TorleRix.Util;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalviVan.Fit
{
    /// <summary>
    /// Interação lógica para ConfigurarPostoServer.xaml
    /// </summary>
    public partial class ConfigurarPostoServer : Window
    {
        /// <summary>
        /// Controller for the posto server service. It is reassigned on every status refresh,
        /// start, stop and install, and is null when the lookup finds no such service. Uninstall
        /// reads the executable path from it, so it must hold the last lookup.
        /// </summary>
        ServiceController xServicoInstancia;
        /// <summary>
        /// Polls the service status in local mode. Registro_Preencher stops any previous instance
        /// before creating a new one, so repeated calls don't stack timers. The Closed handler
        /// stops it.
        /// </summary>
        System.Windows.Threading.DispatcherTimer xTmrStatusServico;
        DateTime xUltimaDataTeste = DateTime.Now.AddMinutes(-1);
        /// <summary>
        /// Drives GridServico visibility. The status refresh only ever sets it to true (service
        /// missing, not running, or lookup failed). BtnConfigurar_Click is the only place that
        /// toggles it back.
        /// </summary>
        bool ExibirConfigs = false;
        /// <summary>
        /// One-second throttle shared by the log and test buttons. It starts a minute in the past
        /// so the first click goes through. A click within a second of the last accepted click on
        /// either button is ignored.
        /// </summary>
        DateTime xUltDataLog = DateTime.Now.AddMinutes(-1);

        /// <summary>
        /// Fills the form from saved settings and chooses the mode. The IP falls back to this
        /// machine's address when none is saved. A value that doesn't split into exactly four parts
        /// is replaced by four empty strings. Safe to call repeatedly: it is rerun after toggling
        /// the config panel and after changing the lane state.
        /// </summary>
        public void Registro_Preencher()
        {
            String xIp = Fit.Code.Configuracoes.WsIpPosto;
            if (String.IsNullOrEmpty(xIp))
            {
                xIp = TorleRix.Util.Funcoes.RetornaMaquinaIP();
            }
            string[] xSplit = xIp.Split(new[] { "." }, StringSplitOptions.None);
            if (xSplit.Length != 4) xSplit = new string[] { "", "", "", "" };

            // Boxes are cleared first. If converting one octet throws, the boxes before it keep
            // their values and the rest stay empty instead of showing stale data.
            TxtIpP1.Text = string.Empty;
            TxtIpP2.Text = string.Empty;
            TxtIpP3.Text = string.Empty;
            TxtIpP4.Text = string.Empty;

            if (xSplit.Length > 1)
            {
                try
                {
                    TxtIpP1.Text = Converte.CInt(xSplit[0]).ToString();
                    TxtIpP2.Text = Converte.CInt(xSplit[1]).ToString();
                    TxtIpP3.Text = Converte.CInt(xSplit[2]).ToString();
                    TxtIpP4.Text = Converte.CInt(xSplit[3]).ToString();
                }
                catch { }
            }

            // Local mode applies when no server URL is saved or the settings flag the server as
            // local. Otherwise the remote panel is shown and tested once immediately.
            if (string.IsNullOrEmpty(Fit.Code.Configuracoes.WsPosto) || Fit.Code.Configuracoes.PostoServer.ServidorLocal)
            {
                GridServidorLocal.Visibility = Visibility.Visible;
                GridServidorRemoto.Visibility = Visibility.Hidden;
                Registro_PreencheStatus();

                if (xTmrStatusServico != null)
                    xTmrStatusServico.Stop();
                xTmrStatusServico = new System.Windows.Threading.DispatcherTimer();
                xTmrStatusServico.Tick += XTmrStatusServico_Tick;
                // The interval is 1 second 500 milliseconds, so the status panel is redrawn every
                // 1.5 s.
                xTmrStatusServico.Interval = new TimeSpan(0, 0, 0, 1, 500);
                xTmrStatusServico.Start();
            }
            else
            {
                GridServidorLocal.Visibility = Visibility.Hidden;
                GridServidorRemoto.Visibility = Visibility.Visible;
                // Null sender and args are fine here because the handler uses neither.
                BtnTestarServicoRemoto_Click(null, null);
            }

            //Puxando Configs
            txtComIp.Text = (Code.Configuracoes.PostoServer.PortaIP.Length > 0 ? Code.Configuracoes.PostoServer.PortaIP : "-");
            // Empty port or baud settings display as a dash.
            txtVelocidadePortaTcp.Text = (Code.Configuracoes.PostoServer.BaudPorta.Length > 0 ? Code.Configuracoes.PostoServer.BaudPorta : "-");
            txtDelayComando.Text = Code.Configuracoes.PostoServer.TimeoutComando.ToString();
            txtWaitTime.Text = Code.Configuracoes.PostoServer.WaitTime.ToString();
            // Communication type 0 shows the first label; 1 and any other value fall through to
            // the second.
            switch (Code.Configuracoes.PostoServer.TpComunicacao)
            {
                case 0:
                    txtTpComunicacao.Text = "CompanyTec";
                    break;
                case 1:
                default:
                    txtTpComunicacao.Text = "Zenlenex";
                    break;
            }

        }

        /// <summary>
        /// Rebuilds the service panel from scratch. Every action button and the nozzle grid are
        /// hidden first, then only those that fit the current service status are shown. This runs
        /// on each timer tick, so text a button handler writes to TxtMensagem.Text lasts only until
        /// the next tick unless that handler restarted the timer.
        /// </summary>
        private void Registro_PreencheStatus()
        {
            BtnCriarServico.Visibility = Visibility.Hidden;
            BtnIniciarServico.Visibility = Visibility.Hidden;
            BtnPausarServico.Visibility = Visibility.Hidden;
            BtnDeletarServico.Visibility = Visibility.Hidden;
            BtnVerificarLog.Visibility = Visibility.Hidden;
            BtnTestarServico.Visibility = Visibility.Hidden;
            BtnGerencBicos.Visibility = Visibility.Hidden;
            GrdConfigBicos.Visibility = Visibility.Hidden;

            #region "Verificar status do Serviço"

            // A null result means no service with this name is registered. An exception while
            // reading Status below is handled the same way.
            xServicoInstancia = Code.Configuracoes.RetornaServico("Zenlenex Posto Server");

            if (xServicoInstancia == null)
            {
                ExibirConfigs = true;
                TxtMensagem.Text = "O Serviço de Servidor de Posto não está Instalado. Clique abaixo para configurar o Servidor.";
                BtnCriarServico.Visibility = Visibility.Visible;
            }
            else
            {
                //STATUS DO SERVIÇO
                try
                {
                    switch (xServicoInstancia.Status)
                    {
                        // While starting, no action button is shown and the panel keeps whatever
                        // visibility ExibirConfigs already gave it.
                        case ServiceControllerStatus.StartPending:
                            TxtMensagem.Text = "O Serviço está sendo Iniciado. Por favor Aguarde.";
                            break;
                        // Running: any error text in Tag replaces the default message. The lane
                        // button reads as unblock when StatusServico is 2 and as block otherwise.
                        // Nozzle management is shown only when Id_Master is positive and is
                        // collapsed otherwise.
                        case ServiceControllerStatus.Running:
                            if (Converte.ParseString(TxtMensagem.Tag).Length > 0)
                                TxtMensagem.Text = TxtMensagem.Tag.ToString();
                            else
                                TxtMensagem.Text = "Serviço de Servidor de Posto está em Execução. Clique no Botão de Testar para Verificar se o serviço está ao Alcance da Rede.";
                            BtnPausarServico.Visibility = Visibility.Visible;
                            BtnVerificarLog.Visibility = Visibility.Visible;
                            BtnTestarServico.Visibility = Visibility.Visible;
                            GrdConfigBicos.Visibility = Visibility.Visible;
                            TxtSituacaoAutomacao.Text = "Bloquear Pista";
                            if (Code.Configuracoes.PostoServer.StatusServico == 2)
                            {
                                TxtSituacaoAutomacao.Text = "Desbloquear Pista";
                            }
                            BtnGerencBicos.Visibility = Code.Configuracoes.Id_Master > 0 ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                            GrdConfigBicos.Visibility = Code.Configuracoes.Id_Master > 0 ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                            break;
                        // Any state other than start-pending or running (stopped, stopping, paused
                        // and so on) offers start, delete and log, and forces the config panel
                        // open.
                        default:
                            ExibirConfigs = true;
                            if (Converte.ParseString(TxtMensagem.Tag).Length > 0)
                                TxtMensagem.Text = TxtMensagem.Tag.ToString();
                            else
                                TxtMensagem.Text = "Serviço de Servidor de Posto está Pausado. Clique no Botão de Log para Verificar possíveis problemas de Execução.";
                            BtnIniciarServico.Visibility = Visibility.Visible;
                            BtnDeletarServico.Visibility = Visibility.Visible;
                            BtnVerificarLog.Visibility = Visibility.Visible;
                            break;
                    }
                }
                catch
                {
                    ExibirConfigs = true;
                    TxtMensagem.Text = "O Serviço de Servidor de Posto não está Instalado. Clique abaixo para configurar o Servidor.";
                    BtnCriarServico.Visibility = Visibility.Visible;
                }
            }
            GridServico.Visibility = (ExibirConfigs ? Visibility.Visible : Visibility.Collapsed);

            #endregion
        }

        /// <summary>
        /// Installs the service with InstallUtil after the user confirms the machine has a Windows
        /// password. The order matters: save the settings XML, check the executable exists, remove
        /// leftover installer state files, copy the XML beside InstallUtil, then run the installer
        /// and block until it exits. Success is judged by looking the service up again, not by
        /// InstallUtil's exit code.
        /// </summary>
        private void Registro_InstalarServico()
        {
            try
            {
                // Any answer other than "Sim" aborts with an error before anything is written.
                if (Code.Configuracoes.MostrarMensagem("Ativar Serviço", "Este computador possui usuário e senha do Windows? \nObs.: Obrigatório para ser um Servidor.", Mensagem.TpMensagem.Pergunta) != "Sim")
                {
                    Code.Configuracoes.MostrarMensagem("Ativar Serviço", "Adicione uma Senha ao este Computador para prosseguir.", Mensagem.TpMensagem.Erro);
                    return;
                }
                Code.Configuracoes.MostrarMensagem("Ativar Serviço", "A Seguir, inicializaremos a instalação do serviço. Ao solicitar usuário e senha, siga o padrão:\n\nUsuário: .\\UsuarioDoWindows\nSenha: SenhaDoUsuario", Mensagem.TpMensagem.Alerta);

                string xNovoIP = Converte.CInt(TxtIpP1.Text) + "." + Converte.CInt(TxtIpP2.Text) + "." + Converte.CInt(TxtIpP3.Text) + "." + Converte.CInt(TxtIpP4.Text);

                Classe.code.clPDV xClasse;

                Code.Configuracoes.Registro_SalvarXmlPostoServer(xNovoIP);

                if (!File.Exists(Funcoes.CurrentDirectory + "TorsaNo.Service.exe"))
                {
                    Code.Configuracoes.MostrarMensagem("Zenlenex Posto Server", "O arquivo do serviço não foi encontrado.", Mensagem.TpMensagem.Erro);
                    return;
                }
                try
                {
                    // Leftover InstallLog and InstallState files are removed. Failures here are
                    // swallowed so a locked file doesn't stop the install.
                    if (File.Exists(Funcoes.CurrentDirectory + "TorsaNo.Service.InstallLog"))
                        File.Delete(Funcoes.CurrentDirectory + "TorsaNo.Service.InstallLog");
                    if (File.Exists(Funcoes.CurrentDirectory + "TorsaNo.Service.InstallState"))
                        File.Delete(Funcoes.CurrentDirectory + "TorsaNo.Service.InstallState");
                }
                catch { }

                // The quotes keep a directory path containing spaces as a single installer
                // argument.
                string xPath = " \"" + Funcoes.CurrentDirectory + "TorsaNo.Service.exe\"";

                // Overwrites any existing copy of the server XML in the .NET Framework directory
                // that InstallUtil runs from.
                File.Copy(Funcoes.CurrentDirectory + "TorsaNoServer.xml", @"C:\Windows\Microsoft.NET\Framework\v4.0.30319\TorsaNoServer.xml", true);

                // Instalando serviço
                ProcessStartInfo startInfo = new ProcessStartInfo(@"C:\Windows\Microsoft.NET\Framework\v4.0.30319\INSTALLUTIL.exe", xPath);
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                Process.Start(startInfo).WaitForExit();

                xServicoInstancia = Code.Configuracoes.RetornaServico("Zenlenex Posto Server");
                if (xServicoInstancia == null)
                {
                    Code.Configuracoes.MostrarMensagem("Terminal Server", "Erro ao Instalar o Serviço. Verifique suas Permissões e/ou Usuário e Senha do Windows.", Mensagem.TpMensagem.Erro);
                    return;
                }

                xClasse = new Classe.code.clPDV();
                xClasse.StringConexao = Code.Configuracoes.StringConexao;
                xClasse.Registro_SalvarMaster(Classe.code.clPDV.TpRegMaster.WsPosto, "http://" + xNovoIP + ":8844/posto/");
                if (xClasse.RetNumero == 0)
                {
                    Code.Configuracoes.MostrarCarregando("Atualizando Configurações", "Aguarde enquanto carregamos as novas configurações de seu Ponto de Venda");
                    Code.Configuracoes.Registro_ValidarPDV();
                    Code.Configuracoes.OcultarCarregando();
                }
            }
            catch (Exception ex)
            {
                Code.Configuracoes.MostrarMensagem("Zenlenex Posto Server", "Erro:" + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        /// <summary>
        /// Uninstalls through InstallUtil using the executable path of the registered service,
        /// taken from xServicoInstancia, not the local copy. The local executable must still exist,
        /// or the method returns silently. Afterwards the server URL in the master record is
        /// cleared, and PDV settings are reloaded when RetNumero is 0.
        /// </summary>
        private void Registro_DesinstalarServico()
        {
            try
            {
                if (!File.Exists(Funcoes.CurrentDirectory + "TorsaNo.Service.exe"))
                {
                    return;
                }
                string xNovoIP = Converte.CInt(TxtIpP1.Text) + "." + Converte.CInt(TxtIpP2.Text) + "." + Converte.CInt(TxtIpP3.Text) + "." + Converte.CInt(TxtIpP4.Text);

                Classe.code.clPDV xClasse;
                Code.Configuracoes.Registro_SalvarXmlPostoServer(xNovoIP);
                string xPathPostoServer = Code.Configuracoes.RetornaPathServico(xServicoInstancia);

                // The /u switch makes InstallUtil uninstall; the quoted path keeps spaces intact.
                string xPath = " /u \"" + xPathPostoServer + "\"";

                File.Copy(Funcoes.CurrentDirectory + "TorsaNoServer.xml", @"C:\Windows\Microsoft.NET\Framework\v4.0.30319\TorsaNoServer.xml", true);

                // Desinstalando serviço
                ProcessStartInfo startInfo = new ProcessStartInfo(@"C:\Windows\Microsoft.NET\Framework\v4.0.30319\INSTALLUTIL.exe", xPath);
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                Process.Start(startInfo).WaitForExit();

                xClasse = new Classe.code.clPDV();
                xClasse.StringConexao = Code.Configuracoes.StringConexao;
                xClasse.Registro_SalvarMaster(Classe.code.clPDV.TpRegMaster.WsPosto, string.Empty);
                if (xClasse.RetNumero == 0)
                {
                    Code.Configuracoes.MostrarCarregando("Atualizando Configurações", "Aguarde enquanto carregamos as novas configurações de seu Ponto de Venda");
                    Code.Configuracoes.Registro_ValidarPDV();
                    Code.Configuracoes.OcultarCarregando();
                }
            }
            catch (Exception ex)
            {
                Code.Configuracoes.MostrarMensagem("Posto Server", "Erro:" + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        /// <summary>
        /// Starts the service unless it is already running. First, sc sets the failure recovery
        /// action to restart after 60000 ms (one minute), with a reset period of 0. A non-zero sc
        /// exit code throws, so the service is not started. Tag is cleared at the start of each
        /// attempt. Any error, preferring the inner exception's message, is stored there for the
        /// next status refresh to show.
        /// </summary>
        private void Registro_IniciarServico()
        {
            try
            {
                TxtMensagem.Tag = string.Empty;

                string xNovoIP = Converte.CInt(TxtIpP1.Text) + "." + Converte.CInt(TxtIpP2.Text) + "." + Converte.CInt(TxtIpP3.Text) + "." + Converte.CInt(TxtIpP4.Text);
                Code.Configuracoes.Registro_SalvarXmlPostoServer(xNovoIP);

                xServicoInstancia = Code.Configuracoes.RetornaServico("Zenlenex Posto Server");

                if (!(xServicoInstancia.Status == ServiceControllerStatus.Running))
                {
                    if (!(xServicoInstancia.Status == ServiceControllerStatus.StartPending))
                    {
                        int exitCode;
                        using (var process = new Process())
                        {
                            var startInfo = process.StartInfo;
                            startInfo.FileName = "sc";
                            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            startInfo.Arguments = string.Format("failure \"{0}\" reset= 0 actions= restart/60000", xServicoInstancia.ServiceName);

                            process.Start();
                            process.WaitForExit();

                            exitCode = process.ExitCode;
                        }

                        if (exitCode != 0)
                            throw new InvalidOperationException();

                        xServicoInstancia.Start();
                    }
                    else
                    {
                        // Start-pending: nothing is sent, and the user is only asked to wait.
                        Code.Configuracoes.MostrarMensagem("Iniciar Serviço", "Aguarde enquanto o serviço inicia", Mensagem.TpMensagem.Alerta);
                    }
                }
            }
            catch (Exception ex)
            {
                string xRet = ex.Message;
                if (ex.InnerException != null)
                {
                    xRet = ex.InnerException.Message;
                }
                TxtMensagem.Tag = "Erro ao Iniciar o Serviço \'Zenlenex Posto Server\' - " + xRet;
            }
        }

        /// <summary>
        /// Stops the service only when it is running; other states are left alone. Like the start
        /// path, it saves the settings XML first and puts errors in TxtMensagem.Tag rather than
        /// showing a dialog.
        /// </summary>
        private void Registro_PausarServico()
        {
            try
            {
                TxtMensagem.Tag = string.Empty;

                string xNovoIP = Converte.CInt(TxtIpP1.Text) + "." + Converte.CInt(TxtIpP2.Text) + "." + Converte.CInt(TxtIpP3.Text) + "." + Converte.CInt(TxtIpP4.Text);
                Code.Configuracoes.Registro_SalvarXmlPostoServer(xNovoIP);

                xServicoInstancia = Code.Configuracoes.RetornaServico("Zenlenex Posto Server");

                if (xServicoInstancia.Status == ServiceControllerStatus.Running)
                {
                    xServicoInstancia.Stop();
                }
            }
            catch (Exception ex)
            {
                string xRet = ex.Message;
                if (ex.InnerException != null)
                {
                    xRet = ex.InnerException.Message;
                }
                TxtMensagem.Tag = "Erro ao Pausar o Serviço \'Zenlenex Posto Server\' - " + xRet;
            }
        }

        /// <summary>
        /// Rendering and white-label setup run before InitializeComponent. The colors, the image
        /// hook and Registro_Preencher come after because they need the named controls. The Closed
        /// handler stops the timer so ticks don't keep refreshing a closed window.
        /// </summary>
        public ConfigurarPostoServer()
        {
            Code.Configuracoes.AlterarRenderizacao(this);
            Code.Configuracoes.WhiteLabel(this, "Configuração do Servidor de Comunicação de Bombas");


            InitializeComponent();

            Fit.Code.Configuracoes.Cor_PDV.InicializarCores(this, null);

            this.ImgCancelar.Loaded += Code.Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            Closed += (s, e) => { if (xTmrStatusServico != null) xTmrStatusServico.Stop(); };

            Registro_Preencher();
        }

        /// <summary>
        /// Each tick looks the service up again and redraws the status panel.
        /// </summary>
        private void XTmrStatusServico_Tick(object sender, EventArgs e)
        {
            Registro_PreencheStatus();
        }

        private void BtnCriarServico_Click(object sender, RoutedEventArgs e)
        {
            Registro_InstalarServico();
        }

        private void BtnPausarServico_Click(object sender, RoutedEventArgs e)
        {
            // The loading overlay wraps the call. Errors don't escape it because
            // Registro_PausarServico catches them.
            Code.Configuracoes.MostrarCarregando("Pausando Serviço", "Aguarde enquanto o serviço do Terminal é Pausado");
            Registro_PausarServico();
            Code.Configuracoes.OcultarCarregando();
        }

        private void BtnIniciarServico_Click(object sender, RoutedEventArgs e)
        {
            Code.Configuracoes.MostrarCarregando("Iniciando Serviço", "Aguarde enquanto o serviço do Terminal é Iniciado");
            Registro_IniciarServico();
            Code.Configuracoes.OcultarCarregando();
        }

        private void BtnDeletarServico_Click(object sender, RoutedEventArgs e)
        {
            Code.Configuracoes.MostrarCarregando("Deletando Serviço", "Aguarde enquanto o serviço do Terminal é Deletado");
            Registro_DesinstalarServico();
            Code.Configuracoes.OcultarCarregando();
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void BtnRelatorio_Click(object sender, RoutedEventArgs e)
        {
            Controls.GerenciarRelatorio xTela = new Controls.GerenciarRelatorio();
            xTela.ShowDialog();
        }

        /// <summary>
        /// Opens the newest file in Log.LocalLog whose name contains "PostoServer.log", chosen by
        /// last write time, with the shell's default program. Nothing happens when no file matches,
        /// and all errors are swallowed.
        /// </summary>
        private void BtnVerificarLog_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (xUltDataLog.AddSeconds(1) < DateTime.Now)
                {
                    xUltDataLog = DateTime.Now;
                    var xFiles = Directory.GetFiles(Log.LocalLog);
                    FileInfo xFileMaisRecente = null;
                    foreach (var xFile in xFiles)
                    {
                        if (xFile.Contains("PostoServer.log"))
                        {
                            FileInfo info = new FileInfo(xFile);
                            if (xFileMaisRecente == null || info.LastWriteTime > xFileMaisRecente.LastWriteTime)
                            {
                                xFileMaisRecente = info;
                            }
                        }
                    }
                    if (xFileMaisRecente != null)
                    {
                        Process.Start(xFileMaisRecente.FullName);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the saved server URL with the shell. It shares the one-second throttle with the
        /// log button, and failures show a dialog.
        /// </summary>
        private void BtnTestarServico_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (xUltDataLog.AddSeconds(1) < DateTime.Now)
                {
                    xUltDataLog = DateTime.Now;
                    Process.Start(Fit.Code.Configuracoes.WsPosto);
                }
            }
            catch (Exception ex)
            {
                Code.Configuracoes.MostrarMensagem("Zenlenex Posto Server", "Erro:" + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        /// <summary>
        /// Appends the window type, the control held in this window's Tag and the key to the
        /// "_keyDown" daily log. The control is logged by name, by type name when it has no name,
        /// or as NULL. Logging errors are ignored.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                var xControl = this.Tag as FrameworkElement;
                string xctlName = (xControl == null ? null : (string.IsNullOrEmpty(xControl.Name) ? xControl.GetType().Name : xControl.Name));

                Log.SalvarLogDia("_keyDown", this.GetType().Name + " FOCO: " + (xControl == null ? "NULL" : xctlName) + " TECLA: " + e.Key.ToString());
            }
            catch { }
        }

        /// <summary>
        /// Holding the left button lets the window be dragged; DragMove errors are ignored.
        /// </summary>
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
                {
                    DragMove();
                }
            }
            catch { }
        }

        /// <summary>
        /// Times one call to Proc_TesteComunicacao. Only a return of 1 shows the elapsed
        /// milliseconds, converted by CInt, and returns early. Any other return value or any
        /// exception falls through to the inactive message.
        /// </summary>
        private void BtnTestarServicoRemoto_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                try
                {
                    DateTime dtInicio = DateTime.Now;
                    if (Code.Configuracoes.PostoServer.ServidorPosto.Proc_TesteComunicacao() == 1)
                    {
                        DateTime dtFim = DateTime.Now;
                        TxtIPServRemoto.Content = "Serviço em Operação - " + Converte.CInt((dtFim - dtInicio).TotalMilliseconds) + "ms";
                        return;
                    }
                }
                catch
                {
                    TxtIPServRemoto.Content = "Serviço Inativo (Problemas de Conexão)";
                }
            }
            catch { }
            TxtIPServRemoto.Content = "Serviço Inativo (Problemas de Conexão)";
        }

        /// <summary>
        /// Opens the server URL only when one is saved.
        /// </summary>
        private void BtnTestarServicoRemotoProc_Click(object sender, RoutedEventArgs e)
        {
            if (!String.IsNullOrEmpty(Code.Configuracoes.WsPosto))
            {
                Process.Start(Code.Configuracoes.WsPosto);
            }
        }

        private void BtnAlterarPrecos_Click(object sender, RoutedEventArgs e)
        {
            // Restarting the timer pushes the next status refresh a full 1.5 s away, so the
            // RetTexto result written below stays visible at least that long.
            xTmrStatusServico.Stop();
            xTmrStatusServico.Start();

            Code.Configuracoes.PostoServer.Registro_AlterarPrecoBicos(true);
            TxtMensagem.Text = Code.Configuracoes.PostoServer.RetTexto;
        }

        private void BtnGerencBicos_Click(object sender, RoutedEventArgs e)
        {
            Administracao xAdm = new Administracao();
            xAdm.Show(Administracao.TpTelaInicial.Bico);
        }

        private void BtnEnviarEncerrantes_Click(object sender, RoutedEventArgs e)
        {
            // The timer restart gives the RetTexto result a full tick on screen before the status
            // refresh.
            xTmrStatusServico.Stop();
            xTmrStatusServico.Start();

            Code.Configuracoes.PostoServer.Registro_RecolherEncerrantes();
            TxtMensagem.Text = Code.Configuracoes.PostoServer.RetTexto;
        }

        private void BtnRelatorios_Click(object sender, RoutedEventArgs e)
        {
            Controls.GerenciarRelatoriosPosto xTela = new Controls.GerenciarRelatoriosPosto();
            xTela.ShowDialog();
        }

        private void BtnSituacaoAutomacao_Click(object sender, RoutedEventArgs e)
        {
            // The timer restart delays the next refresh so the lane result below isn't overwritten
            // at once.
            xTmrStatusServico.Stop();
            xTmrStatusServico.Start();

            // Status 2 sends false and any other status sends true, matching the unblock/block
            // label. The form is refilled before RetTexto is written so the refresh doesn't
            // overwrite that text.
            Code.Configuracoes.PostoServer.Registro_AlterarStatusPista(Code.Configuracoes.PostoServer.StatusServico == 2 ? false : true);
            Registro_Preencher();
            TxtMensagem.Text = Code.Configuracoes.PostoServer.RetTexto;
        }

        private void BtnConfigurar_Click(object sender, RoutedEventArgs e)
        {
            // Toggles the service config panel and redraws. When the service is stopped or
            // missing, the refresh sets the flag back to true, so the panel can only be hidden
            // while the service is running or starting.
            ExibirConfigs = !ExibirConfigs;
            Registro_Preencher();
        }
    }
}
