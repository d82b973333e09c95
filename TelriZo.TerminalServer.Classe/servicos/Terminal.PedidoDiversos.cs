/*
 * Handles order operations for the terminal service: exporting an order as XML, moving items
 * between comandas, adding and removing item options, printing, reading typed input into orders or
 * items, switching the couvert and waiter service charge, and recording delivery data and
 * couriers. Most public methods follow the same path. They run a guard (an input check or
 * ValidarAcessoSimultaneo), point a data object at CfgTerminal.StringConexaoLocal, call one of its
 * Registro_ methods, then copy its RetTexto and RetNumero into the out parameters, where 1 signals
 * failure. On success most of them format their arguments into a small XML snapshot and pass it to
 * SalvarLogPedido or SalvarLogPedidoItem inside a try whose exceptions are discarded, so a logging
 * problem never changes the result. Unexpected exceptions reach a catch that sets RetNumero to 1
 * and prefixes the message text.
 */
using TelriZo.TerminalServer.Classe.code;
using static TelriZo.TerminalServer.Classe.code.Configuracoes;
using TelriZo.TerminalServer.Classe.code.Impressao;
using System;
using System.Xml.Linq;

namespace TelriZo.TerminalServer.Classe.servicos
{
    public partial class Terminal : ITerminal
    {
        #region Obter os dados do Pedido para Importar o XML para outro Terminal

        /// <summary>
        /// Returns the order as unformatted XML for import on another terminal, or an empty string
        /// on any failure; every path sets both out values, with xRetNumero 1 meaning failure.
        /// </summary>
        public string PedidoRetXml(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            // Ids of zero or below are rejected before any database access.
            if (xIdPedido <= 0)
            {
                xRetNumero = 1;
                xRetTexto = "Informe o número do pedido.";
                return string.Empty;
            }

            try
            {
                PedidoDados _objPedidoDados = new PedidoDados();
                _objPedidoDados.StringConexao = CfgTerminal.StringConexaoLocal;

                _objPedidoDados.IdPedido = xIdPedido;
                // Loading by id confirms the order exists; a RetNumero of 1 from the lookup ends
                // the call with the lookup's own message.
                _objPedidoDados.Registro_LocalizarID();
                if (_objPedidoDados.RetNumero == 1)
                {
                    xRetTexto = _objPedidoDados.RetTexto;
                    xRetNumero = 1;
                    return string.Empty;
                }

                // The export's RetTexto and RetNumero become the caller's outcome even when it
                // succeeds.
                var _retXmlTela = _objPedidoDados.Registro_RetXmlImportacao(xIdPedido);

                xRetTexto = _objPedidoDados.RetTexto;
                xRetNumero = _objPedidoDados.RetNumero;
                if (_objPedidoDados.RetNumero == 1)
                {
                    return string.Empty;
                }

                try
                {
                    // An indStatus attribute of "1" on the exported element marks an order already
                    // imported, so the call reports failure with the element's retTexto, or a
                    // default message when that attribute is absent, and returns no XML. The
                    // null-conditional reads let an element without indStatus fall through to the
                    // export.
                    if (_retXmlTela.Attribute("indStatus")?.Value == "1")
                    {
                        var _retTexto = _retXmlTela.Attribute("retTexto")?.Value;

                        xRetNumero = 1;
                        xRetTexto = _retTexto ?? "Pedido já Importado Anteriormente";
                        return string.Empty;
                    }
                }
                catch { }

                #region Foi Solicitado LOG

                try
                {
                    // The snapshot is built by formatting the values into XML text and parsing it;
                    // if a value breaks the XML, Parse throws and the catch below drops only the
                    // log entry.
                    XElement _xmlSalvarLayout = XElement.Parse(string.Format("<root><registro usuario=\"{0}\" idPedido=\"{1}\" /></root>"
                                                                            , xUsuario, xIdPedido));

                    SalvarLogPedido(xUsuario, xIdPedido, $"Solicitou Importação do Pedido.", _xmlSalvarLayout
                                                                        , TpLogEnum.PedidoRetXml);
                }
                catch { }

                #endregion

                // DisableFormatting writes the element on a single line without indentation.
                return _retXmlTela.ToString(SaveOptions.DisableFormatting);
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro: " + ex.Message;

                return string.Empty;
            }
        }
        #endregion

