namespace JalviVan.Fit.Code
{
    /// <summary>
    /// Address of a party of an invoice: Completo is the whole address on one line, the other
    /// fields its parts as the web service sends them.
    /// </summary>
    public class Endereco
    {
        public string Completo { get; set; }
        public string Logradouro { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
        public string UF { get; set; }
        public string CEP { get; set; }
    }
}
