/*
 * Data carrier for a grouped settlement line that ties the invoice to the payment records and the
 * payment method it was settled with, plus amount, interest and fine.
 */
namespace JalviVan.Fit.Code.Models
{
    using System;

    public class BaixaFaturaAgrupado
    {

        public Guid? IdFin { get; set; } //FATURAS/ VENDAS
        public Guid? IdFinPag { get; set; } //RECEBIDO ALGUM PRODUTO
        public Guid? IdGrupoPag { get; set; } //RECEBIDO ALGUM SERVIÇO
        public int IdPag { get; set; }
        public string DescPag { get; set; }
        public string NumDocumento { get; set; }
        public string InfAdicionais { get; set; }
        public string Cliente { get; set; }

        public string NParc { get; set; }
        /// <summary>
        /// Unlike BaixaFatura, the due date here is nullable, so a grouped line may carry none.
        /// </summary>
        public DateTime? DVenc { get; set; }
        public Guid? IdTef { get; set; }
        public string DescLanc { get; set; }

        public decimal Valor { get; set; }
        public decimal Juros { get; set; }
        public decimal Multa { get; set; }
    }
}
