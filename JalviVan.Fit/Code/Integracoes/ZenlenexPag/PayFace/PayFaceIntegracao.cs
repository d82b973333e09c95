/*
 * Connects PayFace payments, which the customer confirms in an app, to the payment screen through
 * the shared S2Pay object in Configuracoes.ApiS2PayComunicacao. CriarPreferencia opens an order
 * without QR data. If it throws, it cancels the current PayFace order, and
 * RetornaMensagemDeCancelamento cancels that same order when asked. Lookup methods read RetNumero
 * and RetTexto from the shared object straight after each call. Registro_IniciaRetornaToken takes
 * the token, device id and communication URI from the register configuration. It checks each in
 * turn and stops at the first invalid one. Only when all pass does it write them into the
 * terminal's PayFace model.
 */
using Microsoft.Win32;
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Classe.code.clCaixa;
using static JalviVan.Fit.Classe.code.clConfiguracao;
using static JalviVan.Fit.Classe.code.clConfiguracao.DML;
using static JalviVan.Fit.Classe.code.clPagamento;
using JalviVan.Fit.Classe.code.Integracoes.S2Pay;
using static JalviVan.Fit.Classe.code.Integracoes.S2Pay.ModelPedido;
using JalviVan.Fit.Classe.code.Integracoes.PayFace;
using JalviVan.Fit.Controls;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Documents;

namespace JalviVan.Fit.Code.Integracoes.ZenlenexPag.PayFace
{
    public class PayFaceIntegracao : IPagamentoS2Pay
    {
        public bool? ApiConfigurada { get; private set; } = null;
        public string MotivoNaoConfiguracao { get; private set; }
        /// <summary>
        /// Sets ApiConfigurada to true and returns true; nothing is sent to the service.
        /// </summary>
        public bool Autenticacao(object Authorization)
        {
            ApiConfigurada = true;
            return true;
        }

        /// <summary>
        /// Returns (bold, body, pending, false) by position; the pending text tells the operator to
        /// wait for confirmation in the app.
        /// </summary>
        public (List<Inline>,
                List<Inline>,
                List<Inline>,
                bool)
            DisplayName(S2PayEnums.TpTransacaoPagamento xTpTransacao, Pagamento_Dados.tpMod xTpMod, S2PayEnums.IndStatusPedido xIndStatusPedido)
        {
            var txtPendente = new List<Inline>();
            var txtNegrito = new List<Inline>();
            var txtBody = new List<Inline>();

            txtNegrito.Add(new Run("PayFace"));
            txtBody.Add(new Run("Pagamento PayFace"));
            txtPendente.Add(new Run("Aguardando Confirmação do Pagamento via Aplicativo"));

            return (txtNegrito, txtBody, txtPendente, false);
        }

        /// <summary>
        /// Calling this cancels the current PayFace order as a side effect. The message says
        /// whether the payment service accepted the cancellation.
        /// </summary>
        public (string, String) RetornaMensagemDeCancelamento(S2PayEnums.TpTransacaoPagamento xTpTransacao, Pagamento_Dados.tpMod xTpMod)
        {
            var api = Configuracoes.ApiS2PayComunicacao;
            var cancelou = api.CancelarPedidoAtual(S2PayEnums.TpTransacaoPagamento.PayFace);
            return ("Cancelamento de Pedido", cancelou ? "O pedido foi cancelado com sucesso" : "Não foi possível cancelar o pedido. " + api.RetTexto);
        }

