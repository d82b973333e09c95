#pragma warning disable 1591

namespace JalviVan.Fit.wsPosto {
    
    
    /// <summary>
    /// Inherits endpoint, binding and channel handling from ClientBase&lt;IPosto&gt; and declares
    /// no fields, so every call goes through base.Channel and the blocking and Async members of one
    /// operation reach the same remote operation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PostoClient : System.ServiceModel.ClientBase<JalviVan.Fit.wsPosto.IPosto>, JalviVan.Fit.wsPosto.IPosto {
        
        /// <summary>
        /// Takes the endpoint from application configuration, using the client endpoint declared
        /// there for the IPosto contract.
        /// </summary>
        public PostoClient() {
        }
        
        /// <summary>
        /// Selects a configured client endpoint by its name, so the string must match an endpoint
        /// entry in configuration.
        /// </summary>
        public PostoClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Uses the named configured endpoint but replaces its address with the given string, which
        /// must be a valid URI.
        /// </summary>
        public PostoClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PostoClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Builds the client from a binding and an address given in code, with no endpoint read
        /// from configuration.
        /// </summary>
        public PostoClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// Forwards straight to the channel with no request wrapper; the int result is returned
        /// unchanged and any communication or fault exception propagates to the caller.
        /// </summary>
        public int Proc_TesteComunicacao() {
            return base.Channel.Proc_TesteComunicacao();
        }
        
        /// <summary>
        /// Task-returning form of the call above; the int arrives as the task's result.
        /// </summary>
        public System.Threading.Tasks.Task<int> Proc_TesteComunicacaoAsync() {
            return base.Channel.Proc_TesteComunicacaoAsync();
        }
        
        /// <summary>
        /// Same shape as Proc_TesteComunicacao but a separate remote operation, with its own int
        /// result passed through unchanged.
        /// </summary>
        public int Proc_TesteComunicacaoConcentrador() {
            return base.Channel.Proc_TesteComunicacaoConcentrador();
        }
        
        public System.Threading.Tasks.Task<int> Proc_TesteComunicacaoConcentradorAsync() {
            return base.Channel.Proc_TesteComunicacaoConcentradorAsync();
        }
        
