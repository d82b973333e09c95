/*
 * One entry in a voucher's status history, linked to the voucher by ValeId. It records the user
 * and time of the change, plus a reference id and a JSON text.
 */
using System;

namespace JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex.ValeModels
{
    public class ValeStatus
    {
        public Guid? Id { get; set; }
        public Guid? ValeId { get; set; }
        public DateTime DtStatus { get; set; }
        public string Usuario { get; set; }
        public TpStatus Status { get; set; }
        public string ReferenceID { get; set; }
        public string ReferenceJSON { get; set; }
        public enum TpStatus
        {
            Pendente = 0,
            Confirmado = 1,
            Utilizado = 2,
            Cancelado = 3
        }
    }
}
