/*
 * Drives a window that configures this point of sale either as the host of a terminal Windows
 * service or as a client of a service hosted elsewhere. Registro_Preencher picks the mode from the
 * saved settings and fills the IP boxes and summary fields. In host mode it also starts a
 * half-second timer that keeps calling Registro_PreencheStatus, which shows the service's state
 * and only the buttons valid for it. The install, uninstall, start and stop routines all rebuild
 * the IP from the four boxes, write it to the service's XML config, and act on the service through
 * InstallUtil, sc or ServiceController; install and uninstall also save the service URL to the
 * master record and reload the settings. Errors from starting or stopping are parked in
 * TxtMensagem.Tag, and the next status refresh shows them in place of the default text.
 */
using Microsoft.Win32;
using TorleRix.Util;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Code;
using JalviVan.Fit.Controls;
using JalviVan.Ecommerce.Controls.TerminalServerConnection;
using System;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using static JalviVan.Fit.Classe.code.clPDV;

namespace JalviVan.Fit
{
    /// <summary>
    /// Interaction logic for ConfigurarTerminalServer.xaml
    /// </summary>
    public partial class ConfigurarTerminalServer : Window
    {
        /// <summary>
        /// Service handle set by the last status refresh or by the install, start or stop routines.
        /// Uninstall reads its ServiceName and registered path, so it acts on whatever instance the
        /// most recent refresh found.
        /// </summary>
        private ServiceController xServicoInstancia;
        /// <summary>
        /// Refresh timer, created only in host mode. It is stopped and replaced on each refill, and
        /// stopped when the window closes.
        /// </summary>
        private DispatcherTimer xTmrStatusServico;


