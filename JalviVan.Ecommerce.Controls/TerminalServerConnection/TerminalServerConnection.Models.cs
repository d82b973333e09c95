using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using System.ServiceModel;

namespace JalviVan.Ecommerce.Controls.TerminalServerConnection {
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSolicitaFechamentoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class PedidoSolicitaFechamentoResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public bool PedidoSolicitaFechamentoResult;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public string xRetTexto;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
    public int xRetNumero;

    public PedidoSolicitaFechamentoResponse() {
    }

    public PedidoSolicitaFechamentoResponse(bool PedidoSolicitaFechamentoResult, string xRetTexto, int xRetNumero) {
	    this.PedidoSolicitaFechamentoResult = PedidoSolicitaFechamentoResult;
	    this.xRetTexto = xRetTexto;
	    this.xRetNumero = xRetNumero;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSolicitaFechamentoClientes", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class PedidoSolicitaFechamentoClientesRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public string xUsuario;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public int xIdPedido;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
    public int xNroPessoas;
    
    public PedidoSolicitaFechamentoClientesRequest() {
    }
    
    public PedidoSolicitaFechamentoClientesRequest(string xUsuario, int xIdPedido, int xNroPessoas) {
        this.xUsuario = xUsuario;
        this.xIdPedido = xIdPedido;
        this.xNroPessoas = xNroPessoas;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="PedidoSolicitaFechamentoClientesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class PedidoSolicitaFechamentoClientesResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public bool PedidoSolicitaFechamentoClientesResult;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public string xRetTexto;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
    public int xRetNumero;
    
    public PedidoSolicitaFechamentoClientesResponse() {
    }
    
    public PedidoSolicitaFechamentoClientesResponse(bool PedidoSolicitaFechamentoClientesResult, string xRetTexto, int xRetNumero) {
        this.PedidoSolicitaFechamentoClientesResult = PedidoSolicitaFechamentoClientesResult;
        this.xRetTexto = xRetTexto;
        this.xRetNumero = xRetNumero;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="PedidoRetXml", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class PedidoRetXmlRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public string xUsuario;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public int xIdPedido;
    
    public PedidoRetXmlRequest() {
    }
    
    public PedidoRetXmlRequest(string xUsuario, int xIdPedido) {
        this.xUsuario = xUsuario;
        this.xIdPedido = xIdPedido;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="PedidoRetXmlResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class PedidoRetXmlResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public string PedidoRetXmlResult;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public string xRetTexto;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
    public int xRetNumero;
    
    public PedidoRetXmlResponse() {
    }
    
    public PedidoRetXmlResponse(string PedidoRetXmlResult, string xRetTexto, int xRetNumero) {
        this.PedidoRetXmlResult = PedidoRetXmlResult;
        this.xRetTexto = xRetTexto;
        this.xRetNumero = xRetNumero;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="PedidoItensOpcoesSalvar", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class PedidoItensOpcoesSalvarRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public string xUsuario;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public int xIdItem;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
    public string xDescOpcao;

    public PedidoItensOpcoesSalvarRequest() {
    }

    public PedidoItensOpcoesSalvarRequest(string xUsuario, int xIdItem, string xDescOpcao) {
	    this.xUsuario = xUsuario;
	    this.xIdItem = xIdItem;
	    this.xDescOpcao = xDescOpcao;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="PedidoItensOpcoesSalvarResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class PedidoItensOpcoesSalvarResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public int PedidoItensOpcoesSalvarResult;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public string xRetTexto;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
    public int xRetNumero;
    
    public PedidoItensOpcoesSalvarResponse() {
    }
    
    public PedidoItensOpcoesSalvarResponse(int PedidoItensOpcoesSalvarResult, string xRetTexto, int xRetNumero) {
        this.PedidoItensOpcoesSalvarResult = PedidoItensOpcoesSalvarResult;
        this.xRetTexto = xRetTexto;
        this.xRetNumero = xRetNumero;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="PedidoItensOpcoesCancelar", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class PedidoItensOpcoesCancelarRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public string xUsuario;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public int xIdOpcao;

    public PedidoItensOpcoesCancelarRequest() {
    }

    public PedidoItensOpcoesCancelarRequest(string xUsuario, int xIdOpcao) {
	    this.xUsuario = xUsuario;
	    this.xIdOpcao = xIdOpcao;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="PedidoItensOpcoesCancelarResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class PedidoItensOpcoesCancelarResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public bool PedidoItensOpcoesCancelarResult;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public string xRetTexto;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
    public int xRetNumero;
    
    public PedidoItensOpcoesCancelarResponse() {
    }
    
    public PedidoItensOpcoesCancelarResponse(bool PedidoItensOpcoesCancelarResult, string xRetTexto, int xRetNumero) {
        this.PedidoItensOpcoesCancelarResult = PedidoItensOpcoesCancelarResult;
        this.xRetTexto = xRetTexto;
        this.xRetNumero = xRetNumero;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="EvPedidoImprimir", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class EvPedidoImprimirRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public string xUsuario;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public int xIdPedido;
        
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
    public string xCaminhoImpressora;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
    public bool xCobrarCouvertGarcon;
    
    public EvPedidoImprimirRequest() {
    }
    
    public EvPedidoImprimirRequest(string xUsuario, int xIdPedido, string xCaminhoImpressora, bool xCobrarCouvertGarcon) {
        this.xUsuario = xUsuario;
        this.xIdPedido = xIdPedido;
        this.xCaminhoImpressora = xCaminhoImpressora;
        this.xCobrarCouvertGarcon = xCobrarCouvertGarcon;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="EvPedidoImprimirResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class EvPedidoImprimirResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public bool EvPedidoImprimirResult;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public string xRetTexto;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
    public int xRetNumero;
    
    public EvPedidoImprimirResponse() {
    }
    
    public EvPedidoImprimirResponse(bool EvPedidoImprimirResult, string xRetTexto, int xRetNumero) {
        this.EvPedidoImprimirResult = EvPedidoImprimirResult;
        this.xRetTexto = xRetTexto;
        this.xRetNumero = xRetNumero;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="EvPedidoImprimirV2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class EvPedidoImprimirV2Request {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public string xUsuario;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public int xIdPedido;
        
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
    public string xCaminhoImpressora;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
    public bool xCobrarCouvertGarcon;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
    public string xTpImpressao;
    
    public EvPedidoImprimirV2Request() {
    }
    
    public EvPedidoImprimirV2Request(string xUsuario, int xIdPedido, string xCaminhoImpressora, bool xCobrarCouvertGarcon, string xTpImpressao) {
        this.xUsuario = xUsuario;
        this.xIdPedido = xIdPedido;
        this.xCaminhoImpressora = xCaminhoImpressora;
        this.xCobrarCouvertGarcon = xCobrarCouvertGarcon;
        this.xTpImpressao = xTpImpressao;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="EvPedidoImprimirV2Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class EvPedidoImprimirV2Response {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public bool EvPedidoImprimirV2Result;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public string xRetTexto;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
    public int xRetNumero;
    
    public EvPedidoImprimirV2Response() {
    }
    
    public EvPedidoImprimirV2Response(bool EvPedidoImprimirV2Result, string xRetTexto, int xRetNumero) {
        this.EvPedidoImprimirV2Result = EvPedidoImprimirV2Result;
        this.xRetTexto = xRetTexto;
        this.xRetNumero = xRetNumero;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="retPedidoImprimir", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class retPedidoImprimirRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public string xUsuario;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public int xIdPedido;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
    public int xQuantidadeDeColunas;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
    public bool xCobrarCouvertGarcon;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
    public string tpImpressao;
    
    public retPedidoImprimirRequest() {
    }
    
    public retPedidoImprimirRequest(string xUsuario, int xIdPedido, int xQuantidadeDeColunas, bool xCobrarCouvertGarcon, string tpImpressao) {
        this.xUsuario = xUsuario;
        this.xIdPedido = xIdPedido;
        this.xQuantidadeDeColunas = xQuantidadeDeColunas;
        this.xCobrarCouvertGarcon = xCobrarCouvertGarcon;
        this.tpImpressao = tpImpressao;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="retPedidoImprimirResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class retPedidoImprimirResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public string retPedidoImprimirResult;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public string xRetTexto;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
    public int xRetNumero;
    
    public retPedidoImprimirResponse() {
    }
    
    public retPedidoImprimirResponse(string retPedidoImprimirResult, string xRetTexto, int xRetNumero) {
        this.retPedidoImprimirResult = retPedidoImprimirResult;
        this.xRetTexto = xRetTexto;
        this.xRetNumero = xRetNumero;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="TrataDados", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class TrataDadosRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public string xUsuario;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public string xTexto;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
    public int xIdPedido;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
    public string xVariavelSalaoSetor;
    
    public TrataDadosRequest() {
    }
    
    public TrataDadosRequest(string xUsuario, string xTexto, int xIdPedido, string xVariavelSalaoSetor) {
        this.xUsuario = xUsuario;
        this.xTexto = xTexto;
        this.xIdPedido = xIdPedido;
        this.xVariavelSalaoSetor = xVariavelSalaoSetor;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="TrataDadosResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class TrataDadosResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public int TrataDadosResult;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public string xRetTexto;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
    public int xRetNumero;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
    public decimal xVUnCom;
    
    public TrataDadosResponse() {
    }
    
    public TrataDadosResponse(int TrataDadosResult, string xRetTexto, int xRetNumero, decimal xVUnCom) {
        this.TrataDadosResult = TrataDadosResult;
        this.xRetTexto = xRetTexto;
        this.xRetNumero = xRetNumero;
        this.xVUnCom = xVUnCom;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="TrataDadosV2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class TrataDadosV2Request {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public string xUsuario;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public string xTexto;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
    public int xIdPedido;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
    public bool xAplicGarcon;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
    public bool xAplicaCouvert;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
    public string xVariavelSalaoSetor;
    
    public TrataDadosV2Request() {
    }
    
    public TrataDadosV2Request(string xUsuario, string xTexto, int xIdPedido, bool xAplicGarcon, bool xAplicaCouvert, string xVariavelSalaoSetor) {
        this.xUsuario = xUsuario;
        this.xTexto = xTexto;
        this.xIdPedido = xIdPedido;
        this.xAplicGarcon = xAplicGarcon;
        this.xAplicaCouvert = xAplicaCouvert;
        this.xVariavelSalaoSetor = xVariavelSalaoSetor;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="TrataDadosV2Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class TrataDadosV2Response {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public int TrataDadosV2Result;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public string xRetTexto;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
    public int xRetNumero;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
    public decimal xVUnCom;
    
    public TrataDadosV2Response() {
    }
    
    public TrataDadosV2Response(int TrataDadosV2Result, string xRetTexto, int xRetNumero, decimal xVUnCom) {
        this.TrataDadosV2Result = TrataDadosV2Result;
        this.xRetTexto = xRetTexto;
        this.xRetNumero = xRetNumero;
        this.xVUnCom = xVUnCom;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="AlterarServico", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class AlterarServicoRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public string xUsuario;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public int xIdPedido;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
    public bool xAplicGarcon;
    
    public AlterarServicoRequest() {
    }
    
    public AlterarServicoRequest(string xUsuario, int xIdPedido, bool xAplicGarcon) {
        this.xUsuario = xUsuario;
        this.xIdPedido = xIdPedido;
        this.xAplicGarcon = xAplicGarcon;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="AlterarServicoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class AlterarServicoResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public int AlterarServicoResult;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public string xRetTexto;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
    public int xRetNumero;
    
    public AlterarServicoResponse() {
    }
    
    public AlterarServicoResponse(int AlterarServicoResult, string xRetTexto, int xRetNumero) {
        this.AlterarServicoResult = AlterarServicoResult;
        this.xRetTexto = xRetTexto;
        this.xRetNumero = xRetNumero;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="AlterarCouvert", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class AlterarCouvertRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public string xUsuario;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public int xIdPedido;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
    public bool xAplicCouvert;
    
    public AlterarCouvertRequest() {
    }
    
    public AlterarCouvertRequest(string xUsuario, int xIdPedido, bool xAplicCouvert) {
        this.xUsuario = xUsuario;
        this.xIdPedido = xIdPedido;
        this.xAplicCouvert = xAplicCouvert;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="AlterarCouvertResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class AlterarCouvertResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public int AlterarCouvertResult;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public string xRetTexto;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
    public int xRetNumero;
    
    public AlterarCouvertResponse() {
    }
    
    public AlterarCouvertResponse(int AlterarCouvertResult, string xRetTexto, int xRetNumero) {
        this.AlterarCouvertResult = AlterarCouvertResult;
        this.xRetTexto = xRetTexto;
        this.xRetNumero = xRetNumero;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoComanda", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class LocalizarPedidoComandaRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public string xUsuario;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public string xPedidoComanda;
    
    public LocalizarPedidoComandaRequest() {
    }
    
    public LocalizarPedidoComandaRequest(string xUsuario, string xPedidoComanda) {
        this.xUsuario = xUsuario;
        this.xPedidoComanda = xPedidoComanda;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoComandaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class LocalizarPedidoComandaResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public int LocalizarPedidoComandaResult;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public bool xNovoPedido;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
    public string xRetTexto;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
    public int xRetNumero;
    
    public LocalizarPedidoComandaResponse() {
    }
    
    public LocalizarPedidoComandaResponse(int LocalizarPedidoComandaResult, bool xNovoPedido, string xRetTexto, int xRetNumero) {
        this.LocalizarPedidoComandaResult = LocalizarPedidoComandaResult;
        this.xNovoPedido = xNovoPedido;
        this.xRetTexto = xRetTexto;
        this.xRetNumero = xRetNumero;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoComandaAberta", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class LocalizarPedidoComandaAbertaRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public string xUsuario;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public string xPedidoComanda;
    
    public LocalizarPedidoComandaAbertaRequest() {
    }
    
    public LocalizarPedidoComandaAbertaRequest(string xUsuario, string xPedidoComanda) {
        this.xUsuario = xUsuario;
        this.xPedidoComanda = xPedidoComanda;
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="LocalizarPedidoComandaAbertaResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
public class LocalizarPedidoComandaAbertaResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
    public int LocalizarPedidoComandaAbertaResult;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
    public string xRetTexto;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
    public int xRetNumero;
    
    public LocalizarPedidoComandaAbertaResponse() {
    }

    public LocalizarPedidoComandaAbertaResponse(int LocalizarPedidoComandaAbertaResult, string xRetTexto, int xRetNumero) {
	    this.LocalizarPedidoComandaAbertaResult = LocalizarPedidoComandaAbertaResult;
	    this.xRetTexto = xRetTexto;
	    this.xRetNumero = xRetNumero;
    }
}

}
