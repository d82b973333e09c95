namespace JalviVan.Ecommerce.Controls.TerminalServerConnection
{
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "LocalizarClienteSync", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public partial class LocalizarClienteSyncRequest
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
        public string xEndereco;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 4)]
        public string xTelefone;

        public LocalizarClienteSyncRequest()
        {
        }

        public LocalizarClienteSyncRequest(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone)
        {
            this.xUsuario = xUsuario;
            this.xDoc = xDoc;
            this.xNome = xNome;
            this.xEndereco = xEndereco;
            this.xTelefone = xTelefone;
        }
    }
}
