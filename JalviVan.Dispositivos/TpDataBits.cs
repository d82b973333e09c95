/*
 * Data bit widths. Underlying values start at 0, so RetDataBits maps names to counts.
 */
namespace JalviVan.Dispositivos
{
    public enum TpDataBits
    {
        Bits_4,
        Bits_5,
        Bits_6,
        Bits_7,
        Bits_8
    }
}
