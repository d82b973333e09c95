/*
 * Declares the terminal's WCF service contract: every member carries [OperationContract], so each
 * is a remote operation whose name and parameter names and order form its messages, and renaming
 * any of them changes what clients must send. Every operation except RetornaStatusServico hands
 * back an xRetTexto/xRetNumero pair as out parameters, which travel in the reply with the return
 * value. Results are int, bool, string, Byte[] or DataTable; many Localizar operations have an Str
 * twin with identical parameters returning a String. Variants named V2 and V3 add parameters while
 * the earlier operation stays declared beside them.
 */
using System;
using System.ServiceModel;

namespace TelriZo.TerminalServer.Classe.servicos
{
    /// <summary>
    /// Interface dos Serviços do Terminal Eletrônico.
    /// </summary>
    [ServiceContract]
    public interface ITerminal
    {
        //Configuracoes

        #region RetornaStatusServico()
        [OperationContract]
        int RetornaStatusServico();
        #endregion

        #region LimparDadosBancoSync
        /// <summary>
        /// Takes xSenhaWs as its only input; unlike most operations its out parameters list
        /// xRetNumero before xRetTexto, so positional callers must follow this order.
        /// </summary>
        [OperationContract]
        bool LimparDadosBancoSync(string xSenhaWs, out int xRetNumero, out string xRetTexto);
        #endregion

        #region RetornarConfiguracoes
        /// <summary>
        /// Has no inputs; the bool result, the five values from xVersaoSync to xCaminhoImpressora
        /// and the xRetTexto/xRetNumero pair all arrive together in one reply.
        /// </summary>
        [OperationContract]
        bool RetornarConfiguracoes(out int xVersaoSync, out string xMultiplicador, out int xTelaPrincipal, out string xInicialComanda, out string xCaminhoImpressora, out string xRetTexto, out int xRetNumero);
        #endregion

        //Crud
        #region PedidoSalvar(...)
        [OperationContract]
        int PedidoSalvar(string xUsuario, string xComanda, out string xRetTexto, out int xRetNumero);
        #endregion

        #region PedidoSalvarV2(...)
        /// <summary>
        /// Takes PedidoSalvar's parameters plus xAplicGarcon after xComanda; PedidoSalvar stays
        /// declared, so its message remains available to clients built against it.
        /// </summary>
        [OperationContract]
        int PedidoSalvarV2(string xUsuario, string xComanda, bool xAplicGarcon, out string xRetTexto, out int xRetNumero);
        #endregion

        #region PedidoSalvarMesa
        /// <summary>
        /// Keyed by xIdPedido with no xUsuario argument, unlike most Pedido operations that take
        /// the user first.
        /// </summary>
        [OperationContract]
        int PedidoSalvarMesa(int xIdPedido, int xNroMesa, out string xRetTexto, out int xRetNumero);
        #endregion

        #region PedidoSalvarNroCliente
        /// <summary>
        /// Same shape as PedidoSalvarMesa, with an int xNroCliente in place of xNroMesa.
        /// </summary>
        [OperationContract]
        int PedidoSalvarNroCliente(int xIdPedido, int xNroCliente, out string xRetTexto, out int xRetNumero);
        #endregion

        #region PedidoImportar(...)
        /// <summary>
        /// Takes two int order ids, origin then destination; since both are int, swapping them
        /// compiles without error but reverses their roles.
        /// </summary>
        [OperationContract]
        int PedidoImportar(int xIdPedidoOrigem, int xIdPedidoDestino, string xCodVendedor, out string xRetTexto, out int xRetNumero);
        #endregion

        #region PedidoSalvarComanda(...)
        /// <summary>
        /// Takes xIdPedido alongside xComanda, whereas PedidoSalvar takes only the user and the
        /// comanda string.
        /// </summary>
        [OperationContract]
        int PedidoSalvarComanda(string xUsuario, int xIdPedido, string xComanda, out string xRetTexto, out int xRetNumero);
        #endregion

        #region PedidoSalvarCliente(...)
        /// <summary>
        /// Takes xDoc and xNome for order xIdPedido; PedidoSalvarTodasInformacoes accepts these two
        /// plus many more fields in one call.
        /// </summary>
        [OperationContract]
        bool PedidoSalvarCliente(string xUsuario, int xIdPedido, string xDoc, string xNome, out string xRetTexto, out int xRetNumero);
        #endregion

