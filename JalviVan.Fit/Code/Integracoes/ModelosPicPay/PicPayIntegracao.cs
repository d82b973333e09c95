/*
 * Connects the point of sale to PicPay through the same shared S2Pay gateway object, as another
 * IPagamentoS2Pay implementation. Payment creation, refund lookup, cancellation and search all
 * call the gateway and treat a RetNumero of 0 as success. Configuration state in ApiConfigurada
 * and MotivoNaoConfiguracao is copied from the gateway in Registro_IniciarAutenticacao.
 * Registro_IniciaRetornaToken checks the store configuration entries 1204 and 1205 and copies them
 * into the terminal's PicPay token object.
 */
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Classe.code.clCaixa;
using static JalviVan.Fit.Classe.code.clConfiguracao;
using JalviVan.Fit.Classe.code.Integracoes.MercadoPago;
using JalviVan.Fit.Classe.code.Integracoes.S2Pay;
using static JalviVan.Fit.Classe.code.Integracoes.S2Pay.ModelPedido;
using JalviVan.Fit.Classe.code.Integracoes.ModelosPicPay;
using static JalviVan.Fit.Classe.code.Integracoes.S2Pay.S2PayEnums;
using JalviVan.Fit.Code;
using JalviVan.Fit.Controls;
using System;
using System.Collections.Generic;
using System.Windows.Documents;
using static JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados;

namespace JalviVan.Fit.Code.Integracoes.ModelosPicPay
{
    public class PicPayIntegracao : IPagamentoS2Pay
    {
        public bool? ApiConfigurada
        {
            get;
            private set;
        }

        public string MotivoNaoConfiguracao
        {
            get;
            private set;
        }

        /// <summary>
        /// Ignores the argument and marks the API configured unconditionally.
        /// </summary>
        public bool Autenticacao(dynamic Authorization)
        {
            ApiConfigurada = true;
            return true;
        }

        public (List<Inline>, List<Inline>, List<Inline>, bool) DisplayName(S2PayEnums.TpTransacaoPagamento xTpTransacao, tpMod xTpMod, S2PayEnums.IndStatusPedido xIndStatusPedido)
        {
            List<Inline> xMensagem = new List<Inline>();
            List<Inline> xTit = new List<Inline>();
            List<Inline> xSubTit = new List<Inline>();

            xTit.Add(new Run("PicPay"));
            xMensagem.Add(new Run("Leia com o aplicativo do PicPay o Código Abaixo"));

            return (xTit, xSubTit, xMensagem, false);
        }

        public (string, string) RetornaMensagemDeCancelamento(TpTransacaoPagamento xTpTransacao, tpMod xTpMod)
        {
            return ("PicPay", "A transação está pendente para pagamento no APP\nCertifique-se de que o cliente não realizou o pagamento.\n\nO que deseja fazer?");
        }

        /// <summary>
        /// xVPag and xTpTransacao are not passed on; the gateway request always uses the PicPay
        /// transaction type and the Pagamento/Pendente order state.
        /// </summary>
        public (string, string, DateTime, bool, string) CriarPreferencia(Guid? xIdFaturaPag, TpTransacaoPagamento xTpTransacao, decimal xVPag, Delegate xExibir)
        {
            var api = Configuracoes.ApiS2PayComunicacao;
            var payment = api.CriarPreferencia(xIdFaturaPag, S2PayEnums.TpTransacaoPedido.Pagamento, S2PayEnums.IndStatusPedido.Pendente, TpTransacaoPagamento.PicPay);

            // Any nonzero RetNumero is a failure here, with the gateway's text as the message.
            if (api.RetNumero != 0)
                return ("", "", DateTime.MinValue, false, api.RetTexto);

            // The gateway's expiry wins when present; otherwise the QR code lasts ten minutes from
            // now.
            DateTime xdtExpirQrCode = DateTime.Now.AddMinutes(10);
            xdtExpirQrCode = payment.response.QrCodeExpiracao ?? xdtExpirQrCode;
            // The delegate receives these five values positionally, in this order.
            xExibir?.DynamicInvoke(QrCodeS2Pay.TpTela.Venda, xIdFaturaPag, TpTransacaoPagamento.PicPay, payment.response.DadosQrCode, xdtExpirQrCode);


            return (payment.response.QrCode, payment.response.DadosQrCode, xdtExpirQrCode, true, "Sucesso");
        }

        public (Pagamento, bool, bool, string) DevolucaoPagamento(Guid? xIdMov, Guid? xIdFaturaPag, TpTransacaoPagamento xTpTransacao, tpMod xTpMod, Delegate xOnApresentar)
        {
            var api = Configuracoes.ApiS2PayComunicacao;
            // A refund here only queries the gateway for a payment in the Estorno state; no
            // refund request is sent from this method.
            var xObjPagamento = api.ConsultarPagamentos(null, xIdFaturaPag, TpTransacaoPedido.Estorno);
            var retNumero = api.RetNumero;
            var retTexto = api.RetTexto;
            if (retNumero == 0)
                return (xObjPagamento, true, true, retTexto);
            // On failure the looked-up object is still returned, possibly null, with both flags
            // false.
            return (xObjPagamento, false, false, retTexto);
        }

