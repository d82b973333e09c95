/*
 * Contract for an order. It holds identifiers, and type and status each paired with a description
 * string. It also holds a scheduling window, delivery flags and monetary amounts. Finally, it
 * carries the store, customer and address, the item and payment lists, and integration and import
 * data.
 */
using System;
using System.Collections.Generic;
using SeltaTix.Estrutura.Models.Enums;
using SeltaTix.Estrutura.Models.Cliente;
using SeltaTix.Estrutura.Models.Pedido;
using SeltaTix.Estrutura.Models.Itens;
using SeltaTix.Estrutura.Models.Models.Importacao;
using SeltaTix.Estrutura.Models.Models.Aplicacao;

namespace SeltaTix.Estrutura.Models.InterfaceModels
{
    public interface IPedidoZenlenex
    {
        /// <summary>
        /// The Id is nullable, so an implementation can hold an order that has no Id assigned.
        /// </summary>
        Nullable<Guid> Id { get; set; }
        string TpPedidoDescricao { get; set; }
        TpPedidoEnum TpPedido { get; set; }
        string JsonIntegracao { get; set; }
        string InformacaoAdicional { get; set; }
        string CodigoPedido { get; set; }
        string CodigoLoja { get; set; }
        string Cupom { get; set; }
        Nullable<DateTime> DataCriacao { get; set; }
        bool Agendamento { get; set; }
        /// <summary>
        /// Both ends of the scheduling window are optional, and the interface does not tie them to
        /// Agendamento.
        /// </summary>
        Nullable<DateTime> DataAgendamentoInicial { get; set; }
        Nullable<DateTime> DataAgendamentoFinal { get; set; }
        bool Entrega { get; set; }
        bool CpfNaNota { get; set; }
        /// <summary>
        /// Unlike TpPedido, this is nullable, so an order may carry no status.
        /// </summary>
        Nullable<StatusPedidoEnum> TpStatusPedido { get; set; }
        string DocumentoLoja { get;  set; }
        string TpStatusPedidoDescricao { get; set; }
        /// <summary>
        /// All amounts are decimal, and the interface does not state how ValorTotal relates to the
        /// other values.
        /// </summary>
        decimal Valor { get; set; }
        decimal ValorTotal { get; set; }
        decimal ValorConveniencia { get; set; }
        decimal ValorEntrega { get; set; }
        decimal ValorDesconto { get; set; }
        decimal ValorTroco { get; set; }
        decimal ValorRetirada { get; set; }
        string PessoaAutorizadaARetirar { get; set; }
        /// <summary>
        /// This is a decimal rather than an int, so fractional quantities can be stored.
        /// </summary>
        decimal QuantidadeItens { get; set; }
        EnderecoZenlenex EnderecoEntrega { get; set; }
        LojaZenlenex Loja { get; set; }
        ClienteZenlenex Cliente { get; set; }
        IList<ItensZenlenex> Items { get; set; }
        IList<PagamentoZenlenex> Pagamentos { get; set; }
        int CodigoAplicacao { get; set; }
        string CodigoReferecia { get; set; }
        decimal DescontoEcommerce { get; set; }
        decimal TaxaServico { get; set; }

        /// <summary>
        /// These are separate from DataCriacao, and both are optional timestamps.
        /// </summary>
        Nullable<DateTime> DUpdate { get; set; }
        Nullable<DateTime> DInsert { get; set; }
        TpEntregaEnum TpEntrega { get; set; }
        DadosIntegracao DadosIntegracao { get; set; }
        DadosImportacao DadosImportacao { get; set; }
    }
}
