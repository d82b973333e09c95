/*
 * Connects the point of sale to Mercado Pago through the shared S2Pay gateway object held in
 * Configuracoes.ApiS2PayComunicacao, as one IPagamentoS2Pay implementation. Payment creation,
 * refund lookup, cancellation and payment search all go through that gateway. Most of them read
 * its RetNumero and RetTexto right after the call, so those reads must stay next to the call they
 * describe. Configuration state lives in ApiConfigurada and MotivoNaoConfiguracao. Autenticacao
 * resets it to unknown, and Registro_ValidarParametrosApi settles it by running
 * Registro_IniciarAutenticacao. CriarPreferencia uses that validation to retry once when the
 * gateway answers with a redirect status.
 */
using TorleRix;
using TorleRix.Util;
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Classe.code.clCaixa;
using static JalviVan.Fit.Classe.code.clConfiguracao;
using JalviVan.Fit.Classe.code.Integracoes.MercadoPago;
using JalviVan.Fit.Classe.code.Integracoes.S2Pay;
using static JalviVan.Fit.Classe.code.Integracoes.S2Pay.ModelPedido;
using static JalviVan.Fit.Classe.code.Integracoes.S2Pay.S2PayEnums;
using JalviVan.Fit.Code;
using JalviVan.Fit.Controls;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Windows.Documents;
using static JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados;

namespace JalviVan.Fit.Code.Integracoes.ModeloMercadoPago
{
    public class MercadoPagoIntegracao : IPagamentoS2Pay
    {
        /// <summary>
        /// These are static, so values set through the static properties are shared by every
        /// instance of this class.
        /// </summary>
        private static string clientId = "";
        private static string clientSecret = "";
        private static string redirectUrl;
        private static decimal marketPlaceFee = 0;


        /// <summary>
        /// These hold token data copied from the last object passed to Autenticacao and are exposed
        /// read-only through the properties below.
        /// </summary>
        private string tgCode;
        private string accessToken;
        private string refreshToken;
        private string userId;
        private string validadeToken;

        public static string ClientId { get => clientId; set => clientId = value; }
        public static string ClientSecret { get => clientSecret; set => clientSecret = value; }
        public static string RedirectUrl { get => redirectUrl; set => redirectUrl = value; }
        public static decimal MarketPlaceFee { get => marketPlaceFee; set => marketPlaceFee = value; }

        public string TgCode { get => tgCode; }
        public string AccessToken { get => accessToken; }
        public string RefreshToken { get => refreshToken; }
        public string UserId { get => userId; }
        public string ValidadeToken { get => validadeToken; }

        /// <summary>
        /// Null means no check has run since Autenticacao; true or false is the outcome of the last
        /// Registro_IniciarAutenticacao.
        /// </summary>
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
        /// Stores the token fields and then leaves the verdict open: ApiConfigurada becomes null
        /// and the result is false, so whether the API works is decided later by
        /// Registro_ValidarParametrosApi.
        /// </summary>
        public bool Autenticacao(dynamic Authorization)
        {
            // The dynamic argument must hold a ModelTokenMercadoPago; any other object fails this
            // cast at run time.
            ModelTokenMercadoPago objToken = (ModelTokenMercadoPago)Authorization;
            tgCode = objToken.TgCode;
            accessToken = objToken.Access_token;
            refreshToken = objToken.Refresh_token;
            userId = Converte.ParseString(objToken.User_id);
            validadeToken = objToken.ValidadeToken;
            MotivoNaoConfiguracao = "Verificação não executada";
            ApiConfigurada = null;
            return false;


        }

        /// <summary>
        /// Returns title, an empty subtitle and the message in that order, plus false; only the Pix
        /// type adds other banks' Pix apps to the message.
        /// </summary>
        public (List<Inline>, List<Inline>, List<Inline>, bool) DisplayName(S2PayEnums.TpTransacaoPagamento xTpTransacao, tpMod xTpMod, S2PayEnums.IndStatusPedido xIndStatusPedido)
        {
            List<Inline> xMensagem = new List<Inline>();
            List<Inline> xTit = new List<Inline>();
            List<Inline> xSubTit = new List<Inline>();

            xTit.Add(new Run("Mercado Pago"));
            if (xTpTransacao == TpTransacaoPagamento.Mercado_Pago_Pix)
                xMensagem.Add(new Run("Leia o código abaixo com o aplicativo do Mercado Pago,Mercado Livre ou Com o Pix de qualquer instituição bancaria"));
            else
                xMensagem.Add(new Run("Leia o código abaixo com o aplicativo do Mercado Pago ou Mercado Livre"));

            return (xTit, xSubTit, xMensagem, false);
        }

