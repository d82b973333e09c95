/*
 * Flat Json.NET record of one transaction document. It holds the date, amount, installment count,
 * NSU values, status, card number and brand. It keeps separate acquirer message fields for the
 * normal flow and for the cancel flow. Every field except the two integers is kept as the raw
 * string received.
 */
using Newtonsoft.Json;

namespace ValroLin.Fit.PayTef.Models
{
    public class PayloadDoc
    {
        [JsonProperty("date")]
        public string Date { get; set; }

        [JsonProperty("amount")]
        public int Amount { get; set; }

        /// <summary>
        /// Installments is an int, so a document with no "installments" key reads as 0.
        /// </summary>
        [JsonProperty("installments")]
        public int Installments { get; set; }

        [JsonProperty("acquirerNsu")]
        public string AcquirerNsu { get; set; }

        [JsonProperty("nsu")]
        public string Nsu { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("cardNumber")]
        public string CardNumber { get; set; }

        [JsonProperty("acquirerMessage")]
        public string AcquirerMessage { get; set; }

        [JsonProperty("AcquirerMessageTwo")]
        public string AcquirerMessageTwo { get; set; }

        /// <summary>
        /// The cancel messages sit in their own keys, so reading a cancellation does not overwrite
        /// the authorization messages above.
        /// </summary>
        [JsonProperty("acquirerMessageCancel")]
        public string AcquirerMessageCancel { get; set; }

        [JsonProperty("acquirerMessageTwoCancel")]
        public string AcquirerMessageTwoCancel { get; set; }

        [JsonProperty("brand")]
        public string Brand { get; set; }

        /// <summary>
        /// Brand and Bandeira are separate keys, and both are kept as received.
        /// </summary>
        [JsonProperty("bandeira")]
        public string Bandeira { get; set; }

        [JsonProperty("transactionId")]
        public string TransactionId { get; set; }

    }
}
