/*
 * Reads and writes product-related lookup data: NCM tax codes, price tables, payment descriptions,
 * product kits and sub-items, each as a nested class of clProduto that keeps one row's values in
 * its own properties. Each method that checks Id_Master first clears RetNumero and RetTexto and
 * stops unless it is positive. It then reads one row through the LINQ to SQL context
 * dbPDVDataContext, lists rows as a DataTable through a TorleRix Conexao running a concatenated
 * SELECT, or saves or deletes through a stored procedure. Lookups copy the found row into the
 * properties, and caught failures come back as RetNumero 1 with a message in RetTexto instead of
 * an exception. Callers therefore set the key property, call the method, then check RetNumero
 * before reading any values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;

namespace JalviVan.Fit.Classe.code
{
    public partial class clProduto
    {
        public partial class Produto_NCM : TorleRix.Util.clPropriedades
        {
            #region :Metodos

            #region :LocalizarID
            /// <summary>
            /// Loads the tbProdutoNcms row whose pro_idNcm equals the idncm field and copies its
            /// columns into the properties, so the key must be set before the call. When no row
            /// matches, RetNumero becomes 1 with the not-found message and every property keeps its
            /// previous value. A caller must check RetNumero before trusting the properties.
            /// </summary>
            public void Registro_LocalizarID()
            {
                // Status is reset first so that a result left by an earlier call on the same
                // object cannot leak into this one.
                RetNumero = 0;
                RetTexto = String.Empty;
                // The guard returns before any context or connection is created, so nothing has to
                // be released on this path.
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return;
                }

                // The context is built outside the try, so an exception raised while constructing
                // it is not turned into RetNumero 1 by the handlers below.
                JalviVan.Fit.Classe.linq.dbPDVDataContext db = new JalviVan.Fit.Classe.linq.dbPDVDataContext(StringConexao.ToString());
                try
                {
                    // FirstOrDefault yields null instead of throwing when nothing matches, and the
                    // check below turns that into the not-found status.
                    JalviVan.Fit.Classe.linq.tbProdutoNcms dbl = db.tbProdutoNcms.Where(tb => tb.pro_idNcm == idncm).FirstOrDefault();
                    if (dbl == null)
                    {
                        RetNumero = 1;
                        RetTexto = "O Registro não existe ou foi deletado";
                        return;
                    }

                    // Text columns pass through CString with widths 8, 7 and 60. The five tax
                    // columns pass through CDecimalNullable with argument 3, and the reference
                    // date through CDateNullable.
                    IdNcm = TorleRix.Util.Converte.CInt(dbl.pro_idNcm);
                    Codigo = TorleRix.Util.Converte.CString(dbl.pro_codigo, 8);
                    Cest = TorleRix.Util.Converte.CString(dbl.pro_cest, 7);
                    DescNcm = TorleRix.Util.Converte.CString(dbl.pro_descNcm, 60);
                    PTribFedNac = TorleRix.Util.Converte.CDecimalNullable(dbl.pro_pTribFedNac, 3);
                    PTribFedImp = TorleRix.Util.Converte.CDecimalNullable(dbl.pro_pTribFedImp, 3);
                    PTribEst = TorleRix.Util.Converte.CDecimalNullable(dbl.pro_pTribEst, 3);
                    PTribMun = TorleRix.Util.Converte.CDecimalNullable(dbl.pro_pTribMun, 3);
                    PTribManual = TorleRix.Util.Converte.CDecimalNullable(dbl.pro_pTribManual, 3);
                    DhReferencia = TorleRix.Util.Converte.CDateNullable(dbl.pro_dhReferencia);
                }
                catch (SqlException sqlex)
                {
                    // SQL errors hand their server error number to RetornaErro with true; other
                    // exceptions below pass 0 and false.
                    RetNumero = 1;

                    RetTexto = TorleRix.Util.ErrosXml.RetornaErro(sqlex.Number, sqlex.Message, true);

                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = TorleRix.Util.ErrosXml.RetornaErro(0, ex.Message, false);
                }
            }
            #endregion

            #region :LocalizarReferencia
            /// <summary>
            /// Returns the greatest pro_dhReferencia over the whole NCM table, with no filter. SQL
            /// MAX ignores NULLs, so the result is null when no row has a date. Failures also
            /// return null, so only RetNumero tells "no date" (0) from an error (1).
            /// </summary>
            public DateTime? Registro_LocalizarReferencia()
            {
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return null;
                }

                JalviVan.Fit.Classe.linq.dbPDVDataContext db = new JalviVan.Fit.Classe.linq.dbPDVDataContext(StringConexao.ToString());
                try
                {
                    // Select and Max are translated into a single SELECT MAX query run on the
                    // server, so no rows are loaded into memory.
                    return db.tbProdutoNcms.Select(tb => tb.pro_dhReferencia).Max();
                    
                }
                catch (SqlException sqlex)
                {
                    RetNumero = 1;
                    RetTexto = TorleRix.Util.ErrosXml.RetornaErro(sqlex.Number, sqlex.Message, true);
                    return null;
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = TorleRix.Util.ErrosXml.RetornaErro(0, ex.Message, false);
                    return null;
                }
            }
            #endregion

            #region :Consultar
            /// <summary>
            /// Builds a SELECT on tbProdutoNcms from the given pieces and returns the rows as a
            /// DataTable, or null on failure. With xWhere " AND pro_codigo = '1'", xOrderby
            /// "pro_codigo" and xTopRegistros 5, the statement becomes " SELECT TOP 5  *  FROM
            /// [tbProdutoNcms]  WHERE  pro_codigo = '1' ORDER BY pro_codigo".
            /// </summary>
            public DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0 ,string xColunas = " * ")
            {
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return null;
                }

                // Conexao reports its own status through RetNumero and RetTexto instead of
                // exceptions, so every step below is followed by a check of dbConexao.RetNumero.
                TorleRix.Util.Conexao dbConexao = new TorleRix.Util.Conexao();
                try
                {
                    dbConexao.StringConexao = StringConexao;
                    dbConexao.AbreConexao(0);

                    // RetTexto takes the connection's message even on success; the success text
                    // replaces it once the query has run.
                    RetTexto = dbConexao.RetTexto;
                    if (dbConexao.RetNumero == 1)
                    {
                        RetNumero = 1;
                        return null;
                    }

                    string xSQL = string.Empty;
                    xSQL = " SELECT ";
                    // A zero or negative xTopRegistros adds no TOP clause, so every matching row
                    // is returned.
                    if (xTopRegistros > 0)
                    {
                        xSQL += "TOP " + xTopRegistros.ToString() + " ";
                    }

                    xSQL += xColunas + " FROM [tbProdutoNcms] ";
                    // Substring(4) drops the first four characters, so a filter must begin with a
                    // four-character joiner such as " AND". A non-empty filter shorter than four
                    // characters makes Substring throw, and the general catch turns that into
                    // RetNumero 1.
                    if (xWhere.Length > 0)
                    {
                        xWhere = " WHERE " + xWhere.Substring(4);
                    }
                    xSQL += xWhere;
                    if (xOrderby.Length > 0)
                    {
                        xSQL += " ORDER BY " + xOrderby;
                    }

                    // MDataTable also signals failure through dbConexao.RetNumero; in that case
                    // the connection's message and status are copied over and null is returned.
                    DataTable dttProdutoNcms = dbConexao.MDataTable(xSQL);
                    if (dbConexao.RetNumero == 1)
                    {
                        RetTexto = dbConexao.RetTexto;
                        RetNumero = dbConexao.RetNumero;
                        return null;
                    }

                    // This line is reached only after both the connection and the query reported
                    // success.
                    RetTexto = "Busca Efetuada com Sucesso";
                    return dttProdutoNcms;
                }
                catch (SqlException sqlex)
                {
                    RetNumero = 1;
                    RetTexto = TorleRix.Util.ErrosXml.RetornaErro(sqlex.Number, sqlex.Message, true);
                    return null;
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = TorleRix.Util.ErrosXml.RetornaErro(0, ex.Message, false);
                    return null;
                }
                finally
                {
                    // The finally closes the connection on every path once the try is entered,
                    // including the early return when opening failed.
                    dbConexao.FecharConexao();
                }
            }
            #endregion

            #endregion
        }

        /// <summary>
        /// Holds one price-table row (key and description) and reads it by key, as a filtered
        /// DataTable, or as the whole table of entity objects.
        /// </summary>
        public class Produto_TabPreco : TorleRix.Util.clPropriedades
        {
            #region :Propriedades
            /// <summary>
            /// Key of the tbProdutoTabPrecos row; Registro_LocalizarID searches by this field, so
            /// set it through IdTabPreco first.
            /// </summary>
            private int idtabpreco;

            public int IdTabPreco
            {
                get
                {
                    return TorleRix.Util.Converte.CInt(idtabpreco);
                }
                set
                {
                    idtabpreco = TorleRix.Util.Converte.CInt(value);
                }
            }

            private string descricao;

            /// <summary>
            /// The description passes through CString with length 100 both when stored and when
            /// read, the same argument used when loading pro_descTabPreco.
            /// </summary>
            public string Descricao
            {
                get
                {
                    return TorleRix.Util.Converte.CString(descricao,100);
                }
                set
                {
                    descricao = TorleRix.Util.Converte.CString(value,100);
                }
            }

            #endregion

            #region :Métodos

            #region :LocalizarID
            /// <summary>
            /// Follows the same pattern as the NCM lookup, keyed on pro_idTabPreco equal to
            /// idtabpreco. On a match IdTabPreco and Descricao are overwritten; otherwise they keep
            /// their values and RetNumero is 1.
            /// </summary>
            public void Registro_LocalizarID()
            {
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return;
                }

                JalviVan.Fit.Classe.linq.dbPDVDataContext db = new JalviVan.Fit.Classe.linq.dbPDVDataContext(StringConexao.ToString());
                try
                {
                    JalviVan.Fit.Classe.linq.tbProdutoTabPrecos dbl = db.tbProdutoTabPrecos.Where(tb => tb.pro_idTabPreco == idtabpreco).FirstOrDefault();
                    if (dbl == null)
                    {
                        RetNumero = 1;
                        RetTexto = "O Registro não existe ou foi deletado";
                        return;
                    }

                    // The key is reassigned from the row's own column, which equals the value that
                    // was searched for.
                    IdTabPreco = TorleRix.Util.Converte.CInt(dbl.pro_idTabPreco);
                    Descricao = TorleRix.Util.Converte.CString(dbl.pro_descTabPreco,100);
                }
                catch (SqlException sqlex)
                {
                    RetNumero = 1;

                    RetTexto = TorleRix.Util.ErrosXml.RetornaErro(sqlex.Number, sqlex.Message, true);

                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = TorleRix.Util.ErrosXml.RetornaErro(0, ex.Message, false);
                }
            }
            #endregion

            #region :Consulta
            /// <summary>
            /// Uses the same query builder as the NCM version but on tbProdutoTabPrecos, with
            /// xColunas choosing the column list. xTopRegistros 10 with xColunas "pro_idTabPreco"
            /// gives " SELECT TOP 10 pro_idTabPreco FROM [tbProdutoTabPrecos] ". The default " * "
            /// selects every column.
            /// </summary>
            public System.Data.DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0, string xColunas = " * ")
            {
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return null;
                }

                TorleRix.Util.Conexao dbConexao = new TorleRix.Util.Conexao();
                try
                {
                    dbConexao.StringConexao = StringConexao;
                    dbConexao.AbreConexao(0);

                    RetTexto = dbConexao.RetTexto;
                    if (dbConexao.RetNumero == 1)
                    {
                        RetNumero = 1;
                        return null;
                    }

                    string xSQL = string.Empty;
                    xSQL = " SELECT ";
                    if (xTopRegistros > 0)
                    {
                        xSQL += "TOP " + xTopRegistros.ToString() + " ";
                    }
                    xSQL += xColunas + " FROM [tbProdutoTabPrecos] ";
                    if (xWhere.Length > 0)
                    {
                        xWhere = " WHERE " + xWhere.Substring(4);
                    }
                    xSQL += xWhere;
                    if (xOrderby.Length > 0)
                    {
                        xSQL += " ORDER BY " + xOrderby;
                    }

                    System.Data.DataTable dttCupom = dbConexao.MDataTable(xSQL);
                    if (dbConexao.RetNumero == 1)
                    {
                        RetTexto = dbConexao.RetTexto;
                        RetNumero = dbConexao.RetNumero;
                        return null;
                    }

                    RetTexto = "Busca Efetuada com Sucesso";
                    return dttCupom;
                }
                catch (SqlException sqlex)
                {
                    RetNumero = 1;
                    RetTexto = TorleRix.Util.ErrosXml.RetornaErro(sqlex.Number, sqlex.Message, true);
                    return null;
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = TorleRix.Util.ErrosXml.RetornaErro(0, ex.Message, false);
                    return null;
                }
                finally
                {
                    dbConexao.FecharConexao();
                }
            }
            #endregion

            #region :RetornaTabPrecos

            /// <summary>
            /// Returns every price table as LINQ entity objects. This method has no Id_Master check
            /// and does not touch RetNumero or RetTexto. It returns null on any exception, so null
            /// is the only failure signal a caller gets.
            /// </summary>
            public List<JalviVan.Fit.Classe.linq.tbProdutoTabPrecos> Registro_RetornaTabPrecos()
            {
                JalviVan.Fit.Classe.linq.dbPDVDataContext db = new linq.dbPDVDataContext(this.StringConexao);
                // With tracking off the context keeps no change-tracking state, so the returned
                // entities are read-only snapshots that cannot be submitted back through this
                // context.
                db.ObjectTrackingEnabled = false;
                try
                {
                    // ToList runs the query immediately, so the rows are fetched before the method
                    // returns.
                    return db.tbProdutoTabPrecos.Select(td => td).ToList();
                }
                catch
                {
                    return null;
                }
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// Payment descriptions, with save and delete through a stored procedure plus lookups by
        /// key and by filter.
        /// </summary>
        public class Produto_Pagamentos : TorleRix.Util.clPropriedades
        {
            #region :Propriedades
            private int idpagamento;

            /// <summary>
            /// Key of the payment row; besides the lookup, Registro_Procedure overwrites it with
            /// the number the procedure returns.
            /// </summary>
            public int IdPagamento
            {
                get
                {
                    return TorleRix.Util.Converte.CInt(idpagamento);
                }
                set
                {
                    idpagamento = TorleRix.Util.Converte.CInt(value);
                }
            }

            private string descpagamento;

            /// <summary>
            /// The description passes through CString with length 30 on both set and get.
            /// </summary>
            public string DescPagamento
            {
                get
                {
                    return TorleRix.Util.Converte.CString(descpagamento, 30);
                }
                set
                {
                    descpagamento = TorleRix.Util.Converte.CString(value, 30);
                }
            }

            #endregion

            #region :Métodos
            #region :Procedure
            /// <summary>
            /// Shared by Salvar ('S') and Deletar ('D'). It sends the type code, the current key,
            /// the description, Id_Master and Id_LojaMaster to sp_tbProdutoPagamentos, and reads
            /// back a message and a number through ref parameters. The number serves as both status
            /// and key. A reply of 15 leaves RetNumero 0 and IdPagamento 15, while a reply of 0
            /// sets RetNumero 1.
            /// </summary>
            private void Registro_Procedure(char? xTipo)
            {
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return;
                }

                JalviVan.Fit.Classe.linq.dbPDVDataContext db = new JalviVan.Fit.Classe.linq.dbPDVDataContext(StringConexao.ToString());
                try
                {
                    
                    String retTexto = String.Empty;
                    int? retNumero = null;
                    // The raw fields are sent, and they already hold the values as normalised by
                    // the property setters.
                    db.sp_tbProdutoPagamentos(xTipo, idpagamento , this.descpagamento, this.Id_Master,this.Id_LojaMaster, ref retTexto, ref retNumero);
                    RetTexto = retTexto;

                    // A null retNumero does not equal 0, so a procedure that leaves it null does
                    // not raise the failure flag here.
                    if (retNumero == 0)
                    {
                        RetNumero = 1;
                    }

                    // This runs after the status check, so the key is replaced by the returned
                    // number even when the procedure reported failure.
                    IdPagamento = TorleRix.Util.Converte.CInt(retNumero);

                }
                catch (SqlException sqlex)
                {
                    RetNumero = 1;
                    RetTexto = TorleRix.Util.ErrosXml.RetornaErro(sqlex.Number, sqlex.Message, true);
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = TorleRix.Util.ErrosXml.RetornaErro(0, ex.Message, false);
                }
            }
            #endregion

            #region :Salvar
            /// <summary>
            /// Save and delete differ only in the type character passed to Registro_Procedure,
            /// which holds all of the status handling.
            /// </summary>
            public void Registro_Salvar()
            {
                Registro_Procedure('S');
            }
            #endregion

            #region :Deletar
            public void Registro_Deletar()
            {
                Registro_Procedure('D');
            }
            #endregion

            #region :LocalizarID
            /// <summary>
            /// Loads the tbProdutoPagamentos row for idpagamento into IdPagamento and
            /// DescPagamento. When nothing matches, the properties are left as they were and
            /// RetNumero is 1.
            /// </summary>
            public void Registro_LocalizarID()
            {
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return;
                }

                JalviVan.Fit.Classe.linq.dbPDVDataContext db = new JalviVan.Fit.Classe.linq.dbPDVDataContext(StringConexao.ToString());
                try
                {
                    JalviVan.Fit.Classe.linq.tbProdutoPagamentos dbl = db.tbProdutoPagamentos.Where(tb => tb.pro_idPagamento == idpagamento).FirstOrDefault();
                    if (dbl == null)
                    {
                        RetNumero = 1;
                        RetTexto = "O Registro não existe ou foi deletado";
                        return;
                    }

                    IdPagamento = TorleRix.Util.Converte.CInt(dbl.pro_idPagamento);
                    DescPagamento = TorleRix.Util.Converte.CString(dbl.pro_descPagamento, 30);
                }
                catch (SqlException sqlex)
                {
                    RetNumero = 1;

                    RetTexto = TorleRix.Util.ErrosXml.RetornaErro(sqlex.Number, sqlex.Message, true);

                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = TorleRix.Util.ErrosXml.RetornaErro(0, ex.Message, false);
                }
            }
            #endregion

            #region :Consulta
            /// <summary>
            /// Lists tbProdutoPagamentos rows with every column, since there is no column
            /// parameter. The filter follows the same four-character rule, so " AND
            /// pro_descPagamento LIKE 'A%'" becomes " WHERE  pro_descPagamento LIKE 'A%'".
            /// </summary>
            public System.Data.DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
            {
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return null;
                }

                TorleRix.Util.Conexao dbConexao = new TorleRix.Util.Conexao();
                try
                {
                    dbConexao.StringConexao = StringConexao;
                    dbConexao.AbreConexao(0);

                    RetTexto = dbConexao.RetTexto;
                    if (dbConexao.RetNumero == 1)
                    {
                        RetNumero = 1;
                        return null;
                    }

                    string xSQL = string.Empty;
                    xSQL = " SELECT ";
                    if (xTopRegistros > 0)
                    {
                        xSQL += "TOP " + xTopRegistros.ToString() + " ";
                    }
                    xSQL += " * FROM [tbProdutoPagamentos] ";
                    if (xWhere.Length > 0)
                    {
                        xWhere = " WHERE " + xWhere.Substring(4);
                    }
                    xSQL += xWhere;
                    if (xOrderby.Length > 0)
                    {
                        xSQL += " ORDER BY " + xOrderby;
                    }

                    System.Data.DataTable dttCupom = dbConexao.MDataTable(xSQL);
                    if (dbConexao.RetNumero == 1)
                    {
                        RetTexto = dbConexao.RetTexto;
                        RetNumero = dbConexao.RetNumero;
                        return null;
                    }

                    RetTexto = "Busca Efetuada com Sucesso";
                    return dttCupom;
                }
                catch (SqlException sqlex)
                {
                    RetNumero = 1;
                    RetTexto = TorleRix.Util.ErrosXml.RetornaErro(sqlex.Number, sqlex.Message, true);
                    return null;
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = TorleRix.Util.ErrosXml.RetornaErro(0, ex.Message, false);
                    return null;
                }
                finally
                {
                    dbConexao.FecharConexao();
                }
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// Kit rows link a product (IdProduto) to another product (IdProdutoKit) with a quantity
        /// and an AdMov code. They are saved or deleted through sp_tbProdutoKits, read by key, and
        /// listed either generally or per product.
        /// </summary>
        public class Produto_Kits : TorleRix.Util.clPropriedades
        {
            #region :Propriedades

            private int idkit;

            public int IdKit
            {
                get
                {
                    return TorleRix.Util.Converte.CInt(idkit);
                }
                set
                {
                    idkit = TorleRix.Util.Converte.CInt(value);
                }
            }

            private int idproduto;

            /// <summary>
            /// Only the setter converts; the getter returns the stored field as it is.
            /// </summary>
            public int IdProduto
            {
                get { return idproduto; }
                set { idproduto = TorleRix.Util.Converte.CInt(value); }
            }

            private int idprodutokit;

            public int IdProdutoKit
            {
                get
                {
                    return TorleRix.Util.Converte.CInt(idprodutokit);
                }
                set
                {
                    idprodutokit = TorleRix.Util.Converte.CInt(value);
                }
            }

            private decimal qtd;

            /// <summary>
            /// Qtd is held without conversion; values loaded from the table go through CDecimal
            /// with argument 10 in Registro_LocalizarID.
            /// </summary>
            public decimal Qtd
            {
                get { return qtd; }
                set { qtd = value; }
            }

            private int admov;

            /// <summary>
            /// The by-product query maps AdMov codes 1, 2, 3, 4 and 6 to labels and every other
            /// value to 'Outros'.
            /// </summary>
            public int AdMov
            {
                get
                {
                    return TorleRix.Util.Converte.CInt(admov);
                }
                set
                {
                    admov = TorleRix.Util.Converte.CInt(value);
                }
            }

            private int indstatus;

            public int IndStatus
            {
                get
                {
                    return TorleRix.Util.Converte.CInt(indstatus);
                }
                set
                {
                    indstatus = TorleRix.Util.Converte.CInt(value);
                }
            }

            #endregion

            #region :Métodos
            #region :Procedure
            /// <summary>
            /// Works the same way as the payment procedure call: the returned number flags failure
            /// when it is 0 and in every case becomes IdKit. The kit key, both product ids, the
            /// quantity and AdMov are sent together with Id_Master and Id_LojaMaster.
            /// </summary>
            private void Registro_Procedure(char? xTipo)
            {
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return;
                }

                JalviVan.Fit.Classe.linq.dbPDVDataContext db = new JalviVan.Fit.Classe.linq.dbPDVDataContext(StringConexao.ToString());
                try
                {
                    String retTexto = String.Empty;
                    int? retNumero = null;
                    db.sp_tbProdutoKits(xTipo, idkit, idproduto, idprodutokit, qtd, admov, this.Id_Master, this.Id_LojaMaster, ref retTexto, ref retNumero);
                    RetTexto = retTexto;

                    if (retNumero == 0)
                    {
                        RetNumero = 1;
                    }

                    IdKit = TorleRix.Util.Converte.CInt(retNumero);

                }
                catch (SqlException sqlex)
                {
                    RetNumero = 1;
                    RetTexto = TorleRix.Util.ErrosXml.RetornaErro(sqlex.Number, sqlex.Message, true);
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = TorleRix.Util.ErrosXml.RetornaErro(0, ex.Message, false);
                }
            }
            #endregion

            #region :Salvar
            /// <summary>
            /// Both Salvar and Deletar defer entirely to Registro_Procedure and differ only in the
            /// type character.
            /// </summary>
            public void Registro_Salvar()
            {
                Registro_Procedure('S');
            }
            #endregion

            #region :Deletar
            public void Registro_Deletar()
            {
                Registro_Procedure('D');
            }
            #endregion

            #region :LocalizarID
            /// <summary>
            /// Loads by pro_idKit and fills IdKit, IdProduto, IdProdutoKit, Qtd and AdMov from the
            /// row. When nothing matches, RetNumero is 1 and the values stay unchanged.
            /// </summary>
            public void Registro_LocalizarID()
            {
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return;
                }

                JalviVan.Fit.Classe.linq.dbPDVDataContext db = new JalviVan.Fit.Classe.linq.dbPDVDataContext(StringConexao.ToString());
                try
                {
                    JalviVan.Fit.Classe.linq.tbProdutoKits dbl = db.tbProdutoKits.Where(tb => tb.pro_idKit == idkit).FirstOrDefault();
                    if (dbl == null)
                    {
                        RetNumero = 1;
                        RetTexto = "O Registro não existe ou foi deletado";
                        return;
                    }

                    IdKit = TorleRix.Util.Converte.CInt(dbl.pro_idKit);
                    IdProduto = TorleRix.Util.Converte.CInt(dbl.pro_idProduto);
                    IdProdutoKit = TorleRix.Util.Converte.CInt(dbl.pro_idProdutoKit);
                    Qtd = TorleRix.Util.Converte.CDecimal(dbl.pro_qtd, 10);
                    AdMov = TorleRix.Util.Converte.CInt(dbl.pro_adMov);
                }
                catch (SqlException sqlex)
                {
                    RetNumero = 1;

                    RetTexto = TorleRix.Util.ErrosXml.RetornaErro(sqlex.Number, sqlex.Message, true);
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = TorleRix.Util.ErrosXml.RetornaErro(0, ex.Message, false);
                }
            }
            #endregion

            #region :Consulta
            /// <summary>
            /// Generic listing of tbProdutoKits with every column and the same four-character
            /// filter rule. A call with no arguments binds to this overload through its defaults,
            /// while a single int argument binds to the by-product overload below.
            /// </summary>
            public System.Data.DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
            {
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return null;
                }

                TorleRix.Util.Conexao dbConexao = new TorleRix.Util.Conexao();
                try
                {
                    dbConexao.StringConexao = StringConexao;
                    dbConexao.AbreConexao(0);

                    RetTexto = dbConexao.RetTexto;
                    if (dbConexao.RetNumero == 1)
                    {
                        RetNumero = 1;
                        return null;
                    }

                    string xSQL = string.Empty;
                    xSQL = " SELECT ";
                    if (xTopRegistros > 0)
                    {
                        xSQL += "TOP " + xTopRegistros.ToString() + " ";
                    }
                    xSQL += " * FROM [tbProdutoKits] ";
                    if (xWhere.Length > 0)
                    {
                        xWhere = " WHERE " + xWhere.Substring(4);
                    }
                    xSQL += xWhere;
                    if (xOrderby.Length > 0)
                    {
                        xSQL += " ORDER BY " + xOrderby;
                    }

                    System.Data.DataTable dttCupom = dbConexao.MDataTable(xSQL);
                    if (dbConexao.RetNumero == 1)
                    {
                        RetTexto = dbConexao.RetTexto;
                        RetNumero = dbConexao.RetNumero;
                        return null;
                    }

                    RetTexto = "Busca Efetuada com Sucesso";
                    return dttCupom;
                }
                catch (SqlException sqlex)
                {
                    RetNumero = 1;
                    RetTexto = TorleRix.Util.ErrosXml.RetornaErro(sqlex.Number, sqlex.Message, true);
                    return null;
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = TorleRix.Util.ErrosXml.RetornaErro(0, ex.Message, false);
                    return null;
                }
                finally
                {
                    dbConexao.FecharConexao();
                }
            }
            #endregion

            #region :Consulta por Produto
            /// <summary>
            /// Lists the kit rows of one product together with the linked product's description and
            /// a readable AdMov label. It returns null on failure and uses the same connection
            /// status checks as the other queries.
            /// </summary>
            public System.Data.DataTable Registro_Consulta(int xIdProduto)
            {
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return null;
                }

                TorleRix.Util.Conexao dbConexao = new TorleRix.Util.Conexao();
                try
                {
                    dbConexao.StringConexao = StringConexao;
                    dbConexao.AbreConexao(0);

                    RetTexto = dbConexao.RetTexto;
                    if (dbConexao.RetNumero == 1)
                    {
                        RetNumero = 1;
                        return null;
                    }

                    StringBuilder xSQL = new StringBuilder();
                    xSQL.AppendLine("SELECT ");
                    xSQL.AppendLine("kit.pro_idKit, ");
                    xSQL.AppendLine("kit.pro_idProduto,");
                    xSQL.AppendLine("kit.pro_idProdutoKit,");
                    xSQL.AppendLine("prod.pro_descProduto,");
                    xSQL.AppendLine("kit.pro_qtd,");
                    // The CASE turns AdMov codes into text under the same column name pro_adMov. A
                    // row with pro_adMov 2 yields 'Inserir com valor de Tabela', and a row with 5
                    // yields 'Outros'.
                    xSQL.AppendLine("CASE WHEN kit.pro_adMov = 1 THEN 'Manter valor Vendido'");
                    xSQL.AppendLine("WHEN kit.pro_adMov = 2 THEN 'Inserir com valor de Tabela'");
                    // The separator is read from the current thread culture each time the query is
                    // built, so the text of this label depends on the culture of the running
                    // process.
                    xSQL.AppendLine("WHEN kit.pro_adMov = 3 THEN 'Inserir com " + NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator + " 0,01'");
                    xSQL.AppendLine("WHEN kit.pro_adMov = 4 THEN 'Ratear entre todos os Itens (Com Desconto)'");
                    xSQL.AppendLine("WHEN kit.pro_adMov = 6 THEN 'Ratear entre todos os Itens (Sem Desconto)'");
                    xSQL.AppendLine("ELSE 'Outros' END AS pro_adMov");
                    xSQL.AppendLine("FROM tbProdutoKits AS kit");
                    // The INNER JOIN matches pro_idProdutoKit against
                    // tbProdutoDados.pro_idProduto, so a kit row whose linked product has no
                    // tbProdutoDados row is not returned.
                    xSQL.AppendLine("INNER JOIN tbProdutoDados AS prod");
                    xSQL.AppendLine("ON kit.pro_idProdutoKit = prod.pro_idProduto");
                    // The id is written inside quotes, and only rows with pro_indStatus 0 are
                    // listed. For example, xIdProduto 42 gives "WHERE kit.pro_idProduto = '42' AND
                    // kit.pro_indStatus = 0".
                    xSQL.AppendLine(String.Format("WHERE kit.pro_idProduto = '{0}' AND kit.pro_indStatus = 0", xIdProduto));

                    // AppendLine ends each fragment with a newline, which SQL Server treats as
                    // whitespace, so the keywords and columns stay separated in the final
                    // statement.
                    System.Data.DataTable dtt = dbConexao.MDataTable(xSQL.ToString());
                    if (dbConexao.RetNumero == 1)
                    {
                        RetTexto = dbConexao.RetTexto;
                        RetNumero = dbConexao.RetNumero;
                        return null;
                    }

                    RetTexto = "Busca Efetuada com Sucesso";
                    return dtt;
                }
                catch (SqlException sqlex)
                {
                    RetNumero = 1;
                    RetTexto = TorleRix.Util.ErrosXml.RetornaErro(sqlex.Number, sqlex.Message, true);
                    return null;
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = TorleRix.Util.ErrosXml.RetornaErro(0, ex.Message, false);
                    return null;
                }
                finally
                {
                    dbConexao.FecharConexao();
                }
            }
            #endregion
            #endregion
        }

        public partial class Produto_Subitens : TorleRix.Util.clPropriedades
        {
            #region :Propriedades

            /// <summary>
            /// Sub-item keys pass through the TorleRix ToInt converter on both get and set.
            /// </summary>
            private int idSubItem;

            public int IdSubItem
            {
                get { return TorleRix.Util.Converte.ToInt(this.idSubItem); }
                set { this.idSubItem = TorleRix.Util.Converte.ToInt(value); }
            }

            private int idProduto;

            public int IdProduto
            {
                get { return TorleRix.Util.Converte.ToInt(this.idProduto); }
                set { this.idProduto = TorleRix.Util.Converte.ToInt(value); }
            }

            private int? idItem;

            public int? IdItem
            {
                // IdItem uses ToIntNullable on both get and set, unlike IdSubItem and IdProduto,
                // which use ToInt.
                get { return TorleRix.Util.Converte.ToIntNullable(this.idItem); }
                set { this.idItem = TorleRix.Util.Converte.ToIntNullable(value); }
            }

            private int? idModificador;

            public int? IdModificador
            {
                get { return TorleRix.Util.Converte.ToInt(this.idModificador); }
                set { this.idModificador = TorleRix.Util.Converte.ToInt(value); }
            }

            private int tpSubItem;

            public int? TpSubItem
            {
                get { return TorleRix.Util.Converte.ToInt(this.tpSubItem); }
                set { this.tpSubItem = TorleRix.Util.Converte.ToInt(value); }
            }

            private int ordem;
            private decimal fator;
            private int qtd;
            private int qtdMin;
            private int qtdMax;

            #endregion
        }
    }
}
