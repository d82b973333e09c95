/*
 * One part of the partial PayloadModel. It adds string properties bound to the keys of an
 * authorization result: date, authorize and response codes, acquirer messages and NSU, card
 * number, brand and status. PayloadModel appears as the nested payload of PayloadDataModel and as
 * the list element in Docs.
 */
using Newtonsoft.Json;

namespace ValroLin.Fit.PayTef.Models
{
    public partial class PayloadModel
    {
        [JsonProperty("date")]
        public string Date { get; set; }

        [JsonProperty("authorizeCode")]
        public string AuthorizeCode { get; set; }

        /// <summary>
        /// ResponseCode and Status are strings, so any numeric check has to parse them first.
        /// </summary>
        [JsonProperty("responseCode")]
        public string ResponseCode { get; set; }

        [JsonProperty("acquirerMessage")]
        public string AcquirerMessage { get; set; }

        /// <summary>
        /// This additional authorizer data is stored beside the acquirer messages, with no link
        /// between them.
        /// </summary>
        [JsonProperty("additionalDataAuthorizerTwo")]
        public string AdditionalDataAuthorizerTwo { get; set; }

        [JsonProperty("acquirerMessageTwo")]
        public string AcquirerMessageTwo { get; set; }

        [JsonProperty("acquirerNsu")]
        public string AcquirerNsu { get; set; }

        [JsonProperty("cardNumber")]
        public string CardNumber { get; set; }

        [JsonProperty("brand")]
        public string Brand { get; set; }

        [JsonProperty("bandeira")]
        public string Bandeira { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("transactionId")]
        public string TransactionId { get; set; }
    }
}
