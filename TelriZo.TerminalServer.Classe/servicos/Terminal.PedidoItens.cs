/*
 * Partial class methods that change orders and their items: they set an order's client count and
 * tab number, duplicate an order, save items with or without marketplace data, find the latest
 * item for a product code, cancel items in full or in part, and move an item or a whole order to a
 * processing stage. Every method except PedidoSalvarComanda first runs ValidarAcessoSimultaneo and
 * stops when it sets xRetNumero to 1; PedidoSalvarComanda only checks that the order id is
 * positive. Most methods build a fresh PedidoDados or PedidoItens on the local connection string,
 * call a Registro_ method, and copy its RetNumero and RetTexto to the out parameters, with 0
 * meaning success. On success, an XML snapshot of the inputs is written through SalvarLogPedido or
 * SalvarLogPedidoItem inside a try whose failures are ignored. Any other exception becomes
 * xRetNumero 1, with the exception message in xRetTexto.
 */
namespace TelriZo.TerminalServer.Classe.servicos
{
    using TorleRix.Util;
    using TelriZo.TerminalServer.Classe.code;
    using static TelriZo.TerminalServer.Classe.code.Configuracoes;
    using System;
    using System.Data;
    using System.Text;
    using System.Xml.Linq;

    public partial class Terminal : ITerminal
    {
        /// <summary>
        /// Changes the client count of an order whose status is 0 or below and returns the order
        /// id. It returns 0 when the access check, the lookup or an exception stops it, and it
        /// returns the order id with xRetNumero 1 when the order is locked.
        /// </summary>
        public int PedidoSalvarNroCliente(int xIdPedido, int xNroCliente, out string xRetTexto, out int xRetNumero)
        {
            this.ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            // Code 1 from the access check ends the call with 0 and leaves the check's message in
            // xRetTexto for the caller.
            if (xRetNumero == 1)
            {
                return 0;
            }
            try
            {
                PedidoDados dados = new PedidoDados();
                dados.StringConexao = CfgTerminal.StringConexaoLocal;
                dados.IdPedido = xIdPedido;
                // Loads the order by IdPedido so its status can be checked. RetNumero 1 here means
                // the order could not be loaded, and its RetTexto is passed back.
                dados.Registro_LocalizarID();
                if (dados.RetNumero == 1)
                {
                    xRetNumero = 1;
                    xRetTexto = dados.RetTexto;
                    return 0;
                }
                // Any positive status blocks the change. Unlike the other failures, this one
                // returns the order id, so callers must read xRetNumero rather than the return
                // value to know the change was refused.
                if (dados.IndStatus > 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "O Pedido não pode ser Alterado.";
                    return dados.IdPedido;
                }
                // A fresh object is saved, carrying only the connection, IdPedido and NroClientes;
                // nothing loaded above is copied into it.
                dados = new PedidoDados();
                dados.StringConexao = CfgTerminal.StringConexaoLocal;
                dados.IdPedido = xIdPedido;
                dados.NroClientes = xNroCliente;
                dados.Registro_Salvar();
                xRetNumero = dados.RetNumero;
                if (dados.RetNumero == 0)
                {
                    // Logging is best effort: any failure to build or save the entry is swallowed,
                    // and the call still reports success.
                    try
                    {
                        // CodVendedor is read from the object used for the save, not from the one
                        // loaded for the status check.
                        XElement infAdic = XElement.Parse(string.Format("<root><registro usuario=\"{0}\" idPedido=\"{1}\" nroCliente=\"{2}\"/></root>", dados.CodVendedor, xIdPedido, xNroCliente));
                        this.SalvarLogPedido(string.Empty, dados.IdPedido, "Informou " + xNroCliente.ToString() + " clientes", infAdic, TpLogEnum.PedidoSalvarNroCliente, "");
                    }
                    catch
                    {
                    }
                    xRetTexto = "Pedido alterado com Sucesso";
                }
                else
                {
                    xRetTexto = dados.RetTexto;
                }
                // This is returned whether or not the save succeeded; xRetNumero carries the
                // outcome.
                return dados.IdPedido;
            }
            catch (Exception exception)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao alterado o Pedido. Detalhe: " + exception.Message;
                return 0;
            }
        }

