/*
 * A WPF control that shows a numbered list of options as buttons and reports the chosen option's
 * value through OnAcaoSelecionada, or raises OnFechar to close. Show(Titulo, menu) builds the list
 * from a caller-supplied collection, while Show() builds it from DadosTransacao through
 * RetornaFuncoes and RetFuncaoMenu. Both paths fill LstFuncoes, create one button per option with
 * RetornaFuncaoGrid, and keep the currently positioned button in GridScrollFuncoes.Tag. They then
 * hand that button to Configuracoes.Grid_PDV on a one-shot DispatcherTimer tick. ManipulaTeclaForm
 * turns Escape, arrow, Enter and digit keys into closing, moving or selecting, and selection reads
 * the value from the hidden third TextBlock inside each button.
 */
using JalviVan.Dispositivos.Display;
using JalviVan.Fit.Code;
using ValroLin.Fit.Modelos;
using static ValroLin.Fit.PayGo.CustomObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace JalviVan.Fit.Controls.Tef
{
    public partial class Menu : UserControl, IKeyDown
    {
        /// <summary>
        /// Subscribers receive the option's Valor string, not its displayed text.
        /// </summary>
        public delegate void Acao(string xVlParam);
        public event Acao OnAcaoSelecionada;

        /// <summary>
        /// Raised by Escape, by the cancel button, and by Show when it has no options to display.
        /// </summary>
        public delegate void Fechar();
        public event Fechar OnFechar;
        
        #region "Propriedades"
        /// <summary>
        /// Show() without arguments reads szPrompt, bNumOpcoesMenu, stMenu and bItemInicial from
        /// this, so it must be set before that call; Show(Titulo, menu) doesn't read it.
        /// </summary>
        public PW_GetData DadosTransacao { get; set; }
        #endregion

        //Classe de Menu
        #region "Variaveis de Classe"
        private List<Funcoes> LstFuncoes = null;
        /// <summary>
        /// One entry per option: Atalho is the 1-based number shown on the button and matched by
        /// digit keys, Funcao is the label, and Valor is what OnAcaoSelecionada receives.
        /// </summary>
        private class Funcoes
        {
            public int Atalho { get; set; }
            public string Funcao { get; set; }
            public string Valor { get; set; }
        }
        #endregion

        #region "Metodos Publicos"

        /// <summary>
        /// Shortcut numbers follow list order starting at 1, so a three-item list yields buttons 1,
        /// 2 and 3 in grid rows 0, 1 and 2. A null or empty list raises OnFechar, shows an alert
        /// and returns, leaving the grid empty.
        /// </summary>
        public void Show(string Titulo, List<DadosOpcoesMenu> menu)
        {
            // Clearing rows, children and Tag first keeps a repeated call from stacking new
            // buttons on old ones or leaving Tag pointing at a removed button.
            this.GridScrollFuncoes.RowDefinitions.Clear();
            this.GridScrollFuncoes.Children.Clear();
            this.GridScrollFuncoes.Tag = null;
            try
            {
                if (menu == null || menu.Count <= 0)
                {
                    this.OnFechar?.Invoke();
                    Configuracoes.MostrarMensagem("Localizar Funções", "Não foi possível Localizar as Funções para a Tela Atual", Mensagem.TpMensagem.Alerta);
                    return;
                }

                Int32 Atalho = 1;
                this.txtTitulo.Text = Titulo;
                this.txtTitulo.ToolTip = Titulo;
                this.LstFuncoes = new List<Funcoes>();
                foreach (DadosOpcoesMenu itemMenu in menu)
                {
                    // LstFuncoes is rebuilt in parallel with the buttons so digit-key lookups
                    // match the numbers on screen.
                    this.LstFuncoes.Add(new Funcoes { Atalho = Atalho, Valor = (itemMenu.Valor), Funcao = itemMenu.Texto });

                    RowDefinition row = new RowDefinition();
                    this.GridScrollFuncoes.RowDefinitions.Add(row);
                    Button btn = this.RetornaFuncaoGrid(Atalho, itemMenu.Texto, itemMenu.Valor);
                    this.GridScrollFuncoes.Children.Add(btn);
                    // The row just added has index Count - 1, so the nth button lands in row n -
                    // 1.
                    Grid.SetRow(btn, GridScrollFuncoes.RowDefinitions.Count - 1);
                    Grid.SetColumn(btn, 0);
                    Atalho++;
                }

                if (GridScrollFuncoes.Children.Count > 0)
                {
                    // The first button becomes the positioned item, which is the one Enter acts
                    // on.
                    GridScrollFuncoes.Tag = GridScrollFuncoes.Children[0];
                }

                if (GridScrollFuncoes.Tag != null)
                {
                    GridScrollFuncoes.Tag = (Button)GridScrollFuncoes.Tag;

                    // Focus registration is deferred to a dispatcher tick after this method
                    // returns, and the tick handler stops its own timer so the registration runs
                    // once per Show.
                    System.Windows.Threading.DispatcherTimer ResfreshTimer = new System.Windows.Threading.DispatcherTimer();
                    ResfreshTimer.Tick += (s, ev) =>
                    {
                        // Hands the scroll viewer, the grid and the positioned button to Grid_PDV.
                        Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollFuncoes, GridScrollFuncoes, (Button)GridScrollFuncoes.Tag, true, this);
                        GridScrollFuncoes.Tag = (Button)GridScrollFuncoes.Tag;
                        ((System.Windows.Threading.DispatcherTimer)s).Stop();
                    };
                    ResfreshTimer.Interval = new TimeSpan(0, 0, 0, 0, 10);
                    ResfreshTimer.Start();
                }
            }
            catch { }
        }

        /// <summary>
        /// Lists the options carried in DadosTransacao, with the title taken from its prompt.
        /// </summary>
        public void Show()
        {
            this.GridScrollFuncoes.RowDefinitions.Clear();
            this.GridScrollFuncoes.Children.Clear();
            this.GridScrollFuncoes.Tag = null;

            this.RetornaFuncoes();

            try
            {
                // RetornaFuncoes assigns a new list before reading any menu slot, so null here
                // arises only when it threw before that point and no earlier call had set the
                // list. A zero option count gives an empty list, which doesn't close the control
                // but leaves the grid empty and Tag null.
                if (this.LstFuncoes == null)
                {
                    this.OnFechar?.Invoke();
                    Configuracoes.MostrarMensagem("Localizar Funções", "Não foi possível Localizar as Funções para a Tela Atual", Mensagem.TpMensagem.Alerta);
                    return;
                }

                foreach (Funcoes itemFuncao in LstFuncoes)
                {
                    RowDefinition row = new RowDefinition();
                    this.GridScrollFuncoes.RowDefinitions.Add(row);
                    Button btn = this.RetornaFuncaoGrid(itemFuncao.Atalho, itemFuncao.Funcao, itemFuncao.Valor);
                    this.GridScrollFuncoes.Children.Add(btn);
                    Grid.SetRow(btn, GridScrollFuncoes.RowDefinitions.Count - 1);
                    Grid.SetColumn(btn, 0);
                }

                if (GridScrollFuncoes.Children.Count > 0)
                {
                    //Se tiver que setar o Focus em uma Funçao Específica
                    //Caso o Index seja maior que o número de funções, será posicionado no 1
                    if (DadosTransacao.bItemInicial < GridScrollFuncoes.Children.Count)
                    {
                        // bItemInicial is a 0-based child index: with four options and
                        // bItemInicial 2 the third button, shortcut 3, is positioned, while
                        // bItemInicial 4 or more falls back to the first.
                        GridScrollFuncoes.Tag = GridScrollFuncoes.Children[DadosTransacao.bItemInicial];
                    }
                    else
                    {
                        //Se Não for necessário Posicionar em uma Função em Específico, será posicionado em uma Função seja ela qual for
                        GridScrollFuncoes.Tag = GridScrollFuncoes.Children[0];
                    }
                }

                if (GridScrollFuncoes.Tag != null)
                {
                    System.Windows.Threading.DispatcherTimer ResfreshTimer = new System.Windows.Threading.DispatcherTimer();

                    GridScrollFuncoes.Tag = (Button)GridScrollFuncoes.Tag;

                    ResfreshTimer.Tick += (s, ev) =>
                    {
                        Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollFuncoes, GridScrollFuncoes, (Button)GridScrollFuncoes.Tag, true, this);
                        GridScrollFuncoes.Tag = (Button)GridScrollFuncoes.Tag;
                        ((System.Windows.Threading.DispatcherTimer)s).Stop();
                    };
                    // Same deferred registration as in the other overload, with a 1 ms interval
                    // instead of 10 ms.
                    ResfreshTimer.Interval = new TimeSpan(0, 0, 0, 0, 1);
                    ResfreshTimer.Start();
                }
            }
            catch { }
        }

        /// <summary>
        /// Builds an 80-pixel column holding the shortcut number and a star column holding the
        /// description, both spanning two rows, plus a collapsed TextBlock that carries Valor.
        /// Child order is significant: txtAcao is index 0, txtDescricao 1 and txtValor 2, and both
        /// btnFuncao_Click and the Enter handler read Children[2], so inserting a child earlier
        /// would make them read the wrong text.
        /// </summary>
        private Button RetornaFuncaoGrid(int Atalho, string Descricao, string Valor)
        {
            // Focusable is false, so the buttons never take keyboard focus themselves and keys
            // reach the control through ManipulaTeclaForm; the name follows the shortcut, for
            // example "Button3".
            Button btn = new Button
            {
                Name = "Button" + Atalho.ToString(),
                Focusable = false,
                Tag = this.GridScrollFuncoes,
                Background = (Brush)FindResource("Terciaria_Background"),
                Margin = new Thickness(0, 0, 5, 5),
                Padding = new Thickness(0),
                Template = (ControlTemplate)this.FindResource("BotaoPadrao"),
                OverridesDefaultStyle = true,
                BorderThickness = new Thickness(0),
                ToolTip = "Clique para Executar esta Função",
                Cursor = Cursors.Hand,
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                VerticalContentAlignment = VerticalAlignment.Stretch
            };
            btn.Click += btnFuncao_Click;


            Grid grid = new Grid
            {
                Margin = new Thickness(-1)
            };
            RowDefinition Definition1 = new RowDefinition {
                Height = new GridLength(1, GridUnitType.Star)
            };
            grid.RowDefinitions.Add(Definition1);

            RowDefinition Definition2 = new RowDefinition {
                Height = new GridLength(1, GridUnitType.Star)
            };
            grid.RowDefinitions.Add(Definition2);

            ColumnDefinition Definition3 = new ColumnDefinition {
                Width = new GridLength(80, GridUnitType.Pixel)
            };
            grid.ColumnDefinitions.Add(Definition3);
            ColumnDefinition Definition4 = new ColumnDefinition {
                Width = new GridLength(1, GridUnitType.Star)
            };
            grid.ColumnDefinitions.Add(Definition4);

            TextBlock txtAcao = new TextBlock
            {
                Text = Atalho.ToString(),
                FontWeight = FontWeights.Bold,
                FontSize = 28,
                Name = "TxtAcao",
                Foreground = (Brush)FindResource("Terciaria_DestaqueForeColor"),
                Margin = new Thickness(00,15, 0, 15),
                TextWrapping = TextWrapping.NoWrap,
                TextTrimming = TextTrimming.CharacterEllipsis,
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center,                
            };
            grid.Children.Add(txtAcao);

            TextBlock txtDescricao = new TextBlock {                 
                FontWeight = FontWeights.Bold,
                Text = Descricao,
                FontSize = 21,
                Name = "TxtDescricao",
                Foreground = (Brush)FindResource("Terciaria_ForeColor"),
                Margin = new Thickness(10, 0, 5, 0),
                VerticalAlignment = VerticalAlignment.Center,
                TextWrapping = TextWrapping.NoWrap,
                TextTrimming = TextTrimming.CharacterEllipsis,
            };
            grid.Children.Add(txtDescricao);


            // Collapsed, so the value travels with the button without being displayed.
            TextBlock txtValor = new TextBlock
            {
                Text = Valor,
                Visibility = System.Windows.Visibility.Collapsed
            };
            grid.Children.Add(txtValor);


            Grid.SetRow(txtAcao, 0);
            Grid.SetRowSpan(txtAcao, 2);
            Grid.SetRow(txtDescricao, 0);
            Grid.SetRowSpan(txtDescricao, 2);
            Grid.SetRow(txtValor, 1);

            Grid.SetColumn(txtAcao, 0);
            Grid.SetColumn(txtDescricao, 1);
            Grid.SetColumn(txtValor, 1);


            btn.Content = grid;

            return btn;
        }

        /// <summary>
        /// Does nothing when no one subscribes; otherwise it reads the hidden value from the
        /// clicked button's content grid.
        /// </summary>
        private void btnFuncao_Click(object sender, RoutedEventArgs e)
        {
            if (this.OnAcaoSelecionada != null)
            {
                var stack = (Grid)((Button)sender).Content;
                string valorAcao = ((TextBlock)stack.Children[2]).Text;

                this.OnAcaoSelecionada(valorAcao);
            }
        }

        #endregion

        #region "Metodos Privados"
        /// <summary>
        /// Falls back to a default title when the prompt is blank, then reads slots 1 through
        /// bNumOpcoesMenu. RetFuncaoMenu returns null past slot 20, so indexing strMenu then throws
        /// into the empty catch, leaving only the entries read so far: a count of 22 yields 20
        /// entries.
        /// </summary>
        private void RetornaFuncoes()
        {
            try
            {
                this.txtTitulo.Text = this.DadosTransacao.szPrompt;
                if (string.IsNullOrWhiteSpace(this.txtTitulo.Text))
                {
                    this.txtTitulo.Text = "Funções Disponíveis";
                }
                this.LstFuncoes = new List<Funcoes>();
                String [] strMenu;

                for (int i = 1; i <= DadosTransacao.bNumOpcoesMenu; i++)
                {
                    strMenu = RetFuncaoMenu(DadosTransacao.stMenu, i);
                    LstFuncoes.Add(new Funcoes { Atalho = i, Funcao = strMenu[0], Valor = strMenu[1] });
                }
            }
            catch{} 
        }

        /// <summary>
        /// Maps a 1-based slot number to its fixed pair of fields, returning the text at [0] and
        /// the value at [1]; any index outside 1 to 20 returns null.
        /// </summary>
        private String[] RetFuncaoMenu(PW_Menu xMenu, int xIndice)
        {
            switch (xIndice)
            {
                case 1:
                    return new string[] { xMenu.szTexto1, xMenu.szValor1 };
                case 2:
                    return new string[] { xMenu.szTexto2, xMenu.szValor2 };
                case 3:
                    return new string[] { xMenu.szTexto3, xMenu.szValor3 };
                case 4:
                    return new string[] { xMenu.szTexto4, xMenu.szValor4 };
                case 5:
                    return new string[] { xMenu.szTexto5, xMenu.szValor5 };
                case 6:
                    return new string[] { xMenu.szTexto6, xMenu.szValor6 };
                case 7:
                    return new string[] { xMenu.szTexto7, xMenu.szValor7 };
                case 8:
                    return new string[] { xMenu.szTexto8, xMenu.szValor8 };
                case 9:
                    return new string[] { xMenu.szTexto9, xMenu.szValor9 };
                case 10:
                    return new string[] { xMenu.szTexto10, xMenu.szValor10 };
                case 11:
                    return new string[] { xMenu.szTexto11, xMenu.szValor11 };
                case 12:
                    return new string[] { xMenu.szTexto12, xMenu.szValor12 };
                case 13:
                    return new string[] { xMenu.szTexto13, xMenu.szValor13 };
                case 14:
                    return new string[] { xMenu.szTexto14, xMenu.szValor14 };
                case 15:
                    return new string[] { xMenu.szTexto15, xMenu.szValor15 };

                case 16:
                    return new string[] { xMenu.szTexto16, xMenu.szValor16 };
                case 17:
                    return new string[] { xMenu.szTexto17, xMenu.szValor17 };
                case 18:
                    return new string[] { xMenu.szTexto18, xMenu.szValor18 };
                case 19:
                    return new string[] { xMenu.szTexto19, xMenu.szValor19 };
                case 20:
                    return new string[] { xMenu.szTexto20, xMenu.szValor20 };
               


                default:
                    return null;
            }
        }

        #endregion

        #region "Tratamento de Eventos"
        /// <summary>
        /// Up and Down delegate movement to Grid_PDV and mark the key handled. Enter sends the
        /// hidden value of the button held in Tag, and Escape raises OnFechar.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (xEvTecla.Key == Key.Escape)
            {
                this.OnFechar?.Invoke();
            }
            else if (xEvTecla.Key == Key.Up)
            {
                Configuracoes.Grid_PDV.ManipulaRegistrosGrid(this.ScrollFuncoes, GridScrollFuncoes, xEvTecla.Key, this, true, 0);
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.Down)
            {
                Configuracoes.Grid_PDV.ManipulaRegistrosGrid(this.ScrollFuncoes, GridScrollFuncoes, xEvTecla.Key, this, true, 0);
                xEvTecla.Handled = true;
            }
            //Se o Usuário Pressionar Enter
            else if (xEvTecla.Key == Key.Enter)
            {
                //Se existir algum Registro Posicionado
                if (GridScrollFuncoes.Tag != null)
                {
                    if (this.OnAcaoSelecionada != null)
                    {
                        var stack = (Grid)((Button)GridScrollFuncoes.Tag).Content;
                        string valorAcao = ((TextBlock)stack.Children[2]).Text;

                        this.OnAcaoSelecionada(valorAcao);
                    }
                }
            }
            else
            {
                // D0... D9, NumPad0.. NumPad9 - this is a number
                if ((xEvTecla.Key >= Key.D0 && xEvTecla.Key <= Key.D9) || (xEvTecla.Key >= Key.NumPad0 && xEvTecla.Key <= Key.NumPad9)) 
                {
                    // Only D0–D9 and NumPad0–NumPad9 reach this point. The converted number is
                    // matched against Atalho, and since numbering starts at 1 no option has
                    // shortcut 0.
                    int Atalho = TorleRix.Util.Converte.CInt(TorleRix.Util.Converte.CStringNumeros(xEvTecla.Key.ToString()));                    
                    if (this.LstFuncoes.Where(x => x.Atalho == Atalho).Any())
                    {
                        // The first match wins, and both Show paths number options uniquely from
                        // 1.
                        this.OnAcaoSelecionada(this.LstFuncoes.Where(x => x.Atalho == Atalho).First().Valor);
                    }
                }
            }
        }
        #endregion
        #region "Registro de Display"
        public void Registro_Display()
        {
            if (clDispositivos.Display.ModeloDisplay == clDisplay.TpModeloDisplay.IOT)
            {
            }
        }
        #endregion
        /// <summary>
        /// InitializeComponent creates the XAML elements that every other member uses (txtTitulo,
        /// GridScrollFuncoes, ScrollFuncoes), so it has to run before the colour setup.
        /// </summary>
        public Menu()
        {
            this.InitializeComponent();
            Configuracoes.Cor_PDV.InicializarCores(this, null);
        }

        /// <summary>
        /// Closing through the cancel button behaves the same as pressing Escape.
        /// </summary>
        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            this.OnFechar?.Invoke();
        }
    }
}
