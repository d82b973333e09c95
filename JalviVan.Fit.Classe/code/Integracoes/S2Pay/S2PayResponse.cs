namespace JalviVan.Fit.Classe.code.Integracoes.S2Pay
{
    /// <summary>
    /// Envelope of the payment API's replies: the message and, on success, the returned object.
    /// </summary>
    public class S2PayResponse<T>
    {
        public string retTexto { get; set; }
        public T response { get; set; }
    }
}
