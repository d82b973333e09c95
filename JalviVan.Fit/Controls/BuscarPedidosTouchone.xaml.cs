/*
 * Shows the open orders held by a remote orders service as clickable tiles, split into table, tab
 * (comanda) and counter views, lets the operator open one order's items and import it into a local
 * sale. Registro_Localizar drives the listing: it checks connectivity, loads which views are
 * enabled and the idle-time setting, fetches the data, builds one tile per table or order through
 * RetornaGridReg_Pedido and lays the tiles out with Registro_OrganizarGrid. Each tile keeps a
 * hidden first child whose Tag holds "isMesa|json", which Registro_DetalharMesaComanda splits to
 * open either an order's items or the list of tabs of a table. The control's own Tag records which
 * panel owns the keyboard: GridScrollSaloes while the hall picker is open, ScrollProdutos while an
 * order's items are shown, and null for the main list. Imports end by raising OnFinalizar, and
 * FecharTela asks the host to close the screen.
 */
using TorleRix.Util;
using TorleRix.WPF.Toolkit;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Code;
using JalviVan.Fit.Code.Integracoes.Touchone.Enums;
using JalviVan.Fit.Code.Integracoes.Touchone.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml.Linq;
using System.Xml.XPath;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using static JalviVan.Fit.Code.Configuracoes;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interaction logic for BuscarPedidosTouchone.xaml
    /// </summary>
    public partial class BuscarPedidosTouchone : UserControl, IKeyDown
    {
        #region Delegates/Events
        /// <summary>
        /// The first argument is true only when an import path ends in an exception or in a failed
        /// service confirmation; the second carries the order XML or the import result XML.
        /// </summary>
        public delegate void Finalizar(Boolean xCancelarVenda, System.Xml.Linq.XElement xXmlRec);
        public event Finalizar OnFinalizar;
        /// <summary>
        /// FecharTela is raised by F12 on the main list, by the close button and whenever a
        /// connectivity or authentication check fails.
        /// </summary>
        public delegate void OnFecharTela();
        public event OnFecharTela FecharTela;
        /// <summary>
        /// The host fills IdMov and the other ids before an import; the import calls read these
        /// properties as the current sale context.
        /// </summary>
        public Guid? IdMov { get; set; }
        public Int32 TpMov { get; set; }
        public Int32 IdCadastro { get; set; }
        public Int32 IdTransportadora { get; set; }
        public Int32 IdTabPreco { get; set; }
        public Int32 IdVendedor { get; set; }
        /// <summary>
        /// Documento is the current sale's customer document, compared with the order's customer
        /// document in Registro_ImportarPedido_Old.
        /// </summary>
        public String Documento { get; set; }

        public Guid ComandaId { get; set; }
        #endregion

        #region Propriedades
        /// <summary>
        /// Setting Salao also writes the hall name to lblSalao; Registro_SelecionouSalao sets it
        /// from the chosen hall button's hidden text.
        /// </summary>
        public String Salao
        {
            get { return this.salao; }
            set
            {
                this.salao = value;
                lblSalao.Text = this.salao;
            }
        }

        /// <summary>
        /// A null salaoId means no hall filter; it is passed as-is to GetMesas and GetPedidos on
        /// every reload.
        /// </summary>
        private Guid? salaoId = null;
        private String salao = null;
        /// <summary>
        /// While true, Registro_Localizar returns at once and leaves the screen untouched.
        /// </summary>
        private Boolean ignorarConsulta = false;

        /// <summary>
        /// Idle threshold in minutes, kept as text because it is loaded from a configuration value;
        /// it defaults to "15", is reset to "15" when the loaded value is empty or converts to 0,
        /// and Registro_DetalharComandas reuses whatever the last reload left here.
        /// </summary>
        private string tempoInativo = "15";

        #endregion

        #region Metodos
        /// <summary>
        /// Image Loaded handlers are attached only after InitializeComponent, because the named
        /// images exist only once the XAML has been loaded.
        /// </summary>
        public BuscarPedidosTouchone()
        {
            Cor_PDV.InicializarCores(this, null);

            InitializeComponent();

            //Trata Fomatação eventos nos botões da tela
            this.ImgVoltar.Loaded += Cor_PDV.ImageTerciaria_Loaded;
            this.ImgVoltarSalao.Loaded += Cor_PDV.ImageTerciaria_Loaded;
            this.ImgVoltarDetalhe.Loaded += Cor_PDV.ImageTerciaria_Loaded;
        }

        #region PDV
        /// <summary>
        /// Routes a key by the panel recorded in this.Tag: the hall picker, the order detail, or
        /// the main tile list when Tag is null.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (this.Tag == GridScrollSaloes)
            {
                if (xEvTecla.Key == Key.Up || xEvTecla.Key == Key.Down)
                {
                    // Up and Down move the highlight between hall buttons; Handled stops the key
                    // from routing any further.
                    Grid_PDV.ManipulaRegistrosGrid(this.ScrollSaloes, this.GridScrollSaloes, xEvTecla.Key, this, true);
                    xEvTecla.Handled = true;
                }
                else if (xEvTecla.Key == Key.Escape)
                {
                    Registro_Fechar_PesquisaSalao();
                }
                else if (xEvTecla.Key == Key.Enter)
                {
                    // GridScrollSaloes.Tag holds the highlighted hall button, so Enter selects it;
                    // nothing happens when no hall is highlighted.
                    if (this.GridScrollSaloes.Tag != null)
                        Registro_SelecionouSalao(((Button)GridScrollSaloes.Tag));
                }
            }
            else if (this.Tag == ScrollProdutos)
            {
                if (xEvTecla.Key == Key.Up || xEvTecla.Key == Key.Down)
                {
                    Grid_PDV.ManipulaRegistrosGrid(this.ScrollProdutos, this.GridControleProdutos, xEvTecla.Key, this, true);
                    xEvTecla.Handled = true;
                }
                else if (xEvTecla.Key == Key.Escape || xEvTecla.Key == Key.F12)
                {
                    // While the detail panel is open, Escape and F12 close only the panel, not the
                    // whole screen.
                    Registro_Fechar_Detalhe();
                }
                else if (xEvTecla.Key == Key.F1)
                {
                    Registro_ImportarPedido();
                }
            }
            else
            {
                // Left and Right are accepted here because tiles are laid out in several columns
                // by Registro_OrganizarGrid.
                if ((xEvTecla.Key == Key.Up || xEvTecla.Key == Key.Down || xEvTecla.Key == Key.Left) || xEvTecla.Key == Key.Right)
                {
                    Grid_PDV.ManipulaRegistrosGrid(this.ScrollPedidos, this.GridScrollPedidos, xEvTecla.Key, this, true);
                    xEvTecla.Handled = true;
                }
                else if (xEvTecla.Key == Key.Escape)
                {
                    // Escape on the main list reloads with the current filter and blocks until the
                    // reload finishes.
                    Registro_Localizar(false).GetAwaiter().GetResult();
                }
                else if (xEvTecla.Key == Key.Tab)
                {
                    // Shift+Tab cycles backward Mesas to Comandas to Balcao to Mesas, while Tab
                    // below cycles Mesas to Balcao to Comandas to Mesas; a hidden option is
                    // skipped in favour of the next visible one, and if nothing is checked no
                    // option changes.
                    if (xEvTecla.KeyboardDevice.Modifiers == ModifierKeys.Shift)
                    {
                        if (this.RdMesas.IsChecked == true)
                        {
                            if (this.RdComandas.Visibility == Visibility.Visible)
                                this.RdComandas.IsChecked = true;
                            else if (this.RdBalcao.Visibility == Visibility.Visible)
                                this.RdBalcao.IsChecked = true;
                        }
                        else if (this.RdBalcao.IsChecked == true)
                        {
                            if (this.RdMesas.Visibility == Visibility.Visible)
                                this.RdMesas.IsChecked = true;
                            else if (this.RdComandas.Visibility == Visibility.Visible)
                                this.RdComandas.IsChecked = true;
                        }
                        else if (this.RdComandas.IsChecked == true)
                        {
                            if (this.RdBalcao.Visibility == Visibility.Visible)
                                this.RdBalcao.IsChecked = true;
                            else if (this.RdMesas.Visibility == Visibility.Visible)
                                this.RdMesas.IsChecked = true;
                        }
                    }
                    else
                    {
                        if (this.RdMesas.IsChecked == true)
                        {
                            if (this.RdBalcao.Visibility == Visibility.Visible)
                                this.RdBalcao.IsChecked = true;
                            else if (this.RdComandas.Visibility == Visibility.Visible)
                                this.RdComandas.IsChecked = true;

                        }
                        else if (this.RdBalcao.IsChecked == true)
                        {
                            if (this.RdComandas.Visibility == Visibility.Visible)
                                this.RdComandas.IsChecked = true;
                            else if (this.RdMesas.Visibility == Visibility.Visible)
                                this.RdMesas.IsChecked = true;
                        }
                        else if (this.RdComandas.IsChecked == true)
                        {
                            if (this.RdMesas.Visibility == Visibility.Visible)
                                this.RdMesas.IsChecked = true;
                            else if (this.RdBalcao.Visibility == Visibility.Visible)
                                this.RdBalcao.IsChecked = true;
                        }
                    }
                    // The list is reloaded after every Tab, even when no option changed.
                    Registro_Localizar(false).GetAwaiter().GetResult();
                }
                else if (xEvTecla.Key == Key.F2)
                {
                    Registro_AbrirPesquisaSalao();
                }
                else if (xEvTecla.Key == Key.F12)
                {
                    FecharTela?.Invoke();
                }
                else if (xEvTecla.Key == Key.Enter)
                {
                    // Enter opens the tile stored in GridScrollPedidos.Tag, which is the
                    // highlighted tile; it stays null while the empty-list placeholder is shown.
                    if (this.GridScrollPedidos.Tag != null)
                        Registro_DetalharMesaComanda(((Button)GridScrollPedidos.Tag));
                }
            }
        }
        #endregion

        #region Display
        public void Registro_Display()
        {
            if (JalviVan.Fit.Code.clDispositivos.Display.ModeloDisplay == JalviVan.Dispositivos.Display.clDisplay.TpModeloDisplay.MensagemGenerica)
            {

            }


        }
        #endregion

        #region Registro
        /// <summary>
        /// Rebuilds the main list; isAbertura true also picks the starting view, preferring
        /// Comandas, then Mesas, then Balcao, among the views the service enables.
        /// </summary>
        public async Task Registro_Localizar(Boolean isAbertura)
        {
            if (ignorarConsulta)
                return;

            // Closing both panels first resets this.Tag to null, so keys go to the main list once
            // the reload ends.
            Registro_Fechar_Detalhe();
            Registro_Fechar_PesquisaSalao();
            try
            {
                Configuracoes.MostrarCarregando("Procurando Pedidos", "Estamos procurando os pedidos que se encaixam no filtro escolhido");

                // On any early return below, the finally block still hides the loading overlay.
                if (!PedidosTouchone.CheckForInternetConnection(10000))
                {
                    Configuracoes.MostrarMensagem("Pedidos Touchone", "Sem conectividade com a internet. Ação cancelada.", Mensagem.TpMensagem.Alerta);
                    this.FecharTela?.Invoke();
                    return;
                }

                // A null availability result means the environment has no tables or tabs
                // configured or could not be read, and the screen is closed after the token check
                // below.
                ConfiguracaoDisponibilidadeDto disposicaoSalao = await PedidosTouchone.GetConfiguracaoDisponibilidade(true);
                if (PedidosTouchone.TokenEmptyOrNull())
                {
                    Configuracoes.MostrarMensagem("Pedidos Touchone", "Não foi possível realizar a autenticação com a Integração de Pedidos do Touchone.\nVerique o email e senhas nas configurações da empresa e tente novamente.", Mensagem.TpMensagem.Alerta);
                    this.FecharTela?.Invoke();
                    return;
                }

                if (disposicaoSalao == null)
                {
                    Configuracoes.MostrarMensagem("Pedidos Touchone", $"Não foi possível carregar a configuração do ambiente no touchone. Verifique se tem mesas e/ou comandas configuradas.", Mensagem.TpMensagem.Alerta);
                    this.FecharTela?.Invoke();
                    return;
                }

                // Started without awaiting so it runs alongside the listing request; it is awaited
                // only after the tiles are cleared, to get the idle minutes.
                var taskInativo = PedidosTouchone.GetConfiguracao(812, true);

                // A view that is not enabled is collapsed and its column shrinks to Auto, so the
                // visible options share the width between them.
                if (disposicaoSalao.Balcao)
                {
                    this.RdBalcao.Visibility = Visibility.Visible;
                    ColBalcao.Width = new GridLength(1, GridUnitType.Star);
                }
                else
                {
                    this.RdBalcao.Visibility = Visibility.Collapsed;
                    ColBalcao.Width = GridLength.Auto;
                }

                if (disposicaoSalao.Mesa)
                {
                    this.RdMesas.Visibility = Visibility.Visible;
                    ColMesas.Width = new GridLength(1, GridUnitType.Star);
                }
                else
                {
                    this.RdMesas.Visibility = Visibility.Collapsed;
                    ColMesas.Width = GridLength.Auto;
                }

                if (disposicaoSalao.Comanda)
                {
                    this.RdComandas.Visibility = Visibility.Visible;
                    ColComandas.Width = new GridLength(1, GridUnitType.Star);
                }
                else
                {
                    this.RdComandas.Visibility = Visibility.Collapsed;
                    ColComandas.Width = GridLength.Auto;
                }

                // On a plain reload the checked option is kept as it is, so the view the operator
                // chose survives the refresh.
                if (isAbertura)
                {
                    if (disposicaoSalao.Comanda)
                        this.RdComandas.IsChecked = true;
                    else if (disposicaoSalao.Mesa)
                        this.RdMesas.IsChecked = true;
                    else if (disposicaoSalao.Balcao)
                        this.RdBalcao.IsChecked = true;
                }

                lblComandaMesa.Visibility = Visibility.Collapsed;
                lblComandaMesa.Visibility = Visibility.Collapsed;

                // Counters are reset before fetching, so a failed fetch leaves zeros on screen.
                TxtEmAtendimento.Text = "0";
                TxtOciosas.Text = "0";

                PaginacaoResult<PedidoDadosProcessadoResponse> resultMesas = null;
                PaginacaoResult<PedidoResponse> resultComandas = null;
                try
                {
                    // The Mesas view uses processed per-table data from GetMesas; the Balcao and
                    // Comandas views share one GetPedidos call and are split locally below.
                    if (this.RdMesas.IsChecked == true)
                        resultMesas = await PedidosTouchone.GetMesas(salaoId, null, true);
                    else
                        resultComandas = await PedidosTouchone.GetPedidos(salaoId, null, true);
                }
                catch (Exception)
                {
                    // A failed fetch replaces the tiles with the "no orders" placeholder and
                    // returns.
                    Registro_LimparGrid_Comanda(true);
                    return;
                }
                // Clears old tiles without a placeholder, since new tiles are about to be added.
                Registro_LimparGrid_Comanda(false);
                // Removes the highlight from the previously focused tile before the reference to
                // it is dropped.
                if (this.GridScrollPedidos.Tag != null)
                {
                    Grid_PDV.RetiraFocusRegistro(((Button)GridScrollPedidos.Tag));
                }
                this.GridScrollPedidos.Tag = null;

                Int32 xEmAtendimento = 0;
                Int32 xOciosas = 0;
                Button xBtnPedFoco = null;

                tempoInativo = await taskInativo;
                // For example a stored value of "" or "0" becomes "15", so idle checks below never
                // use a zero-minute threshold.
                if (string.IsNullOrEmpty(tempoInativo) || TorleRix.Util.Converte.ToInt(tempoInativo) == 0)
                {
                    tempoInativo = "15";
                }

                if (this.RdMesas.IsChecked == true)
                {
                    // Grouping by IdMesa gives one tile per table even when the service returns
                    // several entries for it; idleness uses the first entry's last order time, so
                    // with a last order at 12:00 and 15 idle minutes the table counts as idle from
                    // 12:15.
                    foreach (var xp in resultMesas.Resultados.GroupBy(x => x.IdMesa))
                    {
                        Boolean ociosa = DateTime.Now > xp.First().DataUltimoPedido.AddMinutes(TorleRix.Util.Converte.ToInt(tempoInativo));

                        xEmAtendimento++;
                        if (ociosa)
                            xOciosas++;

                        RowDefinition row = new RowDefinition();
                        GridScrollPedidos.RowDefinitions.Add(row);

                        // For a table tile the order code, table code and customer come from the
                        // first order of the first entry, the status is the highest status code
                        // among that entry's orders, the time runs from the earliest creation
                        // date, the total sums only final, still available products across all
                        // orders without the service charge, and people are summed over entries;
                        // the whole group is serialized into the tile.
                        Button btnComanda = RetornaGridReg_Pedido(
                            xp.Key,
                            xp.First().Pedidos.First().CodigoPedido,
                            xp.First().Pedidos.First().MesaCodigo,
                            xp.First().Pedidos.First().Cliente.NomeFantasia,
                            xp.First().Pedidos.Max(x => x.StatusPedido.Codigo),
                            xp.Min(x => x.DataCriacao),
                            xp.Max(x => x.DataUltimoPedido),
                            xp.SelectMany(x => x.Pedidos).SelectMany(x => x.Produtos)
                                .Where(x => x.IndFin && x.Status.Codigo == TipoMotivoCancelamentoEnum.Disponivel)
                                .Sum(y => y.ValorTotal),
                            (Int32)xp.Sum(x => x.QtdePessoas),
                            ociosa,
                            true,
                            xp.ToList()
                            );

                        // This row and cell are provisional: Registro_OrganizarGrid rebuilds all
                        // rows and columns once the tiles exist.
                        GridScrollPedidos.Children.Add(btnComanda);
                        Grid.SetRow(btnComanda, GridScrollPedidos.RowDefinitions.Count - 1);
                        Grid.SetColumn(btnComanda, 0);
                    }
                }
                else
                {
                    // Balcao keeps orders with no table and Comandas keeps orders with a tab code,
                    // so an order with a tab code but no table appears in both views.
                    var pedidos = RdBalcao.IsChecked == true ? resultComandas.Resultados.Where(x => !x.MesaId.HasValue) : resultComandas.Resultados.Where(x => !string.IsNullOrEmpty(x.CodigoComanda));
                    foreach (var xp in pedidos)
                    {
                        // Here idleness is measured from the order's last update time; for example
                        // an update at 10:40 with 15 idle minutes is idle after 10:55.
                        Boolean ociosa = DateTime.Now > xp.SystemUpdateDate.AddMinutes(TorleRix.Util.Converte.ToInt(tempoInativo));

                        xEmAtendimento++;
                        if (ociosa)
                            xOciosas++;

                        RowDefinition row = new RowDefinition();
                        GridScrollPedidos.RowDefinitions.Add(row);

                        // A missing ComandaId becomes Guid.Empty, the total here includes each
                        // product's service value, and a missing people count shows as 1.
                        Button btnComanda = RetornaGridReg_Pedido(
                            xp.ComandaId.GetValueOrDefault(),
                            xp.CodigoPedido,
                            xp.CodigoComanda,
                            xp.Cliente.NomeFantasia,
                            xp.StatusPedido.Codigo,
                            xp.SystemInsertDate,
                            xp.SystemUpdateDate,
                            xp.Produtos
                                .Where(x => x.IndFin && x.Status.Codigo == TipoMotivoCancelamentoEnum.Disponivel)
                                .Sum(y => y.ValorTotal + y.ValorTotalServico),
                            xp.QuantidadePessoas ?? 1,
                            ociosa,
                            false,
                            xp
                            );

                        GridScrollPedidos.Children.Add(btnComanda);
                        Grid.SetRow(btnComanda, GridScrollPedidos.RowDefinitions.Count - 1);
                        Grid.SetColumn(btnComanda, 0);
                    }
                }

                // "Em atendimento" counts every tile shown and "ociosas" counts tiles past the
                // idle threshold.
                TxtEmAtendimento.Text = xEmAtendimento.ToString();
                TxtOciosas.Text = xOciosas.ToString();

                //Foco no primeiro registro
                if (GridScrollPedidos.Children.Count > 0)
                {
                    //Organiza Grid
                    Registro_OrganizarGrid();

                    // The grid was laid out once just now, using a 750 fallback width if it has
                    // not been measured yet; this 1 ms dispatcher timer lays it out again after
                    // the dispatcher has processed pending layout work, so the column count
                    // follows the real width.
                    DispatcherTimer timegrid = new DispatcherTimer();
                    timegrid.Tick += (s, ev) =>
                    {
                        Registro_OrganizarGrid();
                        ((DispatcherTimer)s).Stop();
                    };

                    timegrid.Interval = new TimeSpan(0, 0, 0, 0, 1);
                    timegrid.Start();

                    // The first tile in insertion order receives the initial focus.
                    Button probrd = ((Button)GridScrollPedidos.Children[0]);
                    if (xBtnPedFoco != null)
                    {
                        probrd = xBtnPedFoco;
                    }

                    // Tag is set immediately so Enter works at once; the visible highlight is
                    // applied in the timer tick, after layout, when the tile has its final
                    // position in the scroll area.
                    DispatcherTimer timeout = new DispatcherTimer();
                    this.GridScrollPedidos.Tag = probrd;

                    timeout.Tick += (s, ev) =>
                    {
                        Grid_PDV.AdicionaFocusRegistro(this.ScrollPedidos, this.GridScrollPedidos, probrd, true, this);
                        this.GridScrollPedidos.Tag = probrd;
                        ((DispatcherTimer)s).Stop();
                    };

                    timeout.Interval = new TimeSpan(0, 0, 0, 0, 1);
                    timeout.Start();
                }
                else
                {
                    Registro_LimparGrid_Comanda(true);
                }
            }
            catch (Exception ex)
            {
                // Any other failure is written to the day's log and the list is replaced by the
                // placeholder.
                TorleRix.Util.Log.SalvarLogDia("-Touchone", $"Exception Registro_Localizar. Detalhe: {ex.Message} ");
                Registro_LimparGrid_Comanda(true);
            }
            finally
            {
                // Runs on every path, including the early returns, so the loading overlay never
                // stays on screen.
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// With xSemRegistro false this only empties the tile grid; with true it also resets to one
        /// full-width column and adds a single message button, so the list never looks blank.
        /// </summary>
        private void Registro_LimparGrid_Comanda(Boolean xSemRegistro, string xMensagem = "Nenhum pedido foi localizado")
        {
            //Carrega Registros
            GridScrollPedidos.Children.Clear();
            // Rows and the focus reference are cleared with the children, since later code places
            // tiles by counting rows and reads Tag for Enter.
            GridScrollPedidos.RowDefinitions.Clear();
            GridScrollPedidos.Tag = null;

            //Aplica coluna caso não tenha registro
            if (xSemRegistro)
            {
                GridScrollPedidos.ColumnDefinitions.Clear();
                ColumnDefinition col = new ColumnDefinition();
                col.Width = new GridLength(1, GridUnitType.Star);
                GridScrollPedidos.ColumnDefinitions.Add(col);

                RowDefinition row = new RowDefinition();
                GridScrollPedidos.RowDefinitions.Add(row);

                // The placeholder has no Click handler and GridScrollPedidos.Tag stays null, so
                // neither clicking nor Enter can try to open it as an order.
                Button b = new Button
                {
                    Name = "BrdSemCom",
                    Background = (Brush)FindResource("Terciaria_Background"),
                    Focusable = false,
                    Margin = new Thickness(0, 0, 0, 0),
                    Padding = new Thickness(0),
                    Tag = GridScrollPedidos,
                    Template = (ControlTemplate)FindResource("BotaoPadrao"),
                    OverridesDefaultStyle = true,
                    Height = 48,
                    VerticalContentAlignment = VerticalAlignment.Center,
                    HorizontalContentAlignment = HorizontalAlignment.Center,
                    BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF"),
                    BorderThickness = new Thickness(3),
                    Cursor = Cursors.Hand,
                };

                TextBlock t = new TextBlock()
                {
                    Foreground = (Brush)FindResource("Terciaria_ForeColor"),
                    FontSize = 20,
                    Text = xMensagem,
                    TextAlignment = TextAlignment.Center,
                    HorizontalAlignment = HorizontalAlignment.Center
                };
                b.Content = t;

                GridScrollPedidos.Children.Add(b);
                Grid.SetRow(b, GridScrollPedidos.RowDefinitions.Count - 1);
                Grid.SetColumn(b, 0);
            }
        }

        /// <summary>
        /// Builds one order or table tile: the hidden first child carries the id and the serialized
        /// data, and the rest shows code, label, status colour, people, total and elapsed time.
        /// </summary>
        private Button RetornaGridReg_Pedido(Guid id, String codPedido, String xMesaComanda, String xNomeCliente, TipoStatusPedidoEnum xIndStatus, DateTime xData, DateTime? xDUltimoItem, decimal xVProd, Int32 xQtdPessoas, Boolean xOciosa, Boolean isMesa, object objeto)
        {

            // The Guid's hyphens are removed and a letter prefix is added because a WPF element
            // Name must be a valid identifier; an empty id gives a name made of zeros.
            Button b = new Button
            {
                Name = $"BrdPed{id.ToString().Replace("-", "")}",
                Focusable = false,
                Background = (SolidColorBrush)FindResource("Terciaria_Background"),
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(0),
                Tag = GridScrollPedidos,
                Template = (ControlTemplate)FindResource("BotaoPadrao"),
                OverridesDefaultStyle = true,
                Height = 200,
                BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF"),
                BorderThickness = new Thickness(3),
                Cursor = Cursors.Hand,
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                VerticalContentAlignment = VerticalAlignment.Stretch,
            };
            // Clicking a tile opens it through Registro_DetalharMesaComanda, the same path as
            // Enter.
            b.Click += new RoutedEventHandler(btnMesaComanda_Click);

            /*
             * Monta Registro
             */
            Grid grid = new Grid() { Margin = new Thickness(-1) };

            //Linhas do Grid
            RowDefinition gridRow1 = new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) };
            // Row 0 takes the remaining height for the icon or label, row 1 holds the scaled tab
            // or table text, row 2 the people and total box; row 3 stays empty.
            RowDefinition gridRow2 = new RowDefinition() { Height = GridLength.Auto };
            RowDefinition gridRow3 = new RowDefinition() { Height = GridLength.Auto };
            RowDefinition gridRow4 = new RowDefinition() { Height = GridLength.Auto };
            grid.RowDefinitions.Add(gridRow1);
            grid.RowDefinitions.Add(gridRow2);
            grid.RowDefinitions.Add(gridRow3);
            grid.RowDefinitions.Add(gridRow4);

            //Colunas do Grid
            ColumnDefinition gridCol1 = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) };
            grid.ColumnDefinitions.Add(gridCol1);

            //ID Registro
            TextBlock TxtIdRe = new TextBlock()
            {
                Text = id.ToString(),
                Tag = $"{isMesa}|{Newtonsoft.Json.JsonConvert.SerializeObject(objeto)}",
                Foreground = (SolidColorBrush)FindResource("Terciaria_ForeColor"),
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Top,
                FontSize = 12,
                Margin = new Thickness(0, 3, 5, 0),
                Visibility = Visibility.Collapsed
            };

            // Added first so it is Children[0], the index Registro_DetalharMesaComanda reads; its
            // Tag is "True|[...]" for a table group or "False|{...}" for a single order, a JSON
            // snapshot of the data at listing time.
            grid.Children.Add(TxtIdRe);

            //Codigo do Pedido
            TextBlock TxtCodPedido = new TextBlock()
            {
                Text = $"{codPedido}",
                Foreground = (SolidColorBrush)FindResource("Terciaria_ForeColor"),
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Top,
                FontSize = 12,
                Margin = new Thickness(0, 3, 5, 0)
            };

            // Code shown in the top-right corner of every tile.
            grid.Children.Add(TxtCodPedido);

            //Área da Imagem
            if (!isMesa && xMesaComanda?.Length > 0)
            {
                // Tab orders with a tab code get the comanda icon; everything else gets the text
                // label below.
                Image TxtIcone = new Image()
                {
                    Source = (BitmapSource)new ImageSourceConverter().ConvertFrom(new Uri("pack://application:,,,/JalviVan.Fit;Component/Images/Comanda.png"))
                };
                TxtIcone.Loaded += Cor_PDV.ImageTerciaria_Loaded;

                TxtIcone.Height = 55;
                TxtIcone.Width = 55;
                TxtIcone.VerticalAlignment = VerticalAlignment.Top;
                TxtIcone.Margin = new Thickness(5, 30, 5, 5);
                TxtIcone.Stretch = Stretch.UniformToFill;
                TxtIcone.StretchDirection = StretchDirection.Both;
                grid.Children.Add(TxtIcone);

                Grid.SetRow(TxtIcone, 0);
                Grid.SetColumn(TxtIcone, 0);
            }
            else
            {
                // The label reads "Pedido" in the Balcao view and "Mesa" otherwise, because the
                // checked option is read here at build time.
                TextBlock TxtNomeMesa = new TextBlock()
                {
                    Text = $"{ (RdBalcao.IsChecked == true ? "Pedido" : "Mesa")}",
                    Name = "TxtImgComanda",
                    Foreground = (SolidColorBrush)FindResource("Terciaria_ForeColor"),
                    TextAlignment = TextAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Top,
                    Margin = new Thickness(0, 40, 0, 0),
                    FontSize = 30
                };
                grid.Children.Add(TxtNomeMesa);

                Grid.SetRow(TxtNomeMesa, 0);
                Grid.SetColumn(TxtNomeMesa, 0);
            }

            //Comanda
            TextBlock TxtComanda = new TextBlock()
            {
                Text = $"{(!isMesa ? "Comanda" : "Mesa")}: {(RdBalcao.IsChecked == true && string.IsNullOrEmpty(xMesaComanda) ? codPedido : xMesaComanda)}",
                Name = "TxtComanda",
                FontWeight = FontWeights.Bold,
                TextWrapping = TextWrapping.Wrap,
                Foreground = (SolidColorBrush)FindResource("Terciaria_DestaqueForeColor"),
                TextAlignment = TextAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(0, 0, 0, 20),
                FontSize = 38
            };

            // The Viewbox scales the large label down to fit 60 units of height, so long codes
            // shrink instead of being cut off; in the Balcao view an order with no tab code shows
            // its order code, for example "Comanda: 123".
            Viewbox gridHorario = new Viewbox()
            {
                Stretch = Stretch.Uniform,
                Child = TxtComanda,
                Margin = new Thickness(10, 0, 10, 0),
                Height = 60,
                VerticalAlignment = VerticalAlignment.Bottom
            };

            grid.Children.Add(gridHorario);

            // The status text comes from the Display attribute on the enum member; if the member
            // has no such attribute the lookup throws and is swallowed, leaving the text empty.
            String xDescStatus = "";
            try
            {

                // GetMember by the enum's name finds the field that carries the attribute; an
                // undefined numeric value has no member, so First throws and the status line is
                // dropped.
                xDescStatus = ((TipoStatusPedidoEnum)(xIndStatus))
                .GetType().GetMember((xIndStatus).ToString()).First()
                .GetCustomAttribute<System.ComponentModel.DataAnnotations.DisplayAttribute>().Name;
            }
            catch
            {
            }
            // For example "Cliente: Consumidor" when the name is empty, followed by a second
            // "Status: ..." line only when a status text was found.
            b.ToolTip = $"Cliente: {((String.IsNullOrEmpty(xNomeCliente)) ? "Consumidor" : xNomeCliente)}" + ((!String.IsNullOrWhiteSpace(xDescStatus)) ? $"\nStatus: {xDescStatus}" : "");

            //Controle Background

            SolidColorBrush backgroundcomanda = (SolidColorBrush)FindResource("Terciaria_DestaqueBackground");
            // Every colour starts from the same highlight resource and is shifted by hue,
            // saturation or brightness, so the tiles follow the current theme.
            SolidColorBrush backgroundPausada = (SolidColorBrush)FindResource("Terciaria_DestaqueBackground");
            SolidColorBrush backgroundFechamento = (SolidColorBrush)FindResource("Terciaria_DestaqueBackground");
            SolidColorBrush backgroundCriada = (SolidColorBrush)FindResource("Terciaria_DestaqueBackground");
            SolidColorBrush backgroundHora = (SolidColorBrush)FindResource("Terciaria_DestaqueBackground");
            SolidColorBrush backImportado = (SolidColorBrush)FindResource("Terciaria_DestaqueBackground");

            backgroundPausada = new SolidColorBrush(JalviVan.Fit.Code.Configuracoes.Cor_PDV.AdicionarBrightness(JalviVan.Fit.Code.Configuracoes.Cor_PDV.AplicarHue(backgroundPausada.Color, 10), -0.15M));
            backImportado = new SolidColorBrush(JalviVan.Fit.Code.Configuracoes.Cor_PDV.AdicionarBrightness(JalviVan.Fit.Code.Configuracoes.Cor_PDV.AplicarHue(backImportado.Color, 140), -0.15M));
            // The closing colour is derived from backImportado after its own shift, so it combines
            // a hue shift of 140 and then 40 and is brightened by 0.25.
            backgroundFechamento = new SolidColorBrush(JalviVan.Fit.Code.Configuracoes.Cor_PDV.AdicionarBrightness(JalviVan.Fit.Code.Configuracoes.Cor_PDV.AplicarHue(backImportado.Color, 40), 0.25M));
            backgroundcomanda = new SolidColorBrush(JalviVan.Fit.Code.Configuracoes.Cor_PDV.AdicionarBrightness(JalviVan.Fit.Code.Configuracoes.Cor_PDV.AplicarSaturation(backgroundcomanda.Color, -1), -.1M));
            backgroundHora = new SolidColorBrush(JalviVan.Fit.Code.Configuracoes.Cor_PDV.AdicionarBrightness(JalviVan.Fit.Code.Configuracoes.Cor_PDV.AplicarHue(backgroundHora.Color, 330), 0M));

            // Colour priority: closing status first, then imported, then idle, otherwise the
            // default desaturated tile colour.
            if (xIndStatus== TipoStatusPedidoEnum.EmFechamento)
                b.Background = backgroundFechamento;
            else if (xIndStatus == TipoStatusPedidoEnum.Importado)
                b.Background = backImportado;
            else if (xOciosa)
                b.Background = backgroundPausada;
            else
                b.Background = backgroundcomanda;

            Grid gridInfo = new Grid()
            {
                Background = backgroundHora
            };
            // Opacity is set on the newly created brush, so the shared theme resource is not
            // altered.
            gridInfo.Background.Opacity = 0.5;
            RowDefinition rowInfo1 = new RowDefinition() { Height = GridLength.Auto };
            RowDefinition rowInfo2 = new RowDefinition() { Height = GridLength.Auto };
            RowDefinition rowInfo3 = new RowDefinition() { Height = GridLength.Auto };
            gridInfo.RowDefinitions.Add(rowInfo1);
            gridInfo.RowDefinitions.Add(rowInfo2);
            gridInfo.RowDefinitions.Add(rowInfo3);

            grid.Children.Add(gridInfo);

            // For example 1 gives "1 Pessoa" and 3 gives "3 Pessoas"; 0 gives "0 Pessoa".
            TextBlock TxtPessoas = new TextBlock
            {
                Text = string.Format("{0} Pessoa{1}", xQtdPessoas, (xQtdPessoas > 1 ? "s" : "")),
                FontSize = 18,
                Foreground = (SolidColorBrush)FindResource("Terciaria_ForeColor"),
                Margin = new Thickness(0, 2, 5, 0),
                TextAlignment = TextAlignment.Right,
                TextWrapping = TextWrapping.NoWrap,
                TextTrimming = TextTrimming.CharacterEllipsis,
                VerticalAlignment = VerticalAlignment.Bottom
            };
            gridInfo.Children.Add(TxtPessoas);

            // The total is shown with 2 decimal places through RetornaValor.
            TextBlock TxtTotal = new TextBlock
            {
                Text = Configuracoes.RetornaValor(xVProd, 2),
                FontSize = 20,
                Foreground = (SolidColorBrush)FindResource("Terciaria_ForeColor"),
                Margin = new Thickness(0, 0, 5, 2),
                TextAlignment = TextAlignment.Right,
                TextWrapping = TextWrapping.NoWrap,
                FontWeight = FontWeights.Bold,
                TextTrimming = TextTrimming.CharacterEllipsis,
                VerticalAlignment = VerticalAlignment.Bottom
            };
            gridInfo.Children.Add(TxtTotal);

            // Elapsed time since the tile's start date: 1 day 2 h 5 min shows "01d02h05m", 45
            // minutes shows "45m", and 1 day 0 h 5 min shows "01d05m" because zero hours are left
            // out.
            TimeSpan ts = DateTime.Now.Subtract(xData);
            TextBlock TxtHora = new TextBlock
            {
                Text = ((ts.Days > 0) ? ts.Days.ToString("00") + "d" : "") + ((ts.Hours > 0) ? ts.Hours.ToString("00") + "h" : "") + ts.Minutes.ToString("00") + "m",
                FontSize = 16,
                Foreground = (SolidColorBrush)FindResource("Terciaria_ForeColor"),
                Margin = new Thickness(2, 2, 0, 0),
                TextAlignment = TextAlignment.Right,
                TextWrapping = TextWrapping.NoWrap,
                FontWeight = FontWeights.Bold,
                TextTrimming = TextTrimming.CharacterEllipsis,
                VerticalAlignment = VerticalAlignment.Top,
                HorizontalAlignment= HorizontalAlignment.Left,
                ToolTip= "Tempo de Permanência Total"
            };
            grid.Children.Add(TxtHora);


            /*
             * Coloca Posição dos registros no Grid
             */
            Grid.SetRow(gridInfo, 2);
            // TxtCodPedido, the scaled label and the elapsed time sit in the tile grid, while
            // TxtPessoas and TxtTotal take rows 0 and 1 inside the info box.
            Grid.SetRow(TxtCodPedido, 0);
            Grid.SetRow(gridHorario, 1);
            Grid.SetRow(TxtPessoas, 0);
            Grid.SetRow(TxtTotal, 1);
            Grid.SetRow(TxtHora, 0);
            Grid.SetColumn(TxtCodPedido, 0);
            Grid.SetColumn(gridHorario, 0);
            Grid.SetColumn(TxtPessoas, 0);
            Grid.SetColumn(TxtTotal, 0);
            Grid.SetColumn(TxtHora, 0);

            //Coloca grid no botao
            b.Content = grid;

            return b;
        }

        /// <summary>
        /// Lays tiles out row by row: columns = floor(width / xTamanho), at least 1, and rows =
        /// ceil(tiles / columns), at least 1; a width of 760 gives 5 columns, and 12 tiles then
        /// need 3 rows.
        /// </summary>
        private void Registro_OrganizarGrid(Int32 xTamanho = 150)
        {
            // Before the first measure ActualWidth is 0, so 750 is assumed, giving 5 columns at
            // the default size of 150.
            double W = (GridScrollPedidos.ActualWidth == 0 ? 750 : GridScrollPedidos.ActualWidth);
            double Qtde_col = (W / xTamanho);

            //Limpa Grid
            GridScrollPedidos.ColumnDefinitions.Clear();
            GridScrollPedidos.RowDefinitions.Clear();

            //Adiciona Coluna
            Int32 TmpC = Converte.CInt(Math.Floor(Qtde_col));
            // A width below one tile still gets one column, which keeps the division and modulo
            // below away from zero.
            if (TmpC <= 0)
            {
                TmpC = 1;
            }
            for (Int32 Nlin = 0; Nlin < TmpC; Nlin++)
            {
                ColumnDefinition col = new ColumnDefinition();
                col.Width = new GridLength(1, GridUnitType.Star);
                GridScrollPedidos.ColumnDefinitions.Add(col);
            }

            //Adiciona Linhas
            Int32 TotReg = GridScrollPedidos.Children.Count;
            // Integer division already rounds down, and the remainder check below adds the partial
            // last row; for 12 tiles in 5 columns, 2 full rows plus 1.
            Int32 Qtd_Lin = Converte.CInt(Math.Floor(Converte.CDecimal((TotReg / TmpC), 0)));
            if ((TotReg % TmpC) > 0)
            {
                Qtd_Lin += 1;
            }
            if (Qtd_Lin <= 0)
            {
                Qtd_Lin = 1;
            }
            for (Int32 Nlin = 0; Nlin < Qtd_Lin; Nlin++)
            {
                RowDefinition row = new RowDefinition();
                row.Height = GridLength.Auto;
                GridScrollPedidos.RowDefinitions.Add(row);
            }

            //Coloca Campos Na Coluna Correta
            Int32 ColCount = 0;
            // Tiles are placed in child order, so the on-screen order matches the order in which
            // Registro_Localizar added them.
            Int32 RowCount = 0;
            // When the column counter reaches the column count it wraps to 0 and moves to the next
            // row.
            foreach (Control Reg in GridScrollPedidos.Children)
            {
                if (ColCount >= TmpC)
                {
                    ColCount = 0;
                    RowCount++;
                }
                Grid.SetColumn(Reg, ColCount);
                Grid.SetRow(Reg, RowCount);
                ColCount++;
            }
        }

        /// <summary>
        /// Imports the order currently open in the detail panel, with no prebuilt XML.
        /// </summary>
        public void Registro_ImportarPedido()
        {
            Registro_ConfirmarImportacao();
        }

        /// <summary>
        /// Without xmlPedido it builds the import from the order in MdlDetalharPedido.Tag; with
        /// xmlPedido it confirms that XML; both paths take the sale context from the control's
        /// properties and report through OnFinalizar.
        /// </summary>
        public void Registro_ConfirmarImportacao(Guid? xIdMov = null, int xIdCadastro = 0, string xDocumento = null, int xIdTransportadora = 0, int xIdTabPreco = 0, Int32 xIdVendedor = 0, XElement xmlPedido = null)
        {
            int retNumero = 0;
            string retTexto = string.Empty;
            XElement xmlRetorno = null;
            try
            {
                if (!PedidosTouchone.CheckForInternetConnection(10000))
                {
                    Configuracoes.MostrarMensagem("Pedidos Touchone", "Sem conectividade com a internet. Ação cancelada.", Mensagem.TpMensagem.Alerta);
                    this.FecharTela?.Invoke();
                    return;
                }

                if (xmlPedido == null)
                {
                    // MdlDetalharPedido.Tag is set by Registro_DetalharPedido and cleared when the
                    // detail panel closes, so this path needs the panel to have been opened first.
                    PedidoResponse dadosPedido = (PedidoResponse)MdlDetalharPedido.Tag;
                    PedidosTouchone.Registro_ImportarPedido(dadosPedido, null, IdMov, IdCadastro, Documento, IdTransportadora, IdTabPreco, IdVendedor, out xmlPedido, out retNumero, out retTexto);
                }
                else
                    xmlRetorno = PedidosTouchone.Registro_ConfirmarImportacao(IdMov, IdCadastro, Documento, IdTransportadora, IdTabPreco, IdVendedor, xmlPedido, out retNumero, out retTexto);

                //Verifica Se Deu Certo
                if (retNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Pedidos Touchone", retTexto, Mensagem.TpMensagem.Alerta);
                    // xmlRetorno exists only on the confirm path, so the build path reports the
                    // XML it generated.
                    OnFinalizar?.Invoke(false, xmlRetorno ?? xmlPedido);
                    return;
                }

                // Both a result code of 1 and any other result report false; they differ only in
                // the message shown before it.
                OnFinalizar?.Invoke(false, xmlRetorno ?? xmlPedido);
            }
            catch (Exception ex)
            {
                TorleRix.Util.Log.SalvarLogDia("-Touchone", $"EXCEPTION - Registro_ConfirmarImportacao - Detalhe: {ex.Message}");
                Configuracoes.MostrarMensagem("Pedidos Touchone", $"Erro ao gerar os dados para importação do pedido. Detalhe: {ex.Message}", Mensagem.TpMensagem.Erro);
                // Only an exception reports true, telling the host the import did not complete.
                OnFinalizar?.Invoke(true, xmlRetorno ?? xmlPedido);
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Validates the open order, builds the import XML locally and hands it to
        /// Registro_ConfirmarImportacao_Old.
        /// </summary>
        public void Registro_ImportarPedido_Old()
        {
            try
            {
                if (MdlDetalharPedido.Tag == null)
                    return;

                Configuracoes.MostrarCarregando("Importar Pedido", "Iniciando importação do pedido selecionado.");
                PedidoResponse dadosPedido = (PedidoResponse)MdlDetalharPedido.Tag;

                // An order whose status is already Importado is refused, so it is not imported
                // twice.
                if (dadosPedido.StatusPedido.Codigo == TipoStatusPedidoEnum.Importado)
                {
                    Configuracoes.MostrarMensagem("Importar Pedido", "ATENÇÃO: O pedido já foi importado anteriormente. Importação cancelada.", Mensagem.TpMensagem.Alerta);
                    return;
                }

                clMovimentacao.Movimentacao_Dados MovDados = new clMovimentacao.Movimentacao_Dados
                {
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    StringConexao = Configuracoes.StringConexao,
                    IdSessao = Configuracoes.Id_Sessao
                };

                // The question is asked only when a local sale is open, and "Não" is the default
                // answer.
                if (MovDados.Registro_LocalizarMovEmAberto().HasValue && Configuracoes.MostrarMensagem("Importar Pedido", "Existe um cupom em aberto. Deseja importar o pedido mesmo assim?", Mensagem.TpMensagem.Pergunta, new string[] { "Sim", "Não" }, "Não", null, true) == "Não")
                {
                    Configuracoes.MostrarMensagem("Importar Pedido", "Operação cancelada pelo usuário", Mensagem.TpMensagem.Alerta);
                    return;
                }

                // Applies only while a sale is in progress and the order has a document that
                // differs from Documento.
                Boolean clienteDiferente = IdMov.HasValue && !string.IsNullOrEmpty(dadosPedido.Cliente?.CpfCnpj) && Documento != Converte.CString(dadosPedido.Cliente.CpfCnpj);
                if (clienteDiferente)
                {
                    // The question is asked only when Converte.ToAlphaNumericString returns fewer
                    // characters than the document with spaces removed.
                    if (Converte.ToAlphaNumericString(dadosPedido.Cliente.CpfCnpj).Length < dadosPedido.Cliente.CpfCnpj.Replace(" ", string.Empty).Length)
                    {
                        string resposta = Configuracoes.MostrarMensagem("Cliente Diferente", "O Cliente do Pedido Selecionado é Diferente do Atual (O Cliente não será Alterado). O Que deseja Fazer?", Mensagem.TpMensagem.Pergunta, new string[] { "Importar Pedido", "Não Importar" }, "Não Importar", null, true);
                        if (resposta == "Não Importar")
                            return;
                    }
                }

                // Without a configured service-charge product the operator can import with the
                // charge set to zero or stop the import.
                if (string.IsNullOrEmpty(Configuracoes.CodigoProdutoPercentualGarcon) && dadosPedido.TxServico > 0)
                {
                    string respostaTaxa = Configuracoes.MostrarMensagem("Taxa de Serviço", "O pedido tem taxa de serviço porém no PDV o produto 'Taxa de Serviço' não está configurado. O que deseja fazer?", Mensagem.TpMensagem.Pergunta, new string[] { "Importar Pedido sem Taxa", "Não Importar" }, "Não Importar", null, true);
                    if (respostaTaxa == "Importar Pedido sem Taxa")
                        dadosPedido.TaxaDeServico = 0;
                    else
                        return;
                }

                // Stops when no product is both final and still available, since nothing would be
                // imported.
                if (dadosPedido.Produtos.Where(x => x.IndFin && x.Status.Codigo == TipoMotivoCancelamentoEnum.Disponivel).Count() == 0)
                {
                    Configuracoes.MostrarMensagem("Importar Pedido", "A comanda está vazia. Importação cancelada.", Mensagem.TpMensagem.Alerta);
                    return;
                }

                // The import XML carries the customer, delivery address, products, payments and
                // extra info; only final, available products are written, so indstatus is always 0
                // here, codprod is the barcode unless NullIfDefault returns null and then the PLU,
                // and a null referenciaId element is simply left out by XElement.
                XElement xmlPedido = new XElement("touchone",
                    new XElement("id", dadosPedido.Id),
                    new XElement("numcupom", dadosPedido.CodigoPedido),
                    new XElement("doc", dadosPedido.Cliente?.CpfCnpj ?? ""),
                    new XElement("xnome", dadosPedido.Cliente?.RazaoSocial ?? ""),
                    new XElement("tel", dadosPedido.Cliente?.Telefone ?? ""),
                    new XElement("xoperador", dadosPedido.Operador ?? ""),
                    new XElement("endereco",
                        new XElement("cep", dadosPedido.EnderecoEntrega?.Cep ?? ""),
                        new XElement("xlgr", dadosPedido.EnderecoEntrega?.Logradouro ?? ""),
                        new XElement("nro", dadosPedido.EnderecoEntrega?.Numero ?? ""),
                        new XElement("xcpl", dadosPedido.EnderecoEntrega?.Complemento ?? ""),
                        new XElement("xbairro", dadosPedido.EnderecoEntrega?.Bairro ?? ""),
                        new XElement("cmun", dadosPedido.EnderecoEntrega?.CodigoMunicipio ?? ""),
                        new XElement("xmun", dadosPedido.EnderecoEntrega?.Municipio ?? ""),
                        new XElement("uf", dadosPedido.EnderecoEntrega?.Uf ?? "")),
                    new XElement("produtos",
                        dadosPedido.Produtos
                            .Where(x => x.IndFin && x.Status.Codigo == TipoMotivoCancelamentoEnum.Disponivel)
                            .Select(x => new XElement("prod",
                                new XElement("nitem", x.NItem),
                                new XElement("xvendedor", x.Vendedor),
                                new XElement("codprod", TrartarString.NullIfDefault(x.CodigoBarra) ?? x.Plu),
                                new XElement("descprod", x.Descricao),
                                new XElement("qcom", x.Quantidade),
                                new XElement("vprod", x.ValorTotal),
                                new XElement("vdesc", x.ValorTotalDesconto),
                                new XElement("voutro", x.ValorTotalAdicional),
                                new XElement("indstatus", x.Status.Codigo == TipoMotivoCancelamentoEnum.Disponivel ? 0 : 1),
                                new XElement("integracao",
                                    new XElement("tipo", dadosPedido.DadosIntegracao?.CodigoAplicacao),
                                    new XElement("cnpj", dadosPedido.DadosIntegracao?.CnpjIntegrador),
                                    new XElement("idCadIntTran", dadosPedido.DadosIntegracao?.CredencialCliente),
                                    new XElement("xNome", dadosPedido.DadosIntegracao?.NomeIntegrador),
                                    string.IsNullOrWhiteSpace(dadosPedido.CodigoReferencia) ? null : new XElement("referenciaId", dadosPedido.CodigoReferencia),
                                    new XElement("descLoja", dadosPedido.DadosIntegracao?.CredencialCliente),
                                    new XElement("integracaoRef", dadosPedido.DadosIntegracao?.NomeIntegrador))))),
                    new XElement("pagamentos",
                        dadosPedido.Pagamentos.Select(x => new XElement("pag",
                            new XAttribute("desc", x.PagamentoDescricao),
                            new XAttribute("vPag", x.ValorPago)))),
                    new XElement("infadic",
                        new XElement("nrocomanda", dadosPedido.CodigoComanda ?? ""),
                        new XElement("nroclientes", dadosPedido.QuantidadePessoas ?? 1),
                        new XElement("pgarcon", dadosPedido.TxServico)));

                // The sale context comes from the control's properties, the same values the host
                // set before opening the screen.
                Registro_ConfirmarImportacao_Old(IdMov, IdCadastro, Documento, IdTransportadora, IdTabPreco, IdVendedor, xmlPedido);
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Pedidos Touchone", $"Erro ao gerar os dados para importação do pedido. Detalhe: {ex.Message}", Mensagem.TpMensagem.Erro);
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Imports the XML into the local sale, then marks the order as imported on the service; a
        /// local failure reports false after an error message, and a failed service confirmation
        /// reports true.
        /// </summary>
        public void Registro_ConfirmarImportacao_Old(Guid? xIdMov, int xIdCadastro, string xDocumento, int xIdTransportadora, int xIdTabPreco, Int32 xIdVendedor, XElement xmlPedido)
        {
            try
            {
                Configuracoes.MostrarCarregando("Importar Pedido", "Finalizando importação do pedido selecionado.");
                if (!PedidosTouchone.CheckForInternetConnection(10000))
                {
                    Configuracoes.MostrarMensagem("Pedidos Touchone", "Sem conectividade com a internet. Ação cancelada.", Mensagem.TpMensagem.Alerta);
                    this.FecharTela?.Invoke();
                    return;
                }
                // The import object carries the session and store settings together with the sale
                // context passed in.
                clMovimentacao.Movimentacao_Importacoes MovImp = new clMovimentacao.Movimentacao_Importacoes
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    IdSessao = Configuracoes.Id_Sessao,
                    IdMov = xIdMov,
                    IdDest = xIdCadastro,
                    DocDest = xDocumento,
                    IdTransp = xIdTransportadora,
                    TabPreco = xIdTabPreco,
                    IdVendedor = xIdVendedor
                };

                //Efetua Importação do Pedido
                MovImp.Registro_ImportacaoPedidoTouchone(xmlPedido.ToString());

                //Verifica Se Deu Certo
                if (MovImp.RetNumero == 1)
                {
                    // A RetNumero of 1 means the local import failed; the service is not told
                    // about the import in that case.
                    Configuracoes.MostrarMensagem("Importar Pedido", MovImp.RetTexto, Mensagem.TpMensagem.Erro);
                    OnFinalizar?.Invoke(false, MovImp.RetXml);
                    return;
                }


                try
                {
                    // The order id is read back from the XML's "id" element, so the XML must keep
                    // that element.
                    PedidosTouchone.ImportarPedido(Converte.ToGuid(xmlPedido.Element("id").Value)).GetAwaiter().GetResult();
                }
                catch (Exception ex)
                {
                    Configuracoes.MostrarMensagem("Importar Pedido", $"Não foi possível realizar a Confirmação de Importação do Pedido. Detalhe: {ex.Message}", Mensagem.TpMensagem.Erro);
                    // The local import already succeeded here, but the error flag tells the host
                    // the service still shows the order as not imported.
                    OnFinalizar?.Invoke(true, MovImp.RetXml);
                    return;
                }

                OnFinalizar?.Invoke(false, MovImp.RetXml);
            }
            catch (Exception ex)
            {
                // An exception out here shows a message but raises no OnFinalizar.
                Configuracoes.MostrarMensagem("Pedidos Touchone", $"Erro ao finalizar a importação do pedido. Detalhe: {ex.Message}", Mensagem.TpMensagem.Erro);
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }
        #endregion

        #region Salao
        /// <summary>
        /// Fills the hall picker with an "all halls" entry followed by the active halls, highlights
        /// the first entry and hands the keyboard to the picker.
        /// </summary>
        private void Registro_AbrirPesquisaSalao()
        {
            try
            {
                if (!PedidosTouchone.CheckForInternetConnection(10000))
                {
                    Configuracoes.MostrarMensagem("Pedidos Touchone", "Sem conectividade com a internet. Ação cancelada.", Mensagem.TpMensagem.Alerta);
                    this.FecharTela?.Invoke();
                    return;
                }
                Configuracoes.MostrarCarregando("Localizando Salões", "Aguarde o Carregamento dos Salões Disponíveis");
                // Clears earlier hall buttons without a placeholder before refilling.
                Registro_LimparGrid_Salao(false);

                PaginacaoResult<SalaoDto> result = PedidosTouchone.GetSaloes(true).GetAwaiter().GetResult();
                // Inactive halls are dropped; a null result or list makes the loop below throw,
                // which lands in the catch and shows the "not found" placeholder.
                if (result?.Resultados != null)
                    result.Resultados = result.Resultados.Where(x => x.Status.Codigo == TipoStatusSalaoEnum.Ativo).ToList();
                if (this.GridScrollSaloes.Tag != null)
                {
                    Grid_PDV.RetiraFocusRegistro(((Button)GridScrollSaloes.Tag));
                }
                this.GridScrollSaloes.Tag = null;

                RowDefinition row = new RowDefinition();
                GridScrollSaloes.RowDefinitions.Add(row);

                // The first entry has a null id, so choosing it clears the hall filter.
                Button Btnsal = RetornaGridRegistro_Salao(null, "Todos os Salões");
                GridScrollSaloes.Children.Add(Btnsal);
                Grid.SetRow(Btnsal, GridScrollSaloes.RowDefinitions.Count - 1);
                Grid.SetColumn(Btnsal, 0);

                foreach (var s in result.Resultados)
                {
                    row = new RowDefinition();
                    GridScrollSaloes.RowDefinitions.Add(row);

                    Button btnSal = RetornaGridRegistro_Salao(s.Id, s.Descricao);
                    GridScrollSaloes.Children.Add(btnSal);
                    Grid.SetRow(btnSal, GridScrollSaloes.RowDefinitions.Count - 1);
                    Grid.SetColumn(btnSal, 0);
                }

                if (GridScrollSaloes.Children.Count > 0)
                {
                    Button probrd = ((Button)GridScrollSaloes.Children[0]);
                    this.GridScrollSaloes.Tag = probrd;
                    // As with the tile list, the highlight is applied on a 1 ms dispatcher timer,
                    // after layout, while Tag is set at once so Enter already works.
                    DispatcherTimer tm = new DispatcherTimer();

                    tm.Tick += (s, ev) =>
                    {
                        Grid_PDV.AdicionaFocusRegistro(this.ScrollSaloes, this.GridScrollSaloes, probrd, true, this);
                        this.GridScrollSaloes.Tag = probrd;
                        ((DispatcherTimer)s).Stop();
                    };

                    tm.Interval = new TimeSpan(0, 0, 0, 0, 1);
                    tm.Start();
                }

                this.MdlMostrarSaloes.Visibility = Visibility.Visible;
                this.ScrollSaloes.Visibility = Visibility.Visible;
                // Setting this.Tag to the hall grid sends the keyboard to the hall branch of
                // ManipulaTeclaForm.
                this.Tag = this.GridScrollSaloes;

            }
            catch
            {
                Registro_LimparGrid_Salao(true);
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// With xSemRegistro true it adds a non-clickable Border with a "not found" message instead
        /// of hall buttons.
        /// </summary>
        private void Registro_LimparGrid_Salao(Boolean xSemRegistro)
        {
            //Carrega Registros
            GridScrollSaloes.Children.Clear();
            GridScrollSaloes.RowDefinitions.Clear();
            GridScrollSaloes.Tag = null;

            //Aplica coluna caso não tenha registro
            if (xSemRegistro)
            {
                RowDefinition row = new RowDefinition();
                GridScrollSaloes.RowDefinitions.Add(row);

                Border b = new Border
                {
                    Name = "BrdSemRegistro",
                    Cursor = Cursors.Arrow,
                    Background = (Brush)FindResource("Terciaria_Background"),
                    Margin = new Thickness(0, 0, 0, 10),
                    Padding = new Thickness(5),
                    Height = 80
                };

                TextBlock t = new TextBlock
                {
                    Foreground = (Brush)FindResource("Terciaria_DestaqueForeColor"),
                    FontSize = 21,
                    Text = "Salões não localizados",
                    TextAlignment = TextAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center
                };
                b.Child = t;

                GridScrollSaloes.Children.Add(b);
                Grid.SetRow(b, GridScrollSaloes.RowDefinitions.Count - 1);
                Grid.SetColumn(b, 0);
            }
        }

        /// <summary>
        /// The button's Name drops the Guid's hyphens, and a null id gives just "Button"; its
        /// hidden first child keeps the id in Tag and the name in Text for
        /// Registro_SelecionouSalao.
        /// </summary>
        private Button RetornaGridRegistro_Salao(Guid? xSalaoId, string descricao)
        {
            Button b = new Button
            {
                Focusable = false,
                Name = $"Button{xSalaoId}".Replace("-", ""),
                Background = (Brush)FindResource("Terciaria_Background"),
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(0),
                Tag = GridScrollSaloes,
                Template = (ControlTemplate)FindResource("BotaoPadrao"),
                OverridesDefaultStyle = true,
                MinHeight = 70,
                MaxHeight = 120,
                BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF"),
                BorderThickness = new Thickness(3),
                ToolTip = "Clique para Selecionar este Salão",
                Cursor = Cursors.Hand,
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                VerticalContentAlignment = VerticalAlignment.Stretch
            };
            // Clicking a hall selects it at once, the same path as Enter or the confirm button.
            b.Click += new RoutedEventHandler(btnSelecionarSalao_Click);

            Grid grid = new Grid() { Margin = new Thickness(-1) };

            //Linhas do Grid
            RowDefinition gridRow0 = new RowDefinition() { MinHeight = 70, Height = new GridLength(1, GridUnitType.Star) };

            grid.RowDefinitions.Add(gridRow0);

            ColumnDefinition gridCol0 = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) };

            grid.ColumnDefinitions.Add(gridCol0);

            //ID salao
            TextBlock TxtsalId = new TextBlock
            {
                Tag = xSalaoId,
                Text = descricao,
                Visibility = Visibility.Collapsed
            };
            grid.Children.Add(TxtsalId);

            //Descricao
            TextBlock TxtDescSalao = new TextBlock
            {
                Text = descricao,
                FontSize = 30,
                Name = "TxtDescSalao",
                Foreground = (Brush)FindResource("Terciaria_DestaqueForeColor"),
                Margin = new Thickness(10, 0, 10, 0),
                Padding = new Thickness(10, 15, 0, 15),
                TextWrapping = TextWrapping.Wrap,
                TextAlignment = TextAlignment.Left,
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Left
            };
            grid.Children.Add(TxtDescSalao);
            Grid.SetRow(TxtDescSalao, 0);
            Grid.SetColumn(TxtDescSalao, 0);

            //Coloca grid no botao
            b.Content = grid;

            return b;
        }

        private void Registro_SelecionouSalao(Button xSelecionado)
        {
            this.GridScrollSaloes.Tag = xSelecionado;
            // Children[0] is the hidden TextBlock added first in RetornaGridRegistro_Salao.
            TextBlock TxtsalId = (TextBlock)((Grid)xSelecionado.Content).Children[0];
            // The id comes from the Tag, so the "all halls" entry sets the filter from a null Tag.
            salaoId = Converte.CGuid(TxtsalId.Tag);
            Salao = TxtsalId.Text;
            // The reload runs before the picker is closed, blocking until the new list is built.
            Registro_Localizar(false).GetAwaiter().GetResult();
            Registro_Fechar_PesquisaSalao();
        }

        /// <summary>
        /// Resetting this.Tag returns the keyboard to the main list.
        /// </summary>
        private void Registro_Fechar_PesquisaSalao()
        {
            MdlMostrarSaloes.Visibility = Visibility.Collapsed;
            this.Tag = null;
        }
        #endregion

        #region Detalhe
        /// <summary>
        /// Clearing MdlDetalharPedido.Tag leaves nothing to import until another order is opened.
        /// </summary>
        private void Registro_Fechar_Detalhe()
        {
            MdlDetalharPedido.Visibility = Visibility.Collapsed;
            MdlDetalharPedido.Tag = null;
            this.Tag = null;
        }
        #endregion

        #endregion

        #region Eventos
        /// <summary>
        /// Picks a base size by width, 1400x1100 above 1600 wide or 1280x780 otherwise, then
        /// stretches one side by how far the window's aspect ratio departs from the base ratio.
        /// </summary>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!this.IsInitialized) return;
            if (!this.IsVisible) return;

            double MaxHeight, MaxWidth;

            if (this.ActualWidth > 1600)
            {
                MaxWidth = 1400;
                MaxHeight = 1100;
            }
            else
            {
                MaxWidth = 1280;
                MaxHeight = 780;
            }

            double MaxRatio = (MaxWidth / MaxHeight);
            // At 1920x1080 the ratio 1.778 exceeds 1.273, so the width becomes 1400 × 1.505 ≈ 2107
            // with height 1100; at 1024x768 the ratio 1.333 is below 1.641, so the height becomes
            // 780 × 1.308 ≈ 1020 with width 1280.
            if ((this.ActualWidth / this.ActualHeight) > MaxRatio)
            {
                // Adjust Width
                BrdLayout.Width = (MaxWidth) * (1 + ((this.ActualWidth / this.ActualHeight) - MaxRatio));
                BrdLayout.Height = MaxHeight;
            }
            else
            {
                // Adjust Height
                BrdLayout.Width = (MaxWidth);
                BrdLayout.Height = MaxHeight * (1 + (MaxRatio - (this.ActualWidth / this.ActualHeight)));
            }
        }

        private void BtnFechar_Click(object sender, EventArgs e)
        {
            FecharTela?.Invoke();
        }

        private void RdComandas_Click(object sender, RoutedEventArgs e)
        {
            // Reloads the list for the newly checked view.
            Registro_Localizar(false).GetAwaiter().GetResult();
        }

        private void BtnImportarPedido_Click(object sender, RoutedEventArgs e)
        {
            Registro_ImportarPedido();
        }

        private void BtnSelecionarSalao_Click(object sender, RoutedEventArgs e)
        {
            Registro_AbrirPesquisaSalao();
        }

        private void BtnSalaoConfirmar_Click(object sender, RoutedEventArgs e)
        {
            // Confirms the highlighted hall stored in GridScrollSaloes.Tag.
            Registro_SelecionouSalao((Button)this.GridScrollSaloes.Tag);
        }

        private void BtnVoltarSalao_Click(object sender, RoutedEventArgs e)
        {
            Registro_Fechar_PesquisaSalao();
        }

        private void btnSelecionarSalao_Click(object sender, RoutedEventArgs e)
        {
            Registro_SelecionouSalao(((Button)sender));
        }

        private void BtnVoltarDetalhe_Click(object sender, RoutedEventArgs e)
        {
            Registro_Fechar_Detalhe();
        }

        private void btnMesaComanda_Click(object sender, RoutedEventArgs e)
        {
            Registro_DetalharMesaComanda((Button)sender);
        }
        #endregion

        /// <summary>
        /// Reads the hidden first child of a tile: a table whose orders have no tab codes opens its
        /// first order's items, a table with tab codes lists those tabs, and a single order is
        /// fetched again by id.
        /// </summary>
        private void Registro_DetalharMesaComanda(Button botao)
        {
            Configuracoes.MostrarCarregando("Procurando Pedidos", "Estamos procurando os pedidos que se encaixam no filtro escolhido");
            try
            {
                // Children[0] of the tile grid is the hidden TextBlock added first in
                // RetornaGridReg_Pedido.
                var txtId = (TextBlock)((Grid)(botao.Content)).Children[0];
                string[] tags = txtId.Tag.ToString().Split('|');
                // Any other number of parts, for example when the serialized data itself contains
                // '|', makes the method return without opening anything.
                if (tags.Length != 2) return;

                // The first part is the isMesa flag written as "True" or "False".
                if (Converte.CBool(tags[0]))
                {
                    List<PedidoDadosProcessadoResponse> dadosMesa = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PedidoDadosProcessadoResponse>>(tags[1]);
                    // Only the first entry of the table group is looked at when choosing between a
                    // single order and the tab list.
                    if (dadosMesa.First().Pedidos.All(x => string.IsNullOrWhiteSpace(x.CodigoComanda)))
                    {
                        Registro_DetalharPedido(dadosMesa.First().Pedidos.First().Id);
                    }
                    else
                    {
                        Registro_DetalharComandas(dadosMesa);
                    }

                }
                else
                {
                    // Only the id of the snapshot is used; the order itself is fetched again so
                    // the details are current.
                    PedidoResponse dadosPedido = Newtonsoft.Json.JsonConvert.DeserializeObject<PedidoResponse>(tags[1]);
                    Registro_DetalharPedido(dadosPedido.Id);
                }
            }
            catch (Exception ex)
            {
                // After an error the panel is hidden and the keyboard returns to the main list.
                Configuracoes.MostrarMensagem("Detalhar pedido", $"Ocorreu um erro ao detalhar o pedido \n{ex.Message}", Mensagem.TpMensagem.Erro);
                MdlDetalharPedido.Visibility = Visibility.Collapsed;
                this.Tag = null;
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Fetches the order, keeps it in MdlDetalharPedido.Tag for import, lists its final and
        /// available products and sums quantity, service charge and total including service.
        /// </summary>
        private void Registro_DetalharPedido(Guid pedidoId)
        {
            try
            {
                Configuracoes.MostrarCarregando("Detalhamento do Pedido", "Carregando detalhamento do pedido");
                if (!PedidosTouchone.CheckForInternetConnection(10000))
                {
                    Configuracoes.MostrarMensagem("Pedidos Touchone", "Sem conectividade com a internet. Ação cancelada.", Mensagem.TpMensagem.Alerta);
                    this.FecharTela?.Invoke();
                    return;
                }
                // The panel is shown before the fetch, so a failed fetch leaves it visible with
                // the previous contents after the error message.
                MdlDetalharPedido.Visibility = Visibility.Visible;

                // The fetched order stored in Tag is what Registro_ConfirmarImportacao imports.
                PedidoResponse dadosPedido = PedidosTouchone.GetPedido(pedidoId, true).GetAwaiter().GetResult();
                MdlDetalharPedido.Tag = dadosPedido;


                GridControleProdutos.Children.Clear();

                txtItens.Text = "0";
                txtQuantidade.Text = "0,000";
                txtTotal.Text = "0,00";

                Decimal Quantidade = 0;
                Decimal Total = 0;
                Decimal Taxa = 0;

                string cliente = "";
                // The document is shown formatted unless it is empty or equals the fixed value
                // compared here.
                if (!string.IsNullOrWhiteSpace(dadosPedido.Cliente?.CpfCnpj) && dadosPedido.Cliente.CpfCnpj != "99999999000191")
                {
                    cliente = Funcoes.FormataDocumento(dadosPedido.Cliente.CpfCnpj);
                }

                // The name is appended unless empty or "Consumidor", so the result is "doc -
                // name", just one of them, or "Não informado".
                if (!string.IsNullOrWhiteSpace(dadosPedido.Cliente?.RazaoSocial) && dadosPedido.Cliente.RazaoSocial != "Consumidor")
                {
                    if (!string.IsNullOrWhiteSpace(cliente))
                        cliente += " - ";
                    cliente += dadosPedido.Cliente.RazaoSocial;
                }

                if (string.IsNullOrWhiteSpace(cliente))
                    cliente = "Não informado";

                TxtCliente.Text = $"Cliente: {cliente}";
                TxtVendedor.Text = $"Operador: {(string.IsNullOrWhiteSpace(dadosPedido.Operador) ? "Não informado" : dadosPedido.Operador)}";

                //Monta Campos/Produtos
                foreach (var i in dadosPedido.Produtos.Where(x => x.IndFin && x.Status.Codigo == TipoMotivoCancelamentoEnum.Disponivel))
                {
                    // Each product gets its own row in the detail list.
                    RowDefinition row = new RowDefinition();
                    GridControleProdutos.RowDefinitions.Add(row);

                    Button b = RetornaGridReg_Item(i.Id, TrartarString.NullIfDefault(i.CodigoBarra) ?? i.Plu, i.Descricao, i.Vendedor, i.Quantidade, i.ValorUnitario, i.ValorTotal, i.Status.Codigo, i.SystemInsertDate);
                    GridControleProdutos.Children.Add(b);
                    Grid.SetRow(b, GridControleProdutos.RowDefinitions.Count - 1);
                    Grid.SetColumn(b, 0);

                    // Total adds the service value to each product's value, while the item count
                    // and quantity cover the same filtered products.
                    Taxa += i.ValorTotalServico;
                    Quantidade += i.Quantidade;
                    Total += i.ValorTotal + i.ValorTotalServico;
                }
                // The item count repeats the product filter used by the loop, so it matches the
                // rows shown.
                txtItens.Text = Converte.CString(dadosPedido.Produtos.Where(x => x.IndFin && x.Status.Codigo == TipoMotivoCancelamentoEnum.Disponivel).Count());
                txtTotal.Text = Converte.CStringDecimal(Total, Configuracoes.Casas_Valor);
                txtQuantidade.Text = Converte.CStringDecimal(Quantidade, Configuracoes.Casas_Qtde);
                txtTaxa.Text = Taxa.ToString("F" + Configuracoes.Casas_Valor);

                // The keyboard passes to the detail branch only after a successful load.
                this.Tag = ScrollProdutos;
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Detalhamento do Pedido", $"Ocorreu um erro ao carregar o pedido. Detalhe: {ex.Message}", Mensagem.TpMensagem.Erro);
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }

        private void Registro_DetalharComandas(List<PedidoDadosProcessadoResponse> dadosMesa)
        {
            // Setting IsChecked in code does not raise Click, so RdComandas_Click does not reload
            // the list and replace these tabs.
            this.RdComandas.IsChecked = true;
            // The header names the table from the first order of the first entry.
            this.lblComandaMesa.Text = $"Comandas da Mesa: {dadosMesa.First().Pedidos.First().MesaCodigo}";
            lblComandaMesa.Visibility = Visibility.Visible;

            // Clears the table tiles without a placeholder before the tabs are added.
            Registro_LimparGrid_Comanda(false);

            Int32 xEmAtendimento = 0;
            Int32 xOciosas = 0;
            // Every order of every entry in the table group becomes its own tab tile.
            foreach (var xp in dadosMesa.SelectMany(x => x.Pedidos))
            {
                xEmAtendimento++;
                Boolean ociosa = DateTime.Now > xp.SystemUpdateDate.AddMinutes(TorleRix.Util.Converte.ToInt(tempoInativo));
                if (ociosa)
                    xOciosas++;

                RowDefinition row = new RowDefinition();
                GridScrollPedidos.RowDefinitions.Add(row);

                // Unlike the main Comandas view, this total leaves out the service charge.
                Button btnComanda = RetornaGridReg_Pedido(
                    xp.ComandaId.GetValueOrDefault(),
                    xp.CodigoPedido,
                    xp.CodigoComanda,
                    xp.Cliente.NomeFantasia,
                    xp.StatusPedido.Codigo,
                    xp.SystemInsertDate,
                    xp.SystemUpdateDate,
                    xp.Produtos
                        .Where(x => x.IndFin && x.Status.Codigo == TipoMotivoCancelamentoEnum.Disponivel)
                        .Sum(y => y.ValorTotal),
                    xp.QuantidadePessoas ?? 1,
                    ociosa,
                    false,
                    xp
                    );
                GridScrollPedidos.Children.Add(btnComanda);
                Grid.SetRow(btnComanda, GridScrollPedidos.RowDefinitions.Count - 1);
                Grid.SetColumn(btnComanda, 0);
            }

            TxtEmAtendimento.Text = xEmAtendimento.ToString();
            TxtOciosas.Text = xOciosas.ToString();

            //Foco no primeiro registro
            if (GridScrollPedidos.Children.Count > 0)
            {
                //Organiza Grid
                Registro_OrganizarGrid();

                DispatcherTimer timegrid = new DispatcherTimer();
                timegrid.Tick += (s, ev) =>
                {
                    Registro_OrganizarGrid();
                    ((DispatcherTimer)s).Stop();
                };

                timegrid.Interval = new TimeSpan(0, 0, 0, 0, 1);
                timegrid.Start();

                Button probrd = ((Button)GridScrollPedidos.Children[0]);

                DispatcherTimer timeout = new DispatcherTimer();
                this.GridScrollPedidos.Tag = probrd;

                timeout.Tick += (s, ev) =>
                {
                    Grid_PDV.AdicionaFocusRegistro(this.ScrollPedidos, this.GridScrollPedidos, probrd, true, this);
                    this.GridScrollPedidos.Tag = probrd;
                    ((DispatcherTimer)s).Stop();
                };

                timeout.Interval = new TimeSpan(0, 0, 0, 0, 1);
                timeout.Start();
            }
            else
            {
                Registro_LimparGrid_Comanda(true);
            }
        }

        /// <summary>
        /// Builds one product row: code, seller and time on top with quantity × unit price,
        /// description below, and the final value on the right.
        /// </summary>
        private Button RetornaGridReg_Item(Guid? xIdItem, String xCodigo, String xDescricao, string xVendedor, decimal xQtde, decimal xVUnCom, decimal xVProd, TipoMotivoCancelamentoEnum xIndStatus, DateTime xInsert)
        {

            Button b = new Button();
            b.Focusable = false;
            SolidColorBrush backgroundPausada = (SolidColorBrush)FindResource("Terciaria_DestaqueBackground");
            // A desaturated, darker colour marks items whose status is Indisponivel or
            // Desistencia.
            SolidColorBrush backgroundPausadaHover = new SolidColorBrush(JalviVan.Fit.Code.Configuracoes.Cor_PDV.AdicionarBrightness(JalviVan.Fit.Code.Configuracoes.Cor_PDV.AplicarSaturation(backgroundPausada.Color, 0M), -0.3M));

            b.Background = backgroundPausada;
            if (xIndStatus == TipoMotivoCancelamentoEnum.Indisponivel || xIndStatus == TipoMotivoCancelamentoEnum.Desistencia)
            {
                b.Background = backgroundPausadaHover;
            }

            b.Margin = new Thickness(0, 0, 0, 0);
            b.Padding = new Thickness(0);
            // Like the tiles, each row's Tag points to its container grid.
            b.Tag = GridProdutos;
            b.MinHeight = 64;
            b.Template = (ControlTemplate)FindResource("BotaoPadrao");
            b.OverridesDefaultStyle = true;
            b.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
            b.BorderThickness = new Thickness(3);
            b.Cursor = Cursors.Hand;
            b.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            b.VerticalContentAlignment = VerticalAlignment.Stretch;

            Grid grid = new Grid() { Margin = new Thickness(-1) };
            RowDefinition gridRow1 = new RowDefinition();
            gridRow1.Height = GridLength.Auto;
            grid.RowDefinitions.Add(gridRow1);

            RowDefinition gridRow2 = new RowDefinition();
            gridRow2.Height = new GridLength(1, GridUnitType.Star);
            grid.RowDefinitions.Add(gridRow2);

            RowDefinition gridRow3 = new RowDefinition();
            gridRow3.Height = GridLength.Auto;
            grid.RowDefinitions.Add(gridRow3);

            // The item id is kept on the inner grid's Tag.
            grid.Tag = xIdItem;

            ColumnDefinition gridCol1 = new ColumnDefinition();
            gridCol1.Width = GridLength.Auto;
            ColumnDefinition gridCol2 = new ColumnDefinition();
            gridCol2.Width = new GridLength(1, GridUnitType.Star);
            ColumnDefinition gridCol3 = new ColumnDefinition();
            gridCol3.Width = new GridLength(1, GridUnitType.Star);
            ColumnDefinition gridCol4 = new ColumnDefinition();
            gridCol4.Width = new GridLength(60, GridUnitType.Pixel);
            ColumnDefinition gridCol5 = new ColumnDefinition();
            gridCol5.Width = new GridLength(60, GridUnitType.Pixel);

            // The layout uses three columns: auto for the code line, then two equal columns for
            // quantity and value.
            grid.ColumnDefinitions.Add(gridCol1);
            grid.ColumnDefinitions.Add(gridCol2);
            grid.ColumnDefinitions.Add(gridCol3);


            TextBlock TxtIdRe = new TextBlock();
            // An empty code is shown as "Sem Código".
            string codigoStr = xCodigo;
            if (string.IsNullOrEmpty(xCodigo))
            {
                codigoStr = "Sem Código";
            }

            TxtIdRe.Inlines.Add(new Run("Cód: "));
            TxtIdRe.Inlines.Add(new Bold(new Run(codigoStr)));

            TxtIdRe.Inlines.Add(new Run(" - Vendedor: "));

            var vendedor = xVendedor;
            // Sellers longer than 10 characters are cut, for example "ABCDEFGHIJKL" becomes
            // "ABCDEFGHIJ..."; trailing spaces are trimmed before the ellipsis and the tooltip
            // keeps the full name.
            if (vendedor?.Length > 10)
                vendedor = vendedor.Substring(0, 10).Trim() + "...";

            TxtIdRe.Inlines.Add(new Bold(new Run(vendedor)));
            b.ToolTip = $"Vendedor: {xVendedor}";

            TxtIdRe.Inlines.Add(new Run(" - Horário: "));
            // Shows the time the item was added, in 24-hour hours and minutes.
            TxtIdRe.Inlines.Add(new Bold(new Run(xInsert.ToString("HH:mm"))));

            TxtIdRe.Foreground = (SolidColorBrush)FindResource("Terciaria_DestaqueForeColor");
            TxtIdRe.TextWrapping = TextWrapping.NoWrap;
            TxtIdRe.FontSize = 16;
            TxtIdRe.Margin = new Thickness(10, 10, 10, 0);
            TxtIdRe.VerticalAlignment = VerticalAlignment.Bottom;
            TxtIdRe.TextTrimming = TextTrimming.CharacterEllipsis;
            grid.Children.Add(TxtIdRe);

            TextBlock TxtDescProd = new TextBlock();
            TxtDescProd.Text = xDescricao.ToString();
            TxtDescProd.VerticalAlignment = VerticalAlignment.Top;
            TxtDescProd.Margin = new Thickness(10, -5, 10, 0);
            TxtDescProd.FontSize = 18;
            TxtDescProd.FontWeight = FontWeights.Bold;
            TxtDescProd.Foreground = (SolidColorBrush)FindResource("Terciaria_DestaqueForeColor");
            TxtDescProd.VerticalAlignment = VerticalAlignment.Center;
            TxtDescProd.TextWrapping = TextWrapping.NoWrap;
            TxtDescProd.TextTrimming = TextTrimming.CharacterEllipsis;
            grid.Children.Add(TxtDescProd);

            TextBlock TxtQtde = new TextBlock();
            // For example "2,000 x 5,00" using the configured quantity decimals.
            TxtQtde.Text = $"{Converte.CStringDecimal(xQtde, Configuracoes.Casas_Qtde)} x {Configuracoes.RetornaValor(xVUnCom)}";
            TxtQtde.FontSize = 16;
            TxtQtde.Margin = new Thickness(10, 10, 10, 0);
            TxtQtde.Foreground = (SolidColorBrush)FindResource("Terciaria_DestaqueForeColor");
            TxtQtde.VerticalAlignment = VerticalAlignment.Bottom;
            TxtQtde.TextWrapping = TextWrapping.NoWrap;
            TxtQtde.TextTrimming = TextTrimming.CharacterEllipsis;
            TxtQtde.TextAlignment = TextAlignment.Right;
            grid.Children.Add(TxtQtde);

            TextBlock TxtLabelValor = new TextBlock();
            TxtLabelValor.Text = "Valor Final";
            TxtLabelValor.FontSize = 12;
            TxtLabelValor.Foreground = (SolidColorBrush)FindResource("Terciaria_ForeColor");
            TxtLabelValor.Margin = new Thickness(10, -20, 10, 0);
            TxtLabelValor.TextWrapping = TextWrapping.NoWrap;
            TxtLabelValor.HorizontalAlignment = HorizontalAlignment.Right;
            TxtLabelValor.VerticalAlignment = VerticalAlignment.Top;
            TxtLabelValor.TextTrimming = TextTrimming.CharacterEllipsis;
            grid.Children.Add(TxtLabelValor);

            TextBlock TxtVProd = new TextBlock();
            TxtVProd.Text = Configuracoes.RetornaValor(xVProd);
            TxtVProd.FontSize = 24;
            TxtVProd.Margin = new Thickness(10, -10, 10, 0);
            TxtVProd.Foreground = (SolidColorBrush)FindResource("Terciaria_DestaqueForeColor");
            TxtVProd.VerticalAlignment = VerticalAlignment.Top;
            TxtVProd.TextWrapping = TextWrapping.NoWrap;
            TxtVProd.TextTrimming = TextTrimming.CharacterEllipsis;
            TxtVProd.TextAlignment = TextAlignment.Right;
            TxtVProd.FontWeight = FontWeights.Bold;
            grid.Children.Add(TxtVProd);

            TextBlock TxtStatus = new TextBlock();
            // Status and raw quantity are kept as hidden text blocks.
            TxtStatus.Text = xIndStatus.ToString();
            TxtStatus.Visibility = Visibility.Collapsed;
            grid.Children.Add(TxtStatus);

            TextBlock TxtQericaoaP = new TextBlock();
            TxtQericaoaP.Text = xQtde.ToString();
            TxtQericaoaP.Visibility = Visibility.Collapsed;
            grid.Children.Add(TxtQericaoaP);

            /*
             * Coloca Posição dos campos no Grid
             */
            Grid.SetColumn(TxtDescProd, 0);
            // The description spans the first two columns of row 1, below the code line.
            Grid.SetRow(TxtDescProd, 1);
            Grid.SetColumnSpan(TxtDescProd, 2);

            Grid.SetColumn(TxtIdRe, 0);
            Grid.SetRow(TxtIdRe, 0);

            Grid.SetColumn(TxtQtde, 1);
            Grid.SetRow(TxtQtde, 0);

            Grid.SetRow(TxtLabelValor, 1);
            Grid.SetColumn(TxtLabelValor, 2);

            Grid.SetRow(TxtVProd, 1);
            Grid.SetColumn(TxtVProd, 2);


            //Coloca grid no botao
            b.Content = grid;

            return b;
        }
    }

}
