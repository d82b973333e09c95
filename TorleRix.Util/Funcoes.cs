using System;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Sockets;

namespace TorleRix.Util;

/// <summary>
/// Funções gerais: pasta do programa, documentos (CPF/CNPJ), GTIN e dados da máquina.
/// </summary>
public class Funcoes
{
    /// <summary>Endereço cujo cabeçalho Date dá o horário oficial (NTP.br).</summary>
    private const string UrlHorarioWS = "https://ntp.br";

    /// <summary>
    /// Pasta do programa, terminada pelo separador. Serviços também recebem a pasta do
    /// executável, e não a pasta de trabalho do sistema.
    /// </summary>
    public static string CurrentDirectory
    {
        get
        {
            try
            {
                string xPasta = AppDomain.CurrentDomain.BaseDirectory;
                return xPasta.EndsWith(Path.DirectorySeparatorChar.ToString()) ? xPasta : xPasta + Path.DirectorySeparatorChar;
            }
            catch
            {
                try
                {
                    return Environment.CurrentDirectory;
                }
                catch
                {
                    // Empty makes later paths relative to the working directory.
                    return "";
                }
            }
        }
    }

    #region Documentos

    /// <summary>
    /// CPF (11 dígitos) como 000.000.000-00 e CNPJ (14 caracteres, numérico ou alfanumérico)
    /// como 00.000.000/0000-00, em maiúsculas; outro tamanho volta como veio.
    /// </summary>
    public static string FormataDocumento(string xDocumento)
    {
        string xDoc = Converte.ToAlphaNumericString(xDocumento).ToUpperInvariant();
        if (xDoc.Length == 11 && xDoc.All(char.IsDigit))
            return xDoc.Substring(0, 3) + "." + xDoc.Substring(3, 3) + "." + xDoc.Substring(6, 3) + "-" + xDoc.Substring(9, 2);
        if (xDoc.Length == 14)
            return xDoc.Substring(0, 2) + "." + xDoc.Substring(2, 3) + "." + xDoc.Substring(5, 3) + "/" + xDoc.Substring(8, 4) + "-" + xDoc.Substring(12, 2);
        return xDocumento ?? string.Empty;
    }

    /// <summary>
    /// CPF ou CNPJ válido pelos dígitos verificadores, com ou sem máscara. O CNPJ pode ser
    /// alfanumérico: cada caractere vale seu código menos 48 e os verificadores são números.
    /// Sequências de um só caractere (000.000.000-00) não valem.
    /// </summary>
    public static bool ValidaDocumento(string xDocumento)
    {
        string xDoc = Converte.ToAlphaNumericString(xDocumento).ToUpperInvariant();
        if (xDoc.Length == 11)
            return xDoc.All(char.IsDigit) && ValidaDigitos(xDoc, new[] { 10, 9, 8, 7, 6, 5, 4, 3, 2 }, new[] { 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 });
        if (xDoc.Length == 14)
            return xDoc.All(c => char.IsDigit(c) || (c >= 'A' && c <= 'Z')) && char.IsDigit(xDoc[12]) && char.IsDigit(xDoc[13])
                && ValidaDigitos(xDoc, new[] { 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 }, new[] { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 });
        return false;
    }

    private static bool ValidaDigitos(string xDoc, int[] xPesos1, int[] xPesos2)
    {
        if (xDoc.Distinct().Count() == 1)
            return false;
        return DigitoMod11(xDoc, xPesos1) == xDoc[xPesos1.Length] - '0'
            && DigitoMod11(xDoc, xPesos2) == xDoc[xPesos2.Length] - '0';
    }

    private static int DigitoMod11(string xDoc, int[] xPesos)
    {
        int xSoma = 0;
        for (int i = 0; i < xPesos.Length; i++)
            xSoma += (xDoc[i] - '0') * xPesos[i];
        int xResto = xSoma % 11;
        return xResto < 2 ? 0 : 11 - xResto;
    }

