/*
 * Lets the user find a seller login, pick one and pass it out through events, while showing the
 * filter and the highlighted row on an external two-line display. A search starts from the search
 * button, from Return after typing, or from Registro_Limpar. It builds a Cadastro_Login query from
 * the filter box and the radio buttons, then rebuilds GridScrollCadastros with one button per row:
 * an optional placeholder, then the current user, then each result. GridScrollCadastros.Tag holds
 * the highlighted button and is the state that search, keyboard navigation, selection and the
 * display writer all share. Keys come in through ManipulaTeclaForm, and results go out through
 * OnSelecionou, OnFechar and OnTecladoVirtual.
 */
using static JalviVan.Fit.Classe.code.clCadastro;
using TorleRix.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Markup;
using System.Xml.Linq;

namespace JalviVan.Fit.Controls {
    public partial class BuscarVendedores : UserControl, IComponentConnector {
        /// <summary>
        /// Raised from Registro_SelecionouVendedor with the id parsed from the row's first
        /// TextBlock, the login text from its second TextBlock, and DadosProc.
        /// </summary>
        public event Selecionou OnSelecionou;
        public delegate void Selecionou(int xIdLogin, string xLogin, XElement xElement);

        /// <summary>
        /// Raised with 2 whenever the filter box is clicked or touched.
        /// </summary>
        public event TecladoVirtual OnTecladoVirtual;
        public delegate void TecladoVirtual(int xTpTeclado);

        /// <summary>
        /// Raised on Escape with DadosProc as it was before the field is cleared.
        /// </summary>
        public event Fechar OnFechar;
        public delegate void Fechar(XElement xElement);

        #region "Propriedades"
        /// <summary>
        /// Its first descendant element's name decides whether a placeholder row is added and
        /// whether that placeholder can be selected. It is handed to both outgoing events and set
        /// to null after OnFechar.
        /// </summary>
        public XElement DadosProc; // xml de receita

        /// <summary>
        /// Results of the last search; null until the first search. Up and Down arrows are ignored
        /// while it is null or empty.
        /// </summary>
        private List<Cadastro_Login> QueryResultado;
        /// <summary>
        /// True when the filter changed after the last search. Return then runs a new search
        /// instead of selecting the highlighted row.
        /// </summary>
        private bool Digitou;
        /// <summary>
        /// Element names that, as the first descendant of DadosProc, make the search add the id 0
        /// "Aguardando Seleção" row above the current user.
        /// </summary>
        private string[] xTags;
        #endregion "Propriedades"

        /// <summary>
        /// Checking RdFunc raises Rd_Checked, which writes the display once before the search;
        /// Registro_Display is called again so the display shows the new highlight.
        /// </summary>
        public void Registro_Limpar() {
            TxtFiltro.Text = string.Empty;
            RdFunc.IsChecked = true;
            Registro_LocalizarVendedores();
            Registro_Display();
        }

        #region "Vendedor"
        /// <summary>
        /// Removes every row and child. With xSemRegistro false the grid is left empty and Tag
        /// keeps the previously highlighted button, so the caller can clear its focus. With true,
        /// Tag is cleared and a single message button is added.
        /// </summary>
        private void Registro_LimparGrid_Vendedores(bool xSemRegistro) {
            GridScrollCadastros.Children.Clear();
            GridScrollCadastros.RowDefinitions.Clear();

            if (xSemRegistro) {
                GridScrollCadastros.Tag = null;

                RowDefinition rwd = new RowDefinition();
                GridScrollCadastros.RowDefinitions.Add(rwd);

                // The message button has no Click handler and Tag stays null, so Return and
                // selection never reach it.
                Button btn = new Button();
                btn.Name = "BrdSemCad";
                btn.Background = (Brush)(FindResource("Terciaria_Background"));
                btn.Focusable = false;
                btn.Margin = new Thickness(0, 0, 2, 0);
                btn.Padding = new Thickness(20);
                btn.Tag = GridScrollCadastros;
                btn.Template = (ControlTemplate)(FindResource("BotaoPadrao"));
                btn.OverridesDefaultStyle = true;
                btn.VerticalContentAlignment = VerticalAlignment.Center;
                btn.HorizontalContentAlignment = HorizontalAlignment.Center;
                btn.Cursor = Cursors.Hand;

                TextBlock txtSemCad = new TextBlock();
                txtSemCad.Foreground = (Brush)(FindResource("Terciaria_ForeColor"));
                txtSemCad.FontSize = 24;
                txtSemCad.Inlines.Add(new Run("Nenhum Vendedor foi Encontrado"));
                txtSemCad.TextAlignment = TextAlignment.Center;
                txtSemCad.HorizontalAlignment = HorizontalAlignment.Center;
                txtSemCad.VerticalAlignment = VerticalAlignment.Center;

                btn.Content = txtSemCad;

                GridScrollCadastros.Children.Add(btn);
                Grid.SetRow(btn, GridScrollCadastros.RowDefinitions.Count - 1);
                Grid.SetColumn(btn, 0);
            }
        }

