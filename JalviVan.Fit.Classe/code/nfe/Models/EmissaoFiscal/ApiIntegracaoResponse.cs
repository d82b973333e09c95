/*
 * Holds an access token string and an integer expiry value, with no logic.
 */
namespace JalviVan.Fit.Classe.code.nfe.Models.EmissaoFiscal
{
    public class ApiIntegracaoResponse
    {
        public string AccessToken { get; set; }
        public int ExpiresIn { get; set; }
    }
}
