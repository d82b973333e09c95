/*
 * Records one payment result: its identifiers, card and authorisation details, the receipt texts
 * for the customer and the establishment, the amount, instalments, status and timestamps, and, in
 * PedidoOriginal, the order it came from. AnoMesDiaTransacao is the only computed member.
 */
using System;

namespace JalviVan.Fit.Classe.code.Integracoes.S2Pay
{
    public class Pagamento
    {
        public Guid id { get; set; }
        public Guid IdFaturaPag { get; set; }
        public S2PayEnums.TpTransacaoPagamento TpTransacao { get; set; }
        public int TpComando { get; set; }
        public string IdTef { get; set; }
        public string CodNSU { get; set; }
        public string CodAut { get; set; }
        public DateTime DRetorno { get; set; }
        public string CodControle { get; set; }
        public string MsgOperador { get; set; }
        public string ViaCliente { get; set; }
        public string ViaEstabelecimento { get; set; }
        public int TpConfirmacao { get; set; }
        public string NumCartao { get; set; }
        public string Bandeira { get; set; }
        public string Rede { get; set; }
        public string Financiamento { get; set; }
        public decimal ValorPagamento { get; set; }
        public int ModPagamento { get; set; }
        public int QtdeParcelas { get; set; }
        public DateTime DTransacao { get; set; }
        /// <summary>
        /// Formats DTransacao as yyyyMMdd and parses it as an integer, so the time of day is
        /// dropped. Month 3 and day 5 give the digits 0305 after the four year digits, so a later
        /// day always gives a larger number.
        /// </summary>
        public int AnoMesDiaTransacao
        {
            get
            {
                return Convert.ToInt32(DTransacao.ToString("yyyyMMdd"));
            }
        }
        public S2PayEnums.IndStatusPagamento IndStatus { get; set; }
        public string ArqRetorno { get; set; }
        public Guid IdPinPad { get; set; }
        public DateTime DInsert { get; set; }
        public DateTime DUpdate { get; set; }

        //Agora vou adicionar o Pedido de Origem
        public ModelPedido.Pedido PedidoOriginal { get; set; }
    }
}
