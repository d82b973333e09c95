/*
 * Request body naming the transaction to cancel through its required id field.
 */
using Newtonsoft.Json;

namespace JalviVan.Fit.Classe.code.Integracoes.PayTef.Models
{
    public class CancelTransactionRequest
    {
        [JsonProperty("transactionCanceledId"), JsonRequired]
        public string TransactionCanceledId { get; set; }
    }
}
