/*
 * Loads the one movement selected by xIdMov from tbMovDados, tbMovDest, tbMovProd and tbMovFaturas
 * into four grids when the form loads, and writes the current row back to its table each time the
 * user finishes editing a cell. Each load step opens a Conexao, runs a SELECT filtered on the
 * movement id, puts the result in xDt and binds it to its grid, reporting status through RetTexto
 * and RetNumero instead of throwing. The product and invoice grids get a button column at index 0
 * before binding, so their data cells start at index 1, while the other two grids start at 0; the
 * UPDATE methods depend on these offsets because they read cells by position. Clicking a row's
 * button on the product or invoice grid opens a modal form with that row's key. Three of the four
 * UPDATE methods match the row through frmEdicaoContingencia_3.ChaveOriginal and call
 * ConfirmarLinha once the UPDATE has run.
 */
using TorleRix.Util;
using JalviVan.Fit.Code;
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace JalviVan.Fit.Cadastros
{
    public partial class EdicaoContingencia : Form
    {
        /// <summary>
        /// Movement id that filters every SELECT run on load and the WHERE of the tbMovDados
        /// UPDATE. It has to be set before the form is shown, because Load reads it at once to
        /// build all four queries.
        /// </summary>
        public Guid? xIdMov { get; set; }
        /// <summary>
        /// Holds the DataTable from the most recent load step. Each Popular method overwrites it
        /// and binds it before the next one runs, so each grid keeps its own table; after a fully
        /// successful Load it holds the tbMovFaturas rows.
        /// </summary>
        public DataTable xDt { get; private set; }
        /// <summary>
        /// Status text of the last load step that ran: the connection's message, the query's
        /// message, an error built from an exception, or the success text.
        /// </summary>
        public string RetTexto { get; private set; }
        /// <summary>
        /// Set to 1 when a load step fails. No code in this class assigns any other value, so once
        /// any load step fails it stays 1 for the life of the form.
        /// </summary>
        public int RetNumero { get; private set; }
        public EdicaoContingencia()
        {
            // Creates the grids, labels and designer data components; the grids stay empty until
            // Load queries the database.
            InitializeComponent();
        }


        /// <summary>
        /// Fills the four grids in a fixed order. The steps are independent: a failure in one only
        /// leaves that grid unbound and sets RetNumero, and the following steps still run and
        /// overwrite RetTexto, so RetTexto describes only the last step.
        /// </summary>
        private void EdicaoContingencia_Load(object sender, EventArgs e)
        {
            PopularTbMovDados();
            PopularTbMovDest();
            PopularTbMovProd();
            PopularTbMovFaturas();
        }
        /// <summary>
        /// Adds a button column captioned Expandir to a grid. It has to run before the grid's
        /// DataSource is set, so the button lands at column index 0 and the generated data columns
        /// follow from index 1. The UPDATE code for these grids reads cells by index and counts on
        /// this shift.
        /// </summary>
        private void AdicionarButton(DataGridView xGrid)
        {
            DataGridViewButtonColumn btn = new DataGridViewButtonColumn();
            btn.Name = "btnExpandir";
            btn.HeaderText = "Button";
            btn.Text = "Expandir";
            // With this set, every cell in the column shows the Text value, so each row shows the
            // same Expandir caption whatever the bound data holds.
            btn.UseColumnTextForButtonValue = true;
            xGrid.Columns.Add(btn);
            btn.Tag = xIdMov;
            // At this point the button is the only column in the grid, so index 0 is the button
            // column, and it is sized to fit its cells.
            xGrid.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        }
        /// <summary>
        /// Loads the tbMovDados row of the movement into its grid. The explicit column list fixes
        /// the grid's cell order, which EditartbMovDados reads back by index 0 to 34.
        /// </summary>
        private void PopularTbMovDados()
        {
            Conexao conexao = new Conexao();

            try
            {
                conexao.StringConexao = Configuracoes.StringConexao;
                // A failed open is reported through conexao.RetNumero rather than an exception. A
                // value of 1 ends the method; finally still closes the connection and the grid is
                // left unbound.
                conexao.AbreConexao(0);
                RetTexto = conexao.RetTexto;

                if (conexao.RetNumero == 1)
                {
                    RetNumero = 1;
                    return;
                }
                // 35 columns are selected, from mov_idMov at index 0 to mov_nroIdentificacao at
                // index 34. sys_dUpdate is not among them, so the grid neither shows nor edits it,
                // and the save fills it in on its own.
                StringBuilder sql = new StringBuilder();
                sql.AppendLine("SELECT [mov_idMov]			  ");
                sql.AppendLine("      ,[mov_idSessao]		  ");
                sql.AppendLine("      ,[mov_idEmit]			  ");
                sql.AppendLine("      ,[mov_idTransp]		  ");
                sql.AppendLine("      ,[mov_idOperador]		  ");
                sql.AppendLine("      ,[mov_tpMov]			  ");
                sql.AppendLine("      ,[mov_versao]			  ");
                sql.AppendLine("      ,[mov_id]				  ");
                sql.AppendLine("      ,[mov_cUf]			  ");
                sql.AppendLine("      ,[mov_cNf]			  ");
                sql.AppendLine("      ,[mov_natOp]			  ");
                sql.AppendLine("      ,[mov_indPag]			  ");
                sql.AppendLine("      ,[mov_mod]			  ");
                sql.AppendLine("      ,[mov_serie]			  ");
                sql.AppendLine("      ,[mov_nNf]			  ");
                sql.AppendLine("      ,[mov_dhEmi]			  ");
                sql.AppendLine("      ,[mov_dhSaiEnt]		  ");
                sql.AppendLine("      ,[mov_tpNF]			  ");
                sql.AppendLine("      ,[mov_idDest]			  ");
                sql.AppendLine("      ,[mov_cMunFG]			  ");
                sql.AppendLine("      ,[mov_tpImp]			  ");
                sql.AppendLine("      ,[mov_tpEmis]			  ");
                sql.AppendLine("      ,[mov_cDV]			  ");
                sql.AppendLine("      ,[mov_tpAmb]			  ");
                sql.AppendLine("      ,[mov_finNFe]			  ");
                sql.AppendLine("      ,[mov_indFinal]		  ");
                sql.AppendLine("      ,[mov_indPres]		  ");
                sql.AppendLine("      ,[mov_verProc]		  ");
                sql.AppendLine("      ,[mov_schema]			  ");
                sql.AppendLine("      ,[mov_infCpl]			  ");
                sql.AppendLine("      ,[mov_infAdFisco]		  ");
                sql.AppendLine("      ,[mov_indIntermed]	  ");
                sql.AppendLine("      ,[mov_infInterDoc]	  ");
                sql.AppendLine("      ,[mov_infInterIdCadTran]");
                sql.AppendLine("      ,[mov_nroIdentificacao] ");
                sql.AppendLine("  FROM [tbMovDados]			  ");
                sql.AppendLine(" WHERE mov_idMov = '" + xIdMov.ToString() + "'");
                // MDataTable also reports failure through RetNumero. The check below runs before
                // the result is treated as valid.
                xDt = conexao.MDataTable(sql.ToString());

                if (conexao.RetNumero == 1)
                {
                    RetTexto = conexao.RetTexto;
                    RetNumero = conexao.RetNumero;
                    return;
                }
                // Reached only when both the open and the query report success.
                RetTexto = "Busca Efetuada com Sucesso";
            }
            catch (Exception erro)
            {
                // An exception from any step lands here. The return skips the DataSource
                // assignment below, and the finally block still runs before the method leaves.
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(ErrosXml.RetornarMetodo.Nenhum, erro.Message, false);
                return;
            }
            finally
            {
                // Runs on every path, including the early returns inside try, so the connection is
                // closed before the grid is bound.
                conexao.FecharConexao();
            }
            // Binding happens only after a successful query, because every failure path returns
            // before this line. The grid keeps this DataTable even after later load steps assign
            // new tables to xDt.
            tbMovDados.DataSource = xDt;
        }

        /// <summary>
        /// Loads the tbMovDest rows of the movement with select *, so the grid's columns follow the
        /// table's own column order from index 0. EditartbMovDest reads cells 0 to 21 in that
        /// order.
        /// </summary>
        private void PopularTbMovDest()
        {
            Conexao conexao = new Conexao();

            try
            {
                conexao.StringConexao = Configuracoes.StringConexao;
                conexao.AbreConexao(0);
                RetTexto = conexao.RetTexto;

                if (conexao.RetNumero == 1)
                {
                    RetNumero = 1;
                    return;
                }
                // The same open, query and status pattern as PopularTbMovDados, filtered on
                // dest_idMov.
                xDt = conexao.MDataTable("select * from tbMovDest where dest_idMov = '" + xIdMov.ToString() + "'");

                if (conexao.RetNumero == 1)
                {
                    RetTexto = conexao.RetTexto;
                    RetNumero = conexao.RetNumero;
                    return;
                }
                RetTexto = "Busca Efetuada com Sucesso";
            }
            catch (Exception erro)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(ErrosXml.RetornarMetodo.Nenhum, erro.Message, false);
                return;
            }
            finally
            {
                conexao.FecharConexao();
            }
            // No button column is added here, unlike the product and invoice grids, so data cells
            // keep indexes from 0.
            tbMovDest.DataSource = xDt;
        }

        /// <summary>
        /// Loads the tbMovProd rows of the movement. Status and closing work as in
        /// PopularTbMovDados; the difference is the button column added before binding.
        /// </summary>
        private void PopularTbMovProd()
        {
            Conexao conexao = new Conexao();

            try
            {
                conexao.StringConexao = Configuracoes.StringConexao;
                conexao.AbreConexao(0);
                RetTexto = conexao.RetTexto;

                if (conexao.RetNumero == 1)
                {
                    RetNumero = 1;
                    return;
                }
                // select * returns the table's column order. EditartbMovProd expects prod_idProd
                // first and sys_dUpdate as the 39th column, which puts them at cells 1 and 39 once
                // the button is in front.
                xDt = conexao.MDataTable("select * from tbMovProd where prod_idMov = '" + xIdMov.ToString() + "'");

                if (conexao.RetNumero == 1)
                {
                    RetTexto = conexao.RetTexto;
                    RetNumero = conexao.RetNumero;
                    return;
                }
                RetTexto = "Busca Efetuada com Sucesso";
            }
            catch (Exception erro)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(ErrosXml.RetornarMetodo.Nenhum, erro.Message, false);
                return;
            }
            finally
            {
                conexao.FecharConexao();
            }
            // Has to come before the DataSource assignment. A column added after binding would be
            // appended after the data columns, and prod_idProd would no longer sit at Cells[1],
            // where EditartbMovProd reads it.
            AdicionarButton(tbMovProd);
            tbMovProd.DataSource = xDt;
        }

        /// <summary>
        /// Loads the tbMovFaturas rows of the movement and binds them behind a button column.
        /// EditartbMovFaturas reads cells 1 to 4 as fat_idFatura, fat_idMov, fat_idProdutoPag and
        /// sys_dUpdate, so these have to be the first four columns select * returns.
        /// </summary>
        private void PopularTbMovFaturas()
        {
            Conexao conexao = new Conexao();

            try
            {
                conexao.StringConexao = Configuracoes.StringConexao;
                conexao.AbreConexao(0);
                RetTexto = conexao.RetTexto;

                if (conexao.RetNumero == 1)
                {
                    RetNumero = 1;
                    return;
                }
                // Same status handling as the other loads, filtered on fat_idMov.
                xDt = conexao.MDataTable("select * from tbMovFaturas where fat_idMov = '" + xIdMov.ToString() + "'");

                if (conexao.RetNumero == 1)
                {
                    RetTexto = conexao.RetTexto;
                    RetNumero = conexao.RetNumero;
                    return;
                }
                RetTexto = "Busca Efetuada com Sucesso";
            }
            catch (Exception erro)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(ErrosXml.RetornarMetodo.Nenhum, erro.Message, false);
                return;
            }
            finally
            {
                conexao.FecharConexao();
            }
            // The same order rule as in PopularTbMovProd applies: add the button first, then bind.
            AdicionarButton(tbMovFaturas);
            tbMovFaturas.DataSource = xDt;
        }


        private void tbMovDados_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            var column = grid.Columns[e.ColumnIndex];

            if (column is DataGridViewButtonColumn && e.RowIndex >= 0)
            {

            }
        }

        /// <summary>
        /// Opens the product detail form when an Expandir button is clicked in a data row of the
        /// product grid.
        /// </summary>
        private void tbMovProd_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            var column = grid.Columns[e.ColumnIndex];

            // Header clicks arrive with RowIndex -1, and clicks in data columns fail the type
            // test, so only a button cell in a real row gets past this check.
            if (column is DataGridViewButtonColumn && e.RowIndex >= 0)
            {
                Cadastros.Controles.EdicaoContingencia.frmEdicaoContingencia_4 f = new Controles.EdicaoContingencia.frmEdicaoContingencia_4();
                // The key is read by column name, so the button column at index 0 does not affect
                // it. It is passed to the detail form as text through xIdProd.
                f.xIdProd = tbMovProd.CurrentRow.Cells["prod_idProd"].Value.ToString();
                // ShowDialog blocks until the detail form closes. The product grid is not reloaded
                // afterwards, so changes made there only appear after the form is opened again.
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the invoice detail form when an Expandir button is clicked in a data row of the
        /// invoice grid.
        /// </summary>
        private void tbMovFaturas_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            var column = grid.Columns[e.ColumnIndex];
            // RowIndex -1 marks the header row. Only button cells in data rows open the form.
            if (column is DataGridViewButtonColumn && e.RowIndex >= 0)
            {
                Cadastros.Controles.EdicaoContingencia.frmEdicaoContingencia_2 f = new Controles.EdicaoContingencia.frmEdicaoContingencia_2();
                // fat_idFatura is read by name from the current row and passed as text through
                // xIdFat before the modal form opens.
                f.xIdFat = tbMovFaturas.CurrentRow.Cells["fat_idFatura"].Value.ToString();
                f.ShowDialog();
            }
        }



        /// <summary>
        /// Fires once for each committed cell edit, so every changed cell triggers an UPDATE of the
        /// whole current row and a message to the user.
        /// </summary>
        private void tbMovDados_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            EditartbMovDados(tbMovDados);
        }


        /// <summary>
        /// Each committed edit in the recipient grid saves the whole current row at once.
        /// </summary>
        private void tbMovDest_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            EditartbMovDest(tbMovDest);
        }

        /// <summary>
        /// Each committed edit in the product grid saves the whole current row, including the key,
        /// through EditartbMovProd.
        /// </summary>
        private void tbMovProd_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            EditartbMovProd(tbMovProd);
        }

        /// <summary>
        /// Each committed edit in the invoice grid saves the four written columns of the current
        /// row.
        /// </summary>
        private void tbMovFaturas_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            EditartbMovFaturas(tbMovFaturas);
        }




        /// <summary>
        /// The UPDATE runs on its own SqlConnection built from conexao's connection string.
        /// </summary>
        private void EditartbMovDados(DataGridView xGrid)
        {
            // conexao is used here only for its connection string and is closed in finally. The
            // command below runs on conn.
            Conexao conexao = new Conexao();
            System.Data.SqlClient.SqlConnection conn = null;

            conexao.StringConexao = Configuracoes.StringConexao;
            conexao.AbreConexao(0);
            try
            {
                // Every selected column is written back, mov_idMov included. The WHERE uses
                // xIdMov, the id the form was opened with, and not the grid's id cell.
                String sqlEditar = "UPDATE [dbo].[tbMovDados]                     SET" +
                                                                                 "[mov_idMov] =           @mov_idMov                    " +
                                                                                ",[mov_idSessao] =          @mov_idSessao                 " +
                                                                                ",[mov_idEmit] =            @mov_idEmit                   " +
                                                                                ",[mov_idTransp] =          @mov_idTransp                 " +
                                                                                ",[mov_idOperador] =        @mov_idOperador               " +
                                                                                ",[mov_tpMov] =             @mov_tpMov                    " +
                                                                                ",[mov_versao] =            @mov_versao                   " +
                                                                                ",[mov_id] =                @mov_id                       " +
                                                                                ",[mov_cUf] =               @mov_cUf                      " +
                                                                                ",[mov_cNf] =               @mov_cNf                      " +
                                                                                ",[mov_natOp] =             @mov_natOp                    " +
                                                                                ",[mov_indPag] =            @mov_indPag                   " +
                                                                                ",[mov_mod] =               @mov_mod                      " +
                                                                                ",[mov_serie] =             @mov_serie                    " +
                                                                                ",[mov_nNf] =               @mov_nNf                      " +
                                                                                ",[mov_dhEmi] =             @mov_dhEmi                    " +
                                                                                ",[mov_dhSaiEnt] =          @mov_dhSaiEnt                 " +
                                                                                ",[mov_tpNF] =              @mov_tpNF                     " +
                                                                                ",[mov_idDest] =            @mov_idDest                   " +
                                                                                ",[mov_cMunFG] =            @mov_cMunFG                   " +
                                                                                ",[mov_tpImp] =             @mov_tpImp                    " +
                                                                                ",[mov_tpEmis] =            @mov_tpEmis                   " +
                                                                                ",[mov_cDV] =               @mov_cDV                      " +
                                                                                ",[mov_tpAmb] =             @mov_tpAmb                    " +
                                                                                ",[mov_finNFe] =            @mov_finNFe                   " +
                                                                                ",[mov_indFinal] =          @mov_indFinal                 " +
                                                                                ",[mov_indPres] =           @mov_indPres                  " +
                                                                                ",[mov_verProc] =           @mov_verProc                  " +
                                                                                ",[mov_schema] =            @mov_schema                   " +
                                                                                ",[mov_infCpl] =            @mov_infCpl                   " +
                                                                                ",[mov_infAdFisco] =        @mov_infAdFisco               " +
                                                                                ",[mov_indIntermed] =       @mov_indIntermed              " +
                                                                                ",[mov_infInterDoc] =       @mov_infInterDoc              " +
                                                                                ",[mov_infInterIdCadTran] = @mov_infInterIdCadTran        " +
                                                                                ",[mov_nroIdentificacao] =  @mov_nroIdentificacao        " +
                                                                                ",[sys_dUpdate] =           @sys_dUpdate                  " +
                                    "where mov_idMov = '" + xIdMov.ToString() + "'";


                conn = new System.Data.SqlClient.SqlConnection(conexao.StringConexao);
                conn.Open();

                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sqlEditar, conn);
                // Values are bound by cell position 0 to 34, matching the SELECT list in
                // PopularTbMovDados, and reordering that list would send values to other columns.
                // For example, mov_nNf is the 15th selected column, so it is read from Cells[14].
                // AddWithValue takes each parameter's SQL type from the runtime type of the cell
                // value.
                cmd.Parameters.AddWithValue("@mov_idMov", xGrid.CurrentRow.Cells[0].Value);
                cmd.Parameters.AddWithValue("@mov_idSessao", xGrid.CurrentRow.Cells[1].Value);
                cmd.Parameters.AddWithValue("@mov_idEmit", xGrid.CurrentRow.Cells[2].Value);
                cmd.Parameters.AddWithValue("@mov_idTransp", xGrid.CurrentRow.Cells[3].Value);
                cmd.Parameters.AddWithValue("@mov_idOperador", xGrid.CurrentRow.Cells[4].Value);
                cmd.Parameters.AddWithValue("@mov_tpMov", xGrid.CurrentRow.Cells[5].Value);
                cmd.Parameters.AddWithValue("@mov_versao", xGrid.CurrentRow.Cells[6].Value);
                cmd.Parameters.AddWithValue("@mov_id", xGrid.CurrentRow.Cells[7].Value);
                cmd.Parameters.AddWithValue("@mov_cUf", xGrid.CurrentRow.Cells[8].Value);
                cmd.Parameters.AddWithValue("@mov_cNf", xGrid.CurrentRow.Cells[9].Value);
                cmd.Parameters.AddWithValue("@mov_natOp", xGrid.CurrentRow.Cells[10].Value);
                cmd.Parameters.AddWithValue("@mov_indPag", xGrid.CurrentRow.Cells[11].Value);
                cmd.Parameters.AddWithValue("@mov_mod", xGrid.CurrentRow.Cells[12].Value);
                cmd.Parameters.AddWithValue("@mov_serie", xGrid.CurrentRow.Cells[13].Value);
                cmd.Parameters.AddWithValue("@mov_nNf", xGrid.CurrentRow.Cells[14].Value);
                cmd.Parameters.AddWithValue("@mov_dhEmi", xGrid.CurrentRow.Cells[15].Value);
                cmd.Parameters.AddWithValue("@mov_dhSaiEnt", xGrid.CurrentRow.Cells[16].Value);
                cmd.Parameters.AddWithValue("@mov_tpNF", xGrid.CurrentRow.Cells[17].Value);
                cmd.Parameters.AddWithValue("@mov_idDest", xGrid.CurrentRow.Cells[18].Value);
                cmd.Parameters.AddWithValue("@mov_cMunFG", xGrid.CurrentRow.Cells[19].Value);
                cmd.Parameters.AddWithValue("@mov_tpImp", xGrid.CurrentRow.Cells[20].Value);
                cmd.Parameters.AddWithValue("@mov_tpEmis", xGrid.CurrentRow.Cells[21].Value);
                cmd.Parameters.AddWithValue("@mov_cDV", xGrid.CurrentRow.Cells[22].Value);
                cmd.Parameters.AddWithValue("@mov_tpAmb", xGrid.CurrentRow.Cells[23].Value);
                cmd.Parameters.AddWithValue("@mov_finNFe", xGrid.CurrentRow.Cells[24].Value);
                cmd.Parameters.AddWithValue("@mov_indFinal", xGrid.CurrentRow.Cells[25].Value);
                cmd.Parameters.AddWithValue("@mov_indPres", xGrid.CurrentRow.Cells[26].Value);
                cmd.Parameters.AddWithValue("@mov_verProc", xGrid.CurrentRow.Cells[27].Value);
                cmd.Parameters.AddWithValue("@mov_schema", xGrid.CurrentRow.Cells[28].Value);
                cmd.Parameters.AddWithValue("@mov_infCpl", xGrid.CurrentRow.Cells[29].Value);
                cmd.Parameters.AddWithValue("@mov_infAdFisco", xGrid.CurrentRow.Cells[30].Value);
                cmd.Parameters.AddWithValue("@mov_indIntermed", xGrid.CurrentRow.Cells[31].Value);
                cmd.Parameters.AddWithValue("@mov_infInterDoc", xGrid.CurrentRow.Cells[32].Value);
                cmd.Parameters.AddWithValue("@mov_infInterIdCadTran", xGrid.CurrentRow.Cells[33].Value);
                cmd.Parameters.AddWithValue("@mov_nroIdentificacao", xGrid.CurrentRow.Cells[34].Value);
                // sys_dUpdate is not in this grid, so the local clock supplies it on every save.
                cmd.Parameters.AddWithValue("@sys_dUpdate", DateTime.Now);

                // The success message follows whenever ExecuteNonQuery returns, whatever row count
                // it reports.
                cmd.ExecuteNonQuery();
                Configuracoes.MostrarMensagem("Finalizado", "Dados alterados.", Mensagem.TpMensagem.Sucesso);

            }
            catch (Exception erro)
            {
                // Any exception, from opening conn through executing, is shown to the user with
                // its message. Nothing is rethrown, and the grid keeps the edited value.
                Configuracoes.MostrarMensagem("Erro", "Não foi possível realizar as alterações, Motivo: " + erro.Message, Mensagem.TpMensagem.Erro);
            }
            finally
            {
                // conn is still null if the failure came before it was created, hence the check
                // before disposing.
                if (conn != null) conn.Dispose();
                conexao.FecharConexao();
            }
        }
        /// <summary>
        /// Writes the current tbMovDest row back, all 22 cells. sys_idInsert, sys_dInsert and
        /// sys_dUpdate are written exactly as the grid row holds them.
        /// </summary>
        private void EditartbMovDest(DataGridView xGrid)
        {
            Conexao conexao = new Conexao();
            System.Data.SqlClient.SqlConnection conn = null;

            conexao.StringConexao = Configuracoes.StringConexao;
            conexao.AbreConexao(0);
            try
            {
                // The row is matched on the dest_idDest it was last saved with, so editing the key
                // cell still updates the loaded row.
                String sqlEditar = "UPDATE[dbo].[tbMovDest]                                   SET" +
                                                                                              "[dest_idDest] =                @dest_idDest             " +
                                                                                             ",[dest_idMov] =                 @dest_idMov              " +
                                                                                             ",[dest_idCadastro] =            @dest_idCadastro         " +
                                                                                             ",[dest_doc] =                   @dest_doc                " +
                                                                                             ",[dest_indIEDest] =             @dest_indIEDest          " +
                                                                                             ",[dest_ie] =                    @dest_ie                 " +
                                                                                             ",[dest_xNome] =                 @dest_xNome              " +
                                                                                             ",[dest_fone] =                  @dest_fone               " +
                                                                                             ",[dest_email] =                 @dest_email              " +
                                                                                             ",[dest_cep] =                   @dest_cep                " +
                                                                                             ",[dest_xLgr] =                  @dest_xLgr               " +
                                                                                             ",[dest_nro] =                   @dest_nro                " +
                                                                                             ",[dest_xCpl] =                  @dest_xCpl               " +
                                                                                             ",[dest_xBairro] =               @dest_xBairro            " +
                                                                                             ",[dest_cMun] =                  @dest_cMun               " +
                                                                                             ",[dest_xMun] =                  @dest_xMun               " +
                                                                                             ",[dest_uf] =                    @dest_uf                 " +
                                                                                             ",[dest_cPais] =                 @dest_cPais              " +
                                                                                             ",[dest_xPais] =                 @dest_xPais              " +
                                                                                             ",[sys_idInsert] =               @sys_idInsert            " +
                                                                                             ",[sys_dInsert] =                @sys_dInsert             " +
                                                                                             ",[sys_dUpdate] =                @sys_dUpdate             " +
                                    "WHERE dest_idDest = @dest_idDestOriginal";


                conn = new System.Data.SqlClient.SqlConnection(conexao.StringConexao);
                conn.Open();

                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sqlEditar, conn);
                // This grid has no button column, so cells start at 0. They follow the column
                // order of "select * from tbMovDest".
                cmd.Parameters.AddWithValue("@dest_idDest", xGrid.CurrentRow.Cells[0].Value);
                // The WHERE key comes from frmEdicaoContingencia_3.ChaveOriginal for this grid,
                // not from Cells[0], so it can differ from the new dest_idDest being written.
                cmd.Parameters.AddWithValue("@dest_idDestOriginal", Controles.EdicaoContingencia.frmEdicaoContingencia_3.ChaveOriginal(xGrid));
                cmd.Parameters.AddWithValue("@dest_idMov", xGrid.CurrentRow.Cells[1].Value);
                cmd.Parameters.AddWithValue("@dest_idCadastro", xGrid.CurrentRow.Cells[2].Value);
                cmd.Parameters.AddWithValue("@dest_doc", xGrid.CurrentRow.Cells[3].Value);
                cmd.Parameters.AddWithValue("@dest_indIEDest", xGrid.CurrentRow.Cells[4].Value);
                cmd.Parameters.AddWithValue("@dest_ie", xGrid.CurrentRow.Cells[5].Value);
                cmd.Parameters.AddWithValue("@dest_xNome", xGrid.CurrentRow.Cells[6].Value);
                cmd.Parameters.AddWithValue("@dest_fone", xGrid.CurrentRow.Cells[7].Value);
                cmd.Parameters.AddWithValue("@dest_email", xGrid.CurrentRow.Cells[8].Value);
                cmd.Parameters.AddWithValue("@dest_cep", xGrid.CurrentRow.Cells[9].Value);
                cmd.Parameters.AddWithValue("@dest_xLgr", xGrid.CurrentRow.Cells[10].Value);
                cmd.Parameters.AddWithValue("@dest_nro", xGrid.CurrentRow.Cells[11].Value);
                cmd.Parameters.AddWithValue("@dest_xCpl", xGrid.CurrentRow.Cells[12].Value);
                cmd.Parameters.AddWithValue("@dest_xBairro", xGrid.CurrentRow.Cells[13].Value);
                cmd.Parameters.AddWithValue("@dest_cMun", xGrid.CurrentRow.Cells[14].Value);
                cmd.Parameters.AddWithValue("@dest_xMun", xGrid.CurrentRow.Cells[15].Value);
                cmd.Parameters.AddWithValue("@dest_uf", xGrid.CurrentRow.Cells[16].Value);
                cmd.Parameters.AddWithValue("@dest_cPais", xGrid.CurrentRow.Cells[17].Value);
                cmd.Parameters.AddWithValue("@dest_xPais", xGrid.CurrentRow.Cells[18].Value);
                cmd.Parameters.AddWithValue("@sys_idInsert", xGrid.CurrentRow.Cells[19].Value);
                cmd.Parameters.AddWithValue("@sys_dInsert", xGrid.CurrentRow.Cells[20].Value);
                // Unlike the tbMovDados save, sys_dUpdate here comes from the grid cell and not
                // from the clock.
                cmd.Parameters.AddWithValue("@sys_dUpdate", xGrid.CurrentRow.Cells[21].Value);

                cmd.ExecuteNonQuery();
                // Reached only when ExecuteNonQuery returns without throwing. On a failure the
                // catch runs instead and this call is skipped.
                Controles.EdicaoContingencia.frmEdicaoContingencia_3.ConfirmarLinha(xGrid);
                Configuracoes.MostrarMensagem("Finalizado", "Dados alterados.", Mensagem.TpMensagem.Sucesso);

            }
            catch (Exception erro)
            {
                Configuracoes.MostrarMensagem("Erro", "Não foi possível realizar as alterações, Motivo: " + erro.Message, Mensagem.TpMensagem.Erro);
            }
            finally
            {
                if (conn != null) conn.Dispose();
                conexao.FecharConexao();
            }
        }
        /// <summary>
        /// Writes the current tbMovProd row. Cells are offset by one because PopularTbMovProd put
        /// the button column at index 0: prod_idProd is Cells[1] and sys_dUpdate is Cells[39]. For
        /// example, prod_nItem is the eighth data column and is read from Cells[8].
        /// </summary>
        private void EditartbMovProd(DataGridView xGrid)
        {
            Conexao conexao = new Conexao();
            System.Data.SqlClient.SqlConnection conn = null;

            conexao.StringConexao = Configuracoes.StringConexao;
            conexao.AbreConexao(0);
            try
            {
                // The row is matched on the prod_idProd it was last saved with. All 39 columns are
                // written back as the grid row holds them, including sys_idInsert and sys_dInsert.
                String sqlEditar = "UPDATE [dbo].[tbMovProd]                                            SET" +
                                                                                                         "[prod_idProd] =                     @prod_idProd                   " +
                                                                                                        ",[prod_idProdPai] =                  @prod_idProdPai                " +
                                                                                                        ",[prod_idMov] =                      @prod_idMov                    " +
                                                                                                        ",[prod_idProduto] =                  @prod_idProduto                " +
                                                                                                        ",[prod_idOperador] =                 @prod_idOperador               " +
                                                                                                        ",[prod_idVendedor] =                 @prod_idVendedor               " +
                                                                                                        ",[prod_idTabPreco] =                 @prod_idTabPreco               " +
                                                                                                        ",[prod_nItem] =                      @prod_nItem                    " +
                                                                                                        ",[prod_tpProduto] =                  @prod_tpProduto                " +
                                                                                                        ",[prod_cProd] =                      @prod_cProd                    " +
                                                                                                        ",[prod_cEan] =                       @prod_cEan                     " +
                                                                                                        ",[prod_xProd] =                      @prod_xProd                    " +
                                                                                                        ",[prod_ncm] =                        @prod_ncm                      " +
                                                                                                        ",[prod_cest] =                       @prod_cest                     " +
                                                                                                        ",[prod_Cfop] =                       @prod_Cfop                     " +
                                                                                                        ",[prod_vCusto] =                     @prod_vCusto                   " +
                                                                                                        ",[prod_vOrig] =                      @prod_vOrig                    " +
                                                                                                        ",[prod_uCom] =                       @prod_uCom                     " +
                                                                                                        ",[prod_qCom] =                       @prod_qCom                     " +
                                                                                                        ",[prod_fator] =                      @prod_fator                    " +
                                                                                                        ",[prod_vUnCom] =                     @prod_vUnCom                   " +
                                                                                                        ",[prod_vProd] =                      @prod_vProd                    " +
                                                                                                        ",[prod_vFrete] =                     @prod_vFrete                   " +
                                                                                                        ",[prod_vSeg] =                       @prod_vSeg                     " +
                                                                                                        ",[prod_vDesc] =                      @prod_vDesc                    " +
                                                                                                        ",[prod_vOutro] =                     @prod_vOutro                   " +
                                                                                                        ",[prod_pTribFed] =                   @prod_pTribFed                 " +
                                                                                                        ",[prod_pTribEst] =                   @prod_pTribEst                 " +
                                                                                                        ",[prod_pTribMun] =                   @prod_pTribMun                 " +
                                                                                                        ",[prod_pTotTrib] =                   @prod_pTotTrib                 " +
                                                                                                        ",[prod_ecfAliq] =                    @prod_ecfAliq                  " +
                                                                                                        ",[prod_indEscala] =                  @prod_indEscala                " +
                                                                                                        ",[prod_CNPJFab] =                    @prod_CNPJFab                  " +
                                                                                                        ",[prod_cBenef] =                     @prod_cBenef                   " +
                                                                                                        ",[prod_indStatus] =                  @prod_indStatus                " +
                                                                                                        ",[prod_indFin] =                     @prod_indFin                   " +
                                                                                                        ",[sys_idInsert] =                    @sys_idInsert                  " +
                                                                                                        ",[sys_dInsert] =                     @sys_dInsert                   " +
                                                                                                        ",[sys_dUpdate] =                     @sys_dUpdate                   " +
                                    "WHERE              prod_idProd = @prod_idProdOriginal";


                conn = new System.Data.SqlClient.SqlConnection(conexao.StringConexao);
                conn.Open();

                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sqlEditar, conn);
                cmd.Parameters.AddWithValue("@prod_idProd", xGrid.CurrentRow.Cells[1].Value);
                // As in the recipient save, the WHERE key comes from ChaveOriginal, so the new
                // prod_idProd in Cells[1] can be written over the old one.
                cmd.Parameters.AddWithValue("@prod_idProdOriginal", Controles.EdicaoContingencia.frmEdicaoContingencia_3.ChaveOriginal(xGrid));
                cmd.Parameters.AddWithValue("@prod_idProdPai", xGrid.CurrentRow.Cells[2].Value);
                cmd.Parameters.AddWithValue("@prod_idMov", xGrid.CurrentRow.Cells[3].Value);
                cmd.Parameters.AddWithValue("@prod_idProduto", xGrid.CurrentRow.Cells[4].Value);
                cmd.Parameters.AddWithValue("@prod_idOperador", xGrid.CurrentRow.Cells[5].Value);
                cmd.Parameters.AddWithValue("@prod_idVendedor", xGrid.CurrentRow.Cells[6].Value);
                cmd.Parameters.AddWithValue("@prod_idTabPreco", xGrid.CurrentRow.Cells[7].Value);
                cmd.Parameters.AddWithValue("@prod_nItem", xGrid.CurrentRow.Cells[8].Value);
                cmd.Parameters.AddWithValue("@prod_tpProduto", xGrid.CurrentRow.Cells[9].Value);
                cmd.Parameters.AddWithValue("@prod_cProd", xGrid.CurrentRow.Cells[10].Value);
                cmd.Parameters.AddWithValue("@prod_cEan", xGrid.CurrentRow.Cells[11].Value);
                cmd.Parameters.AddWithValue("@prod_xProd", xGrid.CurrentRow.Cells[12].Value);
                cmd.Parameters.AddWithValue("@prod_ncm", xGrid.CurrentRow.Cells[13].Value);
                cmd.Parameters.AddWithValue("@prod_cest", xGrid.CurrentRow.Cells[14].Value);
                cmd.Parameters.AddWithValue("@prod_Cfop", xGrid.CurrentRow.Cells[15].Value);
                cmd.Parameters.AddWithValue("@prod_vCusto", xGrid.CurrentRow.Cells[16].Value);
                cmd.Parameters.AddWithValue("@prod_vOrig", xGrid.CurrentRow.Cells[17].Value);
                cmd.Parameters.AddWithValue("@prod_uCom", xGrid.CurrentRow.Cells[18].Value);
                cmd.Parameters.AddWithValue("@prod_qCom", xGrid.CurrentRow.Cells[19].Value);
                cmd.Parameters.AddWithValue("@prod_fator", xGrid.CurrentRow.Cells[20].Value);
                cmd.Parameters.AddWithValue("@prod_vUnCom", xGrid.CurrentRow.Cells[21].Value);
                cmd.Parameters.AddWithValue("@prod_vProd", xGrid.CurrentRow.Cells[22].Value);
                cmd.Parameters.AddWithValue("@prod_vFrete", xGrid.CurrentRow.Cells[23].Value);
                cmd.Parameters.AddWithValue("@prod_vSeg", xGrid.CurrentRow.Cells[24].Value);
                cmd.Parameters.AddWithValue("@prod_vDesc", xGrid.CurrentRow.Cells[25].Value);
                cmd.Parameters.AddWithValue("@prod_vOutro", xGrid.CurrentRow.Cells[26].Value);
                cmd.Parameters.AddWithValue("@prod_pTribFed", xGrid.CurrentRow.Cells[27].Value);
                cmd.Parameters.AddWithValue("@prod_pTribEst", xGrid.CurrentRow.Cells[28].Value);
                cmd.Parameters.AddWithValue("@prod_pTribMun", xGrid.CurrentRow.Cells[29].Value);
                cmd.Parameters.AddWithValue("@prod_pTotTrib", xGrid.CurrentRow.Cells[30].Value);
                cmd.Parameters.AddWithValue("@prod_ecfAliq", xGrid.CurrentRow.Cells[31].Value);
                cmd.Parameters.AddWithValue("@prod_indEscala", xGrid.CurrentRow.Cells[32].Value);
                cmd.Parameters.AddWithValue("@prod_CNPJFab", xGrid.CurrentRow.Cells[33].Value);
                cmd.Parameters.AddWithValue("@prod_cBenef", xGrid.CurrentRow.Cells[34].Value);
                cmd.Parameters.AddWithValue("@prod_indStatus", xGrid.CurrentRow.Cells[35].Value);
                cmd.Parameters.AddWithValue("@prod_indFin", xGrid.CurrentRow.Cells[36].Value);
                cmd.Parameters.AddWithValue("@sys_idInsert", xGrid.CurrentRow.Cells[37].Value);
                cmd.Parameters.AddWithValue("@sys_dInsert", xGrid.CurrentRow.Cells[38].Value);
                // Cells[39] is the last data column. The grid therefore has 40 columns in all: the
                // button plus the 39 table columns.
                cmd.Parameters.AddWithValue("@sys_dUpdate", xGrid.CurrentRow.Cells[39].Value);
                cmd.ExecuteNonQuery();
                // Called only after the UPDATE returns, never when it throws.
                Controles.EdicaoContingencia.frmEdicaoContingencia_3.ConfirmarLinha(xGrid);
                // Shown for every committed cell edit that saved without an exception.
                Configuracoes.MostrarMensagem("Finalizado", "Dados alterados.", Mensagem.TpMensagem.Sucesso);

            }
            catch (Exception erro)
            {
                // The message carries the exception text, such as a type conversion error from a
                // cell value that does not fit its column.
                Configuracoes.MostrarMensagem("Erro", "Não foi possível realizar as alterações, Motivo: " + erro.Message, Mensagem.TpMensagem.Erro);
            }
            finally
            {
                if (conn != null) conn.Dispose();
                conexao.FecharConexao();
            }
        }
        /// <summary>
        /// Writes back the first four data cells of the current invoice row, which start after the
        /// button column at index 0.
        /// </summary>
        private void EditartbMovFaturas(DataGridView xGrid)
        {
            Conexao conexao = new Conexao();
            System.Data.SqlClient.SqlConnection conn = null;

            conexao.StringConexao = Configuracoes.StringConexao;
            conexao.AbreConexao(0);
            try
            {
                // Only these four columns are written. The row is matched on the fat_idFatura it was
                // last saved with.
                String sqlEditar = "UPDATE [dbo].[tbMovFaturas]                         SET" +
                                                                                        "[fat_idFatura] =            @fat_idFatura       " +
                                                                                       ",[fat_idMov] =               @fat_idMov           " +
                                                                                       ",[fat_idProdutoPag] =        @fat_idProdutoPag     " +
                                                                                       ",[sys_dUpdate] =             @sys_dUpdate        " +
                                     "WHERE fat_idFatura = @fat_idFaturaOriginal";


                conn = new System.Data.SqlClient.SqlConnection(conexao.StringConexao);
                conn.Open();

                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sqlEditar, conn);
                cmd.Parameters.AddWithValue("@fat_idFatura", xGrid.CurrentRow.Cells[1].Value);
                cmd.Parameters.AddWithValue("@fat_idMov", xGrid.CurrentRow.Cells[2].Value);
                cmd.Parameters.AddWithValue("@fat_idProdutoPag", xGrid.CurrentRow.Cells[3].Value);
                cmd.Parameters.AddWithValue("@sys_dUpdate", xGrid.CurrentRow.Cells[4].Value);
                // This parameter is added last, but its position does not matter, because
                // SqlClient matches parameters to the statement by name.
                cmd.Parameters.AddWithValue("@fat_idFaturaOriginal", Controles.EdicaoContingencia.frmEdicaoContingencia_3.ChaveOriginal(xGrid));

                cmd.ExecuteNonQuery();
                // Reached only when ExecuteNonQuery did not throw, so a failed save skips it.
                Controles.EdicaoContingencia.frmEdicaoContingencia_3.ConfirmarLinha(xGrid);
                Configuracoes.MostrarMensagem("Finalizado", "Dados alterados.", Mensagem.TpMensagem.Sucesso);

            }
            catch (Exception erro)
            {
                // The failure is only reported to the user. The grid cell keeps its edited value,
                // and no reload takes place.
                Configuracoes.MostrarMensagem("Erro", "Não foi possível realizar as alterações, Motivo: " + erro.Message, Mensagem.TpMensagem.Erro);
            }
            finally
            {
                // conn is disposed only if it was created. conexao is closed on every path after
                // the AbreConexao call above the try.
                if (conn != null) conn.Dispose();
                conexao.FecharConexao();
            }
        }
    }
}
