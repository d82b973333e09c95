using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace TorleRix.Util;

/// <summary>
/// Conversões de valores vindos de DataRow, XML, telas e objetos. Nulo, DBNull ou um valor
/// inválido viram o padrão do tipo (0, "", false, Guid.Empty em CGuidEmpty); CGuid, ToGuid e as
/// formas Nullable devolvem null.
/// Um XElement ou XAttribute passado como valor numérico, data ou Guid é lido pelo seu Value.
/// </summary>
public static class Converte
{
    private static readonly CultureInfo CulturaBR = new CultureInfo("pt-BR");

    #region Texto

    private static bool IsNull(object xValor)
    {
        return xValor == null || xValor is DBNull;
    }

    /// <summary>Texto do valor; nulo ou DBNull dá "".</summary>
    public static string CString(object xValor)
    {
        if (IsNull(xValor))
            return string.Empty;
        return xValor.ToString();
    }

    /// <summary>Texto do valor cortado em xTamanho caracteres (0 ou menos: sem limite).</summary>
    public static string CString(object xValor, int xTamanho)
    {
        return Cortar(CString(xValor), xTamanho);
    }

    public static string ParseString(object xValor)
    {
        return CString(xValor);
    }

    public static string ParseString(object xValor, int xTamanho)
    {
        return CString(xValor, xTamanho);
    }

    private static string Cortar(string xTexto, int xTamanho)
    {
        if (xTamanho > 0 && xTexto.Length > xTamanho)
            return xTexto.Substring(0, xTamanho);
        return xTexto;
    }

    /// <summary>Somente os dígitos do texto.</summary>
    public static string CStringNumeros(this string xTexto)
    {
        if (string.IsNullOrEmpty(xTexto))
            return string.Empty;
        return new string(xTexto.Where(char.IsDigit).ToArray());
    }

    public static string ToNumericString(this string xTexto)
    {
        return CStringNumeros(xTexto);
    }

    /// <summary>Somente letras e dígitos (tira pontos, barras, traços e espaços de documentos).</summary>
    public static string ToAlphaNumericString(string xTexto)
    {
        if (string.IsNullOrEmpty(xTexto))
            return string.Empty;
        return new string(xTexto.Where(char.IsLetterOrDigit).ToArray());
    }

