/*
 * A single configuration entry for a company: a numeric code and a string value.
 */
namespace JalviVan.Fit.Code.Integracoes.Touchone.Models
{
    public class ConfiguracaoTouchoneReponse
    {
        public string EmpresaId { get; set; }
        public int Codigo { get; set; }
        public string Valor { get; set; }
    }
}
