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
