/*
 * A WPF TextBox that rewrites its own text on every change to match Mask. The text is first
 * filtered by TpEntrada (digits only, non-digits only, passed through RemoverAcentos, or
 * untouched) and then a per-mask formatter inserts separators at fixed positions. CNPJ and CpfCnpj
 * skip that filter and use FiltrarEntradaCpfCnpj instead, which also lets uppercase letters
 * through. For the Data mask, a nested Calendario shows a Calendar in a Viewbox on an overlay
 * Canvas just below the box. Focus, mouse and Escape events store the wanted visibility in the
 * Calendar's Tag, and a delayed callback on the UI thread applies it.
 */
using System;
using System.Linq;
using System.Text;
using TorleRix.Util;
using System.Windows.Controls;
using System.Windows.Media;
using JalviVan.Ecommerce.Controls.Code;
using SeltaTix.Shared.Util;
using System.Windows;

namespace JalviVan.Ecommerce.Controls.Style
{
    internal class MaskTextBox : TextBox
    {
        /// <summary>
        /// Created and initialised on the first GotFocus with the Data mask, then reused for every
        /// later focus of this box.
        /// </summary>
        Calendario calendario;
        public TextBoxMask Mask { get; set; }
        public TextTpEntrada TpEntrada { get; set; }
        public bool Password { get; set; }

        /// <summary>
        /// Number of characters placed after the comma by FormatarNumero; defaults to 2.
        /// </summary>
        private int casasdecimais = 2;
        public int CasasDecimais
        {
            get
            {
                return casasdecimais;
            }
            set
            {
                casasdecimais = value;
            }
        }

        private string formatomascara = "";
        public string FormatoMascara
        {
            get
            {
                return formatomascara;
            }
            set
            {
                formatomascara = value;
            }
        }

        /// <summary>
        /// Construtor
        /// </summary>
        public MaskTextBox()
        {
            // Subscribing in the constructor makes every instance format itself as it is typed
            // into and manage its calendar without any setup by the caller.
            this.TextChanged += new TextChangedEventHandler(MaskedTextBox_TextChanged);
            this.GotFocus += new RoutedEventHandler(MaskTextBox_GotFocus);
            this.LostFocus += new RoutedEventHandler(MaskTextBox_LostFocus);
            this.KeyDown += new System.Windows.Input.KeyEventHandler(MaskTextBox_KeyDown);
        }

        private void MaskTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Escape in Data mode forces a hide through the short 50 ms path, whatever the focus
            // and mouse state are.
            if (e.Key == System.Windows.Input.Key.Escape && this.Mask == TextBoxMask.Data)
                calendario.ValidarFoco(true, true);
        }

        /// <summary>
        /// Owns the popup calendar for one MaskTextBox. Inicializa must run once before Validar or
        /// ValidarFoco, because those use the controls it creates. The Calendar's Tag holds the
        /// pending visibility as a bool.
        /// </summary>
        private class Calendario
        {
            public System.Windows.Controls.Calendar ClCalendario { get; set; }
            public System.Windows.Controls.Canvas CvCanvas { get; set; }
            public System.Windows.Controls.Viewbox VwBoxCal { get; set; }

            public MaskTextBox TxtTarget { get; set; }

            public void Inicializa(MaskTextBox xTxtTarget)
            {
                TxtTarget = xTxtTarget;

                // Precondition: the window's Content must be a Border whose Child is a Grid.
                // Otherwise the cast throws, or grd is null and the Children access fails.
                System.Windows.Controls.Grid grd = ((System.Windows.Controls.Border)System.Windows.Window.GetWindow(TxtTarget).Content).Child as System.Windows.Controls.Grid;

                VwBoxCal = new System.Windows.Controls.Viewbox();
                VwBoxCal.Stretch = Stretch.Uniform;

                ClCalendario = new Calendar();
                ClCalendario.SelectedDatesChanged += new EventHandler<System.Windows.Controls.SelectionChangedEventArgs>(Calendario_SelectedDatesChanged);
                ClCalendario.MouseEnter += new System.Windows.Input.MouseEventHandler(Calendario_MouseEnter);
                ClCalendario.MouseLeave += new System.Windows.Input.MouseEventHandler(Calendario_MouseLeave);

                // An existing Canvas at index 0 is reused, so every date box in the same window
                // puts its Viewbox on one shared overlay. Otherwise a new Canvas is inserted at
                // index 0.
                if (!(grd.Children[0] is System.Windows.Controls.Canvas))
                {
                    CvCanvas = new System.Windows.Controls.Canvas();
                    grd.Children.Insert(0, CvCanvas);
                }
                // Read back from index 0 in both cases, so CvCanvas always points at the overlay
                // actually in the grid.
                CvCanvas = grd.Children[0] as System.Windows.Controls.Canvas;
                // The high ZIndex raises the overlay above the grid's other children so the
                // calendar is not hidden behind them.
                System.Windows.Controls.Panel.SetZIndex(CvCanvas, 9999);

                VwBoxCal.Child = ClCalendario;
                CvCanvas.Children.Add(VwBoxCal);
            }

