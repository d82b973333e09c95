/*
 * A WPF window that lets the user start, stop, inspect and probe a local sync service, and probe a
 * remote one. The constructor fills four IP octet boxes from the machine's address and sets the
 * buttons from the service's running state. It then starts a 1.5-second timer that repeats that
 * refresh until the window closes. The Ip property builds the service URL from the octet boxes:
 * starting the service saves it in configuration, and the test buttons open it with the shell. Log
 * and test clicks are limited to one per second through two timestamp fields.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using TorleRix.Util;
using JalviVan.Fit.Code;
using TelriZo.TerminalServer.Classe.wsSyncService;

namespace JalviVan.Fit
{
    public partial class ConfigurarSyncService : System.Windows.Window
    {
        /// <summary>
        /// Created and started in Registro_Preencher and stopped when the window closes.
        /// </summary>
        DispatcherTimer xTmrStatusServico;
        /// <summary>
        /// Set one minute in the past so the first log click passes the one-second check in
        /// BtnVerificarLog_Click.
        /// </summary>
        private DateTime xUltDataLog = DateTime.Now.AddMinutes(-1);
        private DateTime xUltimaDataTeste = DateTime.Now.AddMinutes(-1);

        public string Ip
        {
            get
            {
                return $"http://{TxtIpP1.Text}.{TxtIpP2.Text}.{TxtIpP3.Text}.{TxtIpP4.Text}:8844/syncservice/";
            }
        }

        public void Registro_Preencher()
        {
            // Expects at least four dot-separated parts; fewer would throw here, inside the
            // constructor. Each part goes through Converte.CInt and back to text before it fills
            // its box.
            string[] xMaque = Funcoes.RetornaMaquinaIP().Split('.');
            TxtIpP1.Text = Converte.CInt(xMaque[0]).ToString();
            TxtIpP2.Text = Converte.CInt(xMaque[1]).ToString();
            TxtIpP3.Text = Converte.CInt(xMaque[2]).ToString();
            TxtIpP4.Text = Converte.CInt(xMaque[3]).ToString();

            // Runs once now so the buttons and message match the service state before the first
            // timer tick.
            Registro_PreencheStatusLocal();

            GridServidorLocal.Visibility = Visibility.Visible;
            GridServidorRemoto.Visibility = Visibility.Hidden;

            xTmrStatusServico = new DispatcherTimer();
            xTmrStatusServico.Tick += XTmrStatusServico_Tick;
            xTmrStatusServico.Interval = new TimeSpan(0, 0, 0, 1, 500);
            xTmrStatusServico.Start();
            // Stopping the timer on Closed keeps Tick from refreshing controls of a closed window.
            Closed += (s, a) => xTmrStatusServico.Stop();
        }

        /// <summary>
        /// Hides all five buttons, then shows only the set for the current state. Because each tick
        /// rewrites TxtMensagem, an error message from start or stop is replaced within about 1.5
        /// seconds.
        /// </summary>
        private void Registro_PreencheStatusLocal()
        {
            BtnIniciarServico.Visibility  = System.Windows.Visibility.Hidden;
            BtnPausarServico.Visibility   = System.Windows.Visibility.Hidden;
            BtnVerificarLog.Visibility    = System.Windows.Visibility.Hidden;
            BtnTestarServico.Visibility   = System.Windows.Visibility.Hidden;
            BtnModoServico.Visibility     = System.Windows.Visibility.Hidden;

            if (clSyncService.Registro_StatusServico())
            {
                BtnPausarServico.Visibility   = System.Windows.Visibility.Visible;
                BtnVerificarLog.Visibility    = System.Windows.Visibility.Visible;
                BtnTestarServico.Visibility   = System.Windows.Visibility.Visible;

                TxtMensagem.Text = "Serviço de Sincronização está em Execução. Clique no Botão de Testar para Verificar se o serviço está ao Alcance da Rede.";
            }
            else
            {
                BtnModoServico.Visibility   = System.Windows.Visibility.Visible;
                BtnIniciarServico.Visibility  = System.Windows.Visibility.Visible;
                TxtMensagem.Text = "Serviço de Sincronização está Parado.";
            }
        }

        private void Registro_IniciarServico()
        {
            try
            {
                // The settings are written before the start call, so the current Ip is saved as
                // the sync server address even if the start call then throws.
                Configuracoes.SyncService.ServidorSync = true;
                Configuracoes.SyncService.IpServidorSync = Ip;
                clSyncService.Registro_InicarServico();
            }
            catch (Exception ex)
            {
                TxtMensagem.Text = $"Erro ao Iniciar o Serviço de Sincronização. Detalhe: {ex.Message}";
            }
        }
        private void Registro_PausarServico()
        {
            try
            {
                // The service is stopped first and the settings are cleared after it; if the stop
                // call throws, the saved settings keep their previous values.
                clSyncService.Registro_FinalizarServico();
                Configuracoes.SyncService.ServidorSync = false;
                Configuracoes.SyncService.IpServidorSync = null;
            }
            catch
            {
                TxtMensagem.Text = "Erro ao Parar o Serviço de Sincronização";
            }
        }

        public ConfigurarSyncService()
        {
            Configuracoes.AlterarRenderizacao(this);
            InitializeComponent();
            Configuracoes.Cor_PDV.InicializarCores(this);
            Configuracoes.WhiteLabel(this, "Configuração do Terminal Server");
            ImgCancelar.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;

            // Runs after InitializeComponent because it uses the named controls that the XAML
            // creates.
            Registro_Preencher();
        }

        private void XTmrStatusServico_Tick(object sender, EventArgs e)
        {
            Registro_PreencheStatusLocal();
        }

        private void BtnPausarServico_Click(object sender, RoutedEventArgs e)
        {
            Configuracoes.MostrarCarregando("Pausando Serviço", "Aguarde enquanto o serviço do Terminal é Pausado");
            Registro_PausarServico();
            Configuracoes.OcultarCarregando();
        }

        private void BtnIniciarServico_Click(object sender, RoutedEventArgs e)
        {
            Configuracoes.MostrarCarregando("Iniciando Serviço", "Aguarde enquanto o serviço do Terminal é Iniciado");
            Registro_IniciarServico();
            Configuracoes.OcultarCarregando();
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void BtnVerificarLog_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Ignores clicks within one second of the last accepted one, so a double click
                // doesn't open the log twice.
                if (xUltDataLog.AddSeconds(1) < DateTime.Now)
                {
                    xUltDataLog = DateTime.Now;

                    // Of the files whose path contains "TerminalServer.log", keeps the one written
                    // most recently and opens it with its shell association; any exception is
                    // swallowed.
                    string[] xArquivos = Directory.GetFiles(Log.LocalLog);
                    FileInfo xAbrir = null;
                    foreach (string xArq in xArquivos)
                    {
                        if (xArq.Contains("TerminalServer.log"))
                        {
                            FileInfo xArqAux = new FileInfo(xArq);
                            if (xAbrir == null || xArqAux.LastWriteTime > xAbrir.LastWriteTime)
                            {
                                xAbrir = xArqAux;
                            }
                        }
                    }
                    if (xAbrir != null)
                    {
                        Process.Start(xAbrir.FullName);
                    }
                }
            }
            catch { }
        }

        private void BtnTestarServico_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same one-second limit as the log button; the URL opens in the system's default
                // handler for http links.
                if (xUltimaDataTeste.AddSeconds(1) < DateTime.Now)
                {
                    xUltimaDataTeste = DateTime.Now;
                    Process.Start(Ip);
                }
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Sync Server", $"Erro:{ex.Message}", Mensagem.TpMensagem.Erro);
            }
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                // Logs the element stored in Tag, using its Name or its type name when Name is
                // empty, or "NULL" when Tag is not a FrameworkElement.
                FrameworkElement xObj = this.Tag is FrameworkElement ? (FrameworkElement)this.Tag : null;
                string xNomeObj = xObj is null ? null : (string.IsNullOrEmpty(xObj.Name) ? xObj.GetType().Name : xObj.Name);
                Log.SalvarLogDia("_keyDown", $"{this.GetType().Name} FOCO: {(xObj is null ? "NULL" : xNomeObj)} TECLA: {e.Key.ToString()}");
            }
            catch { }
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove only works while the left button is down, so other buttons are ignored.
                if (e.ChangedButton == MouseButton.Left)
                    this.DragMove();
            }
            catch { }
        }

        private void BtnTestarServicoRemoto_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                try
                {
                    DateTime xComeco = DateTime.Now;
                    // The probe targets Configuracoes.WsRecebimento rather than Ip, with 100 ms
                    // send and receive timeouts, so a slow server is reported as inactive.
                    BasicHttpBinding xBinding = new BasicHttpBinding();
                    xBinding.SendTimeout = new TimeSpan(0, 0, 0, 0, 100);
                    xBinding.ReceiveTimeout = new TimeSpan(0, 0, 0, 0, 100);
                    xBinding.MaxReceivedMessageSize = 2147483647;
                    xBinding.MaxBufferSize = int.MaxValue;
                    EndpointAddress xAddressRec = new EndpointAddress(Configuracoes.WsRecebimento);

                    SyncServiceClient xCliente = new SyncServiceClient(xBinding, xAddressRec);
                    int xStatus = xCliente.RetornaStatusServico();
                    // Only status 1 counts as running. For example, a reply after 35 ms shows
                    // "Serviço em Operação - 35ms". Any other status, or any exception, falls
                    // through to the inactive message below.
                    if (xStatus == 1)
                    {
                        DateTime xFim = DateTime.Now;
                        TxtIPServRemoto.Content = $"Serviço em Operação - {Converte.CInt((xFim - xComeco).TotalMilliseconds)}ms";
                        return;
                    }
                }
                catch { }
            }
            catch { }
            TxtIPServRemoto.Content = "Serviço Inativo (Problemas de Conexão)";
        }

        private void BtnTestarServicoRemotoProc_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(Ip))
            {
                Process.Start(Ip);
            }
        }

        private void BtnModoServico_Click(object sender, RoutedEventArgs e)
        {
            // Starts the service executable from Funcoes.CurrentDirectory with the argument
            // "manual".
            Process.Start(Path.Combine(Funcoes.CurrentDirectory, "JalviVan.Fit.Service.exe"), "manual");
        }
    }
}
