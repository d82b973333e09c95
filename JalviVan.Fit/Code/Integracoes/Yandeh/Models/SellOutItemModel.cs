/*
 * One sold item: identifiers, description, quantity and unit, unit value, discount and addition, a
 * cancellation flag and tax and freight values.
 */
using JalviVan.Fit.Code.Integracoes.Yandeh.Enums;

namespace JalviVan.Fit.Code.Integracoes.Yandeh.Models
{
    public class SellOutItemModel {
        /// <summary>
        /// Names keep their underscores, so a serializer mapping by property name emits keys such
        /// as Unit_Value unchanged.
        /// </summary>
        public string Code { get; set; }
        public string Sku { get; set; }
        public string ISBN { get; set; }

        public string Description { get; set; }
        public decimal Quantity { get; set; }
        public string Measurement_Unit { get; set; }
        public decimal Unit_Value { get; set; }
        public decimal Item_Discount { get; set; }
        public decimal Item_Addition { get; set; }
        public EnumCancelationFlag Cancellation_Flag { get; set; }
        public decimal Icms { get; set; }
        public decimal Ipi { get; set; }
        public decimal Pis { get; set; }
        public decimal Cofins { get; set; }
        public decimal Frete { get; set; }
        /// <summary>
        /// CFOP is held as an int, while CST is held as a string.
        /// </summary>
        public int Cfop { get; set; }
        public decimal Icms_St { get; set; }
        public decimal FCP_St { get; set; }
        public string CST { get; set; }
    }
}
