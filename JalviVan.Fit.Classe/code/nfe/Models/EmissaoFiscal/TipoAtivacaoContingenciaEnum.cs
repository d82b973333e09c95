/*
 * Chooses how contingency is activated: never (0), automatically (1) or always (2).
 */
namespace JalviVan.Fit.Classe.code.nfe.Models.EmissaoFiscal
{
    public enum TipoAtivacaoContingenciaEnum
    {
        Nunca = 0,
        Automatico = 1,
        Sempre = 2
    }
}
