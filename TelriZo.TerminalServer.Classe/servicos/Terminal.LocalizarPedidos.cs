/*
 * Implements the order, item, client, user and table lookups of the terminal service. Each lookup
 * fills a new data-access object with the local connection string from Configuracoes.CfgTerminal,
 * runs one query and copies that object's RetNumero and RetTexto to the out parameters. Status
 * travels out of band: xRetNumero is 0 on success and 1 on error, xRetTexto holds the message, and
 * a caught exception becomes a null result with code 1. The two byte-array methods take an XML
 * request that may arrive plain or Zip-compressed, and they answer with Zip-compressed XML. Text
 * concatenated into the WHERE fragments here goes through EscaparTextoSql, and list values go
 * through NumeroSql.
 */
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Text;
using TorleRix.Util;
using TelriZo.TerminalServer.Classe.code;
using static TelriZo.TerminalServer.Classe.code.Configuracoes;
using System.Xml.Linq;
using System.Data.SqlClient;

namespace TelriZo.TerminalServer.Classe.servicos
{
    public partial class Terminal : ITerminal
    {
        /// <summary>
        /// Reads IdLogin, Login, xNome and Senha from the XML request and passes them to
        /// DBCliente.Registro_RetornaUsuarios. It answers with a compressed retUsuarioDados
        /// document holding one UsuarioDados element per returned row, whose attributes carry the
        /// row's columns, including the permission flags. A null table is reported as a server
        /// error, while an empty table yields a document with no children and code 0.
        /// </summary>
        public Byte[] retUsuarioDados(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0;
            xRetTexto = string.Empty;
            try
            {
                PedidoDados PedidoLocalizar = new PedidoDados();

                string vArquivo = string.Empty;
                XElement vParametros = null;

                // Accepts the request as plain UTF-8 XML or as Zip-compressed bytes. The plain
                // parse is tried first, and only its failure triggers decompression, so a caller
                // may send either form.
                try
                {
                    vParametros = XElement.Parse(Encoding.UTF8.GetString(xBytesParametros));
                    vParametros.ToString(SaveOptions.DisableFormatting);
                }
                catch
                {
                    try
                    {
                        // Second attempt for compressed input. If decompression or this parse also
                        // fails, the request is rejected with code 1 and a null result before any
                        // query runs.
                        vParametros = XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(xBytesParametros)));
                    }
                    catch
                    {
                        xRetTexto = "Arquivo de Integração Inválido.";
                        xRetNumero = 1;
                        return null;
                    }
                }

                PedidoLocalizar.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;

                int vTop = Converte.CIntElement(vParametros.Element("Top"));

                int vIdLogin = Converte.CIntElement(vParametros.Element("IdLogin"));
                string vLogin = Converte.CString(vParametros.Element("Login")?.Value);
                string vxNome = Converte.CString(vParametros.Element("xNome")?.Value);
                string vSenha = Converte.CString(vParametros.Element("Senha")?.Value);

                DataTable vTab = Classe.code.DBCliente.Registro_RetornaUsuarios(vIdLogin, vLogin, vSenha, vxNome);

