using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Classe.code.Integracoes.S2Pay;
using System;
using System.Collections.Generic;
using System.Windows.Documents;
using static JalviVan.Fit.Classe.code.Integracoes.S2Pay.S2PayEnums;

namespace JalviVan.Fit.Code
{
    /// <summary>
    /// Registra o evento de Key Down da janela, para pode manipular teclas no form
    /// </summary>
    public interface IKeyDown
    {
        /// <summary>
        /// Faz a subscrição do evento de Key Down da janela, e expões para o formulário acessar o Key Down
        /// </summary>
        /// <param name="e">Evento de Key Down da janela</param>
        void ManipulaTeclaForm(System.Windows.Input.KeyEventArgs e);

        /// <summary>
        /// Renderiza os dados do display
        /// </summary>
        void Registro_Display();

    }

    /// <summary>
    /// Implemented by screens that handle the back button themselves.
    /// </summary>
    public interface IBotaoVoltar
    {
        /// <summary>
        /// Subscribes the screen's back-button handling, in the same way that Registro_Display does
        /// for the display in IKeyDown.
        /// </summary>
        void Registro_BotaoVoltar();
    }
}


namespace JalviVan.Fit.Code.Integracoes
{
    /// <summary>
    /// Contract for card and instant payment through S2Pay. ApiConfigurada stays unset until
    /// Registro_ValidarParametrosApi has run, so call that first.
    /// </summary>
    public interface IPagamentoS2Pay
    {
        /// <summary>
        /// Builds three lists of WPF Inline runs plus a flag from the transaction type, payment
        /// mode and order status, so the screen can show rich text without knowing S2Pay states.
        /// </summary>
        System.ValueTuple<List<Inline>, List<Inline>, List<Inline>, bool> DisplayName(JalviVan.Fit.Classe.code.Integracoes.S2Pay.S2PayEnums.TpTransacaoPagamento xTpTransacao, clPagamento.Pagamento_Dados.tpMod xTpMod, JalviVan.Fit.Classe.code.Integracoes.S2Pay.S2PayEnums.IndStatusPedido xIndStatusPedido);

        /// <summary>
        /// Status da configuração das Apis para uso, uso de nullable pois a interface exige para todos os IN/OUT possíveis.
        /// </summary>
        /// <remarks>
        /// É necessário invocar o método Registro_ValidarParametrosApi() para realizar a consistência no banco de dados 
        /// e fazer o preenchimento da property Api para o correto uso.
        /// </remarks>
        System.Nullable<bool> ApiConfigurada { get; }
        /// <summary>
        /// Motivo da sua captura é para dizer que não está configurada caso antes de utilizar
        /// </summary>
        string MotivoNaoConfiguracao { get; }
        /// <summary>
        /// Consiste no banco de dados o parametro da API
        /// Poderá usa-lo para validar se as configurações necessárias estão ok, NÃO faz reset da property 'Api' !!!
        /// </summary>
        bool Registro_ValidarParametrosApi();
        /// <summary>
        /// Realizar a autenticação na api
        /// </summary>
        /// <returns></returns>
        bool Autenticacao(object Authorization);
        /// <summary>
        /// Recuperar o pagamento atual
        /// </summary>
        JalviVan.Fit.Classe.code.Integracoes.S2Pay.Pagamento BuscarPagamento(System.Guid idFaturaPag, bool Estorno);
        (string sTitulo, string sMensagem) RetornaMensagemDeCancelamento(TpTransacaoPagamento xTpTransacao, clPagamento.Pagamento_Dados.tpMod xTpMod);
        (bool bReCarregar_API_Dados, bool bSairCancelar, string mMensagem, string sErro) Registro_IniciarAutenticacao(bool RealizarVinculacao = false, Delegate OnExibirS2Pay = null);
        (string mMensagem, bool bReNovamente, bool bSairMetodo, string mErro) EstornarPreferencia(Guid? xIdFaturaPag, TpTransacaoPagamento xTpTransacao, Delegate xOnApresentar);
        (JalviVan.Fit.Classe.code.Integracoes.S2Pay.Pagamento mRetPagTemp, bool bReNovamente, bool bSairMetodoCancelar, string mErro) DevolucaoPagamento(Guid? xIdMov, Guid? xIdFaturaPag, TpTransacaoPagamento xTpTransacao, clPagamento.Pagamento_Dados.tpMod xTpMod, Delegate xOnApresentar);
        (string mRetPrint, string mChaveId, DateTime dDtaRet, bool bRetPreferencia, string mErro) CriarPreferencia(Guid? xIdFaturaPag, TpTransacaoPagamento xTpTransacao, decimal xVPag, Delegate xExibir);
        /// <summary>
        /// The terminal is passed by ref, so the implementation may replace the caller's
        /// TerminalVenda instance and not just change its fields. Callers must keep using the
        /// variable they passed in, not an earlier copy.
        /// </summary>
        void Registro_IniciaRetornaToken(ref JalviVan.Fit.Classe.code.Integracoes.S2Pay.TerminalVenda xTerminal, clConfiguracao.Loja_Configuracao xLojaConfig, clConfiguracao.Loja_Dados xLoja, clCaixa.Caixa_Config xCaixa);
    }
}
