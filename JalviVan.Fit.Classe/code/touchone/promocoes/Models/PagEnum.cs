/*
 * Gives each payment form a fixed integer code; the values skip 6–9, 14 and 20–89, so stored or
 * cast codes must match these exact numbers, not the members' order.
 */
namespace JalviVan.Fit.Classe.code.touchone.promocoes.Models
{
    /// <summary>
    /// Forma de pagamento (campo tPag da NF-e/NFC-e)
    /// </summary>
    public enum PagEnum
    {
        Dinheiro = 1,
        Cheque = 2,
        CartaoCredito = 3,
        CartaoDebito = 4,
        CreditoLoja = 5,
        ValeAlimentacao = 10,
        ValeRefeicao = 11,
        ValePresente = 12,
        ValeCombustivel = 13,
        BoletoBancario = 15,
        DepositoBancario = 16,
        Pix = 17,
        TransferenciaBancaria = 18,
        ProgramaFidelidade = 19,
        SemPagamento = 90,
        Outros = 99,
    }
}
