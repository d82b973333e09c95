using System;
using System.IO;
using System.Threading;

namespace TorleRix.Util;

/// <summary>
/// Arquivos de log do programa, na pasta "log" da pasta do programa. Nada é gravado enquanto
/// HabilitarLog for false.
/// </summary>
public class Log
{
    /// <summary>
    /// Static, so one switch governs every log call in the process; defaults to false, so
    /// nothing is written until a caller sets it.
    /// </summary>
    private static bool _habilitarLog;

    public static bool HabilitarLog
    {
        set
        {
            _habilitarLog = value;
        }
        get
        {
            return _habilitarLog;
        }
    }

    public static string LocalLog
    {
        get
        {
            return Path.Combine(Funcoes.CurrentDirectory, "log");
        }
    }

    /// <summary>
    /// Salvar Log do Dia (arquivo aaaammdd.log, cada linha com data e hora)
    /// </summary>
    /// <param name="xConteudo">Conteúdo do log (verificar habilitado)</param>
    /// <returns>Sucesso</returns>
    public static bool SalvarLogDia(string xConteudo)
    {
        DateTime xAgora = Converte.ToDateTimeUTCBR(DateTime.Now);
        return Log.SalvarLog(xAgora.ToString("yyyyMMdd"), xAgora.ToString("dd/MM/yyyy HH:mm:ss.fff") + ":" + xConteudo);
    }

    /// <summary>
    /// Salvar Log do Dia
    /// </summary>
    /// <param name="xSufixoArquivo">Sufixo do nome do arquivo, logo após a data ("20240131" + "-Sync")</param>
    /// <param name="xConteudo">Conteúdo do log (verificar habilitado)</param>
    /// <returns>Sucesso</returns>
    public static bool SalvarLogDia(string xSufixoArquivo, string xConteudo)
    {
        DateTime xAgora = Converte.ToDateTimeUTCBR(DateTime.Now);
        return Log.SalvarLog(xAgora.ToString("yyyyMMdd") + xSufixoArquivo, xAgora.ToString("dd/MM/yyyy HH:mm:ss.fff") + ": " + xConteudo);
    }

    /// <summary>
    /// Salvar Log do Dia em CSV: ";" após a data e hora, para cada linha abrir em colunas
    /// </summary>
    /// <param name="xSufixoArquivo">Sufixo do nome do arquivo (exemplo "csv")</param>
    /// <param name="xConteudo">Conteúdo do log (verificar habilitado)</param>
    /// <returns>Sucesso</returns>
    public static bool SalvarLogDiaCSV(string xSufixoArquivo, string xConteudo)
    {
        DateTime xAgora = Converte.ToDateTimeUTCBR(DateTime.Now);
        return Log.SalvarLog(xAgora.ToString("yyyyMMdd") + xSufixoArquivo, xAgora.ToString("dd/MM/yyyy HH:mm:ss.fff") + ";" + xConteudo);
    }

    /// <summary>
    /// Salvas Log do Sistema na Pasta Log (Nome automático: aaaammdd.log), sem data e hora na linha
    /// </summary>
    /// <param name="xConteudo">Conteúdo do log (verificar habilitado)</param>
    /// <returns>Sucesso</returns>
    public static bool SalvarLog(string xConteudo)
    {
        return Log.SalvarLog(Converte.ToDateTimeUTCBR(DateTime.Now).ToString("yyyyMMdd"), xConteudo);
    }

    /// <summary>
    /// Salvar Log do Sistema na Pasta Log (Nome diretamente suportado)
    /// </summary>
    /// <param name="xNomeArquivo">Nome do arquivo (sem extensão vira .log)</param>
    /// <param name="xConteudo">Conteúdo do log (verificar habilitado)</param>
    /// <returns>Sucesso</returns>
    public static bool SalvarLog(string xNomeArquivo, string xConteudo)
    {
        return Log.SalvarLog(LocalLog, xNomeArquivo, xConteudo);
    }

