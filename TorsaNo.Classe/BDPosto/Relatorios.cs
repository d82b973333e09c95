/*
 * Runs period reports of fuelings through database functions that return XML. Each method resets
 * RetNumero and RetTexto, opens a data context on StringConexao, and passes TpData, DtInicial,
 * DtFinal, IdProduto and Login in that order, so all five properties must be set before the call.
 * A SqlException sets RetNumero to 1, puts the text built by ErrosXml into RetTexto and returns
 * null. Any other exception reaches the caller.
 */
using System;
using System.Data.SqlClient;
using System.Xml.Linq;
using TorleRix.Util;
using TorsaNo.Classe.linq;

namespace TorsaNo.Classe
{
    public partial class BDPosto
    {
        /// <summary>
        /// Fueling reports of a period, as XML.
        /// </summary>
        public class Relatorios : clPropriedades
        {
            public DateTime DtInicial { get; set; }
            public DateTime DtFinal { get; set; }
            public int? IdProduto { get; set; }
            public string Login { get; set; }
            /// <summary>
            /// Selects which date of the fueling the period applies to.
            /// </summary>
            public bool TpData { get; set; }

            /// <summary>
            /// Fuelings of the period by sale.
            /// </summary>
            public XElement Registro_RetAbastVenda()
            {
                // Cleared first so that an error left by an earlier call on the same object is not
                // read as this call's result.
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    dbsaurusDataContext DB = new dbsaurusDataContext(StringConexao);
                    return DB.ff_xmlRelatorioPostoAbastecidasPorVenda(TpData, DtInicial, DtFinal, IdProduto, Login);
                }
                catch (SqlException sqlEx)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(sqlEx.Number, sqlEx.Message, true);
                    return null;
                }
            }

            /// <summary>
            /// Fuelings imported outside the period.
            /// </summary>
            public XElement Registro_RetAbastPeriodo()
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    dbsaurusDataContext DB = new dbsaurusDataContext(StringConexao);
                    // Takes the same five arguments as the sale report; only the database function
                    // called differs.
                    return DB.ff_xmlRelatorioPostoAbastecidasImportadaForaDoPeriodo(TpData, DtInicial, DtFinal, IdProduto, Login);
                }
                catch (SqlException sqlEx)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(sqlEx.Number, sqlEx.Message, true);
                    return null;
                }
            }
        }
    }
}
