using System.Windows.Forms;

namespace TorleRix.Testes
{
    /// <summary>
    /// Janela de TEF aberta para o banco de dados selecionado em frmZenlenexConexaoBD.
    /// </summary>
    public partial class frmTef : Form
    {
        private readonly string StringConexao;

        public frmTef(string xStringConexao)
        {
            InitializeComponent();
            this.StringConexao = xStringConexao;
        }
    }
}
