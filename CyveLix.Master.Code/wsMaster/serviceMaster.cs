namespace CyveLix.Master.Code.wsMaster {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.Diagnostics;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="serviceMasterSoap", Namespace="http://zenlenex.net.br/")]
    public class serviceMaster : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public serviceMaster() {
            this.Url = global::CyveLix.Master.Code.Properties.Settings.Default.CyveLix_Master_Code_wsMaster_serviceMaster;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retConsultaCep", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retConsultaCep(string xXmlParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retConsultaCep", new object[] {
                        xXmlParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retConsultaDocumento", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retConsultaDocumento(string xXmlParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retConsultaDocumento", new object[] {
                        xXmlParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retAssinaturaACSAT", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retAssinaturaACSAT(string xXmlParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retAssinaturaACSAT", new object[] {
                        xXmlParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retConsultaMunicipio", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retConsultaMunicipio(string xXmlParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retConsultaMunicipio", new object[] {
                        xXmlParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retConsultaNCM", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retConsultaNCM(string xXmlParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retConsultaNCM", new object[] {
                        xXmlParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retValidaNovasAliquotasNCM", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retValidaNovasAliquotasNCM(string xXmlParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retValidaNovasAliquotasNCM", new object[] {
                        xXmlParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retConsultaAliquotasNCM", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retConsultaAliquotasNCM(string xXmlParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retConsultaAliquotasNCM", new object[] {
                        xXmlParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retListaDominios", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retListaDominios(string xXmlParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retListaDominios", new object[] {
                        xXmlParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retConsultaDominio", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retConsultaDominio(string xXmlParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retConsultaDominio", new object[] {
                        xXmlParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retConsultaChaveTerminal", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retConsultaChaveTerminal(string xXmlParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retConsultaChaveTerminal", new object[] {
                        xXmlParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retConsultaDocEmitidos", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retConsultaDocEmitidos(string xXmlParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retConsultaDocEmitidos", new object[] {
                        xXmlParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retConsultaFaturaCobranca", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retConsultaFaturaCobranca(string xXmlParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retConsultaFaturaCobranca", new object[] {
                        xXmlParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retMercadoPagoTgCode", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retMercadoPagoTgCode(string xXmlParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retMercadoPagoTgCode", new object[] {
                        xXmlParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retFaturasEmAberto", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retFaturasEmAberto(string xXmlParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retFaturasEmAberto", new object[] {
                        xXmlParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/envFaturaCobranca", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] envFaturaCobranca(string xXmlParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("envFaturaCobranca", new object[] {
                        xXmlParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
