/*
 * Shows Dados.MsgmErro in a borderless, topmost dialog when the form loads, and closes at once if
 * that message is empty; the OK button also closes it.
 */
using System;
using System.Windows.Forms;
using prjLibMELRADEX.Models;

namespace prjLibMELRADEX
{
    public partial class FrmErro : Form
    {
        public FrmErro()
        {
            InitializeComponent();
        }

        private void FrmErro_Load(object sender, EventArgs e)
        {
            if (Dados.MsgmErro != "")
            {
                lblMsgm.Text = Dados.MsgmErro;
            }
            else
            {
                Close();
            }
        }

        private void BntOk_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
