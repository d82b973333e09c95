using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Schema;

namespace TorleRix.Util;

/// <summary>
/// Montagem, leitura, validação e assinatura dos XML fiscais.
/// </summary>
public class ZenlenexXml : Propriedades
{
    /// <summary>
    /// Texto pronto para o conteúdo de uma tag: quebras e tabulações viram espaço, espaços
    /// repetidos viram um, sem espaços nas pontas, e &amp; &lt; &gt; &quot; ' escapados.
    /// </summary>
    public static string LimpaString(string xTexto)
    {
        if (string.IsNullOrEmpty(xTexto))
            return string.Empty;
        string xLimpo = new string(xTexto.Select(c => char.IsControl(c) ? ' ' : c).ToArray());
        xLimpo = Regex.Replace(xLimpo, " {2,}", " ").Trim();
        return AtributoXml(xLimpo);
    }

    /// <summary>Texto com os caracteres reservados do XML escapados, para valor de atributo.</summary>
    public static string AtributoXml(string xTexto)
    {
        if (string.IsNullOrEmpty(xTexto))
            return string.Empty;
        return xTexto.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&#39;");
    }

    /// <summary>Texto sem acentos nem cedilha ("Ação" dá "Acao"); nulo dá "".</summary>
    public static string RetiraAcentos(string xTexto)
    {
        if (string.IsNullOrEmpty(xTexto))
            return string.Empty;
        StringBuilder xRetorno = new StringBuilder(xTexto.Length);
        foreach (char c in xTexto.Normalize(NormalizationForm.FormD))
        {
            if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                xRetorno.Append(c);
        }
        return xRetorno.ToString().Normalize(NormalizationForm.FormC);
    }

    /// <summary>
    /// Conteúdo da primeira tag xTag do XML (com ou sem prefixo de namespace e atributos), como
    /// está no texto; "" quando a tag não existe ou é vazia.
    /// </summary>
    public static string RetTag(string xXml, string xTag)
    {
        if (string.IsNullOrEmpty(xXml) || string.IsNullOrEmpty(xTag))
            return string.Empty;
        string xNome = Regex.Escape(xTag);
        Match xMatch = Regex.Match(xXml, @"<(?:[\w.-]+:)?" + xNome + @"(?:\s[^>]*)?(?<!/)>(.*?)</(?:[\w.-]+:)?" + xNome + @"\s*>", RegexOptions.Singleline);
        return xMatch.Success ? xMatch.Groups[1].Value : string.Empty;
    }

    /// <summary>Valida o XML pelos esquemas; os erros, um por linha, voltam em xErros.</summary>
    public static bool ValidarArquivoXML(string xXml, XmlSchemaSet xEsquemas, out string xErros)
    {
        StringBuilder xMensagens = new StringBuilder();
        try
        {
            XmlReaderSettings xConfig = new XmlReaderSettings { ValidationType = ValidationType.Schema, Schemas = xEsquemas };
            xConfig.ValidationEventHandler += (s, e) => xMensagens.AppendLine(e.Message);
            using (XmlReader xLeitor = XmlReader.Create(new StringReader(xXml), xConfig))
            {
                while (xLeitor.Read())
                {
                }
            }
        }
        catch (Exception ex)
        {
            xMensagens.AppendLine(ex.Message);
        }
        xErros = xMensagens.ToString().Trim();
        return xErros.Length == 0;
    }

    /// <summary>
    /// Assina a tag xTag (pelo seu atributo Id) com o certificado "local|senha". Devolve o XML
    /// assinado; em erro devolve "" com RetNumero 1 e o motivo em RetTexto.
    /// </summary>
    public string AssinarXML(string xXml, string xCertificado, string xTag)
    {
        X509Certificate2 xX509 = null;
        return AssinarXML(xXml, xCertificado, xTag, ref xX509);
    }

    /// <summary>Como a outra forma; o certificado usado volta em xX509 (um já informado é reaproveitado).</summary>
    public string AssinarXML(string xXml, string xCertificado, string xTag, ref X509Certificate2 xX509)
    {
        RetNumero = 0;
        RetTexto = string.Empty;
        try
        {
            if (xX509 == null)
                xX509 = new Certificado().RetornarCertificado(xCertificado);
            if (xX509 == null)
                throw new Exception("Certificado digital não encontrado.");
            AssinaturaDigital xAssinatura = new AssinaturaDigital();
            xAssinatura.Assinar(xXml, xTag, xX509);
            RetTexto = "XML assinado com Sucesso";
            return xAssinatura.XMLStringAssinado;
        }
        catch (Exception ex)
        {
            RetNumero = 1;
            RetTexto = ex.Message;
            return string.Empty;
        }
    }
}
