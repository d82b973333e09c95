/*
 * Declares the WCF client contract for the wsPosto service. ConfigurationName ties it to the
 * endpoint entry named wsPosto.IPosto in the application configuration. Each operation is declared
 * twice, once blocking and once returning a Task; both forms share the same Action and
 * ReplyAction, so they map to one service operation and a caller picks either form per call. Most
 * operations send a request object and receive a response object named after the operation, while
 * the rest take plain parameters or none and return an int or a raw XElement.
 */
namespace JalviVan.Fit.wsPosto {
    
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="wsPosto.IPosto")]
    public interface IPosto {
        
        /// <summary>
        /// Takes no input and returns an int; the Action is the contract path plus the operation
        /// name, and the ReplyAction adds Response, a pattern every operation here follows.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/Proc_TesteComunicacao", ReplyAction="http://tempuri.org/IPosto/Proc_TesteComunicacaoResponse")]
        int Proc_TesteComunicacao();
        
        /// <summary>
        /// Same Action and ReplyAction as the blocking form, so it reaches the same service
        /// operation; the Task completes with the int or faults with the error the blocking call
        /// would have thrown.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/Proc_TesteComunicacao", ReplyAction="http://tempuri.org/IPosto/Proc_TesteComunicacaoResponse")]
        global::System.Threading.Tasks.Task<int> Proc_TesteComunicacaoAsync();
        
        /// <summary>
        /// Same shape as Proc_TesteComunicacao but bound to its own Action, so the service answers
        /// the two calls as separate operations.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/Proc_TesteComunicacaoConcentrador", ReplyAction="http://tempuri.org/IPosto/Proc_TesteComunicacaoConcentradorResponse")]
        int Proc_TesteComunicacaoConcentrador();
        
        /// <summary>
        /// Awaiting this Task is where a service fault or communication error surfaces.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/Proc_TesteComunicacaoConcentrador", ReplyAction="http://tempuri.org/IPosto/Proc_TesteComunicacaoConcentradorResponse")]
        global::System.Threading.Tasks.Task<int> Proc_TesteComunicacaoConcentradorAsync();
        
        /// <summary>
        /// Request and response are wrapper objects named after the operation; their members define
        /// the message body, so changing them changes what the service must accept.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/Proc_ArquivoEnvioVendas", ReplyAction="http://tempuri.org/IPosto/Proc_ArquivoEnvioVendasResponse")]
        JalviVan.Fit.wsPosto.Proc_ArquivoEnvioVendasResponse Proc_ArquivoEnvioVendas(JalviVan.Fit.wsPosto.Proc_ArquivoEnvioVendasRequest request);
        
        /// <summary>
        /// Same Action as the blocking form; the awaited result is the same response wrapper.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/Proc_ArquivoEnvioVendas", ReplyAction="http://tempuri.org/IPosto/Proc_ArquivoEnvioVendasResponse")]
        global::System.Threading.Tasks.Task<JalviVan.Fit.wsPosto.Proc_ArquivoEnvioVendasResponse> Proc_ArquivoEnvioVendasAsync(JalviVan.Fit.wsPosto.Proc_ArquivoEnvioVendasRequest request);
        
        /// <summary>
        /// Proc_ConfirmaEnvioVendaPDV and Proc_CancelaEnvioVendaPDV each take their own request
        /// type, so passing a confirm request to the cancel call fails at compile time.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/Proc_ConfirmaEnvioVendaPDV", ReplyAction="http://tempuri.org/IPosto/Proc_ConfirmaEnvioVendaPDVResponse")]
        JalviVan.Fit.wsPosto.Proc_ConfirmaEnvioVendaPDVResponse Proc_ConfirmaEnvioVendaPDV(JalviVan.Fit.wsPosto.Proc_ConfirmaEnvioVendaPDVRequest request);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/Proc_ConfirmaEnvioVendaPDV", ReplyAction="http://tempuri.org/IPosto/Proc_ConfirmaEnvioVendaPDVResponse")]
        global::System.Threading.Tasks.Task<JalviVan.Fit.wsPosto.Proc_ConfirmaEnvioVendaPDVResponse> Proc_ConfirmaEnvioVendaPDVAsync(JalviVan.Fit.wsPosto.Proc_ConfirmaEnvioVendaPDVRequest request);
        
        /// <summary>
        /// Cancel counterpart of the confirm operation above, with its own Action and its own
        /// response wrapper.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/Proc_CancelaEnvioVendaPDV", ReplyAction="http://tempuri.org/IPosto/Proc_CancelaEnvioVendaPDVResponse")]
        JalviVan.Fit.wsPosto.Proc_CancelaEnvioVendaPDVResponse Proc_CancelaEnvioVendaPDV(JalviVan.Fit.wsPosto.Proc_CancelaEnvioVendaPDVRequest request);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/Proc_CancelaEnvioVendaPDV", ReplyAction="http://tempuri.org/IPosto/Proc_CancelaEnvioVendaPDVResponse")]
        global::System.Threading.Tasks.Task<JalviVan.Fit.wsPosto.Proc_CancelaEnvioVendaPDVResponse> Proc_CancelaEnvioVendaPDVAsync(JalviVan.Fit.wsPosto.Proc_CancelaEnvioVendaPDVRequest request);
        
        /// <summary>
        /// Wrapper request and response, as with the sales operations; the blocking form holds the
        /// calling thread until the reply arrives or the binding's send timeout ends the call with
        /// an exception.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/Proc_AferirAbastecimento", ReplyAction="http://tempuri.org/IPosto/Proc_AferirAbastecimentoResponse")]
        JalviVan.Fit.wsPosto.Proc_AferirAbastecimentoResponse Proc_AferirAbastecimento(JalviVan.Fit.wsPosto.Proc_AferirAbastecimentoRequest request);
        
        /// <summary>
        /// The Task form frees the calling thread while waiting, which matters when the call is
        /// made from a UI thread.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/Proc_AferirAbastecimento", ReplyAction="http://tempuri.org/IPosto/Proc_AferirAbastecimentoResponse")]
        global::System.Threading.Tasks.Task<JalviVan.Fit.wsPosto.Proc_AferirAbastecimentoResponse> Proc_AferirAbastecimentoAsync(JalviVan.Fit.wsPosto.Proc_AferirAbastecimentoRequest request);
        
        /// <summary>
        /// Same wrapper pattern; the request type is specific to this operation, so it cannot be
        /// reused for the other Proc_ calls.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/Proc_AlterarStatusAutomacao", ReplyAction="http://tempuri.org/IPosto/Proc_AlterarStatusAutomacaoResponse")]
        JalviVan.Fit.wsPosto.Proc_AlterarStatusAutomacaoResponse Proc_AlterarStatusAutomacao(JalviVan.Fit.wsPosto.Proc_AlterarStatusAutomacaoRequest request);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/Proc_AlterarStatusAutomacao", ReplyAction="http://tempuri.org/IPosto/Proc_AlterarStatusAutomacaoResponse")]
        global::System.Threading.Tasks.Task<JalviVan.Fit.wsPosto.Proc_AlterarStatusAutomacaoResponse> Proc_AlterarStatusAutomacaoAsync(JalviVan.Fit.wsPosto.Proc_AlterarStatusAutomacaoRequest request);
        
        /// <summary>
        /// LocalizarOpAbast and LocalizarStatus below have no Proc_ prefix but follow the same
        /// wrapper pattern; the prefix only changes the Action text.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/LocalizarOpAbast", ReplyAction="http://tempuri.org/IPosto/LocalizarOpAbastResponse")]
        JalviVan.Fit.wsPosto.LocalizarOpAbastResponse LocalizarOpAbast(JalviVan.Fit.wsPosto.LocalizarOpAbastRequest request);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/LocalizarOpAbast", ReplyAction="http://tempuri.org/IPosto/LocalizarOpAbastResponse")]
        global::System.Threading.Tasks.Task<JalviVan.Fit.wsPosto.LocalizarOpAbastResponse> LocalizarOpAbastAsync(JalviVan.Fit.wsPosto.LocalizarOpAbastRequest request);
        
        /// <summary>
        /// Returns a LocalizarStatusResponse wrapper, not raw XML, unlike the parameterless
        /// Localizar operation further down.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/LocalizarStatus", ReplyAction="http://tempuri.org/IPosto/LocalizarStatusResponse")]
        JalviVan.Fit.wsPosto.LocalizarStatusResponse LocalizarStatus(JalviVan.Fit.wsPosto.LocalizarStatusRequest request);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/LocalizarStatus", ReplyAction="http://tempuri.org/IPosto/LocalizarStatusResponse")]
        global::System.Threading.Tasks.Task<JalviVan.Fit.wsPosto.LocalizarStatusResponse> LocalizarStatusAsync(JalviVan.Fit.wsPosto.LocalizarStatusRequest request);
        
        /// <summary>
        /// Proc_AlterarTodosPrecos takes a single request wrapper, so every value sent travels
        /// inside that one object.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/Proc_AlterarTodosPrecos", ReplyAction="http://tempuri.org/IPosto/Proc_AlterarTodosPrecosResponse")]
        JalviVan.Fit.wsPosto.Proc_AlterarTodosPrecosResponse Proc_AlterarTodosPrecos(JalviVan.Fit.wsPosto.Proc_AlterarTodosPrecosRequest request);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/Proc_AlterarTodosPrecos", ReplyAction="http://tempuri.org/IPosto/Proc_AlterarTodosPrecosResponse")]
        global::System.Threading.Tasks.Task<JalviVan.Fit.wsPosto.Proc_AlterarTodosPrecosResponse> Proc_AlterarTodosPrecosAsync(JalviVan.Fit.wsPosto.Proc_AlterarTodosPrecosRequest request);
        
        /// <summary>
        /// Proc_RecolherEncerrantes, LocalizarEncerrantesFinais and LocalizarUltimosEncerrantes
        /// return their results in different forms: wrapper objects for the first two and a raw
        /// XElement for the last.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/Proc_RecolherEncerrantes", ReplyAction="http://tempuri.org/IPosto/Proc_RecolherEncerrantesResponse")]
        JalviVan.Fit.wsPosto.Proc_RecolherEncerrantesResponse Proc_RecolherEncerrantes(JalviVan.Fit.wsPosto.Proc_RecolherEncerrantesRequest request);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/Proc_RecolherEncerrantes", ReplyAction="http://tempuri.org/IPosto/Proc_RecolherEncerrantesResponse")]
        global::System.Threading.Tasks.Task<JalviVan.Fit.wsPosto.Proc_RecolherEncerrantesResponse> Proc_RecolherEncerrantesAsync(JalviVan.Fit.wsPosto.Proc_RecolherEncerrantesRequest request);
        
        /// <summary>
        /// Wrapper request and response again; the Async form below shares its Action.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/Proc_AbastecimentoPendente", ReplyAction="http://tempuri.org/IPosto/Proc_AbastecimentoPendenteResponse")]
        JalviVan.Fit.wsPosto.Proc_AbastecimentoPendenteResponse Proc_AbastecimentoPendente(JalviVan.Fit.wsPosto.Proc_AbastecimentoPendenteRequest request);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/Proc_AbastecimentoPendente", ReplyAction="http://tempuri.org/IPosto/Proc_AbastecimentoPendenteResponse")]
        global::System.Threading.Tasks.Task<JalviVan.Fit.wsPosto.Proc_AbastecimentoPendenteResponse> Proc_AbastecimentoPendenteAsync(JalviVan.Fit.wsPosto.Proc_AbastecimentoPendenteRequest request);
        
        /// <summary>
        /// Returns a typed response wrapper, whereas LocalizarUltimosEncerrantes returns untyped
        /// XML.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/LocalizarEncerrantesFinais", ReplyAction="http://tempuri.org/IPosto/LocalizarEncerrantesFinaisResponse")]
        JalviVan.Fit.wsPosto.LocalizarEncerrantesFinaisResponse LocalizarEncerrantesFinais(JalviVan.Fit.wsPosto.LocalizarEncerrantesFinaisRequest request);
        
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/LocalizarEncerrantesFinais", ReplyAction="http://tempuri.org/IPosto/LocalizarEncerrantesFinaisResponse")]
        global::System.Threading.Tasks.Task<JalviVan.Fit.wsPosto.LocalizarEncerrantesFinaisResponse> LocalizarEncerrantesFinaisAsync(JalviVan.Fit.wsPosto.LocalizarEncerrantesFinaisRequest request);
        
        /// <summary>
        /// Takes no arguments and returns the reply body as an XElement, so the caller reads
        /// results by element name with no typed check, and a change in the XML shape only shows
        /// when those reads find nothing.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/LocalizarVendasPendentes", ReplyAction="http://tempuri.org/IPosto/LocalizarVendasPendentesResponse")]
        System.Xml.Linq.XElement LocalizarVendasPendentes();
        
        /// <summary>
        /// Task form of LocalizarVendasPendentes; the awaited value is the same XElement.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/LocalizarVendasPendentes", ReplyAction="http://tempuri.org/IPosto/LocalizarVendasPendentesResponse")]
        global::System.Threading.Tasks.Task<System.Xml.Linq.XElement> LocalizarVendasPendentesAsync();
        
        /// <summary>
        /// xDhAtual is serialized together with its DateTimeKind, so the same clock time passed as
        /// Local, Utc or Unspecified reaches the service as three different texts.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/LocalizarUltimosEncerrantes", ReplyAction="http://tempuri.org/IPosto/LocalizarUltimosEncerrantesResponse")]
        System.Xml.Linq.XElement LocalizarUltimosEncerrantes(System.DateTime xDhAtual);
        
        /// <summary>
        /// Takes the same DateTime as the blocking form, with the same Kind rule.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/LocalizarUltimosEncerrantes", ReplyAction="http://tempuri.org/IPosto/LocalizarUltimosEncerrantesResponse")]
        global::System.Threading.Tasks.Task<System.Xml.Linq.XElement> LocalizarUltimosEncerrantesAsync(System.DateTime xDhAtual);
        
        /// <summary>
        /// Two positional DateTime bounds; nothing in the contract checks that xDhInicial precedes
        /// xDhFinal, and swapping them still compiles since both are DateTime.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/Registro_AfericoesNoPeriodo", ReplyAction="http://tempuri.org/IPosto/Registro_AfericoesNoPeriodoResponse")]
        System.Xml.Linq.XElement Registro_AfericoesNoPeriodo(System.DateTime xDhInicial, System.DateTime xDhFinal);
        
        /// <summary>
        /// Task form with the same two bounds, in the same order, and an XElement result.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/Registro_AfericoesNoPeriodo", ReplyAction="http://tempuri.org/IPosto/Registro_AfericoesNoPeriodoResponse")]
        global::System.Threading.Tasks.Task<System.Xml.Linq.XElement> Registro_AfericoesNoPeriodoAsync(System.DateTime xDhInicial, System.DateTime xDhFinal);
        
        /// <summary>
        /// GerarRelatorios uses the wrapper pattern; its output comes back only inside the response
        /// object.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/GerarRelatorios", ReplyAction="http://tempuri.org/IPosto/GerarRelatoriosResponse")]
        JalviVan.Fit.wsPosto.GerarRelatoriosResponse GerarRelatorios(JalviVan.Fit.wsPosto.GerarRelatoriosRequest request);
        
        /// <summary>
        /// Task form of GerarRelatorios with the same Action, so awaiting it yields the same
        /// response object as the blocking call.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPosto/GerarRelatorios", ReplyAction="http://tempuri.org/IPosto/GerarRelatoriosResponse")]
        global::System.Threading.Tasks.Task<JalviVan.Fit.wsPosto.GerarRelatoriosResponse> GerarRelatoriosAsync(JalviVan.Fit.wsPosto.GerarRelatoriosRequest request);
    }
}
