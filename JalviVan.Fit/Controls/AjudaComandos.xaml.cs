/*
 * Shows a filterable list of keyboard commands for one screen and reports the command the user
 * picks. Setting Tela loads that screen's command set into clAtalhos. PreencherBotoes then filters
 * it by the text in TxtFiltro and builds one button per match inside GridScrollFuncoes, whose Tag
 * holds the currently selected button. Keys reach ManipulaTeclaForm through UserControl_KeyDown or
 * from a host. There the arrow keys move the selection, Return or a click raises
 * OnAcaoSelecionada, and Escape raises OnFechar. Any other key either edits the filter and
 * rebuilds the list, or is looked up directly as a shortcut.
 */
using TorleRix.Util;
using JalviVan.Fit.Code;
using JalviVan.Fit.Code.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interaction logic for AjudaComandos.xaml
    /// </summary>
    public partial class AjudaComandos : UserControl
    {
        /// <summary>
        /// Selects which screen's commands are listed; set it before calling PreencherBotoes,
        /// because the instance created by the field initializer never has Iniciar called on it.
        /// </summary>
        public TelaAtual Tela
        {
            set
            {
                // A fresh instance is built on every set, so commands from a previously chosen
                // screen do not remain in the list.
                clAtalhos = new clAtalhoTeclado();    
                // The enum name is passed as text, e.g. TelaAtual.Venda becomes "Venda".
                clAtalhos.Iniciar(value.ToString());

                tela = value;
            }
            get => tela;
        }

        private TelaAtual tela;

        /// <summary>
        /// Raised with the shortcut chosen by click, Return or a direct shortcut key.
        /// </summary>
        public event Acao OnAcaoSelecionada;
        public delegate void Acao(AtalhoTeclado xFuncao);

        /// <summary>
        /// Raised on Escape or the cancel button; the host decides what closing means.
        /// </summary>
        public event Fechar OnFechar;
        public delegate void Fechar();

        /// <summary>
        /// Raised when the filter box is touched or clicked, carrying a keyboard type value.
        /// </summary>
        public event TecladoVirtual OnTecladoVirtual;
        public delegate void TecladoVirtual(int xTpTeclado);

        public enum TelaAtual
        {
            Venda,
            Sessao,
            Login
        }

        private clAtalhoTeclado clAtalhos = new clAtalhoTeclado();

        public AjudaComandos()
        {
            InitializeComponent();

            Configuracoes.Cor_PDV.InicializarCores(this, null);
        }

        /// <summary>
        /// Empties the list grid; with xSemRegistro true it adds a single non-focusable "no command
        /// found" button in row 0 and clears the selection.
        /// </summary>
        private void Registro_LimparGrid(bool xSemRegistro)
        {
            GridScrollFuncoes.Children.Clear();
            GridScrollFuncoes.RowDefinitions.Clear();

            if (xSemRegistro)
            {
                // A null Tag means nothing is selected, so Return does nothing while the
                // placeholder is shown.
                GridScrollFuncoes.Tag = null;

                RowDefinition rdPedido = new RowDefinition();
                GridScrollFuncoes.RowDefinitions.Add(rdPedido);

                Button btn = new Button();
                btn.Name = "BrdSemProd";
                btn.Background = (Brush)FindResource("Terciaria_Background");
                btn.Focusable = false;
                btn.Margin = new Thickness(0, 0, 2, 0);
                btn.Padding = new Thickness(20);
                btn.Tag = GridScrollFuncoes;
                btn.Template = (ControlTemplate)FindResource("BotaoPadrao");
                btn.OverridesDefaultStyle = true;
                btn.VerticalContentAlignment = VerticalAlignment.Center;
                btn.HorizontalContentAlignment = HorizontalAlignment.Center;
                btn.Cursor = Cursors.Hand;

                TextBlock txbSemProd = new TextBlock();
                txbSemProd.Foreground = (Brush)FindResource("Terciaria_ForeColor");
                txbSemProd.FontSize = 24;
                txbSemProd.Inlines.Add(new Run("Nenhum Comando foi Encontrado"));
                txbSemProd.TextAlignment = TextAlignment.Center;
                txbSemProd.HorizontalAlignment = HorizontalAlignment.Center;
                txbSemProd.VerticalAlignment = VerticalAlignment.Center;
                btn.Content = txbSemProd;

                GridScrollFuncoes.Children.Add(btn);

                // Only one row exists at this point, so Count - 1 places the placeholder in row 0.
                Grid.SetRow(btn, GridScrollFuncoes.RowDefinitions.Count - 1);
                Grid.SetColumn(btn, 0);
            }
        }

        /// <summary>
        /// Rebuilds the list from the current filter; xLimpar true first empties the filter, so
        /// every command is shown.
        /// </summary>
        public void PreencherBotoes(bool xLimpar)
        {
            if (xLimpar) TxtFiltro.Text = "";

            // The false path does not reset Tag, hence the explicit reset on the next line.
            Registro_LimparGrid(false);
            GridScrollFuncoes.Tag = null;

            // First pass matches prefixes: filter "1" keeps NroFuncao 1, 10 and 12, and "f" keeps
            // an Atalho of "F5" regardless of case. An empty filter matches every command, since
            // every string starts with "".
            List<AtalhoTeclado> Registro = clAtalhos.Atalhos.Where(x => x.NroFuncao.ToString().StartsWith(TxtFiltro.Text) || x.Atalho.StartsWith(TxtFiltro.Text, StringComparison.InvariantCultureIgnoreCase)).ToList();
            // Only when no prefix matches does a second pass search for the text anywhere in
            // Descricao, Funcao or Titulo.
            if (!Registro.Any()) Registro = clAtalhos.Atalhos.Where(x => Converte.Contains(x.Descricao, TxtFiltro.Text, StringComparison.InvariantCultureIgnoreCase) || Converte.Contains(x.Funcao, TxtFiltro.Text, StringComparison.InvariantCultureIgnoreCase) || Converte.Contains(x.Titulo, TxtFiltro.Text, StringComparison.InvariantCultureIgnoreCase)).ToList();

            if (!Registro.Any())
            {
                Registro_LimparGrid(true);
            }
            else
            {
                // Buttons are added in NroFuncao order, one new grid row each, so row index equals
                // list position.
                foreach (AtalhoTeclado item in Registro.OrderBy(x => x.NroFuncao))
                {
                    RowDefinition rdPedido = new RowDefinition();
                    GridScrollFuncoes.RowDefinitions.Add(rdPedido);

                    Button btnCancItem = RetornaFuncaoGrid(item.Atalho, item.Funcao, item.NroFuncao, item.Titulo, item.Descricao);

                    GridScrollFuncoes.Children.Add(btnCancItem);

                    Grid.SetRow(btnCancItem, GridScrollFuncoes.RowDefinitions.Count - 1);
                    Grid.SetColumn(btnCancItem, 0);
                }

                if (GridScrollFuncoes.Children.Count > 0)
                {
                    // The first button becomes the initial selection that Up, Down and Return work
                    // from.
                    GridScrollFuncoes.Tag = GridScrollFuncoes.Children[0];
                }

                if (GridScrollFuncoes.Tag != null)
                {
                    // The focus call is deferred to a one-shot timer; its tick cannot run until
                    // this method returns to the dispatcher, after all buttons have been added.
                    DispatcherTimer tmrItem = new DispatcherTimer();
                    tmrItem.Tick += new EventHandler((s, ev) =>
                    {
                        JalviVan.Fit.Code.Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollFuncoes, GridScrollFuncoes, (Button)GridScrollFuncoes.Tag, true, this);
                        GridScrollFuncoes.Tag = (Button)GridScrollFuncoes.Tag;

                        ((DispatcherTimer)s).Stop();
                    });
                    // Interval of 1 ms; the tick stops its own timer, so the focus call happens
                    // once per rebuild.
                    tmrItem.Interval = new TimeSpan(0, 0, 0, 0, 1);
                    tmrItem.Start();
                }
            }
        }

        /// <summary>
        /// Builds one list entry. From the call in PreencherBotoes, Descricao receives the item's
        /// Titulo and Obs receives its Descricao.
        /// </summary>
        private Button RetornaFuncaoGrid(string Acao, string Funcao, int FuncaoNro, string Descricao, string Obs)
        {
            Button btnGrid = new Button();
            // Name is derived from the number, e.g. FuncaoNro 12 gives "Button12".
            btnGrid.Name = $"Button{ FuncaoNro }";
            // Buttons are not focusable; keyboard selection is tracked through
            // GridScrollFuncoes.Tag instead.
            btnGrid.Focusable = false;
            btnGrid.Tag = GridScrollFuncoes;
            btnGrid.Background = (Brush)FindResource("Terciaria_Background");
            btnGrid.Margin = new Thickness(0, 0, 5, 5);
            btnGrid.Padding = new Thickness(0);
            btnGrid.Template = (ControlTemplate)FindResource("BotaoPadrao");
            btnGrid.OverridesDefaultStyle = true;
            btnGrid.BorderThickness = new Thickness(0);
            btnGrid.ToolTip = "Clique para Executar esta Função";
            btnGrid.Cursor = Cursors.Hand;
            btnGrid.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            btnGrid.VerticalContentAlignment = VerticalAlignment.Stretch;
            btnGrid.Click += btnFuncao_Click;

            //Principal
            Grid grdPrincipal = new Grid();
            grdPrincipal.Margin = new Thickness(-1);

            // Two equal star rows: the title sits at the bottom of the upper row and the
            // description at the top of the lower one.
            RowDefinition rd1 = new RowDefinition();
            rd1.Height = new GridLength(1, GridUnitType.Star);
            grdPrincipal.RowDefinitions.Add(rd1);
            RowDefinition rd2 = new RowDefinition();
            rd2.Height = new GridLength(1, GridUnitType.Star);
            grdPrincipal.RowDefinitions.Add(rd2);

            // Three columns: the number sized to content, the text filling the rest, and the
            // shortcut key in a fixed 80 px column.
            ColumnDefinition cd = new ColumnDefinition();
            cd.Width = GridLength.Auto;
            grdPrincipal.ColumnDefinitions.Add(cd);
            ColumnDefinition cd1 = new ColumnDefinition();
            cd1.Width = new GridLength(1, GridUnitType.Star);
            grdPrincipal.ColumnDefinitions.Add(cd1);
            ColumnDefinition cd2 = new ColumnDefinition();
            cd2.Width = new GridLength(80, GridUnitType.Pixel);
            grdPrincipal.ColumnDefinitions.Add(cd2);

            //Nro Funcao
            TextBlock txtProduto = new TextBlock();
            txtProduto.Text = FuncaoNro.ToString();
            // The Funcao text stored here is what the click and Return handlers read back to find
            // the command. This block must stay the first child added, since they read
            // grd.Children[0].
            txtProduto.Tag = Funcao;
            txtProduto.FontWeight = FontWeights.Bold;
            txtProduto.FontSize = 28;
            txtProduto.Name = "TxtNroFuncao";
            txtProduto.Foreground = (Brush)FindResource("Terciaria_DestaqueForeColor");
            txtProduto.Margin = new Thickness(15, 0, 15, 0);
            txtProduto.TextWrapping = TextWrapping.NoWrap;
            txtProduto.TextTrimming = TextTrimming.CharacterEllipsis;
            txtProduto.VerticalAlignment = VerticalAlignment.Center;
            txtProduto.HorizontalAlignment = HorizontalAlignment.Center;
            grdPrincipal.Children.Add(txtProduto);

            TextBlock txtPreco = new TextBlock();
            txtPreco.Text = Acao;
            txtPreco.Tag = Funcao;
            txtPreco.FontWeight = FontWeights.Bold;
            txtPreco.FontSize = 21;
            txtPreco.Name = "TxtAcao";
            txtPreco.Foreground = (Brush)FindResource("Terciaria_DestaqueForeColor");
            txtPreco.Margin = new Thickness(15, 0, 15, 0);
            txtPreco.TextWrapping = TextWrapping.NoWrap;
            txtPreco.TextTrimming = TextTrimming.CharacterEllipsis;
            txtPreco.VerticalAlignment = VerticalAlignment.Center;
            txtPreco.HorizontalAlignment = HorizontalAlignment.Center;
            grdPrincipal.Children.Add(txtPreco);

            TextBlock txtCodigo = new TextBlock();
            txtCodigo.FontWeight = FontWeights.Bold;
            txtCodigo.Text = Descricao;
            txtCodigo.FontSize = 21;
            txtCodigo.Name = "TxtDescricao";
            txtCodigo.Foreground = (Brush)FindResource("Terciaria_ForeColor");
            txtCodigo.Margin = new Thickness(10, 5, 5, 0);
            txtCodigo.VerticalAlignment = VerticalAlignment.Bottom;
            txtCodigo.TextWrapping = TextWrapping.NoWrap;
            txtCodigo.TextTrimming = TextTrimming.CharacterEllipsis;
            grdPrincipal.Children.Add(txtCodigo);

            TextBlock txtRegional = new TextBlock();
            txtRegional.Text = Obs;
            txtRegional.FontSize = 15;
            txtRegional.Name = "TxtObs";
            txtRegional.VerticalAlignment = VerticalAlignment.Top;
            txtRegional.Foreground = (Brush)FindResource("Terciaria_ForeColor");
            txtRegional.Margin = new Thickness(10, 0, 5, 5);
            // Only the description wraps; the other text blocks trim with an ellipsis.
            txtRegional.TextWrapping = TextWrapping.Wrap;
            grdPrincipal.Children.Add(txtRegional);

            Grid.SetRow(txtPreco, 0);
            // The shortcut key spans both rows, so it is centred vertically beside the title and
            // description.
            Grid.SetRowSpan(txtPreco, 2);
            Grid.SetRow(txtCodigo, 0);
            Grid.SetRow(txtRegional, 1);

            Grid.SetRow(txtProduto, 0);
            Grid.SetRowSpan(txtProduto, 2);
            Grid.SetColumn(txtProduto, 0);
            Grid.SetColumn(txtCodigo, 1);
            Grid.SetColumn(txtRegional, 1);
            Grid.SetColumn(txtPreco, 2);

            btnGrid.Content = grdPrincipal;

            return btnGrid;
        }

        /// <summary>
        /// Looks up the command by the uppercased Funcao from the number block's Tag and raises the
        /// event only when a match is found.
        /// </summary>
        private void btnFuncao_Click(object sender, RoutedEventArgs e)
        {
            if (OnAcaoSelecionada != null)
            {
                Button btn = (Button)sender;
                Grid grd = (Grid)btn.Content;

                string strFuncao = ((TextBlock)grd.Children[0]).Tag.ToString().ToUpper();
                AtalhoTeclado Atalho = clAtalhos.RetornaFuncaoTexto(strFuncao);
                if (Atalho != null) OnAcaoSelecionada.Invoke(Atalho);
            }
        }

        /// <summary>
        /// Public so a host window can forward its key presses here. Every key is marked handled at
        /// the end, whichever branch ran.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (xEvTecla.Key == Key.Escape)
            {
                OnFechar?.Invoke();
            }
            else if (xEvTecla.Key == Key.Up)
            {
                // Up and Down delegate the movement of the selected button, and scrolling, to the
                // shared grid helper.
                JalviVan.Fit.Code.Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollFuncoes, GridScrollFuncoes, xEvTecla.Key, this, true, 0);
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.Down)
            {
                JalviVan.Fit.Code.Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollFuncoes, GridScrollFuncoes, xEvTecla.Key, this, true, 0);
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.Return)
            {
                // Does nothing when the placeholder is shown or the list is empty, since Tag is
                // then null.
                if (GridScrollFuncoes.Tag != null)
                {
                    if (OnAcaoSelecionada != null)
                    {
                        Button btn = (Button)GridScrollFuncoes.Tag;
                        Grid grd = (Grid)btn.Content;

                        // Children[0] is the number block whose Tag carries the command's Funcao.
                        string strFuncao = ((TextBlock)grd.Children[0]).Tag.ToString();
                        AtalhoTeclado Atalho = clAtalhos.RetornaFuncaoTexto(strFuncao);
                        if (Atalho != null) OnAcaoSelecionada.Invoke(Atalho);
                    }
                }
            }
            else
            {
                // Returns the filter text as it would be after this key. If the text is unchanged,
                // the key is not treated as typing.
                string strTxt = Configuracoes.RetornaStringControle(TxtFiltro.Text, xEvTecla, false, false);
                if (strTxt != TxtFiltro.Text)
                {
                    TxtFiltro.Text = strTxt;

                    // false keeps the just-typed filter instead of clearing it.
                    PreencherBotoes(false);
                }
                else
                {
                    // The key's enum name, e.g. "F5", is matched against the shortcut definitions,
                    // so a shortcut can fire straight from this list.
                    AtalhoTeclado Atalho = clAtalhos.RetornaFuncaoAtalho(xEvTecla.Key.ToString());
                    if (Atalho != null) OnAcaoSelecionada?.Invoke(Atalho);
                }
            }

            xEvTecla.Handled = true;
        }

        public void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            ManipulaTeclaForm(e);
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            if (OnFechar != null)
            {
                OnFechar?.Invoke();
            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Mouse and touch on the filter box both request the virtual keyboard and blank the
        /// external display.
        /// </summary>
        private void TxtFiltro_MouseDown(object sender, EventArgs e)
        {
            OnTecladoVirtual?.Invoke(2);
            
            Registro_Display();
        }

        private void TxtFiltro_TouchDown(object sender, TouchEventArgs e)
        {
            OnTecladoVirtual?.Invoke(2);

            Registro_Display();
        }

        public void Registro_Display()
        {
            try
            {
                JalviVan.Fit.Code.clDispositivos.EscreverDisplay("", 1, TorleRix.Util.Alinhamento.Orientacao.Esquerda, 166, false);
                JalviVan.Fit.Code.clDispositivos.EscreverDisplay("", 2, TorleRix.Util.Alinhamento.Orientacao.Esquerda, 166, false);
            }
            catch { }
        }
    }
}
