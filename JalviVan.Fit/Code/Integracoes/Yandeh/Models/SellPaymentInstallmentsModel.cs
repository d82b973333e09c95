/*
 * One installment of a payment: its number, amount and payment term.
 */
namespace JalviVan.Fit.Code.Integracoes.Yandeh.Models
{

    public class SellPaymentInstallmentsModel {
        public int Installment_Number { get; set; }
        public decimal Amount { get; set; }
        public int Payment_Term { get; set; }
    }
}
