/*
 * Selects certificate type A1 (0) or A3 (1).
 */
namespace JalviVan.Fit.Classe.code.nfe.Models.EmissaoFiscal
{
    public enum TipoCertificadoEnum
    {
        A1 = 0,
        A3 = 1
    }
}
