/*
 * Shows the open orders held by a terminal server as a grid of clickable cards. It reloads them
 * when the user has been idle, and it passes the chosen order's id to the host through the
 * ImportarPedido, CancelarPedido and LocalizarItens events. Registro_Localizar fetches rows from
 * the TerminalClient service, can keep only rows with a tab number, and builds one Button per row
 * with RetornaGridReg_Pedido. It then lays the cards out with Registro_OrganizarGrid and restores
 * the selection. GridScrollComandas.Tag holds the selected card, and every action reads the order
 * id from the first child TextBlock of that card's inner Grid. ultimaInteracao records the last
 * key press, search, selection or import.
 */
using TorleRix.Util;
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Data;
using System.Linq;
using System.ServiceModel;
using TorleRix.WPF.Toolkit;
using JalviVan.Fit.Code;
using JalviVan.Ecommerce.Controls.TerminalServerConnection;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;
using System.Windows.Input.StylusPlugIns;
using System.Windows.Threading;

namespace JalviVan.Fit.Controls.Terminal
{
    /// <summary>
    /// Interaction logic for ListaComandas.xaml
    /// </summary>
    public partial class ListaComandas : UserControl
    {
        /// <summary>
        /// Raised with the selected order id when an import is requested by F1 or by
        /// Registro_ImportarPedido, after the open-coupon check in Registro_LocalizarMovEmAberto
        /// has passed.
        /// </summary>
        public delegate void OnImportarPedido(int xIdPedido);
        public event OnImportarPedido ImportarPedido;

        /// <summary>
        /// Raised with the selected card's id when Delete is pressed. The control itself does
        /// nothing else for a cancel, so the host decides what happens.
        /// </summary>
        public delegate void OnCancelarPedido(int xIdPedido);
        public event OnCancelarPedido CancelarPedido;

        /// <summary>
        /// Raised from Registro_SelecionouPedido with the id of the card that was just clicked or
        /// confirmed with Return.
        /// </summary>
        public delegate void OnLocalizarItens(int xIdPedido);
        public event OnLocalizarItens LocalizarItens;

        /// <summary>
        /// Ticks every 2 seconds from construction on. Each tick checks visibility and idle time,
        /// so the timer itself never stops.
        /// </summary>
        DispatcherTimer tmrOcioso = new DispatcherTimer();
        /// <summary>
        /// Last moment of user activity or reload. TmrOcioso_Tick compares it against a 20 second
        /// threshold.
        /// </summary>
        DateTime ultimaInteracao = DateTime.Now;

        #region + Métodos + Constructors +
        /// <summary>
        /// Applies the color setup and starts the idle timer. No search happens here, so the grid
        /// stays empty until Registro_Localizar is called or the first idle reload fires.
        /// </summary>
        public ListaComandas()
        {
            InitializeComponent();
            Configuracoes.Cor_PDV.InicializarCores(this);
            ultimaInteracao = DateTime.Now;
            tmrOcioso.Interval = new TimeSpan(0, 0, 2);
            tmrOcioso.Tick += TmrOcioso_Tick;
            tmrOcioso.Start();


        }

