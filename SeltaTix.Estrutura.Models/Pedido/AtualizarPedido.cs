/*
 * Order update request: the order data plus change details, namely a cancellation reason and field
 * values keyed by DadosAlteracaoEnum, such as operator name.
 */
using SeltaTix.Estrutura.Models.Enums;
using System.Collections.Generic;

namespace SeltaTix.Estrutura.Models.Pedido
{
    public class AtualizarPedido
    {
        public PedidoZenlenex PedidoDados { get; set; }
        public DadosAlteracaoPedido DadosAlteracao { get; set; }

    }

    public class DadosAlteracaoPedido
    {
        public string MotivoCancelamento { get; set; }
        public Dictionary<DadosAlteracaoEnum, string> Dados { get; set; }
    }
}
