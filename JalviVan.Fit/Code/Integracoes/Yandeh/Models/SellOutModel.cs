/*
 * Describes one sale and its items, posted to /sellout by SellOutService.Adicionar. Unlike
 * SellInModel, addition, discount, IPI and Frete are plain decimals, so they are sent as 0 when
 * unset, never null. Names pass through camel-casing as they stand: COO becomes coo, IPI becomes
 * ipi, and Nfe_Acess_Key becomes nfe_Acess_Key.
 */
using JalviVan.Fit.Code.Integracoes.Yandeh.Enums;
using System;
using System.Collections.Generic;

namespace JalviVan.Fit.Code.Integracoes.Yandeh.Models
{
    public class SellOutModel
    {
        public string Id { get; set; }
        public DateTime SellOut_TimeStamp { get; set; }
        public string Store_TaxPayer_Id { get; set; }
        public string Buyer_TaxPayer_Id { get; set; }
        public string CheckOut_Id { get; set; }
        public string Receipt_Number { get; set; }
        public string Receipt_Series_Number { get; set; }
        public string COO { get; set; }
        public string Nfe_Acess_Key { get; set; }
        public string Device_Id { get; set; }
        public string Seller_Id { get; set; }
        public decimal Sales_Addition { get; set; }
        public decimal Sales_Discount { get; set; }
        public decimal SubTotal { get; set; }      
        public EnumCancelationFlag Cancellation_Flag { get; set; }
        public EnumOperation Operation { get; set; }
        public EnumTransactionType Transaction_Type { get; set; }
        public List<SellOutItemModel> Items { get; set; }
        public decimal IPI { get; set; }
        public decimal Frete { get; set; }
        public string Tipo { get; set; }
        /// <summary>
        /// Payment uses SellPaymentInstallmentsModel, not the SellPaymentModel used for sell-in.
        /// </summary>
        public List<SellPaymentInstallmentsModel> Payment { get; set; }
    }
}
