using System;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace TorleRix.Util;

/// <summary>
/// Assinatura XML (XMLDSig envelopada, como pedem os documentos fiscais) de uma tag pelo seu Id.
/// </summary>
public class AssinaturaDigital
{
    public string XMLStringAssinado { get; private set; }

    /// <summary>
    /// Assina a primeira tag xTag do XML: referência ao seu atributo Id, transformações
    /// enveloped e C14N, e o certificado em KeyInfo. A assinatura entra no pai da tag, logo após
    /// ela; o XML assinado fica em XMLStringAssinado. A NF-e, a NFC-e e seus eventos pedem rsa-sha1 e
    /// sha1; o SAT (CF-e e a assinatura do AC sobre os CNPJs) pede rsa-sha256 e sha256 (xSha256).
    /// </summary>
    public void Assinar(string xXml, string xTag, X509Certificate2 xCertificado, bool xSha256 = false)
    {
        if (xCertificado == null)
            throw new ArgumentNullException(nameof(xCertificado), "Certificado digital não informado.");
        XmlDocument xDocumento = new XmlDocument { PreserveWhitespace = true };
        xDocumento.LoadXml(xXml);
        XmlNodeList xNos = xDocumento.GetElementsByTagName(xTag);
        if (xNos.Count == 0)
            throw new Exception("A tag " + xTag + " não existe no XML.");
        XmlElement xElemento = (XmlElement)xNos[0];
        string xId = xElemento.GetAttribute("Id");

        SignedXml xAssinado = new SignedXmlPorId(xDocumento) { SigningKey = xCertificado.PrivateKey };
        xAssinado.SignedInfo.SignatureMethod = xSha256 ? SignedXml.XmlDsigRSASHA256Url : SignedXml.XmlDsigRSASHA1Url;
        Reference xReferencia = new Reference(xId.Length > 0 ? "#" + xId : "") { DigestMethod = xSha256 ? SignedXml.XmlDsigSHA256Url : SignedXml.XmlDsigSHA1Url };
        xReferencia.AddTransform(new XmlDsigEnvelopedSignatureTransform());
        xReferencia.AddTransform(new XmlDsigC14NTransform());
        xAssinado.AddReference(xReferencia);
        KeyInfo xChave = new KeyInfo();
        xChave.AddClause(new KeyInfoX509Data(xCertificado));
        xAssinado.KeyInfo = xChave;
        xAssinado.ComputeSignature();

        XmlElement xAssinatura = xAssinado.GetXml();
        XmlNode xPai = xElemento.ParentNode is XmlElement ? xElemento.ParentNode : xElemento;
        xPai.InsertAfter(xDocumento.ImportNode(xAssinatura, true), xPai == xElemento ? xElemento.LastChild : xElemento);
        XMLStringAssinado = xDocumento.OuterXml;
    }

    /// <summary>
    /// Localiza a tag referenciada pelo atributo Id, também quando o Id é só de números (o par de
    /// CNPJs assinado para o SAT), que o SignedXml padrão não aceita.
    /// </summary>
    private class SignedXmlPorId : SignedXml
    {
        public SignedXmlPorId(XmlDocument xDocumento) : base(xDocumento) { }

        public override XmlElement GetIdElement(XmlDocument xDocumento, string xId)
        {
            foreach (XmlElement xElemento in xDocumento.GetElementsByTagName("*"))
                if (xElemento.GetAttribute("Id") == xId)
                    return xElemento;
            return base.GetIdElement(xDocumento, xId);
        }
    }
}
