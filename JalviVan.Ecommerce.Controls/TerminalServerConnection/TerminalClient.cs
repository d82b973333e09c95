namespace JalviVan.Ecommerce.Controls.TerminalServerConnection {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class TerminalClient : System.ServiceModel.ClientBase<JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal>, JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal {
        public TerminalClient() {
        }

        public TerminalClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public TerminalClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public TerminalClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public TerminalClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoStrResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarProdutoStr(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoStrRequest request) {
            return base.Channel.LocalizarProdutoStr(request);
        }

        public string LocalizarProdutoStr(string xUsuario, string xCategoria, string xSubcategoria, string xCodigo, string xDescricao, string xMarca, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoStrRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoStrRequest();
            inValue.xUsuario = xUsuario;
            inValue.xCategoria = xCategoria;
            inValue.xSubcategoria = xSubcategoria;
            inValue.xCodigo = xCodigo;
            inValue.xDescricao = xDescricao;
            inValue.xMarca = xMarca;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoStrResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarProdutoStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarProdutoStrResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoStrResponse> LocalizarProdutoStrAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoStrRequest request) {
            return base.Channel.LocalizarProdutoStrAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensSetoresStrResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarPedidoItensSetoresStr(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensSetoresStrRequest request) {
            return base.Channel.LocalizarPedidoItensSetoresStr(request);
        }

        public string LocalizarPedidoItensSetoresStr(string xUsuario, string xSetores, int xIndProc, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensSetoresStrRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensSetoresStrRequest();
            inValue.xUsuario = xUsuario;
            inValue.xSetores = xSetores;
            inValue.xIndProc = xIndProc;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensSetoresStrResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarPedidoItensSetoresStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarPedidoItensSetoresStrResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensSetoresStrResponse> LocalizarPedidoItensSetoresStrAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensSetoresStrRequest request) {
            return base.Channel.LocalizarPedidoItensSetoresStrAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarOpcoesStrResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarOpcoesStr(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarOpcoesStrRequest request) {
            return base.Channel.LocalizarOpcoesStr(request);
        }

        public string LocalizarOpcoesStr(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarOpcoesStrRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarOpcoesStrRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdItem = xIdItem;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarOpcoesStrResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarOpcoesStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarOpcoesStrResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarOpcoesStrResponse> LocalizarOpcoesStrAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarOpcoesStrRequest request) {
            return base.Channel.LocalizarOpcoesStrAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensOpcoesStrResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarPedidoItensOpcoesStr(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensOpcoesStrRequest request) {
            return base.Channel.LocalizarPedidoItensOpcoesStr(request);
        }

        public string LocalizarPedidoItensOpcoesStr(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensOpcoesStrRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensOpcoesStrRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdItem = xIdItem;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensOpcoesStrResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarPedidoItensOpcoesStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarPedidoItensOpcoesStrResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensOpcoesStrResponse> LocalizarPedidoItensOpcoesStrAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensOpcoesStrRequest request) {
            return base.Channel.LocalizarPedidoItensOpcoesStrAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoEstoqueStrResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarProdutoEstoqueStr(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoEstoqueStrRequest request) {
            return base.Channel.LocalizarProdutoEstoqueStr(request);
        }

        public string LocalizarProdutoEstoqueStr(string xUsuario, string xCodigo, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoEstoqueStrRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoEstoqueStrRequest();
            inValue.xUsuario = xUsuario;
            inValue.xCodigo = xCodigo;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoEstoqueStrResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarProdutoEstoqueStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarProdutoEstoqueStrResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoEstoqueStrResponse> LocalizarProdutoEstoqueStrAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoEstoqueStrRequest request) {
            return base.Channel.LocalizarProdutoEstoqueStrAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarUsuarioStrResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarUsuarioStr(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarUsuarioStrRequest request) {
            return base.Channel.LocalizarUsuarioStr(request);
        }

        public string LocalizarUsuarioStr(string xUsuario, int xCodigo, string xUsuarioTerm, string xNome, string xSenha, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarUsuarioStrRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarUsuarioStrRequest();
            inValue.xUsuario = xUsuario;
            inValue.xCodigo = xCodigo;
            inValue.xUsuarioTerm = xUsuarioTerm;
            inValue.xNome = xNome;
            inValue.xSenha = xSenha;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarUsuarioStrResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarUsuarioStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarUsuarioStrResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarUsuarioStrResponse> LocalizarUsuarioStrAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarUsuarioStrRequest request) {
            return base.Channel.LocalizarUsuarioStrAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.ListaMesasStrResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.ListaMesasStr(JalviVan.Ecommerce.Controls.TerminalServerConnection.ListaMesasStrRequest request) {
            return base.Channel.ListaMesasStr(request);
        }

        public string ListaMesasStr(string xUsuario, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.ListaMesasStrRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.ListaMesasStrRequest();
            inValue.xUsuario = xUsuario;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.ListaMesasStrResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).ListaMesasStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.ListaMesasStrResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.ListaMesasStrResponse> ListaMesasStrAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.ListaMesasStrRequest request) {
            return base.Channel.ListaMesasStrAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoEntregaDadosXmlResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.retPedidoEntregaDadosXml(JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoEntregaDadosXmlRequest request) {
            return base.Channel.retPedidoEntregaDadosXml(request);
        }

        public string retPedidoEntregaDadosXml(int xIdPedido, int xPedIdEntrega, string xPedIdReferencia, string xDocumento, string xNome, string xEndereco, string xData, int xIndStatus, int xTpEntrega, int xTop, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoEntregaDadosXmlRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoEntregaDadosXmlRequest();
            inValue.xIdPedido = xIdPedido;
            inValue.xPedIdEntrega = xPedIdEntrega;
            inValue.xPedIdReferencia = xPedIdReferencia;
            inValue.xDocumento = xDocumento;
            inValue.xNome = xNome;
            inValue.xEndereco = xEndereco;
            inValue.xData = xData;
            inValue.xIndStatus = xIndStatus;
            inValue.xTpEntrega = xTpEntrega;
            inValue.xTop = xTop;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoEntregaDadosXmlResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).retPedidoEntregaDadosXml(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.retPedidoEntregaDadosXmlResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoEntregaDadosXmlResponse> retPedidoEntregaDadosXmlAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoEntregaDadosXmlRequest request) {
            return base.Channel.retPedidoEntregaDadosXmlAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.GerarRelatorioGestorResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.GerarRelatorioGestor(JalviVan.Ecommerce.Controls.TerminalServerConnection.GerarRelatorioGestorRequest request) {
            return base.Channel.GerarRelatorioGestor(request);
        }

        public string GerarRelatorioGestor(string xDominio, string xSistema, int xTpRelatorio, string xXMLFiltro, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.GerarRelatorioGestorRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.GerarRelatorioGestorRequest();
            inValue.xDominio = xDominio;
            inValue.xSistema = xSistema;
            inValue.xTpRelatorio = xTpRelatorio;
            inValue.xXMLFiltro = xXMLFiltro;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.GerarRelatorioGestorResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).GerarRelatorioGestor(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.GerarRelatorioGestorResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.GerarRelatorioGestorResponse> GerarRelatorioGestorAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.GerarRelatorioGestorRequest request) {
            return base.Channel.GerarRelatorioGestorAsync(request);
        }

        public int RetornaStatusServico() {
            return base.Channel.RetornaStatusServico();
        }

        public System.Threading.Tasks.Task<int> RetornaStatusServicoAsync() {
            return base.Channel.RetornaStatusServicoAsync();
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LimparDadosBancoSyncResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LimparDadosBancoSync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LimparDadosBancoSyncRequest request) {
            return base.Channel.LimparDadosBancoSync(request);
        }

        public bool LimparDadosBancoSync(string xSenhaWs, out int xRetNumero, out string xRetTexto) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LimparDadosBancoSyncRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LimparDadosBancoSyncRequest();
            inValue.xSenhaWs = xSenhaWs;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LimparDadosBancoSyncResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LimparDadosBancoSync(inValue);
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.LimparDadosBancoSyncResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LimparDadosBancoSyncResponse> LimparDadosBancoSyncAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LimparDadosBancoSyncRequest request) {
            return base.Channel.LimparDadosBancoSyncAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.RetornarConfiguracoesResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.RetornarConfiguracoes(JalviVan.Ecommerce.Controls.TerminalServerConnection.RetornarConfiguracoesRequest request) {
            return base.Channel.RetornarConfiguracoes(request);
        }

        public bool RetornarConfiguracoes(out int xVersaoSync, out string xMultiplicador, out int xTelaPrincipal, out string xInicialComanda, out string xCaminhoImpressora, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.RetornarConfiguracoesRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.RetornarConfiguracoesRequest();
            JalviVan.Ecommerce.Controls.TerminalServerConnection.RetornarConfiguracoesResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).RetornarConfiguracoes(inValue);
            xVersaoSync = retVal.xVersaoSync;
            xMultiplicador = retVal.xMultiplicador;
            xTelaPrincipal = retVal.xTelaPrincipal;
            xInicialComanda = retVal.xInicialComanda;
            xCaminhoImpressora = retVal.xCaminhoImpressora;
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.RetornarConfiguracoesResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.RetornarConfiguracoesResponse> RetornarConfiguracoesAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.RetornarConfiguracoesRequest request) {
            return base.Channel.RetornarConfiguracoesAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoSalvar(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarRequest request) {
            return base.Channel.PedidoSalvar(request);
        }

        public int PedidoSalvar(string xUsuario, string xComanda, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarRequest();
            inValue.xUsuario = xUsuario;
            inValue.xComanda = xComanda;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoSalvar(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoSalvarResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarResponse> PedidoSalvarAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarRequest request) {
            return base.Channel.PedidoSalvarAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarV2Response JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoSalvarV2(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarV2Request request) {
            return base.Channel.PedidoSalvarV2(request);
        }

        public int PedidoSalvarV2(string xUsuario, string xComanda, bool xAplicGarcon, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarV2Request inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarV2Request();
            inValue.xUsuario = xUsuario;
            inValue.xComanda = xComanda;
            inValue.xAplicGarcon = xAplicGarcon;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarV2Response retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoSalvarV2(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoSalvarV2Result;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarV2Response> PedidoSalvarV2Async(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarV2Request request) {
            return base.Channel.PedidoSalvarV2Async(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarMesaResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoSalvarMesa(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarMesaRequest request) {
            return base.Channel.PedidoSalvarMesa(request);
        }

        public int PedidoSalvarMesa(int xIdPedido, int xNroMesa, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarMesaRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarMesaRequest();
            inValue.xIdPedido = xIdPedido;
            inValue.xNroMesa = xNroMesa;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarMesaResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoSalvarMesa(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoSalvarMesaResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarMesaResponse> PedidoSalvarMesaAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarMesaRequest request) {
            return base.Channel.PedidoSalvarMesaAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarNroClienteResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoSalvarNroCliente(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarNroClienteRequest request) {
            return base.Channel.PedidoSalvarNroCliente(request);
        }

        public int PedidoSalvarNroCliente(int xIdPedido, int xNroCliente, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarNroClienteRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarNroClienteRequest();
            inValue.xIdPedido = xIdPedido;
            inValue.xNroCliente = xNroCliente;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarNroClienteResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoSalvarNroCliente(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoSalvarNroClienteResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarNroClienteResponse> PedidoSalvarNroClienteAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarNroClienteRequest request) {
            return base.Channel.PedidoSalvarNroClienteAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoImportarResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoImportar(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoImportarRequest request) {
            return base.Channel.PedidoImportar(request);
        }

        public int PedidoImportar(int xIdPedidoOrigem, int xIdPedidoDestino, string xCodVendedor, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoImportarRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoImportarRequest();
            inValue.xIdPedidoOrigem = xIdPedidoOrigem;
            inValue.xIdPedidoDestino = xIdPedidoDestino;
            inValue.xCodVendedor = xCodVendedor;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoImportarResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoImportar(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoImportarResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoImportarResponse> PedidoImportarAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoImportarRequest request) {
            return base.Channel.PedidoImportarAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarComandaResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoSalvarComanda(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarComandaRequest request) {
            return base.Channel.PedidoSalvarComanda(request);
        }

        public int PedidoSalvarComanda(string xUsuario, int xIdPedido, string xComanda, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarComandaRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarComandaRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xComanda = xComanda;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarComandaResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoSalvarComanda(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoSalvarComandaResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarComandaResponse> PedidoSalvarComandaAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarComandaRequest request) {
            return base.Channel.PedidoSalvarComandaAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarClienteResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoSalvarCliente(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarClienteRequest request) {
            return base.Channel.PedidoSalvarCliente(request);
        }

        public bool PedidoSalvarCliente(string xUsuario, int xIdPedido, string xDoc, string xNome, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarClienteRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarClienteRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xDoc = xDoc;
            inValue.xNome = xNome;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarClienteResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoSalvarCliente(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoSalvarClienteResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarClienteResponse> PedidoSalvarClienteAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarClienteRequest request) {
            return base.Channel.PedidoSalvarClienteAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarInfAdicResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoSalvarInfAdic(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarInfAdicRequest request) {
            return base.Channel.PedidoSalvarInfAdic(request);
        }

        public bool PedidoSalvarInfAdic(string xUsuario, int xIdPedido, string xInfAdic, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarInfAdicRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarInfAdicRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xInfAdic = xInfAdic;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarInfAdicResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoSalvarInfAdic(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoSalvarInfAdicResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarInfAdicResponse> PedidoSalvarInfAdicAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarInfAdicRequest request) {
            return base.Channel.PedidoSalvarInfAdicAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensSalvarResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoItensSalvar(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensSalvarRequest request) {
            return base.Channel.PedidoItensSalvar(request);
        }

        public int PedidoItensSalvar(string xUsuario, int xIdItem, System.Nullable<int> xIdProduto, int xIdPedido, string xCodVendedor, string xCodigo, string xUCom, decimal xVOrig, decimal xVUnCom, decimal xQtde, string xInfAdic, string xDescProduto, string xCategoria, string xSubcategoria, string xSetor, string xLocalizacao, string xVariavelSalaoSetor, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensSalvarRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensSalvarRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdItem = xIdItem;
            inValue.xIdProduto = xIdProduto;
            inValue.xIdPedido = xIdPedido;
            inValue.xCodVendedor = xCodVendedor;
            inValue.xCodigo = xCodigo;
            inValue.xUCom = xUCom;
            inValue.xVOrig = xVOrig;
            inValue.xVUnCom = xVUnCom;
            inValue.xQtde = xQtde;
            inValue.xInfAdic = xInfAdic;
            inValue.xDescProduto = xDescProduto;
            inValue.xCategoria = xCategoria;
            inValue.xSubcategoria = xSubcategoria;
            inValue.xSetor = xSetor;
            inValue.xLocalizacao = xLocalizacao;
            inValue.xVariavelSalaoSetor = xVariavelSalaoSetor;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensSalvarResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoItensSalvar(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoItensSalvarResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensSalvarResponse> PedidoItensSalvarAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensSalvarRequest request) {
            return base.Channel.PedidoItensSalvarAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensSalvarMarketResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoItensSalvarMarket(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensSalvarMarketRequest request) {
            return base.Channel.PedidoItensSalvarMarket(request);
        }

        public int PedidoItensSalvarMarket(string xUsuario, int xIdItem, System.Nullable<int> xIdProduto, int xIdPedido, string xCodVendedor, string xCodigo, string xUCom, decimal xVOrig, decimal xVUnCom, decimal xQtde, string xInfAdic, string xDescProduto, string xCategoria, string xSubcategoria, string xSetor, string xLocalizacao, string xMarketCNPJ, System.Nullable<int> xMarketTp, string xMarketLoja, string xMarketReferenciaId, string xVariavelSalaoSetor, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensSalvarMarketRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensSalvarMarketRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdItem = xIdItem;
            inValue.xIdProduto = xIdProduto;
            inValue.xIdPedido = xIdPedido;
            inValue.xCodVendedor = xCodVendedor;
            inValue.xCodigo = xCodigo;
            inValue.xUCom = xUCom;
            inValue.xVOrig = xVOrig;
            inValue.xVUnCom = xVUnCom;
            inValue.xQtde = xQtde;
            inValue.xInfAdic = xInfAdic;
            inValue.xDescProduto = xDescProduto;
            inValue.xCategoria = xCategoria;
            inValue.xSubcategoria = xSubcategoria;
            inValue.xSetor = xSetor;
            inValue.xLocalizacao = xLocalizacao;
            inValue.xMarketCNPJ = xMarketCNPJ;
            inValue.xMarketTp = xMarketTp;
            inValue.xMarketLoja = xMarketLoja;
            inValue.xMarketReferenciaId = xMarketReferenciaId;
            inValue.xVariavelSalaoSetor = xVariavelSalaoSetor;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensSalvarMarketResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoItensSalvarMarket(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoItensSalvarMarketResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensSalvarMarketResponse> PedidoItensSalvarMarketAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensSalvarMarketRequest request) {
            return base.Channel.PedidoItensSalvarMarketAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensProcessoInicialResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoItensProcessoInicial(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensProcessoInicialRequest request) {
            return base.Channel.PedidoItensProcessoInicial(request);
        }

        public bool PedidoItensProcessoInicial(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensProcessoInicialRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensProcessoInicialRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensProcessoInicialResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoItensProcessoInicial(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoItensProcessoInicialResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensProcessoInicialResponse> PedidoItensProcessoInicialAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensProcessoInicialRequest request) {
            return base.Channel.PedidoItensProcessoInicialAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensProcessoResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoItensProcesso(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensProcessoRequest request) {
            return base.Channel.PedidoItensProcesso(request);
        }

        public bool PedidoItensProcesso(string xUsuario, int xIdItem, int xIndProc, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensProcessoRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensProcessoRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdItem = xIdItem;
            inValue.xIndProc = xIndProc;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensProcessoResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoItensProcesso(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoItensProcessoResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensProcessoResponse> PedidoItensProcessoAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensProcessoRequest request) {
            return base.Channel.PedidoItensProcessoAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoTransferirResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoTransferir(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoTransferirRequest request) {
            return base.Channel.PedidoTransferir(request);
        }

        public int PedidoTransferir(string xUsuario, int xIdPedidoOrigem, string xComandaDestino, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoTransferirRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoTransferirRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedidoOrigem = xIdPedidoOrigem;
            inValue.xComandaDestino = xComandaDestino;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoTransferirResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoTransferir(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoTransferirResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoTransferirResponse> PedidoTransferirAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoTransferirRequest request) {
            return base.Channel.PedidoTransferirAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoTransferirItemResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoTransferirItem(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoTransferirItemRequest request) {
            return base.Channel.PedidoTransferirItem(request);
        }

        public int PedidoTransferirItem(string xUsuario, int xIdItemOrigem, string xComandaDestino, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoTransferirItemRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoTransferirItemRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdItemOrigem = xIdItemOrigem;
            inValue.xComandaDestino = xComandaDestino;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoTransferirItemResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoTransferirItem(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoTransferirItemResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoTransferirItemResponse> PedidoTransferirItemAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoTransferirItemRequest request) {
            return base.Channel.PedidoTransferirItemAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoTransferirItemV2Response JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoTransferirItemV2(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoTransferirItemV2Request request) {
            return base.Channel.PedidoTransferirItemV2(request);
        }

        public int PedidoTransferirItemV2(string xUsuario, int xIdItemOrigem, decimal xQtde, string xComandaDestino, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoTransferirItemV2Request inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoTransferirItemV2Request();
            inValue.xUsuario = xUsuario;
            inValue.xIdItemOrigem = xIdItemOrigem;
            inValue.xQtde = xQtde;
            inValue.xComandaDestino = xComandaDestino;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoTransferirItemV2Response retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoTransferirItemV2(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoTransferirItemV2Result;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoTransferirItemV2Response> PedidoTransferirItemV2Async(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoTransferirItemV2Request request) {
            return base.Channel.PedidoTransferirItemV2Async(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoProcessoResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoProcesso(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoProcessoRequest request) {
            return base.Channel.PedidoProcesso(request);
        }

        public bool PedidoProcesso(string xUsuario, int xNroPedido, int xIndProc, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoProcessoRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoProcessoRequest();
            inValue.xUsuario = xUsuario;
            inValue.xNroPedido = xNroPedido;
            inValue.xIndProc = xIndProc;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoProcessoResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoProcesso(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoProcessoResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoProcessoResponse> PedidoProcessoAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoProcessoRequest request) {
            return base.Channel.PedidoProcessoAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoLocalizarItemResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoLocalizarItem(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoLocalizarItemRequest request) {
            return base.Channel.PedidoLocalizarItem(request);
        }

        public int PedidoLocalizarItem(string xUsuario, int xIdPedido, string xCodigo, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoLocalizarItemRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoLocalizarItemRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xCodigo = xCodigo;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoLocalizarItemResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoLocalizarItem(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoLocalizarItemResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoLocalizarItemResponse> PedidoLocalizarItemAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoLocalizarItemRequest request) {
            return base.Channel.PedidoLocalizarItemAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensCancelarResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoItensCancelar(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensCancelarRequest request) {
            return base.Channel.PedidoItensCancelar(request);
        }

        public bool PedidoItensCancelar(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensCancelarRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensCancelarRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdItem = xIdItem;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensCancelarResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoItensCancelar(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoItensCancelarResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensCancelarResponse> PedidoItensCancelarAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensCancelarRequest request) {
            return base.Channel.PedidoItensCancelarAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensCancelarParcialResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoItensCancelarParcial(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensCancelarParcialRequest request) {
            return base.Channel.PedidoItensCancelarParcial(request);
        }

        public bool PedidoItensCancelarParcial(string xUsuario, int xIdItem, decimal xQCom, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensCancelarParcialRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensCancelarParcialRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdItem = xIdItem;
            inValue.xQCom = xQCom;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensCancelarParcialResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoItensCancelarParcial(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoItensCancelarParcialResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensCancelarParcialResponse> PedidoItensCancelarParcialAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensCancelarParcialRequest request) {
            return base.Channel.PedidoItensCancelarParcialAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoBloquearResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoBloquear(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoBloquearRequest request) {
            return base.Channel.PedidoBloquear(request);
        }

        public bool PedidoBloquear(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoBloquearRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoBloquearRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoBloquearResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoBloquear(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoBloquearResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoBloquearResponse> PedidoBloquearAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoBloquearRequest request) {
            return base.Channel.PedidoBloquearAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoCancelarResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoCancelar(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoCancelarRequest request) {
            return base.Channel.PedidoCancelar(request);
        }

        public bool PedidoCancelar(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoCancelarRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoCancelarRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoCancelarResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoCancelar(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoCancelarResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoCancelarResponse> PedidoCancelarAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoCancelarRequest request) {
            return base.Channel.PedidoCancelarAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoConfirmarResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoConfirmar(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoConfirmarRequest request) {
            return base.Channel.PedidoConfirmar(request);
        }

        public bool PedidoConfirmar(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoConfirmarRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoConfirmarRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoConfirmarResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoConfirmar(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoConfirmarResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoConfirmarResponse> PedidoConfirmarAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoConfirmarRequest request) {
            return base.Channel.PedidoConfirmarAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoReabrirResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoReabrir(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoReabrirRequest request) {
            return base.Channel.PedidoReabrir(request);
        }

        public bool PedidoReabrir(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoReabrirRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoReabrirRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoReabrirResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoReabrir(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoReabrirResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoReabrirResponse> PedidoReabrirAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoReabrirRequest request) {
            return base.Channel.PedidoReabrirAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoReabrirPDVResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoReabrirPDV(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoReabrirPDVRequest request) {
            return base.Channel.PedidoReabrirPDV(request);
        }

        public bool PedidoReabrirPDV(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoReabrirPDVRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoReabrirPDVRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoReabrirPDVResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoReabrirPDV(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoReabrirPDVResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoReabrirPDVResponse> PedidoReabrirPDVAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoReabrirPDVRequest request) {
            return base.Channel.PedidoReabrirPDVAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSolicitaFechamentoResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoSolicitaFechamento(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSolicitaFechamentoRequest request) {
            return base.Channel.PedidoSolicitaFechamento(request);
        }

        public bool PedidoSolicitaFechamento(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSolicitaFechamentoRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSolicitaFechamentoRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSolicitaFechamentoResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoSolicitaFechamento(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoSolicitaFechamentoResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSolicitaFechamentoResponse> PedidoSolicitaFechamentoAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSolicitaFechamentoRequest request) {
            return base.Channel.PedidoSolicitaFechamentoAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSolicitaFechamentoClientesResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoSolicitaFechamentoClientes(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSolicitaFechamentoClientesRequest request) {
            return base.Channel.PedidoSolicitaFechamentoClientes(request);
        }

        public bool PedidoSolicitaFechamentoClientes(string xUsuario, int xIdPedido, int xNroPessoas, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSolicitaFechamentoClientesRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSolicitaFechamentoClientesRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xNroPessoas = xNroPessoas;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSolicitaFechamentoClientesResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoSolicitaFechamentoClientes(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoSolicitaFechamentoClientesResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSolicitaFechamentoClientesResponse> PedidoSolicitaFechamentoClientesAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSolicitaFechamentoClientesRequest request) {
            return base.Channel.PedidoSolicitaFechamentoClientesAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoRetXmlResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoRetXml(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoRetXmlRequest request) {
            return base.Channel.PedidoRetXml(request);
        }

        public string PedidoRetXml(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoRetXmlRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoRetXmlRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoRetXmlResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoRetXml(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoRetXmlResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoRetXmlResponse> PedidoRetXmlAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoRetXmlRequest request) {
            return base.Channel.PedidoRetXmlAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensOpcoesSalvarResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoItensOpcoesSalvar(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensOpcoesSalvarRequest request) {
            return base.Channel.PedidoItensOpcoesSalvar(request);
        }

        public int PedidoItensOpcoesSalvar(string xUsuario, int xIdItem, string xDescOpcao, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensOpcoesSalvarRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensOpcoesSalvarRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdItem = xIdItem;
            inValue.xDescOpcao = xDescOpcao;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensOpcoesSalvarResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoItensOpcoesSalvar(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoItensOpcoesSalvarResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensOpcoesSalvarResponse> PedidoItensOpcoesSalvarAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensOpcoesSalvarRequest request) {
            return base.Channel.PedidoItensOpcoesSalvarAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensOpcoesCancelarResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoItensOpcoesCancelar(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensOpcoesCancelarRequest request) {
            return base.Channel.PedidoItensOpcoesCancelar(request);
        }

        public bool PedidoItensOpcoesCancelar(string xUsuario, int xIdOpcao, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensOpcoesCancelarRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensOpcoesCancelarRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdOpcao = xIdOpcao;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensOpcoesCancelarResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoItensOpcoesCancelar(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoItensOpcoesCancelarResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensOpcoesCancelarResponse> PedidoItensOpcoesCancelarAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensOpcoesCancelarRequest request) {
            return base.Channel.PedidoItensOpcoesCancelarAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.EvPedidoImprimirResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.EvPedidoImprimir(JalviVan.Ecommerce.Controls.TerminalServerConnection.EvPedidoImprimirRequest request) {
            return base.Channel.EvPedidoImprimir(request);
        }

        public bool EvPedidoImprimir(string xUsuario, int xIdPedido, string xCaminhoImpressora, bool xCobrarCouvertGarcon, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.EvPedidoImprimirRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.EvPedidoImprimirRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xCaminhoImpressora = xCaminhoImpressora;
            inValue.xCobrarCouvertGarcon = xCobrarCouvertGarcon;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.EvPedidoImprimirResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).EvPedidoImprimir(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.EvPedidoImprimirResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.EvPedidoImprimirResponse> EvPedidoImprimirAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.EvPedidoImprimirRequest request) {
            return base.Channel.EvPedidoImprimirAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.EvPedidoImprimirV2Response JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.EvPedidoImprimirV2(JalviVan.Ecommerce.Controls.TerminalServerConnection.EvPedidoImprimirV2Request request) {
            return base.Channel.EvPedidoImprimirV2(request);
        }

        public bool EvPedidoImprimirV2(string xUsuario, int xIdPedido, string xCaminhoImpressora, bool xCobrarCouvertGarcon, string xTpImpressao, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.EvPedidoImprimirV2Request inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.EvPedidoImprimirV2Request();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xCaminhoImpressora = xCaminhoImpressora;
            inValue.xCobrarCouvertGarcon = xCobrarCouvertGarcon;
            inValue.xTpImpressao = xTpImpressao;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.EvPedidoImprimirV2Response retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).EvPedidoImprimirV2(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.EvPedidoImprimirV2Result;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.EvPedidoImprimirV2Response> EvPedidoImprimirV2Async(JalviVan.Ecommerce.Controls.TerminalServerConnection.EvPedidoImprimirV2Request request) {
            return base.Channel.EvPedidoImprimirV2Async(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoImprimirResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.retPedidoImprimir(JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoImprimirRequest request) {
            return base.Channel.retPedidoImprimir(request);
        }

        public string retPedidoImprimir(string xUsuario, int xIdPedido, int xQuantidadeDeColunas, bool xCobrarCouvertGarcon, string tpImpressao, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoImprimirRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoImprimirRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xQuantidadeDeColunas = xQuantidadeDeColunas;
            inValue.xCobrarCouvertGarcon = xCobrarCouvertGarcon;
            inValue.tpImpressao = tpImpressao;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoImprimirResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).retPedidoImprimir(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.retPedidoImprimirResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoImprimirResponse> retPedidoImprimirAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoImprimirRequest request) {
            return base.Channel.retPedidoImprimirAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.TrataDadosResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.TrataDados(JalviVan.Ecommerce.Controls.TerminalServerConnection.TrataDadosRequest request) {
            return base.Channel.TrataDados(request);
        }

        public int TrataDados(string xUsuario, string xTexto, int xIdPedido, string xVariavelSalaoSetor, out string xRetTexto, out int xRetNumero, out decimal xVUnCom) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.TrataDadosRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.TrataDadosRequest();
            inValue.xUsuario = xUsuario;
            inValue.xTexto = xTexto;
            inValue.xIdPedido = xIdPedido;
            inValue.xVariavelSalaoSetor = xVariavelSalaoSetor;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.TrataDadosResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).TrataDados(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            xVUnCom = retVal.xVUnCom;
            return retVal.TrataDadosResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.TrataDadosResponse> TrataDadosAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.TrataDadosRequest request) {
            return base.Channel.TrataDadosAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.TrataDadosV2Response JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.TrataDadosV2(JalviVan.Ecommerce.Controls.TerminalServerConnection.TrataDadosV2Request request) {
            return base.Channel.TrataDadosV2(request);
        }

        public int TrataDadosV2(string xUsuario, string xTexto, int xIdPedido, bool xAplicGarcon, bool xAplicaCouvert, string xVariavelSalaoSetor, out string xRetTexto, out int xRetNumero, out decimal xVUnCom) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.TrataDadosV2Request inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.TrataDadosV2Request();
            inValue.xUsuario = xUsuario;
            inValue.xTexto = xTexto;
            inValue.xIdPedido = xIdPedido;
            inValue.xAplicGarcon = xAplicGarcon;
            inValue.xAplicaCouvert = xAplicaCouvert;
            inValue.xVariavelSalaoSetor = xVariavelSalaoSetor;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.TrataDadosV2Response retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).TrataDadosV2(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            xVUnCom = retVal.xVUnCom;
            return retVal.TrataDadosV2Result;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.TrataDadosV2Response> TrataDadosV2Async(JalviVan.Ecommerce.Controls.TerminalServerConnection.TrataDadosV2Request request) {
            return base.Channel.TrataDadosV2Async(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.AlterarServicoResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.AlterarServico(JalviVan.Ecommerce.Controls.TerminalServerConnection.AlterarServicoRequest request) {
            return base.Channel.AlterarServico(request);
        }

        public int AlterarServico(string xUsuario, int xIdPedido, bool xAplicGarcon, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.AlterarServicoRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.AlterarServicoRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xAplicGarcon = xAplicGarcon;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.AlterarServicoResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).AlterarServico(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.AlterarServicoResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.AlterarServicoResponse> AlterarServicoAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.AlterarServicoRequest request) {
            return base.Channel.AlterarServicoAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.AlterarCouvertResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.AlterarCouvert(JalviVan.Ecommerce.Controls.TerminalServerConnection.AlterarCouvertRequest request) {
            return base.Channel.AlterarCouvert(request);
        }

        public int AlterarCouvert(string xUsuario, int xIdPedido, bool xAplicCouvert, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.AlterarCouvertRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.AlterarCouvertRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xAplicCouvert = xAplicCouvert;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.AlterarCouvertResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).AlterarCouvert(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.AlterarCouvertResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.AlterarCouvertResponse> AlterarCouvertAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.AlterarCouvertRequest request) {
            return base.Channel.AlterarCouvertAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoComandaResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarPedidoComanda(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoComandaRequest request) {
            return base.Channel.LocalizarPedidoComanda(request);
        }

        public int LocalizarPedidoComanda(string xUsuario, string xPedidoComanda, out bool xNovoPedido, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoComandaRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoComandaRequest();
            inValue.xUsuario = xUsuario;
            inValue.xPedidoComanda = xPedidoComanda;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoComandaResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarPedidoComanda(inValue);
            xNovoPedido = retVal.xNovoPedido;
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarPedidoComandaResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoComandaResponse> LocalizarPedidoComandaAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoComandaRequest request) {
            return base.Channel.LocalizarPedidoComandaAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoComandaAbertaResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarPedidoComandaAberta(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoComandaAbertaRequest request) {
            return base.Channel.LocalizarPedidoComandaAberta(request);
        }

        public int LocalizarPedidoComandaAberta(string xUsuario, string xPedidoComanda, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoComandaAbertaRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoComandaAbertaRequest();
            inValue.xUsuario = xUsuario;
            inValue.xPedidoComanda = xPedidoComanda;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoComandaAbertaResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarPedidoComandaAberta(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarPedidoComandaAbertaResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoComandaAbertaResponse> LocalizarPedidoComandaAbertaAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoComandaAbertaRequest request) {
            return base.Channel.LocalizarPedidoComandaAbertaAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarCepResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarCep(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarCepRequest request) {
            return base.Channel.LocalizarCep(request);
        }

        public bool LocalizarCep(string xCep, out string xEndereco, out string xBairro, out string xMunicipio, out string xUF, out int xCodMun, out int xCodUF, out int xRetNumero, out string xRetTexto) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarCepRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarCepRequest();
            inValue.xCep = xCep;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarCepResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarCep(inValue);
            xEndereco = retVal.xEndereco;
            xBairro = retVal.xBairro;
            xMunicipio = retVal.xMunicipio;
            xUF = retVal.xUF;
            xCodMun = retVal.xCodMun;
            xCodUF = retVal.xCodUF;
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.LocalizarCepResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarCepResponse> LocalizarCepAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarCepRequest request) {
            return base.Channel.LocalizarCepAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarTodasInformacoesResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoSalvarTodasInformacoes(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarTodasInformacoesRequest request) {
            return base.Channel.PedidoSalvarTodasInformacoes(request);
        }

        public bool PedidoSalvarTodasInformacoes(string xUsuario, int xIdPedido, string xDoc, string xNome, string xTelefone, string xLgr, string xNumero, string xComplemento, string xCep, string xBairro, System.Nullable<int> cMun, string xMun, string xUf, string xInfAdic, string xReferencia, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarTodasInformacoesRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarTodasInformacoesRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xDoc = xDoc;
            inValue.xNome = xNome;
            inValue.xTelefone = xTelefone;
            inValue.xLgr = xLgr;
            inValue.xNumero = xNumero;
            inValue.xComplemento = xComplemento;
            inValue.xCep = xCep;
            inValue.xBairro = xBairro;
            inValue.cMun = cMun;
            inValue.xMun = xMun;
            inValue.xUf = xUf;
            inValue.xInfAdic = xInfAdic;
            inValue.xReferencia = xReferencia;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarTodasInformacoesResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoSalvarTodasInformacoes(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoSalvarTodasInformacoesResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarTodasInformacoesResponse> PedidoSalvarTodasInformacoesAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarTodasInformacoesRequest request) {
            return base.Channel.PedidoSalvarTodasInformacoesAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarTodasInformacoesV2Response JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoSalvarTodasInformacoesV2(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarTodasInformacoesV2Request request) {
            return base.Channel.PedidoSalvarTodasInformacoesV2(request);
        }

        public bool PedidoSalvarTodasInformacoesV2(bool xAplicGarcon, string xUsuario, int xIdPedido, string xDoc, string xNome, string xTelefone, string xLgr, string xNumero, string xComplemento, string xCep, string xBairro, System.Nullable<int> cMun, string xMun, string xUf, string xInfAdic, string xReferencia, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarTodasInformacoesV2Request inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarTodasInformacoesV2Request();
            inValue.xAplicGarcon = xAplicGarcon;
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xDoc = xDoc;
            inValue.xNome = xNome;
            inValue.xTelefone = xTelefone;
            inValue.xLgr = xLgr;
            inValue.xNumero = xNumero;
            inValue.xComplemento = xComplemento;
            inValue.xCep = xCep;
            inValue.xBairro = xBairro;
            inValue.cMun = cMun;
            inValue.xMun = xMun;
            inValue.xUf = xUf;
            inValue.xInfAdic = xInfAdic;
            inValue.xReferencia = xReferencia;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarTodasInformacoesV2Response retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoSalvarTodasInformacoesV2(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoSalvarTodasInformacoesV2Result;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarTodasInformacoesV2Response> PedidoSalvarTodasInformacoesV2Async(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarTodasInformacoesV2Request request) {
            return base.Channel.PedidoSalvarTodasInformacoesV2Async(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensOpcoesSelecionadosResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoItensOpcoesSelecionados(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensOpcoesSelecionadosRequest request) {
            return base.Channel.PedidoItensOpcoesSelecionados(request);
        }

        public string PedidoItensOpcoesSelecionados(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensOpcoesSelecionadosRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensOpcoesSelecionadosRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdItem = xIdItem;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensOpcoesSelecionadosResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoItensOpcoesSelecionados(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoItensOpcoesSelecionadosResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensOpcoesSelecionadosResponse> PedidoItensOpcoesSelecionadosAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoItensOpcoesSelecionadosRequest request) {
            return base.Channel.PedidoItensOpcoesSelecionadosAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoEntregaInserirResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoEntregaInserir(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoEntregaInserirRequest request) {
            return base.Channel.PedidoEntregaInserir(request);
        }

        public bool PedidoEntregaInserir(int xIdPedido, string xIdReferencia, int xIndStatus, int xTpEntrega, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoEntregaInserirRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoEntregaInserirRequest();
            inValue.xIdPedido = xIdPedido;
            inValue.xIdReferencia = xIdReferencia;
            inValue.xIndStatus = xIndStatus;
            inValue.xTpEntrega = xTpEntrega;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoEntregaInserirResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoEntregaInserir(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoEntregaInserirResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoEntregaInserirResponse> PedidoEntregaInserirAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoEntregaInserirRequest request) {
            return base.Channel.PedidoEntregaInserirAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoEntregaDeletarResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoEntregaDeletar(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoEntregaDeletarRequest request) {
            return base.Channel.PedidoEntregaDeletar(request);
        }

        public bool PedidoEntregaDeletar(int xIdEntrega, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoEntregaDeletarRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoEntregaDeletarRequest();
            inValue.xIdEntrega = xIdEntrega;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoEntregaDeletarResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoEntregaDeletar(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoEntregaDeletarResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoEntregaDeletarResponse> PedidoEntregaDeletarAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoEntregaDeletarRequest request) {
            return base.Channel.PedidoEntregaDeletarAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarEntregadorResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.PedidoSalvarEntregador(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarEntregadorRequest request) {
            return base.Channel.PedidoSalvarEntregador(request);
        }

        public int PedidoSalvarEntregador(string xUsuario, int xIdPedido, string xCodEntregador, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarEntregadorRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarEntregadorRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xCodEntregador = xCodEntregador;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarEntregadorResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).PedidoSalvarEntregador(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.PedidoSalvarEntregadorResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarEntregadorResponse> PedidoSalvarEntregadorAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.PedidoSalvarEntregadorRequest request) {
            return base.Channel.PedidoSalvarEntregadorAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarIntegracoesImportadasResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarIntegracoesImportadas(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarIntegracoesImportadasRequest request) {
            return base.Channel.LocalizarIntegracoesImportadas(request);
        }

        public int LocalizarIntegracoesImportadas(string xCodigoIntegracao, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarIntegracoesImportadasRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarIntegracoesImportadasRequest();
            inValue.xCodigoIntegracao = xCodigoIntegracao;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarIntegracoesImportadasResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarIntegracoesImportadas(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarIntegracoesImportadasResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarIntegracoesImportadasResponse> LocalizarIntegracoesImportadasAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarIntegracoesImportadasRequest request) {
            return base.Channel.LocalizarIntegracoesImportadasAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.retConfiguracoesResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.retConfiguracoes(JalviVan.Ecommerce.Controls.TerminalServerConnection.retConfiguracoesRequest request) {
            return base.Channel.retConfiguracoes(request);
        }

        public byte[] retConfiguracoes(out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.retConfiguracoesRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.retConfiguracoesRequest();
            JalviVan.Ecommerce.Controls.TerminalServerConnection.retConfiguracoesResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).retConfiguracoes(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.retConfiguracoesResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.retConfiguracoesResponse> retConfiguracoesAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.retConfiguracoesRequest request) {
            return base.Channel.retConfiguracoesAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidosDadosResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.retPedidosDados(JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidosDadosRequest request) {
            return base.Channel.retPedidosDados(request);
        }

        public byte[] retPedidosDados(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidosDadosRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidosDadosRequest();
            inValue.xBytesParametros = xBytesParametros;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidosDadosResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).retPedidosDados(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.retPedidosDadosResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidosDadosResponse> retPedidosDadosAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidosDadosRequest request) {
            return base.Channel.retPedidosDadosAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.evPedidoPagamentoResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.evPedidoPagamento(JalviVan.Ecommerce.Controls.TerminalServerConnection.evPedidoPagamentoRequest request) {
            return base.Channel.evPedidoPagamento(request);
        }

        public byte[] evPedidoPagamento(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.evPedidoPagamentoRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.evPedidoPagamentoRequest();
            inValue.xBytesParametros = xBytesParametros;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.evPedidoPagamentoResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).evPedidoPagamento(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.evPedidoPagamentoResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.evPedidoPagamentoResponse> evPedidoPagamentoAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.evPedidoPagamentoRequest request) {
            return base.Channel.evPedidoPagamentoAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoPagamentoResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.retPedidoPagamento(JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoPagamentoRequest request) {
            return base.Channel.retPedidoPagamento(request);
        }

        public byte[] retPedidoPagamento(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoPagamentoRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoPagamentoRequest();
            inValue.xBytesParametros = xBytesParametros;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoPagamentoResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).retPedidoPagamento(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.retPedidoPagamentoResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoPagamentoResponse> retPedidoPagamentoAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoPagamentoRequest request) {
            return base.Channel.retPedidoPagamentoAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.evPedidoImprimirPagamentoResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.evPedidoImprimirPagamento(JalviVan.Ecommerce.Controls.TerminalServerConnection.evPedidoImprimirPagamentoRequest request) {
            return base.Channel.evPedidoImprimirPagamento(request);
        }

        public byte[] evPedidoImprimirPagamento(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.evPedidoImprimirPagamentoRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.evPedidoImprimirPagamentoRequest();
            inValue.xBytesParametros = xBytesParametros;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.evPedidoImprimirPagamentoResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).evPedidoImprimirPagamento(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.evPedidoImprimirPagamentoResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.evPedidoImprimirPagamentoResponse> evPedidoImprimirPagamentoAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.evPedidoImprimirPagamentoRequest request) {
            return base.Channel.evPedidoImprimirPagamentoAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.retUsuarioDadosResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.retUsuarioDados(JalviVan.Ecommerce.Controls.TerminalServerConnection.retUsuarioDadosRequest request) {
            return base.Channel.retUsuarioDados(request);
        }

        public byte[] retUsuarioDados(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.retUsuarioDadosRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.retUsuarioDadosRequest();
            inValue.xBytesParametros = xBytesParametros;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.retUsuarioDadosResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).retUsuarioDados(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.retUsuarioDadosResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.retUsuarioDadosResponse> retUsuarioDadosAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.retUsuarioDadosRequest request) {
            return base.Channel.retUsuarioDadosAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoEntregaDadosResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.retPedidoEntregaDados(JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoEntregaDadosRequest request) {
            return base.Channel.retPedidoEntregaDados(request);
        }

        public byte[] retPedidoEntregaDados(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoEntregaDadosRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoEntregaDadosRequest();
            inValue.xBytesParametros = xBytesParametros;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoEntregaDadosResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).retPedidoEntregaDados(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.retPedidoEntregaDadosResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoEntregaDadosResponse> retPedidoEntregaDadosAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.retPedidoEntregaDadosRequest request) {
            return base.Channel.retPedidoEntregaDadosAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.retPromocoesVigentesResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.retPromocoesVigentes(JalviVan.Ecommerce.Controls.TerminalServerConnection.retPromocoesVigentesRequest request) {
            return base.Channel.retPromocoesVigentes(request);
        }

        public byte[] retPromocoesVigentes(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.retPromocoesVigentesRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.retPromocoesVigentesRequest();
            inValue.xBytesParametros = xBytesParametros;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.retPromocoesVigentesResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).retPromocoesVigentes(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.retPromocoesVigentesResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.retPromocoesVigentesResponse> retPromocoesVigentesAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.retPromocoesVigentesRequest request) {
            return base.Channel.retPromocoesVigentesAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.RetornaEntregadoresResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.RetornaEntregadores(JalviVan.Ecommerce.Controls.TerminalServerConnection.RetornaEntregadoresRequest request) {
            return base.Channel.RetornaEntregadores(request);
        }

        public System.Data.DataTable RetornaEntregadores(out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.RetornaEntregadoresRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.RetornaEntregadoresRequest();
            JalviVan.Ecommerce.Controls.TerminalServerConnection.RetornaEntregadoresResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).RetornaEntregadores(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.RetornaEntregadoresResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.RetornaEntregadoresResponse> RetornaEntregadoresAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.RetornaEntregadoresRequest request) {
            return base.Channel.RetornaEntregadoresAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarPedido(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoRequest request) {
            return base.Channel.LocalizarPedido(request);
        }

        public System.Data.DataTable LocalizarPedido(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarPedido(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarPedidoResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoResponse> LocalizarPedidoAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoRequest request) {
            return base.Channel.LocalizarPedidoAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteSyncResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarClienteSync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteSyncRequest request) {
            return base.Channel.LocalizarClienteSync(request);
        }

        public System.Data.DataTable LocalizarClienteSync(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteSyncRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteSyncRequest();
            inValue.xUsuario = xUsuario;
            inValue.xDoc = xDoc;
            inValue.xNome = xNome;
            inValue.xEndereco = xEndereco;
            inValue.xTelefone = xTelefone;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteSyncResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarClienteSync(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarClienteSyncResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteSyncResponse> LocalizarClienteSyncAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteSyncRequest request) {
            return base.Channel.LocalizarClienteSyncAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarHistoricoClienteResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarHistoricoCliente(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarHistoricoClienteRequest request) {
            return base.Channel.LocalizarHistoricoCliente(request);
        }

        public System.Data.DataTable LocalizarHistoricoCliente(string xUsuario, string xDoc, string xNome, string xTelefone, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarHistoricoClienteRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarHistoricoClienteRequest();
            inValue.xUsuario = xUsuario;
            inValue.xDoc = xDoc;
            inValue.xNome = xNome;
            inValue.xTelefone = xTelefone;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarHistoricoClienteResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarHistoricoCliente(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarHistoricoClienteResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarHistoricoClienteResponse> LocalizarHistoricoClienteAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarHistoricoClienteRequest request) {
            return base.Channel.LocalizarHistoricoClienteAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoTableResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarPedidoTable(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoTableRequest request) {
            return base.Channel.LocalizarPedidoTable(request);
        }

        public System.Data.DataTable LocalizarPedidoTable(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoTableRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoTableRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoTableResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarPedidoTable(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarPedidoTableResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoTableResponse> LocalizarPedidoTableAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoTableRequest request) {
            return base.Channel.LocalizarPedidoTableAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarAbertoPedidosResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarAbertoPedidos(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarAbertoPedidosRequest request) {
            return base.Channel.LocalizarAbertoPedidos(request);
        }

        public System.Data.DataTable LocalizarAbertoPedidos(string xUsuario, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarAbertoPedidosRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarAbertoPedidosRequest();
            inValue.xUsuario = xUsuario;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarAbertoPedidosResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarAbertoPedidos(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarAbertoPedidosResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarAbertoPedidosResponse> LocalizarAbertoPedidosAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarAbertoPedidosRequest request) {
            return base.Channel.LocalizarAbertoPedidosAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarTodosPedidosResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarTodosPedidos(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarTodosPedidosRequest request) {
            return base.Channel.LocalizarTodosPedidos(request);
        }

        public System.Data.DataTable LocalizarTodosPedidos(string xUsuario, int xIdPedido, string xComanda, string xDoc, string xNome, int xQtdRegistros, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarTodosPedidosRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarTodosPedidosRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xComanda = xComanda;
            inValue.xDoc = xDoc;
            inValue.xNome = xNome;
            inValue.xQtdRegistros = xQtdRegistros;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarTodosPedidosResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarTodosPedidos(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarTodosPedidosResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarTodosPedidosResponse> LocalizarTodosPedidosAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarTodosPedidosRequest request) {
            return base.Channel.LocalizarTodosPedidosAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarPedidoItens(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensRequest request) {
            return base.Channel.LocalizarPedidoItens(request);
        }

        public System.Data.DataTable LocalizarPedidoItens(string xUsuario, int xIdPedido, int xIndStatus, int xIndProc, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xIndStatus = xIndStatus;
            inValue.xIndProc = xIndProc;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarPedidoItens(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarPedidoItensResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensResponse> LocalizarPedidoItensAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensRequest request) {
            return base.Channel.LocalizarPedidoItensAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItemResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarPedidoItem(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItemRequest request) {
            return base.Channel.LocalizarPedidoItem(request);
        }

        public System.Data.DataTable LocalizarPedidoItem(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItemRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItemRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdItem = xIdItem;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItemResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarPedidoItem(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarPedidoItemResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItemResponse> LocalizarPedidoItemAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItemRequest request) {
            return base.Channel.LocalizarPedidoItemAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarCliente(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteRequest request) {
            return base.Channel.LocalizarCliente(request);
        }

        public System.Data.DataTable LocalizarCliente(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteRequest();
            inValue.xUsuario = xUsuario;
            inValue.xDoc = xDoc;
            inValue.xNome = xNome;
            inValue.xEndereco = xEndereco;
            inValue.xTelefone = xTelefone;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarCliente(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarClienteResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteResponse> LocalizarClienteAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteRequest request) {
            return base.Channel.LocalizarClienteAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoCategoriaResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarProdutoCategoria(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoCategoriaRequest request) {
            return base.Channel.LocalizarProdutoCategoria(request);
        }

        public System.Data.DataTable LocalizarProdutoCategoria(string xUsuario, string xCategoria, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoCategoriaRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoCategoriaRequest();
            inValue.xUsuario = xUsuario;
            inValue.xCategoria = xCategoria;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoCategoriaResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarProdutoCategoria(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarProdutoCategoriaResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoCategoriaResponse> LocalizarProdutoCategoriaAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoCategoriaRequest request) {
            return base.Channel.LocalizarProdutoCategoriaAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoSubCategoriaResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarProdutoSubCategoria(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoSubCategoriaRequest request) {
            return base.Channel.LocalizarProdutoSubCategoria(request);
        }

        public System.Data.DataTable LocalizarProdutoSubCategoria(string xUsuario, string xCategoria, string xSubCategoria, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoSubCategoriaRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoSubCategoriaRequest();
            inValue.xUsuario = xUsuario;
            inValue.xCategoria = xCategoria;
            inValue.xSubCategoria = xSubCategoria;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoSubCategoriaResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarProdutoSubCategoria(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarProdutoSubCategoriaResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoSubCategoriaResponse> LocalizarProdutoSubCategoriaAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoSubCategoriaRequest request) {
            return base.Channel.LocalizarProdutoSubCategoriaAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarProduto(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoRequest request) {
            return base.Channel.LocalizarProduto(request);
        }

        public System.Data.DataTable LocalizarProduto(string xUsuario, string xCategoria, string xSubcategoria, string xCodigo, string xDescricao, string xMarca, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoRequest();
            inValue.xUsuario = xUsuario;
            inValue.xCategoria = xCategoria;
            inValue.xSubcategoria = xSubcategoria;
            inValue.xCodigo = xCodigo;
            inValue.xDescricao = xDescricao;
            inValue.xMarca = xMarca;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarProduto(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarProdutoResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoResponse> LocalizarProdutoAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoRequest request) {
            return base.Channel.LocalizarProdutoAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarUsuarioResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarUsuario(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarUsuarioRequest request) {
            return base.Channel.LocalizarUsuario(request);
        }

        public System.Data.DataTable LocalizarUsuario(string xUsuario, int xCodigo, string xUsuarioTerm, string xNome, string xSenha, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarUsuarioRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarUsuarioRequest();
            inValue.xUsuario = xUsuario;
            inValue.xCodigo = xCodigo;
            inValue.xUsuarioTerm = xUsuarioTerm;
            inValue.xNome = xNome;
            inValue.xSenha = xSenha;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarUsuarioResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarUsuario(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarUsuarioResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarUsuarioResponse> LocalizarUsuarioAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarUsuarioRequest request) {
            return base.Channel.LocalizarUsuarioAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensSetoresResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarPedidoItensSetores(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensSetoresRequest request) {
            return base.Channel.LocalizarPedidoItensSetores(request);
        }

        public System.Data.DataTable LocalizarPedidoItensSetores(string xUsuario, string xSetores, int xIndProc, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensSetoresRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensSetoresRequest();
            inValue.xUsuario = xUsuario;
            inValue.xSetores = xSetores;
            inValue.xIndProc = xIndProc;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensSetoresResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarPedidoItensSetores(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarPedidoItensSetoresResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensSetoresResponse> LocalizarPedidoItensSetoresAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensSetoresRequest request) {
            return base.Channel.LocalizarPedidoItensSetoresAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarOpcoesResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarOpcoes(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarOpcoesRequest request) {
            return base.Channel.LocalizarOpcoes(request);
        }

        public System.Data.DataTable LocalizarOpcoes(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarOpcoesRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarOpcoesRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdItem = xIdItem;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarOpcoesResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarOpcoes(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarOpcoesResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarOpcoesResponse> LocalizarOpcoesAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarOpcoesRequest request) {
            return base.Channel.LocalizarOpcoesAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensOpcoesResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarPedidoItensOpcoes(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensOpcoesRequest request) {
            return base.Channel.LocalizarPedidoItensOpcoes(request);
        }

        public System.Data.DataTable LocalizarPedidoItensOpcoes(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensOpcoesRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensOpcoesRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdItem = xIdItem;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensOpcoesResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarPedidoItensOpcoes(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarPedidoItensOpcoesResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensOpcoesResponse> LocalizarPedidoItensOpcoesAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensOpcoesRequest request) {
            return base.Channel.LocalizarPedidoItensOpcoesAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoEstoqueResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarProdutoEstoque(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoEstoqueRequest request) {
            return base.Channel.LocalizarProdutoEstoque(request);
        }

        public System.Data.DataTable LocalizarProdutoEstoque(string xUsuario, string xCodigo, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoEstoqueRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoEstoqueRequest();
            inValue.xUsuario = xUsuario;
            inValue.xCodigo = xCodigo;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoEstoqueResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarProdutoEstoque(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarProdutoEstoqueResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoEstoqueResponse> LocalizarProdutoEstoqueAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoEstoqueRequest request) {
            return base.Channel.LocalizarProdutoEstoqueAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.ListaMesasResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.ListaMesas(JalviVan.Ecommerce.Controls.TerminalServerConnection.ListaMesasRequest request) {
            return base.Channel.ListaMesas(request);
        }

        public System.Data.DataTable ListaMesas(string xUsuario, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.ListaMesasRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.ListaMesasRequest();
            inValue.xUsuario = xUsuario;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.ListaMesasResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).ListaMesas(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.ListaMesasResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.ListaMesasResponse> ListaMesasAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.ListaMesasRequest request) {
            return base.Channel.ListaMesasAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarUltimoValorProdutoCepResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarUltimoValorProdutoCep(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarUltimoValorProdutoCepRequest request) {
            return base.Channel.LocalizarUltimoValorProdutoCep(request);
        }

        public System.Data.DataTable LocalizarUltimoValorProdutoCep(string xUsuario, int xIdPedido, string xCodProduto, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarUltimoValorProdutoCepRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarUltimoValorProdutoCepRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xCodProduto = xCodProduto;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarUltimoValorProdutoCepResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarUltimoValorProdutoCep(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarUltimoValorProdutoCepResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarUltimoValorProdutoCepResponse> LocalizarUltimoValorProdutoCepAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarUltimoValorProdutoCepRequest request) {
            return base.Channel.LocalizarUltimoValorProdutoCepAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoStrResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarPedidoStr(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoStrRequest request) {
            return base.Channel.LocalizarPedidoStr(request);
        }

        public string LocalizarPedidoStr(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoStrRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoStrRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoStrResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarPedidoStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarPedidoStrResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoStrResponse> LocalizarPedidoStrAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoStrRequest request) {
            return base.Channel.LocalizarPedidoStrAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarAbertoPedidosStrResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarAbertoPedidosStr(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarAbertoPedidosStrRequest request) {
            return base.Channel.LocalizarAbertoPedidosStr(request);
        }

        public string LocalizarAbertoPedidosStr(string xUsuario, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarAbertoPedidosStrRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarAbertoPedidosStrRequest();
            inValue.xUsuario = xUsuario;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarAbertoPedidosStrResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarAbertoPedidosStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarAbertoPedidosStrResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarAbertoPedidosStrResponse> LocalizarAbertoPedidosStrAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarAbertoPedidosStrRequest request) {
            return base.Channel.LocalizarAbertoPedidosStrAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteSyncStrResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarClienteSyncStr(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteSyncStrRequest request) {
            return base.Channel.LocalizarClienteSyncStr(request);
        }

        public string LocalizarClienteSyncStr(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteSyncStrRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteSyncStrRequest();
            inValue.xUsuario = xUsuario;
            inValue.xDoc = xDoc;
            inValue.xNome = xNome;
            inValue.xEndereco = xEndereco;
            inValue.xTelefone = xTelefone;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteSyncStrResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarClienteSyncStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarClienteSyncStrResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteSyncStrResponse> LocalizarClienteSyncStrAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteSyncStrRequest request) {
            return base.Channel.LocalizarClienteSyncStrAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoTableStrResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarPedidoTableStr(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoTableStrRequest request) {
            return base.Channel.LocalizarPedidoTableStr(request);
        }

        public string LocalizarPedidoTableStr(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoTableStrRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoTableStrRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoTableStrResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarPedidoTableStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarPedidoTableStrResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoTableStrResponse> LocalizarPedidoTableStrAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoTableStrRequest request) {
            return base.Channel.LocalizarPedidoTableStrAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensStrResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarPedidoItensStr(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensStrRequest request) {
            return base.Channel.LocalizarPedidoItensStr(request);
        }

        public string LocalizarPedidoItensStr(string xUsuario, int xIdPedido, int xIndStatus, int xIndProc, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensStrRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensStrRequest();
            inValue.xUsuario = xUsuario;
            inValue.xIdPedido = xIdPedido;
            inValue.xIndStatus = xIndStatus;
            inValue.xIndProc = xIndProc;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensStrResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarPedidoItensStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarPedidoItensStrResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensStrResponse> LocalizarPedidoItensStrAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarPedidoItensStrRequest request) {
            return base.Channel.LocalizarPedidoItensStrAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteStrResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarClienteStr(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteStrRequest request) {
            return base.Channel.LocalizarClienteStr(request);
        }

        public string LocalizarClienteStr(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteStrRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteStrRequest();
            inValue.xUsuario = xUsuario;
            inValue.xDoc = xDoc;
            inValue.xNome = xNome;
            inValue.xEndereco = xEndereco;
            inValue.xTelefone = xTelefone;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteStrResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarClienteStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarClienteStrResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteStrResponse> LocalizarClienteStrAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarClienteStrRequest request) {
            return base.Channel.LocalizarClienteStrAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoCategoriaStrResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarProdutoCategoriaStr(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoCategoriaStrRequest request) {
            return base.Channel.LocalizarProdutoCategoriaStr(request);
        }

        public string LocalizarProdutoCategoriaStr(string xUsuario, string xCategoria, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoCategoriaStrRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoCategoriaStrRequest();
            inValue.xUsuario = xUsuario;
            inValue.xCategoria = xCategoria;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoCategoriaStrResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarProdutoCategoriaStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarProdutoCategoriaStrResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoCategoriaStrResponse> LocalizarProdutoCategoriaStrAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoCategoriaStrRequest request) {
            return base.Channel.LocalizarProdutoCategoriaStrAsync(request);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoSubCategoriaStrResponse JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal.LocalizarProdutoSubCategoriaStr(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoSubCategoriaStrRequest request) {
            return base.Channel.LocalizarProdutoSubCategoriaStr(request);
        }

        public string LocalizarProdutoSubCategoriaStr(string xUsuario, string xCategoria, string xSubCategoria, out string xRetTexto, out int xRetNumero) {
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoSubCategoriaStrRequest inValue = new JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoSubCategoriaStrRequest();
            inValue.xUsuario = xUsuario;
            inValue.xCategoria = xCategoria;
            inValue.xSubCategoria = xSubCategoria;
            JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoSubCategoriaStrResponse retVal = ((JalviVan.Ecommerce.Controls.TerminalServerConnection.ITerminal)(this)).LocalizarProdutoSubCategoriaStr(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarProdutoSubCategoriaStrResult;
        }

        public System.Threading.Tasks.Task<JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoSubCategoriaStrResponse> LocalizarProdutoSubCategoriaStrAsync(JalviVan.Ecommerce.Controls.TerminalServerConnection.LocalizarProdutoSubCategoriaStrRequest request) {
            return base.Channel.LocalizarProdutoSubCategoriaStrAsync(request);
        }
    }
}