        #region PedidoTransferirItem
        /// <summary>
        /// Older signature that forwards to PedidoTransferirItemV2 with -1 as the quantity; how -1
        /// is read is up to Registro_TransferirItem.
        /// </summary>
        public int PedidoTransferirItem(string xUsuario, int xIdItemOrigem, string xComandaDestino, out string xRetTexto, out int xRetNumero)
        {
            return PedidoTransferirItemV2(xUsuario, xIdItemOrigem, -1, xComandaDestino, out xRetTexto, out xRetNumero);
        }
        /// <summary>
        /// Moves an order item, or a quantity of it, to the destination comanda. Returns the
        /// IdPedido the item object holds after the transfer, or 0 on failure.
        /// </summary>
        public int PedidoTransferirItemV2(string xUsuario, int xIdItemOrigem, decimal xQtde, string xComandaDestino, out string xRetTexto, out int xRetNumero)
        {
            xRetTexto = string.Empty;
            xRetNumero = 0;

            if (xIdItemOrigem <= 0)
            {
                xRetNumero = 1;
                xRetTexto = "Informe o item de Origem.";
                return 0;
            }

            try
            {
                // The permission check runs inside the try, so any exception it throws is returned
                // as "Erro: ..." with 0.
                ValidarPermissao(xUsuario, "usu_permTransfItem");

                PedidoItens _objetoItem = new PedidoItens();
                _objetoItem.StringConexao = CfgTerminal.StringConexaoLocal;

                _objetoItem.IdItem = xIdItemOrigem;
                // The item is loaded first so that its IdPedido identifies the source order.
                _objetoItem.Registro_LocalizarID();

                PedidoDados _objetoPedido = new PedidoDados()
                {
                    StringConexao = CfgTerminal.StringConexaoLocal,
                    IdPedido = _objetoItem.IdPedido
                };
                // The source order is loaded before the transfer, so the log text uses the comanda
                // number and id read at that moment.
                _objetoPedido.Registro_LocalizarID();

                // The transfer outcome comes from the item object, and a RetNumero of 1 returns 0
                // without logging.
                _objetoItem.Registro_TransferirItem(xIdItemOrigem, xQtde, xComandaDestino);
                xRetTexto = _objetoItem.RetTexto;
                xRetNumero = _objetoItem.RetNumero;

                if (_objetoItem.RetNumero == 1)
                {
                    return 0;
                }

                #region Foi Solicitado LOG

                try
                {
                    // The snapshot records the destination comanda exactly as the caller passed
                    // it.
                    XElement _xmlSalvarLayout = XElement.Parse(string.Format("<root><registro usuario=\"{0}\" idItemOrigem=\"{1}\" comandaDestino=\"{2}\" /></root>"
                                                                        , xUsuario, xIdItemOrigem, xComandaDestino));

                    // The log prefix is the comanda with the order id in parentheses, or only the
                    // id when the order has no comanda; the doubled braces leave literal {1} and
                    // {0} in the text. Example: comanda "15" and order 42 give "15(#42) -
                    // Transferiu o Item {1} para {0}", and no comanda gives "#42 - Transferiu o
                    // Item {1} para {0}".
                    string _Log = (!string.IsNullOrEmpty(_objetoPedido.NroComanda) ? _objetoPedido.NroComanda + "(#" + _objetoPedido.IdPedido.ToString() + ")" : "#" + _objetoPedido.IdPedido.ToString()) + $" - Transferiu o Item {{1}} para {{0}}";
                    SalvarLogPedidoItem(xUsuario, xIdItemOrigem, _Log, _xmlSalvarLayout
                                                                        , TpLogEnum.PedidoTransferirItem);
                }
                catch { }

                #endregion

                return _objetoItem.IdPedido;
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro: " + ex.Message;
                return 0;
            }
        }
        /// <summary>
        /// Sends the order's comanda status to the turnstile integration: EmConsumo when
        /// Registro_PedidoConsumoCatraca returns true, otherwise Liberada. A null id does nothing,
        /// and every exception is swallowed, so callers are never affected by the integration.
        /// </summary>
        private static void Registro_EnviarCargaCatraca(int? xIdPedido, string xComandaTransferida = "")
        {
            if (xIdPedido == null)
                return;

            try
            {
                bool _emConsumo = new PedidoDados() { StringConexao = CfgTerminal.StringConexaoLocal }
                                                                    .Registro_PedidoConsumoCatraca(xIdPedido.Value);
                CatracaIntegracao.GerarIntegracaoCatracaAdvances(xIdPedido.Value,
                                                _emConsumo ? CatracaIntegracao.TpStatusComanda.EmConsumo : CatracaIntegracao.TpStatusComanda.Liberada);
                // When a transferred comanda number is passed, a second Liberada update is sent
                // for the same order id naming that comanda.
                if (!string.IsNullOrEmpty(xComandaTransferida))
                    CatracaIntegracao.GerarIntegracaoCatracaAdvances(xIdPedido.Value,
                                                                    CatracaIntegracao.TpStatusComanda.Liberada,
                                                                    xComandaTransferida);
            }
            catch { }
        }
        #endregion

