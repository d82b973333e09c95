/*
 * One payment made on an order. It holds the amount paid, the change given, whether the amount is
 * still to be received, the payment mode, its situation and the time it was inserted.
 */
using JalviVan.Fit.Classe.code.touchone.promocoes.Models;
using JalviVan.Fit.Code.Integracoes.Touchone.Enums;
using System;
using System.Collections.Generic;
using JalviVan.Fit.Classe.code.touchone.promocoes.Models;

namespace JalviVan.Fit.Code.Integracoes.Touchone.Models
{
    public class PedidoPagamentoResponse
    {
        public Guid Id { get; set; }
        /// <summary>
        /// A string id for the payment method, separate from the Guid Id of this payment record.
        /// </summary>
        public string PagamentoId { get; set; }
        public string PagamentoDescricao { get; set; }
        public decimal ValorPago { get; set; }
        public string PagamentoPessoa { get; set; }
        /// <summary>
        /// Payment mode as both an enum code and a description. Situacao below uses the same
        /// pairing.
        /// </summary>
        public EnumSerializer<PagEnum> TpMod { get; set; }
        /// <summary>
        /// Kept untyped, so any transaction details arrive as raw objects with no fixed shape.
        /// </summary>
        public List<object> Transacoes { get; set; }
        public bool PagamentoAReceber { get; set; }
        public decimal ValorTroco { get; set; }
        public EnumSerializer<TipoPedidoPagamentoSituacaoEnum> Situacao { get; set; }
        public DateTime SystemInsertDate { get; set; }
    }
}