        /// <summary>
        /// Unlike the QR code providers, the success result carries null for both code strings,
        /// because the customer pays through the app. Callers must not assume the codes are
        /// present.
        /// </summary>
        public (string,
                string,
                DateTime,
                bool,
                string)
            CriarPreferencia(Guid? xIdFaturaPag, S2PayEnums.TpTransacaoPagamento xTpTransacao, decimal xVPag, Delegate xExibir)
        {
            S2Pay api = Configuracoes.ApiS2PayComunicacao;
            try
            {
                // The order type is always ZENLENEX_PAG_PAY_FACE_QR_CODE. Any exception cancels
                // the current order before it is rethrown, so a half-opened order is not left
                // pending.
                var pedido = api.CriarPreferencia(xIdFaturaPag, S2PayEnums.TpTransacaoPedido.Pagamento,
                    S2PayEnums.IndStatusPedido.Processando, S2PayEnums.TpTransacaoPagamento.PayFace);
                // A nonzero RetNumero returns the error without calling CancelarPedidoAtual; only
                // an exception triggers the cancellation below.
                if (api.RetNumero != 0)
                    return ("", "", DateTime.MinValue, false, api.RetTexto);

                // The display delegate gets three arguments here, including the caller's
                // xTpTransacao rather than a fixed PayFace value. A delegate expecting the
                // five-argument QR form would make DynamicInvoke throw, which the catch turns into
                // a cancellation.
                DateTime expData = DateTime.Now.AddMinutes(10);
                xExibir?.DynamicInvoke(QrCodeS2Pay.TpTela.Venda, xIdFaturaPag, xTpTransacao);
                return (null, null, expData, true, "Sucesso");
            }
            catch (Exception ex)
            {
                api.CancelarPedidoAtual(S2PayEnums.TpTransacaoPagamento.PayFace);
                throw ex;
            }
        }

        /// <summary>
        /// Looks up the refund-type record for the invoice and returns it on both paths; the two
        /// flags are true only when RetNumero is 0.
        /// </summary>
        public (Pagamento, bool, bool, string) DevolucaoPagamento(Guid? xIdMov, Guid? xIdFaturaPag, S2PayEnums.TpTransacaoPagamento xTpTransacao, Pagamento_Dados.tpMod xTpMod, Delegate xOnApresentar)
        {
            S2Pay api = Configuracoes.ApiS2PayComunicacao;
            var pagamento = api.ConsultarPagamentos(null, xIdFaturaPag, S2PayEnums.TpTransacaoPedido.Estorno);
            int cRetNumero = api.RetNumero;
            string cRetTexto = api.RetTexto;


            if (cRetNumero == 0)
                return (pagamento, true, true, cRetTexto);
            else
                return (pagamento, false, false, cRetTexto);

        }

        /// <summary>
        /// Success returns the refund record's ArqRetorno; failure returns an empty string with the
        /// service's text.
        /// </summary>
        public (string, bool, bool, string) EstornarPreferencia(Guid? xIdFaturaPag, S2PayEnums.TpTransacaoPagamento xTpTransacao, Delegate xOnApresentar)
        {
            S2Pay api = Configuracoes.ApiS2PayComunicacao;
            var pagamento = api.ConsultarPagamentos(null, xIdFaturaPag, S2PayEnums.TpTransacaoPedido.Estorno);
            int cRetNumero = api.RetNumero;
            string cRetTexto = api.RetTexto;


            if (cRetNumero == 0)
                return (pagamento.ArqRetorno, true, true, cRetTexto);
            else
                return ("", false, false, cRetTexto);

        }

        /// <summary>
        /// Estorno chooses between refund and payment records for the invoice; the first argument
        /// is always null.
        /// </summary>
        public Pagamento BuscarPagamento(Guid idFaturaPag, bool Estorno)
        {
            S2Pay api = Configuracoes.ApiS2PayComunicacao;
            var tpTransacao = Estorno ? S2PayEnums.TpTransacaoPedido.Estorno : S2PayEnums.TpTransacaoPedido.Pagamento;
            return api.ConsultarPagamentos(null, idFaturaPag, tpTransacao);
        }


        //--------------------------------Métodos finais---------------------------

