/*
 * Enabled flag and API key for the Yandeh integration, both fixed at construction.
 */
namespace JalviVan.Fit.Code.Integracoes.Yandeh;

public class YandehIntegracao
{
    public bool Habilitado { get; private set; }
    public string APIKey { get; private set; }
    public YandehIntegracao(bool habilitado, string aPIKey)
    {
        Habilitado = habilitado;
        APIKey = aPIKey;
    }
}
