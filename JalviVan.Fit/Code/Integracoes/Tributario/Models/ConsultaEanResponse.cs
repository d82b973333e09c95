/*
 * Envelope of an EAN lookup, holding the list of matching products.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace JalviVan.Fit.Code.Integracoes.Tributario.Models
{
    public class ConsultaEanResponse
    {
        /// <summary>
        /// System.Text.Json matches names case-sensitively by default, so the lowercase key must be
        /// stated.
        /// </summary>
        [JsonPropertyName("produtos")]
        public List<ProdutosResponse> Produtos { get; set; }
    }
}