        #region PedidoSalvarInfAdic(...)
        /// <summary>
        /// Carries a single xInfAdic string for xIdPedido; the same field name also appears in
        /// PedidoSalvarTodasInformacoes and PedidoItensSalvar.
        /// </summary>
        [OperationContract]
        bool PedidoSalvarInfAdic(string xUsuario, int xIdPedido, string xInfAdic, out string xRetTexto, out int xRetNumero);
        #endregion

        #region PedidoItensSalvar(...)
        /// <summary>
        /// xIdProduto is int?, so a client may send null for it; xVOrig, xVUnCom and xQtde are
        /// decimals, which WCF serializes as exact decimal values rather than floating point.
        /// </summary>
        [OperationContract]
        int PedidoItensSalvar(string xUsuario, int xIdItem, int? xIdProduto, int xIdPedido, string xCodVendedor, string xCodigo, string xUCom, decimal xVOrig, decimal xVUnCom, decimal xQtde,
            string xInfAdic, string xDescProduto, string xCategoria, string xSubcategoria, string xSetor, string xLocalizacao,
            string xVariavelSalaoSetor, out string xRetTexto, out int xRetNumero);

        /// <summary>
        /// Takes PedidoItensSalvar's parameters through xLocalizacao, then four xMarket values with
        /// xMarketTp nullable, before the shared trailing xVariavelSalaoSetor and out pair.
        /// </summary>
        [OperationContract]
        int PedidoItensSalvarMarket(string xUsuario, int xIdItem, int? xIdProduto, int xIdPedido, string xCodVendedor, string xCodigo, string xUCom, decimal xVOrig, decimal xVUnCom, decimal xQtde,
            string xInfAdic, string xDescProduto, string xCategoria, string xSubcategoria, string xSetor, string xLocalizacao, string xMarketCNPJ,
            int? xMarketTp, string xMarketLoja, string xMarketReferenciaId, string xVariavelSalaoSetor, out string xRetTexto, out int xRetNumero);
        #endregion

        #region PedidoItensProcessoInicial(...)
        /// <summary>
        /// Keyed by xIdPedido, while PedidoItensProcesso below takes a single xIdItem together with
        /// an xIndProc value.
        /// </summary>
        [OperationContract]
        bool PedidoItensProcessoInicial(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero);
        #endregion

        #region PedidoItensProcesso(...)
        /// <summary>
        /// xIndProc is a plain int; the contract itself sets no range for it, so any int reaches
        /// the service as sent.
        /// </summary>
        [OperationContract]
        bool PedidoItensProcesso(string xUsuario, int xIdItem, int xIndProc, out string xRetTexto, out int xRetNumero);
        #endregion

        #region PedidoTransferir(...)
        /// <summary>
        /// The origin is an int order id while the destination is a comanda string, so the two
        /// sides are identified in different ways.
        /// </summary>
        [OperationContract]
        int PedidoTransferir(string xUsuario, int xIdPedidoOrigem, string xComandaDestino, out string xRetTexto, out int xRetNumero);
        #endregion

        #region PedidoTransferirItem(...)
        /// <summary>
        /// Same shape as PedidoTransferir but the origin is an item id; it carries no quantity,
        /// which PedidoTransferirItemV2 adds.
        /// </summary>
        [OperationContract]
        int PedidoTransferirItem(string xUsuario, int xIdItemOrigem, string xComandaDestino, out string xRetTexto, out int xRetNumero);
        #endregion
        #region PedidoTransferirItemV2(...)
        /// <summary>
        /// Adds decimal xQtde between the item id and the destination; PedidoTransferirItem remains
        /// for clients that send no quantity.
        /// </summary>
        [OperationContract]
        int PedidoTransferirItemV2(string xUsuario, int xIdItemOrigem, decimal xQtde, string xComandaDestino, out string xRetTexto, out int xRetNumero);
        #endregion


        #region PedidoProcesso(...)
        /// <summary>
        /// Takes xNroPedido, not xIdPedido as its siblings do; the parameter name is part of the
        /// message, so renaming it would change the contract.
        /// </summary>
        [OperationContract]
        bool PedidoProcesso(string xUsuario, int xNroPedido, int xIndProc, out string xRetTexto, out int xRetNumero);
        #endregion

        #region PedidoLocalizarItem(...)
        /// <summary>
        /// Takes xIdPedido plus an xCodigo string and returns an int, unlike the
        /// DataTable-returning Localizar operations.
        /// </summary>
        [OperationContract]
        int PedidoLocalizarItem(string xUsuario, int xIdPedido, string xCodigo, out string xRetTexto, out int xRetNumero);
        #endregion

        #region PedidoItensCancelar(...)
        /// <summary>
        /// Takes only the item id; PedidoItensCancelarParcial below adds a decimal xQCom.
        /// </summary>
        [OperationContract]
        bool PedidoItensCancelar(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero);
        #endregion

