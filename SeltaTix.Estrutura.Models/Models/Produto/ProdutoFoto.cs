/*
 * Product photo with a numeric photo type, URL, extra info and an active flag, implementing
 * IProdutoFoto.
 */
using SeltaTix.Estrutura.Models.InterfaceModels.Produto;

namespace SeltaTix.Estrutura.Models.Models.Produto
{
    public class ProdutoFoto: IProdutoFoto
    {        
        public int TpFoto { get; set; }
        public string Url { get; set; }
        public string InfAdic { get; set; }
        public bool Ativo { get; set; }        
    }
}
