/*
 * One payment of a sale: method, condition, card-related ids and its installments.
 */
using System.Collections.Generic;

namespace JalviVan.Fit.Code.Integracoes.Yandeh.Models
{
    public class SellPaymentModel {
        public string Method { get; set; }
        public string Condition { get; set; }
        public string CCFlag_Id { get; set; }
        public string Operation_Id { get; set; }
        public string Nsu { get; set; }
        public string Authorization { get; set; }
        public string Bin { get; set; }
        /// <summary>
        /// The installments that make up this payment, each with its own number, amount and term.
        /// </summary>
        public List<SellPaymentInstallmentsModel> Installments { get; set; }
    }
}
