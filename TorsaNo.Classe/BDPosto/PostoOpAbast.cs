/*
 * Handles the station's fuelings in its database. Registro_Receber queues one raw controller
 * record through sp_evPostoReceber. Registro_Processar walks the tbPostoReceber queue oldest first
 * and runs sp_evPostoProcessar on each entry. Registro_LocalizarAbastecidas then reads the
 * fuelings waiting for a nozzle through fc_tbPostoAbast. Most methods build their own
 * dbsaurusDataContext from StringConexao and report through RetNumero and RetTexto: both are reset
 * on entry, and RetNumero is 1 on failure. The three XML queries at the end have no try, so their
 * exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Linq;
using TorleRix.Util;
using TorsaNo.Classe.linq;

namespace TorsaNo.Classe
{
    /// <summary>
    /// Work of the station on its SQL Server database (dbtorsano), through dbsaurusDataContext.
    /// </summary>
    public partial class BDPosto
    {
        /// <summary>
        /// Fuelings in the station database: records read from the controller are received, then
        /// processed into fuelings that the PDV imports.
        /// </summary>
        public class PostoOpAbast : clPropriedades
        {
            /// <summary>
            /// Record read from the controller, without its parentheses.
            /// </summary>
            public string ArqRetorno { get; set; }

            /// <summary>
            /// Detached copy of one fc_tbPostoAbast row, so callers never hold the data context;
            /// VTot, QLitros and VLitro stay nullable as the function returns them.
            /// </summary>
            public class Abastecida
            {
                public Guid IdAbastecida { get; set; }
                public string NBico { get; set; }
                public decimal? VTot { get; set; }
                public decimal? QLitros { get; set; }
                public decimal? VLitro { get; set; }
                public DateTime DAbast { get; set; }
                public string pos_idFrentista { get; set; }
            }

            /// <summary>
            /// Stores ArqRetorno in the reception queue.
            /// </summary>
            public void Registro_Receber()
            {
                // Reset first so a result left by an earlier call on the same object is never
                // reported for this one.
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    dbsaurusDataContext DB = new dbsaurusDataContext(StringConexao);
                    string ret = string.Empty;
                    Guid? retId = null;
                    // The procedure writes its message to ret and the new row's id to retId.
                    // RetTexto takes the message either way, but only a null retId marks failure.
                    DB.sp_evPostoReceber(ArqRetorno, ref ret, ref retId);
                    RetTexto = ret;
                    if (retId == null)
                        RetNumero = 1;
                }
                catch (SqlException sqlEx)
                {
                    RetNumero = 1;
                    // SQL errors pass their server error number and true to ErrosXml.RetornaErro;
                    // other exceptions below pass 0 and false.
                    RetTexto = ErrosXml.RetornaErro(sqlEx.Number, sqlEx.Message, true);
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                }
            }

            /// <summary>
            /// Processes the received records in arrival order. RetTexto counts the processed ones and
            /// holds the message of each that failed.
            /// </summary>
            public void Registro_Processar()
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    dbsaurusDataContext DB = new dbsaurusDataContext(StringConexao);
                    // The ids are read into a list before any procedure runs, so records that
                    // arrive during the loop wait for the next call.
                    var ids = DB.tbPostoReceber.OrderBy(r => r.sys_dInsert).Select(r => r.pos_idReceber).ToList();
                    int processados = 0;
                    string erros = string.Empty;
                    foreach (var id in ids)
                    {
                        string ret = string.Empty;
                        Guid? retId = null;
                        // A failed record does not stop the loop: RetNumero becomes 1, its message
                        // is appended to erros, and later records are still processed.
                        DB.sp_evPostoProcessar(id, ref ret, ref retId);
                        if (retId == null)
                        {
                            RetNumero = 1;
                            erros += " " + ret;
                        }
                        else
                            processados++;
                    }
                    // Example: five queued, two failing with messages "A" and "B", gives "3 de 5
                    // processados. A B" with RetNumero 1. An empty queue gives "0 de 0
                    // processados." with RetNumero 0.
                    RetTexto = processados.ToString() + " de " + ids.Count.ToString() + " processados." + erros;
                }
                catch (SqlException sqlEx)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(sqlEx.Number, sqlEx.Message, true);
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                }
            }

            /// <summary>
            /// Passes the fueling id, which may be null, to sp_evAferirAbastecimento. The result
            /// follows Registro_Receber: the procedure's message goes to RetTexto, and RetNumero is
            /// 1 when no id comes back.
            /// </summary>
            public void Registro_Aferir(Guid? xIdAbastecida)
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    dbsaurusDataContext DB = new dbsaurusDataContext(StringConexao);
                    string ret = string.Empty;
                    Guid? retId = null;
                    DB.sp_evAferirAbastecimento(xIdAbastecida, ref ret, ref retId);
                    RetTexto = ret;
                    if (retId == null)
                        RetNumero = 1;
                }
                catch (SqlException sqlEx)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(sqlEx.Number, sqlEx.Message, true);
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                }
            }

            /// <summary>
            /// Fuelings of the nozzle waiting for the PDV.
            /// </summary>
            public List<Abastecida> Registro_LocalizarAbastecidas(string xBico)
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    dbsaurusDataContext DB = new dbsaurusDataContext(StringConexao);
                    // Tracking is off because rows are only read and copied into Abastecida, never
                    // updated.
                    DB.ObjectTrackingEnabled = false;
                    // The inner ToList runs the function on the server; the mapping to Abastecida
                    // then runs in memory.
                    return DB.fc_tbPostoAbast(xBico).ToList().Select(a => new Abastecida
                    {
                        IdAbastecida = a.pos_idAbastecida,
                        NBico = a.pos_nBico,
                        VTot = a.pos_vTot,
                        QLitros = a.pos_qLitros,
                        VLitro = a.pos_vLitro,
                        DAbast = a.pos_dAbast,
                        pos_idFrentista = a.pos_idFrentista
                    }).ToList();
                }
                catch (SqlException sqlEx)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(sqlEx.Number, sqlEx.Message, true);
                    // Returns null on error, unlike an empty list, which means the nozzle has no
                    // waiting fueling; callers must tell the two apart.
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
            /// True only when the lookup succeeds and finds at least one fueling. A database error
            /// gives false here, with the error still in RetNumero and RetTexto.
            /// </summary>
            public bool Registro_AbastecimentoPendente(string xBico)
            {
                var lst = Registro_LocalizarAbastecidas(xBico);
                return lst != null && lst.Count > 0;
            }

            /// <summary>
            /// Last meter totals of each nozzle from vwPostoEncerrantesFinais, filtered by the caller's
            /// where clause and ordered by xOrdem; xTop above zero limits the rows.
            /// </summary>
            public DataTable Registro_ConsultaEncerrantes(string xWhere, string xOrdem, int xTop)
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    // xWhere and xOrdem are pasted in as SQL text, so they must be valid T-SQL.
                    // Example: xTop 10 with both blank gives "SELECT TOP 10 * FROM
                    // dbo.vwPostoEncerrantesFinais"; xTop 0 or below leaves TOP out.
                    string sql = "SELECT " + (xTop > 0 ? "TOP " + xTop.ToString() + " " : "") + "* FROM dbo.vwPostoEncerrantesFinais"
                        + (string.IsNullOrWhiteSpace(xWhere) ? "" : " WHERE " + xWhere)
                        + (string.IsNullOrWhiteSpace(xOrdem) ? "" : " ORDER BY " + xOrdem);
                    DataTable dt = new DataTable();
                    // The adapter opens and closes the connection itself inside Fill.
                    using (SqlDataAdapter da = new SqlDataAdapter(sql, StringConexao))
                        da.Fill(dt);
                    return dt;
                }
                catch (SqlException sqlEx)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(sqlEx.Number, sqlEx.Message, true);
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
            /// Counts of records not yet sent to the reception service.
            /// </summary>
            public XElement Registro_PendenciasEnvio()
            {
                // No try and no reset of RetNumero or RetTexto: any database exception reaches the
                // caller.
                dbsaurusDataContext DB = new dbsaurusDataContext(StringConexao);
                return DB.fn_xmlQtdPendenciasEnvio();
            }

            public XElement Registro_UltimosEncerrantes(DateTime xDhAtual)
            {
                dbsaurusDataContext DB = new dbsaurusDataContext(StringConexao);
                // Returns the XML built by fn_xmlUltimosEncerrantes for the given moment, with no
                // error handling.
                return DB.fn_xmlUltimosEncerrantes(xDhAtual);
            }

            public XElement Registro_AfericoesNoPeriodo(DateTime xDhInicial, DateTime xDhFinal)
            {
                dbsaurusDataContext DB = new dbsaurusDataContext(StringConexao);
                // Both period bounds are passed to fn_xmlAfericoesPeriodo as given, with no check
                // that xDhInicial comes before xDhFinal.
                return DB.fn_xmlAfericoesPeriodo(xDhInicial, xDhFinal);
            }
        }
    }
}
