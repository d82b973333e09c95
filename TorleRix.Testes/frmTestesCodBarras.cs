using System;
using System.Windows.Forms;

namespace TorleRix.Testes
{
    /// <summary>
    /// Teste do leitor de código de barras: o leitor digita o código no campo e envia Enter; cada
    /// leitura entra na lista.
    /// </summary>
    public partial class frmTestesCodBarras : Form
    {
        public frmTestesCodBarras()
        {
            InitializeComponent();
        }

        private void txtCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
            {
                return;
            }

            e.SuppressKeyPress = true;
            if (txtCodigo.Text.Length > 0)
            {
                lstCodigos.Items.Insert(0, txtCodigo.Text + " (" + txtCodigo.Text.Length.ToString() + ")");
            }
            txtCodigo.Clear();
        }
    }
}
