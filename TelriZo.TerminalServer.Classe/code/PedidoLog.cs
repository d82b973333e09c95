/*
 * Writes one audit row to tbPedidoLog per call through the LINQ to SQL context and reports the
 * result through RetNumero and RetTexto. RetTexto is set to the success text before the insert and
 * is replaced by the exception message if anything fails.
 */
using TorleRix.Util;
using TelriZo.TerminalServer.Classe.linq;
using System;
using System.Xml.Linq;

namespace TelriZo.TerminalServer.Classe.code
{
    public class PedidoLog : TorleRix.Util.clPropriedades
    {
        public void Registro_SalvarLog(int? xIdPedido, string xUsuario, string xDescLog, XElement xXml, string xTpLog, int xImportancia)
        {
            var db = new dbsaurusDataContext(base.StringConexao);
            base.RetNumero = 0;
            base.RetTexto = "Incluido com sucesso";
            try
            {
                // The description passes through ParseString with a 4000 limit, and sys_dInsert is
                // stamped with local time at the moment of the call.
                var incLog = new tbPedidoLog
                {
                    ped_descLog = Converte.ParseString(xDescLog, 4000),
                    ped_idPedido = xIdPedido,
                    ped_tpLog = Converte.ParseString(xTpLog),
                    ped_usuario = xUsuario,
                    ped_xmlCampos = xXml,
                    ped_indImportancia = xImportancia,
                    sys_dInsert = DateTime.Now
                };
                db.tbPedidoLog.InsertOnSubmit(incLog);
                db.SubmitChanges();
            }
            catch (Exception ex)
            {
                base.RetNumero = 1;
                base.RetTexto = ex.Message;
            }
        }
    }
}
