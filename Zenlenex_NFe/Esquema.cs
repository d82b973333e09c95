/*
 * Builds NF-e 4.00 request XML and prepares documents for sending. Registro_AssinaValidaXML loads
 * the XML and picks the element to sign from the process type. It finds a certificate once and
 * hands it back through the ref parameter, then signs each element that has no signature yet. For
 * an NFC-e it inserts the QR Code block between the signed element and its signature, and it
 * finally validates the whole document against the matching schema in a folder. The two string
 * builders produce the batch receipt query and the cancellation event batch.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

namespace Zenlenex_NFe.v400
{
    /// <summary>
    /// Serves only as a container for the nested Arquivos class.
    /// </summary>
    public class Esquema
    {
        /// <summary>
        /// Arquivos XML da NF-e/NFC-e 4.00: montagem dos pedidos simples, assinatura digital,
        /// QR Code da NFC-e e validação pelos esquemas.
        /// </summary>
        public class Arquivos
        {
            /// <summary>
            /// Every element built or searched here uses this namespace, so GetElementsByTagName
            /// ignores same-named elements in other namespaces, such as those of the signature.
            /// </summary>
            private const string NsNFe = "http://www.portalfiscal.inf.br/nfe";

            /// <summary>
            /// Each value maps to a signed tag in TagAssinada and to a web service in
            /// clServicos.Servico. The three consultations have no signed tag.
            /// </summary>
            public enum TpProcesso
            {
                Autorizacao,
                ConsultaRetorno,
                ConsultaProtocolo,
                ConsultaStatus,
                Cancelamento,
                CancelamentoSubstituicao,
                Inutilizacao
            }

            /// <summary>Pedido de consulta do recibo de um lote (consReciNFe).</summary>
            public string xmlRetAutorizacao(int tpAmb, string nRec)
            {
                // The root and its children share the NF-e namespace, so the output carries a
                // single default xmlns and, from XElement.ToString, no XML declaration.
                XNamespace ns = NsNFe;
                return new XElement(ns + "consReciNFe", new XAttribute("versao", "4.00"),
                    new XElement(ns + "tpAmb", tpAmb),
                    new XElement(ns + "nRec", nRec)).ToString(SaveOptions.DisableFormatting);
            }

            /// <summary>Lote com um evento de cancelamento (110111), com a declaração XML.</summary>
            public string xmlEventoCancelamento(int tpAmb, int cOrgao, string cnpj, string chNFe, string dhEvento, int nSeqEvento, string xJust, string nProt)
            {
                XNamespace ns = NsNFe;
                // The Id joins "ID", the event code, the access key and the sequence as two
                // digits. For example, chNFe "K" with nSeqEvento 1 gives "ID110111K01". The batch
                // number is always 1.
                XElement lote = new XElement(ns + "envEvento", new XAttribute("versao", "1.00"),
                    new XElement(ns + "idLote", 1),
                    new XElement(ns + "evento", new XAttribute("versao", "1.00"),
                        new XElement(ns + "infEvento", new XAttribute("Id", "ID110111" + chNFe + nSeqEvento.ToString("00")),
                            new XElement(ns + "cOrgao", cOrgao),
                            new XElement(ns + "tpAmb", tpAmb),
                            new XElement(ns + "CNPJ", cnpj),
                            new XElement(ns + "chNFe", chNFe),
                            new XElement(ns + "dhEvento", dhEvento),
                            new XElement(ns + "tpEvento", "110111"),
                            new XElement(ns + "nSeqEvento", nSeqEvento),
                            new XElement(ns + "verEvento", "1.00"),
                            new XElement(ns + "detEvento", new XAttribute("versao", "1.00"),
                                new XElement(ns + "descEvento", "Cancelamento"),
                                new XElement(ns + "nProt", nProt),
                                new XElement(ns + "xJust", xJust)))));
                // XElement.ToString omits the declaration, so it is prefixed here by hand.
                return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + lote.ToString(SaveOptions.DisableFormatting);
            }

            /// <summary>
            /// Assina o XML do processo com o certificado (procurado pelo número de série,
            /// impressão digital ou nome quando xCertificadoDigital ainda é nulo), acrescenta o
            /// QR Code na NFC-e e valida o resultado pelos esquemas da pasta xSchema, quando ela
            /// os tem. Consultas não são assinadas.
            /// </summary>
            public static string Registro_AssinaValidaXML(TpProcesso xTpProcesso, string xCertificado, string xSchema, string xEnderecoConsultaQRCodeNFCe,
                string xEnderecoConsultaChaveNFCe, string xIdCodSegurancaContribuinte, string xCodSegurancaContribuinte, string xXml,
                ref X509Certificate2 xCertificadoDigital, int xVersaoQrCode, int tentaCorrigirCasoFalhe = 0, bool tentarInstalar = false)
            {
                // Whitespace is dropped on load, so indentation in the input does not enter the
                // canonicalized content that the signature digests.
                XmlDocument doc = new XmlDocument { PreserveWhitespace = false };
                // Trim removes leading blanks before a declaration, which LoadXml would otherwise
                // reject.
                doc.LoadXml(xXml.Trim());

                string tagAssinada = TagAssinada(xTpProcesso);
                // A null tag means a consultation, whose document is only validated.
                if (tagAssinada != null)
                {
                    // The store lookup runs once, and the certificate goes back through ref so the
                    // caller can pass it in again and skip the search.
                    if (xCertificadoDigital == null)
                        xCertificadoDigital = LocalizarCertificado(xCertificado);

                    // ToList takes a snapshot, because the loop inserts nodes and the live
                    // XmlNodeList would change while being iterated. A batch with several infNFe
                    // gets one signature for each.
                    foreach (XmlElement inf in doc.GetElementsByTagName(tagAssinada, NsNFe).Cast<XmlElement>().ToList())
                    {
                        XmlElement pai = (XmlElement)inf.ParentNode;
                        // A parent that already holds a Signature is skipped, so a document that
                        // was already signed passes through with only validation.
                        if (pai.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl).Count > 0)
                            continue;
                        // Signing comes first because the contingency QR Code needs the
                        // DigestValue. infNFeSupl sits outside the referenced element, so adding
                        // it afterwards leaves the digest valid.
                        XmlElement assinatura = Assinar(doc, inf, xCertificadoDigital);
                        // Model 65 marks an NFC-e, and Texto takes the first mod among all
                        // descendants.
                        bool nfce = tagAssinada == "infNFe" && Texto(inf, "mod") == "65";
                        // The block is added only when none exists and a consultation URL is
                        // given. With an empty URL the NFC-e is signed but gets no infNFeSupl.
                        if (nfce && pai.GetElementsByTagName("infNFeSupl", NsNFe).Count == 0 && !string.IsNullOrWhiteSpace(xEnderecoConsultaQRCodeNFCe))
                        {
                            string digest = assinatura.GetElementsByTagName("DigestValue", SignedXml.XmlDsigNamespaceUrl)[0].InnerText;
                            XmlElement supl = doc.CreateElement("infNFeSupl", NsNFe);
                            XmlElement qr = doc.CreateElement("qrCode", NsNFe);
                            // The CDATA section keeps the URL text unescaped in the output.
                            qr.AppendChild(doc.CreateCDataSection(QrCode(inf, xEnderecoConsultaQRCodeNFCe, xIdCodSegurancaContribuinte, xCodSegurancaContribuinte, digest)));
                            XmlElement url = doc.CreateElement("urlChave", NsNFe);
                            // A null chave URL still produces an empty urlChave element.
                            url.InnerText = xEnderecoConsultaChaveNFCe ?? string.Empty;
                            supl.AppendChild(qr);
                            supl.AppendChild(url);
                            pai.InsertAfter(supl, inf);
                        }
                        // The signature is appended last, giving the order signed element,
                        // infNFeSupl, Signature under the same parent.
                        pai.AppendChild(assinatura);
                    }
                }

                // Validation runs for every process type, signed or not, and can throw
                // ValidacaoSchemaException.
                Validar(doc, xSchema);
                return doc.OuterXml;
            }

            private static string TagAssinada(TpProcesso xTpProcesso)
            {
                switch (xTpProcesso)
                {
                    case TpProcesso.Autorizacao: return "infNFe";
                    case TpProcesso.Cancelamento:
                    case TpProcesso.CancelamentoSubstituicao: return "infEvento";
                    case TpProcesso.Inutilizacao: return "infInut";
                    // ConsultaRetorno, ConsultaProtocolo and ConsultaStatus land here, so nothing
                    // is signed for them.
                    default: return null;
                }
            }

            private static string Texto(XmlElement xPai, string xTag)
            {
                XmlNodeList lista = xPai.GetElementsByTagName(xTag, NsNFe);
                // Returns the first match among all descendants, or an empty string when the tag
                // is absent, so callers compare without null checks.
                return lista.Count == 0 ? string.Empty : lista[0].InnerText;
            }

            /// <summary>Certificado do repositório do usuário ou da máquina.</summary>
            private static X509Certificate2 LocalizarCertificado(string xCertificado)
            {
                // Spaces are removed so that a serial or thumbprint typed with spaces still
                // matches. For example, "AB 12 CD" is compared as "AB12CD".
                string procura = (xCertificado ?? string.Empty).Replace(" ", "").Trim();
                // The user store is searched before the machine store, and the first match wins.
                foreach (StoreLocation local in new[] { StoreLocation.CurrentUser, StoreLocation.LocalMachine })
                {
                    X509Store store = new X509Store(StoreName.My, local);
                    try
                    {
                        // OpenExistingOnly makes Open fail on a store that does not exist. A
                        // CryptographicException there, or while reading, moves on to the next
                        // location.
                        store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
                        foreach (X509Certificate2 cert in store.Certificates)
                        {
                            // Serial and thumbprint must match whole, ignoring case, while the
                            // subject test looks for the raw input as a substring. An empty search
                            // matches nothing.
                            if (procura.Length > 0 && (string.Equals(cert.SerialNumber, procura, StringComparison.OrdinalIgnoreCase)
                                                    || string.Equals(cert.Thumbprint, procura, StringComparison.OrdinalIgnoreCase)
                                                    || cert.Subject.IndexOf(xCertificado, StringComparison.OrdinalIgnoreCase) >= 0))
                                return cert;
                        }
                    }
                    catch (CryptographicException)
                    {
                    }
                    finally
                    {
                        store.Close();
                    }
                }
                // Reached when neither store yields a match, including when the input is null or
                // blank.
                throw new CertificadoNotFoundException("Certificado digital não encontrado: " + xCertificado);
            }

            private static XmlElement Assinar(XmlDocument xDoc, XmlElement xInf, X509Certificate2 xCertificado)
            {
                // A certificate without its private key cannot sign, so it fails with the same
                // exception as a missing one.
                if (!xCertificado.HasPrivateKey)
                    throw new CertificadoNotFoundException("O certificado digital não tem a chave privada: " + xCertificado.Subject);
                SignedXml signed = new SignedXml(xDoc) { SigningKey = xCertificado.GetRSAPrivateKey() };
                signed.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA1Url;
                // The reference points to the element's Id, so Id "NFeK" becomes "#NFeK". The
                // digest is SHA-1 and the signature RSA-SHA1.
                Reference reference = new Reference("#" + xInf.GetAttribute("Id")) { DigestMethod = SignedXml.XmlDsigSHA1Url };
                // The enveloped transform drops any signature inside the referenced element, and
                // C14N then canonicalizes the element before digesting.
                reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
                reference.AddTransform(new XmlDsigC14NTransform());
                signed.AddReference(reference);
                KeyInfo keyInfo = new KeyInfo();
                // KeyInfo carries the signing certificate as X509Data.
                keyInfo.AddClause(new KeyInfoX509Data(xCertificado));
                signed.KeyInfo = keyInfo;
                signed.ComputeSignature();
                // GetXml builds the element for SignedXml's own document, so ImportNode copies it
                // into xDoc before it can be appended.
                return (XmlElement)xDoc.ImportNode(signed.GetXml(), true);
            }

            /// <summary>
            /// QR Code versão 2: on-line leva chave|2|tpAmb|cIdToken|hash; em contingência
            /// (tpEmis 9) leva também o dia da emissão, o vNF e o DigestValue em hexadecimal. O hash
            /// é o SHA-1 (hexadecimal maiúsculo) dos parâmetros seguidos do CSC.
            /// </summary>
            private static string QrCode(XmlElement xInfNFe, string xUrl, string xIdCsc, string xCsc, string xDigestValue)
            {
                // Removes every "NFe" in the Id, so "NFeK" gives "K".
                string chave = xInfNFe.GetAttribute("Id").Replace("NFe", "");
                string tpAmb = Texto(xInfNFe, "tpAmb");
                // Parsing and reprinting drops leading zeros, so "000001" becomes "1", and a blank
                // value becomes "0". Non-numeric text throws FormatException.
                string idCsc = Convert.ToInt32(string.IsNullOrWhiteSpace(xIdCsc) ? "0" : xIdCsc).ToString();
                string parametros;
                if (Texto(xInfNFe, "tpEmis") == "9")
                {
                    // The first ten characters of dhEmi, the date part, are parsed to get the
                    // two-digit day.
                    string dia = DateTime.Parse(Texto(xInfNFe, "dhEmi").Substring(0, 10)).ToString("dd");
                    // The cast and index take vNF from the first ICMSTot.
                    string vNF = Texto((XmlElement)xInfNFe.GetElementsByTagName("ICMSTot", NsNFe)[0], "vNF");
                    // The Base64 digest text is not decoded; its UTF-8 bytes are written as hex,
                    // so "AB" becomes "4142".
                    string digestHex = BitConverter.ToString(Encoding.UTF8.GetBytes(xDigestValue)).Replace("-", "");
                    parametros = chave + "|2|" + tpAmb + "|" + dia + "|" + vNF + "|" + digestHex + "|" + idCsc;
                }
                else
                {
                    parametros = chave + "|2|" + tpAmb + "|" + idCsc;
                }
                using (SHA1 sha1 = SHA1.Create())
                {
                    // The CSC is appended straight after the parameters before hashing. For
                    // example, "K|2|1|1" with CSC "X" hashes "K|2|1|1X", written as uppercase hex
                    // without dashes.
                    string hash = BitConverter.ToString(sha1.ComputeHash(Encoding.UTF8.GetBytes(parametros + xCsc))).Replace("-", "");
                    // A "?" is added only when the URL lacks one, giving URL?p=parameters|hash.
                    return xUrl + (xUrl.Contains("?") ? "" : "?") + "p=" + parametros + "|" + hash;
                }
            }

            private static void Validar(XmlDocument xDoc, string xPastaSchema)
            {
                // Without an existing schema folder, validation is skipped without error.
                if (string.IsNullOrWhiteSpace(xPastaSchema) || !Directory.Exists(xPastaSchema))
                    return;
                string raiz = xDoc.DocumentElement.LocalName;
                // The schema file is named after the root element, so root NFe matches NFe_v*.xsd.
                // When several versions exist, the path that sorts last is taken.
                string arquivo = Directory.GetFiles(xPastaSchema, raiz + "_v*.xsd").OrderByDescending(x => x).FirstOrDefault();
                // A folder with no matching schema also skips validation.
                if (arquivo == null)
                    return;

                StringBuilder erros = new StringBuilder();
                XmlReaderSettings settings = new XmlReaderSettings { ValidationType = ValidationType.Schema, DtdProcessing = DtdProcessing.Ignore };
                // The resolver lets include and import references in the schema load the files
                // they name.
                settings.Schemas.XmlResolver = new XmlUrlResolver();
                settings.Schemas.Add(null, arquivo);
                // Errors and warnings are collected instead of stopping at the first one, so the
                // exception lists all of them, one per line.
                settings.ValidationEventHandler += (s, e) => erros.AppendLine(e.Message);
                using (XmlReader reader = XmlReader.Create(new StringReader(xDoc.OuterXml), settings))
                {
                    // Reading the serialized text to the end drives the validation.
                    while (reader.Read()) { }
                }
                if (erros.Length > 0)
                    throw new ValidacaoSchemaException(erros.ToString().Trim());
            }
        }
    }
}
