/*
 * Holds a single token string, which TerminalVenda exposes as PenseBank.
 */
namespace JalviVan.Fit.Classe.code.Integracoes.PenseBank
{
    public class ModelPenseBank
    {
        public string TokenPenseBank { get; set; }
    }
}
