namespace JalviVan.Ecommerce.Controls.TerminalServerConnection
{
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "LocalizarHistoricoCliente", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public partial class LocalizarHistoricoClienteRequest
    {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string xUsuario;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string xDoc;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public string xNome;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 3)]
        public string xTelefone;

        public LocalizarHistoricoClienteRequest()
        {
        }

        public LocalizarHistoricoClienteRequest(string xUsuario, string xDoc, string xNome, string xTelefone)
        {
            this.xUsuario = xUsuario;
            this.xDoc = xDoc;
            this.xNome = xNome;
            this.xTelefone = xTelefone;
        }
    }
}