        /// <summary>
        /// Rebuilds the grid from a fresh query. Any exception only hides the loading overlay,
        /// leaving the grid as it was.
        /// </summary>
        private void Registro_LocalizarVendedores() {
            try {
                Cadastro_Login cadastro_Login = new Cadastro_Login();
                cadastro_Login.Id_Master = Code.Configuracoes.Id_Master;
                cadastro_Login.Id_LojaMaster = Code.Configuracoes.Id_Loja;
                cadastro_Login.StringConexao = Code.Configuracoes.StringConexao;

                // RdFunc narrows the search: type 10 without DadosProc, 11 with it. RdTodos (the
                // other radio) uses 0.
                if (TorleRix.Util.Converte.CBool(RdFunc.IsChecked)) {
                    if (DadosProc == null)
                        cadastro_Login.TpCadastro = 10;
                    else
                        cadastro_Login.TpCadastro = 11;
                }
                else {
                    cadastro_Login.TpCadastro = 0;
                }

                // A positive number is searched as a login id. Other text becomes a wildcard name
                // pattern with each space turned into %, e.g. "ab cd" becomes "%ab%cd%".
                if (TorleRix.Util.Converte.CInt(TxtFiltro.Text) > 0) {
                    cadastro_Login.IdLogin = TorleRix.Util.Converte.CInt(TxtFiltro.Text);
                }
                else {
                    cadastro_Login.XNome = "%" + TxtFiltro.Text.Replace(" ", "%") + "%";
                }

                Code.Configuracoes.MostrarCarregando("Localizando Vendedores", "Estamos Procurando os Vendedores que mais se adequam ao Filtro Escolhido");

                // When DadosProc is null, the null-conditional chain yields null, which is not in
                // xTags, so the placeholder row is not added.
                int xIdMaster = xTags.Contains(DadosProc?.Descendants()?.FirstOrDefault()?.Name?.ToString()) ? 0 : Code.Configuracoes.Id_Master;

                QueryResultado = cadastro_Login.Registro_LocalizarLista(Code.Configuracoes.Id_Master).ToList();

                Code.Configuracoes.OcultarCarregando();

                // RetNumero 1 is treated like an empty result and shows the "no seller found"
                // message.
                if (cadastro_Login.RetNumero == 1 || QueryResultado == null || QueryResultado.Count == 0) {
                    Registro_LimparGrid_Vendedores(true);
                }
                else {
                    Registro_LimparGrid_Vendedores(false);
                    // Tag still points at the button highlighted before the rebuild; its focus
                    // mark is removed before Tag is reset.
                    if (GridScrollCadastros.Tag != null) {
                        Code.Configuracoes.Grid_PDV.RetiraFocusRegistro((Button)GridScrollCadastros.Tag);
                    }
                    GridScrollCadastros.Tag = null;

                    if (xIdMaster == 0) {
                        RowDefinition rwd = new RowDefinition();
                        GridScrollCadastros.RowDefinitions.Add(rwd);

                        // Id 0 makes RetornaGridReg_Vendedor draw only the caption across the
                        // whole button.
                        Button btnMaster = RetornaGridReg_Vendedor(0, "Aguardando Seleção", 0, "");
                        GridScrollCadastros.Children.Add(btnMaster);
                        Grid.SetRow(btnMaster, GridScrollCadastros.RowDefinitions.Count - 1);
                        Grid.SetColumn(btnMaster, 0);
                    }

                    RowDefinition rwdUsu = new RowDefinition();
                    GridScrollCadastros.RowDefinitions.Add(rwdUsu);

                    // The logged-in user is always listed first among real rows. The larger bottom
                    // margin sets it apart from the search results below.
                    Button btnUsu = RetornaGridReg_Vendedor(Code.Configuracoes.Id_Master, Code.Configuracoes.Login_Master + " (usuário atual)", Code.Configuracoes.Id_Master, Code.Configuracoes.Usuario_Master);
                    btnUsu.Margin = new Thickness(0, 0, 4, 14);
                    GridScrollCadastros.Children.Add(btnUsu);
                    Grid.SetRow(btnUsu, GridScrollCadastros.RowDefinitions.Count - 1);
                    Grid.SetColumn(btnUsu, 0);

                    Button btnReg = null;

                    foreach (Cadastro_Login tb in QueryResultado) {
                        RowDefinition rwd = new RowDefinition();
                        GridScrollCadastros.RowDefinitions.Add(rwd);

                        Button btn = RetornaGridReg_Vendedor(tb.IdLogin, tb.Login, tb.IdCadastro, tb.XNome);
                        GridScrollCadastros.Children.Add(btn);
                        Grid.SetRow(btn, GridScrollCadastros.RowDefinitions.Count - 1);
                        Grid.SetColumn(btn, 0);

                        // Keeps the first result's button for the single-match shortcut below.
                        if (btnReg == null)
                            btnReg = btn;
                    }

                    // A single match for a non-empty filter is selected at once, as if clicked. In
                    // that branch nothing is highlighted and Digitou is not reset.
                    if (QueryResultado.Count == 1 && TxtFiltro.Text.Length > 0) {
                        btn_Click(btnReg, null);
                    }
                    else {
                        if (GridScrollCadastros.Children.Count > 0) {
                            // Child 0 is the placeholder when one was added, otherwise the current
                            // user's button.
                            Button probrd = (Button)GridScrollCadastros.Children[0];

                            // Focus is applied on a 1 ms timer tick, after the new buttons have
                            // been laid out. The handler stops the timer so it runs once.
                            System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();
                            GridScrollCadastros.Tag = probrd;

                            timer.Tick += delegate (object s, EventArgs ev) {
                                Code.Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollCadastros, GridScrollCadastros, probrd, true, this);
                                GridScrollCadastros.Tag = probrd;
                                ((System.Windows.Threading.DispatcherTimer)s).Stop();
                            };
                            timer.Interval = new TimeSpan(0, 0, 0, 0, 1);
                            timer.Start();
                        }

                        // A following Return now selects the highlighted row instead of searching
                        // again.
                        Digitou = false;
                    }
                }
            }
            catch {
                Code.Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Builds one clickable row. Its Grid content always adds the id, login and name TextBlocks
        /// as children 0, 1 and 2. Registro_SelecionouVendedor and Registro_Display read them by
        /// those indexes, so the order must not change.
        /// </summary>
        private Button RetornaGridReg_Vendedor(int xIdLogin,
                                               string xLogin,
                                               int xIdCadastro,
                                               string xNome) {

            //Magins
            Thickness mrgGrid = new Thickness(-1, -1, -1, -1);
            Thickness mrgLogin = new Thickness(15, 10, 5, 10);
            Thickness mrgNome = new Thickness(5, 5, 0, -2);
            Thickness mrgDoc = new Thickness(5, -2, 0, 10);
            Thickness mrgRefBtn = new Thickness(0, 0, 4, 4);

            #region "Button"
            Button btn = new Button();
            // The minus sign is stripped because a negative id would otherwise put "-", a
            // character not allowed in a WPF element Name, into the name.
            btn.Name = "BrdVend" + xIdLogin.ToString().Replace("-", "");
            btn.Focusable = false;
            // The current user's row gets the modal background so it stands out from the results.
            btn.Background = xIdLogin == Code.Configuracoes.Id_Master ? (Brush)(FindResource("Terciaria_ModalBackground")) : (Brush)(FindResource("Terciaria_Background"));
            btn.Margin = mrgRefBtn;
            btn.Padding = new Thickness(0, 0, 0, 0);
            btn.Tag = GridScrollCadastros;
            btn.Template = (ControlTemplate)(FindResource("BotaoPadrao"));
            btn.OverridesDefaultStyle = true;
            btn.BorderBrush = (Brush)(new BrushConverter().ConvertFrom("#00FFFFFF"));
            btn.BorderThickness = new Thickness(0, 0, 0, 0);
            btn.ToolTip = "Clique para Selecionar este Vendedor";
            btn.Cursor = Cursors.Hand;
            btn.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            btn.VerticalContentAlignment = VerticalAlignment.Stretch;
            // Clicking a row selects it through btn_Click.
            btn.Click += new RoutedEventHandler(btn_Click);
            #endregion "Grid Button"

            Grid gdDesBtn = new Grid();
            gdDesBtn.ShowGridLines = false;
            gdDesBtn.Margin = mrgGrid;

            RowDefinition rwb1 = new RowDefinition();
            rwb1.Height = new GridLength(1, GridUnitType.Star);
            RowDefinition rwb2 = new RowDefinition();
            rwb2.Height = new GridLength(1, GridUnitType.Star);
            gdDesBtn.RowDefinitions.Add(rwb1);
            gdDesBtn.RowDefinitions.Add(rwb2);

            ColumnDefinition cldb1 = new ColumnDefinition();
            // The id column stays between 80 and 100 wide; the login and name share the rest.
            cldb1.MinWidth = 80;
            cldb1.MaxWidth = 100; ;
            ColumnDefinition cldb2 = new ColumnDefinition();
            cldb2.Width = new GridLength(1, GridUnitType.Star);
            gdDesBtn.ColumnDefinitions.Add(cldb1);
            gdDesBtn.ColumnDefinitions.Add(cldb2);

            #region "Desenha Button"
            //Login
            TextBlock txtLogin = new TextBlock();
            txtLogin.Text = xIdLogin.ToString();
            txtLogin.Foreground = (Brush)(FindResource("Terciaria_DestaqueForeColor"));
            txtLogin.TextAlignment = TextAlignment.Left;
            txtLogin.VerticalAlignment = VerticalAlignment.Center;
            txtLogin.Margin = mrgLogin;
            txtLogin.FontSize = 26;
            txtLogin.FontWeight = FontWeights.Bold;
            gdDesBtn.Children.Add(txtLogin);

            //Nome no Login Master
            TextBlock txtDoc = new TextBlock();
            if (xIdLogin == 0) {
                txtDoc.Text = xLogin;
            }
            else {
                txtDoc.Text = xLogin;
            }
            txtDoc.FontSize = 28;
            txtDoc.Name = "TxtDoc";
            txtDoc.Foreground = (Brush)(FindResource("Terciaria_ForeColor"));
            txtDoc.Margin = mrgNome;
            txtDoc.TextWrapping = TextWrapping.NoWrap;
            txtDoc.VerticalAlignment = VerticalAlignment.Bottom;
            txtDoc.TextTrimming = TextTrimming.CharacterEllipsis;
            gdDesBtn.Children.Add(txtDoc);

            //Nome
            TextBlock txtNome = new TextBlock();
            // Callers pass "" for the placeholder, so the ToString call gets a string for every
            // row built here.
            txtNome.Text = xNome.ToString();
            txtNome.FontSize = 21;
            txtNome.Foreground = (Brush)(FindResource("Terciaria_ForeColor"));
            txtNome.Margin = mrgDoc;
            txtNome.TextWrapping = TextWrapping.NoWrap;
            txtNome.TextTrimming = TextTrimming.CharacterEllipsis;
            txtNome.VerticalAlignment = VerticalAlignment.Top;
            gdDesBtn.Children.Add(txtNome);

            Grid.SetRow(txtLogin, 0);
            Grid.SetRowSpan(txtLogin, 2);

            Grid.SetRow(txtDoc, 0);

            Grid.SetRow(txtNome, 1);

            Grid.SetColumn(txtLogin, 0);
            Grid.SetColumn(txtDoc, 1);
            Grid.SetColumn(txtNome, 1);

            // The placeholder row hides the id and name. Its caption spans both rows and columns
            // and is centred vertically.
            if (xIdLogin == 0) {
                Grid.SetColumn(txtDoc, 0);
                Grid.SetColumnSpan(txtDoc, 2);
                txtLogin.Visibility = Visibility.Collapsed;
                txtNome.Visibility = Visibility.Collapsed;
                txtDoc.VerticalAlignment = VerticalAlignment.Center;
                txtDoc.Margin = new Thickness(20, 20, 0, 20);
                Grid.SetRow(txtDoc, 0);
                Grid.SetRowSpan(txtDoc, 2);
            }
            #endregion "Desenha Button"            

            btn.Content = gdDesBtn;

            return btn;
        }

        /// <summary>
        /// Records the row as highlighted even when no one listens.
        /// </summary>
        private void Registro_SelecionouVendedor(Button xSelecionado, bool xClick) {
            GridScrollCadastros.Tag = xSelecionado;
            if (OnSelecionou != null) {
                int xIdLogin = 0;
                string xLogin = string.Empty;

                // The id comes back from the displayed text of child 0 and the login from child 1,
                // matching the order set in RetornaGridReg_Vendedor.
                xIdLogin = Converte.ToInt(((TextBlock)((Grid)xSelecionado.Content).Children[0]).Text);
                xLogin = ((TextBlock)((Grid)xSelecionado.Content).Children[1]).Text;

                // With a "prod" document the placeholder (id 0) cannot be chosen. Return or a
                // click on it does nothing beyond updating Tag.
                if (DadosProc?.Descendants()?.FirstOrDefault()?.Name?.ToString() == "prod" && xIdLogin == 0) { return; }

                OnSelecionou(xIdLogin, xLogin, DadosProc);
            }
        }
        #endregion "Vendedor"

        #region "Principal"
        /// <summary>
        /// Key handling: Escape closes, Return searches or selects, Up and Down move the highlight,
        /// Left and Right toggle the search scope, and any other key edits the filter.
        /// </summary>
        public void ManipulaTeclaForm(System.Windows.Input.KeyEventArgs xEvTecla) {
            if (xEvTecla.Key == Key.Escape) {
                Focus();
                if (OnFechar != null) {
                    OnFechar(DadosProc);
                    // Cleared only when a listener exists, so without OnFechar subscribers
                    // DadosProc survives Escape.
                    DadosProc = null;
                }
            }
            else if (xEvTecla.Key == Key.Return) {
                // Typed text must be searched first; otherwise Return picks the highlighted row.
                if (Digitou) {
                    BtnBuscar_Click(null, null);
                }
                else {
                    if (GridScrollCadastros.Tag != null) {
                        Registro_SelecionouVendedor((Button)GridScrollCadastros.Tag, false);
                    }
                }
            }
            else if (xEvTecla.Key == Key.Up) {
                if (QueryResultado != null) {
                    if (QueryResultado.Count > 0) {
                        Code.Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollCadastros, GridScrollCadastros, xEvTecla.Key, this, true);
                    }
                }
            }
            else if (xEvTecla.Key == Key.Down) {
                if (QueryResultado != null) {
                    if (QueryResultado.Count > 0) {
                        Code.Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollCadastros, GridScrollCadastros, xEvTecla.Key, this, true);
                    }
                }
            }
            else if (xEvTecla.Key == Key.Left || xEvTecla.Key == Key.Right) {
                // Left and Right both toggle between the two radio buttons. Handled stops the key
                // from also acting elsewhere.
                if (TorleRix.Util.Converte.CBool(RdTodos.IsChecked)) {
                    RdFunc.IsChecked = true;
                }
                else {
                    RdTodos.IsChecked = true;
                }

                xEvTecla.Handled = true;
            }
            else {
                // The filter text is built from the key press here rather than by the TextBox
                // itself, and any such edit requires a new search before Return selects.
                TxtFiltro.Text = Code.Configuracoes.RetornaStringControle(TxtFiltro.Text, xEvTecla, false);
                Digitou = true;
            }
        }