        /// <summary>
        /// Explicit interface member, reachable only through an IPosto reference; it hands the
        /// request object to the channel as is, and the public overload below calls it after
        /// building that request.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Fit.wsPosto.Proc_ArquivoEnvioVendasResponse JalviVan.Fit.wsPosto.IPosto.Proc_ArquivoEnvioVendas(JalviVan.Fit.wsPosto.Proc_ArquivoEnvioVendasRequest request) {
            return base.Channel.Proc_ArquivoEnvioVendas(request);
        }
        
        /// <summary>
        /// Wraps xIdAbastecida, which may be null and is not checked here, in a request and returns
        /// the string result while xRetTexto and xRetNumero carry the response's message fields. If
        /// the remote call throws, the exception leaves this method before any response value is
        /// read.
        /// </summary>
        public string Proc_ArquivoEnvioVendas(System.Nullable<System.Guid> xIdAbastecida, out string xRetTexto, out int xRetNumero) {
            JalviVan.Fit.wsPosto.Proc_ArquivoEnvioVendasRequest inValue = new JalviVan.Fit.wsPosto.Proc_ArquivoEnvioVendasRequest();
            inValue.xIdAbastecida = xIdAbastecida;
            // The cast is needed because the request-taking member is an explicit interface
            // implementation; without it no public method with this signature exists to call.
            JalviVan.Fit.wsPosto.Proc_ArquivoEnvioVendasResponse retVal = ((JalviVan.Fit.wsPosto.IPosto)(this)).Proc_ArquivoEnvioVendas(inValue);
            // Out values are copied from the response exactly as received, so a null text in the
            // response yields a null xRetTexto.
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.Proc_ArquivoEnvioVendasResult;
        }
        
        /// <summary>
        /// The Async form takes and returns the message objects, so the caller builds the request
        /// and reads xRetTexto, xRetNumero and Proc_ArquivoEnvioVendasResult from the awaited
        /// response.
        /// </summary>
        public System.Threading.Tasks.Task<JalviVan.Fit.wsPosto.Proc_ArquivoEnvioVendasResponse> Proc_ArquivoEnvioVendasAsync(JalviVan.Fit.wsPosto.Proc_ArquivoEnvioVendasRequest request) {
            return base.Channel.Proc_ArquivoEnvioVendasAsync(request);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Fit.wsPosto.Proc_ConfirmaEnvioVendaPDVResponse JalviVan.Fit.wsPosto.IPosto.Proc_ConfirmaEnvioVendaPDV(JalviVan.Fit.wsPosto.Proc_ConfirmaEnvioVendaPDVRequest request) {
            return base.Channel.Proc_ConfirmaEnvioVendaPDV(request);
        }
        
        /// <summary>
        /// Packs both nullable ids into one request and returns the bool result; the bool, the text
        /// and the number all come from the same response.
        /// </summary>
        public bool Proc_ConfirmaEnvioVendaPDV(System.Nullable<System.Guid> xIdAbastecida, System.Nullable<System.Guid> xIdProd, out string xRetTexto, out int xRetNumero) {
            JalviVan.Fit.wsPosto.Proc_ConfirmaEnvioVendaPDVRequest inValue = new JalviVan.Fit.wsPosto.Proc_ConfirmaEnvioVendaPDVRequest();
            inValue.xIdAbastecida = xIdAbastecida;
            // Both ids are passed on as given, null included; nothing here checks them.
            inValue.xIdProd = xIdProd;
            JalviVan.Fit.wsPosto.Proc_ConfirmaEnvioVendaPDVResponse retVal = ((JalviVan.Fit.wsPosto.IPosto)(this)).Proc_ConfirmaEnvioVendaPDV(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.Proc_ConfirmaEnvioVendaPDVResult;
        }
        
        /// <summary>
        /// Task-returning form; the caller unpacks Proc_ConfirmaEnvioVendaPDVResult and the two
        /// message fields from the response.
        /// </summary>
        public System.Threading.Tasks.Task<JalviVan.Fit.wsPosto.Proc_ConfirmaEnvioVendaPDVResponse> Proc_ConfirmaEnvioVendaPDVAsync(JalviVan.Fit.wsPosto.Proc_ConfirmaEnvioVendaPDVRequest request) {
            return base.Channel.Proc_ConfirmaEnvioVendaPDVAsync(request);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Fit.wsPosto.Proc_CancelaEnvioVendaPDVResponse JalviVan.Fit.wsPosto.IPosto.Proc_CancelaEnvioVendaPDV(JalviVan.Fit.wsPosto.Proc_CancelaEnvioVendaPDVRequest request) {
            return base.Channel.Proc_CancelaEnvioVendaPDV(request);
        }
        
        /// <summary>
        /// Same packing pattern as Proc_ArquivoEnvioVendas with a single nullable id, but the
        /// result is a bool taken from Proc_CancelaEnvioVendaPDVResult.
        /// </summary>
        public bool Proc_CancelaEnvioVendaPDV(System.Nullable<System.Guid> xIdAbastecida, out string xRetTexto, out int xRetNumero) {
            JalviVan.Fit.wsPosto.Proc_CancelaEnvioVendaPDVRequest inValue = new JalviVan.Fit.wsPosto.Proc_CancelaEnvioVendaPDVRequest();
            inValue.xIdAbastecida = xIdAbastecida;
            JalviVan.Fit.wsPosto.Proc_CancelaEnvioVendaPDVResponse retVal = ((JalviVan.Fit.wsPosto.IPosto)(this)).Proc_CancelaEnvioVendaPDV(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.Proc_CancelaEnvioVendaPDVResult;
        }
        
        /// <summary>
        /// Task-returning form that leaves unpacking of the response to the caller.
        /// </summary>
        public System.Threading.Tasks.Task<JalviVan.Fit.wsPosto.Proc_CancelaEnvioVendaPDVResponse> Proc_CancelaEnvioVendaPDVAsync(JalviVan.Fit.wsPosto.Proc_CancelaEnvioVendaPDVRequest request) {
            return base.Channel.Proc_CancelaEnvioVendaPDVAsync(request);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Fit.wsPosto.Proc_AferirAbastecimentoResponse JalviVan.Fit.wsPosto.IPosto.Proc_AferirAbastecimento(JalviVan.Fit.wsPosto.Proc_AferirAbastecimentoRequest request) {
            return base.Channel.Proc_AferirAbastecimento(request);
        }
        
        /// <summary>
        /// Sends one nullable id and returns the bool result, with the response's text and number
        /// copied into the out parameters.
        /// </summary>
        public bool Proc_AferirAbastecimento(System.Nullable<System.Guid> xIdAbastecida, out string xRetTexto, out int xRetNumero) {
            JalviVan.Fit.wsPosto.Proc_AferirAbastecimentoRequest inValue = new JalviVan.Fit.wsPosto.Proc_AferirAbastecimentoRequest();
            inValue.xIdAbastecida = xIdAbastecida;
            JalviVan.Fit.wsPosto.Proc_AferirAbastecimentoResponse retVal = ((JalviVan.Fit.wsPosto.IPosto)(this)).Proc_AferirAbastecimento(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.Proc_AferirAbastecimentoResult;
        }
        
        /// <summary>
        /// Task-returning form; the awaited response holds the same three values the overload above
        /// unpacks.
        /// </summary>
        public System.Threading.Tasks.Task<JalviVan.Fit.wsPosto.Proc_AferirAbastecimentoResponse> Proc_AferirAbastecimentoAsync(JalviVan.Fit.wsPosto.Proc_AferirAbastecimentoRequest request) {
            return base.Channel.Proc_AferirAbastecimentoAsync(request);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Fit.wsPosto.Proc_AlterarStatusAutomacaoResponse JalviVan.Fit.wsPosto.IPosto.Proc_AlterarStatusAutomacao(JalviVan.Fit.wsPosto.Proc_AlterarStatusAutomacaoRequest request) {
            return base.Channel.Proc_AlterarStatusAutomacao(request);
        }
        
        /// <summary>
        /// The only wrapped operation whose single input is a bool: xBloqueiaAutomacao is copied
        /// into the request and the bool result is returned, with text and number in the out
        /// parameters.
        /// </summary>
        public bool Proc_AlterarStatusAutomacao(bool xBloqueiaAutomacao, out string xRetTexto, out int xRetNumero) {
            JalviVan.Fit.wsPosto.Proc_AlterarStatusAutomacaoRequest inValue = new JalviVan.Fit.wsPosto.Proc_AlterarStatusAutomacaoRequest();
            inValue.xBloqueiaAutomacao = xBloqueiaAutomacao;
            JalviVan.Fit.wsPosto.Proc_AlterarStatusAutomacaoResponse retVal = ((JalviVan.Fit.wsPosto.IPosto)(this)).Proc_AlterarStatusAutomacao(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.Proc_AlterarStatusAutomacaoResult;
        }
        
        public System.Threading.Tasks.Task<JalviVan.Fit.wsPosto.Proc_AlterarStatusAutomacaoResponse> Proc_AlterarStatusAutomacaoAsync(JalviVan.Fit.wsPosto.Proc_AlterarStatusAutomacaoRequest request) {
            return base.Channel.Proc_AlterarStatusAutomacaoAsync(request);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Fit.wsPosto.LocalizarOpAbastResponse JalviVan.Fit.wsPosto.IPosto.LocalizarOpAbast(JalviVan.Fit.wsPosto.LocalizarOpAbastRequest request) {
            return base.Channel.LocalizarOpAbast(request);
        }
        
        /// <summary>
        /// Sends the xBico string as given, with no trimming or null check here, and returns the
        /// string result plus the response's text and number.
        /// </summary>
        public string LocalizarOpAbast(string xBico, out string xRetTexto, out int xRetNumero) {
            JalviVan.Fit.wsPosto.LocalizarOpAbastRequest inValue = new JalviVan.Fit.wsPosto.LocalizarOpAbastRequest();
            inValue.xBico = xBico;
            JalviVan.Fit.wsPosto.LocalizarOpAbastResponse retVal = ((JalviVan.Fit.wsPosto.IPosto)(this)).LocalizarOpAbast(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarOpAbastResult;
        }
        
        /// <summary>
        /// Task-returning form of LocalizarOpAbast that returns the whole response.
        /// </summary>
        public System.Threading.Tasks.Task<JalviVan.Fit.wsPosto.LocalizarOpAbastResponse> LocalizarOpAbastAsync(JalviVan.Fit.wsPosto.LocalizarOpAbastRequest request) {
            return base.Channel.LocalizarOpAbastAsync(request);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Fit.wsPosto.LocalizarStatusResponse JalviVan.Fit.wsPosto.IPosto.LocalizarStatus(JalviVan.Fit.wsPosto.LocalizarStatusRequest request) {
            return base.Channel.LocalizarStatus(request);
        }
        
        /// <summary>
        /// Takes no input, yet still builds and sends a request with no fields set, because the
        /// message-typed interface member requires a request object.
        /// </summary>
        public string LocalizarStatus(out string xRetTexto, out int xRetNumero) {
            JalviVan.Fit.wsPosto.LocalizarStatusRequest inValue = new JalviVan.Fit.wsPosto.LocalizarStatusRequest();
            JalviVan.Fit.wsPosto.LocalizarStatusResponse retVal = ((JalviVan.Fit.wsPosto.IPosto)(this)).LocalizarStatus(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarStatusResult;
        }
        
        /// <summary>
        /// Task-returning form of LocalizarStatus; the caller supplies the request object.
        /// </summary>
        public System.Threading.Tasks.Task<JalviVan.Fit.wsPosto.LocalizarStatusResponse> LocalizarStatusAsync(JalviVan.Fit.wsPosto.LocalizarStatusRequest request) {
            return base.Channel.LocalizarStatusAsync(request);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Fit.wsPosto.Proc_AlterarTodosPrecosResponse JalviVan.Fit.wsPosto.IPosto.Proc_AlterarTodosPrecos(JalviVan.Fit.wsPosto.Proc_AlterarTodosPrecosRequest request) {
            return base.Channel.Proc_AlterarTodosPrecos(request);
        }
        
        /// <summary>
        /// xXmlBicos is passed as a plain string, so any XML inside it is neither parsed nor
        /// validated here; the bool result and out values come from the response.
        /// </summary>
        public bool Proc_AlterarTodosPrecos(string xXmlBicos, out string xRetTexto, out int xRetNumero) {
            JalviVan.Fit.wsPosto.Proc_AlterarTodosPrecosRequest inValue = new JalviVan.Fit.wsPosto.Proc_AlterarTodosPrecosRequest();
            inValue.xXmlBicos = xXmlBicos;
            JalviVan.Fit.wsPosto.Proc_AlterarTodosPrecosResponse retVal = ((JalviVan.Fit.wsPosto.IPosto)(this)).Proc_AlterarTodosPrecos(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.Proc_AlterarTodosPrecosResult;
        }
        
        public System.Threading.Tasks.Task<JalviVan.Fit.wsPosto.Proc_AlterarTodosPrecosResponse> Proc_AlterarTodosPrecosAsync(JalviVan.Fit.wsPosto.Proc_AlterarTodosPrecosRequest request) {
            return base.Channel.Proc_AlterarTodosPrecosAsync(request);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Fit.wsPosto.Proc_RecolherEncerrantesResponse JalviVan.Fit.wsPosto.IPosto.Proc_RecolherEncerrantes(JalviVan.Fit.wsPosto.Proc_RecolherEncerrantesRequest request) {
            return base.Channel.Proc_RecolherEncerrantes(request);
        }
        
        /// <summary>
        /// Puts the xLst array into the request as the same reference, with no copy and no check
        /// for null or empty, then returns the bool result and copies text and number out.
        /// </summary>
        public bool Proc_RecolherEncerrantes(string[] xLst, out string xRetTexto, out int xRetNumero) {
            JalviVan.Fit.wsPosto.Proc_RecolherEncerrantesRequest inValue = new JalviVan.Fit.wsPosto.Proc_RecolherEncerrantesRequest();
            inValue.xLst = xLst;
            JalviVan.Fit.wsPosto.Proc_RecolherEncerrantesResponse retVal = ((JalviVan.Fit.wsPosto.IPosto)(this)).Proc_RecolherEncerrantes(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.Proc_RecolherEncerrantesResult;
        }
        
        public System.Threading.Tasks.Task<JalviVan.Fit.wsPosto.Proc_RecolherEncerrantesResponse> Proc_RecolherEncerrantesAsync(JalviVan.Fit.wsPosto.Proc_RecolherEncerrantesRequest request) {
            return base.Channel.Proc_RecolherEncerrantesAsync(request);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Fit.wsPosto.Proc_AbastecimentoPendenteResponse JalviVan.Fit.wsPosto.IPosto.Proc_AbastecimentoPendente(JalviVan.Fit.wsPosto.Proc_AbastecimentoPendenteRequest request) {
            return base.Channel.Proc_AbastecimentoPendente(request);
        }
        
        /// <summary>
        /// Like LocalizarStatus, takes no input and sends a request with no fields set; here the
        /// result is a bool.
        /// </summary>
        public bool Proc_AbastecimentoPendente(out string xRetTexto, out int xRetNumero) {
            JalviVan.Fit.wsPosto.Proc_AbastecimentoPendenteRequest inValue = new JalviVan.Fit.wsPosto.Proc_AbastecimentoPendenteRequest();
            JalviVan.Fit.wsPosto.Proc_AbastecimentoPendenteResponse retVal = ((JalviVan.Fit.wsPosto.IPosto)(this)).Proc_AbastecimentoPendente(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.Proc_AbastecimentoPendenteResult;
        }
        
        public System.Threading.Tasks.Task<JalviVan.Fit.wsPosto.Proc_AbastecimentoPendenteResponse> Proc_AbastecimentoPendenteAsync(JalviVan.Fit.wsPosto.Proc_AbastecimentoPendenteRequest request) {
            return base.Channel.Proc_AbastecimentoPendenteAsync(request);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Fit.wsPosto.LocalizarEncerrantesFinaisResponse JalviVan.Fit.wsPosto.IPosto.LocalizarEncerrantesFinais(JalviVan.Fit.wsPosto.LocalizarEncerrantesFinaisRequest request) {
            return base.Channel.LocalizarEncerrantesFinais(request);
        }
        
        /// <summary>
        /// Returns a System.Data.DataTable; xWherePersonalizado and xIdMaster are copied into the
        /// request unchanged, and the table, text and number are all read from the one response.
        /// </summary>
        public System.Data.DataTable LocalizarEncerrantesFinais(string xWherePersonalizado, int xIdMaster, out string xRetTexto, out int xRetNumero) {
            JalviVan.Fit.wsPosto.LocalizarEncerrantesFinaisRequest inValue = new JalviVan.Fit.wsPosto.LocalizarEncerrantesFinaisRequest();
            inValue.xWherePersonalizado = xWherePersonalizado;
            inValue.xIdMaster = xIdMaster;
            JalviVan.Fit.wsPosto.LocalizarEncerrantesFinaisResponse retVal = ((JalviVan.Fit.wsPosto.IPosto)(this)).LocalizarEncerrantesFinais(inValue);
            xRetTexto = retVal.xRetTexto;
            xRetNumero = retVal.xRetNumero;
            return retVal.LocalizarEncerrantesFinaisResult;
        }
        
        /// <summary>
        /// Task-returning form; the DataTable arrives as LocalizarEncerrantesFinaisResult on the
        /// response.
        /// </summary>
        public System.Threading.Tasks.Task<JalviVan.Fit.wsPosto.LocalizarEncerrantesFinaisResponse> LocalizarEncerrantesFinaisAsync(JalviVan.Fit.wsPosto.LocalizarEncerrantesFinaisRequest request) {
            return base.Channel.LocalizarEncerrantesFinaisAsync(request);
        }
        
        /// <summary>
        /// Uses no message types: the channel call returns an XElement directly, and there are no
        /// xRetTexto or xRetNumero out parameters.
        /// </summary>
        public System.Xml.Linq.XElement LocalizarVendasPendentes() {
            return base.Channel.LocalizarVendasPendentes();
        }
        
        /// <summary>
        /// Task-returning form; the task's result is the XElement itself rather than a response
        /// object.
        /// </summary>
        public System.Threading.Tasks.Task<System.Xml.Linq.XElement> LocalizarVendasPendentesAsync() {
            return base.Channel.LocalizarVendasPendentesAsync();
        }
        
        /// <summary>
        /// Passes xDhAtual straight to the channel and returns the XElement it gets back.
        /// </summary>
        public System.Xml.Linq.XElement LocalizarUltimosEncerrantes(System.DateTime xDhAtual) {
            return base.Channel.LocalizarUltimosEncerrantes(xDhAtual);
        }
        
        public System.Threading.Tasks.Task<System.Xml.Linq.XElement> LocalizarUltimosEncerrantesAsync(System.DateTime xDhAtual) {
            return base.Channel.LocalizarUltimosEncerrantesAsync(xDhAtual);
        }
        
        /// <summary>
        /// Both bounds go to the channel in the order given and the XElement reply is returned
        /// unchanged.
        /// </summary>
        public System.Xml.Linq.XElement Registro_AfericoesNoPeriodo(System.DateTime xDhInicial, System.DateTime xDhFinal) {
            return base.Channel.Registro_AfericoesNoPeriodo(xDhInicial, xDhFinal);
        }
        
        public System.Threading.Tasks.Task<System.Xml.Linq.XElement> Registro_AfericoesNoPeriodoAsync(System.DateTime xDhInicial, System.DateTime xDhFinal) {
            return base.Channel.Registro_AfericoesNoPeriodoAsync(xDhInicial, xDhFinal);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        JalviVan.Fit.wsPosto.GerarRelatoriosResponse JalviVan.Fit.wsPosto.IPosto.GerarRelatorios(JalviVan.Fit.wsPosto.GerarRelatoriosRequest request) {
            return base.Channel.GerarRelatorios(request);
        }
        
        /// <summary>
        /// Copies all six arguments into the request and returns the XElement result. Unlike the
        /// other wrapped operations, the out parameters come in the order xRetNumero then
        /// xRetTexto, so positional callers must match this order.
        /// </summary>
        public System.Xml.Linq.XElement GerarRelatorios(int xTpRelatorio, bool xTpData, System.DateTime xDtInicial, System.DateTime xDtFinal, int xIdProduto, string xLogin, out int xRetNumero, out string xRetTexto) {
            JalviVan.Fit.wsPosto.GerarRelatoriosRequest inValue = new JalviVan.Fit.wsPosto.GerarRelatoriosRequest();
            inValue.xTpRelatorio = xTpRelatorio;
            inValue.xTpData = xTpData;
            inValue.xDtInicial = xDtInicial;
            inValue.xDtFinal = xDtFinal;
            inValue.xIdProduto = xIdProduto;
            inValue.xLogin = xLogin;
            JalviVan.Fit.wsPosto.GerarRelatoriosResponse retVal = ((JalviVan.Fit.wsPosto.IPosto)(this)).GerarRelatorios(inValue);
            // Both out values are assigned from the response before the XElement is returned.
            xRetNumero = retVal.xRetNumero;
            xRetTexto = retVal.xRetTexto;
            return retVal.GerarRelatoriosResult;
        }
        
        /// <summary>
        /// Task-returning form; the caller reads GerarRelatoriosResult, xRetNumero and xRetTexto
        /// from the awaited response.
        /// </summary>
        public System.Threading.Tasks.Task<JalviVan.Fit.wsPosto.GerarRelatoriosResponse> GerarRelatoriosAsync(JalviVan.Fit.wsPosto.GerarRelatoriosRequest request) {
            return base.Channel.GerarRelatoriosAsync(request);
        }
    }
}

#pragma warning restore 1591
