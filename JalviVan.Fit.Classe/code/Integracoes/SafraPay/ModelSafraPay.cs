/*
 * Holds the Safra merchant token and merchant id as strings.
 */
namespace JalviVan.Fit.Classe.code.Integracoes.SafraPay
{
    public class ModelSafraPay
    {
        public string SafraMerchantToken { get; set; }
        public string SafraMerchantId { get; set; }
    }
}