        #region PedidoItensOpcoesSalvar

        /// <summary>
        /// Adds an option text to an order item and returns the IdOpcao left after Registro_Salvar,
        /// or 0 when the access check fails or an exception occurs.
        /// </summary>
        public int PedidoItensOpcoesSalvar(string xUsuario, int xIdItem, string xDescOpcao, out string xRetTexto, out int xRetNumero)
        {
            // ValidarAcessoSimultaneo fills both out values, and a RetNumero of 1 from it ends the
            // call before any database work.
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
            {
                return 0;
            }

            try
            {
                PedidoItensOpcoes _objetoOpcao = new PedidoItensOpcoes();
                _objetoOpcao.StringConexao = CfgTerminal.StringConexaoLocal;

                // IdOpcao starts at 0, and the method later returns whatever value Registro_Salvar
                // leaves in it.
                _objetoOpcao.IdOpcao = 0;
                _objetoOpcao.IdItem = xIdItem;
                _objetoOpcao.DescOpcao = xDescOpcao;
                _objetoOpcao.Registro_Salvar();
                xRetNumero = _objetoOpcao.RetNumero;

                // Only a RetNumero of 0 counts as success; any other value passes the object's own
                // message back.
                if (_objetoOpcao.RetNumero == 0)
                {
                    #region Foi Solicitado LOG

                    try
                    {
                        XElement _xmlSalvarLayout = XElement.Parse(string.Format("<root><registro usuario=\"{0}\" idItem=\"{1}\" descOpcao=\"{2}\" /></root>"
                                                                                , xUsuario, xIdItem, xDescOpcao));

                        SalvarLogPedidoItem(xUsuario, xIdItem, $"Novo Acompanhamento '{xDescOpcao}' no Item", _xmlSalvarLayout
                                                                            , TpLogEnum.PedidoItensOpcoesSalvar);
                    }
                    catch { }

                    #endregion

                    // The fixed success text replaces anything the save left in RetTexto.
                    xRetTexto = "Opção inserida com Sucesso";
                }
                else
                {
                    xRetTexto = _objetoOpcao.RetTexto;
                }

                return _objetoOpcao.IdOpcao;
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Inserir a Opção. Detalhe: " + ex.Message;
                return 0;
            }
        }

        #endregion

        #region PedidoItensOpcoesCancelar

        /// <summary>
        /// Removes an option from an order item and returns true only when Registro_Deletar reports
        /// RetNumero 0.
        /// </summary>
        public bool PedidoItensOpcoesCancelar(string xUsuario, int xIdOpcao, out string xRetTexto, out int xRetNumero)
        {
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
            {
                return false;
            }

            try
            {
                PedidoItensOpcoes _objetoOpcao = new PedidoItensOpcoes();
                _objetoOpcao.StringConexao = CfgTerminal.StringConexaoLocal;

                _objetoOpcao.IdOpcao = xIdOpcao;
                // The option is loaded before deletion so its description and owning IdItem are
                // still available for the log after the row is removed.
                _objetoOpcao.Registro_LocalizarID();
                var _DescOpcao = _objetoOpcao.DescOpcao;

                _objetoOpcao.Registro_Deletar();
                xRetNumero = _objetoOpcao.RetNumero;

                if (_objetoOpcao.RetNumero == 0)
                {
                    #region Foi Solicitado LOG

                    try
                    {
                        XElement _xmlSalvarLayout = XElement.Parse(string.Format("<root><registro usuario=\"{0}\" idOpcao=\"{1}\" /></root>"
                                                                                , xUsuario, xIdOpcao));

                        // The log entry is attached to the item the option belonged to, not to the
                        // option id.
                        SalvarLogPedidoItem(xUsuario, _objetoOpcao.IdItem, $"Retirou o Acompanhamento '{_DescOpcao}' no Item", _xmlSalvarLayout
                                                                            , TpLogEnum.PedidoItensOpcoesCancelar);
                    }
                    catch { }

                    #endregion

                    xRetTexto = "Opção deletado com Sucesso";

                    return true;
                }
                else
                {
                    xRetTexto = _objetoOpcao.RetTexto;

                    return false;
                }
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao deletar a Opção. Detalhe: " + ex.Message;

                return false;
            }
        }