    /// <summary>GTIN-8, 12, 13 ou 14 com o dígito verificador certo.</summary>
    public static bool ValidaGTIN(string xCodigo)
    {
        string xGtin = (xCodigo ?? string.Empty).Trim();
        if (!(xGtin.Length == 8 || xGtin.Length == 12 || xGtin.Length == 13 || xGtin.Length == 14) || !xGtin.All(char.IsDigit))
            return false;
        int xSoma = 0;
        for (int i = xGtin.Length - 2, xPeso = 3; i >= 0; i--, xPeso = xPeso == 3 ? 1 : 3)
            xSoma += (xGtin[i] - '0') * xPeso;
        return (10 - xSoma % 10) % 10 == xGtin[xGtin.Length - 1] - '0';
    }

    public static Guid? CGuid(string xValor)
    {
        return Converte.CGuid(xValor);
    }

    #endregion

    #region Máquina

    /// <summary>Primeiro endereço IPv4 da máquina fora do loopback ("" se não houver).</summary>
    public static string RetornaMaquinaIP()
    {
        try
        {
            IPAddress xIp = Dns.GetHostAddresses(Dns.GetHostName())
                .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));
            return xIp?.ToString() ?? string.Empty;
        }
        catch
        {
            return string.Empty;
        }
    }

    public static string RetornaMaquinaNome()
    {
        return Environment.MachineName;
    }

    public static string RetornaVersaoWindows()
    {
        return Environment.OSVersion.VersionString;
    }

    /// <summary>Número de série do volume da unidade ("C" ou "C:"); "" quando não se consegue ler.</summary>
    public static string RetornaSerialHD(string xUnidade)
    {
        try
        {
            string xDrive = (xUnidade ?? "C").TrimEnd(':', '\\');
            using (ManagementObject xDisco = new ManagementObject("win32_logicaldisk.deviceid=\"" + xDrive + ":\""))
            {
                xDisco.Get();
                return Converte.CString(xDisco["VolumeSerialNumber"]);
            }
        }
        catch
        {
            return string.Empty;
        }
    }

    /// <summary>Identificação desta máquina: nome e número de série do volume do programa.</summary>
    public static string RetornarChave()
    {
        return RetornaMaquinaNome() + "|" + RetornaSerialHD(CurrentDirectory.Length > 0 ? CurrentDirectory.Substring(0, 1) : "C");
    }

    /// <summary>Horário oficial (cabeçalho Date de NTP.br) na hora local; null sem resposta.</summary>
    public static DateTime? RetornaHorarioWS()
    {
        try
        {
            HttpWebRequest xRequisicao = (HttpWebRequest)WebRequest.Create(UrlHorarioWS);
            xRequisicao.Method = "HEAD";
            xRequisicao.Timeout = 5000;
            using (HttpWebResponse xResposta = (HttpWebResponse)xRequisicao.GetResponse())
            {
                string xData = xResposta.Headers["Date"];
                return string.IsNullOrEmpty(xData) ? (DateTime?)null : DateTime.Parse(xData, System.Globalization.CultureInfo.InvariantCulture).ToLocalTime();
            }
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// O endereço (URL, ou máquina/IP, a que se acrescenta http://) responde dentro de xTimeout
    /// milissegundos. Qualquer resposta HTTP, mesmo de erro, conta como conectado.
    /// </summary>
    public static bool ConectividadeInternet(string xUrl, int xTimeout)
    {
        if (string.IsNullOrWhiteSpace(xUrl))
            return false;
        try
        {
            string xEndereco = xUrl.Contains("://") ? xUrl.Trim() : "http://" + xUrl.Trim();
            HttpWebRequest xRequisicao = (HttpWebRequest)WebRequest.Create(xEndereco);
            xRequisicao.Timeout = xTimeout > 0 ? xTimeout : 5000;
            using (xRequisicao.GetResponse())
            {
                return true;
            }
        }
        catch (WebException ex) when (ex.Response != null)
        {
            ex.Response.Dispose();
            return true;
        }
        catch
        {
            return false;
        }
    }

    #endregion
}