    /// <summary>
    /// Salvas Log do Sistema (habilitado)
    /// </summary>
    /// <param name="xPastaArquivo">Pasta do Arquivo</param>
    /// <param name="xNomeArquivo">Nome do arquivo (sem extensão vira .log)</param>
    /// <param name="xConteudo">Conteudo</param>
    public static bool SalvarLog(string xPastaArquivo, string xNomeArquivo, string xConteudo)
    {
        return Log.SalvarLog(xPastaArquivo, NomeArquivo(xNomeArquivo), xConteudo, true, Log.HabilitarLog);
    }

    /// <summary>
    /// Returns true without writing when logging is off, so callers can't tell a skipped write
    /// from a successful one. With xRetentar a failed write is tried once more after 500 ms.
    /// </summary>
    public static bool SalvarLog(string xPastaArquivo, string xNomeArquivo, string xConteudo, bool xRetentar, bool xHabilitaLog)
    {
        if (!xHabilitaLog)
        {
            return true;
        }
        if (Log.CriarArquivoTexto(xPastaArquivo, NomeArquivo(xNomeArquivo), xConteudo))
        {
            return true;
        }
        if (!xRetentar)
        {
            return false;
        }
        Thread.Sleep(500);
        return SalvarLog(xPastaArquivo, xNomeArquivo, xConteudo, false, xHabilitaLog);
    }

    /// <summary>A name without any dot gets ".log"; a name that already has a dot is kept as given.</summary>
    private static string NomeArquivo(string xNomeArquivo)
    {
        if (string.IsNullOrEmpty(xNomeArquivo))
            return xNomeArquivo;
        return xNomeArquivo.Contains(".") ? xNomeArquivo : xNomeArquivo + ".log";
    }

    /// <summary>
    /// An empty temp name means the file is written directly under its final name.
    /// </summary>
    public static bool CriarArquivoTexto(string xPastaArquivo, string xNomeArquivo, string xConteudo)
    {
        return CriarArquivoTexto(xPastaArquivo, xNomeArquivo, xConteudo, "");
    }

    /// <summary>
    /// Criar Arquivo Texto: acrescenta o conteúdo como uma linha, criando pasta e arquivo se
    /// preciso. Com um nome temporário, grava nele e depois o move para o nome final.
    /// </summary>
    /// <param name="xPastaArquivo">Pasta do Arquivo (vazia: pasta do programa)</param>
    /// <param name="xNomeArquivo">Nome do arquivo com extensão</param>
    /// <param name="xConteudo">Conteudo</param>
    /// <param name="xNomeTemp">Nome temporário</param>
    /// <returns>Sucesso</returns>
    public static bool CriarArquivoTexto(string xPastaArquivo, string xNomeArquivo, string xConteudo, string xNomeTemp)
    {
        // Any exception becomes false, so callers only see success or failure.
        try
        {
            if (string.IsNullOrEmpty(xNomeArquivo))
            {
                return false;
            }
            if (string.IsNullOrEmpty(xPastaArquivo))
            {
                xPastaArquivo = Funcoes.CurrentDirectory;
            }
            if (string.IsNullOrEmpty(xNomeTemp))
            {
                xNomeTemp = xNomeArquivo;
            }
            string xArquivo = Path.Combine(xPastaArquivo, xNomeTemp);
            string xPasta = Path.GetDirectoryName(xArquivo);
            if (!Directory.Exists(xPasta))
            {
                Directory.CreateDirectory(xPasta);
            }
            using (StreamWriter sw = new StreamWriter(xArquivo, true))
            {
                sw.WriteLine(xConteudo);
            }
            if (xNomeTemp != xNomeArquivo)
            {
                // File.Copy without overwrite throws if the final file exists; the catch then
                // returns false and the temp file stays.
                File.Copy(xArquivo, Path.Combine(xPastaArquivo, xNomeArquivo));
                File.Delete(xArquivo);
            }
            return true;
        }
        catch
        {
            return false;
        }
    }
}
