/*
 * Selects either no cryptography (Nenhum, 0) or MD5 (1).
 */
namespace JalviVan.Fit.Classe.code.Enum
{
    public enum TpCriptografia
    {
        Nenhum = 0,
        MD5 = 1
    }
}
