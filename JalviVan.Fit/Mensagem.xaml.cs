/*
 * Shows a reusable message window with a title, message text, an optional icon, a row of buttons
 * and optional text boxes built from a string array, and stores the user's answer in Retorno.
 * Registro_IniciarForm clears and rebuilds the content on each call, so one instance can show many
 * messages. It also beeps on the first printer. It keeps the window transparent until a one-shot
 * 50 ms timer tick sets focus, picks the plain or scrolling viewer and mirrors the message through
 * EscreverDisplay. Buttons, Enter or Escape in the answer box and Escape on the window set
 * Retorno, then Registro_Fechar clears the content and hides the window on a later tick.
 */
using TorleRix.Util;
using TorleRix.WPF.Toolkit;
using JalviVan.Ecommerce.Controls.Extender;
using JalviVan.Fit.Code;
using JalviVan.Fit.Controls;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using static JalviVan.Fit.Code.clDispositivos;
using JalviVan.Ecommerce.Controls.Extender;

namespace JalviVan.Fit
{
    /// <summary>
    /// Lógica interna para Mensagem.xaml
    /// </summary>
    public partial class Mensagem
    {
        #region "Propriedades"

        /// <summary>
        /// Emptied by every Registro_IniciarForm, then set before closing to a button's tag, the
        /// typed text or "COMMAND_EXIT".
        /// </summary>
        public string Retorno { get; set; }

        /// <summary>
        /// Vazio and any value not listed return null, and Registro_IniciarForm collapses the image
        /// for Vazio. A new ImageSource is built from the packed resource on every call.
        /// </summary>
        public ImageSource RetornaImagem(Mensagem.TpMensagem Tipo)
        {
            switch (Tipo)
            {
                case Mensagem.TpMensagem.Pergunta:
                    return new ImageSourceConverter().ConvertFrom(new Uri("pack://application:,,,/JalviVan.Fit;Component/Images/Pergunta.png")) as ImageSource;
                case Mensagem.TpMensagem.Erro:
                    return new ImageSourceConverter().ConvertFrom(new Uri("pack://application:,,,/JalviVan.Fit;Component/Images/Erro.png")) as ImageSource;
                case Mensagem.TpMensagem.Alerta:
                    return new ImageSourceConverter().ConvertFrom(new Uri("pack://application:,,,/JalviVan.Fit;Component/Images/Alerta.png")) as ImageSource;
                case Mensagem.TpMensagem.Sucesso:
                    return new ImageSourceConverter().ConvertFrom(new Uri("pack://application:,,,/JalviVan.Fit;Component/Images/Sucesso.png")) as ImageSource;
                default:
                    return null;
            }
        }
        #endregion

        #region "Metodos Teclado"

        /// <summary>
        /// Every call first collapses the keyboard and its splitter and pins the row to zero
        /// height. Null stops there; false, when the virtual keyboard setting is on, also calls
        /// Registro_Preencher(false); true, with the setting on, reopens the keyboard and sizes its
        /// row.
        /// </summary>
        private void MostrarTecladoVirtual(bool? xExibir)
        {

            this.BrdTecladoCompletoGeral.Visibility = Visibility.Collapsed;
            this.SplitterTecladoHorizontal.Visibility = Visibility.Collapsed;
            this.RowTeclado.MinHeight = 0;
            this.RowTeclado.MaxHeight = 0;

            if (Configuracoes.TecladoVirtual && xExibir != null)
            {
                if (xExibir == true)
                {
                    this.SplitterTecladoHorizontal.Visibility = Visibility.Visible;

                    this.BrdTecladoCompletoGeral.Visibility = Visibility.Visible;
                    // Limits come from window height: a 900 px tall window lets the row range from
                    // 270 to 510 px.
                    this.RowTeclado.MinHeight = this.ActualHeight * 30 / 100;
                    this.RowTeclado.MaxHeight = this.ActualHeight - 390;


                    // Preferred height scales with width, e.g. 1200 px gives 200 * 1200 / 600 + 20
                    // = 420 px, which WPF still clamps to the Min/Max set above.
                    int altura = Converte.CInt(200 * this.ActualWidth / 600) + 20;
                    this.RowTeclado.Height = new GridLength(altura, GridUnitType.Pixel);
                }

                this.TecladoCompletoGeral.Registro_Preencher(false);
            }
        }

        #endregion

        #region "Metodos Auxiliares"

