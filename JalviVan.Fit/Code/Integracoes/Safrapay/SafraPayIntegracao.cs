/*
 * Connects Safrapay PIX payments to the payment screen through the shared S2Pay object in
 * Configuracoes.ApiS2PayComunicacao. CriarPreferencia opens an order and shows its QR code through
 * a caller delegate, using the service's own expiry when it sends one. Refunds cannot be started
 * from here: DevolucaoPagamento always throws with instructions. EstornarPreferencia and
 * BuscarPagamento only look up records. Registro_IniciaRetornaToken needs both a merchant token
 * and a merchant id from the store configuration before it fills the terminal's SafraPay model.
 * Registro_IniciarAutenticacao mirrors the shared object's configuration state into
 * ApiConfigurada.
 */
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Classe.code.clCaixa;
using static JalviVan.Fit.Classe.code.clConfiguracao;
using static JalviVan.Fit.Classe.code.clConfiguracao.DML;
using static JalviVan.Fit.Classe.code.clPagamento;
using JalviVan.Fit.Classe.code.Integracoes.S2Pay;
using static JalviVan.Fit.Classe.code.Integracoes.S2Pay.ModelPedido;
using JalviVan.Fit.Classe.code.Integracoes.SafraPay;
using JalviVan.Fit.Controls;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Documents;

namespace JalviVan.Fit.Code.Integracoes.Safrapay
{
    public class SafraPayIntegracao : IPagamentoS2Pay
    {
        public bool? ApiConfigurada { get; private set; } = null;
        public string MotivoNaoConfiguracao { get; private set; }
        /// <summary>
        /// Sets ApiConfigurada to true and returns true without calling the service.
        /// </summary>
        public bool Autenticacao(object Authorization)
        {
            ApiConfigurada = true;
            return true;
        }
        /// <summary>
        /// Lists are returned as (bold, body, pending, false); callers rely on that position order,
        /// not on the declaration order below.
        /// </summary>
        public (List<Inline>,
                List<Inline>,
                List<Inline>,
                bool)
            DisplayName(S2PayEnums.TpTransacaoPagamento xTpTransacao, Pagamento_Dados.tpMod xTpMod, S2PayEnums.IndStatusPedido xIndStatusPedido)
        {
            var txtPendente = new List<Inline>();
            var txtNegrito= new List<Inline>();
            var txtBody= new List<Inline>();

            txtNegrito.Add(new Run("SafraPay"));
            txtPendente.Add(new Run("Leia o QRCode abaixo para pagar com Pix"));
                        
            txtBody.Add(new Run("TESTES FULANO"));

            return (txtNegrito, txtBody, txtPendente, false);

        }

        public (string, String) RetornaMensagemDeCancelamento(S2PayEnums.TpTransacaoPagamento xTpTransacao, Pagamento_Dados.tpMod xTpMod)
        {
            return ("SafraPay", $"A transação está pendente para pagamento.\nCertifique-se de que o cliente não realizou o pagamento.\n\nO que deseja fazer?");
        }



        /// <summary>
        /// The order is always opened as a Safrapay_Pix sale whatever xTpTransacao says, and xVPag
        /// is not passed on. Any nonzero RetNumero means failure; the error text is returned with
        /// empty codes and DateTime.MinValue as expiry.
        /// </summary>
        public (string,
                string,
                DateTime,
                bool,
                string) 
            CriarPreferencia(Guid? xIdFaturaPag, S2PayEnums.TpTransacaoPagamento xTpTransacao, decimal xVPag, Delegate xExibir)
        {            
            S2Pay api = Configuracoes.ApiS2PayComunicacao;
            var pedido = api.CriarPreferencia(xIdFaturaPag, S2PayEnums.TpTransacaoPedido.Pagamento, S2PayEnums.IndStatusPedido.Processando, S2PayEnums.TpTransacaoPagamento.Safrapay_Pix);

            if (api.RetNumero != 0)
                return ("", "", DateTime.MinValue, false, api.RetTexto);

            // Starts from ten minutes after the local clock and keeps that only when
            // QrCodeExpiracao is null. For example, a response with no expiry yields now plus ten
            // minutes, while a response that carries an expiry replaces it outright.
            DateTime expData = DateTime.Now.AddMinutes(10);
            expData = pedido.response.QrCodeExpiracao ?? expData;
            // The delegate must accept these five arguments in this order, or DynamicInvoke throws
            // after the order has already been created.
            xExibir?.DynamicInvoke(QrCodeS2Pay.TpTela.Venda, xIdFaturaPag, S2PayEnums.TpTransacaoPagamento.Safrapay_Pix, pedido.response.DadosQrCode, expData);            
            return (pedido.response.QrCode, pedido.response.DadosQrCode, expData,true, "Sucesso");
        }

       

