/*
 * Response model for connection data, mapped by Newtonsoft.Json from camelCase JSON names to
 * properties. No member is marked required, so any field absent from the JSON stays null.
 */
using Newtonsoft.Json;
using ValroLin.Fit.PayTef.Models;

namespace JalviVan.Fit.Classe.code.Integracoes.PayTef.Models
{
    public class ConnectionDataResponse
    {
        /// <summary>
        /// The nested object is deserialized into PayloadModel, a type from the
        /// ValroLin.Fit.PayTef.Models namespace.
        /// </summary>
        [JsonProperty("payload")]
        public PayloadModel Payload { get; set; }

        [JsonProperty("nsuRede")]
        public string NsuRede { get; set; }

        [JsonProperty("localHour")]
        public string LocalHour { get; set; }

        [JsonProperty("localDate")]
        public string LocalDate { get; set; }

        [JsonProperty("terminalId")]
        public string TerminalId { get; set; }

        [JsonProperty("establishmentId")]
        public string EstablishmentId { get; set; }
    }
}
