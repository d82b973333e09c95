/*
 * Full order as returned by the service. It gathers the order's timestamps, its optional table,
 * hall and tab links, and its type, status and automation state as enum-plus-description pairs. It
 * also holds the totals, customer, delivery address, integrator data, product tree and payments.
 * The service fee can arrive under either of two keys, and TxServico merges them.
 */
using JalviVan.Fit.Code.Integracoes.Touchone.Enums;
using System;
using System.Collections.Generic;

namespace JalviVan.Fit.Code.Integracoes.Touchone.Models
{
    public class PedidoResponse
    {
        public Guid Id { get; set; }
        /// <summary>
        /// Nullable, unlike the system insert and update timestamps below, so the creation date may
        /// be missing.
        /// </summary>
        public DateTime? DataCriacao { get; set; }
        public DateTime SystemUpdateDate { get; set; }
        public DateTime SystemInsertDate { get; set; }
        public DateTime? DataAgendamentoFinal { get; set; }
        public DateTime? DataAgendamentoInicial { get; set; }
        /// <summary>
        /// Optional table, hall and tab links. An order need not belong to a table or a tab.
        /// </summary>
        public Guid? MesaId { get; set; }
        public string MesaCodigo { get; set; }
        public Guid? SalaoId { get; set; }
        public string Salao { get; set; }
        public Guid? ComandaId { get; set; }
        public string CodigoComanda { get; set; }
        public EnumSerializer<TipoPedidoEnum> TipoPedido { get; set; }
        public EnumSerializer<TipoStatusPedidoEnum> StatusPedido { get; set; }
        public EnumSerializer<TipoSituacaoPedidoEnum> StatusAutomacao { get; set; }
        public string CodigoPedido { get; set; }
        public string Identificador { get; set; }
        public string CodigoReferencia { get; set; }
        public string PosicaoMesa { get; set; }
        public string DocumentoLoja { get; set; }
        public int? QuantidadePessoas { get; set; }
        public string InformacaoAdicional { get; set; }
        public bool AplicarDescontoEcommerce { get; set; }
        public Guid OperadorId { get; set; }
        public string Operador { get; set; }
        /// <summary>
        /// Either key may carry the service fee. TxServico prefers TaxaDeServico: with
        /// TaxaDeServico null and TaxaServico 10, it yields 10, and with both set to 5 and 10, it
        /// yields 5.
        /// </summary>
        public decimal? TaxaDeServico { get; set; }
        public decimal? TaxaServico { get; set; }
        public decimal? TxServico => TaxaDeServico ?? TaxaServico;

        public decimal ValorTotalFrete { get; set; }
        public decimal ValorTotalPedido { get; set; }
        public decimal ValorTotalServico { get; set; }
        public decimal ValorTotalDesconto { get; set; }
        public decimal ValorTotalAcrescimo { get; set; }
        public PedidoClienteDTO Cliente { get; set; }
        /// <summary>
        /// Top-level items only. Each item may nest its own SubItens.
        /// </summary>
        public List<PedidoProdutoResponse> Produtos { get; set; }
        public PedidoEnderecoDTO EnderecoEntrega { get; set; }
        public PedidoDadosIntegracaoDTO DadosIntegracao { get; set; }
        public List<PedidoPagamentoResponse> Pagamentos { get; set; }
    }
}
