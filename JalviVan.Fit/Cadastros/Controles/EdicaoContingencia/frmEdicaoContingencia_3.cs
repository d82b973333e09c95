/*
 * Loads the payment, TEF and product rows of one invoice payment into three grids and writes each
 * finished cell edit straight back to the database. When the form loads, the three loaders run in
 * turn. Each opens its own connection, selects the rows whose fat_idFaturaPag equals xIdFat_Pag
 * and binds the result to its grid. When a cell edit ends, the grid's handler sends an UPDATE of
 * every column in the current row, matched by position. ChaveOriginal gives the key for the WHERE
 * clause, and ConfirmarLinha then accepts the row so the next edit matches the key just saved.
 */
using TorleRix.Util;
using JalviVan.Fit.Code;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace JalviVan.Fit.Cadastros.Controles.EdicaoContingencia
{
    public partial class frmEdicaoContingencia_3 : Form
    {
        /// <summary>
        /// Id of the invoice payment whose rows are shown. It is read only in the Load handler, so
        /// it must be set before the form is shown; if it is null, the filter compares against an
        /// empty string.
        /// </summary>
        public string xIdFat_Pag { get; set; }

        /// <summary>
        /// Status text of the last load step to run. Because the loaders run in sequence, it ends
        /// up reflecting the product-table load unless that step returned early.
        /// </summary>
        public string RetTexto { get; private set; }

        /// <summary>
        /// Set to 1 when opening the connection or running a query fails, or when an exception is
        /// caught while loading.
        /// </summary>
        public int RetNumero { get; private set; }

        /// <summary>
        /// Shared by all three loaders, each of which overwrites it. After Load it holds the
        /// product table, while the other two tables live on only as their grids' DataSource.
        /// </summary>
        public DataTable xDt { get; private set; }
        public frmEdicaoContingencia_3()
        {
            InitializeComponent();

        }

        /// <summary>
        /// The order only fixes which loader's status is left in RetTexto and xDt. A failure in one
        /// loader does not stop the next from running.
        /// </summary>
        private void frmEdicaoContingencia_3_Load(object sender, EventArgs e)
        {
            PopularTbMovFaturaParcs();
            PopularTbMovFaturaTefs();
            PopularTbMovFaturaPagProds();
        }

        /// <summary>
        /// Follows the same pattern as the other two loaders, differing only in table and grid.
        /// Every exit from the try, including the early returns and the catch, skips the DataSource
        /// line below, so after a failure the grid stays unbound.
        /// </summary>
        private void PopularTbMovFaturaParcs()
        {

            Conexao xCon = new Conexao();

            try
            {
                xCon.StringConexao = Configuracoes.StringConexao;

                xCon.AbreConexao();

                // Takes the connection's own message even on success, which is later replaced by
                // the success text.
                RetTexto = xCon.RetTexto;

                // A RetNumero of 1 from the connection object is treated as failure; any other
                // value means it is safe to continue.
                if (xCon.RetNumero == 1)
                {
                    RetNumero = 1;
                    return;
                }

                // Any single quote in the id is doubled so the value stays inside the quoted
                // literal. For example, 12'3 becomes '12''3'. Grid columns are generated from this
                // select * in table column order, and the edit methods depend on that order.
                xDt = xCon.MDataTable(string.Format("select * from tbMovFaturaParcs where fat_idFaturaPag = '{0}'", xIdFat_Pag?.Replace("'", "''")));

                // The query can fail without throwing, so the connection's status is checked again
                // here.
                if (xCon.RetNumero == 1)
                {
                    RetTexto = xCon.RetTexto;
                    RetNumero = xCon.RetNumero;
                    return;
                }

                // Reached only when both the open and the query succeeded.
                RetTexto = "Busca Efetuada com Sucesso";
            }
            catch (Exception ex)
            {

                // The error text comes from ErrosXml.RetornaErro using code 0 and the exception
                // message.
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                return;
            }
            finally
            {
                // Runs on every exit path, including the returns above, so the connection is
                // closed before the method leaves.
                xCon.FecharConexao();
            }

            // Reached only when the try completed without returning.
            tbMovFaturaParcs.DataSource = xDt;
        }
        /// <summary>
        /// Same steps as PopularTbMovFaturaParcs, applied to tbMovFaturaTefs and its grid.
        /// </summary>
        private void PopularTbMovFaturaTefs()
        {

            Conexao xCon = new Conexao();

            try
            {
                xCon.StringConexao = Configuracoes.StringConexao;

                xCon.AbreConexao();

                RetTexto = xCon.RetTexto;

                if (xCon.RetNumero == 1)
                {
                    RetNumero = 1;
                    return;
                }

                xDt = xCon.MDataTable(string.Format("select * from tbMovFaturaTefs where fat_idFaturaPag = '{0}'", xIdFat_Pag?.Replace("'", "''")));

                if (xCon.RetNumero == 1)
                {
                    RetTexto = xCon.RetTexto;
                    RetNumero = xCon.RetNumero;
                    return;
                }

                RetTexto = "Busca Efetuada com Sucesso";
            }
            catch (Exception ex)
            {

                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                return;
            }
            finally
            {
                xCon.FecharConexao();
            }

            tbMovFaturaTefs.DataSource = xDt;
        }
        /// <summary>
        /// Same steps as PopularTbMovFaturaParcs, applied to tbMovFaturaPagProds and its grid. As
        /// the last loader, its table is what xDt holds afterward.
        /// </summary>
        private void PopularTbMovFaturaPagProds()
        {

            Conexao xCon = new Conexao();

            try
            {
                xCon.StringConexao = Configuracoes.StringConexao;

                xCon.AbreConexao();

                RetTexto = xCon.RetTexto;

                if (xCon.RetNumero == 1)
                {
                    RetNumero = 1;
                    return;
                }

                xDt = xCon.MDataTable(string.Format("select * from tbMovFaturaPagProds where fat_idFaturaPag = '{0}'", xIdFat_Pag?.Replace("'", "''")));

                if (xCon.RetNumero == 1)
                {
                    RetTexto = xCon.RetTexto;
                    RetNumero = xCon.RetNumero;
                    return;
                }

                RetTexto = "Busca Efetuada com Sucesso";
            }
            catch (Exception ex)
            {

                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                return;
            }
            finally
            {
                xCon.FecharConexao();
            }

            tbMovFaturaPagProds.DataSource = xDt;
        }

        /// <summary>
        /// Each finished cell edit saves the whole current row at once, not just the edited cell.
        /// </summary>
        private void tbMovFaturaParcs_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            EditartbMovFaturaParcs(tbMovFaturaParcs);
        }

        private void tbMovFaturaTefs_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            EditartbMovFaturaTefs(tbMovFaturaTefs);
        }

        private void tbMovFaturaPagProds_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            EditartbMovFaturaPagProds(tbMovFaturaPagProds);
        }

        /// <summary>
        /// Returns the key that the row's first column had when it was last loaded or accepted.
        /// This lets an UPDATE find the row even after the key cell itself was edited. When the row
        /// is not bound to a DataRowView or has no Original version, it falls back to the current
        /// cell value. Requires CurrentRow to be non-null.
        /// </summary>
        internal static object ChaveOriginal(DataGridView xGrid)
        {
            DataRowView xLinha = xGrid.CurrentRow.DataBoundItem as DataRowView;
            // Column 0 is the key column in all three tables.
            if (xLinha != null && xLinha.Row.HasVersion(DataRowVersion.Original))
                return xLinha.Row[0, DataRowVersion.Original];
            // In this fallback the WHERE uses the current value, so an edited key would not match
            // the saved row.
            return xGrid.CurrentRow.Cells[0].Value;
        }

        /// <summary>
        /// Accepting the row makes its current values the new Original version. For example, after
        /// a key is changed from 10 to 12 and saved, a later edit on the same row matches on 12
        /// rather than 10.
        /// </summary>
        internal static void ConfirmarLinha(DataGridView xGrid)
        {
            DataRowView xLinha = xGrid.CurrentRow.DataBoundItem as DataRowView;
            if (xLinha != null)
                xLinha.Row.AcceptChanges();
        }

        /// <summary>
        /// Writes every column of the current row to tbMovFaturaParcs by cell position, 0 through
        /// 11, following the column order of the select * load. Adding or reordering table columns
        /// shifts these indexes.
        /// </summary>
        private void EditartbMovFaturaParcs(DataGridView xGrid)
        {

            Conexao xCon = new Conexao();

            xCon.StringConexao = Configuracoes.StringConexao;

            // This call sits before the try, so anything it throws leaves the method without
            // showing a message and without reaching FecharConexao.
            xCon.AbreConexao();


            try
            {

                // The key in the WHERE is the value the row was last saved with, so editing the
                // key cell still updates the row that was loaded.
                string xAlter = @"UPDATE [dbo].[tbMovFaturaParcs]
                                                SET[fat_idFaturaParc] =    @fat_idFaturaParc
                                                ,[fat_idFaturaPag] =     @fat_idFaturaPag
                                                ,[fat_dVenc] =           @fat_dVenc
                                                ,[fat_vParc] =           @fat_vParc
                                                ,[fat_infAdic] =         @fat_infAdic
                                                ,[fat_nParc] =           @fat_nParc
                                                ,[fat_tParc] =           @fat_tParc
                                                ,[fat_vParcPago] =       @fat_vParcPago
                                                ,[fat_indStatus] =       @fat_indStatus
                                                ,[sys_idInsert] =        @sys_idInsert
                                                ,[sys_dInsert] =         @sys_dInsert
                                                ,[sys_dUpdate] =         @sys_dUpdate
                                                WHERE fat_idFaturaParc = @fat_idFaturaParcOriginal";

                // The UPDATE runs on a separate SqlConnection built from the same connection
                // string. The using block closes it even if the command throws.
                using (SqlConnection xConS = new SqlConnection(xCon.StringConexao))
                {
                    xConS.Open();

                    SqlCommand xCom = new SqlCommand(xAlter, xConS);
                    // Cell 0 may hold an edited key, so it goes into SET while the value from
                    // ChaveOriginal goes into WHERE.
                    xCom.Parameters.AddWithValue("@fat_idFaturaParc", xGrid.CurrentRow.Cells[0].Value);
                    // The original key must be read before ConfirmarLinha runs, because afterward
                    // it equals the current value.
                    xCom.Parameters.AddWithValue("@fat_idFaturaParcOriginal", ChaveOriginal(xGrid));
                    xCom.Parameters.AddWithValue("@fat_idFaturaPag", xGrid.CurrentRow.Cells[1].Value);
                    xCom.Parameters.AddWithValue("@fat_dVenc", xGrid.CurrentRow.Cells[2].Value);
                    xCom.Parameters.AddWithValue("@fat_vParc", xGrid.CurrentRow.Cells[3].Value);
                    xCom.Parameters.AddWithValue("@fat_infAdic", xGrid.CurrentRow.Cells[4].Value);
                    xCom.Parameters.AddWithValue("@fat_nParc", xGrid.CurrentRow.Cells[5].Value);
                    xCom.Parameters.AddWithValue("@fat_tParc", xGrid.CurrentRow.Cells[6].Value);
                    xCom.Parameters.AddWithValue("@fat_vParcPago", xGrid.CurrentRow.Cells[7].Value);
                    xCom.Parameters.AddWithValue("@fat_indStatus", xGrid.CurrentRow.Cells[8].Value);
                    xCom.Parameters.AddWithValue("@sys_idInsert", xGrid.CurrentRow.Cells[9].Value);
                    xCom.Parameters.AddWithValue("@sys_dInsert", xGrid.CurrentRow.Cells[10].Value);
                    xCom.Parameters.AddWithValue("@sys_dUpdate", xGrid.CurrentRow.Cells[11].Value);
                    xCom.ExecuteNonQuery();
                    // Placed after ExecuteNonQuery, so if the UPDATE throws, the row is not
                    // accepted and the next attempt still matches the previously saved key.
                    ConfirmarLinha(xGrid);
                }

                // Shown once the command finishes without an exception.
                Configuracoes.MostrarMensagem("Finalizado", "Dados alterados.", Mensagem.TpMensagem.Sucesso);

            }
            catch (Exception ex)
            {
                // Shows the exception text to the user; the grid keeps the edited value.
                Configuracoes.MostrarMensagem("Erro", "Não foi possível realizar as alterações, Motivo: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
            finally
            {


                // Closes only the connection opened by AbreConexao; the SqlConnection was already
                // disposed by its using block.
                xCon.FecharConexao();
            }
        }

        /// <summary>
        /// Same flow as EditartbMovFaturaParcs, applied to tbMovFaturaTefs, with 23 columns read
        /// from cells 0 through 22.
        /// </summary>
        private void EditartbMovFaturaTefs(DataGridView xGrid)
        {

            Conexao xCon = new Conexao();

            xCon.StringConexao = Configuracoes.StringConexao;

            xCon.AbreConexao();


            try
            {

                // As in the parcel update, the WHERE uses the key's last saved value, while SET
                // may assign an edited key.
                string xAlter = @"UPDATE [dbo].[tbMovFaturaTefs]
                                                   SET[fat_idFaturaTef] =        @fat_idFaturaTef
                                                  ,[fat_idFaturaPag] =        @fat_idFaturaPag
                                                  ,[fat_tpTransacao] =        @fat_tpTransacao
                                                  ,[fat_tpComando] =          @fat_tpComando
                                                  ,[fat_idTef] =              @fat_idTef
                                                  ,[fat_codNSU] =             @fat_codNSU
                                                  ,[fat_codAut] =             @fat_codAut
                                                  ,[fat_dRetorno] =           @fat_dRetorno
                                                  ,[fat_codControle] =        @fat_codControle
                                                  ,[fat_msgOperador] =        @fat_msgOperador
                                                  ,[fat_viaCliente] =         @fat_viaCliente
                                                  ,[fat_viaEstabelecimento] = @fat_viaEstabelecimento
                                                  ,[fat_tpConfirmacao] =      @fat_tpConfirmacao
                                                  ,[fat_numCartao] =          @fat_numCartao
                                                  ,[fat_bandeira] =           @fat_bandeira
                                                  ,[fat_rede] =               @fat_rede
                                                  ,[fat_financiamento] =      @fat_financiamento
                                                  ,[fat_dataTransacao] =      @fat_dataTransacao
                                                  ,[fat_indStatus] =          @fat_indStatus
                                                  ,[fat_arqRetorno] =         @fat_arqRetorno
                                                  ,[sys_idEnvio] =            @sys_idEnvio
                                                  ,[sys_dUpdate] =            @sys_dUpdate
                                                  ,[sys_idEnvioPag] =         @sys_idEnvioPag
                                                   WHERE fat_idFaturaTef = @fat_idFaturaTefOriginal ";

                using (SqlConnection xConS = new SqlConnection(xCon.StringConexao))
                {
                    xConS.Open();

                    SqlCommand xCom = new SqlCommand(xAlter, xConS);

                    // Parameters are bound by name, so their order here need not follow the SQL
                    // text. Only the cell indexes must match the table's column order.
                    xCom.Parameters.AddWithValue("@fat_idFaturaTef", xGrid.CurrentRow.Cells[0].Value);
                    xCom.Parameters.AddWithValue("@fat_idFaturaTefOriginal", ChaveOriginal(xGrid));
                    xCom.Parameters.AddWithValue("@fat_idFaturaPag", xGrid.CurrentRow.Cells[1].Value);
                    xCom.Parameters.AddWithValue("@fat_tpTransacao", xGrid.CurrentRow.Cells[2].Value);
                    xCom.Parameters.AddWithValue("@fat_tpComando", xGrid.CurrentRow.Cells[3].Value);
                    xCom.Parameters.AddWithValue("@fat_idTef", xGrid.CurrentRow.Cells[4].Value);
                    xCom.Parameters.AddWithValue("@fat_codNSU", xGrid.CurrentRow.Cells[5].Value);
                    xCom.Parameters.AddWithValue("@fat_codAut", xGrid.CurrentRow.Cells[6].Value);
                    xCom.Parameters.AddWithValue("@fat_dRetorno", xGrid.CurrentRow.Cells[7].Value);
                    xCom.Parameters.AddWithValue("@fat_codControle", xGrid.CurrentRow.Cells[8].Value);
                    xCom.Parameters.AddWithValue("@fat_msgOperador", xGrid.CurrentRow.Cells[9].Value);
                    xCom.Parameters.AddWithValue("@fat_viaCliente", xGrid.CurrentRow.Cells[10].Value);
                    xCom.Parameters.AddWithValue("@fat_viaEstabelecimento", xGrid.CurrentRow.Cells[11].Value);
                    xCom.Parameters.AddWithValue("@fat_tpConfirmacao", xGrid.CurrentRow.Cells[12].Value);  
                    xCom.Parameters.AddWithValue("@fat_numCartao", xGrid.CurrentRow.Cells[13].Value);           
                    xCom.Parameters.AddWithValue("@fat_bandeira", xGrid.CurrentRow.Cells[14].Value);            
                    xCom.Parameters.AddWithValue("@fat_rede", xGrid.CurrentRow.Cells[15].Value);                    
                    xCom.Parameters.AddWithValue("@fat_financiamento", xGrid.CurrentRow.Cells[16].Value);       
                    xCom.Parameters.AddWithValue("@fat_dataTransacao", xGrid.CurrentRow.Cells[17].Value);      
                    xCom.Parameters.AddWithValue("@fat_indStatus", xGrid.CurrentRow.Cells[18].Value);             
                    xCom.Parameters.AddWithValue("@fat_arqRetorno", xGrid.CurrentRow.Cells[19].Value);            
                    xCom.Parameters.AddWithValue("@sys_idEnvio", xGrid.CurrentRow.Cells[20].Value);              
                    xCom.Parameters.AddWithValue("@sys_dUpdate", xGrid.CurrentRow.Cells[21].Value);              
                    xCom.Parameters.AddWithValue("@sys_idEnvioPag", xGrid.CurrentRow.Cells[22].Value);          
                    xCom.ExecuteNonQuery();
                    // Makes the saved values the row's Original version, so a following edit
                    // matches the key just written.
                    ConfirmarLinha(xGrid);
                }

                Configuracoes.MostrarMensagem("Finalizado", "Dados alterados.", Mensagem.TpMensagem.Sucesso);

            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Erro", "Não foi possível realizar as alterações, Motivo: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
            finally
            {


                xCon.FecharConexao();
            }
        }

        /// <summary>
        /// Same flow as EditartbMovFaturaParcs, applied to tbMovFaturaPagProds, with six columns
        /// read from cells 0 through 5.
        /// </summary>
        private void EditartbMovFaturaPagProds(DataGridView xGrid)
        {

            Conexao xCon = new Conexao();

            xCon.StringConexao = Configuracoes.StringConexao;

            xCon.AbreConexao();


            try
            {

                // Only the listed columns are written, and each is taken from the cell whose index
                // matches its position in the loaded table.
                string xAlter = @"UPDATE [dbo].[tbMovFaturaPagProds]
                                                  SET[fat_idFaturaPagProd] =      @fat_idFaturaPagProd                                                 
                                                      ,[fat_idFaturaPag] =          @fat_idFaturaPag
                                                      ,[fat_idProd] =               @fat_idProd
                                                      ,[fat_vDesc] =                @fat_vDesc
                                                      ,[fat_vAcresc] =              @fat_vAcresc
                                                      ,[sys_dUpdate] =              @sys_dUpdate
                                                   WHERE fat_idFaturaPagProd = @fat_idFaturaPagProdOriginal ";

                using (SqlConnection xConS = new SqlConnection(xCon.StringConexao))
                {
                    xConS.Open();

                    SqlCommand xCom = new SqlCommand(xAlter, xConS);

                    // Cell 0 carries the possibly edited key into SET, while the original key,
                    // read from the same row, goes into the WHERE parameter below.
                    xCom.Parameters.AddWithValue("@fat_idFaturaPagProd", xGrid.CurrentRow.Cells[0].Value);
                    xCom.Parameters.AddWithValue("@fat_idFaturaPagProdOriginal", ChaveOriginal(xGrid));
                    xCom.Parameters.AddWithValue("@fat_idFaturaPag", xGrid.CurrentRow.Cells[1].Value);
                    xCom.Parameters.AddWithValue("@fat_idProd", xGrid.CurrentRow.Cells[2].Value);
                    xCom.Parameters.AddWithValue("@fat_vDesc", xGrid.CurrentRow.Cells[3].Value);
                    xCom.Parameters.AddWithValue("@fat_vAcresc", xGrid.CurrentRow.Cells[4].Value);
                    xCom.Parameters.AddWithValue("@sys_dUpdate", xGrid.CurrentRow.Cells[5].Value);
                    xCom.ExecuteNonQuery();
                    // Runs only when the UPDATE did not throw; otherwise the old key stays as the
                    // match for the next attempt.
                    ConfirmarLinha(xGrid);
                }

                Configuracoes.MostrarMensagem("Finalizado", "Dados alterados.", Mensagem.TpMensagem.Sucesso);

            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Erro", "Não foi possível realizar as alterações, Motivo: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
            finally
            {


                xCon.FecharConexao();
            }

        }
    }
}
