using TorleRix.Util;
using JalviVan.Fit.Code;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace JalviVan.Fit.Cadastros.Controles.EdicaoContingencia
{
    /// <summary>
    /// The payments (tbMovFaturaPags) of one invoice of the contingency edit form; the button of
    /// each row opens frmEdicaoContingencia_3 with that payment's installments, TEF data and
    /// products.
    /// </summary>
    public partial class frmEdicaoContingencia_2 : Form
    {
        /// <summary>
        /// The invoice (fat_idFatura) whose payments Load shows; set it before the form is shown.
        /// </summary>
        public string xIdFat { get; set; }

        public string RetTexto { get; private set; }

        public int RetNumero { get; private set; }

        public DataTable xDt { get; private set; }

        public frmEdicaoContingencia_2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A failed query leaves the grid unbound and tells why through RetNumero and RetTexto.
        /// </summary>
        private void frmEdicaoContingencia_2_Load(object sender, EventArgs e)
        {
            try
            {
                using (SqlConnection xCon = new SqlConnection(Configuracoes.StringConexao))
                using (SqlDataAdapter xAdaptador = new SqlDataAdapter("select * from tbMovFaturaPags where fat_idFatura = @fat_idFatura", xCon))
                {
                    xAdaptador.SelectCommand.Parameters.AddWithValue("@fat_idFatura", (object)xIdFat ?? DBNull.Value);
                    xDt = new DataTable();
                    xAdaptador.Fill(xDt);
                }
                RetTexto = "Busca Efetuada com Sucesso";
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                return;
            }

            DataGridViewButtonColumn btn = new DataGridViewButtonColumn();
            btn.Name = "btnExpandir";
            btn.HeaderText = "Button";
            btn.Text = "Expandir";
            btn.UseColumnTextForButtonValue = true;
            tbMovFaturaPags.Columns.Add(btn);
            tbMovFaturaPags.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            tbMovFaturaPags.DataSource = xDt;
        }

        private void tbMovFaturaPags_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (tbMovFaturaPags.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0)
            {
                frmEdicaoContingencia_3 f = new frmEdicaoContingencia_3();
                f.xIdFat_Pag = tbMovFaturaPags.CurrentRow.Cells["fat_idFaturaPag"].Value.ToString();
                f.ShowDialog();
            }
        }
    }
}
