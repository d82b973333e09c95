/*
 * Formats an order's ticket number as the application code's integration name, then " - ", then
 * the order code, followed by a trailing null character.
 */
using JalviVan.Ecommerce.Controls.Code;
using SeltaTix.Estrutura.Models.InterfaceModels;

namespace JalviVan.Ecommerce.Controls.Extender
{
    public static class PedidoZenlenexExtender
    {
        public static string ObterNumeroComanda(this IPedidoZenlenex pedido)
        {
            return string.Format("{0} - {1}{2}", pedido.CodigoAplicacao.ToIntegracaoName(), pedido.CodigoPedido, '\0');
        }
    }
}
