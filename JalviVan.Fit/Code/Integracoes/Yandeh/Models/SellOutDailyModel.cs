/*
 * Daily summed sales total posted to /sellout/daily by SellOutService. Type is an EnumTp here, not
 * a string as in SellInDailyModel.
 */
namespace JalviVan.Fit.Code.Integracoes.Yandeh.Models
{
    public class SellOutDailyResponse
    {
        public string DailySellOut_Id { get; set; }
    }

    public class SellOutDailyModel
    {
        public string DailySellOut_Id { get; set; }
        public System.DateTime Date { get; set; }
        public EnumTp Type { get; set; }
        public int Quantity { get; set; }
        public decimal Amount { get; set; }
    }
}
