/*
 * A WPF text box that rewrites its own text on every change so it matches a chosen mask, such as
 * dates, times, phone numbers, CEP, IP addresses, decimals or CPF/CNPJ. For the date mask it also
 * shows a calendar popup under the box. Each TextChanged runs FormatarMascara, which filters
 * characters by input type and passes the cleaned string to one positional formatter. That
 * formatter inserts separators at fixed indexes and drops anything past the mask's length. The
 * nested Calendario is created on the first focus of a date box and floats a Calendar on a Canvas
 * at index 0 of the window's root Grid. Focus, mouse, Escape and a visibility timer all go through
 * ValidarFoco, which writes the desired visibility into the Calendar's Tag; delayed callbacks
 * apply that flag later on the UI thread.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Windows.Input;
using TorleRix.Util;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Threading;
using System.Windows.Threading;
using System.Windows.Media.Effects;

namespace JalviVan.Fit.Style
{
    class MaskTextBox : TextBox
    {
        /// <summary>
        /// Chooses which formatter FormatarMascara applies; the Data value also turns on the
        /// calendar popup in the focus and key handlers.
        /// </summary>
        public TextBoxMask Mask { get; set; }
        public TextTpEntrada TpEntrada { get; set; }
        public Boolean Password { get; set; }

        /// <summary>
        /// Number of digits FormatarNumero places after the comma; it defaults to 2 through the
        /// backing field below.
        /// </summary>
        public int CasasDecimais
        {
            get { return casasdecimais; }
            set { casasdecimais = value; }
        }

        public string FormatoMascara
        {
            get { return formatomascara; }
            set { formatomascara = value; }
        }

        private int casasdecimais = 2;
        private string formatomascara = "";

        /// <summary>
        /// Calendar popup attached to one date-masked text box. Inicializa builds it once, Validar
        /// repositions and refreshes it on each focus, and every show or hide goes through the bool
        /// kept in ClCalendario.Tag.
        /// </summary>
        class Calendario
        {
            public System.Windows.Controls.Calendar ClCalendario { get; set; }
            public Canvas CvCanvas { get; set; }
            public Viewbox VwBoxCal { get; set; }
            /// <summary>
            /// The text box this popup reads its date from and writes the chosen date back to.
            /// </summary>
            public MaskTextBox TxtTarget { get; set; }

            /// <summary>
            /// The window hosting the text box must have a Border as its Content and a Grid as that
            /// Border's Child; otherwise the cast throws or the Grid is null. Must run before
            /// Validar or ValidarFoco, since both use the members set here.
            /// </summary>
            public void Inicializa(MaskTextBox xTxtTarget)
            {
                TxtTarget = xTxtTarget;

                Grid mGrdBase = ((Border)(Window.GetWindow(TxtTarget).Content)).Child as Grid;
                VwBoxCal = new Viewbox();
                VwBoxCal.Stretch = System.Windows.Media.Stretch.Uniform;

                ClCalendario = new System.Windows.Controls.Calendar();
                ClCalendario.SelectedDatesChanged += Calendario_SelectedDatesChanged;
                ClCalendario.MouseEnter += Calendario_MouseEnter;
                ClCalendario.MouseLeave += Calendario_MouseLeave;

                // A Canvas already at index 0 is reused, so several date boxes in the same window
                // share one overlay Canvas, and each adds its own Viewbox.
                if ((mGrdBase.Children[0] as Canvas) == null)
                {
                    CvCanvas = new Canvas();
                    mGrdBase.Children.Insert(0, CvCanvas);
                }

                // Reads index 0 again so that both branches, new or existing Canvas, leave
                // CvCanvas pointing at the overlay.
                CvCanvas = mGrdBase.Children[0] as Canvas;
                // A high z-index keeps the overlay Canvas drawn above the Grid's other children.
                Panel.SetZIndex(CvCanvas, 9999);

                VwBoxCal.Child = ClCalendario;
                CvCanvas.Children.Add(VwBoxCal);
            }

            /// <summary>
            /// Called on every focus of the text box, because the box may have moved or its text
            /// may have changed since the last time.
            /// </summary>
            public void Validar()
            {
                Grid mGrdBase = ((Border)(Window.GetWindow(TxtTarget).Content)).Child as Grid;

                // The Viewbox uses Uniform stretch, so a fixed width of 300 scales the whole
                // calendar proportionally.
                VwBoxCal.Width = 300;
                UIElement mUIParent = VisualTreeHelper.GetParent(mGrdBase) as UIElement;
                // Measures the text box's top-left corner against the Grid's visual parent and
                // uses it directly as Canvas coordinates. Adding ActualHeight below puts the popup
                // just under the box.
                Point mPoint = TxtTarget.TranslatePoint(new Point(0, 0), mUIParent);

                Canvas.SetLeft(VwBoxCal, mPoint.X);
                Canvas.SetTop(VwBoxCal, mPoint.Y + TxtTarget.ActualHeight);
                Panel.SetZIndex(VwBoxCal, 9999);

                // Assigning a date different from the current selection can raise
                // SelectedDatesChanged, which writes the text back and collapses the popup.
                ClCalendario.SelectedDate = Converte.CDateNullable(TxtTarget.Text);

                // Must run after the SelectedDate assignment. While the box has focus, this sets
                // Tag to true and schedules an immediate show, which undoes any collapse caused by
                // the line above.
                ValidarFoco(false);
            }

            /// <summary>
            /// Leaving the calendar re-checks focus. If neither the box nor the calendar has focus,
            /// the popup hides after 2000 ms unless a later check sets Tag back to true.
            /// </summary>
            private void Calendario_MouseLeave(object sender, MouseEventArgs e)
            {
                ValidarFoco(false);
            }

            /// <summary>
            /// Entering makes IsMouseOver true, so ValidarFoco sets Tag to true and shows the popup
            /// at once. This also cancels any pending hide, because that hide reads Tag only when
            /// it fires.
            /// </summary>
            private void Calendario_MouseEnter(object sender, MouseEventArgs e)
            {
                ValidarFoco(false);
            }

            /// <summary>
            /// Runs when the user picks a date, and also when Validar sets SelectedDate from the
            /// text.
            /// </summary>
            private void Calendario_SelectedDatesChanged(object sender, SelectionChangedEventArgs e)
            {
                if (ClCalendario.SelectedDate.HasValue)
                    TxtTarget.Text = Converte.CDate(ClCalendario.SelectedDate, false).ToString("dd/MM/yyyy");
                // Sets Tag to false before the synchronous visibility update, so choosing a date
                // closes the popup right away.
                ClCalendario.Tag = false;
                Registro_VisibleCalendario();
            }

            /// <summary>
            /// Decides whether the popup should show and stores that decision in Tag; the actual
            /// change happens later in Registro_VisibleCalendario. Example: the box loses focus
            /// while the mouse is outside the calendar, so Tag becomes false and a hide is queued
            /// for 50 ms. If the pointer enters the calendar within those 50 ms, MouseEnter sets
            /// Tag to true and the queued callback shows the popup instead of hiding it.
            /// </summary>
            public void ValidarFoco(bool xLostFocus, bool xForcarSair = false)
            {
                if ((!TxtTarget.IsFocused && !ClCalendario.IsFocused && !ClCalendario.IsMouseOver) | xForcarSair)
                {
                    ClCalendario.Tag = false;
                    // Focus loss and forced exits (Escape, box hidden) hide after 50 ms, while
                    // mouse-only exits wait 2000 ms so the pointer can come back.
                    Registro_AgendarCalendario(xLostFocus ? 50 : 2000);
                }
                else
                {
                    ClCalendario.Tag = true;
                    // A show is still queued through the thread, with zero delay, rather than
                    // applied directly.
                    Registro_AgendarCalendario(0);
                }
            }

            /// <summary>
            /// Each call starts a new thread that sleeps and then marshals back to the UI thread.
            /// Several calls can be pending at once, and each one applies whatever Tag holds when
            /// it wakes, not the value at the moment it was scheduled.
            /// </summary>
            private void Registro_AgendarCalendario(int xTimeout)
            {
                Thread mCalendario = new Thread(new ThreadStart(() =>
                {
                    Thread.Sleep(xTimeout);
                    // WPF elements may only be touched on their owning thread, so the visibility
                    // change is sent through the text box's Dispatcher.
                    TxtTarget.Dispatcher.Invoke(new Action(() =>
                    {
                        Registro_VisibleCalendario();
                    }));
                }));
                mCalendario.Start();
            }

            /// <summary>
            /// Any Tag value that Converte.CBool does not read as true collapses the popup.
            /// </summary>
            private void Registro_VisibleCalendario()
            {
                if (!Converte.CBool(ClCalendario.Tag))
                {
                    VwBoxCal.Visibility = Visibility.Collapsed;
                }
                else
                {
                    VwBoxCal.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Wires the formatting and calendar handlers; no formatting happens until the first text
        /// change.
        /// </summary>
        public MaskTextBox() : base()
        {
            this.TextChanged += MaskedTextBox_TextChanged;
            this.GotFocus += MaskTextBox_GotFocus;
            this.LostFocus += MaskTextBox_LostFocus;
            this.KeyDown += MaskTextBox_KeyDown;
        }

        /// <summary>
        /// Escape closes a date popup through the forced path (50 ms), even while the mouse is over
        /// it or the box still has focus.
        /// </summary>
        private void MaskTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                if (this.Mask == TextBoxMask.Data)
                    calendario.ValidarFoco(true, true);
            }
        }

        #region Mascaras
        /// <summary>
        /// Only date-masked boxes react to focus. The popup is built once per box and repositioned
        /// on every focus.
        /// </summary>
        private void MaskTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (this.Mask == TextBoxMask.Data)
            {
                if (calendario == null)
                {
                    calendario = new Calendario();
                    calendario.Inicializa(this);
                }

                // Validar needs the Calendario built above, which is why creation comes first.
                calendario.Validar();
                try
                {
                    // Polls whether the text box has become invisible while its popup may be open,
                    // for example when its container is hidden without a focus change.
                    DispatcherTimer mDispatcherTimer = new DispatcherTimer();
                    mDispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 1);
                    // The first tick comes after 1 ms and later ticks every 100 ms. Each focus
                    // starts its own timer, and a timer stops only once the box is found not
                    // visible.
                    mDispatcherTimer.Tick += (se, ev) =>
                    {
                        ((DispatcherTimer)se).Interval = new TimeSpan(0, 0, 0, 0, 100);
                        // A hidden box forces the popup closed and stops this timer.
                        if (!((TextBox)sender).IsVisible)
                        {
                            calendario.ValidarFoco(true, true);
                            ((DispatcherTimer)se).Stop();
                        }
                    };
                    mDispatcherTimer.Start();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Null until the first focus of a date-masked box; the LostFocus, KeyDown and timer
        /// handlers all use this instance.
        /// </summary>
        private Calendario calendario = null;
        /// <summary>
        /// Hides the popup after 50 ms unless the calendar has focus or the mouse is over it by
        /// then. This lets a click move from the box into the calendar.
        /// </summary>
        private void MaskTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (this.Mask == TextBoxMask.Data)
            {
                calendario.ValidarFoco(true);
            }
        }

        /// <summary>
        /// Sender -> Maskeddtextbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MaskedTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Moves the caret to the end because the formatted text can be longer or shorter than
            // what was typed.
            CaretIndex = this.Text.Length;
            MaskTextBox mTxt = sender as MaskTextBox;
            if (mTxt != null && mTxt.Text.Length > 0)
            {
                // Assigning Text raises TextChanged again, and that pass formats the already
                // formatted value. Example with the Data mask: "12032024" becomes "12/03/2024",
                // which filters back to the same digits and formats identically. The value no
                // longer changes, so the recursion stops.
                mTxt.Text = FormatarMascara(mTxt.Text, mTxt.Mask);
            }
        }
        #endregion

        #region Metodos Mascara
        /// <summary>
        /// Formata e retorna o Texto de Acordo com a Mascara passada no formato
        /// </summary>
        /// <param name="xTexto"></param>
        /// <param name="xFormato"></param>
        /// <returns></returns>
        private string FormatarMascara(string xTexto, TextBoxMask xFormato)
        {
            // Empty text returns early, so the formatters below always receive at least one
            // character.
            if (string.IsNullOrEmpty(xTexto))
            {
                return string.Empty;
            }

            // CNPJ and CpfCnpj are handled before the digit filter because their inputs may
            // contain letters.
            if (xFormato == TextBoxMask.CNPJ)
            {
                return FormatarCNPJ(FiltrarEntradaCnpj(xTexto));
            }

            if (xFormato == TextBoxMask.CpfCnpj)
            {
                return FormatarCPF_CNPJ(FiltrarEntradaCpfCnpj(xTexto));
            }

            int mCVal;
            StringBuilder mSb = new StringBuilder();
            // Overwrites the public TpEntrada on every call, so a caller's choice only survives
            // for the Personalizado mask.
            if ((xFormato != TextBoxMask.Personalizado) && (xFormato != TextBoxMask.Nenhum))
                TpEntrada = TextTpEntrada.Numerico;
            else if (xFormato == TextBoxMask.Nenhum)
                TpEntrada = TextTpEntrada.Todos;

            switch (TpEntrada)
            {
                case TextTpEntrada.Todos:
                    mSb.Append(xTexto);
                    break;
                case TextTpEntrada.Numerico:
                    // Keeps each character that int.TryParse accepts on its own, which means the
                    // ASCII digits 0–9. Signs, spaces and punctuation fail alone and are dropped,
                    // so "(11) 98765-4321" becomes "11987654321".
                    for (int i = 0; i < xTexto.Length; i++)
                    {
                        if (int.TryParse(xTexto.Substring(i, 1), out mCVal))
                        {
                            mSb.Append(mCVal.ToString());
                        }
                    }
                    break;
                case TextTpEntrada.Alfabetico:
                    // The inverse of the numeric filter: every character that is not a digit is
                    // kept, including spaces and punctuation.
                    for (int i = 0; i < xTexto.Length; i++)
                    {
                        if (!int.TryParse(xTexto.Substring(i, 1), out mCVal))
                        {
                            mSb.Append(xTexto.Substring(i, 1));
                        }
                    }
                    break;
                case TextTpEntrada.AlfaNumerico:
                    mSb.Append(ZenlenexXml.RetiraAcentos(xTexto));
                    break;
                default:
                    // Any other TpEntrada value filters the same way as Numerico.
                    for (int i = 0; i < xTexto.Length; i++)
                    {
                        if (int.TryParse(xTexto.Substring(i, 1), out mCVal))
                        {
                            mSb.Append(mCVal.ToString());
                        }
                    }
                    break;
            }

            // Each formatter works by position on the filtered string and ignores characters
            // beyond its last slot.
            switch (xFormato)
            {
                case TextBoxMask.CEP:
                    return FormatarCEP(mSb.ToString());
                case TextBoxMask.Data:
                    return FormatarData(mSb.ToString());
                case TextBoxMask.DDMMAA:
                    return FormatarDDMMAA(mSb.ToString());
                case TextBoxMask.MesAno:
                    return FormatarMesAno(mSb.ToString());
                case TextBoxMask.DataHora:
                    return FormatarDataHora(mSb.ToString());
                case TextBoxMask.HHMM:
                    return FormatarHHMM(mSb.ToString());
                case TextBoxMask.Numero:
                    return FormatarNumero(mSb.ToString());
                case TextBoxMask.Telefone:
                    return FormatarTelefone(mSb.ToString());
                case TextBoxMask.IP:
                    return FormatarIP(mSb.ToString());
                // Nenhum and Personalizado return the filtered text with no separators added.
                case TextBoxMask.Nenhum:
                    break;
                case TextBoxMask.Personalizado:
                    break;
                default:
                    break;
            }

            return mSb.ToString();
        }

        /// <summary>
        /// Formata um texto de acorodo com a formatação digitada
        /// Ex: FormatarPersonalizado(xValor) com a Formatação 000.000.000.000
        /// </summary>
        /// <param name="xValor">Valor para ser formatado</param>
        /// <returns>String Formatada</returns>
        private string FormatarPersonalizado(string xValor)
        {
            // Lays out up to 12 characters as three-character groups joined by dots; anything past
            // index 11 is ignored. Example: "1234567" becomes "123.456.7".
            StringBuilder sb = new StringBuilder();

            int index = 0;
            if (xValor.Length > index)
            {
                sb.Append(xValor.Substring(index, 1));
            }
            index++;
            if (xValor.Length > index)
            {
                sb.Append(xValor.Substring(index, 1));
            }
            index++;
            if (xValor.Length > index)
            {
                sb.Append(xValor.Substring(index, 1));
            }

            index++;
            // A dot is written only once a character exists for the next group, so no trailing
            // separator appears while the user is still typing.
            if (xValor.Length > index)
            {
                sb.Append(".");
                sb.Append(xValor.Substring(index, 1));
            }
            index++;
            if (xValor.Length > index)
            {
                sb.Append(xValor.Substring(index, 1));
            }
            index++;
            if (xValor.Length > index)
            {
                sb.Append(xValor.Substring(index, 1));
            }

            index++;
            if (xValor.Length > index)
            {
                sb.Append(".");
                sb.Append(xValor.Substring(index, 1));
            }
            index++;
            if (xValor.Length > index)
            {
                sb.Append(xValor.Substring(index, 1));
            }
            index++;
            if (xValor.Length > index)
            {
                sb.Append(xValor.Substring(index, 1));
            }

            index++;
            if (xValor.Length > index)
            {
                sb.Append(".");
                sb.Append(xValor.Substring(index, 1));
            }
            index++;
            if (xValor.Length > index)
            {
                sb.Append(xValor.Substring(index, 1));
            }
            index++;
            if (xValor.Length > index)
            {
                sb.Append(xValor.Substring(index, 1));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Format o Valor de acordo com a Quantidade de Casas Decimais passada
        /// </summary>
        /// <param name="xValor"></param>
        /// <returns></returns>
        private string FormatarNumero(string xValor)
        {
            // Inserts a comma before the last CasasDecimais digits, but only when the string is
            // longer than that count. Example with 2: "12345" becomes "123,45", "45" stays "45",
            // and "00123" becomes "001,23", since leading zeros are kept. CasasDecimais is
            // expected to be zero or more.
            if (xValor.Length > CasasDecimais)
            {
                string mNum;
                if (CasasDecimais > 0)
                {
                    mNum = xValor.Substring(0, xValor.Length - CasasDecimais) + "," + xValor.Substring(xValor.Length - CasasDecimais);
                }
                else
                {
                    // With zero decimals the Substring covers the whole string, so the value is
                    // returned unchanged.
                    mNum = xValor.Substring(0, xValor.Length - CasasDecimais);
                }
                return mNum;
            }
            else
            {
                return xValor;
            }
        }

        private string FormatarTelefone(string xFone)
        {
            // Builds "(DD) NNNN-NNNN" for up to 10 digits or "(DD) NNNNN-NNNN" for 11, and ignores
            // any digits after the 11th. Because the text is reformatted on each keystroke, the
            // dash moves when the 11th digit arrives. Example: "1198765432" gives "(11)
            // 9876-5432", and one more digit "1" gives "(11) 98765-4321".
            StringBuilder mSbFone = new StringBuilder();

            int index = 0;
            if (xFone.Length > index)
            {
                mSbFone.Append("(");
                mSbFone.Append(xFone.Substring(index, 1));
            }

            index++;
            if (xFone.Length > index)
            {
                mSbFone.Append(xFone.Substring(index, 1));
            }

            index++;
            if (xFone.Length > index)
            {
                mSbFone.Append(") ");
                mSbFone.Append(xFone.Substring(index, 1));
            }

            index++;
            if (xFone.Length > index)
            {
                mSbFone.Append(xFone.Substring(index, 1));
            }

            index++;
            if (xFone.Length > index)
            {
                mSbFone.Append(xFone.Substring(index, 1));
            }

            index++;
            if (xFone.Length > index)
            {
                mSbFone.Append(xFone.Substring(index, 1));
            }

            index++;
            if (xFone.Length > index)
            {

                // With fewer than 11 digits the dash goes before the seventh digit; with 11 it is
                // held back one position.
                if (xFone.Length < 11)
                {
                    mSbFone.Append("-");
                    mSbFone.Append(xFone.Substring(index, 1));
                }
                else
                    mSbFone.Append(xFone.Substring(index, 1));
            }

            index++;
            if (xFone.Length > index)
            {
                // The Contains check adds the dash here only when the previous step did not, so
                // exactly one dash appears.
                if (!mSbFone.ToString().Contains("-"))
                {
                    mSbFone.Append("-");
                }
                mSbFone.Append(xFone.Substring(index, 1));
            }

            index++;
            if (xFone.Length > index)
            {
                mSbFone.Append(xFone.Substring(index, 1));
            }

            index++;
            if (xFone.Length > index)
            {
                mSbFone.Append(xFone.Substring(index, 1));
            }

            index++;
            if (xFone.Length > index)
            {
                mSbFone.Append(xFone.Substring(index, 1));
            }

            return mSbFone.ToString();
        }

        private string FormatarIP(string xIp)
        {
            StringBuilder mSbIp = new StringBuilder();

            int index = 0;
            if (xIp.Length > index)
            {
                mSbIp.Append(xIp.Substring(index, 1));
            }

            index++;
            if (xIp.Length > index)
            {
                mSbIp.Append(xIp.Substring(index, 1));
            }

            index++;
            if (xIp.Length > index)
            {
                mSbIp.Append(xIp.Substring(index, 1));
            }

            index++;
            if (xIp.Length > index)
            {
                mSbIp.Append(".");
                mSbIp.Append(xIp.Substring(index, 1));
            }

            index++;
            if (xIp.Length > index)
            {
                mSbIp.Append(xIp.Substring(index, 1));
            }

            index++;
            if (xIp.Length > index)
            {
                mSbIp.Append(xIp.Substring(index, 1));
            }

            index++;
            if (xIp.Length > index)
            {
                mSbIp.Append(".");
                mSbIp.Append(xIp.Substring(index, 1));
            }

            index++;
            if (xIp.Length > index)
            {
                mSbIp.Append(xIp.Substring(index, 1));
            }

            index++;
            if (xIp.Length > index)
            {
                mSbIp.Append(xIp.Substring(index, 1));
            }

            index++;
            if (xIp.Length > index)
            {
                mSbIp.Append(".");
                mSbIp.Append(xIp.Substring(index, 1));
            }

            index++;
            if (xIp.Length > index)
            {
                mSbIp.Append(xIp.Substring(index, 1));
            }

            index++;
            if (xIp.Length > index)
            {
                mSbIp.Append(xIp.Substring(index, 1));
            }

            return mSbIp.ToString();
        }
        /// <summary>
        /// Formata o Texto passado de acordo com a Mascara
        /// </summary>
        /// <param name="xDoc">String de Entrada</param>
        /// <returns></returns>
        private string FormatarCPF_CNPJ(string xDoc)
        {
            // Applies the CPF layout 000.000.000-00 to up to 11 characters. Example: "12345678909"
            // becomes "123.456.789-09".
            StringBuilder sb = new StringBuilder();

            int index = 0;
            if (xDoc.Length > index)
            {
                sb.Append(xDoc.Substring(index, 1));
            }
            index++;
            if (xDoc.Length > index)
            {
                sb.Append(xDoc.Substring(index, 1));
            }
            index++;
            if (xDoc.Length > index)
            {
                sb.Append(xDoc.Substring(index, 1));
            }

            index++;
            if (xDoc.Length > index)
            {
                sb.Append(".");
                sb.Append(xDoc.Substring(index, 1));
            }
            index++;
            if (xDoc.Length > index)
            {
                sb.Append(xDoc.Substring(index, 1));
            }
            index++;
            if (xDoc.Length > index)
            {
                sb.Append(xDoc.Substring(index, 1));
            }

            index++;
            if (xDoc.Length > index)
            {
                sb.Append(".");
                sb.Append(xDoc.Substring(index, 1));
            }
            index++;
            if (xDoc.Length > index)
            {
                sb.Append(xDoc.Substring(index, 1));
            }
            index++;
            if (xDoc.Length > index)
            {
                sb.Append(xDoc.Substring(index, 1));
            }

            index++;
            if (xDoc.Length > index)
            {
                sb.Append("-");
                sb.Append(xDoc.Substring(index, 1));
            }
            index++;
            if (xDoc.Length > index)
            {
                sb.Append(xDoc.Substring(index, 1));
            }
            index++;
            // A twelfth character switches to the CNPJ layout on the separator-free input.
            // Example: "123456780001" becomes "12.345.678/0001".
            if (xDoc.Length > index)
            {
                return FormatarCNPJ(xDoc.Replace(".", "").Replace("-", ""));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Formata o Texto passado com a Mascara de CNPJ
        /// </summary>
        /// <param name="xCNPJ">String de Entrada</param>
        /// <returns></returns>
        private string FormatarCNPJ(string xCNPJ)
        {
            // Applies the CNPJ layout 00.000.000/0000-00 to up to 14 characters, letters included,
            // and ignores the rest. Example: "12ABC345000195" becomes "12.ABC.345/0001-95".
            StringBuilder sb = new StringBuilder();

            int index = 0;
            if (xCNPJ.Length > index)
            {
                sb.Append(xCNPJ.Substring(index, 1));
            }
            index++;
            if (xCNPJ.Length > index)
            {
                sb.Append(xCNPJ.Substring(index, 1));
            }

            index++;
            if (xCNPJ.Length > index)
            {
                sb.Append(".");
                sb.Append(xCNPJ.Substring(index, 1));
            }
            index++;
            if (xCNPJ.Length > index)
            {
                sb.Append(xCNPJ.Substring(index, 1));
            }
            index++;
            if (xCNPJ.Length > index)
            {
                sb.Append(xCNPJ.Substring(index, 1));
            }

            index++;
            if (xCNPJ.Length > index)
            {
                sb.Append(".");
                sb.Append(xCNPJ.Substring(index, 1));
            }
            index++;
            if (xCNPJ.Length > index)
            {
                sb.Append(xCNPJ.Substring(index, 1));
            }
            index++;
            if (xCNPJ.Length > index)
            {
                sb.Append(xCNPJ.Substring(index, 1));
            }

            index++;
            if (xCNPJ.Length > index)
            {
                sb.Append("/");
                sb.Append(xCNPJ.Substring(index, 1));
            }
            index++;
            if (xCNPJ.Length > index)
            {
                sb.Append(xCNPJ.Substring(index, 1));
            }
            index++;
            if (xCNPJ.Length > index)
            {
                sb.Append(xCNPJ.Substring(index, 1));
            }
            index++;
            if (xCNPJ.Length > index)
            {
                sb.Append(xCNPJ.Substring(index, 1));
            }

            index++;
            if (xCNPJ.Length > index)
            {
                sb.Append("-");
                sb.Append(xCNPJ.Substring(index, 1));
            }
            index++;
            if (xCNPJ.Length > index)
            {
                sb.Append(xCNPJ.Substring(index, 1));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Formata o texto passado como String de acordo com a Mascara de CEP
        /// </summary>
        /// <param name="xCep">String de Entrada</param>
        /// <returns></returns>
        private string FormatarCEP(string xCep)
        {
            // Applies the CEP layout 00000-000 to up to 8 digits. Example: "01310100" becomes
            // "01310-100".
            StringBuilder sb = new StringBuilder();

            int index = 0;
            if (xCep.Length > index)
            {
                sb.Append(xCep.Substring(index, 1));
            }
            index++;
            if (xCep.Length > index)
            {
                sb.Append(xCep.Substring(index, 1));
            }
            index++;
            if (xCep.Length > index)
            {
                sb.Append(xCep.Substring(index, 1));
            }
            index++;
            if (xCep.Length > index)
            {
                sb.Append(xCep.Substring(index, 1));
            }
            index++;
            if (xCep.Length > index)
            {
                sb.Append(xCep.Substring(index, 1));
            }
            index++;
            if (xCep.Length > index)
            {
                sb.Append("-");
                sb.Append(xCep.Substring(index, 1));
            }
            index++;
            if (xCep.Length > index)
            {
                sb.Append(xCep.Substring(index, 1));
            }
            index++;
            if (xCep.Length > index)
            {
                sb.Append(xCep.Substring(index, 1));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Formata o texto passado como String de acordo com a Mascara dd/MM/yyyy
        /// </summary>
        /// <param name="xData">String de Entrada</param>
        /// <returns></returns>
        private string FormatarData(string xData)
        {
            // Applies dd/MM/yyyy to up to 8 digits with no check that the date exists. "31122024"
            // becomes "31/12/2024", and "99999999" becomes "99/99/9999".
            StringBuilder sb = new StringBuilder();

            int index = 0;
            if (xData.Length > index)
            {
                sb.Append(xData.Substring(index, 1));
            }
            index++;
            if (xData.Length > index)
            {
                sb.Append(xData.Substring(index, 1));
            }
            index++;
            if (xData.Length > index)
            {
                sb.Append("/");
                sb.Append(xData.Substring(index, 1));
            }
            index++;
            if (xData.Length > index)
            {
                sb.Append(xData.Substring(index, 1));
            }
            index++;
            if (xData.Length > index)
            {
                sb.Append("/");
                sb.Append(xData.Substring(index, 1));
            }
            index++;
            if (xData.Length > index)
            {
                sb.Append(xData.Substring(index, 1));
            }
            index++;
            if (xData.Length > index)
            {
                sb.Append(xData.Substring(index, 1));
            }
            index++;
            if (xData.Length > index)
            {
                sb.Append(xData.Substring(index, 1));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Formata o texto passado como String de acordo com a Mascara ddMMaa
        /// </summary>
        /// <param name="xData">String de Entrada</param>
        /// <returns></returns>
        private string FormatarDDMMAA(string xData)
        {
            // Only limits the input to six digits and adds no separators. "3112245" is cut to
            // "311224".
            StringBuilder sb = new StringBuilder();

            int index = 0;
            if (xData.Length > index)
            {
                sb.Append(xData.Substring(index, 1));
            }
            index++;
            if (xData.Length > index)
            {
                sb.Append(xData.Substring(index, 1));
            }
            index++;
            if (xData.Length > index)
            {
                sb.Append(xData.Substring(index, 1));
            }
            index++;
            if (xData.Length > index)
            {
                sb.Append(xData.Substring(index, 1));
            }
            index++;
            if (xData.Length > index)
            {
                sb.Append(xData.Substring(index, 1));
            }
            index++;
            if (xData.Length > index)
            {
                sb.Append(xData.Substring(index, 1));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Formata o texto passado como String de acordo com a Mascara MM/aa
        /// </summary>
        /// <param name="xData">String de Entrada</param>
        /// <returns></returns>
        private string FormatarMesAno(string xData)
        {
            // Applies MM/yy to up to 4 digits. Example: "1224" becomes "12/24".
            StringBuilder sb = new StringBuilder();
            int index = 0;
            if (xData.Length > index)
            {
                sb.Append(xData.Substring(index, 1));
            }
            index++;
            if (xData.Length > index)
            {
                sb.Append(xData.Substring(index, 1));
            }
            index++;
            if (xData.Length > index)
            {
                sb.Append("/");
                sb.Append(xData.Substring(index, 1));
            }
            index++;
            if (xData.Length > index)
            {
                sb.Append(xData.Substring(index, 1));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Formata o texto passado como String de acordo com a Mascara dd/MM/yyyy HH:mm:ss
        /// </summary>
        /// <param name="xDataHora">String de Entrada</param>
        /// <returns></returns>
        private string FormatarDataHora(string xDataHora)
        {
            // Applies dd/MM/yyyy HH:mm:ss to up to 14 digits. Example: "31122024235959" becomes
            // "31/12/2024 23:59:59".
            StringBuilder sb = new StringBuilder();

            int index = 0;
            if (xDataHora.Length > index)
            {
                sb.Append(xDataHora.Substring(index, 1));
            }
            index++;
            if (xDataHora.Length > index)
            {
                sb.Append(xDataHora.Substring(index, 1));
            }
            index++;
            if (xDataHora.Length > index)
            {
                sb.Append("/");
                sb.Append(xDataHora.Substring(index, 1));
            }
            index++;
            if (xDataHora.Length > index)
            {
                sb.Append(xDataHora.Substring(index, 1));
            }
            index++;
            if (xDataHora.Length > index)
            {
                sb.Append("/");
                sb.Append(xDataHora.Substring(index, 1));
            }
            index++;
            if (xDataHora.Length > index)
            {
                sb.Append(xDataHora.Substring(index, 1));
            }
            index++;
            if (xDataHora.Length > index)
            {
                sb.Append(xDataHora.Substring(index, 1));
            }
            index++;
            if (xDataHora.Length > index)
            {
                sb.Append(xDataHora.Substring(index, 1));
            }
            index++;
            if (xDataHora.Length > index)
            {
                sb.Append(" ");
                sb.Append(xDataHora.Substring(index, 1));
            }
            index++;
            if (xDataHora.Length > index)
            {
                sb.Append(xDataHora.Substring(index, 1));
            }
            index++;
            if (xDataHora.Length > index)
            {
                sb.Append(":");
                sb.Append(xDataHora.Substring(index, 1));
            }
            index++;
            if (xDataHora.Length > index)
            {
                sb.Append(xDataHora.Substring(index, 1));
            }

            index++;
            if (xDataHora.Length > index)
            {
                sb.Append(":");
                sb.Append(xDataHora.Substring(index, 1));
            }
            index++;
            // The full value is validated only once the fourteenth digit is present; shorter
            // partial input is never rejected.
            if (xDataHora.Length > index)
            {
                sb.Append(xDataHora.Substring(index, 1));
                DateTime mDataDig;
                // DateTime.TryParse uses the current culture. If parsing fails, the text box is
                // cleared, for example with an impossible date or hour, or a day-first date under
                // a month-first culture.
                if (!DateTime.TryParse(sb.ToString(), out mDataDig))
                {
                    return string.Empty;
                }
            }

            return sb.ToString();
        }


        /// <summary>
        /// Formata o texto passado como String de acordo com a Mascara HH:mm
        /// </summary>
        /// <param name="xHora">String de Entrada</param>
        /// <returns></returns>
        private string FormatarHHMM(string xHora)
        {
            // Applies HH:mm to up to 4 digits and validates once the fourth digit arrives. "1230"
            // becomes "12:30", while "2500" or "1260" fail to parse and empty the box.
            StringBuilder sb = new StringBuilder();

            int index = 0;
            if (xHora.Length > index)
            {
                sb.Append(xHora.Substring(index, 1));
            }
            index++;
            if (xHora.Length > index)
            {
                sb.Append(xHora.Substring(index, 1));
            }
            index++;
            if (xHora.Length > index)
            {
                sb.Append(":");
                sb.Append(xHora.Substring(index, 1));
            }
            index++;
            if (xHora.Length > index)
            {
                sb.Append(xHora.Substring(index, 1));
                DateTime mHoraDig;
                if (!DateTime.TryParse(sb.ToString(), out mHoraDig))
                {
                    return string.Empty;
                }
            }

            return sb.ToString();
        }


        /// <summary>
        /// Remove os elementos não numéricos da string e retorna uma string numérica representativa.
        /// </summary>
        private static string FiltrarEntradaCnpj(string texto) => FiltrarEntradaCpfCnpj(texto, true);

        /// <summary>
        /// Normalises raw CPF/CNPJ input before FormatarCPF_CNPJ or FormatarCNPJ adds separators.
        /// Example: "123.456.789-09" becomes "12345678909", which stays in CPF mode because it has
        /// 11 characters and no letters.
        /// </summary>
        private static string FiltrarEntradaCpfCnpj(string texto, bool somenteCnpj = false)
        {
            // validação se é null ou branco
            if (string.IsNullOrWhiteSpace(texto))
            {
                return string.Empty;
            }

            // 1. Mantém apenas letras e dígitos; no método descarta outros caracteres.
            texto = Converte.ToAlphaNumericString(texto);

            // 2. Trata como CNPJ quando solicitado, quando há letras ou mais de 11 caracteres
            bool cnpj = somenteCnpj || texto.Any(c => c >= 'A' && c <= 'Z') || texto.Length > 11;

            // 3. Cria variável auxiliar
            var s = new StringBuilder(cnpj ? 14 : 11);

            // Stops once 14 characters (CNPJ) or 11 (CPF) have been collected, so any longer input
            // is cut. Skipped characters do not use up a slot.
            for (int a = 0; a < texto.Length && s.Length < (cnpj ? 14 : 11); a++)
            {
                var c = texto[a];

                if (cnpj)
                {
                    // In CNPJ mode, uppercase letters A–Z are accepted only in the first 12
                    // positions, and the last two positions take digits only. A letter reaching
                    // those last positions is skipped, and the loop moves on to the next
                    // character.
                    if (s.Length < 12 && (char.IsDigit(c) || (c >= 'A' && c <= 'Z')))
                        s.Append(c);
                    else if (s.Length >= 12 && char.IsDigit(c))
                        s.Append(c);
                }
                else if (char.IsDigit(c))
                    s.Append(c);
            }

            // 4. Devolve o valor encontrado
            return s.ToString();
        }
#endregion
    }
}