        #region PedidoItensCancelarParcial(...)
        /// <summary>
        /// xQCom is decimal, the same type as xQtde in PedidoItensSalvar, so fractional quantities
        /// keep their exact value on the wire.
        /// </summary>
        [OperationContract]
        bool PedidoItensCancelarParcial(string xUsuario, int xIdItem, decimal xQCom, out string xRetTexto, out int xRetNumero);
        #endregion


        #region PedidoBloquear(...)
        /// <summary>
        /// Same parameter shape as PedidoCancelar, PedidoConfirmar, PedidoReabrir,
        /// PedidoReabrirPDV, PedidoSolicitaFechamento and PedidoItensProcessoInicial: user,
        /// xIdPedido, then the out pair.
        /// </summary>
        [OperationContract]
        bool PedidoBloquear(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero);
        #endregion

        #region PedidoCancelar(...)
        /// <summary>
        /// Takes an order id; PedidoItensCancelar is the item-id counterpart with the same result
        /// type.
        /// </summary>
        [OperationContract]
        bool PedidoCancelar(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero);
        #endregion
        #region PedidoConfirmar(...)
        /// <summary>
        /// Shares an identical signature with its neighbours, which WCF allows only because each
        /// has its own operation name; operations are told apart by name, not by parameters.
        /// </summary>
        [OperationContract]
        bool PedidoConfirmar(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero);
        #endregion
        #region PedidoReabrir(...)
        /// <summary>
        /// PedidoReabrir and PedidoReabrirPDV below have identical signatures, so only the
        /// operation a client calls separates the two messages.
        /// </summary>
        [OperationContract]
        bool PedidoReabrir(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero);
        #endregion
        #region PedidoReabrirPDV(...)
        /// <summary>
        /// Identical in signature to PedidoReabrir; a client must call this name explicitly to
        /// reach it.
        /// </summary>
        [OperationContract]
        bool PedidoReabrirPDV(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero);
        #endregion

        #region PedidoSolicitaFechamento
        /// <summary>
        /// The variant that also carries an xNroPessoas count is PedidoSolicitaFechamentoClientes
        /// below.
        /// </summary>
        [OperationContract]
        bool PedidoSolicitaFechamento(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero);
        #endregion

        #region PedidoSolicitaFechamentoClientes(...)
        /// <summary>
        /// xNroPessoas is a plain int; the contract does not keep it positive, so zero or negative
        /// values reach the service as sent.
        /// </summary>
        [OperationContract]
        bool PedidoSolicitaFechamentoClientes(string xUsuario, int xIdPedido, int xNroPessoas, out string xRetTexto, out int xRetNumero);
        #endregion

        #region PedidoRetXml(...)
        /// <summary>
        /// Returns its payload as a string, with the xRetTexto/xRetNumero pair beside it in the
        /// same reply, so callers should read both.
        /// </summary>
        [OperationContract]
        string PedidoRetXml(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero);
        #endregion

        #region PedidoItensOpcoesSalvar(...)
        /// <summary>
        /// Takes an item id plus xDescOpcao and returns an int; the cancel counterpart below is
        /// keyed by xIdOpcao, not by the item.
        /// </summary>
        [OperationContract]
        int PedidoItensOpcoesSalvar(string xUsuario, int xIdItem, string xDescOpcao, out string xRetTexto, out int xRetNumero);
        #endregion

        #region PedidoItensOpcoesCancelar(...)
        /// <summary>
        /// Keyed by xIdOpcao, so a client needs that id rather than the item id to reach this
        /// operation.
        /// </summary>
        [OperationContract]
        bool PedidoItensOpcoesCancelar(string xUsuario, int xIdOpcao, out string xRetTexto, out int xRetNumero);
        #endregion

        #region EvPedidoImprimir(...)

        /// <summary>
        /// xCaminhoImpressora is passed by the caller on every call; RetornarConfiguracoes also
        /// sends out an xCaminhoImpressora, so a client can pass that value back here.
        /// </summary>
        [OperationContract]
        bool EvPedidoImprimir(string xUsuario, int xIdPedido, string xCaminhoImpressora, bool xCobrarCouvertGarcon, out string xRetTexto, out int xRetNumero);
       
        #endregion

        #region EvPedidoImprimirV2(...)

