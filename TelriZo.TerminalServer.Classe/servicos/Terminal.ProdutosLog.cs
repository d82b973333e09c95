/*
 * Looks up product categories, subcategories, products, stock, users, couriers and delivery
 * orders, and writes order and order-item logs. Most lookup methods fetch a DataTable, sort it
 * through its DefaultView and rename it, then return a sorted copy. The out pair reports the
 * outcome, with 0 and a success text or 1 and an error text. The "Str" methods wrap those lookups
 * and turn the table into an XML string with WriteXml, forwarding the same out values. The log
 * methods first load the order or item to build a readable description, then store it through
 * PedidoLog and call Registro_EnviarCargaCatraca.
 */
using System;
using System.IO;
using System.Linq;
using System.Data;
using System.ServiceModel;
using TelriZo.TerminalServer.Classe.code;
using static TorleRix.Util.Criptografia;
using TorleRix.Util;
using System.Data.SqlClient;
using System.IO.Compression;
using System.Xml.Linq;
using static TelriZo.TerminalServer.Classe.code.Configuracoes;
using System.Net.Http;

namespace TelriZo.TerminalServer.Classe.servicos
{
    public partial class Terminal : ITerminal
    {
        #region Produto/Categoria/Subcategoria
        /// <summary>
        /// A null table from DBCliente is treated as a server failure (code 1). An empty table
        /// instead returns null with code 0, so callers must read xRetNumero to tell "nothing
        /// found" from an error. An exception, for example from a missing sort column, also ends in
        /// null with code 1.
        /// </summary>
        public DataTable LocalizarProdutoCategoria(string xUsuario, string xCategoria, out string xRetTexto, out int xRetNumero)
        {
            try
            {

                DataTable TabLoad = DBCliente.Registro_RetornaCategoria(xCategoria);
                if (TabLoad == null)
                {
                    xRetNumero = 1;
                    xRetTexto = "Erro ao executar o Comando no Servidor";
                    return null;
                }

                xRetNumero = 0;
                xRetTexto = "Comando Executado com Sucesso";
                if (TabLoad.Rows.Count == 0)
                    return null;

                // The TableName is set before DefaultView.ToTable() because the copy takes the
                // source table's name. WriteXml later uses that name for each row element. ToTable
                // returns a new table whose rows follow the view's sort order.
                TabLoad.DefaultView.Sort = "pro_descCategoria";
                TabLoad.TableName = "tbCategorias";
                return TabLoad.DefaultView.ToTable();
            }
            catch (Exception exec)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar as Categorias. Detalhe: " + exec.Message;
                return null;
            }
        }
        /// <summary>
        /// Follows the same contract as LocalizarProdutoCategoria: null from DBCliente gives code
        /// 1, and an empty result gives null with code 0. The rows are sorted by subcategory
        /// description and named tbSubcategorias.
        /// </summary>
        public DataTable LocalizarProdutoSubCategoria(string xUsuario, string xCategoria, string xSubCategoria, out string xRetTexto, out int xRetNumero)
        {
            try
            {

                DataTable TabLoad = DBCliente.Registro_RetornaSubcategoria(xCategoria, xSubCategoria);
                if (TabLoad == null)
                {
                    xRetNumero = 1;
                    xRetTexto = "Erro ao executar o Comando no Servidor";
                    return null;
                }

                xRetNumero = 0;
                xRetTexto = "Comando Executado com Sucesso";

                if (TabLoad.Rows.Count == 0)
                    return null;

                TabLoad.DefaultView.Sort = "pro_descSubcategoria";
                TabLoad.TableName = "tbSubcategorias";

                return TabLoad.DefaultView.ToTable();
            }
            catch (Exception exec)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar as Subcategorias. Detalhe: " + exec.Message;
                return null;
            }
        }
        /// <summary>
        /// The code list is passed to DBCliente as given, with no parsing or validation here. A
        /// false return and an exception both map to false with code 1, differing only in the
        /// message text.
        /// </summary>
        public bool SalvarFavoritos(string xUsuario, string xCodigos, out string xRetTexto, out int xRetNumero)
        {
            try
            {

                if (!DBCliente.Registro_SalvarFavoritos(xCodigos))
                {
                    xRetNumero = 1;
                    xRetTexto = "Erro ao salvar os Favoritos no Servidor";
                    return false;
                }
                xRetNumero = 0;
                xRetTexto = "Comando Executado com Sucesso";
                return true;
            }
            catch (Exception exec)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao salvar os Favoritos. Detalhe: " + exec.Message;
                return false;
            }
        }
        /// <summary>
        /// xCodigo may arrive as "id|readerCode". The id goes to DBCliente as a separate filter,
        /// and only the part after the pipe is used as the code. When there is no pipe, xIdProduto
        /// stays 0 and the whole string is the code.
        /// </summary>
        public DataTable LocalizarProduto(string xUsuario, string xCategoria, string xSubcategoria, string xCodigo, string xDescricao, string xMarca, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                int xIdProduto = 0;
                // A null xCodigo throws here, and the catch reports it as code 1. For example,
                // "15|7891234" gives id 15 and code "7891234". "1|2|3" gives id 1 and code "2",
                // and the third part is dropped. "15|" gives an empty code.
                if (xCodigo.Contains("|"))
                {
                    //id|codigoLeitor
                    string[] xDadosBalanca = xCodigo.Split(new string[] { "|" }, StringSplitOptions.None);
                    if (xDadosBalanca.Length > 1)
                    {
                        xIdProduto = Converte.ToInt(xDadosBalanca[0]);
                        xCodigo = xDadosBalanca[1];
                    }

                }


                DataTable TabLoad = DBCliente.Registro_RetornaProduto(xCodigo, xDescricao, xCategoria, xSubcategoria, xIdProduto, xMarca);


                if (TabLoad == null)
                {
                    xRetNumero = 1;
                    xRetTexto = "Erro ao executar o Comando no Servidor";
                    return null;
                }

                xRetNumero = 0;

                xRetTexto = "Comando Executado com Sucesso";
                // An empty result still reports code 0 and success text but returns null, matching
                // the category lookups.
                if (TabLoad.Rows.Count == 0)
                    return null;





                TabLoad.DefaultView.Sort = "pro_descproduto";
                TabLoad.TableName = "tbProdutos";



                return TabLoad.DefaultView.ToTable();
            }
            catch (Exception exec)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar os Produtos. Detalhe: " + exec.Message;
                return null;
            }
        }
        /// <summary>
        /// Same pipe parsing as LocalizarProduto, but only the text after the pipe reaches
        /// DBCliente.Registro_RetornaProdutoEstoque. For example, "15|7891234" queries with
        /// "7891234". A null table gives code 1, and an empty one gives null with code 0.
        /// </summary>
        public DataTable LocalizarProdutoEstoque(string xUsuario, string xCategoria, string xSubcategoria, string xCodigo, string xDescricao, string xMarca, out string xRetTexto, out int xRetNumero)
        {
            try
            {

                if (xCodigo.Contains("|"))
                {
                    //id|codigoLeitor
                    string[] xDadosBalanca = xCodigo.Split(new string[] { "|" }, StringSplitOptions.None);
                    if (xDadosBalanca.Length > 1)
                    {
                        Converte.ToInt(xDadosBalanca[0]);
                        xCodigo = xDadosBalanca[1];
                    }
                }

                DataTable TabLoad = DBCliente.Registro_RetornaProdutoEstoque(xCodigo);


                if (TabLoad == null)
                {
                    xRetNumero = 1;
                    xRetTexto = "Erro ao executar o Comando no Servidor";
                    return null;
                }

                xRetNumero = 0;

                xRetTexto = "Comando Executado com Sucesso";

                if (TabLoad.Rows.Count == 0)
                    return null;


                TabLoad.DefaultView.Sort = "pro_descproduto";
                TabLoad.TableName = "tbProdutos";



                return TabLoad.DefaultView.ToTable();
            }
            catch (Exception exec)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar os Produtos. Detalhe: " + exec.Message;
                return null;
            }
        }
        #endregion


        #region Usuario
        /// <summary>
        /// Users are fetched with an empty password argument, so password matching is done below,
        /// row by row, in this method. When xSenha is empty, every matched user is returned and the
        /// autenticou column stays DBNull.
        /// </summary>
        public DataTable LocalizarUsuario(string xUsuario, int xCodigo, string xUsuarioTerm, string xNome, string xSenha, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                var _tbUsuario = DBCliente.Registro_RetornaUsuarios(xCodigo, xUsuarioTerm, "", xNome);


                if (_tbUsuario == null)
                {
                    xRetNumero = 1;
                    xRetTexto = "Erro ao executar o Comando no Servidor";
                    return null;
                }




                // Any exception in this block is swallowed. Rows handled before the failure keep
                // their new values, and later rows keep DBNull in the added columns. Adding a
                // column that already exists, such as casasValor, throws a DuplicateNameException
                // and ends the block at that point.
                try
                {
                    // usu_tpCriptografia is added only when the source lacks it. casasValor,
                    // casasQuantidade and autenticou are always added.
                    if (_tbUsuario.Columns["usu_tpCriptografia"] == null)
                    {
                        _tbUsuario.Columns.Add("usu_tpCriptografia", typeof(int));
                    }
                    _tbUsuario.Columns.Add("casasValor", typeof(int));
                    _tbUsuario.Columns.Add("casasQuantidade", typeof(int));
                    _tbUsuario.Columns.Add("autenticou", typeof(int));

                    foreach (DataRow _r in _tbUsuario.Rows)
                    {
                        //validar senha
                        if (!string.IsNullOrEmpty(xSenha))
                        {
                            _r["autenticou"] = 0;
                            string xSenhaGravada = _r["usu_senha"].ToString();
                            // For a freshly added column the cell is DBNull.Value, which is not
                            // null, so the ?? fallback only applies to a real null. A DBNull cell
                            // reaches Converte.ToInt as an empty string.
                            int _idTpCript = Converte.ToInt((_r["usu_tpCriptografia"] ?? "0").ToString());
                            // With type 1 the stored value is compared with the MD5 of the typed
                            // password, and with type 0 it is compared with the plain password.
                            // The comparison is an ordinal string ==, so a hash in a different
                            // letter case does not match. Any other type leaves autenticou at 0.
                            if(_idTpCript == 1 && Md5Service.HashMD5(xSenha) == xSenhaGravada)
                            {
                                _r["autenticou"] = 1;
                            } else if (_idTpCript == 0 && xSenhaGravada == xSenha)
                            {
                                _r["autenticou"] = 1;
                            }

                            
                        }

                        // The terminal's decimal-place settings are copied into every user row, so
                        // the client receives them along with the user data.
                        _r["casasValor"] = Configuracoes.CfgTerminal.CfgCasasValor;
                        _r["casasQuantidade"] = Configuracoes.CfgTerminal.CfgCasasQtde;
                    }
                }
                catch { }

                xRetNumero = 0;
                xRetTexto = "Comando Executado com Sucesso";

                _tbUsuario.DefaultView.Sort = "usu_xNome";

                // When a password was given, only rows with autenticou = 1 remain. If none match,
                // ToTable yields an empty table rather than null, still with code 0. This differs
                // from the product lookups.
                if (!string.IsNullOrEmpty(xSenha))
                {
                    _tbUsuario.DefaultView.RowFilter = " autenticou = 1 ";
                }

                _tbUsuario.TableName = "tbUsuarios";

                return _tbUsuario.DefaultView.ToTable(); ;
            }
            catch (Exception exec)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar os Usuários. Detalhe: " + exec.Message;
                return null;
            }
        }

        #region entregador
        /// <summary>
        /// The success values are set up front and only overwritten on an exception. There is no
        /// null check, so a null from DBCliente fails at the Sort line and is reported through the
        /// catch as code 1.
        /// </summary>
        public DataTable RetornaEntregadores(out string xRetTexto, out int xRetNumero)
        {
            xRetTexto = "Entregadores localizados com sucesso";
            xRetNumero = 0;

            try
            {
                var xRetorno = DBCliente.Registro_RetornaEntregadores();

                xRetorno.DefaultView.Sort = "codEntregador";
                xRetorno.TableName = "tbEntregadores";

                return xRetorno.DefaultView.ToTable();
            } catch(Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao localizar entregadores. Motivo: " + ex.Message;                
                return null;
            }
            
        }
        #endregion

        #endregion


        #region Master
        /// <summary>
        /// This overload queries stock through clWebService rather than the local DBCliente. It
        /// first resolves the login name in xUsuario to usu_idUsuario from the first matching local
        /// user. When no user matches, id stays 0 and is still sent.
        /// </summary>
        public DataTable LocalizarProdutoEstoque(string xUsuario, string xCodigo, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                clWebService _ws = new clWebService();

                var id = 0;

                var tbUsuario = DBCliente.Registro_RetornaUsuarios(0, xUsuario, "", "");
                if (tbUsuario != null && tbUsuario.Rows.Count > 0)
                {
                    id = Converte.CInt(tbUsuario.Rows[0]["usu_idUsuario"]);
                }

                DataTable _tbRetorno = _ws.Registro_RetornaProdutoEstoque(xCodigo, id);

                // Only RetNumero == 1 is treated as failure; any other value continues as success,
                // with code 0 and the service's own text. If the service returns a null table
                // without flagging 1, the Rows access throws and the catch reports code 1.
                if (_ws.RetNumero == 1)
                {
                    xRetNumero = 1;
                    xRetTexto = _ws.RetTexto;
                    return null;
                }

                xRetTexto = _ws.RetTexto;
                xRetNumero = 0;

                if (_tbRetorno.Rows.Count == 0)
                    return null;


                // The remote table is sorted by "descproduto", not the "pro_descproduto" column
                // used by the local lookups. A missing column throws into the catch.
                _tbRetorno.DefaultView.Sort = "descproduto";
                _tbRetorno.TableName = "tbProdutos";



                return _tbRetorno.DefaultView.ToTable();
            }
            catch (Exception exec)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar os Produto Estoque. Detalhe: " + exec.Message;
                return null;
            }
        }

        #endregion


        #region Pedido

        /// <summary>
        /// Each Str wrapper forwards the inner method's out values unchanged. When the inner table
        /// is null, "" is returned while xRetNumero may still be 0, so an empty string does not by
        /// itself mean an error. WriteXml without a schema writes only data, and DBNull cells
        /// produce no element.
        /// </summary>
        public string LocalizarPedidoStr(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            string result;
            try
            {
                var _tbPedido = LocalizarPedido(xUsuario, xIdPedido, out xRetTexto, out xRetNumero);
                if (_tbPedido == null) return "";
                using (StringWriter sw = new StringWriter())
                {
                    _tbPedido.WriteXml(sw);
                    result = sw.ToString(); ;
                }
                return result;
            }
            catch (Exception exec)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao LocalizarItens Pedido Str :" + exec.Message;
                return "";
            }
        }

        /// <summary>
        /// Same wrapper pattern over LocalizarAbertoPedidos. Only exceptions raised here or inside
        /// the inner call overwrite the inner out values.
        /// </summary>
        public string LocalizarAbertoPedidosStr(string xUsuario, out string xRetTexto, out int xRetNumero)
        {
            string result;
            try
            {
                var _tbPedido = LocalizarAbertoPedidos(xUsuario, out xRetTexto, out xRetNumero);
                if (_tbPedido == null) return "";
                using (StringWriter sw = new StringWriter())
                {
                    _tbPedido.WriteXml(sw);
                    result = sw.ToString(); ;
                }
                return result;
            }
            catch (Exception exec)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar Pedido (Table) Str :" + exec.Message;
                return "";
            }
        }

        /// <summary>
        /// Same wrapper pattern as LocalizarPedidoStr, over LocalizarPedidoTable. The returned text
        /// is XML data only, with no embedded schema.
        /// </summary>
        public string LocalizarPedidoTableStr(string xUsuario, int xIdPedido, out string xRetTexto, out int xRetNumero)
        {
            string result;
            try
            {
                var _tbPedido = LocalizarPedidoTable(xUsuario, xIdPedido, out xRetTexto, out xRetNumero);
                if (_tbPedido == null) return "";
                using (StringWriter sw = new StringWriter())
                {
                    _tbPedido.WriteXml(sw);
                    result = sw.ToString(); ;
                }
                return result;
            }
            catch (Exception exec)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar Pedido (Table) Str :" + exec.Message;
                return "";
            }
        }

        /// <summary>
        /// xIndStatus and xIndProc pass straight through to LocalizarPedidoItens. Any filtering by
        /// them happens there.
        /// </summary>
        public string LocalizarPedidoItensStr(string xUsuario, int xIdPedido, int xIndStatus, int xIndProc, out string xRetTexto, out int xRetNumero)
        {
            string result;
            try
            {
                var _tbPedidoItem = LocalizarPedidoItens(xUsuario, xIdPedido, xIndStatus, xIndProc, out xRetTexto, out xRetNumero);
                if (_tbPedidoItem == null) return "";
                using (StringWriter sw = new StringWriter())
                {
                    _tbPedidoItem.WriteXml(sw);
                    result = sw.ToString(); ;
                }
                return result;
            }
            catch (Exception exec)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao LocalizarItens Pedido Str :" + exec.Message;
                return "";
            }
        }

        /// <summary>
        /// xSetores is forwarded as one string, and any splitting of the sector list belongs to
        /// LocalizarPedidoItensSetores.
        /// </summary>
        public string LocalizarPedidoItensSetoresStr(string xUsuario, string xSetores, int xIndProc, out string xRetTexto, out int xRetNumero)
        {
            string result;
            try
            {
                var _tbPedidoItem = LocalizarPedidoItensSetores(xUsuario, xSetores, xIndProc, out xRetTexto, out xRetNumero);
                if (_tbPedidoItem == null) return "";
                using (StringWriter sw = new StringWriter())
                {
                    _tbPedidoItem.WriteXml(sw);
                    result = sw.ToString(); ;
                }
                return result;
            }
            catch (Exception exec)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao LocalizarPedidoItensSetores Str :" + exec.Message;
                return "";
            }
        }

        /// <summary>
        /// The customer search filters are passed through unchanged. A null table gives "", with
        /// the inner out values kept.
        /// </summary>
        public string LocalizarClienteStr(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone, out string xRetTexto, out int xRetNumero)
        {
            string result;
            try
            {
                var _tbCliente = LocalizarCliente(xUsuario, xDoc, xNome, xEndereco, xTelefone, out xRetTexto, out xRetNumero);
                if (_tbCliente == null) return "";
                using (StringWriter sw = new StringWriter())
                {
                    _tbCliente.WriteXml(sw);
                    result = sw.ToString(); ;
                }
                return result;
            }
            catch (Exception exec)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar as Cliente Str. Detalhe: " + exec.Message;
                return "";
            }
        }

        /// <summary>
        /// Same wrapper as LocalizarClienteStr, but it calls LocalizarClienteSync.
        /// </summary>
        public string LocalizarClienteSyncStr(string xUsuario, string xDoc, string xNome, string xEndereco, string xTelefone, out string xRetTexto, out int xRetNumero)
        {
            string result;
            try
            {
                var _tbCliente = LocalizarClienteSync(xUsuario, xDoc, xNome, xEndereco, xTelefone, out xRetTexto, out xRetNumero);
                if (_tbCliente == null) return "";
                using (StringWriter sw = new StringWriter())
                {
                    _tbCliente.WriteXml(sw);
                    result = sw.ToString(); ;
                }
                return result;
            }
            catch (Exception exec)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar as Cliente Str. Detalhe: " + exec.Message;
                return "";
            }
        }

        #endregion

        #region Produto/Categoria/Subcategoria Str
        /// <summary>
        /// With LocalizarProdutoCategoria, "" comes back both for an empty result (code 0) and for
        /// a server error (code 1).
        /// </summary>
        public string LocalizarProdutoCategoriaStr(string xUsuario, string xCategoria, out string xRetTexto, out int xRetNumero)
        {
            string result;
            try
            {
                var _tbLoad = LocalizarProdutoCategoria(xUsuario, xCategoria, out xRetTexto, out xRetNumero);
                if (_tbLoad == null) return "";
                using (StringWriter sw = new StringWriter())
                {
                    _tbLoad.WriteXml(sw);
                    result = sw.ToString(); ;
                }
                return result;
            }
            catch (Exception exec)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar as Categorias Str. Detalhe: " + exec.Message;
                return "";
            }
        }
        /// <summary>
        /// Same wrapper as LocalizarProdutoCategoriaStr, over the subcategory lookup. The XML rows
        /// come from a table named tbSubcategorias.
        /// </summary>
        public string LocalizarProdutoSubCategoriaStr(string xUsuario, string xCategoria, string xSubCategoria, out string xRetTexto, out int xRetNumero)
        {
            string result;
            try
            {
                var _tbLoad = LocalizarProdutoSubCategoria(xUsuario, xCategoria, xSubCategoria, out xRetTexto, out xRetNumero);
                if (_tbLoad == null) return "";
                using (StringWriter sw = new StringWriter())
                {
                    _tbLoad.WriteXml(sw);
                    result = sw.ToString(); ;
                }
                return result;
            }
            catch (Exception exec)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar as SubCategorias Str. Detalhe: " + exec.Message;
                return "";
            }
        }
        /// <summary>
        /// xIdItem is forwarded to LocalizarOpcoes, and a null result returns "" with the inner out
        /// values.
        /// </summary>
        public string LocalizarOpcoesStr(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            string result;
            try
            {
                var _tbLoad = LocalizarOpcoes(xUsuario, xIdItem, out xRetTexto, out xRetNumero);
                if (_tbLoad == null) return "";
                using (StringWriter sw = new StringWriter())
                {
                    _tbLoad.WriteXml(sw);
                    result = sw.ToString(); ;
                }
                return result;
            }
            catch (Exception exec)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar as Itens Opções Str. Detalhe: " + exec.Message;
                return "";
            }
        }

        /// <summary>
        /// Same wrapper pattern as LocalizarOpcoesStr, but it calls LocalizarPedidoItensOpcoes. Its
        /// error text is shared with LocalizarOpcoesStr.
        /// </summary>
        public string LocalizarPedidoItensOpcoesStr(string xUsuario, int xIdItem, out string xRetTexto, out int xRetNumero)
        {
            string result;
            try
            {
                var _tbLoad = LocalizarPedidoItensOpcoes(xUsuario, xIdItem, out xRetTexto, out xRetNumero);
                if (_tbLoad == null) return "";
                using (StringWriter sw = new StringWriter())
                {
                    _tbLoad.WriteXml(sw);
                    result = sw.ToString(); ;
                }
                return result;
            }
            catch (Exception exec)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar as Itens Opções Str. Detalhe: " + exec.Message;
                return "";
            }
        }


        /// <summary>
        /// Passes all filters, including any "id|code" value in xCodigo, to LocalizarProduto, which
        /// splits the pipe.
        /// </summary>
        public string LocalizarProdutoStr(string xUsuario, string xCategoria, string xSubcategoria, string xCodigo, string xDescricao, string xMarca, out string xRetTexto, out int xRetNumero)
        {
            string result;
            try
            {
                var _tbLoad = LocalizarProduto(xUsuario, xCategoria, xSubcategoria, xCodigo, xDescricao, xMarca, out xRetTexto, out xRetNumero);
                if (_tbLoad == null) return "";
                using (StringWriter sw = new StringWriter())
                {
                    _tbLoad.WriteXml(sw);
                    result = sw.ToString(); ;
                }
                return result;
            }
            catch (Exception exec)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar as LocalizarProduto Str. Detalhe: " + exec.Message;
                return "";
            }
        }


        /// <summary>
        /// With two string arguments this binds to the web-service overload of
        /// LocalizarProdutoEstoque, not the six-filter local one.
        /// </summary>
        public string LocalizarProdutoEstoqueStr(string xUsuario, string xCodigo, out string xRetTexto, out int xRetNumero)
        {
            string result;
            try
            {
                var _tbLoad = LocalizarProdutoEstoque(xUsuario, xCodigo, out xRetTexto, out xRetNumero);
                if (_tbLoad == null) return "";
                using (StringWriter sw = new StringWriter())
                {
                    _tbLoad.WriteXml(sw);
                    result = sw.ToString(); ;
                }
                return result;
            }
            catch (Exception exec)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar as Localizar Produto Estoque Str. Detalhe: " + exec.Message;
                return "";
            }
        }

        #endregion

        #region Usuario Str
        /// <summary>
        /// When a password filter leaves no rows, the empty table still goes through WriteXml. The
        /// caller then gets XML with no row elements rather than "". A null from LocalizarUsuario,
        /// meaning a server failure, gives "".
        /// </summary>
        public string LocalizarUsuarioStr(string xUsuario, int xCodigo, string xUsuarioTerm, string xNome, string xSenha, out string xRetTexto, out int xRetNumero)
        {
            string result;
            try
            {
                var _tbUsuario = LocalizarUsuario(xUsuario, xCodigo, xUsuarioTerm, xNome, xSenha, out xRetTexto, out xRetNumero);
                if (_tbUsuario == null) return "";
                using (StringWriter sw = new StringWriter())
                {
                    _tbUsuario.WriteXml(sw);
                    result = sw.ToString(); ;
                }
                return result;
            }
            catch (Exception exec)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao LocalizarUsuarioStr: " + exec.Message;
                return "";
            }
        }

        /// <summary>
        /// The table from ListaMesas is serialized the same way as the user lookup. Its out values
        /// pass through untouched unless this wrapper throws.
        /// </summary>
        public string ListaMesasStr(string xUsuario, out string xRetTexto, out int xRetNumero)
        {
            string result;
            try
            {
                var _tbUsuario = ListaMesas(xUsuario, out xRetTexto, out xRetNumero);
                if (_tbUsuario == null) return "";
                using (StringWriter sw = new StringWriter())
                {
                    _tbUsuario.WriteXml(sw);
                    result = sw.ToString(); ;
                }
                return result;
            }
            catch (Exception exec)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao ListarMesasStr: " + exec.Message;
                return "";
            }
        }
        #endregion


        #region Pedido Entrega (Balcao)

        /// <summary>
        /// A condition fragment is built in which every active filter adds an " AND ..." clause,
        /// and Registro_Consulta receives it. Numeric ids filter only when greater than 0. Status
        /// and delivery type filter when greater than -1, so 0 is a real filter value. Text filters
        /// apply when their length is above 0, and a null text argument throws into the catch as
        /// code 1.
        /// </summary>
        public string retPedidoEntregaDadosXml(int xIdPedido, int xPedIdEntrega, string xPedIdReferencia, string xDocumento, string xNome, string xEndereco, string xData, int xIndStatus, int xTpEntrega, int xTop, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0;
            xRetTexto = string.Empty;

            try
            {
                var xPedidoEntrega = new PedidoEntrega();
                xPedidoEntrega.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;

                string xSql = string.Empty;

                if (xPedIdEntrega > 0) xSql += " AND ped_idEntrega = " + xPedIdEntrega.ToString();


                if (xIdPedido > 0)
                    xSql += " AND ped_idPedido = " + xIdPedido.ToString();

                // Single quotes are doubled before the value is embedded in the SQL literal. For
                // example, a name D'Ávila becomes LIKE '%D''Ávila%'. Name and address use LIKE
                // with wildcards on both sides, while the reference is matched exactly.
                if (xPedIdReferencia.Length > 0)
                    xSql += " AND ped_idReferencia = '" + xPedIdReferencia.Replace("'", "''") + "'";


                // The document is normalized by NormalizarDocumento before comparison, so it is
                // matched in that normalized form.
                if (xDocumento.Length > 0)
                    xSql += " AND documento_cliente = '" + NormalizarDocumento(xDocumento) + "'";

                if (xNome.Length > 0)
                    xSql += " AND nome_cliente LIKE '%" + xNome.Replace("'", "''") + "%'";

                if (xEndereco.Length > 0)
                    xSql += " AND endereco LIKE '%" + xEndereco.Replace("'", "''") + "%'";

                // The date text is parsed by Converte.ToDate and written in the sortable "s"
                // pattern (yyyy-MM-ddTHH:mm:ss). It is compared with the insert timestamp cast to
                // a date.
                if (xData.Length > 0)
                    xSql += " AND  cast ([sys_dInsert] as date) ='" + Converte.ToDate(xData).ToString("s") + "'";


                if (xIndStatus > -1)
                    xSql += " AND status_entrega =  " + xIndStatus.ToString();
                if (xTpEntrega > -1)
                    xSql += " AND ped_tpEntrega=  " + xTpEntrega.ToString();

                // A top of 0 means the default of 100 rows, and any other value, including a
                // negative one, is passed as is.
                int _topDefault = (xTop == 0) ? 100 : xTop;

                DataTable _tbPedido = xPedidoEntrega.Registro_Consulta(xSql, "", _topDefault);

                // The result is not checked for null, so a null table throws here and the catch
                // reports code 1. Otherwise the out values are overwritten with PedidoEntrega's
                // RetNumero and RetTexto, and the XML is returned whatever those values are.
                _tbPedido.TableName = "pedido_entrega";
                xRetNumero = xPedidoEntrega.RetNumero;
                xRetTexto = xPedidoEntrega.RetTexto;

                string result;

                using (StringWriter sw = new StringWriter())
                {
                    _tbPedido.WriteXml(sw);

                    result = sw.ToString();
                }
                return result;
            }
            catch (Exception exec)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Executar o Serviço. Detalhe: " + exec.Message;
                return String.Empty;
            }
        }

        /// <summary>
        /// ValidarAcessoSimultaneo can stop the call with code 1 before any report work. There is
        /// no try/catch, so an exception from EmissaoRelatorio reaches the caller instead of being
        /// turned into an out code.
        /// </summary>
        public string GerarRelatorioGestor(string xDominio, string xSistema, int xTpRelatorio, string xXMLFiltro, out string xRetTexto, out int xRetNumero)
        {

            xRetTexto = string.Empty;
            xRetNumero = 0;
            ValidarAcessoSimultaneo(out xRetNumero, out xRetTexto);
            if (xRetNumero == 1)
                return string.Empty;

            EmissaoRelatorio rel = new EmissaoRelatorio();
            var xRetorno = rel.Registro_GerarRelatorio(xDominio, xSistema, xTpRelatorio, xXMLFiltro);
            xRetNumero = rel.RetNumero;
            xRetTexto = rel.RetTexto;
            return xRetorno;


        }
        #endregion

        #region LOG
        /// <summary>
        /// The order is loaded by id so the log text can show the comanda number. If loading
        /// reports code 1, nothing is logged, and all exceptions are swallowed. For example,
        /// comanda "12", order 345 and action "Fechou" give "12 (#345) - Fechou"; with no comanda
        /// the text is "#345 - Fechou".
        /// </summary>
        public void SalvarLogPedido(string xUsuario, int xIdRegistro, string xAcao, XElement xXml, TpLogEnum xTpLog, string xComandaTransferida = "")
        {
            try
            {
                var xPedido = new PedidoDados();
                xPedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                xPedido.IdPedido = xIdRegistro;
                xPedido.Registro_LocalizarID();

                if (xPedido.RetNumero == 1)
                    return;

                string xDescLog = (!string.IsNullOrEmpty(xPedido.NroComanda) ? xPedido.NroComanda + " (#" + xPedido.IdPedido.ToString() + ")" : "#" + xPedido.IdPedido.ToString()) + " - " + xAcao;
                SalvarLog(xIdRegistro, xUsuario, xDescLog, xXml, xTpLog, xComandaTransferida);

            }
            catch { }
        }


        /// <summary>
        /// The item is loaded first, then the order it belongs to. If either load reports code 1,
        /// the method returns without logging. Exceptions are swallowed, so callers never see a
        /// logging failure.
        /// </summary>
        public void SalvarLogPedidoItem(string xUsuario, int xIdRegistro, string xAcao, XElement xXml, TpLogEnum xTpLog, string xComandaTransferida = "")
        {
            try
            {
                var xPedidoItem = new PedidoItens();
                xPedidoItem.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                xPedidoItem.IdItem = xIdRegistro;
                xPedidoItem.Registro_LocalizarID();

                if (xPedidoItem.RetNumero == 1)
                    return;

                var xPedido = new PedidoDados();
                xPedido.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                xPedido.IdPedido = xPedidoItem.IdPedido;
                xPedido.Registro_LocalizarID();

                if (xPedido.RetNumero == 1)
                    return;


                // The item text is quoted as quantity+unit, product, code and item id. For
                // example, Qcom 2, uCom "UN", product "Refri", code "77" and item 9 give '2UN
                // Refri - 77 (9)'.
                string xDescricao = string.Format("'{0}{1} {2} - {3} ({4})'", xPedidoItem.Qcom.ToString("G0"), xPedidoItem.uCom, xPedidoItem.DescProduto, xPedidoItem.CodProduto, xPedidoItem.IdItem);
                string xDescComanda = (!string.IsNullOrEmpty(xPedido.NroComanda) ? xPedido.NroComanda + " (#" + xPedido.IdPedido.ToString() + ")" : "#" + xPedido.IdPedido.ToString());
                // xAcao may hold {0} for the comanda and {1} for the item text, and each one
                // missing is appended with " - " instead. For example, "{0} cancelou {1}" gives
                // "12 (#345) cancelou '2UN Refri - 77 (9)'". "Cancelou" gives "12 (#345) -
                // Cancelou - '2UN Refri - 77 (9)'".
                string xDescLog = ((xAcao.Contains("{0}")) ? xAcao.Replace("{0}", xDescComanda) : xDescComanda + " - " + xAcao);
                xDescLog = ((xDescLog.Contains("{1}")) ? xDescLog.Replace("{1}", xDescricao) : xDescLog + " - " + xDescricao);

                // SalvarLog is given an empty transferred comanda and sends its own
                // Registro_EnviarCargaCatraca with it. The next line sends again with the real
                // xComandaTransferida.
                SalvarLog(xPedido.IdPedido, xUsuario, xDescLog, xXml, xTpLog, "");
                Registro_EnviarCargaCatraca(xPedido.IdPedido, xComandaTransferida);

            }
            catch { }
        }

        /// <summary>
        /// The importance level comes by reflection from the ImportanciaAttribute on the enum
        /// member. The log row then stores the enum name as text. Afterwards
        /// Registro_EnviarCargaCatraca runs for the same order.
        /// </summary>
        public void SalvarLog(int? xIdPedido, string xUsuario, string xDescLog, XElement xXml, TpLogEnum xTpLog, string xComandaTransferida = "")
        {
            try
            {
                int xImportancia = 0;

                // If the member has no ImportanciaAttribute, indexing the empty array throws. If
                // the value is not a named enum member, GetField returns null and the call throws.
                // Either way the inner catch leaves the importance at 0.
                try
                {
                    xImportancia = (xTpLog.GetType().GetField(xTpLog.ToString()).GetCustomAttributes(typeof(ImportanciaAttribute), false) as ImportanciaAttribute[])[0].IndImportancia;

                }
                catch { }

                var xPedidoLog = new PedidoLog();
                xPedidoLog.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
                xPedidoLog.Registro_SalvarLog(xIdPedido, xUsuario, xDescLog, xXml, xTpLog.ToString(), xImportancia);


                // A null xIdPedido throws here only after the log row has been saved, so the log
                // exists but the catraca call is skipped. The failure is then written to the daily
                // "LogTerminal" file.
                Registro_EnviarCargaCatraca(xIdPedido.Value, xComandaTransferida);
            }
            catch (Exception Exec)
            {
                Log.SalvarLogDia("LogTerminal", "Erro ao gerar Log na Tabela. Detalhe: " + Exec.Message);
            }
        }



        #endregion


        #region internal

        /// <summary>
        /// Null or whitespace-only input is returned unchanged. Anything else goes through
        /// Converte.CStringAlfaNumerico.
        /// </summary>
        private static string NormalizarDocumento(string xDoc)
        {
            return string.IsNullOrWhiteSpace(xDoc) ? xDoc : Converte.CStringAlfaNumerico(xDoc);
        }
        /// <summary>
        /// Null or empty input is returned as is. Input without "%" is only normalized, and unlike
        /// NormalizarDocumento this applies even to whitespace-only text. With "%", every percent
        /// sign is removed, the rest is normalized and one wildcard is placed on each side. So
        /// "12%34" becomes "%" + normalized "1234" + "%", losing the inner wildcard position. Input
        /// made only of "%" characters, such as "%%", is returned untouched.
        /// </summary>
        private static string NormalizarFiltroDocumento(string xDoc)
        {
            if (string.IsNullOrEmpty(xDoc))
            {
                return xDoc;
            }
            if (xDoc.Contains("%"))
            {
                var xBruto = xDoc.Replace("%", "");
                if (string.IsNullOrEmpty(xBruto))
                {
                    return xDoc;
                }
                return "%" + Converte.CStringAlfaNumerico(xBruto) + "%";
            }
            return Converte.CStringAlfaNumerico(xDoc);
        }
        #endregion
    }
}
