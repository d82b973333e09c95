/*
 * One entry in a sync run's history: when, by whom, the processing situation, products processed
 * and the message received.
 */
using SeltaTix.Estrutura.Models.Enums;
using System;

namespace SeltaTix.Estrutura.Models.Models.Sincronizacao
{
    public class HistoricoSincronizacao
    {
        public DateTime Data { get; set; }
        public string Usuario { get; set; }
        public TpSituacaoProcessamento SituacaoProcessamento { get; set; }
        public int ProdutosProcessados { get; set; }
        public string MensagemRecebida { get; set; }
    }
}
