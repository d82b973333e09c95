/*
 * WPF overlay that shows one e-commerce order and reports the operator's choice through events.
 * Show(pedido) stores the order, fills the texts and item list, and hides the buttons that do not
 * apply to the order's status. The button handlers only raise OnPedidoImportado or
 * OnPedidoAlterouStatus with the stored order and leave the action to the subscribers. Hide raises
 * both close events before collapsing the control.
 */
using JalviVan.Ecommerce.Controls.Interfaces;
using JalviVan.Ecommerce.Controls.Session;
using SeltaTix.Estrutura.Models.Enums;
using SeltaTix.Estrutura.Models.InterfaceModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalviVan.Ecommerce.Controls.Ecommerce
{
    /// <summary>
    /// Order detail overlay of PedidosEcommerceAdm: shows one order and hands the operator's choice
    /// (import, import as a sale, or a new status) back to the screen through its events.
    /// </summary>
    public partial class PedidoEcommerce : UserControl, IControlsExtender
    {
        public delegate void PedidoImportado(IPedidoZenlenex pedido, bool xImportarComoVenda);

        public delegate void PedidoAlterouStatus(IPedidoZenlenex pedido, StatusPedidoEnum status);

        public event PedidosEcommerceAdm.Fechou OnFechou;

        public event PedidoImportado OnPedidoImportado;

        public event PedidoAlterouStatus OnPedidoAlterouStatus;

        public event FecharTela OnFechar;

        /// <summary>
        /// Set only by Show(pedido); the button handlers send this value, so a click reports the
        /// order shown last.
        /// </summary>
        public IPedidoZenlenex Pedido { get; private set; }

        public PedidoEcommerce()
        {
            InitializeComponent();
            clConfiguracoes.Configuracoes.CorTema.InicializarCores(this, null);
        }

        public void Show(IPedidoZenlenex pedido)
        {
            Pedido = pedido;

            txtCodigoPedido.Text = "Pedido " + pedido.CodigoPedido;
            txtSituacao.Text = pedido.TpStatusPedidoDescricao;
            txtCliente.Text = pedido.Cliente?.Nome;
            txtInformacaoAdicional.Text = pedido.InformacaoAdicional;

            // Cleared first so the items of a previously shown order do not remain.
            stkItens.Children.Clear();
            if (pedido.Items != null)
            {
                foreach (var item in pedido.Items)
                {
                    // The "0.###" format drops zero decimals, so a quantity of 1 shows "1" and 2.5
                    // shows at most three decimals in the current culture.
                    stkItens.Children.Add(new TextBlock
                    {
                        Text = item.Quantidade.ToString("0.###") + " x " + item.Descricao + "  " + clConfiguracoes.RetornaValor(item.ValorTotal),
                        TextWrapping = TextWrapping.Wrap
                    });
                }
            }
            txtValorTotal.Text = "Total " + clConfiguracoes.RetornaValor(pedido.ValorTotal);

            // Only the moves that make sense from the current status are offered.
            bool aberto = pedido.TpStatusPedido != StatusPedidoEnum.Entregue && pedido.TpStatusPedido != StatusPedidoEnum.Cancelado;
            // Both import buttons follow the same rule: they are visible only while the order is
            // neither delivered nor cancelled.
            btnImportar.Visibility = btnImportarVenda.Visibility = aberto ? Visibility.Visible : Visibility.Collapsed;
            // The button for the status the order already has is hidden, so the same status cannot
            // be chosen again.
            btnEmPreparo.Visibility = aberto && pedido.TpStatusPedido != StatusPedidoEnum.EmPreparo ? Visibility.Visible : Visibility.Collapsed;
            btnEntregar.Visibility = aberto && pedido.TpStatusPedido != StatusPedidoEnum.Entregar ? Visibility.Visible : Visibility.Collapsed;
            btnEntregue.Visibility = aberto ? Visibility.Visible : Visibility.Collapsed;
            btnCancelar.Visibility = aberto ? Visibility.Visible : Visibility.Collapsed;

            Show();
        }

        public void Show()
        {
            Visibility = Visibility.Visible;
        }

        /// <summary>
        /// OnFechou is raised before OnFechar, and both are raised before the control becomes
        /// hidden.
        /// </summary>
        public void Hide()
        {
            OnFechou?.Invoke();
            OnFechar?.Invoke();
            Visibility = Visibility.Hidden;
        }

        public void KeyDownControl(KeyEventArgs e)
        {
            // Escape closes the overlay and marks the key as handled.
            if (e.Key == Key.Escape)
            {
                Hide();
                e.Handled = true;
            }
            else if (e.Key == Key.Return && btnImportar.Visibility == Visibility.Visible)
            {
                // Enter imports as a plain import only while the import button is visible, so it
                // does nothing for delivered or cancelled orders.
                btnImportar_Click(null, null);
                e.Handled = true;
            }
        }

        /// <summary>
        /// The plain import passes false as the sale flag; the next handler passes true.
        /// </summary>
        private void btnImportar_Click(object sender, RoutedEventArgs e) => OnPedidoImportado?.Invoke(Pedido, false);

        private void btnImportarVenda_Click(object sender, RoutedEventArgs e) => OnPedidoImportado?.Invoke(Pedido, true);

        /// <summary>
        /// The status handlers neither change Pedido nor close the overlay; the subscribers decide
        /// what happens next.
        /// </summary>
        private void btnEmPreparo_Click(object sender, RoutedEventArgs e) => OnPedidoAlterouStatus?.Invoke(Pedido, StatusPedidoEnum.EmPreparo);

        private void btnEntregar_Click(object sender, RoutedEventArgs e) => OnPedidoAlterouStatus?.Invoke(Pedido, StatusPedidoEnum.Entregar);

        private void btnEntregue_Click(object sender, RoutedEventArgs e) => OnPedidoAlterouStatus?.Invoke(Pedido, StatusPedidoEnum.Entregue);

        private void btnCancelar_Click(object sender, RoutedEventArgs e) => OnPedidoAlterouStatus?.Invoke(Pedido, StatusPedidoEnum.Cancelado);

        private void btnFechar_Click(object sender, RoutedEventArgs e) => Hide();
    }
}
