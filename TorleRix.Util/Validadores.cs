using System.Linq;
using System.Xml.Linq;

namespace TorleRix.Util;

/// <summary>
/// Verificações de texto das telas: atributo de XML que pode faltar, código só de dígitos, EAN.
/// </summary>
public static class Validadores
{
    /// <summary>O valor do atributo; vazio quando o atributo não existe.</summary>
    public static string ToAttributeString(XAttribute xAtributo) => Converte.CStringAtributo(xAtributo);

    /// <summary>Texto não vazio feito só de dígitos (um código numérico).</summary>
    public static bool IsNumeric(string xTexto) => !string.IsNullOrWhiteSpace(xTexto) && xTexto.Trim().All(char.IsDigit);

    /// <summary>Código EAN/GTIN (8, 12, 13 ou 14 dígitos) com o dígito verificador certo.</summary>
    public static bool IsEan(string xCodigo) => Funcoes.ValidaGTIN(xCodigo);
}
