namespace JalviVan.Fit.Classe.code.Integracoes.MercadoPago
{
    /// <summary>
    /// Token of the wallet provider kept with the sale terminal, as the provider's OAuth answer
    /// names its fields.
    /// </summary>
    public class ModelTokenMercadoPago
    {
        public string TgCode { get; set; }
        public string Access_token { get; set; }
        public string Refresh_token { get; set; }
        public string User_id { get; set; }
        public string ValidadeToken { get; set; }
        /// <summary>
        /// Address where the seller authorizes the terminal; blank once it is authorized.
        /// </summary>
        public string Url_Autorizacao { get; set; }
    }
}