        /// <summary>
        /// Host layout is chosen when no service URL is saved or the TerminalServer settings mark
        /// this point of sale as the local server; otherwise the client layout is used. Both
        /// branches split the saved IP into four boxes and fall back to this machine's IP when none
        /// is saved. The summary fields below are filled in either mode. This runs from the
        /// constructor and again after the salon is edited.
        /// </summary>
        public void Registro_Preencher()
        {
            if (string.IsNullOrEmpty(Configuracoes.WsTerminalServer) || Configuracoes.TerminalServer.ServidorLocal)
            {
                // Este PDV é Servidor (Não há um Servidor salvo no Banco)
                GridServidorLocal.Visibility = Visibility.Visible;
                GridServidorRemoto.Visibility = Visibility.Collapsed;

                string xIP = Configuracoes.WsIpTerminalServer;
                if (string.IsNullOrEmpty(xIP))
                {
                    xIP = Funcoes.RetornaMaquinaIP();
                }

                var xIPTemp = xIP.Split('.');
                if (xIPTemp.Length != 4)
                {
                    // Obtendo o ip de possíveis erros
                    xIPTemp = new string[] { "", "", "", "" };
                }

                TxtIpP1.Text = Converte.CInt(xIPTemp[0]).ToString();
                TxtIpP2.Text = Converte.CInt(xIPTemp[1]).ToString();
                TxtIpP3.Text = Converte.CInt(xIPTemp[2]).ToString();
                TxtIpP4.Text = Converte.CInt(xIPTemp[3]).ToString();

                Registro_PreencheStatus();

                // Stopping the earlier timer before creating a new one keeps repeated refills from
                // leaving several timers ticking at once.
                if (xTmrStatusServico != null)
                    xTmrStatusServico.Stop();
                xTmrStatusServico = new DispatcherTimer();
                xTmrStatusServico.Tick += XTmrStatusServico_Tick;
                // At 500 ms, the status text and buttons follow a service change, made here or
                // elsewhere, within about half a second.
                xTmrStatusServico.Interval = new TimeSpan(0, 0, 0, 0, 500);
                xTmrStatusServico.Start();
            }
            else
            {
                // Este PDV é Cliente (Há um Servidor salvo no Banco)
                GridServidorLocal.Visibility = Visibility.Collapsed;
                GridServidorRemoto.Visibility = Visibility.Visible;

                // In client mode the same saved IP setting fills the boxes shown for the remote
                // server's address.
                string xIP = Configuracoes.WsIpTerminalServer;
                if (string.IsNullOrEmpty(xIP))
                {
                    xIP = Funcoes.RetornaMaquinaIP();
                }

                var xIPTemp = xIP.Split('.');
                if (xIPTemp.Length != 4)
                {
                    // Obtendo o ip de possíveis erros
                    xIPTemp = new string[] { "", "", "", "" };
                }

                TxtIpServP1.CasasDecimais = 0;
                TxtIpServP2.CasasDecimais = 0;
                TxtIpServP3.CasasDecimais = 0;
                TxtIpServP4.CasasDecimais = 0;

                TxtIpServP1.Text = Converte.CInt(xIPTemp[0]).ToString();
                TxtIpServP2.Text = Converte.CInt(xIPTemp[1]).ToString();
                TxtIpServP3.Text = Converte.CInt(xIPTemp[2]).ToString();
                TxtIpServP4.Text = Converte.CInt(xIPTemp[3]).ToString();

                // Probes the saved remote service at once, passing null for sender and arguments
                // (the handler ignores both), so the status label is filled as the window opens.
                BtnTestarServicoRemoto_Click(null, null);
            }

            // Empty settings are shown as "-" or "Desabilitado" rather than as blank text.
            TxtSalao.Text = string.IsNullOrEmpty(Configuracoes.SalaoTerminal) ? "-" : Configuracoes.SalaoTerminal;
            TxtVCouvert.Text = Configuracoes.CodigoProdutoCouvert;
            TxtPrefixo.Text = string.IsNullOrEmpty(Configuracoes.TerminalServer.PrefixoComanda) ? "Desabilitado" : Configuracoes.TerminalServer.PrefixoComanda;
            TxtPercGarcon.Text = Converte.CInt(Configuracoes.TerminalServer.PercentualGarcon).ToString();
            // Both limits at 0 means table numbering is off. Otherwise the range is shown as, for
            // example, MesaInicial 1 and MesaFinal 50 giving "1-50".
            TxtMesas.Text = (Configuracoes.TerminalServer.MesaInicial == 0 && Configuracoes.TerminalServer.MesaFinal == 0) ?
                                "Desabilitado" :
                                Converte.CInt(Configuracoes.TerminalServer.MesaInicial).ToString() +
                                    "-" +
                                    Converte.CInt(Configuracoes.TerminalServer.MesaFinal).ToString();
            // Unlike the table range, the order-number range is always shown, even when both ends
            // are zero.
            TxtComandas.Text = Converte.ToUlong(Configuracoes.TerminalServer.ComandaInicial).ToString() + "-" + Converte.ToUlong(Configuracoes.TerminalServer.ComandaFinal).ToString();

            // Salon editing is offered only when a master record id greater than 0 is loaded.
            BtnEditarSalao.Visibility = Configuracoes.Id_Master > 0 ? Visibility.Visible : Visibility.Collapsed;

            // Only the values 0, 1 and 2 set the text; any other value leaves TxtDescSetor
            // unchanged.
            switch (Configuracoes.TerminalServer.TpImpressaoSetor)
            {
                case 0:
                    TxtDescSetor.Text = "Desabilitado";
                    break;
                case 1:
                    TxtDescSetor.Text = "Ao Confirmar Venda e Timer";
                    break;
                case 2:
                    TxtDescSetor.Text = "Apenas Timer Configurado";
                    break;
            }
        }

