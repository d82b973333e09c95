/*
 * Describes a voucher: its issuer, the customer's document, contact and address fields, its type,
 * value and status, and the status history and exchanged items. It also records activation,
 * expiry, creation, use and cancellation times, with the user for each. Use and cancellation times
 * are nullable, while activation, expiry and creation times are not.
 */
using System;
using System.Collections.Generic;

namespace JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex.ValeModels
{
    public class Vale
    {
        public Guid? Id { get; set; }
        public Guid? ReferenceId { get; set; }
        public string NroVale { get; set; }
        public string Emitente { get; set; } //Loja Solicitante
        public string EmitenteDocumento { get; set; }
        public string ClienteDocumento { get; set; }
        public string ClienteNome { get; set; }
        public string ClienteTelefone { get; set; }
        public string ClienteEmail { get; set; }
        public string ClienteCEP { get; set; }
        public string ClienteXLgr { get; set; }
        public string ClienteNro { get; set; }
        public string ClienteXCpl { get; set; }
        public string ClienteXBairro { get; set; }
        public int? ClienteCMun { get; set; }
        public string ClienteXMun { get; set; }
        public string ClienteUF { get; set; }
        public int? ClienteCPais { get; set; }
        public string ClienteXPais { get; set; }
        /// <summary>
        /// Tipo uses the nested TpVale enum, while Status reuses ValeStatus.TpStatus, so the
        /// current status and the LogStatus entries share one set of values.
        /// </summary>
        public TpVale Tipo { get; set; }
        public decimal Valor { get; set; }
        public ValeStatus.TpStatus Status { get; set; }
        public DateTime DtAtivacao { get; set; }
        public DateTime DtExpiracao { get; set; }
        public DateTime DtCriacao { get; set; }
        public string UsuarioCriacao { get; set; }
        public DateTime? DtUtilizacao { get; set; }
        public string UsuarioUtilizacao { get; set; }
        public DateTime? DtCancelamento { get; set; }
        public string UsuarioCancelamento { get; set; }
        public List<ValeStatus> LogStatus { get; set; }
        public List<ValeTrocaItens> TrocaItens { get; set; }
        /// <summary>
        /// Each member has an explicit value from 0 to 3, so reordering the members does not change
        /// the stored numbers.
        /// </summary>
        public enum TpVale
        {
            ValeTroca = 0,
            ValeTroco = 1,
            ValeDesconto = 2,
            ValeVasilhame = 3
        }
    }
}
