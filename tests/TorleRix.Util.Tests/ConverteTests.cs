/*
 * Checks the Converte helpers that turn loosely typed values into typed ones. The inputs are
 * DataRow cells holding DBNull, user-typed text, numbers, enums, XML elements and attributes. The
 * usual rule is that invalid or missing input yields a default value or null instead of an
 * exception. It also covers building DataTables from XML and from grouped rows.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using TorleRix.Util;
using Xunit;

namespace TorleRix.Util.Tests;

public class ConverteTests
{
    /// <summary>
    /// Explicit values let the tests check conversion both from the number and from the member
    /// name.
    /// </summary>
    private enum TpStatus
    {
        Ativo = 1,
        Inativo = 2,
    }

    /// <summary>
    /// Builds one row whose typed columns all hold DBNull, the value a database returns for NULL.
    /// </summary>
    private static DataRow Registro()
    {
        DataTable xTabela = new DataTable();
        xTabela.Columns.Add("id", typeof(int));
        xTabela.Columns.Add("valor", typeof(decimal));
        xTabela.Columns.Add("nome", typeof(string));
        xTabela.Columns.Add("guid", typeof(Guid));
        xTabela.Columns.Add("data", typeof(DateTime));
        xTabela.Rows.Add(DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value);
        return xTabela.Rows[0];
    }

    [Fact]
    public void ValoresNulosDeDataRowViramOPadraoOuNull()
    {
        DataRow xVazio = Registro();

        // DBNull becomes the type's default in the plain converters (0, empty string, Guid.Empty,
        // false) and null in the Nullable variants and CGuid. A plain null behaves the same way.
        Assert.Equal(0, Converte.CInt(xVazio["id"]));
        Assert.Equal(0, xVazio["id"].ToInt());
        Assert.Null(xVazio["id"].ToIntNullable());
        Assert.Equal(0m, Converte.CDecimal(xVazio["valor"], 2));
        Assert.Null(Converte.CDecimalNullable(xVazio["valor"], 2));
        Assert.Equal("", Converte.CString(xVazio["nome"]));
        Assert.Null(Converte.CGuid(xVazio["guid"]));
        Assert.Equal(Guid.Empty, Converte.CGuidEmpty(xVazio["guid"]));
        Assert.Null(Converte.CDateNullable(xVazio["data"]));
        // The false flag makes a missing date come back as DateTime.MinValue, while CDate given
        // only text turns an empty string into today's date.
        Assert.Equal(DateTime.MinValue, Converte.CDate(xVazio["data"], false));
        Assert.False(Converte.CBool(xVazio["id"]));
        Assert.Equal(0, Converte.CInt(null));
        Assert.Equal("", ((object)null).CString());
    }

    /// <summary>
    /// Both a comma decimal with dot thousands and a dot decimal are accepted, and surrounding
    /// spaces are ignored. Rounding to 2 places takes 7.125 to 7.13, so the midpoint goes away from
    /// zero; unparsable or empty text gives 0.
    /// </summary>
    [Theory]
    [InlineData("1.234,56", 2, 1234.56)]
    [InlineData("12.50", 2, 12.5)]
    [InlineData(" 7,125 ", 2, 7.13)]
    [InlineData("abc", 2, 0)]
    [InlineData("", 2, 0)]
    public void DecimaisDeTextoDoUsuarioEDeXml(string xTexto, int xCasas, double xEsperado)
    {
        Assert.Equal((decimal)xEsperado, Converte.CDecimal(xTexto, xCasas));
    }

    [Fact]
    public void InteirosTruncamEInvalidosDaoZero()
    {
        // Fractions are truncated, not rounded, so both "12,9" and 12.9 give 12. Booleans and
        // enums convert to their numeric value.
        Assert.Equal(12, Converte.CInt("12,9"));
        Assert.Equal(12, Converte.CInt(12.9));
        Assert.Equal(1, Converte.CInt(true));
        Assert.Equal(2, Converte.CInt(TpStatus.Inativo));
        // A number beyond int range gives 0 instead of throwing, while CLong accepts
        // long.MaxValue. A negative text converted to ulong also gives 0.
        Assert.Equal(0, Converte.CInt("99999999999"));
        Assert.Null("x1".CIntNullable());
        Assert.Equal(9223372036854775807L, Converte.CLong("9223372036854775807"));
        Assert.False(Converte.Between(Converte.ToInt("11"), 1, 10));
        Assert.Equal(0UL, Converte.ToUlong("-3"));
    }

    [Fact]
    public void TextoCortadoELimpo()
    {
        // A length of 0 means no cut.
        Assert.Equal("ABC", Converte.CString("ABCDEF", 3));
        Assert.Equal("ABCDEF", Converte.CString("ABCDEF", 0));
        // CStringNumeros keeps only digits, while ToAlphaNumericString keeps letters as well.
        Assert.Equal("12345678000195", Converte.CStringNumeros("12.345.678/0001-95"));
        Assert.Equal("12ABC34501DE35", "12.ABC.345/01DE-35".ToAlphaNumericString());
        // Output uses a comma for decimals and dots for thousands. CStringDecimalTam writes the
        // value as an integer of hundredths, zero-padded to the size, so 12.5 becomes 001250.
        Assert.Equal("1.234,50", Converte.CStringDecimal(1234.5m, 2));
        Assert.Equal("001250", Converte.CStringDecimalTam(12.5m, 6));
        Assert.True(Converte.Contains("Cupom Fiscal", "fiscal", StringComparison.InvariantCultureIgnoreCase));
    }

    [Fact]
    public void DatasBrasileirasEIsoLidasNaHoraEscrita()
    {
        // Slash dates are read day first. An ISO text with an offset keeps the written clock time
        // 16:21 and is not shifted to local time.
        Assert.Equal(new DateTime(2024, 1, 31, 10, 5, 0), Converte.CDate("31/01/2024 10:05"));
        Assert.Equal(new DateTime(2020, 4, 7, 16, 21, 0), Converte.CDate("2020-04-07T16:21:00-03:00"));
        // An impossible day and month give null rather than an exception.
        Assert.Null(Converte.ToDateNullable("32/13/2024"));
        Assert.Equal(DateTime.MinValue, Converte.ToDate("", false));
        Assert.Equal(DateTime.Today, Converte.CDate("").Date);
        // With the flag set, the element's ISO date is rewritten day first with seconds; a missing
        // element gives an empty string.
        Assert.Equal("07/04/2020 16:21:00", Converte.CDateElementFormatado(new XElement("dhEmi", "2020-04-07T16:21:00-03:00"), true));
        Assert.Equal("", Converte.CDateElementFormatado(null, false));
    }

    [Fact]
    public void LogicosGuidsEEnums()
    {
        // "S", "1" and "true" count as true, and "N" is false.
        Assert.True(Converte.CBool("S"));
        Assert.True(Converte.CBool("1"));
        Assert.True(Converte.CBool("true"));
        Assert.False(Converte.CBool("N"));
        Guid xGuid = Guid.NewGuid();
        Assert.Equal(xGuid, Converte.CGuid(xGuid.ToString()));
        Assert.Null(Converte.ToGuid("não é guid"));
        // CEnum accepts the numeric value or the member name regardless of case, and null gives
        // the enum default.
        Assert.Equal(TpStatus.Inativo, Converte.CEnum<TpStatus>("2"));
        Assert.Equal(TpStatus.Ativo, "ativo".CEnum<TpStatus>());
        Assert.Equal(default(TpStatus), Converte.CEnum<TpStatus>(null));
    }

    [Fact]
    public void ValoresDeElementosEAtributosXml()
    {
        // One element carries values both as child elements and as attributes, with an escaped
        // ampersand in the name.
        XElement xPag = XElement.Parse("<pag idPag=\"3\" valor=\"10.555\"><vPago>15.50</vPago><idFat>0f8fad5b-d9cb-469f-a165-70867728950e</idFat><xNome>Loja &amp; Cia</xNome></pag>");

        Assert.Equal(15.5m, Converte.CDecimalElement(xPag.Element("vPago"), 2));
        Assert.Equal(0m, Converte.CDecimalElement(xPag.Element("ausente"), 2));
        // The attribute text 10.555 rounds to 10.56 with two places.
        Assert.Equal(10.56m, Converte.CDecimalAtributo(xPag.Attribute("valor"), 2));
        Assert.Equal(3, Converte.CInt(xPag.Attribute("idPag")));
        // The unescaped text "Loja & Cia" is cut to its first 4 characters.
        Assert.Equal("Loja", Converte.CStringElement(xPag.Element("xNome"), 4));
        Assert.Equal("", Converte.CStringAtributo(xPag.Attribute("ausente")));
        Assert.Equal(Guid.Parse("0f8fad5b-d9cb-469f-a165-70867728950e"), xPag.Element("idFat").CGuidElement());
        Assert.Equal(0, xPag.Element("ausente").CIntElement());
    }

    [Fact]
    public void TabelaDeXmlEDeLista()
    {
        XElement xRetorno = XElement.Parse("<ret><prod><idXml>1</idXml><pro_indRevisado>0</pro_indRevisado></prod><prod><idXml>2</idXml><pro_indRevisado>1</pro_indRevisado></prod></ret>");
        // Each repeated child of the root becomes a row and its sub-elements become columns. The
        // filter compares with '0' in quotes because the values come from element text.
        DataTable xProdutos = Converte.CDataTable(xRetorno);
        Assert.Equal(2, xProdutos.Rows.Count);
        Assert.Single(xProdutos.Select("pro_indRevisado = '0'"));

        DataTable xOrigem = new DataTable();
        xOrigem.Columns.Add("cfgid_tipo", typeof(int));
        xOrigem.Rows.Add(5);
        xOrigem.Rows.Add(5);
        xOrigem.Rows.Add(7);
        // Grouping by a column and converting gives one row per key in first-seen order, so rows
        // 5, 5, 7 become 5 and 7.
        DataTable xGrupos = xOrigem.AsEnumerable().GroupBy(x => x["cfgid_tipo"]).CDataTable();
        Assert.Equal(new[] { 5, 7 }, xGrupos.Rows.Cast<DataRow>().Select(r => Converte.CInt(r[0])).ToArray());
    }
}
