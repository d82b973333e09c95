/*
 * Extension wrappers that pass each call unchanged to the static methods of Converte, Alinhamento,
 * ZenlenexXml, Funcoes and Criptografia, so that values can be written as x.CInt() or
 * xml.RetTag("chNFe"). They hold no state or logic of their own. Results on null or badly
 * formatted input depend entirely on the target method.
 */
using System;

namespace TorleRix.Util;

/// <summary>
/// Formas de extensão das funções de texto de Alinhamento, ZenlenexXml, Funcoes e Criptografia
/// ("x".AlinhaDireita(" ", 10), xml.RetTag("chNFe")...) e das conversões de Converte que também se
/// chamam pelo nome só, com using static (valor.CInt(), CInt(valor)).
/// </summary>
public static class Extensoes
{
    /// <summary>
    /// An object receiver makes these conversions show up on every type, both value and reference
    /// types.
    /// </summary>
    public static string CString(this object xValor) => Converte.CString(xValor);
    public static string CString(this object xValor, int xTamanho) => Converte.CString(xValor, xTamanho);
    public static string ParseString(this object xValor) => Converte.ParseString(xValor);
    public static string ParseString(this object xValor, int xTamanho) => Converte.ParseString(xValor, xTamanho);
    public static string ToAlphaNumericString(this string xTexto) => Converte.ToAlphaNumericString(xTexto);
    public static int CInt(this object xValor) => Converte.CInt(xValor);
    public static int ToInt(this object xValor) => Converte.ToInt(xValor);
    public static decimal CDecimal(this object xValor) => Converte.CDecimal(xValor);
    public static decimal CDecimal(this object xValor, int xCasas) => Converte.CDecimal(xValor, xCasas);
    public static bool CBool(this object xValor) => Converte.CBool(xValor);
    public static Guid? CGuid(this object xValor) => Converte.CGuid(xValor);
    public static Guid? ToGuid(this object xValor) => Converte.ToGuid(xValor);
    /// <summary>
    /// The struct and Enum constraints mirror the target method, so T must be an enum type.
    /// </summary>
    public static T ToEnum<T>(this object xValor) where T : struct, Enum => Converte.ToEnum<T>(xValor);

    /// <summary>
    /// The receiver becomes the first argument; the fill text and the length follow in the same
    /// order as in Alinhamento.
    /// </summary>
    public static string AlinhaDireita(this string xTexto, string xComplemento, int xTamanho)
    {
        return Alinhamento.AlinhaDireita(xTexto, xComplemento, xTamanho);
    }

    public static string AlinhaEsquerda(this string xTexto, string xComplemento, int xTamanho)
    {
        return Alinhamento.AlinhaEsquerda(xTexto, xComplemento, xTamanho);
    }

    public static string LimpaString(this string xTexto)
    {
        return ZenlenexXml.LimpaString(xTexto);
    }

    public static string RetiraAcentos(this string xTexto)
    {
        return ZenlenexXml.RetiraAcentos(xTexto);
    }

    /// <summary>
    /// The receiver is the whole XML text, and the argument is the tag name to look for.
    /// </summary>
    public static string RetTag(this string xXml, string xTag)
    {
        return ZenlenexXml.RetTag(xXml, xTag);
    }

    public static string FormataDocumento(this string xDocumento)
    {
        return Funcoes.FormataDocumento(xDocumento);
    }

    public static bool ValidaDocumento(this string xDocumento)
    {
        return Funcoes.ValidaDocumento(xDocumento);
    }

    /// <summary>
    /// The receiver is the text to encrypt, and the key is passed through unchanged.
    /// </summary>
    public static string Criptografar(this string xTexto, string xChave)
    {
        return Criptografia.Criptografar(xTexto, xChave);
    }
}
