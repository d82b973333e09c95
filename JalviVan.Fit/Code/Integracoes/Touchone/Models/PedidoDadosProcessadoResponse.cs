/*
 * Snapshot of a table (mesa): whether it is idle, its hall, head count, creation and last-order
 * times, and its totals.
 */
using System;
using System.Collections.Generic;

namespace JalviVan.Fit.Code.Integracoes.Touchone.Models
{
    public class PedidoDadosProcessadoResponse
    {
        public Guid IdMesa { get; set; }
        public bool Ociosa { get; set; }
        public Guid SalaoId { get; set; }
        public int QtdePessoas { get; set; }
        public DateTime DataCriacao { get; set; }
        public decimal ValorTotalPedido { get; set; }
        public decimal ValorTotalServico { get; set; }
        public DateTime DataUltimoPedido { get; set; }
        /// <summary>
        /// Each order placed on this table, in the same shape PedidoResponse uses for standalone
        /// orders.
        /// </summary>
        public List<PedidoResponse> Pedidos { get; set; }
    }
}
