/*
 * A four-operation calculator with a running total. Registro_Tecla is its single state machine,
 * fed by the on-screen buttons through their Tag and by the keyboard through ManipulaTeclaForm.
 * The fields acumulado, operacao and novoNumero hold the total, the pending operator and whether
 * the next digit starts a new number. Show resets everything through the C key, and the result
 * leaves only through OnRetorno as the value currently on display.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TorleRix.Util;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Calculadora de quatro operações do PDV; OK devolve o valor do visor.
    /// </summary>
    public partial class Calculadora : UserControl
    {
        public delegate void Fechar();
        public event Fechar OnFechar;

        public delegate void Retorno(decimal xValor);
        public event Retorno OnRetorno;

        private decimal acumulado;
        private string operacao;
        private bool novoNumero = true;

        public Calculadora()
        {
            InitializeComponent();
        }

        public void Show()
        {
            Registro_Tecla("C");
        }

        private decimal Visor
        {
            get { return Converte.CDecimal(TxtVisor.Text, 10); }
            // Reads the display text as a decimal with ten decimal places and writes back at most
            // ten decimals with no trailing zeros, so 1 / 3 shows 0.3333333333 in the current
            // culture's format.
            set { TxtVisor.Text = value.ToString("0.##########"); }
        }

        /// <summary>
        /// Digits build the number on display; an operator applies the pending one to the total
        /// and waits for the next number; "=" shows the total. Division by zero clears.
        /// </summary>
        private void Registro_Tecla(string xTecla)
        {
            switch (xTecla)
            {
                case "C":
                    acumulado = 0;
                    operacao = null;
                    novoNumero = true;
                    TxtVisor.Text = "0";
                    TxtOperacao.Text = string.Empty;
                    break;
                case "Back":
                    // Backspace trims one character only while a number is being typed. Right
                    // after an operator or a result, or when one character is left, it resets the
                    // display to 0.
                    TxtVisor.Text = TxtVisor.Text.Length > 1 && !novoNumero ? TxtVisor.Text.Substring(0, TxtVisor.Text.Length - 1) : "0";
                    break;
                case "+":
                case "-":
                case "*":
                case "/":
                case "=":
                    // The pending operator is applied only when a new number was typed or no
                    // operator is pending, so pressing + and then * just replaces the operator.
                    // Trace of 2 + 3 =: 2 sets the display; + stores acumulado 2 with operacao +;
                    // 3 sets the display; = computes 2 + 3 = 5 and clears operacao. An operator
                    // pressed right after = continues from 5, because operacao is null.
                    if (!novoNumero || operacao == null)
                    {
                        // This check runs before computing, so the total is never divided by zero:
                        // the calculator is cleared, and the message replaces the operation line.
                        if (operacao == "/" && Visor == 0)
                        {
                            Registro_Tecla("C");
                            TxtOperacao.Text = "Divisão por zero";
                            return;
                        }
                        acumulado = operacao == "+" ? acumulado + Visor : operacao == "-" ? acumulado - Visor
                                  : operacao == "*" ? acumulado * Visor : operacao == "/" ? acumulado / Visor : Visor;
                        Visor = acumulado;
                    }
                    operacao = xTecla == "=" ? null : xTecla;
                    TxtOperacao.Text = operacao == null ? string.Empty : TxtVisor.Text + " " + operacao;
                    novoNumero = true;
                    break;
                default:
                    // A comma as the first key of a number starts 0, and a second comma in the
                    // same number is ignored.
                    if (novoNumero)
                        TxtVisor.Text = xTecla == "," ? "0," : xTecla;
                    else if (xTecla != "," || !TxtVisor.Text.Contains(","))
                        TxtVisor.Text += xTecla;
                    novoNumero = false;
                    break;
            }
        }

        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            string xTecla = null;
            // Top-row and numeric-pad digits both map to their digit as text. Keys with no mapping
            // leave xTecla null and change nothing.
            if (xEvTecla.Key >= Key.D0 && xEvTecla.Key <= Key.D9)
                xTecla = ((int)(xEvTecla.Key - Key.D0)).ToString();
            else if (xEvTecla.Key >= Key.NumPad0 && xEvTecla.Key <= Key.NumPad9)
                xTecla = ((int)(xEvTecla.Key - Key.NumPad0)).ToString();
            else if (xEvTecla.Key == Key.Add || xEvTecla.Key == Key.OemPlus) xTecla = "+";
            else if (xEvTecla.Key == Key.Subtract || xEvTecla.Key == Key.OemMinus) xTecla = "-";
            else if (xEvTecla.Key == Key.Multiply) xTecla = "*";
            else if (xEvTecla.Key == Key.Divide) xTecla = "/";
            else if (xEvTecla.Key == Key.OemComma || xEvTecla.Key == Key.Decimal) xTecla = ",";
            else if (xEvTecla.Key == Key.Back) xTecla = "Back";
            else if (xEvTecla.Key == Key.Delete) xTecla = "C";
            else if (xEvTecla.Key == Key.Return)
            {
                // Enter first resolves a pending operation, then returns the value.
                if (operacao != null) xTecla = "=";
                else BtnRetornar_Click(null, null);
            }
            else if (xEvTecla.Key == Key.Escape)
                BtnFechar_Click(null, null);

            if (xTecla != null)
                Registro_Tecla(xTecla);
            // Every key is marked handled, whether mapped or not, so no key goes on from here.
            xEvTecla.Handled = true;
        }

        private void BtnTecla_Click(object sender, RoutedEventArgs e)
        {
            Registro_Tecla(Converte.CString(((Button)sender).Tag));
        }

        private void BtnRetornar_Click(object sender, RoutedEventArgs e)
        {
            OnRetorno?.Invoke(Visor);
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            OnFechar?.Invoke();
        }
    }
}