        /// <summary>
        /// Adds a string xTpImpressao after xCobrarCouvertGarcon; being a string, any text is
        /// accepted at the contract level.
        /// </summary>
        [OperationContract]
        bool EvPedidoImprimirV2(string xUsuario, int xIdPedido, string xCaminhoImpressora, bool xCobrarCouvertGarcon, string xTpImpressao, out string xRetTexto, out int xRetNumero);

        #endregion

        //Metódos auxiliares
        #region retPedidoImprimir(...)
        [OperationContract]
        string retPedidoImprimir(string xUsuario, int xIdPedido, int xQuantidadeDeColunas, bool xCobrarCouvertGarcon, out string xRetTexto, out int xRetNumero, string tpImpressao = "");
        #endregion

        #region TrataDados
        /// <summary>
        /// Has three out values, xRetTexto, xRetNumero and a decimal xVUnCom, all returned with the
        /// int result in one reply.
        /// </summary>
        [OperationContract]
        int TrataDados(string xUsuario, string xTexto, int xIdPedido, string xVariavelSalaoSetor, out string xRetTexto, out int xRetNumero, out decimal xVUnCom);
        #endregion

        #region TrataDadosV2
        /// <summary>
        /// Adds xAplicGarcon and xAplicaCouvert between xIdPedido and xVariavelSalaoSetor;
        /// otherwise matches TrataDados, including the xVUnCom out value.
        /// </summary>
        [OperationContract]
        int TrataDadosV2(string xUsuario, string xTexto, int xIdPedido, bool xAplicGarcon, bool xAplicaCouvert, string xVariavelSalaoSetor, out string xRetTexto, out int xRetNumero, out decimal xVUnCom);
        #endregion

        #region AlterarServico(...)
        /// <summary>
        /// Takes the same flag name, xAplicGarcon, used by PedidoSalvarV2 and TrataDadosV2, here
        /// for an existing order id.
        /// </summary>
        [OperationContract]
        int AlterarServico(string xUsuario, int xIdPedido, bool xAplicGarcon, out string xRetTexto, out int xRetNumero);
        #endregion

        #region AlterarCouvert(...)
        /// <summary>
        /// Its flag is xAplicCouvert, while TrataDadosV2 spells the similar flag xAplicaCouvert;
        /// parameter names are part of each message, so neither can be renamed without changing the
        /// contract.
        /// </summary>
        [OperationContract]
        int AlterarCouvert(string xUsuario, int xIdPedido, bool xAplicCouvert, out string xRetTexto, out int xRetNumero);
        #endregion
  
        #region LocalizarPedidoComanda(...)
        /// <summary>
        /// Returns an out bool xNovoPedido together with the int result in a single reply;
        /// LocalizarPedidoComandaAberta below has no such flag.
        /// </summary>
        [OperationContract]
        int LocalizarPedidoComanda(string xUsuario, string xPedidoComanda, out bool xNovoPedido, out string xRetTexto, out int xRetNumero);       
        #endregion

        #region LocalizarPedidoComandaAberta(...)
        /// <summary>
        /// Same inputs as LocalizarPedidoComanda but without the xNovoPedido out value.
        /// </summary>
        [OperationContract]
        int LocalizarPedidoComandaAberta(string xUsuario, string xPedidoComanda, out string xRetTexto, out int xRetNumero);
        #endregion

        #region LocalizarCep(...)
        /// <summary>
        /// Has seven out values before the pair and, like LimparDadosBancoSync, lists xRetNumero
        /// before xRetTexto; xCodMun and xCodUF come back as int.
        /// </summary>
        [OperationContract]
        bool LocalizarCep(string xCep, out string xEndereco, out string xBairro, out string xMunicipio, out string xUF, out int xCodMun, out int xCodUF, out int xRetNumero, out string xRetTexto);
        #endregion

