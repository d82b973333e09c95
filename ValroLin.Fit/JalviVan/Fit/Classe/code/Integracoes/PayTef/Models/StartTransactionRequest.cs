/*
 * Request that starts a transaction. Every field is required when the JSON is deserialized.
 */
using Newtonsoft.Json;

namespace JalviVan.Fit.Classe.code.Integracoes.PayTef.Models
{
    public class StartTransactionRequest
    {
        [JsonProperty("transactionId"), JsonRequired]
        public string TransactionId { get; set; }

        [JsonProperty("type"), JsonRequired]
        public int Type { get; set; }

        [JsonProperty("amount"), JsonRequired]
        public int Amount { get; set; }

        [JsonProperty("processCode"), JsonRequired]
        public string ProcessCode { get; set; }

        /// <summary>
        /// Defaults to 1, so a request built without setting this property is serialized with one
        /// parcel.
        /// </summary>
        [JsonProperty("parcels"), JsonRequired]
        public int Parcels { get; set; } = 1;
    }
}