        #region + Eventos +
        /// <summary>
        /// Reloads the list only while the control is visible and nothing has happened for more
        /// than 20 seconds. Registro_Localizar resets ultimaInteracao, so repeated reloads come
        /// about every 20 to 22 seconds, given the 2 second tick.
        /// </summary>
        private void TmrOcioso_Tick(object sender, EventArgs e)
        {
            if (this.IsVisible)
            {
                if (ultimaInteracao < DateTime.Now.AddSeconds(-20))
                {
                    // Passing 0 asks for no forced selection, so the previously selected card is
                    // restored if its order is still listed.
                    this.Registro_Localizar(0);
                }
            }
        }
        #endregion
        #region + Manipula Tecla Forms+
        /// <summary>
        /// Keyboard entry point that the host calls with its key events. Any key updates
        /// ultimaInteracao, even one this method ignores, which postpones the idle reload.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            ultimaInteracao = DateTime.Now;
            try
            {
                // Return opens the selected card's items. With no selection the Tag is null, and
                // Registro_SelecionouPedido ignores a null button.
                if (xEvTecla.Key == Key.Return)
                {
                    this.Registro_SelecionouPedido(((Button)GridScrollComandas.Tag));
                    xEvTecla.Handled = true;
                }
                else if (xEvTecla.Key == Key.Delete)
                {
                    // The id is the text of the first child of the card's Grid, the id TextBlock
                    // added first in RetornaGridReg_Pedido. With no selection the cast chain
                    // throws, the outer catch swallows it, and Handled stays false.
                    CancelarPedido?.Invoke(Converte.CInt(((TextBlock)((Grid)((Button)GridScrollComandas.Tag).Content).Children[0]).Text));
                    xEvTecla.Handled = true;
                }
                else if (xEvTecla.Key == Key.Up || xEvTecla.Key == Key.Down || xEvTecla.Key == Key.Left || xEvTecla.Key == Key.Right)
                {
                    // Arrow keys move the focus marker between cards. The shared grid helper
                    // receives both the scroll viewer and the grid so it can move the selection.
                    Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollComandas, GridScrollComandas, xEvTecla.Key, this, true);
                    xEvTecla.Handled = true;
                }
                else if (xEvTecla.Key == Key.F1)
                {
                    // The inner try lets a refusal in Registro_LocalizarMovEmAberto stop the
                    // import. The refusal comes as an exception whose message is logged, and
                    // Handled is then left false.
                    try
                    {
                        this.Registro_LocalizarMovEmAberto();
                        ImportarPedido?.Invoke(Converte.CInt(((TextBlock)((Grid)((Button)GridScrollComandas.Tag).Content).Children[0]).Text));
                        xEvTecla.Handled = true;
                    }
                    catch (Exception ex)
                    {
                        Log.SalvarLogDia("ImportacaoTerminal", ex.Message);
                    }

                }
            }
            catch (Exception)
            {
            }

        }
        #endregion
        /// <summary>
        /// Rebuilds the whole card list from the server. xIdPedido greater than 0 forces that order
        /// to be selected. With 0, the current selection is kept when it is still valid. Any
        /// exception hides the loading indicator and shows the empty message, so a failing call
        /// never leaves the indicator on screen.
        /// </summary>
        public void Registro_Localizar(int xIdPedido)
        {
            ultimaInteracao = DateTime.Now;
            try
            {
                // Resets the counters first, so a failed or empty search does not leave figures
                // from an earlier search on screen.
                TxtCAberto.Text = 0.ToString();
                TxtCFechamento.Text = 0.ToString();
                TxtVAberto.Text = Configuracoes.RetornaValor(Decimal.Zero);
                // The binding allows 30 seconds each way and messages up to Int32.MaxValue bytes,
                // so a large result table is not rejected for its size.
                BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
                basicHttpBinding.SendTimeout = new TimeSpan(0, 0, 30);
                basicHttpBinding.ReceiveTimeout = new TimeSpan(0, 0, 30);
                basicHttpBinding.MaxReceivedMessageSize = Int32.MaxValue;
                basicHttpBinding.MaxBufferSize = Int32.MaxValue;
                EndpointAddress endpointAddress = new EndpointAddress(Configuracoes.WsTerminalServer);
                TerminalClient _terminalClient = new TerminalClient(basicHttpBinding, endpointAddress);
                // The loading indicator stays up across the blocking service call and is hidden
                // right after it returns.
                Configuracoes.MostrarCarregando("Procurando Comandas", "Estamos Procurando as Comandas que se encaixam no Filtro Escolhido", null);

                int _sucesso = 0;
                String _mensagem = string.Empty;
                // _mensagem is filled by the service but not read here. Only _sucesso and the
                // table decide what happens next.
                DataTable _dataPedido = _terminalClient.LocalizarAbertoPedidos(Configuracoes.Login_Master, out _mensagem, out _sucesso);
                Configuracoes.OcultarCarregando();
                // A _sucesso of 1, a null table, or zero rows all end the search with the "Nenhuma
                // Comanda foi Localizada" placeholder.
                if (_sucesso == 1 || _dataPedido == null || _dataPedido.Rows.Count == 0)
                {
                    this.Registro_LimparGrid_Comanda(true);
                    return;
                }


                // With SepararComandasPedidos on, only rows with a non-empty ped_nroComanda are
                // kept. Rows.Clear handles the no-match case, where CopyToDataTable would throw on
                // an empty array.
                if (Configuracoes.TerminalServer.SepararComandasPedidos)
                {
                    DataRow[] selectedRows = _dataPedido.Select("ped_nroComanda <> ''");
                    if (selectedRows.Length == 0)
                        _dataPedido.Rows.Clear();
                    else
                        _dataPedido = selectedRows.CopyToDataTable();

                    if (_sucesso == 1 || _dataPedido == null || _dataPedido.Rows.Count == 0)
                    {
                        this.Registro_LimparGrid_Comanda(true);
                        return;
                    }
                }
                // Sorts by tab number, then newest order id first within a tab. The loop below
                // walks DefaultView.ToTable(), so the cards are created in this order.
                _dataPedido.DefaultView.Sort = "ped_nroComanda, ped_idPedido DESC";

                int _selecionado = 0;
                // Keeps the old selection only if that order is still in the new data and its
                // status is not 5. Otherwise VerificarStatusPedidoSelecionado yields whatever
                // Converte.CInt makes of a null.
                if (GridScrollComandas.Tag != null)
                {
                    /*Trata das Comandas com vários pedidos, para que o novo pedido da comanda não seja selecionado sobre o antigo.*/
                    int _idPrimeiroPedido = Converte.CInt(((TextBlock)((Grid)((Button)GridScrollComandas.Tag).Content).Children[0]).Text);
                    _selecionado = VerificarStatusPedidoSelecionado(_dataPedido, _idPrimeiroPedido);
                }
                if (xIdPedido > 0)
                {
                    _selecionado = xIdPedido;
                }
                // False clears the cards and rows but keeps the column definitions.
                // Registro_OrganizarGrid rebuilds the columns afterwards.
                this.Registro_LimparGrid_Comanda(false);
                if (GridScrollComandas.Tag != null)
                {
                    Configuracoes.Grid_PDV.RetiraFocusRegistro((Button)GridScrollComandas.Tag);
                }
                GridScrollComandas.Tag = null;
                // Running totals for the footer. Status 0 counts as open and status 2 counts as
                // closing. Every other status is drawn but not counted.
                Decimal _vAberto = 0;
                Decimal _vFechamento = 0;
                Int32 _cAberto = 0;
                Int32 _cFechamento = 0;
                Button _Btn = null;
                
                // Each row adds one RowDefinition and places its card in the new row at column 0.
                // This is a temporary single-column layout that Registro_OrganizarGrid replaces.
                foreach (DataRow dr in _dataPedido.DefaultView.ToTable().Rows)
                {
                    if (dr["ped_indStatus"].CInt() == 0)
                    {
                        _cAberto++;
                        _vAberto += dr["ped_vProd"].CDecimal();
                    }
                    else if (dr["ped_indStatus"].CInt() == 2)
                    {
                        _cFechamento++;
                        _vFechamento += dr["ped_vProd"].CDecimal();
                    }
                    bool _PedidoReaberto = false;
                    DateTime? _DataReaberto = null;

                    // A non-blank ped_dReabertura marks the order as reopened.
                    // RetornaGridReg_Pedido then gives an open order the reopened color and a
                    // tooltip with the date.
                    if (!string.IsNullOrWhiteSpace(dr["ped_dReabertura"].ParseString()))
                    {
                        _PedidoReaberto = true;
                        _DataReaberto = dr["ped_dReabertura"].ToDateNullable();
                    }

                    RowDefinition _Linha = new RowDefinition();
                    this.GridScrollComandas.RowDefinitions.Add(_Linha);
                    Button _Grid = this.RetornaGridReg_Pedido(
                        dr["ped_idPedido"].CInt(),
                        dr["ped_nroComanda"].CString(),
                        dr["ped_xNomeCliente"].CString(),
                        dr["ped_indStatus"].CInt(),
                        dr["sys_dInsert"].CDate(),
                        dr["ped_dInsertItem"].CDateNullable(),
                        dr["ped_vProd"].CDecimal(),
                        dr["ped_qtdItens"].CInt(),
                        _DataReaberto,
                        _PedidoReaberto);

                    this.GridScrollComandas.Children.Add(_Grid);
                    Grid.SetRow(_Grid, this.GridScrollComandas.RowDefinitions.Count - 1);
                    Grid.SetColumn(_Grid, 0);
                    // Remembers the card whose id equals the selection target, so it can be
                    // focused after layout.
                    if (dr["ped_idPedido"].ToInt() == _selecionado)
                    {
                        _Btn = _Grid;
                    }

                }
                TxtCAberto.Text = _cAberto.ToString();
                TxtCFechamento.Text = _cFechamento.ToString();
                // The value shown is open plus closing. For example, open orders of 10.00 and 4.00
                // and one status-2 order of 5.50 show TxtCAberto 2, TxtCFechamento 1 and a value
                // of 19.50.
                TxtVAberto.Text = Configuracoes.RetornaValor(_vAberto + _vFechamento);

                Registro_OrganizarGrid();
                // Runs a second layout on the next dispatcher tick, when layout may have given
                // GridScrollComandas a real ActualWidth, so the column count can differ from the
                // first pass.
                if (_selecionado == 0 && _Btn != null)
                {
                    DispatcherTimer tmr = new DispatcherTimer();
                    tmr.Tick += (s, ev) =>
                    {

                        this.Registro_OrganizarGrid(150);
                        ((DispatcherTimer)s).Stop();
                    };
                    tmr.Interval = new TimeSpan(0, 0, 0, 0, 1);
                    tmr.Start();
                }
                // With a selection target, the matching card is focused. If the target is no
                // longer listed, the first card is focused instead. Tag is set at once, so keys
                // work immediately, and set again after the deferred focus call.
                if (GridScrollComandas.Children.Count > 0 && _selecionado > 0)
                {
                    Button _sfButton = ((Button)GridScrollComandas.Children[0]);
                    if (_Btn != null)
                    {
                        _sfButton = _Btn;
                    }
                    System.Windows.Threading.DispatcherTimer _tmr = new System.Windows.Threading.DispatcherTimer();
                    GridScrollComandas.Tag = _sfButton;
                    _tmr.Tick += (s, ev) =>
                    {
                        Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollComandas, GridScrollComandas, _sfButton, true, this);
                        GridScrollComandas.Tag = _sfButton;
                        ((DispatcherTimer)s).Stop();
                    };
                    _tmr.Interval = new TimeSpan(0, 0, 0, 0, 1);
                    _tmr.Start();
                }

            }
            catch (Exception)
            {
                Configuracoes.OcultarCarregando();
                this.Registro_LimparGrid_Comanda(true);
            }

        }

        /// <summary>
        /// Finds the row with the given id whose ped_indStatus is not 5 and returns its first
        /// column through Converte.CInt. The caller uses the result as the id to reselect.
        /// </summary>
        private static int VerificarStatusPedidoSelecionado(DataTable xtb, int xIdPrimeiroPedido)
        {
            object _x = xtb.AsEnumerable().FirstOrDefault(x => x.Field<int>("ped_idPedido") == xIdPrimeiroPedido && x.Field<int>("ped_indStatus") != 5)?[0];
            return Converte.CInt(_x);
        }

        /// <summary>
        /// Empties the card grid and the selection. With xSemRegistro true it also resets to one
        /// star column and shows a single 48 px non-focusable button that displays xMensagem.
        /// </summary>
        private void Registro_LimparGrid_Comanda(bool xSemRegistro, string xMensagem = "Nenhuma Comanda foi Localizada")
        {
            GridScrollComandas.Children.Clear();
            GridScrollComandas.RowDefinitions.Clear();
            GridScrollComandas.Tag = null;
            if (xSemRegistro)
            {
                this.GridScrollComandas.ColumnDefinitions.Clear();
                ColumnDefinition _Coluna = new ColumnDefinition();
                _Coluna.Width = new GridLength(1, GridUnitType.Star);
                this.GridScrollComandas.ColumnDefinitions.Add(_Coluna);
                RowDefinition _Linha = new RowDefinition();
                this.GridScrollComandas.RowDefinitions.Add(_Linha);
                Button sfButton = new Button();
                sfButton.Name = "BrdSemCom";
                // The placeholder uses the same Terciaria resources and BotaoPadrao template as
                // the order cards, so it matches them visually.
                sfButton.Background = (SolidColorBrush)this.FindResource("Terciaria_Background");
                sfButton.Focusable = false;
                sfButton.Margin = new Thickness(0, 0, 0, 0);
                sfButton.Padding = new Thickness(0);
                sfButton.Tag = this.GridScrollComandas;
                sfButton.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
                sfButton.OverridesDefaultStyle = true;
                sfButton.Height = 48;
                sfButton.VerticalContentAlignment = VerticalAlignment.Center;
                sfButton.HorizontalContentAlignment = HorizontalAlignment.Center;
                BrushConverter bc = new BrushConverter();
                sfButton.BorderBrush = (Brush)bc.ConvertFrom("#00FFFFFF");
                sfButton.BorderThickness = new Thickness(3);
                sfButton.Cursor = Cursors.Hand;

                TextBlock txt = new TextBlock();
                txt.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
                txt.FontSize = 20;
                txt.Text = xMensagem;
                txt.TextAlignment = TextAlignment.Center;
                txt.HorizontalAlignment = HorizontalAlignment.Center;
                sfButton.Content = txt;
                this.GridScrollComandas.Children.Add(sfButton);
                Grid.SetRow(sfButton, this.GridScrollComandas.RowDefinitions.Count - 1);
                Grid.SetColumn(sfButton, 0);
            }
        }

        /// <summary>
        /// Builds one 200 px order card. Child 0 of the content Grid is the id TextBlock, which all
        /// id lookups read. The icon depends on the tab number, the background on the status and
        /// idle time, and a details panel shows the item count, total and elapsed time.
        /// </summary>
        private Button RetornaGridReg_Pedido(Int32 xIdPedido, String xComanda, String xNomeCliente, Int32 xIndStatus, DateTime xData, DateTime? xDUltimoItem, Decimal xVProd, Int32 xQtdItens, DateTime? xDataReabertura = null, bool xPedidoReaberto = false)
        {
            Button _retorno = new Button();
            // The minus sign is removed because a WPF element Name must be a valid identifier. A
            // negative id such as -12 becomes "BrdPed12".
            _retorno.Name = "BrdPed" + xIdPedido.ToString().Replace("-", "");
            _retorno.Focusable = false;
            _retorno.Background = (SolidColorBrush)this.FindResource("Terciaria_Background");
            _retorno.Margin = new Thickness(0, 0, 0, 0);
            _retorno.Padding = new Thickness(0);
            _retorno.Tag = this.GridScrollComandas;
            _retorno.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
            _retorno.OverridesDefaultStyle = true;
            _retorno.Height = 200;
            _retorno.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
            _retorno.BorderThickness = new Thickness(3);
            _retorno.Cursor = Cursors.Hand;
            _retorno.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            _retorno.VerticalContentAlignment = VerticalAlignment.Stretch;
            // Every card shares sfButton_Click, which routes the click to
            // Registro_SelecionouPedido.
            _retorno.Click += sfButton_Click;
            Grid _g = new Grid();
            _g.Margin = new Thickness(-1);
            // Row 0 is star sized and holds the id, the icon and the elapsed time. Row 1 is a
            // fixed 70 px band for the tab label. Row 2 holds the details panel.
            RowDefinition _gR0 = new RowDefinition();
            _gR0.Height = new GridLength(1, GridUnitType.Star);
            RowDefinition _gR1 = new RowDefinition();
            _gR1.Height = new GridLength(70, GridUnitType.Pixel);
            RowDefinition _gR2 = new RowDefinition();
            _gR2.Height = GridLength.Auto;
            RowDefinition _gR3 = new RowDefinition();
            _gR3.Height = GridLength.Auto;
            _g.RowDefinitions.Add(_gR0);
            _g.RowDefinitions.Add(_gR1);
            _g.RowDefinitions.Add(_gR2);
            _g.RowDefinitions.Add(_gR3);
            ColumnDefinition _gC0 = new ColumnDefinition();
            _gC0.Width = new GridLength(1, GridUnitType.Star);
            _g.ColumnDefinitions.Add(_gC0);
            // Must stay the first child added to _g, because the Delete key, F1,
            // Registro_ImportarPedido and Registro_SelecionouPedido all read Children[0] as the
            // order id.
            TextBlock _txt0 = new TextBlock();
            _txt0.Text = xIdPedido.ToString();
            _txt0.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
            _txt0.HorizontalAlignment = HorizontalAlignment.Right;
            _txt0.VerticalAlignment = VerticalAlignment.Top;
            _txt0.FontSize = 12;
            _txt0.Margin = new Thickness(0, 3, 5, 0);
            _g.Children.Add(_txt0);

            // A tab number that starts with PrefixoComanda gets the tab icon, and a non-empty one
            // without the prefix gets the delivery icon. An empty one shows the word "Pedido". A
            // number containing the prefix somewhere other than at the start matches none of the
            // branches and gets no icon.
            if (xComanda.Length > 0 && xComanda.IndexOf(Configuracoes.TerminalServer.PrefixoComanda) == 0)
            {

                #region + Verifica se é uma comanda +
                Image _img = new Image();
                _img.Source = new ImageSourceConverter().ConvertFrom(new Uri("pack://application:,,,/JalviVan.Fit;Component/Images/Comanda.png")) as ImageSource;
                _img.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
                _img.Height = 55;
                _img.Width = 55;
                _img.VerticalAlignment = VerticalAlignment.Bottom;
                _img.Margin = new Thickness(0);
                _img.Stretch = Stretch.UniformToFill;
                _img.StretchDirection = StretchDirection.Both;
                _g.Children.Add(_img);
                Grid.SetRow(_img, 0);
                Grid.SetColumn(_img, 0);
                #endregion
            }
            else if (xComanda.Length > 0 && xComanda.IndexOf(Configuracoes.TerminalServer.PrefixoComanda) == -1)
            {

                #region + Verifica se é uma entrega +
                Image _img = new Image();
                _img.Source = new ImageSourceConverter().ConvertFrom(new Uri("pack://application:,,,/JalviVan.Fit;Component/Images/Entrega.png")) as ImageSource;
                _img.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
                _img.Height = 55;
                _img.Width = 55;
                _img.VerticalAlignment = VerticalAlignment.Bottom;
                _img.Margin = new Thickness(0);
                _img.Stretch = Stretch.UniformToFill;
                _img.StretchDirection = StretchDirection.Both;
                _g.Children.Add(_img);
                Grid.SetRow(_img, 0);
                Grid.SetColumn(_img, 0);
                #endregion
            }
            else if (xComanda.Length == 0)
            {

                #region + Verifica se é um pedido +
                TextBlock txt = new TextBlock();
                txt.Text = "Pedido";
                txt.Name = "TxtComanda";
                txt.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
                txt.TextAlignment = TextAlignment.Center;
                txt.VerticalAlignment = VerticalAlignment.Bottom;
                txt.Margin = new Thickness(0);
                txt.FontSize = 30;
                _g.Children.Add(txt);
                Grid.SetRow(txt, 0);
                Grid.SetColumn(txt, 0);
                #endregion
            }

            Grid _g2 = new Grid();
            RowDefinition _g2R0 = new RowDefinition();
            _g2R0.Height = new GridLength(1, GridUnitType.Star);
            RowDefinition _g2R1 = new RowDefinition();
            _g2R1.Height = GridLength.Auto;
            _g2.RowDefinitions.Add(_g2R0);
            _g2.RowDefinitions.Add(_g2R1);
            TextBlock _txt = new TextBlock();
            // The big label shows the order id when there is no tab number. Otherwise it shows the
            // tab number after RemoverPrefixoComanda.
            _txt.Text += (String.IsNullOrEmpty(xComanda)) ? xIdPedido.ToString() : TrartarString.RemoverPrefixoComanda(xComanda, Configuracoes.TerminalServer.PrefixoComanda);
            _txt.Name = "TxtComanda";
            _txt.FontWeight = FontWeights.Bold;
            _txt.MaxWidth = 300;
            _txt.TextWrapping = TextWrapping.Wrap;
            _txt.Foreground = (SolidColorBrush)this.FindResource("Terciaria_DestaqueForeColor");
            _txt.TextAlignment = TextAlignment.Center;
            _txt.VerticalAlignment = VerticalAlignment.Center;
            _txt.Margin = new Thickness(0);
            _txt.FontSize = 38;
            _g2.Children.Add(_txt);
            Grid.SetRow(_txt, 0);

            #region + Verifica se tem nome do cliente +

            // The client name goes in a second row, trimmed with an ellipsis at 200 px, and only
            // when a name is present.
            if (!String.IsNullOrEmpty(xNomeCliente))
            {
                TextBlock _txt2 = new TextBlock();
                _txt2.Text = xNomeCliente;
                _txt2.Width = 200;
                _txt2.Name = "txtNomeCliente";
                _txt2.FontWeight = FontWeights.Thin;
                _txt2.TextWrapping = TextWrapping.NoWrap;
                _txt2.TextTrimming = TextTrimming.CharacterEllipsis;
                _txt2.Foreground = (SolidColorBrush)this.FindResource("Terciaria_DestaqueForeColor");
                _txt2.TextAlignment = TextAlignment.Center;
                _txt2.VerticalAlignment = VerticalAlignment.Top;
                _txt2.Margin = new Thickness(0, -5, 0, 0);
                _txt2.FontSize = 30;
                _g2.Children.Add(_txt2);
                Grid.SetRow(_txt2, 1);
            }
            #endregion

            // The Viewbox scales the label and name block uniformly into 50 px, so long tab
            // numbers shrink instead of overflowing the 70 px row.
            Viewbox _vb = new Viewbox();
            _vb.Stretch = Stretch.Uniform;
            _vb.Child = _g2;
            _vb.Margin = new Thickness(10, 0, 10, 10);
            _vb.Height = 50;
            _vb.VerticalAlignment = VerticalAlignment.Stretch;
            _g.Children.Add(_vb);

            _retorno.ToolTip = "Cliente: " + (String.IsNullOrEmpty(xNomeCliente) ? "Consumidor" : xNomeCliente);

            // All six brushes start from the same resource color. _s1 is used unchanged, and the
            // rest are derived below.
            SolidColorBrush _s1 = ((SolidColorBrush)this.FindResource("Terciaria_DestaqueBackground"));
            SolidColorBrush _s2 = ((SolidColorBrush)this.FindResource("Terciaria_DestaqueBackground"));
            SolidColorBrush _s3 = ((SolidColorBrush)this.FindResource("Terciaria_DestaqueBackground"));
            SolidColorBrush _s4 = ((SolidColorBrush)this.FindResource("Terciaria_DestaqueBackground"));
            SolidColorBrush _s5 = ((SolidColorBrush)this.FindResource("Terciaria_DestaqueBackground"));
            SolidColorBrush _s6 = ((SolidColorBrush)this.FindResource("Terciaria_DestaqueBackground"));

            // These shifts build the status palette. _s4 is taken from the already shifted _s3, so
            // it carries both the 140 and the 40 hue changes plus a 0.25 brightness increase.
            _s3 = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarHue(_s3.Color, 140), -.15M));
            _s2 = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarHue(_s2.Color, 10), -.15M));
            _s5 = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarSaturation(_s5.Color, -1), -.10M));
            _s4 = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarHue(_s3.Color, 40), .25M));
            _s6 = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarHue(_s6.Color, 330), .0M));

            // Chooses the card color from ped_indStatus. Status 1 and 3 share _s2, and any
            // unlisted status falls back to _s1.
            switch (xIndStatus)
            {
                case 0: //ABERTO
                    if (xPedidoReaberto)
                    {
                        _retorno.Background = _s4;
                        // Only reopened open orders get this tooltip. It replaces the client
                        // tooltip set above, and it needs xDataReabertura to have a value.
                        _retorno.ToolTip = $@"Pedido Reaberto Data:{xDataReabertura.Value.ToString("dd/MM/yyyy HH:mm:ss")} ";
                    }
                    else
                        _retorno.Background = _s1;
                    break;
                case 1: //FECHAMENTO
                    _retorno.Background = _s2;
                    break;
                case 2: //FECHADO
                    _retorno.Background = _s3;
                    break;
                case 3: //AGUARDANDO IMPRESSAO
                    _retorno.Background = _s2;
                    break;
                case 4: //FINALIZADO
                    _retorno.Background = _s5;
                    break;
                case 5:
                    _retorno.Background = _s6;
                    break;
                default:
                    _retorno.Background = _s1;
                    break;
            }
            // An open order that is not reopened turns _s2 when it has been idle longer than
            // MinutosInativo. Idle time counts from the last item, or from the creation time if no
            // item exists. For example, with MinutosInativo 30 and a last item 45 minutes ago, the
            // card turns _s2.
            if (xIndStatus == 0 && !xPedidoReaberto)
            {
                if (xDUltimoItem == null)
                {
                    if (DateTime.Now.Subtract(xData.CDate()).TotalMinutes > Configuracoes.TerminalServer.MinutosInativo)
                    {
                        _retorno.Background = _s2;
                    }
                }
                else if (DateTime.Now.Subtract(xDUltimoItem.CDate()).TotalMinutes > Configuracoes.TerminalServer.MinutosInativo)
                {
                    _retorno.Background = _s2;
                }
            }

            // The details panel sits in row 2 of the card. It shows the item count and total in
            // its own rows 0 and 1 on a half-transparent _s5 background.
            Grid _gDetalhes = new Grid();
            _gDetalhes.Background = _s5;
            _gDetalhes.Background.Opacity = .5;
            RowDefinition _gDetalhesR0 = new RowDefinition();
            _gDetalhesR0.Height = GridLength.Auto;
            RowDefinition _gDetalhesR1 = new RowDefinition();
            _gDetalhesR1.Height = GridLength.Auto;
            RowDefinition _gDetalhesR2 = new RowDefinition();
            _gDetalhesR2.Height = GridLength.Auto;
            _gDetalhes.RowDefinitions.Add(_gDetalhesR0);
            _gDetalhes.RowDefinitions.Add(_gDetalhesR1);
            _gDetalhes.RowDefinitions.Add(_gDetalhesR2);
            _g.Children.Add(_gDetalhes);

            TextBlock _txtQtdItens = new TextBlock();
            // Item text: 0 gives "Nenhum Item", 1 gives "1 Item", and 7 gives "7 Itens".
            _txtQtdItens.Text = xQtdItens == 0 ? "Nenhum Item" : xQtdItens == 1 ? "1 Item" : $@"{xQtdItens} Itens";
            _txtQtdItens.FontSize = 18;
            _txtQtdItens.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
            _txtQtdItens.Margin = new Thickness(0, 2, 5, 0);
            _txtQtdItens.TextAlignment = TextAlignment.Right;
            _txtQtdItens.TextWrapping = TextWrapping.NoWrap;
            _txtQtdItens.TextTrimming = TextTrimming.CharacterEllipsis;
            _txtQtdItens.VerticalAlignment = VerticalAlignment.Bottom;
            _gDetalhes.Children.Add(_txtQtdItens);

            TextBlock _txtVTotal = new TextBlock();
            _txtVTotal.Text = Configuracoes.RetornaValor(xVProd);
            _txtVTotal.FontSize = 20;
            _txtVTotal.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
            _txtVTotal.Margin = new Thickness(0, 0, 5, 2);
            _txtVTotal.TextAlignment = TextAlignment.Right;
            _txtVTotal.TextWrapping = TextWrapping.NoWrap;
            _txtVTotal.FontWeight = FontWeights.Bold;
            _txtVTotal.TextTrimming = TextTrimming.CharacterEllipsis;
            _txtVTotal.VerticalAlignment = VerticalAlignment.Bottom;
            _gDetalhes.Children.Add(_txtVTotal);

            // Elapsed time since xData, the creation time. Days and hours appear only when they
            // are greater than zero: 1 day, 2 hours and 5 minutes gives "01d02h05m", and 7 minutes
            // gives "07m".
            var DifTotal = DateTime.Now.Subtract(xData);
            TextBlock _txtTempo = new TextBlock();
            _txtTempo.Text = $@"{(DifTotal.Days > 0 ? DifTotal.Days.ToString("00") + "d" : "")}{(DifTotal.Hours > 0 ? DifTotal.Hours.ToString("00") + "h" : "")}{DifTotal.Minutes.ToString("00")}m";
            _txtTempo.FontSize = 16;
            _txtTempo.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
            _txtTempo.Margin = new Thickness(2, 2, 0, 0);
            _txtTempo.TextAlignment = TextAlignment.Right;
            _txtTempo.TextWrapping = TextWrapping.NoWrap;
            _txtTempo.FontWeight = FontWeights.Bold;
            _txtTempo.TextTrimming = TextTrimming.CharacterEllipsis;
            _txtTempo.VerticalAlignment = VerticalAlignment.Top;
            _txtTempo.HorizontalAlignment = HorizontalAlignment.Left;
            _txtTempo.ToolTip = "Tempo de Permanência Total";
            _g.Children.Add(_txtTempo);

            // Row and column placement is applied after all children exist. The id and elapsed
            // time share row 0, in opposite corners.
            Grid.SetRow(_gDetalhes, 2);
            Grid.SetRow(_txt0, 0);
            Grid.SetRow(_vb, 1);
            Grid.SetRow(_txtQtdItens, 0);
            Grid.SetRow(_txtVTotal, 1);
            Grid.SetRow(_txtTempo, 0);

            Grid.SetColumn(_txt0, 0);
            Grid.SetColumn(_txt, 0);
            Grid.SetColumn(_txtQtdItens, 0);
            Grid.SetColumn(_txtVTotal, 0);
            Grid.SetColumn(_txtTempo, 0);
            _retorno.Content = _g;
            return _retorno;
        }

        #region + Eventos TouchOne Botoes +
        /// <summary>
        /// Handles a click or Return on a card. It raises LocalizarItens with the card's id, moves
        /// the focus marker from the old Tag card to this one, and applies the visual focus on the
        /// next dispatcher tick.
        /// </summary>
        private void Registro_SelecionouPedido(Button xSelecionado)
        {
            ultimaInteracao = DateTime.Now;
            if (xSelecionado != null)
            {
                int _idPedido = Converte.CInt(((TextBlock)((Grid)xSelecionado.Content).Children[0]).Text);
                LocalizarItens?.Invoke(_idPedido);
                if (GridScrollComandas.Tag != null)
                {
                    Configuracoes.Grid_PDV.RetiraFocusRegistro((Button)GridScrollComandas.Tag);
                }
                GridScrollComandas.Tag = xSelecionado;
                // The 1 ms timer defers AdicionaFocusRegistro until the dispatcher is free. It
                // stops itself after one tick, and Tag is set again there.
                System.Windows.Threading.DispatcherTimer _tmr = new System.Windows.Threading.DispatcherTimer();
                _tmr.Tick += (s, ev) =>
                  {
                      Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollComandas, GridScrollComandas, xSelecionado, true, this);
                      GridScrollComandas.Tag = xSelecionado;
                      ((DispatcherTimer)s).Stop();
                  };
                _tmr.Interval = new TimeSpan(0, 0, 0, 0, 1);
                _tmr.Start();
            }
        }

        /// <summary>
        /// Lays the cards out row-major. The column count is the grid width divided by xTamanho,
        /// and the row count is just enough to hold all children.
        /// </summary>
        private void Registro_OrganizarGrid(int xTamanho = 150)
        {
            // A width of 0, before the first layout, falls back to 750. With the default of 150
            // that gives 5 columns. An ActualWidth of 820 gives 5.47, which floors to 5.
            double _largura = (GridScrollComandas.ActualWidth == 0 ? 750 : GridScrollComandas.ActualWidth) / xTamanho;

            GridScrollComandas.ColumnDefinitions.Clear();
            GridScrollComandas.RowDefinitions.Clear();
            int _nColunas = Converte.CInt(Math.Floor(_largura));
            if (_nColunas <= 0) { _nColunas = 1; }
            for (int i = 0; i < _nColunas; i++)
            {
                ColumnDefinition _Coluna = new ColumnDefinition();
                _Coluna.Width = new GridLength(1, GridUnitType.Star);
                this.GridScrollComandas.ColumnDefinitions.Add(_Coluna);
            }

            int _qtdRegs = GridScrollComandas.Children.Count;
            // Integer division then a remainder check rounds up. With 12 cards and 5 columns, 12/5
            // = 2 and 12%5 = 2, so 3 rows. Zero cards still get one row.
            int _nLinhas = Converte.CInt(Math.Floor(Converte.CDecimal(_qtdRegs / _nColunas, 0)));
            if (_qtdRegs % _nColunas > 0) { _nLinhas++; }
            if (_nLinhas <= 0) { _nLinhas = 1; }
            for (int i = 0; i < _nLinhas; i++)
            {
                RowDefinition _Linha = new RowDefinition();
                _Linha.Height = GridLength.Auto;
                this.GridScrollComandas.RowDefinitions.Add(_Linha);
            }


            int _coluna = 0;
            int _linha = 0;
            // Children are placed in their current order, so the sort from Registro_Localizar
            // fills left to right, then top to bottom.
            foreach (System.Windows.Controls.Control ctrl in GridScrollComandas.Children)
            {
                if (_coluna >= _nColunas)
                {
                    _coluna = 0;
                    _linha++;
                }
                Grid.SetColumn(ctrl, _coluna);
                Grid.SetRow(ctrl, _linha);
                _coluna++;
            }
        }

        /// <summary>
        /// Raises ImportarPedido for the card stored in GridScrollComandas.Tag. Nothing is raised
        /// when no card is selected.
        /// </summary>
        private void Registro_ImportarPedido()
        {
            ultimaInteracao = DateTime.Now;
            if (GridScrollComandas.Tag is Button xSelecionado)
            {
                int _idPedido = Converte.CInt(((TextBlock)((Grid)xSelecionado.Content).Children[0]).Text);
                ImportarPedido?.Invoke(_idPedido);
            }
        }
        /// <summary>
        /// Checks for an open movement in the current session using the configured master, store,
        /// connection and session. When one is found, the user must confirm. Answering "Não", the
        /// default, throws, so the caller's catch skips the import and logs "Operação cancelada
        /// pelo usuário".
        /// </summary>
        private void Registro_LocalizarMovEmAberto()
        {
            Movimentacao_Dados _mov = new Movimentacao_Dados();
            _mov.Id_Master = Configuracoes.Id_Master;
            _mov.Id_LojaMaster = Configuracoes.Id_Loja;
            _mov.StringConexao = Configuracoes.StringConexao;
            _mov.IdSessao = Configuracoes.Id_Sessao;

            if (_mov.Registro_LocalizarMovEmAberto() != null)
            {
                if (Configuracoes.MostrarMensagem("Importar Pedido", "Existe um cupom em aberto. Deseja importar o pedido mesmo assim?", Mensagem.TpMensagem.Pergunta, new string[] { "Sim", "Não" }, "Não") == "Não")
                {
                    throw new Exception("Operação cancelada pelo usuário");
                }
            }
        }
        #endregion

        #region + Eventos Botoes +
        /// <summary>
        /// Shared Click handler of every order card. The sender is the card button itself.
        /// </summary>
        private void sfButton_Click(object sender, EventArgs e)
        {
            this.Registro_SelecionouPedido(((Button)sender));
        }

        #endregion

        #region + Eventos Botão +
        /// <summary>
        /// Same sequence as F1: confirm any open coupon, then import the selected card. Both the
        /// refusal and any failure are only logged under "ImportacaoTerminal".
        /// </summary>
        private void BtnImportarPedido_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Registro_LocalizarMovEmAberto();
                this.Registro_ImportarPedido();
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia("ImportacaoTerminal", ex.Message);
            }
        }

        #endregion
        #endregion

    }
}
