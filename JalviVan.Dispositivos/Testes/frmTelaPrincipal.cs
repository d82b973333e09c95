/*
 * Launcher window whose four buttons each open one device test form.
 */
using TorleRix.Util;
using System;
using System.Windows.Forms;

namespace JalviVan.Dispositivos.Testes
{
    public partial class frmTelaPrincipal : Form
    {
        public frmTelaPrincipal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each click creates and shows a new modeless form, so repeated clicks open separate
        /// windows with their own state; each frmTecladoDisplay, for example, holds its own
        /// clDisplay.
        /// </summary>
        private void btnTesteImpressora_Click(object sender, EventArgs e)
        {
            frmImpressora frmI = new frmImpressora();
            frmI.Show();
        }

        private void btnTesteBalanca_Click(object sender, EventArgs e)
        {
            frmBalanca frmB = new frmBalanca();
            frmB.Show();
        }

        private void btnTesteCodigoBarra_Click(object sender, EventArgs e)
        {
            frmLeitorCodigoBarra frmCB = new frmLeitorCodigoBarra();
            frmCB.Show();
        }

        private void btTesteDisplay_Click(object sender, EventArgs e)
        {
            frmTecladoDisplay frmTD = new frmTecladoDisplay();
            frmTD.Show();
        }
    }
}
