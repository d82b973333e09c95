namespace JalviVan.Ecommerce.Controls.TerminalServerConnection {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarCepResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarCepResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool LocalizarCepResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xEndereco;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xBairro;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string xMunicipio;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string xUF;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public int xCodMun;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public int xCodUF;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public int xRetNumero;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string xRetTexto;
        
        public LocalizarCepResponse() {
        }
        
        public LocalizarCepResponse(bool LocalizarCepResult, string xEndereco, string xBairro, string xMunicipio, string xUF, int xCodMun, int xCodUF, int xRetNumero, string xRetTexto) {
            this.LocalizarCepResult = LocalizarCepResult;
            this.xEndereco = xEndereco;
            this.xBairro = xBairro;
            this.xMunicipio = xMunicipio;
            this.xUF = xUF;
            this.xCodMun = xCodMun;
            this.xCodUF = xCodUF;
            this.xRetNumero = xRetNumero;
            this.xRetTexto = xRetTexto;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarTodasInformacoes", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarTodasInformacoesRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xDoc;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string xNome;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string xTelefone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string xLgr;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string xNumero;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string xComplemento;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string xCep;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public string xBairro;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=10)]
        public System.Nullable<int> cMun;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=11)]
        public string xMun;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=12)]
        public string xUf;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=13)]
        public string xInfAdic;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=14)]
        public string xReferencia;
        
        public PedidoSalvarTodasInformacoesRequest() {
        }
        
        public PedidoSalvarTodasInformacoesRequest(string xUsuario, int xIdPedido, string xDoc, string xNome, string xTelefone, string xLgr, string xNumero, string xComplemento, string xCep, string xBairro, System.Nullable<int> cMun, string xMun, string xUf, string xInfAdic, string xReferencia) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
            this.xDoc = xDoc;
            this.xNome = xNome;
            this.xTelefone = xTelefone;
            this.xLgr = xLgr;
            this.xNumero = xNumero;
            this.xComplemento = xComplemento;
            this.xCep = xCep;
            this.xBairro = xBairro;
            this.cMun = cMun;
            this.xMun = xMun;
            this.xUf = xUf;
            this.xInfAdic = xInfAdic;
            this.xReferencia = xReferencia;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarTodasInformacoesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarTodasInformacoesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool PedidoSalvarTodasInformacoesResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoSalvarTodasInformacoesResponse() {
        }
        
        public PedidoSalvarTodasInformacoesResponse(bool PedidoSalvarTodasInformacoesResult, string xRetTexto, int xRetNumero) {
            this.PedidoSalvarTodasInformacoesResult = PedidoSalvarTodasInformacoesResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarTodasInformacoesV2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarTodasInformacoesV2Request {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool xAplicGarcon;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string xDoc;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string xNome;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string xTelefone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string xLgr;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string xNumero;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public string xComplemento;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public string xCep;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=10)]
        public string xBairro;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=11)]
        public System.Nullable<int> cMun;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=12)]
        public string xMun;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=13)]
        public string xUf;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=14)]
        public string xInfAdic;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=15)]
        public string xReferencia;
        
        public PedidoSalvarTodasInformacoesV2Request() {
        }
        
        public PedidoSalvarTodasInformacoesV2Request(bool xAplicGarcon, string xUsuario, int xIdPedido, string xDoc, string xNome, string xTelefone, string xLgr, string xNumero, string xComplemento, string xCep, string xBairro, System.Nullable<int> cMun, string xMun, string xUf, string xInfAdic, string xReferencia) {
            this.xAplicGarcon = xAplicGarcon;
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
            this.xDoc = xDoc;
            this.xNome = xNome;
            this.xTelefone = xTelefone;
            this.xLgr = xLgr;
            this.xNumero = xNumero;
            this.xComplemento = xComplemento;
            this.xCep = xCep;
            this.xBairro = xBairro;
            this.cMun = cMun;
            this.xMun = xMun;
            this.xUf = xUf;
            this.xInfAdic = xInfAdic;
            this.xReferencia = xReferencia;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarTodasInformacoesV2Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarTodasInformacoesV2Response {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool PedidoSalvarTodasInformacoesV2Result;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoSalvarTodasInformacoesV2Response() {
        }
        
        public PedidoSalvarTodasInformacoesV2Response(bool PedidoSalvarTodasInformacoesV2Result, string xRetTexto, int xRetNumero) {
            this.PedidoSalvarTodasInformacoesV2Result = PedidoSalvarTodasInformacoesV2Result;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoItensOpcoesSelecionados", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoItensOpcoesSelecionadosRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdItem;
        
        public PedidoItensOpcoesSelecionadosRequest() {
        }
        
        public PedidoItensOpcoesSelecionadosRequest(string xUsuario, int xIdItem) {
            this.xUsuario = xUsuario;
            this.xIdItem = xIdItem;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoItensOpcoesSelecionadosResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoItensOpcoesSelecionadosResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string PedidoItensOpcoesSelecionadosResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoItensOpcoesSelecionadosResponse() {
        }
        
        public PedidoItensOpcoesSelecionadosResponse(string PedidoItensOpcoesSelecionadosResult, string xRetTexto, int xRetNumero) {
            this.PedidoItensOpcoesSelecionadosResult = PedidoItensOpcoesSelecionadosResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoEntregaInserir", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoEntregaInserirRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xIdReferencia;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xIndStatus;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int xTpEntrega;
        
        public PedidoEntregaInserirRequest() {
        }
        
        public PedidoEntregaInserirRequest(int xIdPedido, string xIdReferencia, int xIndStatus, int xTpEntrega) {
            this.xIdPedido = xIdPedido;
            this.xIdReferencia = xIdReferencia;
            this.xIndStatus = xIndStatus;
            this.xTpEntrega = xTpEntrega;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoEntregaInserirResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoEntregaInserirResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool PedidoEntregaInserirResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoEntregaInserirResponse() {
        }
        
        public PedidoEntregaInserirResponse(bool PedidoEntregaInserirResult, string xRetTexto, int xRetNumero) {
            this.PedidoEntregaInserirResult = PedidoEntregaInserirResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoEntregaDeletarResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoEntregaDeletarResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool PedidoEntregaDeletarResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoEntregaDeletarResponse() {
        }
        
        public PedidoEntregaDeletarResponse(bool PedidoEntregaDeletarResult, string xRetTexto, int xRetNumero) {
            this.PedidoEntregaDeletarResult = PedidoEntregaDeletarResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarEntregador", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarEntregadorRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string xUsuario;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int xIdPedido;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string xCodEntregador;
        
        public PedidoSalvarEntregadorRequest() {
        }
        
        public PedidoSalvarEntregadorRequest(string xUsuario, int xIdPedido, string xCodEntregador) {
            this.xUsuario = xUsuario;
            this.xIdPedido = xIdPedido;
            this.xCodEntregador = xCodEntregador;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSalvarEntregadorResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class PedidoSalvarEntregadorResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int PedidoSalvarEntregadorResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public PedidoSalvarEntregadorResponse() {
        }
        
        public PedidoSalvarEntregadorResponse(int PedidoSalvarEntregadorResult, string xRetTexto, int xRetNumero) {
            this.PedidoSalvarEntregadorResult = PedidoSalvarEntregadorResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarIntegracoesImportadasResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class LocalizarIntegracoesImportadasResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int LocalizarIntegracoesImportadasResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public LocalizarIntegracoesImportadasResponse() {
        }
        
        public LocalizarIntegracoesImportadasResponse(int LocalizarIntegracoesImportadasResult, string xRetTexto, int xRetNumero) {
            this.LocalizarIntegracoesImportadasResult = LocalizarIntegracoesImportadasResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retConfiguracoesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class retConfiguracoesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] retConfiguracoesResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public retConfiguracoesResponse() {
        }
        
        public retConfiguracoesResponse(byte[] retConfiguracoesResult, string xRetTexto, int xRetNumero) {
            this.retConfiguracoesResult = retConfiguracoesResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retPedidosDadosResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class retPedidosDadosResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] retPedidosDadosResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public retPedidosDadosResponse() {
        }
        
        public retPedidosDadosResponse(byte[] retPedidosDadosResult, string xRetTexto, int xRetNumero) {
            this.retPedidosDadosResult = retPedidosDadosResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="evPedidoPagamentoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class evPedidoPagamentoResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] evPedidoPagamentoResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public evPedidoPagamentoResponse() {
        }
        
        public evPedidoPagamentoResponse(byte[] evPedidoPagamentoResult, string xRetTexto, int xRetNumero) {
            this.evPedidoPagamentoResult = evPedidoPagamentoResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="retPedidoPagamentoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class retPedidoPagamentoResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] retPedidoPagamentoResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public retPedidoPagamentoResponse() {
        }
        
        public retPedidoPagamentoResponse(byte[] retPedidoPagamentoResult, string xRetTexto, int xRetNumero) {
            this.retPedidoPagamentoResult = retPedidoPagamentoResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="evPedidoImprimirPagamentoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class evPedidoImprimirPagamentoResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] evPedidoImprimirPagamentoResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string xRetTexto;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int xRetNumero;
        
        public evPedidoImprimirPagamentoResponse() {
        }
        
        public evPedidoImprimirPagamentoResponse(byte[] evPedidoImprimirPagamentoResult, string xRetTexto, int xRetNumero) {
            this.evPedidoImprimirPagamentoResult = evPedidoImprimirPagamentoResult;
            this.xRetTexto = xRetTexto;
            this.xRetNumero = xRetNumero;
        }
    }
}
