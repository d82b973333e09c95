using System;
using CyveLix.Cadastros.Code.wsCadastros;
using System.Xml.Linq;
using System.Text;
using TorleRix.Util;

namespace CyveLix.Cadastros.Code
{
    /// <summary>
    /// Client of the back office's register service: returns the register update file for a till.
    /// </summary>
    public class WsCadastros : TorleRix.Util.clPropriedades
    {
        #region "Propriedades"
        private int timeout = 600000;

        private string url = "https://wscadastros.example/v001/servicecadastros.asmx";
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

        /// <summary>
        /// Asks for the registers changed since xDhReferencia. The request is the zipped
        /// xmlIntegracao (Dominio, TpArquivo, ChaveCaixa, TpSync, DhReferencia); the reply is the
        /// zipped update file, returned as it came (null when there is none or on error).
        /// </summary>
        public byte[] Registro_RetornarArquivoCadastrosBytes(string xDominio, int xTpArquivo, Guid? xChaveCaixa, int xTpSync, DateTime? xDhReferencia)
        {
            serviceCadastros serv = new serviceCadastros();
            serv.Timeout = this.timeout;
            serv.Url = this.URL;

            XElement xe = new XElement("xmlIntegracao");
            xe.Add(new XElement("Dominio", xDominio));
            xe.Add(new XElement("TpArquivo", xTpArquivo));
            xe.Add(new XElement("ChaveCaixa", xChaveCaixa));
            xe.Add(new XElement("TpSync", xTpSync));
            xe.Add(new XElement("DhReferencia", xDhReferencia));

            try
            {
                int codRet = 0;
                string retStr = string.Empty;

                byte[] xml = Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xe.ToString(SaveOptions.DisableFormatting)));
                byte[] dados = serv.retCadastros(xml, this.token, out codRet, out retStr);

                this.RetNumero = codRet;
                this.RetTexto = retStr;
                return dados;
            }
            catch (Exception ex)
            {
                this.RetNumero = 1;
                this.RetTexto = "Erro: " + ex.Message;
                return null;
            }
        }
    }
}
