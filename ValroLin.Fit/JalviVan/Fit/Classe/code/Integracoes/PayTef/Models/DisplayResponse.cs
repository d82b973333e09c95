/*
 * Response whose properties carry no JsonProperty attributes, so they keep their own names.
 */
namespace JalviVan.Fit.Classe.code.Integracoes.PayTef.Models
{
    public class DisplayResponse
    {
        public string RSP_ID { get; set; }

        public string RSP_STAT { get; set; }
    }
}
