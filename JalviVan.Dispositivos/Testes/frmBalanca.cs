/*
 * Test form for a scale reader: it fills the combo boxes with port names and enum names, then
 * drives one clLerPeso instance from its buttons. Clicking Ativar copies every combo selection
 * into that instance, converting each text with Converte.CEnum, and then calls Ativar. The
 * Desativar, status and weighing buttons call the same instance and show its RetNumero and
 * RetTexto in the two return labels. Settings reach the reader only on an Ativar click, so combo
 * changes made later do nothing until Ativar is clicked again.
 */
using TorleRix.Util;
using System;
using System.Windows.Forms;
using JalviVan.Dispositivos.LerPeso;

namespace JalviVan.Dispositivos.Testes
{
    public partial class frmBalanca : Form
    {
        /// <summary>
        /// One reader shared by every handler; after each call, its RetNumero and RetTexto report
        /// the result of the last operation.
        /// </summary>
        clLerPeso xr = new clLerPeso();

        public frmBalanca()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the combo boxes it fills are created there.
            CarregarOpcoes();
        }

        void CarregarOpcoes()
        {
            // Items are enum member names, so the texts read back in btAtivar_Click can be
            // converted by name with Converte.CEnum.
            foreach (string i in Enum.GetNames(typeof(clLerPeso.TpModeloBal)))
                cboModelo.Items.Add(i);
            cboPorta.Items.Add("COM1");
            cboPorta.Items.Add("COM2");
            cboPorta.Items.Add("COM3");
            cboPorta.Items.Add("COM4");
            cboPorta.Items.Add("COM5");
            cboPorta.Items.Add("COM6");
            cboPorta.Items.Add("COM7");
            cboPorta.Items.Add("COM8");
            cboPorta.Items.Add("COM9");
            cboPorta.Items.Add("COM10");
            cboPorta.Items.Add("COM11");
            cboPorta.Items.Add("COM12");
            cboPorta.Items.Add("COM13");
            cboPorta.Items.Add("COM14");
            cboPorta.Items.Add("COM15");
            foreach (string i in Enum.GetNames(typeof(TpBaud)))
                cboBaud.Items.Add(i);
            foreach (string i in Enum.GetNames(typeof(TpParity)))
                cmbParidade.Items.Add(i);
            foreach (string i in Enum.GetNames(typeof(TpDataBits)))
                cmbDataBits.Items.Add(i);
            foreach (string i in Enum.GetNames(typeof(TpStopBits)))
                cmbStopBits.Items.Add(i);
            // Defaults are set through Text, so each string has to spell an item name exactly for
            // the conversions in btAtivar_Click to match.
            cboModelo.Text = "Urano";
            cboPorta.Text = "COM1";
            cboBaud.Text = "Baud_9600";
            cmbParidade.Text = "None";
            cmbDataBits.Text = "Bits_8";
            cmbStopBits.Text = "Two";
        }

        private void btAtivar_Click(object sender, EventArgs e)
        {
            // The combo boxes are editable, so this can be any typed value and not only a listed
            // port.
            xr.Porta = cboPorta.Text;
            xr.Baud = Converte.CEnum<TpBaud>(cboBaud.Text);
            xr.ModeloBalanca = Converte.CEnum<clLerPeso.TpModeloBal>(cboModelo.Text);
            xr.Parity = Converte.CEnum<TpParity>(cmbParidade.Text);
            xr.DataBits = Converte.CEnum<TpDataBits>(cmbDataBits.Text);
            xr.StopBit = Converte.CEnum<TpStopBits>(cmbStopBits.Text);
            // Called only after all six properties are assigned, so activation uses the settings
            // chosen on screen.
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
            // The return value of Ativo is shown through ToString, and the call's RetNumero and
            // RetTexto are shown beside it.
            lblStatus.Text = xr.Ativo().ToString();
            lblRetID.Text = xr.RetNumero.ToString();
            lblRetTexto.Text = xr.RetTexto;
        }


        private void btnPesar_Click(object sender, EventArgs e)
        {
            // An exception from PegarPeso or from the label updates is ignored, and the labels
            // keep their previous text.
            try
            {
                decimal peso = xr.PegarPeso();
                lblRetID.Text = xr.RetNumero.ToString();
                // F2 gives two decimals, so a weight of 1.5 shows as 1.50, with the decimal
                // separator of the current culture.
                lblRetTexto.Text = xr.RetTexto + " Peso: " + peso.ToString("F2");
            }
            catch
            { }
        }

        /// <summary>
        /// Changing the model has no effect here; the new model is applied on the next Ativar
        /// click.
        /// </summary>
        private void cboModelo_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
 
    }
}
