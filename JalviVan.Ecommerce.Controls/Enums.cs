/// <summary>
/// Vazio is 0, so it is the default value of an unset TpMensagem.
/// </summary>
public enum TpMensagem
{
    Vazio = 0,
    Alerta = 1,
    Pergunta = 2,
    Erro = 3,
    Sucesso = 4
}

public enum TpImportacao
{
    ImportarProdutoEAcompanhamento,
    ImportarSomenteAcompanhamento,
    ImportarSomenteProduto
}

/// <summary>
/// How an imported order's platform discount is treated (store setting 1336). Only
/// ExibirMensagemENaoValidarDesconto needs the discount payment method (setting 1337).
/// </summary>
public enum ValidarDescontoEcommerceEnum
{
    NaoValidarDesconto = 0,
    ValidarDesconto = 1,
    ExibirMensagemENaoValidarDesconto = 2
}
