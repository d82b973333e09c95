using MongoDB.Bson;
using SeltaTix.Estrutura.Models.Models.Produto;
using System.Collections.Generic;

namespace SeltaTix.Estrutura.Models.InterfaceModels.Produto
{
    /// <summary>
    /// Product with its photos, variations and categories held as lists.
    /// </summary>
    public interface IProduto
    {
        // id do produto no Zenlenex
        string id { get; set; }
        string Descricao { get; set; }
        string InfAdic { get; set; }
        // Lista de foto do produto
        List<ProdutoFoto> Foto { get; set; }
        // Lista de variações do produto
        List<ProdutoVariacao> Variacao { get; set; }
        // Lista de categoria do produto
        List<ProdutoCategoria> ProdCategoria { get; set; }
    }
}
