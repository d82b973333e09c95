/*
 * Holds one sale item's identifiers, quantities, value and sale details for display;
 * QuantidadeTexto and ValorTexto format Quantidade and Valor through Configuracoes on each read,
 * so they follow later changes.
 */
using System;

namespace JalviVan.Fit.Controls
{
    public class ViaPresenteItem
    {
        public Guid? IdMov { get; set; } = null;
        public Guid IdProdutoMovimento { get; set; } = new Guid();
        public int NNf { get; set; } = 0;
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public string Unidade { get; set; }
        public decimal Quantidade { get; set; } = 0;
        public decimal QuantidadeSelecionada { get; set; } = 0;
        public decimal Valor { get; set; } = 0;
        public string Vendedor { get; set; }
        public string Observacao { get; set; }
        public DateTime DataVenda { get; set; }

        public string QuantidadeTexto => JalviVan.Fit.Code.Configuracoes.RetornaQuantidade(this.Quantidade);
        public string ValorTexto => JalviVan.Fit.Code.Configuracoes.RetornaValor(this.Valor);
    }
}
