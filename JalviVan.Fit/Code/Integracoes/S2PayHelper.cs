/*
 * Turns a stored payment's numeric transaction type into a TpTransacaoPagamento value, then uses
 * that value to pick a provider object from Configuracoes and the customer screen delegate to run.
 * ValidaIntegracaoTEF accepts exactly the ten types that both RetornaImplementacaoInterface
 * overloads handle, so checking it first avoids their NotImplementedException. For example,
 * TpTransacao 4 becomes S2Pay, passes the check, resolves to Configuracoes.ApiS2Pay, and shows the
 * QR code screen only in mode SP. TpTransacao 2 becomes TEF, fails the check, and would throw in
 * either overload. Registro_RetornaTerminalConfiguracao separately fills a TerminalVenda from
 * Configuracoes and passes it to five providers for their tokens.
 */
using static JalviVan.Fit.Classe.code.clPagamento;
using JalviVan.Fit.Classe.code.Integracoes.S2Pay;
using static JalviVan.Fit.Classe.code.Integracoes.S2Pay.S2PayEnums;
using System;

namespace JalviVan.Fit.Code.Integracoes
{
    public static class S2PayHelper
    {
        /// <summary>
        /// Maps the stored numeric transaction type to the electronic payment enum. Codes 11, 12,
        /// 13, 16 and anything unknown fall to Normal, the same result as 0.
        /// </summary>
        public static TpTransacaoPagamento ConverteFPagParaTEF(Pagamento_Dados xFPag)
        {
            // Several codes give the same result: 1, 2 and 5 all give TEF. The enum value
            // therefore cannot be turned back into the original code.
            switch (xFPag.TpTransacao)
            {
                case 0:
                    return TpTransacaoPagamento.Normal;
                case 1:
                    return TpTransacaoPagamento.TEF;
                case 2:
                    return TpTransacaoPagamento.TEF;
                case 3:
                    return TpTransacaoPagamento.S2Pay_PIX;
                case 4:
                    return TpTransacaoPagamento.S2Pay;
                case 5:
                    return TpTransacaoPagamento.TEF;
                case 6:
                    return TpTransacaoPagamento.Mamba;
                case 7:
                    return TpTransacaoPagamento.PicPay;
                case 8:
                    return TpTransacaoPagamento.ZenlenexPos;
                case 9:
                    return TpTransacaoPagamento.MyCredit;
                case 10:
                    return TpTransacaoPagamento.Mercado_Pago_Pix;
                case 14:
                    return TpTransacaoPagamento.PenseBank_Pix;
                case 15:
                    return TpTransacaoPagamento.PayFace;
                case 17:
                    return TpTransacaoPagamento.Safrapay_Pix;
                default:
                    return TpTransacaoPagamento.Normal;
            }
        }

