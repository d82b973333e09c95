/*
 * Wraps one ValeStatus entry together with its retTexto and validations texts.
 */
namespace JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex.ValeModels
{
    public class ValeStatusPutResponse
    {
        public string retTexto { get; set; }
        public string validations { get; set; }
        public ValeStatus response { get; set; }
    }
}
