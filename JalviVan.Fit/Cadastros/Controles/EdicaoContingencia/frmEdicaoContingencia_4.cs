/*
 * Loads the rows of five tables that belong to one product id into five grids when the form loads.
 * Each time a cell edit in one of those grids ends, it writes that grid's current row back to its
 * table. Reads go through Conexao.MDataTable with the id placed in a quoted literal, while writes
 * are parameterized UPDATEs on a separate SqlConnection. The loads share xDt, RetTexto and
 * RetNumero, so each load must bind its grid before the next one overwrites xDt. The writes read
 * cells by position, so each grid's column order must stay the one its select * returned.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TorleRix.Util;
using System.Data.SqlClient;
using JalviVan.Fit.Code;

namespace JalviVan.Fit.Cadastros.Controles.EdicaoContingencia
{
    public partial class frmEdicaoContingencia_4 : Form
    {
        /// <summary>
        /// Holds whichever table was loaded last, because each Popular method overwrites it. After
        /// Load it is the promotions table, while each grid keeps the table that was bound to it.
        /// </summary>
        public DataTable xDt { get; private set; }
        /// <summary>
        /// Text of the latest step. Each load overwrites it, so after Load it describes only the
        /// promotions load.
        /// </summary>
        public String RetTexto { get; private set; }
        /// <summary>
        /// Set to 1 when a load fails. The code here never assigns it any other value.
        /// </summary>
        public Int32 RetNumero { get; private set; }
        /// <summary>
        /// Must be set before the form loads, because the Load handler reads it for all five
        /// queries.
        /// </summary>
        public String xIdProd { get; set; }

        /// <summary>
        /// Builds only the designer controls and reads nothing from the database. xIdProd can
        /// therefore be assigned after construction, as long as it is set before the form is first
        /// shown, when Load is raised.
        /// </summary>
        public frmEdicaoContingencia_4()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the five grids in order. A failed load returns early and leaves only its own grid
        /// unbound, and the remaining loads still run.
        /// </summary>
        private void frmEdicaoContingencia_4_Load(object sender, EventArgs e)
        {
            // The five loads run one after another on the UI thread, and each opens and closes its
            // own connection. RetNumero is only ever set to 1 and never cleared, so a value of 1
            // after Load means at least one of the five failed, without saying which.
            PopularTbMovProdComb();
            PopularTbMovProdInfs();
            PopularTbMovProdImpostos();
            PopularTbMovProdEstoques();
            // If this last call stops before its query, xDt keeps the table from the latest
            // earlier call that reached MDataTable. So after Load, xDt is not always the
            // promotions table.
            PopularTbMovProdPromocoes();
        }

        private void PopularTbMovProdComb()
        {
            // A fresh Conexao per call, so the five loads never share a connection. Its RetNumero
            // and RetTexto are read back after each step to detect failure, in addition to the
            // catch below.
            Conexao xConecta = new Conexao();

            try
            {
                // The connection string comes from Configuracoes on every call, and the Editar
                // methods read the same setting, so loads and saves reach the same database.
                xConecta.StringConexao = Configuracoes.StringConexao;
                xConecta.AbreConexao();

                // RetTexto takes the opening text before the check, so when opening fails it holds
                // xConecta's own message rather than a generic one.
                RetTexto = xConecta.RetTexto;

                // A RetNumero of 1 after opening ends the load here. The query and the binding are
                // skipped, while finally still calls FecharConexao.
                if (xConecta.RetNumero == 1)
                {
                    // RetTexto already holds the opening text at this point. xDt is left
                    // untouched, so it still refers to whatever an earlier load put there.
                    RetNumero = 1;
                    return;
                }

                // Single quotes in xIdProd are doubled so the id stays inside the quoted literal.
                // For example, 12'3 is sent as '12''3'. When xIdProd is null, the ?. yields null,
                // which concatenates as nothing, so this line does not throw.
                xDt = xConecta.MDataTable("select * from tbMovProdComb where prod_idProd = '" + xIdProd?.Replace("'", "''") + "'");

                // The same check after the query keeps xConecta's error text and leaves the grid
                // unbound.
                if (xConecta.RetNumero == 1)
                {
                    // The query error text replaces the opening text stored above. xDt has already
                    // been assigned with whatever MDataTable returned, but it is not bound to the
                    // grid.
                    RetTexto = xConecta.RetTexto;
                    RetNumero = xConecta.RetNumero;
                    return;
                }
                else
                {
                    // All five loads use this same fixed text, so after a success RetTexto does
                    // not tell which table was read.
                    RetTexto = "Busca Efetuada com Sucesso";
                }
            }
            catch (Exception ex)
            {
                // Any exception becomes RetTexto through ErrosXml and leaves the grid unbound.
                // This method shows nothing to the user.
                RetNumero = 1;
                // ErrosXml.RetornaErro receives code 0 and the exception message, and its return
                // value is kept as the error text. An exception thrown by AbreConexao or by
                // MDataTable lands here.
                RetTexto = ErrosXml.RetornaErro(0, ex.Message);
                return;
            }
            finally
            {
                // finally covers all four exits: the two early returns, the catch and the normal
                // path. If FecharConexao itself throws, the method leaves before the binding
                // below, and the exception propagates out of this method and the Load handler.
                xConecta.FecharConexao();
            }

            // Binding sits after the try, so it runs only when both the open and the query
            // succeeded. It must happen before the next Popular call overwrites xDt.
            tbMovProdComb.DataSource = xDt;
        }
        /// <summary>
        /// Same steps as PopularTbMovProdComb, against tbMovProdInfs.
        /// </summary>
        private void PopularTbMovProdInfs()
        {
            Conexao xConecta = new Conexao();

            try
            {
                xConecta.StringConexao = Configuracoes.StringConexao;
                xConecta.AbreConexao();

                RetTexto = xConecta.RetTexto;

                if (xConecta.RetNumero == 1)
                {
                    RetNumero = 1;
                    return;
                }

                // Filtered by the product id column, like the other loads. EditartbMovProdInfs
                // keys its UPDATE on prod_idInf instead, so the load and the save select rows by
                // different columns.
                xDt = xConecta.MDataTable("select * from tbMovProdInfs where prod_idProd = '" + xIdProd?.Replace("'", "''") + "'");

                if (xConecta.RetNumero == 1)
                {
                    RetTexto = xConecta.RetTexto;
                    RetNumero = xConecta.RetNumero;
                    return;
                }
                else
                {
                    RetTexto = "Busca Efetuada com Sucesso";
                }
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(0, ex.Message);
                return;
            }
            finally
            {
                xConecta.FecharConexao();
            }

            // Bound only on success. After a failure this grid keeps its previous DataSource, and
            // its CellEndEdit still sends the UPDATE for whatever row it shows.
            tbMovProdInfs.DataSource = xDt;

        }
        /// <summary>
        /// Same steps as PopularTbMovProdComb, against tbMovProdImpostos.
        /// </summary>
        private void PopularTbMovProdImpostos()
        {
            Conexao xConecta = new Conexao();

            try
            {
                xConecta.StringConexao = Configuracoes.StringConexao;
                xConecta.AbreConexao();

                RetTexto = xConecta.RetTexto;

                if (xConecta.RetNumero == 1)
                {
                    RetNumero = 1;
                    return;
                }

                // The column order this select * returns becomes the grid's cell order, which
                // EditartbMovProdImpostos reads as Cells[0] to Cells[44].
                xDt = xConecta.MDataTable("select * from tbMovProdImpostos where prod_idProd = '" + xIdProd?.Replace("'", "''") + "'");

                if (xConecta.RetNumero == 1)
                {
                    RetTexto = xConecta.RetTexto;
                    RetNumero = xConecta.RetNumero;
                    return;
                }
                else
                {
                    RetTexto = "Busca Efetuada com Sucesso";
                }
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(0, ex.Message);
                return;
            }
            finally
            {
                xConecta.FecharConexao();
            }

            tbMovProdImpostos.DataSource = xDt;

        }
        /// <summary>
        /// Same steps as PopularTbMovProdComb, against tbMovProdEstoques.
        /// </summary>
        private void PopularTbMovProdEstoques()
        {
            Conexao xConecta = new Conexao();

            try
            {
                xConecta.StringConexao = Configuracoes.StringConexao;
                xConecta.AbreConexao();

                RetTexto = xConecta.RetTexto;

                if (xConecta.RetNumero == 1)
                {
                    RetNumero = 1;
                    return;
                }

                // Selects by prod_idProd. EditartbMovProdEstoques matches on prod_idProdEstoque
                // instead, and it writes prod_idProd back from Cells[1].
                xDt = xConecta.MDataTable("select * from tbMovProdEstoques where prod_idProd = '" + xIdProd?.Replace("'", "''") + "'");

                if (xConecta.RetNumero == 1)
                {
                    RetTexto = xConecta.RetTexto;
                    RetNumero = xConecta.RetNumero;
                    return;
                }
                else
                {
                    RetTexto = "Busca Efetuada com Sucesso";
                }
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(0, ex.Message);
                return;
            }
            finally
            {
                xConecta.FecharConexao();
            }

            tbMovProdEstoques.DataSource = xDt;

        }
        /// <summary>
        /// Same steps as PopularTbMovProdComb, against tbMovProdPromocoes. Being last, it leaves
        /// its table in xDt and its text in RetTexto.
        /// </summary>
        private void PopularTbMovProdPromocoes()
        {
            Conexao xConecta = new Conexao();

            try
            {
                xConecta.StringConexao = Configuracoes.StringConexao;
                xConecta.AbreConexao();

                RetTexto = xConecta.RetTexto;

                if (xConecta.RetNumero == 1)
                {
                    RetNumero = 1;
                    return;
                }

                // Promotions are filtered the same way. The grid's first eight columns must line
                // up with what EditartbMovProdPromocoes reads.
                xDt = xConecta.MDataTable("select * from tbMovProdPromocoes where prod_idProd = '" + xIdProd?.Replace("'", "''") + "'");

                if (xConecta.RetNumero == 1)
                {
                    RetTexto = xConecta.RetTexto;
                    RetNumero = xConecta.RetNumero;
                    return;
                }
                else
                {
                    RetTexto = "Busca Efetuada com Sucesso";
                }
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(0, ex.Message);
                return;
            }
            finally
            {
                xConecta.FecharConexao();
            }

            // After a fully successful Load, tbMovProdPromocoes and xDt refer to the same
            // DataTable, so edits made in this grid change the rows that xDt exposes.
            tbMovProdPromocoes.DataSource = xDt;

        }

        /// <summary>
        /// CellEndEdit fires once per committed cell edit. Changing three cells in one row sends
        /// three full-row UPDATEs, each reading CurrentRow at that moment.
        /// </summary>
        private void tbMovProdComb_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // e is not used, so which cell changed plays no part. The handler saves whatever row
            // is current when the edit ends.
            EditartbMovProdComb(tbMovProdComb);
        }

        private void tbMovProdInfs_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // As with the fuel grid, each committed edit in this grid sends one UPDATE for the
            // current row.
            EditartbMovProdInfs(tbMovProdInfs);
        }

        private void tbMovProdImpostos_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            EditartbMovProdImpostos(tbMovProdImpostos);
        }

        private void tbMovProdEstoques_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            EditartbMovProdEstoques(tbMovProdEstoques);
        }

        private void tbMovProdPromocoes_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Edits to the promotions grid go to the only UPDATE here that leaves sys_idInsert and
            // sys_dInsert untouched.
            EditartbMovProdPromocoes(tbMovProdPromocoes);
        }

        /// <summary>
        /// Writes the grid's current row back to tbMovProdComb, rewriting all eighteen columns
        /// rather than just the edited cell.
        /// </summary>
        private void EditartbMovProdComb(DataGridView xGrid)
        {
            Conexao xConecta = new Conexao();
            xConecta.StringConexao = Configuracoes.StringConexao;
            xConecta.AbreConexao();

            try
            {
                // The WHERE filters on prod_idProd, which is also the first SET column. Every
                // tbMovProdComb row sharing that id gets this row's values. The WHERE uses the
                // id the row was last saved with, so editing the id cell itself still updates
                // the loaded rows.
                String xSql = "UPDATE [dbo].[tbMovProdComb] " +
                              "                             " +
                              "SET[prod_idProd] =   @prod_idProd" +
                              "                            ,[prod_cProdANP] = @prod_cProdANP" +
                              "                         ,[prod_descANP] =  @prod_descANP" +
                              "                            ,[prod_pGLP] =     @prod_pGLP" +
                              "                                ,[prod_pGNn] =     @prod_pGNn" +
                              "                                ,[prod_pGNi] =     @prod_pGNi" +
                              "                               ,[prod_vPart] =    @prod_vPart" +
                              "                              ,[prod_CODIF] =    @prod_CODIF" +
                              "                              ,[prod_qTemp] =    @prod_qTemp" +
                              "                              ,[prod_UFCons] =   @prod_UFCons" +
                              "                              ,[prod_nBico] =    @prod_nBico" +
                              "                              ,[prod_nBomba] =   @prod_nBomba" +
                              "                                  ,[prod_nTanque] =  @prod_nTanque" +
                              "                                ,[prod_vEncIni] =  @prod_vEncIni" +
                              "                            ,[prod_vEncFin] =  @prod_vEncFin" +
                              "                            ,[sys_idInsert] =  @sys_idInsert" +
                              "                            ,[sys_dInsert] =   @sys_dInsert" +
                              "                              ,[sys_dUpdate] =   @sys_dUpdate" +
                              "                                " +

                                "WHERE prod_idProd = @prod_idProdOriginal ";

                // The UPDATE runs on its own SqlConnection, built from xConecta's connection
                // string. xConecta supplies that string and is closed in finally.
                using (SqlConnection conn = new SqlConnection(xConecta.StringConexao))
                {
                // A failure to open throws into the catch below. The using disposes conn whether
                // the UPDATE succeeds or throws.
                conn.Open();

                // SqlClient binds parameters by name, so the order of the AddWithValue calls does
                // not matter. What must match is the cell index each one reads and the spelling of
                // each @ name in xSql.
                SqlCommand cmd = new SqlCommand(xSql, conn);

                // Cell indexes are positional. Cells[0] to Cells[17] must match the column order
                // the grid got from "select *" when it was bound. If the table's columns are
                // reordered, values go to the wrong parameters without any error.
                cmd.Parameters.AddWithValue("@prod_idProd", xGrid.CurrentRow.Cells[0].Value);
                // The WHERE value comes from frmEdicaoContingencia_3.ChaveOriginal for this grid
                // and is read before the UPDATE runs, while the SET value comes from Cells[0].
                // When both hold the same id, prod_idProd is rewritten with its current value.
                cmd.Parameters.AddWithValue("@prod_idProdOriginal", frmEdicaoContingencia_3.ChaveOriginal(xGrid));
                // AddWithValue infers each parameter's SQL type from the cell's .NET value. A
                // field that is empty in the bound DataTable arrives as DBNull.Value and is
                // written as NULL.
                cmd.Parameters.AddWithValue("@prod_cProdANP", xGrid.CurrentRow.Cells[1].Value);
                cmd.Parameters.AddWithValue("@prod_descANP", xGrid.CurrentRow.Cells[2].Value);
                cmd.Parameters.AddWithValue("@prod_pGLP", xGrid.CurrentRow.Cells[3].Value);
                cmd.Parameters.AddWithValue("@prod_pGNn", xGrid.CurrentRow.Cells[4].Value);
                cmd.Parameters.AddWithValue("@prod_pGNi", xGrid.CurrentRow.Cells[5].Value);
                cmd.Parameters.AddWithValue("@prod_vPart", xGrid.CurrentRow.Cells[6].Value);
                cmd.Parameters.AddWithValue("@prod_CODIF", xGrid.CurrentRow.Cells[7].Value);
                cmd.Parameters.AddWithValue("@prod_qTemp", xGrid.CurrentRow.Cells[8].Value);
                cmd.Parameters.AddWithValue("@prod_UFCons", xGrid.CurrentRow.Cells[9].Value);
                cmd.Parameters.AddWithValue("@prod_nBico", xGrid.CurrentRow.Cells[10].Value);
                cmd.Parameters.AddWithValue("@prod_nBomba", xGrid.CurrentRow.Cells[11].Value);
                cmd.Parameters.AddWithValue("@prod_nTanque", xGrid.CurrentRow.Cells[12].Value);
                cmd.Parameters.AddWithValue("@prod_vEncIni", xGrid.CurrentRow.Cells[13].Value);
                cmd.Parameters.AddWithValue("@prod_vEncFin", xGrid.CurrentRow.Cells[14].Value);
                // sys_idInsert and sys_dInsert are written back from the grid too, so an edit to
                // either cell replaces the stored value.
                cmd.Parameters.AddWithValue("@sys_idInsert", xGrid.CurrentRow.Cells[15].Value);
                cmd.Parameters.AddWithValue("@sys_dInsert", xGrid.CurrentRow.Cells[16].Value);
                // sys_dUpdate also comes from its cell as displayed. Nothing here sets it to the
                // current time, so it changes only when that cell is edited.
                cmd.Parameters.AddWithValue("@sys_dUpdate", xGrid.CurrentRow.Cells[17].Value);

                // The affected-row count is not checked. The success message appears whenever no
                // exception is thrown, even if no row matched the WHERE.
                cmd.ExecuteNonQuery();
                // Runs only after ExecuteNonQuery returned without throwing, while conn is still
                // open. If it throws, the catch shows the error even though the UPDATE has already
                // run.
                frmEdicaoContingencia_3.ConfirmarLinha(xGrid);
                }

                // Reached only after the using block has disposed conn. This success message
                // therefore never appears when the UPDATE or ConfirmarLinha threw.
                Configuracoes.MostrarMensagem("Finalizado", "Dados alterados.", Mensagem.TpMensagem.Sucesso);
            }
            catch (Exception ex)
            {
                // Any failure, including a cell value the column type rejects, shows ex.Message.
                // Nothing reverts the edited cell, so the grid can differ from the stored row
                // until the data is loaded again.
                Configuracoes.MostrarMensagem("Erro", "Não foi possível realizar as alterações, Motivo: " + ex.Message, Mensagem.TpMensagem.Erro);
                return;
            }
            finally
            {
                // Closes the Conexao opened before the try, both on the success path and after the
                // error message.
                xConecta.FecharConexao();
            }
        }

        /// <summary>
        /// Writes the current tbMovProdInfs row back, keyed on prod_idInf in Cells[0]. Cells[0] to
        /// Cells[3] must follow the table's column order.
        /// </summary>
        private void EditartbMovProdInfs(DataGridView xGrid)
        {
            Conexao xConecta = new Conexao();
            xConecta.StringConexao = Configuracoes.StringConexao;
            xConecta.AbreConexao();

            try
            {
                
                // As in the fuel update, the padding fragments and the trailing space after
                // @prod_idInf are the only whitespace before SET, between the first two columns,
                // and before WHERE.
                String xSql = "UPDATE [dbo].[tbMovProdInfs] " +
                              "                                                                  " +
                              "  SET[prod_idInf] =                 @prod_idInf " +
                              "                          ,[prod_idProd] =                @prod_idProd" +
                              "                            ,[prod_descCampo] =             @prod_descCampo" +
                              "                     ,[prod_vCampo] =                @prod_vCampo" +
                              "                          " +
                              "WHERE                  prod_idInf = @prod_idInfOriginal ";

                using (SqlConnection conn = new SqlConnection(xConecta.StringConexao))
                {
                conn.Open();

                SqlCommand cmd = new SqlCommand(xSql, conn);

                // Cells[0] gives the new prod_idInf and ChaveOriginal gives the WHERE value, so
                // the row keeps its key whenever the two agree.
                cmd.Parameters.AddWithValue("@prod_idInf", xGrid.CurrentRow.Cells[0].Value);
                cmd.Parameters.AddWithValue("@prod_idInfOriginal", frmEdicaoContingencia_3.ChaveOriginal(xGrid));
                // prod_idProd is written from Cells[1]. If it is changed to another product id,
                // the row is saved under that id and no longer appears in this grid when the form
                // loads again for the current xIdProd.
                cmd.Parameters.AddWithValue("@prod_idProd", xGrid.CurrentRow.Cells[1].Value);
                cmd.Parameters.AddWithValue("@prod_descCampo", xGrid.CurrentRow.Cells[2].Value);
                cmd.Parameters.AddWithValue("@prod_vCampo", xGrid.CurrentRow.Cells[3].Value);        

                // This UPDATE matches on prod_idInf, not prod_idProd, so it touches only rows with
                // that key. The fuel update instead matches on the product id.
                cmd.ExecuteNonQuery();
                frmEdicaoContingencia_3.ConfirmarLinha(xGrid);
                }

                // All five saves show the same success and error messages, so the message does not
                // identify which table was written.
                Configuracoes.MostrarMensagem("Finalizado", "Dados alterados.", Mensagem.TpMensagem.Sucesso);
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Erro", "Não foi possível realizar as alterações, Motivo: " + ex.Message, Mensagem.TpMensagem.Erro);
                return;
            }
            finally
            {
                xConecta.FecharConexao();
            }
        }

        /// <summary>
        /// Keyed on prod_idImposto in Cells[0]. The 45 parameters read Cells[0] to Cells[44] in the
        /// table's column order, so adding or moving one column shifts every later value.
        /// </summary>
        private void EditartbMovProdImpostos(DataGridView xGrid)
        {
            Conexao xConecta = new Conexao();
            xConecta.StringConexao = Configuracoes.StringConexao;
            xConecta.AbreConexao();

            try
            {
                // The space-only fragment right after the table name is what keeps "]" and "SET"
                // apart. Likewise, the one before WHERE separates it from @sys_dUpdate.
                String xSql = "UPDATE [dbo].[tbMovProdImpostos]" +
                               "                                                                             " +
                               "SET[prod_idImposto] =                      @prod_idImposto" +
                               "                     ,[prod_idProd] =                         @prod_idProd" +
                               "                            ,[prod_icms_orig] =                      @prod_icms_orig" +
                               "                   ,[prod_icms_cst] =                       @prod_icms_cst" +
                               "                     ,[prod_icms_modBc] =                     @prod_icms_modBc" +
                               "                 ,[prod_icms_vBc] =                       @prod_icms_vBc" +
                               "                     ,[prod_icms_pRedBc] =                    @prod_icms_pRedBc" +
                               "               ,[prod_icms_pIcms] =                     @prod_icms_pIcms" +
                               "                 ,[prod_icms_vIcms] =                     @prod_icms_vIcms" +
                               "                 ,[prod_icms_motDesIcms] =                @prod_icms_motDesIcms" +
                               "             ,[prod_icms_vIcmsDeson] =                @prod_icms_vIcmsDeson" +
                               "             ,[prod_icms_modBcSt] =                   @prod_icms_modBcSt" +
                               "                     ,[prod_icms_pMvaVunidSt] =               @prod_icms_pMvaVunidSt" +
                               "            ,[prod_icms_pRedBcSt] =                  @prod_icms_pRedBcSt" +
                               "               ,[prod_icms_vBcSt] =                     @prod_icms_vBcSt" +
                               "                     ,[prod_icms_pIcmsSt] =                   @prod_icms_pIcmsSt" +
                               "                     ,[prod_icms_vIcmsSt] =                   @prod_icms_vIcmsSt" +
                               "                 ,[prod_icms_pCreSn] =                    @prod_icms_pCreSn" +
                               "                   ,[prod_icms_vCredIcmsSn] =               @prod_icms_vCredIcmsSn" +
                               "            ,[prod_icms_pRedSn] =                    @prod_icms_pRedSn" +
                               "                   ,[prod_icms_vBCFCP] =                    @prod_icms_vBCFCP" +
                               "                       ,[prod_icms_pFCP] =                      @prod_icms_pFCP" +
                               "                       ,[prod_icms_vFCP] =                      @prod_icms_vFCP" +
                               "                       ,[prod_icms_vBCFCPST] =                  @prod_icms_vBCFCPST" +
                               "                   ,[prod_icms_pST] =                       @prod_icms_pST" +
                               "                         ,[prod_icms_pFCPST] =                    @prod_icms_pFCPST" +
                               "                 ,[prod_icms_vFCPST] =                    @prod_icms_vFCPST" +
                               "                   ,[prod_icms_vBCFCPSTRet] =               @prod_icms_vBCFCPSTRet" +
                               "            ,[prod_icms_pFCPSTRet] =                 @prod_icms_pFCPSTRet" +
                               "               ,[prod_icms_vFCPSTRet] =                 @prod_icms_vFCPSTRet" +
                               "               ,[prod_icms_pRedBCEfet] =                @prod_icms_pRedBCEfet" +
                               "             ,[prod_icms_pICMSEfet] =                 @prod_icms_pICMSEfet" +
                               "               ,[prod_icms_vBCEfet] =                   @prod_icms_vBCEfet" +
                               "                      ,[prod_icms_vICMSEfet] =                 @prod_icms_vICMSEfet" +
                               "               ,[prod_pis_cst] =                        @prod_pis_cst" +
                               "                           ,[prod_pis_vBc] =                        @prod_pis_vBc" +
                               "                            ,[prod_pis_pPis] =                       @prod_pis_pPis" +
                               "                             ,[prod_pis_vPis] =                       @prod_pis_vPis" +
                               "                             ,[prod_cofins_cst] =                     @prod_cofins_cst" +
                               "                     ,[prod_cofins_vBc] =                     @prod_cofins_vBc" +
                               "                     ,[prod_cofins_pCofins] =                 @prod_cofins_pCofins" +
                               "                   ,[prod_cofins_vCofins] =                 @prod_cofins_vCofins" +
                               "                       ,[sys_idInsert] =                        @sys_idInsert" +
                               "                           ,[sys_dInsert] =                         @sys_dInsert" +
                               "                                ,[sys_dUpdate] =                         @sys_dUpdate" +
                               "                                 " +
                               "WHERE prod_idImposto = @prod_idImpostoOriginal ";

                using (SqlConnection conn = new SqlConnection(xConecta.StringConexao))
                {
                conn.Open();

                SqlCommand cmd = new SqlCommand(xSql, conn);

                // Cells[0] supplies prod_idImposto for SET, and the WHERE uses the value from
                // ChaveOriginal.
                cmd.Parameters.AddWithValue("@prod_idImposto", xGrid.CurrentRow.Cells[0].Value);
                cmd.Parameters.AddWithValue("@prod_idImpostoOriginal", frmEdicaoContingencia_3.ChaveOriginal(xGrid));
                // As in the other tables, changing prod_idProd in Cells[1] moves this tax row to
                // another product id. The row then drops out of this grid on the next load for the
                // same xIdProd.
                cmd.Parameters.AddWithValue("@prod_idProd", xGrid.CurrentRow.Cells[1].Value);     
                cmd.Parameters.AddWithValue("@prod_icms_orig", xGrid.CurrentRow.Cells[2].Value);
                cmd.Parameters.AddWithValue("@prod_icms_cst", xGrid.CurrentRow.Cells[3].Value);
                cmd.Parameters.AddWithValue("@prod_icms_modBc", xGrid.CurrentRow.Cells[4].Value);
                cmd.Parameters.AddWithValue("@prod_icms_vBc", xGrid.CurrentRow.Cells[5].Value);
                cmd.Parameters.AddWithValue("@prod_icms_pRedBc", xGrid.CurrentRow.Cells[6].Value);
                cmd.Parameters.AddWithValue("@prod_icms_pIcms", xGrid.CurrentRow.Cells[7].Value);
                cmd.Parameters.AddWithValue("@prod_icms_vIcms", xGrid.CurrentRow.Cells[8].Value);
                cmd.Parameters.AddWithValue("@prod_icms_motDesIcms", xGrid.CurrentRow.Cells[9].Value);
                cmd.Parameters.AddWithValue("@prod_icms_vIcmsDeson", xGrid.CurrentRow.Cells[10].Value);
                cmd.Parameters.AddWithValue("@prod_icms_modBcSt", xGrid.CurrentRow.Cells[11].Value);
                cmd.Parameters.AddWithValue("@prod_icms_pMvaVunidSt", xGrid.CurrentRow.Cells[12].Value);
                cmd.Parameters.AddWithValue("@prod_icms_pRedBcSt", xGrid.CurrentRow.Cells[13].Value);
                cmd.Parameters.AddWithValue("@prod_icms_vBcSt", xGrid.CurrentRow.Cells[14].Value);
                cmd.Parameters.AddWithValue("@prod_icms_pIcmsSt", xGrid.CurrentRow.Cells[15].Value);
                cmd.Parameters.AddWithValue("@prod_icms_vIcmsSt", xGrid.CurrentRow.Cells[16].Value);
                cmd.Parameters.AddWithValue("@prod_icms_pCreSn", xGrid.CurrentRow.Cells[17].Value);
                cmd.Parameters.AddWithValue("@prod_icms_vCredIcmsSn", xGrid.CurrentRow.Cells[18].Value);
                cmd.Parameters.AddWithValue("@prod_icms_pRedSn", xGrid.CurrentRow.Cells[19].Value);
                cmd.Parameters.AddWithValue("@prod_icms_vBCFCP", xGrid.CurrentRow.Cells[20].Value);
                cmd.Parameters.AddWithValue("@prod_icms_pFCP", xGrid.CurrentRow.Cells[21].Value);
                cmd.Parameters.AddWithValue("@prod_icms_vFCP", xGrid.CurrentRow.Cells[22].Value);
                cmd.Parameters.AddWithValue("@prod_icms_vBCFCPST", xGrid.CurrentRow.Cells[23].Value);
                cmd.Parameters.AddWithValue("@prod_icms_pST", xGrid.CurrentRow.Cells[24].Value);
                cmd.Parameters.AddWithValue("@prod_icms_pFCPST", xGrid.CurrentRow.Cells[25].Value);
                cmd.Parameters.AddWithValue("@prod_icms_vFCPST", xGrid.CurrentRow.Cells[26].Value);
                cmd.Parameters.AddWithValue("@prod_icms_vBCFCPSTRet", xGrid.CurrentRow.Cells[27].Value);
                cmd.Parameters.AddWithValue("@prod_icms_pFCPSTRet", xGrid.CurrentRow.Cells[28].Value);
                cmd.Parameters.AddWithValue("@prod_icms_vFCPSTRet", xGrid.CurrentRow.Cells[29].Value);
                cmd.Parameters.AddWithValue("@prod_icms_pRedBCEfet", xGrid.CurrentRow.Cells[30].Value);
                cmd.Parameters.AddWithValue("@prod_icms_pICMSEfet", xGrid.CurrentRow.Cells[31].Value);
                cmd.Parameters.AddWithValue("@prod_icms_vBCEfet", xGrid.CurrentRow.Cells[32].Value);
                cmd.Parameters.AddWithValue("@prod_icms_vICMSEfet", xGrid.CurrentRow.Cells[33].Value);       
                cmd.Parameters.AddWithValue("@prod_pis_cst", xGrid.CurrentRow.Cells[34].Value);
                cmd.Parameters.AddWithValue("@prod_pis_vBc", xGrid.CurrentRow.Cells[35].Value);
                cmd.Parameters.AddWithValue("@prod_pis_pPis", xGrid.CurrentRow.Cells[36].Value);
                cmd.Parameters.AddWithValue("@prod_pis_vPis", xGrid.CurrentRow.Cells[37].Value);
                cmd.Parameters.AddWithValue("@prod_cofins_cst", xGrid.CurrentRow.Cells[38].Value);
                cmd.Parameters.AddWithValue("@prod_cofins_vBc", xGrid.CurrentRow.Cells[39].Value);
                cmd.Parameters.AddWithValue("@prod_cofins_pCofins", xGrid.CurrentRow.Cells[40].Value);
                cmd.Parameters.AddWithValue("@prod_cofins_vCofins", xGrid.CurrentRow.Cells[41].Value);
                cmd.Parameters.AddWithValue("@sys_idInsert", xGrid.CurrentRow.Cells[42].Value);
                cmd.Parameters.AddWithValue("@sys_dInsert", xGrid.CurrentRow.Cells[43].Value);
                // Cells[44] is the last column read. xSql names 46 parameters, the 45 SET values
                // plus @prod_idImpostoOriginal, and each needs its own AddWithValue. A name with
                // none makes ExecuteNonQuery throw a SqlException, which the catch reports.
                cmd.Parameters.AddWithValue("@sys_dUpdate", xGrid.CurrentRow.Cells[44].Value);
                

                // This is a single statement, so either all 45 columns change on the matched rows,
                // or, on an error such as a failed type conversion, none do.
                cmd.ExecuteNonQuery();
                frmEdicaoContingencia_3.ConfirmarLinha(xGrid);
                }

                Configuracoes.MostrarMensagem("Finalizado", "Dados alterados.", Mensagem.TpMensagem.Sucesso);
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Erro", "Não foi possível realizar as alterações, Motivo: " + ex.Message, Mensagem.TpMensagem.Erro);
                return;
            }
            finally
            {
                xConecta.FecharConexao();
            }
        }

        /// <summary>
        /// Keyed on prod_idProdEstoque in Cells[0]. The thirteen parameters read Cells[0] to
        /// Cells[12] in the table's column order.
        /// </summary>
        private void EditartbMovProdEstoques(DataGridView xGrid)
        {
            Conexao xConecta = new Conexao();
            xConecta.StringConexao = Configuracoes.StringConexao;
            xConecta.AbreConexao();

            try
            {
                // The space-only fragments are the only separators around SET and WHERE, the same
                // as in the other updates.
                String xSql = "UPDATE [dbo].[tbMovProdEstoques]" +
                              "                                                                                  " +
                              "SET[prod_idProdEstoque] =  @prod_idProdEstoque" +
                              "                    ,[prod_idProd] =         @prod_idProd" +
                              "                           ,[prod_idProduto] =      @prod_idProduto" +
                              "                        ,[prod_cProd] =          @prod_cProd" +
                              "                            ,[prod_tpOp] =           @prod_tpOp" +
                              "                            ,[prod_qCom] =           @prod_qCom" +
                              "                             ,[prod_indStatus] =      @prod_indStatus" +
                              "                          ,[prod_idNf] =           @prod_idNf" +
                              "                           ,[prod_xNome] =          @prod_xNome" +
                              "                         ,[prod_vProd] =          @prod_vProd" +
                              "                        ,[sys_idInsert] =        @sys_idInsert" +
                              "                        ,[sys_dInsert] =         @sys_dInsert" +
                              "                         ,[sys_dUpdate] =         @sys_dUpdate" +
                              "                                  " +
                              "WHERE prod_idProdEstoque = @prod_idProdEstoqueOriginal ";

                using (SqlConnection conn = new SqlConnection(xConecta.StringConexao))
                {
                conn.Open();

                SqlCommand cmd = new SqlCommand(xSql, conn);

                // prod_idProdEstoque is read from Cells[0] for SET and from ChaveOriginal for
                // WHERE, following the same pattern as the other saves.
                cmd.Parameters.AddWithValue("@prod_idProdEstoque", xGrid.CurrentRow.Cells[0].Value);
                cmd.Parameters.AddWithValue("@prod_idProdEstoqueOriginal", frmEdicaoContingencia_3.ChaveOriginal(xGrid));
                // Cells[1] is prod_idProd and Cells[2] is prod_idProduto. Both are written, but
                // only prod_idProd decides whether the row appears on the next load.
                cmd.Parameters.AddWithValue("@prod_idProd", xGrid.CurrentRow.Cells[1].Value);
                cmd.Parameters.AddWithValue("@prod_idProduto", xGrid.CurrentRow.Cells[2].Value);
                cmd.Parameters.AddWithValue("@prod_cProd", xGrid.CurrentRow.Cells[3].Value);
                cmd.Parameters.AddWithValue("@prod_tpOp", xGrid.CurrentRow.Cells[4].Value);
                cmd.Parameters.AddWithValue("@prod_qCom", xGrid.CurrentRow.Cells[5].Value);
                cmd.Parameters.AddWithValue("@prod_indStatus", xGrid.CurrentRow.Cells[6].Value);
                cmd.Parameters.AddWithValue("@prod_idNf", xGrid.CurrentRow.Cells[7].Value);
                cmd.Parameters.AddWithValue("@prod_xNome", xGrid.CurrentRow.Cells[8].Value);
                cmd.Parameters.AddWithValue("@prod_vProd", xGrid.CurrentRow.Cells[9].Value);
                cmd.Parameters.AddWithValue("@sys_idInsert", xGrid.CurrentRow.Cells[10].Value);
                cmd.Parameters.AddWithValue("@sys_dInsert", xGrid.CurrentRow.Cells[11].Value);
                // Cells[12] is the last column read. Any cells beyond it are neither written nor
                // checked.
                cmd.Parameters.AddWithValue("@sys_dUpdate", xGrid.CurrentRow.Cells[12].Value);
                

                cmd.ExecuteNonQuery();
                frmEdicaoContingencia_3.ConfirmarLinha(xGrid);
                }

                Configuracoes.MostrarMensagem("Finalizado", "Dados alterados.", Mensagem.TpMensagem.Sucesso);
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Erro", "Não foi possível realizar as alterações, Motivo: " + ex.Message, Mensagem.TpMensagem.Erro);
                return;
            }
            finally
            {
                xConecta.FecharConexao();
            }
        }

        /// <summary>
        /// Keyed on prod_idMovPromocao in Cells[0]. Only eight columns are written, from Cells[0]
        /// to Cells[7]. sys_idInsert and sys_dInsert are not in the SET list and keep their stored
        /// values.
        /// </summary>
        private void EditartbMovProdPromocoes(DataGridView xGrid)
        {
            Conexao xConecta = new Conexao();
            xConecta.StringConexao = Configuracoes.StringConexao;
            xConecta.AbreConexao();

            try
            {
                // The space-only fragments are the only separators around SET and WHERE, the same
                // as in the other updates.
                String xSql = "UPDATE [dbo].[tbMovProdPromocoes]" +
                              "                                             " +
                              "SET[prod_idMovPromocao] =      @prod_idMovPromocao" +
                              "                 ,[prod_idProd] =             @prod_idProd" +
                              "                            ,[prod_idPromocao] =         @prod_idPromocao" +
                              "                   ,[prod_descPromocao] =       @prod_descPromocao" +
                              "                  ,[prod_tpPromocao] =         @prod_tpPromocao" +
                              "                    ,[prod_totDesc] =            @prod_totDesc" +
                              "                         ,[prod_vDesc] =              @prod_vDesc" +
                              "                             ,[sys_dUpdate] =             @sys_dUpdate" +
                              "                           " +
                              "WHERE prod_idMovPromocao = @prod_idMovPromocaoOriginal ";

                using (SqlConnection conn = new SqlConnection(xConecta.StringConexao))
                {
                conn.Open();

                SqlCommand cmd = new SqlCommand(xSql, conn);

                // Cells[0] gives prod_idMovPromocao, and the WHERE value again comes from
                // ChaveOriginal.
                cmd.Parameters.AddWithValue("@prod_idMovPromocao", xGrid.CurrentRow.Cells[0].Value);
                cmd.Parameters.AddWithValue("@prod_idMovPromocaoOriginal", frmEdicaoContingencia_3.ChaveOriginal(xGrid));
                // Writing prod_idProd from Cells[1] lets an edit move the promotion row to another
                // product id, as in the other saves.
                cmd.Parameters.AddWithValue("@prod_idProd", xGrid.CurrentRow.Cells[1].Value);
                cmd.Parameters.AddWithValue("@prod_idPromocao", xGrid.CurrentRow.Cells[2].Value);
                cmd.Parameters.AddWithValue("@prod_descPromocao", xGrid.CurrentRow.Cells[3].Value);
                cmd.Parameters.AddWithValue("@prod_tpPromocao", xGrid.CurrentRow.Cells[4].Value);
                cmd.Parameters.AddWithValue("@prod_totDesc", xGrid.CurrentRow.Cells[5].Value);
                cmd.Parameters.AddWithValue("@prod_vDesc", xGrid.CurrentRow.Cells[6].Value);
                // Cells[7] must be sys_dUpdate in the grid's column order. If the grid's eighth
                // column is another field, its value is written into sys_dUpdate, and the save
                // fails only when the type does not convert.
                cmd.Parameters.AddWithValue("@sys_dUpdate", xGrid.CurrentRow.Cells[7].Value);


                cmd.ExecuteNonQuery();
                // Called with the grid only after the UPDATE succeeds, in the same place as in the
                // other four saves.
                frmEdicaoContingencia_3.ConfirmarLinha(xGrid);
                }

                Configuracoes.MostrarMensagem("Finalizado", "Dados alterados.", Mensagem.TpMensagem.Sucesso);
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Erro", "Não foi possível realizar as alterações, Motivo: " + ex.Message, Mensagem.TpMensagem.Erro);
                return;
            }
            finally
            {
                // Every save closes its Conexao here, whether the UPDATE succeeded or threw and
                // the error message was shown.
                xConecta.FecharConexao();
            }
        }

    }
}
