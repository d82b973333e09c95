namespace JalviVan.Fit.Classe.code.Integracoes.MercadoPago
{
    /// <summary>
    /// Token of the wallet provider kept with the sale terminal. Nothing reads its fields.
    /// </summary>
    public class ModelTokenMercadoPago
    {
    }
}
