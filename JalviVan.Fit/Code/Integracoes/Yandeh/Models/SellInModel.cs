/*
 * Describes one purchase invoice and its lines, posted to /sellin by SellInService.Adicionar.
 * Optional charges and taxes are decimal?, so when unset they are written as JSON null.
 * Gross_Total and Net_Total are plain decimals and are written as 0 when unset. Camel-casing
 * lowers all-capital names entirely, so ISBN goes out as isbn, while Nfe_Access_Key becomes
 * nfe_Access_Key.
 */
using JalviVan.Fit.Code.Integracoes.Yandeh.Enums;
using System;
using System.Collections.Generic;

namespace JalviVan.Fit.Code.Integracoes.Yandeh.Models
{
    public class SellInModel 
    {
        public string Id { get; set; }
        public DateTime SellIn_TimeStamp { get; set; }
        public string Store_TaxPayer_Id { get; set; }
        public string Seller_Id { get; set; }
        public int Nfe_Number { get; set; }
        public int Nfe_Series_Number { get; set; }
        public string Nfe_Access_Key { get; set; }
        public string Supplier_TaxPayer_Id { get; set; }
        public decimal? Sales_Addition { get; set; }
        public decimal? Sales_Discount { get; set; }
        public decimal Gross_Total { get; set; }
        public decimal Net_Total { get; set; }
        public EnumCancelationFlag Cancellation_Flag { get; set; }
        /// <summary>
        /// Items and Payment stay null until assigned, and in that case are written as null.
        /// </summary>
        public List<SellInItemModel> Items { get; set; }
        public decimal? Icms { get; set; }
        public decimal? Ipi { get; set; }
        public decimal? Freight_Price { get; set; }
        public decimal? Insurance_Price { get; set; }
        public decimal? Other_Expenses { get; set; }
        /// <summary>
        /// Payment uses SellPaymentModel, whereas SellOutModel uses SellPaymentInstallmentsModel.
        /// </summary>
        public List<SellPaymentModel> Payment { get; set; }
    }

    public class SellInItemModel
    {
        public string Code { get; set; }
        public string Ean { get; set; }
        public string ISBN { get; set; }
        public string Description { get; set; }
        public decimal Quantity { get; set; }
        public decimal Unit_Value { get; set; }
        public decimal? Discount { get; set; }
        public decimal? Addition { get; set; }
        public decimal Gross_Total { get; set; }
        public decimal Net_Total { get; set; }
        public string Measurement_Unit { get; set; }
        public decimal? Icms { get; set; }
        public decimal? Ipi { get; set; }
        public decimal? Pis { get; set; }
        public decimal? Cofins { get; set; }
        public decimal? Other_Expenses { get; set; }
        public decimal? Icms_St { get; set; }
        public decimal? Fcp_St { get; set; }
        public string Cfop { get; set; }
        public string Cst { get; set; }
    }
}
