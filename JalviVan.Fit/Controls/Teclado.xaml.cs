/*
 * Builds an on-screen keyboard from fixed key tables. Each click becomes a synthetic key press
 * through user32's keybd_event, or a raised text-input event for a key with no mapping.
 * TipoTeclado picks the table and must be set before Registro_Preencher, which rebuilds the grid
 * with one UniformGrid row per table row. Each button carries its key name in Tag. Botao_Click
 * reads that Tag back: the collapse key raises OnRecolherTeclado, and every other key is turned
 * into a WPF Key for EnviarTecla or handed to EnviarTexto.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// On-screen keyboard. Its keys never take the focus and each one sends the real key press,
    /// so the focused field receives it as if typed on the keyboard.
    /// </summary>
    public partial class Teclado : UserControl
    {
        public enum TpTeclado
        {
            Completo,
            Numerico
        }

        public delegate void RecolherTeclado();
        public event RecolherTeclado OnRecolherTeclado;

        public TpTeclado TipoTeclado { get; set; } = TpTeclado.Completo;

        /// <summary>
        /// Each inner array becomes one grid row, and its strings become button Tags, so "Back",
        /// "Space" and "Enter" must keep the exact spelling that Botao_Click switches on.
        /// </summary>
        private static readonly string[][] LinhasCompleto =
        {
            new[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", "Back" },
            new[] { "Q", "W", "E", "R", "T", "Y", "U", "I", "O", "P", "-" },
            new[] { "A", "S", "D", "F", "G", "H", "J", "K", "L", "Ç", "Enter" },
            new[] { "Z", "X", "C", "V", "B", "N", "M", ",", ".", "@", "/" },
            new[] { "Space" }
        };

        private static readonly string[][] LinhasNumerico =
        {
            new[] { "7", "8", "9" },
            new[] { "4", "5", "6" },
            new[] { "1", "2", "3" },
            new[] { ",", "0", "Back" },
            new[] { "Enter" }
        };

        public Teclado()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the keys of TipoTeclado; xPermiteRecolher adds the key that raises
        /// OnRecolherTeclado.
        /// </summary>
        public void Registro_Preencher(bool xPermiteRecolher)
        {
            // Clearing both the children and the row definitions lets this run again, for example
            // after TipoTeclado changes, without stacking new rows under the old ones.
            GridTeclas.Children.Clear();
            GridTeclas.RowDefinitions.Clear();

            string[][] xLinhas = TipoTeclado == TpTeclado.Completo ? LinhasCompleto : LinhasNumerico;
            for (int i = 0; i < xLinhas.Length; i++)
            {
                string[] xTeclas = xLinhas[i];
                // The collapse key is added only to the last row. For example, the numeric table
                // with xPermiteRecolher true ends with {"Enter", "Recolher"}, so that row gets
                // Columns = 2.
                if (i == xLinhas.Length - 1 && xPermiteRecolher)
                    xTeclas = xTeclas.Concat(new[] { "Recolher" }).ToArray();

                // Columns equals the key count, so keys in a row share its width equally; the
                // one-key "Space" row of the full table spans the whole grid.
                UniformGrid xLinha = new UniformGrid { Rows = 1, Columns = xTeclas.Length };
                foreach (string xTecla in xTeclas)
                    xLinha.Children.Add(RetornaBotao(xTecla));

                GridTeclas.RowDefinitions.Add(new RowDefinition());
                Grid.SetRow(xLinha, i);
                GridTeclas.Children.Add(xLinha);
            }
        }

        private Button RetornaBotao(string xTecla)
        {
            // Content shows a Portuguese label for Back and Space, while Tag keeps the key name
            // that Botao_Click dispatches on.
            Button xBotao = new Button
            {
                Content = xTecla == "Back" ? "Apagar" : xTecla == "Space" ? "Espaço" : xTecla,
                Tag = xTecla,
                Focusable = false,
                IsTabStop = false,
                Margin = new Thickness(2),
                FontSize = 18
            };
            // Resource references, unlike fixed brushes, follow later changes to those theme
            // resources.
            xBotao.SetResourceReference(BackgroundProperty, "Primaria_Control_Background");
            xBotao.SetResourceReference(ForegroundProperty, "Primaria_Control_ForeColor");
            xBotao.SetResourceReference(BorderBrushProperty, "Primaria_Control_BorderColor");
            xBotao.Click += Botao_Click;
            return xBotao;
        }

        private void Botao_Click(object sender, RoutedEventArgs e)
        {
            string xTecla = Convert.ToString(((Button)sender).Tag);
            if (xTecla == "Recolher")
            {
                OnRecolherTeclado?.Invoke();
                return;
            }

            switch (xTecla)
            {
                case "Back": EnviarTecla(Key.Back); break;
                case "Enter": EnviarTecla(Key.Return); break;
                case "Space": EnviarTecla(Key.Space); break;
                case "-": EnviarTecla(Key.OemMinus); break;
                case ",": EnviarTecla(Key.OemComma); break;
                case ".": EnviarTecla(Key.OemPeriod); break;
                case "@": EnviarTecla(Key.D2, true); break;
                case "Ç": EnviarTecla(Key.Oem1); break;
                default:
                    // Digits and letters map by offset because Key.D0 to Key.D9 and Key.A to Key.Z
                    // are consecutive in the Key enum. For example, "7" gives Key.D0 + 7 = Key.D7
                    // and "C" gives Key.A + 2 = Key.C. Of the table keys, only "/" falls through
                    // to EnviarTexto.
                    if (xTecla.Length == 1 && char.IsDigit(xTecla[0]))
                        EnviarTecla(Key.D0 + (xTecla[0] - '0'));
                    else if (xTecla.Length == 1 && xTecla[0] >= 'A' && xTecla[0] <= 'Z')
                        EnviarTecla(Key.A + (xTecla[0] - 'A'));
                    else
                        EnviarTexto(xTecla);
                    break;
            }
        }

        private const uint KEYEVENTF_KEYUP = 0x0002;
        private const byte VK_SHIFT = 0x10;

        [DllImport("user32.dll")]
        private static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);

        private static void EnviarTecla(Key xTecla, bool xShift = false)
        {
            // VirtualKeyFromKey turns the WPF Key into a Win32 virtual-key code. A down event with
            // flags 0 followed by one with KEYEVENTF_KEYUP makes one full press, and Shift goes
            // down first so the target sees the key as shifted.
            byte xVirtualKey = (byte)KeyInterop.VirtualKeyFromKey(xTecla);
            if (xShift)
                keybd_event(VK_SHIFT, 0, 0, UIntPtr.Zero);
            keybd_event(xVirtualKey, 0, 0, UIntPtr.Zero);
            keybd_event(xVirtualKey, 0, KEYEVENTF_KEYUP, UIntPtr.Zero);
            // Shift is let go a moment later, as a hand does: the sale window reads the key's
            // character once no key has come for 20 ms.
            if (xShift)
                Task.Delay(100).ContinueWith(t => keybd_event(VK_SHIFT, 0, KEYEVENTF_KEYUP, UIntPtr.Zero));
        }

        /// <summary>
        /// Characters without a key of their own on every layout go to the focused field as text.
        /// </summary>
        private static void EnviarTexto(string xTexto)
        {
            // Nothing is sent when no UIElement has keyboard focus. The event is raised on the
            // focused element itself, so only text-input handlers see the character; no KeyDown or
            // KeyUp is produced for it.
            if (Keyboard.FocusedElement is UIElement xFoco)
            {
                TextCompositionEventArgs xArgs = new TextCompositionEventArgs(Keyboard.PrimaryDevice, new TextComposition(InputManager.Current, xFoco, xTexto))
                {
                    RoutedEvent = TextCompositionManager.TextInputEvent
                };
                xFoco.RaiseEvent(xArgs);
            }
        }
    }
}
