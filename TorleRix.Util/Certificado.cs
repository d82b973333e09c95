using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace TorleRix.Util;

/// <summary>
/// Certificado digital A1 (.pfx) lido de um endereço web, de um arquivo ou do repositório do
/// usuário.
/// </summary>
public class Certificado
{
    /// <summary>
    /// Certificado de "local|senha". O local é uma URL (http/https), um arquivo .pfx ou, não
    /// sendo nenhum dos dois, o número de série, a impressão digital ou parte do nome de um
    /// certificado do repositório pessoal do usuário (null se não houver). Senha errada lança
    /// CryptographicException.
    /// </summary>
    public X509Certificate2 RetornarCertificado(string xCaminho)
    {
        string[] xPartes = (xCaminho ?? string.Empty).Split(new[] { '|' }, 2);
        string xLocal = xPartes[0].Trim();
        string xSenha = xPartes.Length > 1 ? xPartes[1] : string.Empty;
        byte[] xArquivo = LerArquivo(xLocal);
        if (xArquivo != null)
            return new X509Certificate2(xArquivo, xSenha, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable);
        return ProcurarNoRepositorio(xLocal);
    }

    /// <summary>
    /// Instala o certificado (URL ou arquivo) com a chave privada no repositório pessoal do
    /// usuário e devolve seu número de série. Senha errada lança CryptographicException.
    /// </summary>
    public string InstalarCertificado(string xEndereco, string xSenha)
    {
        byte[] xArquivo = LerArquivo(xEndereco?.Trim());
        if (xArquivo == null)
            throw new FileNotFoundException("Certificado não encontrado.", xEndereco);
        X509Certificate2 xCertificado = new X509Certificate2(xArquivo, xSenha, X509KeyStorageFlags.PersistKeySet | X509KeyStorageFlags.UserKeySet);
        X509Store xRepositorio = new X509Store(StoreName.My, StoreLocation.CurrentUser);
        try
        {
            xRepositorio.Open(OpenFlags.ReadWrite);
            xRepositorio.Add(xCertificado);
        }
        finally
        {
            xRepositorio.Close();
        }
        return xCertificado.SerialNumber;
    }

    private static byte[] LerArquivo(string xLocal)
    {
        if (string.IsNullOrEmpty(xLocal))
            return null;
        if (xLocal.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || xLocal.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
        {
            using (WebClient xCliente = new WebClient())
            {
                return xCliente.DownloadData(xLocal);
            }
        }
        return File.Exists(xLocal) ? File.ReadAllBytes(xLocal) : null;
    }

    private static X509Certificate2 ProcurarNoRepositorio(string xChave)
    {
        if (string.IsNullOrEmpty(xChave))
            return null;
        X509Store xRepositorio = new X509Store(StoreName.My, StoreLocation.CurrentUser);
        try
        {
            xRepositorio.Open(OpenFlags.ReadOnly);
            foreach (X509Certificate2 xCertificado in xRepositorio.Certificates)
            {
                if (string.Equals(xCertificado.SerialNumber, xChave, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(xCertificado.Thumbprint, xChave, StringComparison.OrdinalIgnoreCase)
                    || xCertificado.Subject.IndexOf(xChave, StringComparison.OrdinalIgnoreCase) >= 0)
                    return xCertificado;
            }
            return null;
        }
        catch
        {
            return null;
        }
        finally
        {
            xRepositorio.Close();
        }
    }
}