        #region PedidoSalvarTodasInformacoes(...)
        /// <summary>
        /// cMun is int?, so a client can leave it null while the other fields are strings; the V2
        /// and V3 variants below extend this signature.
        /// </summary>
        [OperationContract]
        bool PedidoSalvarTodasInformacoes(string xUsuario, int xIdPedido, string xDoc, string xNome, string xTelefone, string xLgr, string xNumero, string xComplemento, string xCep, string xBairro, int? cMun,
                                          string xMun, string xUf, string xInfAdic,string xReferencia, out string xRetTexto, out int xRetNumero);
        #endregion
        #region PedidoSalvarTodasInformacoesV2(...)
        /// <summary>
        /// Puts xAplicGarcon first, ahead of xUsuario, whereas PedidoSalvarV2 places the same flag
        /// after xComanda; positional callers must follow each order.
        /// </summary>
        [OperationContract]
        bool PedidoSalvarTodasInformacoesV2(bool xAplicGarcon, string xUsuario, int xIdPedido, string xDoc, string xNome, string xTelefone, string xLgr, string xNumero, string xComplemento, string xCep, string xBairro, int? cMun,
                                          string xMun, string xUf, string xInfAdic, string xReferencia, out string xRetTexto, out int xRetNumero);
        #endregion
        #region PedidoSalvarTodasInformacoesV3(...)
        /// <summary>
        /// Same as V2 with a string xIe inserted after xReferencia and before the out pair.
        /// </summary>
        [OperationContract]
        bool PedidoSalvarTodasInformacoesV3(bool xAplicGarcon, string xUsuario, int xIdPedido, string xDoc, string xNome, string xTelefone, string xLgr, string xNumero, string xComplemento, string xCep, string xBairro, int? cMun,
                                          string xMun, string xUf, string xInfAdic, string xReferencia, string xIe, out string xRetTexto, out int xRetNumero);
        #endregion

        #region PedidoItensOpcoesSelecionados(...)
        /// <summary>
        /// Returns a string for an item id, where LocalizarPedidoItensOpcoes returns a DataTable
        /// for the same kind of argument.
        /// </summary>
        [OperationContract]
        string PedidoItensOpcoesSelecionados(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero);
        #endregion

        //PedidoEntrega
        #region PedidoEntregaInserir(...)
        [OperationContract]
        bool PedidoEntregaInserir(int xIdPedido, string xIdReferencia, int xIndStatus, int xTpEntrega, out string xRetTexto, out int xRetNumero);
        #endregion

        #region PedidoEntregaDeletar(...)
        /// <summary>
        /// Keyed by xIdEntrega, a different id from the xIdPedido that PedidoEntregaInserir takes,
        /// and it has no user parameter.
        /// </summary>
        [OperationContract]
        bool PedidoEntregaDeletar(int xIdEntrega, out string xRetTexto, out int xRetNumero);
        #endregion
        ///////////// ENTREGADOR /////////////
        #region PedidoSalvarEntregador(...)
        [OperationContract]
        int PedidoSalvarEntregador(string xUsuario, int xIdPedido, string xCodEntregador, out string xRetTexto, out int xRetNumero);
        #endregion

        #region LocalizarIntegracoesImportadas(...)
        /// <summary>
        /// Takes only an xCodigoIntegracao string and returns an int; no user name is passed.
        /// </summary>
        [OperationContract]
        int LocalizarIntegracoesImportadas(string xCodigoIntegracao,out string xRetTexto, out int xRetNumero);
        #endregion

        //Buscas
        #region retConfiguracoes
        [OperationContract]
        Byte[] retConfiguracoes(out string xRetTexto, out int xRetNumero);
        #endregion

        #region retPedidosDados
        /// <summary>
        /// Input and output are raw Byte[] buffers, sent as base64 in XML messages; their layout is
        /// agreed between the two ends, not described by this contract.
        /// </summary>
        [OperationContract]
        Byte[] retPedidosDados(Byte[] xBytesParametros, out string xRetTexto, out int xRetNumero);
        #endregion

        #region evPedidoPagamento(...)
        /// <summary>
        /// Same Byte[]-in, Byte[]-out shape as retPedidosDados; the contract cannot check buffer
        /// contents, so any bytes reach the implementation as sent.
        /// </summary>
        [OperationContract]
        Byte[] evPedidoPagamento(Byte[] xBytesParametros, out string xRetTexto, out int xRetNumero);
        #endregion

        #region retPedidoPagamento(...)
        /// <summary>
        /// Shares the byte-buffer shape; only the operation name distinguishes it from
        /// evPedidoPagamento.
        /// </summary>
        [OperationContract]
        Byte[] retPedidoPagamento(Byte[] xBytesParametros, out string xRetTexto, out int xRetNumero);
        #endregion

        #region evPedidoImprimirPagamento(...)

        /// <summary>
        /// Byte-buffer operation returning Byte[], where EvPedidoImprimir returns a bool.
        /// </summary>
        [OperationContract]
        Byte[] evPedidoImprimirPagamento(Byte[] xBytesParametros, out string xRetTexto, out int xRetNumero);
        #endregion

        #region retUsuarioDados
        /// <summary>
        /// Byte-buffer operation; LocalizarUsuario takes typed arguments such as xSenha instead of
        /// a buffer.
        /// </summary>
        [OperationContract]
        Byte[] retUsuarioDados(Byte[] xBytesParametros, out string xRetTexto, out int xRetNumero);
        #endregion

