/*
 * Holds the two PicPay token strings, xPicPayToken and xSellerToken.
 */
namespace JalviVan.Fit.Classe.code.Integracoes.ModelosPicPay
{
    public class ModelTokenPicPay
    {
        public string xPicPayToken { get; set; }
        public string xSellerToken { get; set; }
    }
}
