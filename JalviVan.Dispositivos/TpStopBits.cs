/*
 * Stop bit counts. default(TpStopBits) is One, which matches RetStopBits' fallback.
 */
namespace JalviVan.Dispositivos
{
    public enum TpStopBits
    {
        One,
        OneAndHalf,
        Two
    }
}
