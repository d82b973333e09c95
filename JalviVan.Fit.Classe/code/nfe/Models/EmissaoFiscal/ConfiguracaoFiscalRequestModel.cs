/*
 * A plain settings model with no logic: every member is an auto-property, and only TpCertificado
 * has an initializer.
 */
using JalviVan.Fit.Classe.code.touchone.promocoes.Models;

namespace JalviVan.Fit.Classe.code.nfe.Models.EmissaoFiscal
{
    public class ConfiguracaoFiscalRequestModel
    {
        /// <summary>
        /// New instances default to A1, but the property is nullable, so a caller can still set it
        /// to null explicitly.
        /// </summary>
        public TipoCertificadoEnum? TpCertificado { get; set; } = TipoCertificadoEnum.A1;
        public string PFXBase64 { get; set; }
        public string Senha { get; set; }
        public string CIdToken { get; set; }
        public string CSC { get; set; }
        public TipoAmbEnum? TpAmb { get; set; }
        public string CNPJ { get; set; }


        public string xContato { get; set; }
        public string email { get; set; }
        public string fone { get; set; }
        public int? idCSRT { get; set; }
        public string hashCSRT { get; set; }

        /// <summary>
        /// Non-nullable, so it is false whenever a caller omits it; AutorizarDigValDiferente below
        /// can instead be left null.
        /// </summary>
        public bool ManifestoAutomatico { get; set; }

        public bool? AutorizarDigValDiferente { get; set; }

        public string DocumentoContabilidade { get; set; }
    }
}