            /// <summary>
            /// Called on every GotFocus in Data mode. It resizes and moves the popup, seeds the
            /// selected date from the text, and then asks for it to be shown.
            /// </summary>
            public void Validar()
            {
                System.Windows.Controls.Grid grd = ((System.Windows.Controls.Border)System.Windows.Window.GetWindow(TxtTarget).Content).Child as System.Windows.Controls.Grid;
                // With Stretch.Uniform, fixing the width scales the whole calendar proportionally
                // to 300 units wide.
                VwBoxCal.Width = 300;

                System.Windows.UIElement uiRoot = System.Windows.Media.VisualTreeHelper.GetParent(grd) as System.Windows.UIElement;
                // Takes the box's top-left corner in the coordinates of the grid's parent. Adding
                // ActualHeight puts the calendar just under the box: a box at (40,120) with height
                // 25 gives Left 40 and Top 145.
                System.Windows.Point relativeLocation = TxtTarget.TranslatePoint(new System.Windows.Point(0, 0), uiRoot);
                System.Windows.Controls.Canvas.SetLeft(VwBoxCal, relativeLocation.X);
                System.Windows.Controls.Canvas.SetTop(VwBoxCal, (relativeLocation.Y + TxtTarget.ActualHeight));

                System.Windows.Controls.Panel.SetZIndex(VwBoxCal, 9999);

                // The current text goes through ToDateNullable so the calendar opens on the date
                // already typed.
                ClCalendario.SelectedDate = SeltaTix.Shared.Util.Converte.ToDateNullable(TxtTarget.Text);
                // Validar runs while the box has focus, so this normally takes the "show" branch
                // and the popup appears after 0 ms.
                ValidarFoco(false);
            }

            private void Calendario_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
            {
                // Leaving the calendar while neither it nor the box has focus schedules a hide
                // after 2000 ms. If the pointer comes back within that time, Tag is set to true
                // again.
                ValidarFoco(false);
            }

            private void Calendario_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
            {
                // Entering with the mouse sets Tag to true, which overrides any hide still pending
                // from an earlier LostFocus.
                ValidarFoco(false);
            }

            private void Calendario_SelectedDatesChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
            {
                if (ClCalendario.SelectedDate.HasValue)
                    TxtTarget.Text = SeltaTix.Shared.Util.Converte.ToDate(ClCalendario.SelectedDate).ToString("dd/MM/yyyy");
                // After a pick the calendar hides at once, by calling the visibility step directly
                // rather than waiting for a timer.
                ClCalendario.Tag = false;
                Registro_VisibleCalendario();
            }

            /// <summary>
            /// Tag carries the pending visibility state. When it is true,
            /// Registro_VisibleCalendario shows the calendar; when it is false, it collapses it.
            /// The state is applied after a delay.
            /// </summary>
            public void ValidarFoco(bool xLostFocus, bool xForcarSair = false)
            {
                // The calendar stays when the box has focus, the calendar has focus, or the
                // pointer is over the calendar, unless the caller forces it to hide. The hide
                // delay is 50 ms after focus loss or a forced hide, and 2000 ms for mouse-driven
                // checks.
                if ((!TxtTarget.IsFocused && !ClCalendario.IsFocused && !ClCalendario.IsMouseOver) || xForcarSair)
                {
                    ClCalendario.Tag = false;
                    Registro_AgendarCalendario(xLostFocus ? 50 : 2000);
                }
                else
                {
                    // Showing uses a 0 ms delay, but it still goes through the scheduler, so the
                    // change reaches the UI only after the current event has finished.
                    ClCalendario.Tag = true;
                    Registro_AgendarCalendario(0);
                }
            }

