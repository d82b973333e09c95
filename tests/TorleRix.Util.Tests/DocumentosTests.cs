/*
 * Checks mask formatting and check-digit validation of CPF and CNPJ numbers, including the
 * alphanumeric CNPJ form, and GTIN barcode validation.
 */
using TorleRix.Util;
using Xunit;

namespace TorleRix.Util.Tests;

public class DocumentosTests
{
    /// <summary>
    /// Digits-only or lower-case input gets the mask chosen by length and is upper-cased. Text such
    /// as ISENTO passes unchanged, and null gives an empty string.
    /// </summary>
    [Theory]
    [InlineData("52998224725", "529.982.247-25")]
    [InlineData("11.444.777/0001-61", "11.444.777/0001-61")]
    [InlineData("12abc34501de35", "12.ABC.345/01DE-35")]
    [InlineData("ISENTO", "ISENTO")]
    [InlineData(null, "")]
    public void FormataCpfECnpj(string xDocumento, string xEsperado)
    {
        Assert.Equal(xEsperado, Funcoes.FormataDocumento(xDocumento));
    }

    [Theory]
    [InlineData("529.982.247-25", true)]
    [InlineData("52998224724", false)]
    [InlineData("111.111.111-11", false)]
    [InlineData("00000000000000", false)]
    [InlineData("12.ABC.345/01DE-35", true)]
    [InlineData("12.ABC.345/01DE-36", false)]
    [InlineData("", false)]
    public void ValidaCpfECnpjPelosDigitos(string xDocumento, bool xValido)
    {
        Assert.Equal(xValido, Funcoes.ValidaDocumento(xDocumento));
    }

    [Theory]
    [InlineData("7891000315507", true)]
    [InlineData("7891000315508", false)]
    [InlineData("SEM GTIN", false)]
    public void ValidaGtin(string xCodigo, bool xValido)
    {
        Assert.Equal(xValido, Funcoes.ValidaGTIN(xCodigo));
    }
}
