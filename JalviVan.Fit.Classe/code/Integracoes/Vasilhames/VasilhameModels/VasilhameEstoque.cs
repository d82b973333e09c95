/*
 * One container stock movement, tied to the container by VasilhameId and to a voucher by ValeId.
 * It records the quantities in and out, with a finished or cancelled status.
 */
using System;

namespace JalviVan.Fit.Classe.code.Integracoes.Vasilhames.VasilhameModels
{
    public class VasilhameEstoque
    {
        public Guid? Id { get; set; }
        public DateTime DtCriacao { get; set; }
        public DateTime DtAtualizacao { get; set; }
        public Guid VasilhameId { get; set; }
        public string Emitente { get; set; }
        public Guid ValeId { get; set; }
        public string Codigo { get; set; }
        public decimal QtdEntrada { get; set; }
        public decimal QtdSaida { get; set; }
        public TpStatusVasilhameStoque Status { get; set; }
    }
}
