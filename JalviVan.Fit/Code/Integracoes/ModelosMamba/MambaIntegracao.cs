/*
 * Implements IPagamentoS2Pay for the Mamba payment type, passing every gateway call to the shared
 * Configuracoes.ApiS2PayComunicacao client. Configuration state lives in ApiConfigurada and
 * MotivoNaoConfiguracao. Registro_IniciarAutenticacao sets them from VincularPDV, and
 * Registro_IniciaRetornaToken sets them when the register's config values are missing.
 * CriarPreferencia links the PDV, creates a pending order and then calls the display delegate.
 * BuscarPagamento, EstornarPreferencia and DevolucaoPagamento query orders by invoice payment id,
 * and the last two treat a RetNumero of 0 as success. Results are returned as tuples that carry
 * status flags and on-screen text.
 */
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Classe.code.clConfiguracao;
using static JalviVan.Fit.Classe.code.clPagamento;
using JalviVan.Fit.Classe.code.Integracoes.Mamba;
using JalviVan.Fit.Classe.code.Integracoes.S2Pay;
using JalviVan.Fit.Code;
using JalviVan.Fit.Controls;
using TorleRix.Util;
using System;
using System.Collections.Generic;
using System.Windows.Documents;
using static JalviVan.Fit.Classe.code.Integracoes.S2Pay.S2PayEnums;

namespace JalviVan.Fit.Code.Integracoes.ModelosMamba
{
    public class MambaIntegracao : IPagamentoS2Pay
    {
        /// <summary>
        /// Null until Registro_ValidarParametrosApi, Registro_IniciarAutenticacao or a failed check
        /// in Registro_IniciaRetornaToken sets it.
        /// </summary>
        public bool? ApiConfigurada { get; private set; }
        public string MotivoNaoConfiguracao { get; private set; }

        public bool Registro_ValidarParametrosApi()
        {
            // Only the configured flag from the authentication tuple is used. It is read back
            // through the property, so null would become false.
            var (vReturn, _, _, _) = Registro_IniciarAutenticacao();
            ApiConfigurada = vReturn;
            return ApiConfigurada.GetValueOrDefault();
        }

        public bool Autenticacao(object Authorization)
        {
            // Returns true for any argument, without contacting the gateway.
            return true;
        }

        /// <summary>
        /// Builds the title, status and message inlines for the waiting screen. Only Pendente gets the
        /// "waiting for load" text; every other status shares the generic "processing" text.
        /// </summary>
        public (List<Inline>, List<Inline>, List<Inline>, bool) DisplayName(S2PayEnums.TpTransacaoPagamento xTpTransacao, Pagamento_Dados.tpMod xTpMod, IndStatusPedido xIndStatusPedido)
        {
            List<Inline> vTitulo = new List<Inline>();
            List<Inline> vMensagem = new List<Inline>();
            List<Inline> vstatus = new List<Inline>();

            vTitulo.Add(new Run("Mamba"));

            switch (xIndStatusPedido)
            {
                case IndStatusPedido.Pendente:
                    vstatus.Add(new Run("Aguardando Carregamento"));
                    vMensagem.Add(new Run(" Por Favor, acesse o "));
                    vMensagem.Add(new Bold(new Run("Terminal ")));
                    vMensagem.Add(new Run(" e solicite o pagamento desta transação."));
                    vMensagem.Add(new Run("\n\n"));
                    vMensagem.Add(new Run("Obs.: Para cancelar esta operação, clique no botão"));
                    vMensagem.Add(new Bold(new Run(" cancelar ")));
                    vMensagem.Add(new Run("dentro do terminal."));
                    break;

                default:
                    vstatus.Add(new Run("Processando..."));
                    vMensagem.Add(new Run(" Por Favor, realize o pagamento no "));
                    vMensagem.Add(new Bold(new Run("Terminal. ")));
                    vMensagem.Add(new Run("Ao finalizá-lo, aguarde alguns instantes para localizarmos as informações do Pagamento."));
                    vMensagem.Add(new Run("\n\n"));
                    vMensagem.Add(new Run("Obs.: Para cancelar esta operação, clique no botão "));
                    vMensagem.Add(new Bold(new Run(" cancelar ")));
                    vMensagem.Add(new Run("dentro do terminal"));
                    break;
            }
            // The fourth element is false for every status.
            return (vTitulo, vstatus, vMensagem, false);
        }

        public Pagamento BuscarPagamento(Guid idFaturaPag, bool Estorno)
        {
            S2Pay xS2Pay = Configuracoes.ApiS2PayComunicacao;
            // A refund is looked up as an Estorno order and anything else as a Pagamento, both keyed
            // only by the invoice payment id.
            var vestorno = Estorno ? S2PayEnums.TpTransacaoPedido.Estorno : S2PayEnums.TpTransacaoPedido.Pagamento;
            return xS2Pay.ConsultarPagamentos(null, idFaturaPag, vestorno);
        }