                // A null table is the only failure signal checked here, and the out values are set
                // by this method itself, not copied from the data layer.
                if (vTab == null)
                {
                    xRetNumero = 1;
                    xRetTexto = "Erro ao executar o Comando no Servidor";
                    return null;
                }
                else
                {
                    xRetNumero = 0;
                    xRetTexto = "Comando Executado com Sucesso";
                    var XRetParam = new XElement("retUsuarioDados");
                    // Each DataRow becomes one UsuarioDados element, and XAttribute receives the
                    // raw column values, so the client gets their string form.
                    foreach (DataRow dr in vTab.Rows)
                    {
                        XRetParam.Add(new XElement("UsuarioDados",
                                new XAttribute("usu_idUsuario", dr["usu_idUsuario"]),
                                new XAttribute("usu_usuario", dr["usu_usuario"]),
                                new XAttribute("usu_xNome", dr["usu_xNome"]),
                                new XAttribute("usu_senha", dr["usu_senha"]),
                                new XAttribute("usu_tpCriptografia", dr["usu_tpCriptografia"]),
                                new XAttribute("usu_permAbrirTerminal", dr["usu_permAbrirTerminal"]),
                                new XAttribute("usu_permTpDescItem", dr["usu_permTpDescItem"]),
                                new XAttribute("usu_permAcrescItem", dr["usu_permAcrescItem"]),
                                new XAttribute("usu_permDescMaximo", dr["usu_permDescMaximo"]),
                                new XAttribute("usu_permCancItem", dr["usu_permCancItem"]),
                                new XAttribute("usu_permCancCupom", dr["usu_permCancCupom"]),
                                new XAttribute("usu_permAlterarTaxa", dr["usu_permAlterarTaxa"]),
                                new XAttribute("usu_permAlterarCouvert", dr["usu_permAlterarCouvert"])
                         ));
                    }

                    // DisableFormatting writes the XML without indentation or line breaks before
                    // it is encoded as UTF-8 and compressed, which is the form both byte-array
                    // methods return.
                    return Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(XRetParam.ToString(SaveOptions.DisableFormatting)));
                }


            }
            catch (Exception ex)
            {
                // Any exception ends here, including a column name missing from the returned rows,
                // since the DataRow indexer throws for an unknown column.
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar os Usuários. Detalhe: " + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Builds a delivery-order search from the optional filters in the XML request and runs it
        /// through PedidoEntrega.Registro_Consulta. It answers with a compressed
        /// retPedidosDadosEntregas document carrying one PedidodadosEntrega element per row. A
        /// filter that is absent, zero or empty is left out of the WHERE text, so a request with no
        /// filters applies no restriction from this method beyond the row limit.
        /// </summary>
        public Byte[] retPedidoEntregaDados(byte[] xBytesParametros, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0;
            xRetTexto = string.Empty;
            try
            {
                string vArquivo = string.Empty;
                XElement vParametros = null;
                try
                {
                    vParametros = XElement.Parse(Encoding.UTF8.GetString(xBytesParametros));
                    vParametros.ToString(SaveOptions.DisableFormatting);
                }
                catch
                {
                    try
                    {
                        vParametros = XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(xBytesParametros)));
                    }
                    catch
                    {
                        xRetTexto = "Arquivo de Integração Inválido.";
                        xRetNumero = 1;
                        return null;
                    }
                }

                PedidoEntrega vPedidoEntrega = new PedidoEntrega();
                vPedidoEntrega.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;

                int vIdPedido = Converte.CIntElement(vParametros.Element("IdPedido"));
                string xNomeCliente = Converte.CString(vParametros.Element("xNomeCliente")?.Value);
                string xDocCliente = Converte.CString(vParametros.Element("DocCliente")?.Value);
                string xEndCliente = Converte.CString(vParametros.Element("EndCliente")?.Value);
                // MinValue marks a date bound as not given, and the comparisons below add a bound
                // only when the element was present and gave a later value.
                DateTime DInicial = DateTime.MinValue;
                DateTime DFinal = DateTime.MinValue;

                if (vParametros.Element("DInicial") != null)
                {
                    DInicial = (Converte.CDateElement(vParametros.Element("DInicial")));
                }

                if (vParametros.Element("DFinal") != null)
                {
                    DFinal = Converte.CDateElement(vParametros.Element("DFinal"));
                }


                int IdEntrega = Converte.CIntElement(vParametros.Element("IdEntrega"));
                string IdReferencia = Converte.CString(vParametros.Element("IdReferencia"));
                int TopRegistros = Converte.CIntElement(vParametros.Element("TopRegistros"));
                // Status and delivery-type lists are read from repeated Valor children. A missing
                // IndStatus or TpEntrega element leaves the list null, and the ?.Count > 0 tests
                // below then evaluate false.
                var indStatus = vParametros.Element("IndStatus")?.Elements("Valor").ToList();
                var tpEntrega = vParametros.Element("TpEntrega")?.Elements("Valor").ToList();

                string xWhere = string.Empty;

                // Numeric ids are filtered only when positive, so 0 means no restriction on that
                // column.
                if (IdEntrega > 0) xWhere = xWhere + "AND ped_idEntrega = " + IdEntrega.ToString();

                if (vIdPedido > 0) xWhere = xWhere + "AND ped_idPedido = " + vIdPedido.ToString();

                if (IdReferencia.Length > 0)
                {
                    // EscaparTextoSql doubles any quotes inside the reference, so the value stays
                    // one SQL string literal.
                    xWhere = xWhere + "AND ped_idReferencia = '" + EscaparTextoSql(IdReferencia) + "'";
                }

                if (xDocCliente.Length > 0)
                {
                    xWhere = xWhere + " AND documento_cliente = '" + EscaparTextoSql(NormalizarDocumento(xDocCliente)) + "'";
                }

                if (xNomeCliente.Length > 0)
                {
                    // Name and address use LIKE with % on both sides, so a fragment matches
                    // anywhere in the stored text.
                    xWhere = xWhere + " AND nome_cliente LIKE '%" + EscaparTextoSql(xNomeCliente) + "%'";
                }

                if (xEndCliente.Length > 0)
                {
                    xWhere = xWhere + " AND endereco LIKE '%" + EscaparTextoSql(xEndCliente) + "%'";
                }

                if (DInicial > DateTime.MinValue)
                {
                    // Dates are written as yyyy-MM-dd HH:mm:ss string literals, and both bounds on
                    // sys_dInsert are inclusive.
                    xWhere = xWhere + " AND  [sys_dInsert] >= '" + DInicial.ToString("yyyy-MM-dd HH:mm:ss") + "'";

                }

                if (DFinal > DateTime.MinValue)
                {
                    xWhere = xWhere + " AND  [sys_dInsert] <= '" + DFinal.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                }

                if (indStatus?.Count > 0)
                {
                    // Builds an IN list from the numeric values. For Valor children 1 and 3 the
                    // loop gives "IN (1,3," and the Substring drops the trailing comma, giving "IN
                    // (1,3) ". The Count > 0 guard ensures there is a comma to remove.
                    xWhere += " AND status_entrega IN (";
                    foreach (var item in indStatus)
                    {
                        // NumeroSql turns a non-integer Valor into NULL, which no status_entrega
                        // value equals in SQL, so such entries add nothing to the match.
                        xWhere = xWhere + NumeroSql(item.Value) + ",";
                    }
                    xWhere = xWhere.Substring(0, xWhere.Length - 1) + ") ";

                }

                if (tpEntrega?.Count > 0)
                {
                    // Same list construction as the status filter, applied to ped_tpEntrega.
                    xWhere += " AND  ped_tpEntrega IN (";
                    foreach (var item in tpEntrega)
                    {
                        xWhere = xWhere + NumeroSql(item.Value) + ",";
                    }
                    xWhere = xWhere.Substring(0, xWhere.Length - 1) + ") ";

                }

                // A TopRegistros of 0 falls back to a limit of 100 rows, and the order argument is
                // passed empty.
                var rDados = vPedidoEntrega.Registro_Consulta(xWhere, "", TopRegistros == 0 ? 100 : TopRegistros);
                // The data layer's status is passed through as it is, and the returned rows are
                // still serialized below whatever it reports.
                xRetNumero = vPedidoEntrega.RetNumero;
                xRetTexto = vPedidoEntrega.RetTexto;

                var XRetParam = new XElement("retPedidosDadosEntregas");
                foreach (DataRow dr in rDados.Rows)
                {
                    // Several attribute names differ from their column names: nome_cliente becomes
                    // ped_xNomeCliente and ped_tpEntrega becomes tp_entrega. A rename on either
                    // side needs both names kept in step.
                    XRetParam.Add(new XElement("PedidodadosEntrega",
                            new XAttribute("ped_idPedido", dr["ped_idPedido"]),
                            new XAttribute("ped_xNomeCliente", dr["nome_cliente"]),
                            new XAttribute("ped_docCliente", dr["documento_cliente"]),
                            new XAttribute("ped_valorPedido", dr["valor_pedido"]),
                            new XAttribute("ped_endereco", dr["endereco"]),
                            new XAttribute("ped_idEntrega", dr["ped_idEntrega"]),
                            new XAttribute("ped_idReferencia", dr["ped_idReferencia"]),
                            new XAttribute("ped_statusEntrega", dr["status_entrega"]),
                            new XAttribute("sys_dInsert", dr["sys_dInsert"]),
                            new XAttribute("tp_entrega", dr["ped_tpEntrega"])
                     ));
                }

                return Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(XRetParam.ToString(SaveOptions.DisableFormatting)));
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Executar o Serviço. Detalhe: " + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Returns the rows for one order id from PedidoDados.Registro_Consulta, called with 0 as
        /// its limit argument, as a copy named tbPedidoDados sorted by ped_idpedido.
        /// </summary>
        public DataTable LocalizarPedido(string xUsuario, int xIdPedido,
            out string xRetTexto, out int xRetNumero)
        {
            try
            {
                PedidoDados PedidoLocalizar = new PedidoDados();
                PedidoLocalizar.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                string xWhere = "and ped_idpedido = " + xIdPedido.ToString();
                var dr = PedidoLocalizar.Registro_Consulta(xWhere, "", 0);
                xRetNumero = PedidoLocalizar.RetNumero;
                xRetTexto = PedidoLocalizar.RetTexto;
                // The sort and table name must be set before ToTable, which copies the view's rows
                // in sort order into a new table that takes the source table's name.
                dr.DefaultView.Sort = "ped_idpedido";
                dr.TableName = "tbPedidoDados";
                return dr.DefaultView.ToTable();
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar o Pedido. Detalhe: " + ex.Message;
                return null;
            }

        }

        /// <summary>
        /// Variant of LocalizarPedido that rejects ids of 0 or less before touching the database
        /// and queries through Registro_ConsultaTable.
        /// </summary>
        public DataTable LocalizarPedidoTable(string xUsuario, int xIdPedido,
            out string xRetTexto, out int xRetNumero)
        {
            if (xIdPedido <= 0)
            {
                xRetNumero = 1;
                xRetTexto = "Informe o número do pedido.";
                return null;
            }

            try
            {
                PedidoDados PedidoLocalizar = new PedidoDados();
                PedidoLocalizar.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                string xWhere = " AND ped_idPedido = " + xIdPedido.ToString();
                var dr = PedidoLocalizar.Registro_ConsultaTable(xWhere, "", 0);
                xRetNumero = PedidoLocalizar.RetNumero;
                xRetTexto = PedidoLocalizar.RetTexto;
                // A null table from Registro_ConsultaTable is returned as null, leaving the out
                // values as that object reported them.
                if (dr == null)
                {
                    return null;
                }
                dr.DefaultView.Sort = "ped_idpedido";
                dr.TableName = "tbPedidoDados";
                return dr.DefaultView.ToTable();
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Consultar o Pedido. Detalhe: " + ex.Message;
                return null;
            }

        }


        /// <summary>
        /// Lists the orders whose ped_indStatus is Em_Aberto, Aguard_Processamento or Em_Analise of
        /// Enumerados.IndPedido, ordered by ped_nroComanda with a limit of 1000 rows.
        /// </summary>
        public DataTable LocalizarAbertoPedidos(string xUsuario,
            out string xRetTexto, out int xRetNumero)
        {
            try
            {
                PedidoDados PedidoLocalizarAberto = new PedidoDados();
                PedidoLocalizarAberto.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                string xWhere = string.Empty;
                // The enum members are cast to int, so the IN list holds their numeric values.
                xWhere = xWhere + $" AND ped_indStatus IN ({(int)Enumerados.IndPedido.Em_Aberto},{(int)Enumerados.IndPedido.Aguard_Processamento},{(int)Enumerados.IndPedido.Em_Analise}) ";
                var dr = PedidoLocalizarAberto.Registro_Consulta(xWhere, "ped_nroComanda", 1000);
                xRetNumero = PedidoLocalizarAberto.RetNumero;
                xRetTexto = PedidoLocalizarAberto.RetTexto;
                // The view is sorted by the same column the query ordered by, so the returned copy
                // keeps that order.
                dr.DefaultView.Sort = "ped_nroComanda";
                dr.TableName = "tbPedidoDados";
                return dr.DefaultView.ToTable();
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar Pedidos Abertos. Detalhe: " + ex.Message;
                return null;
            }

        }

        /// <summary>
        /// Searches orders by id or, when no id is given, by ped_indStatus 0 or 2. The search is
        /// narrowed further by comanda, document and name. Results come highest id first, limited
        /// to xQtdRegistros, or to 100 when it is 0.
        /// </summary>
        public DataTable LocalizarTodosPedidos(string xUsuario, int xIdPedido,
            string xComanda, string xDoc, string xNome,
            out string xRetTexto, out int xRetNumero, int xQtdRegistros = 0)
        {
            try
            {
                PedidoDados PedidoLocalizarAberto = new PedidoDados();
                PedidoLocalizarAberto.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                string xWhere = string.Empty;

                // An id filter replaces the status filter. With xIdPedido 15 the clause holds only
                // the id test plus any text filters, whatever the order's status.
                if (xIdPedido > 0)
                {
                    xWhere = xWhere + "AND ped_idpedido = " + xIdPedido.ToString();
                }
                else
                {
                    xWhere = xWhere + " AND ped_indStatus IN (0,2) ";
                }

                if (xComanda.Length > 0)
                {
                    // UPPER on both sides makes the comanda match ignore letter case, so "a12"
                    // finds "A12".
                    xWhere = xWhere + " AND UPPER(ped_nroComanda) = UPPER('" + EscaparTextoSql(xComanda) + "')";
                }

                if (xDoc.Length > 0)
                {
                    xWhere = xWhere + " AND ped_docCliente = '" + EscaparTextoSql(NormalizarDocumento(xDoc)) + "'";
                }

                if (xNome.Length > 0)
                {
                    xWhere = xWhere + " AND ped_xNomeCliente LIKE '%" + EscaparTextoSql(xNome) + "%'";
                }

                if (xWhere.Length == 0)
                {
                    xRetNumero = 1;
                    xRetTexto = "Informe o Filtro para Buscar os Pedidos";
                    return null;
                }

                // No sort is set on the view here, so ToTable keeps the query's ped_idPedido desc
                // order.
                var dr = PedidoLocalizarAberto.Registro_Consulta(xWhere, "ped_idPedido desc", xQtdRegistros == 0 ? 100 : xQtdRegistros);
                xRetNumero = PedidoLocalizarAberto.RetNumero;
                xRetTexto = PedidoLocalizarAberto.RetTexto;
                dr.TableName = "tbPedidoDados";
                return dr.DefaultView.ToTable();
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar o Pedido. Detalhe: " + ex.Message;
                return null;
            }

        }

        /// <summary>
        /// Returns the items of one order from Registro_ConsultaView ordered by ped_idItem,
        /// optionally narrowed by status and by processing indicator.
        /// </summary>
        public DataTable LocalizarPedidoItens(string xUsuario, int xIdPedido, int xIndStatus, int xIndProc,
            out string xRetTexto, out int xRetNumero)
        {

            try
            {
                // An id of 0 is rejected with a prompt before any data object is created.
                if (xIdPedido == 0)
                {
                    xRetTexto = "Selecione um Pedido para Visualizar os Itens";
                    xRetNumero = 1;
                    return null;
                }

                PedidoItens PedidoItemLocalizar = new PedidoItens();
                PedidoItemLocalizar.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;

                string xWhere = "and ped_idpedido = " + xIdPedido.ToString();

                // A negative xIndStatus or xIndProc, such as -1, turns that filter off, while 0
                // and above are matched exactly.
                if (xIndStatus >= 0)
                {
                    xWhere = xWhere + " and ped_indstatus = " + xIndStatus.ToString();
                }

                if (xIndProc >= 0)
                {
                    xWhere = xWhere + " and ped_indproc = " + xIndProc.ToString();
                }

                var dr = PedidoItemLocalizar.Registro_ConsultaView(xWhere, "ped_idItem", 0, "");

                xRetNumero = PedidoItemLocalizar.RetNumero;
                xRetTexto = PedidoItemLocalizar.RetTexto;
                dr.TableName = "tbPedidoItens";
                return dr.DefaultView.ToTable();
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar o Pedido Itens. Detalhe: " + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Returns the item row with the given ped_idItem from Registro_ConsultaView, as a
        /// tbPedidoItens copy sorted by ped_idItem. An id of 0 is rejected first.
        /// </summary>
        public DataTable LocalizarPedidoItem(string xUsuario,
            int xIdItem,
            out string xRetTexto, out int xRetNumero)
        {
            try
            {
                if (xIdItem == 0)
                {
                    xRetTexto = "Selecione um Item para Visualizar";
                    xRetNumero = 1;
                    return null;
                }
                PedidoItens PedidoItemLocalizar = new PedidoItens();
                PedidoItemLocalizar.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                string xWhere = "and ped_idItem = " + xIdItem.ToString();
                var dr = PedidoItemLocalizar.Registro_ConsultaView(xWhere, "", 0, "");
                xRetNumero = PedidoItemLocalizar.RetNumero;
                xRetTexto = PedidoItemLocalizar.RetTexto;
                dr.DefaultView.Sort = "ped_idItem";
                dr.TableName = "tbPedidoItens";
                return dr.DefaultView.ToTable();
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar o Pedido Itens. Detalhe: " + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Returns the items for the given sectors and processing indicator through
        /// Registro_IndProcesso, sorted ascending by sys_dInsert.
        /// </summary>
        public DataTable LocalizarPedidoItensSetores(string xUsuario, string xSetores, int xIndProc,
                out string xRetTexto, out int xRetNumero)
        {
            PedidoItens PedidoItemsSetores = new PedidoItens();
            PedidoItemsSetores.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
            try
            {
                var dr = PedidoItemsSetores.Registro_IndProcesso(xIndProc, xSetores, 0);
                xRetNumero = PedidoItemsSetores.RetNumero;
                xRetTexto = PedidoItemsSetores.RetTexto;
                // A data-layer error is rethrown, so the catch below reports it with the sectors
                // prefix and returns null instead of going on to sort the result.
                if (xRetNumero == 1)
                {
                    throw new Exception(xRetTexto);
                }
                dr.DefaultView.Sort = "sys_dInsert";
                dr.TableName = "tbPedidoItens";
                return dr.DefaultView.ToTable();
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar o Pedido Itens Setores. Detalhe: " + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Returns the options of one item through Registro_ConsultaView(xIdItem), sorted by
        /// descOpcao, and rejects ids of 0 or less before the query. LocalizarPedidoItensOpcoes
        /// below reads the item's options through Registro_Consulta and sorts them by ped_idOpcao.
        /// </summary>
        public DataTable LocalizarOpcoes(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            if (xIdItem <= 0)
            {
                xRetNumero = 1;
                xRetTexto = "Informe o item.";
                return null;
            }

            PedidoItensOpcoes PedidoItemOpcoesLocalizar = new PedidoItensOpcoes();
            PedidoItemOpcoesLocalizar.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
            try
            {
                var dr = PedidoItemOpcoesLocalizar.Registro_ConsultaView(xIdItem);
                xRetNumero = PedidoItemOpcoesLocalizar.RetNumero;
                xRetTexto = PedidoItemOpcoesLocalizar.RetTexto;
                dr.DefaultView.Sort = "descOpcao";
                dr.TableName = "tbPedidoItensOpcoes";
                return dr.DefaultView.ToTable();
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar o Pedido Itens Opcoes. Detalhe: " + ex.Message;
                return null;
            }
        }

        public DataTable LocalizarPedidoItensOpcoes(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            if (xIdItem <= 0)
            {
                xRetNumero = 1;
                xRetTexto = "Informe o item.";
                return null;
            }

            PedidoItensOpcoes PedidoItemOpcoesLocalizar = new PedidoItensOpcoes();
            PedidoItemOpcoesLocalizar.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
            try
            {
                // Builds the item filter as a WHERE fragment for Registro_Consulta, rather than
                // passing the id directly as LocalizarOpcoes does.
                string xWhere = "and ped_idItem = " + xIdItem.ToString();
                var dr = PedidoItemOpcoesLocalizar.Registro_Consulta(xWhere, "", 0);
                xRetNumero = PedidoItemOpcoesLocalizar.RetNumero;
                xRetTexto = PedidoItemOpcoesLocalizar.RetTexto;
                dr.DefaultView.Sort = "ped_idOpcao";
                dr.TableName = "tbPedidoItensOpcoes";
                return dr.DefaultView.ToTable();
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar o Pedido Itens Opcoes. Detalhe: " + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Generates the table numbers without any query: one mesa_nro row for each integer from
        /// CfgMesaMin to CfgMesaMax.
        /// </summary>
        public DataTable ListaMesas(string xUsuario,
            out string xRetTexto, out int xRetNumero)
        {
            DataTable xTable = new DataTable("tbMesaDados");
            try
            {
                int numInicial = Configuracoes.CfgTerminal.CfgMesaMin;
                int numFinal = Configuracoes.CfgTerminal.CfgMesaMax;
                xTable.Columns.Add("mesa_nro", Type.GetType("System.Int32"));

                // The range is inclusive. A minimum of 1 and a maximum of 5 give rows 1 to 5, and
                // a minimum above the maximum gives an empty table with code 0.
                for (int i = numInicial; i <= numFinal; i++)
                {
                    xTable.Rows.Add(new object[] { i });
                }
                // The rows are already ascending, so the sort only sets the order of the copy
                // returned by ToTable.
                xTable.DefaultView.Sort = "mesa_nro";
                xTable.TableName = "tbMesaDados";

                xRetNumero = 0;
                xRetTexto = "Mesas Listadas com sucesso";

                return xTable.DefaultView.ToTable();
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Listar as Mesas. Detalhe: " + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Returns one row that pairs a product's price on the given order (ped_vProduto) with the
        /// last price found for the same product by the order's document, phone, CEP and bairro
        /// (ped_vUltimoProduto). It loads the order, checks its CEP, then runs two item lookups on
        /// one PedidoItens object.
        /// </summary>
        public DataTable LocalizarUltimoValorProdutoCep(string xUsuario, int xIdPedido, string xCodProduto, out string xRetTexto, out int xRetNumero)
        {
            xRetTexto = string.Empty;
            xRetNumero = 0;

            try
            {
                DataTable xTab = new DataTable("tbPedidoItens");
                xTab.Columns.Add("ped_idPedido");
                xTab.Columns.Add("ped_codProduto");
                xTab.Columns.Add("ped_vProduto");
                xTab.Columns.Add("ped_vUltimoProduto");

                DataRow xItem = xTab.NewRow();

                xItem["ped_idPedido"] = xIdPedido;
                xItem["ped_codProduto"] = xCodProduto;
                xItem["ped_vUltimoProduto"] = null;

                PedidoDados Vped = new PedidoDados();
                Vped.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                Vped.Id_Master = 999;
                Vped.IdPedido = xIdPedido;
                // Loads the order by IdPedido, whose Cep, DocCliente, Tel and xBairro feed the
                // price search below. A RetNumero of 1 stops the method here with the order's
                // message.
                Vped.Registro_LocalizarID();

                if (Vped.RetNumero == 1)
                {
                    xRetTexto = Vped.RetTexto;
                    xRetNumero = 1;
                    return null;
                }

                // The CEP check runs before any item query. The value Converte.CStringNumeros
                // returns for the order's Cep must be exactly 8 characters long, or the method
                // returns null with code 1.
                if (Converte.CStringNumeros(Vped.Cep).Length != 8)
                {
                    xRetTexto = "O CEP do Pedido não foi Informado Corretamente";
                    xRetNumero = 1;
                    return null;
                }

                PedidoItens VpedItem = new PedidoItens();
                VpedItem.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                VpedItem.Id_Master = 999;
                VpedItem.CodProduto = xCodProduto;
                VpedItem.IdPedido = xIdPedido;
                // Searches the last price for the product using the order id together with the
                // order's document, phone, CEP and bairro.
                VpedItem.Registro_LocalizarUltimoProdutoCep(Vped.IdPedido, Vped.DocCliente, Vped.Tel, Converte.CStringNumeros(Vped.Cep), Converte.ParseString(Vped.xBairro));

                // A failed search is not an error here. ped_vUltimoProduto is filled only when
                // RetNumero is 0, and the method goes on either way.
                if (VpedItem.RetNumero == 0)
                {
                    xItem["ped_vUltimoProduto"] = Converte.CDecimal(VpedItem.VunCom, 2);
                }

                // The same PedidoItens object is reused, so the VunCom from the previous lookup
                // must already be copied into the row before this call replaces it.
                VpedItem.IdPedido = xIdPedido;
                VpedItem.Registro_LocalizarProdutoPedido();

                if (VpedItem.RetNumero == 1)
                {
                    xRetTexto = VpedItem.RetTexto;
                    xRetNumero = 1;
                    return null;
                }

                // ped_vProduto takes the VunCom loaded by Registro_LocalizarProdutoPedido,
                // converted by Converte.CDecimal with the same 2 argument as the last price.
                xItem["ped_vProduto"] = Converte.CDecimal(VpedItem.VunCom, 2);
                xTab.Rows.Add(xItem);

                // On success xRetNumero is still the 0 set at the start, and xRetTexto stays
                // empty.
                return xTab;
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "LocalizarUltimoValorProdutoCep : " + ex.Message;
                return null;
            }

        }

        /// <summary>
        /// Searches clients through DBCliente.Registro_RetornaCliente with a document filter passed
        /// through NormalizarFiltroDocumento, and returns them as tbClientes sorted by cli_xNome.
        /// </summary>
        public DataTable LocalizarCliente(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone,
            out string xRetTexto, out int xRetNumero)
        {
            try
            {
                xDoc = NormalizarFiltroDocumento(xDoc);
                DataTable vTab = Classe.code.DBCliente.Registro_RetornaCliente(xDoc, xNome, xEndereco, xTelefone);

                // Null and empty results are handled differently. A null table is reported as "no
                // records" with code 1, while an empty table returns null with code 0 and the
                // success message.
                if (vTab == null)
                {
                    xRetNumero = 1;
                    xRetTexto = "Não foram encontrados registros.";
                    return null;
                }

                xRetNumero = 0;
                xRetTexto = "Comando Executado com Sucesso";

                if (vTab.Rows.Count == 0)
                {
                    return null;
                }

                vTab.DefaultView.Sort = "cli_xNome";
                vTab.TableName = "tbClientes";
                return vTab.DefaultView.ToTable();
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar os Clientes. Detalhe: " + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Returns the order history of a client found by document, name or phone, unsorted, as
        /// tbHistoricoClientes. At least one of the three must be non-empty.
        /// </summary>
        public DataTable LocalizarHistoricoCliente(string xUsuario, string xDoc, string xNome, string xTelefone,
            out string xRetTexto, out int xRetNumero)
        {
            // The call is rejected before any query when all three filters are null or empty,
            // though a value of only spaces passes this check.
            if (string.IsNullOrEmpty(xDoc) && string.IsNullOrEmpty(xNome) && string.IsNullOrEmpty(xTelefone))
            {
                xRetNumero = 1;
                xRetTexto = "Informe o Documento, Nome ou Telefone do Cliente.";
                return null;
            }

            try
            {
                PedidoDados PedidoHistorico = new PedidoDados();
                PedidoHistorico.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                // Name and phone go through Converte.CString and the document through
                // NormalizarDocumento before they reach Registro_ConsultaHistoricoCliente.
                DataTable vTab = PedidoHistorico.Registro_ConsultaHistoricoCliente(NormalizarDocumento(xDoc), Converte.CString(xNome), Converte.CString(xTelefone));

                if (vTab == null)
                {
                    xRetNumero = 1;
                    xRetTexto = "Não foram encontrados registros.";
                    return null;
                }

                xRetNumero = 0;
                xRetTexto = "Comando Executado com Sucesso";

                // As in LocalizarCliente, no rows means a null result with code 0.
                if (vTab.Rows.Count == 0)
                {
                    return null;
                }

                vTab.TableName = "tbHistoricoClientes";
                return vTab;
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar os Clientes. Detalhe: " + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Client search through PedidoDados.Registro_ConsultaClientes instead of DBCliente,
        /// ordered by cli_xnome ascending then cli_dPedido descending and limited to 100 rows. Null
        /// and empty results are handled as in LocalizarCliente.
        /// </summary>
        public DataTable LocalizarClienteSync(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone,
            out string xRetTexto, out int xRetNumero)
        {
            try
            {
                PedidoDados PedidoClientes = new PedidoDados();
                PedidoClientes.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                DataTable vTab = PedidoClientes.Registro_ConsultaClientes(NormalizarFiltroDocumento(xDoc), Converte.CString(xNome), Converte.CString(xEndereco), Converte.CString(xTelefone), " cli_xnome asc,cli_dPedido desc ", 100);

                if (vTab == null)
                {
                    xRetNumero = 1;
                    xRetTexto = "Não foram encontrados registros.";
                    return null;
                }

                xRetNumero = 0;
                xRetTexto = "Comando Executado com Sucesso";

                if (vTab.Rows.Count == 0)
                {
                    return null;
                }

                vTab.TableName = "tbClientes";
                return vTab;
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar os Clientes. Detalhe: " + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Prepares text for a single-quoted SQL literal by doubling each single quote, so it's
        /// becomes it''s. A null input becomes an empty string.
        /// </summary>
        private static string EscaparTextoSql(string xTexto)
        {
            return xTexto == null ? string.Empty : xTexto.Replace("'", "''");
        }

        /// <summary>
        /// Turns an IN list entry into its integer text, or into NULL when it does not parse as a
        /// long: "12" gives 12, "007" gives 7, and "abc" or an empty Valor gives NULL.
        /// </summary>
        private static string NumeroSql(string xTexto)
        {
            long vNumero;
            return long.TryParse(xTexto, out vNumero) ? vNumero.ToString() : "NULL";
        }

    }
}
