namespace JalviVan.Ecommerce.Controls.TerminalServerConnection
{
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "LocalizarTodosPedidos", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public partial class LocalizarTodosPedidosRequest
    {
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string xUsuario;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public int xIdPedido;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public string xComanda;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 3)]
        public string xDoc;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 4)]
        public string xNome;

        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 5)]
        public int xQtdRegistros;

        public LocalizarTodosPedidosRequest()
        {
        }

        public LocalizarTodosPedidosRequest(string xUsuario, int xIdPedido, string xComanda, string xDoc, string xNome, int xQtdRegistros)
        {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
            this.xComanda = xComanda;
            this.xDoc = xDoc;
            this.xNome = xNome;
            this.xQtdRegistros = xQtdRegistros;
        }
    }
}
