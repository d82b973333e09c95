namespace JalviVan.Fit.Classe.code.Integracoes.Mamba
{
    /// <summary>
    /// Address of the establishment as the provider names its fields.
    /// </summary>
    public class Address
    {
        public string city { get; set; }
        public string complement { get; set; }
        public string neighborhood { get; set; }
        public string state { get; set; }
        public string street_name { get; set; }
        public string zip_code { get; set; }
    }
}
