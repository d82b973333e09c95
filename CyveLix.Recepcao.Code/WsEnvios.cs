/*
 * Sends one integration file to the reception SOAP service and returns the reception id it
 * assigns. The arguments become an xmlIntegracao envelope, which is serialized unformatted as
 * UTF-8, compressed with Zip and posted with Token. The zipped reply is expanded and its
 * idRecepcao read. The service's code and text land in RetNumero and RetTexto.
 */
using System;
using CyveLix.Recepcao.Code.wsRecepcao;
using System.Xml.Linq;
using System.Text;
using TorleRix.Util;

namespace CyveLix.Recepcao.Code
{
    /// <summary>
    /// Client of the reception web service: integration files go out as zipped xmlIntegracao
    /// with the token, and the reception id comes back zipped.
    /// </summary>
    public class WsEnvios : TorleRix.Util.clPropriedades
    {

        #region "Propriedades"
        /// <summary>
        /// Proxy Timeout in milliseconds: 600000 ms is ten minutes per call.
        /// </summary>
        private int timeout = 600000;

        /// <summary>
        /// Starts from the configured service address. Each call copies it onto a new proxy, so a
        /// change applies from the next call.
        /// </summary>
        private string url = global::CyveLix.Recepcao.Code.Properties.Settings.Default.CyveLix_Recepcao_Code_wsRecepcao_serviceRecepcao;
        public string URL
        {
            get { return url; }
            set { url = value; }
        }

        private string token = "";
        public string Token
        {
            get { return this.token; }
            set { this.token = value; }
        }
        #endregion

        #region "Métodos de Serviço"
        public Guid? Registro_EnviarArquivoIntegracao(string xDominio, int xIdLoja, int xIdCaixa, int xNumCaixa, Guid? xIdReg, XElement xArqXml, Guid? xChave, int xTpLanc, int xTpArqXml)
        {
            serviceRecepcao serv = new serviceRecepcao();

            serv.Timeout = this.timeout;
            serv.Url = this.URL;

            XElement xe = new XElement("xmlIntegracao");

            xe.Add(new XElement("Dominio", xDominio));
            xe.Add(new XElement("IdLoja", xIdLoja));
            xe.Add(new XElement("ArquivoXml", xArqXml));
            xe.Add(new XElement("ChaveTerminal", xChave));
            xe.Add(new XElement("TpLanc", xTpLanc));
            xe.Add(new XElement("TpArqXml", xTpArqXml));
            xe.Add(new XElement("IdCaixa", xIdCaixa));
            // IdReg is sent only when given. A null ChaveTerminal still yields an empty element,
            // because XElement skips null content.
            if (xIdReg != null) { xe.Add(new XElement("IdReg", xIdReg)); }
            xe.Add(new XElement("NumCaixa", xNumCaixa));

            try
            {
                int codRet = 0;
                string retStr = string.Empty;

                byte[] xml = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xe.ToString(SaveOptions.DisableFormatting)));

                byte[] ret = serv.envArqIntegracao(xml, this.token, out codRet, out retStr);

                //Retorno de Erro de Conexão
                this.RetNumero = codRet;
                this.RetTexto = retStr;

                // A null reply returns null after the service's code and text are stored, so
                // callers read RetNumero and RetTexto to learn why.
                if (ret == null) { return null; }

                return XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(ret))).Element("idRecepcao").CGuidElement();
            }
            catch (Exception ex)
            {
                // Any failure in compressing, calling or parsing is reported as code 1 with the
                // exception message, and no id is returned.
                this.RetNumero = 1;
                this.RetTexto = "Erro: " + ex.Message;
                return null;
            }
        }
        #endregion
    }
}
