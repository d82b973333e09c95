/*
 * Contract for an e-commerce integration that also inherits IIntergracaoAuthorization. Order
 * lookups and status changes return tuples holding the result, an HttpStatusCode, a success flag
 * and a message. ReprocessarIntegracao is the only asynchronous member.
 */
using SeltaTix.Estrutura.Models.Enums;
using SeltaTix.Estrutura.Models.InterfaceModels;
using SeltaTix.Estrutura.Models.Pedido;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace SeltaTix.Models.interfaces
{
    public interface IIntergracaoEcomerce : IIntergracaoAuthorization
    {
        bool InserirFila { get; }
        bool BuscarPedio { get; }

        (PedidoZenlenex pedidoEcommerce, HttpStatusCode status, bool sucesso, string msg) BurcarPedido(string IdPedido, DateTime dataPedido);

        (List<PedidoZenlenex> pedidoEcommerce, HttpStatusCode status, bool sucesso, string msg) BuscarPedidos(DateTime DataInicial, DateTime DataFinal, StatusPedidoEnum xStatus);

        (IPedidoZenlenex pedido, HttpStatusCode status, bool sucesso, string msg) AlterarStatusPedido(IPedidoZenlenex pedido, StatusPedidoEnum alteracaoPedido, DadosAlteracaoPedido dadosAlteracao);

        Task<IPedidoZenlenex> ReprocessarIntegracao(IPedidoZenlenex pedido);
    }
}
