/*
 * Carries one day's closing figures: the sales date, the net sales and cancellation amounts, and
 * the counts of movements and cancellations.
 */
using System;

namespace JalviVan.Fit.Code.Integracoes.Scanntech.Models
{
    public class FechamentoModel
    {
        public DateTime FechaVentas { get; set; }
        public decimal MontoVentaLiquida { get; set; }
        public decimal MontoCancelaciones { get; set; }
        public int CantidadMovimientos { get; set; }
        public int CantidadCancelaciones { get; set; }
    }
}
