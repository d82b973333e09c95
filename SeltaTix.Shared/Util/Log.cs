using System;
using System.IO;
using System.Threading;

namespace SeltaTix.Shared.Util
{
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
        /// Salvar Log do Dia
        /// </summary>
        /// <param name="xConteudo">Conteúdo do log (verificar habilitado)</param>
        /// <returns>Sucesso</returns>
        public static bool SalvarLogDia(string xConteudo)
        {
            // The clock is read twice, so a call right at midnight can write a previous-day
            // timestamp into the next day's file.
            return Log.SalvarLog(Converte.ToDateTimeUTCBR(DateTime.Now).ToString("yyyyMMdd"), Converte.ToDateTimeUTCBR(DateTime.Now).ToString("dd/MM/yyyy HH:mm:ss.fff") + ":" + xConteudo);
        }

        /// <summary>
        /// Salvar Log do Dia
        /// </summary>
        /// <param name="xSufixoArquivo">Sufixo do nome do arquivo (exemplo "csv")</param>
        /// <param name="xConteudo">Conteúdo do log (verificar habilitado)</param>
        /// <returns>Sucesso</returns>
        public static bool SalvarLogDia(string xSufixoArquivo, string xConteudo)
        {
            // The suffix is appended straight after the date, e.g. "20240131" + "csv" gives
            // "20240131csv", which has no dot and so becomes "20240131csv.log".
            return Log.SalvarLog(Converte.ToDateTimeUTCBR(DateTime.Now).ToString("yyyyMMdd") + xSufixoArquivo, Converte.ToDateTimeUTCBR(DateTime.Now).ToString("dd/MM/yyyy HH:mm:ss.fff") + ": " + xConteudo);
        }

        /// <summary>
        /// Salvar Log do Dia em CSV (Uso para CSV)
        /// </summary>
        /// <param name="xSufixoArquivo">Sufixo do nome do arquivo (exemplo "csv")</param>
        /// <param name="xConteudo">Conteúdo do log (verificar habilitado)</param>
        /// <returns>Sucesso</returns>
        public static bool SalvarLogDiaCSV(string xSufixoArquivo, string xConteudo)
        {
            // Same as SalvarLogDia with a suffix, but uses ";" after the timestamp so each line
            // splits as a CSV column.
            return Log.SalvarLog(Converte.ToDateTimeUTCBR(DateTime.Now).ToString("yyyyMMdd") + xSufixoArquivo, Converte.ToDateTimeUTCBR(DateTime.Now).ToString("dd/MM/yyyy HH:mm:ss.fff") + ";" + xConteudo);
        }

        /// <summary>
        /// Salvas Log do Sistema na Pasta Log (Nome automático: aaaammdd.log)
        /// </summary>
        /// <param name="xConteudo">Conteúdo do log (verificar habilitado)</param>
        /// <returns>Sucesso</returns>
        public static bool SalvarLog(string xConteudo)
        {
            // Writes the content with no timestamp prefix, unlike SalvarLogDia.
            return Log.SalvarLog(Converte.ToDateTimeUTCBR(DateTime.Now).ToString("yyyyMMdd"), xConteudo);
        }

        /// <summary>
        /// Salvar Log do Sistema na Pasta Log (Nome diretamente suportado)
        /// </summary>
        /// <param name="xNomeArquivo">Nome do arquivo com extensão</param>
        /// <param name="xConteudo">Conteúdo do log (verificar habilitado)</param>
        /// <returns>Sucesso</returns>
        public static bool SalvarLog(string xNomeArquivo, string xConteudo)
        {
            // Builds the folder with a backslash, so a path like "C:\app\" + "\log" yields a
            // doubled separator, which Windows accepts.
            return Log.SalvarLog(Funcoes.CurrentDirectory + @"\log", xNomeArquivo, xConteudo);
        }

        /// <summary>
        /// Salvas Log do Sistema (habilitado)
        /// </summary>
        /// <param name="xPastaArquivo">Pasta do Arquivo</param>
        /// <param name="xNomeArquivo">Nome do arquivo com extensão</param>
        /// <param name="xConteudo">Conteudo</param>
        public static bool SalvarLog(string xPastaArquivo, string xNomeArquivo, string xConteudo)
        {
            // A name without any dot gets ".log"; a name that already has a dot is kept as given.
            return Log.SalvarLog(xPastaArquivo, xNomeArquivo.Contains(".") ? xNomeArquivo : xNomeArquivo + ".log", xConteudo, true, Log.HabilitarLog);
        }

