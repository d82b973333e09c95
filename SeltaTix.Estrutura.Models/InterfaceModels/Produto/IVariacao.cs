using SeltaTix.Estrutura.Models.Models.Produto;
using System.Collections.Generic;

namespace SeltaTix.Estrutura.Models.InterfaceModels.Produto
{
    /// <summary>
    /// Sellable variation of a product, carrying its own price, stock, photos, promotion and
    /// barcodes.
    /// </summary>
    public interface IVariacao
    {
        // Código Integração Zenlenex (Variacao_ProdutoId)
        string ProdutoId { get; set; }
        // Código interno do Produto Zenlenex (Sku)
        string CodigoPrincipal { get; set; }
        // Descrição da variação
        string Descricao { get; set; }
        // Id do produto pai no Zenlenex (Variacao_ItemMaeId)
        string ProdutoPaiId { get; set; }
        // Descrição do grupo
        string Grupo { get; set; }
        // Medida do Produto
        string Medida { get; set; }
        // Valor do Produto
        decimal Valor { get; set; }
        // Valor de Compra
        decimal ValorCompra { get; set; }
        // Se é um produto de Balança
        bool ProdutoBalanca { get; set; }
        // Quantidade Estoque
        decimal EstoqueAtual { get; set; }
        // Indica se é o produto padrão
        bool Padrao { get; set; }
        // Variação ativa ou não
        bool Ativo { get; set; }
        // Marca do Produto
        string Marca { get; set; }
        // Lista de imagens
        List<ProdutoFoto> Foto { get; set; }
        // Promoção do Produto
        Promocao Promocao { get; set; }
        // Lista de codigos de barras
        List<string> Codigos { get; set; }
        // Quantidade de estoque mínimo
        decimal EstoqueMinimo { get; set; }
        // Codigo ncm
        string Ncm { get; set; }
        // Setor do produto Restaurante
        string Setor { get; set; }
    }
}