        public (string, bool, bool, string) EstornarPreferencia(Guid? xIdFaturaPag, TpTransacaoPagamento xTpTransacao, Delegate xOnApresentar)
        {
            var api = Configuracoes.ApiS2PayComunicacao;
            // Cancelling queries the refund order of the invoice and hands back its ArqRetorno on
            // success, or an empty string with false flags otherwise.
            var xObjPagamento = api.ConsultarPagamentos(null, xIdFaturaPag, TpTransacaoPedido.Estorno);
            var retNumero = api.RetNumero;
            var retTexto = api.RetTexto;
            if (retNumero == 0)
                return (xObjPagamento.ArqRetorno, true, true, retTexto);
            return ("", false, false, retTexto);
        }

        public Pagamento BuscarPagamento(Guid idFaturaPag, Boolean Estorno)
        {
            var api = Configuracoes.ApiS2PayComunicacao;
            var xTpTransacaoPedido = Estorno ? TpTransacaoPedido.Estorno : TpTransacaoPedido.Pagamento;
            // Unlike the Mercado Pago version, a null result or an unset return date is passed
            // through unchanged.
            return api.ConsultarPagamentos(null, idFaturaPag, xTpTransacaoPedido);
        }

        /// <returns>
        /// Done = Se a configuração ja foi realizada
        /// Sucesso = se a vinculação logou corretamente
        /// MsgErro = Descrição do erro
        /// </returns>
        public (bool, bool, string, string) Registro_IniciarAutenticacao(bool RealizarVinculacao = false, Delegate OnExibirS2Pay = null)
        {
            // The gateway's own check runs first, and this object then mirrors its state.
            Configuracoes.ApiS2PayComunicacao.Registro_IniciarAutenticacao();

            ApiConfigurada = true;
            // A null gateway state counts as not configured, so ApiConfigurada always ends up true
            // or false.
            if (!Configuracoes.ApiS2PayComunicacao.ApiConfigurada.HasValue || !Configuracoes.ApiS2PayComunicacao.ApiConfigurada.Value)
                ApiConfigurada = false;
            MotivoNaoConfiguracao = Configuracoes.ApiS2PayComunicacao.MotivoNaoConfiguracao;
            var msg = "Não é possível fazer uma transação com o PicPay. Motivo: " + MotivoNaoConfiguracao;
            // The second item is always false here.
            return (ApiConfigurada.Value, false, "PicPay", msg);
        }

        public bool Registro_ValidarParametrosApi()
        {
            var VerificaStatus = Registro_IniciarAutenticacao();

            ApiConfigurada = VerificaStatus.Item1;
            return ApiConfigurada.GetValueOrDefault();
        }

        public void Registro_IniciaRetornaToken(ref TerminalVenda xTerminal, Loja_Configuracao xLojaConfig, Loja_Dados xLoja, Caixa_Config xCaixa)
        {
            // Each VConfig read follows its own Registro_LocalizarCod call, so the value taken
            // belongs to the code looked up just before it.
            xLojaConfig.Registro_LocalizarCod(1204);
            var PicPayToken = xLojaConfig.VConfig;
            xLojaConfig.Registro_LocalizarCod(1205);
            var PicPaySellerToken = xLojaConfig.VConfig;


            // For example, a set PicPayToken with a blank PicPaySellerToken skips the first two
            // branches and records the seller-token message. None of these branches sets
            // ApiConfigurada to true.
            if (string.IsNullOrWhiteSpace(PicPayToken) && string.IsNullOrWhiteSpace(PicPaySellerToken))
            {
                ApiConfigurada = false;
                MotivoNaoConfiguracao = "Api nao Configurada, PicPay Token e Seller Token esta Invalido";
            }
            else if (string.IsNullOrWhiteSpace(PicPayToken))
            {
                ApiConfigurada = false;
                MotivoNaoConfiguracao = "Api nao Configurada, PicPay Token esta Invalido";
            }
            else if (string.IsNullOrWhiteSpace(PicPaySellerToken))
            {
                ApiConfigurada = false;
                MotivoNaoConfiguracao = "Api nao Configurada, Seller Token esta Invalido";
            }
            else if (xTerminal.PicPayToken == null)
            {
                if (string.IsNullOrWhiteSpace(PicPayToken))
                    xTerminal.PicPayToken = null;
                else
                {
                    // A blank seller token is stored as "XXX" instead of an empty value.
                    xTerminal.PicPayToken = new ModelTokenPicPay()
                    {
                        xPicPayToken = PicPayToken,
                        xSellerToken = string.IsNullOrWhiteSpace(PicPaySellerToken) ? "XXX" : PicPaySellerToken
                    };
                }
            }
            else
            {
                // Both entries are read again, and a terminal field is overwritten only when it
                // differs from the stored value.
                xLojaConfig.Registro_LocalizarCod(1204);
                var tt = xLojaConfig.VConfig;
                xLojaConfig.Registro_LocalizarCod(1205);
                var st = xLojaConfig.VConfig;
                if (xTerminal.PicPayToken.xPicPayToken != tt) xTerminal.PicPayToken.xPicPayToken = tt;
                if (xTerminal.PicPayToken.xSellerToken != st) xTerminal.PicPayToken.xSellerToken = st;
            }
        }
    }
}
