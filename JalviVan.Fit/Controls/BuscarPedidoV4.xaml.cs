/*
 * Searches pending movements from the last 30 days by order number, customer document or customer
 * name, and shows each match as a clickable row whose choice is reported through an event.
 * Registro_LocalizarPedidos builds one filter from the text box and the checked radio button,
 * queries through Retaguarda, stores the XML in QueryResultado and calls
 * Registro_PreencherPedidos. That method rebuilds GridScrollPedidos with one button per MovDados
 * element, each made by RetornaGridReg_Pedidos. GridScrollPedidos.Tag holds the currently
 * highlighted row button, or null when none is highlighted. ManipulaTeclaForm drives the control
 * from the keyboard, and the Digitou flag decides whether Enter searches again or selects the
 * highlighted row.
 */
using JalviVan.Fit.Classe;
using static JalviVan.Fit.Classe.code.clSync;
using JalviVan.Fit.Code;
using TorleRix.Util;
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Runtime.InteropServices;


namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interaction logic for BuscarPedidoV4.xaml
    /// </summary>
    public partial class BuscarPedidoV4 : UserControl
    {


        #region Propriedades 
        /// <summary>
        /// Raised when Escape is pressed, or the cancel button clicked, while the filter box is
        /// already empty.
        /// </summary>
        public delegate void Fechar();
        /// <summary>
        /// Raised with -1 after a search that returned results, and with 2 when the filter box is
        /// clicked or touched.
        /// </summary>
        public delegate void TecladoVirtual(int xTpTeclado);
        /// <summary>
        /// Receives the row's mov_idMov converted with Converte.CGuid, plus the MovDados element
        /// the row was built from.
        /// </summary>
        public delegate void Selecionou(Guid? xId_Produto,XElement xr);

        public int IdCadastro { get; set; }

        public string Filtro_CodProduto { get; set; }
        public int Filtro_IdProduto { get; set; }
        public string Filtro_DescProduto { get; set; }

        public event Selecionou OnSelecionou;
        public event TecladoVirtual OnTecladoVirtual;
        public event Fechar OnFechar;

        /// <summary>
        /// XML result of the last search; null means nothing was returned. Its MovDados children
        /// become the rows, and Up/Down navigation is enabled only while it has any.
        /// </summary>
        public XElement QueryResultado;
        /// <summary>
        /// True when the filter text or search mode changed since the last fill; Enter then runs a
        /// new search instead of selecting the highlighted row. Set back to false at the end of
        /// Registro_PreencherPedidos.
        /// </summary>
        private bool Digitou;
        #endregion

        #region Métodos
        /// <summary>
        /// Puts the control back in document mode with an empty filter and a placeholder message;
        /// Digitou is set so the next Enter searches.
        /// </summary>
        public void Registro_Limpar()
        {
            Digitou = true;
            TxtFiltro.Text = string.Empty;
             RdDocumento.IsChecked = true;

            Registro_LimparGrid_Pedidos(true, "Clique em Buscar para Visualizar os movimentos Pendentes");
        }

        /// <summary>
        /// Removes every row. With xSemRegistro true it adds one non-focusable button carrying
        /// xMensagem and clears Tag so no row counts as highlighted; with false the grid is left
        /// empty and Tag is not touched.
        /// </summary>
        private void Registro_LimparGrid_Pedidos(bool xSemRegistro, string xMensagem)
        {
                GridScrollPedidos.Children.Clear();
                GridScrollPedidos.RowDefinitions.Clear();

                if (xSemRegistro)
                {
                    GridScrollPedidos.Tag =  null;


                    RowDefinition rw = new RowDefinition();
                    GridScrollPedidos.RowDefinitions.Add(rw);

                    Button brdsempedido = new Button();
                    brdsempedido.Name = "BrdSemPedido";
                    brdsempedido.Background = (Brush)FindResource("Terciaria_Background");

                    brdsempedido.Focusable= false;

                    brdsempedido.Margin = new Thickness(0, 0, 2, 0);
                    brdsempedido.Padding = new Thickness(20);
                    brdsempedido.Tag = GridScrollPedidos;
                    brdsempedido.Template = (ControlTemplate)FindResource("BotaoPadrao");
                    brdsempedido.OverridesDefaultStyle = true;
                    brdsempedido.VerticalContentAlignment = VerticalAlignment.Center;
                    brdsempedido.HorizontalContentAlignment = HorizontalAlignment.Center;



                    TextBlock txtsempedido = new TextBlock();
                    txtsempedido.Foreground = (Brush)FindResource("Terciaria_ForeColor");
                    txtsempedido.FontSize = 24;


                    txtsempedido.Inlines.Add(new Run(xMensagem));
                    txtsempedido.TextAlignment = TextAlignment.Center;
                    txtsempedido.HorizontalAlignment = HorizontalAlignment.Center;
                    brdsempedido.Content = txtsempedido;

                    GridScrollPedidos.Children.Add(brdsempedido);
                    Grid.SetRow(brdsempedido, GridScrollPedidos.RowDefinitions.Count - 1);
                    Grid.SetColumn(brdsempedido, 0);
                }

        }

     
        /// <summary>
        /// Shows the loading overlay, runs the query and then fills the grid or shows a message.
        /// Any exception only hides the overlay and leaves the grid unchanged.
        /// </summary>
        public void Registro_LocalizarPedidos()
        {
            try
            {
                Configuracoes.MostrarCarregando("Procurando Pedidos", "Estamos Procurando os Pedidos que mais se adequam ao Filtro Escolhido", null, false);


                int? xIdPedido_Retaguarda;
                xIdPedido_Retaguarda = null;

                string xdoc = string.Empty;
                string xnom = string.Empty;

                // Only one filter is filled, chosen by the checked radio button. For a name search
                // each space becomes a wildcard after a trailing space is added, e.g. "joao silva"
                // becomes "joao silva " and then "joao%silva%".
                if (Converte.CBool(RdPedido.IsChecked))
                    xIdPedido_Retaguarda = Converte.CIntNullable(TxtFiltro.Text);
                else
                    if (Converte.CBool(RdDocumento.IsChecked))
                    xdoc = Converte.ToAlphaNumericString(TxtFiltro.Text);
                else
                    xnom = (TxtFiltro.Text + " ").Replace(" ", "%");




                // A blank document filter skips validation and searches without a document; only
                // non-blank text must pass Funcoes.ValidaDocumento.
                if (Converte.CBool(RdDocumento.IsChecked) && !string.IsNullOrWhiteSpace(TxtFiltro.Text) && !Funcoes.ValidaDocumento(xdoc))
                {
                    Configuracoes.OcultarCarregando();
                    Configuracoes.MostrarMensagem("Validação de Documento", "O CPF ou CNPJ Digitados não são Válidos", Mensagem.TpMensagem.Alerta);
                    // Returns after hiding the loading overlay opened above.
                    return;
                }


                var clRet = new Retaguarda(Configuracoes.Chave, Configuracoes.Dominio, Configuracoes.WsRetaguarda)
                {
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    Id_Master = Configuracoes.Id_Master,
                    StringConexao = Configuracoes.StringConexao
                };

                 // The date window runs from 30 days before now to one day after now, so movements
                 // dated later today are included.
                 QueryResultado = clRet.Registro_RetornarMovimentacoes(DateTime.Now.AddDays(-30), DateTime.Now.AddDays(1), null, Code.Configuracoes.TpMovImportacaoV4, xIdPedido_Retaguarda, xdoc, xnom, 0, null, null, Code.Configuracoes.Id_Master);

             
                // The overlay is hidden before the result is checked, so each path below runs with
                // it closed.
                Configuracoes.OcultarCarregando();

                // RetNumero 1 is handled as a failed query, and RetTexto is shown inside the grid.
                if (clRet.RetNumero == 1)
                {
                    Registro_LimparGrid_Pedidos(true, "Erro ao Consultar Movimentações. Detalhe:" + clRet.RetTexto);
                    return;
                }


                if (QueryResultado == null)
                    Registro_LimparGrid_Pedidos(true, "Nenhum movimento no filtro selecionado foi Encontrado.");
                else
                {
                    // The grid is emptied without a placeholder, because Registro_PreencherPedidos
                    // appends rows and does not clear it.
                    Registro_LimparGrid_Pedidos(false, "");
                    OnTecladoVirtual?.Invoke(-1);
                    Registro_PreencherPedidos();
                }

            }
            catch
            {
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Appends one row per MovDados element to the grid. The caller must clear the grid first,
        /// as Registro_LocalizarPedidos does. Any exception, such as a missing attribute, replaces
        /// the grid with the not-found message.
        /// </summary>
        public void Registro_PreencherPedidos()
        {
            try
            {
                if (QueryResultado == null)
                    return;

                // The previous highlight is removed through Grid_PDV before the rows are rebuilt.
                if (GridScrollPedidos.Tag != null)
                    Configuracoes.Grid_PDV.RetiraFocusRegistro((Button)GridScrollPedidos.Tag);

                GridScrollPedidos.Tag = null;

                // Counts every descendant element, not only MovDados, so zero means the root has
                // no child elements at all.
                var xTotal = QueryResultado.Descendants().Count();

                if (xTotal == 0)
                {
                    Registro_LimparGrid_Pedidos(true, "Nenhum movimento no filtro selecionado foi Encontrado.");
                }
                else
                {
                    // Rows are ordered newest first by mov_dhEmi. Reading .Value on a missing
                    // attribute throws and ends in the catch below.
                    foreach (var r in   QueryResultado.Elements("MovDados").OrderByDescending(n => Converte.CDateNullable(n.Attribute("mov_dhEmi").Value)))
                    {
                        RowDefinition rw = new RowDefinition();
                        GridScrollPedidos.RowDefinitions.Add(rw);

                        var btngrid = RetornaGridReg_Pedidos(r,
                         r.Attribute("mov_idMov").Value,
                  r.Attribute("mov_nNf").Value,
                  Converte.CDateNullable(r.Attribute("mov_dhEmi").Value),
                  r.Attribute("dest_doc").Value,
                   r.Attribute("dest_xNome").Value,

                   Converte.CInt(r.Attribute("tot_qtdItens").Value),

                 Converte.CDecimalAtributo(r.Attribute("tot_vNF"), Configuracoes.Casas_Valor));



                        GridScrollPedidos.Children.Add(btngrid);
                        Grid.SetRow(btngrid, GridScrollPedidos.RowDefinitions.Count - 1);
                        Grid.SetColumn(btngrid, 0);
                    }



                    // The first, newest row becomes the highlighted one. Tag is set at once so
                    // Enter can select it, and the timer then calls AdicionaFocusRegistro on a
                    // later dispatcher tick. The timer stops itself in its first tick, so this
                    // runs once.
                    if (GridScrollPedidos.Children.Count > 0)
                    {
                        var probrd = (Button)GridScrollPedidos.Children[0];

                        GridScrollPedidos.Tag = probrd;
                        System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();
                        timer.Tick += (s, ev) =>
                        {
                            Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollPedidos, GridScrollPedidos, probrd, true, this);
                            GridScrollPedidos.Tag = probrd;
                            ((System.Windows.Threading.DispatcherTimer)s).Stop();
                        };
                        timer.Interval = new TimeSpan(0, 0, 0, 0, 1); //1ms
                        timer.Start();
                    }
                }
                // Clearing the flag makes the next Enter select the highlighted row instead of
                // searching again.
                Digitou = false;
            }
            catch { Registro_LimparGrid_Pedidos(true, "Nenhum movimento no filtro selecionado foi Encontrado."); }
        }



        /// <summary>
        /// Builds one row: a button holding a four-column grid with order number, date, customer
        /// plus item count, and value. The hidden id TextBlock must stay the first child added,
        /// because Registro_SelecionouPedido reads Children[0].
        /// </summary>
        private Button RetornaGridReg_Pedidos(XElement xr, string xIdPedido, string xPedido, DateTime? xData, string xDoc, string xNomeCliente, int xQtdItens, decimal xVProd)
        {
            Button brdpedido = new Button();
            // Dashes are removed because a WPF Name must be a valid identifier. The prefix keeps
            // an id that starts with a digit from making an invalid name.
            brdpedido.Name = "BrdPed" + xIdPedido.Replace("-", "");
            brdpedido.Focusable = false;
            brdpedido.Background = (Brush)FindResource("Terciaria_Background");

            brdpedido.Margin = new Thickness(0, 0, 4, 4);
            brdpedido.Padding = new Thickness(0, 0, 0, 0);
            brdpedido.MinHeight = 60;
            brdpedido.Tag = GridScrollPedidos;
            brdpedido.Template = (ControlTemplate)FindResource("BotaoPadrao");
            brdpedido.OverridesDefaultStyle = true;

            brdpedido.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#00FFFFFF");
            brdpedido.BorderThickness = new Thickness(0);
            brdpedido.ToolTip = "Clique para importar este registro para a venda";
            brdpedido.Cursor = System.Windows.Input.Cursors.Hand;
            brdpedido.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            brdpedido.VerticalContentAlignment = VerticalAlignment.Stretch;
            // A click selects the row via btn_Click, the same path Enter takes.
            brdpedido.Click += new RoutedEventHandler(btn_Click);

            Grid grdpedido = new Grid();
            grdpedido.Margin = new Thickness(-1);
            RowDefinition row1 = new RowDefinition();
            row1.Height = new GridLength(1, GridUnitType.Star);

            grdpedido.RowDefinitions.Add(row1);



            ColumnDefinition nwcol = new ColumnDefinition();
            nwcol.Width = GridLength.Auto;
            nwcol.MinWidth = 80;

            ColumnDefinition col0 = new ColumnDefinition();
            col0.Width = GridLength.Auto;
            col0.MinWidth = 120;

            ColumnDefinition col1 = new ColumnDefinition();
            col1.Width = new GridLength(1, GridUnitType.Star);

            ColumnDefinition col2 = new ColumnDefinition();
            col2.Width = GridLength.Auto;
            col2.MinWidth = 100;





            grdpedido.ColumnDefinitions.Add(nwcol);
            grdpedido.ColumnDefinitions.Add(col0);
            grdpedido.ColumnDefinitions.Add(col1);
            grdpedido.ColumnDefinitions.Add(col2);
            #region ID_PEDIDO
            TextBlock txtidped = new TextBlock();

            txtidped.Text = xIdPedido;
            // The source MovDados element is kept in Tag so the selection event can pass it on.
            txtidped.Tag = xr;
            txtidped.Visibility = Visibility.Collapsed;

            grdpedido.Children.Add(txtidped);
            #endregion

            #region PEDIDO
            TextBlock txtped = new TextBlock();

            txtped.Inlines.Add(new Bold(new Run(xPedido)));
            txtped.Foreground = (Brush)FindResource("Terciaria_DestaqueForeColor");
            txtped.TextAlignment = TextAlignment.Left;
            txtped.VerticalAlignment = VerticalAlignment.Center;
            txtped.Margin = new Thickness(15, 0, 10, 0);
            txtped.FontSize = 26;

            grdpedido.Children.Add(txtped);
            #endregion

            #region DATA
            TextBlock txtdt = new TextBlock();

            // Movements from today show only the time, older ones the day; the tooltip always
            // shows both. A null date throws here and is caught by the caller.
            if (xData.Value.Date == DateTime.Today)
                txtdt.Text = xData.Value.ToString("HH:mm");
            else
                txtdt.Text = xData.Value.ToString("dd/MM/yyyy");

            txtdt.ToolTip = xData.Value.ToString("dd/MM/yyyy HH:mm:ss");
            txtdt.FontSize = 19;
            txtdt.Foreground = (Brush)FindResource("Terciaria_ForeColor");
            txtdt.Margin = new Thickness(20, 0, 10, 0);
            txtdt.TextAlignment = TextAlignment.Left;
            txtdt.VerticalAlignment = VerticalAlignment.Center;


            grdpedido.Children.Add(txtdt);
            #endregion

            #region CLIENTE
            TextBlock txtcli = new TextBlock();

            // An empty customer name is shown as "Consumidor".
            txtcli.Text = string.IsNullOrEmpty(xNomeCliente) ? "Consumidor" : xNomeCliente;

            txtcli.FontSize = 19;
            txtcli.Foreground = (Brush)FindResource("Terciaria_ForeColor");
            txtcli.Margin = new Thickness(20, 0, 10, 0);
            txtcli.TextWrapping = TextWrapping.NoWrap;
            txtcli.TextTrimming = TextTrimming.CharacterEllipsis;

            txtcli.VerticalAlignment = VerticalAlignment.Center;

            grdpedido.Children.Add(txtcli);
            #endregion

            #region qtditens
            TextBlock txtitens = new TextBlock();

            // 0 gives "Nenhum Item", 1 gives "1 Item", and 5 gives "5 Itens".
            txtitens.Text = xQtdItens == 0 ? "Nenhum Item" : xQtdItens == 1 ? "1 Item" : xQtdItens.ToString() + " Itens";

            txtitens.FontSize = 19;
            txtitens.Foreground = (Brush)FindResource("Terciaria_ForeColor");
            txtitens.Margin = new Thickness(0, 0, 15, 0);
            txtitens.TextAlignment = TextAlignment.Right;
            txtitens.TextWrapping = TextWrapping.NoWrap;
            txtitens.TextTrimming = TextTrimming.CharacterEllipsis;

            txtitens.VerticalAlignment = VerticalAlignment.Center;

            grdpedido.Children.Add(txtitens);
            #endregion

            #region VPROD
            TextBlock txtprd = new TextBlock();


            txtprd.Text = Configuracoes.RetornaValor(xVProd, 2);

            txtprd.FontWeight = FontWeights.Bold;
            txtprd.FontSize = 26;
            txtprd.Foreground = (Brush)FindResource("Terciaria_DestaqueForeColor");
            txtprd.Margin = new Thickness(10, 0, 10, 0);
            txtprd.TextAlignment = TextAlignment.Right;
            txtprd.TextWrapping = TextWrapping.NoWrap;
            txtprd.TextTrimming = TextTrimming.CharacterEllipsis;
            txtprd.VerticalAlignment = VerticalAlignment.Center;

            grdpedido.Children.Add(txtprd);
            #endregion

            // Every text sits in the single row. The hidden id TextBlock keeps the default cell.
            Grid.SetRow(txtped, 0);
            Grid.SetRow(txtdt, 0);

            Grid.SetRow(txtcli, 0);
            Grid.SetRow(txtitens, 0);
            Grid.SetRow(txtprd, 0);

            //BRD 1
            Grid.SetColumn(txtped, 0);

            Grid.SetColumn(txtdt, 1);

       
            //BRD 2
            Grid.SetColumn(txtcli, 2);
            // The customer name spans columns 2 and 3, so it shares space with the right-aligned
            // item count in column 2 and the value in column 3; its ellipsis trimming shortens
            // long names.
            Grid.SetColumnSpan(txtcli, 2);

            Grid.SetColumn(txtitens, 2);

            //BRD 3
            Grid.SetColumn(txtprd, 3);

     

            brdpedido.Content = grdpedido;


            return brdpedido;
        }

     


        /// <summary>
        /// Marks the button as the highlighted row, then reads the id and element from the hidden
        /// first child of its grid. With no subscriber only the highlight changes.
        /// </summary>
        private void Registro_SelecionouPedido(Button xSelecionado)
        {
            GridScrollPedidos.Tag = xSelecionado;

            if (OnSelecionou != null)
            {
                TextBlock txtidped = (TextBlock)((Grid)xSelecionado.Content).Children[0];
                OnSelecionou(Converte.CGuid(txtidped.Text),txtidped.Tag as XElement);
            }
        }

        /// <summary>
        /// Handles keys forwarded from the host. Escape first clears the filter and closes only
        /// when it is already empty. Enter searches or selects depending on Digitou. Up/Down move
        /// the highlight through Grid_PDV. Left/Right switch the search mode, and any other key
        /// edits the filter text.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {


            if (xEvTecla.Key == Key.Escape)
            {
                if (TxtFiltro.Text.Length > 0)
                    TxtFiltro.Text = string.Empty;
                else
                    OnFechar?.Invoke();
            }
            else
               if (xEvTecla.Key == Key.Enter)
            {
                if(Digitou)
                  BtnBuscar_Click(null, null);
                else
                {

                    if (GridScrollPedidos.Tag != null)
                        Registro_SelecionouPedido((Button)GridScrollPedidos.Tag);
                }
            }
            else
                  if (xEvTecla.Key == Key.Up)
            {
                if (QueryResultado != null)
                {
                    if (QueryResultado.Elements("MovDados").Count() > 0)
                    {

                        Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollPedidos, GridScrollPedidos, xEvTecla.Key,
                            this, true, 0);
                    }
                }
            }
            else
                   if (xEvTecla.Key == Key.Down)
            {
                if (QueryResultado != null)
                {
                    if (QueryResultado.Elements("MovDados").Count() > 0)
                    {

                        Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollPedidos, GridScrollPedidos, xEvTecla.Key,
                             this, true, 0);
                    }
                }
            }
            else     
                if (xEvTecla.Key == Key.Left || xEvTecla.Key == Key.Right)
            {
                Digitou = true;

                // Left cycles Documento to Pedido to Razao to Documento, and Right goes the
                // opposite way. Handled is set so the arrow key goes no further.
                if (Converte.CBool(RdDocumento.IsChecked))
                    if (xEvTecla.Key == Key.Left)
                        RdPedido.IsChecked = true;
                    else
                        RdRazao.IsChecked = true;
                else
                    if (Converte.CBool(RdPedido.IsChecked))
                    if (xEvTecla.Key == Key.Left)
                        RdRazao.IsChecked = true;
                    else
                        RdDocumento.IsChecked = true;
                else
                    if (Converte.CBool(RdRazao.IsChecked))
                    if (xEvTecla.Key == Key.Left)
                        RdDocumento.IsChecked = true;
                    else
                        RdPedido.IsChecked = true;

                xEvTecla.Handled = true;
            }
            else
            {
                // RetornaStringControle returns the new filter text for the pressed key, and
                // Digitou makes the next Enter search.
                TxtFiltro.Text = Configuracoes.RetornaStringControle(TxtFiltro.Text, xEvTecla);
                Digitou=true;
            }

        }

     
        #endregion

        /// <summary>
        /// Digitou starts false, so an Enter before any typing tries to select and finds no
        /// highlighted row.
        /// </summary>
        public BuscarPedidoV4()
        {
            Digitou = false;
            InitializeComponent();

            Configuracoes.Cor_PDV.InicializarCores(this);
            ImgBuscar.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            ImgVoltar.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
        }


        #region Eventos em tela
        private void btnPedido_Click(object sender, EventArgs e)
        {
            Registro_SelecionouPedido((Button)((Grid)((Button)sender).Content).Parent);
        }

        private void btn_Click(object sender, EventArgs e)
        {
            Registro_SelecionouPedido((Button)sender);
        }

        private void BtnBuscar_Click(object sender, RoutedEventArgs e)
        {
            Registro_LocalizarPedidos();
        }

        /// <summary>
        /// Builds an Escape key event so the cancel button follows the same path as the key: it
        /// clears the filter if there is text, otherwise it raises OnFechar.
        /// </summary>
        private void BtnCancelarTela_Click(object sender, RoutedEventArgs e)
        {
            PresentationSource source = PresentationSource.FromDependencyObject(this);
            KeyEventArgs ev = new KeyEventArgs(Keyboard.PrimaryDevice, source, 0, Key.Escape)
            {
                RoutedEvent = UIElement.KeyDownEvent
            };

            ManipulaTeclaForm(ev);
        }
        /// <summary>
        /// Asks the host for keyboard type 2 and marks the filter as edited so Enter will search.
        /// </summary>
        private void TxtFiltro_MouseDown(object sender, EventArgs e)
        {
            OnTecladoVirtual?.Invoke(2);
            Digitou = true;
        }

        /// <summary>
        /// Touch input does the same as a mouse click on the filter box.
        /// </summary>
        private void TxtFiltro_TouchDown(object sender, TouchEventArgs e)
        {
            OnTecladoVirtual?.Invoke(2);
            Digitou = true;
        }

        #endregion

    
    }
}
