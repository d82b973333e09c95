namespace JalviVan.Ecommerce.Controls.TerminalServerConnection {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LimparDadosBancoSync", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LimparDadosBancoSyncRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xSenhaWs;
        
        public LimparDadosBancoSyncRequest() {
        }
        
        public LimparDadosBancoSyncRequest(string xSenhaWs) {
            this.xSenhaWs = xSenhaWs;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LimparDadosBancoSyncResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LimparDadosBancoSyncResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool LimparDadosBancoSyncResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xRetNumero;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xRetTexto;
        
        public LimparDadosBancoSyncResponse() {
        }
        
        public LimparDadosBancoSyncResponse(bool LimparDadosBancoSyncResult, int xRetNumero, string xRetTexto) {
            this.LimparDadosBancoSyncResult = LimparDadosBancoSyncResult;
            this.xRetNumero = xRetNumero;
            this.xRetTexto = xRetTexto;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListaMesas", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListaMesasRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        public ListaMesasRequest() {
        }
        
        public ListaMesasRequest(string xUsuario) {
            this.xUsuario = xUsuario;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ListaMesasResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ListaMesasResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable ListaMesasResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public ListaMesasResponse() {
        }
        
        public ListaMesasResponse(System.Data.DataTable ListaMesasResult, string xRetTexto, int xRetNumero) {
            this.ListaMesasResult = ListaMesasResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarAbertoPedidos", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarAbertoPedidosRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        public LocalizarAbertoPedidosRequest() {
        }
        
        public LocalizarAbertoPedidosRequest(string xUsuario) {
            this.xUsuario = xUsuario;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarAbertoPedidosStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarAbertoPedidosStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        public LocalizarAbertoPedidosStrRequest() {
        }
        
        public LocalizarAbertoPedidosStrRequest(string xUsuario) {
            this.xUsuario = xUsuario;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarAbertoPedidosStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarAbertoPedidosStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarAbertoPedidosStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarAbertoPedidosStrResponse() {
        }
        
        public LocalizarAbertoPedidosStrResponse(string LocalizarAbertoPedidosStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarAbertoPedidosStrResult = LocalizarAbertoPedidosStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarCep", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarCepRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xCep;
        
        public LocalizarCepRequest() {
        }
        
        public LocalizarCepRequest(string xCep) {
            this.xCep = xCep;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarClienteStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarClienteStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xDoc;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xNome;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string xEndereco;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string xTelefone;
        
        public LocalizarClienteStrRequest() {
        }
        
        public LocalizarClienteStrRequest(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone) {
            this.xUsuario = xUsuario;
            this.xDoc = xDoc;
            this.xNome = xNome;
            this.xEndereco = xEndereco;
            this.xTelefone = xTelefone;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarClienteStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarClienteStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarClienteStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarClienteStrResponse() {
        }
        
        public LocalizarClienteStrResponse(string LocalizarClienteStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarClienteStrResult = LocalizarClienteStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarClienteSyncStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarClienteSyncStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xDoc;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xNome;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string xEndereco;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string xTelefone;
        
        public LocalizarClienteSyncStrRequest() {
        }
        
        public LocalizarClienteSyncStrRequest(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone) {
            this.xUsuario = xUsuario;
            this.xDoc = xDoc;
            this.xNome = xNome;
            this.xEndereco = xEndereco;
            this.xTelefone = xTelefone;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarClienteSyncStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarClienteSyncStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarClienteSyncStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarClienteSyncStrResponse() {
        }
        
        public LocalizarClienteSyncStrResponse(string LocalizarClienteSyncStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarClienteSyncStrResult = LocalizarClienteSyncStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarIntegracoesImportadas", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarIntegracoesImportadasRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xCodigoIntegracao;
        
        public LocalizarIntegracoesImportadasRequest() {
        }
        
        public LocalizarIntegracoesImportadasRequest(string xCodigoIntegracao) {
            this.xCodigoIntegracao = xCodigoIntegracao;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarOpcoes", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarOpcoesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdItem;
        
        public LocalizarOpcoesRequest() {
        }
        
        public LocalizarOpcoesRequest(string xUsuario, int xIdItem) {
            this.xUsuario = xUsuario;
            this.xIdItem = xIdItem;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarOpcoesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarOpcoesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable LocalizarOpcoesResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarOpcoesResponse() {
        }
        
        public LocalizarOpcoesResponse(System.Data.DataTable LocalizarOpcoesResult, string xRetTexto, int xRetNumero) {
            this.LocalizarOpcoesResult = LocalizarOpcoesResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoItensOpcoes", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoItensOpcoesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdItem;
        
        public LocalizarPedidoItensOpcoesRequest() {
        }
        
        public LocalizarPedidoItensOpcoesRequest(string xUsuario, int xIdItem) {
            this.xUsuario = xUsuario;
            this.xIdItem = xIdItem;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoItensOpcoesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoItensOpcoesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable LocalizarPedidoItensOpcoesResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarPedidoItensOpcoesResponse() {
        }
        
        public LocalizarPedidoItensOpcoesResponse(System.Data.DataTable LocalizarPedidoItensOpcoesResult, string xRetTexto, int xRetNumero) {
            this.LocalizarPedidoItensOpcoesResult = LocalizarPedidoItensOpcoesResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoItensSetores", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoItensSetoresRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xSetores;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xIndProc;
        
        public LocalizarPedidoItensSetoresRequest() {
        }
        
        public LocalizarPedidoItensSetoresRequest(string xUsuario, string xSetores, int xIndProc) {
            this.xUsuario = xUsuario;
            this.xSetores = xSetores;
            this.xIndProc = xIndProc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoItensSetoresResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoItensSetoresResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable LocalizarPedidoItensSetoresResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarPedidoItensSetoresResponse() {
        }
        
        public LocalizarPedidoItensSetoresResponse(System.Data.DataTable LocalizarPedidoItensSetoresResult, string xRetTexto, int xRetNumero) {
            this.LocalizarPedidoItensSetoresResult = LocalizarPedidoItensSetoresResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoItensStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoItensStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xIndStatus;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int xIndProc;
        
        public LocalizarPedidoItensStrRequest() {
        }
        
        public LocalizarPedidoItensStrRequest(string xUsuario, int xIdPedido, int xIndStatus, int xIndProc) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
            this.xIndStatus = xIndStatus;
            this.xIndProc = xIndProc;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoItensStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoItensStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarPedidoItensStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarPedidoItensStrResponse() {
        }
        
        public LocalizarPedidoItensStrResponse(string LocalizarPedidoItensStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarPedidoItensStrResult = LocalizarPedidoItensStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        public LocalizarPedidoStrRequest() {
        }
        
        public LocalizarPedidoStrRequest(string xUsuario, int xIdPedido) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarPedidoStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarPedidoStrResponse() {
        }
        
        public LocalizarPedidoStrResponse(string LocalizarPedidoStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarPedidoStrResult = LocalizarPedidoStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoTableStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoTableStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        public LocalizarPedidoTableStrRequest() {
        }
        
        public LocalizarPedidoTableStrRequest(string xUsuario, int xIdPedido) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoTableStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarPedidoTableStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarPedidoTableStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarPedidoTableStrResponse() {
        }
        
        public LocalizarPedidoTableStrResponse(string LocalizarPedidoTableStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarPedidoTableStrResult = LocalizarPedidoTableStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoCategoriaStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoCategoriaStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xCategoria;
        
        public LocalizarProdutoCategoriaStrRequest() {
        }
        
        public LocalizarProdutoCategoriaStrRequest(string xUsuario, string xCategoria) {
            this.xUsuario = xUsuario;
            this.xCategoria = xCategoria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoCategoriaStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoCategoriaStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarProdutoCategoriaStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarProdutoCategoriaStrResponse() {
        }
        
        public LocalizarProdutoCategoriaStrResponse(string LocalizarProdutoCategoriaStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarProdutoCategoriaStrResult = LocalizarProdutoCategoriaStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoEstoque", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoEstoqueRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xCodigo;
        
        public LocalizarProdutoEstoqueRequest() {
        }
        
        public LocalizarProdutoEstoqueRequest(string xUsuario, string xCodigo) {
            this.xUsuario = xUsuario;
            this.xCodigo = xCodigo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoEstoqueResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoEstoqueResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable LocalizarProdutoEstoqueResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarProdutoEstoqueResponse() {
        }
        
        public LocalizarProdutoEstoqueResponse(System.Data.DataTable LocalizarProdutoEstoqueResult, string xRetTexto, int xRetNumero) {
            this.LocalizarProdutoEstoqueResult = LocalizarProdutoEstoqueResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProduto", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xCategoria;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xSubcategoria;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string xCodigo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string xDescricao;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string xMarca;
        
        public LocalizarProdutoRequest() {
        }
        
        public LocalizarProdutoRequest(string xUsuario, string xCategoria, string xSubcategoria, string xCodigo, string xDescricao, string xMarca) {
            this.xUsuario = xUsuario;
            this.xCategoria = xCategoria;
            this.xSubcategoria = xSubcategoria;
            this.xCodigo = xCodigo;
            this.xDescricao = xDescricao;
            this.xMarca = xMarca;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable LocalizarProdutoResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarProdutoResponse() {
        }
        
        public LocalizarProdutoResponse(System.Data.DataTable LocalizarProdutoResult, string xRetTexto, int xRetNumero) {
            this.LocalizarProdutoResult = LocalizarProdutoResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoSubCategoriaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoSubCategoriaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable LocalizarProdutoSubCategoriaResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarProdutoSubCategoriaResponse() {
        }
        
        public LocalizarProdutoSubCategoriaResponse(System.Data.DataTable LocalizarProdutoSubCategoriaResult, string xRetTexto, int xRetNumero) {
            this.LocalizarProdutoSubCategoriaResult = LocalizarProdutoSubCategoriaResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoSubCategoriaStr", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoSubCategoriaStrRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xCategoria;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xSubCategoria;
        
        public LocalizarProdutoSubCategoriaStrRequest() {
        }
        
        public LocalizarProdutoSubCategoriaStrRequest(string xUsuario, string xCategoria, string xSubCategoria) {
            this.xUsuario = xUsuario;
            this.xCategoria = xCategoria;
            this.xSubCategoria = xSubCategoria;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarProdutoSubCategoriaStrResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarProdutoSubCategoriaStrResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string LocalizarProdutoSubCategoriaStrResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarProdutoSubCategoriaStrResponse() {
        }
        
        public LocalizarProdutoSubCategoriaStrResponse(string LocalizarProdutoSubCategoriaStrResult, string xRetTexto, int xRetNumero) {
            this.LocalizarProdutoSubCategoriaStrResult = LocalizarProdutoSubCategoriaStrResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarUltimoValorProdutoCep", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarUltimoValorProdutoCepRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xCodProduto;
        
        public LocalizarUltimoValorProdutoCepRequest() {
        }
        
        public LocalizarUltimoValorProdutoCepRequest(string xUsuario, int xIdPedido, string xCodProduto) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
            this.xCodProduto = xCodProduto;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarUltimoValorProdutoCepResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarUltimoValorProdutoCepResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable LocalizarUltimoValorProdutoCepResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarUltimoValorProdutoCepResponse() {
        }
        
        public LocalizarUltimoValorProdutoCepResponse(System.Data.DataTable LocalizarUltimoValorProdutoCepResult, string xRetTexto, int xRetNumero) {
            this.LocalizarUltimoValorProdutoCepResult = LocalizarUltimoValorProdutoCepResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarUsuario", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarUsuarioRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xCodigo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xUsuarioTerm;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string xNome;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string xSenha;
        
        public LocalizarUsuarioRequest() {
        }
        
        public LocalizarUsuarioRequest(string xUsuario, int xCodigo, string xUsuarioTerm, string xNome, string xSenha) {
            this.xUsuario = xUsuario;
            this.xCodigo = xCodigo;
            this.xUsuarioTerm = xUsuarioTerm;
            this.xNome = xNome;
            this.xSenha = xSenha;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarUsuarioResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarUsuarioResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataTable LocalizarUsuarioResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarUsuarioResponse() {
        }
        
        public LocalizarUsuarioResponse(System.Data.DataTable LocalizarUsuarioResult, string xRetTexto, int xRetNumero) {
            this.LocalizarUsuarioResult = LocalizarUsuarioResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoEntregaDeletar", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoEntregaDeletarRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int xIdEntrega;
        
        public PedidoEntregaDeletarRequest() {
        }
        
        public PedidoEntregaDeletarRequest(int xIdEntrega) {
            this.xIdEntrega = xIdEntrega;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoImportar", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoImportarRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int xIdPedidoOrigem;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedidoDestino;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xCodVendedor;
        
        public PedidoImportarRequest() {
        }
        
        public PedidoImportarRequest(int xIdPedidoOrigem, int xIdPedidoDestino, string xCodVendedor) {
            this.xIdPedidoOrigem = xIdPedidoOrigem;
            this.xIdPedidoDestino = xIdPedidoDestino;
            this.xCodVendedor = xCodVendedor;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoImportarResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoImportarResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int PedidoImportarResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoImportarResponse() {
        }
        
        public PedidoImportarResponse(int PedidoImportarResult, string xRetTexto, int xRetNumero) {
            this.PedidoImportarResult = PedidoImportarResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoItensSalvarMarket", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoItensSalvarMarketRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdItem;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.Nullable<int> xIdProduto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string xCodVendedor;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string xCodigo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string xUCom;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public decimal xVOrig;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public decimal xVUnCom;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public decimal xQtde;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=10)]
        public string xInfAdic;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=11)]
        public string xDescProduto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=12)]
        public string xCategoria;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=13)]
        public string xSubcategoria;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=14)]
        public string xSetor;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=15)]
        public string xLocalizacao;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=16)]
        public string xMarketCNPJ;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=17)]
        public System.Nullable<int> xMarketTp;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=18)]
        public string xMarketLoja;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=19)]
        public string xMarketReferenciaId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=20)]
        public string xVariavelSalaoSetor;
        
        public PedidoItensSalvarMarketRequest() {
        }
        
        public PedidoItensSalvarMarketRequest(string xUsuario, int xIdItem, System.Nullable<int> xIdProduto, int xIdPedido, string xCodVendedor, string xCodigo, string xUCom, decimal xVOrig, decimal xVUnCom, decimal xQtde, string xInfAdic, string xDescProduto, string xCategoria, string xSubcategoria, string xSetor, string xLocalizacao, string xMarketCNPJ, System.Nullable<int> xMarketTp, string xMarketLoja, string xMarketReferenciaId, string xVariavelSalaoSetor) {
            this.xUsuario = xUsuario;
            this.xIdItem = xIdItem;
            this.xIdProduto = xIdProduto;
            this.xIdPedido = xIdPedido;
            this.xCodVendedor = xCodVendedor;
            this.xCodigo = xCodigo;
            this.xUCom = xUCom;
            this.xVOrig = xVOrig;
            this.xVUnCom = xVUnCom;
            this.xQtde = xQtde;
            this.xInfAdic = xInfAdic;
            this.xDescProduto = xDescProduto;
            this.xCategoria = xCategoria;
            this.xSubcategoria = xSubcategoria;
            this.xSetor = xSetor;
            this.xLocalizacao = xLocalizacao;
            this.xMarketCNPJ = xMarketCNPJ;
            this.xMarketTp = xMarketTp;
            this.xMarketLoja = xMarketLoja;
            this.xMarketReferenciaId = xMarketReferenciaId;
            this.xVariavelSalaoSetor = xVariavelSalaoSetor;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoItensSalvar", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoItensSalvarRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdItem;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.Nullable<int> xIdProduto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string xCodVendedor;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string xCodigo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string xUCom;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public decimal xVOrig;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public decimal xVUnCom;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public decimal xQtde;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=10)]
        public string xInfAdic;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=11)]
        public string xDescProduto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=12)]
        public string xCategoria;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=13)]
        public string xSubcategoria;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=14)]
        public string xSetor;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=15)]
        public string xLocalizacao;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=16)]
        public string xVariavelSalaoSetor;
        
        public PedidoItensSalvarRequest() {
        }
        
        public PedidoItensSalvarRequest(string xUsuario, int xIdItem, System.Nullable<int> xIdProduto, int xIdPedido, string xCodVendedor, string xCodigo, string xUCom, decimal xVOrig, decimal xVUnCom, decimal xQtde, string xInfAdic, string xDescProduto, string xCategoria, string xSubcategoria, string xSetor, string xLocalizacao, string xVariavelSalaoSetor) {
            this.xUsuario = xUsuario;
            this.xIdItem = xIdItem;
            this.xIdProduto = xIdProduto;
            this.xIdPedido = xIdPedido;
            this.xCodVendedor = xCodVendedor;
            this.xCodigo = xCodigo;
            this.xUCom = xUCom;
            this.xVOrig = xVOrig;
            this.xVUnCom = xVUnCom;
            this.xQtde = xQtde;
            this.xInfAdic = xInfAdic;
            this.xDescProduto = xDescProduto;
            this.xCategoria = xCategoria;
            this.xSubcategoria = xSubcategoria;
            this.xSetor = xSetor;
            this.xLocalizacao = xLocalizacao;
            this.xVariavelSalaoSetor = xVariavelSalaoSetor;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoItensSalvarResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoItensSalvarResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int PedidoItensSalvarResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoItensSalvarResponse() {
        }
        
        public PedidoItensSalvarResponse(int PedidoItensSalvarResult, string xRetTexto, int xRetNumero) {
            this.PedidoItensSalvarResult = PedidoItensSalvarResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarCliente", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarClienteRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xDoc;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string xNome;
        
        public PedidoSalvarClienteRequest() {
        }
        
        public PedidoSalvarClienteRequest(string xUsuario, int xIdPedido, string xDoc, string xNome) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
            this.xDoc = xDoc;
            this.xNome = xNome;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarClienteResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarClienteResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool PedidoSalvarClienteResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoSalvarClienteResponse() {
        }
        
        public PedidoSalvarClienteResponse(bool PedidoSalvarClienteResult, string xRetTexto, int xRetNumero) {
            this.PedidoSalvarClienteResult = PedidoSalvarClienteResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarComanda", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarComandaRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xComanda;
        
        public PedidoSalvarComandaRequest() {
        }
        
        public PedidoSalvarComandaRequest(string xUsuario, int xIdPedido, string xComanda) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
            this.xComanda = xComanda;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarComandaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarComandaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int PedidoSalvarComandaResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoSalvarComandaResponse() {
        }
        
        public PedidoSalvarComandaResponse(int PedidoSalvarComandaResult, string xRetTexto, int xRetNumero) {
            this.PedidoSalvarComandaResult = PedidoSalvarComandaResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarInfAdic", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarInfAdicRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xInfAdic;
        
        public PedidoSalvarInfAdicRequest() {
        }
        
        public PedidoSalvarInfAdicRequest(string xUsuario, int xIdPedido, string xInfAdic) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
            this.xInfAdic = xInfAdic;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarInfAdicResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarInfAdicResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool PedidoSalvarInfAdicResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoSalvarInfAdicResponse() {
        }
        
        public PedidoSalvarInfAdicResponse(bool PedidoSalvarInfAdicResult, string xRetTexto, int xRetNumero) {
            this.PedidoSalvarInfAdicResult = PedidoSalvarInfAdicResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarMesa", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarMesaRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xNroMesa;
        
        public PedidoSalvarMesaRequest() {
        }
        
        public PedidoSalvarMesaRequest(int xIdPedido, int xNroMesa) {
            this.xIdPedido = xIdPedido;
            this.xNroMesa = xNroMesa;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarMesaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarMesaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int PedidoSalvarMesaResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoSalvarMesaResponse() {
        }
        
        public PedidoSalvarMesaResponse(int PedidoSalvarMesaResult, string xRetTexto, int xRetNumero) {
            this.PedidoSalvarMesaResult = PedidoSalvarMesaResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarNroCliente", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarNroClienteRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xNroCliente;
        
        public PedidoSalvarNroClienteRequest() {
        }
        
        public PedidoSalvarNroClienteRequest(int xIdPedido, int xNroCliente) {
            this.xIdPedido = xIdPedido;
            this.xNroCliente = xNroCliente;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarNroClienteResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarNroClienteResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int PedidoSalvarNroClienteResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoSalvarNroClienteResponse() {
        }
        
        public PedidoSalvarNroClienteResponse(int PedidoSalvarNroClienteResult, string xRetTexto, int xRetNumero) {
            this.PedidoSalvarNroClienteResult = PedidoSalvarNroClienteResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvar", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xComanda;
        
        public PedidoSalvarRequest() {
        }
        
        public PedidoSalvarRequest(string xUsuario, string xComanda) {
            this.xUsuario = xUsuario;
            this.xComanda = xComanda;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int PedidoSalvarResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoSalvarResponse() {
        }
        
        public PedidoSalvarResponse(int PedidoSalvarResult, string xRetTexto, int xRetNumero) {
            this.PedidoSalvarResult = PedidoSalvarResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarV2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarV2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xComanda;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public bool xAplicGarcon;
        
        public PedidoSalvarV2Request() {
        }
        
        public PedidoSalvarV2Request(string xUsuario, string xComanda, bool xAplicGarcon) {
            this.xUsuario = xUsuario;
            this.xComanda = xComanda;
            this.xAplicGarcon = xAplicGarcon;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarV2Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarV2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int PedidoSalvarV2Result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoSalvarV2Response() {
        }
        
        public PedidoSalvarV2Response(int PedidoSalvarV2Result, string xRetTexto, int xRetNumero) {
            this.PedidoSalvarV2Result = PedidoSalvarV2Result;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RetornaEntregadores", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RetornaEntregadoresRequest {
        
        public RetornaEntregadoresRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RetornarConfiguracoes", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RetornarConfiguracoesRequest {
        
        public RetornarConfiguracoesRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RetornarConfiguracoesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RetornarConfiguracoesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool RetornarConfiguracoesResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xVersaoSync;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xMultiplicador;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int xTelaPrincipal;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string xInicialComanda;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string xCaminhoImpressora;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public int xRetNumero;
        
        public RetornarConfiguracoesResponse() {
        }
        
        public RetornarConfiguracoesResponse(bool RetornarConfiguracoesResult, int xVersaoSync, string xMultiplicador, int xTelaPrincipal, string xInicialComanda, string xCaminhoImpressora, string xRetTexto, int xRetNumero) {
            this.RetornarConfiguracoesResult = RetornarConfiguracoesResult;
            this.xVersaoSync = xVersaoSync;
            this.xMultiplicador = xMultiplicador;
            this.xTelaPrincipal = xTelaPrincipal;
            this.xInicialComanda = xInicialComanda;
            this.xCaminhoImpressora = xCaminhoImpressora;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="evPedidoImprimirPagamento", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class evPedidoImprimirPagamentoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] xBytesParametros;
        
        public evPedidoImprimirPagamentoRequest() {
        }
        
        public evPedidoImprimirPagamentoRequest(byte[] xBytesParametros) {
            this.xBytesParametros = xBytesParametros;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="evPedidoPagamento", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class evPedidoPagamentoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] xBytesParametros;
        
        public evPedidoPagamentoRequest() {
        }
        
        public evPedidoPagamentoRequest(byte[] xBytesParametros) {
            this.xBytesParametros = xBytesParametros;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retConfiguracoes", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class retConfiguracoesRequest {
        
        public retConfiguracoesRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retPedidoEntregaDados", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class retPedidoEntregaDadosRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] xBytesParametros;
        
        public retPedidoEntregaDadosRequest() {
        }
        
        public retPedidoEntregaDadosRequest(byte[] xBytesParametros) {
            this.xBytesParametros = xBytesParametros;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retPedidoPagamento", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class retPedidoPagamentoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] xBytesParametros;
        
        public retPedidoPagamentoRequest() {
        }
        
        public retPedidoPagamentoRequest(byte[] xBytesParametros) {
            this.xBytesParametros = xBytesParametros;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retPedidosDados", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class retPedidosDadosRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] xBytesParametros;
        
        public retPedidosDadosRequest() {
        }
        
        public retPedidosDadosRequest(byte[] xBytesParametros) {
            this.xBytesParametros = xBytesParametros;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retPromocoesVigentes", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class retPromocoesVigentesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] xBytesParametros;
        
        public retPromocoesVigentesRequest() {
        }
        
        public retPromocoesVigentesRequest(byte[] xBytesParametros) {
            this.xBytesParametros = xBytesParametros;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retUsuarioDados", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class retUsuarioDadosRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] xBytesParametros;
        
        public retUsuarioDadosRequest() {
        }
        
        public retUsuarioDadosRequest(byte[] xBytesParametros) {
            this.xBytesParametros = xBytesParametros;
        }
    }
    
}
