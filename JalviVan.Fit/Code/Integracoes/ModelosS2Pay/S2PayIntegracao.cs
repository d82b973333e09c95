/*
 * Adapts the shared S2Pay client in Configuracoes.ApiS2PayComunicacao to the IPagamentoS2Pay
 * contract, turning its results into tuples and WPF text for the payment screens. Each member that
 * talks to the service goes through that one client object and then reads the outcome from the
 * client's RetNumero and RetTexto, where zero means success. Payments and refunds are both created
 * as orders through CriarPreferencia, of kind Pagamento or Estorno. The screen that follows is
 * opened through a caller-supplied delegate with DynamicInvoke. Registro_IniciarAutenticacao is
 * the only member that sets ApiConfigurada.
 */
using JalviVan.Fit.Classe.code.Integracoes.S2Pay;
using static JalviVan.Fit.Classe.code.Integracoes.S2Pay.ModelPedido;
using static JalviVan.Fit.Classe.code.clCaixa;
using static JalviVan.Fit.Classe.code.clConfiguracao;
using static JalviVan.Fit.Classe.code.clPagamento;
using JalviVan.Fit.Controls;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows;
using Newtonsoft.Json;
using TorleRix.WPF.Toolkit;
using System.Windows.Threading;

namespace JalviVan.Fit.Code.Integracoes.ModelosS2Pay
{
    public class S2PayIntegracao : IPagamentoS2Pay
    {
        /// <summary>
        /// Stays null until Registro_IniciarAutenticacao runs. That method sets it to false on
        /// entry and to true only when the client's status is neither 1 nor 2 on the non-binding
        /// path.
        /// </summary>
        public bool? ApiConfigurada { get; private set; }
        public string MotivoNaoConfiguracao { get; private set; }

        /// <summary>
        /// Accepts any value, including null, and always reports success without inspecting the
        /// argument.
        /// </summary>
        public bool Autenticacao(object Authorization)
        {
            return true;
        }
        /// <summary>
        /// Returns (brand title, status heading, body text, show cancel button). For S2Pay_PIX the
        /// status heading is empty and the body is the QR-code instruction, whatever the status.
        /// xTpMod is not read on either path.
        /// </summary>
        public (List<Inline>, List<Inline>, List<Inline>, bool) DisplayName(S2PayEnums.TpTransacaoPagamento xTpTransacao, Pagamento_Dados.tpMod xTpMod, S2PayEnums.IndStatusPedido xIndStatusPedido)
        {
            if (xTpTransacao == S2PayEnums.TpTransacaoPagamento.S2Pay_PIX)
            {
                List<Inline> _Instrucao = new List<Inline>();
                List<Inline> _Titulo = new List<Inline>();
                List<Inline> _Mensagem = new List<Inline>();

                _Titulo.Add(new Run("S2Pay PIX"));
                _Instrucao.Add(new Run("Leia o QRCode abaixo com o aplicativo do banco para pagar com Pix"));

                // The empty _Mensagem fills the second slot, so the PIX screen gets no status
                // heading and the cancel-button flag is false.
                return (_Titulo, _Mensagem, _Instrucao, false);
            }
            else
            {
                List<Inline> _Inline = new List<Inline>();
                List<Inline> _TituloPersonalizado = new List<Inline>();
                List<Inline> _titulo = new List<Inline>();
                bool _ExibirBtCancelar = false;

                _TituloPersonalizado.Add(new Run("S2Pay"));
                // Only Pendente allows the on-screen cancel button; statuses outside these four
                // cases yield empty title and message lists.
                switch (xIndStatusPedido)
                {
                    case S2PayEnums.IndStatusPedido.Pendente:
                        _ExibirBtCancelar = true;
                        _titulo.Add(new Run("Aguardando PinPad"));
                        _Inline.Add(new Run("Por Favor, desbloqueie o "));
                        _Inline.Add(new Bold(new Run("Terminal ")));
                        _Inline.Add(new Run(" e aguarde o início da transação."));
                        _Inline.Add(new Run("\n\n"));
                        _Inline.Add(new Run("Obs.: Para cancelar esta operação, tente primeiramente cancelá-la pelo PinPad."));
                        break;

                    case S2PayEnums.IndStatusPedido.Processando:
                        _titulo.Add(new Run("Processando..."));
                        _Inline.Add(new Run("Realizando pagamento. Aguarde alguns instantes e siga as intruções na tela do PinPad."));
                        _Inline.Add(new Run("\n\n"));
                        _Inline.Add(new Run("Obs.: Para cancelar esta operação, tente primeiramente cancelá-la pelo PinPad."));
                        break;

                    case S2PayEnums.IndStatusPedido.Aprovado:
                        _titulo.Add(new Run("Pagamento Aprovado"));
                        _Inline.Add(new Run("O Pagamento foi aprovado, aguarde mais alguns instantes para identificarmos os dados do Pagamento."));
                        _Inline.Add(new Run("\n\n"));
                        _Inline.Add(new Run("Obs.: Para cancelar esta operação, tente primeiramente cancelá-la pelo PinPad."));
                        break;

                    case S2PayEnums.IndStatusPedido.Cancelado:
                        _titulo.Add(new Run("Pagamento Cancelado"));
                        _Inline.Add(new Run("O Pagamento foi cancelado, "));
                        _Inline.Add(new Bold(new Run(" verifique no PinPad o motivo do cancelamento.")));
                        break;
                }
                // Example: Processando yields ("S2Pay", "Processando...", three body Runs, false).
                return (_TituloPersonalizado, _titulo, _Inline, _ExibirBtCancelar);
            }
        }

