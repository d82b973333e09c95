using System;

namespace ObvaVan.Models
{
    /// <summary>
    /// Cloud-to-device message delivered by the notification hub: its kind, who sent it, the
    /// JSON payload of that kind and an optional expiry (null never expires).
    /// </summary>
    public class IOTMensagem
    {
        public enum TpMensagem
        {
            AtualizarCadastro,
            S2PayTerminalVinculado,
            S2PayStatusMudou,
            S2PayPagamentoRealizado,
            INTEGRACAO_PEDIDO_NOVOPEDIDO,
            INTEGRACAO_PEDIDO_CANCELAMENTOPEDIDO
        }

        public TpMensagem Tipo { get; set; }

        public string SenderId { get; set; }

        public string Conteudo { get; set; }

        public DateTime? DtVencimento { get; set; }
    }
}
