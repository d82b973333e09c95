namespace SeltaTix.Models.Aplicacao
{
    /// <summary>
    /// Store identification and login data used to reach the integration API.
    /// </summary>
    public class DadosIntegracao
    {
        /// <summary>
        /// Documento da loja na integração.
        /// </summary>
        public string Documento { get; set; }

        /// <summary>
        /// Dominio Zenlenex
        /// </summary>
        public string Dominio { get; set; }

        /// <summary>
        /// Dados para Validar o Token.
        /// </summary>
        public DadosToken DadosAutenticacao { get; set; }
        /// <summary>
        /// Nullable, so an unset value can be told apart from false.
        /// </summary>
        public bool? Log { get; set; }
        public string UrlApi { get; set; }
    }
}
