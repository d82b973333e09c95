/*
 * Saves payment transaction records (id, tid, status and XML) to a database table through a LINQ
 * to SQL data context, and fetches the most recently updated record still awaiting confirmation.
 * Both methods share one connection string, read once from an XML file in the current directory
 * and cached. Errors while saving are logged and swallowed, while errors while reading return
 * null.
 */
using ValroLin.Fit.Modelos;
using TorleRix.Util;
using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace ValroLin.Fit.Dados
{
    public class TefDados
    {
        /// <summary>
        /// Empty means the connection string has not been loaded yet.
        /// </summary>
        private static string stringconexao = string.Empty;

        public static string StringConexao
        {
            get
            {
                try
                {   
                    if (string.IsNullOrEmpty(stringconexao))
                    {
                        DataSet ds = new DataSet("dsZenlenexConexao");
                        ds.ReadXml(Funcoes.CurrentDirectory + @"\JalviVan.xml");
                        // Takes the StringConexao column from the first row of the JalviVan table
                        // in the file.
                        stringconexao = ds.Tables["JalviVan"].Rows[0]["StringConexao"].ToString();
                    }
                    return stringconexao;
                }
                catch { throw; }
            }
        }

        public static void Salvar(Guid? IdFaturaTef, string tid, XElement xml, StatusTransacao statusTransacao)
        {
            try
            {
                bool novo = false;
                dbTefDataContext db = new dbTefDataContext(TefDados.StringConexao);
                tbTefDado tbTefDados = db.tbTefDados.Where(tb => tb.tef_idTef == IdFaturaTef).FirstOrDefault();
                if (tbTefDados == null)
                {
                    novo = true;
                    tbTefDados = new tbTefDado();
                    // A new row keeps the caller's id, or gets a fresh Guid when none was passed.
                    IdFaturaTef = IdFaturaTef == null ? Guid.NewGuid() : IdFaturaTef;
                }
                tbTefDados.tef_idTef = (Guid)IdFaturaTef;
                tbTefDados.tef_tid = tid;
                tbTefDados.tef_indStatus = (int)statusTransacao;
                tbTefDados.tef_xml = xml;
                // Set on every save, so the open-transaction query below sees the latest change
                // first.
                tbTefDados.sys_dUpdate = DateTime.Now;

                if (novo == true)
                {
                    tbTefDados.sys_dInsert = DateTime.Now;
                    db.tbTefDados.InsertOnSubmit(tbTefDados);
                }

                db.SubmitChanges();
            }
            catch (Exception ex) { Log.SalvarLogDia("TefDados", "Salvar: " + ex.Message); }
        }

        public static tbTefDado RetornarUltimaTransacaoEmAberto()
        {
            try
            {
                dbTefDataContext db = new dbTefDataContext(TefDados.StringConexao);
                // Returns null when no row has the awaiting-confirmation status.
                return db.tbTefDados.Where(tb => tb.tef_indStatus == (int)StatusTransacao.Aguardando_Confirmacao).OrderByDescending(tb => tb.sys_dUpdate).FirstOrDefault();
            }
            catch { return null; }
        }
    }            
}