        /// <summary>
        /// Hides every action button, looks the service up by name, and reveals only the buttons
        /// that fit its state. When the service is absent, only create is shown. When it is
        /// running, stop, log, test, report, microterminal and options are shown. Any other state
        /// shows start, delete and log. This runs on each timer tick.
        /// </summary>
        private void Registro_PreencheStatus()
        {
            // Inicialmente, Oculta Tudo 
            BtnCriarServico.Visibility = Visibility.Collapsed;
            BtnIniciarServico.Visibility = Visibility.Collapsed;
            BtnPausarServico.Visibility = Visibility.Collapsed;
            BtnDeletarServico.Visibility = Visibility.Collapsed;
            BtnVerificarLog.Visibility = Visibility.Collapsed;
            BtnTestarServico.Visibility = Visibility.Collapsed;
            BtnMicroterminal.Visibility = Visibility.Collapsed;
            BtnRelatorio.Visibility = Visibility.Collapsed;
            BtnOpcoes.Visibility = Visibility.Collapsed;

            // A null result means no installed service matches the name.
            xServicoInstancia = Configuracoes.RetornaServico("Zenlenex Terminal");
            if (xServicoInstancia == null)
            {
                TxtMensagem.Text = "O Serviço de Servidor de Terminal não está Instalado. Clique abaixo para configurar o Servidor.";
                BtnCriarServico.Visibility = Visibility.Visible;
            }
            else
            {
                // Reading Status can throw, for instance when the service was removed after the
                // lookup; that case is treated the same as a missing service.
                try
                {
                    switch (xServicoInstancia.Status)
                    {
                        // During start-up no button is shown and any stored error in Tag is
                        // ignored, so the user simply waits for the next tick.
                        case ServiceControllerStatus.StartPending:
                            TxtMensagem.Text = "O Serviço está sendo Iniciado. Por favor Aguarde.";
                            break;

                        case ServiceControllerStatus.Running:
                            // A non-empty Tag holds the last start or stop error. It takes
                            // priority over the default text until the next start or stop attempt
                            // clears it.
                            if (Converte.ParseString(TxtMensagem.Tag).Length > 0)
                                TxtMensagem.Text = TxtMensagem.Tag.ToString();
                            else
                                TxtMensagem.Text = "Serviço de Servidor de Terminal está em Execução. Clique no Botão de Testar para Verificar se o serviço está ao Alcance da Rede.";

                            BtnPausarServico.Visibility = Visibility.Visible;
                            BtnVerificarLog.Visibility = Visibility.Visible;
                            BtnTestarServico.Visibility = Visibility.Visible;
                            BtnRelatorio.Visibility = Visibility.Visible;
                            BtnMicroterminal.Visibility = Visibility.Visible;
                            BtnOpcoes.Visibility = Visibility.Visible;
                            break;

                        // Every other state, including Stopped and a pending stop, is handled as
                        // paused and offers start and delete.
                        default:
                            if (Converte.ParseString(TxtMensagem.Tag).Length > 0)
                                TxtMensagem.Text = TxtMensagem.Tag.ToString();
                            else
                                TxtMensagem.Text = "Serviço de Servidor de Terminal está Pausado. Clique no Botão de Log para Verificar possíveis problemas de Execução.";

                            BtnIniciarServico.Visibility = Visibility.Visible;
                            BtnDeletarServico.Visibility = Visibility.Visible;
                            BtnVerificarLog.Visibility = Visibility.Visible;
                            break;
                    }
                }
                catch
                {
                    TxtMensagem.Text = "O Serviço de Servidor de Terminal não está Instalado. Clique abaixo para configurar o Servidor.";
                    BtnCriarServico.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// The service is installed in several steps. The user confirms the machine has a Windows
        /// password, the IP is written to the service XML, and leftovers from an earlier install
        /// are cleared. InstallUtil then runs on the service executable, and if the service now
        /// exists, its URL is saved to the master record and the settings are reloaded. Exceptions
        /// and the checks below show a message and return; nothing is retried.
        /// </summary>
        private void Registro_InstalarServico()
        {
            try
            {
                // Any answer other than "Sim" stops here, since the service needs a Windows
                // account with a password.
                if (Configuracoes.MostrarMensagem("Ativar Serviço", "Este computador possui usuário e senha do Windows? \nObs.: Obrigatório para ser um Servidor.", Mensagem.TpMensagem.Pergunta) != "Sim")
                {
                    Configuracoes.MostrarMensagem("Ativar Serviço", "Adicione uma Senha ao este Computador para prosseguir.", Mensagem.TpMensagem.Erro);
                    return;
                }

                Configuracoes.MostrarMensagem("Ativar Serviço", "Importante: Caso esteja usando Windows 8 ou maior e estiver logado por e-mail não informe o PIN como senha no momento da ativação.", Mensagem.TpMensagem.Alerta);
                Configuracoes.MostrarMensagem("Ativar Serviço", "A Seguir, inicializaremos a instalação do serviço. Ao solicitar usuário e senha, siga o padrão:\n\nUsuário: .\\UsuarioDoWindows\nSenha: SenhaDoUsuario", Mensagem.TpMensagem.Alerta);

                // Getting the current point's IP
                string xIP = Converte.CInt(TxtIpP1.Text).ToString() + "." + Converte.CInt(TxtIpP2.Text).ToString() + "." + Converte.CInt(TxtIpP3.Text).ToString() + "." + Converte.CInt(TxtIpP4.Text).ToString();

                // Saving IP to the config file
                Configuracoes.Registro_SalvarXmlTerminalServer(xIP, "");

                // The IP is saved before this existence check, so the XML is updated even when the
                // executable is missing.
                if (!File.Exists(Funcoes.CurrentDirectory + "TelriZo.TerminalServer.Service.exe"))
                {
                    Configuracoes.MostrarMensagem("Zenlenex Terminal Server", "O arquivo do serviço não foi encontrado.", Mensagem.TpMensagem.Erro);
                    return;
                }

                // Forçando iniciar o processo do Terminal Server pois verificamos incosistência na instalação, quando aberta no mesmo path do Terminal Server.
                try
                {
                    // Install log and state files left by an earlier InstallUtil run are removed
                    // first. Failures while deleting them are ignored, so installation still
                    // proceeds.
                    if (File.Exists(Funcoes.CurrentDirectory + "TelriZo.TerminalServer.Service.InstallLog"))
                        File.Delete(Funcoes.CurrentDirectory + "TelriZo.TerminalServer.Service.InstallLog");

                    if (File.Exists(Funcoes.CurrentDirectory + "TelriZo.TerminalServer.Service.InstallState"))
                        File.Delete(Funcoes.CurrentDirectory + "TelriZo.TerminalServer.Service.InstallState");
                }
                catch { }

                // Setting up the startup info
                string xCom = " " + "\"" + Funcoes.CurrentDirectory + "TelriZo.TerminalServer.Service.exe" + "\"";

                // Copiando arquivo de Dependencia para Execução do Serviço
                File.Copy(Funcoes.CurrentDirectory + "TerminalServer.xml", @"C:\Windows\Microsoft.NET\Framework\v4.0.30319\TerminalServer.xml", true);

                // Invoking the InstallUtil
                ProcessStartInfo xProcIni = new ProcessStartInfo(@"C:\Windows\Microsoft.NET\Framework\v4.0.30319\INSTALLUTIL.exe", xCom);
                xProcIni.WindowStyle = ProcessWindowStyle.Hidden;
                // WaitForExit blocks the UI thread until InstallUtil finishes, so the service
                // lookup below sees its result.
                Process.Start(xProcIni).WaitForExit();

                // Checking the service status
                xServicoInstancia = Configuracoes.RetornaServico("Zenlenex Terminal");
                // InstallUtil's exit code is not read; success is judged only by whether the
                // service can now be found.
                if (xServicoInstancia == null)
                {
                    Configuracoes.MostrarMensagem("Terminal Server", "Erro ao Instalar o Serviço. Verifique suas Permissões e/ou Usuário e Senha do Windows.", Mensagem.TpMensagem.Erro);
                    return;
                }

                clPDV xClasse = new clPDV();
                xClasse.StringConexao = Configuracoes.StringConexao;
                xClasse.Registro_SalvarMaster(TpRegMaster.WsTerminalServer, "http://" + xIP + ":8844/terminal/");

                // RetNumero 0 is read as success; only then are the point-of-sale settings
                // reloaded behind a loading overlay.
                if (xClasse.RetNumero == 0)
                {
                    Configuracoes.MostrarCarregando("Atualizando Configurações", "Aguarde enquanto carregamos as novas configurações de seu Ponto de Venda", null, false);
                    Configuracoes.Registro_ValidarPDV();
                    Configuracoes.OcultarCarregando();
                }
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Terminal Server", "Erro:" + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        /// <summary>
        /// Uninstalls the service instance found by the last status refresh by running InstallUtil
        /// with /u on its registered path, then clears the stored service URL and reloads the
        /// settings. It returns without any message when the local service executable is missing.
        /// </summary>
        private void Registro_DesinstalarServico()
        {
            try
            {
                if (!File.Exists(Funcoes.CurrentDirectory + "TelriZo.TerminalServer.Service.exe"))
                {
                    return;
                }

                // Getting the current point's IP
                string xIP = Converte.CInt(TxtIpP1.Text).ToString() + "." + Converte.CInt(TxtIpP2.Text).ToString() + "." + Converte.CInt(TxtIpP3.Text).ToString() + "." + Converte.CInt(TxtIpP4.Text).ToString();
                // The path comes from the installed service rather than from the current
                // directory, so the instance actually registered is the one removed.
                string xServico = Configuracoes.RetornaPathServico(xServicoInstancia);
                // Installed instances may carry a suffix after the base name, such as "Zenlenex
                // Terminal - X". Stripping the base name and " - " leaves "X", which is written to
                // the XML so that the matching instance is uninstalled.
                string xSufixo = xServicoInstancia.ServiceName.Replace("Zenlenex Terminal", "");

                // An empty suffix means the instance carries only the base name, and the empty
                // string is written as is.
                if (xSufixo.Length > 0)
                {
                    xSufixo = xSufixo.Replace(" - ", "");
                }

                // Saving IP to the config file
                Configuracoes.Registro_SalvarXmlTerminalServer(xIP, xSufixo);

                // Setting up the startup info
                string xCom = " /u " + "\"" + xServico + "\"";


                // Copiando arquivo de Dependencia para Execução do Serviço
                File.Copy(Funcoes.CurrentDirectory + "TerminalServer.xml", @"C:\Windows\Microsoft.NET\Framework\v4.0.30319\TerminalServer.xml", true);

                // Invoking the InstallUtil
                ProcessStartInfo xProcParado = new ProcessStartInfo(@"C:\Windows\Microsoft.NET\Framework\v4.0.30319\INSTALLUTIL.exe", xCom);
                xProcParado.WindowStyle = ProcessWindowStyle.Hidden;
                // As in install, the call blocks until InstallUtil exits, and its exit code is not
                // checked.
                Process.Start(xProcParado).WaitForExit();

                clPDV xClasse = new clPDV();
                xClasse.StringConexao = Configuracoes.StringConexao;
                // An empty string clears the service URL kept in the master record.
                xClasse.Registro_SalvarMaster(TpRegMaster.WsTerminalServer, string.Empty);

                if (xClasse.RetNumero == 0)
                {
                    Configuracoes.MostrarCarregando("Atualizando Configurações", "Aguarde enquanto carregamos as novas configurações de seu Ponto de Venda", null, false);
                    Configuracoes.Registro_ValidarPDV();
                    Configuracoes.OcultarCarregando();
                }
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Terminal Server", "Erro:" + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        /// <summary>
        /// Clears any stored error and writes the IP to the XML. When the service is neither
        /// running nor starting, it sets the service's failure action with sc and then starts it.
        /// Errors are not shown here; they go into TxtMensagem.Tag, which the status refresh
        /// displays.
        /// </summary>
        private void Registro_IniciarServico()
        {
            try
            {
                // Clearing Tag first means a successful attempt removes an older error from the
                // status text.
                TxtMensagem.Tag = string.Empty;

                // Getting the current point's IP
                string xIP = Converte.CInt(TxtIpP1.Text).ToString() + "." + Converte.CInt(TxtIpP2.Text).ToString() + "." + Converte.CInt(TxtIpP3.Text).ToString() + "." + Converte.CInt(TxtIpP4.Text).ToString();

                // Saving IP to the config file
                Configuracoes.Registro_SalvarXmlTerminalServer(xIP, "");

                // Checking the service
                xServicoInstancia = Configuracoes.RetornaServico("Zenlenex Terminal");


                // A running service needs nothing. StartPending only shows a wait message, so a
                // second click does not issue a second start.
                if (xServicoInstancia.Status != ServiceControllerStatus.Running)
                {
                    if (xServicoInstancia.Status != ServiceControllerStatus.StartPending)
                    {
                        //
                        // Configurando a opção de restart automático do serviço
                        //

                        int xRetorno;
                        using (Process xProcVerify = new Process())
                        {
                            var xInfo = xProcVerify.StartInfo;
                            xInfo.FileName = "sc";
                            xInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            // "reset= 0" sets the failure-count reset period to zero seconds, and
                            // "actions= restart/60000" tells Windows to restart the service 60000
                            // ms (one minute) after a failure. The service name is quoted because
                            // it contains spaces.
                            xInfo.Arguments = string.Format("failure \"{0}\" reset= 0 actions= restart/60000", xServicoInstancia.ServiceName);

                            xProcVerify.Start();
                            xProcVerify.WaitForExit();

                            xRetorno = xProcVerify.ExitCode;
                        }

                        // A non-zero exit from sc aborts before the start, and this exception's
                        // default message becomes the stored error text. ServiceController.Start
                        // itself returns without waiting for Running; the timer picks up the
                        // change.
                        if (xRetorno != 0)
                            throw new InvalidOperationException();

                        // Starting the service
                        xServicoInstancia.Start();
                    }
                    else
                    {
                        Configuracoes.MostrarMensagem("Iniciar Serviço", "Aguarde enquanto o serviço inicia", Mensagem.TpMensagem.Alerta);
                    }
                }
            }
            catch (Exception ex)
            {
                // The inner exception's message is preferred when present, since ServiceController
                // wraps the underlying Win32 error there.
                String xMsgErro = ex.Message;
                
                if (ex.InnerException != null)
                {
                    xMsgErro = ex.InnerException.Message;
                }

                TxtMensagem.Tag = "Erro ao Iniciar o Serviço 'Zenlenex Terminal' - " + xMsgErro;
            }
        }

        /// <summary>
        /// Follows the same pattern as the start routine. It clears the stored error, writes the IP
        /// to the XML, re-reads the service, and asks it to stop only when it is running. Errors
        /// are stored in Tag.
        /// </summary>
        private void Registro_PausarServico()
        {
            try
            {
                TxtMensagem.Tag = string.Empty;

                // Getting the current point's IP
                string xIP = Converte.CInt(TxtIpP1.Text).ToString() + "." + Converte.CInt(TxtIpP2.Text).ToString() + "." + Converte.CInt(TxtIpP3.Text).ToString() + "." + Converte.CInt(TxtIpP4.Text).ToString();

                // Saving IP to the config file
                Configuracoes.Registro_SalvarXmlTerminalServer(xIP, "");

                // Checking the service
                xServicoInstancia = Configuracoes.RetornaServico("Zenlenex Terminal");
                if (xServicoInstancia.Status == ServiceControllerStatus.Running)
                {
                    // Stop returns without waiting for Stopped; the refresh timer shows the new
                    // state.
                    xServicoInstancia.Stop();
                }
            }
            catch (Exception ex)
            {
                String xMsgErro = ex.Message;
                
                if (ex.InnerException != null)
                {
                    xMsgErro = ex.InnerException.Message;
                }

                TxtMensagem.Tag = "Erro ao Pausar o Serviço 'Zenlenex Terminal' - " + xMsgErro;
            }
        }

      

        /// <summary>
        /// Rendering and branding are applied before InitializeComponent. The image call needs
        /// ImgCancelar, which exists only afterwards. Registro_Preencher runs last because it uses
        /// the named controls and starts the timer.
        /// </summary>
        public ConfigurarTerminalServer()
        {
            Configuracoes.AlterarRenderizacao(this);
            Configuracoes.WhiteLabel(this, "Configuração do Terminal Server");

            InitializeComponent();

            Configuracoes.Cor_PDV.InicializarCores(this);
            Configuracoes.Cor_PDV.ImageTerciaria_Loaded(ImgCancelar, null);

            // Stopping the timer on close keeps it from querying the service and touching controls
            // once the window is gone.
            Closed += (s, e) => { if (xTmrStatusServico != null) xTmrStatusServico.Stop(); };

            Registro_Preencher();

        }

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
            // The overlay covers only the stop request, because the stop call does not wait for
            // the service to finish stopping.
            Configuracoes.MostrarCarregando("Pausando Serviço", "Aguarde enquanto o serviço do Terminal é Pausado", null, false);

            Registro_PausarServico();

            Configuracoes.OcultarCarregando();
        }

        private void BtnIniciarServico_Click(object sender, RoutedEventArgs e)
        {
            Configuracoes.MostrarCarregando("Iniciando Serviço", "Aguarde enquanto o serviço do Terminal é Iniciado", null, false);
            
            Registro_IniciarServico();

            Configuracoes.OcultarCarregando();
        }

        private void BtnDeletarServico_Click(object sender, RoutedEventArgs e)
        {
            Configuracoes.MostrarCarregando("Deletando Serviço", "Aguarde enquanto o serviço do Terminal é Deletado", null, false);
            
            // Uninstall shows its own messages, and it reloads settings behind a separate overlay
            // when the master record is cleared.
            Registro_DesinstalarServico();
            
            Configuracoes.OcultarCarregando();
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void BtnRelatorio_Click(object sender, RoutedEventArgs e)
        {
            // Opens the report manager modally; this handler resumes only after that form closes.
            GerenciarRelatorio xForm = new GerenciarRelatorio();
            xForm.ShowDialog();
        }

        /// <summary>
        /// Starts one minute in the past, so the first click always passes the one-second throttle
        /// below.
        /// </summary>
        private DateTime xUltDataLog = DateTime.Now.AddMinutes(-1);
        private void BtnVerificarLog_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clicks within one second of the last accepted one are ignored, so a double-click
                // opens the log only once.
                if (xUltDataLog.AddSeconds(1) < DateTime.Now)
                {
                    xUltDataLog = DateTime.Now;

                    string[] xArqLog = Directory.GetFiles(Log.LocalLog);
                    FileInfo xLogMaisRecente = null;
                    foreach (string xArq in xArqLog)
                    {
                        // Contains matches anywhere in the full path, so every file with
                        // "TerminalServer.log" in its path is a candidate, and the one with the
                        // latest write time wins.
                        if (xArq.Contains("TerminalServer.log"))
                        {
                            FileInfo xLogTemp = new FileInfo(xArq);
                            if (xLogMaisRecente == null || xLogTemp.LastWriteTime > xLogMaisRecente.LastWriteTime)
                            {
                                xLogMaisRecente = xLogTemp;
                            }
                        }
                    }

                    // Nothing happens when no matching log exists; errors reading the directory or
                    // opening the file are swallowed.
                    if (xLogMaisRecente != null)
                    {
                        Process.Start(xLogMaisRecente.FullName);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Same one-minute head start and one-second throttle as the log button.
        /// </summary>
        private DateTime xUltimaDataTeste = DateTime.Now.AddMinutes(-1);
        private void BtnTestarServico_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (xUltimaDataTeste.AddSeconds(1) < DateTime.Now)
                {
                    xUltimaDataTeste = DateTime.Now;

                    // Hands the saved service URL to Process.Start to open it. Failures, such as
                    // an empty URL, are shown as a message.
                    Process.Start(Configuracoes.WsTerminalServer);
                }
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Terminal Server", "Erro:" + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        /// <summary>
        /// Logs each key press together with the element kept in the window's Tag, which need not
        /// be the element that actually has focus. The element's Name is used, or its type name
        /// when it has no name; logging errors are ignored.
        /// </summary>
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                var xFoco = this.Tag as FrameworkElement;
                var xNomeTemp = xFoco == null ? null : (string.IsNullOrEmpty(xFoco.Name) ? xFoco.GetType().Name : xFoco.Name);
                Log.SalvarLogDia("_keyDown", this.GetType().Name + " FOCO: " + (xFoco == null ? "NULL" : xNomeTemp) + " TECLA: " + e.Key.ToString());
            }
            catch { }
        }

        /// <summary>
        /// Lets the window be dragged with the left mouse button. DragMove throws when the button
        /// is no longer pressed, and the empty catch absorbs that.
        /// </summary>
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e.ChangedButton == MouseButton.Left)
                {
                    DragMove();
                }
            }
            catch { }
        }

        /// <summary>
        /// Calls RetornaStatusServico on the saved URL. A reply of 1 shows the round-trip time; any
        /// other reply, or any failure, shows the inactive message.
        /// </summary>
        private void BtnTestarServicoRemoto_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                try
                {
                    DateTime xIni = DateTime.Now;

                    BasicHttpBinding binding = new BasicHttpBinding();
                    // 100 ms send and receive timeouts make an unreachable server fail fast, which
                    // matters because this runs on the UI thread, including during window setup.
                    binding.SendTimeout = new TimeSpan(0, 0, 0, 0, 100);
                    binding.ReceiveTimeout = new TimeSpan(0, 0, 0, 0, 100);
                    // 2147483647 equals Int32.MaxValue, matching the buffer size set on the next
                    // line.
                    binding.MaxReceivedMessageSize = 2147483647;
                    binding.MaxBufferSize = Int32.MaxValue;

                    EndpointAddress endpointAddress = new EndpointAddress(Configuracoes.WsTerminalServer);
                    TerminalClient wsClienteTerminal = new TerminalClient(binding, endpointAddress);

                    if (wsClienteTerminal.RetornaStatusServico() == 1)
                    {
                        DateTime xFin = DateTime.Now;

                        // The elapsed time covers building the binding and client as well as the
                        // call. It is converted through Converte.CInt, so a value like 37.4 ms is
                        // shown as a whole number of milliseconds.
                        TxtIPServRemoto.Content = "Serviço em Operação - " + Converte.CInt((xFin - xIni).TotalMilliseconds).ToString() + "ms";
                    }
                    else
                    {
                        TxtIPServRemoto.Content = "Serviço Inativo (Problemas de Conexão)";
                    }
                    
                }
                catch
                {
                    // Any exception, such as a timeout or an invalid URL, gives the same inactive
                    // text; the outer catch only guards this assignment.
                    TxtIPServRemoto.Content = "Serviço Inativo (Problemas de Conexão)";
                }
            }
            catch { }
        }

        /// <summary>
        /// Opens the saved URL only when one is set; unlike the local test, there is no throttle
        /// and no error handling.
        /// </summary>
        private void BtnTestarServicoRemotoProc_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(Configuracoes.WsTerminalServer))
            {
                Process.Start(Configuracoes.WsTerminalServer);
            }
        }

