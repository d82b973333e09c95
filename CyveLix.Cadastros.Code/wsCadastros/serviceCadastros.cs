/*
 * Calls the register service over SOAP: retCadastros sends the zipped parameter bytes and
 * password, then unpacks the reply into data bytes, a return number and a return text. This class
 * does not set Url or Timeout, so callers such as WsCadastros set both before calling.
 */
namespace CyveLix.Cadastros.Code.wsCadastros {
    using System.Web.Services.Protocols;

    /// <summary>
    /// SOAP client of the back office's register service (serviceCadastros.asmx).
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="serviceCadastrosSoap", Namespace="http://zenlenex.net.br/")]
    public class serviceCadastros : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Bytes go each way as base64Binary.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retCadastros", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retCadastros([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            // Invoke blocks until the reply or the timeout and throws on failure, which
            // WsCadastros catches.
            object[] results = this.Invoke("retCadastros", new object[] {
                        xBytesParametros,
                        xSenha});
            // The results array follows the response: [0] is the return value, [1] the number, [2]
            // the text.
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
    }
}
