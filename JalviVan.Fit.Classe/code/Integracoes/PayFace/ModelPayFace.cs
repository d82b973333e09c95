/*
 * Holds the PayFace token, the device id and a communication URI string.
 */
namespace JalviVan.Fit.Classe.code.Integracoes.PayFace
{
    public class ModelPayFace
    {
        public string PayFaceToken { get; set; }
        public string PayFaceDeviceId { get; set; }
        public string UriComunicacao { get; set; }
    }
}