        /// <summary>
        /// Always throws, so callers must catch it; the message text, with its leading and trailing
        /// line breaks, is what the operator sees.
        /// </summary>
        public (Pagamento, bool, bool, string) DevolucaoPagamento(Guid? xIdMov, Guid? xIdFaturaPag, S2PayEnums.TpTransacaoPagamento xTpTransacao, Pagamento_Dados.tpMod xTpMod, Delegate xOnApresentar)
        {
            throw new Exception("\n \nNão é possível estornar o Pix Safrapay por meio da aplicação.\n" +
                      "Utilize a opção de Estorno Manual(IGNORAR) ao lado do botão Estornar Transação.\n \n" +
                      "Para realizar o estorno acesse o portal do lojista: portal.safrapay.com.br\n");

        }

        /// <summary>
        /// Looks up the refund-type record; RetNumero 0 returns its ArqRetorno with both flags
        /// true, anything else an empty string, both flags false and the service text.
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
        /// Estorno true selects refund records, false selects payment records; the first lookup
        /// argument is always null.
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
            // The shared object authenticates first; a null or false ApiConfigurada there becomes
            // false here.
            Configuracoes.ApiS2PayComunicacao.Registro_IniciarAutenticacao();
            ApiConfigurada = true;
            if (!Configuracoes.ApiS2PayComunicacao.ApiConfigurada.HasValue ||
                !Configuracoes.ApiS2PayComunicacao.ApiConfigurada.Value)
                ApiConfigurada = false;

            MotivoNaoConfiguracao = Configuracoes.ApiS2PayComunicacao.MotivoNaoConfiguracao;

            // Second element is always false; the fourth is built from MotivoNaoConfiguracao
            // whether or not the API is configured.
            return (ApiConfigurada.Value, /* <-- RETORNO */
                    false,/* <-- RETORNO */
                    "SafraPay",
                    $"Não é possível fazer uma transação com o SafraPay. Motivo: {MotivoNaoConfiguracao}");
        }
        public bool Registro_ValidarParametrosApi()
        {
            // ApiConfigurada was just set by Registro_IniciarAutenticacao, so GetValueOrDefault
            // returns that method's first element.
            var m = Registro_IniciarAutenticacao(false);
            ApiConfigurada = m.Item1;

            return ApiConfigurada.GetValueOrDefault();
        }
        public void Registro_IniciaRetornaToken(ref TerminalVenda xTerminal, Loja_Configuracao xLojaConfig, Loja_Dados xLoja, Caixa_Config xCaixa)
        {
            // VConfig is read straight after each Registro_LocalizarCod call and taken as the
            // value of the key just looked up, so each read must stay paired with its lookup.
            xLojaConfig.Registro_LocalizarCod(AppConfigGetEnums.EXEC_DC.TokenSafraPay);
            string xToken = xLojaConfig.VConfig;

            xLojaConfig.Registro_LocalizarCod(AppConfigGetEnums.EXEC_DC.SafraPayId);
            string xSaferPayId = xLojaConfig.VConfig;

            // Checks run from both missing to each one missing, so the reason names exactly what
            // is blank. Example: token set and id blank skips the first two branches and reports
            // only the id. Failing branches never touch the terminal, and success does not set
            // ApiConfigurada to true.
            if (string.IsNullOrWhiteSpace(xToken) && string.IsNullOrWhiteSpace(xSaferPayId))
            {
                ApiConfigurada = false;
                MotivoNaoConfiguracao = $"API Não Configurada, SafraPay Token e SafraPay ID estão Inválidos";
            }
            else if (string.IsNullOrWhiteSpace(xToken))
            {
                ApiConfigurada = false;
                MotivoNaoConfiguracao = $"API Não Configurada, SafraPay Token Inválido";
            }
            else if (string.IsNullOrWhiteSpace(xSaferPayId))
            {
                ApiConfigurada = false;
                MotivoNaoConfiguracao = $"API Não Configurada, SafraPay ID Inválido";
            }
            else if (xTerminal.SafraPay == null)
            {
                xTerminal.SafraPay = new ModelSafraPay();
                xTerminal.SafraPay.SafraMerchantToken = xToken;
                xTerminal.SafraPay.SafraMerchantId = xSaferPayId;
            }
            else
            {
                // Reads both keys again and overwrites only the terminal fields whose value
                // differs from the stored setting.
                xLojaConfig.Registro_LocalizarCod(AppConfigGetEnums.EXEC_DC.TokenSafraPay);
                string token = xLojaConfig.VConfig;

                xLojaConfig.Registro_LocalizarCod(AppConfigGetEnums.EXEC_DC.SafraPayId);
                string safraId = xLojaConfig.VConfig;

                if (xTerminal.SafraPay.SafraMerchantToken != token)
                    xTerminal.SafraPay.SafraMerchantToken = token;
                if (xTerminal.SafraPay.SafraMerchantId != safraId)
                    xTerminal.SafraPay.SafraMerchantId = safraId;
            }
        }
        
    }
}
