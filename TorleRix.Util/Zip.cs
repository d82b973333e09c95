using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace TorleRix.Util;

/// <summary>
/// Compressão dos conteúdos trocados com os WebServices (GZip) e dos pacotes de arquivos (ZIP).
/// </summary>
public class Zip
{
    public static byte[] ComprimirArquivo(byte[] xArquivo)
    {
        if (xArquivo == null)
            return null;
        using (MemoryStream xSaida = new MemoryStream())
        {
            using (GZipStream xGzip = new GZipStream(xSaida, CompressionMode.Compress))
            {
                xGzip.Write(xArquivo, 0, xArquivo.Length);
            }
            return xSaida.ToArray();
        }
    }

    public static byte[] DescomprimirArquivo(byte[] xArquivo)
    {
        if (xArquivo == null)
            return null;
        using (GZipStream xGzip = new GZipStream(new MemoryStream(xArquivo), CompressionMode.Decompress))
        using (MemoryStream xSaida = new MemoryStream())
        {
            xGzip.CopyTo(xSaida);
            return xSaida.ToArray();
        }
    }

    /// <summary>
    /// Pacote ZIP com um arquivo por índice: nome (pastas com \ ou /), conteúdo e se o conteúdo
    /// é binário em Base64 (senão é texto gravado em UTF-8).
    /// </summary>
    public static byte[] ComprimirVariosArquivos(string[] xNomes, string[] xConteudos, bool[] xBinarios)
    {
        using (MemoryStream xSaida = new MemoryStream())
        {
            using (ZipArchive xPacote = new ZipArchive(xSaida, ZipArchiveMode.Create, true))
            {
                for (int i = 0; i < xNomes.Length; i++)
                {
                    byte[] xDados = xBinarios != null && i < xBinarios.Length && xBinarios[i]
                        ? Convert.FromBase64String(xConteudos[i] ?? string.Empty)
                        : Encoding.UTF8.GetBytes(xConteudos[i] ?? string.Empty);
                    ZipArchiveEntry xEntrada = xPacote.CreateEntry(xNomes[i].Replace('\\', '/'), CompressionLevel.Optimal);
                    using (Stream xDestino = xEntrada.Open())
                    {
                        xDestino.Write(xDados, 0, xDados.Length);
                    }
                }
            }
            return xSaida.ToArray();
        }
    }
}
