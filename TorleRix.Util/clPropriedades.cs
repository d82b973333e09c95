using System;
using System.Globalization;

namespace TorleRix.Util;

/// <summary>
/// Base das classes de dados: conexão, Master e Loja do registro, e o retorno da operação.
/// </summary>
public class clPropriedades : Propriedades
{
    /// <summary>Segredo comum entre os sistemas que consomem e os que servem os WebServices.</summary>
    private const string ChaveSenhaWS = "CHAVE_SENHA_WS";

    /// <summary>Janela de validade da senha de consumo quando não se informa outra.</summary>
    private const int MinutosSenhaWSPadrao = 60;

    /// <summary>Valor de RetNumero numa importação que falhou.</summary>
    public enum Importa
    {
        erro = 1,
    }

    public string StringConexao { get; set; }

    public int Id_Master { get; set; }

    public int Id_LojaMaster { get; set; }

    /// <summary>
    /// Senha de consumo dos WebServices: MD5 do domínio, da janela de tempo (hora de Brasília) e do
    /// segredo comum. xMinutos é o tamanho da janela (-1: 60 minutos).
    /// </summary>
    public static string Registro_SenhaWS(string xDominio = "", int xMinutos = -1)
    {
        return SenhaWS(xDominio, JanelaSenhaWS(DateTime.UtcNow, xMinutos));
    }

    /// <summary>
    /// Confere a senha recebida com a do domínio na janela atual, na anterior e na seguinte
    /// (relógios dos dois lados um pouco diferentes).
    /// </summary>
    public static bool Registro_ValidarSenhaWS(string xSenha, string xDominio, int xMinutos)
    {
        if (string.IsNullOrWhiteSpace(xSenha))
            return false;
        long xJanela = JanelaSenhaWS(DateTime.UtcNow, xMinutos);
        for (long i = xJanela - 1; i <= xJanela + 1; i++)
        {
            if (string.Equals(xSenha.Trim(), SenhaWS(xDominio, i), StringComparison.OrdinalIgnoreCase))
                return true;
        }
        return false;
    }

    private static long JanelaSenhaWS(DateTime xUtc, int xMinutos)
    {
        int xTamanho = xMinutos > 0 ? xMinutos : MinutosSenhaWSPadrao;
        DateTime xBrasilia = Converte.ToDateTimeUTCBR(xUtc);
        return (long)(xBrasilia - DateTime.MinValue).TotalMinutes / xTamanho;
    }

    private static string SenhaWS(string xDominio, long xJanela)
    {
        return Criptografia.Md5Service.HashMD5((xDominio ?? string.Empty).Trim().ToUpperInvariant() + "|" + xJanela.ToString(CultureInfo.InvariantCulture) + "|" + ChaveSenhaWS);
    }
}