        /// <summary>
        /// Returns true without writing when logging is off, so callers can't tell a skipped write
        /// from a successful one.
        /// </summary>
        public static bool SalvarLog(string xPastaArquivo, string xNomeArquivo, string xConteudo, bool xRetentar, bool xHabilitaLog)
        {
            if (!xHabilitaLog)
            {
                return true;
            }
            if (xRetentar)
            {
                // One retry only: the recursive call passes false, so at most two attempts are
                // made, 500 ms apart.
                if (!Log.CriarArquivoTexto(xPastaArquivo, xNomeArquivo.Contains(".") ? xNomeArquivo : xNomeArquivo + ".log", xConteudo))
                {
                    Thread.Sleep(500);
                    return SalvarLog(xPastaArquivo, xNomeArquivo, xConteudo, false, xHabilitaLog);
                }
                return true;
            }
            return Log.CriarArquivoTexto(xPastaArquivo, xNomeArquivo.Contains(".") ? xNomeArquivo : xNomeArquivo + ".log", xConteudo);
        }

        /// <summary>
        /// An empty temp name means the file is written directly under its final name.
        /// </summary>
        public static bool CriarArquivoTexto(string xPastaArquivo, string xNomeArquivo, string xConteudo)
        {
            return CriarArquivoTexto(xPastaArquivo, xNomeArquivo, xConteudo, "");
        }

        /// <summary>
        /// Criar Arquivo Texto
        /// </summary>
        /// <param name="xPastaArquivo">Pasta do Arquivo</param>
        /// <param name="xNomeArquivo">Nome do arquivo com extensão</param>
        /// <param name="xConteudo">Conteudo</param>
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
                    // Empty folder falls back to the program folder.
                    xPastaArquivo = Funcoes.CurrentDirectory;
                }
                if (string.IsNullOrEmpty(xNomeTemp))
                {
                    xNomeTemp = xNomeArquivo;
                }
                // The temp name may contain subfolders; the directory is taken from the full path,
                // not from xPastaArquivo.
                string fileName = xPastaArquivo + @"\" + xNomeTemp;
                if (!Directory.Exists(Path.GetDirectoryName(fileName)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                    if (!Directory.Exists(Path.GetDirectoryName(fileName)))
                    {
                        return false;
                    }
                }
                // Opens in append mode, so each call adds one line and creates the file if absent.
                StreamWriter sw = new StreamWriter(fileName, true);
                sw.WriteLine(xConteudo);
                sw.Flush();
                sw.Close();
                // With a distinct temp name, the content is written there first and then moved to
                // the final name.
                if (xNomeTemp != xNomeArquivo)
                {
                    if (!File.Exists(fileName))
                    {
                        return false;
                    }
                    // File.Copy without overwrite throws if the final file exists; the catch then
                    // returns false and the temp file stays.
                    File.Copy(fileName, fileName.Replace(xNomeTemp, xNomeArquivo));
                    File.Delete(fileName);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Ler arquivo de texto
        /// </summary>
        /// <param name="xArquivo">Caminho do Arquivo</param>
        /// <param name="xConteudo">Conteúdo</param>
        /// <returns>Sucesso</returns>
        public static bool LerArquivoTexto(string xArquivo, out string xConteudo)
        {
            xConteudo = string.Empty;
            try
            {
                // A missing file returns false with an empty string, same as a read error.
                if (!File.Exists(xArquivo))
                {
                    return false;
                }
                StreamReader sr = new StreamReader(xArquivo);
                string sConteudo = sr.ReadToEnd();
                sr.Close();
                sr.Dispose();
                if (sConteudo == null)
                {
                    return false;
                }
                xConteudo = sConteudo;
                return true;
            }
            catch
            {
                // Reset so the out value is never partial content after a failure.
                xConteudo = string.Empty;
                return false;
            }
        }
    }
}
