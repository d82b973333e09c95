/*
 * Shows a WPF panel that collects a start date, an end date and an order status, then asks the
 * shared e-commerce session to synchronize orders for that range. The sync button or the Enter key
 * runs ExecutarSicronizacao. It validates the inputs, maps the combo index to a status through
 * RetornaStatusPedido and calls Registro_Sincronizar_Pedidos. The cancel button, Escape, Hide and
 * a successful sync all close through one path that raises OnFechar, hides the panel and clears
 * the fields. Keys reach the panel only through KeyDownControl, which the caller must forward.
 */
using JalviVan.Ecommerce.Controls.Interfaces;
using JalviVan.Ecommerce.Controls.Session;
using SeltaTix.Estrutura.Models.Enums;
using SeltaTix.Shared.Util;
using System;
using System.Windows;
using System.Windows.Input;

namespace JalviVan.Ecommerce.Controls.Ecommerce
{

    /// <summary>
    /// Lógica interna para PedidoSincornizacaoPedidos.xam
    /// </summary>
    public partial class PedidoSincronizacaoPedidos : System.Windows.Controls.UserControl, IControlsExtender
    {
        /// <summary>
        /// Gates the Up and Down keys in KeyDownControl; while this is false, those keys do nothing
        /// here.
        /// </summary>
        private bool focusCbb = false;

        public PedidoSincronizacaoPedidos()
        {
            InitializeComponent();

            // Runs after InitializeComponent, so the named XAML elements already exist when the
            // theme colors are applied.
            clConfiguracoes.Configuracoes.CorTema.InicializarCores(this);
        }

        /// <summary>
        /// Delegate para controlar o fechar da Control Extender.
        /// </summary>
        public event FecharTela OnFechar;

        #region Metodos Privados

        /// <summary>
        /// Metodo Responsavel por Retornar a Propriedade do Status de acordo com o Status de Item
        /// </summary>
        public StatusPedidoEnum RetornaStatusPedido()
        {
            switch (cbbStatusSincronizacao.SelectedIndex)
            {
                case 1:
                    {
                        return StatusPedidoEnum.Recebido;
                    }
                case 2:
                    {
                        return StatusPedidoEnum.Em_Separacao;
                    }
                case 3:
                    {
                        return StatusPedidoEnum.Em_Entrega;
                    }
                case 4:
                    {
                        return StatusPedidoEnum.Finalizado;
                    }
                case 5:
                    {
                        return StatusPedidoEnum.Cancelado;
                    }
                default:
                    {
                        return StatusPedidoEnum.Todos;
                    }
            }
        }