        /// <summary>
        /// Returns the same title and warning text whatever the transaction type and mode.
        /// </summary>
        public (string, string) RetornaMensagemDeCancelamento(S2PayEnums.TpTransacaoPagamento xTpTransacao, Pagamento_Dados.tpMod xTpMod)
        {
            return new("Stone Mamba", "Esta solicitação de pagamento já foi importado para algum pinpad.\nAntes de confirmar o cancelamento, certifique-se de que a operação não foi realizada.\n\nO que deseja fazer?");
        }

        public (string, bool, bool, string) EstornarPreferencia(Guid? xIdFaturaPag, S2PayEnums.TpTransacaoPagamento xTpTransacao, Delegate xOnApresentar)
        {
            S2Pay? xS2Pay = Configuracoes.ApiS2PayComunicacao;
            // The refund order is looked up by invoice payment id alone; the first argument is
            // passed as null.
            Pagamento? xRetPpagamento = xS2Pay.ConsultarPagamentos(null, xIdFaturaPag, S2PayEnums.TpTransacaoPedido.Estorno);
            int iRet = xS2Pay.RetNumero;
            string sRet = xS2Pay.RetTexto;

            if (iRet == 0)
            {
                // DynamicInvoke passes four arguments in this order: the id, the transaction type
                // as int, null and null. A delegate with a different signature throws here.
                xOnApresentar.DynamicInvoke(xIdFaturaPag, (int)xTpTransacao, null, null);
                return (xRetPpagamento.ArqRetorno, false, true, sRet);
            }

            // On failure no return file is given, only the gateway's message.
            return (null, false, false, sRet);
        }

        public (bool, bool, string, string) Registro_IniciarAutenticacao(bool RealizarVinculacao = false, Delegate OnExibirS2Pay = null)
        {
            S2Pay xS2Pay = Configuracoes.ApiS2PayComunicacao;
            // Only the first item of the VincularPDV tuple is used. The PDV counts as configured
            // when the link response carries a MambaToken.
            var (retVinculo, _) = xS2Pay.VincularPDV();

            if (retVinculo.response.MambaToken != null)
            {
                ApiConfigurada = true;
            }
            else
            {
                ApiConfigurada = false;
                MotivoNaoConfiguracao = xS2Pay.RetTexto;
            }

            // The error text is built in every case, from whatever MotivoNaoConfiguracao holds.
            // Callers must use the first element to know whether it applies.
            return (ApiConfigurada.GetValueOrDefault(), false, "Mamba (Stone)", $"Não é possível fazer uma transação com o Mamba. Motivo: {MotivoNaoConfiguracao}");
        }

        public (Pagamento, bool, bool, string) DevolucaoPagamento(Guid? xIdMov, Guid? xIdFaturaPag, S2PayEnums.TpTransacaoPagamento xTpTransacao, Pagamento_Dados.tpMod xTpMod, Delegate xOnApresentar)
        {
            S2Pay xS2Pay = Configuracoes.ApiS2PayComunicacao;
            // Same lookup as EstornarPreferencia, but the whole Pagamento is returned even when
            // the query fails.
            Pagamento xRetPpagamento = xS2Pay.ConsultarPagamentos(null, xIdFaturaPag, JalviVan.Fit.Classe.code.Integracoes.S2Pay.S2PayEnums.TpTransacaoPedido.Estorno);
            int iRet = xS2Pay.RetNumero;
            string sRet = xS2Pay.RetTexto;

            if (iRet == 0)
            {
                xOnApresentar.DynamicInvoke(xIdFaturaPag, (int)xTpTransacao, null, null);
                return (xRetPpagamento, false, true, sRet);
            }

            return (xRetPpagamento, false, false, sRet);
        }

        /// <summary>
        /// The payment type is always sent as Mamba and the status as Pendente, whatever xTpTransacao
        /// is. xVPag is not passed to the gateway.
        /// </summary>
        public (string, string, DateTime, bool, string) CriarPreferencia(Guid? xIdFaturaPag, S2PayEnums.TpTransacaoPagamento xTpTransacao, decimal xVPag, Delegate xExibir)
        {
            // If the PDV link reports false, the method stops with the gateway's message and a
            // MinValue expiry before any order is created.
            if (Configuracoes.ApiS2PayComunicacao.VincularPDV().Item2==false) return ("", "", DateTime.MinValue, false, Configuracoes.ApiS2PayComunicacao.RetTexto);

            ModelPedido.PedidoResponse idPagamentoPrecia = Configuracoes.ApiS2PayComunicacao.CriarPreferencia(xIdFaturaPag, S2PayEnums.TpTransacaoPedido.Pagamento, S2PayEnums.IndStatusPedido.Pendente, S2PayEnums.TpTransacaoPagamento.Mamba);

            // A RetNumero other than 0 gives the same failure tuple as a failed link.
            if (Configuracoes.ApiS2PayComunicacao.RetNumero != 0)
            {
                return ("", "", DateTime.MinValue, false, Configuracoes.ApiS2PayComunicacao.RetTexto);
            }

            // Unlike the delegates in the refund methods, xExibir may be null and is then skipped.
            xExibir?.DynamicInvoke(QrCodeS2Pay.TpTela.Venda, xIdFaturaPag, S2PayEnums.TpTransacaoPagamento.Mamba);
            // Expiry is ten minutes after local time now; an order created at 14:00 expires at
            // 14:10.
            return (idPagamentoPrecia.response.QrCode, idPagamentoPrecia.response.DadosQrCode, DateTime.Now.AddMinutes(10), true, "Pedido Criado com Exito");
        }

