/*
 * Describes a point-of-sale terminal: its identification data, the Guids of its pin pads, the
 * order in progress and the time of the last transaction. One settings object is kept per payment
 * integration.
 */
using System;
using System.Collections.Generic;

namespace JalviVan.Fit.Classe.code.Integracoes.S2Pay
{
    public class TerminalVenda
    {
        public Guid id { get; set; }
        public string Dominio { get; set; }
        public string Numero { get; set; }
        public string RazaoSocial { get; set; }
        public string Documento { get; set; }
        public string SerieHD { get; set; }
        public List<Guid> PinPads { get; set; }
        /// <summary>
        /// PedidoAtual is the same ModelPedido.Pedido type that Pagamento stores in PedidoOriginal.
        /// </summary>
        public ModelPedido.Pedido PedidoAtual { get; set; }
        public DateTime DhUltTransacao { get; set; }
        public string ChavePublica { get; set; }
        /// <summary>
        /// Each provider's settings are typed by that provider's own model class, such as
        /// ModelTokenMamba, ModelTokenPicPay or ModelSafraPay.
        /// </summary>
        public JalviVan.Fit.Classe.code.Integracoes.MercadoPago.ModelTokenMercadoPago MercadoPago {get;set; }
        public JalviVan.Fit.Classe.code.Integracoes.Mamba.ModelTokenMamba MambaToken { get; set; }
        public JalviVan.Fit.Classe.code.Integracoes.ModelosPicPay.ModelTokenPicPay PicPayToken { get; set; }
        public JalviVan.Fit.Classe.code.Integracoes.PenseBank.ModelPenseBank PenseBank { get; set; }
        public JalviVan.Fit.Classe.code.Integracoes.PayFace.ModelPayFace PayFace { get; set; }

        public JalviVan.Fit.Classe.code.Integracoes.SafraPay.ModelSafraPay SafraPay { get; set; }
        public string Url_QrCodeMercadoPago { get; set; }
    }
}
