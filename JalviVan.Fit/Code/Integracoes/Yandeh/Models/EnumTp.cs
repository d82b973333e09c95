/*
 * Lower-case document kinds numbered implicitly: nfe 0, ecf 1, nfce 2, sat 3.
 */
namespace JalviVan.Fit.Code.Integracoes.Yandeh.Models
{
    public enum EnumTp
    {
        nfe,
        ecf,
        nfce,
        sat
    }
}
