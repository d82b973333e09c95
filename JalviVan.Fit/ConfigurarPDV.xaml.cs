/*
 * Backs a borderless WPF dialog that edits the point-of-sale settings held in Configuracoes:
 * server mode, administration screen, service endpoints, backup paths and interface options.
 * Registro_Preencher copies the stored values into the controls, and Registro_OrganizarURLs then
 * shows, hides and checks controls according to the activation type and the selected server mode.
 * Both run with the inicializando flag raised, so the radio handler ignores the Checked events
 * they cause. Search buttons ask Configuracoes for a server on the local network, test buttons
 * open an endpoint through the shell, and the three sub-configuration buttons open a child dialog
 * and reload the form when it closes. Registro_Salvar turns the typed hosts into full URLs with
 * UrlFormatada, passes everything in one call to Configuracoes.Registro_SalvarMaster, and closes
 * the window only when that call returns an empty error text.
 */
using TorleRix;
using TorleRix.Util;
using TorleRix.WPF;
using JalviVan.Fit.Code;
using JalviVan.Fit.Style;
using TelriZo.TerminalServer.Microterminal;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static JalviVan.Fit.Code.Configuracoes;

namespace JalviVan.Fit
{
    /// <summary>
    /// Interaction logic for ConfigurarPDV.xaml
    /// </summary>
    public partial class ConfigurarPDV : Window
    {
        #region Atributo

        /// <summary>
        /// Server mode being edited. Registro_Preencher loads it from Configuracoes.TpServidorPDV,
        /// RdTpServer_Checked changes it, Registro_OrganizarURLs reads it to decide visibility, and
        /// Registro_Salvar writes it back.
        /// </summary>
        TpServidor servidor;

        /// <summary>
        /// Raised while code sets radio buttons itself, so RdTpServer_Checked returns at once
        /// instead of treating those programmatic Checked events as a user choice. It starts true,
        /// so events fired while InitializeComponent builds the controls are ignored.
        /// Registro_Preencher lowers it at its end.
        /// </summary>
        private bool inicializando = true;

        /// <summary>
        /// Registro_Salvar sets this to true before it tries to save, so it reads true after any
        /// save attempt, whether or not the save succeeded. Nothing in this class reads it.
        /// </summary>
        public bool RecarregarConfiguracoes { get; set; } = false;

        /// <summary>
        /// Chooses the path segment that UrlFormatada appends after port 8844 when it turns a bare
        /// host into a URL: Sync gives syncservice, Terminal gives terminal and Posto gives posto.
        /// </summary>
        private enum TpUrl
        {
            Sync = 0,
            Terminal = 1,
            Posto = 2,
        }

        #endregion

        #region Construtor

        /// <summary>
        /// Order matters here. The controls exist only after InitializeComponent, and the sales
        /// backup combo is filled before Registro_Preencher sets its SelectedValue, so the stored
        /// value can match an item. Styling is applied after the values are loaded.
        /// </summary>
        public ConfigurarPDV()
        {
            Configuracoes.AlterarRenderizacao(this);

            this.InitializeComponent();
            PreencheDrop.TpBackupVendas(cmbModoSeparacao);
            Registro_Preencher();
            Cor_PDV.InicializarCores(this);

            WhiteLabel(this, "Principal");
            // The four icon images get the tertiary colour treatment directly, with null event
            // arguments.
            Cor_PDV.ImageTerciaria_Loaded(ImgCancelar, null);
            Cor_PDV.ImageTerciaria_Loaded(ImgSQL, null);
            Cor_PDV.ImageTerciaria_Loaded(ImgCargaInicial, null);
            Cor_PDV.ImageTerciaria_Loaded(ImgConfirmarP3, null);
        }

        #endregion

        #region Eventos E Metodos

        #region Metodos Formulário

        /// <summary>
        /// Writes every key press to the daily log, together with the name of the element kept in
        /// the window's Tag, or its type name when it has no name. Any logging failure is
        /// swallowed, so it cannot stop key handling.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                FrameworkElement fe = this.Tag as FrameworkElement;
                string foco = fe == null ? null : string.IsNullOrEmpty(fe.Name) ? fe.GetType().Name : fe.Name;

                Log.SalvarLogDia("_keyDown", this.GetType().Name + " FOCO: " + (fe == null ? "NULL" : foco) + " TECLA: " + e.Key.ToString());
            }
            catch { }

