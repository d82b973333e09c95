/*
 * Shows a pop-up panel with the state of the ecommerce integration service and one row per
 * configured integration, then hides itself about five seconds later. The host calls Iniciar to
 * store the active flag and a fallback message, then calls Show. Show either queries
 * SessionEcommerce for live status and rebuilds the rows through Registro_Montar_Registro, or
 * paints the stopped state; any exception paints a connection error instead. Every path through
 * Show ends by scheduling the delayed close, which relies on a per-instance generation counter and
 * a static thread field that Hide aborts. The two Registro_RetornaCor overloads supply all the dot
 * colors.
 */
using TorleRix.WPF.Toolkit;
using JalviVan.Ecommerce.Controls.Session;
using JalviVan.Ecommerce.Controls.Code;
using SeltaTix.Estrutura.Models.Enums;
using JalviVan.Ecommerce.Controls.Interfaces;
using JalviVan.Ecommerce.Controls.Model;
using SeltaTix.Models;
using SeltaTix.Shared.Util;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;


namespace JalviVan.Ecommerce.Controls.Ecommerce
{
    public partial class EcommerceStatus : UserControl, IControlsExtender
    {

        /// <summary>
        /// Static, so one value is shared by every instance of the control; it starts at DateTime's
        /// default value.
        /// </summary>
        public static DateTime Ultimaexecucao = new DateTime();

        /// <summary>
        /// Static, so every instance shares this slot: it holds the close thread most recently
        /// started by any instance, and Hide on any instance aborts that thread. Only the thread it
        /// still refers to sets it back to null, when that thread's close runs.
        /// </summary>
        public static System.Threading.Thread ThreadFechamento;

        /// <summary>
        /// Raised by Hide and by the delayed close in Registro_Executar_Fehcamento.
        /// </summary>
        public event FecharTela OnFechar;

        /// <summary>
        /// Set by Iniciar and read by Show: _ativo chooses between the live status query and the
        /// stopped display, and _mensagemServico is the stopped-display text, replaced by a default
        /// when blank.
        /// </summary>
        private string _mensagemServico;
        private bool _ativo = false;
        /// <summary>
        /// Counts scheduled closes for this instance. Each close captures the value it started with
        /// and does nothing if a newer close was scheduled since; two calls to Show give closes 1
        /// and 2, and only close 2 hides the panel.
        /// </summary>
        private int _geracaoFechamento;

        public EcommerceStatus()
        {
            InitializeComponent();
            // Applies the configured theme colors, so it must run after InitializeComponent has
            // built the XAML tree.
            clConfiguracoes.Configuracoes.CorTema.InicializarCores(this, null);
        }

        /// <summary>
        /// Only stores state; nothing is drawn until Show. If Show runs without Iniciar, _ativo
        /// keeps its false default and the stopped display is shown.
        /// </summary>
        public void Iniciar(string mensagemServico, bool ativo)
        {
            _ativo = ativo;
            _mensagemServico = mensagemServico;
        }

        /// <summary>
        /// OnFechar is raised before the panel is hidden. Because the thread field is static, the
        /// abort targets whichever close thread any instance started last.
        /// </summary>
        public void Hide()
        {
            OnFechar?.Invoke();
            this.Visibility = Visibility.Hidden;
            if (ThreadFechamento != null)
            {
                ThreadFechamento.Abort();
            }
        }

