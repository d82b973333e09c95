/*
 * Parity choices. None has ordinal 2, so default(TpParity) is Even.
 */
namespace JalviVan.Dispositivos
{
    public enum TpParity
    {
        Even,
        Mark,
        None,
        Odd,
        Space
    }
}