        #endregion

        #region EvPedidoImprimir

        /// <summary>
        /// Prints the order through PedidoDados.Funcoes and returns the print result. The log entry
        /// is written whether printing succeeded or not, unless the blocking step throws.
        /// </summary>
        public bool EvPedidoImprimirV2(string xUsuario, int xIdPedido, string xCaminhoImpressora, bool xCobrarCouvertGarcon, 
                                        string xTpImpressao, 
                                        out string xRetTexto, out int xRetNumero)
        {
            xRetTexto = string.Empty;
            xRetNumero = 0;

            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
            {
                return false;
            }

            try
            {
                PedidoDados.Funcoes _objFuncoes = new PedidoDados.Funcoes();
                // The print call writes straight into the caller's out values.
                bool _retImpressao = _objFuncoes.Registro_ImprimirPedido(xIdPedido, xCaminhoImpressora, xCobrarCouvertGarcon, xTpImpressao, out xRetTexto, out xRetNumero);

                // With BloquearPedidoAposImpressao set, the same Funcoes object is pointed at the
                // local database and loaded by id, and its NroClientes goes to
                // PedidoSolicitaFechamentoClientes. That call's out values replace the print ones,
                // while the return value stays the print result.
                if (CfgTerminal.BloquearPedidoAposImpressao)
                {
                    _objFuncoes.StringConexao = CfgTerminal.StringConexaoLocal;

                    _objFuncoes.IdPedido = xIdPedido;
                    _objFuncoes.Registro_LocalizarID();
                    if (_objFuncoes.RetNumero == 1)
                    {
                        // Throwing here sends a missing order to the outer catch, which returns
                        // false and skips the log.
                        throw new Exception(_objFuncoes.RetTexto);
                    }

                    PedidoSolicitaFechamentoClientes(xUsuario, xIdPedido, TorleRix.Util.Converte.ToInt(_objFuncoes.NroClientes),
                                                        out xRetTexto, out xRetNumero);
                }

                #region Foi Solicitado LOG

                try
                {
                    XElement _xmlSalvarLayout = XElement.Parse(string.Format("<root><registro usuario=\"{0}\" idPedido=\"{1}\" caminhoImpressora=\"{2}\" cobrarCouvertGarcom=\"{3}\" /></root>"
                                                                            , xUsuario, xIdPedido, xCaminhoImpressora, xCobrarCouvertGarcon));

                    SalvarLogPedido(xUsuario, xIdPedido, "Solicitou Impressão", _xmlSalvarLayout
                                                                        , TpLogEnum.PedidoImprimir);
                }
                catch { }

                #endregion

                return _retImpressao;
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro: " + ex.Message;

                return false;
            }
        }

        /// <summary>
        /// Older signature that forwards to EvPedidoImprimirV2 with an empty print type.
        /// </summary>
        public bool EvPedidoImprimir(string xUsuario, int xIdPedido, string xCaminhoImpressora, bool xCobrarCouvertGarcon, 
                                        out string xRetTexto, out int xRetNumero)
        {
            return EvPedidoImprimirV2(xUsuario, xIdPedido, xCaminhoImpressora, xCobrarCouvertGarcon, "", out xRetTexto, out xRetNumero);
        }

        #endregion

        #region retPedidoImprimir

