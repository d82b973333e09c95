/*
 * Holds the five inputs of SimplePaymentTransaction as plain settable properties, with no
 * validation or defaults.
 */
namespace ValroLin.Fit.PagSeguro
{
    public class Modelo
    {
        public int PaymentMethod { get; set; }
        public int InstallmentType { get; set; }
        public int Installment { get; set; }
        public decimal Amount { get; set; }
        public string Reference { get; set; }

    }

}