        private void Registro_Display()
        {
            if (this.IsVisible == false) return;
            if (this.GridBotoes.Children.Count == 1 && TxtPadrao == null)
            {
                // The only button's caption, bracketed after five spaces, e.g. "     [OK]".
                string Botao = "     [" + (this.GridBotoes.Children[0] as Button).Content.ToString() + "]";

                // Used only when message and button fit in two display lines. With 20 columns, a
                // 25-character message and "     [OK]" (9) total 34 ≤ 40, so the message is
                // aligned into the first 31 columns and the button ends the second line.
                if (this.TxtMensagemScroll.Text.Length + Botao.Length <= Display.Colunas * 2)
                {
                    Botao = Alinhamento.AlinhaEsquerda(this.TxtMensagemScroll.Text, " ", Display.Colunas * 2 - Botao.Length) + Botao;
                    EscreverDisplay(Botao, 0, Alinhamento.Orientacao.Esquerda);
                }
                else
                {
                    // Too long for both, so the button is left off and only the message is
                    // written, centred.
                    EscreverDisplay(this.TxtMensagemScroll.Text, 0, Alinhamento.Orientacao.Centralizado);
                }
            }
            else if (TxtPadrao != null)
            {
                EscreverDisplay(this.TxtMensagemScroll.Text, 1, Alinhamento.Orientacao.Centralizado);
                EscreverDisplay("R:" + TxtPadrao.Text + "_", 2, Alinhamento.Orientacao.Centralizado);
            }
            else
            {
                EscreverDisplay(this.TxtMensagemScroll.Text, 1, Alinhamento.Orientacao.Esquerda);
                EscreverDisplay(RetBotoesDisplay(), 2);
            }
        }

        /// <summary>
        /// Lists every button caption and marks the focused one: captions longer than half the
        /// display width get "&gt;" before and "_" after, shorter ones get "_&gt;" before. Each
        /// caption is wrapped in single spaces, so two short buttons with the second focused give
        /// "Sim  _&gt;Nao". Every child of GridBotoes is cast to Button.
        /// </summary>
        public string RetBotoesDisplay()
        {
            string Botoes = "";
            foreach (object item in this.GridBotoes.Children)
            {
                Button Btn = item as Button;
                string BtnContent = Btn.Content.ToString();
                if (BtnContent.Length > Display.Colunas / 2)
                    Botoes = Botoes + " " + (Btn.IsFocused ? ">" + BtnContent + "_" : BtnContent) + " ";
                else
                    Botoes = Botoes + " " + (Btn.IsFocused ? "_>" + BtnContent : BtnContent) + " ";
            }
            Botoes = Botoes.Trim();
            return Botoes;
        }
        #endregion

        #region "Metodos - Mensagem"

        /// <summary>
        /// Set only by a plain "TextBox" entry; its text is returned on Enter or by any non-exit
        /// button. Stays null when only "TextBoxInfo" boxes, or none, were requested.
        /// </summary>
        private TextBox TxtPadrao = null;
        /// <summary>
        /// The button whose raw item equals Default; it receives focus when no text box exists.
        /// </summary>
        private Button BtnPadrao = null;
        /// <summary>
        /// Colours are applied once per instance, on the first Registro_IniciarForm.
        /// </summary>
        private bool CorInicializada = false;

        /// <summary>
        /// Render settings are applied before the XAML is loaded, and the content is filled right
        /// after, so a new instance is already set up with the given message.
        /// </summary>
        public Mensagem(string Titulo, string Mensagem, Mensagem.TpMensagem Tipo, string[] Botoes, string Default, object TagForm, bool PossuiBackground)
        {
            Configuracoes.AlterarRenderizacao(this);
            InitializeComponent();
            Registro_IniciarForm(Titulo, Mensagem, Tipo, Botoes, Default, TagForm, PossuiBackground);
        }