        public (string, string) RetornaMensagemDeCancelamento(TpTransacaoPagamento xTpTransacao, tpMod xTpMod)
        {
            return ("Mercado Pago", "A transação está pendente para pagamento no APP.\nCertifique-se de que o cliente não realizou o pagamento.\n\nO que deseja fazer?");
        }

        public (string, string, DateTime, bool, string) CriarPreferencia(Guid? xIdFaturaPag, TpTransacaoPagamento xTpTransacao, decimal xVPag, Delegate xExibir)
        {
            // This makes the redirect retry below happen at most once per call; every other path
            // through the loop body returns.
            bool TerminouVerificacao = false;
            do
            {
                int Erro = 0;
                string xRetTexto = "Preferência criada com sucesso";
                DateTime xdtExpirQrCode = DateTime.Now.AddMinutes(10);
                try
                {

                    // Every request is sent as Pix, whatever type the caller passed.
                    if (xTpTransacao != TpTransacaoPagamento.Mercado_Pago_Pix)
                        xTpTransacao = TpTransacaoPagamento.Mercado_Pago_Pix;

                    var api = Configuracoes.ApiS2PayComunicacao;
                    var payment = api.CriarPreferencia(xIdFaturaPag, S2PayEnums.TpTransacaoPedido.Pagamento, S2PayEnums.IndStatusPedido.Pendente, xTpTransacao);
                    var retNumero = api.RetNumero;
                    var retTexto = api.RetTexto;

                    // For example, when the first call gets 303 See Other and validation then
                    // reports the API configured, the flag is set and the loop sends the request
                    // again. If the second call also gets 303, the flag is already set, so control
                    // falls through to the RetNumero check instead of looping.
                    if (api.RetStatusCode == HttpStatusCode.SeeOther)
                    {
                        Registro_ValidarParametrosApi();
                        if (ApiConfigurada.Value)
                        {
                            if (TerminouVerificacao == false)
                            {
                                TerminouVerificacao = true;
                                continue;
                            }
                        }

                    }

                    // Only a RetNumero of exactly 1 ends here as a failure; any other value goes
                    // on to read the response.
                    if (retNumero == 1)
                    {
                        xRetTexto = retTexto;
                        Erro = retNumero;
                        return ("", "", DateTime.MinValue, false, xRetTexto);
                    }
                    // The gateway's expiry wins when present; otherwise the QR code is given ten
                    // minutes from the start of this attempt.
                    xdtExpirQrCode = payment.response.QrCodeExpiracao ?? xdtExpirQrCode;
                    // DynamicInvoke passes these five values positionally, so the delegate must
                    // take exactly this argument list in this order.
                    xExibir?.DynamicInvoke(QrCodeS2Pay.TpTela.Venda, xIdFaturaPag, xTpTransacao, payment.response.DadosQrCode, xdtExpirQrCode);

                    return (payment.response.QrCode, payment.response.DadosQrCode, xdtExpirQrCode, true, payment.retTexto);
                }
                catch (HttpListenerException HttpEx)
                {
                    // Network listener errors report their own message with no added hint.
                    Erro = 1;
                    xRetTexto = HttpEx.Message;

                }
                catch (Exception Ex)
                {
                    // An inner exception is taken as a connection problem, and its message gets
                    // the hint to check the internet connection.
                    if (Ex.InnerException != null)
                        xRetTexto = " " + Ex.InnerException.Message + " Verificar a conexão com a internet.";
                    else
                        xRetTexto = Ex.Message;

                    Erro = 1;
                }
                // Reached only after an exception; it returns the same empty, failed tuple as a
                // RetNumero of 1.
                return ("", "", DateTime.MinValue, false, xRetTexto);
            } while (true);
        }

        public (Pagamento, bool, bool, string) DevolucaoPagamento(Guid? xIdMov, Guid? xIdFaturaPag, TpTransacaoPagamento xTpTransacao, tpMod xTpMod, Delegate xOnApresentar)
        {
            try
            {
                var api = Configuracoes.ApiS2PayComunicacao;
                // Looks up the payment in the Estorno state for both the movement and the invoice;
                // nothing is sent to the gateway to start a refund.
                var xObjPagamento = api.ConsultarPagamentos(xIdMov, xIdFaturaPag, TpTransacaoPedido.Estorno);
                if (xObjPagamento == null || api.RetNumero != 0)
                    return (null, false, false, api.RetTexto);
                return (xObjPagamento, true, true, "Sucesso");
            }
            catch (Exception ex)
            {
                // A failed lookup reports failure with no payment and no refund action.
                return (null, false, false, ex.Message);
            }
        }

