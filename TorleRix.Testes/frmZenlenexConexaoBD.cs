/*
 * A Windows Forms tool that connects to a SQL Server through the typed connection string and lists
 * its databases in cboBD. It runs per-database actions on the selected entry: showing or deleting
 * config_versao and config_log rows, backup, restore, attach, detach, integrity check, and version
 * updates sent as XML to Config.Registro_VerificarDatabase. Picking a database opens a test
 * connection, and the per-database controls are enabled only when it succeeds; CarregaBD reloads
 * the list after most actions that change the server's database set. Choosing master in the V4
 * update starts a batch: AtualizarBancos fills the shared BancosPendentes queue, several threads
 * drain it through ProcessarAtualizacaoBanco, and a watcher thread re-enables the form afterwards.
 * Other handlers rebuild the LocalDB instance and walk through a step-by-step SQL Express network
 * setup, checking each Conexao call through its RetNumero and RetTexto.
 */
using TorleRix.Util;
using CyveLix.Master.Code;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace TorleRix.Testes
{
    /// <summary>
    /// Tool window for the server named in txtConexao: lists its databases, runs maintenance on the
    /// selected one, and updates one or many databases per system.
    /// </summary>
    public class frmZenlenexConexaoBD : System.Windows.Forms.Form
    {
        /// <summary>
        /// Databases waiting for a batch update. It is rebuilt per batch and drained by several
        /// worker threads; TryDequeue hands each name to exactly one worker.
        /// </summary>
        ConcurrentQueue<string> BancosPendentes;
        /// <summary>
        /// True while CarregaBD rebinds cboBD, so cboBD_SelectedIndexChanged ignores the selection
        /// events the rebinding raises.
        /// </summary>
        bool xCarregandoDrop;

        /// <summary>
        /// Designer container; Dispose releases it when it is not null. Every control field below
        /// is created, laid out and wired to its handlers in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.Button btLog;
        private System.Windows.Forms.DataGridView grid;
        private System.Windows.Forms.Button btVersao;
        private System.Windows.Forms.Button btnExecuteSQL;
        /// <summary>
        /// The typed connection string. StringConexao parses it and swaps in the selected catalog.
        /// The batch workers instead replace "master" in this raw text with each database name.
        /// </summary>
        private System.Windows.Forms.TextBox txtConexao;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Each bound entry has the same database name in Texto and Valor. Database reads
        /// SelectedValue, and the batch filter in AtualizarBancos walks Items.
        /// </summary>
        private System.Windows.Forms.ComboBox cboBD;
        private System.Windows.Forms.Button btnCarregarBD;
        private System.Windows.Forms.Button btnBackUp;
        private System.Windows.Forms.Button btnRestaurarBackUp;
        private System.Windows.Forms.Button btnAnexarBD;
        private System.Windows.Forms.Button btnDesanexarBD;
        private System.Windows.Forms.Button btnDeletaVersao;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox txtVersaoFit;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtVersaoEstruturaFit;
        private System.Windows.Forms.Button btAtualizarFit;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox txtVersaoApp;
        private System.Windows.Forms.Label txtVersao;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btAtualizar;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtVersaoWeb;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtVersaoEstruturaV4;
        private System.Windows.Forms.Button btAtualizarV4;
        /// <summary>
        /// Bound by CarregarSistemas to fixed system ids; btAtualizar_Click reads its SelectedValue
        /// as the system to update.
        /// </summary>
        private System.Windows.Forms.ComboBox cboSistema;
        private System.Windows.Forms.Button btnVerificarInstancias;
        private System.Windows.Forms.Button btnReconfigurarLocalDB;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnVerificarBase;
        private System.Windows.Forms.Button btnConfigurarExpress;
        private System.Windows.Forms.Button btTef;

        #region Construtor
        /// <summary>
        /// Only builds the controls. The system list and the initial connection text are set later,
        /// when the Load event runs frmZenlenex_Load.
        /// </summary>
        public frmZenlenexConexaoBD()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empty when nothing is selected; every action that needs a database checks for that
        /// first.
        /// </summary>
        public string Database
        {
            get
            {
                // SelectedValue is the Valor of the bound Items entry, so it is the database name
                // itself, not an index.
                if (cboBD.SelectedValue != null)
                {
                    return cboBD.SelectedValue.ToString();
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// LocalDB default instance, master catalog, Windows authentication; the same instance name
        /// is stopped and recreated by btnReconfigurarLocalDB_Click.
        /// </summary>
        public string ServLocal
        {
            get
            {
                // Assigned to txtConexao on load, so the form starts pointed at the LocalDB master
                // catalog until the user types another server.
                return "Data Source=(localdb)\\mssqllocaldb;Initial Catalog=master;Integrated Security=True";
            }
        }

        /// <summary>
        /// Connection string for the selected database: the typed text with Initial Catalog
        /// replaced by Database. If the text cannot be parsed, it is returned unchanged and the
        /// selection is ignored.
        /// </summary>
        public string StringConexao
        {
            get
            {
                try
                {
                    // Parsing checks the key=value syntax and the keyword names. Text that fails
                    // either check throws and falls to the catch below.
                    SqlConnectionStringBuilder xConnectionString = new SqlConnectionStringBuilder(txtConexao.Text.ToString());
                    // Overrides any catalog named in the typed text, so every per-database action
                    // targets the combo selection and not the catalog in txtConexao.
                    xConnectionString.InitialCatalog = Database;
                    return xConnectionString.ToString();
                }
                catch
                {
                    // Returning the raw text keeps callers working with whatever the user typed.
                    // Those callers then hit the same problem when they try to open the
                    // connection.
                    return txtConexao.Text.ToString();
                }
            }
        }

        /// <summary>
        /// Valor holds the system id as text; btAtualizar_Click converts cboSistema.SelectedValue
        /// back to an int, so every Valor must be numeric. DataSource is assigned last, after
        /// Display and Value members are set.
        /// </summary>
        public void CarregarSistemas(ComboBox xCbo)
        {
            // Clears any earlier entries before the list is bound. This method is called from
            // frmZenlenex_Load, before any DataSource has been set on the combo.
            xCbo.Items.Clear();
            xCbo.DisplayMember = "Texto";
            xCbo.ValueMember = "Valor";

            // The order added here is the order shown in the drop-down; the ids are not sorted.
            List<Items> Itens = new List<Items>();
            Itens.Add(new Items { Texto = "Zenlenex V4", Valor = "4" });
            Itens.Add(new Items { Texto = "Zenlenex Pdv", Valor = "1" });
            Itens.Add(new Items { Texto = "Producao", Valor = "6" });
            Itens.Add(new Items { Texto = "Chamado", Valor = "8" });
            Itens.Add(new Items { Texto = "Posto", Valor = "9" });
            Itens.Add(new Items { Texto = "Backup", Valor = "7" });
            Itens.Add(new Items { Texto = "Gestor", Valor = "10" });
            Itens.Add(new Items { Texto = "Sync", Valor = "11" });
            Itens.Add(new Items { Texto = "DocFiscais", Valor = "16" });
            Itens.Add(new Items { Texto = "Garantia", Valor = "51" });
            Itens.Add(new Items { Texto = "Zenlenex V4 - Estrutura", Valor = "41" });
            Itens.Add(new Items { Texto = "Zenlenex V4 - Web", Valor = "42" });
            Itens.Add(new Items { Texto = "Zenlenex V4 - Fit", Valor = "43" });
            Itens.Add(new Items { Texto = "LMC", Valor = "55" });
            // Binding makes the first entry, Zenlenex V4 with id 4, the initial selection of the
            // combo.
            xCbo.DataSource = Itens;
        }
        /// <summary>
        /// Refills the given combo with every database name on the server, sorted by name, each
        /// name used as both Texto and Valor. Restore, attach, detach, instance check, base check
        /// and the LocalDB rebuild all call it afterwards.
        /// </summary>
        public void CarregaBD(ComboBox xCbo)
        {
            // Set before any rebinding, so the selection events raised by the DataSource changes
            // below return early in cboBD_SelectedIndexChanged.
            xCarregandoDrop = true;
            Conexao xC = new Conexao();
            try
            {
                // The database list is read through the connection GetStringConexaoMaster derives
                // from the current connection string.
                xC.StringConexao = xC.GetStringConexaoMaster(StringConexao);
                xC.AbreConexao();
                // sys.databases lists every database on the instance, master included, which is
                // how master can be picked for batch mode.
                DataSet xDs = xC.MDataSet("select name from sys.databases order by name");
                // DataSource is cleared before Items.Clear because WinForms throws when Items is
                // modified on a bound ComboBox.
                xCbo.DataSource = null;
                xCbo.Items.Clear();
                xCbo.DisplayMember = "Texto";
                xCbo.ValueMember = "Valor";

                List<Items> Itens = new List<Items>();
                
                if (xDs != null)
                {
                    // Only the first table is read, and ItemArray[0] is its single name column.
                    foreach (DataRow xDr in xDs.Tables[0].Rows)
                    {
                        Itens.Add(new Items { Texto = xDr.ItemArray[0].ToString(), Valor = xDr.ItemArray[0].ToString() });
                    }
                    // A server that returns no rows leaves the combo bound to an empty list.
                    xCbo.DataSource = Itens;
                }
                else
                {
                    // A null DataSet means the query failed; RetTexto carries the reason and ends
                    // up in the message box. Errors are shown here and not rethrown, so callers
                    // never see them.
                    throw new Exception(xC.RetTexto);
                }
            }
            catch (Exception EX)
            {
                MessageBox.Show(EX.Message);
            }
            finally
            {
                // Closes the connection on success and on every failure path, including the
                // exception thrown for a null DataSet.
                xC.FecharConexao();

            }
            // Cleared after the finally block, so selection events are handled again after both a
            // successful and a failed load.
            xCarregandoDrop = false;
        }
        /// <summary>
        /// Shows the 20 newest config_log rows of the selected database in the grid.
        /// </summary>
        public void Log()
        {
            // Log, Versao and DeletaVersao share this sequence: guard on Database, open, put
            // RetTexto in lblStatus, stop on RetNumero 1, run the query, report again, then bind
            // the grid.
            if (string.IsNullOrEmpty(Database))
            {
                MessageBox.Show("Informe o Database.");
                return;
            }
            StringBuilder sbSql;
            Conexao xC = new Conexao();
            xC.StringConexao = StringConexao;
            try
            {
                xC.AbreConexao();
                // lblStatus shows the result of opening even when it succeeds. A RetNumero of 1
                // then stops before any query is sent.
                lblStatus.Text = xC.RetTexto;
                if (xC.RetNumero == 1)
                {
                    return;
                }
                sbSql = new StringBuilder();
                sbSql.AppendLine(" SELECT TOP 20            ");
                sbSql.AppendLine(" [cfg_nseq]               ");
                sbSql.AppendLine(" ,[cfg_funcao]            ");
                sbSql.AppendLine(" ,[cfg_descricao]         ");
                sbSql.AppendLine(" ,[cfg_data]              ");
                sbSql.AppendLine(" FROM [config_log]        ");
                sbSql.AppendLine(" ORDER BY cfg_nseq DESC   ");
                // A null table is reported as "Sem Registros" and leaves the grid showing whatever
                // it held before.
                DataTable dt = xC.MDataTable(sbSql.ToString());
                lblStatus.Text = xC.RetTexto;
                if (xC.RetNumero == 1)
                {
                    return;
                }
                if (dt == null)
                {
                    lblStatus.Text = "Sem Registros";
                    return;
                }
                // Binding through DefaultView lets the grid sort columns without changing the
                // DataTable itself.
                grid.DataSource = dt.DefaultView;
            }
            catch (Exception EX)
            {
                MessageBox.Show("Erro : " + EX.Message);
            }
            finally
            {
                xC.FecharConexao();
            }
        }
        /// <summary>
        /// Shows up to 20 config_versao rows, highest cfg_versao first.
        /// </summary>
        public void Versao()
        {
            // Same guard as in Log: with nothing selected, only a message is shown and no
            // connection is made.
            if (string.IsNullOrEmpty(Database))
            {
                MessageBox.Show("Informe o Database.");
                return;
            }
            StringBuilder sbSql;
            Conexao xC = new Conexao();
            xC.StringConexao = StringConexao;
            try
            {
                xC.AbreConexao();
                lblStatus.Text = xC.RetTexto;
                if (xC.RetNumero == 1)
                {
                    return;
                }
                sbSql = new StringBuilder();
                sbSql.AppendLine(" SELECT TOP 20                 ");
                sbSql.AppendLine(" cfgid_sistema                 ");
                sbSql.AppendLine(" ,cfg_versao                   ");
                sbSql.AppendLine(" ,cfg_versaoapp                ");
                sbSql.AppendLine(" ,[cfg_data]                   ");
                sbSql.AppendLine(" ,cfg_atualizado               ");
                sbSql.AppendLine(" FROM [config_versao]          ");
                // Ordering is by cfg_versao across all systems, not by date, so the 20 rows are
                // the highest version numbers whatever system they belong to.
                sbSql.AppendLine(" ORDER BY cfg_versao DESC      ");
                DataTable dt = xC.MDataTable(sbSql.ToString());
                lblStatus.Text = xC.RetTexto;
                if (xC.RetNumero == 1)
                {
                    return;
                }
                if (dt == null)
                {
                    lblStatus.Text = "Sem Registros";
                    return;
                }
                grid.DataSource = dt.DefaultView;
            }
            catch (Exception EX)
            {
                MessageBox.Show("Erro : " + EX.Message);
            }
            finally
            {
                xC.FecharConexao();
            }
        }
        /// <summary>
        /// Called straight from btnDeletaVersao_Click with no confirmation step; it acts on the
        /// database selected in cboBD at that moment.
        /// </summary>
        public void DeletaVersao()
        {
            if (string.IsNullOrEmpty(Database))
            {
                MessageBox.Show("Informe o Database.");
                return;
            }
            StringBuilder sbSql;
            Conexao xC = new Conexao();
            xC.StringConexao = StringConexao;
            try
            {
                xC.AbreConexao();
                lblStatus.Text = xC.RetTexto;
                if (xC.RetNumero == 1)
                {
                    return;
                }
                sbSql = new StringBuilder();
                // No WHERE clause: this removes every config_versao row for every system in the
                // selected database.
                sbSql.AppendLine(" DELETE                        ");
                sbSql.AppendLine(" FROM [config_versao]          ");
                // The DELETE is sent through MDataTable, so the grid changes only if a table comes
                // back. lblStatus carries the outcome either way.
                DataTable dt = xC.MDataTable(sbSql.ToString());
                lblStatus.Text = xC.RetTexto;
                if (xC.RetNumero == 1)
                {
                    return;
                }
                if (dt == null)
                {
                    lblStatus.Text = "Sem Registros";
                    return;
                }
                grid.DataSource = dt.DefaultView;
            }
            catch (Exception EX)
            {
                MessageBox.Show("Erro : " + EX.Message);
            }
            finally
            {
                xC.FecharConexao();
            }

        }
        /// <summary>
        /// Deletes only rows matching both values. For system 4 and version 12345678 the statement
        /// is "DELETE FROM config_versao WHERE cfg_versaoapp = 12345678 AND cfgid_sistema = 4".
        /// </summary>
        public void DeletarVersao(int xidsistema, int xversaoapp)
        {
            if (string.IsNullOrEmpty(Database))
            {
                MessageBox.Show("Informe o Database.");
                return;
            }
            // Zero or negative ids and versions return silently without touching the database.
            if (xidsistema <= 0)
            {
                return;
            }
            if (xversaoapp <= 0)
            {
                return;
            }
            StringBuilder sbSql;
            Conexao xC = new Conexao();
            xC.StringConexao = StringConexao;
            try
            {
                xC.AbreConexao();
                lblStatus.Text = xC.RetTexto;
                if (xC.RetNumero == 1)
                {
                    return;
                }
                sbSql = new StringBuilder();
                sbSql.AppendLine(" DELETE FROM config_versao     ");
                // Both values are ints, so the concatenated SQL only ever contains digits.
                sbSql.AppendLine(" WHERE cfg_versaoapp = " + xversaoapp.ToString());
                sbSql.AppendLine(" AND cfgid_sistema = " + xidsistema.ToString());
                // Unlike the listing methods, the result is not bound; only RetTexto reaches
                // lblStatus, and btAtualizar_Click later replaces the grid through Log.
                DataTable dt = xC.MDataTable(sbSql.ToString());
                lblStatus.Text = xC.RetTexto;
            }
            catch (Exception EX)
            {
                MessageBox.Show("Erro : " + EX.Message);
            }
            finally
            {
                xC.FecharConexao();
            }

        }

        /// <summary>
        /// Starts a background batch. It filters the requested names, queues them in
        /// BancosPendentes, asks for a thread count, starts that many workers plus a watcher, and
        /// then returns while the threads keep running.
        /// </summary>
        private void AtualizarBancos(List<string> xBancos, bool xDeletarVersoes)
        {
            // Both version fields must give exactly 8 characters after Converte.CStringNumeros, or
            // no batch starts.
            if (Converte.CStringNumeros(txtVersaoEstruturaV4.Text).Length != 8 || Converte.CStringNumeros(txtVersaoWeb.Text).Length != 8)
            {
                MessageBox.Show("Versao do Estrutura/Web - V4 não foi Informada");
                return;
            }

            // Logging is switched on before any worker starts, since the workers report progress
            // only through SalvarLogDia.
            TorleRix.Util.Log.HabilitarLog = true;

            // Names in this array are never queued, even when the user selected them.
            string[] BancosForaAtualizacao = new string[] { "dbsaurus_fit01" };
            BancosPendentes = new ConcurrentQueue<string>();

            foreach (var item in cboBD.Items)
            {
                // Valor of each cboBD entry is the database name, so the candidates are exactly
                // the names CarregaBD last loaded.
                string Banco = ((Items)item).Valor.ToString();
                // Only names listed in cboBD are candidates. The match against xBancos ignores
                // case, but the exclusion list and the "dbsaurus_" prefix test are case-sensitive,
                // so "DBSAURUS_LOJA" is skipped.
                if (xBancos.Select(s => s.ToUpper()).Contains(Banco.ToUpper()) && !BancosForaAtualizacao.Contains(Banco) && Banco.Contains("dbsaurus_"))
                {
                    BancosPendentes.Enqueue(Banco);
                }
            }
            // The count is used as typed; "1-20" is only the dialog title and is not enforced
            // here. Each thread i writes to its own daily log suffixed "_i", which is where
            // progress is read.
            int nThreads = Converte.ToInt(Microsoft.VisualBasic.Interaction.InputBox("Informe a quantidade de Therads", "1-20", "5"));
            // A count of zero or less cancels here. The queue built above stays filled but no
            // worker reads it, and the form is not disabled.
            if (nThreads <= 0)
            {
                return;
            }

            // Extra threads are harmless. A worker that finds the queue empty writes its start
            // line and ends after its first TryDequeue.
            for (int i = 0; i < nThreads; i++)
            {
                // Copies the loop counter into a per-iteration local so each thread's lambda
                // captures its own index; a closure over i would share one variable that keeps
                // changing while threads start.
                int xI = i;
                new Thread(() =>
                {
                    ProcessarAtualizacaoBanco(xI, xDeletarVersoes);
                }).Start();
            }

            // This message box is modal, so the form is disabled only after the user closes it;
            // the workers are already running meanwhile.
            MessageBox.Show("Atualizando Bases. Verifique o Progresso nos Arquivos de Log");
            // Disabling the whole form keeps a second batch from replacing BancosPendentes while
            // workers are still dequeuing from it.
            this.Enabled = false;
            // Watcher thread: it polls the queue once per second and ends after posting the
            // re-enable call.
            new Thread(() =>
            {
                // The queue empties as soon as the last database is dequeued by a worker, so the
                // form is re-enabled then, while that last update may still be running.
                while (BancosPendentes.Count > 0)
                {
                    Thread.Sleep(1000);
                }
                // Enabled must be set on the UI thread, so the watcher thread marshals it with
                // BeginInvoke instead of touching the form directly.
                BeginInvoke(new Action(() =>
                {
                    this.Enabled = true;
                }));
            }).Start();
        }

        /// <summary>
        /// Worker loop run on each batch thread. It dequeues names until the queue is empty, opens
        /// each database, checks its version rows, optionally clears them, and sends the 41/42
        /// update, writing every step to the log file of its own index.
        /// </summary>
        private void ProcessarAtualizacaoBanco(int xIndex, bool xDeletar)
        {
            // Each log line starts with the current time in day/month/year hours:minutes:seconds
            // form, then the message.
            TorleRix.Util.Log.SalvarLogDia("_" + xIndex.ToString(), DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - Inicio dos Foreachs nos Bancos");
            string xBD;
            // TryDequeue returns false once the queue is empty, which ends this worker; a name
            // that fails is not queued again.
            while (BancosPendentes.TryDequeue(out xBD))
            {
                TorleRix.Util.Log.SalvarLogDia("_" + xIndex.ToString(), DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " -     " + xBD + " - Inicio do BD");

                Conexao xC = new Conexao();
                // Targets xBD by replacing every "master" in the typed connection string, so the
                // text is expected to point at master when a batch runs.
                xC.StringConexao = txtConexao.Text.Replace("master", xBD);
                xC.AbreConexao();

                // A database that fails to open is logged and skipped; the worker moves on to the
                // next queued name.
                if (xC.RetNumero == 1)
                {
                    TorleRix.Util.Log.SalvarLogDia("_" + xIndex.ToString(), DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " -          Erro ao Abrir a Conexao: " + xC.RetTexto);
                    continue;
                }

                // When config_versao returns no rows or the query yields null, the database is
                // updated anyway; only databases with some version rows must already have both
                // system 41 and system 42 recorded.
                DataTable Dt = xC.MDataTable("SELECT DISTINCT cfgid_sistema from config_versao", false);
                if (Dt != null && Dt.Rows.Count > 0)
                {
                    bool TemEstrutura = false;
                    bool TemWeb = false;
                    foreach (DataRow Dr in Dt.Rows)
                    {
                        // Converte.CInt turns each cfgid_sistema value into an int, so ids stored
                        // as other numeric or text types still compare with 41 and 42.
                        if (Converte.CInt(Dr[0]) == 41)
                        {
                            TemEstrutura = true;
                        }
                        if (Converte.CInt(Dr[0]) == 42)
                        {
                            TemWeb = true;
                        }
                    }
                    // Example: a base whose rows list systems 4 and 41 but not 42 is logged as SEM
                    // WEB/ESTRUTURA and skipped without changes.
                    if (!TemEstrutura || !TemWeb)
                    {
                        TorleRix.Util.Log.SalvarLogDia("_" + xIndex.ToString(), DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " -          Atualização Abortada - SEM WEB/ESTRUTURA: " + xBD);
                        continue;
                    }
                }
                
                if (xDeletar)
                {
                    // Wipes every config_versao row, for all systems, before the update; this only
                    // runs when the user chose to delete versions.
                    xC.ExecutaSql("DELETE FROM config_versao");
                    TorleRix.Util.Log.SalvarLogDia("_" + xIndex.ToString(), DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " -          Deletar Versão Executada: " + xC.RetTexto);
                }
                TorleRix.Util.Log.SalvarLogDia("_" + xIndex.ToString(), DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " -          Inicio da Atualização");

                // Config gets the same per-database connection string as the check above, so the
                // update goes to the database just examined.
                Config xConfig = new Config();
                xConfig.StringConexao = xC.StringConexao;

                // Builds the update request for system 41 (Estrutura) and 42 (Web). With fields
                // "12345678" and "87654321" the first entry is
                // <sistema><idSistema>41</idSistema><versaoApp>12345678</versaoApp><tpAmb>1</tpAmb></sistema>,
                // followed by the same shape for 42.
                string xXmlConfigAtualizar = "<root>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<sistema>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<idSistema>41</idSistema>";
                // The version sent is Converte.CInt of the raw field text, not the digits-only
                // string that AtualizarBancos checked for length 8.
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<versaoApp>" + Converte.CInt(txtVersaoEstruturaV4.Text).ToString() + "</versaoApp>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<tpAmb>1</tpAmb>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "</sistema>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<sistema>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<idSistema>42</idSistema>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<versaoApp>" + Converte.CInt(txtVersaoWeb.Text).ToString() + "</versaoApp>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<tpAmb>1</tpAmb>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "</sistema>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "</root>";
                // The boolean result only picks the word Sucesso or Erro in the log line, and
                // RetTexto supplies the detail.
                bool xAtualizado = xConfig.Registro_VerificarDatabase(xXmlConfigAtualizar);
                TorleRix.Util.Log.SalvarLogDia("_" + xIndex.ToString(), DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " -          Atualização Finalizada (" + (xAtualizado ? "Sucesso" : "Erro") + ") - " + xConfig.RetTexto);
            }
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Fills cboSistema and points txtConexao at LocalDB. The database list stays empty until
        /// btnCarregarBD is clicked.
        /// </summary>
        private void frmZenlenex_Load(object sender, EventArgs e)
        {
            CarregarSistemas(cboSistema);
            txtConexao.Text = ServLocal;
        }
        /// <summary>
        /// Single-system update of the selected database. It removes the matching version row,
        /// requests the update for the chosen system and version, then shows config_log.
        /// </summary>
        private void btAtualizar_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Database))
            {
                MessageBox.Show("O Banco não foi Informado");
                return;
            }

            // SelectedValue is the Valor string from CarregarSistemas, so an entry with Valor "41"
            // gives 41.
            Int32 xIdSistema = Converte.CInt(cboSistema.SelectedValue);
            Int32 xVersaoApp = Converte.CInt(txtVersaoApp.Text);

            // A non-positive id or version returns with no message and no wait cursor.
            if (xIdSistema <= 0)
            {
                return;
            }
            if (xVersaoApp <= 0)
            {
                return;
            }

            // The wait cursor is reset in finally, even when the update throws.
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Removes the config_versao row for this system and version before the update is
                // requested.
                DeletarVersao(xIdSistema, xVersaoApp);

                Config xConfig = new Config();

                xConfig.StringConexao = StringConexao;
                // XML for one system. For system 4 and version 12345678 it is
                // <root><sistema><idSistema>4</idSistema><versaoApp>12345678</versaoApp><tpAmb>1</tpAmb></sistema></root>.
                string xXmlConfigAtualizar = "<root>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<sistema>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<idSistema>" + xIdSistema.ToString() + "</idSistema>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<versaoApp>" + xVersaoApp.ToString() + "</versaoApp>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<tpAmb>1</tpAmb>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "</sistema>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "</root>";
                // xAtualizado is not read afterwards; the outcome is seen through config_log and
                // RetTexto.
                bool xAtualizado = xConfig.Registro_VerificarDatabase(xXmlConfigAtualizar);

                // Log reloads the grid and overwrites lblStatus, so the Ret text is set after it
                // to stay visible.
                Log();
                lblStatus.Text = "Ret: " + xConfig.RetTexto;

            }
            catch (Exception Ex)
            {
                MessageBox.Show("Erro ao executar a Atualização. Detalhe: " + Ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        private void btLog_Click(object sender, EventArgs e)
        {
            Log();
        }
        private void btVersao_Click(object sender, EventArgs e)
        {
            Versao();
        }
        /// <summary>
        /// Goes straight to DeletaVersao, so a single click removes every config_versao row of the
        /// selected database.
        /// </summary>
        private void btnDeletaVersao_Click(object sender, EventArgs e)
        {
            DeletaVersao();
        }
        /// <summary>
        /// Shows a warning when the sending combo has no selection; it changes no state and no
        /// controls.
        /// </summary>
        private void cboSistema_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox xC = (ComboBox)sender;
            if (xC.SelectedValue == null)
            {
                MessageBox.Show("O Sistema não foi Informado");
                return;
            }
        }
        /// <summary>
        /// Tests the newly selected database and uses that test to decide whether the per-database
        /// controls are enabled.
        /// </summary>
        private void cboBD_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (xCarregandoDrop)
            {
                return;
            }
            ComboBox xC = (ComboBox)sender;
            // All per-database controls are disabled first and re-enabled only after the selected
            // database actually opens, so a failed selection leaves them all off.
            btnBackUp.Enabled = false;
            btnDesanexarBD.Enabled = false;
            btnVerificarBase.Enabled = false;

            btAtualizar.Enabled = false;
            btVersao.Enabled = false;
            btLog.Enabled = false;
            btnDeletaVersao.Enabled = false;
            cboSistema.Enabled = false;
            txtVersaoApp.Enabled = false;

            txtVersaoEstruturaFit.Enabled = false;
            txtVersaoEstruturaV4.Enabled = false;
            txtVersaoFit.Enabled = false;
            txtVersaoWeb.Enabled = false;
            btAtualizarV4.Enabled = false;
            btAtualizarFit.Enabled = false;
            btTef.Enabled = false;
            // A null SelectedValue, for example with an empty list, leaves every control disabled
            // with no message.
            if (xC.SelectedValue == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(Database))
            {
                MessageBox.Show("Informe o Database.");
                return;
            }

            Conexao xC2 = new Conexao();
            try
            {
                xC2.StringConexao = StringConexao;
                xC2.AbreConexao();

                // The status line pairs the open result with the database name, so it shows which
                // database the result belongs to.
                lblStatus.Text = xC2.RetTexto + " " + Database;
                // Throughout this form RetNumero == 1 marks a failed Conexao call and RetTexto
                // holds the message.
                if (xC2.RetNumero == 1)
                {
                    MessageBox.Show("Erro : " + xC2.RetTexto + " " + Database);
                    return;
                }

                btnBackUp.Enabled = true;
                btnDesanexarBD.Enabled = true;
                btnVerificarBase.Enabled = true;
                btAtualizar.Enabled = true;
                btVersao.Enabled = true;
                btLog.Enabled = true;
                btnDeletaVersao.Enabled = true;
                cboSistema.Enabled = true;
                txtVersaoApp.Enabled = true;

                txtVersaoEstruturaFit.Enabled = true;
                txtVersaoEstruturaV4.Enabled = true;
                txtVersaoFit.Enabled = true;
                txtVersaoWeb.Enabled = true;
                btAtualizarV4.Enabled = true;
                btAtualizarFit.Enabled = true;
                btTef.Enabled = true;
            }
            catch (Exception EX)
            {
                // Status keeps only the first two period-separated pieces of the exception
                // message, the same trimming used in btnCarregarBD_Click.
                lblStatus.Text = string.Concat(EX.Message.Split('.').Take(2));
                MessageBox.Show("Erro : " + EX.Message);
            }
            finally
            {
                xC2.FecharConexao();
                // Disposes the underlying connection after closing it, since a new Conexao is
                // created on every selection.
                xC2.cn.Dispose();
            }
        }
        /// <summary>
        /// Loads the server's databases and selects the first one. The server-level buttons are
        /// turned off during the load and turned on again only if the whole sequence completes.
        /// </summary>
        private void btnCarregarBD_Click(object sender, EventArgs e)
        {

            this.Cursor = Cursors.WaitCursor;

            btnRestaurarBackUp.Enabled = false;
            btnVerificarInstancias.Enabled = false;
            btnAnexarBD.Enabled = false;
            btnExecuteSQL.Enabled = false;
            // btnReconfigurarLocalDB is enabled even before the load, so a failed load still
            // leaves the LocalDB rebuild available.
            btnReconfigurarLocalDB.Enabled = true;
            cboBD.Enabled = false;

            try
            {
                // CarregaBD reports its own errors and returns normally, so the SelectedIndex line
                // below still runs after a failed load.
                CarregaBD(cboBD);
                // Selecting index 0 raises cboBD_SelectedIndexChanged with the loading flag
                // already cleared, which tests the connection and enables the per-database
                // controls. With an empty list this throws and the buttons stay disabled.
                cboBD.SelectedIndex = 0;

                btnRestaurarBackUp.Enabled = true;
                btnVerificarInstancias.Enabled = true;
                btnAnexarBD.Enabled = true;
                btnExecuteSQL.Enabled = true;
                btnReconfigurarLocalDB.Enabled = true;
                cboBD.Enabled = true;

                lblStatus.Text = "Bancos de dados carregados com sucesso";


            }
            catch (Exception EX)
            {
                // Keeps the first two period-separated pieces without their periods, e.g. "Erro A.
                // Detalhe B. Resto" becomes "Erro A Detalhe B".
                lblStatus.Text = string.Concat(EX.Message.Split('.').Take(2));
            }
            // The cursor is restored after both success and the catch, since the catch does not
            // return.
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Restores a chosen backup file as a database whose name the user types, retrying once
        /// with a user-chosen folder if the first attempt fails, then reloads cboBD.
        /// </summary>
        private void btnRestaurarBackUp_Click(object sender, EventArgs e)
        {
            OpenFileDialog xOpenFileDialog = new OpenFileDialog();
            FolderBrowserDialog xFolder = new FolderBrowserDialog();
            if (xOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                Conexao xC = new Conexao();
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    // The selected database's connection is used to send the restore, but the
                    // target is the typed name, not the selection.
                    xC.StringConexao = StringConexao;
                    string xBD = Microsoft.VisualBasic.Interaction.InputBox("Digite o Nome do Banco de Dados", "Acesso ao Banco de dados", "");
                    // The first restore passes an empty third argument; only on failure is the
                    // user asked for a folder and the restore repeated with that folder.
                    xC.RestoreBanco(xBD, xOpenFileDialog.FileName, "");
                    if (xC.RetNumero == 1)
                    {
                        MessageBox.Show(xC.RetTexto);
                        if (xFolder.ShowDialog() == DialogResult.OK)
                        {
                            xC.RestoreBanco(xBD, xOpenFileDialog.FileName, xFolder.SelectedPath);
                        }
                    }
                    // Covers both the single attempt and the retry, and also the case where the
                    // user cancels the folder dialog after a failure.
                    if (xC.RetNumero == 1)
                    {
                        throw new Exception(xC.RetTexto);
                    }
                    // The status pairs Conexao's message with the restored name before the list
                    // reload adds that name to cboBD.
                    lblStatus.Text = xC.RetTexto + " - " + xBD;
                    CarregaBD(cboBD);

                }
                catch (Exception EX)
                {
                    MessageBox.Show(EX.Message);
                    lblStatus.Text = EX.Message;
                }
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Backs up the selected database into the chosen folder; Database is passed as both the
        /// first and the third argument of BackupBanco.
        /// </summary>
        private void btnBackUp_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog xFolder = new FolderBrowserDialog();
            if (xFolder.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;

                Conexao xC = new Conexao();
                xC.StringConexao = StringConexao;
                try
                {
                    // The final false argument is passed as is; RetNumero is checked right after
                    // the call.
                    xC.BackupBanco(Database, xFolder.SelectedPath, Database, false);
                    lblStatus.Text = xC.RetTexto;
                    if (xC.RetNumero == 1)
                    {
                        MessageBox.Show("Erro ao Gerar o Backup: " + xC.RetTexto);
                    }
                }
                catch (Exception Ex)
                {
                    lblStatus.Text = Ex.Message;
                    MessageBox.Show("Erro ao Gerar o Backup: " + Ex.Message);
                }
                finally
                {
                    xC.FecharConexao();
                    // The underlying connection object is disposed after it is closed, as in
                    // cboBD_SelectedIndexChanged.
                    xC.cn.Dispose();
                }

                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Attaches a chosen .mdf file as a database named after the file, then reloads cboBD so
        /// the new name can be selected.
        /// </summary>
        private void btnAnexarBD_Click(object sender, EventArgs e)
        {
            OpenFileDialog xOpenFileDialog = new OpenFileDialog();
            if (xOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                Conexao xC = new Conexao();
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    xC.StringConexao = StringConexao;
                    // The database name is the file name minus ".mdf"; the replace is
                    // case-sensitive, so "LOJA.MDF" keeps its extension in the name.
                    string xBD = xOpenFileDialog.SafeFileName.Replace(".mdf", "");
                    // The folder is the full path with the file name removed, e.g.
                    // "C:\Dados\loja.mdf" gives "C:\Dados\" and "loja.mdf".
                    xC.AttachBanco(xBD, xOpenFileDialog.FileName.Replace(xOpenFileDialog.SafeFileName, ""), xOpenFileDialog.SafeFileName);
                    // RetNumero 1 is turned into an exception so the catch shows it in a message
                    // box and on the status line.
                    if (xC.RetNumero == 1)
                    {
                        throw new Exception(xC.RetTexto);
                    }
                    lblStatus.Text = xC.RetTexto + " - " + xBD;
                    CarregaBD(cboBD);

                }
                catch (Exception EX)
                {
                    MessageBox.Show(EX.Message);
                    lblStatus.Text = EX.Message;
                }
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Detaches the selected database with no confirmation, then reloads the list, so the
        /// detached name leaves cboBD.
        /// </summary>
        private void btnDesanexarBD_Click(object sender, EventArgs e)
        {
            // Instances are checked before the detach; an error from either step stops the
            // procedure and is shown.
            this.Cursor = Cursors.WaitCursor;
            Conexao xC = new Conexao();
            try
            {
                xC.StringConexao = StringConexao;
                xC.VerificarInstancias();
                if (xC.RetNumero == 1)
                {
                    throw new Exception(xC.RetTexto);
                }
                // Detach runs on the same Conexao after VerificarInstancias, and RetNumero is
                // checked again because each call sets it.
                xC.DetachBanco(Database);
                if (xC.RetNumero == 1)
                {
                    throw new Exception(xC.RetTexto);
                }
                lblStatus.Text = xC.RetTexto;
                CarregaBD(cboBD);
            }
            catch (Exception Ex)
            {
                lblStatus.Text = Ex.Message;
                MessageBox.Show(Ex.Message);
            }
            finally
            {
                xC.FecharConexao();
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Updates systems 41 and 42 together. On master it starts the multi-database batch; on any
        /// other database it updates that database directly.
        /// </summary>
        private void btAtualizarV4_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Database))
            {
                MessageBox.Show("Informe o Database.");
                return;
            }
            // Selecting master switches to batch mode across databases. The comparison is
            // case-sensitive.
            if (Database == "master")
            {
                // frmNomeBDs is shown modally, and ListaRetorno is read only after the user closes
                // it.
                frmNomeBDs xFrm = new frmNomeBDs();
                xFrm.ShowDialog();

                List<string> xBancos = xFrm.ListaRetorno;


                // An empty selection means every database in cboBD, after the user confirms;
                // AtualizarBancos still filters that list.
                if (xFrm.ListaRetorno.Count == 0)
                {
                    DialogResult xStatus = MessageBox.Show("Deseja atualizar todas as Bases deste Servidor?", "Atualização", MessageBoxButtons.YesNo);
                    if (xStatus != DialogResult.Yes)
                    {
                        return;
                    }

                    xBancos = new List<string>(
                        cboBD.Items
                             .Cast<Items>()
                             .Select(item => item.Valor.ToString())
                             .ToArray()
                    );
                }

                // Answering No sends false for the delete option; this question has no cancel, so
                // the batch always continues past it.
                DialogResult xStatus2 = MessageBox.Show("Deseja Deletar as Versões existentes também?", "Forcar Atualização", MessageBoxButtons.YesNo);
                AtualizarBancos(xBancos, xStatus2 == DialogResult.Yes);

                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                Config xConfig = new Config();

                xConfig.StringConexao = StringConexao;
                // This single-database path builds the same XML as the batch workers but skips
                // both the 8-character check and the check for existing 41/42 rows.
                string xXmlConfigAtualizar = "<root>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<sistema>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<idSistema>41</idSistema>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<versaoApp>" + Converte.CInt(txtVersaoEstruturaV4.Text).ToString() + "</versaoApp>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<tpAmb>1</tpAmb>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "</sistema>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<sistema>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<idSistema>42</idSistema>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<versaoApp>" + Converte.CInt(txtVersaoWeb.Text).ToString() + "</versaoApp>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<tpAmb>1</tpAmb>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "</sistema>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "</root>";
                bool xAtualizado = xConfig.Registro_VerificarDatabase(xXmlConfigAtualizar);

                // Log refreshes the grid from config_log and sets lblStatus, which the next line
                // then replaces with the Config result.
                Log();
                lblStatus.Text = xConfig.RetTexto;
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Erro : " + Ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Fit update of the selected database. Only the V4 button branches to batch mode, so with
        /// master selected this runs against master itself.
        /// </summary>
        private void btAtualizarFit_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Database))
            {
                MessageBox.Show("Informe o Database.");
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                Config xConfig = new Config();

                xConfig.StringConexao = StringConexao;
                string xXmlConfigAtualizar = "<root>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<sistema>";
                // Fit uses system 41 with the Fit structure field and system 43; unlike the V4
                // batch, no 8-character check is made on these fields.
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<idSistema>41</idSistema>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<versaoApp>" + Converte.CInt(txtVersaoEstruturaFit.Text).ToString() + "</versaoApp>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<tpAmb>1</tpAmb>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "</sistema>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<sistema>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<idSistema>43</idSistema>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<versaoApp>" + Converte.CInt(txtVersaoFit.Text).ToString() + "</versaoApp>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "<tpAmb>1</tpAmb>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "</sistema>";
                xXmlConfigAtualizar = xXmlConfigAtualizar + "</root>";
                bool xAtualizado = xConfig.Registro_VerificarDatabase(xXmlConfigAtualizar);

                Log();
                lblStatus.Text = xConfig.RetTexto;
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Erro : " + Ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Rebuilds the mssqllocaldb instance with sqllocaldb.exe: stop, delete, create, start. It
        /// then reports which steps ran and reloads cboBD.
        /// </summary>
        private void btnReconfigurarLocalDB_Click(object sender, EventArgs e)
        {
            // Each flag records one step for the final dialog and stays false if starting or
            // waiting on that step throws.
            bool xLocalDBStop =false;
            bool xLocalDBDelete = false;
            bool xLocalDBCreate = false;
            bool xLocalDBStart = false;

            // Empty means no tool found yet; the Length checks below keep the first path that
            // exists.
            string xLocalDBExe = string.Empty;

            // The 120 tools folder is preferred over 110 when both are present.
            if(xLocalDBExe.Length == 0 && File.Exists(@"C:\Program Files\Microsoft SQL Server\120\Tools\Binn\sqllocaldb.exe"))
            {
                xLocalDBExe = @"C:\Program Files\Microsoft SQL Server\120\Tools\Binn\sqllocaldb.exe";
            }
            if (xLocalDBExe.Length == 0 && File.Exists(@"C:\Program Files\Microsoft SQL Server\110\Tools\Binn\sqllocaldb.exe"))
            {
                xLocalDBExe = @"C:\Program Files\Microsoft SQL Server\110\Tools\Binn\sqllocaldb.exe";
            }

            if (string.IsNullOrEmpty(xLocalDBExe))
            {
                MessageBox.Show("Local de Execução do LocalDB não foi Localizado");
                return;
            }
            // Each step has its own try so a failure does not skip the next ones. A flag only
            // records that the process started and exited, not its exit code.
            try {
                // WaitForExit keeps the steps in order, so delete does not start before stop has
                // ended.
                Process.Start(xLocalDBExe, @"stop mssqllocaldb").WaitForExit();
                xLocalDBStop = true;
            }
            catch { }
            try
            {
                Process.Start(xLocalDBExe, @"delete mssqllocaldb").WaitForExit();
                xLocalDBDelete = true;
            }
            catch { }
            try
            {
                Process.Start(xLocalDBExe, @"create mssqllocaldb").WaitForExit();
                xLocalDBCreate = true;
            }
            catch { }
            try
            {
                Process.Start(xLocalDBExe, @"start mssqllocaldb").WaitForExit();
                xLocalDBStart = true;
            }
            catch (Exception){}

            // Lists Sim or Não for each of the four steps, in the order they ran.
            MessageBox.Show("Resultado da Manutenção do Serviço do LocalDB" + Environment.NewLine + Environment.NewLine +
                            "1º - Parar Serviço: " + (xLocalDBStop ? "Sim" : "Não") + Environment.NewLine +
                            "2º - Deletar Serviço: " + (xLocalDBDelete ? "Sim" : "Não") + Environment.NewLine +
                            "3º - Criar Serviço: " + (xLocalDBCreate ? "Sim" : "Não") + Environment.NewLine +
                            "4º - Iniciar Serviço: " + (xLocalDBStart ? "Sim" : "Não")
                );

            // The reload uses the current txtConexao text, which points at LocalDB only if the
            // user has not changed it.
            CarregaBD(cboBD);


        }
        private void btnExecuteSQL_Click(object sender, EventArgs e)
        {
            // The connection string is passed as a value when the window opens; changing the
            // selection later does not change an already opened window.
            frmExecuteSQL frm = new frmExecuteSQL(this.StringConexao);
            // The window is non-modal, so several can be open at once, each holding its own
            // connection string.
            frm.Show();
        }
        /// <summary>
        /// Runs VerificarInstancias on the server's master connection and reloads the list.
        /// Failures reach only lblStatus, with no message box.
        /// </summary>
        private void btnVerificarInstancias_Click(object sender, EventArgs e)
        {
            Conexao xC = new Conexao();
            try
            {
                xC.StringConexao = xC.GetStringConexaoMaster(StringConexao);
                xC.VerificarInstancias();
                if (xC.RetNumero == 1)
                {
                    throw new Exception(xC.RetTexto);
                }
                CarregaBD(cboBD);
            }
            catch (Exception Ex)
            {
                lblStatus.Text = Ex.Message;
            }
            finally
            {
                xC.FecharConexao();
            }
        }
        /// <summary>
        /// Checks the selected database, offers a repair when the check sets RetNumero to 1, and
        /// reloads the list when the final state is good.
        /// </summary>
        private void btnVerificarBase_Click(object sender, EventArgs e)
        {
            Conexao xC = new Conexao();
            try
            {
                xC.StringConexao = StringConexao;
                // The single-argument call only checks; the overload with true is used only after
                // the user accepts the repair.
                xC.CheckBanco(Database);
                if (xC.RetNumero == 1)
                {
                    if (MessageBox.Show("A Base selecionada está Corrompida. Deseja realizar a correção? (Este Procedimento pode causar perda de Dados)", "Verificar Base", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // Repair runs only after the user accepts possible data loss; a successful
                        // repair is followed by a fresh check so the status reflects the repaired
                        // base.
                        xC.CheckBanco(Database, true);
                        if (xC.RetNumero == 0)
                        {
                            xC.CheckBanco(Database);
                        }
                    }
                }
                // When the user declines the repair, RetNumero is still 1 from the first check and
                // that message is shown.
                if (xC.RetNumero == 1)
                {
                    throw new Exception(xC.RetTexto);
                }
                lblStatus.Text = xC.RetTexto;
                CarregaBD(cboBD);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }
            finally
            {
                xC.FecharConexao();
            }
        }
        #endregion
        /// <summary>
        /// Guided setup of SQL Express for network use. It asks confirmation questions, connects to
        /// .\SQLExpress with at most one service restart, changes server and registry settings,
        /// creates a login and a database, tests network access and writes the PDV configuration
        /// file. A No answer or a failed check ends the procedure with a message.
        /// </summary>
        private void btnConfigurarExpress_Click(object sender, EventArgs e)
        {
                   
            // The IP is read for this question before the empty check below, so an empty address
            // appears in the question first.
            if (MessageBox.Show("Validação 01: O IP " + Funcoes.RetornaMaquinaIP() + " está definido como IP Fixo?", "VALIDAÇÃO 01", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                MessageBox.Show("Atenção, primeiramente fixe o IP na rede para continuar a configuração do servidor", "VALIDAÇÃO 01", MessageBoxButtons.OK);
                return;
            }

            if (Funcoes.RetornaMaquinaIP() == String.Empty)
            {
                MessageBox.Show("IP do Adaptador de rede não Identificado", "VALIDAÇÃO INICIAL", MessageBoxButtons.OK);
                return;
            }
            
            if (MessageBox.Show("Validação 02: Compartilhe a Pasta 'C:\\Zenlenex\\Zenlenex PDV' e habilite todas as permissões. Este procedimento já foi realizado?", "VALIDAÇÃO 02", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                MessageBox.Show("Atenção, é necessário realizar este procedimento", "VALIDAÇÃO 02", MessageBoxButtons.OK);
                return;   
            }

            if (MessageBox.Show("Validação 03: Habilite a permissão completa a pasta 'C:\\Zenlenex' para o usuário 'Todos' ou 'Everyone'. Este procedimento já foi realizado?", "VALIDAÇÃO 03", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                MessageBox.Show("Atenção, é necessário realizar este procedimento", "VALIDAÇÃO 03", MessageBoxButtons.OK);   
                return;
            }

            if (MessageBox.Show("Validação 04: Desabilite o Firewall para a porta 1433. Este procedimento já foi realizado?", "VALIDAÇÃO 04", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                MessageBox.Show("Atenção, é necessário realizar este procedimento", "VALIDAÇÃO 04", MessageBoxButtons.OK);   
                return;                
            }
            
            if (MessageBox.Show("Passo 1: Instalar o Microsfot SQL Server Express. Você já realizou a instalação?", "PASSO 01 - SQL SERVER", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                // Opens the installer download with the default handler and stops; the procedure
                // has to be run again after installing.
                Process.Start(@"http://downloads.example/arquivos/sqlexpress.exe");
                MessageBox.Show("Atenção, baixe e instale o SQL Express 2014 primeiro antes de Continuar a configuração de Servidor.", "PASSO 01 - SQL SERVER", MessageBoxButtons.OK);   
                return;
            }

            // Verificar se o SQLExpress já está instalado
            bool vTentativaRestart = false;
            // Declared outside the loop so the connection that succeeded stays open for the
            // configuration steps that follow.
            Conexao Conexao;
            SqlConnectionStringBuilder ConnectionString;
            // Runs at most twice: a failed first attempt triggers a service restart, and a failed
            // second attempt returns.
            while (true)
            {
                Conexao = new Conexao();
                // Built from StringConexao so any other keys carry over, then server, timeout,
                // authentication and catalog are overridden.
                ConnectionString = new SqlConnectionStringBuilder(StringConexao);
                ConnectionString.DataSource = ".\\SQLExpress";
                // Five seconds per attempt keeps the check short when the instance is absent.
                ConnectionString.ConnectTimeout = 5;
                ConnectionString.IntegratedSecurity = true;
                ConnectionString.InitialCatalog = "master";
                Conexao.StringConexao = ConnectionString.ToString();
                Conexao.AbreConexao();
                if (Conexao.RetNumero != 1)
                {
                    break;
                }
                if (!vTentativaRestart)
                {
                    vTentativaRestart = true;
                    // The service is restarted at most once; a second failed connection ends the
                    // procedure.
                    Process.Start("C:\\Windows\\System32\\net.exe", " stop  \"SQL Server (SQLExpress)\"").WaitForExit();
                    Process.Start("C:\\Windows\\System32\\net.exe", " start  \"SQL Server (SQLExpress)\"").WaitForExit();                    
                }
                else
                {
                    MessageBox.Show("Instância do SQLExpress não localizada, verifique se os serviços 'SQLExpress' está habilitado.", "PASSO 01 - SQL SERVER", MessageBoxButtons.OK);
                    return;                   
                }
            }            
            
            MessageBox.Show("Passo 1: Conexão realizada com sucesso.", "PASSO 01 - SQL SERVER", MessageBoxButtons.OK);              
            MessageBox.Show("Passo 2: Configurar os parametros de utilização do SQLExpress em rede:" +
                            "\nHabilitar Login do SQL Server" +
                            "\nHabilitar Pipeline" +
                            "\nHabilitar comunicacao TCP/IP" +
                            "\nCriar Usuario e Senha" +
                            "\nHabilitar SQLBrowser" +
                            "\nReiniciar o Serviço",
                            "PASSO 02 - CONFIGURAÇÃO SQL SERVER", MessageBoxButtons.OK);

            //  Configurar e salvar a configuração do SQLEXPRESS
            Conexao.ExecutaSql(@"EXEC xp_instance_regwrite N'HKEY_LOCAL_MACHINE', N'Software\Microsoft\MSSQLServer\MSSQLServer', N'LoginMode', REG_DWORD, 2");
            // After each action the progress dialog lists every item again, with the finished ones
            // marked OK. ExecutaSql's RetNumero is not shown, so the login-mode item reads OK in
            // any case.
            MessageBox.Show("Passo 2: Configurar os parametros de utilização do SQLExpress em rede:" +
                            "\nHabilitar Login do SQL Server: OK" +
                            "\nHabilitar Pipeline" +
                            "\nHabilitar comunicacao TCP/IP" +
                            "\nCriar Usuario e Senha" +
                            "\nHabilitar SQLBrowser" +
                            "\nReiniciar o Serviço",
                            "PASSO 02 - CONFIGURAÇÃO SQL SERVER", MessageBoxButtons.OK);

            //  Configurar e salvar a configuração do SQLEXPRESS
            AlterarRegistro(@"SOFTWARE\Microsoft\Microsoft SQL Server\MSSQL12.SQLEXPRESS\MSSQLServer\SuperSocketNetLib\Np", "Enabled", 1);
            MessageBox.Show("Passo 2: Configurar os parametros de utilização do SQLExpress em rede:" +
                            "\nHabilitar Login do SQL Server: OK" +
                            "\nHabilitar Pipeline: OK" +
                            "\nHabilitar comunicacao TCP/IP" +
                            "\nCriar Usuario e Senha" +
                            "\nHabilitar SQLBrowser" +
                            "\nReiniciar o Serviço",
                            "PASSO 02 - CONFIGURAÇÃO SQL SERVER", MessageBoxButtons.OK);

            //  Configurar e salvar a configuração do SQLEXPRESS
            AlterarRegistro(@"SOFTWARE\Microsoft\Microsoft SQL Server\MSSQL12.SQLEXPRESS\MSSQLServer\SuperSocketNetLib\Tcp", "Enabled", 1);
            MessageBox.Show("Passo 2: Configurar os parametros de utilização do SQLExpress em rede:" +
                            "\nHabilitar Login do SQL Server: OK" +
                            "\nHabilitar Pipeline: OK" +
                            "\nHabilitar comunicacao TCP/IP: OK" +
                            "\nCriar Usuario e Senha" +
                            "\nHabilitar SQLBrowser" +
                            "\nReiniciar o Serviço",
                            "PASSO 02 - CONFIGURAÇÃO SQL SERVER", MessageBoxButtons.OK);

            //  Criar usuario e senha para o SQLEXPRESS
            string xUsuario = "admin";
            string xSenha = "SENHA_PLACEHOLDER";
            // CriarLogin runs on the master connection kept open from the connection loop above.
            Conexao.CriarLogin(xUsuario, xSenha);
            // RetNumero here still comes from CriarLogin, since the sc and net calls below do not
            // touch Conexao, so later messages repeat the same login result.
            MessageBox.Show("Passo 2: Configurar os parametros de utilização do SQLExpress em rede:" +
                            "\nHabilitar Login do SQL Server: OK" +
                            "\nHabilitar Pipeline: OK" +
                            "\nHabilitar comunicacao TCP/IP: OK" +
                            "\nCriar Usuario e Senha: " + (Conexao.RetNumero == 0 ? "OK" : "ERRO") +
                            "\nHabilitar SQLBrowser" +
                            "\nReiniciar o Serviço",
                            "PASSO 02 - CONFIGURAÇÃO SQL SERVER", MessageBoxButtons.OK);

            // Habilitar o serviço de servidor browser
            Process.Start("C:\\Windows\\System32\\sc", " config SQLBrowser start=auto").WaitForExit();
            // sc sets SQLBrowser to start automatically and net starts it now; both are waited on
            // before the next dialog.
            Process.Start("C:\\Windows\\System32\\net.exe", " start  SQLBrowser").WaitForExit();
            MessageBox.Show("Passo 2: Configurar os parametros de utilização do SQLExpress em rede:" +
                            "\nHabilitar Login do SQL Server: OK" +
                            "\nHabilitar Pipeline: OK" +
                            "\nHabilitar comunicacao TCP/IP: OK" +
                            "\nCriar Usuario e Senha: " + (Conexao.RetNumero == 0 ? "OK" : "ERRO") +
                            "\nHabilitar SQLBrowser: OK" +
                            "\nReiniciar o Serviço",
                            "PASSO 02 - CONFIGURAÇÃO SQL SERVER", MessageBoxButtons.OK);

            // Reiniciar o SQLExpress
            Process.Start("C:\\Windows\\System32\\net.exe", " stop  \"SQL Server (SQLExpress)\"").WaitForExit();
            // The stop and start let the server apply the login mode and protocol changes made
            // above, which it reads when the service starts.
            Process.Start("C:\\Windows\\System32\\net.exe", " start  \"SQL Server (SQLExpress)\"").WaitForExit();
            MessageBox.Show("Passo 2: Configurar os parametros de utilização do SQLExpress em rede:" +
                            "\nHabilitar Login do SQL Server: OK" +
                            "\nHabilitar Pipeline: OK" +
                            "\nHabilitar comunicacao TCP/IP: OK" +
                            "\nCriar Usuario e Senha: " + (Conexao.RetNumero == 0 ? "OK" : "ERRO") +
                            "\nHabilitar SQLBrowser" +
                            "\nReiniciar o Serviço: OK",
                            "PASSO 02 - CONFIGURAÇÃO SQL SERVER", MessageBoxButtons.OK);

            //  Tentar criar o Banco de dados
            string xBanco = "dbjalvivanservidor";
            MessageBox.Show("Passo 3: Criar Banco de Dados '" + xBanco + "' em 'C:\\Zenlenex\\Databases'", "PASSO 03 - BANCO DE DADOS", MessageBoxButtons.OK);
            // Data and log paths both point at C:\Zenlenex\Databases\, and the last argument is
            // passed empty.
            Conexao.CriarBanco(@"C:\Zenlenex\Databases\", @"C:\Zenlenex\Databases\", xBanco, "");
            if (Conexao.RetNumero == 1)
            {
                MessageBox.Show("Passo 3: Erro ao criar a base. Detalhe: " + Conexao.RetTexto, "PASSO 03 - BANCO DE DADOS", MessageBoxButtons.OK);
                return;
            }
            else
            {
                MessageBox.Show("Passo 3: " + Conexao.RetTexto, "PASSO 03 - BANCO DE DADOS", MessageBoxButtons.OK);
            }
            // The local connection is closed before reconnecting through the machine IP with the
            // SQL login, which checks network access and the new login together.
            Conexao.FecharConexao();
            
            // Tentar Conectar no Banco de dados
            MessageBox.Show("Passo 4: Conectar no Banco de Dados", "PASSO 04 - ACESSO", MessageBoxButtons.OK);
            // Same builder pattern as before, now targeting the machine IP with the new database
            // and SQL authentication using the login created above.
            ConnectionString = new SqlConnectionStringBuilder(StringConexao);
            ConnectionString.DataSource = Funcoes.RetornaMaquinaIP() + "\\SQLExpress";
            ConnectionString.ConnectTimeout = 5;
            ConnectionString.IntegratedSecurity = false;
            ConnectionString.UserID = xUsuario;
            ConnectionString.Password = xSenha;
            ConnectionString.InitialCatalog = xBanco;
            Conexao.StringConexao = ConnectionString.ToString();
            Conexao.AbreConexao();
            if (Conexao.RetNumero == 1)
            {
                MessageBox.Show("Passo 4: Erro ao conectar no banco " + xBanco + " - " + Conexao.RetTexto, "PASSO 04 - ACESSO", MessageBoxButtons.OK);
                return;
            }

            //  Tentar executar no Banco de Dados
            MessageBox.Show("Passo 5: Executar consulta no Banco de Dados", "PASSO 05 - CONSULTA", MessageBoxButtons.OK);
            // A simple query shows the new login can run statements over the network connection
            // just opened.
            Conexao.ExecutaSql(@"SELECT * FROM SYSDATABASES");
            if (Conexao.RetNumero == 1)
            {
                MessageBox.Show("Passo 5: Erro ao executar consulta no banco " + xBanco + " - " + Conexao.RetTexto, "PASSO 05 - CONSULTA", MessageBoxButtons.OK);
                return;
            }

            //  Criar o XML na Pasta \Zenlenex Pdv
            if (!Directory.Exists(@"C:\Zenlenex\Zenlenex PDV"))
            {
                Directory.CreateDirectory(@"C:\Zenlenex\Zenlenex PDV");
            }
            MessageBox.Show("Passo 6: Criar XML de configuração em: 'C:\\Zenlenex\\Zenlenex PDV\\JalviVan.xml'", "PASSO 06 - CRIAR XML", MessageBoxButtons.OK);
            // Overwrites any existing file. It stores the full connection string used in step 4,
            // including the SQL login and its password, as the PDV configuration.
            File.WriteAllText(@"C:\Zenlenex\Zenlenex PDV\JalviVan.xml", "<JalviVan><StringConexao>" + Conexao.StringConexao.ToString() + "</StringConexao><PrefixoLoginCartao></PrefixoLoginCartao><ImpressoraEtiqueta></ImpressoraEtiqueta><IdEtiquetaPadrao></IdEtiquetaPadrao><LocalBackupBD>C:\\Zenlenex\\Databases\\Backup</LocalBackupBD><FrequenciaBackup>1</FrequenciaBackup><DiasArmazenamentoBackup>4</DiasArmazenamentoBackup><TecladoVirtual>0</TecladoVirtual><AltaQualidade>1</AltaQualidade></JalviVan>");
            // The shared folder named here is the one the second confirmation question asked the
            // user to share.
            MessageBox.Show("Configuração concluída! Acesse agora a pasta compartilhada e crie um atalho do JalviVan.WPF.exe em cada computador para utilizar o PDV Modo Servidor.", "CONFIGURAÇÃO CONCLUÍDA!", MessageBoxButtons.OK);

        }
        /// <summary>
        /// Registra um caminho, uma chave e um valor. Também cria a chave caso ela não exista
        /// </summary>
        /// <param name="xCaminho">Caminho (Path) de Registro</param>
        /// <param name="xChave">Chave a ser alterada/adicionada</param>
        /// <param name="xValor">Valor a ser gravado na chave</param>
        private void AlterarRegistro(string xCaminho, string xChave, object xValor)
        {
            // The subkey must already exist: OpenSubKey returns null for a missing path, the
            // resulting exception is caught and nothing is written. Registry64 is used so a 32-bit
            // process writes to the 64-bit hive where the server reads its settings.
            try
            {
                // Acessa o HIVE LocalMachine, para acessar o registro no CurrentUser, use .CurrentUser
                // Acessa o registro no modo 64bits
                Microsoft.Win32.RegistryKey xRegKey = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64);

                // Abre o subkey do caminho informado
                Microsoft.Win32.RegistryKey xSubKey = xRegKey.OpenSubKey(xCaminho, true);

                // Altera ou cria a chave informada com o valor informado
                xSubKey.SetValue(xChave, xValor);

                // Libera a chave e salva as alterações
                xSubKey.Close();
            }
            catch
            {
            }
        }

        #region Classe
        /// <summary>
        /// Display and value pair bound to the combo boxes; DisplayMember "Texto" and ValueMember
        /// "Valor" must match these property names.
        /// </summary>
        public class Items
        {
            /// <summary>
            /// Text shown in the combo, selected through DisplayMember.
            /// </summary>
            public string Texto { get; set; }
            /// <summary>
            /// Returned by SelectedValue: the database name for cboBD, or the system id as text for
            /// cboSistema.
            /// </summary>
            public string Valor { get; set; }
        }

        /// <summary>
        /// Opens the TEF window with the connection string of the selected database at click time.
        /// </summary>
        private void btTef_Click(object sender, EventArgs e)
        {
            frmTef frm = new frmTef(this.StringConexao);
            frm.Show();
        }
        #endregion

        #region Designer
        /// <summary>
        /// Disposes the designer components first, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It creates every control, sets the initial Enabled states so most
        /// per-database and server buttons start disabled, and wires the Click,
        /// SelectedIndexChanged and Load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmZenlenexConexaoBD));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.btLog = new System.Windows.Forms.Button();
            this.grid = new System.Windows.Forms.DataGridView();
            this.btVersao = new System.Windows.Forms.Button();
            this.btnExecuteSQL = new System.Windows.Forms.Button();
            this.txtConexao = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cboBD = new System.Windows.Forms.ComboBox();
            this.btnCarregarBD = new System.Windows.Forms.Button();
            this.btnBackUp = new System.Windows.Forms.Button();
            this.btnRestaurarBackUp = new System.Windows.Forms.Button();
            this.btnAnexarBD = new System.Windows.Forms.Button();
            this.btnDesanexarBD = new System.Windows.Forms.Button();
            this.btnDeletaVersao = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtVersaoFit = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtVersaoEstruturaFit = new System.Windows.Forms.TextBox();
            this.btAtualizarFit = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cboSistema = new System.Windows.Forms.ComboBox();
            this.txtVersaoApp = new System.Windows.Forms.TextBox();
            this.txtVersao = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.btAtualizar = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtVersaoWeb = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtVersaoEstruturaV4 = new System.Windows.Forms.TextBox();
            this.btAtualizarV4 = new System.Windows.Forms.Button();
            this.btnVerificarInstancias = new System.Windows.Forms.Button();
            this.btnReconfigurarLocalDB = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btTef = new System.Windows.Forms.Button();
            this.btnVerificarBase = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnConfigurarExpress = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();

            this.statusStrip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 585);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(2, 0, 23, 0);
            this.statusStrip1.Size = new System.Drawing.Size(1050, 25);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";

            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(67, 20);
            this.lblStatus.Text = "Retorno";

            this.btLog.Enabled = false;
            this.btLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btLog.Image = ((System.Drawing.Image)(resources.GetObject("btLog.Image")));
            this.btLog.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btLog.Location = new System.Drawing.Point(691, 25);
            this.btLog.Margin = new System.Windows.Forms.Padding(5);
            this.btLog.Name = "btLog";
            this.btLog.Size = new System.Drawing.Size(108, 29);
            this.btLog.TabIndex = 12;
            this.btLog.Text = "config_log";
            this.btLog.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btLog.UseVisualStyleBackColor = true;
            this.btLog.Click += new System.EventHandler(this.btLog_Click);

            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.grid.Location = new System.Drawing.Point(14, 165);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(1009, 294);
            this.grid.TabIndex = 13;

            this.btVersao.Enabled = false;
            this.btVersao.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btVersao.Image = ((System.Drawing.Image)(resources.GetObject("btVersao.Image")));
            this.btVersao.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btVersao.Location = new System.Drawing.Point(561, 25);
            this.btVersao.Margin = new System.Windows.Forms.Padding(5);
            this.btVersao.Name = "btVersao";
            this.btVersao.Size = new System.Drawing.Size(128, 29);
            this.btVersao.TabIndex = 14;
            this.btVersao.Text = "config_versao";
            this.btVersao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btVersao.UseVisualStyleBackColor = true;
            this.btVersao.Click += new System.EventHandler(this.btVersao_Click);

            this.btnExecuteSQL.Enabled = false;
            this.btnExecuteSQL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnExecuteSQL.Image = ((System.Drawing.Image)(resources.GetObject("btnExecuteSQL.Image")));
            this.btnExecuteSQL.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExecuteSQL.Location = new System.Drawing.Point(943, 63);
            this.btnExecuteSQL.Name = "btnExecuteSQL";
            this.btnExecuteSQL.Size = new System.Drawing.Size(95, 29);
            this.btnExecuteSQL.TabIndex = 21;
            this.btnExecuteSQL.Text = "Execute SQL";
            this.btnExecuteSQL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExecuteSQL.UseVisualStyleBackColor = true;
            this.btnExecuteSQL.Click += new System.EventHandler(this.btnExecuteSQL_Click);

            this.txtConexao.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtConexao.Location = new System.Drawing.Point(13, 31);
            this.txtConexao.Name = "txtConexao";
            this.txtConexao.Size = new System.Drawing.Size(761, 26);
            this.txtConexao.TabIndex = 23;

            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label5.Location = new System.Drawing.Point(13, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(124, 17);
            this.label5.TabIndex = 24;
            this.label5.Text = "String de Conexão";

            this.cboBD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBD.DropDownWidth = 500;
            this.cboBD.Enabled = false;
            this.cboBD.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cboBD.FormattingEnabled = true;
            this.cboBD.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cboBD.Location = new System.Drawing.Point(14, 25);
            this.cboBD.Margin = new System.Windows.Forms.Padding(5);
            this.cboBD.Name = "cboBD";
            this.cboBD.Size = new System.Drawing.Size(163, 28);
            this.cboBD.TabIndex = 25;
            this.cboBD.SelectedIndexChanged += new System.EventHandler(this.cboBD_SelectedIndexChanged);

            this.btnCarregarBD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnCarregarBD.Image = ((System.Drawing.Image)(resources.GetObject("btnCarregarBD.Image")));
            this.btnCarregarBD.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCarregarBD.Location = new System.Drawing.Point(780, 30);
            this.btnCarregarBD.Name = "btnCarregarBD";
            this.btnCarregarBD.Size = new System.Drawing.Size(95, 27);
            this.btnCarregarBD.TabIndex = 26;
            this.btnCarregarBD.Text = "Carregar BD";
            this.btnCarregarBD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCarregarBD.UseVisualStyleBackColor = true;
            this.btnCarregarBD.Click += new System.EventHandler(this.btnCarregarBD_Click);

            this.btnBackUp.Enabled = false;
            this.btnBackUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.btnBackUp.Image = ((System.Drawing.Image)(resources.GetObject("btnBackUp.Image")));
            this.btnBackUp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBackUp.Location = new System.Drawing.Point(179, 25);
            this.btnBackUp.Name = "btnBackUp";
            this.btnBackUp.Size = new System.Drawing.Size(102, 29);
            this.btnBackUp.TabIndex = 27;
            this.btnBackUp.Text = "Back-Up";
            this.btnBackUp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBackUp.UseVisualStyleBackColor = true;
            this.btnBackUp.Click += new System.EventHandler(this.btnBackUp_Click);

            this.btnRestaurarBackUp.Enabled = false;
            this.btnRestaurarBackUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnRestaurarBackUp.Image = ((System.Drawing.Image)(resources.GetObject("btnRestaurarBackUp.Image")));
            this.btnRestaurarBackUp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRestaurarBackUp.Location = new System.Drawing.Point(707, 61);
            this.btnRestaurarBackUp.Name = "btnRestaurarBackUp";
            this.btnRestaurarBackUp.Size = new System.Drawing.Size(122, 31);
            this.btnRestaurarBackUp.TabIndex = 28;
            this.btnRestaurarBackUp.Text = "Restaurar Backup";
            this.btnRestaurarBackUp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRestaurarBackUp.UseVisualStyleBackColor = true;
            this.btnRestaurarBackUp.Click += new System.EventHandler(this.btnRestaurarBackUp_Click);

            this.btnAnexarBD.Enabled = false;
            this.btnAnexarBD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnAnexarBD.Image = ((System.Drawing.Image)(resources.GetObject("btnAnexarBD.Image")));
            this.btnAnexarBD.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAnexarBD.Location = new System.Drawing.Point(835, 62);
            this.btnAnexarBD.Name = "btnAnexarBD";
            this.btnAnexarBD.Size = new System.Drawing.Size(102, 31);
            this.btnAnexarBD.TabIndex = 29;
            this.btnAnexarBD.Text = "Anexar .MDF";
            this.btnAnexarBD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAnexarBD.UseVisualStyleBackColor = true;
            this.btnAnexarBD.Click += new System.EventHandler(this.btnAnexarBD_Click);

            this.btnDesanexarBD.Enabled = false;
            this.btnDesanexarBD.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.btnDesanexarBD.Image = ((System.Drawing.Image)(resources.GetObject("btnDesanexarBD.Image")));
            this.btnDesanexarBD.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDesanexarBD.Location = new System.Drawing.Point(283, 25);
            this.btnDesanexarBD.Name = "btnDesanexarBD";
            this.btnDesanexarBD.Size = new System.Drawing.Size(137, 29);
            this.btnDesanexarBD.TabIndex = 30;
            this.btnDesanexarBD.Text = "Desanexar BD";
            this.btnDesanexarBD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDesanexarBD.UseVisualStyleBackColor = true;
            this.btnDesanexarBD.Click += new System.EventHandler(this.btnDesanexarBD_Click);

            this.btnDeletaVersao.Enabled = false;
            this.btnDeletaVersao.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.btnDeletaVersao.Image = ((System.Drawing.Image)(resources.GetObject("btnDeletaVersao.Image")));
            this.btnDeletaVersao.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeletaVersao.Location = new System.Drawing.Point(801, 25);
            this.btnDeletaVersao.Name = "btnDeletaVersao";
            this.btnDeletaVersao.Size = new System.Drawing.Size(128, 29);
            this.btnDeletaVersao.TabIndex = 31;
            this.btnDeletaVersao.Text = "config_versao";
            this.btnDeletaVersao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDeletaVersao.UseVisualStyleBackColor = true;
            this.btnDeletaVersao.Click += new System.EventHandler(this.btnDeletaVersao_Click);

            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.txtVersaoFit);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.txtVersaoEstruturaFit);
            this.panel2.Controls.Add(this.btAtualizarFit);
            this.panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.panel2.Location = new System.Drawing.Point(258, 62);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(237, 97);
            this.panel2.TabIndex = 28;

            this.txtVersaoFit.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.txtVersaoFit.Location = new System.Drawing.Point(123, 24);
            this.txtVersaoFit.Name = "txtVersaoFit";
            this.txtVersaoFit.Size = new System.Drawing.Size(104, 23);
            this.txtVersaoFit.TabIndex = 27;

            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label6.Location = new System.Drawing.Point(119, 2);
            this.label6.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(23, 17);
            this.label6.TabIndex = 26;
            this.label6.Text = "Fit";

            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label7.Location = new System.Drawing.Point(5, 2);
            this.label7.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(66, 17);
            this.label7.TabIndex = 25;
            this.label7.Text = "Estrutura";

            this.txtVersaoEstruturaFit.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.txtVersaoEstruturaFit.Location = new System.Drawing.Point(9, 24);
            this.txtVersaoEstruturaFit.Name = "txtVersaoEstruturaFit";
            this.txtVersaoEstruturaFit.Size = new System.Drawing.Size(108, 23);
            this.txtVersaoEstruturaFit.TabIndex = 24;

            this.btAtualizarFit.Enabled = false;
            this.btAtualizarFit.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btAtualizarFit.Image = ((System.Drawing.Image)(resources.GetObject("btAtualizarFit.Image")));
            this.btAtualizarFit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btAtualizarFit.Location = new System.Drawing.Point(7, 56);
            this.btAtualizarFit.Margin = new System.Windows.Forms.Padding(5);
            this.btAtualizarFit.Name = "btAtualizarFit";
            this.btAtualizarFit.Size = new System.Drawing.Size(220, 31);
            this.btAtualizarFit.TabIndex = 18;
            this.btAtualizarFit.Text = "Atualizar Zenlenex Fit";
            this.btAtualizarFit.UseVisualStyleBackColor = true;
            this.btAtualizarFit.Click += new System.EventHandler(this.btAtualizarFit_Click);

            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.cboSistema);
            this.panel3.Controls.Add(this.txtVersaoApp);
            this.panel3.Controls.Add(this.txtVersao);
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.btAtualizar);
            this.panel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.panel3.Location = new System.Drawing.Point(502, 60);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(521, 99);
            this.panel3.TabIndex = 29;

            this.cboSistema.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSistema.FormattingEnabled = true;
            this.cboSistema.Location = new System.Drawing.Point(9, 23);
            this.cboSistema.Name = "cboSistema";
            this.cboSistema.Size = new System.Drawing.Size(218, 24);
            this.cboSistema.TabIndex = 28;

            this.txtVersaoApp.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.txtVersaoApp.Location = new System.Drawing.Point(233, 24);
            this.txtVersaoApp.Name = "txtVersaoApp";
            this.txtVersaoApp.Size = new System.Drawing.Size(281, 23);
            this.txtVersaoApp.TabIndex = 27;

            this.txtVersao.AutoSize = true;
            this.txtVersao.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtVersao.Location = new System.Drawing.Point(235, 4);
            this.txtVersao.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.txtVersao.Name = "txtVersao";
            this.txtVersao.Size = new System.Drawing.Size(53, 17);
            this.txtVersao.TabIndex = 26;
            this.txtVersao.Text = "Versao";

            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label9.Location = new System.Drawing.Point(5, 2);
            this.label9.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(58, 17);
            this.label9.TabIndex = 25;
            this.label9.Text = "Sistema";

            this.btAtualizar.Enabled = false;
            this.btAtualizar.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btAtualizar.Image = ((System.Drawing.Image)(resources.GetObject("btAtualizar.Image")));
            this.btAtualizar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btAtualizar.Location = new System.Drawing.Point(5, 58);
            this.btAtualizar.Margin = new System.Windows.Forms.Padding(5);
            this.btAtualizar.Name = "btAtualizar";
            this.btAtualizar.Size = new System.Drawing.Size(509, 31);
            this.btAtualizar.TabIndex = 18;
            this.btAtualizar.Text = "Atualizar Sistema";
            this.btAtualizar.UseVisualStyleBackColor = true;
            this.btAtualizar.Click += new System.EventHandler(this.btAtualizar_Click);

            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.txtVersaoWeb);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.txtVersaoEstruturaV4);
            this.panel1.Controls.Add(this.btAtualizarV4);
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.panel1.Location = new System.Drawing.Point(14, 62);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(237, 97);
            this.panel1.TabIndex = 29;

            this.txtVersaoWeb.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.txtVersaoWeb.Location = new System.Drawing.Point(123, 24);
            this.txtVersaoWeb.Name = "txtVersaoWeb";
            this.txtVersaoWeb.Size = new System.Drawing.Size(104, 23);
            this.txtVersaoWeb.TabIndex = 27;

            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label3.Location = new System.Drawing.Point(119, 2);
            this.label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 17);
            this.label3.TabIndex = 26;
            this.label3.Text = "Web";

            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label4.Location = new System.Drawing.Point(5, 2);
            this.label4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 17);
            this.label4.TabIndex = 25;
            this.label4.Text = "Estrutura";

            this.txtVersaoEstruturaV4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.txtVersaoEstruturaV4.Location = new System.Drawing.Point(9, 24);
            this.txtVersaoEstruturaV4.Name = "txtVersaoEstruturaV4";
            this.txtVersaoEstruturaV4.Size = new System.Drawing.Size(108, 23);
            this.txtVersaoEstruturaV4.TabIndex = 24;

            this.btAtualizarV4.Enabled = false;
            this.btAtualizarV4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btAtualizarV4.Image = ((System.Drawing.Image)(resources.GetObject("btAtualizarV4.Image")));
            this.btAtualizarV4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btAtualizarV4.Location = new System.Drawing.Point(7, 56);
            this.btAtualizarV4.Margin = new System.Windows.Forms.Padding(5);
            this.btAtualizarV4.Name = "btAtualizarV4";
            this.btAtualizarV4.Size = new System.Drawing.Size(220, 31);
            this.btAtualizarV4.TabIndex = 18;
            this.btAtualizarV4.Text = "Atualizar Zenlenex V4";
            this.btAtualizarV4.UseVisualStyleBackColor = true;
            this.btAtualizarV4.Click += new System.EventHandler(this.btAtualizarV4_Click);

            this.btnVerificarInstancias.Enabled = false;
            this.btnVerificarInstancias.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnVerificarInstancias.Image = ((System.Drawing.Image)(resources.GetObject("btnVerificarInstancias.Image")));
            this.btnVerificarInstancias.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVerificarInstancias.Location = new System.Drawing.Point(580, 61);
            this.btnVerificarInstancias.Name = "btnVerificarInstancias";
            this.btnVerificarInstancias.Size = new System.Drawing.Size(121, 31);
            this.btnVerificarInstancias.TabIndex = 32;
            this.btnVerificarInstancias.Text = "Verificar Instância";
            this.btnVerificarInstancias.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnVerificarInstancias.UseVisualStyleBackColor = true;
            this.btnVerificarInstancias.Click += new System.EventHandler(this.btnVerificarInstancias_Click);

            this.btnReconfigurarLocalDB.Enabled = false;
            this.btnReconfigurarLocalDB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnReconfigurarLocalDB.Image = ((System.Drawing.Image)(resources.GetObject("btnReconfigurarLocalDB.Image")));
            this.btnReconfigurarLocalDB.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReconfigurarLocalDB.Location = new System.Drawing.Point(435, 61);
            this.btnReconfigurarLocalDB.Name = "btnReconfigurarLocalDB";
            this.btnReconfigurarLocalDB.Size = new System.Drawing.Size(139, 31);
            this.btnReconfigurarLocalDB.TabIndex = 33;
            this.btnReconfigurarLocalDB.Text = "Reconfigurar LocalDB";
            this.btnReconfigurarLocalDB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnReconfigurarLocalDB.UseVisualStyleBackColor = true;
            this.btnReconfigurarLocalDB.Click += new System.EventHandler(this.btnReconfigurarLocalDB_Click);

            this.panel4.Controls.Add(this.btTef);
            this.panel4.Controls.Add(this.btnVerificarBase);
            this.panel4.Controls.Add(this.cboBD);
            this.panel4.Controls.Add(this.panel1);
            this.panel4.Controls.Add(this.btLog);
            this.panel4.Controls.Add(this.panel3);
            this.panel4.Controls.Add(this.grid);
            this.panel4.Controls.Add(this.panel2);
            this.panel4.Controls.Add(this.btVersao);
            this.panel4.Controls.Add(this.btnDeletaVersao);
            this.panel4.Controls.Add(this.btnBackUp);
            this.panel4.Controls.Add(this.btnDesanexarBD);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Location = new System.Drawing.Point(0, 102);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1038, 470);
            this.panel4.TabIndex = 34;

            this.btTef.Enabled = false;
            this.btTef.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.btTef.Image = ((System.Drawing.Image)(resources.GetObject("btTef.Image")));
            this.btTef.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btTef.Location = new System.Drawing.Point(935, 25);
            this.btTef.Name = "btTef";
            this.btTef.Size = new System.Drawing.Size(88, 29);
            this.btTef.TabIndex = 34;
            this.btTef.Text = "TEF";
            this.btTef.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btTef.UseVisualStyleBackColor = true;
            this.btTef.Click += new System.EventHandler(this.btTef_Click);

            this.btnVerificarBase.Enabled = false;
            this.btnVerificarBase.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.btnVerificarBase.Image = ((System.Drawing.Image)(resources.GetObject("btnVerificarBase.Image")));
            this.btnVerificarBase.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVerificarBase.Location = new System.Drawing.Point(422, 25);
            this.btnVerificarBase.Name = "btnVerificarBase";
            this.btnVerificarBase.Size = new System.Drawing.Size(137, 29);
            this.btnVerificarBase.TabIndex = 33;
            this.btnVerificarBase.Text = "Verificar Base";
            this.btnVerificarBase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnVerificarBase.UseVisualStyleBackColor = true;
            this.btnVerificarBase.Click += new System.EventHandler(this.btnVerificarBase_Click);

            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label2.Location = new System.Drawing.Point(10, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(113, 17);
            this.label2.TabIndex = 32;
            this.label2.Text = "Banco de Dados";

            this.btnConfigurarExpress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnConfigurarExpress.Image = ((System.Drawing.Image)(resources.GetObject("btnConfigurarExpress.Image")));
            this.btnConfigurarExpress.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConfigurarExpress.Location = new System.Drawing.Point(881, 30);
            this.btnConfigurarExpress.Name = "btnConfigurarExpress";
            this.btnConfigurarExpress.Size = new System.Drawing.Size(157, 27);
            this.btnConfigurarExpress.TabIndex = 35;
            this.btnConfigurarExpress.Text = "Configurar Servidor Rede";
            this.btnConfigurarExpress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnConfigurarExpress.UseVisualStyleBackColor = true;
            this.btnConfigurarExpress.Click += new System.EventHandler(this.btnConfigurarExpress_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(1050, 610);
            this.Controls.Add(this.btnConfigurarExpress);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.btnReconfigurarLocalDB);
            this.Controls.Add(this.btnVerificarInstancias);
            this.Controls.Add(this.btnAnexarBD);
            this.Controls.Add(this.btnRestaurarBackUp);
            this.Controls.Add(this.btnCarregarBD);
            this.Controls.Add(this.txtConexao);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnExecuteSQL);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.Name = "frmZenlenexConexaoBD";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TorleRix - Utilidades para BD";
            this.Load += new System.EventHandler(this.frmZenlenex_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