            // In WPF, Alt+F4 arrives as Key.System with SystemKey set to F4. Marking it handled
            // keeps that shortcut from closing the dialog.
            if (e.Key == Key.System && e.SystemKey == Key.F4)
                e.Handled = true;
        }

        /// <summary>
        /// Lets the borderless window be dragged with the left mouse button. DragMove throws when
        /// the button is no longer pressed, and that exception is swallowed.
        /// </summary>
        private void Form_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e.ChangedButton == MouseButton.Left)
                    this.DragMove();
            }
            catch { }
        }

        #endregion

        #region Metodo Botões

        /// <summary>
        /// Registro_CargaInicial also calls this, with null arguments, after a successful load; the
        /// arguments are not used. The loading overlay is cleared as well, which covers callers
        /// that showed it.
        /// </summary>
        private void BtnCancelar_Click(object sender, EventArgs e)
        {
            Hide();
            OcultarCarregando();
            this.Close();
        }

        private void BtnSalvar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Salvar();
        }

        private void BtnCargaInicial_Click(object sender, RoutedEventArgs e)
        {
            Registro_CargaInicial();
        }

        private void BtnSql_Click(object sender, RoutedEventArgs e)
        {
            // Starts a separate executable from the application directory. The path is a plain
            // concatenation, so Funcoes.CurrentDirectory is expected to end with a path separator.
            System.Diagnostics.Process.Start(Funcoes.CurrentDirectory + "TorleRix.Testes.exe");
        }

        private void BtnCaminhoBkp_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Button button = sender as System.Windows.Controls.Button;
            // Both backup-folder buttons share this handler. The sender's name picks the sales
            // backup text box when it is BtnCaminhoBkpVendas, and the database backup text box
            // otherwise.
            AlterarCaminhoBackup(button.Name == nameof(BtnCaminhoBkpVendas) ? TxtEndBackupVendas : TxtEndBackup);
        }

        #region [Botões de servidor]

        private void BtnProcurarTerminal_Click(object sender, RoutedEventArgs e)
        {
            // Each search handler follows the same pattern: show the loading overlay, run the
            // search, and on an exception hide the overlay and show the detail as an alert. The
            // return in the catch only skips the second OcultarCarregando call, so the overlay is
            // hidden exactly once on either path.
            try
            {
                MostrarCarregando("Localizando Servidores", "Por favor aguarde enquanto tentamos identificar o servidor do Terminal de Vendas.");

                Registro_BuscaServidor(TpBuscaServer.TerminalServer);
            }
            catch (Exception ex)
            {
                OcultarCarregando();
                MostrarMensagem("Localizar Terminal Server", "Houve um erro para localizar os servidores em sua rede local. Detalhe: " + ex.Message, Mensagem.TpMensagem.Alerta);
                return;
            }
            OcultarCarregando();
        }

        private void BtnTestarTerminal_Click(object sender, RoutedEventArgs e)
        {
            // Each test handler opens the typed endpoint through the shell. A well-formed absolute
            // URI is used as typed; anything else is treated as a host and wrapped as http on port
            // 8844 with the service path, which is terminal here. Empty text does nothing, and any
            // start failure is ignored.
            try
            {
                if (!String.IsNullOrEmpty(TxtWsTerminalServer.Text))
                {
                    if (Uri.IsWellFormedUriString(TxtWsTerminalServer.Text, UriKind.Absolute))
                        System.Diagnostics.Process.Start(TxtWsTerminalServer.Text);
                    else
                        System.Diagnostics.Process.Start("http://" + TxtWsTerminalServer.Text + ":8844/terminal/");
                }
            }
            catch { }
        }

        private void BtnProcurarSyncService_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MostrarCarregando("Localizando Servidores", "Por favor aguarde enquanto tentamos identificar o servidor.");

                Registro_BuscaServidor(TpBuscaServer.SyncRec);
            }
            catch (Exception ex)
            {
                OcultarCarregando();
                MostrarMensagem("Localizar Sync", "Houve um erro para localizar os servidores em sua rede local. Detalhe: " + ex.Message, Mensagem.TpMensagem.Alerta);
                return;
            }
            OcultarCarregando();
        }

        private void BtnTestarSync_Click(object sender, RoutedEventArgs e)
        {
            // Same as the terminal test, but with the syncservice path.
            try
            {
                if (!String.IsNullOrEmpty(TxtWsRecebimento.Text))
                {
                    if (Uri.IsWellFormedUriString(TxtWsRecebimento.Text, UriKind.Absolute))
                        System.Diagnostics.Process.Start(TxtWsRecebimento.Text);
                    else
                        System.Diagnostics.Process.Start("http://" + TxtWsRecebimento.Text + ":8844/syncservice/");
                }
            }
            catch { }
        }

        private void BtnProcurarEnviarVendas_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MostrarCarregando("Localizando Servidores", "Por favor aguarde enquanto tentamos identificar o servidor.");

                Registro_BuscaServidor(TpBuscaServer.SyncEnv);
            }
            catch (Exception ex)
            {
                OcultarCarregando();
                MostrarMensagem("Localizar Sync", "Houve um erro para localizar os servidores em sua rede local. Detalhe: " + ex.Message, Mensagem.TpMensagem.Alerta);
                return;
            }
            OcultarCarregando();
        }

        private void BtnTestarEnviarVendas_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern. The sending endpoint uses the same syncservice path as reception and
            // back office.
            try
            {
                if (!String.IsNullOrEmpty(TxtWsEnvio.Text))
                {
                    if (Uri.IsWellFormedUriString(TxtWsEnvio.Text, UriKind.Absolute))
                        System.Diagnostics.Process.Start(TxtWsEnvio.Text);
                    else
                        System.Diagnostics.Process.Start("http://" + TxtWsEnvio.Text + ":8844/syncservice/");
                }
            }
            catch { }
        }

        private void BtnProcurarPosto_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MostrarCarregando("Localizando Servidores", "Por favor aguarde enquanto tentamos identificar o servidor de Abastecimentos.");
                Registro_BuscaServidor(TpBuscaServer.Posto);
            }
            catch (Exception ex)
            {
                OcultarCarregando();
                MostrarMensagem("Localizar Sync", "Houve um erro para localizar os servidores em sua rede local. Detalhe: " + ex.Message, Mensagem.TpMensagem.Alerta);
                return;
            }
            OcultarCarregando();
        }

        private void BtnTestarPosto_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern, with the posto path for hosts that are not complete URIs.
            try
            {
                if (!String.IsNullOrEmpty(TxtWsPosto.Text))
                {
                    if (Uri.IsWellFormedUriString(TxtWsPosto.Text, UriKind.Absolute))
                        System.Diagnostics.Process.Start(TxtWsPosto.Text);
                    else
                        System.Diagnostics.Process.Start("http://" + TxtWsPosto.Text + ":8844/posto/");
                }
            }
            catch { }
        }

        private void BtnProcurarRetaguarda_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MostrarCarregando("Localizando Servidores", "Por favor aguarde enquanto tentamos identificar o servidor de Retaguarda.");

                Registro_BuscaServidor(TpBuscaServer.SyncRetaguarda);
            }
            catch (Exception ex)
            {
                OcultarCarregando();
                MostrarMensagem("Localizar Servidor", "Houve um erro para localizar os servidores em sua rede local. Detalhe: " + ex.Message, Mensagem.TpMensagem.Alerta);
                return;
            }
            OcultarCarregando();
        }

        private void BtnTestarRetaguarda_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern, with the syncservice path for the back-office endpoint.
            try
            {
                if (!String.IsNullOrEmpty(TxtWsRetaguarda.Text))
                {
                    if (Uri.IsWellFormedUriString(TxtWsRetaguarda.Text, UriKind.Absolute))
                        System.Diagnostics.Process.Start(TxtWsRetaguarda.Text);
                    else
                        System.Diagnostics.Process.Start("http://" + TxtWsRetaguarda.Text + ":8844/syncservice/");
                }
            }
            catch { }
        }

        private void BtnConfigurarTerminal_Click(object sender, RoutedEventArgs e)
        {
            // Hides this window while the terminal-server configuration dialog runs modally as its
            // owned child. It then shows this window again and reloads every control from
            // Configuracoes, so the form reflects the stored settings after the dialog closes.
            this.Visibility = Visibility.Hidden;

            var cfgWindow = new ConfigurarTerminalServer();
            cfgWindow.Owner = this;
            cfgWindow.ShowDialog();

            this.Visibility = Visibility.Visible;

            Registro_Preencher();
        }

        private void BtnConfigurarSync_Click(object sender, RoutedEventArgs e)
        {
            // Same hide, modal child and reload sequence, for the sync service dialog.
            this.Visibility = Visibility.Hidden;

            var cfgWindow = new ConfigurarSyncService();
            cfgWindow.Owner = this;
            cfgWindow.ShowDialog();

            this.Visibility = Visibility.Visible;

            Registro_Preencher();
        }

        private void BtnConfigurarPosto_Click(object sender, RoutedEventArgs e)
        {
            // Same hide, modal child and reload sequence, for the Posto server dialog.
            this.Visibility = Visibility.Hidden;

            var cfgWindow = new ConfigurarPostoServer();
            cfgWindow.Owner = this;
            cfgWindow.ShowDialog();

            this.Visibility = Visibility.Visible;

            Registro_Preencher();
        }
        #endregion

        #endregion

        #region Metodos Shortcuts

        /// <summary>
        ///   Altera o tipo de servidor de acordo com a opção selecionada.
        /// </summary>
        private void RdTpServer_Checked(object sender, RoutedEventArgs e)
        {
            // Ignores Checked events raised while the form is being filled or rearranged.
            if (inicializando)
                return;
            // Raised here because Registro_OrganizarURLs sets IsChecked on RdLocal and RdWsWCF,
            // which would otherwise run this handler again from inside itself.
            inicializando = true;

            System.Windows.Controls.RadioButton rb = sender as System.Windows.Controls.RadioButton;

            // Only the two server-mode buttons change servidor. A radio button with any other name
            // leaves it as it was, but the layout is still reorganised.
            switch (rb.Name)
            {
                case "RdLocal":
                    servidor = TpServidor.SemServidor;
                    break;
                case "RdWsWCF":
                    servidor = TpServidor.WsWCF;
                    break;
            }

            // Updates only the layout. The new mode stays in servidor and reaches storage only
            // through Registro_Salvar.
            Registro_OrganizarURLs();

            inicializando = false;
        }

        #region Banco de Dados

        /// <summary>
        ///   Abre a janela da Manutenção de Banco de Dados.
        /// </summary>
        private void BtnBD_Click(object sender, RoutedEventArgs e)
        {
            // Hides this window while the database maintenance dialog runs in manual mode with the
            // current connection string. Afterwards this window is shown modally again.
            this.Hide();

            ConfigManutencaoBD cmbd = new ConfigManutencaoBD(ConfigManutencaoBD.TpManutencao.Manual, false, StringConexao);
            cmbd.ShowDialog();

            this.ShowDialog();
        }

        #endregion

        #endregion

        #region Métodos

        private void Registro_BuscaServidor(TpBuscaServer xServer)
        {
            // Asks Configuracoes for a server of the requested kind on the local network. A
            // non-empty answer is used as the host part of an http URL on port 8844 with the
            // service path. That URL is saved as the matching clPDV master entry, and the matching
            // text box gets focus.
            string servidor = Configuracoes.Registro_RetornaServidor(xServer);
            if (!String.IsNullOrEmpty(servidor))
            {
                Classe.code.clPDV pdv = new Classe.code.clPDV();
                // The new clPDV is bound to the current connection string before the save. Its
                // RetNumero after the call decides whether the PDV settings are validated again.
                pdv.StringConexao = Configuracoes.StringConexao;
                switch (xServer)
                {
                    case TpBuscaServer.TerminalServer:
                        pdv.Registro_SalvarMaster(Classe.code.clPDV.TpRegMaster.WsTerminalServer, "http://" + servidor + ":8844/terminal/");
                        TxtWsTerminalServer.Focus();
                        break;
                    case TpBuscaServer.Posto:
                        pdv.Registro_SalvarMaster(Classe.code.clPDV.TpRegMaster.WsPosto, "http://" + servidor + ":8844/posto/");
                        TxtWsPosto.Focus();
                        break;
                    case TpBuscaServer.SyncRec:
                        pdv.Registro_SalvarMaster(Classe.code.clPDV.TpRegMaster.WsRecebimento, "http://" + servidor + ":8844/syncservice/");
                        TxtWsRecebimento.Focus();
                        break;
                    case TpBuscaServer.SyncRetaguarda:
                        pdv.Registro_SalvarMaster(Classe.code.clPDV.TpRegMaster.WsRetaguarda, "http://" + servidor + ":8844/syncservice/");
                        TxtWsRetaguarda.Focus();
                        break;
                    case TpBuscaServer.SyncEnv:
                        pdv.Registro_SalvarMaster(Classe.code.clPDV.TpRegMaster.WsEnvio, "http://" + servidor + ":8844/syncservice/");
                        TxtWsEnvio.Focus();
                        break;
                }

                // A RetNumero of zero after the save runs Configuracoes.Registro_ValidarPDV under
                // the loading overlay; any other value skips it.
                if (pdv.RetNumero == 0)
                {
                    MostrarCarregando("Atualizando Configurações", "Aguarde enquanto carregamos as novas configurações de seu Ponto de Venda");
                    Configuracoes.Registro_ValidarPDV();
                    OcultarCarregando();
                }

                // Reloads every control from Configuracoes, which also lowers inicializando again.
                Registro_Preencher();
            }
            else
            {
                // When no server is found, the terminal and Posto kinds only show an alert asking
                // for the IP to be typed. The three sync kinds instead put a fixed hosted endpoint
                // into their text box, which is stored only if Registro_Salvar runs afterwards.
                switch (xServer)
                {
                    case TpBuscaServer.TerminalServer:
                        MostrarMensagem("Localizar Terminal Server", "Nenhum servidor foi identificado em sua rede local. Informe manualmente o IP do servidor de Terminal de Vendas.", Mensagem.TpMensagem.Alerta);

                        break;
                    case TpBuscaServer.Posto:
                        MostrarMensagem("Localizar Servidor de Abastecimento", "Nenhum servidor foi identificado em sua rede local. Informe manualmente o IP do servidor de Abastecimento.", Mensagem.TpMensagem.Alerta);

                        break;
                    case TpBuscaServer.SyncRec:
                        TxtWsRecebimento.Text = "https://api-pdv-cadastros-windows.pdvsync.example/v001/serviceCadastros.asmx";
                        break;
                    case TpBuscaServer.SyncRetaguarda:
                        TxtWsRetaguarda.Text = "https://api-pdv-retaguarda-windows.pdvsync.example/v001/serviceRetaguarda.asmx";
                        break;
                    case TpBuscaServer.SyncEnv:
                        TxtWsEnvio.Text = "https://api-pdv-recepcao-windows.pdvsync.example/v001/serviceRecepcao.asmx";
                        break;
                }
            }
        }

        private void Registro_Preencher()
        {
            // Kept raised for the whole method, so the radio assignments here and in
            // Registro_OrganizarURLs do not run RdTpServer_Checked.
            inicializando = true;
            servidor = Configuracoes.TpServidorPDV;

            // All three admin radios are cleared first, so only the one matching TpTelaAdmPDV ends
            // up checked. A value outside the three cases leaves them all unchecked.
            RdAdmCompleta.IsChecked = false;
            RdAdmNenhuma.IsChecked = false;
            RdAdmSimples.IsChecked = false;
            switch (Configuracoes.TpTelaAdmPDV)
            {
                case TpTelaAdm.Completa:
                    RdAdmCompleta.IsChecked = true;
                    break;
                case TpTelaAdm.SemTelaAdm:
                    RdAdmNenhuma.IsChecked = true;
                    break;
                case TpTelaAdm.Simplificada:
                    RdAdmSimples.IsChecked = true;
                    break;
            }

            // Runs after the admin radios are set, so in CNPJ activation the admin choice it
            // derives from the server mode replaces the stored one.
            Registro_OrganizarURLs();

            // Key and domain are only displayed. Registro_Salvar sends the values from
            // Configuracoes, not the text of these boxes.
            TxtChaveAlteracao.Text = Converte.CString(Configuracoes.Chave);
            TxtDominioAlteracao.Text = Configuracoes.Dominio;
            // A domain that passes document validation is shown formatted; otherwise the raw value
            // stays.
            if (Funcoes.ValidaDocumento(Configuracoes.Dominio))
            {
                TxtDominioAlteracao.Text = Funcoes.FormataDocumento(Configuracoes.Dominio);
            }

            // For the three sync endpoints, the IP-based value is used only when it is non-empty
            // and the mode is WsWCF; otherwise the default value is shown. For example, with
            // WsIpEnvio non-empty but the mode set to SemServidor, TxtWsEnvio shows WsEnvio.
            TxtWsEnvio.Text = Configuracoes.WsIpEnvio.Length > 0 && (servidor == TpServidor.WsWCF) ? Configuracoes.WsIpEnvio : Configuracoes.WsEnvio;
            TxtWsRecebimento.Text = Configuracoes.WsIpRecebimento.Length > 0 && (servidor == TpServidor.WsWCF) ? Configuracoes.WsIpRecebimento : Configuracoes.WsRecebimento;
            TxtWsRetaguarda.Text = Configuracoes.WsIpRetaguarda.Length > 0 && (servidor == TpServidor.WsWCF) ? Configuracoes.WsIpRetaguarda : Configuracoes.WsRetaguarda;
            // The terminal and Posto endpoints prefer the IP-based value whenever it is non-empty,
            // whatever the server mode.
            TxtWsTerminalServer.Text = Configuracoes.WsIpTerminalServer.Length > 0 ? Configuracoes.WsIpTerminalServer : Configuracoes.WsTerminalServer;
            TxtWsPosto.Text = Configuracoes.WsIpPosto.Length > 0 ? Configuracoes.WsIpPosto : Configuracoes.WsPosto;
            RdTecladoSim.IsChecked = Configuracoes.TecladoVirtual;
            RdTecladoNao.IsChecked = !Configuracoes.TecladoVirtual;
            RdClienteSim.IsChecked = Configuracoes.AutoAtendimento;
            RdClienteNao.IsChecked = !Configuracoes.AutoAtendimento;
            RdAltaQualidadeSim.IsChecked = Configuracoes.AltaQualidade;
            RdAltaQualidadeNao.IsChecked = !Configuracoes.AltaQualidade;
            TxtPrefixoLogin.Text = Configuracoes.PrefixoLoginCartao;

            TxtEndBackup.Text = Configuracoes.LocalBackupBD;
            TxtDiasArmazenamentoBackup.Text = Configuracoes.DiasArmazenamentoBackup.ToString();
            TxtEndBackupVendas.Text = Configuracoes.LocalBackupVendas;
            // Matched by the enum's integer value against the items that
            // PreencheDrop.TpBackupVendas added in the constructor.
            cmbModoSeparacao.SelectedValue = (int)Configuracoes.TipoBackupVendas;
            GridManutencao.Visibility = Visibility.Visible;

            // The initial-load button starts collapsed and is shown only when
            // clSincronizacao.ReceberCadastros is true.
            BtnCargaInicial.Visibility = Visibility.Collapsed;
            if (Code.clSincronizacao.ReceberCadastros)
            {
                BtnCargaInicial.Visibility = Visibility.Visible;
            }

            // When Posto use is not allowed, every Posto control is collapsed. This method does
            // not make them visible again when it is allowed.
            if (!Configuracoes.PermitePosto)
            {
                lblWsPosto.Visibility = Visibility.Collapsed;
                TxtWsPosto.Visibility = Visibility.Collapsed;
                BtnTestarPosto.Visibility = Visibility.Collapsed;
                BtnProcurarPosto.Visibility = Visibility.Collapsed;
                BtnConfigurarPosto.Visibility = Visibility.Collapsed;
                lblAutoPosto.Visibility = Visibility.Collapsed;
            }

            inicializando = false;
        }
                       
        /// <summary>
        ///   Organiza visibilidade das URLs de acrodo com Tp de servidor
        /// </summary>
        private void Registro_OrganizarURLs()
        {
            // In CNPJ activation, the three sync URL grids start hidden and the server-type,
            // terminal and Posto sections start visible. The server mode then adjusts them.
            if (TpAtivacaoPDV == TpAtivacao.CNPJ)
            {
                GridURLEnvios.Visibility = Visibility.Collapsed;
                GridURLRecebimentos.Visibility = Visibility.Collapsed;
                GridURLRetaguarda.Visibility = Visibility.Collapsed;

                this.GridTpServidor.Visibility = Visibility.Visible;
                this.GridTerminalVendas.Visibility = Visibility.Visible;
                this.GridAutoPosto.Visibility = Visibility.Visible;
                this.TxtTituloIntegracao.Visibility = Visibility.Visible;

                // Both mode radios are cleared, so only the one matching servidor ends up checked.
                // ServidorLocal checks neither and hides the whole integration section instead.
                RdLocal.IsChecked = false;
                RdWsWCF.IsChecked = false;

                switch (servidor)
                {
                    case TpServidor.ServidorLocal:
                        this.GridTpServidor.Visibility = Visibility.Collapsed;
                        this.GridTerminalVendas.Visibility = Visibility.Collapsed;
                        this.GridAutoPosto.Visibility = Visibility.Collapsed;
                        this.TxtTituloIntegracao.Visibility = Visibility.Collapsed;
                        break;
                    case TpServidor.SemServidor:
                        RdLocal.IsChecked = true;
                        break;
                    case TpServidor.WsWCF:
                        GridURLEnvios.Visibility = Visibility.Visible;
                        GridURLRecebimentos.Visibility = Visibility.Visible;
                        GridURLRetaguarda.Visibility = Visibility.Visible;
                        RdWsWCF.IsChecked = true;
                        break;
                }


                RdAdmCompleta.Visibility = Visibility.Visible;
                if (TpAtivacaoPDV == TpAtivacao.Dominio)
                {
                    RdAdmCompleta.Visibility = Visibility.Collapsed;
                }

                // The admin screen follows the mode. SemServidor or ServidorLocal checks Completa
                // and hides the initial-screen section, WsWCF checks Simples, and any other mode
                // checks Nenhuma.
                if (servidor == TpServidor.SemServidor || servidor == TpServidor.ServidorLocal)
                {
                    RdAdmCompleta.IsChecked = true;
                    this.GridTelaInicial.Visibility = Visibility.Collapsed;
                }
                else
                {
                    this.GridTelaInicial.Visibility = Visibility.Visible;
                    if (servidor == TpServidor.WsWCF)
                    {
                        RdAdmSimples.IsChecked = true;
                    }
                    else
                    {
                        RdAdmNenhuma.IsChecked = true;
                    }


                }
            }
            else
            {
                // Outside CNPJ activation, all three sync URL grids are shown and the local-mode
                // radio and initial-screen section are hidden. RdWsWCF is checked only in WsWCF
                // mode.
                GridURLEnvios.Visibility = Visibility.Visible;
                GridURLRecebimentos.Visibility = Visibility.Visible;
                GridURLRetaguarda.Visibility = Visibility.Visible;

                RdLocal.Visibility = Visibility.Collapsed;
                this.GridTelaInicial.Visibility = Visibility.Collapsed;

                RdWsWCF.IsChecked = false;
                switch (servidor)
                {
                    case TpServidor.WsWCF:
                        RdWsWCF.IsChecked = true;
                        break;
                }

            }
        }

        /// <summary>
        ///   Seleciona o caminho Padrao do Backup
        /// </summary>
        private void AlterarCaminhoBackup(TextBox TxtBackup)
        {
            // The folder picker starts at the current text when that folder exists, and at the
            // application directory otherwise. The text changes only when the user confirms with
            // OK, and any exception puts the previous text back.
            string old = TxtBackup.Text;
            try
            {
                System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
                if (System.IO.Directory.Exists(TxtBackup.Text))
                {
                    fbd.SelectedPath = TxtBackup.Text;
                }
                else
                {
                    fbd.SelectedPath = Funcoes.CurrentDirectory;
                }

                if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    TxtBackup.Text = fbd.SelectedPath;
                }
            }
            catch
            {
                TxtBackup.Text = old;
            }
        }

        #region Carga Inicial

        private void Registro_CargaInicial()
        {
            // Goes ahead only when the question dialog returns the text Sim; any other answer does
            // nothing.
            if (MostrarMensagem("Carga Inicial de Dados", "Deseja realmente realizar a Carga Inicial do Banco de Dados?", Mensagem.TpMensagem.Pergunta) == "Sim")
            {
                try
                {
                    MostrarCarregando("Carga Inicial de Dados", "Por favor aguarde alguns instantes. O processo de Carga Inicial pode demorar alguns minutos");
                    // Success is reported and the window closed only when this call returns true.
                    // A false result is reported by the call itself and an exception below; both
                    // keep the window open.
                    if (Configuracoes.Registro_LimpaBancoDeDados(true, true, 0))
                    {
                        Configuracoes.MostrarMensagem("Carga Inicial de Dados", "Carga Inicial realizada com Sucesso!", Mensagem.TpMensagem.Sucesso);
                        BtnCancelar_Click(null, null);
                    }
                }
                catch (Exception ex)
                {
                    OcultarCarregando();
                    MostrarMensagem("Carga Inicial de Dados", "Não foi possível realizar a Carga Inicial. Detalhe: " + ex.Message, Mensagem.TpMensagem.Alerta);
                }
            }
        }

        #endregion

        #region [ Validacoes ]

        /// <summary>
        /// Valida se o endereço possui formato correto.
        /// </summary>
        /// <param name="xUrl"></param>
        /// <returns></returns>
        private bool ValidarUrl(string xUrl)
        {
            // Accepts only absolute URIs whose scheme is http or https. Relative text, a bare host
            // name and other schemes all return false.
            return Uri.TryCreate(xUrl, UriKind.Absolute, out Uri uriResult) &&
                   (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// Adiciona Porta e protocolo em URL de servidor para validar se está disponível, ou reverter e limpar para salvar.
        /// </summary>
        /// <param name="xUrl"></param>
        /// <returns></returns>
        private string UrlFormatada(string xUrl, TpUrl xTpUrl)
        {
            //Apenas valida se já for válido.
            if (ValidarUrl(xUrl))
            {
                // Already a complete http or https address, so it is returned as typed, including
                // any port or path it carries.
                return xUrl;
            }

            //Whitelabel
            var urlBase = "http://" + xUrl + ":8844/{0}/";

            // Example: host srv with TpUrl.Sync becomes the http scheme, host srv, port 8844 and
            // path syncservice. The result is checked again, and an empty string is returned when
            // even the built form is not a valid http URL.
            switch (xTpUrl)
            {
                case TpUrl.Sync:
                    urlBase = String.Format(urlBase, "syncservice");
                    break;
                case TpUrl.Terminal:
                    urlBase = String.Format(urlBase, "terminal");
                    break;
                case TpUrl.Posto:
                    urlBase = String.Format(urlBase, "posto");
                    break;
            }

            if (ValidarUrl(urlBase))
            {
                return urlBase;
            }

            return "";
        }

        #endregion

        /// <summary>
        ///   Captura informacoes da tela e envia para procedimento repnspavel por salvar.
        /// </summary>
        private void Registro_Salvar()
        {
            RecarregarConfiguracoes = true;

            try
            {
                /// Whitelabel
                string urlTerminal = String.IsNullOrEmpty(TxtWsTerminalServer.Text) ? "" : "http://" + TxtWsTerminalServer.Text + ":8844/terminal/";
                string urlPosto = String.IsNullOrEmpty(TxtWsPosto.Text) ? "" : "http://" + TxtWsPosto.Text + ":8844/posto/";

                string wsIpSyncR = string.Empty;
                string wsIpSyncB = string.Empty;
                string wsIpSyncE = string.Empty;

                // Every endpoint goes through UrlFormatada. These assignments replace the terminal
                // and Posto values built just above, so a complete URL is kept, a bare host gets
                // port 8844 and its service path, and input that still fails validation is saved
                // as an empty string.
                wsIpSyncR = UrlFormatada(TxtWsRecebimento.Text, TpUrl.Sync);
                wsIpSyncE = UrlFormatada(TxtWsEnvio.Text, TpUrl.Sync);
                wsIpSyncB = UrlFormatada(TxtWsRetaguarda.Text, TpUrl.Sync);
                urlTerminal = UrlFormatada(TxtWsTerminalServer.Text, TpUrl.Terminal);
                urlPosto = UrlFormatada(TxtWsPosto.Text, TpUrl.Posto);

                // The admin screen is passed as 2 for Completa, 1 for Simples and 0 otherwise.
                // Key, domain, label printer and default label id are passed through unchanged
                // from Configuracoes, and the first argument is null. The call returns an error
                // text that is empty on success.
                string erro = Configuracoes.Registro_SalvarMaster(
                                         null,
                                         (TpServidor)servidor,
                                         (TpTelaAdm)(RdAdmCompleta.IsChecked.Value ? 2 : (RdAdmSimples.IsChecked.Value ? 1 : 0)),
                                         Configuracoes.Chave,
                                         Configuracoes.Dominio,
                                         wsIpSyncE,
                                         wsIpSyncR,
                                         wsIpSyncB,
                                         urlTerminal,
                                         urlPosto,
                                         TxtPrefixoLogin.Text,
                                         Configuracoes.ImpressoraEtiqueta,
                                         Configuracoes.IdEtiquetaPadrao,
                                         TxtEndBackup.Text,
                                         Converte.ToInt(TxtDiasArmazenamentoBackup.Text),
                                         TxtEndBackupVendas.Text,
                                         Converte.CEnum<Classe.code.clMovimentacao.Movimentacao_Status.TpBackupVendas>(Converte.ToInt(cmbModoSeparacao.SelectedValue)),
                                         Converte.ToBoolean(RdTecladoSim.IsChecked),
                                         Converte.ToBoolean(RdAltaQualidadeSim.IsChecked),
                                         Converte.ToBoolean(RdClienteSim.IsChecked)
                                         );

                // A non-empty error is rethrown so it reaches the same catch as any other failure.
                // The overlay is hidden, the text is shown as an error, and the window stays open
                // for correction.
                if (erro.Length > 0)
                    throw new Exception(erro);

                // Reached only after a save that returned no error text.
                this.Close();
            }
            catch (Exception ex)
            {
                OcultarCarregando();
                MostrarMensagem("Ativação PDV", ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        #endregion

        #endregion
    }
}