        public (bool, bool, string, string) Registro_IniciarAutenticacao(bool RealizarVinculacao = false, Delegate OnExibirS2Pay = null)
        {
            // Configuration state is copied from the shared object after it authenticates, with
            // null treated as false.
            Configuracoes.ApiS2PayComunicacao.Registro_IniciarAutenticacao();
            ApiConfigurada = true;
            if (!Configuracoes.ApiS2PayComunicacao.ApiConfigurada.HasValue ||
                !Configuracoes.ApiS2PayComunicacao.ApiConfigurada.Value)
                ApiConfigurada = false;

            MotivoNaoConfiguracao = Configuracoes.ApiS2PayComunicacao.MotivoNaoConfiguracao;


            // The second element is always false; the message includes MotivoNaoConfiguracao and
            // only means something when the first element is false.
            return (ApiConfigurada.Value, /* <-- RETORNO */
                    false,/* <-- RETORNO */
                    "PayFace",
                    $"Não é possível fazer uma transação com o PayFace. Motivo: {MotivoNaoConfiguracao}");
        }
        public bool Registro_ValidarParametrosApi()
        {
            // The result is the first element just returned, since ApiConfigurada cannot be null
            // after that call.
            var m = Registro_IniciarAutenticacao(false);
            ApiConfigurada = m.Item1;

            return ApiConfigurada.GetValueOrDefault();
        }
        public void Registro_IniciaRetornaToken(ref TerminalVenda xTerminal, Loja_Configuracao xLojaConfig, Loja_Dados xLoja, Caixa_Config caixaConfig)
        {
            // All three values come from the register's Caixa_Config, not the store configuration.
            // The value under BARQUEIRO_TOKEN_SECRETO is used as the communication URI. Each
            // VConfig read follows its own lookup.
            caixaConfig.Registro_LocalizarCod(AppConfigGetEnums.CAIXA.BARQUEIRO_TOKEN_ID);
            string xToken = caixaConfig.VConfig;
            caixaConfig.Registro_LocalizarCod(AppConfigGetEnums.CAIXA.ALIAS);
            string xAlias = caixaConfig.VConfig;
            caixaConfig.Registro_LocalizarCod(AppConfigGetEnums.CAIXA.BARQUEIRO_TOKEN_SECRETO);
            string xUri = caixaConfig.VConfig;

            // Validation stops at the first problem, in the order token, alias (reported as
            // DeviceId), then URI. On failure the terminal is left unchanged.
            if (string.IsNullOrWhiteSpace(xToken))
            {
                ApiConfigurada = false;
                MotivoNaoConfiguracao = $"Token PayFace não foi configurado corretamente";
            }
            else if (string.IsNullOrWhiteSpace(xAlias))
            {
                ApiConfigurada = false;
                MotivoNaoConfiguracao = $"DeviceId PayFace não foi configurado corretamente";
            }
            else
            {
                try
                {
                    // ************* VALIDAÇÂO DA URL DE COMUNICAÇÃO *************************//
                    if (string.IsNullOrWhiteSpace(xUri))
                    {
                        ApiConfigurada = false;
                        MotivoNaoConfiguracao = $"Uri de comunicação PayFace esta invalida";
                        return;
                    }
                    // The Uri constructor throws on a value it cannot parse as an absolute URI,
                    // such as a bare host name with no scheme. The catch then marks the API
                    // unconfigured and returns, so the terminal is never updated with an unusable
                    // address.
                    Uri validaUri = new Uri(xUri);
                    // ************* VALIDAÇÂO DA URL DE COMUNICAÇÃO *************************//
                }
                catch { ApiConfigurada = false;
                    MotivoNaoConfiguracao = $"Uri de comunicação PayFace esta invalida";
                    return;
                }

                // Creates the PayFace model on first use; otherwise it overwrites only the fields
                // that differ. Success here does not set ApiConfigurada to true.
                if (xTerminal.PayFace == null)
                {
                    xTerminal.PayFace = new ModelPayFace
                    {
                        PayFaceDeviceId = xAlias,
                        PayFaceToken = xToken,
                        UriComunicacao = xUri
                    };
                }
                else
                {
                    if (xTerminal.PayFace.PayFaceDeviceId != xAlias)
                        xTerminal.PayFace.PayFaceDeviceId = xAlias;
                    if (xTerminal.PayFace.PayFaceToken != xToken)
                        xTerminal.PayFace.PayFaceToken = xToken;
                    if (xTerminal.PayFace.UriComunicacao != xUri)
                        xTerminal.PayFace.UriComunicacao = xUri;

                }
            }


        }
    }
}
