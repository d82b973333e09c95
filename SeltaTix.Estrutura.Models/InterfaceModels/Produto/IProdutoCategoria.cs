using SeltaTix.Estrutura.Models.Models.Produto;

namespace SeltaTix.Estrutura.Models.InterfaceModels.Produto
{
    /// <summary>
    /// Links a product identifier to one category; a product with several categories has several
    /// links.
    /// </summary>
    public interface IProdutoCategoria
    {
        // id do produto no Zenlenex
        string ProdutoId { get; set; }
        // Categorias do produto
        Categoria Categoria { get; set; }
    }
}