        /// <summary>
        /// Builds fresh TextBlocks on each call. The message body is the same for every transaction
        /// type and only the title varies. The tuple order is (message, title), the reverse of the
        /// list overload, and xTpMod is not read.
        /// </summary>
        public (System.Windows.Controls.TextBlock mensagem, System.Windows.Controls.TextBlock titulo) DisplayName(S2PayEnums.TpTransacaoPagamento xTpTransacao, Pagamento_Dados.tpMod xTpMod)
        {
            var _Mensagem = new System.Windows.Controls.TextBlock();
            var _Titulo = new System.Windows.Controls.TextBlock();

            _Mensagem.Inlines.Add(new Run("Por Favor, realize o pagamento no "));
            _Mensagem.Inlines.Add(new Bold(new Run("Terminal. ")));
            _Mensagem.Inlines.Add(new Run("Ao finalizá-lo, aguarde alguns instantes para localizarmos as informações do Pagamento."));
            // Runs added to Inlines flow on one line, so this break separates the instruction from
            // the cancellation note.
            _Mensagem.Inlines.Add(new Run("\n\n"));
            _Mensagem.Inlines.Add(new Run("Obs.: Para cancelar esta operação, clique no botão "));
            _Mensagem.Inlines.Add(new Bold(new Run("cancelar ")));
            _Mensagem.Inlines.Add(new Run("dentro do aplicativo e em seguida, feche esta tela. "));

            switch (xTpTransacao)
            {
                // GrynCash is shown under its own brand name; every other type falls back to S2Pay.
                case S2PayEnums.TpTransacaoPagamento.GrynCash:
                    _Titulo.Inlines.Add(new Run("GrynCash"));
                    break;
                default:
                    _Titulo.Inlines.Add(new Run("S2Pay"));
                    break;
            }
            return (_Mensagem, _Titulo);
        }
        /// <summary>
        /// Returns (caption, question) for the cancel confirmation. GrynCash warns that the request
        /// may already be on a pinpad, and every other type gets the pending-payment text. xTpMod
        /// is ignored.
        /// </summary>
        public (string, string) RetornaMensagemDeCancelamento(S2PayEnums.TpTransacaoPagamento xTpTransacao, Pagamento_Dados.tpMod xTpMod)
        {
            switch (xTpTransacao)
            {
                case S2PayEnums.TpTransacaoPagamento.GrynCash:
                    return ("GrynCash", "Esta solicitação de pagamento já foi importado para algum pinpad.\nAntes de confirmar o cancelamento, certifique-se de que a operação não foi realizada.\n\nO que deseja fazer?");

                default:
                    return ("S2Pay", "A transação está pendente para pagamento.\nCertifique-se de que o cliente não realizou o pagamento.\n\nO que deseja fazer?");
            }
        }

