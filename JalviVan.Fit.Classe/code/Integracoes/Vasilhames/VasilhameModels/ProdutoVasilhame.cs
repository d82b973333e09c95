/*
 * Describes an issuer's container product: its code, value and status, the strings in
 * ListaProdutos, the counts of units out and in, and its creation and update times.
 */
using System;
using System.Collections.Generic;

namespace JalviVan.Fit.Classe.code.Integracoes.Vasilhames.VasilhameModels
{
    public class ProdutoVasilhame
    {
        public Guid? Id { get; set; }
        public DateTime DtCriacao { get; set; }
        public DateTime DtAtualizacao { get; set; }
        public string Emitente { get; set; }
        public string Codigo { get; set; }
        public decimal Valor { get; set; }
        public List<string> ListaProdutos { get; set; }
        public StatusProdutoVasilhame Status { get; set; }
        public string Vasilhame { get; set; }
        public int QuantidadeSaida { get; set; }
        public int QuantidadeEntrada { get; set; }
    }
}