        /// <summary>
        /// Closes the panel about five seconds after it is shown. The sleep runs on a separate
        /// thread so the UI stays responsive, and the hide is marshalled back to the UI thread
        /// through the dispatcher. Each call starts a new thread without stopping an earlier one,
        /// so showing the panel twice within five seconds leaves two timers running, but only the
        /// latest one hides the panel.
        /// </summary>
        private void Registro_Executar_Fehcamento()
        {
            // Pre-increment, so the first close gets generation 1, and the captured value matches
            // the field until the next call.
            int geracao = ++_geracaoFechamento;
            ThreadFechamento = new System.Threading.Thread(() => {
                System.Threading.Thread.Sleep(5000);
                // Captured on the worker thread so the UI-thread callback can tell whether the
                // static field still points to this thread.
                var atual = System.Threading.Thread.CurrentThread;
                // WPF objects belong to the thread that created them, so the worker cannot set
                // Visibility itself; BeginInvoke queues the hide on the UI thread without waiting.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // A later Show scheduled its own close, so this one leaves the panel alone.
                    if (geracao != _geracaoFechamento)
                    {
                        return;
                    }
                    // The panel is hidden before OnFechar is raised, the reverse of the order used
                    // in Hide.
                    this.Visibility = Visibility.Hidden;
                    OnFechar?.Invoke();
                    // Clears the shared field only if it still refers to this thread, since
                    // another instance may have replaced it meanwhile.
                    if (ThreadFechamento == atual)
                    {
                        ThreadFechamento = null;
                    }
                }));
            });
            ThreadFechamento.Start();
        }

        /// <summary>
        /// Maps a success flag to a brush: true gives green and false gives red. Each call builds a
        /// new brush.
        /// </summary>
        public SolidColorBrush Registro_RetornaCor(bool sucesso)
        {
            Color cor;
            if (!sucesso)
            {
                cor = (Color)ColorConverter.ConvertFromString("Red");
            }
            else
            {
                cor = (Color)ColorConverter.ConvertFromString("Green");
            }
            return new SolidColorBrush(cor);
        }

        /// <summary>
        /// States of the small status dot drawn for a store's status.
        /// </summary>
        enum StatusBolinhaEnum 
        {
            Executable,
            Erro,
            Warning
        }

        /// <summary>
        /// Warning and any value outside the enum both fall through to yellow.
        /// </summary>
        private SolidColorBrush Registro_RetornaCor(StatusBolinhaEnum status)
        {
            switch (status)
            {
                case StatusBolinhaEnum.Executable:
                    return new SolidColorBrush((Color)ColorConverter.ConvertFromString("Green"));
                case StatusBolinhaEnum.Erro:
                    return new SolidColorBrush((Color)ColorConverter.ConvertFromString("Red"));
                case StatusBolinhaEnum.Warning:
                default:
                    return new SolidColorBrush((Color)ColorConverter.ConvertFromString("Yellow"));
            }

        }

        /// <summary>
        /// Builds one row for an integration: a button tagged with the AplicacaoEcommerce. Its
        /// content grid puts the bold integration name in row 0 and a status grid in row 1. The
        /// status grid holds a colored dot and a message, plus a store-status line when the store
        /// status is known.
        /// </summary>
        private Button Registro_Montar_Registro(AplicacaoEcommerce eCommerce, bool servicoAtivado)
        {
            Button button = new Button();
            button.Focusable = false;
            button.Tag = eCommerce;
            button.Padding = new Thickness(0);
            // FindResource searches the resource tree and throws if the key is not found; the same
            // holds for the brush keys below.
            button.Template = (ControlTemplate)FindResource("BotaoPadrao");
            button.OverridesDefaultStyle = true;
            // Fully transparent border, since the leading 00 of the ARGB value is the alpha.
            button.BorderBrush = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#00FFFFFF");
            button.BorderThickness = new Thickness(0);
            button.Margin = new Thickness(0, 0, 4, 4);
            button.Cursor = Cursors.Hand;
            button.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            button.VerticalContentAlignment = VerticalAlignment.Stretch;
            button.Margin = new Thickness(15, 0, 0, 5);
            // With ClickMode.Hover, Click is raised when the pointer moves over the button rather
            // than on a press.
            button.ClickMode = ClickMode.Hover;
            Grid gridButton = new Grid();
            gridButton.Margin = new Thickness(-1);
            gridButton.MaxHeight = 150;
            gridButton.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            gridButton.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Auto) });
            gridButton.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Auto) });
            TextBlock fornecedorRegistro = new TextBlock();
            // ECommerceHelper turns the credential's application code into the displayed
            // integration name.
            fornecedorRegistro.Inlines.Add(new Bold(new Run(ECommerceHelper.ToIntegracaoName(eCommerce.Credencial.CodigoAplicacao))));
            fornecedorRegistro.FontSize = 13;
            fornecedorRegistro.Foreground = (Brush)FindResource("Terciaria_ImageColor");
            fornecedorRegistro.Margin = new Thickness(2, 2, 0, 0);
            fornecedorRegistro.HorizontalAlignment = HorizontalAlignment.Center;
            fornecedorRegistro.VerticalAlignment = VerticalAlignment.Center;
            fornecedorRegistro.TextWrapping = TextWrapping.Wrap;
            fornecedorRegistro.TextTrimming = TextTrimming.CharacterEllipsis;
            gridButton.Children.Add(fornecedorRegistro);
            Grid gridRegistro = new Grid();
            gridRegistro.Margin = new Thickness(-1);
            gridRegistro.HorizontalAlignment = HorizontalAlignment.Center;
            gridRegistro.VerticalAlignment = VerticalAlignment.Center;
            gridRegistro.Margin = new Thickness(2, 2, 0, 2);
            gridRegistro.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Auto) });
            gridRegistro.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            gridRegistro.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });

            Border border = new Border();
            border.CornerRadius = new CornerRadius(180, 180, 180, 180);
            // When the service is off the dot is red whatever the credential says; when it is on,
            // the credential's Ativo flag picks green or red.
            border.Background = Registro_RetornaCor(servicoAtivado ? eCommerce.Credencial.Ativo : servicoAtivado);
            border.Width = 8;
            border.Height = 8;
            gridRegistro.Children.Add(border);

            // Message precedence: a disabled service comes first, then the credential's last
            // non-blank return (prefixed with a space), then the normal-operation text.
            string retorno = string.Empty;
            if (!servicoAtivado)
            {
                retorno = " O Serviço esta desabilitado ou não esta configurado.";
            }
            else if (!Converte.IsNullOrWhiteSpace(eCommerce.Credencial.UltimoRetorno))
            {
                retorno = " " + eCommerce.Credencial.UltimoRetorno;
            }
            else 
            {
                retorno = "O Serviço esta funcionando Normalmente";
            }
            TextBlock retornoStatusRegistro = new TextBlock();
            retornoStatusRegistro.Inlines.Add(new Run(retorno));
            retornoStatusRegistro.FontSize = 11;
            retornoStatusRegistro.Foreground = (Brush)FindResource("Terciaria_ForeColor");
            retornoStatusRegistro.Margin = new Thickness(2, 2, 0, 2);
            retornoStatusRegistro.HorizontalAlignment = HorizontalAlignment.Left;
            retornoStatusRegistro.VerticalAlignment = VerticalAlignment.Center;
            retornoStatusRegistro.TextWrapping = TextWrapping.Wrap;
            retornoStatusRegistro.TextTrimming = TextTrimming.CharacterEllipsis;
            gridRegistro.Children.Add(retornoStatusRegistro);

            // An open store whose integration reports OutroErro is shown as closed. This writes to
            // the credential object itself, so the change is not limited to this row.
            if (eCommerce.Credencial.StatusLoja == TpStatusLoja.Aberta && eCommerce.Credencial.TpSituacao == SituacaoIntegracaoEnum.OutroErro)
            {
                eCommerce.Credencial.StatusLoja = TpStatusLoja.Fechada;
            }

            // The store line is added only when the store status is known; for NaoInformada the
            // row shows just the service dot and message.
            if(eCommerce.Credencial.StatusLoja != TpStatusLoja.NaoInformada)
            {
                gridRegistro.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });

                Grid gridLoja = new Grid();
                gridLoja.Margin = new Thickness(-1);
                gridLoja.HorizontalAlignment = HorizontalAlignment.Center;
                gridLoja.VerticalAlignment = VerticalAlignment.Center;
                gridLoja.Margin = new Thickness(2, 2, 0, 2);
                gridLoja.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
                gridLoja.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Auto) });
                gridLoja.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Auto) });
                string lojastatus = string.Empty;
                // Stays null for any status no case handles, which leaves the store dot with no
                // background.
                SolidColorBrush solidColor = null;
                // Each status uses the credential's MensagemLoja when it is not blank and a fixed
                // text otherwise. Aberta gets a green dot, while Fechada, Paralisada and Erro get
                // red.
                switch (eCommerce.Credencial.StatusLoja)
                {
                    case TpStatusLoja.NaoInformada:
                        if (Converte.IsNullOrWhiteSpace(eCommerce.Credencial.MensagemLoja))
                        {
                            lojastatus = "Não foi possivel verificar o status da Loja";
                        }
                        else
                        {
                            lojastatus = eCommerce.Credencial.MensagemLoja;
                        }
                        solidColor = Registro_RetornaCor(StatusBolinhaEnum.Warning);
                        break;
                    case TpStatusLoja.Aberta:
                        if (Converte.IsNullOrWhiteSpace(eCommerce.Credencial.MensagemLoja))
                        {
                            lojastatus = "A Loja esta Aberta";
                        }
                        else
                        {
                            lojastatus = eCommerce.Credencial.MensagemLoja;
                        }
                        solidColor = Registro_RetornaCor(StatusBolinhaEnum.Executable);
                        break;
                    case TpStatusLoja.Fechada:
                        if (Converte.IsNullOrWhiteSpace(eCommerce.Credencial.MensagemLoja))
                        {
                            lojastatus = "A Loja esta fechada";
                        }
                        else
                        {
                            lojastatus = eCommerce.Credencial.MensagemLoja;
                        }
                        solidColor = Registro_RetornaCor(StatusBolinhaEnum.Erro);
                        break;
                    case TpStatusLoja.Paralisada:
                        if (Converte.IsNullOrWhiteSpace(eCommerce.Credencial.MensagemLoja))
                        {
                            lojastatus = "A Loja esta Paralisada";
                        }
                        else
                        {
                            lojastatus = eCommerce.Credencial.MensagemLoja;
                        }
                        solidColor = Registro_RetornaCor(StatusBolinhaEnum.Erro);
                        break;
                    case TpStatusLoja.Erro:
                        if (Converte.IsNullOrWhiteSpace(eCommerce.Credencial.MensagemLoja))
                        {
                            lojastatus = "A Loja esta com um erro";
                        }
                        else
                        {
                            lojastatus = eCommerce.Credencial.MensagemLoja;
                        }
                        solidColor = Registro_RetornaCor(StatusBolinhaEnum.Erro);
                        break;
                }
                Border borderLoja = new Border();
                borderLoja.CornerRadius = new CornerRadius(180, 180, 180, 180);
                borderLoja.Background = solidColor;
                borderLoja.Width = 8;
                borderLoja.HorizontalAlignment = HorizontalAlignment.Center;
                borderLoja.VerticalAlignment = VerticalAlignment.Center;
                borderLoja.Height = 8;
                gridLoja.Children.Add(borderLoja);

                TextBlock lojastatusRegistro = new TextBlock();
                // The chosen text always follows the store-status label.
                lojastatusRegistro.Inlines.Add(new Run("Status da Loja: " + lojastatus));
                lojastatusRegistro.FontSize = 11;
                lojastatusRegistro.Foreground = (Brush)FindResource("Terciaria_ForeColor");
                lojastatusRegistro.Margin = new Thickness(2, 2, 0, 2);
                lojastatusRegistro.HorizontalAlignment = HorizontalAlignment.Center;
                lojastatusRegistro.VerticalAlignment = VerticalAlignment.Center;
                lojastatusRegistro.TextWrapping = TextWrapping.Wrap;
                lojastatusRegistro.TextTrimming = TextTrimming.CharacterEllipsis;
                gridLoja.Children.Add(lojastatusRegistro);

                Grid.SetRow(lojastatusRegistro, 0);
                Grid.SetColumn(lojastatusRegistro, 1);

                Grid.SetRow(borderLoja, 0);
                Grid.SetColumn(borderLoja, 0);


                gridRegistro.Children.Add(gridLoja);
                // The status grid has two rows at this point, and WPF clamps a row index past the
                // last row, so index 2 places gridLoja in the second row.
                Grid.SetRow(gridLoja, 2);
                Grid.SetColumn(gridLoja, 0);
                // Spans both columns so the store line sits under the dot and the message
                // together.
                Grid.SetColumnSpan(gridLoja, 2);

            }
            // Attached row and column values work whether they are set before or after the child
            // is added, so they can come after the optional store section.
            Grid.SetRow(border, 0);
            Grid.SetColumn(border, 0);
            Grid.SetRow(retornoStatusRegistro, 0);
            Grid.SetColumn(retornoStatusRegistro, 1);


            gridButton.Children.Add(gridRegistro);
            Grid.SetRow(fornecedorRegistro, 0);
            Grid.SetColumn(fornecedorRegistro, 1);
            Grid.SetRow(gridRegistro, 1);
            Grid.SetColumn(gridRegistro, 0);
            button.Content = gridButton;
            return button;
        }

        private void Border_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        public void KeyDownControl(KeyEventArgs e)
        {

        }

        /// <summary>
        /// Refreshes and displays the panel. The active path asks the session for a status tuple.
        /// Item1 is iterated as the integrations, Item2 drives the success color, Item3 is the
        /// fallback message and Item4 carries the per-service details. Every path, the catch
        /// included, makes the panel visible and schedules the five-second close.
        /// </summary>
        public void Show()
        {
            try
            {
                if (_ativo)
                {
                    var registro = SessionEcommerce.ECommerce.Registro_Atualizar_Status_Ecommerce_Configurado();
                    // The null-conditional chain handles a missing Item4, Servicos or
                    // ServicoCliente the same way: the header falls back to Item3 and to "Sem
                    // Dados".
                    if (registro.Item4?.Servicos?.ServicoCliente == null)
                    {
                        var cor = Registro_RetornaCor(registro.Item2);
                        statusServico.Background = cor;
                        txtServicoRetorno.Text = registro.Item3;
                        statusServicoData.Background = cor;
                        txtDataUltimaVerificacao.Text = "Sem Dados";
                    }
                    else
                    {
                        var cor = Registro_RetornaCor(registro.Item2);
                        statusServico.Background = cor;
                        txtServicoRetorno.Text = registro.Item4.Servicos.ServicoCliente.MensagemServico;
                        statusServicoData.Background = cor;
                        // Formatted as day/month/year with 24-hour time and seconds.
                        txtDataUltimaVerificacao.Text = registro.Item4.Servicos.ServicoCliente.DataUltimaExecucaoServico.ToString("dd/MM/yyyy HH:mm:ss");
                    }
                    if (GridPrdutos != null)
                    {
                        GridPrdutos.Children.Clear();
                        GridPrdutos.RowDefinitions.Clear();
                    }
                    // Rows are cleared above, so each call to Show starts from an empty set of
                    // rows. Tag ends up holding the last
                    // entry built, or stays unchanged if the list is empty.
                    foreach (var aplicacaoEcommerce in registro.Item1)
                    {
                        // _ativo is always true inside this branch, so each row's dot follows its
                        // own credential's Ativo flag.
                        var registroM = Registro_Montar_Registro(aplicacaoEcommerce, _ativo);

                        RowDefinition rowdef = new RowDefinition();
                        // One new row per integration. The row just added has index Count - 1, so
                        // rows fill from top to bottom in list order.
                        GridPrdutos.RowDefinitions.Add(rowdef);
                        GridPrdutos.Children.Add(registroM);
                        Grid.SetRow(registroM, GridPrdutos.RowDefinitions.Count - 1);
                        Grid.SetColumn(registroM, 0);
                        GridPrdutos.Tag = registroM;
                    }
                    this.Visibility = Visibility.Visible;
                    Registro_Executar_Fehcamento();
                }
                else
                {
                    // Only the children are cleared here, not the row definitions; the next active
                    // Show clears those.
                    if (GridPrdutos != null)
                    {
                        GridPrdutos.Children.Clear();
                    }
                    // _ativo is false in this branch, so the color is red.
                    var cor = Registro_RetornaCor(_ativo);
                    statusServico.Background = cor;
                    txtServicoRetorno.Text = Converte.IsNullOrWhiteSpace(this._mensagemServico) ? "Serviço esta parado ou desativado." : this._mensagemServico;
                    statusServicoData.Background = cor;
                    txtDataUltimaVerificacao.Text = "Sem Dados";
                    this.Visibility = Visibility.Visible;
                    Registro_Executar_Fehcamento();
                }
            }
            catch (System.Exception)
            {
                if (GridPrdutos != null)
                {
                    GridPrdutos.Children.Clear();
                }
                var cor = Registro_RetornaCor(false);
                statusServico.Background = cor;
                txtServicoRetorno.Text = "Estamos com um problema para se conectar ao serviço, verifique a conexão de rede.";
                statusServicoData.Background = cor;
                txtDataUltimaVerificacao.Text = "Sem Dados";
                this.Visibility = Visibility.Visible;
                Registro_Executar_Fehcamento();
            }
        }
        

        /// <summary>
        /// Explicit implementation that forwards to the control's own Visibility, so the interface
        /// and the element share one value.
        /// </summary>
        System.Windows.Visibility IControlsExtender.Visibility { get => this.Visibility; set => this.Visibility = value; }
    }
}
