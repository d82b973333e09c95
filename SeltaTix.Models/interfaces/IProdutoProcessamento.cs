/*
 * Describes one product processing run for a store. It splits Produtos into pending and updated
 * lists and tracks its state through TpSituacao plus a free-text description.
 */
using SeltaTix.Estrutura.Models.Enums;
using SeltaTix.Estrutura.Models.Produto;
using System;
using System.Collections.Generic;

namespace SeltaTix.Models.interfaces
{
    public interface IProdutoProcessamento
    {
        List<Produtos> ProdutosPendentes { get; set; }

        List<Produtos> ProdutosAtualizado { get; set; }

        Guid ProcessamentoId { get; set; }

        Guid LojaId { get; set; }

        Guid Id { get; set; }

        int CodigoAplicacao { get; set; }

        TpSituacaoProcessamento TpSituacao { get; set; }

        string DescricaoSituacao { get; set; }
    }
}
