/*
 * Enums for window state, movement type, sub-item type and value mode; all but TpEstado set their
 * numbers explicitly.
 */
namespace JalviVan.Fit.Code.Models
{
    /// <summary>
    /// Estado da janela
    /// </summary>
    public enum TpEstado
    {
        Minimizado,
        Maximizado
    }

    public enum TpMovimentacao
    {
        Produto = 0,
        ProdutoComSubItem = 1,
        Combo = 2,
        Insumo = 3,
        Opcional = 4,
        Adicional = 5,
    }

    public enum TpSubItem
    {
        Produto = 0,
        Opcional = 1,
    }

    public enum TpValor
    {
        Soma = 0,
        Rateia = 1,
        Maior = 2,
    }
}
