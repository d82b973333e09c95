/*
 * Request body holding a single required document field.
 */
using Newtonsoft.Json;

namespace JalviVan.Fit.Classe.code.Integracoes.PayTef.Models
{
    public class ConnectionRequest
    {
        [JsonProperty("document"), JsonRequired]
        public string Document { get; set; }
    }
}
