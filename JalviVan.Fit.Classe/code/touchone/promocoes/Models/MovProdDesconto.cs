/*
 * Describes one discount on a sale item. ValorDesconto holds the discount amount, and Promocao,
 * Pagamento and Item describe a promotion, a payment-method and an item-level source, any of which
 * may be null. Each source carries its own nullable percentage and value, so it may state either
 * one. MovProdTouchone keeps a list of these.
 */
using System;

namespace JalviVan.Fit.Classe.code.touchone.promocoes.Models
{
    public class MovProdDescontoTouchone
    {
        public decimal? ValorDesconto { get; set; }
        public Promocao Promocao { get; set; }
        public Pagamento Pagamento { get; set; }
        public Item Item { get; set; }
    }

    public class Promocao
    {
        public Guid? PromocaoId { get; set; }
        public string PromocaoNome { get; set; }
        public int? TipoPromocaoRegra { get; set; }
        public decimal? PercentualDesconto { get; set; }
        public decimal? ValorDesconto { get; set; }
        public string ExternalId { get; set; }
    }

    public class Pagamento
    {
        public Guid MovPagId { get; set; }
        public Guid FinalizadoraId { get; set; }
        public string FinalizadoraNome { get; set; }
        public decimal? PercentualDesconto { get; set; }
        public decimal? ValorDesconto { get; set; }
        public string ExternalId { get; set; }
        public Guid UsuarioId { get; set; }
        public string UsuarioNome { get; set; }
    }

    public class Item
    {
        public decimal? PercentualDesconto { get; set; }
        public decimal? ValorDesconto { get; set; }
        public Guid UsuarioId { get; set; }
        public string UsuarioNome { get; set; }
    }
}