        private void TxtPrefixo_MouseDown(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Registers the microterminal program under the current user's Run key so it starts at
        /// logon, unless it is already registered. It also launches the program when no process of
        /// that name is running. All errors are ignored.
        /// </summary>
        private void BtnMicroterminal_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!File.Exists(Funcoes.CurrentDirectory + "TelriZo.TerminalServer.Microterminal.exe"))
                {
                    Configuracoes.MostrarMensagem("Microterminal Server", "O Arquivo não foi Localizado para realizar a Instalação", Mensagem.TpMensagem.Sucesso);
                    return;
                }

                // The value is written only when absent, so an existing entry pointing to another
                // path is kept.
                if (Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true).GetValue("Microterminal Server") == null)
                {
                    RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
                    key.SetValue("Microterminal Server", "\"" + Funcoes.CurrentDirectory + "TelriZo.TerminalServer.Microterminal.exe\"");
                }

                // GetProcessesByName takes the process name without the ".exe" extension.
                if (Process.GetProcessesByName("TelriZo.TerminalServer.Microterminal").Length == 0)
                {
                    Process.Start(Funcoes.CurrentDirectory + "TelriZo.TerminalServer.Microterminal.exe");
                }
            }
            catch { }
        }

        /// <summary>
        /// Asks for the salon name in a text prompt, saves it to the master record, updates the
        /// cached setting and refills the window.
        /// </summary>
        private void BtnEditarSalao_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string xSalao = Configuracoes.MostrarMensagem("Salão deste PDV", "Informe o Salão que este PDV está Alocado.", Mensagem.TpMensagem.Pergunta, new string[] { "OK", "TextBox" }, "", this, true);
                // "COMMAND_EXIT" is the prompt's cancel result, and nothing is saved.
                if (xSalao == "COMMAND_EXIT") return;

                clPDV xClasse = new clPDV();
                xClasse.StringConexao = Configuracoes.StringConexao;
                xClasse.Registro_SalvarMaster(TpRegMaster.SalaoTerminal, xSalao);

                // RetNumero 1 signals failure, and RetTexto becomes the error shown below. The
                // cached setting is updated only after a successful save.
                if (xClasse.RetNumero == 1) throw new Exception(xClasse.RetTexto);
                
                Configuracoes.SalaoTerminal = Converte.CString(xSalao);

                // Refills the whole window to show the new salon. In the local-server case this
                // also replaces the status timer.
                Registro_Preencher();
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Salvar Salão", "Erro ao salvar o salão. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        private void BtnOpcoes_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opens the options form modally; any error creating or showing it is ignored.
                JalviVan.Opcoes.Form1 xForm = new JalviVan.Opcoes.Form1();
                xForm.ShowDialog();
            }
            catch (Exception) { }
        }
    }
}
