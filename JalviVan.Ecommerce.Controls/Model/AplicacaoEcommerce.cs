/*
 * Holds an e-commerce application's enabled flag, its configuration message and its credential.
 */
using SeltaTix.Models.Aplicacao;

namespace JalviVan.Ecommerce.Controls.Model
{
    public class AplicacaoEcommerce
    {
        public bool IsEnable { get; set; }

        public string MensagemEcommerceConfig { get; set; }

        public Credencial Credencial { get; set; }
    }
}
