/*
 * Terminal service operations that accept request XML as bytes, either plain UTF-8 or packed with
 * Zip.DescomprimirArquivo, and read optional filter and data fields from it. Each operation drives
 * a data class (PedidoDados, PedidoItens or PedidoPagamento). It first sets StringConexao from
 * Configuracoes.CfgTerminal, then queries or records, and copies the class's RetNumero and
 * RetTexto into the out parameters. Result rows become attributes on XML elements under one root,
 * which is serialized unformatted to UTF-8 and passed through Zip.ComprimirArquivo. On unreadable
 * input or any exception an operation sets xRetNumero to 1, puts a message in xRetTexto and
 * returns null.
 */
using System;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json;
using TorleRix.Util;
using TelriZo.TerminalServer.Classe.code;
using static TelriZo.TerminalServer.Classe.code.Configuracoes;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace TelriZo.TerminalServer.Classe.servicos
{
    public partial class Terminal : ITerminal
    {
        /// <summary>
        /// Builds a SQL condition from the optional order filters in the request and asks
        /// PedidoDados.Registro_Consulta for matching orders sorted by id. Each order comes back as
        /// one PedidoDados element.
        /// </summary>
        public byte[] retPedidosDados(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero)
        {
            // The out parameters are set at once so every later return, including the early
            // failures, leaves them defined.
            xRetNumero = 0;
            xRetTexto = string.Empty;

            try
            {
                var xTextoRequisicao = string.Empty;
                var xObjRequisicao = new XElement("teste");
                try
                {
                    // Parsing is tried first on the raw bytes as UTF-8 XML. If that throws, the
                    // inner catch retries on the bytes returned by Zip.DescomprimirArquivo. If
                    // that also throws, the outer catch reports an invalid integration file.
                    try
                    {
                        xObjRequisicao = XElement.Parse(Encoding.UTF8.GetString(xBytesParametros));
                        xTextoRequisicao = xObjRequisicao.ToString(SaveOptions.DisableFormatting);
                    }
                    catch
                    {
                        xObjRequisicao = XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(xBytesParametros)));
                    }
                }
                catch (Exception)
                {
                    xRetTexto = "Arquivo de Integração Inválido.";
                    xRetNumero = 1;
                    return null;
                }

                var xPedidoDados = new PedidoDados();
                // The connection string has to be set on the data object before Registro_Consulta
                // runs against it.
                xPedidoDados.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;

                // Numeric fields are read through Converte.CIntElement and text fields through
                // Converte.CString of the element value. The null-conditional ?.Value hands
                // CString a null when the element is absent rather than throwing here.
                var nIdLogin = Converte.CIntElement(xObjRequisicao.Element("IdLogin"));
                var xLogin = Converte.CString(xObjRequisicao.Element("Login")?.Value);
                var xDominio = Converte.CString(xObjRequisicao.Element("Dominio")?.Value);
                var nTop = Converte.CIntElement(xObjRequisicao.Element("Top"));
                var nIdPedido = Converte.CIntElement(xObjRequisicao.Element("IdPedido"));
                var xVendedor = Converte.CString(xObjRequisicao.Element("Vendedor")?.Value);
                var xComanda = Converte.CString(xObjRequisicao.Element("NumComanda")?.Value);
                var xMesa = Converte.CIntElement(xObjRequisicao.Element("NumMesa"));
                var xDocumento = Converte.CString(xObjRequisicao.Element("Documento")?.Value);
                var xNome = Converte.CString(xObjRequisicao.Element("xNome")?.Value);

                var IndStatus = xObjRequisicao.Element("IndStatus")?.Elements("Status").ToList();
                var xWhere = string.Empty;

                // Each filter is appended only when it carries a value, a positive number or
                // non-empty text. So a zero or absent field adds no condition for that column.
                if (nIdPedido > 0)
                {
                    xWhere += "AND ped_idpedido = " + nIdPedido;
                }

                if (xVendedor.Length > 0)
                {
                    // The seller code is put inside a quoted SQL literal after EscaparAspas
                    // doubles any single quote, so input a'b becomes 'a''b'.
                    xWhere += "AND ped_codVendedor = '" + EscaparAspas(xVendedor) + "'";
                }

                if (xComanda.Length > 0)
                {
                    // Both sides go through UPPER, so the comanda number matches regardless of
                    // letter case.
                    xWhere += " AND UPPER(ped_nroComanda) = UPPER('" + EscaparAspas(xComanda) + "')";
                }

                if (xMesa > 0)
                {
                    xWhere += "AND ped_nroMesa = " + xMesa;
                }

                if (xDocumento.Length > 0)
                {
                    // The client document passes through NormalizarDocumento before escaping, and
                    // the column is compared with the normalized text.
                    xWhere += " AND ped_docCliente = '" + EscaparAspas(NormalizarDocumento(xDocumento)) + "'";
                }

                if (xNome.Length > 0)
                {
                    // Wrapping the name in % on both sides makes this a contains match: input Ana
                    // matches any stored name holding Ana anywhere.
                    xWhere += " AND ped_xNomeCliente LIKE '%" + EscaparAspas(xNome) + "%'";
                }

                // Each Status child is converted with Converte.CInt, so only integers reach the IN
                // list. The trailing comma is then cut before the list is closed. For children 1
                // and 3 the clause becomes " AND ped_indStatus IN (1,3) ".
                if (IndStatus?.Count > 0)
                {
                    xWhere += " AND ped_indStatus IN (";
                    foreach (XElement xStatus in IndStatus)
                    {
                        xWhere += Converte.CInt(xStatus.Value) + ",";
                    }

                    xWhere = xWhere.Substring(0, xWhere.Length - 1) + ") ";
                }

                // A Top of 0, as with an absent element, falls back to a limit of 100 rows. Any
                // other value is passed through as the limit.
                var dt = xPedidoDados.Registro_Consulta(xWhere, "ped_idPedido ASC", nTop == 0 ? 100 : nTop);

                // The data class status is copied here. RetTexto is overwritten below on the
                // normal path, while RetNumero is kept as returned.
                xRetNumero = xPedidoDados.RetNumero;
                xRetTexto = xPedidoDados.RetTexto;

                var xRet = new XElement("retPedidosDados");


                // The row indexer needs every listed column to exist in the returned table. A
                // missing column throws and ends in the outer catch with code 1.
                foreach (DataRow drow in dt.Rows)
                {
                    var xPedido = new XElement("PedidoDados",
                        new XAttribute("ped_idPedido", drow["ped_idPedido"]),
                        new XAttribute("ped_nroComanda", drow["ped_nroComanda"]),
                        new XAttribute("ped_nroMesa", drow["ped_nroMesa"]),
                        new XAttribute("ped_nroClientes", drow["ped_nroClientes"]),
                        new XAttribute("ped_codVendedor", drow["ped_codVendedor"]),
                        new XAttribute("ped_docCliente", drow["ped_docCliente"]),
                        new XAttribute("ped_xNomeCliente", drow["ped_xNomeCliente"]),
                        new XAttribute("ped_infAdic", drow["ped_infAdic"]),
                        new XAttribute("ped_indStatus", drow["ped_indStatus"]),
                        new XAttribute("sys_dInsert", drow["sys_dInsert"]),
                        new XAttribute("sys_dUpdate", drow["sys_dUpdate"]),
                        new XAttribute("SID", drow["SID"]),
                        new XAttribute("SIDC", drow["SIDC"]),
                        new XAttribute("ped_vProd", drow["ped_vProd"]),
                        new XAttribute("ped_qCom", drow["ped_qCom"]),
                        new XAttribute("ped_qtdItens", drow["ped_qtdItens"]),
                        new XAttribute("ped_dInsertItem", drow["ped_dInsertItem"]),
                        new XAttribute("ped_ultAlteracao", drow["ped_ultAlteracao"])
                       );


                    xRet.Add(xPedido);
                }

                // The message is set after the loop and replaces the data class text. With zero
                // rows the client still gets an empty compressed root element, together with the
                // empty-consumption message.
                xRetTexto = "Pedidos Localizados com Sucesso";
                if (dt.Rows.Count == 0)
                    xRetTexto = "Pedido/Comanda sem Consumo (Vazio).";

                return Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xRet.ToString(SaveOptions.DisableFormatting)));
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Executar o Serviço. Detalhe: " + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Calls the table-valued function fn_retPromocoesVigentes with eight positional arguments
        /// taken from the request and returns each row as a PromocaoDados element.
        /// </summary>
        public byte[] retPromocoesVigentes(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0;
            xRetTexto = string.Empty;

            try
            {
                var xTextoRequisicao = string.Empty;
                var xObjRequisicao = new XElement("teste");
                try
                {
                    try
                    {
                        xObjRequisicao = XElement.Parse(Encoding.UTF8.GetString(xBytesParametros));
                        xTextoRequisicao = xObjRequisicao.ToString(SaveOptions.DisableFormatting);
                    }
                    catch
                    {
                        xObjRequisicao = XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(xBytesParametros)));
                    }
                }
                catch (Exception)
                {
                    xRetTexto = "Arquivo de Integração Inválido.";
                    xRetNumero = 1;
                    return null;
                }

                var xPedidoItens = new PedidoItens();
                xPedidoItens.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;

                var nIdProduto = Converte.CIntElement(xObjRequisicao.Element("pro_idProduto"));
                var xProd = Converte.CString(xObjRequisicao.Element("pro_codProduto")?.Value);
                var xProdDesc = Converte.CString(xObjRequisicao.Element("pro_descProduto")?.Value);
                var xCategDesc = Converte.CString(xObjRequisicao.Element("pro_descCategoria")?.Value);
                var xSubCategDesc = Converte.CString(xObjRequisicao.Element("pro_descSubcategoria")?.Value);
                var xLocalDesc = Converte.CString(xObjRequisicao.Element("pro_descLocal")?.Value);
                var nIdTabPreco = Converte.CIntElement(xObjRequisicao.Element("pro_idTabPreco"));
                var xMarcaDesc = Converte.CString(xObjRequisicao.Element("pro_descMarca")?.Value);

                // The argument order must match the function signature. The numeric product id
                // goes in unquoted, text values are escaped and quoted, and a price table id of 0
                // becomes SQL null. For product 5, code A1, table 0 and the rest empty, the call
                // ends with (5, 'A1', '', '', '', '', null, '').
                var xCondicao = string.Format(
                    "SELECT * FROM [dbo].[fn_retPromocoesVigentes] ({0}, '{1}', '{2}', '{3}', '{4}', '{5}', {6}, '{7}')",
                    nIdProduto, EscaparAspas(xProd), EscaparAspas(xProdDesc), EscaparAspas(xCategDesc),
                    EscaparAspas(xSubCategDesc), EscaparAspas(xLocalDesc),
                    nIdTabPreco == 0 ? "null" : nIdTabPreco.ToString(), EscaparAspas(xMarcaDesc));


                // The full SELECT text, not a WHERE fragment, is handed to
                // Registro_ConsultaPromocoesVigentes.
                var dt = xPedidoItens.Registro_ConsultaPromocoesVigentes(xCondicao);

                // Unlike the order query, RetTexto from the data class is returned unchanged, and
                // an empty table yields an empty root element with no special message.
                xRetNumero = xPedidoItens.RetNumero;
                xRetTexto = xPedidoItens.RetTexto;

                var xRet = new XElement("retPromocoesVigentes");

                foreach (DataRow drow in dt.Rows)
                {
                    var xPedido = new XElement("PromocaoDados",
                        new XAttribute("pro_idProduto", drow["pro_idProduto"]),
                        new XAttribute("pro_codProduto", drow["pro_codProduto"]),
                        new XAttribute("pro_descProduto", drow["pro_descProduto"]),
                        new XAttribute("pro_vProd", drow["pro_vProd"]),
                        new XAttribute("pro_descPromocao", drow["pro_descPromocao"]),
                        new XAttribute("pro_dInicio", drow["pro_dInicio"]),
                        new XAttribute("pro_dFinal", drow["pro_dFinal"]),
                        new XAttribute("pro_hInicio", drow["pro_hInicio"]),
                        new XAttribute("pro_hFinal", drow["pro_hFinal"]),
                        new XAttribute("pro_diasSemana", drow["pro_diasSemana"]),
                        new XAttribute("pro_vMinimo", drow["pro_vMinimo"]),
                        new XAttribute("pro_tpPromocao", drow["pro_tpPromocao"]),
                        new XAttribute("pro_qPromocao", drow["pro_qPromocao"]),
                        new XAttribute("pro_vPromocao", drow["pro_vPromocao"]),
                        new XAttribute("pro_pro_limite", drow["pro_pro_limite"])
                       );


                    xRet.Add(xPedido);
                }

                return Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xRet.ToString(SaveOptions.DisableFormatting)));

            }
            catch (Exception e)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Executar o Serviço. Detalhe: " + e.Message;
                return null;
            }
        }

        /// <summary>
        /// Takes no request. It builds a single Configuracao element from CfgTerminal values plus
        /// fixed values for the multiplier, main screen and printer path. The out parameters are
        /// assigned inside both try and catch, since nothing sets them before the try.
        /// </summary>
        public byte[] retConfiguracoes(out string xRetTexto, out int xRetNumero)
        {
            try
            {
                var xRet = new XElement("retConfiguracoes");
                // CfgPrefixo.ToUpper() throws on a null prefix, and that lands in the catch with
                // code 1. The other numeric settings are sent as their ToString text.
                var xPedido = new XElement("Configuracao",
                    new XAttribute("cfg_versaoSync", Converte.CInt(CfgTerminal.Versao)),
                    new XAttribute("cfg_prefixoComanda", CfgTerminal.CfgPrefixo.ToUpper()),
                    new XAttribute("cfg_comandaMin", CfgTerminal.CfgComandaMin.ToString()),
                    new XAttribute("cfg_comandaMax", CfgTerminal.CfgComandaMax.ToString()),
                    new XAttribute("cfg_mesaMin", CfgTerminal.CfgMesaMin.ToString()),
                    new XAttribute("cfg_mesaMax", CfgTerminal.CfgMesaMax.ToString()),
                    new XAttribute("cfg_tamanhoCodigoBalanca", CfgTerminal.CfgCodBal),
                    new XAttribute("cfg_multiplicador", "*"),
                    new XAttribute("cfg_telaPrincipal", "0"),
                    new XAttribute("cfg_caminhoImpressora", string.Empty),
                    new XAttribute("cfg_minutosInativo", CfgTerminal.CfgMinutosInativo)
                );

                xRet.Add(xPedido);

                xRetNumero = 0;
                xRetTexto = "Configurações configuradas com Sucesso";

                return Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xRet.ToString(SaveOptions.DisableFormatting)));

            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao localizar as Configurações. Detalhe: " + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Records a payment through PedidoPagamento.Registro_Procedure using an action letter from
        /// IndAcao. When the resulting IdPagamento is positive, it prints a receipt to the printer
        /// path given in DadosImpressora.
        /// </summary>
        public byte[] evPedidoPagamento(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0;
            xRetTexto = string.Empty;

            try
            {
                var xTextoRequisicao = string.Empty;
                var xObjRequisicao = new XElement("teste");
                try
                {
                    try
                    {
                        xObjRequisicao = XElement.Parse(Encoding.UTF8.GetString(xBytesParametros));
                        xTextoRequisicao = xObjRequisicao.ToString(SaveOptions.DisableFormatting);
                    }
                    catch
                    {
                        xObjRequisicao = XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(xBytesParametros)));
                    }
                }
                catch (Exception)
                {
                    xRetTexto = "Arquivo de Integração Inválido.";
                    xRetNumero = 1;
                    return null;
                }

                var xCaminho = Converte.CString(xObjRequisicao.Element("DadosImpressora")?.Value);

                // The printer path is checked before any data object is created, so a request
                // without it records nothing and returns code 1.
                if (xCaminho.Length == 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "Caminho da Impressora não Informado";
                    return null;
                }

                var xPedidoPagamento = new PedidoPagamento();
                xPedidoPagamento.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;


                xPedidoPagamento.IdPagamento = Converte.CIntElement(xObjRequisicao.Element("IdPagamento"));
                xPedidoPagamento.IdPedido = Converte.CIntElement(xObjRequisicao.Element("IdPedido"));
                xPedidoPagamento.IdPag = Converte.CIntElement(xObjRequisicao.Element("IdPag"));
                xPedidoPagamento.DescPag = Converte.CString(xObjRequisicao.Element("DescPag")?.Value);
                xPedidoPagamento.UUpdate = Converte.CString(xObjRequisicao.Element("Usuario")?.Value);
                xPedidoPagamento.XNome = Converte.CString(xObjRequisicao.Element("XNome")?.Value);
                // The amount is read with CDecimalElement, passing 2 as its second argument.
                xPedidoPagamento.VPag = Converte.CDecimalElement(xObjRequisicao.Element("VPag"), 2);
                // Convert.ToChar(string) accepts exactly one character. An empty or longer IndAcao
                // throws and is reported through the outer catch as code 1.
                xPedidoPagamento.Registro_Procedure(Convert.ToChar(
                    Converte.CString(xObjRequisicao.Element("IndAcao")?.Value)
                ));

                // IdPagamento is read after Registro_Procedure, so whatever value that call leaves
                // in the property is what the response carries.
                var xRet = new XElement("evPedidoPagamento");
                var xPedido = new XElement("PedidoPagamento",
                    new XAttribute("ped_idPagamento", xPedidoPagamento.IdPagamento));

                xRet.Add(xPedido);

                // Status is copied before printing. The returned code and text therefore come from
                // Registro_Procedure; an exception thrown while printing still goes to the catch.
                xRetNumero = xPedidoPagamento.RetNumero;
                xRetTexto = xPedidoPagamento.RetTexto;

                // A non-positive IdPagamento after the procedure skips the receipt, and the
                // response is still returned.
                if (xPedidoPagamento.IdPagamento > 0)
                {
                    xPedidoPagamento.Registro_ImprimirComprovante(xCaminho);
                }

                return Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xRet.ToString(SaveOptions.DisableFormatting)));

            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Executar o Serviço. Detalhe: " + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Builds a condition from the optional payment filters and lists matching payments sorted
        /// by payment id. It uses the same rules as the order query: a field is used only when set,
        /// text is escaped, and statuses go into an IN list.
        /// </summary>
        public byte[] retPedidoPagamento(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0;
            xRetTexto = string.Empty;

            try
            {
                var xTextoRequisicao = string.Empty;
                var xObjRequisicao = new XElement("teste");
                try
                {
                    try
                    {
                        xObjRequisicao = XElement.Parse(Encoding.UTF8.GetString(xBytesParametros));
                        xTextoRequisicao = xObjRequisicao.ToString(SaveOptions.DisableFormatting);
                    }
                    catch
                    {
                        xObjRequisicao = XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(xBytesParametros)));
                    }
                }
                catch (Exception)
                {
                    xRetTexto = "Arquivo de Integração Inválido.";
                    xRetNumero = 1;
                    return null;
                }

                var xPedidoPagamento = new PedidoPagamento();
                xPedidoPagamento.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;

                var nTop = Converte.CIntElement(xObjRequisicao.Element("Top"));
                var nIdPagamento = Converte.CIntElement(xObjRequisicao.Element("IdPagamento"));
                var nIdPedido = Converte.CIntElement(xObjRequisicao.Element("IdPedido"));
                var nIdPag = Converte.CIntElement(xObjRequisicao.Element("IdPag"));
                var xDescPag = Converte.CString(xObjRequisicao.Element("DescPag")?.Value);

                var IndStatus = xObjRequisicao.Element("IndStatus")?.Elements("Status").ToList();
                var xWhere = string.Empty;

                if (nIdPagamento > 0)
                {
                    // Payment id, order id and payment type id each filter only when positive.
                    xWhere += "AND ped_idPagamento = " + nIdPagamento;
                }

                if (nIdPedido > 0)
                {
                    xWhere += "AND ped_idPedido = " + nIdPedido;
                }

                if (nIdPag > 0)
                {
                    xWhere += "AND ped_idPag = " + nIdPag;
                }

                if (xDescPag.Length > 0)
                {
                    xWhere += " AND ped_descPag = '" + EscaparAspas(xDescPag) + "'";
                }
                
                if (IndStatus?.Count > 0)
                {
                    xWhere += " AND ped_indStatus IN (";
                    foreach (XElement xStatus in IndStatus)
                    {
                        xWhere += Converte.CInt(xStatus.Value) + ",";
                    }

                    // The final comma of the status list is removed before the parenthesis is
                    // closed, so statuses 2 and 4 give " AND ped_indStatus IN (2,4) ".
                    xWhere = xWhere.Substring(0, xWhere.Length - 1) + ") ";
                }

                // As with orders, a Top of 0 becomes a limit of 100 rows.
                var dt = xPedidoPagamento.Registro_Consulta(xWhere, "ped_idPagamento ASC", nTop == 0 ? 100 : nTop);

                xRetNumero = xPedidoPagamento.RetNumero;
                xRetTexto = xPedidoPagamento.RetTexto;

                // Here a null or empty table returns null bytes and keeps the data class status,
                // which may be 0. Callers must accept a null result that is not an error.
                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                    
                var xRet = new XElement("retPedidoPagamento");

                foreach (DataRow drow in dt.Rows)
                {
                    var xPedido = new XElement("PedidoPagamento",
                        new XAttribute("ped_idPagamento", drow["ped_idPagamento"]),
                        new XAttribute("ped_idPedido", drow["ped_idPedido"]),
                        new XAttribute("ped_idPag", drow["ped_idPag"]),
                        new XAttribute("ped_descPag", drow["ped_descPag"]),
                        new XAttribute("ped_xNome", drow["ped_xNome"]),
                        new XAttribute("ped_vPag", drow["ped_vPag"]),
                        new XAttribute("ped_indStatus", drow["ped_indStatus"]),
                        new XAttribute("sys_dInsert", drow["sys_dInsert"]),
                        new XAttribute("sys_uInsert", drow["sys_uInsert"]),
                        new XAttribute("sys_dUpdate", drow["sys_dUpdate"]),
                        new XAttribute("sys_uUpdate", drow["sys_uUpdate"])
                        );


                    xRet.Add(xPedido);
                }

                return Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xRet.ToString(SaveOptions.DisableFormatting)));
            }
            catch (Exception e)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Executar o Serviço. Detalhe: " + e.Message;
                return null;
            }
        }

        /// <summary>
        /// Reprints the receipt of an existing payment. It loads the payment by IdPagamento with
        /// Registro_LocalizarID and prints it to the path given in DadosImpressora, without
        /// recording anything new.
        /// </summary>
        public byte[] evPedidoImprimirPagamento(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0;
            xRetTexto = string.Empty;

            try
            {
                var xObjRequisicao = new XElement("teste");
                try
                {
                    try
                    {
                        xObjRequisicao = XElement.Parse(Encoding.UTF8.GetString(xBytesParametros));
                        xObjRequisicao.ToString(SaveOptions.DisableFormatting);
                    }
                    catch
                    {
                        xObjRequisicao = XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(xBytesParametros)));
                    }
                }
                catch (Exception)
                {
                    xRetTexto = "Arquivo de Integração Inválido.";
                    xRetNumero = 1;
                    return null;
                }

                var xCaminho = Converte.CString(xObjRequisicao.Element("DadosImpressora")?.Value);

                // Without a printer path nothing is loaded or printed, and code 1 is returned.
                if (xCaminho.Length == 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "Caminho da Impressora não Informado";
                    return null;
                }

                var xPedidoPagamento = new PedidoPagamento();
                xPedidoPagamento.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;

                // Only IdPagamento is taken from the request; every other field comes from
                // Registro_LocalizarID.
                xPedidoPagamento.IdPagamento = Converte.CIntElement(xObjRequisicao.Element("IdPagamento"));
                xPedidoPagamento.Registro_LocalizarID();

                var xRet = new XElement("evPedidoPagamento");
                var xPedido = new XElement("PedidoPagamento",
                    new XAttribute("ped_idPagamento", xPedidoPagamento.IdPagamento));
                xRet.Add(xPedido);

                // Printing runs whatever Registro_LocalizarID returned, since no check on its
                // result sits between the two calls.
                xPedidoPagamento.Registro_ImprimirComprovante(xCaminho);

                // Status is copied after printing, so the returned code and text are whatever the
                // data object holds after Registro_ImprimirComprovante. In evPedidoPagamento they
                // are taken before printing.
                xRetNumero = xPedidoPagamento.RetNumero;
                xRetTexto = xPedidoPagamento.RetTexto;

                return Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xRet.ToString(SaveOptions.DisableFormatting)));

            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Executar o Serviço. Detalhe: " + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal; a'b gives
        /// a''b. A null input returns null through the ?. operator.
        /// </summary>
        private static string EscaparAspas(string xValor)
        {
            return xValor?.Replace("'", "''");
        }
    }
}