    /// <summary>O texto em UTF-8 codificado em Base64; nulo dá "".</summary>
    public static string CBase64(string xTexto)
    {
        return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(xTexto ?? string.Empty));
    }

    public static string CStringAlfaNumerico(string xTexto)
    {
        return ToAlphaNumericString(xTexto);
    }

    /// <summary>Valor com xCasas decimais no formato brasileiro ("1.234,50").</summary>
    public static string CStringDecimal(object xValor, int xCasas)
    {
        return CDecimal(xValor, xCasas).ToString("N" + Math.Max(xCasas, 0), CulturaBR);
    }

    /// <summary>
    /// Valor com duas casas, só os dígitos, completado com zeros à esquerda até xTamanho
    /// (12,5 em 6 dá "001250").
    /// </summary>
    public static string CStringDecimalTam(decimal xValor, int xTamanho)
    {
        string xDigitos = CStringNumeros(Math.Abs(Math.Round(xValor, 2, MidpointRounding.AwayFromZero)).ToString("F2", CultureInfo.InvariantCulture));
        if (xDigitos.Length > xTamanho)
            return xDigitos.Substring(xDigitos.Length - xTamanho);
        return xDigitos.PadLeft(xTamanho, '0');
    }

    public static bool Contains(string xTexto, string xProcura, StringComparison xComparacao)
    {
        if (xTexto == null || xProcura == null)
            return false;
        return xTexto.IndexOf(xProcura, xComparacao) >= 0;
    }

    public static string Reverse(string xTexto)
    {
        if (xTexto == null)
            return null;
        char[] xLetras = xTexto.ToCharArray();
        Array.Reverse(xLetras);
        return new string(xLetras);
    }

    #endregion

    #region Números

    /// <summary>Texto de um valor para conversão: XElement/XAttribute pelo Value, aparado.</summary>
    private static string TextoValor(object xValor)
    {
        if (IsNull(xValor))
            return null;
        if (xValor is XElement xElemento)
            return xElemento.Value.Trim();
        if (xValor is XAttribute xAtributo)
            return xAtributo.Value.Trim();
        return Convert.ToString(xValor, CultureInfo.InvariantCulture).Trim();
    }

    /// <summary>
    /// Número de um valor. Números e enums são convertidos direto; bool dá 1 ou 0; texto é lido no
    /// formato brasileiro ("1.234,56") e, tendo só ponto ("12.50", como no XML), no invariante.
    /// </summary>
    private static decimal? Numero(object xValor)
    {
        if (IsNull(xValor))
            return null;
        if (xValor is bool xLogico)
            return xLogico ? 1 : 0;
        if (xValor is Enum)
            return Convert.ToDecimal(Convert.ToInt64(xValor));
        if (xValor is IConvertible && !(xValor is string) && !(xValor is char) && !(xValor is DateTime))
        {
            try
            {
                return Convert.ToDecimal(xValor, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return null;
            }
        }
        string xTexto = TextoValor(xValor);
        if (string.IsNullOrEmpty(xTexto))
            return null;
        if (!(xTexto.Contains(".") && !xTexto.Contains(",")) && decimal.TryParse(xTexto, NumberStyles.Any, CulturaBR, out decimal xNumeroBR))
            return xNumeroBR;
        if (decimal.TryParse(xTexto, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal xNumero))
            return xNumero;
        return null;
    }

    private static decimal Arredondar(decimal xValor, int xCasas)
    {
        if (xCasas < 0)
            return xValor;
        return Math.Round(xValor, Math.Min(xCasas, 28), MidpointRounding.AwayFromZero);
    }

    private static int? Inteiro(object xValor)
    {
        decimal? xNumero = Numero(xValor);
        if (!xNumero.HasValue)
            return null;
        decimal xTruncado = Math.Truncate(xNumero.Value);
        if (xTruncado > int.MaxValue || xTruncado < int.MinValue)
            return null;
        return (int)xTruncado;
    }

    /// <summary>Inteiro do valor (a parte decimal é descartada); inválido dá 0.</summary>
    public static int CInt(object xValor)
    {
        return Inteiro(xValor) ?? 0;
    }

    public static int? CIntNullable(this object xValor)
    {
        return Inteiro(xValor);
    }

    public static int ToInt(object xValor)
    {
        return Inteiro(xValor) ?? 0;
    }

    public static int? ToIntNullable(this object xValor)
    {
        return Inteiro(xValor);
    }

    public static long CLong(object xValor)
    {
        decimal? xNumero = Numero(xValor);
        if (!xNumero.HasValue)
            return 0;
        decimal xTruncado = Math.Truncate(xNumero.Value);
        if (xTruncado > long.MaxValue || xTruncado < long.MinValue)
            return 0;
        return (long)xTruncado;
    }

    public static long ToLong(object xValor)
    {
        return CLong(xValor);
    }

    /// <summary>Inteiro sem sinal (telefones, códigos longos); inválido ou negativo dá 0.</summary>
    public static ulong ToUlong(object xValor)
    {
        if (xValor is ulong xULong)
            return xULong;
        string xTexto = TextoValor(xValor);
        if (ulong.TryParse(xTexto, NumberStyles.None, CultureInfo.InvariantCulture, out ulong xRetorno))
            return xRetorno;
        decimal? xNumero = Numero(xValor);
        if (!xNumero.HasValue || xNumero.Value < 0)
            return 0;
        decimal xTruncado = Math.Truncate(xNumero.Value);
        return xTruncado > ulong.MaxValue ? 0 : (ulong)xTruncado;
    }

    /// <summary>Valor entre xInicio e xFim, os dois inclusive.</summary>
    public static bool Between<T>(T xValor, T xInicio, T xFim) where T : IComparable<T>
    {
        return xValor.CompareTo(xInicio) >= 0 && xValor.CompareTo(xFim) <= 0;
    }

    public static bool Between(decimal xValor, decimal xInicio, decimal xFim)
    {
        return xValor >= xInicio && xValor <= xFim;
    }

    /// <summary>Valor decimal; inválido dá 0.</summary>
    public static decimal CDecimal(object xValor)
    {
        return Numero(xValor) ?? 0m;
    }

    /// <summary>Valor decimal arredondado em xCasas (meio para cima); inválido dá 0.</summary>
    public static decimal CDecimal(object xValor, int xCasas)
    {
        return Arredondar(Numero(xValor) ?? 0m, xCasas);
    }

    public static decimal? CDecimalNullable(this object xValor, int xCasas)
    {
        decimal? xNumero = Numero(xValor);
        return xNumero.HasValue ? Arredondar(xNumero.Value, xCasas) : (decimal?)null;
    }

    public static decimal ToDecimal(this object xValor)
    {
        return Numero(xValor) ?? 0m;
    }

    public static decimal ToDecimal(this object xValor, int xCasas)
    {
        return CDecimal(xValor, xCasas);
    }

    public static decimal? ToDecimalNullable(this object xValor)
    {
        return Numero(xValor);
    }

    public static decimal? ToDecimalNullable(this object xValor, int xCasas)
    {
        return CDecimalNullable(xValor, xCasas);
    }

    /// <summary>Valor de XML, sempre com ponto decimal ("12.3450").</summary>
    public static decimal CDecimalXml(string xValor, int xCasas)
    {
        if (string.IsNullOrWhiteSpace(xValor))
            return 0m;
        if (decimal.TryParse(xValor.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal xNumero))
            return Arredondar(xNumero, xCasas);
        return CDecimal(xValor, xCasas);
    }

    #endregion

    #region Lógicos, datas, Guids e enums

    /// <summary>
    /// Verdadeiro para true, número diferente de zero, "true", "S" e "SIM"; nulo ou inválido dá
    /// false.
    /// </summary>
    public static bool CBool(object xValor)
    {
        if (IsNull(xValor))
            return false;
        if (xValor is bool xLogico)
            return xLogico;
        string xTexto = TextoValor(xValor);
        if (bool.TryParse(xTexto, out bool xRetorno))
            return xRetorno;
        if (xTexto.Equals("S", StringComparison.OrdinalIgnoreCase) || xTexto.Equals("SIM", StringComparison.OrdinalIgnoreCase))
            return true;
        return (Numero(xValor) ?? 0m) != 0m;
    }

    public static bool ToBoolean(this object xValor)
    {
        return CBool(xValor);
    }

    /// <summary>
    /// Data do valor: DateTime, texto brasileiro ("31/01/2024 10:00") ou ISO ("2024-01-31T10:00:00-03:00",
    /// lido na hora escrita). Nulo ou inválido dá null.
    /// </summary>
    public static DateTime? CDateNullable(this object xValor)
    {
        if (IsNull(xValor))
            return null;
        if (xValor is DateTime xData)
            return xData;
        if (xValor is DateTimeOffset xDataOffset)
            return xDataOffset.DateTime;
        string xTexto = TextoValor(xValor);
        if (string.IsNullOrEmpty(xTexto))
            return null;
        if (Regex.IsMatch(xTexto, @"^\d{4}-\d{2}-\d{2}T.*([+-]\d{2}:\d{2}|Z)$")
            && DateTimeOffset.TryParse(xTexto, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTimeOffset xOffset))
            return xOffset.DateTime;
        if (DateTime.TryParse(xTexto, CulturaBR, DateTimeStyles.None, out DateTime xRetorno))
            return xRetorno;
        if (DateTime.TryParse(xTexto, CultureInfo.InvariantCulture, DateTimeStyles.None, out xRetorno))
            return xRetorno;
        return null;
    }

    public static DateTime? ToDateNullable(this object xValor)
    {
        return CDateNullable(xValor);
    }

    /// <summary>
    /// Data do valor. Nulo ou inválido dá a data e hora atual, ou DateTime.MinValue quando
    /// xDataAtual é false.
    /// </summary>
    public static DateTime CDate(this object xValor, bool xDataAtual = true)
    {
        return CDateNullable(xValor) ?? (xDataAtual ? DateTime.Now : DateTime.MinValue);
    }

    public static DateTime ToDate(this object xValor, bool xDataAtual = true)
    {
        return CDate(xValor, xDataAtual);
    }

    /// <summary>Hora de Brasília (UTC-3) do instante informado.</summary>
    public static DateTime ToDateTimeUTCBR(DateTime xData)
    {
        DateTime xUtc = xData.Kind == DateTimeKind.Utc ? xData : xData.ToUniversalTime();
        return DateTime.SpecifyKind(xUtc.AddHours(-3), DateTimeKind.Unspecified);
    }

    /// <summary>Guid do valor; nulo ou inválido dá null.</summary>
    public static Guid? CGuid(object xValor)
    {
        if (IsNull(xValor))
            return null;
        if (xValor is Guid xGuid)
            return xGuid;
        return Guid.TryParse(TextoValor(xValor), out Guid xRetorno) ? xRetorno : (Guid?)null;
    }

    /// <summary>Guid do valor; nulo ou inválido dá Guid.Empty.</summary>
    public static Guid CGuidEmpty(this object xValor)
    {
        return CGuid(xValor) ?? Guid.Empty;
    }

    public static Guid? ToGuid(object xValor)
    {
        return CGuid(xValor);
    }

    /// <summary>Enum pelo número ou pelo nome (sem diferenciar maiúsculas); inválido dá o padrão.</summary>
    public static T CEnum<T>(this object xValor) where T : struct, Enum
    {
        if (xValor is T xEnum)
            return xEnum;
        string xTexto = TextoValor(xValor);
        if (string.IsNullOrEmpty(xTexto))
            return default;
        if (Numero(xValor) is decimal xNumero)
            return (T)Enum.ToObject(typeof(T), (long)Math.Truncate(xNumero));
        return Enum.TryParse(xTexto, true, out T xRetorno) ? xRetorno : default;
    }

    public static T ToEnum<T>(object xValor) where T : struct, Enum
    {
        return CEnum<T>(xValor);
    }

    #endregion

    #region XML

    public static string CStringElement(this XElement xElemento)
    {
        return xElemento == null ? string.Empty : xElemento.Value;
    }

    public static string CStringElement(this XElement xElemento, int xTamanho)
    {
        return Cortar(CStringElement(xElemento), xTamanho);
    }

    public static string CStringAtributo(XAttribute xAtributo)
    {
        return xAtributo == null ? string.Empty : xAtributo.Value;
    }

    public static string CStringAtributo(XAttribute xAtributo, int xTamanho)
    {
        return Cortar(CStringAtributo(xAtributo), xTamanho);
    }

    public static int CIntElement(this XElement xElemento)
    {
        return CInt(xElemento);
    }

    public static decimal CDecimalElement(this XElement xElemento)
    {
        return CDecimal(xElemento);
    }

    public static decimal CDecimalElement(this XElement xElemento, int xCasas)
    {
        return CDecimal(xElemento, xCasas);
    }

    public static decimal CDecimalAtributo(XAttribute xAtributo, int xCasas)
    {
        return CDecimal(xAtributo, xCasas);
    }

    public static DateTime CDateElement(this XElement xElemento)
    {
        return CDate(xElemento, false);
    }

    /// <summary>Data do elemento como texto "dd/MM/yyyy" (com " HH:mm:ss" quando xHora); vazio se não houver data.</summary>
    public static string CDateElementFormatado(this XElement xElemento, bool xHora)
    {
        DateTime? xData = CDateNullable(xElemento);
        if (!xData.HasValue)
            return string.Empty;
        return xData.Value.ToString(xHora ? "dd/MM/yyyy HH:mm:ss" : "dd/MM/yyyy", CulturaBR);
    }

    public static DateTime? CDataAtributo(XAttribute xAtributo)
    {
        return CDateNullable(xAtributo);
    }

    public static Guid? CGuidElement(this XElement xElemento)
    {
        return CGuid(xElemento);
    }

    /// <summary>
    /// Tabela dos registros do elemento (cada filho um registro, cada neto uma coluna), como o
    /// XML que os procedimentos devolvem; sem registros dá null.
    /// </summary>
    public static DataTable CDataTable(XElement xElemento)
    {
        if (xElemento == null)
            return null;
        DataSet xDataSet = new DataSet();
        using (StringReader xLeitor = new StringReader(xElemento.ToString(SaveOptions.DisableFormatting)))
        {
            xDataSet.ReadXml(xLeitor, XmlReadMode.InferSchema);
        }
        return xDataSet.Tables.Count > 0 ? xDataSet.Tables[0] : null;
    }

    /// <summary>
    /// Tabela da lista: uma coluna por propriedade pública do tipo dos itens (num agrupamento, a
    /// chave), uma linha por item.
    /// </summary>
    public static DataTable CDataTable<T>(this IEnumerable<T> xLista)
    {
        DataTable xTabela = new DataTable();
        PropertyInfo[] xPropriedades = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.CanRead && p.GetIndexParameters().Length == 0).ToArray();
        foreach (PropertyInfo xPropriedade in xPropriedades)
            xTabela.Columns.Add(xPropriedade.Name, Nullable.GetUnderlyingType(xPropriedade.PropertyType) ?? xPropriedade.PropertyType);
        if (xLista == null)
            return xTabela;
        foreach (T xItem in xLista)
            xTabela.Rows.Add(xPropriedades.Select(p => p.GetValue(xItem, null) ?? DBNull.Value).ToArray());
        return xTabela;
    }

    #endregion
}
