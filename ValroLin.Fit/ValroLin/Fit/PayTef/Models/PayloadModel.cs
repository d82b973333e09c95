/*
 * Carries six string fields that Newtonsoft.Json binds to the camel-case JSON keys given in each
 * JsonProperty attribute.
 */
using Newtonsoft.Json;

namespace ValroLin.Fit.PayTef.Models
{
    /// <summary>
    /// All values arrive as strings, including Parcelas; parse before doing arithmetic.
    /// </summary>
    public partial class PayloadModel
    {
        /// <summary>
        /// The attribute string, not the property name, sets the JSON key, so renaming a property
        /// leaves serialization unchanged.
        /// </summary>
        [JsonProperty("nsuCancelado")]
        public string NsuCancelado { get; set; }

        [JsonProperty("norg")]
        public string Norg { get; set; }

        [JsonProperty("nsuHost")]
        public string NsuHost { get; set; }

        [JsonProperty("parcelas")]
        public string Parcelas { get; set; }

        [JsonProperty("modalidade")]
        public string Modalidade { get; set; }

        [JsonProperty("carteira")]
        public string Carteira { get; set; }
    }
}
