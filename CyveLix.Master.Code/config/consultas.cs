namespace CyveLix.Master.Code.config {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.Diagnostics;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="consultasSoap", Namespace="http://config.zenlenex.example/zenlenex_config")]
    public class consultas : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public consultas() {
            this.Url = global::CyveLix.Master.Code.Properties.Settings.Default.CyveLix_Master_Code_config_consultas;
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://config.zenlenex.example/zenlenex_config/RetornaAtualizacoesXml", RequestNamespace="http://config.zenlenex.example/zenlenex_config", ResponseNamespace="http://config.zenlenex.example/zenlenex_config", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet RetornaAtualizacoesXml(string xXmlVersao, string xSenha) {
            object[] results = this.Invoke("RetornaAtualizacoesXml", new object[] {
                        xXmlVersao,
                        xSenha});
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://config.zenlenex.example/zenlenex_config/RetornaCaixaConfig", RequestNamespace="http://config.zenlenex.example/zenlenex_config", ResponseNamespace="http://config.zenlenex.example/zenlenex_config", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RetornaCaixaConfig(string xSenha, out int nRetId, out string tcRet) {
            object[] results = this.Invoke("RetornaCaixaConfig", new object[] {
                        xSenha});
            nRetId = ((int)(results[1]));
            tcRet = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://config.zenlenex.example/zenlenex_config/RetornaAcessoModulos", RequestNamespace="http://config.zenlenex.example/zenlenex_config", ResponseNamespace="http://config.zenlenex.example/zenlenex_config", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RetornaAcessoModulos(string xSenha, out int nRetId, out string tcRet) {
            object[] results = this.Invoke("RetornaAcessoModulos", new object[] {
                        xSenha});
            nRetId = ((int)(results[1]));
            tcRet = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://config.zenlenex.example/zenlenex_config/RetornaLojaConfig", RequestNamespace="http://config.zenlenex.example/zenlenex_config", ResponseNamespace="http://config.zenlenex.example/zenlenex_config", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RetornaLojaConfig(string xSenha, out int nRetId, out string tcRet) {
            object[] results = this.Invoke("RetornaLojaConfig", new object[] {
                        xSenha});
            nRetId = ((int)(results[1]));
            tcRet = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://config.zenlenex.example/zenlenex_config/RetornaAcessoOpcoes", RequestNamespace="http://config.zenlenex.example/zenlenex_config", ResponseNamespace="http://config.zenlenex.example/zenlenex_config", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RetornaAcessoOpcoes(string xSenha, out int nRetId, out string tcRet) {
            object[] results = this.Invoke("RetornaAcessoOpcoes", new object[] {
                        xSenha});
            nRetId = ((int)(results[1]));
            tcRet = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://config.zenlenex.example/zenlenex_config/RetornaRelatorioDados", RequestNamespace="http://config.zenlenex.example/zenlenex_config", ResponseNamespace="http://config.zenlenex.example/zenlenex_config", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RetornaRelatorioDados(string xSenha, out int nRetId, out string tcRet) {
            object[] results = this.Invoke("RetornaRelatorioDados", new object[] {
                        xSenha});
            nRetId = ((int)(results[1]));
            tcRet = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://config.zenlenex.example/zenlenex_config/DataAtualizacaoVersao", RequestNamespace="http://config.zenlenex.example/zenlenex_config", ResponseNamespace="http://config.zenlenex.example/zenlenex_config", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> DataAtualizacaoVersao(int xIdSistema, int xVersaoApp, int xTpAmb, string xSenha) {
            object[] results = this.Invoke("DataAtualizacaoVersao", new object[] {
                        xIdSistema,
                        xVersaoApp,
                        xTpAmb,
                        xSenha});
            return ((System.Nullable<System.DateTime>)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://config.zenlenex.example/zenlenex_config/RetornaSQL", RequestNamespace="http://config.zenlenex.example/zenlenex_config", ResponseNamespace="http://config.zenlenex.example/zenlenex_config", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable RetornaSQL(string xSenha, string xSql, out int xRetNumero, out string xRetMensagem) {
            object[] results = this.Invoke("RetornaSQL", new object[] {
                        xSenha,
                        xSql});
            xRetNumero = ((int)(results[1]));
            xRetMensagem = ((string)(results[2]));
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://config.zenlenex.example/zenlenex_config/Pesquisar_AbcFarma_Completo", RequestNamespace="http://config.zenlenex.example/zenlenex_config", ResponseNamespace="http://config.zenlenex.example/zenlenex_config", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable Pesquisar_AbcFarma_Completo(string xSenha, int xAnoMesAnterior, out string tcRet, out int nRetId) {
            object[] results = this.Invoke("Pesquisar_AbcFarma_Completo", new object[] {
                        xSenha,
                        xAnoMesAnterior});
            tcRet = ((string)(results[1]));
            nRetId = ((int)(results[2]));
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://config.zenlenex.example/zenlenex_config/Pesquisar_AbcFarma_DetalhesMedicamento", RequestNamespace="http://config.zenlenex.example/zenlenex_config", ResponseNamespace="http://config.zenlenex.example/zenlenex_config", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable Pesquisar_AbcFarma_DetalhesMedicamento(string xSenha, string[] xCodigos, out string tcRet, out int nRetId) {
            object[] results = this.Invoke("Pesquisar_AbcFarma_DetalhesMedicamento", new object[] {
                        xSenha,
                        xCodigos});
            tcRet = ((string)(results[1]));
            nRetId = ((int)(results[2]));
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://config.zenlenex.example/zenlenex_config/Pesquisar_AbcFarma_Comparacao", RequestNamespace="http://config.zenlenex.example/zenlenex_config", ResponseNamespace="http://config.zenlenex.example/zenlenex_config", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable Pesquisar_AbcFarma_Comparacao(string xSenha, int xAnoMesAnterior, string xUF, out string tcRet, out int nRetId) {
            object[] results = this.Invoke("Pesquisar_AbcFarma_Comparacao", new object[] {
                        xSenha,
                        xAnoMesAnterior,
                        xUF});
            tcRet = ((string)(results[1]));
            nRetId = ((int)(results[2]));
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://config.zenlenex.example/zenlenex_config/Pesquisar_Abcfarma_NovasAtualizacoes", RequestNamespace="http://config.zenlenex.example/zenlenex_config", ResponseNamespace="http://config.zenlenex.example/zenlenex_config", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Pesquisar_Abcfarma_NovasAtualizacoes(string xSenha, int xAnoMesAnterior) {
            object[] results = this.Invoke("Pesquisar_Abcfarma_NovasAtualizacoes", new object[] {
                        xSenha,
                        xAnoMesAnterior});
            return ((bool)(results[0]));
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
