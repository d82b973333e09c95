/*
 * Each click builds a new Conexao from the string given to the constructor, opens it, runs the
 * typed text through MDataTable and binds the resulting table to the grid. The connection is
 * closed and the cursor restored in the finally block on every path.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TorleRix.Util;

namespace TorleRix.Testes
{
    /// <summary>
    /// Executa o comando SQL digitado no banco de dados recebido na abertura da janela e mostra
    /// o resultado na grade.
    /// </summary>
    public partial class frmExecuteSQL : Form
    {
        private readonly string StringConexao;

        public frmExecuteSQL(string xStringConexao)
        {
            InitializeComponent();
            this.StringConexao = xStringConexao;
        }

        private void btnExecutar_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtSql.Text))
            {
                MessageBox.Show("Informe o comando SQL.");
                return;
            }

            Conexao xC = new Conexao();
            xC.StringConexao = StringConexao;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                xC.AbreConexao();
                lblStatus.Text = xC.RetTexto;
                // RetNumero 1 marks a failure whose RetTexto is already in the label; returning
                // here still runs the finally block, so FecharConexao is called even after a
                // failed open.
                if (xC.RetNumero == 1)
                {
                    return;
                }

                DataTable dt = xC.MDataTable(txtSql.Text);
                lblStatus.Text = xC.RetTexto;
                if (xC.RetNumero == 1 || dt == null)
                {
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
                this.Cursor = Cursors.Default;
            }
        }
    }
}