        public void Registro_Display() {
            try {
                string xTpZona = Converte.ToBoolean(RdFunc.IsChecked) ? "VENDEDOR:" : "";
                // RdTodos wins when both report checked.
                xTpZona = Converte.ToBoolean(RdTodos.IsChecked) ? "TODOS:" : xTpZona;

                Code.clDispositivos.EscreverDisplay("USUARIO - " + xTpZona + TxtFiltro.Text + "_", 1, Alinhamento.Orientacao.Esquerda);

                string xDisplay = "NENHUM LOGIN LOCALIZADO";

                Button xReg_Selecionado = GridScrollCadastros.Tag as Button;

                if (xReg_Selecionado != null) {
                    // The empty-state button's content is a TextBlock, not the Grid cast below, so
                    // it is skipped.
                    if (xReg_Selecionado.Name != "BrdSemCad") {
                        TextBlock tlb = (TextBlock)((Grid)xReg_Selecionado.Content).Children[1];
                        TextBlock tlb1 = (TextBlock)((Grid)xReg_Selecionado.Content).Children[2];

                        string xDisplay_L = "";
                        // Arrows hint that more than one row can be scrolled to. Both sides use
                        // the same test, so they appear together or not at all.
                        if (GridScrollCadastros.Children.Count > 1)
                            xDisplay_L = "< ";

                        string xDisplay_R = "";
                        if (GridScrollCadastros.Children.Count > 1)
                            xDisplay_R = " >";

                        xDisplay = tlb.Text.ToUpper();
                        // An empty name becomes a single space so the padding below still has text
                        // to align.
                        string xTexto = String.IsNullOrEmpty(tlb1.Text) ? " " : " - " + tlb1.Text.ToUpper();

                        // When login, arrows and name together exceed the display width, the name
                        // part is passed to CString with a length of its own length minus the
                        // other parts' length. E.g. a 13-character name part with "< ", "ADMIN"
                        // and " >" (9 characters) gives 4.
                        if (xTexto.Length + (xDisplay_L + xDisplay + xDisplay_R).Length > Code.clDispositivos.Display.Colunas) {
                            xTexto = Converte.CString(xTexto, xTexto.Length - (xDisplay_L + xDisplay + xDisplay_R).Length);
                        }

                        // The name part is left-aligned in the columns left after the arrows and
                        // login, so the closing arrow ends at the display's last column.
                        xDisplay = xDisplay_L + xDisplay + Alinhamento.AlinhaEsquerda(xTexto, " ", Code.clDispositivos.Display.Colunas - (xDisplay_L + xDisplay + xDisplay_R).Length) + xDisplay_R;
                    }
                }

                Code.clDispositivos.EscreverDisplay(xDisplay, 2, Alinhamento.Orientacao.Esquerda);
            }
            catch { }
        }
        #endregion "Principal"