        /// <summary>
        /// Retorno is not touched here, so it still holds the answer after the window hides. The
        /// hide happens on a one-shot 50 ms tick after the content is cleared and the window turned
        /// transparent.
        /// </summary>
        public void Registro_Fechar()
        {
            Registro_Limpar();

            this.Opacity = 0;
            var ExitForm = new DispatcherTimer();
            ExitForm.Tick += (s, e) =>
            {
                (s as DispatcherTimer).Stop();
                this.Hide();
            };
            ExitForm.Interval = new TimeSpan(0, 0, 0, 0, 50);
            ExitForm.Start();
        }
        /// <summary>
        /// Grid row and column definitions are kept; Registro_IniciarForm resets them itself.
        /// </summary>
        public void Registro_Limpar()
        {

            this.GridBotoes.Children.Clear();
            this.GridTextBox.Children.Clear();
            this.ImgMensagem.Visibility = Visibility.Collapsed;
            this.TxtTitulo.Text = string.Empty;
            this.TxtMensagemScroll.Text = string.Empty;
            this.TxtMensagemView.Text = string.Empty;
        }
        /// <summary>
        /// Default serves twice: it picks the focused button and is the starting text of every text
        /// box. Every entry of Botoes other than "TextBox" and "TextBoxInfo" becomes a button in
        /// its own new column, left to right.
        /// </summary>
        public void Registro_IniciarForm(string Titulo, string Mensagem, Mensagem.TpMensagem Tipo, string[] Botoes, string Default, object TagForm, bool PossuiBackground)
        {
            Registro_Limpar();

            if (!CorInicializada)
            {
                Configuracoes.Cor_PDV.InicializarCores(this);
                Configuracoes.Cor_PDV.InicializarCores(this.TecladoCompletoGeral);
                CorInicializada = true;
            }


            Configuracoes.WhiteLabel(this, "Mensagem");

            // Reset on every call so a previous message's answer box, default button or answer
            // does not carry over.
            TxtPadrao = null;
            BtnPadrao = null;
            Retorno = string.Empty;

            // A null TagForm keeps the Tag left by an earlier call.
            if (TagForm != null)
            {
                this.Tag = TagForm;
            }

            this.TxtTitulo.Text = Titulo;
            this.TxtMensagemScroll.Text = Mensagem;
            // Both viewers get the text; the show tick decides which one is visible.
            this.TxtMensagemView.Text = Mensagem;
            this.ImgMensagem.Source = RetornaImagem(Tipo);

            // No icon for Vazio, so the image also gives up its width and margin.
            if (Tipo == TpMensagem.Vazio)
            {
                this.ImgMensagem.Width = 0;
                this.ImgMensagem.Margin = new Thickness(0);
                this.ImgMensagem.Visibility = Visibility.Collapsed;
            }
            else
            {
                // NaN means auto width, restoring the size after an earlier Vazio message.
                this.ImgMensagem.Width = double.NaN;
                this.ImgMensagem.Margin = new Thickness(0, 20, 20, 20);
                this.ImgMensagem.Visibility = Visibility.Visible;
                Configuracoes.Cor_PDV.ImagePrimaria_Loaded(this.ImgMensagem, null);
            }
            // Beep pattern depends on the type. Any exception is swallowed so a printer failure
            // never stops the message from showing.
            try
            {
                if (clDispositivos.Impressoras.Count > 0)
                {
                    switch (Tipo)
                    {
                        case TpMensagem.Alerta:
                        case TpMensagem.Erro:
                            clDispositivos.Impressoras[0].Impressor.AvisoSonoro(3, 150);
                            break;

                        case TpMensagem.Pergunta:
                            clDispositivos.Impressoras[0].Impressor.AvisoSonoro(2, 50);
                            break;

                        case TpMensagem.Vazio:
                        case TpMensagem.Sucesso:
                            clDispositivos.Impressoras[0].Impressor.AvisoSonoro(1, 50);
                            break;
                    }
                }
            }
            catch
            {
            }

            // Rebuilt from scratch because each button below adds a column.
            this.GridBotoes.ColumnDefinitions.Clear();
            this.GridBotoes.RowDefinitions.Clear();
            this.GridBotoes.RowDefinitions.Add(new RowDefinition());

            this.GridTextBox.ColumnDefinitions.Clear();
            this.GridTextBox.RowDefinitions.Clear();
            this.GridTextBox.RowDefinitions.Add(new RowDefinition());

            bool xPossuiTextBox = false;
            foreach (string item in Botoes)
            {
                if (item != "TextBox" && item != "TextBoxInfo")
                {

                    this.GridBotoes.ColumnDefinitions.Add(new ColumnDefinition());
                    Button btn = new Button();

                    // The marker may sit anywhere in the item: it is removed from the caption, and
                    // the tag, and so Retorno, becomes "COMMAND_EXIT". For example,
                    // "COMMAND_EXIT-Cancelar" shows "Cancelar".
                    if (item.Contains("COMMAND_EXIT-"))
                    {
                        btn.Content = item.Replace("COMMAND_EXIT-", "");
                        btn.Tag = "COMMAND_EXIT";
                    }
                    else
                    {
                        btn.Content = item;
                        btn.Tag = item;
                    }
                    btn.Width = double.NaN;
                    btn.FontSize = 15;
                    btn.Padding = new Thickness(10);
                    btn.Visibility = Visibility.Visible;
                    btn.HorizontalAlignment = HorizontalAlignment.Right;
                    btn.Margin = new Thickness(10, 0, 0, 0);
                    btn.MinWidth = 100;

                    btn.Template = this.FindResource("BotaoPadrao") as ControlTemplate;
                    btn.Background = this.FindResource("Terciaria_DestaqueBackground") as Brush;
                    btn.BorderBrush = this.FindResource("Terciaria_DestaqueBackground") as Brush;
                    btn.BorderThickness = new Thickness(0);
                    btn.Foreground = this.FindResource("Terciaria_ImageColor") as Brush;

                    ZenlenexControlExtender.SetBackgroundFocus(btn, this.FindResource("Terciaria_Background") as Brush);
                    ZenlenexControlExtender.SetBackgroundHover(btn, this.FindResource("Terciaria_BackHover") as Brush);
                    ZenlenexControlExtender.SetBackgroundDown(btn, this.FindResource("Terciaria_BackDown") as Brush);
                    btn.Click += new RoutedEventHandler(btn_Click);

                    // Compared with the raw item, so Default must include the "COMMAND_EXIT-" text
                    // to select an exit button.
                    if (item == Default)
                    {
                        BtnPadrao = btn;
                    }

                    // Placed in the column just added for it.
                    Grid.SetColumn(btn, this.GridBotoes.ColumnDefinitions.Count - 1);
                    Grid.SetRow(btn, 0);
                    this.GridBotoes.Children.Add(btn);
                }
                else
                {
                    xPossuiTextBox = true;
                    if (this.GridTextBox.ColumnDefinitions.Count == 0) this.GridTextBox.ColumnDefinitions.Add(new ColumnDefinition());

                    TextBox txt = new TextBox();
                    txt.Background = this.FindResource("Primaria_Control_Background") as Brush;
                    txt.BorderBrush = this.FindResource("Primaria_Control_BorderColor") as Brush;
                    txt.BorderThickness = (Thickness)this.FindResource("Primaria_Control_BorderSize");
                    txt.FontSize = 23;
                    txt.Padding = new Thickness(8);
                    txt.Foreground = this.FindResource("Primaria_Control_ForeColor") as Brush;
                    txt.Height = 48;
                    txt.Visibility = Visibility.Visible;
                    txt.Margin = new Thickness(0, 5, 0, 0);
                    ZenlenexControlExtender.SetBackgroundFocus(txt, this.FindResource("Primaria_Control_Focus") as Brush);
                    ZenlenexControlExtender.SetBackgroundHover(txt, this.FindResource("Primaria_Control_Hover") as Brush);
                    ZenlenexControlExtender.SetBorderRadius(txt, (CornerRadius)this.FindResource("Primaria_Control_CornerRadius"));
                    txt.Template = this.FindResource("TxtPadrao") as ControlTemplate;
                    txt.VerticalAlignment = VerticalAlignment.Top;
                    // Only plain "TextBox" entries become the answer box and handle Enter and
                    // Escape; with several, the last one wins.
                    if (item != "TextBoxInfo")
                    {
                        TxtPadrao = txt;
                        txt.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(txt_PreviewKeyDown);
                    }

                    txt.Text = Default;
                    Grid.SetColumn(txt, this.GridTextBox.ColumnDefinitions.Count - 1);
                    Grid.SetRow(txt, 0);
                    this.GridTextBox.Children.Add(txt);
                }
            }
            // Starts collapsed; the keyboard is opened in the show tick only when a text box
            // exists.
            MostrarTecladoVirtual(null);
            if (xPossuiTextBox)
            {
                this.GridTextBox.Visibility = Visibility.Visible;
            }
            if (PossuiBackground)
            {
                this.BrdBackground.Visibility = Visibility.Visible;
            }
            else
            {
                this.BrdBackground.Visibility = Visibility.Collapsed;
            }

            // Kept transparent until the tick below has set focus and the viewers.
            this.Opacity = 0;
            var ShowForm = new DispatcherTimer();
            // Runs once, 50 ms later: opens the keyboard and focuses the answer box when a text
            // box exists, otherwise focuses the default button, then shows the window, picks a
            // viewer, mirrors the display and stops itself.
            ShowForm.Tick += (s, e) =>
            {
                if (xPossuiTextBox)
                {
                    MostrarTecladoVirtual(true);
                }
                if (!xPossuiTextBox)
                {
                    if (BtnPadrao != null)
                    {
                        BtnPadrao.Focus();
                    }
                }
                else
                {
                    if (TxtPadrao != null)
                    {
                        TxtPadrao.Focus();
                    }
                }
                this.Opacity = 1;

                this.ViewMensagem.Visibility = Visibility.Visible;
                this.ScrollMensagem.Visibility = Visibility.Collapsed;
                // Only '\n' counts: "a\nb\nc\nd" splits into 4 parts and switches to the scrolling
                // viewer, while one long wrapped line does not.
                int Linhas = this.TxtMensagemScroll.Text.Split('\n').AsEnumerable().Count();
                if (Linhas > 3)
                {
                    this.ViewMensagem.Visibility = Visibility.Collapsed;
                    this.ScrollMensagem.Visibility = Visibility.Visible;
                }
                Registro_Display();

                (s as DispatcherTimer).Stop();
            };
            ShowForm.Interval = new TimeSpan(0, 0, 0, 0, 50);
            ShowForm.Start();
        }

