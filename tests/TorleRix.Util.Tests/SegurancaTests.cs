/*
 * Covers the security helpers. These include symmetric encryption with a text key and an MD5 hex
 * digest, plus the domain-bound web service password. They also cover the mapping of SQL Server
 * error numbers to readable messages, and how Conexao reports a server it cannot reach through
 * RetNumero and RetTexto instead of exceptions.
 */
using System;
using System.Security.Cryptography;
using TorleRix.Util;
using Xunit;

namespace TorleRix.Util.Tests;

public class SegurancaTests
{
    [Fact]
    public void CriptografiaIdaEVoltaComAChave()
    {
        // Decrypting with the same 16-character key restores the text. A different key makes
        // decryption throw, and empty input gives empty output.
        string xCifrado = Criptografia.Criptografar("12345678000195|PDV 01", "CHAVE_CRIPTO_16B");

        Assert.NotEqual("12345678000195|PDV 01", xCifrado);
        Assert.Equal("12345678000195|PDV 01", Criptografia.Descriptografar(xCifrado, "CHAVE_CRIPTO_16B"));
        Assert.ThrowsAny<CryptographicException>(() => Criptografia.Descriptografar(xCifrado, "OUTRA_CHAVE_16BY"));
        Assert.Equal("", Criptografia.Descriptografar("", "CHAVE_CRIPTO_16B"));
        // The MD5 helper returns the digest as 32 lowercase hex characters.
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Criptografia.Md5Service.HashMD5("abc"));
    }

    [Fact]
    public void SenhaDeConsumoDoWebServicePorDominio()
    {
        // A password generated for a domain validates for the same domain in any case. It fails
        // for another domain or for an empty password.
        string xSenha = clPropriedades.Registro_SenhaWS("loja.exemplo", -1);

        Assert.True(clPropriedades.Registro_ValidarSenhaWS(xSenha, "LOJA.EXEMPLO", -1));
        Assert.False(clPropriedades.Registro_ValidarSenhaWS(xSenha, "outra.loja", -1));
        Assert.False(clPropriedades.Registro_ValidarSenhaWS("", "loja.exemplo", -1));
        // Calling without arguments gives the same value as an empty domain with -1.
        Assert.Equal(clPropriedades.Registro_SenhaWS(), clPropriedades.Registro_SenhaWS("", -1));
    }

    [Fact]
    public void ErrosDoBancoViramTextoClaro()
    {
        // With the flag set, a known error number gets a readable message that names the SQL error
        // number. With the flag cleared, or for an unmapped number, the original text comes back.
        Assert.StartsWith("Registro já cadastrado. (Erro SQL 2627)", ErrosXml.RetornaErro(2627, "Violation of PRIMARY KEY", true));
        Assert.Equal("Violation of PRIMARY KEY", ErrosXml.RetornaErro(2627, "Violation of PRIMARY KEY", false));
        Assert.Equal("Erro de leitura", ErrosXml.RetornaErro(ErrosXml.RetornarMetodo.Nenhum, "Erro de leitura", false));
        Assert.Equal("Sem mapeamento", ErrosXml.RetornaErro(50000, "Sem mapeamento", true));
    }

    [Fact]
    public void ConexaoSemServidorDevolveErroNoRetorno()
    {
        // Nothing listens on port 1 of loopback, and the short Connect Timeout keeps the failure
        // quick.
        Conexao xConexao = new Conexao { StringConexao = "Data Source=127.0.0.1,1;Initial Catalog=dbteste;User ID=sa;Password=x;Connect Timeout=2" };

        // Opening fails without throwing: RetNumero becomes 1, RetTexto holds the message, and
        // queries return null.
        xConexao.AbreConexao(5);
        Assert.Equal(1, xConexao.RetNumero);
        Assert.Null(xConexao.MDataTable("SELECT 1", true));
        Assert.Equal(1, xConexao.RetNumero);
        Assert.False(string.IsNullOrEmpty(xConexao.RetTexto));
        Assert.Contains("Initial Catalog=master", xConexao.GetStringConexaoMaster(xConexao.StringConexao));
    }
}
