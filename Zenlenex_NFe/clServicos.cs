using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Linq;

namespace Zenlenex_NFe.v400
{
    /// <summary>
    /// Envio dos pedidos aos serviços da NF-e 4.00 (SOAP 1.2, certificado do emitente no canal).
    /// O endereço de cada serviço vem de quem chama (parâmetros da retaguarda).
    /// </summary>
    public class clServicos
    {
        private static readonly XNamespace soap = "http://www.w3.org/2003/05/soap-envelope";

        /// <summary>Códigos de sucesso; os demais são rejeições.</summary>
        private static readonly string[] Aceitos = { "100", "101", "102", "103", "104", "105", "107", "128", "135", "136", "150", "151", "155" };

        /// <summary>
        /// Envia o XML assinado e devolve a resposta da SEFAZ (o conteúdo de nfeResultMsg). Um lote
        /// recebido sem protocolo (103) devolve a resposta seguida de "[nRec:número]". Uma
        /// rejeição lança RejeicaoSefazException; xRetXmlNormal fica com a resposta recebida.
        /// </summary>
        public string envSefaz(Esquema.Arquivos.TpProcesso xTpProcesso, string xXml, string xUrl, X509Certificate2 xCertificado, int xTimeout, ref string xRetXmlNormal)
        {
            string servico = Servico(xTpProcesso);
            XNamespace wsdl = "http://www.portalfiscal.inf.br/nfe/wsdl/" + servico;
            XElement envelope = new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap12", soap),
                new XElement(soap + "Body", new XElement(wsdl + "nfeDadosMsg", XElement.Parse(xXml))));

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(xUrl);
            request.Method = "POST";
            request.ContentType = "application/soap+xml; charset=utf-8; action=\"" + wsdl.NamespaceName + "/nfeResultMsg\"";
            request.Timeout = xTimeout;
            request.KeepAlive = false;
            if (xCertificado != null)
                request.ClientCertificates.Add(xCertificado);
            byte[] corpo = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
            request.ContentLength = corpo.Length;
            using (Stream s = request.GetRequestStream())
                s.Write(corpo, 0, corpo.Length);

            string resposta;
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                resposta = reader.ReadToEnd();

            XElement retorno = XElement.Parse(resposta).Descendants().FirstOrDefault(x => x.Name.LocalName == "nfeResultMsg")?.Elements().FirstOrDefault();
            if (retorno == null)
                throw new WebException("Resposta sem nfeResultMsg: " + resposta);
            string xml = retorno.ToString(SaveOptions.DisableFormatting);
            xRetXmlNormal = xml;

            // The last cStat is the most specific (protocol or event inside the batch reply).
            XElement cStat = retorno.Descendants().LastOrDefault(x => x.Name.LocalName == "cStat");
            XElement xMotivo = cStat?.Parent.Elements().FirstOrDefault(x => x.Name.LocalName == "xMotivo");
            if (cStat != null && !Aceitos.Contains(cStat.Value.Trim()))
                throw new RejeicaoSefazException(cStat.Value.Trim(), xMotivo?.Value);

            string nRec = retorno.Descendants().FirstOrDefault(x => x.Name.LocalName == "nRec")?.Value;
            if (!string.IsNullOrEmpty(nRec) && !retorno.Descendants().Any(x => x.Name.LocalName == "protNFe"))
                xml += "[nRec:" + nRec + "]";
            return xml;
        }

        private static string Servico(Esquema.Arquivos.TpProcesso xTpProcesso)
        {
            switch (xTpProcesso)
            {
                case Esquema.Arquivos.TpProcesso.Autorizacao: return "NFeAutorizacao4";
                case Esquema.Arquivos.TpProcesso.ConsultaRetorno: return "NFeRetAutorizacao4";
                case Esquema.Arquivos.TpProcesso.ConsultaProtocolo: return "NFeConsultaProtocolo4";
                case Esquema.Arquivos.TpProcesso.ConsultaStatus: return "NFeStatusServico4";
                case Esquema.Arquivos.TpProcesso.Inutilizacao: return "NFeInutilizacao4";
                default: return "NFeRecepcaoEvento4";
            }
        }
    }
}