        /// <summary>
        /// Returns (QR image data, QR payload, expiry, success, message). The PDV must first be
        /// bound through VincularPDV; if that fails, no order is created and the client's RetTexto
        /// comes back with DateTime.MinValue and false. xVPag is not passed to the client.
        /// </summary>
        public (string, string, DateTime, bool, string) CriarPreferencia(Guid? xIdFaturaPag, S2PayEnums.TpTransacaoPagamento xTpTransacao, decimal xVPag, Delegate xExibir )
        {
            if ( !Configuracoes.ApiS2PayComunicacao.VincularPDV().status )
                return ("","", DateTime.MinValue,false, Configuracoes.ApiS2PayComunicacao.RetTexto);

            PedidoResponse _RetText = Configuracoes.ApiS2PayComunicacao.CriarPreferencia(
                xIdFaturaPag, 
                S2PayEnums.TpTransacaoPedido.Pagamento, 
                S2PayEnums.IndStatusPedido.Pendente, 
                xTpTransacao);
            
            // The outcome of CriarPreferencia is judged by RetNumero, not by _RetText, so any
            // nonzero code is a failure even when a response object came back.
            if (Configuracoes.ApiS2PayComunicacao.RetNumero != 0)            
                return ("", "",DateTime.MinValue, false ,Configuracoes.ApiS2PayComunicacao.RetTexto);
            else if (_RetText.response.FormaPagamento.ModPagamento == 17)
            {
                // The server's expiry wins when present; otherwise it is 30 minutes from now.
                // Example: a call at 14:00 with QrCodeExpiracao null yields 14:30.
                DateTime _DatExpiracao = DateTime.Now.AddMinutes(30);
                _DatExpiracao = _RetText.response.QrCodeExpiracao.GetValueOrDefault(_DatExpiracao);

                // DynamicInvoke needs the array to match the delegate's parameters in count and
                // type, so the delegate for this mode must take five values. A null delegate is
                // skipped.
                xExibir?.DynamicInvoke(new object[] { QrCodeS2Pay.TpTela.Venda, xIdFaturaPag, xTpTransacao, _RetText.response.DadosQrCode, _DatExpiracao });

                return (_RetText.response.QrCode, _RetText.response.DadosQrCode, _DatExpiracao, true, "Pedido Criado com Exito");
            }
            else
            {
                // Same rule with a 10-minute fallback: a call at 14:00 with no server expiry gives
                // 14:10.
                DateTime _DatExpiracao = DateTime.Now.AddMinutes(10);
                _DatExpiracao = _RetText.response.QrCodeExpiracao.GetValueOrDefault(_DatExpiracao);

                // Only three arguments are passed here, so xExibir must match this shorter
                // signature when the mode is not 17.
                xExibir?.DynamicInvoke(new object[] { QrCodeS2Pay.TpTela.Venda, xIdFaturaPag, xTpTransacao });

                return (_RetText.response.QrCode, _RetText.response.DadosQrCode, _DatExpiracao, true, "Pedido Criado com Exito");
            }
        }

        /// <summary>
        /// Returns (payment record, lookup flag, success, message). A PIX refund paid by Pix
        /// creates nothing; it looks up an existing Estorno record, and the lookup flag is true
        /// only when that succeeds. Every other combination creates a new Estorno order and opens
        /// the follow-up screen. xIdMov is not read.
        /// </summary>
        public (Pagamento, bool, bool, string) DevolucaoPagamento(Guid? xIdMov, Guid? xIdFaturaPag, S2PayEnums.TpTransacaoPagamento xTpTransacao, Pagamento_Dados.tpMod xTpMod,Delegate xOnApresentar)  
        {
            if (xTpTransacao == S2PayEnums.TpTransacaoPagamento.S2Pay_PIX && xTpMod == Pagamento_Dados.tpMod.Pix)
            {
                var _S2Pay = Configuracoes.ApiS2PayComunicacao;

                Pagamento? _RetPagamento = _S2Pay.ConsultarPagamentos(null,xIdFaturaPag, S2PayEnums.TpTransacaoPedido.Estorno);
                // The status is captured right after the query, so the tuple reports this call.
                int _RetNumero = _S2Pay.RetNumero;
                string _RetText = _S2Pay.RetTexto;

                if (_RetNumero == 0)
                {
                    return (_RetPagamento, true, true, _RetText);
                }
                else
                { 
                    return (_RetPagamento, false, false, _RetText);
                }
            }
            else
            {
                S2Pay _S2Pay = Configuracoes.ApiS2PayComunicacao;
                // The refund order is created as Pendente with the caller's transaction type.
                PedidoResponse _RetText = _S2Pay.CriarPreferencia(
                    xIdFaturaPag,
                    S2PayEnums.TpTransacaoPedido.Estorno,
                    S2PayEnums.IndStatusPedido.Pendente,
                    xTpTransacao);
                int _RetNumero = _S2Pay.RetNumero;

                if (_RetNumero == 0)
                {
                    // xOnApresentar is called without a null check, so callers must supply it
                    // whenever the order is created. It receives the invoice id, the transaction
                    // type as int and two nulls in place of QR data and expiry.
                    xOnApresentar.DynamicInvoke(new object[] { xIdFaturaPag, (int)xTpTransacao, null ,null });
                    return (null, false, true, _RetText.retTexto);
                }
                else
                    return (null,false,false, _RetText?.retTexto ?? _S2Pay.RetTexto);
            }   
        }

