using TorleRix.Util;
using JalviVan.Dispositivos.Display;
using System;
using System.Windows.Forms;

namespace JalviVan.Dispositivos.Testes
{
    public partial class frmTecladoDisplay : Form
    {
        /// <summary>
        /// One display object is shared by every handler for the life of the form, so the settings
        /// applied by Ativar stay in place for the later commands.
        /// </summary>
        private clDisplay xdis = new clDisplay();

        public frmTecladoDisplay()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it fills combo boxes that InitializeComponent
            // creates.
            CarregarOpcoes();
        }

        /// <summary>
        /// Items come from enum names so that btAtivar_Click can convert each selected text back
        /// into the same enum; the defaults at the end are written as such names for that reason.
        /// </summary>
        private void CarregarOpcoes()
        {

            foreach (string sModelo in Enum.GetNames(typeof(clDisplay.TpModeloDisplay)))
                cboModelo.Items.Add(sModelo);
            // Appended after the designer's own PS2 and COM1 to COM4 items, so the list holds both
            // sets.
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

            foreach (string xNome in Enum.GetNames(typeof(TpBaud)))
                cboBaud.Items.Add(xNome);

            foreach (string xNome in Enum.GetNames(typeof(TpParity)))
                cmbParidade.Items.Add(xNome);

            foreach (string xNome in Enum.GetNames(typeof(TpDataBits)))
                cmbDataBits.Items.Add(xNome);
            foreach (string xNome in Enum.GetNames(typeof(TpStopBits)))
                cmbStopBits.Items.Add(xNome);

            // Defaults are set through Text; cboModelo is a DropDownList, so its text takes effect
            // only when it matches one of its items.
            cboModelo.Text = "SmakTeclado";
            cboPorta.Text = "COM1";
            cboBaud.Text = "Baud_9600";

            cmbParidade.Text = "None";
            cmbDataBits.Text = "Bits_8";
            cmbStopBits.Text = "Two";
        }

        private void btAtivar_Click(object sender, EventArgs e)
        {
            // Any exception, from converting a combo text or from Ativar, is caught: lblRetID is
            // cleared and lblRetTexto shows the message.
            try
            {
                xdis.Porta = cboPorta.Text;
                // Each combo text is converted back to the enum whose names filled that combo.
                xdis.Baud = Converte.CEnum<TpBaud>(cboBaud.Text);
                xdis.ModeloDisplay = Converte.CEnum<clDisplay.TpModeloDisplay>(cboModelo.Text);

                xdis.Parity = Converte.CEnum<TpParity>(cmbParidade.Text);
                xdis.DataBits = Converte.CEnum<TpDataBits>(cmbDataBits.Text);
                xdis.StopBit = Converte.CEnum<TpStopBits>(cmbStopBits.Text);

                xdis.Ativar();
                lblRetID.Text = xdis.RetNumero.ToString();
                lblRetTexto.Text = xdis.RetTexto;
            }
            catch (Exception erro)
            {
                lblRetID.Text = String.Empty;
                lblRetTexto.Text = erro.Message;
            }

        }

        private void btDesativar_Click(object sender, EventArgs e)
        {
            xdis.Desativar();
            lblRetID.Text = xdis.RetNumero.ToString();
            lblRetTexto.Text = xdis.RetTexto;
        }

        private void btStatus_Click(object sender, EventArgs e)
        {
            // The value returned by Ativo() goes to lblStatus via ToString, while RetNumero and
            // RetTexto still go to the return labels.
            string resultado = xdis.Ativo().ToString();
            lblStatus.Text = resultado;
            lblRetID.Text = xdis.RetNumero.ToString();
            lblRetTexto.Text = xdis.RetTexto;
        }

        private void btLimpar_Click(object sender, EventArgs e)
        {
            xdis.LimparTela();
            lblRetID.Text = xdis.RetNumero.ToString();
            lblRetTexto.Text = xdis.RetTexto;
        }

        private void btLimparLinha_Click(object sender, EventArgs e)
        {
            xdis.LimparLinha(xLinha: 1);
            lblRetID.Text = xdis.RetNumero.ToString();
            lblRetTexto.Text = xdis.RetTexto;
        }

        private void btPosicionar_Click(object sender, EventArgs e)
        {
            xdis.Posicionar(xTela: 0, xLinha: 1, xColuna: 1);
            lblRetID.Text = xdis.RetNumero.ToString();
            lblRetTexto.Text = xdis.RetTexto;
        }

        private void btEscrever_Click(object sender, EventArgs e)
        {
            xdis.EscreverLinha("ZENLENEX", 1, Alinhamento.Orientacao.Esquerda);
            lblRetID.Text = xdis.RetNumero.ToString();
            lblRetTexto.Text = xdis.RetTexto;
        }

        private void btEscreverLinha_Click(object sender, EventArgs e)
        {
            // Both lines are written before the labels are read, so the labels show only the
            // second write's RetNumero and RetTexto.
            xdis.EscreverLinha("LINHA01", 1, Alinhamento.Orientacao.Direita);
            xdis.EscreverLinha("LINHA02", 2, Alinhamento.Orientacao.Esquerda);
            lblRetID.Text = xdis.RetNumero.ToString();
            lblRetTexto.Text = xdis.RetTexto;
        }

        private void frmTecladoDisplay_KeyDown(object sender, KeyEventArgs e)
        {
            string tecla = e.KeyCode.ToString();
            lblTexto.Text += tecla;
            xdis.EscreverLinha(lblTexto.Text, 1, Alinhamento.Orientacao.Marquee);
        }

        private void btLimparTexto_Click(object sender, EventArgs e)
        {
            // Resets only the accumulated key text; the display keeps what it last showed.
            lblTexto.Text = String.Empty;
        }

        private void btCompleto_Click(object sender, EventArgs e)
        {
            xdis.LimparTela();
            xdis.EscreverLinha("1-LINHA12345678901234567890123456789", 1, Alinhamento.Orientacao.Direita);
            xdis.EscreverLinha("2-LINHA12345678901234567890123456789", 2, Alinhamento.Orientacao.Direita);
            xdis.LimparTela();
            xdis.EscreverLinha("X1", 1, Alinhamento.Orientacao.Direita);
            xdis.EscreverLinha("X2", 2, Alinhamento.Orientacao.Marquee);
        }

        private void frmTecladoDisplay_Load(object sender, EventArgs e)
        {

        }

        private void cboModelo_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void lblStatus_Click(object sender, EventArgs e)
        {

        }

        private void lblRetTexto_Click(object sender, EventArgs e)
        {

        }

        private void btnMarquee_Click(object sender, EventArgs e)
        {
            xdis.LimparTela();
            xdis.EscreverLinha("TESTE DE MARQUEE", 1, Alinhamento.Orientacao.Esquerda);            
            xdis.EscreverLinha("O MARQUEE SERVE PARA GRANDES MENSAGENS AO OPERADOR, NESTE CASO ESTAMOS MANDANDO UM TEXTO BEM GRANDE PARA TESTAR", 2, Alinhamento.Orientacao.Esquerda);
        }
    }

}