        /// <summary>
        /// Builds the order's print layout as text for the given column width and returns it
        /// instead of printing. Returns null when the access check fails or an exception occurs.
        /// </summary>
        public string retPedidoImprimir(string xUsuario, int xIdPedido, int xQuantidadeDeColunas, bool xCobrarCouvertGarcon,
                                       out string xRetTexto, out int xRetNumero,
                                       string tpImpressao = "")
        {
            xRetTexto = string.Empty;
            xRetNumero = 0;

            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
            {
                return null;
            }

            try
            {
                // The print type string selects the IImpressao implementation that formats the
                // layout; callers that omit it pass an empty string.
                IImpressao _objImpressao = ImpressaoHelper.GetImpressao(tpImpressao);

                clImpressao _objFuncoes = new clImpressao();

                return _objFuncoes.Registro_RetornarLayoutImpressaoPedido(_objImpressao, xIdPedido, xQuantidadeDeColunas, 
                                                                            xCobrarCouvertGarcon,
                                                                        out xRetTexto, out xRetNumero);
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro: " + ex.Message;

                return null;
            }
        }

        #endregion

        #region TrataDados

        /// <summary>
        /// Older signature that forwards to TrataDadosV2 with both the waiter service and the
        /// couvert applied.
        /// </summary>
        public int TrataDados(string xUsuario, string xTexto, int xIdPedido, string xVariavelSalaoSetor,
                                out string xRetTexto, out int xRetNumero, out decimal xVUnCom)
        {
            return TrataDadosV2(xUsuario, xTexto, xIdPedido, true, true, xVariavelSalaoSetor,
                                                                                out xRetTexto, out xRetNumero, out xVUnCom);
        }

        /// <summary>
        /// Interprets text typed at the terminal against an order through
        /// MicroTerminal.Registro_TrataDados and returns the order id it answers with; xVUnCom
        /// receives the unit price it reports. Depending on that answer, the call may instead save
        /// the text as the customer document, mark failure, or log a new or located order or an
        /// inserted product.
        /// </summary>
        public int TrataDadosV2(string xUsuario, string xTexto, int xIdPedido, bool xAplicGarcon, bool xAplicaCouvert, 
                                string xVariavelSalaoSetor,
                                out string xRetTexto, out int xRetNumero, out decimal xVUnCom)
        {
            xVUnCom = 0;
            xRetTexto = string.Empty;
            xRetNumero = 0;

            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
            {
                return 0;
            }

            try
            {
                MicroTerminal _objetoDados = new MicroTerminal { StringConexao = CfgTerminal.StringConexaoLocal };
                // The configured waiter percentage and couvert are passed only when their flag is
                // set, and 0 otherwise. Example: xAplicGarcon false and xAplicaCouvert true send 0
                // and CfgTerminal.CfgCouvert. xRetNumero is not an argument here, so it keeps the
                // access check's value unless it is changed below.
                int _idPedidoResposta = _objetoDados.Registro_TrataDados(xUsuario
                                        , xTexto
                                        , xIdPedido
                                        , xAplicGarcon ? CfgTerminal.CfgPGarcon : 0
                                        , xAplicaCouvert ? CfgTerminal.CfgCouvert : 0
                                        , xVariavelSalaoSetor
                                        , out xRetTexto
                                        , out int _retIdItem
                                        , out xVUnCom);

                #region verifica e envia cpf/cnpj se existir para o pedido
                // When the text resolved to no order, an order id was given and the text validates
                // as a CPF/CNPJ document, the text is normalized and saved as the order's
                // customer. The call then returns the given order id with the outcome of that
                // save.
                if (_idPedidoResposta == 0 && xIdPedido > 0 && TorleRix.Util.Funcoes.ValidaDocumento(xTexto))
                {
                    PedidoSalvarCliente(xUsuario, xIdPedido, NormalizarDocumento(xTexto), string.Empty, out xRetTexto, out xRetNumero);
                    return xIdPedido;
                }
                #endregion

                // Any non-positive answer is reported as failure, keeping the message from
                // Registro_TrataDados.
                if (_idPedidoResposta <= 0)
                    xRetNumero = 1;


                // No item id with a positive order id means the text opened or found an order:
                // xIdPedido 0 logs "Novo Pedido", and any other value logs "Pedido Localizado". A
                // positive item id logs "Produto Inserido" against that item instead. Both
                // branches log the same argument snapshot.
                if (_retIdItem == 0 && _idPedidoResposta > 0)
                {
                    #region Foi Solicitado LOG

                    try
                    {
                        XElement _xmlSalvarLayout = XElement.Parse(string.Format("<root><registro usuario=\"{0}\" texto=\"{1}\" idPedido=\"{2}\" aplicGarcon=\"{3}\" varSalao=\"{4}\" /></root>"
                                                                                , xUsuario, xTexto, xIdPedido, xAplicGarcon, xVariavelSalaoSetor));

                        SalvarLogPedido(xUsuario
                            , _idPedidoResposta
                            , xIdPedido == 0 ? "Novo Pedido" : "Pedido Localizado"
                            , _xmlSalvarLayout
                            , TpLogEnum.TrataDados);
                    }
                    catch { }

                    #endregion
                }
                else if (_retIdItem > 0)
                {
                    try
                    {
                        XElement _xmlSalvarLayout = XElement.Parse(string.Format("<root><registro usuario=\"{0}\" texto=\"{1}\" idPedido=\"{2}\" aplicGarcon=\"{3}\" varSalao=\"{4}\" /></root>"
                                                                                , xUsuario, xTexto, xIdPedido, xAplicGarcon, xVariavelSalaoSetor));

                        SalvarLogPedidoItem(xUsuario, _retIdItem, "Produto Inserido", _xmlSalvarLayout
                                                                            , TpLogEnum.TrataDados);
                    }
                    catch { }
                }

                return _idPedidoResposta;
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "TrataDados : " + ex.Message;

                return 0;
            }
        }
        #endregion