        /// <summary>
        /// Metodo Responsavel por Chamar o Registro de Sincronização de Pedidos
        /// </summary>
        public void ExecutarSicronizacao()
        {
            try
            {
                // Each check below shows its own error and returns, so only the first invalid
                // input is reported, in the order start date, end date, status.
                DateTime? dtInicial = TxtDataInicial.Text.ToDateNullable();

                if (dtInicial == null)
                {
                    clConfiguracoes.Configuracoes.MostrarMensagem("Sincronização de Pedidos", "A data inicial esta invalida.", TpMensagem.Erro);
                    return;
                }

                DateTime? dtFinal = txtDataFinal.Text.ToDateNullable();

                if (dtFinal == null)
                {
                    clConfiguracoes.Configuracoes.MostrarMensagem("Sincronização de Pedidos", "A data Final esta invalida.", TpMensagem.Erro);
                    return;
                }

                StatusPedidoEnum stPedido = RetornaStatusPedido();

                if (stPedido == StatusPedidoEnum.Todos)
                {
                    clConfiguracoes.Configuracoes.MostrarMensagem("Sincronização de Pedidos", "O Status do pedido não foi selecionado corretamente.", TpMensagem.Erro);
                    return;
                }

                // Both dates are non-null here because of the checks above, so reading Value
                // cannot fail.
                if (SessionEcommerce.ECommerce.Registro_Sincronizar_Pedidos(stPedido, dtInicial.Value, dtFinal.Value))
                {
                    // Closes and clears the panel before the success message is shown.
                    btnCancelarSincronizacao_Click(null, null);
                    clConfiguracoes.Configuracoes.MostrarMensagem("Sincronização de Pedidos", "Os pedidos estão sendos sincronizados, aguarde alguns momentos para finalizarmos a sincronização.", TpMensagem.Sucesso);
                }
                else
                {
                    clConfiguracoes.Configuracoes.MostrarMensagem("Sincronização de Pedidos", "Ocorreu um problema para tentar sincronizar os pedidos.", TpMensagem.Alerta);
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown in the steps above is shown as an alert with its own
                // message instead of reaching the caller.
                clConfiguracoes.Configuracoes.MostrarMensagem("Sincronização não Realizada", ex.Message, TpMensagem.Alerta);
            }
        }
        #endregion

        #region Metodos Interface IControlExtender

        public void Show()
        {
            // Only makes the panel visible and does not reset the inputs.
            this.Visibility = System.Windows.Visibility.Visible;
        }

        public void Hide()
        {
            // Reuses the cancel path, so hiding also raises OnFechar and clears the inputs.
            btnCancelarSincronizacao_Click(null, null);
        }

        public void LimparTela()
        {
            txtDataFinal.Text = string.Empty;
            TxtDataInicial.Text = string.Empty;
            cbbStatusSincronizacao.SelectedIndex = 0;
        }

        public void FocusCbb(bool baixo)
        {
            // Cycles through indices 0 to 5, the range RetornaStatusPedido covers, and wraps at
            // both ends: Down at 5 goes to 0 and Up at 0 goes to 5.
            if (baixo)
            {
                if (cbbStatusSincronizacao.SelectedIndex < 5)
                    cbbStatusSincronizacao.SelectedIndex += 1;
                else
                    cbbStatusSincronizacao.SelectedIndex = 0;
            }
            else
            {
                if (cbbStatusSincronizacao.SelectedIndex > 0)
                    cbbStatusSincronizacao.SelectedIndex -= 1;
                else
                    cbbStatusSincronizacao.SelectedIndex = 5;
            }
        }

        public void FocusTela(bool direita)
        {
        }

        #endregion

        #region Eventos

        private void btnSincronizarDados_Click(object sender, RoutedEventArgs e)
        {
            ExecutarSicronizacao();
        }

        private void btnCancelarSincronizacao_Click(object sender, RoutedEventArgs e)
        {
            // Subscribers are notified before the panel hides. The null-conditional call lets this
            // run with no subscribers, including when Hide or ExecutarSicronizacao call it with
            // null arguments.
            OnFechar?.Invoke();

            Visibility = Visibility.Hidden;

            LimparTela();
        }
        #endregion

        #region Eventos Controle
        public void KeyDownControl(KeyEventArgs e)
        {
            // The checks run in order and the first match returns, so a key triggers at most one
            // action.
            if (e.Key == Key.Enter)
            {
                btnSincronizarDados_Click(null, null);
                return;
            }
            if (e.Key == Key.Escape)
            {
                btnCancelarSincronizacao_Click(null, null);
                return;
            }
            if (e.Key == Key.Tab || e.Key == Key.Left)
            {
                FocusTela(true);
                return;
            }
            if (e.Key == Key.Right)
            {
                FocusTela(false);
                return;
            }
            if (focusCbb && e.Key == Key.Up)
            {
                FocusCbb(false);
                return;
            }
            if (focusCbb && e.Key == Key.Down)
            {
                FocusCbb(true);
                return;
            }
        }
        #endregion

        #region Interfaces IControlExtender

        /// <summary>
        /// Explicit implementation that forwards the interface's Visibility to the control's own
        /// Visibility property.
        /// </summary>
        Visibility IControlsExtender.Visibility { get => Visibility; set => Visibility = value; }

        #endregion
    }
}
