/*
 * Reads, inserts, updates and deletes tbCadastroDados rows through LINQ to SQL. Each public method
 * creates a new BancoDataContext from ConnectionString, which loads an embedded XML configuration,
 * keeps only its server and points the connection at dbsaurus_sync with integrated security,
 * falling back to LocalDB if any step fails. Outcomes are reported through RetNumero and RetTexto
 * (0 with a message on success, 1 with the exception message on failure), and because
 * UpdateCliente and DeleteCliente return true either way, callers have to read RetNumero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using TelriZo.TerminalClient.Client.Linq;
using TelriZo.TerminalServer.Classe.code;

namespace TelriZo.TerminalClient.Data
{
    public class clCadastroDados
    {
        /// <summary>
        /// 0 means success, 1 failure; Registro_Consulta sets it only on failure, so after a query
        /// check the null return rather than this value.
        /// </summary>
        public int RetNumero { get; set; }
        public string RetTexto { get; set; }

        #region CONEXÃO

        /// <summary>
        /// Rebuilt on every read: it replaces Configuracoes.CfgTerminal with a new ConfigServer and
        /// stores the result there, so that shared object changes each time any method connects.
        /// </summary>
        private string ConnectionString
        {
            get
            {
                try
                {
                    Configuracoes.CfgTerminal = new ConfigServer();

                    System.Data.DataSet dsConfig = new System.Data.DataSet();

                    // GetSchema returns an empty string on failure; ReadXml then throws, which
                    // lands in the catch and selects the LocalDB fallback.
                    string Qry_Config = this.GetSchema("TelriZo.TerminalServer.Classe", "TerminalServer.xml");

                    dsConfig.ReadXml(new System.IO.StringReader(Qry_Config));

                    // Selecting the first row and taking its Table yields the same "sistema"
                    // table; a missing table or a table with no rows causes a null dereference
                    // here and so the fallback.
                    System.Data.DataTable dtConfig = dsConfig.Tables["sistema"].Select().FirstOrDefault().Table;
                    // Only the cfgconexao column of the first row is used.
                    string conn = dtConfig.Select().FirstOrDefault()["cfgconexao"].ToString();

                    // Converter para SqlConnectionStringBuilder
                    var sqlBuilder = new SqlConnectionStringBuilder(conn);

                    // Substituir parâmetros para o banco de sincronização
                    var connectionBuilder = new SqlConnectionStringBuilder
                    {
                        AttachDBFilename = "",
                        IntegratedSecurity = true,
                        InitialCatalog = "dbsaurus_sync",
                        DataSource = sqlBuilder.DataSource // Mantém o Server; Exemplo: 192.168.180.3 ou .\My_SQL_Server
                    };

                    // Only the server is carried over: user, password and other keywords from
                    // cfgconexao are dropped, and the catalog is forced to dbsaurus_sync with
                    // Windows authentication.
                    Configuracoes.CfgTerminal.StringConexaoLocal = connectionBuilder.ToString();

                    return Configuracoes.CfgTerminal.StringConexaoLocal;
                }
                catch
                {
                    return "Server=(localdb)\\mssqllocaldb;Database=dbsaurus_sync;Trusted_Connection=True;";
                }
            }
        }

        #endregion

        #region GENERICO
        /// <summary>
        /// Searches only assemblies already loaded into the AppDomain. A failure sets RetNumero to
        /// 1 after a public method has reset it to 0, so a call that then succeeds over the
        /// fallback connection still reports 1 with this message.
        /// </summary>
        string GetSchema(string nomeProjeto, string nomeArquivo)
        {
            string Qry_Config = string.Empty;

            try
            {
                // Substring match on the full name; the first loaded assembly that contains the
                // text wins.
                var currentAssembly = AppDomain.CurrentDomain.GetAssemblies().First(x => x.FullName.Contains(nomeProjeto));
                var firstResourceName = currentAssembly.GetManifestResourceNames().First(x => x.EndsWith(nomeArquivo));
                using (var stream = currentAssembly.GetManifestResourceStream(firstResourceName))
                using (var reader = new System.IO.StreamReader(stream))
                {
                    Qry_Config = reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
            }

            return Qry_Config;
        }

        #endregion

        #region Registro de Cadastros

        /// <summary>
        /// Taking an Expression lets LINQ to SQL turn the predicate into a SQL WHERE clause, for
        /// example x =&gt; x.cad_uf == "SP". A predicate with no SQL translation throws at ToList,
        /// so the result is null; a query that matches nothing returns an empty list.
        /// </summary>
        public List<tbCadastroDados> Registro_Consulta(System.Linq.Expressions.Expression<Func<tbCadastroDados, bool>> predicate)
        {
            try
            {
                // Criar DataContext
                var ctx = new BancoDataContext(this.ConnectionString);

                // 3. Execute a consulta filtrada
                var cadastros = ctx.tbCadastroDados
                        .Where(predicate) // Aplica o filtro recebido do form
                        .ToList(); 


                return cadastros;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return null;
            }

        }

        /// <summary>
        /// Stamps both dates, submits the INSERT and returns the same instance with cad_idCadastro
        /// filled in by the identity. On failure it returns null and sets RetNumero to 1.
        /// </summary>
        public tbCadastroDados InsertCadastro(tbCadastroDados xCad)
        {
            RetNumero = 0;
            RetTexto = "Incluido com sucesso";

            try
            {
                // Criar DataContext
                var ctx = new BancoDataContext(this.ConnectionString);

                // Prepara o novo registro
                xCad.sys_dInsert = DateTime.Now;
                // DateTime.Now is read twice, so the two stamps can differ by a few ticks.
                xCad.sys_dUpdate = DateTime.Now;

                // Insere no banco e confirma
                ctx.tbCadastroDados.InsertOnSubmit(xCad);
                // Sends the INSERT; AutoSync.OnInsert writes the generated identity back into
                // xCad.
                ctx.SubmitChanges();

                // Retorna o objeto com ID gerado
                return xCad;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Loads the stored row by id and copies name, document, address and phone fields onto it.
        /// cad_tpCadastro, cad_indIEDest, cad_ie, cad_referencia, cad_cMun, cad_infAdic,
        /// cad_indStatus and sys_dInsert keep their stored values. Single throws unless exactly one
        /// row matches, which is caught and reported through RetNumero.
        /// </summary>
        public bool UpdateCliente(tbCadastroDados xCliente)
        {
            RetNumero = 0;
            RetTexto = "Atualizado com sucesso";

            try
            {
                // Criar DataContext
                var ctx = new BancoDataContext(this.ConnectionString);

                //* Localiza o Registro no Contecto
                var cliente = ctx.tbCadastroDados.Single(x => x.cad_idCadastro == xCliente.cad_idCadastro);

                //* Popula as informações com as novas informações
                cliente.cad_xNome = xCliente.cad_xNome;
                cliente.cad_doc = xCliente.cad_doc;
                cliente.cad_cep = xCliente.cad_cep;
                cliente.cad_xLgr = xCliente.cad_xLgr;
                cliente.cad_nro = xCliente.cad_nro;
                cliente.cad_xCpl = xCliente.cad_xCpl;
                cliente.cad_xBairro = xCliente.cad_xBairro;
                cliente.cad_xMun = xCliente.cad_xMun;
                cliente.cad_uf = xCliente.cad_uf;
                cliente.cad_tel = xCliente.cad_tel;
                // Because setters ignore equal values, the UPDATE includes only the columns that
                // actually differ plus this timestamp.
                cliente.sys_dUpdate = DateTime.Now;

                //* Salva as alterações
                ctx.SubmitChanges();
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
            }

            return true;
        }

        /// <summary>
        /// Loads the row by id, marks it for deletion and submits; an id that is not found makes
        /// Single throw, reported as RetNumero 1.
        /// </summary>
        public bool DeleteCliente(int idCliente)
        {
            RetNumero = 0;
            RetTexto = "Deletado com sucesso";

            try
            {
                // Criar DataContext
                var ctx = new BancoDataContext(this.ConnectionString);

                // Runs a query immediately; the row must be attached to this context before
                // DeleteOnSubmit can mark it.
                var cliente = ctx.tbCadastroDados.Single(x => x.cad_idCadastro == idCliente); //* Obtem o Cliente por ID

                ctx.tbCadastroDados.DeleteOnSubmit(cliente); //* Marca o registro como deletado
                ctx.SubmitChanges();  //* Efetua a execução da exclusão do registro
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
            }

            return true;
        }

        #endregion

    }
}
