/*
 * Result of processing a product batch: the accepted products, and the rejected ones each paired
 * with a message.
 */
using SeltaTix.Estrutura.Models.Produto;
using System.Collections.Generic;

namespace SeltaTix.Estrutura.Models.Models.Produto
{
    public class ProdutosProcessamento
    {
        public List<ProdutosRejeitado> ProdutosRejeitados { get; set; }
        public List<Produtos> ProdutosConfirmados { get; set; }
    }

    public class ProdutosRejeitado
    {
        public Produtos Produto { get; set; }
        public string Mensagem { get; set; }
    }
}
