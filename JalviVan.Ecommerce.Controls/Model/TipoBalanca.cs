/*
 * Declares the TipoBalanca values, whose default value is NaoAplicavel.
 */
namespace JalviVan.Ecommerce.Controls.Model
{
    public enum TipoBalanca
    {
        NaoAplicavel,
        Balanca,
        Unitatrio
    }
}
