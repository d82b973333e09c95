namespace TorleRix.Util;

/// <summary>
/// Formas de extensão das funções de texto de Alinhamento, ZenlenexXml, Funcoes e Criptografia
/// ("x".AlinhaDireita(" ", 10), xml.RetTag("chNFe")...).
/// </summary>
public static class Extensoes
{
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

    public static string Criptografar(this string xTexto, string xChave)
    {
        return Criptografia.Criptografar(xTexto, xChave);
    }
}
