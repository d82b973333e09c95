/*
 * Serial speeds a device can use. The members have ordinals 0 to 11, and RetBaud converts them
 * into actual rates.
 */
namespace JalviVan.Dispositivos
{
    public enum TpBaud
    {
        Baud_1200,
        Baud_1800,
        Baud_2400,
        Baud_4800,
        Baud_7200,
        Baud_9600,
        Baud_14400,
        Baud_19200,
        Baud_38400,
        Baud_57600,
        Baud_115200,
        Baud_128000
    }
}
