/*
 * Maps one row of the label table tbEtiquetaDados onto an object that inherits clPropriedades. It
 * offers save, delete, lookup by id and two DataTable queries over that table and a related view.
 * Each public operation first clears RetNumero and RetTexto and refuses to run while Id_Master is
 * not positive. Outcomes come back through those two inherited fields rather than as exceptions:
 * RetNumero 1 means failure and RetTexto carries the message. Save and delete share one stored
 * procedure called through the LINQ data context, the lookup reads the table through that context,
 * and the two queries build SQL text and run it through a Conexao object.
 */
using TorleRix.Util;
using System;
using System.Linq;

namespace JalviVan.Fit.Classe.code
{
    public class clEtiqueta
    {
        /// <summary>
        /// Holds the fields of one label; the Id_Master, Id_LojaMaster, StringConexao, RetNumero
        /// and RetTexto members it relies on come from clPropriedades.
        /// </summary>
        public class Etiqueta_Dados : clPropriedades
        {
            private int idetiqueta;

            public int IdEtiqueta
            {
                // Both getter and setter pass the value through Converte.CInt, so the value is
                // normalized the same way on the way in and on the way out.
                get { return Converte.CInt(idetiqueta); }
                set { idetiqueta = Converte.CInt(value); }
            }

            private string descetiqueta;

            public string DescEtiqueta
            {
                // Normalized through Converte.CString with a limit argument of 30 on write and
                // again on read; Campos uses 4000 the same way, while Script is stored and
                // returned with no conversion.
                get { return Converte.CString(descetiqueta, 30); }
                set { descetiqueta = Converte.CString(value, 30); }
            }
            private string script;

            public string Script
            {
                get { return script; }
                set { script = value; }
            }
            private int qcol;

            public int QCol
            {
                get { return Converte.CInt(qcol); }
                set { qcol = Converte.CInt(value); }
            }
            private string campos;

