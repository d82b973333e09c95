/*
 * Contract for a product category: description, extra info, rank, color, image URL and active
 * flag.
 */
namespace SeltaTix.Estrutura.Models.InterfaceModels.Produto
{
    public interface ICategoria
    {
        string Descricao { get; set; }
        string InfCategoria { get; set; }
        int Rank { get; set; }
        string Cor { get; set; }
        string ImagemUrl { get; set; }
        bool Ativo { get; set; }
    }
}
