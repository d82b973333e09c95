/*
 * Reads and repairs rows of the reception table that holds sales data sent by the till, and builds
 * the queries used to inspect processing errors. Every public method first resets RetNumero to 0
 * and RetTexto to empty, then reports failure by setting RetNumero to 1 with a message, so callers
 * check RetNumero after each call instead of catching exceptions. Most methods refuse to run when
 * Id_Master is not positive. Lookups and stored-procedure calls go through LINQ to SQL data
 * contexts, while counts and listings build SQL text and run it through a Conexao that is opened
 * first and closed in a finally block. Only SqlException is caught; any other exception reaches
 * the caller.
 */
using System;
using TorleRix.Util;
using System.Data.SqlClient;
using System.Xml.Linq;
using System.Linq;

namespace JalviVan.Fit.Classe.code
{
    /// <summary>
    /// Outer container whose only member is the nested Recepcao_Erros class; all instance state and
    /// behaviour live in the nested type.
    /// </summary>
    public class clRecepcao
    {

        /**
        * <summary>
        * Classe de movimentação de dados com a TbMovRecepcoes. Dados da Vendas enviadas pelo Caixa.
        * </summary>
        * 
        * * <remarks>
        * Feito Standard;<br />
        * </remarks>
        */
        public class Recepcao_Erros : TorleRix.Util.clPropriedades
        {