        public (string, bool, bool, string) EstornarPreferencia(Guid? xIdFaturaPag, TpTransacaoPagamento xTpTransacao, Delegate xOnApresentar)
        {
            try
            {
                if (xTpTransacao != TpTransacaoPagamento.Mercado_Pago_Pix)
                    xTpTransacao = TpTransacaoPagamento.Mercado_Pago_Pix;

                var api = Configuracoes.ApiS2PayComunicacao;
                // The boolean result is not used; the outcome shown to the caller is the gateway's
                // RetTexto.
                bool bResultado = api.CancelarPedidoAtual(xTpTransacao);

                // Every path returns an empty string, false and true; only the message differs,
                // coming from the gateway or from the exception.
                return ("", false, true, api.RetTexto);
            }
            catch (HttpRequestException httpEx)
            {
                return ("", false, true, httpEx.Message);
            }
            catch (Exception ex)
            {
                string xRetTexto = "";
                if (ex.InnerException != null)
                    xRetTexto = ex.InnerException.Message + " Verificar a conexão com a internet.";
                else
                    xRetTexto = ex.Message;

                return ("", false, true, xRetTexto);
            }
        }

        /// <returns>
        /// Done = Se o processo realizou com sucesso
        /// Sucesso = se a vinculação logou corretamente
        /// MsgErro = Descrição do erro
        /// </returns>
        public (bool, bool, string, string) Registro_IniciarAutenticacao(bool RealizarVinculacao = false, Delegate OnExibirS2Pay = null)
        {
            var api = Configuracoes.ApiS2PayComunicacao;
            // Item2 says whether linking the terminal succeeded; Item1 carries the response with
            // the Mercado Pago authorization address.
            var api_s2pay_response = api.VincularPDV();

            if (api_s2pay_response.Item2)
            {
                ApiConfigurada = true;
                // A pending authorization address means the account is not yet authorized, so the
                // result is false either way. With RealizarVinculacao the address is also opened
                // through Process.Start so the user can authorize it.
                if (!string.IsNullOrWhiteSpace(api_s2pay_response.Item1.response.MercadoPago.Url_Autorizacao))
                {
                    if (RealizarVinculacao)
                    {
                        System.Diagnostics.Process.Start(api_s2pay_response.Item1.response.MercadoPago.Url_Autorizacao);
                        ApiConfigurada = false;
                    }
                    else
                        ApiConfigurada = false;

                }
            }
            else
            {
                ApiConfigurada = false;
            }
            // The reason is read from Configuracoes.ApiMercadoLivre, not from this object. The
            // message is built even when the API is configured.
            var msg = "Não é possível fazer uma transação com o Mercado Pago. Motivo: " + Configuracoes.ApiMercadoLivre.MotivoNaoConfiguracao + "\n\nDeseja configurar a API agora?";
            return (ApiConfigurada.Value, true, "Mercado Pago", msg);
        }

        public bool Registro_ValidarParametrosApi()
        {
            // This calls with the default arguments, so validation never opens the authorization
            // address; it only records the outcome.
            var VerificaStatus = Registro_IniciarAutenticacao();

            ApiConfigurada = VerificaStatus.Item1;
            return ApiConfigurada.GetValueOrDefault();
        }

        public Pagamento BuscarPagamento(Guid idFaturaPag, Boolean Estorno)
        {
            var api = Configuracoes.ApiS2PayComunicacao;
            // The Estorno flag chooses whether the refund order or the payment order is looked up
            // for the invoice.
            var xTpTransacaoPedido = Estorno ? TpTransacaoPedido.Estorno : TpTransacaoPedido.Pagamento;
            var xObjPagamento = api.ConsultarPagamentos(null, idFaturaPag, xTpTransacaoPedido);
            if (xObjPagamento == null)
                return null;

            // An unset return date is filled with the current time so callers always get a real
            // date on a found payment.
            if (xObjPagamento.DRetorno == DateTime.MinValue)
                xObjPagamento.DRetorno = DateTime.Now;
            return xObjPagamento;
        }

        public void Registro_IniciaRetornaToken(ref TerminalVenda xTerminal, Loja_Configuracao xLojaConfig, Loja_Dados xLoja, Caixa_Config xCaixa)
        {

        }
    }
}
