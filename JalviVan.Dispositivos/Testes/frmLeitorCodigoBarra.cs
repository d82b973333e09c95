/*
 * Test window for a barcode reader. The user picks the model, COM port, parity, data bits and stop
 * bits, then activates the reader; the window lists every code the reader reports through
 * onEfetuouLeitura. Each button shows the reader's RetNumero and RetTexto after its call.
 */
using TorleRix.Util;
using System;
using System.Windows.Forms;
using JalviVan.Dispositivos.LerCod;

namespace JalviVan.Dispositivos.Testes
{
    public partial class frmLeitorCodigoBarra : Form
    {
        /// <summary>
        /// One reader for the window; the codes it reads are listed as they arrive.
        /// </summary>
        clLerCod xr = new clLerCod();

        /// <summary>
        /// The read handler is attached after the options are loaded and stays attached for the
        /// life of the window.
        /// </summary>
        public frmLeitorCodigoBarra()
        {
            InitializeComponent();
            CarregarOpcoes();
            xr.onEfetuouLeitura += Xr_onEfetuouLeitura;
        }

        void CarregarOpcoes()
        {
            foreach (string i in Enum.GetNames(typeof(clLerCod.TpModeloLeitor)))
                cboModelo.Items.Add(i);
            // Offers COM1 to COM15 as ports.
            for (int i = 1; i <= 15; i++)
                cboPorta.Items.Add("COM" + i);
            foreach (string i in Enum.GetNames(typeof(TpParity)))
                cmbParidade.Items.Add(i);
            foreach (string i in Enum.GetNames(typeof(TpDataBits)))
                cmbDataBits.Items.Add(i);
            foreach (string i in Enum.GetNames(typeof(TpStopBits)))
                cmbStopBits.Items.Add(i);
            // These defaults must match enum names, because btAtivar_Click converts the combo text
            // back to the enums.
            cboModelo.Text = "Serial";
            cboPorta.Text = "COM1";
            cmbParidade.Text = "None";
            cmbDataBits.Text = "Bits_8";
            cmbStopBits.Text = "One";
        }

        private void Xr_onEfetuouLeitura(string xLeitura)
        {
            // The reader calls back on the port's thread.
            if (lstCodigos.InvokeRequired)
                lstCodigos.BeginInvoke(new Action(() => lstCodigos.Items.Add(xLeitura)));
            else
                lstCodigos.Items.Add(xLeitura);
        }

        private void btAtivar_Click(object sender, EventArgs e)
        {
            // Every activation copies all five settings to the reader before Ativar, so changes
            // made between activations take effect.
            xr.ModeloLeitor = Converte.CEnum<clLerCod.TpModeloLeitor>(cboModelo.Text);
            xr.Porta = cboPorta.Text;
            xr.Parity = Converte.CEnum<TpParity>(cmbParidade.Text);
            xr.DataBits = Converte.CEnum<TpDataBits>(cmbDataBits.Text);
            xr.StopBit = Converte.CEnum<TpStopBits>(cmbStopBits.Text);
            xr.Ativar();
            lblRetID.Text = xr.RetNumero.ToString();
            lblRetTexto.Text = xr.RetTexto;
        }

        private void btDesativar_Click(object sender, EventArgs e)
        {
            xr.Desativar();
            lblRetID.Text = xr.RetNumero.ToString();
            lblRetTexto.Text = xr.RetTexto;
        }

        private void btStatus_Click(object sender, EventArgs e)
        {
            // Asks the reader whether it is active and shows its latest return code and text.
            lblStatus.Text = xr.Ativo().ToString();
            lblRetID.Text = xr.RetNumero.ToString();
            lblRetTexto.Text = xr.RetTexto;
        }
    }
}
