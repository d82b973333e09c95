/*
 * One resend request: the day to resend and the till it targets.
 */
using System;

namespace JalviVan.Fit.Code.Integracoes.Scanntech.Models
{
    public class ReenvioModel
    {
        public DateTime Fecha { get; set; }
        public int CodigoCaja { get; set; }
    }
}
