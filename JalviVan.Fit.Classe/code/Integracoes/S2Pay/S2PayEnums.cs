/*
 * Holds the enums shared by the order and payment models: which integration a payment used,
 * whether an order is a payment or a reversal, and the status sets for payments and orders.
 */
namespace JalviVan.Fit.Classe.code.Integracoes.S2Pay
{
    public class S2PayEnums
    {

        /// <summary>
        /// The values are explicit and skip 13 and 16, so casting either of those numbers gives a
        /// value with no named member.
        /// </summary>
        public enum TpTransacaoPagamento
        {
            Normal = 0,
            TEF = 1,
            Fidelidade = 2,
            S2Pay_PIX = 3,
            ZenlenexPos = 4,
            S2Pay = 5,
            ZenlenexVale = 6,
            Mamba = 7,
            Iti = 8,
            PicPay = 9,
            GrynCash = 10,
            MyCredit = 11,
            Mercado_Pago_Pix = 12,
            PenseBank_Pix = 14,
            PayFace = 15,
            Safrapay_Pix = 17,
            AliPay = 18,
            Bips = 19
        }

        public enum TpTransacaoPedido
        {
            Pagamento = 0,
            Estorno = 1
        }

        public enum IndStatusPagamento
        {
            EmAberto = 0,
            Confirmada = 1,
            Estornada = 2,
            ConfirmacaoPendente = 3,
            EstornoPendente = 4,
            EstornoAberto = 5,
            ConfirmacaoEstornoPendente = 6,
            Ignorado = 7
        }

        public enum IndStatusPedido
        {
            Pendente = 0,
            Processando = 1,
            Aprovado = 2,
            Cancelado = 3
        }
    }
}