        #region Alterar Couvert Artitistico
        /// <summary>
        /// Sets or clears the couvert on an open order. Returns the id from the object used for
        /// saving, or 0 when the lookup fails or an exception occurs.
        /// </summary>
        public int AlterarCouvert(string xUsuario, int xIdPedido, bool xAplicCouvert, out string xRetTexto, out int xRetNumero)
        {
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
            {
                return 0;
            }

            try
            {
                PedidoDados _objPedidoDados = new PedidoDados();
                _objPedidoDados.StringConexao = CfgTerminal.StringConexaoLocal;

                _objPedidoDados.IdPedido = xIdPedido;
                _objPedidoDados.Registro_LocalizarID();
                // The comanda number is kept so it can be copied into the fresh object used for
                // saving.
                var _NroComanda  = _objPedidoDados.NroComanda;

                if (_objPedidoDados.RetNumero == 1)
                {
                    xRetTexto = _objPedidoDados.RetTexto;

                    return 0;
                }
                // Any IndStatus above 0 blocks the change. The order id is still returned with a
                // message, and xRetNumero is left as the access check set it.
                if (_objPedidoDados.IndStatus > 0)
                {
                    xRetTexto = "O Pedido não pode ser Alterado.";

                    return _objPedidoDados.IdPedido;
                }

                // A new PedidoDados that holds only the id, the user as CodVendedor, the comanda
                // number and the couvert goes to Registro_Salvar, not the loaded object.
                _objPedidoDados = new PedidoDados();               
                _objPedidoDados.StringConexao = CfgTerminal.StringConexaoLocal;

                _objPedidoDados.IdPedido = xIdPedido;
                _objPedidoDados.CodVendedor = xUsuario;
                _objPedidoDados.NroComanda = _NroComanda;
                _objPedidoDados.VCouvert = 0;
                // The couvert becomes CfgTerminal.CfgCouvert when applied, and 0 otherwise.
                if (xAplicCouvert)
                {
                    _objPedidoDados.VCouvert = CfgTerminal.CfgCouvert;
                }                
                _objPedidoDados.Registro_Salvar();
                xRetNumero = _objPedidoDados.RetNumero;

                if (_objPedidoDados.RetNumero == 0)
                {
                    #region Foi Solicitado LOG

                    try
                    {
                        XElement _xmlSalvarLayout = XElement.Parse(string.Format("<root><registro usuario=\"{0}\" idPedido=\"{1}\" aplicCouvert=\"{2}\" /></root>"
                                                                                , xUsuario, xIdPedido, xAplicCouvert));

                        // F2 writes the saved couvert with two decimals in the current culture, so
                        // 15 appears as 15.00 or 15,00.
                        SalvarLogPedido(xUsuario, xIdPedido, $"Alterou Couvert para R$ {TorleRix.Util.Converte.ToDecimal(_objPedidoDados.VCouvert, 2).ToString("F2")}", _xmlSalvarLayout
                                                                            , TpLogEnum.AlterarCouvert);
                    }
                    catch { }

                    #endregion

                    xRetTexto = "Pedido Atualizado com Sucesso";
                }
                else
                {
                    xRetTexto = _objPedidoDados.RetTexto;
                }

                return _objPedidoDados.IdPedido;
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Atualizar o Pedido. Detalhe: " + ex.Message;

                return 0;
            }
        }
        #endregion

