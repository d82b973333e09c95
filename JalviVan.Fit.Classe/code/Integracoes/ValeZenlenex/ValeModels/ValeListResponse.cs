/*
 * Wraps a list of Vale together with the retTexto and validations texts returned with it.
 */
using System.Collections.Generic;

namespace JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex.ValeModels
{
    public class ValeListResponse
    {
        public string retTexto { get; set; }
        public string validations { get; set; }
        public List<Vale> response { get; set; }
    }
}
