/*
 * Adds product synchronization to the authorization contract. Ids are given through write-only
 * properties. AtualizarProdutos returns available and rejected products, a filter text, an HTTP
 * status, a flag and a text.
 */
using SeltaTix.Estrutura.Models;
using SeltaTix.Estrutura.Models.InterfaceModels.Produto;
using SeltaTix.Estrutura.Models.Models.Produto;
using System;
using System.Collections.Generic;
using System.Net;

namespace SeltaTix.Models.interfaces
{
    public interface IIntegracaoSyncEcommerce : IIntergracaoAuthorization
    {
        Guid SincronizacaoId { set; }
        Guid ProdutosProcessamentoId { set; }
        Guid ProcessamentoId { set; }
        int QuantiadeDeItensPorLote { get; }
        (List<IProduto>ProdutosDisponiveis, List<ProdutosRejeitado> ProdutoNaoDisponiveis,string Filtro, HttpStatusCode, bool, string) AtualizarProdutos(List<IProduto> produtosParaAtualizar, bool resetarProdutos, bool novaTentativa=false);
    }
}