        /// <summary>
        /// State and xTags are set before InitializeComponent because events raised while the XAML
        /// loads may already read them.
        /// </summary>
        public BuscarVendedores() {
            QueryResultado = null;
            Digitou = false;
            xTags = new string[] { "prod", "cupom", "tbPostoAbast", "vendaPdv", "env" };

            InitializeComponent();

            ImgVoltar.Loaded += Code.Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            ImgBuscar.Loaded += Code.Configuracoes.Cor_PDV.ImageTerciaria_Loaded;

            Code.Configuracoes.Cor_PDV.InicializarCores(this);
        }

        #region "Geral"
        /// <summary>
        /// Also called directly with a null event argument by the single-match shortcut; only
        /// sender is used.
        /// </summary>
        private void btn_Click(Object sender, EventArgs e) {
            Registro_SelecionouVendedor((Button)sender, true);
        }
        #endregion "Geral"

        #region "Botões Tela"
        private void BtnBuscar_Click(object sender, RoutedEventArgs e) {
            Registro_LocalizarVendedores();
            Registro_Display();
        }

        private void BtnCancelarTela_Click(object sender, RoutedEventArgs e) {
            PresentationSource source = PresentationSource.FromDependencyObject(this);
            // A synthetic Escape press with timestamp 0 sends the cancel button through the same
            // close path as the keyboard.
            KeyEventArgs keyArgs = new KeyEventArgs(Keyboard.PrimaryDevice, source, 0, Key.Escape) { RoutedEvent = Keyboard.KeyDownEvent };
            ManipulaTeclaForm(keyArgs);

            Registro_Display();
        }
        #endregion "Botões Tela"

        #region "DropDown TxtFiltro"
        private void TxtFiltro_MouseDown(object sender, EventArgs e) {
            // Clicking or touching the filter counts as typing, so the next Return searches.
            OnTecladoVirtual?.Invoke(2);
            Digitou = true;
            Registro_Display();
        }

        private void TxtFiltro_TouchDown(object sender, TouchEventArgs e) {
            OnTecladoVirtual?.Invoke(2);
            Digitou = true;
            Registro_Display();
        }

        private void Rd_Checked(object sender, RoutedEventArgs e) {
            // Skips checks applied before the control has finished initializing, such as a checked
            // state set while the XAML loads, so the display is not written from a half-built
            // control.
            if (this.IsInitialized) {
                Registro_Display();
            }
        }
        #endregion "DropDown TxtFiltro"
    }
}
