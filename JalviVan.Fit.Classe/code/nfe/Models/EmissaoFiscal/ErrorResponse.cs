/*
 * Holds a title and a detail string for an error, with no logic.
 */
namespace JalviVan.Fit.Classe.code.nfe.Models.EmissaoFiscal
{
    public class ErrorResponse
    {
        public string Title { get; set; }
        public string Detail { get; set; }
    }
}
