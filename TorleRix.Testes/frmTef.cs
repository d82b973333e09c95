using System;
using System.Linq;
using System.Windows.Forms;
using ValroLin.Fit.Dados;

namespace TorleRix.Testes
{
    /// <summary>
    /// Janela de TEF aberta para o banco de dados selecionado em frmZenlenexConexaoBD: mostra na
    /// grade as transações de TEF gravadas nele (tbTefDados), da mais recente para a mais antiga.
    /// </summary>
    public partial class frmTef : Form
    {
        private readonly string StringConexao;

        public frmTef(string xStringConexao)
        {
            InitializeComponent();
            this.StringConexao = xStringConexao;
        }

        private void frmTef_Load(object sender, EventArgs e)
        {
            try
            {
                dbTefDataContext db = new dbTefDataContext(StringConexao);
                grid.DataSource = db.tbTefDados.OrderByDescending(tb => tb.sys_dUpdate).ToList();
            }
            catch (Exception EX)
            {
                MessageBox.Show("Erro : " + EX.Message);
            }
        }
    }
}
