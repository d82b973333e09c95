/*
 * Contract for a synchronization record: creation date, optional last-change date, user, a product
 * count, the linked synchronization and its processing status.
 */
using SeltaTix.Estrutura.Models.Models.Sincronizacao;
using SeltaTix.Estrutura.Models.Models.Aplicacao;
using SeltaTix.Estrutura.Models.Enums;
using System;

namespace SeltaTix.Estrutura.Models.InterfaceModels
{
    public interface IIntegracaoSincronizacaoDados
    {
        DateTime DataCriacao { get; set; }
        DateTime? DataUltimaAlteracao { get; set; }
        string Usuario { get; set; }
        int TotalProdutosProdutos { get; set; }
        IntegracaoSincronizacao AplicacaoSincronizacao { get; set; }
        TpSituacaoProcessamento TpStatusSincronizacao { get; set; }
        /// <summary>
        /// This property has only a getter, so callers cannot set it and implementers supply its
        /// value.
        /// </summary>
        string StatusSincronizacao { get; }
    }
}
