/*
 * Shows the options linked to one order item as a scrolling list of toggle rows, and lets the
 * operator link or unlink them or type a free-text one. Registro_Preencher starts a load;
 * Registro_Localizar fetches the rows from the TerminalServer web service and rebuilds
 * GridScrollAcompanhamentos. Registro_Salvar and Registro_Deletar call the service and then reload
 * the list through Registro_Localizar. The grid's Tag holds the currently selected row button, and
 * keyboard handling, row clicks and reloads all read and write it. Progress goes to the host
 * through DefineRetorno, while RegistroSalvo and FecharTela signal a change and a request to
 * close.
 */
namespace JalviVan.Fit.Controls.Terminal
{
    using System;
    using System.Data;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.ServiceModel;
    using System.Windows.Media.Imaging;
    using System.Windows.Media;
    using JalviVan.Fit.Code;
    using wsTerminalServer = JalviVan.Ecommerce.Controls.TerminalServerConnection;
    using JalviVan.Ecommerce.Controls.TerminalServerConnection;
    using TorleRix.Util;
    using System.Windows.Threading;

    public partial class Acompanhamento : UserControl
    {
        /// <summary>
        /// Status callback to the host. This file raises it with 1 when a service call starts, 2
        /// when it succeeds and 3 on any error, plus a text for display.
        /// </summary>
        public delegate void OnDefineRetorno(int xStatus, string xTexto);
        public event OnDefineRetorno DefineRetorno;

        /// <summary>
        /// Raised only by Escape when no text is being typed; closing the screen is left to the
        /// subscriber.
        /// </summary>
        public delegate void OnFecharTela();
        public event OnFecharTela FecharTela;

        /// <summary>
        /// Raised after each successful save or cancel, before the list reloads, so the host can
        /// refresh whatever depends on the item's options.
        /// </summary>
        public delegate void OnRegistroSalvo();
        public event OnRegistroSalvo RegistroSalvo;

        /// <summary>
        /// Order item whose options are listed. It is set only after a successful lookup in
        /// Registro_Localizar and is the target of every save, so it stays 0 until the first load
        /// succeeds.
        /// </summary>
        public int IdPedidoItem;

        public String DescItem
        {
            // Returns the description passed to Registro_Preencher, read back from the header
            // label.
            get { return lblDescProduto.Text; }
        }

        public Acompanhamento()
        {
            //Inicializando os Objetos
            IdPedidoItem = 0;

            // InitializeComponent must run before the colour setup and the Loaded hook below,
            // because they use the named elements it creates.
            InitializeComponent();
            Configuracoes.Cor_PDV.InicializarCores(this, null);
            ImgConfirmar.Loaded += new RoutedEventHandler(Configuracoes.Cor_PDV.ImagePrimaria_Loaded);
        }