            public string Campos
            {
                get { return Converte.CString(campos, 4000); }
                set { campos = Converte.CString(value, 4000); }
            }
            /// <summary>
            /// Shared body of Registro_Salvar and Registro_Deletar: xTipo is handed unchanged to
            /// sp_tbEtiquetaDados together with the backing fields, not the properties, plus the
            /// master and store ids.
            /// </summary>
            private void Registro_Procedure(char? xTipo)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                if (base.Id_Master <= 0)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Informe o Usuário";
                    return;
                }
                // No entity changes are ever submitted through this context, only a procedure
                // call, so change tracking is switched off.
                var dc = new linq.dbPDVDataContext(base.StringConexao.ToString())
                {
                    ObjectTrackingEnabled = false
                };
                try
                {
                    var mens = string.Empty;
                    int? idGerado = null;
                    // The procedure returns its message and generated id through the two ref
                    // arguments; the message becomes RetTexto whether or not the call succeeded.
                    dc.sp_tbEtiquetaDados(xTipo, this.idetiqueta, this.descetiqueta, this.script, this.qcol, this.campos, base.Id_Master, base.Id_LojaMaster, ref mens, ref idGerado);
                    base.RetTexto = mens;

                    var xidGerado = idGerado;
                    // Only an id of exactly 0 marks failure; a null id leaves RetNumero at 0,
                    // because a null int? never compares equal to 0.
                    if (xidGerado == 0)
                    {
                        base.RetNumero = 1;
                    }

                    // The returned id is written back, so after the call the object holds the id
                    // the procedure reported and Registro_LocalizarID can be called on it
                    // directly.
                    this.IdEtiqueta = Converte.CInt(idGerado);
                }
                catch (System.Data.SqlClient.SqlException x)
                {
                    // SQL errors are translated by ErrosXml.RetornaErro with their error number
                    // and true; the general catch below passes 0 and false instead.
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(x.Number, x.Message, true);
                }
                catch (System.Exception x)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(0, x.Message, false);
                }
            }
            public void Registro_Salvar()
            {
                this.Registro_Procedure('S');
            }
            public void Registro_Deletar()
            {
                this.Registro_Procedure('D');
            }
            /// <summary>
            /// Loads the row whose eti_idEtiqueta equals the current IdEtiqueta, so IdEtiqueta must
            /// be set before calling; on a match every property is overwritten from that row.
            /// </summary>
            public void Registro_LocalizarID()
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                if (base.Id_Master <= 0)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Informe o Usuário";
                    return;
                }
                var dc = new linq.dbPDVDataContext(base.StringConexao.ToString())
                {
                    ObjectTrackingEnabled = false
                };
                try
                {
                    var xBusca = dc.tbEtiquetaDados.Where(tb => tb.eti_idEtiqueta == this.idetiqueta).FirstOrDefault();
                    // A missing row is reported with RetNumero 1 and this message, and the
                    // properties keep whatever values they had before.
                    if (xBusca == null)
                    {
                        base.RetNumero = 1;
                        base.RetTexto = "O Registro não existe ou foi deletado";
                        return;
                    }
                    else
                    {
                        IdEtiqueta = Converte.CInt(xBusca.eti_idEtiqueta);
                        DescEtiqueta = Converte.CString(xBusca.eti_descEtiqueta, 30);
                        QCol = Converte.CInt(xBusca.eti_qCol);
                        Script = xBusca.eti_script;
                        Campos = Converte.CString(xBusca.eti_campos, 4000);
                    }

                }
                catch (System.Data.SqlClient.SqlException x)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(x.Number, x.Message, true);
                }
                catch (System.Exception x)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(0, x.Message, false);
                }
            }
            /// <summary>
            /// Returns all columns of tbEtiquetaDados as a DataTable, or null with RetNumero 1 on
            /// failure. Example: top 10, xWhere " AND eti_qCol = 2" and xOrderby "eti_descEtiqueta"
            /// give " SELECT TOP 10  * FROM [tbEtiquetaDados]  WHERE  eti_qCol = 2 ORDER BY
            /// eti_descEtiqueta".
            /// </summary>
            public System.Data.DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                if (base.Id_Master <= 0)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Informe o Usuário";
                    return null;
                }
                // Conexao reports through its own RetNumero and RetTexto; its open message is
                // copied first, so a failed open returns with that text.
                var dc = new Conexao();
                try
                {
                    dc.StringConexao = base.StringConexao;
                    dc.AbreConexao();
                    base.RetTexto = dc.RetTexto;
                    if (dc.RetNumero == 1)
                    {
                        base.RetNumero = 1;
                        return null;
                    }
                    var xsql = string.Empty;
                    xsql = " SELECT ";

                    ///Busca pelo TOP
                    if (xTopRegistros > 0)
                    {
                        // Zero or a negative count adds no TOP clause, so every matching row is
                        // returned.
                        xsql = xsql + "TOP " + xTopRegistros.ToString() + " ";
                    }

                    xsql = xsql + " * FROM [tbEtiquetaDados] ";

                    /// Tratando o WHERE e o Order By
                    if (xWhere.Length > 0)
                    {
                        // The first four characters of xWhere are dropped, so callers pass a
                        // condition that starts with a four-character connector such as " AND"; a
                        // non-empty string shorter than four characters makes Substring throw,
                        // which the general catch turns into RetNumero 1.
                        xWhere = " WHERE " + xWhere.Substring(4);
                    }
                    // The filter and ORDER BY texts are inserted verbatim into the SQL string.
                    xsql = xsql + xWhere;
                    if (xOrderby.Length > 0)
                    {
                        xsql = xsql + " ORDER BY " + xOrderby;
                    }

                    // Failure of MDataTable is read from dc.RetNumero, so that flag is checked
                    // before the table is handed back.
                    var dt = dc.MDataTable(xsql);

                    if (dc.RetNumero == 1)
                    {
                        base.RetTexto = dc.RetTexto;
                        base.RetNumero = dc.RetNumero;
                        return null;
                    }
                    else
                    {
                        base.RetTexto = "Busca Efetuada com Sucesso";
                        return dt;
                    }
                }
                catch (System.Data.SqlClient.SqlException x)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(x.Number, x.Message, true);
                    return null;
                }
                catch (System.Exception x)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(0, x.Message, false);
                    return null;
                }
                finally
                {
                    // Runs on every exit path, including the early returns after a failed open or
                    // a failed query.
                    dc.FecharConexao();
                }
            }

            /// <summary>
            /// Same flow as Registro_Consulta, but reads the view vwProdutoDadosEtiquetas and puts
            /// two computed columns, Selecionado and qtde, in front of the view's columns.
            /// </summary>
            public System.Data.DataTable Registro_ConsultaEtiquetas(string xWhere = "", string xOrderby = "", int xTopRegistros = 0, int xQtdPreSelecionada = 0)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                if (base.Id_Master <= 0)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Informe o Usuário";
                    return null;
                }

                var dc = new Conexao();
                try
                {
                    dc.StringConexao = base.StringConexao;
                    dc.AbreConexao();
                    base.RetTexto = dc.RetTexto;
                    if (dc.RetNumero == 1)
                    {
                        base.RetNumero = 1;
                        return null;
                    }
                    var xsql = string.Empty;
                    xsql = " SELECT ";

                    ///Busca pelo TOP
                    if (xTopRegistros > 0)
                    {
                        xsql = xsql + "TOP " + xTopRegistros.ToString() + " ";
                    }

                    // Example: xQtdPreSelecionada 3 yields "1 AS Selecionado, 3 AS qtde, *" on
                    // every row, while 0 or less yields Selecionado 0 with that same number as
                    // qtde. TOP, when present, comes before these columns.
                    xsql = xsql + ((xQtdPreSelecionada > 0) ? "1" : "0") + " AS Selecionado, " + xQtdPreSelecionada.ToString() + " AS qtde, * FROM [vwProdutoDadosEtiquetas] ";

                    /// Tratando o WHERE e o Order By
                    if (xWhere.Length > 0)
                    {
                        // Same four-character trim as in Registro_Consulta, with the same failure
                        // on strings shorter than four characters.
                        xWhere = " WHERE " + xWhere.Substring(4);
                    }
                    xsql = xsql + xWhere;
                    if (xOrderby.Length > 0)
                    {
                        xsql = xsql + " ORDER BY " + xOrderby;
                    }

                    var dt = dc.MDataTable(xsql);

                    if (dc.RetNumero == 1)
                    {
                        base.RetTexto = dc.RetTexto;
                        base.RetNumero = dc.RetNumero;
                        return null;
                    }
                    else
                    {
                        base.RetTexto = "Busca Efetuada com Sucesso";
                        return dt;
                    }
                }
                catch (System.Data.SqlClient.SqlException x)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(x.Number, x.Message, true);
                    return null;
                }
                catch (System.Exception x)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(0, x.Message, false);
                    return null;
                }
                finally
                {
                    dc.FecharConexao();
                }
            }
        }
    }
}