        /// <summary>
        /// True only for types that have a provider behind RetornaImplementacaoInterface.
        /// TEF and Normal return false.
        /// </summary>
        public static Boolean ValidaIntegracaoTEF(TpTransacaoPagamento xTpTransacaoPagamento)
        {
            // These ten cases must stay in step with the cases of both
            // RetornaImplementacaoInterface overloads. A type that returns true here but has no
            // case there makes those overloads throw NotImplementedException.
            switch (xTpTransacaoPagamento)
            {
                case TpTransacaoPagamento.S2Pay_PIX:
                case TpTransacaoPagamento.S2Pay:
                case TpTransacaoPagamento.Mamba:
                case TpTransacaoPagamento.PicPay:
                case TpTransacaoPagamento.ZenlenexPos:
                case TpTransacaoPagamento.MyCredit:
                case TpTransacaoPagamento.Mercado_Pago_Pix:
                case TpTransacaoPagamento.PenseBank_Pix:
                case TpTransacaoPagamento.PayFace:
                case TpTransacaoPagamento.Safrapay_Pix:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns the shared provider instance from Configuracoes for a payment type. S2Pay_PIX,
        /// S2Pay and ZenlenexPos all resolve to ApiS2Pay.
        /// </summary>
        public static IPagamentoS2Pay RetornaImplementacaoInterface(TpTransacaoPagamento xTpTransacaoPagamento)
        {
            // TEF and Normal fall to the default and throw. These are the same two types that
            // ValidaIntegracaoTEF rejects.
            switch (xTpTransacaoPagamento)
            {
                case TpTransacaoPagamento.Mercado_Pago_Pix:
                    return Configuracoes.ApiMercadoLivre;
                case TpTransacaoPagamento.S2Pay:
                    return Configuracoes.ApiS2Pay;
                case TpTransacaoPagamento.Mamba:
                    return Configuracoes.ApiMamba;
                case TpTransacaoPagamento.PicPay:
                    return Configuracoes.ApiPicPay;
                case TpTransacaoPagamento.ZenlenexPos:
                    return Configuracoes.ApiS2Pay;
                case TpTransacaoPagamento.MyCredit:
                    return Configuracoes.ApiMyCredit;
                case TpTransacaoPagamento.PenseBank_Pix:
                    return Configuracoes.ApiPenseBank;
                case TpTransacaoPagamento.PayFace:
                    return Configuracoes.ApiPayFace;
                case TpTransacaoPagamento.Safrapay_Pix:
                    return Configuracoes.ApiSafraPay;
                case TpTransacaoPagamento.S2Pay_PIX:
                    return Configuracoes.ApiS2Pay;
                default:
                    throw new NotImplementedException("Classe ou metodo de Integração nao implementado");
            }
        }

        /// <summary>
        /// Chooses which customer screen delegate runs: the QR code one or the Zenlenex one. The
        /// caller must pass both delegates, because either may be returned.
        /// </summary>
        public static Delegate RetornaImplementacaoInterface(TpTransacaoPagamento xTpTransacaoPagamento, Pagamento_Dados.tpMod xTpMod, Delegate xExibirQrCode, Delegate xExibirZenlenex)
        {
            // Each accepted type returns one of the two delegates passed in, never a new one. The
            // return type is plain Delegate, so the caller must cast it back or use DynamicInvoke.
            switch (xTpTransacaoPagamento)
            {
                case TpTransacaoPagamento.S2Pay_PIX:
                case TpTransacaoPagamento.Mercado_Pago_Pix:
                    return xExibirQrCode;
                case TpTransacaoPagamento.S2Pay:
                    // For S2Pay, only mode SP shows a QR code. Every other mode uses the Zenlenex
                    // screen.
                    return xTpMod == Pagamento_Dados.tpMod.SP ? xExibirQrCode : xExibirZenlenex;
                // ZenlenexPos, Mamba and PayFace always use the Zenlenex screen, and xTpMod is
                // ignored for them. PicPay, MyCredit, PenseBank_Pix and Safrapay_Pix always use
                // the QR code screen.
                case TpTransacaoPagamento.ZenlenexPos:
                    return xExibirZenlenex;
                case TpTransacaoPagamento.Mamba:
                    return xExibirZenlenex;
                case TpTransacaoPagamento.PicPay:
                    return xExibirQrCode;
                case TpTransacaoPagamento.MyCredit:
                    return xExibirQrCode;
                case TpTransacaoPagamento.PenseBank_Pix:
                    return xExibirQrCode;
                case TpTransacaoPagamento.PayFace:
                    return xExibirZenlenex;
                case TpTransacaoPagamento.Safrapay_Pix:
                    return xExibirQrCode;
                default:
                    throw new NotImplementedException("Classe ou metodo de Integração nao implementado");
            }
        }

        /// <summary>
        /// Fills a TerminalVenda with this register's identity from Configuracoes and lets five
        /// providers add their tokens to it. A new TerminalVenda is created when none is passed.
        /// Returns (true, terminal) when every step finishes. After any exception it returns
        /// (false, null), and the exception goes to the ComunicacaoApi log instead of being
        /// rethrown. If the caller supplied a terminal, some of its fields may already be set when
        /// a failure happens.
        /// </summary>
        public static (Boolean Operacao, TerminalVenda RetornoRegistro) Registro_RetornaTerminalConfiguracao(TerminalVenda xTerminal = null)
        {
            try
            {
                //Caixa
                var xConfiguracaoCaixa = new JalviVan.Fit.Classe.code.clCaixa.Caixa_Config
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master,
                    IdCaixa = Configuracoes.Id_Caixa,
                };
                // Loja_Dados and Loja_Configuracao are each loaded with Registro_LocalizarID
                // before any provider receives them. Caixa_Config gets only its keys and has no
                // lookup call.
                var xLoja_Dados = new JalviVan.Fit.Classe.code.clConfiguracao.Loja_Dados
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master
                };
                xLoja_Dados.Registro_LocalizarID();

                //Loja
                var xLoja1_Configuracao = new JalviVan.Fit.Classe.code.clConfiguracao.Loja_Configuracao
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja
                };
                xLoja1_Configuracao.Registro_LocalizarID();


                if (xTerminal == null)
                {
                    xTerminal = new TerminalVenda();
                }

                // OperacaoOk is never set to false. A failure shows only as the (false, null)
                // returned from the catch block.
                var OperacaoOk = true;
                
                
                xTerminal.id = Configuracoes.Chave.Value;
                xTerminal.Dominio = Configuracoes.Dominio;
                // The disk serial is read for the drive of the current directory. Its first
                // character, such as 'C' from a path starting with "C:\", is passed to
                // RetornaSerialHD. An empty CurrentDirectory makes Substring throw, which ends in
                // the catch block.
                xTerminal.SerieHD = TorleRix.Util.Funcoes.RetornaSerialHD(TorleRix.Util.Funcoes.CurrentDirectory.Substring(0, 1));
                xTerminal.ChavePublica = Configuracoes.ChavePublica; ;
                xTerminal.Numero = Configuracoes.Nro_Caixa.ToString();
                xTerminal.RazaoSocial = Configuracoes.Cabecalho1;
                // The literal "CNPJ:" label is removed before ToAlphaNumericString runs. A null
                // Cabecalho2 throws here and ends in the catch block.
                xTerminal.Documento = TorleRix.Util.Converte.ToAlphaNumericString(Configuracoes.Cabecalho2.Replace("CNPJ:", ""));

                //tokens
                var xApi = Configuracoes.ApiMamba;
                // The terminal is passed by ref to each provider in turn: Mamba, PicPay,
                // PenseBank, PayFace, then SafraPay. Each provider therefore receives whatever the
                // previous ones left, including a replaced object. If one throws, the rest are
                // skipped. ApiS2Pay, ApiMyCredit and ApiMercadoLivre get no call here.
                xApi.Registro_IniciaRetornaToken(ref xTerminal, xLoja1_Configuracao, xLoja_Dados, xConfiguracaoCaixa);

                xApi = Configuracoes.ApiPicPay;
                xApi.Registro_IniciaRetornaToken(ref xTerminal, xLoja1_Configuracao, xLoja_Dados, xConfiguracaoCaixa);

                xApi = Configuracoes.ApiPenseBank;
                xApi.Registro_IniciaRetornaToken(ref xTerminal, xLoja1_Configuracao, xLoja_Dados, xConfiguracaoCaixa);

                xApi = Configuracoes.ApiPayFace;
                xApi.Registro_IniciaRetornaToken(ref xTerminal, xLoja1_Configuracao, xLoja_Dados, xConfiguracaoCaixa);

                xApi = Configuracoes.ApiSafraPay;
                xApi.Registro_IniciaRetornaToken(ref xTerminal, xLoja1_Configuracao, xLoja_Dados, xConfiguracaoCaixa);
                
                return (OperacaoOk, xTerminal);
            }
            catch (Exception ex)
            {
                // Only ex.Message is written, with no stack trace or inner exception.
                TorleRix.Util.Log.CriarArquivoTexto("Log", "ComunicacaoApi", "Houve um problema para RetornaTerminalConfiguracao, " + ex.Message + " ");
                return (false, null);
            }
        }
    }
}
