/*
 * Declares an empty public class that has only a parameterless constructor.
 */
namespace JalviVan.Dispositivos
{
    public class clPadrao
    {
        public clPadrao()
        { }
    }
}
