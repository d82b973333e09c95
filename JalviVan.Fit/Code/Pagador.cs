namespace JalviVan.Fit.Code
{
    /// <summary>
    /// Holds the paying party of an invoice; RetornaBoletos fills every field from the web service
    /// response and may leave any of them null.
    /// </summary>
    public class Pagador
    {
        public string Nome { get; set; }
        public string Documento { get; set; }
        public Endereco Endereco { get; set; }
    }
}
