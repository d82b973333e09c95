/*
 * Holds an error title and an untyped Extensions object.
 */
namespace JalviVan.Fit.Classe.code.Integracoes.Vasilhames.VasilhameModels
{
    public class ErrorVasilhame
    {
        public string Title { get; set; }
        public object Extensions { get; set; }
    }
}
