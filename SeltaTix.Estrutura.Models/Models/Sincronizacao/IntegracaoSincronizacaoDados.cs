/*
 * Stored wrapper around a sync run, implementing IIntegracaoSincronizacaoDados: id, timestamps,
 * user, product total, status as enum and text, and the run itself.
 */
using SeltaTix.Estrutura.Models.Enums;
using SeltaTix.Estrutura.Models.InterfaceModels;
using System;

namespace SeltaTix.Estrutura.Models.Models.Sincronizacao
{
    public class IntegracaoSincronizacaoDados : IIntegracaoSincronizacaoDados
    {
        public Guid id { get; set; }
        public DateTime DataCriacao { get; set; }
        /// <summary>
        /// Nullable, so it stays null until a change time is set.
        /// </summary>
        public DateTime? DataUltimaAlteracao { get; set; }
        public string Usuario { get; set; }
        public int TotalProdutosProdutos { get; set; }
        public TpSituacaoProcessamento TpStatusSincronizacao { get; set; }
        public string StatusSincronizacao { get; set; }
        public IntegracaoSincronizacao AplicacaoSincronizacao { get; set; }
    }
}
