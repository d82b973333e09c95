namespace JalviVan.Fit.Classe.code.Integracoes.Mamba
{
    /// <summary>
    /// Address of the establishment as the provider returns it. Nothing reads its fields.
    /// </summary>
    public class Address
    {
    }
}