        #region retPedidoEntregaDados
        /// <summary>
        /// Byte-buffer operation; retPedidoEntregaDadosXml near the end takes typed arguments and
        /// returns a String.
        /// </summary>
        [OperationContract]
        Byte[] retPedidoEntregaDados(Byte[] xBytesParametros, out string xRetTexto, out int xRetNumero);
        #endregion
        
        #region retPromocoes
        /// <summary>
        /// Its region is titled retPromocoes while the operation is named retPromocoesVigentes;
        /// clients call it by the latter.
        /// </summary>
        [OperationContract]
        Byte[] retPromocoesVigentes(Byte[] xBytesParametros, out string xRetTexto, out int xRetNumero);
        #endregion
        ///////////// ENTREGADOR /////////////
        #region retornaEntregadores
        [OperationContract]
        System.Data.DataTable RetornaEntregadores(out string xRetTexto, out int xRetNumero);
        #endregion

        #region LocalizarPedido(...)
        /// <summary>
        /// Returns System.Data.DataTable, written fully qualified because only System and
        /// System.ServiceModel are imported; LocalizarPedidoStr takes the same arguments.
        /// </summary>
        [OperationContract]
        System.Data.DataTable LocalizarPedido(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero);
        #endregion

        #region LocalizarClienteSync(...)
        /// <summary>
        /// Takes the same five strings as LocalizarCliente, in the same order, under a different
        /// operation name.
        /// </summary>
        [OperationContract]
        System.Data.DataTable LocalizarClienteSync(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone, out string xRetTexto, out int xRetNumero);
        #endregion

        #region LocalizarHistoricoCliente(...)
        /// <summary>
        /// Like LocalizarCliente without xEndereco: user, xDoc, xNome, xTelefone.
        /// </summary>
        [OperationContract]
        System.Data.DataTable LocalizarHistoricoCliente(string xUsuario, string xDoc, string xNome, string xTelefone, out string xRetTexto, out int xRetNumero);
        #endregion

        #region LocalizarPedidoTable(...)
        /// <summary>
        /// Same arguments as LocalizarPedido; the two are separate operations only by name.
        /// </summary>
        [OperationContract]
        System.Data.DataTable LocalizarPedidoTable(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero);
        #endregion

        #region LocalizarAbertoPedidos(...)
        /// <summary>
        /// Takes no argument besides xUsuario.
        /// </summary>
        [OperationContract]
        System.Data.DataTable LocalizarAbertoPedidos(string xUsuario, out string xRetTexto, out int xRetNumero);
        #endregion

        #region LocalizarTodosPedidos(...)
        /// <summary>
        /// xQtdRegistros defaults to 0 only for C# callers compiled against this interface; WCF
        /// metadata does not carry defaults, so generated clients send it explicitly, and
        /// retPedidoImprimir's tpImpressao default behaves the same way. It must stay last because
        /// C# optional parameters follow all required and out ones.
        /// </summary>
        [OperationContract]
        System.Data.DataTable LocalizarTodosPedidos(string xUsuario, int xIdPedido, string xComanda, string xDoc, string xNome, out string xRetTexto, out int xRetNumero, int xQtdRegistros = 0);
        #endregion

        #region LocalizarPedidoItens(...)
        /// <summary>
        /// xIndStatus and xIndProc are adjacent ints, so swapping them compiles without error.
        /// </summary>
        [OperationContract]
        System.Data.DataTable LocalizarPedidoItens(string xUsuario, int xIdPedido, int xIndStatus, int xIndProc, out string xRetTexto, out int xRetNumero);
        #endregion

        #region LocalizarPedidoItem(...)
        /// <summary>
        /// Keyed by a single xIdItem, next to LocalizarPedidoItens which is keyed by order id.
        /// </summary>
        [OperationContract]
        System.Data.DataTable LocalizarPedidoItem(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero);
        #endregion

