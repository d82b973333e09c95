/*
 * Promotion states with explicit numbers: PENDIENTE 0, ACEPTADA 1, RECHAZADA 2.
 */
namespace JalviVan.Fit.Code.Integracoes.Scanntech.Services
{
    public enum TpEstadoPromocao
    {
        PENDIENTE = 0,
        ACEPTADA = 1,
        RECHAZADA = 2
    }
}