        #region "Procedures e Funcoes"
        //-------------------------------------------------------------------------//
        //---------------------------- PROCEDURES E FUNCOES -----------------------//
        //-------------------------------------------------------------------------//

        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            //Verificando se a TECLA Pressionada é uma Seta de Navegação
            if (xEvTecla.Key == Key.Left || xEvTecla.Key == Key.Right ||
                xEvTecla.Key == Key.Down || xEvTecla.Key == Key.Up)
            {
                // Arrow keys move the selection inside the scroll grid through the shared grid
                // helper. Marking the event handled keeps the host from acting on the same key.
                Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollAcompanhamentos, GridScrollAcompanhamentos, xEvTecla.Key, this, true, 0);
                xEvTecla.Handled = true;
            }
            else
            {
                // Enter saves the typed free text as a new option. When nothing is typed, it
                // toggles the selected row just as a click on it would.
                if (xEvTecla.Key == Key.Enter)
                {
                    if (TxtDescAcomp.Text.Length > 0)
                    {
                        //Aciona o Evento do Botao Associado
                        BtnConfirmar_Click(null, null);
                    }
                    else
                    {
                        // Tag is null while the placeholder row is shown, because
                        // Registro_LimparGrid clears it, so Enter then does nothing.
                        if (GridScrollAcompanhamentos.Tag != null)
                        {
                            sfButtonAcomp_Click(GridScrollAcompanhamentos.Tag, null);
                        }
                    }
                    xEvTecla.Handled = true;
                }
                else
                {
                    // Delete runs the same toggle on the selected row: a linked row is cancelled,
                    // and an unlinked one is saved.
                    if (xEvTecla.Key == Key.Delete)
                    {
                        if (GridScrollAcompanhamentos.Tag != null)
                        {
                            sfButtonAcomp_Click((Button)GridScrollAcompanhamentos.Tag, null);
                        }
                        xEvTecla.Handled = true;
                    }
                    else
                    {
                        if (xEvTecla.Key == Key.Escape)
                        {
                            // Escape works in two steps. The first press clears typed text; a
                            // press with the box already empty asks the host to close and leaves
                            // the event unhandled.
                            if (string.IsNullOrEmpty(TxtDescAcomp.Text))
                            {
                                FecharTela?.Invoke();
                            }
                            else
                            {
                                TxtDescAcomp.Text = string.Empty;
                                xEvTecla.Handled = true;
                            }
                        }
                        else
                        {
                            //Capturando o Texto Digitado
                            TxtDescAcomp.Text = Configuracoes.RetornaStringControle(TxtDescAcomp.Text, xEvTecla, false, false);
                            // Every other key is passed with the current text to
                            // Configuracoes.RetornaStringControle, whose result replaces the text
                            // box content. The key is always marked handled.
                            xEvTecla.Handled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Entry point for showing an item: it reports status 1, empties the grid, sets the header,
        /// shows the placeholder and then runs the lookup. Any exception, including those rethrown
        /// by Registro_Localizar, is shown in a message box and reported as status 3.
        /// </summary>
        public void Registro_Preencher(int xIdItem, string xDescItem)
        {
            //Informa ao Pai que a rotina de Acompanhamentos foi iniciada
            DefineRetorno?.Invoke(1, "Buscando Acompanhamentos do Item");
            // The clear goes through Dispatcher.Invoke, so it runs on the control's UI thread
            // before the steps below.
            this.Dispatcher.Invoke(new Action(() => GridScrollAcompanhamentos.Children.Clear()));

            try
            {
                //Buscando os Acompanhamentos do Item
                lblDescProduto.Text = xDescItem;
                // The placeholder stays visible if the lookup returns early on a service error.
                // Because it also clears Tag, this first lookup has no earlier selection to carry
                // over by description.
                Registro_LimparGrid("Nenhum Acompanhamento foi Inserido");
                Registro_Localizar(xIdItem, 0);
            }
            catch (Exception ex)
            {
                this.Dispatcher.Invoke(new Action(() => Configuracoes.MostrarMensagem("Enviar Solicitação", "Houve um erro ao executar o Processo. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro,
                    new string[] { "OK" }, "OK", Window.GetWindow(this), true)));

                //Informa ao Pai que ocorreu um ERRO durante a execucao da rotina de Acompanhamentos
                DefineRetorno?.Invoke(3, "Erro ao Executar o Comando");
            }
        }

        /// <summary>
        /// Fetches the item's options and rebuilds the grid. A positive xIdOpcao reselects the row
        /// with that idOpcao. With 0, it reselects the row whose description matches the button
        /// currently in Tag. Exceptions are rethrown to the caller.
        /// </summary>
        private void Registro_Localizar(int xIdItem, int xIdOpcao)
        {
            try
            {
                //Instanciando o WebService TerminalServer
                BasicHttpBinding xBinding = new BasicHttpBinding();
                // One-hour send and receive timeouts and maximum message sizes keep slow or large
                // option tables from failing the call.
                xBinding.SendTimeout = new TimeSpan(1, 0, 0);
                xBinding.ReceiveTimeout = new TimeSpan(1, 0, 0);
                xBinding.MaxReceivedMessageSize = 2147483647;
                // In its default buffered mode, BasicHttpBinding requires MaxBufferSize to equal
                // MaxReceivedMessageSize; both are int.MaxValue (2147483647).
                xBinding.MaxBufferSize = int.MaxValue;
                EndpointAddress xEndPoint = new EndpointAddress(Configuracoes.WsTerminalServer);
                // A new client is built for each call, pointed at the address held in
                // Configuracoes.WsTerminalServer.
                TerminalClient xWsTerminalServer = new TerminalClient(xBinding, xEndPoint);

                //Declarando Parametros de Retorno do Servico
                string xRetorno_Msg = string.Empty;
                // The service reports failure by setting this to 1 and putting the reason in
                // xRetorno_Msg. Any other value is treated as success.
                int xRetorno_Exec = 0;

                //Executando o Procedimento no WebService de TerminalServer
                DataTable xTbPedidos = xWsTerminalServer.LocalizarOpcoes(Configuracoes.Login_Master, xIdItem, out xRetorno_Msg, out xRetorno_Exec);

                //Verificando se houve algum erro
                if (xRetorno_Exec == 1)
                {
                    // On failure the grid keeps what it showed and IdPedidoItem keeps its old
                    // value.
                    DefineRetorno?.Invoke(3, xRetorno_Msg);
                    return;
                }
                else
                {
                    DefineRetorno?.Invoke(2, "Comando executado com Sucesso!");
                }
                //-----------------------//

                IdPedidoItem = xIdItem;
                // Only one of these two is filled: an id from a save, or the description of the
                // row selected before the reload.
                int xIdItemSel = 0;
                string xDescSel = string.Empty;

                //Verificando se é a primeira tela que esta sendo carregada
                if (xIdOpcao == 0)
                {
                    //Capturando o Registro que esta Selecionado
                    if (GridScrollAcompanhamentos.Tag != null)
                    {
                        // Reads the description from the TextBlock at Children[1] of the selected
                        // button's Grid, the layout that RetornaGridReg_Acompanhamento builds.
                        xDescSel = Converte.CString(((TextBlock)((Grid)((Button)GridScrollAcompanhamentos.Tag).Content).Children[1]).Text);
                    }
                }
                else
                {
                    //Retornado o Registro Selecionado
                    xIdItemSel = xIdOpcao;
                }

                //----------- Atualizando o Registro no Grid de Acompanhamentos ------//
                this.Dispatcher.Invoke(new Action(() =>
                {
                    //Limpando as Definicoes do Grid
                    GridScrollAcompanhamentos.Children.Clear();
                    // Row definitions are cleared along with the children, so each reload numbers
                    // rows from zero again.
                    GridScrollAcompanhamentos.RowDefinitions.Clear();

                    //Identificando que não existe nenhum acompanhamento cadastrado
                    if (xTbPedidos.Rows.Count == 0)
                    {
                        // An empty table shows the placeholder, which also leaves Tag null.
                        Registro_LimparGrid("Nenhum Acompanhamento foi Inserido");
                    }
                    else
                    {
                        //Colocando o Registro Dentro do Grid de Acompanhamentos
                        Button xBtnRegistro = null;
                        // Adds one row definition and one button per DataRow, in table order, each
                        // placed in the newest row of column 0.
                        foreach (DataRow xDrLinha in xTbPedidos.Rows)
                        {
                            //Criando a Visualizacao do Registro
                            RowDefinition xRowReg = new RowDefinition();
                            GridScrollAcompanhamentos.RowDefinitions.Add(xRowReg);

                            // From the TextBlock Tag that sfButtonAcomp_Click later reads, an
                            // idOpcao of 0 marks an unlinked option, and any other value marks a
                            // linked one.
                            Button xBtnReg = RetornaGridReg_Acompanhamento(Converte.CInt(xDrLinha["idOpcao"]), Converte.CString(xDrLinha["descOpcao"], 0));
                            GridScrollAcompanhamentos.Children.Add(xBtnReg);
                            Grid.SetRow(xBtnReg, GridScrollAcompanhamentos.RowDefinitions.Count - 1);
                            Grid.SetColumn(xBtnReg, 0);

                            //Verificando se o Registro deverá Ficar Selecionado
                            if ((Converte.CInt(xDrLinha["idOpcao"]) == xIdItemSel && xIdItemSel > 0) || Converte.CString(xDrLinha["descOpcao"], 0) == xDescSel)
                            {
                                xBtnRegistro = xBtnReg;
                            }
                        }

                        //Definindo o Botao Default
                        if (GridScrollAcompanhamentos.Children.Count > 0)
                        {
                            // Without a match, the first row becomes the selection.
                            Button xBtnTag = (Button)GridScrollAcompanhamentos.Children[0];

                            //Definindo se o Botao foi selecionado ou nao
                            if (xBtnRegistro != null)
                            {
                                xBtnTag = xBtnRegistro;
                            }

                            //Adicionando o Formato de focado no Registro
                            GridScrollAcompanhamentos.Tag = xBtnTag;

                            // Focus styling is applied by a timer with a 1 ms interval, so it runs
                            // in a later dispatcher pass after the new buttons are in the tree.
                            // The tick stops the timer, so it fires once, and sets Tag again after
                            // the helper runs.
                            DispatcherTimer xTimer = new DispatcherTimer();
                            xTimer.Tick += (s, ev) =>
                            {
                                Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollAcompanhamentos, GridScrollAcompanhamentos, xBtnTag, true, this);
                                GridScrollAcompanhamentos.Tag = xBtnTag;
                                ((DispatcherTimer)s).Stop();
                            };
                            xTimer.Interval = new TimeSpan(0, 0, 0, 0, 1);
                            xTimer.Start();
                        }
                    }
                }));
                //---------------------------------------------------------------//
            }
            catch (Exception ex)
            {
                // Rethrows, so the catch blocks of Registro_Preencher, Registro_Salvar or
                // Registro_Deletar show the error and report status 3.
                throw ex;
            }
        }

        /// <summary>
        /// Adds a single message row when there is nothing to list. It does not clear existing rows
        /// itself; callers do that. It has no click handler and its content is a plain TextBlock,
        /// and Tag is set to null so no key path treats it as a selectable option.
        /// </summary>
        private void Registro_LimparGrid(string xMensagem)
        {
            GridScrollAcompanhamentos.Tag = null;
            RowDefinition xRowReg = new RowDefinition();
            GridScrollAcompanhamentos.RowDefinitions.Add(xRowReg);

            Button xBtnReg = new Button();
            xBtnReg.Name = "BrdSemCad";
            xBtnReg.Background = (Brush)this.FindResource("Terciaria_Background");
            xBtnReg.Focusable = false;
            xBtnReg.Margin = new Thickness(0);
            xBtnReg.Padding = new Thickness(0);
            xBtnReg.Tag = GridScrollAcompanhamentos;
            xBtnReg.Template = (System.Windows.Controls.ControlTemplate)this.FindResource("BotaoPadrao");
            xBtnReg.OverridesDefaultStyle = true;
            xBtnReg.Height = 48;
            xBtnReg.VerticalContentAlignment = VerticalAlignment.Center;
            xBtnReg.HorizontalContentAlignment = HorizontalAlignment.Center;
            // The border colour is fully transparent, so the 3-unit border takes up space without
            // being visible.
            xBtnReg.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
            xBtnReg.BorderThickness = new Thickness(3);
            xBtnReg.Cursor = System.Windows.Input.Cursors.Hand;

            TextBlock xLblReg = new TextBlock();
            xLblReg.Foreground = (Brush)this.FindResource("Terciaria_ForeColor");
            xLblReg.FontSize = 20;
            xLblReg.Text = xMensagem;
            xLblReg.TextAlignment = TextAlignment.Center;
            xLblReg.HorizontalAlignment = HorizontalAlignment.Center;
            xBtnReg.Content = xLblReg;

            GridScrollAcompanhamentos.Children.Add(xBtnReg);
            Grid.SetRow(xBtnReg, GridScrollAcompanhamentos.RowDefinitions.Count - 1);
            Grid.SetColumn(xBtnReg, 0);
        }

        /// <summary>
        /// Builds one option row: a Grid with the check image in column 0 and the description
        /// TextBlock in column 1. The image is added first, so the TextBlock is Children[1], which
        /// Registro_Localizar and sfButtonAcomp_Click depend on.
        /// </summary>
        private Button RetornaGridReg_Acompanhamento(int xIdOpcao, string xDescricao)
        {
            //Criando o evento do Botao
            Button xBtnReg = new Button();
            xBtnReg.Click += new RoutedEventHandler(sfButtonAcomp_Click);
            xBtnReg.Focusable = false;
            xBtnReg.Tag = GridAcompanhamento;
            xBtnReg.Margin = new Thickness(0);
            xBtnReg.Padding = new Thickness(0);
            xBtnReg.Template = (System.Windows.Controls.ControlTemplate)this.FindResource("BotaoPadrao");
            xBtnReg.OverridesDefaultStyle = true;
            xBtnReg.Height = 50;

            //Inicializando propriedades do botao
            xBtnReg.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
            xBtnReg.BorderThickness = new Thickness(2);
            xBtnReg.Cursor = System.Windows.Input.Cursors.Hand;
            xBtnReg.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            xBtnReg.VerticalContentAlignment = VerticalAlignment.Stretch;

            // Container dos Registros //
            Grid xGrdRegistro = new Grid();
            xGrdRegistro.Margin = new Thickness(-1);

            //Inicializando as Linhas e Colunas do Grid de Registro//
            RowDefinition xRowRegistro = new RowDefinition();
            xRowRegistro.Height = new GridLength(1, GridUnitType.Star);
            xGrdRegistro.RowDefinitions.Add(xRowRegistro);

            //Definindo as Colunas do Grid de Registro//
            ColumnDefinition xColImgReg = new ColumnDefinition();
            xColImgReg.Width = GridLength.Auto;

            ColumnDefinition xColDescReg = new ColumnDefinition();
            xColDescReg.Width = GridLength.Auto;

            xGrdRegistro.ColumnDefinitions.Add(xColImgReg);
            xGrdRegistro.ColumnDefinitions.Add(xColDescReg);

            //Criando a Imagem do Registro//
            Image xImgReg = new Image();
            xImgReg.Source = new BitmapImage(new Uri("pack://application:,,,/Images/CheckVazio.png"));
            xImgReg.Width = 25;
            xImgReg.Height = 25;
            xImgReg.Tag = 0;
            xImgReg.Loaded += new RoutedEventHandler(Configuracoes.Cor_PDV.ImageTerciaria_Loaded);
            xImgReg.Margin = new Thickness(15, 0, 15, 0);
            xImgReg.VerticalAlignment = VerticalAlignment.Center;
            xImgReg.HorizontalAlignment = HorizontalAlignment.Center;
            xImgReg.Stretch = Stretch.Uniform;
            xGrdRegistro.Children.Add(xImgReg);

            //Criando a Legenda do Registro//
            TextBlock xLblReg = new TextBlock();
            xLblReg.Text = xDescricao.ToString();
            xLblReg.HorizontalAlignment = HorizontalAlignment.Left;
            xLblReg.Margin = new Thickness(10, 5, 10, 5);
            xLblReg.FontSize = 22;
            xLblReg.Foreground = (Brush)this.FindResource("Terciaria_ForeColor");
            xLblReg.VerticalAlignment = VerticalAlignment.Center;
            xLblReg.TextWrapping = TextWrapping.NoWrap;
            xLblReg.TextTrimming = TextTrimming.CharacterEllipsis;
            // The TextBlock Tag carries idOpcao, which decides whether a click saves or cancels
            // the option.
            xLblReg.Tag = xIdOpcao;
            xGrdRegistro.Children.Add(xLblReg);

            //Identificando o valor referente ao Check do Registro
            xBtnReg.Background = (SolidColorBrush)this.FindResource("Terciaria_Background");

            // The check image mirrors the link state: empty with image Tag 0 for idOpcao 0, filled
            // with image Tag 1 otherwise.
            if (xIdOpcao == 0)
            {
                xImgReg.Tag = 0;
                xImgReg.Source = new BitmapImage(new Uri("pack://application:,,,/Images/CheckVazio.png"));
            }
            else
            {
                xImgReg.Tag = 1;
                xImgReg.Source = new BitmapImage(new Uri("pack://application:,,,/Images/CheckCheio.png"));
            }

            //Definindo a Imagem//
            Grid.SetRow(xImgReg, 0);
            Grid.SetColumn(xImgReg, 0);

            //Definindo a Descricao//
            Grid.SetRow(xLblReg, 0);
            Grid.SetColumn(xLblReg, 1);

            //Adicionando o Grid no Botao//
            xBtnReg.Content = xGrdRegistro;
            return xBtnReg;
        }

        /// <summary>
        /// Saves a description as an option of IdPedidoItem. It serves both typed text and a click
        /// on an unlinked row.
        /// </summary>
        private void Registro_Salvar(string xDescAcomp)
        {
            DefineRetorno?.Invoke(1, "Salvando Acompanhamento do Item");
            try
            {
                //Declarando Parametros de Retorno do Servico
                string xRetorno_Msg = string.Empty;
                int xRetorno_Exec = 0;

                // Only an exactly empty description is rejected here, with status 3 and no service
                // call; whitespace-only text is sent.
                if (xDescAcomp == string.Empty)
                {
                    TxtDescAcomp.Text = string.Empty;
                    DefineRetorno?.Invoke(3, "Nenhum Acompanhamento Informado");
                    return;
                }

                //Instanciando o WebService TerminalServer
                BasicHttpBinding xBinding = new BasicHttpBinding();
                xBinding.SendTimeout = new TimeSpan(1, 0, 0);
                xBinding.ReceiveTimeout = new TimeSpan(1, 0, 0);
                xBinding.MaxReceivedMessageSize = 2147483647;
                xBinding.MaxBufferSize = int.MaxValue;
                EndpointAddress xEndPoint = new EndpointAddress(Configuracoes.WsTerminalServer);
                TerminalClient xWsTerminalServer = new TerminalClient(xBinding, xEndPoint);

                //Definindo os Dados de Retorno da Execucao do WebService
                int xRetAcomp = xWsTerminalServer.PedidoItensOpcoesSalvar(Configuracoes.Login_Master, IdPedidoItem, xDescAcomp, out xRetorno_Msg, out xRetorno_Exec);

                //Verificando se houve algum erro
                if (xRetorno_Exec == 1)
                {
                    DefineRetorno?.Invoke(3, xRetorno_Msg);
                    return;
                }
                else
                {
                    DefineRetorno?.Invoke(2, "Comando executado com Sucesso!");
                    // The host is told of the change before the text box is cleared and the list
                    // reloads.
                    RegistroSalvo?.Invoke();

                    TxtDescAcomp.Text = string.Empty;

                    // Errors thrown by the reload propagate into the catch below, so they show the
                    // same message box.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        //Carregando os Acompanhamentos do Item
                        Registro_Localizar(IdPedidoItem, xRetAcomp);
                    }));
                }
            }
            catch (Exception ex)
            {
                this.Dispatcher.Invoke(new Action(() => Configuracoes.MostrarMensagem("Enviar Solicitação", "Houve um erro ao executar o Processo. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro,
                    new string[] { "OK" }, "OK", Window.GetWindow(this), true)));

                //Informa ao Pai que ocorreu um ERRO durante a execucao da rotina de Acompanhamentos
                DefineRetorno?.Invoke(3, "Erro ao Executar o Comando");
            }
        }