        public void Registro_IniciaRetornaToken(ref TerminalVenda xTerminal, Loja_Configuracao xLojaConfig, Loja_Dados xLoja, JalviVan.Fit.Classe.code.clCaixa.Caixa_Config xCaixa)
        {
            // VConfig is overwritten by each lookup, so code 94's value is copied before code 95
            // is read.
            xCaixa.Registro_LocalizarCod(94);
            string vStoneCode = xCaixa.VConfig;

            xCaixa.Registro_LocalizarCod(95);
            string vChavePrivada = xCaixa.VConfig;

            // Both values are checked first, so when both are missing the combined message wins
            // over either single one.
            if (string.IsNullOrWhiteSpace(vStoneCode) && string.IsNullOrWhiteSpace(vChavePrivada))
            {
                ApiConfigurada = false;
                MotivoNaoConfiguracao = "Api não Configurada, Campos de Stone Code e a Chave Privada Estão invalidas";
            }
            else if (string.IsNullOrWhiteSpace(vStoneCode))
            {
                ApiConfigurada = false;
                MotivoNaoConfiguracao = "Api não Configurada, O Campo do Stone Code esta invalido";
            }
            else if (string.IsNullOrWhiteSpace(vChavePrivada))
            {
                ApiConfigurada = false;
                MotivoNaoConfiguracao = "Api não Configurada, A Chave Privada esta invalida";
            }
            else if (xTerminal.MambaToken != null)
            {
                if (xTerminal.MambaToken.Estabelecimento == null)
                    xTerminal.MambaToken.Estabelecimento = new Establishment();

                if (xTerminal.MambaToken.Estabelecimento.address == null)
                    xTerminal.MambaToken.Estabelecimento.address = new Address();

                // A valid pair of values never sets ApiConfigurada here; it keeps whatever value
                // it had.
                xTerminal.MambaToken.Estabelecimento.stone_code = vStoneCode;
                xTerminal.MambaToken.ChavePrivada = vChavePrivada;
                xTerminal.MambaToken.dtUpdate = DateTime.Now;
                xTerminal.MambaToken.Estabelecimento.legal_name = Configuracoes.Cabecalho1;
                xTerminal.MambaToken.Estabelecimento.document_number = Converte.ToAlphaNumericString(Configuracoes.Loja_Doc);
                xTerminal.MambaToken.Estabelecimento.business_name = xLoja.XNome;
                xTerminal.MambaToken.Estabelecimento.address.city = xLoja.XMun;
                xTerminal.MambaToken.Estabelecimento.address.complement = xLoja.XCpl;
                xTerminal.MambaToken.Estabelecimento.address.neighborhood = xLoja.XBairro;
                xTerminal.MambaToken.Estabelecimento.address.state = xLoja.Uf;
                xTerminal.MambaToken.Estabelecimento.address.street_name = xLoja.XLgr;
                xTerminal.MambaToken.Estabelecimento.address.zip_code = xLoja.Cep;
                xTerminal.MambaToken.Estabelecimento.is_establishment_to_production = false;
            }
            else
            {
                // A new token gets dtAtivacao and dtUpdate set to now. Codes 95 and 94 are read
                // again rather than reusing the values already loaded.
                xTerminal.MambaToken = new ModelTokenMamba();
                xTerminal.MambaToken.Estabelecimento = new Establishment();

                xCaixa.Registro_LocalizarCod(95);
                xTerminal.MambaToken.ChavePrivada = xCaixa.VConfig;

                xCaixa.Registro_LocalizarCod(94);
                xTerminal.MambaToken.Estabelecimento.stone_code = xCaixa.VConfig;
                xTerminal.MambaToken.Estabelecimento.legal_name = Configuracoes.Cabecalho1;
                xTerminal.MambaToken.Estabelecimento.document_number = Converte.ToAlphaNumericString(Configuracoes.Loja_Doc);
                xTerminal.MambaToken.Estabelecimento.business_name = xLoja.XNome;
                xTerminal.MambaToken.Estabelecimento.address = new Address();
                xTerminal.MambaToken.Estabelecimento.address.city = xLoja.XMun;
                xTerminal.MambaToken.Estabelecimento.address.complement = xLoja.XCpl;
                xTerminal.MambaToken.Estabelecimento.address.neighborhood = xLoja.XBairro;
                xTerminal.MambaToken.Estabelecimento.address.state = xLoja.Uf;
                xTerminal.MambaToken.Estabelecimento.address.street_name = xLoja.XLgr;
                xTerminal.MambaToken.Estabelecimento.address.zip_code = xLoja.Cep;
                // Both branches send the establishment as not for production.
                xTerminal.MambaToken.Estabelecimento.is_establishment_to_production = false;
                xTerminal.MambaToken.dtAtivacao = DateTime.Now;
                xTerminal.MambaToken.dtUpdate = DateTime.Now;
            }
        }
    }
}
