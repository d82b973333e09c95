/*
 * Lists price tables as buttons in a scrolling grid and reports the chosen table through the
 * OnSelecionou event. Registro_LocalizarLocalizarTabPreco loads the tables and rebuilds
 * GridScrollCadastros with one button per row. It also adds an id-0 "Aguardando Seleção" row when
 * the first descendant tag of DadosProc is in xTags. GridScrollCadastros.Tag holds the selected
 * button, which Enter, the selection code and the external display all read. ManipulaTeclaForm
 * handles keys: typed keys and radio toggles set Digitou, so the next Enter searches instead of
 * selecting. Each row's content Grid must keep the code TextBlock as child 0 and the description
 * as child 1, because both are read by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents;
using System.Xml.Linq;
using System.Windows.Input;
using JalviVan.Fit.Code;
using TorleRix.Util;
using System.Windows.Threading;
using System.Windows.Media.Animation;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interaction logic for BuscarTabPreco.xaml
    /// </summary>
    public partial class BuscarTabPreco : UserControl
    {
        #region Struts

        /// <summary>
        /// Raised with the numeric code parsed from the selected row, its description text and the
        /// current DadosProc.
        /// </summary>
        public delegate void Selecionou(int xIdLogin, string xLogin, XElement xElement);
        public event Selecionou OnSelecionou;

        /// <summary>
        /// Asks the subscriber for an on-screen keyboard; this control always passes 2.
        /// </summary>
        public delegate void TecladoVirtual(int xTpTeclado);
        public event TecladoVirtual OnTecladoVirtual;

        /// <summary>
        /// Receives DadosProc on Escape, just before this control sets DadosProc to null.
        /// </summary>
        public delegate void Fechar(XElement xElement);
        public event Fechar OnFechar;

        #endregion

        #region Propriedades das Grids

        /// <summary>
        /// Null until the first load; the Up and Down handlers check it for null and emptiness
        /// before navigating, and a single result with a non-empty filter triggers automatic
        /// selection.
        /// </summary>
        private List<JalviVan.Fit.Classe.linq.tbProdutoTabPrecos> QueryResultado;

        //Caso tenha sido Digitado um Texto para Busca, no enter ele irá sempre Buscar e nao selecionar o Registro Atual
        private bool Digitou;

        //Lista de TAGS de processamento, que sao indicados na ativação e algumas nao chamam a tela de login
        //Sempre que a tag for igual nao irá chamar a tela de login, pois essas tags seram chamadas da TELA DE LOGIN
        private string[] xTags;

        #region Funcoes de troca de controles

        //Essa Variavel irá alocar o DadosProc da window como um Processamento XML para ser utilizado
        public XElement DadosProc
        {
            // Loading compares the name of the first descendant element, not the root itself,
            // against xTags, and selection compares it against "prod"; Escape clears it after
            // OnFechar is raised.
            get;
            set;
        }

        #endregion

        #endregion


        /// <summary>
        /// Esse Método ira limpar os campos de LOGIN DO CAIXA
        /// </summary>
        public void Registro_Limpar()
        {
            // Filter and radio state are reset before the reload so the display written afterwards
            // shows an empty filter with the "VENDEDOR:" prefix.
            this.TxtFiltro.Text = string.Empty;
            this.RdFunc.IsChecked = true;
            this.Registro_LocalizarLocalizarTabPreco();
            Registro_Display();
        }

        public BuscarTabPreco()
        {
            this.QueryResultado = null;
            this.Digitou = false;
            this.xTags = new string[] { "prod", "cupom", "tbPostoAbast", "vendaPdv", "env" };
            this.InitializeComponent();
            // Hooked after InitializeComponent because ImgVoltar and ImgBuscar are only assigned
            // by it; the handlers and InicializarCores apply the Cor_PDV colours.
            ImgVoltar.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            ImgBuscar.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            JalviVan.Fit.Code.Configuracoes.Cor_PDV.InicializarCores(this);
        }

        #region Funcoes Grids

        /// <summary>
        /// Removes every child and row of GridScrollCadastros; with xSemRegistro true it also drops
        /// the selection in Tag and adds one non-focusable message button, while with false the
        /// grid stays empty and Tag keeps the old button so the caller can still unfocus it.
        /// </summary>
        private void Registro_LimparGrid_Vendedores( bool xSemRegistro )
        {
            //Limpa as linhas da Grid ( Inclusive a Row Default )
            this.GridScrollCadastros.Children.Clear();
            this.GridScrollCadastros.RowDefinitions.Clear();


            if (xSemRegistro == true)
            {
                this.GridScrollCadastros.Tag = null;
                //Cria a nova Grid
                RowDefinition NovaRowdef = new RowDefinition();
                this.GridScrollCadastros.RowDefinitions.Add(NovaRowdef);

                Button btn = new Button();
                // Registro_Display recognises this placeholder by the name "BrdSemCad" and skips
                // reading a code and description from it; it has no Click handler, so clicking
                // selects nothing.
                btn.Name = "BrdSemCad";
                btn.Background = (Brush)(this.FindResource("Terciaria_Background"));
                btn.Focusable = false;
                btn.Margin = new Thickness(0, 0, 2, 0);
                btn.Padding = new Thickness(20);
                // Tag points back to the grid, like the row buttons built by
                // RetornaGridReg_Precos.
                btn.Tag = GridScrollCadastros;
                btn.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
                btn.OverridesDefaultStyle = true;
                btn.VerticalContentAlignment = VerticalAlignment.Center;
                btn.HorizontalContentAlignment = HorizontalAlignment.Center;
                btn.Cursor = Cursors.Hand;
                TextBlock txtBtn = new TextBlock();

                txtBtn.Foreground = (Brush)this.FindResource("Terciaria_ForeColor");
                txtBtn.FontSize = 24;
                txtBtn.Inlines.Add(new Run("Nenhum Vendedor foi Encontrado"));
                txtBtn.TextAlignment = TextAlignment.Center;
                txtBtn.HorizontalAlignment = HorizontalAlignment.Center;
                txtBtn.VerticalAlignment = VerticalAlignment.Center;
                btn.Content = txtBtn;

                this.GridScrollCadastros.Children.Add(btn);
                // Count - 1 is the row just added, here 0.
                Grid.SetRow(btn, this.GridScrollCadastros.RowDefinitions.Count - 1);
                Grid.SetColumn(btn, 0);
            }
        }

        #endregion

        #region Busca Registro Identificador

        /// <summary>
        /// The loading indicator stays visible only around the query; the grid is then rebuilt and
        /// one row is auto-selected or focused, and any exception just hides the indicator, leaving
        /// the grid as it was at that moment.
        /// </summary>
        private void Registro_LocalizarLocalizarTabPreco()
        {
            try
            {
                #region Consulta ao Banco

                JalviVan.Fit.Classe.code.clProduto.Produto_TabPreco Produto = new JalviVan.Fit.Classe.code.clProduto.Produto_TabPreco();
                Produto.Id_Master = JalviVan.Fit.Code.Configuracoes.Id_Master;
                Produto.Id_LojaMaster = JalviVan.Fit.Code.Configuracoes.Id_Loja;
                Produto.StringConexao = JalviVan.Fit.Code.Configuracoes.StringConexao;

                JalviVan.Fit.Code.Configuracoes.MostrarCarregando("Localizando Vendedores", "Estamos Procurando os Vendedores que mais se adequam ao Filtro Escolhido");

                // Example: a first descendant named "cupom" gives 0; with no DadosProc the name is
                // null, which is not in xTags, so Configuracoes.Id_Master is used.
                int idMaster = (xTags.Contains(DadosProc?.Descendants().FirstOrDefault()?.Name?.ToString())) ? 0 : Configuracoes.Id_Master;
                
                QueryResultado = Produto.Registro_RetornaTabPrecos();
                JalviVan.Fit.Code.Configuracoes.OcultarCarregando();


                // A RetNumero of 1 is treated the same as a null or empty result, showing the
                // "Nenhum Vendedor" message.
                if (Produto.RetNumero == 1 || QueryResultado == null || QueryResultado.Count == 0 )
                {
                    this.Registro_LimparGrid_Vendedores( true );
                }
                else
                {
                    this.Registro_LimparGrid_Vendedores( false );
                    // The button left in Tag by the previous load loses its focus styling before
                    // the new selection is set.
                    if (this.GridScrollCadastros.Tag != null)
                    {
                        JalviVan.Fit.Code.Configuracoes.Grid_PDV.RetiraFocusRegistro((Button)this.GridScrollCadastros.Tag);
                    }
                    this.GridScrollCadastros.Tag = null;
                    
                    // The id-0 row is added first, so it becomes child 0 and receives the initial
                    // focus ahead of the real tables.
                    if (idMaster == 0)
                    {
                        RowDefinition xNovaRowdef = new RowDefinition();
                        this.GridScrollCadastros.RowDefinitions.Add(xNovaRowdef);
                        //Cria o Botao
                        var brd = RetornaGridReg_Precos(0, "Aguardando Seleção");
                        this.GridScrollCadastros.Children.Add(brd);
                        Grid.SetRow(brd, this.GridScrollCadastros.RowDefinitions.Count - 1);
                        Grid.SetColumn(brd, 0);
                    }
                    Button brdPrimeiro = null;
                    foreach (JalviVan.Fit.Classe.linq.tbProdutoTabPrecos xRow in QueryResultado)
                    {
                        //Cria a nova Grid
                        RowDefinition NovaRowdef = new RowDefinition();
                        this.GridScrollCadastros.RowDefinitions.Add(NovaRowdef);
                        //Cria o Botao
                        var brd = RetornaGridReg_Precos(xRow.pro_idTabPreco, xRow.pro_descTabPreco);
                        this.GridScrollCadastros.Children.Add(brd);
                        Grid.SetRow(brd, this.GridScrollCadastros.RowDefinitions.Count - 1);
                        Grid.SetColumn(brd, 0);
                        // brdPrimeiro is the first real table button, never the id-0 row.
                        if (brdPrimeiro == null) brdPrimeiro = brd;
                    }

                    // Example: filter "V" with exactly one table returned selects it at once
                    // through btn_Click; returning here skips the initial focus and leaves Digitou
                    // unchanged.
                    if (QueryResultado.Count == 1 && this.TxtFiltro.Text.Length > 0)
                    {
                        btn_Click(brdPrimeiro, null);
                        return;
                    }
                    else
                    {
                        if (this.GridScrollCadastros.Children.Count > 0)
                        {
                            // Child 0 is the id-0 row when it was added, otherwise the first
                            // table.
                            Button probrd = (Button)(this.GridScrollCadastros.Children[0]);
                            DispatcherTimer aTimer = new DispatcherTimer();
                            
                            // Set immediately so the Registro_Display call that follows this
                            // method already sees the selection before the timer fires.
                            this.GridScrollCadastros.Tag = probrd;
                            // The focus call runs on a one-millisecond DispatcherTimer tick, after
                            // the current dispatcher work, and the handler stops the timer so it
                            // fires once.
                            aTimer.Tick += (s, ev) =>
                            {
                                JalviVan.Fit.Code.Configuracoes.Grid_PDV.AdicionaFocusRegistro(this.ScrollCadastros, GridScrollCadastros, probrd, true, (Control)this);
                                this.GridScrollCadastros.Tag = probrd;
                                ((DispatcherTimer)s).Stop();
                            };
                            aTimer.Interval = new TimeSpan(0, 0, 0, 0, 1);
                            aTimer.Start();
                        }
                    }

                    // Reset so the next Enter selects the focused row instead of searching again.
                    this.Digitou = false;
                }
                
                #endregion
            }
            catch
            {
                JalviVan.Fit.Code.Configuracoes.OcultarCarregando();
            }
        }

        private Button RetornaGridReg_Precos(int xId, string xDescricao )
        {
            //Cria o Botao
            Button brd = new Button();
            // The minus sign is removed because a WPF element name cannot contain '-'; for example
            // id -5 gives "BrdPrec5".
            brd.Name = "BrdPrec" + xId.ToString().Replace("-", "");
            brd.Focusable = false;
            // The row whose id equals Configuracoes.Id_Master gets the modal background so it
            // stands out.
            brd.Background = (xId == Configuracoes.Id_Master) ? (Brush)(this.FindResource("Terciaria_ModalBackground")) : (Brush)(this.FindResource("Terciaria_Background"));
            brd.Margin = new Thickness(0, 0, 4, 4);
            brd.Padding = new Thickness(0);
            brd.Tag = GridScrollCadastros;
            brd.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
            brd.OverridesDefaultStyle = true;
            // Alpha 00 makes the border brush fully transparent.
            brd.BorderBrush = (SolidColorBrush)(new BrushConverter().ConvertFrom("#00FFFFFF"));
            brd.BorderThickness = new Thickness(0);
            brd.ToolTip = "Clique para Selecionar essa tabela de preço";
            brd.Cursor = Cursors.Hand;
            brd.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            brd.VerticalContentAlignment = VerticalAlignment.Stretch;
            // Every row button routes clicks to btn_Click, which selects the row and refreshes the
            // display.
            brd.Click += new RoutedEventHandler(btn_Click);

            //Cria o Grid com os Dados
            Grid grd = new Grid();
            grd.ShowGridLines = false;
            grd.Margin = new Thickness(-1);
            RowDefinition grdrow1 = new RowDefinition();
            grdrow1.Height = new GridLength(1, GridUnitType.Star);
            RowDefinition grdrow2 = new RowDefinition();
            grdrow2.Height = new GridLength(1, GridUnitType.Star);
            grd.RowDefinitions.Add(grdrow1);
            grd.RowDefinitions.Add(grdrow2);
            ColumnDefinition grdcol1 = new ColumnDefinition();
            // The code column stays between 80 and 100 units wide; the description column takes
            // the rest.
            grdcol1.MinWidth = 80;
            grdcol1.MaxWidth = 100;
            ColumnDefinition grdcol2 = new ColumnDefinition();
            grdcol2.Width = new GridLength(1, GridUnitType.Star);
            grd.ColumnDefinitions.Add(grdcol1);
            grd.ColumnDefinitions.Add(grdcol2);
            //Aloca o Codigo
            TextBlock txbCod = new TextBlock();
            txbCod.Text = xId.ToString();
            txbCod.Foreground = (Brush)this.FindResource("Terciaria_DestaqueForeColor");
            txbCod.TextAlignment = TextAlignment.Left;
            txbCod.VerticalAlignment = VerticalAlignment.Center;
            txbCod.Margin = new Thickness(15, 10, 5, 10);
            txbCod.FontSize = 26;
            txbCod.FontWeight = FontWeights.Bold;
            // Added first so it is child 0; the description added next is child 1.
            grd.Children.Add(txbCod);
            //Aloca a Descricao da Tabela
            TextBlock txbNome = new TextBlock();
            txbNome.Text = xDescricao;
            txbNome.FontSize = 28;
            txbNome.Name = "TxtDoc";
            txbNome.Foreground = (Brush)this.FindResource("Terciaria_ForeColor");
            txbNome.Margin = new Thickness(5, 5, 0, -2);
            txbNome.TextWrapping = TextWrapping.NoWrap;
            txbNome.VerticalAlignment = VerticalAlignment.Center;
            // Long descriptions stay on one line and are cut with an ellipsis.
            txbNome.TextTrimming = TextTrimming.CharacterEllipsis;
            grd.Children.Add(txbNome);

            Grid.SetRow(txbCod, 0);
            Grid.SetRowSpan(txbCod, 2);
            Grid.SetRow(txbNome, 0);
            Grid.SetColumn(txbCod, 0);
            Grid.SetColumn(txbNome, 1);

            // For the id-0 row the code is hidden and the text spans both columns and rows; the
            // hidden TextBlock still holds "0", so selection parses id 0.
            if (xId == 0)
            {
                Grid.SetColumn(txbNome, 0);
                Grid.SetColumnSpan(txbNome, 2);
                txbCod.Visibility = Visibility.Collapsed;
                txbNome.VerticalAlignment = VerticalAlignment.Center;
                txbNome.Margin = new Thickness(20, 20, 0, 20);
                Grid.SetRow(txbNome, 0);
                Grid.SetRowSpan(txbNome, 2);
            }

            //Adiciona o Conteudo do Grid no Botao
            brd.Content = grd;
            return brd;
        }

        #endregion

        #region Delegates

        private void Registro_SelecionouVendedor( Button xSelecionado , bool xClick)
        {
            // The button becomes the selection in Tag even when OnSelecionou has no subscriber.
            this.GridScrollCadastros.Tag = xSelecionado;
            if (OnSelecionou != null)
            {
                int idLogin = 0;
                string Login = string.Empty;
                // Code and description are read by child index, matching the order set in
                // RetornaGridReg_Precos.
                idLogin = Converte.ToInt(((TextBlock)((Grid)xSelecionado.Content).Children[0]).Text);
                Login = ((TextBlock)((Grid)xSelecionado.Content).Children[1]).Text;
                string ultTags = DadosProc?.Descendants().FirstOrDefault()?.Name?.ToString();
                // In a "prod" context the id-0 row is never reported, so Enter on "Aguardando
                // Seleção" does nothing.
                if (ultTags == "prod" && idLogin == 0)
                {
                    return;
                }
                OnSelecionou(idLogin, Login, this.DadosProc);
            }
        }

        #endregion

        #region Troca de Tela com Teclado

       
        /// <summary>
        /// Handles one key: Escape closes, Enter searches or selects depending on Digitou, Up and
        /// Down move between rows, Left and Right swap the radio buttons, and any other key edits
        /// the filter.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (xEvTecla.Key == Key.Escape)
            {
                this.Focus();

                //Caso o delegate esteja Vazio e existir a chamada do FrmChamador 
                if (OnFechar != null)
                {
                    OnFechar(DadosProc);
                    // Cleared after the event, so a later load finds no DadosProc and uses
                    // Configuracoes.Id_Master.
                    DadosProc = null;
                }
            }
            //Manipulacao rapida via Enter, so faz isso quando a tela usa buscar
            else if (((xEvTecla.Key == Key.Return)))
            {
                // Caso tenha Teclado digitado algum código, ele nao seleciona o Código digitado, so faz o processo de BUSCA!
                if (this.Digitou == true)
                {
                    // Null sender and arguments are fine because BtnBuscar_Click reads neither.
                    this.BtnBuscar_Click(null, null);
                }
                else
                {
                    if (this.GridScrollCadastros.Tag != null)
                    {
                        // Nothing happens when Tag is null, as after an empty result.
                        this.Registro_SelecionouVendedor((Button)this.GridScrollCadastros.Tag, false);
                    }
                }
            } // Fim
            else if (xEvTecla.Key == Key.Up)
            {
                if (this.QueryResultado != null)
                {
                    if (this.QueryResultado.Count > 0)
                    {
                        // Up and Down pass identical arguments; Grid_PDV.ManipulaRegistrosGrid
                        // gets the key itself to choose the direction.
                        Fit.Code.Configuracoes.Grid_PDV.ManipulaRegistrosGrid(this.ScrollCadastros, this.GridScrollCadastros, xEvTecla.Key, this, true, 0);
                    }
                }
            }
            else if (xEvTecla.Key == Key.Down)
            {
                if (this.QueryResultado != null)
                {
                    if (this.QueryResultado.Count > 0)
                    {
                        Fit.Code.Configuracoes.Grid_PDV.ManipulaRegistrosGrid(this.ScrollCadastros, this.GridScrollCadastros, xEvTecla.Key, this, true, 0);
                    }
                }
            }
            else if (xEvTecla.Key == Key.Left || xEvTecla.Key == Key.Right)
            {
                // Switching mode marks Digitou so the next Enter reruns the search instead of
                // selecting; Handled stops the arrow key from being processed further.
                this.Digitou = true;
                // Example: with RdTodos checked, RdFunc becomes checked, and otherwise RdTodos
                // does.
                if (Converte.CBool(RdTodos.IsChecked))
                {
                    this.RdFunc.IsChecked = true;
                }
                else
                {
                    this.RdTodos.IsChecked = true;
                }
                xEvTecla.Handled = true;
            }
            else
            {
                // Configuracoes.RetornaStringControle builds the new filter text from the current
                // text and the key.
                this.TxtFiltro.Text = Configuracoes.RetornaStringControle(TxtFiltro.Text, xEvTecla, false, false);
                this.Digitou = true;
            }
        }

        #endregion

        #region Display TEF

        /// <summary>
        /// Atualiza tela de TEF de acordo com as mensagens
        /// </summary>
        public void Registro_Display()
        {
            // Writes two lines to the external display; any exception inside is swallowed so a
            // display failure does not interrupt the screen.
            try
            {
                string strPrefixo = Converte.ToBoolean(this.RdFunc.IsChecked) ? "VENDEDOR:" : "";
                strPrefixo = Converte.ToBoolean(this.RdTodos.IsChecked) ? "TODOS:" : strPrefixo;
                Fit.Code.clDispositivos.EscreverDisplay("USUARIO - " + strPrefixo + TxtFiltro.Text + "_", 1, Alinhamento.Orientacao.Esquerda, 132);

                // Kept when Tag holds no button or holds the "BrdSemCad" placeholder.
                string strSelecionado = "NENHUM LOGIN LOCALIZADO";
                var gridSelecionado = this.GridScrollCadastros.Tag as Button;
                if (gridSelecionado != null)
                {
                    //Busca o Texto do Botao Selecionado
                    if (gridSelecionado.Name != "BrdSemCad")
                    {
                        var txtLogin = (TextBlock)((Grid)gridSelecionado.Content).Children[0];
                        var txtNome = (TextBlock)((Grid)gridSelecionado.Content).Children[1];
                        // "< " and " >" surround the line only when the grid has more than one
                        // child, hinting that other rows can be reached.
                        string prefix = ""; if (this.GridScrollCadastros.Children.Count > 1) prefix = "< ";
                        string sufix = ""; if (this.GridScrollCadastros.Children.Count > 1) sufix = " >";

                        strSelecionado = txtLogin.Text.ToUpper();
                        string strSelecionadoNome = txtNome.Text;
                        // An empty description becomes a single space; otherwise it is " - " plus
                        // the uppercased description.
                        strSelecionadoNome = string.IsNullOrEmpty(txtNome.Text) ? " " : " - " + txtNome.Text.ToUpper();
                        // Example: fixed part "< 12 >" (6 characters) and " - TABELA VAREJO" (16)
                        // on a 20-column display total 22 > 20, so Converte.CString receives 16 -
                        // 6 = 10.
                        if (strSelecionadoNome.Length + (prefix + strSelecionado + sufix).Length > Fit.Code.clDispositivos.Display.Colunas)
                        {
                            strSelecionadoNome = Converte.CString(strSelecionadoNome, strSelecionadoNome.Length - (prefix + strSelecionado + sufix).Length);
                        }
                        // Alinhamento.AlinhaEsquerda pads the description to the columns left
                        // after the fixed part, so the closing arrow lands at the end of the line.
                        strSelecionado = prefix + strSelecionado +
                            Alinhamento.AlinhaEsquerda(strSelecionadoNome, " ", Fit.Code.clDispositivos.Display.Colunas - (prefix + strSelecionado + sufix).Length) + sufix;
                    }
                }
                Fit.Code.clDispositivos.EscreverDisplay(strSelecionado, 2, Alinhamento.Orientacao.Esquerda, 132);
            }
            catch
            {
            }
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Manipulacao do Click do Registro, quando apertar Com Mouse na Grid 
        /// Ou quando manipula no Enter para selecionar o registro
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            // Sender must be a row button; called by clicks and, with null arguments, by the
            // single-result auto-selection.
            Registro_SelecionouVendedor((Button)sender, true);
            Registro_Display();
        }

        /// <summary>
        /// Button BtnBuscar Click
        /// </summary>
        private void BtnBuscar_Click(object sender, RoutedEventArgs e)
        {
            //Roda o metodo de Buscar na Grid
            this.Registro_LocalizarLocalizarTabPreco();
            // The display is refreshed after every search so the filter and the new selection
            // appear there.
            Registro_Display();
        }

        /// <summary>
        /// Button BtnCancelarTela Click
        /// </summary>
        private void BtnCancelarTela_Click(object sender, RoutedEventArgs e)
        {
            //Manda Teclar Esc para Voltar a tela anterior!
            PresentationSource source = PresentationSource.FromDependencyObject(this);
            // A synthetic Escape event with timestamp 0 sends the cancel button through
            // ManipulaTeclaForm, so the button and the key share one close path.
            KeyEventArgs args = new KeyEventArgs(Keyboard.PrimaryDevice, source, 0, Key.Escape);
            args.RoutedEvent = Button.KeyDownEvent;
            this.ManipulaTeclaForm(args);
            Registro_Display();
        }

        /// <summary>
        /// Quando clica no Teclado, carrega o teclado virtual
        /// </summary>
        private void TxtFiltro_MouseDown(object sender, EventArgs e)
        {
            if (OnTecladoVirtual != null)
            {
                OnTecladoVirtual(2);
            }
            // Touching the filter marks Digitou so the next Enter searches instead of selecting.
            this.Digitou = true;

            Registro_Display();
        }

        /// <summary>
        /// Same behaviour as the mouse handler, for touch input.
        /// </summary>
        private void TxtFiltro_TouchDown(object sender, TouchEventArgs e)
        {
            if (OnTecladoVirtual != null)
            {
                OnTecladoVirtual(2);
            }
            this.Digitou = true;
            Registro_Display();
        }

        /// <summary>
        /// Atualiza display quando apertar no Radiobutton
        /// </summary>
        private void Rd_Checked(object sender, RoutedEventArgs e)
        {
            // Checked can fire while InitializeComponent is still applying IsChecked from XAML,
            // before the other named elements are assigned; the IsInitialized check skips the
            // display then.
            if (this.IsInitialized)
            {
                Registro_Display();
            }
        }
        #endregion
    }
}
