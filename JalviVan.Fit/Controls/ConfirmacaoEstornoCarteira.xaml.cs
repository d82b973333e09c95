/*
 * Asks which payment form the refunded amount goes back through, and why, then raises
 * OnConfirmarEstorno with the form's pag_idPag, its pag_descPag and the reason. Registro_Inicial
 * loads the forms into LstFormas from a DataTable and preselects the original one.
 * Registro_Confirmar refuses to go on without a selected form and a non-blank reason. Escape and
 * the cancel button raise OnCancelar.
 */
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TorleRix.Util;
using JalviVan.Fit.Code;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Escolha da forma de pagamento em que o valor estornado volta ao cliente e do motivo do
    /// estorno.
    /// </summary>
    public partial class ConfirmacaoEstornoCarteira : UserControl
    {
        public delegate void Cancelar();
        public delegate void ConfirmarEstorno(int xIdFormaPag, string xFormaPag, string xMotivo);
        public delegate void TecladoVirtual(int xTpTeclado);

        public event Cancelar OnCancelar;
        public event ConfirmarEstorno OnConfirmarEstorno;
        public event TecladoVirtual OnTecladoVirtual;

        public ConfirmacaoEstornoCarteira()
        {
            InitializeComponent();
            Configuracoes.Cor_PDV.InicializarCores(this);
        }

        /// <summary>
        /// Lists the payment forms, starting on the one the payment was made with.
        /// </summary>
        public void Registro_Inicial(int xIdFormaPag)
        {
            var xPagamentos = new Classe.code.clPagamento.Pagamento_Dados
            {
                Id_Master = Configuracoes.Id_Master,
                StringConexao = Configuracoes.StringConexao
            };
            // The table passes through Configuracoes.FiltrarFormasPagamento before binding; a null
            // table leaves the list with no items and no selection.
            DataTable xFormas = xPagamentos.Registro_LocalizarFormasPagamentoFidelidade(new int[] { 0, 1 });
            Configuracoes.FiltrarFormasPagamento(xFormas);
            LstFormas.ItemsSource = xFormas?.DefaultView;
            // If no row has a pag_idPag equal to xIdFormaPag, the selection is null and the
            // operator has to pick one.
            LstFormas.SelectedItem = xFormas?.DefaultView.Cast<DataRowView>().FirstOrDefault(x => Converte.CInt(x["pag_idPag"]) == xIdFormaPag);
            TxtMotivo.Text = string.Empty;
            TxtMotivo.Focus();
        }

        private void Registro_Confirmar()
        {
            DataRowView xForma = LstFormas.SelectedItem as DataRowView;
            // The reason must contain non-whitespace text, and it is then passed exactly as typed,
            // without trimming.
            if (xForma == null || string.IsNullOrWhiteSpace(TxtMotivo.Text))
            {
                Configuracoes.MostrarMensagem("Estorno de Faturas", "Selecione a forma de devolução e informe o motivo do estorno.", Mensagem.TpMensagem.Alerta);
                return;
            }

            OnConfirmarEstorno?.Invoke(Converte.CInt(xForma["pag_idPag"]), Converte.CString(xForma["pag_descPag"]), TxtMotivo.Text);
        }

        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (xEvTecla.Key == Key.Escape)
            {
                OnCancelar?.Invoke();
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.Enter)
            {
                // Enter always tries to confirm, whichever control has focus.
                Registro_Confirmar();
                xEvTecla.Handled = true;
            }
        }

        private void TxtMotivo_GotFocus(object sender, RoutedEventArgs e)
        {
            OnTecladoVirtual?.Invoke(2);
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            OnCancelar?.Invoke();
        }

        private void BtnConfirmar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Confirmar();
        }
    }
}