        /// <summary>
        /// Copies the items of order xIdPedidoOrigem into xIdPedidoDestino through
        /// Registro_Duplicar. It returns itens.IdPedido as it stands afterwards, which the log
        /// message reports as the generated order.
        /// </summary>
        public int PedidoImportar(int xIdPedidoOrigem, int xIdPedidoDestino, string xCodVendedor, out string xRetTexto, out int xRetNumero)
        {
            this.ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
            {
                return 0;
            }
            try
            {
                PedidoItens itens = new PedidoItens();
                itens.StringConexao = CfgTerminal.StringConexaoLocal;
                itens.Registro_Duplicar(xIdPedidoOrigem, xIdPedidoDestino, xCodVendedor);
                xRetNumero = itens.RetNumero;
                xRetTexto = itens.RetTexto;
                if (itens.RetNumero == 0)
                {
                    try
                    {
                        XElement infAdic = XElement.Parse(string.Format("<root><registro idPedidoOrigem=\"{0}\" idPedidoDestino=\"{1}\" vendedor=\"{2}\" /></root>", xIdPedidoOrigem, xIdPedidoDestino, xCodVendedor));
                        // The log entry is filed under the origin order; the resulting id appears
                        // only in the message text.
                        this.SalvarLogPedido(xCodVendedor, xIdPedidoOrigem, "Duplicou o Pedido e Gerou Pedido #" + itens.IdPedido.ToString(), infAdic, TpLogEnum.PedidoImportar, "");
                    }
                    catch
                    {
                    }
                }
                // This is also returned after a failed duplication, because xRetNumero and
                // xRetTexto already mirror the item object's result.
                return itens.IdPedido;
            }
            catch (Exception exception)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Inserir o Pedido. Detalhe: " + exception.Message;
                return 0;
            }
        }

        /// <summary>
        /// Replaces the tab number of an order and logs the previous one. There is no
        /// simultaneous-access check here; the only guard before the database work is a positive
        /// order id.
        /// </summary>
        public int PedidoSalvarComanda(string xUsuario, int xIdPedido, string xComanda, out string xRetTexto, out int xRetNumero)
        {
            if (xIdPedido <= 0)
            {
                xRetNumero = 1;
                xRetTexto = "Informe o número do pedido.";
                return 0;
            }
            try
            {
                PedidoDados dados = new PedidoDados();
                dados.StringConexao = CfgTerminal.StringConexaoLocal;
                dados.IdPedido = xIdPedido;
                // The lookup result is not checked: comandaAntiga is whatever NroComanda holds
                // afterwards. The save runs on this same object with only NroComanda changed, so
                // the values loaded here stay set on the object that is saved.
                dados.Registro_LocalizarID();
                string comandaAntiga = dados.NroComanda;
                dados.NroComanda = xComanda;
                dados.Registro_Salvar();
                xRetNumero = dados.RetNumero;
                if (dados.RetNumero == 0)
                {
                    try
                    {
                        XElement infAdic = XElement.Parse(string.Format("<root><registro usuario=\"{0}\" comanda=\"{1}\" idPedido=\"{2}\" /></root>", xUsuario, xComanda, xIdPedido));
                        // An empty or null previous tab shows as "Sem Comanda". For example, the
                        // first assignment of tab 12 logs "Antigo: Sem Comanda".
                        this.SalvarLogPedido(string.Empty, dados.IdPedido, "Alterou o número da Comanda (Antigo: " + (string.IsNullOrEmpty(comandaAntiga) ? "Sem Comanda" : comandaAntiga) + ")", infAdic, TpLogEnum.PedidoSalvarComanda, "");
                    }
                    catch
                    {
                    }
                    xRetTexto = "Pedido inserido com Sucesso";
                }
                else
                {
                    xRetTexto = dados.RetTexto;
                }
                return dados.IdPedido;
            }
            catch (Exception exception)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Salvar o Pedido. Detalhe: " + exception.Message;
                return 0;
            }
        }

        /// <summary>
        /// Inserts an item (xIdItem 0) or updates one, and returns IdItem as held after
        /// Registro_Salvar. It returns 0 when the access check, the order id check or an exception
        /// stops it. The market fields are set to null here; PedidoItensSalvarMarket is the variant
        /// that fills them.
        /// </summary>
        public int PedidoItensSalvar(string xUsuario, int xIdItem, int? xIdProduto, int xIdPedido, string xCodVendedor, string xCodigo, string xUCom, decimal xVOrig, decimal xVUnCom, decimal xQtde, string xInfAdic, string xDescProduto, string xCategoria, string xSubcategoria, string xSetor, string xLocalizacao, string xVariavelSalaoSetor, out string xRetTexto, out int xRetNumero)
        {
            this.ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
            {
                return 0;
            }
            try
            {
                // Replaces every "@salao" token in the sector with xVariavelSalaoSetor; for
                // example, "Bar @salao" with "2" gives "Bar 2". A null sector throws here and is
                // reported by the outer catch.
                xSetor = xSetor.Replace("@salao", xVariavelSalaoSetor);
                // The line total is the unrounded product; for example, 0.333 × 10.10 stores
                // 3.3633, while the market variant rounds it.
                decimal vProd = xQtde * xVUnCom;
                if (xIdPedido <= 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "O número do pedido está incorreto.";
                    return 0;
                }
                PedidoItens itens = new PedidoItens();
                itens.StringConexao = CfgTerminal.StringConexaoLocal;
                itens.IdItem = xIdItem;
                itens.IdPedido = xIdPedido;
                itens.CodVendedor = xCodVendedor;
                itens.CodProduto = xCodigo;
                itens.uCom = xUCom;
                itens.Vorig = xVOrig;
                itens.VunCom = xVUnCom;
                itens.Qcom = xQtde;
                itens.Vprod = vProd;
                itens.InfAdic = xInfAdic;
                itens.DescProduto = xDescProduto;
                itens.DescCategoria = xCategoria;
                itens.DescSubCategoria = xSubcategoria;
                itens.DescSetor = xSetor;
                // A null, empty or whitespace-only location is stored as an empty string.
                itens.Localizacao = !string.IsNullOrWhiteSpace(xLocalizacao) ? xLocalizacao : "";
                // New items start with process and status indicators at 0. For an existing item,
                // both are sent as null instead of being reset to 0.
                if (xIdItem == 0)
                {
                    itens.IndProc = 0;
                    itens.IndStatus = 0;
                }
                else
                {
                    itens.IndProc = null;
                    itens.IndStatus = null;
                }
                itens.MarketTp = null;
                itens.MarketLoja = null;
                itens.MarketReferenciaId = null;
                // Without a product id, the id is looked up by code, category and subcategory, and
                // the first row's pro_idProduto is used. A null table, no rows or a failed
                // conversion falls back to 0 through the inner catch. An exception from the lookup
                // call itself reaches the outer catch and fails the whole save.
                if (((xIdProduto == null) || (xIdProduto == 0)) )
                {
                    DataTable table = DBCliente.Registro_RetornaProduto(xCodigo, xCategoria, xSubcategoria, "", 0, "");
                    try
                    {
                        itens.IdProduto = Converte.ToInt(table.Rows[0]["pro_idProduto"]);
                    }
                    catch (Exception)
                    {
                        itens.IdProduto = 0;
                    }
                }
                else
                {
                    itens.IdProduto = Converte.ToInt(xIdProduto);
                }
                itens.Registro_Salvar();
                xRetNumero = itens.RetNumero;
                if (itens.RetNumero == 0)
                {
                    try
                    {
                        // The log XML takes the caller's values, not the saved object's, except
                        // idItem, which is read from the object after saving. A value containing a
                        // double quote or "<" makes Parse throw, and only the log entry is
                        // skipped.
                        string xml = string.Format("<root><registro usuario=\"{0}\" idItem=\"{1}\" idPedido=\"{2}\" vendedor=\"{3}\" codProduto=\"{4}\" uCom=\"{5}\"", new object[] { xUsuario, itens.IdItem, xIdPedido, xCodVendedor, xCodigo, xUCom }) + string.Format(" vOrig=\"{0}\" vUnCom=\"{1}\" quantidade=\"{2}\" infoAdic=\"{3}\" descProduto=\"{4}\" categoria=\"{5}\" subcategoria=\"{6}\"", new object[] { xVOrig, xVUnCom, xQtde, xInfAdic, xDescProduto, xCategoria, xSubcategoria }) + " setor=\"" + xSetor + "\" localizacao=\"" + xLocalizacao + "\" varSalao=\"" + xVariavelSalaoSetor + "\" /></root>";
                        XElement infAdic = XElement.Parse(xml);
                        // The log verb follows the caller's xIdItem: 0 logs "Inseriu" and any
                        // other value logs "Alterou".
                        this.SalvarLogPedidoItem(xUsuario, itens.IdItem, ((xIdItem == 0) ? "Inseriu" : "Alterou") + " um Produto", infAdic, TpLogEnum.PedidoItensSalvar, "");
                    }
                    catch
                    {
                    }
                    // The same text is returned for inserts and updates.
                    xRetTexto = "Item inserido com Sucesso";
                }
                else
                {
                    xRetTexto = itens.RetTexto;
                }
                return itens.IdItem;
            }
            catch (Exception exception)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Salvar o Item. Detalhe: " + exception.Message;
                return 0;
            }
        }

        /// <summary>
        /// Follows the same flow as PedidoItensSalvar, but also stores the marketplace CNPJ, type,
        /// store and reference id, rounds the line total, and logs the product id and the market
        /// fields.
        /// </summary>
        public int PedidoItensSalvarMarket(string xUsuario, int xIdItem, int? xIdProduto, int xIdPedido, string xCodVendedor, string xCodigo, string xUCom, decimal xVOrig, decimal xVUnCom, decimal xQtde, string xInfAdic, string xDescProduto, string xCategoria, string xSubcategoria, string xSetor, string xLocalizacao, string xMarketCNPJ, int? xMarketTp, string xMarketLoja, string xMarketReferenciaId, string xVariavelSalaoSetor, out string xRetTexto, out int xRetNumero)
        {
            this.ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
            {
                return 0;
            }
            try
            {
                xSetor = xSetor.Replace("@salao", xVariavelSalaoSetor);
                // Math.Round to two digits uses banker's rounding by default: 3 × 0.785 = 2.355
                // becomes 2.36, while 2.345 becomes 2.34.
                decimal vProd = Math.Round(xQtde * xVUnCom, 2);
                if (xIdPedido <= 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "O número do pedido está incorreto.";
                    return 0;
                }
                PedidoItens itens = new PedidoItens();
                itens.StringConexao = CfgTerminal.StringConexaoLocal;
                itens.IdItem = xIdItem;
                itens.IdPedido = xIdPedido;
                itens.CodVendedor = xCodVendedor;
                itens.CodProduto = xCodigo;
                itens.uCom = xUCom;
                itens.Vorig = xVOrig;
                itens.VunCom = xVUnCom;
                itens.Qcom = xQtde;
                itens.Vprod = vProd;
                itens.InfAdic = xInfAdic;
                itens.DescProduto = xDescProduto;
                itens.DescCategoria = xCategoria;
                itens.DescSubCategoria = xSubcategoria;
                itens.DescSetor = xSetor;
                itens.Localizacao = !string.IsNullOrWhiteSpace(xLocalizacao) ? xLocalizacao : "";
                if (xIdItem == 0)
                {
                    itens.IndProc = 0;
                    itens.IndStatus = 0;
                }
                else
                {
                    itens.IndProc = null;
                    itens.IndStatus = null;
                }
                // The market values are passed through as given, including nulls.
                itens.MarketCNPJ = xMarketCNPJ;
                itens.MarketTp = xMarketTp;
                itens.MarketLoja = xMarketLoja;
                itens.MarketReferenciaId = xMarketReferenciaId;
                if (((xIdProduto == null) || (xIdProduto == 0)))
                {
                    DataTable table = DBCliente.Registro_RetornaProduto(xCodigo, xCategoria, xSubcategoria, "", 0, "");
                    try
                    {
                        itens.IdProduto = Converte.ToInt(table.Rows[0]["pro_idProduto"]);
                    }
                    catch (Exception)
                    {
                        itens.IdProduto = 0;
                    }
                }
                else
                {
                    itens.IdProduto = Converte.ToInt(xIdProduto);
                }
                itens.Registro_Salvar();
                xRetNumero = itens.RetNumero;
                if (itens.RetNumero == 0)
                {
                    try
                    {
                        // Unlike the plain variant, idProduto here is the resolved value from the
                        // object, so a failed lookup logs 0. MarketCNPJ is not written to the log,
                        // and a null marketTp formats as an empty attribute.
                        string xml = string.Format("<root><registro usuario=\"{0}\" idItem=\"{1}\" idProduto=\"{2}\" idPedido=\"{3}\" vendedor=\"{4}\" codProduto=\"{5}\" uCom=\"{6}\"", new object[] { xUsuario, itens.IdItem, itens.IdProduto, xIdPedido, xCodVendedor, xCodigo, xUCom }) + string.Format(" vOrig=\"{0}\" vUnCom=\"{1}\" quantidade=\"{2}\" infoAdic=\"{3}\" descProduto=\"{4}\" categoria=\"{5}\" subcategoria=\"{6}\"", new object[] { xVOrig, xVUnCom, xQtde, xInfAdic, xDescProduto, xCategoria, xSubcategoria }) + string.Format(" setor=\"{0}\" localizacao=\"{1}\" marketTp=\"{2}\" marketLoja=\"{3}\" marketReferenciaId=\"{4}\" varSalao=\"{5}\" /></root>", new object[] { xSetor, xLocalizacao, xMarketTp, xMarketLoja, xMarketReferenciaId, xVariavelSalaoSetor });
                        XElement infAdic = XElement.Parse(xml);
                        this.SalvarLogPedidoItem(xUsuario, itens.IdItem, ((xIdItem == 0) ? "Inseriu" : "Alterou") + " um Produto", infAdic, TpLogEnum.PedidoItensSalvar, "");
                    }
                    catch
                    {
                    }
                    xRetTexto = "Item inserido com Sucesso";
                }
                else
                {
                    xRetTexto = itens.RetTexto;
                }
                return itens.IdItem;
            }
            catch (Exception exception)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Salvar o Item. Detalhe: " + exception.Message;
                return 0;
            }
        }

        /// <summary>
        /// Returns the id of the most recently inserted item with status 0 in the order, optionally
        /// limited to one product code, or 0 when none matches.
        /// </summary>
        public int PedidoLocalizarItem(string xUsuario, int xIdPedido, string xCodigo, out string xRetTexto, out int xRetNumero)
        {
            // These initial values are overwritten by the access check just below.
            xRetNumero = 0;
            xRetTexto = string.Empty;
            this.ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
            {
                return 0;
            }
            if (xIdPedido <= 0)
            {
                xRetNumero = 1;
                xRetTexto = "Informe o número do Pedido.";
                return 0;
            }
            try
            {
                DataTable table;
                PedidoItens itens = new PedidoItens();
                itens.StringConexao = CfgTerminal.StringConexaoLocal;
                StringBuilder xWhere = new StringBuilder();
                // Each fragment begins with AND and ends with a space, so the fragments chain into
                // one condition. For order 15 and code A'B, the text is "AND ped_indStatus = 0 AND
                // ped_idPedido = 15 AND ped_codProduto = 'A''B'", because single quotes are
                // doubled before the code is embedded.
                xWhere.Append("AND ped_indStatus = 0 ");
                xWhere.Append("AND ped_idPedido = " + xIdPedido.ToString() + " ");
                // A null or empty code leaves out the product filter, so the newest open item of
                // any product is returned.
                if (!string.IsNullOrEmpty(xCodigo))
                {
                    xWhere.Append("AND ped_codProduto = '" + xCodigo.Replace("'", "''") + "'");
                }
                // Rows are sorted newest insert first, and only row 0 is read.
                table = itens.Registro_Consulta(xWhere.ToString(), "sys_dInsert DESC", 1);
                // Not finding an item is not an error: xRetNumero stays 0 and the return is 0, so
                // callers tell the cases apart by the return value.
                if ((table == null) || (table.Rows.Count <= 0))
                {
                    xRetNumero = 0;
                    xRetTexto = "Não foi encontrado";
                    return 0;
                }
                xRetTexto = "Item Localizado.";
                xRetNumero = 0;
                return Converte.CInt(table.Rows[0]["ped_idItem"]);
            }
            catch (Exception exception)
            {
                xRetNumero = 1;
                xRetTexto = exception.Message;
                return 0;
            }
        }

        /// <summary>
        /// Cancels an item with status 3, passing the user's usu_permCancItem value to
        /// Registro_Status, and returns true on success.
        /// </summary>
        public bool PedidoItensCancelar(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            this.ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
            {
                return false;
            }
            if (xIdItem <= 0)
            {
                xRetNumero = 1;
                xRetTexto = "Informe o número do item.";
                return false;
            }
            try
            {
                // The permission value is handed to Registro_Status unchanged; this method makes
                // no check on it.
                int permCancItem = this.RetornaPermissao(xUsuario, "usu_permCancItem");
                PedidoItens itens = new PedidoItens();
                itens.StringConexao = CfgTerminal.StringConexaoLocal;
                itens.IdItem = xIdItem;
                // Loads the item so an unknown id is rejected with its own message. The IdPedido,
                // IndProc and DescProduto held afterwards are used for the log below.
                itens.Registro_LocalizarID();
                if (itens.RetNumero == 1)
                {
                    xRetNumero = 1;
                    xRetTexto = "Produto não Identificado";
                    return false;
                }
                itens.Registro_Status(xIdItem, 3, null, null, permCancItem, null);
                xRetNumero = itens.RetNumero;
                if (itens.RetNumero == 0)
                {
                    // An IndProc above 0 logs a cancellation on the item. Otherwise, including
                    // when IndProc is null, the entry is logged against the order as a deletion
                    // that names the product.
                    if ((itens.IndProc > 0))
                    {
                        try
                        {
                            XElement infAdic = XElement.Parse(string.Format("<root><registro usuario=\"{0}\" idItem=\"{1}\" /></root>", xUsuario, xIdItem));
                            this.SalvarLogPedidoItem(xUsuario, xIdItem, "Cancelou o Item", infAdic, TpLogEnum.PedidoItensCancelar, "");
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        try
                        {
                            XElement infAdic = XElement.Parse(string.Format("<root><registro usuario=\"{0}\" idItem=\"{1}\" /></root>", xUsuario, xIdItem));
                            this.SalvarLogPedido(xUsuario, itens.IdPedido, "Deletou o Item '" + itens.DescProduto + "'", infAdic, TpLogEnum.PedidoItensDeletar, "");
                        }
                        catch
                        {
                        }
                    }
                    xRetTexto = "Item cancelado com Sucesso";
                    return true;
                }
                xRetTexto = itens.RetTexto;
                return false;
            }
            catch (Exception exception)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Cancelar o Item. Detalhe: " + exception.Message;
                return false;
            }
        }

        /// <summary>
        /// Cancels part of an item's quantity through status 4, with xQCom as the amount. The item
        /// is not loaded first; the only outcome checked is the RetNumero from the status call.
        /// </summary>
        public bool PedidoItensCancelarParcial(string xUsuario, int xIdItem, decimal xQCom, out string xRetTexto, out int xRetNumero)
        {
            this.ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
            {
                return false;
            }
            if (xIdItem <= 0)
            {
                xRetNumero = 1;
                xRetTexto = "Informe o número do item.";
                return false;
            }
            try
            {
                int permCancItem = this.RetornaPermissao(xUsuario, "usu_permCancItem");
                PedidoItens itens = new PedidoItens();
                itens.StringConexao = CfgTerminal.StringConexaoLocal;
                itens.Registro_Status(xIdItem, 4, null, null, permCancItem, xQCom);
                xRetNumero = itens.RetNumero;
                if (itens.RetNumero == 0)
                {
                    try
                    {
                        XElement infAdic = XElement.Parse(string.Format("<root><registro usuario=\"{0}\" idItem=\"{1}\" qCom=\"{2}\" /></root>", xUsuario, xIdItem, xQCom));
                        this.SalvarLogPedidoItem(xUsuario, xIdItem, "Cancelou " + xQCom.ToString("G0") + " Itens", infAdic, TpLogEnum.PedidoItensCancelarParcial, "");
                    }
                    catch
                    {
                    }
                    xRetTexto = "Item cancelado com Sucesso";
                    return true;
                }
                xRetTexto = itens.RetTexto;
                return false;
            }
            catch (Exception exception)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Cancelar o Item. Detalhe: " + exception.Message;
                return false;
            }
        }

        /// <summary>
        /// Moves one item to process stage xIndProc; the status, order and quantity arguments are
        /// left null. The item id check here sits inside the try, unlike in the cancel methods.
        /// </summary>
        public bool PedidoItensProcesso(string xUsuario, int xIdItem, int xIndProc, out string xRetTexto, out int xRetNumero)
        {
            this.ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
            {
                return false;
            }
            try
            {
                if (xIdItem <= 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "O Item não foi Informado";
                    return false;
                }
                PedidoItens itens = new PedidoItens();
                itens.StringConexao = CfgTerminal.StringConexaoLocal;
                itens.Registro_Status(xIdItem, null, xIndProc, null, null, null);
                xRetNumero = itens.RetNumero;
                if (itens.RetNumero == 0)
                {
                    try
                    {
                        XElement infAdic = XElement.Parse(string.Format("<root><registro usuario=\"{0}\" idItem=\"{1}\" cIndProc=\"{2}\" /></root>", xUsuario, xIdItem, xIndProc));
                        this.SalvarLogPedidoItem(xUsuario, xIdItem, string.Format("Enviou para o Processo {0}", xIndProc), infAdic, TpLogEnum.PedidoItensProcesso, "");
                    }
                    catch
                    {
                    }
                    xRetTexto = "Item foi processado com Sucesso";
                    return true;
                }
                xRetTexto = itens.RetTexto;
                return false;
            }
            catch (Exception exception)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Processar o Item. Detalhe: " + exception.Message;
                return false;
            }
        }

        /// <summary>
        /// Applies process stage xIndProc at order level: item id 0 and the order number go to
        /// Registro_Status in the slot the item-level calls leave null. The log is filed under the
        /// order through SalvarLogPedido.
        /// </summary>
        public bool PedidoProcesso(string xUsuario, int xNroPedido, int xIndProc, out string xRetTexto, out int xRetNumero)
        {
            this.ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
            {
                return false;
            }
            try
            {
                if (xNroPedido <= 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "O Pedido não foi Informado";
                    return false;
                }
                PedidoItens itens = new PedidoItens();
                itens.StringConexao = CfgTerminal.StringConexaoLocal;
                itens.Registro_Status(0, null, xIndProc, xNroPedido, null, null);
                xRetNumero = itens.RetNumero;
                if (itens.RetNumero == 0)
                {
                    try
                    {
                        XElement infAdic = XElement.Parse(string.Format("<root><registro usuario=\"{0}\" pedido=\"{1}\" cIndProc=\"{2}\" /></root>", xUsuario, xNroPedido, xIndProc));
                        this.SalvarLogPedido(xUsuario, xNroPedido, string.Format("Enviou para o Processo {0}", xIndProc), infAdic, TpLogEnum.PedidoProcesso, "");
                    }
                    catch
                    {
                    }
                    // The success text is the same as in the single-item version.
                    xRetTexto = "Item foi processado com Sucesso";
                    return true;
                }
                xRetTexto = itens.RetTexto;
                return false;
            }
            catch (Exception exception)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Processar o Item. Detalhe: " + exception.Message;
                return false;
            }
        }

    }
}
