/*
 * Tracks a product sync run for one application: ids, totals, the situation as enum and text, a
 * reset flag, the user and a history list.
 */
using SeltaTix.Estrutura.Models.Enums;
using System;
using System.Collections.Generic;

namespace SeltaTix.Estrutura.Models.Models.Sincronizacao
{
    public class IntegracaoSincronizacao
    {
        public Guid ProcessamentoId { get; set; }
        public Guid MensagemId { get; set; }
        public int CodAplicacao { get; set; }
        public string NomeAplicacao { get; set; }
        public string StatusMensagem { get; set; }
        public int TotalProdutos { get; set; }
        public int TotalProcessado { get; set; }
        public TpSituacaoProcessamento TpSituacaoProcessamento { get; set; }
        /// <summary>
        /// Text form of TpSituacaoProcessamento. Nothing here keeps the two in step, so set both
        /// together.
        /// </summary>
        public string SituacaoProcessamento { get; set; }
        public bool ResetProduto { get; set; }
        public string Usuario { get; set; }
        public List<HistoricoSincronizacao> Historico { get; set; }
    }
}
