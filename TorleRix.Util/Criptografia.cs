/*
 * Encrypts and decrypts strings with AES using a key derived by PBKDF2 from a passphrase and a
 * fixed salt, and hashes text with MD5 into lowercase hex. Encryption puts a fresh random IV in
 * front of the ciphertext and Base64-encodes both. Decryption reads the first block of bytes back
 * as the IV. Both directions build their Aes through CriarAes, so the same passphrase gives the
 * same key. The overloads without a key use the process-wide Chave.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace TorleRix.Util;

/// <summary>
/// Criptografia simétrica de textos (AES, chave derivada da chave informada) e hash MD5 de senhas.
/// </summary>
public class Criptografia
{
    /// <summary>
    /// The salt is fixed, so any change to it changes every derived key, and texts encrypted
    /// earlier would no longer decrypt.
    /// </summary>
    private static readonly byte[] Sal = Encoding.ASCII.GetBytes("TorleRix.Util.Criptografia");

    /// <summary>Chave usada pelas formas sem chave; vale para todo o processo.</summary>
    public static string Chave { get; set; } = string.Empty;

    public static string Criptografar(string xTexto)
    {
        return Criptografar(xTexto, Chave);
    }

    /// <summary>Texto cifrado em Base64 (vetor inicial aleatório à frente); nulo dá "".</summary>
    public static string Criptografar(string xTexto, string xChave)
    {
        if (xTexto == null)
            return string.Empty;
        using (Aes xAes = CriarAes(xChave))
        {
            // A new IV on each call makes the same text encrypt differently every time, so the IV
            // must be kept with the output.
            xAes.GenerateIV();
            byte[] xDados = Encoding.UTF8.GetBytes(xTexto);
            using (ICryptoTransform xCifra = xAes.CreateEncryptor())
            {
                byte[] xCifrado = xCifra.TransformFinalBlock(xDados, 0, xDados.Length);
                // The output is the 16-byte IV followed by the ciphertext. A 5-byte text pads to
                // one 16-byte block, giving 32 bytes, or 44 Base64 characters.
                byte[] xRetorno = new byte[xAes.IV.Length + xCifrado.Length];
                Buffer.BlockCopy(xAes.IV, 0, xRetorno, 0, xAes.IV.Length);
                Buffer.BlockCopy(xCifrado, 0, xRetorno, xAes.IV.Length, xCifrado.Length);
                return Convert.ToBase64String(xRetorno);
            }
        }
    }

    public static string Descriptografar(string xTexto)
    {
        return Descriptografar(xTexto, Chave);
    }

    /// <summary>Texto original; texto vazio dá "". Chave errada ou texto alterado lança CryptographicException.</summary>
    public static string Descriptografar(string xTexto, string xChave)
    {
        if (string.IsNullOrEmpty(xTexto))
            return string.Empty;
        // Input that is not valid Base64 throws FormatException here, before any decryption is
        // tried.
        byte[] xDados = Convert.FromBase64String(xTexto);
        using (Aes xAes = CriarAes(xChave))
        {
            // BlockSize is in bits, so 128 / 8 gives the 16-byte IV that Criptografar put in
            // front.
            int xTamanhoIV = xAes.BlockSize / 8;
            if (xDados.Length <= xTamanhoIV)
                throw new CryptographicException("Texto criptografado inválido.");
            byte[] xIV = new byte[xTamanhoIV];
            Buffer.BlockCopy(xDados, 0, xIV, 0, xTamanhoIV);
            xAes.IV = xIV;
            using (ICryptoTransform xCifra = xAes.CreateDecryptor())
            {
                return Encoding.UTF8.GetString(xCifra.TransformFinalBlock(xDados, xTamanhoIV, xDados.Length - xTamanhoIV));
            }
        }
    }

    private static Aes CriarAes(string xChave)
    {
        Aes xAes = Aes.Create();
        // A null key is treated like an empty one. Changing the iteration count changes the key
        // just as the salt does.
        using (Rfc2898DeriveBytes xDerivacao = new Rfc2898DeriveBytes(xChave ?? string.Empty, Sal, 1000))
        {
            // The 32-byte key selects AES-256. The IV is left for each caller to set.
            xAes.Key = xDerivacao.GetBytes(32);
        }
        return xAes;
    }

    public static class Md5Service
    {
        /// <summary>MD5 do texto (UTF-8) em hexadecimal minúsculo; nulo dá "".</summary>
        public static string HashMD5(string xTexto)
        {
            if (xTexto == null)
                return string.Empty;
            using (MD5 xMd5 = MD5.Create())
            {
                byte[] xHash = xMd5.ComputeHash(Encoding.UTF8.GetBytes(xTexto));
                // Each byte becomes two hex characters, so the 16-byte MD5 hash gives 32
                // characters.
                StringBuilder xRetorno = new StringBuilder(xHash.Length * 2);
                foreach (byte b in xHash)
                    xRetorno.Append(b.ToString("x2"));
                return xRetorno.ToString();
            }
        }
    }
}
