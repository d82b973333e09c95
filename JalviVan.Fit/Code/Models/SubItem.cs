/*
 * Data carrier for a catalog item offered as a sub-item, whose id, price-table value and quantity
 * may be null.
 */
namespace JalviVan.Fit.Code.Models
{
    public class SubItem
    {
        public int? IdItem { get; set; }
        public TpMovimentacao TpMovimentacao { get; set; }
        public string CProd { get; set; }
        public string DescProduto { get; set; }
        public string DescMedida { get; set; }
        public decimal? VProdTabPreco { get; set; }
        public int? QCom { get; set; }
    }
}