            //-----------------------------------------------------------------
            // Variáveis Internas
            //
            private Nullable<System.Guid> idrecepcao;
            private Nullable<System.Guid> idreg;
            /// <summary>
            /// Registro_LocalizarID does not fill this field, so it keeps whatever the caller last
            /// set through IdCaixa.
            /// </summary>
            private int idcaixa;
            private string chave;
            private int tplanc;
            private int tparqxml;
            private string arqxml;
            private int indstatus;
            private string motrevisao;
            //-----------------------------------------------------------------
            // Propriedades
            //
            public Nullable<System.Guid> IdRecepcao
            {
                // Each getter and setter passes the value through the same Converte call, so reads
                // and writes of a backing field are handled alike; the string properties also pass
                // a length argument: 60 for Chave, 0 for ArqXml and 4000 for MotRevisao.
                get { return Converte.CGuid(idrecepcao); }
                set { idrecepcao = Converte.CGuid(value); }
            }
            public Nullable<System.Guid> IdReg
            {
                get { return Converte.CGuid(idreg); }
                set { idreg = Converte.CGuid(value); }
            }
            public int IdCaixa
            {
                get { return Converte.CInt(idcaixa); }
                set { idcaixa = Converte.CInt(value); }
            }
            public string Chave
            {
                get { return Converte.CString(chave, 60); }
                set { chave = Converte.CString(value, 60); }
            }
            public int TpLanc
            {
                get { return Converte.CInt(tplanc); }
                set { tplanc = Converte.CInt(value); }
            }
            public int TpArqXml
            {
                get { return Converte.CInt(tparqxml); }
                set { tparqxml = Converte.CInt(value); }
            }
            public string ArqXml
            {
                get { return Converte.CString(arqxml, 0); }
                set { arqxml = Converte.CString(value, 0); }
            }
            public int IndStatus
            {
                get { return Converte.CInt(indstatus); }
                set { indstatus = Converte.CInt(value); }
            }
            public string MotRevisao
            {
                get { return Converte.CString(motrevisao, 4000); }
                set { motrevisao = Converte.CString(value, 4000); }
            }
            /**
            * <summary>
            * Localizar registro na Tabela
            * </summary>
            */
            public void Registro_LocalizarID()
            {
                // Resetting the shared return slots first means a message left by an earlier call
                // on this instance is never mistaken for the outcome of this one.
                RetNumero = 0;
                RetTexto = string.Empty;

                // A caller without a positive Id_Master gets RetNumero 1 and the database is never
                // touched.
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return;
                }
                JalviVan.Fit.Classe.linq.dbRecepcoesDataContext ctx;
                // This lookup reads through dbRecepcoesDataContext, whereas the stored-procedure
                // methods below all use dbPDVDataContext.
                ctx = new JalviVan.Fit.Classe.linq.dbRecepcoesDataContext(StringConexao);
                // Tracking is off because the row is only read; the context keeps no change record
                // for the returned entity.
                ctx.ObjectTrackingEnabled = false;
                try
                {
                    // The filter uses the idrecepcao field, so IdRecepcao must be set before the
                    // call; FirstOrDefault yields null when no row matches, which is reported as a
                    // missing or deleted record.
                    var tbDados = ctx.tbMovRecepcoes.Where(tb => tb.mov_idRecepcao == idrecepcao).FirstOrDefault();
                    if (tbDados == null)
                    {
                        RetNumero = 1;
                        RetTexto = "O Registro não existe ou foi deletado";
                        return;
                    }
                    // Copies the found row into the properties, so each value passes through
                    // Converte again on the way in; mov_idCaixa is not among the copied columns,
                    // so IdCaixa keeps its earlier value.
                    IdRecepcao = Converte.CGuid(tbDados.mov_idRecepcao);
                    IdReg = Converte.CGuid(tbDados.mov_idReg);
                    Chave = Converte.CString(tbDados.mov_chave, 60);
                    TpLanc = Converte.CInt(tbDados.mov_tpLanc);
                    TpArqXml = Converte.CInt(tbDados.mov_tpArqXml);
                    ArqXml = Converte.CString(tbDados.mov_arqXml, 0);
                    IndStatus = Converte.CInt(tbDados.mov_indStatus);
                    MotRevisao = Converte.CString(tbDados.mov_motRevisao, 4000);
                    
                }
                catch (SqlException exc)
                {
                    RetNumero = 1;
                    // SQL errors are turned into a message by ErrosXml.RetornaErro from the server
                    // error number and text, so this method never throws for them.
                    RetTexto = ErrosXml.RetornaErro(exc.Number, exc.Message, true);
                }
            }
            /**
            * <summary>
            * Corrigir registro padrão na Tabela - Troca o arquivo XML por outro que está sendo passado
            * </summary>
            */
            public void Registro_Atualizar_XML(Nullable<System.Guid> xIdRecepcao, string xXml)
            {
                RetNumero = 0;
                RetTexto = string.Empty;

                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o usuário";
                    return;
                }
                try
                {
                    JalviVan.Fit.Classe.linq.dbPDVDataContext ctx;
                    ctx = new JalviVan.Fit.Classe.linq.dbPDVDataContext(StringConexao);
                    string xRet = string.Empty;
                    Nullable<Guid> xIdReg = null;
                    // XElement.Parse throws an XmlException on malformed input; that is not a
                    // SqlException, so it propagates to the caller instead of setting RetNumero.
                    XElement xElement = XElement.Parse(xXml);
                    // The procedure receives the reception id, the parsed XML and the user and
                    // store ids, and answers through two output parameters: a message in xRet and
                    // an id in xIdReg.
                    ctx.sp_tbMovRecepcoesAtualizarXML(xIdRecepcao, xElement, Id_Master, Id_LojaMaster, ref xRet, ref xIdReg);
                    RetTexto = xRet;
                    // Success is judged only by whether an id came back: a null xIdReg marks
                    // failure with RetNumero 1, while RetTexto carries the procedure's message
                    // either way.
                    if (xIdReg.HasValue == false)
                        RetNumero = 1;
                    // IdRecepcao is overwritten with whatever the procedure returned through
                    // xIdReg, passed through Converte.CGuid, even when that value is null and not
                    // the id that was passed in.
                    IdRecepcao = Converte.CGuid(xIdReg);
                }
                catch (SqlException exc)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(exc.Number, exc.Message, true);
                }
            }
            /**
            * <summary>
            * Deleta o registro por completo da tabela de recepcao
            * </summary>
            */
            public void Registro_Deletar_Recepcao(Nullable<System.Guid> xIdRecepcao)
            {
                RetNumero = 0;
                RetTexto = string.Empty;

                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o usuário";
                    return;
                }
                try
                {
                    JalviVan.Fit.Classe.linq.dbPDVDataContext ctx;
                    ctx = new JalviVan.Fit.Classe.linq.dbPDVDataContext(StringConexao);
                    string xRet = string.Empty;
                    Nullable<Guid> xIdReg = null;
                    // Only the operation code 'D' and the reception id are supplied, with the
                    // other seven inputs null; the outcome is read from the same xRet and xIdReg
                    // pair as in Registro_Atualizar_XML.
                    ctx.sp_tbMovRecepcoes('D', xIdRecepcao, null, null, null, null, null, null, null, ref xRet, ref xIdReg);
                    RetTexto = xRet;
                    if (xIdReg.HasValue == false)
                        RetNumero = 1;
                    // As in Registro_Atualizar_XML, IdRecepcao takes the returned id whatever its
                    // value.
                    IdRecepcao = Converte.CGuid(xIdReg);

                }
                catch (SqlException exc)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(exc.Number, exc.Message, true);
                }
            }

            /**
            * <summary>
            * Atualizar o status da recepcao para pendente novamente (Chama a SP que roda as pendencias)
            * </summary>
            */
            public void Registro_RevisarPendencias(Nullable<System.Guid> xIdRecepcao)
            {
                RetNumero = 0;
                RetTexto = "";

                if (Id_Master <= 0)
                {
                    RetTexto = "Informe o Usuário";
                    RetNumero = 1;
                    return;
                }

                try
                {
                    JalviVan.Fit.Classe.linq.dbPDVDataContext ctx;
                    ctx = new JalviVan.Fit.Classe.linq.dbPDVDataContext(StringConexao);
                    // The procedure's result is not inspected; RetTexto gets the fixed
                    // reprocessing message whenever the call completes without a SqlException, and
                    // RetNumero stays 0.
                    ctx.is_PreArqProcessar(xIdRecepcao);

                    RetTexto = "Reprocessamento solicitado. Em breve os registros serão reprocessados. Acompanhe o Log de Processamento";
                }
                catch (SqlException exc)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(exc.Number, exc.Message, true);
                }
            }
            /**
            * <summary>
            * Executa a verificação de rejeições de vendas.
            * </summary>
            *
            * <returns>
            * Retorna um inteiro contendo a quantidade de registros afetados.
            * </returns>
            */
            public int Registro_Verificar_Rejeitados()
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return 0;
                }

                // This method uses the Conexao helper instead of LINQ; AbreConexao must run before
                // MSqlDataReader, and the finally block closes the connection on every path,
                // including the early return.
                Conexao Conn;
                Conn = new Conexao();
                Conn.StringConexao = StringConexao;

                try
                {
                    Conn.AbreConexao(0);

                    string strSql;

                    // Counts every row whose mov_indStatus is above zero, with no date or store
                    // filter; Registro_retRejeicoes labels status 1 as having processing problems.
                    strSql = "SELECT COUNT(*) as count FROM dbsaurus_recepcoes.dbo.tbMovRecepcoes WHERE mov_indStatus > 0 ";

                    SqlDataReader RsSql;
                    RsSql = Conn.MSqlDataReader(strSql);

                    // Conexao reports its own failures through RetNumero and RetTexto instead of
                    // throwing, so they are copied up and 0 is returned; the caller must check
                    // RetNumero to tell this apart from a real count of zero.
                    if (Conn.RetNumero == 1)
                    {
                        RetNumero = 1;
                        RetTexto = Conn.RetTexto;
                        return 0;
                    }

                    int Result = 0;

                    // COUNT(*) yields a single row, so Read normally succeeds; Result stays 0 if
                    // it does not.
                    if (RsSql.Read())
                    {
                        Result = Converte.CInt(RsSql.GetValue(0));
                    }

                    RetTexto = "Registros Verificados Com Sucesso";
                    return Result;
                }
                catch (SqlException exc)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(exc.Number, exc.Message, true);
                    return 0;
                }
                finally
                {
                    Conn.FecharConexao();
                }
            }
            /// <summary>
            /// Corrects one reception by sending its id, the error code, the launch type, the XML
            /// error indicator and the new value, with the user and store ids, to
            /// sp_evMovRecepcaoCorrecao; the new-error-code and error-value arguments go as null
            /// here.
            /// </summary>
            public void Registro_Corrigir_Recepcoes(System.Guid xIdRecepcao, string xIndErroXml, string xValor, int xCodErro, int xTpLancamento)
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return;
                }
                JalviVan.Fit.Classe.linq.dbPDVDataContext ctx;
                ctx = new JalviVan.Fit.Classe.linq.dbPDVDataContext(StringConexao.ToString());
                ctx.ObjectTrackingEnabled = false;
                // A CommandTimeout of 0 removes the command time limit, so a long correction
                // blocks the caller until the server finishes.
                ctx.CommandTimeout = 0;
                try
                {
                    string xRet = string.Empty;
                    Nullable<int> xRetGuid = null;
                    Nullable<int> xCodErroNovo = null;
                    ctx.sp_evMovRecepcaoCorrecao(xIdRecepcao, xCodErro, xTpLancamento, xCodErroNovo, null, xIndErroXml, xValor, Id_Master, Id_LojaMaster, ref xRet, ref xRetGuid);

                    RetTexto = xRet;
                    // Only an explicit 0 in xRetGuid marks failure; if the procedure leaves it
                    // null, the lifted comparison is false and RetNumero stays 0.
                    if (xRetGuid == 0)
                        RetNumero = 1;
                }
                catch (SqlException exc)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(exc.Number, exc.Message, true);
                }
            }
            /// <summary>
            /// Bulk form of the correction: no reception id is passed, so the procedure gets the
            /// error code, the optional launch type and the value; xPassarValorErro, converted with
            /// Converte.CInt, and xValorErro fill the two slots the single-reception overload
            /// leaves null, while the XML-indicator slot is null here.
            /// </summary>
            public void Registro_Corrigir_Recepcoes(int xCodErro, string xValor, Nullable<int> xTpLancamento = null, bool xPassarValorErro = false, string xValorErro = "")
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return;
                }

                try
                {
                    JalviVan.Fit.Classe.linq.dbPDVDataContext ctx;
                    ctx = new JalviVan.Fit.Classe.linq.dbPDVDataContext(StringConexao);
                    ctx.CommandTimeout = 0;

                    string xRet = string.Empty;
                    Nullable<int> xRetGuid = null;

                    ctx.sp_evMovRecepcaoCorrecao(null, xCodErro, xTpLancamento, Converte.CInt(xPassarValorErro), xValorErro, null, xValor, Id_Master, Id_LojaMaster, ref xRet, ref xRetGuid);

                    RetTexto = xRet;
                    // Same rule as the other overload: failure is flagged only when 0 comes back.
                    if (xRetGuid == 0)
                        RetNumero = 1;
                }
                catch (SqlException exc)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(exc.Number, exc.Message, true);
                }
            }

            /**
            * <summary>
            * Recuperar todas as pendencias que não estão na [dbsaurus_recepcoes] e trazer para todos. Para que o processo possa finalizar.
            * </summary>
            *
            * <returns>
            * Nada
            * </returns>
            */
            public void Registro_TrazerPendenciasDeVendas()
            {
                RetNumero = 0;
                RetTexto = string.Empty;

                // Unlike most methods here, this one has no Id_Master check and runs for any
                // caller.
                Conexao Conn = new Conexao
                {
                    StringConexao = StringConexao
                };

                try
                {
                    Conn.AbreConexao(0);

                    // For each mov_idReg that has a row of mov_tpArqXml 20 in tbMovRecepcoes,
                    // every log row of that mov_idReg with another mov_tpArqXml is inserted again
                    // under a new NEWID(), with 0 and an empty string in the seventh and eighth
                    // positions and the original insert and update stamps. For example, log rows
                    // of types 0, 1 and 20 for such an id give two new rows, the type-20 log row
                    // being skipped. The INSERT names no columns, so the ten values must match the
                    // table's column order and count.
                    var sql = "INSERT INTO dbsaurus_recepcoes.dbo.tbMovRecepcoes     " + Environment.NewLine +
                          "SELECT NEWID()                                                  " + Environment.NewLine +
                          "      ,[mov_idReg]                                              " + Environment.NewLine +
                          "      ,[mov_chave]                                              " + Environment.NewLine +
                          "      ,[mov_tpLanc]                                             " + Environment.NewLine +
                          "      ,[mov_tpArqXml]                                           " + Environment.NewLine +
                          "      ,[mov_arqXml]                                             " + Environment.NewLine +
                          "      ,0                                                        " + Environment.NewLine +
                          "      ,''                                                       " + Environment.NewLine +
                          "      ,[sys_dInsert]                                            " + Environment.NewLine +
                          "      ,[sys_dUpdate]                                            " + Environment.NewLine +
                          "  FROM [dbsaurus_recepcoes].[dbo].[tbMovRecepcoesLog]           " + Environment.NewLine +
                          "  WHERE mov_tpArqXml <> 20 AND mov_idReg IN (                   " + Environment.NewLine +
                          "       select  DISTINCT mov_idReg                               " + Environment.NewLine +
                          "       from dbsaurus_recepcoes.dbo.tbMovRecepcoes\u00A0WITH(NOLOCK)  " + Environment.NewLine +
                          "       WHERE mov_tpArqXml = 20                                  " + Environment.NewLine +
                          "  )                                                             ";


                    Conn.ExecutaSql(sql);

                    // ExecutaSql signals failure through Conn.RetNumero instead of an exception,
                    // so that flag is checked before success is reported.
                    if (Conn.RetNumero == 1)
                    {
                        RetNumero = 1;
                        RetTexto = Conn.RetTexto;
                        return;
                    }

                    RetTexto = "Processo realizado com Sucesso";

                    return;
                }
                catch (SqlException exc)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(exc.Number, exc.Message, true);
                    return;
                }
                finally
                {
                    // Runs after both the early return and the catch, so the connection is closed
                    // on every path.
                    Conn?.FecharConexao();
                }
            }
            /**
            * <summary>
            * Retorna as quantidades de recepções pendentes, com problemas e de sessões em aberto no período
            * </summary>
            */
            public System.Data.DataTable Registro_retRejeicoes(DateTime xDInicial, DateTime xDFinal)
            {
                RetNumero = 0;
                RetTexto = string.Empty;

                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return null;
                }

                Conexao cnn = new Conexao();
                cnn.StringConexao = StringConexao;

                try
                {
                    cnn.AbreConexao(0);

                    var sql = new System.Text.StringBuilder();

                    // Builds a three-row table of a label and qtde: reception rows with status 0
                    // labelled pending, rows with status 1 labelled as having problems, both
                    // filtered on sys_dInsert, and open sessions.
                    sql.AppendLine(" SELECT 'Recepções com Pendentes de Processamento', COUNT(*) qtde FROM dbsaurus_recepcoes.dbo.tbMovRecepcoes WHERE mov_indStatus = 0");
                    // The period is applied by whole days: each date is formatted yyyy-MM-dd and
                    // bounded by 00:00:00 and 23:59:59, so any time of day in the arguments is
                    // ignored, and passing the same date twice counts that single day.
                    sql.AppendLine(" AND sys_dInsert BETWEEN '" + xDInicial.ToString("yyyy-MM-dd") + " 00:00:00' AND '" + xDFinal.ToString("yyyy-MM-dd") + " 23:59:59'         ");
                    sql.AppendLine(" UNION ALL                                                                                                                                  ");
                    sql.AppendLine(" SELECT 'Recepções com Problemas de Processamento', COUNT(*) qtde FROM dbsaurus_recepcoes.dbo.tbMovRecepcoes WHERE mov_indStatus = 1");
                    sql.AppendLine(" AND sys_dInsert BETWEEN '" + xDInicial.ToString("yyyy-MM-dd") + " 00:00:00' AND '" + xDFinal.ToString("yyyy-MM-dd") + " 23:59:59'         ");
                    sql.AppendLine(" UNION ALL                                                                                                                                  ");
                    // A session counts as open when mov_idFechamento is null; it is filtered on
                    // mov_dAbertura and counted only when its caixa exists in tbCaixaDados because
                    // of the inner join. These two objects are unqualified, so they resolve in the
                    // connection's default database, unlike the dbsaurus_recepcoes tables above.
                    sql.AppendLine(" SELECT 'Sessões em Aberto', COUNT(*) qtde FROM vwMovSessoes ses                                                                            ");
                    sql.AppendLine(" INNER JOIN tbCaixaDados cai on ses.mov_idCaixa = cai.cai_idCaixa                                                                           ");
                    sql.AppendLine(" WHERE mov_idFechamento IS NULL                                                                           ");
                    sql.AppendLine(" AND mov_dAbertura BETWEEN '" + xDInicial.ToString("yyyy-MM-dd") + " 00:00:00' AND '" + xDFinal.ToString("yyyy-MM-dd") + " 23:59:59'       ");

                    var result = cnn.MDataTable(sql.ToString());

                    if (cnn.RetNumero == 1)
                    {
                        RetNumero = 1;
                        RetTexto = cnn.RetTexto;
                        return null;
                    }

                    RetTexto = "Busca Efetuada com Sucesso";

                    return result;
                }
                catch (SqlException exc)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(exc.Number, exc.Message, true);
                    return null;
                }
                finally
                {
                    cnn.FecharConexao();
                }
            }
            /**
            * <summary>
            * Retirar Generico de caixa
            * </summary>
            */
            public System.Data.DataTable Registro_retDistinctGenerico(string xCampos, string xTabela, string xWhere = "", string xOrderBy = "")
            {
                RetNumero = 0;
                RetTexto = string.Empty;

                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return null;
                }

                Conexao Conn = new Conexao();
                Conn.StringConexao = StringConexao;

                try
                {
                    Conn.AbreConexao(0);

                    System.Text.StringBuilder sql = new System.Text.StringBuilder();
                    // Builds SELECT DISTINCT over xCampos FROM xTabela with an optional WHERE and
                    // ORDER BY; the caller's text is inserted verbatim, so each argument must
                    // already be a valid SQL fragment.
                    sql.AppendLine("SELECT DISTINCT                                   ");
                    sql.AppendLine(xCampos);
                    sql.AppendLine(" FROM " + xTabela);

                    // The first four characters of xWhere are dropped before WHERE is added, so
                    // callers pass a filter that starts with a four-character connector: " AND
                    // cai_idCaixa = 3" becomes " WHERE  cai_idCaixa = 3". A non-empty xWhere
                    // shorter than four characters makes Substring throw
                    // ArgumentOutOfRangeException, which this catch does not handle.
                    if (xWhere.Length > 0)
                        sql.AppendLine(" WHERE " + xWhere.Substring(4));

                    if (xOrderBy.Length > 0)
                        sql.AppendLine(" ORDER BY " + xOrderBy);

                    var result = Conn.MDataTable(sql.ToString());

                    if (Conn.RetNumero == 1)
                    {
                        RetNumero = 1;
                        RetTexto = Conn.RetTexto;
                        return null;
                    }

                    RetTexto = "Busca Efetuada com Sucesso";

                    return result;

                }
                catch (SqlException exc)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(exc.Number, exc.Message, true);
                    return null;
                }
                finally
                {
                    Conn.FecharConexao();
                }
            }
            /**
            * <summary>
            * Retirar os registros de Recepcões
            * </summary>
            */
            public System.Data.DataTable Registro_Consulta_Recepcoes(string xWhere = "", string xOrderby = "", int xTopRegistros = 0, string xSelect = "")
            {
                RetNumero = 0;
                RetTexto = string.Empty;

                // There is no Id_Master check here, so the listing runs for any caller.
                Conexao Conn = new Conexao();
                Conn.StringConexao = StringConexao;

                try
                {
                    Conn.AbreConexao(0);

                    string sql = string.Empty;

                    sql = " SELECT ";

                    // TOP is added only for a positive count, and 0 or less returns every row;
                    // with 50 and no xSelect the text starts " SELECT TOP 50" followed by the
                    // default column list.
                    if (xTopRegistros > 0)
                        sql += "TOP " + xTopRegistros.ToString() + " ";

                    // A non-empty xSelect replaces the default column list entirely and is
                    // appended as is, so it must supply its own column names and commas.
                    sql += xSelect;

                    if (string.IsNullOrEmpty(xSelect))
                    {
                        sql += @" 
                                 mov_idRecepcao,
	                             mov_idReg,
	                             cai_idCaixa,
	                             cai_numCaixa,
	                             mov_caixa,
	                             mov_tpLanc,
	                             mov_lancamento,
                                 mov_arqXML,
	                             mov_indStatus, 
	                             mov_status,
	                             mov_data,
	                             mov_motRevisao,
	                             cai_indStatus,
	                             mov_caixaStatus";
                    }

                    sql += " FROM vwMovRecepcoes ";

                    // Same four-character convention as Registro_retDistinctGenerico; the
                    // parameter itself is rewritten before it is appended.
                    if (xWhere.Length > 0)
                        xWhere = " WHERE " + xWhere.Substring(4);

                    sql += xWhere;

                    if (xOrderby.Length > 0)
                        sql = sql + " ORDER BY " + xOrderby;

                    var result = Conn.MDataTable(sql);

                    if (Conn.RetNumero == 1)
                    {
                        RetNumero = 1;
                        RetTexto = Conn.RetTexto;
                        return null;
                    }

                    RetTexto = "Busca Efetuada com Sucesso";

                    return result;
                }
                catch (SqlException exc)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(exc.Number, exc.Message, true);
                    return null;
                }
                finally
                {
                    Conn?.FecharConexao();
                }
            }
            /**
            * <summary>
            * Retirar os erros de vendas por tipo de erro e envio
            * </summary>
            */
            public System.Data.DataTable Registro_Consulta_Erros(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
            {
                RetNumero = 0;
                RetTexto = string.Empty;

                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return null;
                }

                Conexao Conn = new Conexao();
                Conn.StringConexao = StringConexao;

                try
                {
                    Conn.AbreConexao(0);

                    string sql = string.Empty;

                    sql = " SELECT ";

                    if (xTopRegistros > 0)
                        sql += "TOP " + xTopRegistros.ToString() + " ";

                    sql += @" codErro,
                               descErro,
                               indAcao, ";

                    // The launch type is decoded in SQL: 0 gives Vendas, 1 Situação, 2 Sessão, and
                    // any other value Indefinido.
                    sql += @" tpLancamento,
                                   CASE tpLancamento
                                    WHEN 0 THEN 'Vendas' 
                                    WHEN 1 THEN 'Situação'
                                    WHEN 2 THEN 'Sessão'
                                    ELSE 'Indefinido' END AS descTpLancamento,";

                    sql += @" ISNULL(valorErro, '') as valorErro, idValorErro, indErroXml, idRecepcao ";

                    sql += " FROM [dbo].[fc_retRecepcoesErros] () ";

                    // The inner join keeps only errors whose reception still exists in
                    // tbMovRecepcoes, and the fixed WHERE keeps receptions with status 0 or 1.
                    sql += " INNER JOIN [dbsaurus_recepcoes].[dbo].[tbMovRecepcoes] ON mov_idRecepcao = idRecepcao ";

                    sql += " where mov_indStatus in (0, 1) ";

                    // A WHERE is already present, so the caller's filter is rejoined with AND
                    // after its first four characters are dropped: " AND codErro = 5" becomes "
                    // AND  codErro = 5".
                    if (xWhere.Length > 0)
                        xWhere = " AND " + xWhere.Substring(4);

                    sql += xWhere;

                    // Grouping by every selected column except descTpLancamento, which follows
                    // from tpLancamento, collapses identical error lines into one row per distinct
                    // combination; the ISNULL expression is repeated so that it matches the select
                    // list.
                    sql += @" GROUP BY
                                codErro,
                                descErro,
                                indAcao,
                                tpLancamento, 
                                ISNULL(valorErro, ''),
                                idValorErro,
                                indErroXml,
								idRecepcao ";

                    // ORDER BY comes after GROUP BY, so xOrderby may name only grouped columns or
                    // their aliases.
                    if (xOrderby.Length > 0)
                        sql = sql + " ORDER BY " + xOrderby;

                    var result = Conn.MDataTable(sql);

                    if (Conn.RetNumero == 1)
                    {
                        RetNumero = 1;
                        RetTexto = Conn.RetTexto;
                        return null;
                    }

                    RetTexto = "Busca Efetuada com Sucesso";

                    return result;
                }
                catch (SqlException exc)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(exc.Number, exc.Message, true);
                    return null;
                }
                finally
                {
                    Conn.FecharConexao();
                }
            }
            /**
            * <summary>
            * Retirar os erros de vendas por tipo de erro e envio - detalhe
            * </summary>
            */
            public System.Data.DataTable Registro_Consulta_Erros_Detalhe(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
            {
                RetNumero = 0;
                RetTexto = string.Empty;

                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return null;
                }

                Conexao Conn = new Conexao();
                Conn.StringConexao = StringConexao;

                try
                {
                    Conn.AbreConexao(0);

                    string sql = string.Empty;

                    sql = " SELECT ";

                    if (xTopRegistros > 0)
                        sql += "TOP " + xTopRegistros.ToString() + " ";

                    // Unlike Registro_Consulta_Erros, this query has no status filter or grouping
                    // and both joins are LEFT, so every row from fc_retRecepcoesErros appears,
                    // with null reception and caixa columns when nothing matches. mov_caixa is
                    // shaped as "PDV - " plus the caixa number, mov_data keeps only the date part
                    // of sys_dInsert, and cai_status 0 maps to Ativado while any other value, null
                    // included, maps to Desativado.
                    sql += @"  idRecepcao,
	                            mov_idCaixa,
                                codErro,
	                            'PDV - ' + CAST(cai_numCaixa AS NVARCHAR(1000))  AS mov_caixa,
	                            mov_tpLanc,
	                            CASE mov_tpLanc
	                              WHEN 0 THEN 'Vendas'
		                          WHEN 1 THEN 'Situação'
		                          WHEN 2 THEN 'Sessão'
		                          ELSE 'Indefinido' END AS mov_lancamento,
		                          cast(r.sys_dInsert AS DATE) AS mov_data,
		                          r.sys_dInsert AS mov_insercao,
		                          c.cai_status,
	                             CASE c.cai_status 
		                           WHEN 0 THEN 'Ativado'
		                           ELSE 'Desativado' END AS mov_caixaStatus,
		                          descErro,
                                  idValorErro,
		                          valorErro,
		                          indErroXml,
		                          mov_motRevisao,
		                          mov_idLoja,
                                  indAcao
                                FROM fc_retRecepcoesErros() f
                                LEFT JOIN [dbsaurus_recepcoes].[dbo].[tbMovRecepcoes] r ON mov_idRecepcao = idRecepcao
                                LEFT JOIN tbCaixaDados c ON c.cai_idCaixa = r.mov_idCaixa ";

                    // Here the filter opens the WHERE clause itself, so its first four characters
                    // are dropped and replaced by WHERE.
                    if (xWhere.Length > 0)
                        xWhere = " WHERE " + xWhere.Substring(4);

                    sql += xWhere;

                    if (xOrderby.Length > 0)
                        sql = sql + " ORDER BY " + xOrderby;

                    var result = Conn.MDataTable(sql);

                    if (Conn.RetNumero == 1)
                    {
                        RetNumero = 1;
                        RetTexto = Conn.RetTexto;
                        return null;
                    }
                    RetTexto = "Busca Efetuada com Sucesso";
                    return result;
                }
                catch (SqlException exc)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(exc.Number, exc.Message, true);
                    return null;
                }
                finally
                {
                    Conn.FecharConexao();
                }
            }
        }



    }
}