        /// <summary>
        /// Cancels the linked option with id xIdOpcao. An id of 0 means the row is not linked, so
        /// status 3 is reported and nothing is sent.
        /// </summary>
        private void Registro_Deletar(int xIdOpcao)
        {
            DefineRetorno?.Invoke(1, "Cancelando Acompanhamento do Item");
            try
            {
                //Declarando Parametros de Retorno do Servico
                string xRetorno_Msg = string.Empty;
                int xRetorno_Exec = 0;

                if (xIdOpcao == 0)
                {
                    DefineRetorno?.Invoke(3, "Acompanhamento não Vinculado!");
                    return;
                }

                //Instanciando o WebService TerminalServer
                BasicHttpBinding xBinding = new BasicHttpBinding();
                xBinding.SendTimeout = new TimeSpan(1, 0, 0);
                xBinding.ReceiveTimeout = new TimeSpan(1, 0, 0);
                xBinding.MaxReceivedMessageSize = 2147483647;
                xBinding.MaxBufferSize = int.MaxValue;
                EndpointAddress xEndPoint = new EndpointAddress(Configuracoes.WsTerminalServer);
                TerminalClient xWsTerminalServer = new TerminalClient(xBinding, xEndPoint);

                //Definindo os Dados de Retorno da Execucao do WebService
                bool xRetDelAcomp = xWsTerminalServer.PedidoItensOpcoesCancelar(Configuracoes.Login_Master, xIdOpcao, out xRetorno_Msg, out xRetorno_Exec);

                //Verificando se houve algum erro
                if (xRetorno_Exec == 1)
                {
                    DefineRetorno?.Invoke(3, xRetorno_Msg);
                    return;
                }
                else
                {
                    DefineRetorno?.Invoke(2, "Comando executado com Sucesso!");
                    RegistroSalvo?.Invoke();

                    TxtDescAcomp.Text = string.Empty;

                    // The reload passes 0, so the selection is restored by description: the
                    // cancelled row keeps its text, so it stays selected, now unchecked.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        //Carregando os Acompanhamentos do Item
                        Registro_Localizar(IdPedidoItem, 0);
                    }));
                }
            }
            catch (Exception ex)
            {
                this.Dispatcher.Invoke(new Action(() => Configuracoes.MostrarMensagem("Enviar Solicitação", "Houve um erro ao executar o Processo. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro,
                    new string[] { "OK" }, "OK", Window.GetWindow(this), true)));

                //Informa ao Pai que ocorreu um ERRO durante a execucao da rotina de Acompanhamentos
                DefineRetorno?.Invoke(3, "Erro ao Executar o Comando");
            }
        }
        #endregion

        #region "Eventos do Usercontrol"
        //-------------------------------------------------------------------------//
        //----------------------------- EVENTOS DO USERCONTROL --------------------//
        //-------------------------------------------------------------------------//

        private void BtnConfirmar_Click(object sender, RoutedEventArgs e)
        {
            // Reached from the confirm button and from Enter when text has been typed.
            Registro_Salvar(Converte.CString(TxtDescAcomp.Text));
        }

        /// <summary>
        /// Toggles a row through its TextBlock at Children[1]. Tag 0 saves the row's text as a new
        /// option, and any other Tag cancels the option with that id. A null sender is ignored.
        /// </summary>
        private void sfButtonAcomp_Click(object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                if (Converte.CInt(((TextBlock)((Grid)((Button)sender).Content).Children[1]).Tag) == 0)
                {
                    Registro_Salvar(Converte.CString(((TextBlock)((Grid)((Button)sender).Content).Children[1]).Text));
                }
                else
                {
                    Registro_Deletar(Converte.CInt(((TextBlock)((Grid)((Button)sender).Content).Children[1]).Tag));
                }
            }
        }
        #endregion
    }
}
