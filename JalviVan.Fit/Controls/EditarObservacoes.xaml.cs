/*
 * Lets the operator edit a free-text note and optionally attach driver, plate, odometer and
 * customer values, then passes the combined text out through OnConfirmar. Show resets the optional
 * fields, hides their two panels and loads the existing note. F2 and F3, or the buttons, toggle
 * those panels. Keys arrive through the IKeyDown method ManipulaTeclaForm, and focus, mouse or
 * touch on any text box raises OnTecladoVirtual with code 2.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Threading;
using System.Windows.Threading;
using JalviVan.Dispositivos.Display;
using JalviVan.Fit.Code;
using JalviVan.Fit.Classe;
using JalviVan.Opcoes;

namespace JalviVan.Fit.Controls
{
    public partial class EditarObservacoes : UserControl, IKeyDown
    {
        public delegate void Confirmar(String xInfCpl);
        public delegate void Fechar();
        public delegate void TecladoVirtual(Int32 xTpTeclado);

        public event Confirmar OnConfirmar;
        public event TecladoVirtual OnTecladoVirtual;
        public event Fechar OnFechar;

        /// <summary>
        /// The extra fields are cleared on every call, so values typed in an earlier session never
        /// reach the new note.
        /// </summary>
        public void Show(String xInfCpl) {
            GrdVeiculo.Visibility = Visibility.Collapsed;
            GrdCliente.Visibility = Visibility.Collapsed;
            TxtCliente.Text = "";
            TxtMotorista.Text="";
            TxtPlaca.Text = "";
            TxtOdometro.Text = "";
            txtInfCpl.Text = xInfCpl;

            // The Focus call runs after a 100 ms pause on a worker thread. It is marshalled back
            // with Dispatcher.BeginInvoke because WPF elements may only be touched from their
            // dispatcher thread, so focus lands after Show has returned.
            new Thread(delegate () {
                Thread.Sleep(100);
                this.Dispatcher.BeginInvoke(new Action(delegate () { 
                    txtInfCpl.Focus();
                }));
            }).Start();
        }

        /// <summary>
        /// Adds one labelled line for each non-blank extra field, in the fixed order driver, plate,
        /// odometer, customer, and ends a non-blank result with a newline. For example, note
        /// "Entregar cedo" with only the plate "ABC1234" filled gives "Entregar cedo", newline,
        /// "Placa: ABC1234", newline. Fields are read even while their panel is collapsed.
        /// </summary>
        private void Registro_Confirmar() {
            String inicio = TorleRix.Util.Converte.CString(txtInfCpl.Text);
            if (!string.IsNullOrWhiteSpace(TxtMotorista.Text)) inicio += Environment.NewLine + "Motorista: " + TxtMotorista.Text;
            if (!string.IsNullOrWhiteSpace(TxtPlaca.Text)) inicio += Environment.NewLine + "Placa: " + TxtPlaca.Text;
            if (!string.IsNullOrWhiteSpace(TxtOdometro.Text)) inicio += Environment.NewLine + "Odômetro: " + TxtOdometro.Text;
            if (!string.IsNullOrWhiteSpace(TxtCliente.Text)) inicio += Environment.NewLine + "Cliente: " + TxtCliente.Text;
            if (!string.IsNullOrWhiteSpace(inicio)) inicio += Environment.NewLine ;
            OnConfirmar?.Invoke(inicio);
        }

        private void Registro_Cancelar() {
            OnFechar?.Invoke();
        }

        /// <summary>
        /// Moves focus from whatever element currently holds the keyboard to the next one in tab
        /// order. The event argument is only used to flag the key handled when the move succeeds.
        /// </summary>
        private void MoveToNextUIElement(KeyEventArgs e) {
            // e.OriginalSource is the control your focus has just left
            FocusNavigationDirection focusDirection = FocusNavigationDirection.Next;
            TraversalRequest request = new TraversalRequest(focusDirection);
            // focus is now on next task
            UIElement elementWithFocus = Keyboard.FocusedElement as UIElement;
            if (elementWithFocus != null) {
                if (elementWithFocus.MoveFocus(request))
                    // if request focus successfully,set e.Handled to true 
                    e.Handled = true;
            }
        }

        /// <summary>
        /// Each recognised key is marked handled before it acts. Enter is not handled while the
        /// note box has focus, so it stays with that box; anywhere else it moves focus like Tab.
        /// Keys that are not listed pass through untouched.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla) {

            if (xEvTecla.Key == Key.F1) {
                xEvTecla.Handled = true;
                Registro_Confirmar();
            } else if (xEvTecla.Key == Key.Escape) {
                xEvTecla.Handled = true;
                Registro_Cancelar();
            } else if (xEvTecla.Key == Key.Tab) {
                xEvTecla.Handled = true;
                MoveToNextUIElement(xEvTecla);
            } else if (xEvTecla.Key == Key.Enter && !txtInfCpl.IsFocused) {
                xEvTecla.Handled = true;
                MoveToNextUIElement(xEvTecla);
            } else if (xEvTecla.Key == Key.F2) {
                xEvTecla.Handled = true;
                // The click handlers ignore their arguments, so nulls are enough here.
                BtnVeiculo_Click(null, null);
            } else if (xEvTecla.Key == Key.F3) {
                xEvTecla.Handled = true;
                BtnCliente_Click(null, null);
            }

        }

        public void Registro_Display() {

            if (Code.clDispositivos.Display.ModeloDisplay == JalviVan.Dispositivos.Display.clDisplay.TpModeloDisplay.PersonalizadoDatecsFW) {
            }
        }

        public EditarObservacoes() {
            // Required to initialize variables
            InitializeComponent();

            // All five boxes subscribe to focus, mouse and touch, so one tap may raise
            // OnTecladoVirtual more than once.
            txtInfCpl.GotFocus += new RoutedEventHandler(Txt_Focused);
            txtInfCpl.MouseDown += new MouseButtonEventHandler(Txt_Focused);
            txtInfCpl.TouchDown += new EventHandler<TouchEventArgs>(Txt_Focused);

            TxtCliente.GotFocus += new RoutedEventHandler(Txt_Focused);
            TxtCliente.MouseDown += new MouseButtonEventHandler(Txt_Focused);
            TxtCliente.TouchDown += new EventHandler<TouchEventArgs>(Txt_Focused);
            TxtMotorista.GotFocus += new RoutedEventHandler(Txt_Focused);
            TxtMotorista.MouseDown += new MouseButtonEventHandler(Txt_Focused);
            TxtMotorista.TouchDown += new EventHandler<TouchEventArgs>(Txt_Focused);
            TxtOdometro.GotFocus += new RoutedEventHandler(Txt_Focused);
            TxtOdometro.MouseDown += new MouseButtonEventHandler(Txt_Focused);
            TxtOdometro.TouchDown += new EventHandler<TouchEventArgs>(Txt_Focused);
            TxtPlaca.GotFocus += new RoutedEventHandler(Txt_Focused);
            TxtPlaca.MouseDown += new MouseButtonEventHandler(Txt_Focused);
            TxtPlaca.TouchDown += new EventHandler<TouchEventArgs>(Txt_Focused);


            Configuracoes.Cor_PDV.InicializarCores(this, null);
            ImgProduto.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
        }

        private void Txt_Focused(object sender, EventArgs e) {

            OnTecladoVirtual?.Invoke(2);
        }


        private void BtnAplicar_Click(object sender, RoutedEventArgs e) {
            Registro_Confirmar();
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e) {
            Registro_Cancelar();
        }

        private void BtnCliente_Click(object sender, RoutedEventArgs e) {
            if (GrdCliente.Visibility == Visibility.Visible) GrdCliente.Visibility = Visibility.Collapsed;
            else GrdCliente.Visibility = Visibility.Visible;
        }

        private void BtnVeiculo_Click(object sender, RoutedEventArgs e) {
            if (GrdVeiculo.Visibility == Visibility.Visible) GrdVeiculo.Visibility = Visibility.Collapsed;
            else GrdVeiculo.Visibility = Visibility.Visible;
        }
    }
}
