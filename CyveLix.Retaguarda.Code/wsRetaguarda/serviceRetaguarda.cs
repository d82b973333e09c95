namespace CyveLix.Retaguarda.Code.wsRetaguarda {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.Diagnostics;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="serviceRetaguardaSoap", Namespace="http://zenlenex.net.br/")]
    public class serviceRetaguarda : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback retStatusServicoOperationCompleted;
        
        private System.Threading.SendOrPostCallback evProcessarFidelidadeOperationCompleted;
        
        private System.Threading.SendOrPostCallback retFidelidadePendenteOperationCompleted;
        
        private System.Threading.SendOrPostCallback retFinanceiroAbertoOperationCompleted;
        
        private System.Threading.SendOrPostCallback retFinPagOperationCompleted;
        
        private System.Threading.SendOrPostCallback retRelatorioF360OperationCompleted;
        
        private System.Threading.SendOrPostCallback retCentralDeVendasOperationCompleted;
        
        private System.Threading.SendOrPostCallback retCentralDeVendasCategoriasOperationCompleted;
        
        private System.Threading.SendOrPostCallback retCentralDeVendasCaixasOperationCompleted;
        
        private System.Threading.SendOrPostCallback retCentralDeVendasPagamentosOperationCompleted;
        
        private System.Threading.SendOrPostCallback retCentralDeVendasSubCategoriasOperationCompleted;
        
        private System.Threading.SendOrPostCallback retFinDadosOperationCompleted;
        
        private System.Threading.SendOrPostCallback evSalvarPagamentoFinanceiroOperationCompleted;
        
        private System.Threading.SendOrPostCallback evSalvarPagamentoFinanceiroAgrupadoOperationCompleted;
        
        private System.Threading.SendOrPostCallback evSalvaFinDadosOperationCompleted;
        
        private System.Threading.SendOrPostCallback evCancelarFinDadosOperationCompleted;
        
        private System.Threading.SendOrPostCallback evDeletarPagamentoFinanceiroOperationCompleted;
        
        private System.Threading.SendOrPostCallback evSalvarRevisoesCaixaOperationCompleted;
        
        private System.Threading.SendOrPostCallback retProdutoEstoqueOperationCompleted;
        
        private System.Threading.SendOrPostCallback retNNfMovimentacaoAtualOperationCompleted;
        
        private System.Threading.SendOrPostCallback evSalvarMovStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback retMovimentacoesOperationCompleted;
        
        private System.Threading.SendOrPostCallback retMovimentacoesCompletoOperationCompleted;
        
        private System.Threading.SendOrPostCallback envStatusPendenciaImpressaoOperationCompleted;
        
        private System.Threading.SendOrPostCallback retCaixasOperationCompleted;
        
        private System.Threading.SendOrPostCallback envCaixaOperationCompleted;
        
        private System.Threading.SendOrPostCallback envCaixaConfigsOperationCompleted;
        
        private System.Threading.SendOrPostCallback envLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback retLojasOperationCompleted;
        
        private System.Threading.SendOrPostCallback envLojaConfigsOperationCompleted;
        
        private System.Threading.SendOrPostCallback retProdutoOperationCompleted;
        
        private System.Threading.SendOrPostCallback retCadastroOperationCompleted;
        
        private System.Threading.SendOrPostCallback retLoginsOperationCompleted;
        
        private System.Threading.SendOrPostCallback retMedidasOperationCompleted;
        
        private System.Threading.SendOrPostCallback retProdutoNcmsOperationCompleted;
        
        private System.Threading.SendOrPostCallback retGrupoTributarioOperationCompleted;
        
        private System.Threading.SendOrPostCallback retFormaPagamentoOperationCompleted;
        
        private System.Threading.SendOrPostCallback envProdutoOperationCompleted;
        
        private System.Threading.SendOrPostCallback envCadastroOperationCompleted;
        
        private System.Threading.SendOrPostCallback envFormaPagamentoOperationCompleted;
        
        private System.Threading.SendOrPostCallback verificaDominioOperationCompleted;
        
        private System.Threading.SendOrPostCallback atualizaDatabaseOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public serviceRetaguarda() {
            this.Url = global::CyveLix.Retaguarda.Code.Properties.Settings.Default.CyveLix_Retaguarda_Code_wsRetaguarda_serviceRetaguarda;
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
        
        public event retStatusServicoCompletedEventHandler retStatusServicoCompleted;
        
        public event evProcessarFidelidadeCompletedEventHandler evProcessarFidelidadeCompleted;
        
        public event retFidelidadePendenteCompletedEventHandler retFidelidadePendenteCompleted;
        
        public event retFinanceiroAbertoCompletedEventHandler retFinanceiroAbertoCompleted;
        
        public event retFinPagCompletedEventHandler retFinPagCompleted;
        
        public event retRelatorioF360CompletedEventHandler retRelatorioF360Completed;
        
        public event retCentralDeVendasCompletedEventHandler retCentralDeVendasCompleted;
        
        public event retCentralDeVendasCategoriasCompletedEventHandler retCentralDeVendasCategoriasCompleted;
        
        public event retCentralDeVendasCaixasCompletedEventHandler retCentralDeVendasCaixasCompleted;
        
        public event retCentralDeVendasPagamentosCompletedEventHandler retCentralDeVendasPagamentosCompleted;
        
        public event retCentralDeVendasSubCategoriasCompletedEventHandler retCentralDeVendasSubCategoriasCompleted;
        
        public event retFinDadosCompletedEventHandler retFinDadosCompleted;
        
        public event evSalvarPagamentoFinanceiroCompletedEventHandler evSalvarPagamentoFinanceiroCompleted;
        
        public event evSalvarPagamentoFinanceiroAgrupadoCompletedEventHandler evSalvarPagamentoFinanceiroAgrupadoCompleted;
        
        public event evSalvaFinDadosCompletedEventHandler evSalvaFinDadosCompleted;
        
        public event evCancelarFinDadosCompletedEventHandler evCancelarFinDadosCompleted;
        
        public event evDeletarPagamentoFinanceiroCompletedEventHandler evDeletarPagamentoFinanceiroCompleted;
        
        public event evSalvarRevisoesCaixaCompletedEventHandler evSalvarRevisoesCaixaCompleted;
        
        public event retProdutoEstoqueCompletedEventHandler retProdutoEstoqueCompleted;
        
        public event retNNfMovimentacaoAtualCompletedEventHandler retNNfMovimentacaoAtualCompleted;
        
        public event evSalvarMovStatusCompletedEventHandler evSalvarMovStatusCompleted;
        
        public event retMovimentacoesCompletedEventHandler retMovimentacoesCompleted;
        
        public event retMovimentacoesCompletoCompletedEventHandler retMovimentacoesCompletoCompleted;
        
        public event envStatusPendenciaImpressaoCompletedEventHandler envStatusPendenciaImpressaoCompleted;
        
        public event retCaixasCompletedEventHandler retCaixasCompleted;
        
        public event envCaixaCompletedEventHandler envCaixaCompleted;
        
        public event envCaixaConfigsCompletedEventHandler envCaixaConfigsCompleted;
        
        public event envLoginCompletedEventHandler envLoginCompleted;
        
        public event retLojasCompletedEventHandler retLojasCompleted;
        
        public event envLojaConfigsCompletedEventHandler envLojaConfigsCompleted;
        
        public event retProdutoCompletedEventHandler retProdutoCompleted;
        
        public event retCadastroCompletedEventHandler retCadastroCompleted;
        
        public event retLoginsCompletedEventHandler retLoginsCompleted;
        
        public event retMedidasCompletedEventHandler retMedidasCompleted;
        
        public event retProdutoNcmsCompletedEventHandler retProdutoNcmsCompleted;
        
        public event retGrupoTributarioCompletedEventHandler retGrupoTributarioCompleted;
        
        public event retFormaPagamentoCompletedEventHandler retFormaPagamentoCompleted;
        
        public event envProdutoCompletedEventHandler envProdutoCompleted;
        
        public event envCadastroCompletedEventHandler envCadastroCompleted;
        
        public event envFormaPagamentoCompletedEventHandler envFormaPagamentoCompleted;
        
        public event verificaDominioCompletedEventHandler verificaDominioCompleted;
        
        public event atualizaDatabaseCompletedEventHandler atualizaDatabaseCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retStatusServico", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int retStatusServico() {
            object[] results = this.Invoke("retStatusServico", new object[0]);
            return ((int)(results[0]));
        }
        
        public void retStatusServicoAsync() {
            this.retStatusServicoAsync(null);
        }
        
        public void retStatusServicoAsync(object userState) {
            if ((this.retStatusServicoOperationCompleted == null)) {
                this.retStatusServicoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnretStatusServicoOperationCompleted);
            }
            this.InvokeAsync("retStatusServico", new object[0], this.retStatusServicoOperationCompleted, userState);
        }
        
        private void OnretStatusServicoOperationCompleted(object arg) {
            if ((this.retStatusServicoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.retStatusServicoCompleted(this, new retStatusServicoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/evProcessarFidelidade", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] evProcessarFidelidade([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("evProcessarFidelidade", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void evProcessarFidelidadeAsync(byte[] xBytesParametros, string xSenha) {
            this.evProcessarFidelidadeAsync(xBytesParametros, xSenha, null);
        }
        
        public void evProcessarFidelidadeAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.evProcessarFidelidadeOperationCompleted == null)) {
                this.evProcessarFidelidadeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnevProcessarFidelidadeOperationCompleted);
            }
            this.InvokeAsync("evProcessarFidelidade", new object[] {
                        xBytesParametros,
                        xSenha}, this.evProcessarFidelidadeOperationCompleted, userState);
        }
        
        private void OnevProcessarFidelidadeOperationCompleted(object arg) {
            if ((this.evProcessarFidelidadeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.evProcessarFidelidadeCompleted(this, new evProcessarFidelidadeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retFidelidadePendente", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retFidelidadePendente([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retFidelidadePendente", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void retFidelidadePendenteAsync(byte[] xBytesParametros, string xSenha) {
            this.retFidelidadePendenteAsync(xBytesParametros, xSenha, null);
        }
        
        public void retFidelidadePendenteAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.retFidelidadePendenteOperationCompleted == null)) {
                this.retFidelidadePendenteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnretFidelidadePendenteOperationCompleted);
            }
            this.InvokeAsync("retFidelidadePendente", new object[] {
                        xBytesParametros,
                        xSenha}, this.retFidelidadePendenteOperationCompleted, userState);
        }
        
        private void OnretFidelidadePendenteOperationCompleted(object arg) {
            if ((this.retFidelidadePendenteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.retFidelidadePendenteCompleted(this, new retFidelidadePendenteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retFinanceiroAberto", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retFinanceiroAberto([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retFinanceiroAberto", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void retFinanceiroAbertoAsync(byte[] xBytesParametros, string xSenha) {
            this.retFinanceiroAbertoAsync(xBytesParametros, xSenha, null);
        }
        
        public void retFinanceiroAbertoAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.retFinanceiroAbertoOperationCompleted == null)) {
                this.retFinanceiroAbertoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnretFinanceiroAbertoOperationCompleted);
            }
            this.InvokeAsync("retFinanceiroAberto", new object[] {
                        xBytesParametros,
                        xSenha}, this.retFinanceiroAbertoOperationCompleted, userState);
        }
        
        private void OnretFinanceiroAbertoOperationCompleted(object arg) {
            if ((this.retFinanceiroAbertoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.retFinanceiroAbertoCompleted(this, new retFinanceiroAbertoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retFinPag", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retFinPag([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retFinPag", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void retFinPagAsync(byte[] xBytesParametros, string xSenha) {
            this.retFinPagAsync(xBytesParametros, xSenha, null);
        }
        
        public void retFinPagAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.retFinPagOperationCompleted == null)) {
                this.retFinPagOperationCompleted = new System.Threading.SendOrPostCallback(this.OnretFinPagOperationCompleted);
            }
            this.InvokeAsync("retFinPag", new object[] {
                        xBytesParametros,
                        xSenha}, this.retFinPagOperationCompleted, userState);
        }
        
        private void OnretFinPagOperationCompleted(object arg) {
            if ((this.retFinPagCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.retFinPagCompleted(this, new retFinPagCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retRelatorioF360", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retRelatorioF360([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retRelatorioF360", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void retRelatorioF360Async(byte[] xBytesParametros, string xSenha) {
            this.retRelatorioF360Async(xBytesParametros, xSenha, null);
        }
        
        public void retRelatorioF360Async(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.retRelatorioF360OperationCompleted == null)) {
                this.retRelatorioF360OperationCompleted = new System.Threading.SendOrPostCallback(this.OnretRelatorioF360OperationCompleted);
            }
            this.InvokeAsync("retRelatorioF360", new object[] {
                        xBytesParametros,
                        xSenha}, this.retRelatorioF360OperationCompleted, userState);
        }
        
        private void OnretRelatorioF360OperationCompleted(object arg) {
            if ((this.retRelatorioF360Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.retRelatorioF360Completed(this, new retRelatorioF360CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retCentralDeVendas", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retCentralDeVendas([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retCentralDeVendas", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void retCentralDeVendasAsync(byte[] xBytesParametros, string xSenha) {
            this.retCentralDeVendasAsync(xBytesParametros, xSenha, null);
        }
        
        public void retCentralDeVendasAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.retCentralDeVendasOperationCompleted == null)) {
                this.retCentralDeVendasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnretCentralDeVendasOperationCompleted);
            }
            this.InvokeAsync("retCentralDeVendas", new object[] {
                        xBytesParametros,
                        xSenha}, this.retCentralDeVendasOperationCompleted, userState);
        }
        
        private void OnretCentralDeVendasOperationCompleted(object arg) {
            if ((this.retCentralDeVendasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.retCentralDeVendasCompleted(this, new retCentralDeVendasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retCentralDeVendasCategorias", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retCentralDeVendasCategorias([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retCentralDeVendasCategorias", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void retCentralDeVendasCategoriasAsync(byte[] xBytesParametros, string xSenha) {
            this.retCentralDeVendasCategoriasAsync(xBytesParametros, xSenha, null);
        }
        
        public void retCentralDeVendasCategoriasAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.retCentralDeVendasCategoriasOperationCompleted == null)) {
                this.retCentralDeVendasCategoriasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnretCentralDeVendasCategoriasOperationCompleted);
            }
            this.InvokeAsync("retCentralDeVendasCategorias", new object[] {
                        xBytesParametros,
                        xSenha}, this.retCentralDeVendasCategoriasOperationCompleted, userState);
        }
        
        private void OnretCentralDeVendasCategoriasOperationCompleted(object arg) {
            if ((this.retCentralDeVendasCategoriasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.retCentralDeVendasCategoriasCompleted(this, new retCentralDeVendasCategoriasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retCentralDeVendasCaixas", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retCentralDeVendasCaixas([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retCentralDeVendasCaixas", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void retCentralDeVendasCaixasAsync(byte[] xBytesParametros, string xSenha) {
            this.retCentralDeVendasCaixasAsync(xBytesParametros, xSenha, null);
        }
        
        public void retCentralDeVendasCaixasAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.retCentralDeVendasCaixasOperationCompleted == null)) {
                this.retCentralDeVendasCaixasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnretCentralDeVendasCaixasOperationCompleted);
            }
            this.InvokeAsync("retCentralDeVendasCaixas", new object[] {
                        xBytesParametros,
                        xSenha}, this.retCentralDeVendasCaixasOperationCompleted, userState);
        }
        
        private void OnretCentralDeVendasCaixasOperationCompleted(object arg) {
            if ((this.retCentralDeVendasCaixasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.retCentralDeVendasCaixasCompleted(this, new retCentralDeVendasCaixasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retCentralDeVendasPagamentos", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retCentralDeVendasPagamentos([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retCentralDeVendasPagamentos", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void retCentralDeVendasPagamentosAsync(byte[] xBytesParametros, string xSenha) {
            this.retCentralDeVendasPagamentosAsync(xBytesParametros, xSenha, null);
        }
        
        public void retCentralDeVendasPagamentosAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.retCentralDeVendasPagamentosOperationCompleted == null)) {
                this.retCentralDeVendasPagamentosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnretCentralDeVendasPagamentosOperationCompleted);
            }
            this.InvokeAsync("retCentralDeVendasPagamentos", new object[] {
                        xBytesParametros,
                        xSenha}, this.retCentralDeVendasPagamentosOperationCompleted, userState);
        }
        
        private void OnretCentralDeVendasPagamentosOperationCompleted(object arg) {
            if ((this.retCentralDeVendasPagamentosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.retCentralDeVendasPagamentosCompleted(this, new retCentralDeVendasPagamentosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retCentralDeVendasSubCategorias", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retCentralDeVendasSubCategorias([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retCentralDeVendasSubCategorias", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void retCentralDeVendasSubCategoriasAsync(byte[] xBytesParametros, string xSenha) {
            this.retCentralDeVendasSubCategoriasAsync(xBytesParametros, xSenha, null);
        }
        
        public void retCentralDeVendasSubCategoriasAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.retCentralDeVendasSubCategoriasOperationCompleted == null)) {
                this.retCentralDeVendasSubCategoriasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnretCentralDeVendasSubCategoriasOperationCompleted);
            }
            this.InvokeAsync("retCentralDeVendasSubCategorias", new object[] {
                        xBytesParametros,
                        xSenha}, this.retCentralDeVendasSubCategoriasOperationCompleted, userState);
        }
        
        private void OnretCentralDeVendasSubCategoriasOperationCompleted(object arg) {
            if ((this.retCentralDeVendasSubCategoriasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.retCentralDeVendasSubCategoriasCompleted(this, new retCentralDeVendasSubCategoriasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retFinDados", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retFinDados([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retFinDados", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void retFinDadosAsync(byte[] xBytesParametros, string xSenha) {
            this.retFinDadosAsync(xBytesParametros, xSenha, null);
        }
        
        public void retFinDadosAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.retFinDadosOperationCompleted == null)) {
                this.retFinDadosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnretFinDadosOperationCompleted);
            }
            this.InvokeAsync("retFinDados", new object[] {
                        xBytesParametros,
                        xSenha}, this.retFinDadosOperationCompleted, userState);
        }
        
        private void OnretFinDadosOperationCompleted(object arg) {
            if ((this.retFinDadosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.retFinDadosCompleted(this, new retFinDadosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/evSalvarPagamentoFinanceiro", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] evSalvarPagamentoFinanceiro([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("evSalvarPagamentoFinanceiro", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void evSalvarPagamentoFinanceiroAsync(byte[] xBytesParametros, string xSenha) {
            this.evSalvarPagamentoFinanceiroAsync(xBytesParametros, xSenha, null);
        }
        
        public void evSalvarPagamentoFinanceiroAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.evSalvarPagamentoFinanceiroOperationCompleted == null)) {
                this.evSalvarPagamentoFinanceiroOperationCompleted = new System.Threading.SendOrPostCallback(this.OnevSalvarPagamentoFinanceiroOperationCompleted);
            }
            this.InvokeAsync("evSalvarPagamentoFinanceiro", new object[] {
                        xBytesParametros,
                        xSenha}, this.evSalvarPagamentoFinanceiroOperationCompleted, userState);
        }
        
        private void OnevSalvarPagamentoFinanceiroOperationCompleted(object arg) {
            if ((this.evSalvarPagamentoFinanceiroCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.evSalvarPagamentoFinanceiroCompleted(this, new evSalvarPagamentoFinanceiroCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/evSalvarPagamentoFinanceiroAgrupado", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] evSalvarPagamentoFinanceiroAgrupado([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("evSalvarPagamentoFinanceiroAgrupado", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void evSalvarPagamentoFinanceiroAgrupadoAsync(byte[] xBytesParametros, string xSenha) {
            this.evSalvarPagamentoFinanceiroAgrupadoAsync(xBytesParametros, xSenha, null);
        }
        
        public void evSalvarPagamentoFinanceiroAgrupadoAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.evSalvarPagamentoFinanceiroAgrupadoOperationCompleted == null)) {
                this.evSalvarPagamentoFinanceiroAgrupadoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnevSalvarPagamentoFinanceiroAgrupadoOperationCompleted);
            }
            this.InvokeAsync("evSalvarPagamentoFinanceiroAgrupado", new object[] {
                        xBytesParametros,
                        xSenha}, this.evSalvarPagamentoFinanceiroAgrupadoOperationCompleted, userState);
        }
        
        private void OnevSalvarPagamentoFinanceiroAgrupadoOperationCompleted(object arg) {
            if ((this.evSalvarPagamentoFinanceiroAgrupadoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.evSalvarPagamentoFinanceiroAgrupadoCompleted(this, new evSalvarPagamentoFinanceiroAgrupadoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/evSalvaFinDados", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] evSalvaFinDados([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("evSalvaFinDados", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void evSalvaFinDadosAsync(byte[] xBytesParametros, string xSenha) {
            this.evSalvaFinDadosAsync(xBytesParametros, xSenha, null);
        }
        
        public void evSalvaFinDadosAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.evSalvaFinDadosOperationCompleted == null)) {
                this.evSalvaFinDadosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnevSalvaFinDadosOperationCompleted);
            }
            this.InvokeAsync("evSalvaFinDados", new object[] {
                        xBytesParametros,
                        xSenha}, this.evSalvaFinDadosOperationCompleted, userState);
        }
        
        private void OnevSalvaFinDadosOperationCompleted(object arg) {
            if ((this.evSalvaFinDadosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.evSalvaFinDadosCompleted(this, new evSalvaFinDadosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/evCancelarFinDados", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] evCancelarFinDados([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("evCancelarFinDados", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void evCancelarFinDadosAsync(byte[] xBytesParametros, string xSenha) {
            this.evCancelarFinDadosAsync(xBytesParametros, xSenha, null);
        }
        
        public void evCancelarFinDadosAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.evCancelarFinDadosOperationCompleted == null)) {
                this.evCancelarFinDadosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnevCancelarFinDadosOperationCompleted);
            }
            this.InvokeAsync("evCancelarFinDados", new object[] {
                        xBytesParametros,
                        xSenha}, this.evCancelarFinDadosOperationCompleted, userState);
        }
        
        private void OnevCancelarFinDadosOperationCompleted(object arg) {
            if ((this.evCancelarFinDadosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.evCancelarFinDadosCompleted(this, new evCancelarFinDadosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/evDeletarPagamentoFinanceiro", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] evDeletarPagamentoFinanceiro([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("evDeletarPagamentoFinanceiro", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void evDeletarPagamentoFinanceiroAsync(byte[] xBytesParametros, string xSenha) {
            this.evDeletarPagamentoFinanceiroAsync(xBytesParametros, xSenha, null);
        }
        
        public void evDeletarPagamentoFinanceiroAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.evDeletarPagamentoFinanceiroOperationCompleted == null)) {
                this.evDeletarPagamentoFinanceiroOperationCompleted = new System.Threading.SendOrPostCallback(this.OnevDeletarPagamentoFinanceiroOperationCompleted);
            }
            this.InvokeAsync("evDeletarPagamentoFinanceiro", new object[] {
                        xBytesParametros,
                        xSenha}, this.evDeletarPagamentoFinanceiroOperationCompleted, userState);
        }
        
        private void OnevDeletarPagamentoFinanceiroOperationCompleted(object arg) {
            if ((this.evDeletarPagamentoFinanceiroCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.evDeletarPagamentoFinanceiroCompleted(this, new evDeletarPagamentoFinanceiroCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/evSalvarRevisoesCaixa", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] evSalvarRevisoesCaixa([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("evSalvarRevisoesCaixa", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void evSalvarRevisoesCaixaAsync(byte[] xBytesParametros, string xSenha) {
            this.evSalvarRevisoesCaixaAsync(xBytesParametros, xSenha, null);
        }
        
        public void evSalvarRevisoesCaixaAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.evSalvarRevisoesCaixaOperationCompleted == null)) {
                this.evSalvarRevisoesCaixaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnevSalvarRevisoesCaixaOperationCompleted);
            }
            this.InvokeAsync("evSalvarRevisoesCaixa", new object[] {
                        xBytesParametros,
                        xSenha}, this.evSalvarRevisoesCaixaOperationCompleted, userState);
        }
        
        private void OnevSalvarRevisoesCaixaOperationCompleted(object arg) {
            if ((this.evSalvarRevisoesCaixaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.evSalvarRevisoesCaixaCompleted(this, new evSalvarRevisoesCaixaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retProdutoEstoque", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retProdutoEstoque([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retProdutoEstoque", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void retProdutoEstoqueAsync(byte[] xBytesParametros, string xSenha) {
            this.retProdutoEstoqueAsync(xBytesParametros, xSenha, null);
        }
        
        public void retProdutoEstoqueAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.retProdutoEstoqueOperationCompleted == null)) {
                this.retProdutoEstoqueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnretProdutoEstoqueOperationCompleted);
            }
            this.InvokeAsync("retProdutoEstoque", new object[] {
                        xBytesParametros,
                        xSenha}, this.retProdutoEstoqueOperationCompleted, userState);
        }
        
        private void OnretProdutoEstoqueOperationCompleted(object arg) {
            if ((this.retProdutoEstoqueCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.retProdutoEstoqueCompleted(this, new retProdutoEstoqueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retNNfMovimentacaoAtual", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retNNfMovimentacaoAtual([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retNNfMovimentacaoAtual", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void retNNfMovimentacaoAtualAsync(byte[] xBytesParametros, string xSenha) {
            this.retNNfMovimentacaoAtualAsync(xBytesParametros, xSenha, null);
        }
        
        public void retNNfMovimentacaoAtualAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.retNNfMovimentacaoAtualOperationCompleted == null)) {
                this.retNNfMovimentacaoAtualOperationCompleted = new System.Threading.SendOrPostCallback(this.OnretNNfMovimentacaoAtualOperationCompleted);
            }
            this.InvokeAsync("retNNfMovimentacaoAtual", new object[] {
                        xBytesParametros,
                        xSenha}, this.retNNfMovimentacaoAtualOperationCompleted, userState);
        }
        
        private void OnretNNfMovimentacaoAtualOperationCompleted(object arg) {
            if ((this.retNNfMovimentacaoAtualCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.retNNfMovimentacaoAtualCompleted(this, new retNNfMovimentacaoAtualCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/evSalvarMovStatus", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] evSalvarMovStatus([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("evSalvarMovStatus", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void evSalvarMovStatusAsync(byte[] xBytesParametros, string xSenha) {
            this.evSalvarMovStatusAsync(xBytesParametros, xSenha, null);
        }
        
        public void evSalvarMovStatusAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.evSalvarMovStatusOperationCompleted == null)) {
                this.evSalvarMovStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnevSalvarMovStatusOperationCompleted);
            }
            this.InvokeAsync("evSalvarMovStatus", new object[] {
                        xBytesParametros,
                        xSenha}, this.evSalvarMovStatusOperationCompleted, userState);
        }
        
        private void OnevSalvarMovStatusOperationCompleted(object arg) {
            if ((this.evSalvarMovStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.evSalvarMovStatusCompleted(this, new evSalvarMovStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retMovimentacoes", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retMovimentacoes([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retMovimentacoes", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void retMovimentacoesAsync(byte[] xBytesParametros, string xSenha) {
            this.retMovimentacoesAsync(xBytesParametros, xSenha, null);
        }
        
        public void retMovimentacoesAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.retMovimentacoesOperationCompleted == null)) {
                this.retMovimentacoesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnretMovimentacoesOperationCompleted);
            }
            this.InvokeAsync("retMovimentacoes", new object[] {
                        xBytesParametros,
                        xSenha}, this.retMovimentacoesOperationCompleted, userState);
        }
        
        private void OnretMovimentacoesOperationCompleted(object arg) {
            if ((this.retMovimentacoesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.retMovimentacoesCompleted(this, new retMovimentacoesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retMovimentacoesCompleto", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retMovimentacoesCompleto([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retMovimentacoesCompleto", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void retMovimentacoesCompletoAsync(byte[] xBytesParametros, string xSenha) {
            this.retMovimentacoesCompletoAsync(xBytesParametros, xSenha, null);
        }
        
        public void retMovimentacoesCompletoAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.retMovimentacoesCompletoOperationCompleted == null)) {
                this.retMovimentacoesCompletoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnretMovimentacoesCompletoOperationCompleted);
            }
            this.InvokeAsync("retMovimentacoesCompleto", new object[] {
                        xBytesParametros,
                        xSenha}, this.retMovimentacoesCompletoOperationCompleted, userState);
        }
        
        private void OnretMovimentacoesCompletoOperationCompleted(object arg) {
            if ((this.retMovimentacoesCompletoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.retMovimentacoesCompletoCompleted(this, new retMovimentacoesCompletoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/envStatusPendenciaImpressao", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] envStatusPendenciaImpressao([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("envStatusPendenciaImpressao", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void envStatusPendenciaImpressaoAsync(byte[] xBytesParametros, string xSenha) {
            this.envStatusPendenciaImpressaoAsync(xBytesParametros, xSenha, null);
        }
        
        public void envStatusPendenciaImpressaoAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.envStatusPendenciaImpressaoOperationCompleted == null)) {
                this.envStatusPendenciaImpressaoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnenvStatusPendenciaImpressaoOperationCompleted);
            }
            this.InvokeAsync("envStatusPendenciaImpressao", new object[] {
                        xBytesParametros,
                        xSenha}, this.envStatusPendenciaImpressaoOperationCompleted, userState);
        }
        
        private void OnenvStatusPendenciaImpressaoOperationCompleted(object arg) {
            if ((this.envStatusPendenciaImpressaoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.envStatusPendenciaImpressaoCompleted(this, new envStatusPendenciaImpressaoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retCaixas", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retCaixas([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retCaixas", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void retCaixasAsync(byte[] xBytesParametros, string xSenha) {
            this.retCaixasAsync(xBytesParametros, xSenha, null);
        }
        
        public void retCaixasAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.retCaixasOperationCompleted == null)) {
                this.retCaixasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnretCaixasOperationCompleted);
            }
            this.InvokeAsync("retCaixas", new object[] {
                        xBytesParametros,
                        xSenha}, this.retCaixasOperationCompleted, userState);
        }
        
        private void OnretCaixasOperationCompleted(object arg) {
            if ((this.retCaixasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.retCaixasCompleted(this, new retCaixasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/envCaixa", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] envCaixa([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("envCaixa", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void envCaixaAsync(byte[] xBytesParametros, string xSenha) {
            this.envCaixaAsync(xBytesParametros, xSenha, null);
        }
        
        public void envCaixaAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.envCaixaOperationCompleted == null)) {
                this.envCaixaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnenvCaixaOperationCompleted);
            }
            this.InvokeAsync("envCaixa", new object[] {
                        xBytesParametros,
                        xSenha}, this.envCaixaOperationCompleted, userState);
        }
        
        private void OnenvCaixaOperationCompleted(object arg) {
            if ((this.envCaixaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.envCaixaCompleted(this, new envCaixaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/envCaixaConfigs", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] envCaixaConfigs([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("envCaixaConfigs", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void envCaixaConfigsAsync(byte[] xBytesParametros, string xSenha) {
            this.envCaixaConfigsAsync(xBytesParametros, xSenha, null);
        }
        
        public void envCaixaConfigsAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.envCaixaConfigsOperationCompleted == null)) {
                this.envCaixaConfigsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnenvCaixaConfigsOperationCompleted);
            }
            this.InvokeAsync("envCaixaConfigs", new object[] {
                        xBytesParametros,
                        xSenha}, this.envCaixaConfigsOperationCompleted, userState);
        }
        
        private void OnenvCaixaConfigsOperationCompleted(object arg) {
            if ((this.envCaixaConfigsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.envCaixaConfigsCompleted(this, new envCaixaConfigsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/envLogin", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] envLogin([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("envLogin", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void envLoginAsync(byte[] xBytesParametros, string xSenha) {
            this.envLoginAsync(xBytesParametros, xSenha, null);
        }
        
        public void envLoginAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.envLoginOperationCompleted == null)) {
                this.envLoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnenvLoginOperationCompleted);
            }
            this.InvokeAsync("envLogin", new object[] {
                        xBytesParametros,
                        xSenha}, this.envLoginOperationCompleted, userState);
        }
        
        private void OnenvLoginOperationCompleted(object arg) {
            if ((this.envLoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.envLoginCompleted(this, new envLoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retLojas", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retLojas([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retLojas", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void retLojasAsync(byte[] xBytesParametros, string xSenha) {
            this.retLojasAsync(xBytesParametros, xSenha, null);
        }
        
        public void retLojasAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.retLojasOperationCompleted == null)) {
                this.retLojasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnretLojasOperationCompleted);
            }
            this.InvokeAsync("retLojas", new object[] {
                        xBytesParametros,
                        xSenha}, this.retLojasOperationCompleted, userState);
        }
        
        private void OnretLojasOperationCompleted(object arg) {
            if ((this.retLojasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.retLojasCompleted(this, new retLojasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/envLojaConfigs", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] envLojaConfigs([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("envLojaConfigs", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void envLojaConfigsAsync(byte[] xBytesParametros, string xSenha) {
            this.envLojaConfigsAsync(xBytesParametros, xSenha, null);
        }
        
        public void envLojaConfigsAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.envLojaConfigsOperationCompleted == null)) {
                this.envLojaConfigsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnenvLojaConfigsOperationCompleted);
            }
            this.InvokeAsync("envLojaConfigs", new object[] {
                        xBytesParametros,
                        xSenha}, this.envLojaConfigsOperationCompleted, userState);
        }
        
        private void OnenvLojaConfigsOperationCompleted(object arg) {
            if ((this.envLojaConfigsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.envLojaConfigsCompleted(this, new envLojaConfigsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retProduto", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retProduto([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retProduto", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void retProdutoAsync(byte[] xBytesParametros, string xSenha) {
            this.retProdutoAsync(xBytesParametros, xSenha, null);
        }
        
        public void retProdutoAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.retProdutoOperationCompleted == null)) {
                this.retProdutoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnretProdutoOperationCompleted);
            }
            this.InvokeAsync("retProduto", new object[] {
                        xBytesParametros,
                        xSenha}, this.retProdutoOperationCompleted, userState);
        }
        
        private void OnretProdutoOperationCompleted(object arg) {
            if ((this.retProdutoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.retProdutoCompleted(this, new retProdutoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retCadastro", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retCadastro([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retCadastro", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void retCadastroAsync(byte[] xBytesParametros, string xSenha) {
            this.retCadastroAsync(xBytesParametros, xSenha, null);
        }
        
        public void retCadastroAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.retCadastroOperationCompleted == null)) {
                this.retCadastroOperationCompleted = new System.Threading.SendOrPostCallback(this.OnretCadastroOperationCompleted);
            }
            this.InvokeAsync("retCadastro", new object[] {
                        xBytesParametros,
                        xSenha}, this.retCadastroOperationCompleted, userState);
        }
        
        private void OnretCadastroOperationCompleted(object arg) {
            if ((this.retCadastroCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.retCadastroCompleted(this, new retCadastroCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retLogins", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retLogins([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retLogins", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void retLoginsAsync(byte[] xBytesParametros, string xSenha) {
            this.retLoginsAsync(xBytesParametros, xSenha, null);
        }
        
        public void retLoginsAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.retLoginsOperationCompleted == null)) {
                this.retLoginsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnretLoginsOperationCompleted);
            }
            this.InvokeAsync("retLogins", new object[] {
                        xBytesParametros,
                        xSenha}, this.retLoginsOperationCompleted, userState);
        }
        
        private void OnretLoginsOperationCompleted(object arg) {
            if ((this.retLoginsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.retLoginsCompleted(this, new retLoginsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retMedidas", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retMedidas([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retMedidas", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void retMedidasAsync(byte[] xBytesParametros, string xSenha) {
            this.retMedidasAsync(xBytesParametros, xSenha, null);
        }
        
        public void retMedidasAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.retMedidasOperationCompleted == null)) {
                this.retMedidasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnretMedidasOperationCompleted);
            }
            this.InvokeAsync("retMedidas", new object[] {
                        xBytesParametros,
                        xSenha}, this.retMedidasOperationCompleted, userState);
        }
        
        private void OnretMedidasOperationCompleted(object arg) {
            if ((this.retMedidasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.retMedidasCompleted(this, new retMedidasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retProdutoNcms", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retProdutoNcms([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retProdutoNcms", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void retProdutoNcmsAsync(byte[] xBytesParametros, string xSenha) {
            this.retProdutoNcmsAsync(xBytesParametros, xSenha, null);
        }
        
        public void retProdutoNcmsAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.retProdutoNcmsOperationCompleted == null)) {
                this.retProdutoNcmsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnretProdutoNcmsOperationCompleted);
            }
            this.InvokeAsync("retProdutoNcms", new object[] {
                        xBytesParametros,
                        xSenha}, this.retProdutoNcmsOperationCompleted, userState);
        }
        
        private void OnretProdutoNcmsOperationCompleted(object arg) {
            if ((this.retProdutoNcmsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.retProdutoNcmsCompleted(this, new retProdutoNcmsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retGrupoTributario", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retGrupoTributario([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retGrupoTributario", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void retGrupoTributarioAsync(byte[] xBytesParametros, string xSenha) {
            this.retGrupoTributarioAsync(xBytesParametros, xSenha, null);
        }
        
        public void retGrupoTributarioAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.retGrupoTributarioOperationCompleted == null)) {
                this.retGrupoTributarioOperationCompleted = new System.Threading.SendOrPostCallback(this.OnretGrupoTributarioOperationCompleted);
            }
            this.InvokeAsync("retGrupoTributario", new object[] {
                        xBytesParametros,
                        xSenha}, this.retGrupoTributarioOperationCompleted, userState);
        }
        
        private void OnretGrupoTributarioOperationCompleted(object arg) {
            if ((this.retGrupoTributarioCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.retGrupoTributarioCompleted(this, new retGrupoTributarioCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/retFormaPagamento", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] retFormaPagamento([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("retFormaPagamento", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void retFormaPagamentoAsync(byte[] xBytesParametros, string xSenha) {
            this.retFormaPagamentoAsync(xBytesParametros, xSenha, null);
        }
        
        public void retFormaPagamentoAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.retFormaPagamentoOperationCompleted == null)) {
                this.retFormaPagamentoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnretFormaPagamentoOperationCompleted);
            }
            this.InvokeAsync("retFormaPagamento", new object[] {
                        xBytesParametros,
                        xSenha}, this.retFormaPagamentoOperationCompleted, userState);
        }
        
        private void OnretFormaPagamentoOperationCompleted(object arg) {
            if ((this.retFormaPagamentoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.retFormaPagamentoCompleted(this, new retFormaPagamentoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/envProduto", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] envProduto([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("envProduto", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void envProdutoAsync(byte[] xBytesParametros, string xSenha) {
            this.envProdutoAsync(xBytesParametros, xSenha, null);
        }
        
        public void envProdutoAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.envProdutoOperationCompleted == null)) {
                this.envProdutoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnenvProdutoOperationCompleted);
            }
            this.InvokeAsync("envProduto", new object[] {
                        xBytesParametros,
                        xSenha}, this.envProdutoOperationCompleted, userState);
        }
        
        private void OnenvProdutoOperationCompleted(object arg) {
            if ((this.envProdutoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.envProdutoCompleted(this, new envProdutoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/envCadastro", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] envCadastro([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("envCadastro", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void envCadastroAsync(byte[] xBytesParametros, string xSenha) {
            this.envCadastroAsync(xBytesParametros, xSenha, null);
        }
        
        public void envCadastroAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.envCadastroOperationCompleted == null)) {
                this.envCadastroOperationCompleted = new System.Threading.SendOrPostCallback(this.OnenvCadastroOperationCompleted);
            }
            this.InvokeAsync("envCadastro", new object[] {
                        xBytesParametros,
                        xSenha}, this.envCadastroOperationCompleted, userState);
        }
        
        private void OnenvCadastroOperationCompleted(object arg) {
            if ((this.envCadastroCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.envCadastroCompleted(this, new envCadastroCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/envFormaPagamento", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] envFormaPagamento([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("envFormaPagamento", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void envFormaPagamentoAsync(byte[] xBytesParametros, string xSenha) {
            this.envFormaPagamentoAsync(xBytesParametros, xSenha, null);
        }
        
        public void envFormaPagamentoAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.envFormaPagamentoOperationCompleted == null)) {
                this.envFormaPagamentoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnenvFormaPagamentoOperationCompleted);
            }
            this.InvokeAsync("envFormaPagamento", new object[] {
                        xBytesParametros,
                        xSenha}, this.envFormaPagamentoOperationCompleted, userState);
        }
        
        private void OnenvFormaPagamentoOperationCompleted(object arg) {
            if ((this.envFormaPagamentoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.envFormaPagamentoCompleted(this, new envFormaPagamentoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/verificaDominio", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] verificaDominio([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("verificaDominio", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void verificaDominioAsync(byte[] xBytesParametros, string xSenha) {
            this.verificaDominioAsync(xBytesParametros, xSenha, null);
        }
        
        public void verificaDominioAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.verificaDominioOperationCompleted == null)) {
                this.verificaDominioOperationCompleted = new System.Threading.SendOrPostCallback(this.OnverificaDominioOperationCompleted);
            }
            this.InvokeAsync("verificaDominio", new object[] {
                        xBytesParametros,
                        xSenha}, this.verificaDominioOperationCompleted, userState);
        }
        
        private void OnverificaDominioOperationCompleted(object arg) {
            if ((this.verificaDominioCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.verificaDominioCompleted(this, new verificaDominioCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://zenlenex.net.br/atualizaDatabase", RequestNamespace="http://zenlenex.net.br/", ResponseNamespace="http://zenlenex.net.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] atualizaDatabase([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xBytesParametros, string xSenha, out int xRetNumero, out string xRetTexto) {
            object[] results = this.Invoke("atualizaDatabase", new object[] {
                        xBytesParametros,
                        xSenha});
            xRetNumero = ((int)(results[1]));
            xRetTexto = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void atualizaDatabaseAsync(byte[] xBytesParametros, string xSenha) {
            this.atualizaDatabaseAsync(xBytesParametros, xSenha, null);
        }
        
        public void atualizaDatabaseAsync(byte[] xBytesParametros, string xSenha, object userState) {
            if ((this.atualizaDatabaseOperationCompleted == null)) {
                this.atualizaDatabaseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnatualizaDatabaseOperationCompleted);
            }
            this.InvokeAsync("atualizaDatabase", new object[] {
                        xBytesParametros,
                        xSenha}, this.atualizaDatabaseOperationCompleted, userState);
        }
        
        private void OnatualizaDatabaseOperationCompleted(object arg) {
            if ((this.atualizaDatabaseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.atualizaDatabaseCompleted(this, new atualizaDatabaseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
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
