/*
 * Links a product, by its string id, to one Categoria.
 */
using SeltaTix.Estrutura.Models.InterfaceModels.Produto;

namespace SeltaTix.Estrutura.Models.Models.Produto
{
    public class ProdutoCategoria : IProdutoCategoria
    {
        public string ProdutoId { get; set; }
        public Categoria Categoria { get; set; }
    }
}
