/*
 * Records campaign integration sync entries in the tbCampanhaSincs table and reads them back. The
 * nested Sincronizar class holds one entry's fields. Registro_Salvar and Registro_Deletar send
 * those fields through a stored procedure and write the returned id back into IdSinc. The other
 * methods read the table by integration type, table kind, reference, send id or insert time.
 * Results are reported through the inherited RetNumero and RetTexto, with 0 for success and 1 for
 * failure, and most methods stop early unless Id_Master is positive.
 */
using TorleRix.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using JalviVan.Fit.Classe.code.Integracoes.Campanha;
using JalviVan.Fit.Classe.linq;

namespace JalviVan.Fit.Classe.code
{

    public class clCampanha { 
        public clCampanha() { }

        /// <summary>
        /// Kinds of synchronized data. The queries compare sin_tabela with the member's name from
        /// ToString, such as "tbMovSessaoValores", so renaming a member stops it matching rows
        /// already saved, while its number is never used here.
        /// </summary>
        public enum EnumTabela
        {
            tbMovDados = 10,
            tbMovProds = 20,
            tbMovStatus = 30,
            tbMovSessaoValores = 40
        }

        /// <summary>
        /// Stored as its int value, so Scanntech is saved as 0, Yandeh as 1 and CresceVendas as 2.
        /// Changing these numbers would make existing rows match a different integration.
        /// </summary>
        public enum EnumTpIntegracao
        {
            Scanntech = 0,
            Yandeh = 1,
            CresceVendas = 2
        }

        /// <summary>
        /// One sync entry plus the operations on tbCampanhaSincs. StringConexao, Id_Master,
        /// Id_LojaMaster, RetNumero and RetTexto are not declared here and are used as members of
        /// clPropriedades. Each public method resets RetNumero and RetTexto first, so they only
        /// describe the latest call.
        /// </summary>
        public class Sincronizar : clPropriedades 
        {
            /// <summary>
            /// Entry id. It is passed to the stored procedure on save or delete and overwritten
            /// with the id the procedure returns.
            /// </summary>
            private Guid? idSinc;
            public Guid? IdSinc
            {
                get { return idSinc.ToGuid(); }
                set { idSinc = value.ToGuid(); }
            }
             
            private EnumTpIntegracao tpintegracao;
            public EnumTpIntegracao TpIntegracao
            {
                get { return tpintegracao; }
                set { tpintegracao = value; }
            }
     
            /// <summary>
            /// Expected to hold an EnumTabela member name, because the query methods match this
            /// column against enum names as text.
            /// </summary>
            private string tabela;
            public string Tabela
            {
                get { return Convert.ToString(tabela); }
                set { tabela = Convert.ToString(value); }
            }
    
            /// <summary>
            /// Free-text reference. For the Scanntech daily closing rows it is compared with a date
            /// formatted as yyyy-MM-dd in Registro_TemFechamento.
            /// </summary>
            private string referencia;
            public string Referencia
            {
                get { return Convert.ToString(referencia); }
                set { referencia = Convert.ToString(value); }
            }

            private string retorno;
            public string Retorno
            {
                get { return Convert.ToString(retorno); }
                set { retorno = Convert.ToString(value); }
            }
    
            /// <summary>
            /// Send id. Rows whose stored value is null are the ones Registro_ObterPendentes
            /// returns as pending.
            /// </summary>
            private Guid? idenvio;
            public Guid? IdEnvio
            {
                get { return idenvio; }
                set { idenvio = value; }
            }
    
            /// <summary>
            /// Shared body of save and delete. xTipo selects the operation, 'S' from
            /// Registro_Salvar or 'D' from Registro_Deletar, and is passed unchanged to
            /// sp_tbCampanhaSincs together with every field and the user and store ids.
            /// </summary>
            private void Registro_Procedure(char? xTipo)
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return;
                }
                var db = new dbPDVDataContext(StringConexao.ToString());
                try
                {
                    var xRetTexto = string.Empty;
                    Guid? xRetIdSinc = null;
                    // The procedure hands back a message and an id through the two ref arguments.
                    // Both are read only after the call returns without throwing.
                    db.sp_tbCampanhaSincs(xTipo,
                                  idSinc,
                                  (int)tpintegracao,
                                  tabela,
                                  referencia,
                                  retorno,
                                  idenvio,
                                  Id_Master,
                                  Id_LojaMaster,
                                  ref xRetTexto,
                                  ref xRetIdSinc);
                
                    RetTexto = xRetTexto;
                    // A missing id from the procedure counts as failure even when no exception was
                    // raised, and RetTexto then carries the procedure's message.
                    if (xRetIdSinc == null)
                        RetNumero = 1;

                    // IdSinc is replaced even on failure, so after a failed save the object no
                    // longer holds the id it was sent with.
                    IdSinc = xRetIdSinc.ToGuid();
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    RetNumero = 1;
                    // SQL errors pass their error number to ErrosXml.RetornaErro, while other
                    // exceptions below pass 0 and false.
                    RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                }
            }
    