        /// <summary>
        /// The message callbacks the e-commerce module (020) is given: its TpMensagem holds the same
        /// values in the same order as Mensagem.TpMensagem.
        /// </summary>
        public static string MostrarMensagem(string xTitulo, string xMensagem, global::TpMensagem xTipo)
        {
            return Configuracoes.MostrarMensagem(xTitulo, xMensagem, (TpMensagem)xTipo);
        }

        /// <summary>
        /// Argument order differs from the callee: the default comes before the buttons here and
        /// after them in Configuracoes.MostrarMensagem.
        /// </summary>
        public static string MostrarMensagemBoxOptions(string xTitulo, string xMensagem, global::TpMensagem xTipo, string xPadrao, string[] xBotoes)
        {
            return Configuracoes.MostrarMensagem(xTitulo, xMensagem, (TpMensagem)xTipo, xBotoes, xPadrao);
        }

        #endregion

        #region "Eventos"
        /// <summary>
        /// Enter returns the typed text and Escape returns "COMMAND_EXIT", both closing the window;
        /// after any key the display is refreshed.
        /// </summary>
        private void txt_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                e.Handled = true;
                Retorno = (sender as TextBox).Text.ToString();
                Registro_Fechar();
            }
            else if (e.Key == System.Windows.Input.Key.Escape)
            {
                e.Handled = true;
                Retorno = "COMMAND_EXIT";
                Registro_Fechar();
            }

