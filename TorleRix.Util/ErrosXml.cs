namespace TorleRix.Util;

/// <summary>
/// Mensagem de erro devolvida ao usuário (RetTexto). Um erro do SQL Server conhecido ganha um texto
/// claro com o número; os demais passam como vieram.
/// </summary>
public class ErrosXml
{
    /// <summary>Origem do erro quando não é um número do SQL Server.</summary>
    public enum RetornarMetodo
    {
        Nenhum = 0,
    }

    public static string RetornaErro(RetornarMetodo xMetodo, string xMensagem, bool xErroSql = false)
    {
        return RetornaErro((int)xMetodo, xMensagem, xErroSql);
    }

    /// <param name="xNumero">Número do erro (SqlException.Number) ou 0</param>
    /// <param name="xMensagem">Mensagem original</param>
    /// <param name="xErroSql">O erro veio do SQL Server</param>
    public static string RetornaErro(int xNumero, string xMensagem, bool xErroSql = false)
    {
        string xTexto = xErroSql ? MensagemSql(xNumero) : null;
        if (xTexto == null)
            return xMensagem ?? string.Empty;
        return xTexto + " (Erro SQL " + xNumero + ")" + (string.IsNullOrEmpty(xMensagem) ? string.Empty : " " + xMensagem);
    }

    private static string MensagemSql(int xNumero)
    {
        switch (xNumero)
        {
            case -2:
                return "Tempo de resposta do banco de dados esgotado.";
            case 2:
            case 53:
            case 10054:
            case 10060:
            case 10061:
                return "Não foi possível conectar ao servidor do banco de dados.";
            case 4060:
                return "Banco de dados não encontrado ou sem permissão de acesso.";
            case 18456:
                return "Usuário ou senha do banco de dados inválidos.";
            case 547:
                return "O registro está vinculado a outros registros.";
            case 2601:
            case 2627:
                return "Registro já cadastrado.";
            case 1205:
                return "O registro está em uso por outra operação. Tente novamente.";
            case 8152:
            case 2628:
                return "Um dos valores informados é maior que o permitido.";
            default:
                return null;
        }
    }
}
