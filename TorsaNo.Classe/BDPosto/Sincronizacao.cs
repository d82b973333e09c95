/*
 * Builds the XML of one fueling for the PDV and then records whether the PDV took it.
 * Registro_MontaArquivoXmlEnvio reads IdAbastecida and never returns null: a missing result or any
 * exception yields an empty root element with RetNumero set to 1. Registro_GravaEnvioAbastecida
 * reads IdAbastecida and IdEnvio and reports its outcome only through RetNumero and RetTexto.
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
        /// Hand-over of a fueling to the PDV: the sale file, and its confirmation or cancellation.
        /// </summary>
        public class Sincronizacao : clPropriedades
        {
            public Guid? IdAbastecida { get; set; }
            /// <summary>
            /// Sale item of the PDV that took the fueling; null cancels the hand-over.
            /// </summary>
            public Guid? IdEnvio { get; set; }

            public XElement Registro_MontaArquivoXmlEnvio()
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    dbsaurusDataContext DB = new dbsaurusDataContext(StringConexao);
                    var xml = DB.fc_xmlImportarAbastecida(IdAbastecida);
                    if (xml == null)
                    {
                        RetNumero = 1;
                        RetTexto = "Não foram encontrado os dados para geração do XML.";
                        // An empty root element instead of null lets callers serialize the result
                        // without a null check; RetNumero tells them it holds no data.
                        return new XElement("root");
                    }
                    return xml;
                }
                catch (SqlException sqlEx)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(sqlEx.Number, sqlEx.Message, true);
                    return new XElement("root");
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    // Errors that are not SQL errors carry number 0 and pass false as the last
                    // argument, unlike the SQL branch.
                    RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                    return new XElement("root");
                }
            }

            public void Registro_GravaEnvioAbastecida()
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    dbsaurusDataContext DB = new dbsaurusDataContext(StringConexao);
                    string ret = string.Empty;
                    Guid? retId = null;
                    // The mode follows IdEnvio: null sends 'D', and any sale item id sends 'S'.
                    DB.sp_tbPostoConfirmarImportacao(IdEnvio == null ? 'D' : 'S', IdAbastecida, IdEnvio, ref ret, ref retId);
                    RetTexto = ret;
                    // Success is judged only by the returned id. RetTexto keeps the procedure's
                    // text whether the call succeeded or failed.
                    if (retId == null)
                        RetNumero = 1;
                }
                catch (SqlException sqlEx)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(sqlEx.Number, sqlEx.Message, true);
                }
            }
        }
    }
}