            Registro_Display();
        }

        /// <summary>
        /// With an answer box present, any non-exit button returns the typed text instead of its
        /// own tag, while exit buttons still return "COMMAND_EXIT".
        /// </summary>
        protected void btn_Click(object sender, System.EventArgs e)
        {
            //Se houver TextBox e o botão não for de saída, retornar o valor digitado (PIX)
            if (TxtPadrao != null
                && Converte.CString((sender as Button).Tag) != "COMMAND_EXIT")
            {
                Retorno = TxtPadrao.Text.ToString();
            }
            else
            {
                Retorno = (sender as Button).Tag.ToString();
            }

            // Runs before Registro_Fechar clears the buttons and text.
            Registro_Display();
            Registro_Fechar();
        }
        /// <summary>
        /// Each key is logged with the name, or else the type name, of the control stored in Tag;
        /// logging errors are ignored.
        /// </summary>
        private void window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                FrameworkElement xControle = this.Tag as FrameworkElement;
                string xFoco = xControle == null ? null : (string.IsNullOrEmpty(xControle.Name) ? xControle.GetType().Name : xControle.Name);
                Log.SalvarLogDia("_keyDown", this.GetType().Name + " FOCO: " + (xControle == null ? "NULL" : xFoco) + " TECLA: " + e.Key);
            }
            catch
            { }
            if (this.Visibility == Visibility.Visible &&
               e.Key != System.Windows.Input.Key.Left &&
               e.Key != System.Windows.Input.Key.Right &&
               e.Key != System.Windows.Input.Key.Tab &&
               this.TxtMensagemScroll == null)
            {
                e.Handled = true;
            }
            else if (e.Key == System.Windows.Input.Key.Escape)
            {
                // Escape on the window closes it just like Escape in the answer box.
                e.Handled = true;
                Retorno = "COMMAND_EXIT";
                Registro_Fechar();
            }
        }

        /// <summary>
        /// Refreshing on key release lets focus moved by arrows or Tab appear in the button strip
        /// markers.
        /// </summary>
        private void window_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            Registro_Display();
        }
        #endregion
        /// <summary>
        /// Vazio means no icon. RetornaImagem and the beep switch handle each value on its own.
        /// </summary>
        public enum TpMensagem
        {
            Vazio,
            Alerta,
            Pergunta,
            Erro,
            Sucesso,
        }
    }
}