            /// <summary>
            /// Agenda a atualização da visibilidade do calendário
            /// </summary>
            private void Registro_AgendarCalendario(int xTimeout)
            {
                // Each call starts a new thread that sleeps and then calls Dispatcher.Invoke,
                // because VwBoxCal may only be changed on the thread that owns it. Pending
                // callbacks are never cancelled. Each one applies whatever Tag holds when it
                // fires, so the last Tag written wins, not the last callback scheduled.
                var thread = new System.Threading.Thread(() =>
                {
                    System.Threading.Thread.Sleep(xTimeout);
                    TxtTarget.Dispatcher.Invoke(() =>
                    {
                        Registro_VisibleCalendario();
                    });
                });
                thread.Start();
            }

            private void Registro_VisibleCalendario()
            {
                // Tag is always set to a bool before this runs, because each caller in this class
                // assigns it first.
                if (SeltaTix.Shared.Util.Converte.ToBoolean(ClCalendario.Tag) == true)
                    VwBoxCal.Visibility = Visibility.Visible;
                else
                    VwBoxCal.Visibility = Visibility.Collapsed;                
            }
        }

        private void MaskTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (Mask == TextBoxMask.Data)
            {
                // The calendar is built lazily, because Inicializa needs the window, which is only
                // reachable once the box is in a visual tree.
                if (calendario == null)
                {
                    calendario = new Calendario();
                    calendario.Inicializa(this);
                }

                calendario.Validar();
                try
                {
                    // Polls the box's visibility so the calendar does not stay visible after the
                    // box is hidden. The first tick comes after 1 ms and then every 100 ms. A new
                    // timer is started on every focus, and each one stops only after it sees the
                    // box invisible and forces a hide.
                    System.Windows.Threading.DispatcherTimer tmr = new System.Windows.Threading.DispatcherTimer();
                    tmr.Interval = new TimeSpan(0, 0, 0, 0, 1);
                    tmr.Tick += new System.EventHandler((se, ev) =>
                    {
                        ((System.Windows.Threading.DispatcherTimer)se).Interval = new TimeSpan(0, 0, 0, 0, 100);
                        // Casts the event sender to TextBox and checks IsVisible on that.
                        if (!((TextBox)sender).IsVisible)
                        {
                            calendario.ValidarFoco(true, true);
                            ((System.Windows.Threading.DispatcherTimer)se).Stop();
                        }
                    });
                    tmr.Start();
                }
                catch { }
            }
        }

        private void MaskTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Schedules a hide after 50 ms. ValidarFoco keeps the calendar open instead if the
            // pointer is over it or it has focus, for example when the user clicks into the
            // calendar.
            if (Mask == TextBoxMask.Data)
                calendario.ValidarFoco(true);
        }

        /// <summary>
        /// Formata o texto a medida que o texto da textbox muda
        /// </summary>
        private void MaskedTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Moves the caret to the end before reformatting, because the added separators change
            // the length. Typing always continues at the end, even after an edit in the middle.
            this.CaretIndex = this.Text.Length;
            MaskTextBox txtSender = sender as MaskTextBox;

            // Empty text is left alone so the box can be cleared. Assigning Text raises
            // TextChanged again, but formatting already formatted text gives the same string:
            // "123,45" is filtered to "12345" and formatted back to "123,45".
            if (txtSender != null && txtSender.Text.Length > 0)
                txtSender.Text = FormatarMascara(txtSender.Text, txtSender.Mask);
        }

        /// <summary>
        /// Formata o texto de acordo com o tipo de máscara definida
        /// </summary>
        private string FormatarMascara(string xTexto, TextBoxMask xFormato)
        {
            int nVal;
            // Null or empty input gives an empty result before any mask logic runs.
            if (string.IsNullOrEmpty(xTexto))
                return string.Empty;

            StringBuilder entrada = new StringBuilder();

            // Both document masks return here, before TpEntrada is overwritten or used. Their own
            // filter decides which characters survive.
            if(xFormato == TextBoxMask.CNPJ)
                return FormatarCNPJ(FiltrarEntradaCnpj(xTexto));

            if (xFormato == TextBoxMask.CpfCnpj)
                return FormatarCPF_CNPJ(FiltrarEntradaCpfCnpj(xTexto));

            // seta o tipo de entrada caso tenha algum padrão definido para a máscara
            if (xFormato == TextBoxMask.Personalizado || xFormato == TextBoxMask.Nenhum)
            {
                if (xFormato == TextBoxMask.Nenhum)
                    this.TpEntrada = TextTpEntrada.Todos;
            }
            else
                this.TpEntrada = TextTpEntrada.Numerico;

            // verifica se o tipo de formação é permitida
            switch (this.TpEntrada)
            {
                default:
                case TextTpEntrada.Numerico:
                    // Only characters that int.TryParse accepts one at a time are kept: "12a-3"
                    // becomes "123".
                    for (int i = 0; i < xTexto.Length; i++)
                    {
                        if (int.TryParse(xTexto.Substring(i, 1), out nVal))
                        {
                            entrada.Append(nVal.ToString());
                        }
                    }
                    break;

                case TextTpEntrada.Alfabetico:
                    // Keeps everything that is not a single digit, including spaces and
                    // punctuation: "a1b2" becomes "ab".
                    for (int i = 0; i < xTexto.Length; i++)
                    {
                        if (!int.TryParse(xTexto.Substring(i, 1), out nVal))
                        {
                            entrada.Append(xTexto.Substring(i, 1));
                        }
                    }
                    break;

                case TextTpEntrada.AlfaNumerico:
                    entrada.Append(xTexto.RemoverAcentos());
                    break;

                case TextTpEntrada.Todos:
                    entrada.Append(xTexto);
                    break;
            }

            // formata o texto editável de acordo com o tipo de máscara
            switch (xFormato)
            {
                case TextBoxMask.CEP:
                    return FormatarCEP(entrada.ToString());

                case TextBoxMask.Data:
                    return FormatarData(entrada.ToString());

                case TextBoxMask.DDMMAA:
                    return FormatarDDMMAA(entrada.ToString());

                case TextBoxMask.MesAno:
                    return FormatarMesAno(entrada.ToString());

                case TextBoxMask.DataHora:
                    return FormatarDataHora(entrada.ToString());

                case TextBoxMask.HHMM:
                    return FormatarHHMM(entrada.ToString());

                case TextBoxMask.Numero:
                    return FormatarNumero(entrada.ToString());

                case TextBoxMask.Telefone:
                    return FormatarTelefone(entrada.ToString());

                case TextBoxMask.IP:
                    return FormatarIP(entrada.ToString());

                default:
                    return entrada.ToString();
            }
        }

        /// <summary>
        /// Formata o campo com "999.999.999.999"
        /// </summary>
        private string FormatarPersonalizado(string xValor)
        {
            StringBuilder str = new StringBuilder();
            int i = 0;
            if (xValor.Length > i)
                str.Append(xValor.Substring(i, 1));
            i += 1;
            if (xValor.Length > i)
                str.Append(xValor.Substring(i, 1));
            i += 1;
            if (xValor.Length > i)
                str.Append(xValor.Substring(i, 1));
            i += 1;
            if (xValor.Length > i)
            {
                str.Append(".");
                str.Append(xValor.Substring(i, 1));
            }
            i += 1;
            if (xValor.Length > i)
                str.Append(xValor.Substring(i, 1));
            i += 1;
            if (xValor.Length > i)
                str.Append(xValor.Substring(i, 1));
            i += 1;
            if (xValor.Length > i)
            {
                str.Append(".");
                str.Append(xValor.Substring(i, 1));
            }
            i += 1;
            if (xValor.Length > i)
                str.Append(xValor.Substring(i, 1));
            i += 1;
            if (xValor.Length > i)
                str.Append(xValor.Substring(i, 1));
            i += 1;
            if (xValor.Length > i)
            {
                str.Append(".");
                str.Append(xValor.Substring(i, 1));
            }
            i += 1;
            if (xValor.Length > i)
                str.Append(xValor.Substring(i, 1));
            i += 1;
            if (xValor.Length > i)
                str.Append(xValor.Substring(i, 1));
            return str.ToString();
        }

        /// <summary>
        /// Formata o campo com "9999999,99"
        /// </summary>
        private string FormatarNumero(string xValor)
        {
            // The comma goes before the last CasasDecimais characters, and only when the text is
            // longer than that count. With 2 places, "12345" becomes "123,45", while "45" stays
            // "45" with no leading "0,". With 0 places the substring is the whole text and no
            // comma is added.
            if (xValor.Length > this.CasasDecimais)
            {
                string s;
                if (this.CasasDecimais > 0)
                    s = xValor.Substring(0, xValor.Length - this.CasasDecimais) + "," + xValor.Substring(xValor.Length - this.CasasDecimais);
                else
                    s = xValor.Substring(0, xValor.Length - this.CasasDecimais);
                return s;
            }
            else
                return xValor;
        }

        /// <summary>
        /// Formata o campo com "(99) 9999-9999"
        /// </summary>
        private string FormatarTelefone(string xFone)
        {
            // constrói os caracteres separadores
            StringBuilder str2 = new StringBuilder();
            // The dash moves as typing goes on. Below 11 digits it goes before the 7th, so
            // "1198765432" gives "(11) 9876-5432". At 11 digits the 7th digit gets no dash and the
            // check below adds it before the 8th, so "11987654321" gives "(11) 98765-4321".
            // Anything past 11 digits is dropped.
            int i2 = 0;
            if (xFone.Length > i2)
            {
                str2.Append("(");
                str2.Append(xFone.Substring(i2, 1));
            }
            i2 += 1;
            if (xFone.Length > i2)
                str2.Append(xFone.Substring(i2, 1));
            i2 += 1;
            if (xFone.Length > i2)
            {
                str2.Append(") ");
                str2.Append(xFone.Substring(i2, 1));
            }
            i2 += 1;
            if (xFone.Length > i2)
                str2.Append(xFone.Substring(i2, 1));
            i2 += 1;
            if (xFone.Length > i2)
                str2.Append(xFone.Substring(i2, 1));
            i2 += 1;
            if (xFone.Length > i2)
                str2.Append(xFone.Substring(i2, 1));
            i2 += 1;
            if (xFone.Length > i2)
            {
                if (xFone.Length < 11)
                {
                    str2.Append("-");
                    str2.Append(xFone.Substring(i2, 1));
                }
                else
                {
                    str2.Append(xFone.Substring(i2, 1));
                }
            }
            i2 += 1;

            if (xFone.Length > i2)
            {
                // The dash is added only if it was not already placed before the 7th digit, so
                // there is never more than one.
                if (!str2.ToString().Contains("-"))
                {
                    str2.Append("-");
                }
                str2.Append(xFone.Substring(i2, 1));
            }


            i2 += 1;
            if (xFone.Length > i2)
                str2.Append(xFone.Substring(i2, 1));
            i2 += 1;
            if (xFone.Length > i2)
                str2.Append(xFone.Substring(i2, 1));
            i2 += 1;
            if (xFone.Length > i2)
                str2.Append(xFone.Substring(i2, 1));

            return str2.ToString();
        }

        /// <summary>
        /// Formata o campo com "999.999.999.999"
        /// </summary>
        private string FormatarIP(string xIp)
        {
            // Always three characters per group, up to 12, with no check on each part's value:
            // "19216801" becomes "192.168.01".
            StringBuilder str2 = new StringBuilder();
            int i2 = 0;
            if (xIp.Length > i2)
                str2.Append(xIp.Substring(i2, 1));
            i2 += 1;
            if (xIp.Length > i2)
                str2.Append(xIp.Substring(i2, 1));
            i2 += 1;
            if (xIp.Length > i2)
                str2.Append(xIp.Substring(i2, 1));
            i2 += 1;
            if (xIp.Length > i2)
            {
                str2.Append(".");
                str2.Append(xIp.Substring(i2, 1));
            }
            i2 += 1;
            if (xIp.Length > i2)
                str2.Append(xIp.Substring(i2, 1));
            i2 += 1;
            if (xIp.Length > i2)
                str2.Append(xIp.Substring(i2, 1));
            i2 += 1;
            if (xIp.Length > i2)
            {
                str2.Append(".");
                str2.Append(xIp.Substring(i2, 1));
            }
            i2 += 1;
            if (xIp.Length > i2)
                str2.Append(xIp.Substring(i2, 1));
            i2 += 1;
            if (xIp.Length > i2)
                str2.Append(xIp.Substring(i2, 1));
            i2 += 1;
            if (xIp.Length > i2)
            {
                str2.Append(".");
                str2.Append(xIp.Substring(i2, 1));
            }
            i2 += 1;
            if (xIp.Length > i2)
                str2.Append(xIp.Substring(i2, 1));
            i2 += 1;
            if (xIp.Length > i2)
                str2.Append(xIp.Substring(i2, 1));
            return str2.ToString();
        }

        /// <summary>
        /// Up to 11 characters use the layout with a dash before the last two: "12345678901"
        /// becomes "123.456.789-01". The choice depends only on length, so an 11-character input
        /// containing letters still uses this layout.
        /// </summary>
        private string FormatarCPF_CNPJ(string xDoc)
        {
            StringBuilder str2 = new StringBuilder();
            int i2 = 0;
            if (xDoc.Length > i2)
                str2.Append(xDoc.Substring(i2, 1));
            i2 += 1;
            if (xDoc.Length > i2)
                str2.Append(xDoc.Substring(i2, 1));
            i2 += 1;
            if (xDoc.Length > i2)
                str2.Append(xDoc.Substring(i2, 1));
            i2 += 1;
            if (xDoc.Length > i2)
            {
                str2.Append(".");
                str2.Append(xDoc.Substring(i2, 1));
            }
            i2 += 1;
            if (xDoc.Length > i2)
                str2.Append(xDoc.Substring(i2, 1));
            i2 += 1;
            if (xDoc.Length > i2)
                str2.Append(xDoc.Substring(i2, 1));
            i2 += 1;
            if (xDoc.Length > i2)
            {
                str2.Append(".");
                str2.Append(xDoc.Substring(i2, 1));
            }
            i2 += 1;
            if (xDoc.Length > i2)
                str2.Append(xDoc.Substring(i2, 1));
            i2 += 1;
            if (xDoc.Length > i2)
                str2.Append(xDoc.Substring(i2, 1));
            i2 += 1;
            if (xDoc.Length > i2)
            {
                str2.Append("-");
                str2.Append(xDoc.Substring(i2, 1));
            }
            i2 += 1;
            if (xDoc.Length > i2)
                str2.Append(xDoc.Substring(i2, 1));
            i2 += 1;

            // A 12th character switches to the CNPJ layout. Dots and dashes are stripped from the
            // input first so FormatarCNPJ gets only the raw characters.
            if (xDoc.Length > i2)
            {
                return FormatarCNPJ(xDoc.Replace(".", "").Replace("-", ""));
            }

            return str2.ToString();
        }


        private string FormatarCNPJ(string xCNPJ)
        {
            // Separators go before the 3rd, 6th, 9th and 13th characters, up to 14:
            // "12345678000195" becomes "12.345.678/0001-95".
            StringBuilder str2 = new StringBuilder();
            int i2 = 0;
            if (xCNPJ.Length > i2)
                str2.Append(xCNPJ.Substring(i2, 1));
            i2 += 1;
            if (xCNPJ.Length > i2)
                str2.Append(xCNPJ.Substring(i2, 1));
            i2 += 1;
            if (xCNPJ.Length > i2)
            {
                str2.Append(".");
                str2.Append(xCNPJ.Substring(i2, 1));
            }
            i2 += 1;
            if (xCNPJ.Length > i2)
                str2.Append(xCNPJ.Substring(i2, 1));
            i2 += 1;
            if (xCNPJ.Length > i2)
                str2.Append(xCNPJ.Substring(i2, 1));
            i2 += 1;
            if (xCNPJ.Length > i2)
            {
                str2.Append(".");
                str2.Append(xCNPJ.Substring(i2, 1));
            }
            i2 += 1;
            if (xCNPJ.Length > i2)
                str2.Append(xCNPJ.Substring(i2, 1));
            i2 += 1;
            if (xCNPJ.Length > i2)
                str2.Append(xCNPJ.Substring(i2, 1));
            i2 += 1;
            if (xCNPJ.Length > i2)
            {
                str2.Append("/");
                str2.Append(xCNPJ.Substring(i2, 1));
            }
            i2 += 1;
            if (xCNPJ.Length > i2)
                str2.Append(xCNPJ.Substring(i2, 1));
            i2 += 1;
            if (xCNPJ.Length > i2)
                str2.Append(xCNPJ.Substring(i2, 1));
            i2 += 1;
            if (xCNPJ.Length > i2)
                str2.Append(xCNPJ.Substring(i2, 1));
            i2 += 1;
            if (xCNPJ.Length > i2)
            {
                str2.Append("-");
                str2.Append(xCNPJ.Substring(i2, 1));
            }
            i2 += 1;
            if (xCNPJ.Length > i2)
                str2.Append(xCNPJ.Substring(i2, 1));

            return str2.ToString();
        }

        private static string FiltrarEntradaCnpj(string texto)
        {
            // Forcing CNPJ mode means digits and A–Z are accepted from the start and the length
            // limit is 14.
            return FiltrarEntradaCpfCnpj(texto, true);
        }

        private static string FiltrarEntradaCpfCnpj(string texto, bool somenteCnpj = false)
        {
            // Whitespace or null input becomes empty. Anything else goes through
            // ToAlphaNumericString before the per-character rules below.
            var val = string.IsNullOrWhiteSpace(texto) ? string.Empty : TorleRix.Util.Converte.ToAlphaNumericString(texto);

            // CNPJ mode applies when it is forced, when any character is an uppercase ASCII letter
            // ('A' to 'Z'), or when there are more than 11 characters. "12ABC34" and any
            // 12-character run therefore switch to 14 characters.
            var cnpj = somenteCnpj || val.Any(c => c >= 65 && c <= 90) || val.Length > 11;

            // CNPJ mode keeps up to 14 characters and the other mode up to 11. The loop stops once
            // the limit is reached, so any extra input is dropped.
            var maxLen = cnpj ? 14 : 11;

            var sb = new StringBuilder(maxLen);

            for (int i = 0; i < val.Length && sb.Length < maxLen; i++)
            {
                var c = val[i];
                if (cnpj)
                {
                    // In CNPJ mode the first 12 accepted positions take digits or uppercase
                    // letters and the last two take digits only. Lowercase letters are skipped in
                    // both modes.
                    if (sb.Length < 12 && (char.IsDigit(c) || (c >= 'A' && c <= 'Z')))
                    {
                        sb.Append(c);
                    }
                    else if (sb.Length >= 12 && char.IsDigit(c))
                    {
                        sb.Append(c);
                    }
                }
                else if (char.IsDigit(c))
                {
                    // Outside CNPJ mode only digits are kept.
                    sb.Append(c);
                }
            }

            if (!cnpj && sb.Length == 11 && val.Length > 11)
            {
                return FiltrarEntradaCnpj(val);
            }

            return sb.ToString();
        }

        private string FormatarCEP(string xCep)
        {
            // Five characters, a dash, then up to three more: "12345678" becomes "12345-678".
            // Characters past the 8th are dropped.
            StringBuilder str2 = new StringBuilder();
            int i2 = 0;
            if (xCep.Length > i2)
                str2.Append(xCep.Substring(i2, 1));
            i2 += 1;
            if (xCep.Length > i2)
                str2.Append(xCep.Substring(i2, 1));
            i2 += 1;
            if (xCep.Length > i2)
                str2.Append(xCep.Substring(i2, 1));
            i2 += 1;
            if (xCep.Length > i2)
                str2.Append(xCep.Substring(i2, 1));
            i2 += 1;
            if (xCep.Length > i2)
                str2.Append(xCep.Substring(i2, 1));
            i2 += 1;
            if (xCep.Length > i2)
            {
                str2.Append("-");
                str2.Append(xCep.Substring(i2, 1));
            }
            i2 += 1;
            if (xCep.Length > i2)
                str2.Append(xCep.Substring(i2, 1));
            i2 += 1;
            if (xCep.Length > i2)
                str2.Append(xCep.Substring(i2, 1));

            return str2.ToString();
        }

        private string FormatarData(string xData)
        {
            // Slashes go before the 3rd and 5th characters, up to 8: "05032024" becomes
            // "05/03/2024". Whether the day and month exist is not checked.
            StringBuilder str2 = new StringBuilder();
            int i2 = 0;
            if (xData.Length > i2)
                str2.Append(xData.Substring(i2, 1));
            i2 += 1;
            if (xData.Length > i2)
                str2.Append(xData.Substring(i2, 1));
            i2 += 1;
            if (xData.Length > i2)
            {
                str2.Append("/");
                str2.Append(xData.Substring(i2, 1));
            }
            i2 += 1;
            if (xData.Length > i2)
                str2.Append(xData.Substring(i2, 1));
            i2 += 1;
            if (xData.Length > i2)
            {
                str2.Append("/");
                str2.Append(xData.Substring(i2, 1));
            }
            i2 += 1;
            if (xData.Length > i2)
                str2.Append(xData.Substring(i2, 1));
            i2 += 1;
            if (xData.Length > i2)
                str2.Append(xData.Substring(i2, 1));
            i2 += 1;
            if (xData.Length > i2)
                str2.Append(xData.Substring(i2, 1));
            return str2.ToString();
        }

        private string FormatarDDMMAA(string xData)
        {
            // Keeps at most the first six characters and adds no separators.
            StringBuilder str2 = new StringBuilder();
            int i2 = 0;
            if (xData.Length > i2)
                str2.Append(xData.Substring(i2, 1));
            i2 += 1;
            if (xData.Length > i2)
                str2.Append(xData.Substring(i2, 1));
            i2 += 1;
            if (xData.Length > i2)
                str2.Append(xData.Substring(i2, 1));
            i2 += 1;
            if (xData.Length > i2)
                str2.Append(xData.Substring(i2, 1));
            i2 += 1;
            if (xData.Length > i2)
                str2.Append(xData.Substring(i2, 1));
            i2 += 1;
            if (xData.Length > i2)
                str2.Append(xData.Substring(i2, 1));
            return str2.ToString();
        }

        private string FormatarMesAno(string xData)
        {
            // A slash before the 3rd character, up to 4: "0324" becomes "03/24".
            StringBuilder str2 = new StringBuilder();
            int i2 = 0;
            if (xData.Length > i2)
                str2.Append(xData.Substring(i2, 1));
            i2 += 1;
            if (xData.Length > i2)
                str2.Append(xData.Substring(i2, 1));
            i2 += 1;
            if (xData.Length > i2)
            {
                str2.Append("/");
                str2.Append(xData.Substring(i2, 1));
            }
            i2 += 1;
            if (xData.Length > i2)
                str2.Append(xData.Substring(i2, 1));
            return str2.ToString();
        }

        private string FormatarDataHora(string xDataHora)
        {
            // Formats up to 14 characters as date, space, then time with colons: "05032024143059"
            // becomes "05/03/2024 14:30:59".
            StringBuilder str2 = new StringBuilder();
            int i2 = 0;
            if (xDataHora.Length > i2)
                str2.Append(xDataHora.Substring(i2, 1));
            i2 += 1;
            if (xDataHora.Length > i2)
                str2.Append(xDataHora.Substring(i2, 1));
            i2 += 1;
            if (xDataHora.Length > i2)
            {
                str2.Append("/");
                str2.Append(xDataHora.Substring(i2, 1));
            }
            i2 += 1;
            if (xDataHora.Length > i2)
                str2.Append(xDataHora.Substring(i2, 1));
            i2 += 1;
            if (xDataHora.Length > i2)
            {
                str2.Append("/");
                str2.Append(xDataHora.Substring(i2, 1));
            }
            i2 += 1;
            if (xDataHora.Length > i2)
                str2.Append(xDataHora.Substring(i2, 1));
            i2 += 1;
            if (xDataHora.Length > i2)
                str2.Append(xDataHora.Substring(i2, 1));
            i2 += 1;
            if (xDataHora.Length > i2)
                str2.Append(xDataHora.Substring(i2, 1));
            i2 += 1;
            if (xDataHora.Length > i2)
            {
                str2.Append(" ");
                str2.Append(xDataHora.Substring(i2, 1));
            }
            i2 += 1;
            if (xDataHora.Length > i2)
                str2.Append(xDataHora.Substring(i2, 1));
            i2 += 1;
            if (xDataHora.Length > i2)
            {
                str2.Append(":");
                str2.Append(xDataHora.Substring(i2, 1));
            }
            i2 += 1;
            if (xDataHora.Length > i2)
                str2.Append(xDataHora.Substring(i2, 1));
            i2 += 1;
            if (xDataHora.Length > i2)
            {
                str2.Append(":");
                str2.Append(xDataHora.Substring(i2, 1));
            }
            i2 += 1;
            if (xDataHora.Length > i2)
            {
                str2.Append(xDataHora.Substring(i2, 1));
                DateTime dTeste;
                // Validation runs only when the 14th character arrives, using DateTime.TryParse
                // with the current culture. If it fails, the empty result is written back by
                // TextChanged and the whole box is cleared.
                if (!DateTime.TryParse(str2.ToString(), out dTeste))
                    return string.Empty;
            }
            return str2.ToString();
        }

        private string FormatarHHMM(string xHora)
        {
            // A colon before the 3rd character, up to 4: "1430" becomes "14:30".
            StringBuilder str2 = new StringBuilder();
            int i2 = 0;
            if (xHora.Length > i2)
                str2.Append(xHora.Substring(i2, 1));
            i2 += 1;
            if (xHora.Length > i2)
                str2.Append(xHora.Substring(i2, 1));
            i2 += 1;
            if (xHora.Length > i2)
            {
                str2.Append(":");
                str2.Append(xHora.Substring(i2, 1));
            }
            i2 += 1;
            if (xHora.Length > i2)
            {
                str2.Append(xHora.Substring(i2, 1));
                DateTime dTeste;
                // A full but impossible time such as "25:61" fails to parse. The empty string then
                // clears the box through TextChanged.
                if (!DateTime.TryParse(str2.ToString(), out dTeste))
                    return string.Empty;
            }
            return str2.ToString();
        }
    }
}
