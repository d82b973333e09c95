/*
 * Data carrier for a sub-item line of a movement product, linked to its parent both by Guid and by
 * product id, with level, cycle, factor, quantity, prices, original value, and discount and
 * other-charge amounts with their percentages.
 */
using System;

namespace JalviVan.Fit.Code.Models
{
    public class MovProdutoSubItem
    {
        public Guid IdProd { get; set; }
        public Guid? IdProdPai { get; set; }
        public int IdProduto { get; set; }
        public int? IdProdutoPai { get; set; }
        public int? IdModificador { get; set; }
        public int NItem { get; set; }
        public TpMovimentacao TpMovimentacao { get; set; }
        public TpValor TpValor { get; set; }
        public decimal Fator { get; set; }
        /// <summary>
        /// Quantity, unit price and total are nullable, while VOrig and the discount and
        /// other-charge fields always hold a value.
        /// </summary>
        public decimal? QCom { get; set; }
        public string DescProd { get; set; }
        public decimal? VUnCom { get; set; }
        public decimal? VProd { get; set; }
        public decimal VOrig { get; set; }
        public int IndFin { get; set; }
        public int Ciclo { get; set; }
        public int Nivel { get; set; }
        public decimal PDesc { get; set; }
        public decimal VDesc { get; set; }
        public decimal POutro { get; set; }
        public decimal VOutro { get; set; }

    }
}
