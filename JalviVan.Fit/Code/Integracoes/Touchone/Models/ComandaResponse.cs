/*
 * Response model for a comanda (an order tab): its ids, code, RfId and a nested status made of a
 * numeric code and a description.
 */
using Newtonsoft.Json;
using JalviVan.Fit.Code.Integracoes.Touchone.Enums;
using System;

namespace JalviVan.Fit.Code.Integracoes.Touchone.Models
{
    public class ComandaResponse
    {
        public Guid Id { get; set; }
        public string CodigoComanda { get; set; }
        public string RfId { get; set; }
        /// <summary>
        /// Maps the JSON key Status to this property, because C# will not let a property share the
        /// name of the nested Status type.
        /// </summary>
        [JsonProperty("Status")]
        public Status StatusComanda { get; set; }
        public class Status
        {
            public int Codigo { get; set; }
            public string Descricao { get; set; }
        }
    }
}
