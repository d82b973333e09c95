/*
 * Data carrier for one payment entry in a settlement: method id, transaction type and name,
 * document and history text, the amounts, and the card transaction data in Tef.
 */
namespace JalviVan.Fit.Code.Models
{
    public class BaixaPagamento
    {
        public int IdFPag { get; set; }
        public int TpTransacao { get; set; }
        public string DescFPag { get; set; }
        public string NumDoc { get; set; }
        public string Historico { get; set; }
        public decimal Valor { get; set; }
        public decimal VTotal { get; set; }
        public decimal VDescAcresc { get; set; }
        public decimal VJuros { get; set; }
        public Classe.code.clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs Tef { get; set; }
    }
}