        #region LocalizarCliente(...)
        /// <summary>
        /// Same five strings as LocalizarClienteSync; LocalizarClienteStr mirrors it with a String
        /// result.
        /// </summary>
        [OperationContract]
        System.Data.DataTable LocalizarCliente(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone, out string xRetTexto, out int xRetNumero);
        #endregion
        #region LocalizarProdutoCategoria(...)
        /// <summary>
        /// Takes xCategoria only; the next two operations add xSubCategoria and then further
        /// product fields.
        /// </summary>
        [OperationContract]
        System.Data.DataTable LocalizarProdutoCategoria(string xUsuario, string xCategoria, out string xRetTexto, out int xRetNumero);
        #endregion
        #region LocalizarProdutoSubCategoria(...)
        /// <summary>
        /// Spells xSubCategoria with a capital C, while LocalizarProduto uses xSubcategoria; each
        /// spelling is part of its own message.
        /// </summary>
        [OperationContract]
        System.Data.DataTable LocalizarProdutoSubCategoria(string xUsuario, string xCategoria, string xSubCategoria, out string xRetTexto, out int xRetNumero);
        #endregion
        #region LocalizarProduto(...)
        /// <summary>
        /// Takes five string arguments after xUsuario, from xCategoria to xMarca;
        /// LocalizarProdutoStr keeps the same order.
        /// </summary>
        [OperationContract]
        System.Data.DataTable LocalizarProduto(string xUsuario, string xCategoria, string xSubcategoria,
            string xCodigo, string xDescricao, string xMarca, out string xRetTexto, out int xRetNumero);
        #endregion
        
        #region SalvarFavoritos(...)
        /// <summary>
        /// All codes travel in the single string xCodigos; this contract does not define how they
        /// are separated.
        /// </summary>
        [OperationContract]
        bool SalvarFavoritos(string xUsuario, string xCodigos, out string xRetTexto, out int xRetNumero);
        #endregion

        #region LocalizarUsuario(...)
        /// <summary>
        /// xSenha travels as a plain string parameter inside the message, so its protection on the
        /// wire depends on the binding's transport or message security.
        /// </summary>
        [OperationContract]
        System.Data.DataTable LocalizarUsuario(string xUsuario, int xCodigo,string xUsuarioTerm, string xNome, string xSenha, out string xRetTexto, out int xRetNumero);
        #endregion

        #region LocalizarPedidoItensSetores(...)
        /// <summary>
        /// xSetores is one string and xIndProc an int; there is no order id, unlike
        /// LocalizarPedidoItens.
        /// </summary>
        [OperationContract]
        System.Data.DataTable LocalizarPedidoItensSetores(string xUsuario, string xSetores, int xIndProc, out string xRetTexto, out int xRetNumero);
        #endregion
        #region LocalizarOpcoes(...)
        /// <summary>
        /// Same signature as LocalizarPedidoItensOpcoes below; only the operation name separates
        /// them.
        /// </summary>
        [OperationContract]
        System.Data.DataTable LocalizarOpcoes(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero);
        #endregion
        #region LocalizarPedidoItensOpcoes(...)
        /// <summary>
        /// Matches LocalizarOpcoes parameter for parameter.
        /// </summary>
        [OperationContract]
        System.Data.DataTable LocalizarPedidoItensOpcoes(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero);
        #endregion
        #region LocalizarProdutoEstoque(...)
        /// <summary>
        /// Keyed by an xCodigo string, unlike the int ids most lookups take.
        /// </summary>
        [OperationContract]
        System.Data.DataTable LocalizarProdutoEstoque(string xUsuario, string xCodigo, out string xRetTexto, out int xRetNumero);
        #endregion
        #region ListaMesas(...)
        /// <summary>
        /// Takes only xUsuario and returns a DataTable; ListaMesasStr is its String twin.
        /// </summary>
        [OperationContract]
        System.Data.DataTable ListaMesas(string xUsuario, out string xRetTexto, out int xRetNumero);
        #endregion

        #region LocalizarUltimoValorProdutoCep(...)
        /// <summary>
        /// Needs both an int order id and an xCodProduto string.
        /// </summary>
        [OperationContract]
        System.Data.DataTable LocalizarUltimoValorProdutoCep(string xUsuario, int xIdPedido,string xCodProduto, out string xRetTexto, out int xRetNumero);
        #endregion 
        #region LocalizarPedidoStr(...)
        /// <summary>
        /// String twin of LocalizarPedido, with the same arguments.
        /// </summary>
        [OperationContract]
        String LocalizarPedidoStr(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero);
        #endregion

        #region LocalizarAbertoPedidosStr(...)
        /// <summary>
        /// Declared with lowercase string, the same System.String type the other Str twins return.
        /// </summary>
        [OperationContract]
        string LocalizarAbertoPedidosStr(string xUsuario, out string xRetTexto, out int xRetNumero);
        #endregion

        #region LocalizarClienteSyncStr(...)
        /// <summary>
        /// String twin of LocalizarClienteSync with the same five string arguments.
        /// </summary>
        [OperationContract]
        String LocalizarClienteSyncStr(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone, out string xRetTexto, out int xRetNumero);
        #endregion

        #region LocalizarPedidoTableStr(...)
        /// <summary>
        /// String twin of LocalizarPedidoTable.
        /// </summary>
        [OperationContract]
        String LocalizarPedidoTableStr(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero);
        #endregion