        /// <summary>
        /// Same order creation and screen hand-off as the non-PIX branch of DevolucaoPagamento. It
        /// returns an empty string in place of a payment record and takes no payment mode.
        /// </summary>
        public (string, bool, bool, string) EstornarPreferencia(Guid? xIdFaturaPag, S2PayEnums.TpTransacaoPagamento xTpTransacao, Delegate xOnApresentar)
        {
            S2Pay _S2Pay = Configuracoes.ApiS2PayComunicacao;
            PedidoResponse _RetText = _S2Pay.CriarPreferencia(
                xIdFaturaPag,
                S2PayEnums.TpTransacaoPedido.Estorno,
                S2PayEnums.IndStatusPedido.Pendente,
                xTpTransacao);
            int _RetNumero = _S2Pay.RetNumero;

            if (_RetNumero == 0)
            {
                xOnApresentar.DynamicInvoke(new object[] { xIdFaturaPag, (int)xTpTransacao, null ,null});

                return ("", false, true, _RetText.retTexto);
            }
            else
                return ("", false, false, _RetText?.retTexto ?? _S2Pay.RetTexto);

        }

        /// <summary>
        /// Maps the flag to the transaction kind for the given invoice: true queries Estorno
        /// records and false queries Pagamento records.
        /// </summary>
        public Pagamento BuscarPagamento(Guid idFaturaPag, bool Estorno)
        {
            var _S2Pay = Configuracoes.ApiS2PayComunicacao;
            var _TpTransacao = Estorno ? S2PayEnums.TpTransacaoPedido.Estorno : S2PayEnums.TpTransacaoPedido.Pagamento;

            var _RetPagamento = _S2Pay.ConsultarPagamentos(null, idFaturaPag, _TpTransacao);

            return _RetPagamento;
        }

        public (bool, bool, string, string) Registro_IniciarAutenticacao(bool xRealizarVinculacao = false, Delegate xOnExibirS2Pay = null)
        {            
            // Reset first, so every path except the final success branch leaves the API marked as
            // not configured.
            ApiConfigurada = false;
            S2Pay _S2Pay = Configuracoes.ApiS2PayComunicacao;

            _S2Pay.Registro_IniciarAutenticacao();
            // On the non-binding path, the RetNumero checked below is the status left by this
            // ConsultarTerminal call.
            var _Terminal = _S2Pay.ConsultarTerminal();

            // Binding mode passes the terminal's public key to xOnExibirS2Pay and returns (false,
            // false, "", ""), leaving ApiConfigurada false.
            if (xRealizarVinculacao)
            {
                var _Term = _S2Pay.ConsultarTerminal();
                xOnExibirS2Pay?.DynamicInvoke(new object[] { _Term.Item1.ChavePublica});
                return (false, false, "", "");
            }
            else
            {
                bool _sucesso = false;
                // Status 1 returns a second flag of true with a prompt asking whether to configure
                // the API now. Status 2 returns false with the client's text unchanged.
                if (_S2Pay.RetNumero == 1)
                {
                    _sucesso = false;
                    return (_sucesso, true, "S2Pay", "Não é possível fazer uma transação com o S2Pay. Motivo: " + _S2Pay.RetTexto + " \n\n Deseja configurar a API agora?");
                }
                else if (_S2Pay.RetNumero == 2)
                {
                    _sucesso = false;
                    return (_sucesso,false, "S2Pay", _S2Pay.RetTexto);
                }
                else
                {
                    // Any status other than 1 or 2, including zero, counts as configured.
                    ApiConfigurada = true;
                    _sucesso = true;
                    return (_sucesso,true, "S2Pay", "Integração OK");
                }
            }
        }

        /// <summary>
        /// Always reports valid; no parameters are checked.
        /// </summary>
        public bool Registro_ValidarParametrosApi()
        {
            return true;
        }

        /// <summary>
        /// Does nothing; the terminal passed by ref is left unchanged.
        /// </summary>
        public void Registro_IniciaRetornaToken(ref TerminalVenda xTerminal, Loja_Configuracao xLojaConfig, Loja_Dados xLoja, Caixa_Config xCaixa)
        {
            return;
        }
    }
}
