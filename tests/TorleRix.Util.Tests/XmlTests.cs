/*
 * Checks the XML helpers. RetTag reads tags from raw response text, and other helpers escape and
 * strip accents from text. Documents are validated against an XmlSchemaSet. A document is signed
 * by element Id with a PFX certificate, and the signature is then verified with SignedXml.
 * Failures in signing show up as an empty result with RetNumero 1; a bad certificate password
 * makes RetornarCertificado throw.
 */
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using System.Xml.Schema;
using TorleRix.Util;
using Xunit;

namespace TorleRix.Util.Tests;

public class XmlTests
{
    /// <summary>
    /// The ns2 prefix is never declared, so this is not namespace-valid XML. RetTag still reads it,
    /// matching tags as text regardless of namespace or prefix.
    /// </summary>
    private const string RetornoSefaz = "<retEnviNFe xmlns=\"http://www.portalfiscal.inf.br/nfe\"><protNFe versao=\"4.00\"><infProt Id=\"ID1\"><chNFe>35200413474607000155550010000003561119149930</chNFe><nProt>135200000000001</nProt><xMotivo>Autorizado o uso da NF-e</xMotivo></infProt></protNFe><retEvento><infEvento><xMotivo>Evento registrado</xMotivo></infEvento></retEvento><ns2:obs/><ns2:cStat>100</ns2:cStat></retEnviNFe>";

    [Fact]
    public void LeituraDeTags()
    {
        // RetTag returns the inner content of the first matching tag. Chaining calls narrows the
        // search, which is how the xMotivo inside retEvento is reached.
        Assert.Equal("35200413474607000155550010000003561119149930", ZenlenexXml.RetTag(RetornoSefaz, "chNFe"));
        Assert.Equal("Autorizado o uso da NF-e", RetornoSefaz.RetTag("xMotivo"));
        Assert.Equal("Evento registrado", RetornoSefaz.RetTag("retEvento").RetTag("xMotivo"));
        // For a container tag the inner XML is returned, beginning with the child element and its
        // attributes.
        Assert.StartsWith("<infProt Id=\"ID1\">", RetornoSefaz.RetTag("protNFe"));
        Assert.Equal("100", RetornoSefaz.RetTag("cStat"));
        // An empty self-closing tag, a missing tag and null input all give an empty string.
        Assert.Equal("", RetornoSefaz.RetTag("obs"));
        Assert.Equal("", RetornoSefaz.RetTag("nNF"));
        Assert.Equal("", ZenlenexXml.RetTag(null, "chNFe"));
    }

    [Fact]
    public void TextosParaXmlEImpressao()
    {
        // LimpaString trims, turns runs of whitespace and line breaks into single spaces, and
        // escapes &, < and >. AtributoXml also escapes both kinds of quote.
        Assert.Equal("CAFE &amp; PAO &lt;1KG&gt;", ZenlenexXml.LimpaString("  CAFE\r\n&   PAO <1KG>\t"));
        Assert.Equal("&quot;A&quot; &#39;B&#39;", ZenlenexXml.AtributoXml("\"A\" 'B'"));
        // Accents are removed letter by letter and case is kept.
        Assert.Equal("Acao Pao Cafe AEIOU", "Ação Pão Café ÁÊÌÕÜ".RetiraAcentos());
        Assert.Equal("", ZenlenexXml.RetiraAcentos(null));
    }

    [Fact]
    public void ValidacaoPeloEsquema()
    {
        XmlSchemaSet xEsquemas = new XmlSchemaSet();
        xEsquemas.Add(null, XmlReader.Create(new StringReader(
            "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"CFe\"><xs:complexType><xs:sequence><xs:element name=\"nItem\" type=\"xs:int\"/></xs:sequence></xs:complexType></xs:element></xs:schema>")));

        // A value that does not match its schema type makes validation return false and puts the
        // messages in the out text; a valid document leaves the text empty.
        Assert.True(ZenlenexXml.ValidarArquivoXML("<CFe><nItem>1</nItem></CFe>", xEsquemas, out string xSemErros));
        Assert.Equal("", xSemErros);
        Assert.False(ZenlenexXml.ValidarArquivoXML("<CFe><nItem>A</nItem></CFe>", xEsquemas, out string xErros));
        Assert.NotEmpty(xErros);
    }

    [Fact]
    public void AssinaturaDaTagPeloId()
    {
        // Certificado autoassinado de teste (senha 1234), copiado para a pasta dos testes.
        string xPfx = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "certificado-teste.pfx");
        ZenlenexXml xXml = new ZenlenexXml();
        X509Certificate2 xUsado = null;
        // The certificate argument is a file path and password joined by a pipe, and the third
        // argument names the element whose Id is referenced. The certificate actually used comes
        // back through ref.
        string xAssinado = xXml.AssinarXML("<NFe xmlns=\"http://www.portalfiscal.inf.br/nfe\"><infNFe Id=\"NFe1\" versao=\"4.00\"><ide><nNF>1</nNF></ide></infNFe></NFe>", xPfx + "|1234", "infNFe", ref xUsado);

        Assert.Equal(0, xXml.RetNumero);
        Assert.NotNull(xUsado);
        XmlDocument xDocumento = new XmlDocument { PreserveWhitespace = true };
        xDocumento.LoadXml(xAssinado);
        XmlElement xAssinatura = (XmlElement)xDocumento.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0];
        // The Signature sits under the root NFe, not inside infNFe, and its Reference points to
        // the Id as a "#" fragment.
        Assert.Equal("NFe", xAssinatura.ParentNode.LocalName);
        Assert.Equal("#NFe1", xAssinatura.GetElementsByTagName("Reference", SignedXml.XmlDsigNamespaceUrl)[0].Attributes["URI"].Value);
        // O esquema da NF-e (xmldsig-core-schema_v1.01.xsd) aceita só rsa-sha1 e sha1.
        Assert.Equal(SignedXml.XmlDsigRSASHA1Url, ((XmlElement)xAssinatura.GetElementsByTagName("SignatureMethod", SignedXml.XmlDsigNamespaceUrl)[0]).GetAttribute("Algorithm"));
        Assert.Equal(SignedXml.XmlDsigSHA1Url, ((XmlElement)xAssinatura.GetElementsByTagName("DigestMethod", SignedXml.XmlDsigNamespaceUrl)[0]).GetAttribute("Algorithm"));
        // Verifying with verifySignatureOnly true checks the signature against the content without
        // building a chain, which a self-signed certificate would not pass.
        SignedXml xConferencia = new SignedXml(xDocumento);
        xConferencia.LoadXml(xAssinatura);
        Assert.True(xConferencia.CheckSignature(xUsado, true));

        ZenlenexXml xErro = new ZenlenexXml();
        // A wrong password makes AssinarXML return an empty string with RetNumero 1, while
        // RetornarCertificado throws a CryptographicException. A path that does not exist gives
        // null.
        Assert.Equal("", xErro.AssinarXML("<NFe/>", xPfx + "|senha errada", "infNFe"));
        Assert.Equal(1, xErro.RetNumero);
        Assert.Throws<CryptographicException>(() => new Certificado().RetornarCertificado(xPfx + "|senha errada"));
        Assert.Null(new Certificado().RetornarCertificado("certificado que nao existe"));
    }
}
