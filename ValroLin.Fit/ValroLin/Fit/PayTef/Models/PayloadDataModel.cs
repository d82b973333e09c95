/*
 * Json.NET data object whose properties bind to camelCase JSON keys through JsonProperty
 * attributes. It nests a PayloadModel under "payload", next to terminal, establishment, currency
 * and transaction identifiers.
 */
using Newtonsoft.Json;

namespace ValroLin.Fit.PayTef.Models
{
    public class PayloadDataModel
    {
        [JsonProperty("processCode")]
        public string ProcessCode { get; set; }

        /// <summary>
        /// Amount is held as a whole number. The unit is not set here.
        /// </summary>
        [JsonProperty("amount")]
        public int Amount { get; set; }

        [JsonProperty("payload")]
        public PayloadModel Payload { get; set; }

        [JsonProperty("nsuRede")]
        public string NsuRede { get; set; }

        /// <summary>
        /// LocalHour stays a string, so no time parsing or format check happens when it is read.
        /// </summary>
        [JsonProperty("localHour")]
        public string LocalHour { get; set; }

        [JsonProperty("terminalId")]
        public string TerminalId { get; set; }

        [JsonProperty("establishmentId")]
        public string EstablishmentId { get; set; }

        [JsonProperty("currencyCode")]
        public string CurrencyCode { get; set; }

        [JsonProperty("versionDetail")]
        public string VersionDetail { get; set; }

        [JsonProperty("transactionId")]
        public string TransactionId { get; set; }
    }
}
