/*
 * Wraps a single Vale together with its retTexto and validations texts.
 */
namespace JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex.ValeModels
{
    public class ValeSimplesResponse
    {
        public string retTexto { get; set; }
        public string validations { get; set; }
        public Vale response { get; set; }
    }
}
