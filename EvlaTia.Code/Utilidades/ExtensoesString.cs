/*
 * Reads a whole file into bytes when given a non-empty path to an existing file, and returns null
 * otherwise, so callers treat a missing path as no file.
 */
using System;
using System.IO;

namespace EvlaTia.Code.Utilidades
{
    internal static class ExtensoesString
    {
        internal static byte[] ObterBytesDoArquivo(this string xArquivo)
        {
            try
            {
                if (!string.IsNullOrEmpty(xArquivo) && File.Exists(xArquivo))
                {
                    return File.ReadAllBytes(xArquivo);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return null;
        }
    }
}