        #region Alterar Servico do Garçom
        /// <summary>
        /// Same flow as AlterarCouvert, but for the waiter service percentage:
        /// CfgTerminal.CfgPGarcon when applied, 0 otherwise. The fresh object used for saving here
        /// carries no comanda number.
        /// </summary>
        public int AlterarServico(string xUsuario, int xIdPedido, bool xAplicGarcon, out string xRetTexto, out int xRetNumero)
        {
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
            {
                return 0;
            }

            try
            {
                PedidoDados _objPedidoDados = new PedidoDados();
                _objPedidoDados.StringConexao = CfgTerminal.StringConexaoLocal;

                _objPedidoDados.IdPedido = xIdPedido;
                _objPedidoDados.Registro_LocalizarID();
                if (_objPedidoDados.RetNumero == 1)
                {
                    xRetTexto = _objPedidoDados.RetTexto;

                    return 0;
                }
                // Orders with IndStatus above 0 are returned unchanged with a message.
                if (_objPedidoDados.IndStatus > 0)
                {
                    xRetTexto = "O Pedido não pode ser Alterado.";

                    return _objPedidoDados.IdPedido;
                }

                _objPedidoDados = new PedidoDados();
                _objPedidoDados.StringConexao = CfgTerminal.StringConexaoLocal;

                _objPedidoDados.IdPedido = xIdPedido;
                _objPedidoDados.CodVendedor = xUsuario;
                _objPedidoDados.PercGarcon = 0;
                if (xAplicGarcon)
                {
                    _objPedidoDados.PercGarcon = CfgTerminal.CfgPGarcon;
                }
                _objPedidoDados.Registro_Salvar();
                xRetNumero = _objPedidoDados.RetNumero;

                if (_objPedidoDados.RetNumero == 0)
                {
                    #region Foi Solicitado LOG

                    try
                    {
                        XElement _xmlSalvarLayout = XElement.Parse(string.Format("<root><registro usuario=\"{0}\" idPedido=\"{1}\" aplicGarcon=\"{2}\" /></root>"
                                                                                , xUsuario, xIdPedido, xAplicGarcon));

                        SalvarLogPedido(xUsuario, xIdPedido, $"Alterou Taxa de Garçom para {TorleRix.Util.Converte.ToDecimal(_objPedidoDados.PercGarcon, 2).ToString("G0")}%", _xmlSalvarLayout
                                                                            , TpLogEnum.AlterarServico);
                    }
                    catch { }

                    #endregion

                    xRetTexto = "Pedido Atualizado com Sucesso";
                }
                else
                {
                    xRetTexto = _objPedidoDados.RetTexto;
                }

                return _objPedidoDados.IdPedido;
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Atualizar o Pedido. Detalhe: " + ex.Message;

                return 0;
            }
        }
        #endregion
        #region PedidoItensOpcoesSelecionados

        /// <summary>
        /// Returns the selected options text for an item. A null result from the query marks
        /// failure and is passed back as null, while an exception returns an empty string.
        /// </summary>
        public string PedidoItensOpcoesSelecionados(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            xRetTexto = string.Empty;
            xRetNumero = 0;

            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
            {
                return string.Empty;
            }

            try
            {
                PedidoItensOpcoes _objetoOpcao = new PedidoItensOpcoes();
                _objetoOpcao.StringConexao = CfgTerminal.StringConexaoLocal;

                string _retOpcoesSelecionadas = _objetoOpcao.Registro_ConsultaOpcoesSelecionadas(xIdItem);

                if (_retOpcoesSelecionadas == null)
                {
                    xRetNumero = 1;
                    xRetTexto = _objetoOpcao.RetTexto;
                }

                return _retOpcoesSelecionadas;
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "PedidoItensOpcoesSelecionados : " + ex.Message;
                return "";
            }
        }

