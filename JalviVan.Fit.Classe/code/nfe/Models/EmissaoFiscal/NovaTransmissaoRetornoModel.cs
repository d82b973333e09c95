/*
 * Two plain data models with no logic: a transmission result holding identifiers, returned
 * content, event type, status and an optional contingency type, plus a list of per-event records.
 */
using System;
using System.Collections.Generic;

namespace JalviVan.Fit.Classe.code.nfe.Models.EmissaoFiscal
{
    public class NovaTransmissaoRetornoModel
    {
        public Guid Id { get; set; }
        public string Referencia { get; set; }
        public string Chave { get; set; }
        public string RetornoUrl { get; set; }
        public string RetornoXml { get; set; }
        public EnumTpEvento TpEvento { get; set; }
        public EnumTransmissaoStatus Status { get; set; }
        /// <summary>
        /// Nullable, so it can be absent when no contingency type applies.
        /// </summary>
        public EnumTipoContingenciaTransmissaoStatus? TpContingencia { get; set; }
        /// <summary>
        /// This has no initializer, so it stays null until assigned, and callers must check it
        /// before iterating.
        /// </summary>
        public List<TransmissaoEventoModel> Eventos { get; set; }
    }

    public class TransmissaoEventoModel
    {
        public int NSeq { get; set; }
        public string Protocolo { get; set; }
        public EnumTpEvento TpEvento { get; set; }
        public string UrlEnvio { get; set; }
        public string DigestValue { get; set; }
        public int CodSefaz { get; set; }
        public string MsgSefaz { get; set; }
        /// <summary>
        /// Nullable, so an event may carry no receipt time.
        /// </summary>
        public DateTime? DhRecebimento { get; set; }
    }
}
