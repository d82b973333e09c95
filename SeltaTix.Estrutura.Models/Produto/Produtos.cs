/*
 * Product with description, extra info, photos, variations and categories, implementing IProduto.
 */
using SeltaTix.Estrutura.Models.InterfaceModels.Produto;
using SeltaTix.Estrutura.Models.Models.Produto;
using System.Collections.Generic;

namespace SeltaTix.Estrutura.Models.Produto
{
    public class Produtos : IProduto
    {
        /// <summary>
        /// Creates empty Variacao and ProdCategoria lists; Foto is not created and stays null until
        /// assigned.
        /// </summary>
        public Produtos()
        {
            Variacao = new List<ProdutoVariacao>();
            ProdCategoria = new List<ProdutoCategoria>();
        }

        public string Descricao { get; set; }
        public string InfAdic { get; set; }
        public List<ProdutoFoto> Foto { get; set; }
        public List<ProdutoVariacao> Variacao { get; set; }
        public List<ProdutoCategoria> ProdCategoria { get; set; }
        public string id { get; set; }
    }
}
