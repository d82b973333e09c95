/*
 * Holds the AuthKey read, with case-insensitive names, from a successful /clients response.
 */
namespace JalviVan.Fit.Code.Integracoes.Yandeh.Models
{
    public class AutenticacaoResponse
    {
        public string AuthKey { get; set; }
    }
}
