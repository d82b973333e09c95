/*
 * Pin pad display request: the message is required, the line is optional.
 */
using Newtonsoft.Json;

namespace JalviVan.Fit.Classe.code.Integracoes.PayTef.Models
{
    public class DisplayRequest
    {
        [JsonProperty("line")]
        public string Line { get; set; }

        [JsonProperty("message"), JsonRequired]
        public string Message { get; set; }
    }
}
