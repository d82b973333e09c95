/*
 * Product category with description, extra info, rank, colour, image URL and an active flag,
 * implementing ICategoria.
 */
using SeltaTix.Estrutura.Models.InterfaceModels.Produto;

namespace SeltaTix.Estrutura.Models.Models.Produto
{
    public class Categoria : ICategoria
    {
        public string Descricao { get; set; }
        public string InfCategoria { get; set; }
        public int Rank { get; set; }
        public string Cor { get; set; }
        public string ImagemUrl { get; set; }
        public bool Ativo { get; set; }
    }
}