            public void Registro_Salvar()
            {
                Registro_Procedure('S');
            }
    
            public void Registro_Deletar()
            {
                Registro_Procedure('D');
            }
    
            /// <summary>
            /// Runs a raw SELECT over tbCampanhaSincs through Conexao and returns a DataTable, or
            /// null with RetNumero 1 when the connection or the query fails. xWhere and xOrderby
            /// are placed into the SQL text as given, and a xTopRegistros of 0 or less returns all
            /// matching rows.
            /// </summary>
            public DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                var xConexao = new Conexao();
                try
                {
                    xConexao.StringConexao = StringConexao;
                    xConexao.AbreConexao();

                    RetTexto = xConexao.RetTexto;
                    // When opening the connection fails, the method returns without querying, and
                    // the finally block still calls FecharConexao.
                    if (xConexao.RetNumero == 1)
                    {
                        RetNumero = 1;
                        return null;
                    }

                    var lstring = string.Empty;
                    lstring = " SELECT ";
                    if (xTopRegistros > 0)
                    {
                        // With xTopRegistros = 5 the text so far becomes " SELECT TOP 5 ".
                        lstring = lstring + "TOP " + xTopRegistros.ToString() + " ";
                    }
                    lstring = lstring + " * FROM [tbCampanhaSincs] ";
                
                    if (xWhere.Length > 0)
                    {
                        // The first four characters of the filter are dropped before WHERE is
                        // added, so " AND x = 1" becomes " WHERE  x = 1". A filter without such a
                        // prefix loses its own first characters.
                        xWhere = " WHERE " + xWhere.Substring(4);
                    }

                    lstring = lstring + xWhere;
                    if (xOrderby.Length > 0)
                    {
                        lstring = lstring + " ORDER BY " + xOrderby;
                    }
                
                    var xRegs = xConexao.MDataTable(lstring);
                    if (xConexao.RetNumero == 1)
                    {
                        RetTexto = xConexao.RetTexto;
                        RetNumero = xConexao.RetNumero;
                        return null;
                    }
                
                    // On success RetNumero stays 0 and RetTexto is replaced with this message,
                    // discarding any text the connection returned.
                    RetTexto = "Busca Efetuada com Sucesso";
                    return xRegs;
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                    return null;
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                    return null;
                }
                finally
                {
                    // Runs on every path, including the early null returns, so each opened
                    // connection is closed.
                    xConexao.FecharConexao();
                }
            }

            /// <summary>
            /// Returns the reference of the most recent Scanntech tbMovSessaoValores entry, or
            /// null. Null is returned both when no row exists and on error, and only RetNumero
            /// tells the two apart.
            /// </summary>
            public string Registro_ObterUltimoFechamentoDiario()
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return null;
                }
                using (var db = new dbPDVDataContext(StringConexao.ToString()))
                {
                    try
                    {
                        // Newest sys_dInsert wins, and rows inserted at the same moment are
                        // ordered by reference text, descending. Only the reference column is
                        // selected.
                        var sinc = db.tbCampanhaSincs
                            .Where(tb => tb.sin_tpIntegracao == (int)EnumTpIntegracao.Scanntech &&
                                         tb.sin_tabela == EnumTabela.tbMovSessaoValores.ToString())
                            .OrderByDescending(tb => tb.sys_dInsert)
                            .ThenByDescending(tb => tb.sin_referencia)
                            .Select(tb => new { tb.sin_referencia })
                            .FirstOrDefault();
                        
                        if(sinc == null) {
                            return null;
                        }
                        
                        return sinc.sin_referencia;
                    }
                    catch (System.Data.SqlClient.SqlException ex)
                    {
                        RetNumero = 1;
                        RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                        return null;
                    }
                    catch (Exception ex)
                    {
                        RetNumero = 1;
                        RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                        return null;
                    }
                }
            }
            
            /// <summary>
            /// Tells whether a Scanntech tbMovSessaoValores entry exists whose reference equals
            /// dReferencia as yyyy-MM-dd. The time part of dReferencia is ignored, and unlike the
            /// other readers it neither checks Id_Master nor catches exceptions.
            /// </summary>
            public bool Registro_TemFechamento(DateTime dReferencia) {
                RetNumero = 0;
                RetTexto = string.Empty;
                
                var db = new dbPDVDataContext(StringConexao.ToString());
                var sinc = db.tbCampanhaSincs
                            .Where(tb => tb.sin_tpIntegracao == (int)EnumTpIntegracao.Scanntech &&
                                         tb.sin_tabela == EnumTabela.tbMovSessaoValores.ToString() &&
                                         tb.sin_referencia == dReferencia.ToString("yyyy-MM-dd")
                            )
                            .Select(tb => new { tb.sin_idSinc })
                            .FirstOrDefault();
                if (sinc == null)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Lists entries of one integration and table kind that have no send id yet, oldest
            /// insert first, mapped to CampanhaModel. Returns null with RetNumero 1 when the user
            /// is missing or the query fails.
            /// </summary>
            public List<CampanhaModel> Registro_ObterPendentes(EnumTpIntegracao xTpIntegracao, EnumTabela xTabela)
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return null;
                }
                var db = new dbPDVDataContext(StringConexao.ToString());
                try
                {
                    // The integration is compared as its int value and the table as its enum name,
                    // matching how Registro_Procedure and the other readers store and read these
                    // columns.
                    var sincsPendentes = db.tbCampanhaSincs
                        .Where(tb => tb.sin_tpIntegracao == (int)xTpIntegracao &&
                                     tb.sin_tabela == xTabela.ToString() &&
                                     tb.sys_idEnvio == null
                        )
                        .OrderBy(tb => tb.sys_dInsert)
                        .Select(tb => new CampanhaModel
                        {
                            IdSinc = tb.sin_idSinc,
                            Referencia = tb.sin_referencia,
                            SysEnvioId = tb.sys_idEnvio
                        })
                        .ToList();
                    
                    if(sincsPendentes == null) {
                        return null;
                    }
                    
                    return sincsPendentes;
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                    return null;
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                    return null;
                }
            }
            
            /// <summary>
            /// Lists entries of one integration and table kind inserted within a day-long window
            /// starting at xPeriodo, oldest first, whether or not they have been sent.
            /// </summary>
            public List<CampanhaModel> Registro_ObterPeriodo(EnumTpIntegracao xTpIntegracao, EnumTabela xTabela, DateTime xPeriodo)
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return null;
                }
                var db = new dbPDVDataContext(StringConexao.ToString());
                try
                {
                    // The window runs from xPeriodo to xPeriodo plus 23:59:59. With xPeriodo at
                    // midnight it covers that whole day, but with xPeriodo at 10:00 it runs until
                    // 09:59:59 the next day.
                    var sincsPendentes = db.tbCampanhaSincs
                        .Where(tb => tb.sin_tpIntegracao == (int)xTpIntegracao &&
                                     tb.sin_tabela == xTabela.ToString() &&
                                     tb.sys_dInsert >= xPeriodo.AddHours(0).AddMinutes(0).AddSeconds(0) &&
                                     tb.sys_dInsert <= xPeriodo.AddHours(23).AddMinutes(59).AddSeconds(59))
                        .OrderBy(tb => tb.sys_dInsert)
                        .Select(tb => new CampanhaModel
                        {
                            IdSinc = tb.sin_idSinc,
                            Referencia = tb.sin_referencia,
                            SysEnvioId = tb.sys_idEnvio
                        })
                        .ToList();
                    
                    if(sincsPendentes == null) {
                        return null;
                    }
                    return sincsPendentes;
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                    return null;
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                    return null;
                }
            }
            
            /// <summary>
            /// Lists every entry with exactly this reference, oldest first, returning null with
            /// RetNumero 1 when the user is missing or the query fails.
            /// </summary>
            public List<CampanhaModel> Registro_ObterPorReferencia(string referencia)
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return null;
                }
                var db = new dbPDVDataContext(StringConexao.ToString());
                try
                {
                    // Unlike the other readers, this one does not filter by integration type or
                    // table kind, so entries from different integrations that share a reference
                    // all come back.
                    var sincsPendentes = db.tbCampanhaSincs
                        .Where(tb => tb.sin_referencia == referencia)
                        .OrderBy(tb => tb.sys_dInsert)
                        .Select(tb => new CampanhaModel
                        {
                            IdSinc = tb.sin_idSinc,
                            Referencia = tb.sin_referencia,
                            SysEnvioId = tb.sys_idEnvio
                        })
                        .ToList();
                    
                    if(sincsPendentes == null) {
                        return null;
                    }
                    return sincsPendentes;
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                    return null;
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                    return null;
                }
            }
            
        }
    }
}
