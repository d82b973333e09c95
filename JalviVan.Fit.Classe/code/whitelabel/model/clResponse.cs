/*
 * Shape of the licensing endpoint's JSON body as deserialized by BuscarWhiteLabelLicenciamento.
 * That method reads the name, the three hex colours, the image and icon URLs and the e-mail
 * fields, which it maps into EmailJson. Id, PessoaId, SistemaId, Domain, UrlPrincipal and the
 * Url*Proprio fields are not read there.
 */
using System;

namespace JalviVan.Fit.Classe.code.whitelabel.model
{
    public class clResponse
    {
        public Guid Id { get; set; }
        public Guid PessoaId { get; set; }
        public Guid SistemaId { get; set; }
        public string Nome { get; set; }
        public string Domain { get; set; }
        public string UrlPrincipal { get; set; }
        public string UrlIcone { get; set; }
        public string UrlImagemPrimaria { get; set; }
        public string UrlImagemSecundaria { get; set; }
        public string EmailNome { get; set; }
        public string EmailAddress { get; set; }
        public string EmailPassword { get; set; }
        public string EmailSmtp { get; set; }
        public int EmailPort { get; set; }
        public bool EmailSSL { get; set; }
        public string CorPrincipal { get; set; }
        public string CorSecundaria { get; set; }
        public string CorTerciaria { get; set; }
        public string UrlCssProprio { get; set; }
        public string UrlJsProprio { get; set; }
        public string UrlHtmlProprio { get; set; }
    }
}
