/*
 * Holds an application's description, numeric code and image URI.
 */
namespace JalviVan.Ecommerce.Controls.Model
{
    public class AplicacaoDadosEcommerce
    {
        public string Descricacao { get; set; }
        public int CodigoAplicacao { get; set; }
        public System.Uri UriImagem { get; set; }
    }
}
