/*
 * Hosts the order filter panel. Return or the filter button raises OnFechar and then
 * OnFiltrarPedidos, and Escape hides the panel. On each change, the two date boxes rebuild their
 * text into a dd/MM/yyyy HH:mm mask from at most 12 digits. They then put the caret back after the
 * same number of digits it followed before.
 */
using TorleRix.WPF.Toolkit;
using JalviVan.Ecommerce.Controls.Session;
using JalviVan.Ecommerce.Controls.Interfaces;
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace JalviVan.Ecommerce.Controls.Ecommerce
{
    public partial class PedidoFiltros : UserControl, IControlsExtender
    {

        public event FecharTela OnFechar;

        /// <summary>
        /// Parameterless, so handlers receive no filter values through the event.
        /// </summary>
        public delegate void FiltrarPedidos();
        public event FiltrarPedidos OnFiltrarPedidos;

        public PedidoFiltros()
        {
            InitializeComponent();
            clConfiguracoes.Configuracoes.CorTema.InicializarCores(this, null);
        }

        /// <summary>
        /// OnFechar fires before OnFiltrarPedidos. An exception from either handler is shown as an
        /// alert titled "Filtrar Pedidos"; if only the filter handler throws, the close has already
        /// been signalled.
        /// </summary>
        public void Registro_Filtrar()
        {
            try
            {
                OnFechar?.Invoke();
                OnFiltrarPedidos?.Invoke();
            }
            catch (Exception e1)
            {
                clConfiguracoes.Configuracoes.MostrarMensagem("Filtrar Pedidos", e1.Message, TpMensagem.Alerta);
            }
        }

        private void btnFiltrarDados_Click(object sender, RoutedEventArgs e)
        {
            Registro_Filtrar();
        }

        public void Show()
        {
            this.Visibility = Visibility.Visible;
        }

        public void Hide()
        {
            OnFechar?.Invoke();
            this.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Return filters and Escape hides; any other key does nothing.
        /// </summary>
        public void KeyDownControl(KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Registro_Filtrar();
            }
            if (e.Key == Key.Escape)
            {
                this.Hide();
            }
        }

        System.Windows.Visibility IControlsExtender.Visibility { get => this.Visibility; set => this.Visibility = value; }


        private void TxtDataInicial_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Regex.IsMatch is unanchored, so input passes when it contains at least one digit or
            // slash, as pasted "a1" would. Slashes typed here are removed and then rebuilt by the
            // TextChanged handler.
            e.Handled = !Regex.IsMatch(e.Text, @"[0-9/]");
        }

        private void TxtDataInicial_TextChanged(object sender, TextChangedEventArgs e)
        {
            var textBox = (TextBox)sender;
            int selectionStart = textBox.SelectionStart;

            // Counts the digits left of the caret before reformatting. Separators shift positions,
            // so the caret is restored by digit count rather than by index.
            string digitsOnlyText = Regex.Replace(textBox.Text.Substring(0, selectionStart), "[^0-9]", "");
            int digitCountBeforeCaret = digitsOnlyText.Length;

            string digits = Regex.Replace(textBox.Text, "[^0-9]", "");
            // Twelve digits fill the mask, 8 for the date and 4 for hours and minutes; any extra
            // digits are dropped.
            if (digits.Length > 12) digits = digits.Substring(0, 12);

            string formatted = "";
            int digitIndex = 0;

            // A separator goes in before the digit at that index, so "123456789012" becomes
            // "12/34/5678 90:12" and a partial "123" becomes "12/3".
            foreach (char digit in digits)
            {
                if (digitIndex == 2 || digitIndex == 4)
                    formatted += "/";
                if (digitIndex == 8)
                    formatted += " ";
                if (digitIndex == 10)
                    formatted += ":";

                formatted += digit;
                digitIndex++;
            }

            // Setting Text raises TextChanged again, so the handler is detached first to stop it
            // from reformatting its own output, and it is reattached at the end.
            textBox.TextChanged -= TxtDataInicial_TextChanged;
            textBox.Text = formatted;

            int newCaretIndex = 0;
            int digitSeen = 0;
            // Walks the new text until the counted digits are passed. For a caret after "12" in
            // "123", the count is 2, the text becomes "12/3", and the caret lands at index 2,
            // before the slash.
            while (newCaretIndex < textBox.Text.Length && digitSeen < digitCountBeforeCaret)
            {
                if (char.IsDigit(textBox.Text[newCaretIndex]))
                    digitSeen++;
                newCaretIndex++;
            }

            textBox.SelectionStart = newCaretIndex;
            textBox.TextChanged += TxtDataInicial_TextChanged;
        }

        private void txtDataFinal_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Unlike the initial-date box, this box lets input through only when it contains a
            // digit; the mask supplies every separator.
            e.Handled = !Regex.IsMatch(e.Text, @"[0-9]");
        }

        /// <summary>
        /// Same formatting and caret logic as TxtDataInicial_TextChanged, applied to the final-date
        /// box.
        /// </summary>
        private void txtDataFinal_TextChanged(object sender, TextChangedEventArgs e)
        {
            var textBox = (TextBox)sender;
            int selectionStart = textBox.SelectionStart;

            string digitsOnlyText = Regex.Replace(textBox.Text.Substring(0, selectionStart), "[^0-9]", "");
            int digitCountBeforeCaret = digitsOnlyText.Length;

            string digits = Regex.Replace(textBox.Text, "[^0-9]", "");
            if (digits.Length > 12) digits = digits.Substring(0, 12);

            string formatted = "";
            int digitIndex = 0;

            foreach (char digit in digits)
            {
                if (digitIndex == 2 || digitIndex == 4)
                    formatted += "/";
                if (digitIndex == 8)
                    formatted += " ";
                if (digitIndex == 10)
                    formatted += ":";

                formatted += digit;
                digitIndex++;
            }

            textBox.TextChanged -= txtDataFinal_TextChanged;
            textBox.Text = formatted;

            int newCaretIndex = 0;
            int digitsSeen = 0;
            while (newCaretIndex < textBox.Text.Length && digitsSeen < digitCountBeforeCaret)
            {
                if (char.IsDigit(textBox.Text[newCaretIndex]))
                    digitsSeen++;
                newCaretIndex++;
            }

            textBox.SelectionStart = newCaretIndex;
            textBox.TextChanged += txtDataFinal_TextChanged;
        }
    }
}
