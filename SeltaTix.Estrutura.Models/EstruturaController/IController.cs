/*
 * Contract for the integration's endpoints: fetch one order, list orders by date range, status and
 * store, update an order with a target status, patch store credentials and submit product updates.
 * Every method takes an authorization string and returns Task<IAsyncResult>.
 */
using SeltaTix.Estrutura.Models.Enums;
using SeltaTix.Estrutura.Models.Models.Aplicacao;
using SeltaTix.Estrutura.Models.Pedido;
using SeltaTix.Estrutura.Models.Produto;
using System;
using System.Threading.Tasks;

namespace SeltaTix.Estrutura.Models.EstruturaController
{
    public interface IController
    {      
        Task<IAsyncResult> Get_Pedido(string idPedido,string authorization);
        Task<IAsyncResult> Patch_Credenciais(CredenciaisdicionarioApi dadosCredenciais, Guid idLoja, Guid idContrato, string authorization);
        Task<IAsyncResult> Post_AtualizarProduto(ProdutosAtualizar dadosProduto, Guid idProdutosProcessameto, Guid idProcessamento, string authorization);
        Task<IAsyncResult> Get_PedidoStatus(DateTime dataInicial, DateTime dataFinal, StatusPedidoEnum status, Guid idLoja, string authorization);
        Task<IAsyncResult> Put_AtualizarPedido(AtualizarPedido atualizarPedido, StatusPedidoEnum statusAlteracao, string authorization);
    }   
}
