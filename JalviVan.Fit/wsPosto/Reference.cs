namespace JalviVan.Fit.wsPosto {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Proc_ArquivoEnvioVendas", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class Proc_ArquivoEnvioVendasRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Nullable<System.Guid> xIdAbastecida;
        
        public Proc_ArquivoEnvioVendasRequest() {
        }
        
        public Proc_ArquivoEnvioVendasRequest(System.Nullable<System.Guid> xIdAbastecida) {
            this.xIdAbastecida = xIdAbastecida;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Proc_ArquivoEnvioVendasResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class Proc_ArquivoEnvioVendasResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Proc_ArquivoEnvioVendasResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public Proc_ArquivoEnvioVendasResponse() {
        }
        
        public Proc_ArquivoEnvioVendasResponse(string Proc_ArquivoEnvioVendasResult, string xRetTexto, int xRetNumero) {
            this.Proc_ArquivoEnvioVendasResult = Proc_ArquivoEnvioVendasResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Proc_ConfirmaEnvioVendaPDV", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class Proc_ConfirmaEnvioVendaPDVRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Nullable<System.Guid> xIdAbastecida;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public System.Nullable<System.Guid> xIdProd;
        
        public Proc_ConfirmaEnvioVendaPDVRequest() {
        }
        
        public Proc_ConfirmaEnvioVendaPDVRequest(System.Nullable<System.Guid> xIdAbastecida, System.Nullable<System.Guid> xIdProd) {
            this.xIdAbastecida = xIdAbastecida;
            this.xIdProd = xIdProd;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Proc_ConfirmaEnvioVendaPDVResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class Proc_ConfirmaEnvioVendaPDVResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool Proc_ConfirmaEnvioVendaPDVResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public Proc_ConfirmaEnvioVendaPDVResponse() {
        }
        
        public Proc_ConfirmaEnvioVendaPDVResponse(bool Proc_ConfirmaEnvioVendaPDVResult, string xRetTexto, int xRetNumero) {
            this.Proc_ConfirmaEnvioVendaPDVResult = Proc_ConfirmaEnvioVendaPDVResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Proc_CancelaEnvioVendaPDV", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class Proc_CancelaEnvioVendaPDVRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Nullable<System.Guid> xIdAbastecida;
        
        public Proc_CancelaEnvioVendaPDVRequest() {
        }
        
        public Proc_CancelaEnvioVendaPDVRequest(System.Nullable<System.Guid> xIdAbastecida) {
            this.xIdAbastecida = xIdAbastecida;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Proc_CancelaEnvioVendaPDVResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class Proc_CancelaEnvioVendaPDVResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool Proc_CancelaEnvioVendaPDVResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public Proc_CancelaEnvioVendaPDVResponse() {
        }
        
        public Proc_CancelaEnvioVendaPDVResponse(bool Proc_CancelaEnvioVendaPDVResult, string xRetTexto, int xRetNumero) {
            this.Proc_CancelaEnvioVendaPDVResult = Proc_CancelaEnvioVendaPDVResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Proc_AferirAbastecimento", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class Proc_AferirAbastecimentoRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Nullable<System.Guid> xIdAbastecida;
        
        public Proc_AferirAbastecimentoRequest() {
        }
        
        public Proc_AferirAbastecimentoRequest(System.Nullable<System.Guid> xIdAbastecida) {
            this.xIdAbastecida = xIdAbastecida;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Proc_AferirAbastecimentoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class Proc_AferirAbastecimentoResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool Proc_AferirAbastecimentoResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public Proc_AferirAbastecimentoResponse() {
        }
        
        public Proc_AferirAbastecimentoResponse(bool Proc_AferirAbastecimentoResult, string xRetTexto, int xRetNumero) {
            this.Proc_AferirAbastecimentoResult = Proc_AferirAbastecimentoResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Proc_AlterarStatusAutomacao", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class Proc_AlterarStatusAutomacaoRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool xBloqueiaAutomacao;
        
        public Proc_AlterarStatusAutomacaoRequest() {
        }
        
        public Proc_AlterarStatusAutomacaoRequest(bool xBloqueiaAutomacao) {
            this.xBloqueiaAutomacao = xBloqueiaAutomacao;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Proc_AlterarStatusAutomacaoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class Proc_AlterarStatusAutomacaoResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool Proc_AlterarStatusAutomacaoResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public Proc_AlterarStatusAutomacaoResponse() {
        }
        
        public Proc_AlterarStatusAutomacaoResponse(bool Proc_AlterarStatusAutomacaoResult, string xRetTexto, int xRetNumero) {
            this.Proc_AlterarStatusAutomacaoResult = Proc_AlterarStatusAutomacaoResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarOpAbast", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarOpAbastRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xBico;
        
        public LocalizarOpAbastRequest() {
        }
        
        public LocalizarOpAbastRequest(string xBico) {
            this.xBico = xBico;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarOpAbastResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarOpAbastResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarOpAbastResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarOpAbastResponse() {
        }
        
        public LocalizarOpAbastResponse(string LocalizarOpAbastResult, string xRetTexto, int xRetNumero) {
            this.LocalizarOpAbastResult = LocalizarOpAbastResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarStatus", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarStatusRequest {
        public LocalizarStatusRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarStatusResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarStatusResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarStatusResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarStatusResponse() {
        }
        
        public LocalizarStatusResponse(string LocalizarStatusResult, string xRetTexto, int xRetNumero) {
            this.LocalizarStatusResult = LocalizarStatusResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Proc_AlterarTodosPrecos", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class Proc_AlterarTodosPrecosRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xXmlBicos;
        
        public Proc_AlterarTodosPrecosRequest() {
        }
        
        public Proc_AlterarTodosPrecosRequest(string xXmlBicos) {
            this.xXmlBicos = xXmlBicos;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Proc_AlterarTodosPrecosResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class Proc_AlterarTodosPrecosResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool Proc_AlterarTodosPrecosResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public Proc_AlterarTodosPrecosResponse() {
        }
        
        public Proc_AlterarTodosPrecosResponse(bool Proc_AlterarTodosPrecosResult, string xRetTexto, int xRetNumero) {
            this.Proc_AlterarTodosPrecosResult = Proc_AlterarTodosPrecosResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Proc_RecolherEncerrantes", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class Proc_RecolherEncerrantesRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string[] xLst;
        
        public Proc_RecolherEncerrantesRequest() {
        }
        
        public Proc_RecolherEncerrantesRequest(string[] xLst) {
            this.xLst = xLst;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Proc_RecolherEncerrantesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class Proc_RecolherEncerrantesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool Proc_RecolherEncerrantesResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public Proc_RecolherEncerrantesResponse() {
        }
        
        public Proc_RecolherEncerrantesResponse(bool Proc_RecolherEncerrantesResult, string xRetTexto, int xRetNumero) {
            this.Proc_RecolherEncerrantesResult = Proc_RecolherEncerrantesResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Proc_AbastecimentoPendente", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class Proc_AbastecimentoPendenteRequest {
        public Proc_AbastecimentoPendenteRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Proc_AbastecimentoPendenteResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class Proc_AbastecimentoPendenteResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool Proc_AbastecimentoPendenteResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public Proc_AbastecimentoPendenteResponse() {
        }
        
        public Proc_AbastecimentoPendenteResponse(bool Proc_AbastecimentoPendenteResult, string xRetTexto, int xRetNumero) {
            this.Proc_AbastecimentoPendenteResult = Proc_AbastecimentoPendenteResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarEncerrantesFinais", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarEncerrantesFinaisRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xWherePersonalizado;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdMaster;
        
        public LocalizarEncerrantesFinaisRequest() {
        }
        
        public LocalizarEncerrantesFinaisRequest(string xWherePersonalizado, int xIdMaster) {
            this.xWherePersonalizado = xWherePersonalizado;
            this.xIdMaster = xIdMaster;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarEncerrantesFinaisResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarEncerrantesFinaisResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable LocalizarEncerrantesFinaisResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarEncerrantesFinaisResponse() {
        }
        
        public LocalizarEncerrantesFinaisResponse(System.Data.DataTable LocalizarEncerrantesFinaisResult, string xRetTexto, int xRetNumero) {
            this.LocalizarEncerrantesFinaisResult = LocalizarEncerrantesFinaisResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GerarRelatorios", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GerarRelatoriosRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int xTpRelatorio;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public bool xTpData;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.DateTime xDtInicial;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public System.DateTime xDtFinal;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public int xIdProduto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string xLogin;
        
        public GerarRelatoriosRequest() {
        }
        
        public GerarRelatoriosRequest(int xTpRelatorio, bool xTpData, System.DateTime xDtInicial, System.DateTime xDtFinal, int xIdProduto, string xLogin) {
            this.xTpRelatorio = xTpRelatorio;
            this.xTpData = xTpData;
            this.xDtInicial = xDtInicial;
            this.xDtFinal = xDtFinal;
            this.xIdProduto = xIdProduto;
            this.xLogin = xLogin;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GerarRelatoriosResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GerarRelatoriosResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Xml.Linq.XElement GerarRelatoriosResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xRetNumero;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xRetTexto;
        
        public GerarRelatoriosResponse() {
        }
        
        public GerarRelatoriosResponse(System.Xml.Linq.XElement GerarRelatoriosResult, int xRetNumero, string xRetTexto) {
            this.GerarRelatoriosResult = GerarRelatoriosResult;
            this.xRetNumero = xRetNumero;
            this.xRetTexto = xRetTexto;
        }
    }
}
