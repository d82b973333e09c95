/*
 * Holds the IdSinc Guid, a Referencia text and an optional SysEnvioId Guid.
 */
using System;

namespace JalviVan.Fit.Classe.code.Integracoes.Campanha
{
    public class CampanhaModel
    {
        public Guid IdSinc { get; set; }
        public string Referencia { get; set; }
        public Guid? SysEnvioId { get; set; }
    }
}