        #region LocalizarPedidoItensStr(...)
        /// <summary>
        /// String twin of LocalizarPedidoItens; xIndStatus still precedes xIndProc.
        /// </summary>
        [OperationContract]
        String LocalizarPedidoItensStr(string xUsuario, int xIdPedido, int xIndStatus, int xIndProc, out string xRetTexto, out int xRetNumero);
        #endregion

        #region LocalizarClienteStr(...)
        /// <summary>
        /// String twin of LocalizarCliente.
        /// </summary>
        [OperationContract]
        String LocalizarClienteStr(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone, out string xRetTexto, out int xRetNumero);
        #endregion
        #region LocalizarProdutoCategoriaStr(...)
        /// <summary>
        /// String twin of LocalizarProdutoCategoria.
        /// </summary>
        [OperationContract]
        String LocalizarProdutoCategoriaStr(string xUsuario, string xCategoria, out string xRetTexto, out int xRetNumero);
        #endregion
        #region LocalizarProdutoSubCategoriaStr(...)
        /// <summary>
        /// String twin of LocalizarProdutoSubCategoria, keeping the xSubCategoria spelling.
        /// </summary>
        [OperationContract]
        String LocalizarProdutoSubCategoriaStr(string xUsuario, string xCategoria, string xSubCategoria, out string xRetTexto, out int xRetNumero);
        #endregion
        #region LocalizarProdutoStr(...)
        /// <summary>
        /// String twin of LocalizarProduto, keeping its xSubcategoria spelling.
        /// </summary>
        [OperationContract]
        String LocalizarProdutoStr(string xUsuario, string xCategoria, string xSubcategoria,
            string xCodigo, string xDescricao, string xMarca, out string xRetTexto, out int xRetNumero);
        #endregion

        #region LocalizarPedidoItensSetoresStr(...)
        /// <summary>
        /// String twin of LocalizarPedidoItensSetores.
        /// </summary>
        [OperationContract]
        String LocalizarPedidoItensSetoresStr(string xUsuario, string xSetores, int xIndProc, out string xRetTexto, out int xRetNumero);
        #endregion
        #region LocalizarOpcoesStr(...)
        /// <summary>
        /// String twin of LocalizarOpcoes.
        /// </summary>
        [OperationContract]
        String LocalizarOpcoesStr(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero);
        #endregion
        #region LocalizarPedidoItensOpcoesStr(...)
        /// <summary>
        /// String twin of LocalizarPedidoItensOpcoes.
        /// </summary>
        [OperationContract]
        String LocalizarPedidoItensOpcoesStr(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero);
        #endregion
        #region LocalizarProdutoEstoqueStr(...)
        /// <summary>
        /// String twin of LocalizarProdutoEstoque.
        /// </summary>
        [OperationContract]
        String LocalizarProdutoEstoqueStr(string xUsuario, string xCodigo, out string xRetTexto, out int xRetNumero);
        #endregion
        #region LocalizarUsuarioStr(...)
        /// <summary>
        /// String twin of LocalizarUsuario; xSenha again travels as plain string data in the
        /// message.
        /// </summary>
        [OperationContract]
        String LocalizarUsuarioStr(string xUsuario, int xCodigo, string xUsuarioTerm, string xNome, string xSenha, out string xRetTexto, out int xRetNumero);
        #endregion
        #region ListaMesasStr
        /// <summary>
        /// String twin of ListaMesas.
        /// </summary>
        [OperationContract]
        String ListaMesasStr(string xUsuario,out string xRetTexto, out int xRetNumero);
        #endregion
        #region retPedidoEntregaDadosXml
        /// <summary>
        /// Takes ten typed inputs; xData is a string rather than DateTime, so its format is
        /// whatever the client writes, and xTop is a plain int.
        /// </summary>
        [OperationContract]
        String retPedidoEntregaDadosXml(int xIdPedido, int xPedIdEntrega, string xPedIdReferencia, string xDocumento, string xNome, string xEndereco, string xData, int xIndStatus, int xTpEntrega, int xTop,
                                       out string xRetTexto, out int xRetNumero);
        #endregion

        /// <summary>
        /// xXMLFiltro carries XML text inside a string, and xTpRelatorio is a plain int with no
        /// range set by the contract.
        /// </summary>
        [OperationContract]
        String GerarRelatorioGestor(string xDominio, string xSistema, int xTpRelatorio, string xXMLFiltro, out string xRetTexto, out int xRetNumero);
    }
}
