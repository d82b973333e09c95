/*
 * Implements the same IPagamentoS2Pay contract for MyCredit through the shared S2Pay client in
 * Configuracoes.ApiS2PayComunicacao, always tagging orders as MyCredit whatever transaction type
 * the caller passes. Both payment and refund create an order through CriarPreferencia. When the
 * client's RetNumero is zero, they pass the QR payload and a ten-minute expiry to the caller's
 * screen delegate. Configuration and authentication members report success without contacting the
 * service, and the display text is a single fixed QR-code prompt.
 */
using static JalviVan.Fit.Classe.code.Integracoes.S2Pay.ModelPedido;
using JalviVan.Fit.Classe.code.Integracoes.S2Pay;
using static JalviVan.Fit.Classe.code.clCaixa;
using static JalviVan.Fit.Classe.code.clConfiguracao;
using static JalviVan.Fit.Classe.code.clPagamento;
using JalviVan.Fit.Controls;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace JalviVan.Fit.Code.Integracoes.ZenlenexPag.MyCredit
{
    public class MyCreditIntegracao : IPagamentoS2Pay
    {
        /// <summary>
        /// Both properties are constants; nothing in this class changes them.
        /// </summary>
        public bool? ApiConfigurada { get => true; }
        public string MotivoNaoConfiguracao { get => "Api Configurada com Sucesso"; }

        public bool Autenticacao(object Authorization)
        {
            return true;
        }

        public Pagamento BuscarPagamento(Guid idFaturaPag, bool Estorno)
        {
            var _S2Pay = Configuracoes.ApiS2PayComunicacao;
            var _TpTransacao = Estorno ? S2PayEnums.TpTransacaoPedido.Estorno : S2PayEnums.TpTransacaoPedido.Pagamento;

            var _RetPagamento = _S2Pay.ConsultarPagamentos(null, idFaturaPag, _TpTransacao);

            return _RetPagamento;
        }

        /// <summary>
        /// xTpTransacao and xVPag are not used, and the order is always created as MyCredit. Unlike
        /// S2PayIntegracao, no server-supplied expiry is consulted. The expiry is always ten
        /// minutes from now: a call at 09:00 yields 09:10.
        /// </summary>
        public (string, string, DateTime, bool, string) CriarPreferencia(Guid? xIdFaturaPag, S2PayEnums.TpTransacaoPagamento xTpTransacao, decimal xVPag, Delegate xExibir)
        {
            if (Configuracoes.ApiS2PayComunicacao.VincularPDV().status == false) return ("", "", DateTime.MinValue, false, Configuracoes.ApiS2PayComunicacao.RetTexto);
            PedidoResponse _RetText = Configuracoes.ApiS2PayComunicacao.CriarPreferencia(xIdFaturaPag, S2PayEnums.TpTransacaoPedido.Pagamento, S2PayEnums.IndStatusPedido.Pendente, S2PayEnums.TpTransacaoPagamento.MyCredit);

            if (Configuracoes.ApiS2PayComunicacao.RetNumero != 0)
            {
                return ("", "", DateTime.MinValue, false, Configuracoes.ApiS2PayComunicacao.RetTexto);
            }

            DateTime _DatExpiracao = DateTime.Now.AddMinutes(10);
            // The five-element array needs a delegate that takes the screen type, invoice id,
            // transaction type, QR payload and expiry.
            xExibir?.DynamicInvoke(new object[] { QrCodeS2Pay.TpTela.Venda, xIdFaturaPag, S2PayEnums.TpTransacaoPagamento.MyCredit,_RetText.response.DadosQrCode, _DatExpiracao });

            return (_RetText.response.QrCode, _RetText.response.DadosQrCode, DateTime.Now.AddMinutes(10), true, "Pedido Criado com Exito");
        }

        /// <summary>
        /// Every refund, PIX or not, creates a new MyCredit Estorno order, and no existing record
        /// is looked up. xIdMov and xTpMod are not read, and the first two tuple items are always
        /// null and false.
        /// </summary>
        public (Pagamento?, bool, bool, string) DevolucaoPagamento(Guid? xIdMov, Guid? xIdFaturaPag, S2PayEnums.TpTransacaoPagamento xTpTransacao, Pagamento_Dados.tpMod xTpMod, Delegate xOnApresentar)
        {
            var _S2Pay = Configuracoes.ApiS2PayComunicacao;
            // A refund is created as a new order of type Estorno in the Pendente state for the
            // same invoice.
            var _RetText = _S2Pay.CriarPreferencia(xIdFaturaPag, S2PayEnums.TpTransacaoPedido.Estorno, S2PayEnums.IndStatusPedido.Pendente, S2PayEnums.TpTransacaoPagamento.MyCredit);
            var _RetNumero = _S2Pay.RetNumero;

            if (_RetNumero == 0)
            {
                var _DatExpiracao = DateTime.Now.AddMinutes(10);
                // The caller's xTpTransacao, not MyCredit, is cast to int for the screen, along
                // with the QR payload and expiry. xOnApresentar must be non-null here.
                xOnApresentar.DynamicInvoke(new object[] { xIdFaturaPag, (int)xTpTransacao, _RetText.response.DadosQrCode, _DatExpiracao });
                return (null, false, true, _RetText.retTexto);
            }
            else
                return (null, false, false, _RetText.retTexto);
        }

        /// <summary>
        /// Ignores all three arguments. The status heading is left empty and the cancel-button flag
        /// is always false.
        /// </summary>
        public (List<Inline>, List<Inline>, List<Inline>, bool) DisplayName(S2PayEnums.TpTransacaoPagamento xTpTransacao, Pagamento_Dados.tpMod xTpMod, S2PayEnums.IndStatusPedido xIndStatusPedido)
        {
            List<Inline> _Instrucao = new List<Inline>();
            List<Inline> _Titulo = new List<Inline>();
            List<Inline> _Mensagem = new List<Inline>();

            _Titulo.Add(new Run("MyCredit"));
            _Instrucao.Add(new Run("Leia o código abaixo com o aplicativo do MyCredit"));

            return (_Titulo, _Mensagem, _Instrucao, false);
        }

        /// <summary>
        /// Same order creation and hand-off as DevolucaoPagamento, with an empty string in the
        /// first slot.
        /// </summary>
        public (string, bool, bool, string) EstornarPreferencia(Guid? xIdFaturaPag, S2PayEnums.TpTransacaoPagamento xTpTransacao, Delegate xOnApresentar)
        {
            var _S2Pay = Configuracoes.ApiS2PayComunicacao;
            var _RetText = _S2Pay.CriarPreferencia(xIdFaturaPag, S2PayEnums.TpTransacaoPedido.Estorno, S2PayEnums.IndStatusPedido.Pendente, S2PayEnums.TpTransacaoPagamento.MyCredit);
            var _RetNumero = _S2Pay.RetNumero;

            if (_RetNumero == 0)
            {
                DateTime _DatExpiracao = DateTime.Now.AddMinutes(10);

                xOnApresentar.DynamicInvoke(new object[] { xIdFaturaPag, (int)xTpTransacao, _RetText.response.DadosQrCode, _DatExpiracao });
                return ("", false, true, _RetText.retTexto);
            }
            else
                return ("", false, false, _RetText.retTexto);
        }

        public void Registro_IniciaRetornaToken(ref TerminalVenda xTerminal, Loja_Configuracao xLojaConfig, Loja_Dados xLoja, Caixa_Config xCaixa)
        {
            return;
        }

        /// <summary>
        /// Reports success without calling the client and ignores both parameters, so no binding
        /// screen is shown.
        /// </summary>
        public (bool, bool, string, string) Registro_IniciarAutenticacao(bool RealizarVinculacao = false, Delegate OnExibirS2Pay = null)
        {
            return (true, true, "", "Autenticado com Sucesso.");
        }

        public bool Registro_ValidarParametrosApi()
        {
            return true;
        }

        /// <summary>
        /// One generic confirmation for every transaction type and payment mode.
        /// </summary>
        public (string, string) RetornaMensagemDeCancelamento(S2PayEnums.TpTransacaoPagamento xTpTransacao, Pagamento_Dados.tpMod xTpMod)
        {
            return ("Cancelamento de Transação", "Deseja relamente Cancelar a transação?");
        }
    }
}
