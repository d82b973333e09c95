/*
 * Signs NFC-e documents with a test certificate, checks the QR code and the signature, then drives
 * the SEFAZ authorization call against a local SOAP server. Nfce builds a minimal document in
 * which only tpEmis varies. Certificado loads the PFX found next to the test binaries. Hash gives
 * the uppercase SHA-1 hex that the tests recompute and compare with the last field of the QR code.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using Zenlenex_NFe.v400;
using Xunit;

namespace JalviVan.Tests
{
    public class NFeTests
    {
        /// <summary>
        /// Chave is the infNFe Id without its NFe prefix; it is used both in the document and in
        /// the expected QR parameters.
        /// </summary>
        private const string Chave = "35261212345678000195650010000001231000000018";

        private static string Nfce(string tpEmis)
        {
            return "<NFe xmlns=\"http://www.portalfiscal.inf.br/nfe\"><infNFe versao=\"4.00\" Id=\"NFe" + Chave + "\"><ide><cUF>35</cUF><mod>65</mod>"
                 + "<serie>1</serie><nNF>123</nNF><dhEmi>2026-12-13T10:00:00-03:00</dhEmi><tpEmis>" + tpEmis + "</tpEmis><tpAmb>2</tpAmb></ide>"
                 + "<emit><CNPJ>12345678000195</CNPJ><xNome>Loja Teste</xNome></emit>"
                 + "<total><ICMSTot><vNF>15.50</vNF></ICMSTot></total></infNFe></NFe>";
        }

        /// <summary>Self-signed test certificate (CN=Loja Teste) with its private key.</summary>
        private static X509Certificate2 Certificado()
        {
            // The file is read from the Dados folder under the test binary directory, so the build
            // has to copy it there.
            string pfx = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dados", "certificado-teste.pfx");
            return new X509Certificate2(pfx, "teste", X509KeyStorageFlags.Exportable);
        }

        private static string Hash(string texto)
        {
            using (SHA1 sha = SHA1.Create())
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(texto))).Replace("-", "");
        }

        [Fact]
        public void NfceAssinadaLevaQrCodeEAssinaturaValida()
        {
            X509Certificate2 cert = Certificado();
            string xml = Esquema.Arquivos.Registro_AssinaValidaXML(Esquema.Arquivos.TpProcesso.Autorizacao, "", "", "https://qr.sefaz.test/nfce",
                "https://chave.sefaz.test", "000001", "CSC123", Nfce("1"), ref cert, 2);

            // PreserveWhitespace keeps the loaded text as produced, so the signature is checked
            // against the same content that was signed.
            XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(xml);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("n", "http://www.portalfiscal.inf.br/nfe");
            ns.AddNamespace("ds", SignedXml.XmlDsigNamespaceUrl);

            string parametros = Chave + "|2|2|1";
            // The hash covers the parameters with CSC123 appended directly, with no separator, and
            // becomes the last field after a pipe.
            Assert.Equal("https://qr.sefaz.test/nfce?p=" + parametros + "|" + Hash(parametros + "CSC123"), doc.SelectSingleNode("//n:qrCode", ns).InnerText);
            Assert.Equal("https://chave.sefaz.test", doc.SelectSingleNode("//n:urlChave", ns).InnerText);
            // Order required by the layout: infNFe, infNFeSupl, Signature.
            Assert.Equal(new[] { "infNFe", "infNFeSupl", "Signature" }, doc.DocumentElement.ChildNodes.Cast<XmlNode>().Select(x => x.LocalName).ToArray());

            SignedXml signed = new SignedXml(doc);
            signed.LoadXml((XmlElement)doc.SelectSingleNode("//ds:Signature", ns));
            // Passing true checks only the signature value and does not evaluate trust in the
            // self-signed certificate.
            Assert.True(signed.CheckSignature(cert, true));
        }

        [Fact]
        public void QrCodeDeContingenciaLevaDiaValorEDigest()
        {
            X509Certificate2 cert = Certificado();
            string xml = Esquema.Arquivos.Registro_AssinaValidaXML(Esquema.Arquivos.TpProcesso.Autorizacao, "", "", "https://qr.sefaz.test/nfce",
                "", "1", "CSC123", Nfce("9"), ref cert, 2);

            // Whitespace is not preserved here because this test only reads text values and checks
            // no signature.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            string digest = doc.GetElementsByTagName("DigestValue", SignedXml.XmlDsigNamespaceUrl)[0].InnerText;
            // 13 is the day of dhEmi and 15.50 is vNF; the digest field is the hex of the UTF-8
            // bytes of the Base64 DigestValue text, not of the decoded digest.
            string parametros = Chave + "|2|2|13|15.50|" + BitConverter.ToString(Encoding.UTF8.GetBytes(digest)).Replace("-", "") + "|1";
            Assert.Equal("https://qr.sefaz.test/nfce?p=" + parametros + "|" + Hash(parametros + "CSC123"),
                         doc.GetElementsByTagName("qrCode", "http://www.portalfiscal.inf.br/nfe")[0].InnerText);
        }

        [Fact]
        public void EnvioASefazTrataReciboERejeicao()
        {
            string respostaLote = "<retEnviNFe xmlns=\"http://www.portalfiscal.inf.br/nfe\"><cStat>103</cStat><xMotivo>Lote recebido com sucesso</xMotivo><infRec><nRec>351000000012345</nRec></infRec></retEnviNFe>";
            string respostaRejeicao = "<retEnviNFe xmlns=\"http://www.portalfiscal.inf.br/nfe\"><cStat>104</cStat><protNFe><infProt><cStat>539</cStat><xMotivo>Duplicidade de NF-e</xMotivo></infProt></protNFe></retEnviNFe>";
            // The handler reads atual on each request, so assigning it switches the next SOAP
            // reply from the receipt to the rejection.
            string atual = respostaLote;
            using (ServidorHttp sefaz = new ServidorHttp(p => Tuple.Create(200,
                "<soap12:Envelope xmlns:soap12=\"http://www.w3.org/2003/05/soap-envelope\"><soap12:Body><nfeResultMsg xmlns=\"http://www.portalfiscal.inf.br/nfe/wsdl/NFeAutorizacao4\">"
                + atual + "</nfeResultMsg></soap12:Body></soap12:Envelope>", "application/soap+xml")))
            {
                clServicos servicos = new clServicos();
                // normal is passed by ref and is expected to hold the reply text after the
                // rejection.
                string normal = null;
                string ret = servicos.envSefaz(Esquema.Arquivos.TpProcesso.Autorizacao, Nfce("1"), sefaz.Url + "ws/NFeAutorizacao4.asmx", null, 5000, ref normal);

                // A batch cStat 103 with a receipt number comes back as text ending in the
                // bracketed nRec.
                Assert.EndsWith("[nRec:351000000012345]", ret);
                Pedido pedido = sefaz.Proximo();
                Assert.Contains("<nfeDadosMsg xmlns=\"http://www.portalfiscal.inf.br/nfe/wsdl/NFeAutorizacao4\">", pedido.Corpo);
                Assert.Contains("NFe" + Chave, pedido.Corpo);

                atual = respostaRejeicao;
                // A batch cStat 104 whose protocol has cStat 539 is expected as
                // RejeicaoSefazException, with code and reason joined as 539 - Duplicidade de
                // NF-e.
                RejeicaoSefazException rejeicao = Assert.Throws<RejeicaoSefazException>(() =>
                    servicos.envSefaz(Esquema.Arquivos.TpProcesso.Autorizacao, Nfce("1"), sefaz.Url + "ws/NFeAutorizacao4.asmx", null, 5000, ref normal));
                Assert.Equal("539 - Duplicidade de NF-e", rejeicao.MsgRejeicao);
                Assert.Contains("Duplicidade", normal);
            }
        }
    }
}
