/*
 * One product from an EAN lookup, with its EAN, NCM, CEST and description. Each is bound to a
 * lowercase JSON key.
 */
using System.Text.Json.Serialization;

namespace JalviVan.Fit.Code.Integracoes.Tributario.Models
{
    public class ProdutosResponse
    {
        [JsonPropertyName("ean")]
        public string Ean { get; set; }
        [JsonPropertyName("ncm")]
        public string Ncm { get; set; }
        [JsonPropertyName("cest")]
        public string Cest { get; set; }
        [JsonPropertyName("descricao")]
        public string Descricao { get; set; }
    }
}
