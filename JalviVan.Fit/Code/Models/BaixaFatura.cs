/*
 * Data carrier for one invoice row being settled, with document, description, customer, due date,
 * installment label, and the amount, interest and discount as decimals.
 */
namespace JalviVan.Fit.Code.Models
{
    using System;

    public class BaixaFatura
    {
        public Guid? IdFin { get; set; }
        public string NumDocumento { get; set; }
        public string Descricao { get; set; }
        public string Cliente { get; set; }
        public DateTime DVenc { get; set; }
        public decimal Valor { get; set; }
        public decimal Juros { get; set; }
        public decimal VDesc { get; set; }
        public string NParc { get; set; }
    }
}