        #endregion       

        #region PedidoEntregaInserir

        /// <summary>
        /// assinatura dos dados necessários para entrega
        /// </summary>
        public bool PedidoEntregaInserir(int xIdPedido, string xIdReferencia, int xIndStatus, int xTpEntrega, out string xRetTexto, out int xRetNumero)
        {
            // No access check runs here. The insert result is returned as it is, and its RetTexto
            // and RetNumero pass straight to the caller.
            try
            {
                PedidoEntrega _objetoEntrega = new PedidoEntrega();
                _objetoEntrega.StringConexao = CfgTerminal.StringConexaoLocal;

                bool _ret = _objetoEntrega.Registro_Inserir(xIdPedido, xIdReferencia, xIndStatus, xTpEntrega);


                xRetTexto = _objetoEntrega.RetTexto;
                xRetNumero = _objetoEntrega.RetNumero;

                #region Foi Solicitado LOG

                if (_objetoEntrega.RetNumero == 0)
                {
                    try
                    {
                        XElement _xmlSalvarLayout = XElement.Parse(string.Format("<root><registro usuario=\"nao_enviado\" idPedido=\"{0}\" idReferencia=\"{1}\" indStatus=\"{2}\" tpEntrega=\"{3}\" /></root>"
                                                                                , xIdPedido, xIdReferencia, xIndStatus, xTpEntrega));

                        // No user is received, so "nao_enviado" is logged both as the user and in
                        // the snapshot.
                        SalvarLogPedido("nao_enviado", xIdPedido, $"Inseriu Dados de Entrega - Tipo: {xTpEntrega} Status: {xIndStatus}", _xmlSalvarLayout
                                                                            , TpLogEnum.PedidoEntregaInserir);
                    }
                    catch { }
                }

                #endregion

                return _ret;
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro: " + ex.Message;
                return false;
            }
        }

        #endregion

        #region PedidoEntregaDeletar

        public bool PedidoEntregaDeletar(int xIdEntrega, out string xRetTexto, out int xRetNumero)
        {
            throw new NotImplementedException("Metodo não implementado nesta versão");
        }

        #endregion

        /// <summary>
        /// Loads the order, sets the courier code on that same loaded object and saves it, unlike
        /// the fresh save objects in AlterarCouvert and AlterarServico. Returns the given order id
        /// whether or not the save succeeded, and 0 for an invalid id or an exception.
        /// </summary>
        public int PedidoSalvarEntregador(string xUsuario, int xIdPedido, string xCodEntregador, out string xRetTexto, out int xRetNumero)
        {
            if (xIdPedido <= 0)
            {
                xRetNumero = 1;
                xRetTexto = "Informe o número do pedido.";
                return 0;
            }

            try
            {
                PedidoDados _objPedidoDados = new PedidoDados();
                _objPedidoDados.StringConexao = CfgTerminal.StringConexaoLocal;

                _objPedidoDados.IdPedido = xIdPedido;
                _objPedidoDados.Registro_LocalizarID();

                _objPedidoDados.CodEntregador = xCodEntregador;
                _objPedidoDados.Registro_Salvar();
                xRetNumero = _objPedidoDados.RetNumero;

                if (_objPedidoDados.RetNumero == 0)
                {
                    #region Foi Solicitado LOG

                    try
                    {
                        XElement _xmlSalvarLayout = XElement.Parse(string.Format("<root><registro usuario=\"{0}\" idPedido=\"{1}\" codEntregador=\"{2}\"/></root>"
                                                                                , xUsuario, xIdPedido, xCodEntregador));

                        SalvarLogPedido(string.Empty, xIdPedido, $"Informou entregador {xCodEntregador}", _xmlSalvarLayout
                                                                            , TpLogEnum.PedidoSalvarEntregador);
                    }
                    catch { }

                    #endregion

                    xRetTexto = "Entregador salvo com Sucesso";
                }
                else
                {
                    xRetTexto = _objPedidoDados.RetTexto;
                }

                return xIdPedido;
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Salvar o Entregador. Detalhe: " + ex.Message;

                return 0;
            }
        }
    }
}
