/*
 * Connects PenseBank PIX payments to the payment screen by passing each service call to the shared
 * S2Pay object in Configuracoes.ApiS2PayComunicacao. CriarPreferencia opens an order and shows its
 * QR code through a caller-supplied delegate. The lookup methods read RetNumero and RetTexto from
 * that shared object right after each call and treat them as that call's outcome. ApiConfigurada
 * and MotivoNaoConfiguracao hold the configuration state. Registro_IniciarAutenticacao copies them
 * from the shared object, and Registro_IniciaRetornaToken can set them to not configured from the
 * store's token.
 */
using Microsoft.Win32;
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Classe.code.clCaixa;
using static JalviVan.Fit.Classe.code.clConfiguracao;
using static JalviVan.Fit.Classe.code.clConfiguracao.DML;
using static JalviVan.Fit.Classe.code.clPagamento;
using JalviVan.Fit.Classe.code.Integracoes.S2Pay;
using static JalviVan.Fit.Classe.code.Integracoes.S2Pay.ModelPedido;
using JalviVan.Fit.Classe.code.Integracoes.PenseBank;
using JalviVan.Fit.Controls;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Documents;

namespace JalviVan.Fit.Code.Integracoes.PenseBank
{
    public class PenseBankIntegracao : IPagamentoS2Pay
    {
        public bool? ApiConfigurada { get; private set; } = null;
        public string MotivoNaoConfiguracao { get; private set; }
        /// <summary>
        /// Marks the API as configured and returns true without contacting the service.
        /// </summary>
        public bool Autenticacao(object Authorization)
        {
            ApiConfigurada = true;
            return true;
        }

        /// <summary>
        /// The tuple is returned as (bold, body, pending, false), not in the order the lists are
        /// declared, so callers read it by position; the body list stays empty here.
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

            txtNegrito.Add(new Run("PenseBank"));
            txtPendente.Add(new Run("Leia com o aplicativo de qualquer istituição bancario para pamento via PIX"));
            
            return (txtNegrito, txtBody, txtPendente, false);
        }

        /// <summary>
        /// Fixed title and prompt asking the operator to make sure the customer has not paid; no
        /// service call is made.
        /// </summary>
        public (string, String) RetornaMensagemDeCancelamento(S2PayEnums.TpTransacaoPagamento xTpTransacao, Pagamento_Dados.tpMod xTpMod)
        {
            return ("PenseBank", $"A transação está pendente para pagamento.\nCertifique-se de que o cliente não realizou o pagamento.\n\nO que deseja fazer?");
        }

        public (string,
                string,
                DateTime,
                bool,
                string)
            CriarPreferencia(Guid? xIdFaturaPag, S2PayEnums.TpTransacaoPagamento xTpTransacao, decimal xVPag, Delegate xExibir)
        {
            S2Pay api = Configuracoes.ApiS2PayComunicacao;
            // The order is always opened as PenseBank_Pix, whatever xTpTransacao says. The amount is
            // not passed on.
            var pedido = api.CriarPreferencia(xIdFaturaPag, S2PayEnums.TpTransacaoPedido.Pagamento, S2PayEnums.IndStatusPedido.Processando, S2PayEnums.TpTransacaoPagamento.PenseBank_Pix);

            // A nonzero RetNumero means the order failed: the result carries empty codes,
            // DateTime.MinValue, false and the service's error text.
            if (api.RetNumero != 0)
                return ("", "", DateTime.MinValue, false, api.RetTexto);

            // The expiry is always ten minutes after the local clock. DynamicInvoke passes these
            // five arguments in this order and throws if the delegate's signature differs; a null
            // delegate skips the display but the QR data is still returned.
            DateTime expData = DateTime.Now.AddMinutes(10);
            xExibir?.DynamicInvoke(QrCodeS2Pay.TpTela.Venda, xIdFaturaPag, S2PayEnums.TpTransacaoPagamento.PenseBank_Pix, pedido.response.DadosQrCode, expData);
            return (pedido.response.QrCode, pedido.response.DadosQrCode, expData,true, "Sucesso");
        }

        /// <summary>
        /// Looks up the refund-type record for the invoice; the found Pagamento is returned on both
        /// paths, with both flags true only when RetNumero is 0.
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
        /// Same lookup as DevolucaoPagamento, but success returns the record's ArqRetorno text and
        /// failure an empty string.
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

        public Pagamento BuscarPagamento(Guid idFaturaPag, bool Estorno)
        {
            S2Pay api = Configuracoes.ApiS2PayComunicacao;
            var tpTransacao = Estorno ? S2PayEnums.TpTransacaoPedido.Estorno : S2PayEnums.TpTransacaoPedido.Pagamento;
            return api.ConsultarPagamentos(null, idFaturaPag, tpTransacao);
        }


        //--------------------------------Métodos finais---------------------------

        public (bool, bool, string, string) Registro_IniciarAutenticacao(bool RealizarVinculacao = false, Delegate OnExibirS2Pay = null)
        {
            // A null ApiConfigurada on the shared object counts as not configured, so this class's
            // ApiConfigurada is never null after this call.
            Configuracoes.ApiS2PayComunicacao.Registro_IniciarAutenticacao();
            ApiConfigurada = true;
            if (!Configuracoes.ApiS2PayComunicacao.ApiConfigurada.HasValue ||
                !Configuracoes.ApiS2PayComunicacao.ApiConfigurada.Value)
                ApiConfigurada = false;

            MotivoNaoConfiguracao = Configuracoes.ApiS2PayComunicacao.MotivoNaoConfiguracao;


            // The second element is always false, and the message is built even when the API is
            // configured, so it only means something when the first element is false.
            return (ApiConfigurada.Value, /* <-- RETORNO */
                    false,/* <-- RETORNO */
                    "PenseBanck",
                    $"Não é possível fazer uma transação com o PenseBank. Motivo: {MotivoNaoConfiguracao}");
        }
        public bool Registro_ValidarParametrosApi()
        {
            var m = Registro_IniciarAutenticacao(false);
            ApiConfigurada = m.Item1;

            return ApiConfigurada.GetValueOrDefault();
        }
        public void Registro_IniciaRetornaToken(ref TerminalVenda xTerminal, Loja_Configuracao xLojaConfig, Loja_Dados xLoja, Caixa_Config xCaixa)
        {

            xLojaConfig.Registro_LocalizarCod(AppConfigGetEnums.EXEC_DC.TokenPenseBank);
            string xToken = xLojaConfig.VConfig;

            // A blank token marks the API unconfigured and leaves the terminal untouched. A valid
            // token creates or updates the terminal's PenseBank model but does not set
            // ApiConfigurada back to true.
            if (string.IsNullOrWhiteSpace(xToken))
            {
                ApiConfigurada = false;
                MotivoNaoConfiguracao = $"Token PenseBank não foi configurada corretamente";
            }
            else if (xTerminal.PenseBank == null)
            {
                xTerminal.PenseBank = new ModelPenseBank();
                xTerminal.PenseBank.TokenPenseBank = xToken;
            }
            else
            {
                if (xTerminal.PenseBank.TokenPenseBank != xToken)
                    xTerminal.PenseBank.TokenPenseBank = xToken;
            }
        }

    }
}
