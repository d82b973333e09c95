/*
 * Daily summed purchase total posted to /sellin/daily by SellInService. The response's
 * DailySellIn_Id is the only field read back.
 */
using System;

namespace JalviVan.Fit.Code.Integracoes.Yandeh.Models
{

    public class SellInDailyResponse
    {
        public string DailySellIn_Id { get; set; }
    }

    public class SellInDailyModel
    {
        public string DailySellIn_Id { get; set; }
        public DateTime Date { get; set; }
        public string Type { get; set; }
        public int Quantity { get; set; }
        public decimal Amount { get; set; }
    }
}
