/*
 * A WPF control that searches orders on a remote terminal-server web service by order or tab
 * number, by customer document, or by customer name, and lists the matches as clickable buttons.
 * The host forwards key presses to ManipulaTeclaForm, which edits the filter text, switches the
 * filter mode, moves the highlight or starts a search through Registro_LocalizarComandas. That
 * method calls the service, may retry a tab search as an order number, builds one button per row
 * with RetornaGridReg_Pedido and highlights the newest. Choosing a row raises OnSelecionou with
 * the order ID, read back from the button's hidden first TextBlock. QueryResultado, Digitou and
 * GridScrollComandas.Tag (the highlighted button) are shared by all these paths.
 */
using JalviVan.Fit.Code;
using JalviVan.Ecommerce.Controls.TerminalServerConnection;
using TorleRix.Util;
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace JalviVan.Fit.Controls
{
    public partial class BuscarTerminalServer : UserControl
    {
        /// <summary>
        /// Last result from the service, possibly narrowed to rows without a tab; null until the
        /// first search, and the Up/Down handlers do nothing while it is null or empty.
        /// </summary>
        private DataTable QueryResultado = null;
        /// <summary>
        /// True when the filter text or mode changed since the grid was last rebuilt; Enter then
        /// runs a new search instead of selecting the highlighted row.
        /// </summary>
        private bool Digitou = false;

        public BuscarTerminalServer()
        {
            this.InitializeComponent();

            // Applies the configured color palette to this control's resources before the images
            // are wired to the palette's Loaded handler.
            Configuracoes.Cor_PDV.InicializarCores(this);

            // Eventos de Formulário
            ImgBuscar.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            ImgVoltar.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;

            // Alterações no Arquivo de Configuração para o Terminal Server
            if (Configuracoes.TerminalServer.SepararComandasPedidos == true)
            {
                // With tabs and orders kept apart, the first radio option searches order numbers
                // only, and the search later drops every row that has a tab number.
                this.RdPedComanda.Content = "Nro. Pedido";
            }
        }

        /// <summary>
        /// Resets the screen to its initial state: empty filter, order/tab mode, and a placeholder
        /// message instead of results.
        /// </summary>
        public void Registro_Limpar()
        {
            this.TxtFiltro.Text = string.Empty;
            this.RdPedComanda.IsChecked = true;

            this.Registro_LimparGrid_Comanda(true, "Digite as Informações para Localizar o Pedido");
            // Must come after the grid reset, because Registro_LimparGrid_Comanda sets Digitou to
            // false; with it true, the next Enter searches instead of trying to select a row.
            this.Digitou = true;
        }

        /// <summary>
        /// Removes all rows, buttons and the highlighted button from the result grid. When
        /// xSemRegistro is true it adds one non-focusable button showing xMensagem as a
        /// placeholder; when false the grid is left empty for the caller to fill. In both cases
        /// Digitou ends up false.
        /// </summary>
        private void Registro_LimparGrid_Comanda(bool xSemRegistro, string xMensagem = "Nenhum Pedido foi Encontrado")
        {
            this.GridScrollComandas.Children.Clear();
            this.GridScrollComandas.RowDefinitions.Clear();
            this.GridScrollComandas.Tag = null;

            // The placeholder is never stored in Tag, so Enter and Registro_SelecionouPedido never
            // treat it as an order.
            if (xSemRegistro == true)
            {
                this.GridScrollComandas.Tag = null;

                RowDefinition rwDef = new RowDefinition();
                this.GridScrollComandas.RowDefinitions.Add(rwDef);

                // Button para Fundo Cinza
                Button btn = new Button();
                btn.Name = "BrdSemCom";
                btn.Background = (Brush)this.FindResource("Terciaria_Background");
                btn.Focusable = false;
                btn.Margin = new Thickness(0, 0, 2, 0);
                btn.Padding = new Thickness(20);
                // Tag points at the result grid, the same as on the order buttons.
                btn.Tag = GridScrollComandas;
                btn.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
                btn.OverridesDefaultStyle = true;
                btn.VerticalContentAlignment = VerticalAlignment.Center;
                btn.HorizontalContentAlignment = HorizontalAlignment.Center;

                TextBlock xTitulo = new TextBlock();
                xTitulo.Foreground = (Brush)this.FindResource("Terciaria_ForeColor");
                xTitulo.FontSize = 24;
                xTitulo.Inlines.Add(new Run(xMensagem));
                xTitulo.TextAlignment = TextAlignment.Center;
                xTitulo.HorizontalAlignment = HorizontalAlignment.Center;

                btn.Content = xTitulo;

                this.GridScrollComandas.Children.Add(btn);
                // The grid was just emptied, so the placeholder lands in row 0.
                Grid.SetRow(btn, this.GridScrollComandas.RowDefinitions.Count - 1);
                Grid.SetColumn(btn, 0);
            }

            this.Digitou = false;
        }

        /// <summary>
        /// Builds the filters from the selected mode, queries the service, and then either selects
        /// a single match directly or lists every match. With xInicial true a single match is
        /// listed rather than selected. Any exception, from the connection or from reading the
        /// rows, hides the loading screen and shows a connection-error placeholder.
        /// </summary>
        public void Registro_LocalizarComandas(bool xInicial)
        {
            try
            {
                // One-hour timeouts and Int32.MaxValue message and buffer limits let a large
                // DataTable come back without hitting WCF's default quotas.
                var xEndPoint = new System.ServiceModel.BasicHttpBinding();
                xEndPoint.SendTimeout = new TimeSpan(1, 0, 0);
                xEndPoint.ReceiveTimeout = new TimeSpan(1, 0, 0);
                xEndPoint.MaxReceivedMessageSize = Int32.MaxValue;
                xEndPoint.MaxBufferSize = Int32.MaxValue;

                System.ServiceModel.EndpointAddress xEnd = new System.ServiceModel.EndpointAddress(Configuracoes.WsTerminalServer);
                // A new client is created for each search, pointed at the service address from the
                // configuration.
                TerminalClient wsPedidoTerminal = new TerminalClient(xEndPoint, xEnd);

                // True only while the text is being searched as a tab number; it enables the
                // "search as order number" retry below.
                bool xFiltrarPedido = false;
                int xFiltroPedido = 0;
                string xFiltroComanda = string.Empty;
                string xFiltroDocCliente = string.Empty;
                string xFiltroRazaoTrad = string.Empty;

                if (this.RdPedComanda.IsChecked == true)
                {
                    // && binds tighter than ||, so a tab search is used when tabs are not kept
                    // apart and either the prefix is "Z" or the text contains the prefix and is
                    // not just the prefix. With prefix "Z", every search in this mode is a tab
                    // search.
                    if ((Configuracoes.TerminalServer.PrefixoComanda.ToUpper() == "Z"
                        || this.TxtFiltro.Text.ToUpper().Contains(Configuracoes.TerminalServer.PrefixoComanda.ToUpper())
                        && !this.TxtFiltro.Text.Equals(Configuracoes.TerminalServer.PrefixoComanda.ToUpper()))
                        && !Configuracoes.TerminalServer.SepararComandasPedidos)
                    {
                        xFiltrarPedido = true;
                        // The number left after RemoverPrefixoComanda is padded to three digits
                        // and the prefix is put back, so with prefix "C", if "c12" leaves "12",
                        // the filter becomes "C012".
                        xFiltroComanda = Configuracoes.TerminalServer.PrefixoComanda.ToUpper() + Converte.ToInt(TrartarString.RemoverPrefixoComanda(this.TxtFiltro.Text.ToUpper(), Configuracoes.TerminalServer.PrefixoComanda.ToUpper())).ToString("000");
                    }
                    else
                    {
                        xFiltroPedido = Converte.ToInt(this.TxtFiltro.Text);
                    }
                }
                if (this.RdDocumento.IsChecked == true)
                {
                    // The document is reduced to letters and digits and checked only when the text
                    // is not blank; a blank filter searches with an empty document.
                    var xDocumentoFiltro = this.TxtFiltro.Text.ToAlphaNumericString();

                    if (!string.IsNullOrWhiteSpace(this.TxtFiltro.Text))
                    {
                        if ((!Funcoes.ValidaDocumento(xDocumentoFiltro)))
                        {
                            Configuracoes.MostrarMensagem("Validação de Documento", "O CPF ou CNPJ Digitados não são Válidos", Mensagem.TpMensagem.Alerta);
                            // Returns before the loading screen is shown, so nothing needs to be
                            // hidden on this path.
                            return;
                        }
                    }

                    xFiltroDocCliente = xDocumentoFiltro;
                }
                if (this.RdRazao.IsChecked == true)
                {
                    // Each space becomes %, so "joao silva" is sent as "joao%silva".
                    xFiltroRazaoTrad = Converte.CString(this.TxtFiltro.Text.Replace(" ", "%"));
                }
                // Every path after this must hide the loading screen: the loop hides it after each
                // call, and the catch hides it on failure.
                Configuracoes.MostrarCarregando("Procurando Comandas", "Estamos Procurando as Comandas que se encaixam no Filtro Escolhido");
                int xIsException;
                string xMensagemRetorno;
                // At most two calls are made: the retry clears xFiltrarPedido, so a second empty
                // result always breaks out.
                while (true)
                {
                    xIsException = 0;
                    xMensagemRetorno = string.Empty;
                    this.QueryResultado = wsPedidoTerminal.LocalizarTodosPedidos(Configuracoes.Login_Master,
                    xFiltroPedido, xFiltroComanda, xFiltroDocCliente, xFiltroRazaoTrad, 0, out xMensagemRetorno, out xIsException);

                    Configuracoes.OcultarCarregando();

                    // Success means the service did not report an exception (flag 1) and returned
                    // at least one row.
                    if (xIsException != 1 && this.QueryResultado != null && this.QueryResultado.Rows.Count > 0)
                    {
                        break;
                    }
                    else if (xFiltrarPedido == true && Configuracoes.MostrarMensagem("Buscar Pedido",
                        "A comanda informada não foi encontrada, deseja procurar pedidos com essa numeração?", Mensagem.TpMensagem.Pergunta) == "Sim")
                    {
                        xFiltrarPedido = false;
                        // Turns the tab filter back into a number, e.g. if "C012" yields "012",
                        // order 12; the tab filter is cleared so only the order number is sent.
                        xFiltroPedido = Converte.ToInt(Converte.CStringNumeros(xFiltroComanda));
                        xFiltroComanda = "";
                    }
                    else
                    {
                        break;
                    }
                }

                // Repeats the success test, because the loop ends the same way whether or not
                // anything was found.
                if (!(xIsException != 1 && this.QueryResultado != null && this.QueryResultado.Rows.Count > 0))
                {
                    this.Registro_LimparGrid_Comanda(true, "Nenhum Pedido foi Encontrado");
                    return;
                }

                if (Configuracoes.TerminalServer.SepararComandasPedidos)
                {
                    // Keeps only rows whose tab number is an empty string. The empty case is
                    // handled separately because CopyToDataTable throws when given no rows.
                    DataRow[] result = this.QueryResultado.Select("ped_nroComanda = ''");

                    if (result.Length == 0)
                        this.QueryResultado.Rows.Clear();
                    else
                        this.QueryResultado = result.CopyToDataTable();

                    if (!(xIsException != 1 && this.QueryResultado != null) || this.QueryResultado.Rows.Count == 0)
                    {
                        this.Registro_LimparGrid_Comanda(true, "Nenhum Pedido foi Encontrado");
                        return;
                    }
                }

                // One match from a typed filter is selected at once; the button is built only to
                // carry the ID into Registro_SelecionouPedido and is never added to the grid.
                if (this.QueryResultado.Rows.Count == 1 && this.TxtFiltro.Text.Length > 0 && xInicial == false)
                {
                    Button btn = this.RetornaGridReg_Pedido(Converte.ToInt(this.QueryResultado.Rows[0]["ped_idPedido"]),
                        Converte.CString(this.QueryResultado.Rows[0]["ped_nroComanda"]), Converte.CString(this.QueryResultado.Rows[0]["ped_xNomeCliente"]),
                        Converte.ToInt(this.QueryResultado.Rows[0]["ped_indStatus"]), Converte.ToDate(this.QueryResultado.Rows[0]["sys_dInsert"], false),
                        Converte.ToDecimal(this.QueryResultado.Rows[0]["ped_vProd"], 2), Converte.ToInt(this.QueryResultado.Rows[0]["ped_qtdItens"]));
                    this.Registro_SelecionouPedido(btn);
                }
                else
                {
                    // false leaves the grid empty, with no placeholder, ready for the result
                    // buttons.
                    this.Registro_LimparGrid_Comanda(false, "Nenhum Pedido foi Encontrado");

                    if (this.GridScrollComandas.Tag != null)
                    {
                        Configuracoes.Grid_PDV.RetiraFocusRegistro((Button)this.GridScrollComandas.Tag);
                    }
                    this.GridScrollComandas.Tag = null;

                    // Newest orders first; ToTable below gives the rows in this sorted order.
                    this.QueryResultado.DefaultView.Sort = "ped_idPedido desc";

                    foreach (DataRow xRow in this.QueryResultado.DefaultView.ToTable().Rows)
                    {
                        RowDefinition rwDef = new RowDefinition();
                        this.GridScrollComandas.RowDefinitions.Add(rwDef);
                        Button btn = this.RetornaGridReg_Pedido(Converte.ToInt(xRow["ped_idPedido"]), Converte.CString(xRow["ped_nroComanda"]),
                            Converte.CString(xRow["ped_xNomeCliente"]), Converte.CInt(xRow["ped_indStatus"]), Converte.CDate(xRow["sys_dInsert"], false),
                            Converte.CDecimal(xRow["ped_vProd"], 2), Converte.CInt(xRow["ped_qtdItens"]));
                        this.GridScrollComandas.Children.Add(btn);
                        Grid.SetRow(btn, this.GridScrollComandas.RowDefinitions.Count - 1);
                        Grid.SetColumn(btn, 0);
                    }
                    // Raised with -1 after listing, while the filter's mouse and touch handlers
                    // raise it with 2.
                    OnTecladoVirtual?.Invoke(-1);

                    if (this.GridScrollComandas.Children.Count > 0)
                    {
                        // The first, newest, button becomes the highlighted row straight away, so
                        // Enter works before the timer fires.
                        Button probrd = (Button)this.GridScrollComandas.Children[0];
                        this.GridScrollComandas.Tag = probrd;

                        // A 1 ms DispatcherTimer, at its default Background priority, runs the
                        // focus helper after the new buttons have been laid out; the handler stops
                        // the timer, so it runs once.
                        System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();
                        timer.Tick += (s, ev) =>
                        {
                            Configuracoes.Grid_PDV.AdicionaFocusRegistro(this.ScrollComandas, this.GridScrollComandas, probrd, true, this);
                            this.GridScrollComandas.Tag = probrd;
                            ((System.Windows.Threading.DispatcherTimer)s).Stop();
                        };
                        timer.Interval = new TimeSpan(0, 0, 0, 0, 1);
                        timer.Start();
                    }
                    // Enter now selects the highlighted row instead of searching again.
                    this.Digitou = false;
                }
            }
            catch
            {
                // Hides the loading screen, which may still be showing if the exception came from
                // the service call.
                Configuracoes.OcultarCarregando();
                this.Registro_LimparGrid_Comanda(true, "Problemas ao Conectar no Servidor de Pedidos");
            }
        }

        /// <summary>
        /// Builds the button for one order, with a two-row, five-column grid as its content. The
        /// hidden ID TextBlock must stay the first child added, because Registro_SelecionouPedido
        /// reads Children[0] to get the order ID.
        /// </summary>
        private Button RetornaGridReg_Pedido(int xIdPedido, string xComanda, string xNomeCliente, int xIndStatus, DateTime xData, decimal xVProd, int xQtdItens)
        {
            // Button
            Button XBtnExterno = new Button();
            // A minus sign is removed because WPF element names cannot contain '-', so order -5 is
            // named "BrdPed5".
            XBtnExterno.Name = "BrdPed" + xIdPedido.ToString().Replace("-", "");
            XBtnExterno.Focusable = false;
            XBtnExterno.Background = (Brush)this.FindResource("Terciaria_Background");
            XBtnExterno.Margin = new Thickness(0, 0, 4, 4);
            XBtnExterno.Padding = new Thickness(0, 0, 0, 0);
            XBtnExterno.MinHeight = 60;
            XBtnExterno.Tag = GridScrollComandas;
            XBtnExterno.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
            XBtnExterno.OverridesDefaultStyle = true;
            // Alpha 00 makes the border fully transparent.
            XBtnExterno.BorderBrush = (System.Windows.Media.Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
            XBtnExterno.BorderThickness = new Thickness(0);
            XBtnExterno.ToolTip = "Clique para Selecionar este Produto";
            XBtnExterno.Cursor = System.Windows.Input.Cursors.Hand;
            XBtnExterno.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            XBtnExterno.VerticalContentAlignment = VerticalAlignment.Stretch;
            // Clicking any order button raises the selection for that order.
            XBtnExterno.Click += new RoutedEventHandler(btn_Click);

            // Grid para Armazenar Informações do Registro
            Grid XGrd = new Grid();
            XGrd.Margin = new Thickness(-1);
            RowDefinition dfRow1 = new RowDefinition();
            dfRow1.Height = new GridLength(1, GridUnitType.Star);
            RowDefinition dfRow2 = new RowDefinition();
            dfRow2.Height = new GridLength(1, GridUnitType.Star);
            XGrd.RowDefinitions.Add(dfRow1);
            XGrd.RowDefinitions.Add(dfRow2);

            ColumnDefinition dfCol1 = new ColumnDefinition();
            dfCol1.Width = GridLength.Auto;
            dfCol1.MinWidth = 120;
            ColumnDefinition dfCol2 = new ColumnDefinition();
            dfCol2.Width = GridLength.Auto;
            dfCol2.MinWidth = 150;
            ColumnDefinition dfCol3 = new ColumnDefinition();
            dfCol3.Width = new GridLength(1, GridUnitType.Star);
            ColumnDefinition dfCol4 = new ColumnDefinition();
            dfCol4.Width = GridLength.Auto;
            dfCol4.MinWidth = 100;
            ColumnDefinition dfCol5 = new ColumnDefinition();
            dfCol5.Width = GridLength.Auto;
            dfCol5.MinWidth = 100;

            XGrd.ColumnDefinitions.Add(dfCol1);
            XGrd.ColumnDefinitions.Add(dfCol2);
            XGrd.ColumnDefinitions.Add(dfCol3);
            XGrd.ColumnDefinitions.Add(dfCol4);
            XGrd.ColumnDefinitions.Add(dfCol5);

            // ID do Pedido Guardado
            TextBlock xIdPed = new TextBlock();
            xIdPed.Text = xIdPedido.ToString();
            xIdPed.Visibility = Visibility.Collapsed;
            XGrd.Children.Add(xIdPed);

            // ID do Pedido 
            TextBlock xIDPedido = new TextBlock();
            xIDPedido.Inlines.Add(new Bold(new Run(xIdPedido.ToString())));
            xIDPedido.Foreground = (Brush)this.FindResource("Terciaria_DestaqueForeColor");
            xIDPedido.TextAlignment = TextAlignment.Left;
            xIDPedido.VerticalAlignment = VerticalAlignment.Center;
            xIDPedido.Margin = new Thickness(15, 7, 10, 0);
            xIDPedido.FontSize = 26;
            XGrd.Children.Add(xIDPedido);

            // Número da Comanda
            TextBlock xNroComanda = new TextBlock();
            xNroComanda.Text = string.IsNullOrEmpty(xComanda) ? "-" : xComanda;
            xNroComanda.Name = "TxtComanda";
            xNroComanda.Foreground = (Brush)this.FindResource("Terciaria_DestaqueForeColor");
            xNroComanda.TextAlignment = TextAlignment.Left;
            xNroComanda.VerticalAlignment = VerticalAlignment.Center;
            xNroComanda.Margin = new Thickness(15, -5, 0, 10);
            xNroComanda.FontSize = 24;
            XGrd.Children.Add(xNroComanda);

            // Data do Pedido
            TextBlock xDt = new TextBlock();
            // Orders from today show the time, e.g. "14:05"; older ones show the date, e.g.
            // "03/11/2023".
            xDt.Text = xData.Date == DateTime.Today ? xData.ToString("HH:mm") : xData.ToString("dd/MM/yyyy");
            xDt.FontSize = 19;
            xDt.Foreground = (Brush)this.FindResource("Terciaria_ForeColor");
            xDt.Margin = new Thickness(10, 0, 10, 0);
            xDt.TextAlignment = TextAlignment.Left;
            xDt.VerticalAlignment = VerticalAlignment.Bottom;
            XGrd.Children.Add(xDt);

            // Status do Pedido
            TextBlock xStatus = new TextBlock();
            xStatus.FontSize = 19;
            xStatus.FontWeight = FontWeights.Bold;
            xStatus.Foreground = (Brush)this.FindResource("Terciaria_ForeColor");
            xStatus.Margin = new Thickness(10, 0, 10, 5);
            xStatus.TextWrapping = TextWrapping.NoWrap;
            xStatus.TextTrimming = TextTrimming.CharacterEllipsis;
            xStatus.TextAlignment = TextAlignment.Left;
            xStatus.VerticalAlignment = VerticalAlignment.Top;
            XGrd.Children.Add(xStatus);

            string xStatusTxt = "-";
            // Known status codes are 0 to 4; any other value is shown as "-".
            switch (xIndStatus)
            {
                case 0:
                    xStatusTxt = "Aberto";
                    break;
                case 1:
                    xStatusTxt = "Enviado";
                    break;
                case 2:
                    xStatusTxt = "Fechamento";
                    break;
                case 3:
                    xStatusTxt = "Cancelado";
                    break;
                case 4:
                    xStatusTxt = "Finalizado";
                    break;
            }
            xStatus.Text = xStatusTxt;

            // Nome Cliente ou Sem Cliente
            TextBlock xNomeCli = new TextBlock();
            // Orders without a customer name show "Consumidor".
            xNomeCli.Text = string.IsNullOrEmpty(xNomeCliente) ? "Consumidor" : xNomeCliente;
            xNomeCli.FontSize = 21;
            xNomeCli.Foreground = (Brush)this.FindResource("Terciaria_ForeColor");
            xNomeCli.Margin = new Thickness(20, 0, 10, 0);
            xNomeCli.TextWrapping = TextWrapping.NoWrap;
            xNomeCli.TextTrimming = TextTrimming.CharacterEllipsis;
            xNomeCli.VerticalAlignment = VerticalAlignment.Center;
            XGrd.Children.Add(xNomeCli);

            // Quantidade de Itens no Pedido
            TextBlock xQuantidade = new TextBlock();
            // 0 gives "Nenhum Item", 1 gives "1 Item", and 5 gives "5 Itens".
            xQuantidade.Text = xQtdItens == 0 ? "Nenhum Item" : xQtdItens == 1 ? "1 Item" : xQtdItens.ToString() + " Itens";
            xQuantidade.FontSize = 21;
            xQuantidade.Foreground = (Brush)this.FindResource("Terciaria_ForeColor");
            xQuantidade.Margin = new Thickness(15, 0, 15, 0);
            xQuantidade.TextAlignment = TextAlignment.Right;
            xQuantidade.TextWrapping = TextWrapping.NoWrap;
            xQuantidade.TextTrimming = TextTrimming.CharacterEllipsis;
            xQuantidade.VerticalAlignment = VerticalAlignment.Center;
            XGrd.Children.Add(xQuantidade);

            TextBlock xVProdut = new TextBlock();
            xVProdut.Text = Configuracoes.RetornaValor(xVProd, 2);
            xVProdut.FontSize = 26;
            xVProdut.FontWeight = FontWeights.Bold;
            xVProdut.Foreground = (Brush)this.FindResource("Terciaria_ForeColor");
            xVProdut.Margin = new Thickness(15, 0, 15, 0);
            xVProdut.TextAlignment = TextAlignment.Right;
            xVProdut.TextWrapping = TextWrapping.NoWrap;
            xVProdut.TextTrimming = TextTrimming.CharacterEllipsis;
            xVProdut.VerticalAlignment = VerticalAlignment.Center;
            XGrd.Children.Add(xVProdut);

            // Layout: column 0 has the ID above the tab number, column 1 has the date above the
            // status, and the name, quantity and value sit in columns 2 to 4, spanning both rows.
            Grid.SetRow(xIDPedido, 0);
            Grid.SetRow(xDt, 0);
            Grid.SetRow(xNomeCli, 0);

            Grid.SetRow(xNroComanda, 1);
            Grid.SetRow(xStatus, 1);
            Grid.SetRow(xQuantidade, 0);
            Grid.SetRow(xVProdut, 0);

            Grid.SetRowSpan(xVProdut, 2);
            Grid.SetRowSpan(xQuantidade, 2);
            Grid.SetRowSpan(xNomeCli, 2);

            Grid.SetColumn(xIDPedido, 0);
            Grid.SetColumn(xNroComanda, 0);
            Grid.SetColumn(xDt, 1);
            Grid.SetColumn(xStatus, 1);
            Grid.SetColumn(xNomeCli, 2);
            Grid.SetColumn(xQuantidade, 3);
            Grid.SetColumn(xVProdut, 4);

            //caso sem Comanda 
            if (string.IsNullOrEmpty(xComanda))
            {
                Grid.SetRowSpan(xIDPedido, 2);
                xNroComanda.Visibility = Visibility.Collapsed;
                xIDPedido.Margin = new Thickness(15, 0, 10, 0);
                xIDPedido.FontSize = 32;
            }
            XBtnExterno.Content = XGrd;

            return XBtnExterno;
        }

        /// <summary>
        /// Stores the button as the highlighted row and, if anyone listens, raises OnSelecionou
        /// with the ID parsed from the hidden first TextBlock. Only order buttons built by
        /// RetornaGridReg_Pedido reach this method, since their content is the Grid being cast.
        /// </summary>
        private void Registro_SelecionouPedido(Button xSelecionado)
        {
            this.GridScrollComandas.Tag = xSelecionado;

            if (this.OnSelecionou != null)
            {
                Grid xGrd = (Grid)xSelecionado.Content;
                TextBlock xTxt = (TextBlock)xGrd.Children[0];

                this.OnSelecionou(Converte.CInt(xTxt.Text));
            }
        }

        /// <summary>
        /// Receives keys forwarded by the host. Escape first clears the filter and closes the
        /// screen only when the filter is already empty. Enter searches if the filter changed since
        /// the last search, otherwise it selects the highlighted row. Up and Down move the
        /// highlight. Left and Right cycle the mode: Right goes order, document, name, and Left
        /// goes backwards. Any other key edits the filter text.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (xEvTecla.Key == Key.Escape)
            {
                if (this.TxtFiltro.Text.Length > 0)
                {
                    this.TxtFiltro.Text = string.Empty;
                }
                else
                {
                    if (this.OnFechar != null)
                    {
                        this.OnFechar();
                    }
                }
            }
            else if (xEvTecla.Key == Key.Return)
            {
                if (this.Digitou == true)
                {
                    this.BtnBuscar_Click(null, null);
                }
                else
                {
                    if (this.GridScrollComandas.Tag != null)
                    {
                        this.Registro_SelecionouPedido((Button)this.GridScrollComandas.Tag);
                    }
                }
            }
            else if (xEvTecla.Key == Key.Up)
            {
                // With QueryResultado null the ?. yields null and the comparison is false, so
                // nothing moves.
                if (this.QueryResultado?.Rows.Count > 0)
                {
                    Configuracoes.Grid_PDV.ManipulaRegistrosGrid(this.ScrollComandas, this.GridScrollComandas, xEvTecla.Key, this, true);
                }
            }
            else if (xEvTecla.Key == Key.Down)
            {
                if (this.QueryResultado?.Rows.Count > 0)
                {
                    Configuracoes.Grid_PDV.ManipulaRegistrosGrid(this.ScrollComandas, this.GridScrollComandas, xEvTecla.Key, this, true);
                }
            }
            else if (xEvTecla.Key == Key.Left || xEvTecla.Key == Key.Right)
            {
                // Changing mode counts as a change, so the next Enter searches with the new mode.
                this.Digitou = true;
                if (Converte.CBool(this.RdPedComanda.IsChecked))
                {
                    if (xEvTecla.Key == Key.Left)
                    {
                        this.RdRazao.IsChecked = true;
                    }
                    else
                    {
                        this.RdDocumento.IsChecked = true;
                    }
                }
                else if (Converte.CBool(this.RdDocumento.IsChecked))
                {
                    if (xEvTecla.Key == Key.Left)
                    {
                        this.RdPedComanda.IsChecked = true;
                    }
                    else
                    {
                        this.RdRazao.IsChecked = true;
                    }
                }
                else if (Converte.CBool(this.RdRazao.IsChecked))
                {
                    if (xEvTecla.Key == Key.Left)
                    {
                        this.RdDocumento.IsChecked = true;
                    }
                    else
                    {
                        this.RdPedComanda.IsChecked = true;
                    }
                }
                // Marked handled so the arrow keys do not also move focus or a caret elsewhere.
                xEvTecla.Handled = true;
            }
            else
            {
                // RetornaStringControle returns the filter text with the key applied, and any edit
                // means the next Enter searches.
                this.TxtFiltro.Text = Configuracoes.RetornaStringControle(this.TxtFiltro.Text, xEvTecla);
                this.Digitou = true;
            }
        }

        #region Eventos de Controle
        void btn_Click(object sender, EventArgs e)
        {
            this.Registro_SelecionouPedido((Button)sender);
        }

        public delegate void Fechar();

        /// <summary>
        /// Raised by Escape when the filter is already empty, including through the cancel button.
        /// </summary>
        public event Fechar OnFechar;

        public delegate void Selecionou(int xIdPedido);

        /// <summary>
        /// Receives the ID of the chosen order.
        /// </summary>
        public event Selecionou OnSelecionou;

        public delegate void TecladoVirtual(int xTpTeclado);

        /// <summary>
        /// Receives a keyboard type code: 2 from the filter box, -1 after the results are listed.
        /// </summary>
        public event TecladoVirtual OnTecladoVirtual;

        private void BtnBuscar_Click(object sender, RoutedEventArgs e)
        {
            // Shared by the search button and Enter; xInicial is false, so a single match is
            // selected at once.
            this.Registro_LocalizarComandas(false);
        }

        private void BtnCancelarTela_Click(object sender, RoutedEventArgs e)
        {
            // Builds an Escape key event so the cancel button follows the same path as the key:
            // the first click clears a non-empty filter, and a click on an empty filter closes the
            // screen.
            PresentationSource source = PresentationSource.FromDependencyObject(this);
            KeyEventArgs argsKey = new KeyEventArgs(Keyboard.PrimaryDevice, source, 0, Key.Escape)
            {
                RoutedEvent = KeyDownEvent
            };
            ManipulaTeclaForm(argsKey);
        }

        private void TxtFiltro_MouseDown(object sender, EventArgs e)
        {
            // Touching or clicking the filter asks for the virtual keyboard with code 2 and marks
            // the filter as changed, so Enter searches.
            OnTecladoVirtual?.Invoke(2);
            this.Digitou = true;
        }

        private void TxtFiltro_TouchDown(object sender, TouchEventArgs e)
        {
            OnTecladoVirtual?.Invoke(2);
            this.Digitou = true;
        }
        #endregion
    }
}
