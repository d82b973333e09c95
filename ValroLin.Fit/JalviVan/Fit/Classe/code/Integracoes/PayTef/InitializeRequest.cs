/*
 * Request body with the nsu and document fields, both required under Newtonsoft.Json
 * deserialization.
 */
using Newtonsoft.Json;

namespace JalviVan.Fit.Classe.code.Integracoes.PayTef
{
    public class InitializeRequest
    {
        [JsonProperty("nsu"), JsonRequired]
        public string Nsu { get; set; }

        [JsonProperty("document"), JsonRequired]
        public string Document { get; set; }
    }
}
