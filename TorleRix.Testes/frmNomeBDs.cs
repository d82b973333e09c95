using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TorleRix.Testes
{
    /// <summary>
    /// Pede os nomes dos bancos a atualizar, um por linha. ListaRetorno fica vazia quando nada é
    /// confirmado.
    /// </summary>
    public partial class frmNomeBDs : Form
    {
        public List<string> ListaRetorno { get; private set; } = new List<string>();

        public frmNomeBDs()
        {
            InitializeComponent();
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            ListaRetorno = txtBancos.Lines
                .Select(xLinha => xLinha.Trim())
                .Where(xLinha => xLinha.Length > 0)
                .Distinct()
                .ToList();
            this.Close();
        }
    }
}
