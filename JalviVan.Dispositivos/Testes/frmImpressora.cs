/*
 * A Windows Forms test bench that drives one clImpressor instance by hand. The constructor builds
 * the designer controls and fills the option lists from enum names and fixed port names. The
 * Ativar handler copies those choices and fixed header and footer text into the shared instance,
 * then activates it as an ECF. Every other button makes one call on that same instance with
 * hard-coded test arguments and then shows its RetNumero and RetTexto in the two bottom labels. No
 * handler checks the order of clicks, so opening, selling, closing and reports run in whatever
 * order the user presses them.
 */
#region Referencias
using System;
using System.Windows.Forms;
using ACBrFramework.ECF;
using TorleRix.Util;
using JalviVan.Dispositivos.Impressor;
using JalviVan.Dispositivos.Impressor.NF;
#endregion

namespace JalviVan.Dispositivos.Testes
{
    public partial class frmImpressora : Form
    {
        #region Carregar Opções
        /// <summary>
        /// Monta a interface baseado em tipos enumerados
        /// </summary>
        private void CarregarOpcoes()
        {
            // Enum.GetNames returns names sorted by underlying value, so the list follows the
            // enum's value order. The item text is the bare member name, which btAtivar_Click
            // later converts back to a value.
            foreach (String i in Enum.GetNames(typeof(ModeloECF)))
            {
                cboModelo.Items.Add(i);
            }

            // The ports are a fixed list, COM1 to COM10 and LPT1 to LPT5, not read from the
            // machine. Whatever text cboPorta holds is passed unchanged to Porta.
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
            cboPorta.Items.Add("LPT1");
            cboPorta.Items.Add("LPT2");
            cboPorta.Items.Add("LPT3");
            cboPorta.Items.Add("LPT4");
            cboPorta.Items.Add("LPT5");
            // btAtivar_Click strips "Baud_" from the chosen name and parses the rest as an
            // integer. For example, "Baud_9600" becomes 9600. A name without that prefix is parsed
            // as it stands.
            foreach (String i in Enum.GetNames(typeof(TpBaud)))
            {
                cboBaud.Items.Add(i);
            }

            // Parity, data bits and stop bits are converted back with Converte.CEnum from the
            // combo text, so that text has to stay an exact member name.
            foreach (String i in Enum.GetNames(typeof(TpParity)))
            {
                cmbParidade.Items.Add(i);
            }

            foreach (String i in Enum.GetNames(typeof(TpDataBits)))
            {
                cmbDataBits.Items.Add(i);
            }

            foreach (String i in Enum.GetNames(typeof(TpStopBits)))
            {
                cmbStopBits.Items.Add(i);
            }
        }
        #endregion

        /// <summary>
        /// The one wrapper instance that every handler shares. RetNumero and RetTexto are read from
        /// it right after each call, so they reflect the most recent operation.
        /// </summary>
        private clImpressor VenVariaveis = new clImpressor();

        public frmImpressora()
        {
            // InitializeComponent has to run first. It creates the combo boxes that CarregarOpcoes
            // fills, and in the reverse order those fields would still be null.
            InitializeComponent();
            CarregarOpcoes();
        }

        #region Ações de Teste
        private void btDesativar_Click(object sender, EventArgs e)
        {
            VenVariaveis.Desativar();

            lblRetID.Text = VenVariaveis.RetNumero.ToString();
            lblRetTexto.Text = VenVariaveis.RetTexto;
        }

        private void btSangria_Click(object sender, EventArgs e)
        {
            // Fixed test arguments: the small layout and an amount of 15. Suprimento uses the same
            // shape of arguments with 20 instead.
            VenVariaveis.Sangria(clImpressorNaoFiscal.TpVersaoLayout.Pequeno, 1, 15m, "DINHEIRO", "1", "1", "1", "zenlenex", "teste", 1);
            lblRetID.Text = VenVariaveis.RetNumero.ToString();
            lblRetTexto.Text = VenVariaveis.RetTexto;
        }

        private void btSuprimento_Click(object sender, EventArgs e)
        {
            VenVariaveis.Suprimento(clImpressorNaoFiscal.TpVersaoLayout.Pequeno, 1, 20m, "DINHEIRO", "1", "1", "1", "zenlenex", "teste", 1);
            lblRetID.Text = VenVariaveis.RetNumero.ToString();
            lblRetTexto.Text = VenVariaveis.RetTexto;
        }

        private void btAbreGaveta_Click(object sender, EventArgs e)
        {
            VenVariaveis.AbreGaveta();
            lblRetID.Text = VenVariaveis.RetNumero.ToString();
            lblRetTexto.Text = VenVariaveis.RetTexto;
        }

        private void btAbreCupom_Click(object sender, EventArgs e)
        {
            // A fixed sample customer document, name and address. Nothing is taken from the form.
            VenVariaveis.AbreCupom("123.456.789-09", "CLIENTE EXEMPLO", "R. EXEMPLO, 100");
            lblRetID.Text = VenVariaveis.RetNumero.ToString();
            lblRetTexto.Text = VenVariaveis.RetTexto;
        }

        private void btVendeItem_Click(object sender, EventArgs e)
        {
            // Quantity and unit price are both built from the string "1", with 3 and 2 as the
            // second argument. A discount of 0 is given as a value.
            VenVariaveis.VendeItem("123", "Descrição Teste", "II", Converte.CDecimal("1", 3), Converte.CDecimal("1", 2), "UN", 0, clPropriedadesImpressor.TpPerc.Valor, clPropriedadesImpressor.TpDescAcresc.Desconto);
            lblRetID.Text = VenVariaveis.RetNumero.ToString();
            lblRetTexto.Text = VenVariaveis.RetTexto;
        }

        private void btCancelaCupom_Click(object sender, EventArgs e)
        {
            VenVariaveis.CancelaCupom();
            lblRetID.Text = VenVariaveis.RetNumero.ToString();
            lblRetTexto.Text = VenVariaveis.RetTexto;
        }

        private void btformapag_Click(object sender, EventArgs e)
        {
            VenVariaveis.EfetuaFormaPag("Dinheiro", 1);
            lblRetID.Text = VenVariaveis.RetNumero.ToString();
            lblRetTexto.Text = VenVariaveis.RetTexto;
        }

        private void btiniciaFechamento_Click(object sender, EventArgs e)
        {
            VenVariaveis.IniciaFechamento(0);
            lblRetID.Text = VenVariaveis.RetNumero.ToString();
            lblRetTexto.Text = VenVariaveis.RetTexto;
        }

        private void btFechaVenda_Click(object sender, EventArgs e)
        {
            // The closing text is whatever textBox1 holds. The same box also supplies the body of
            // the management report in button1_Click.
            VenVariaveis.FechaCupom(textBox1.Text);
            lblRetID.Text = VenVariaveis.RetNumero.ToString();
            lblRetTexto.Text = VenVariaveis.RetTexto;
        }

        private void btLeituraX_Click(object sender, EventArgs e)
        {
            VenVariaveis.LeituraX();
            lblRetID.Text = VenVariaveis.RetNumero.ToString();
            lblRetTexto.Text = VenVariaveis.RetTexto;
        }

        private void btReducaoZ_Click(object sender, EventArgs e)
        {
            VenVariaveis.ReducaoZ();
            lblRetID.Text = VenVariaveis.RetNumero.ToString();
            lblRetTexto.Text = VenVariaveis.RetTexto;
        }

        private void btpoucoPapel_Click(object sender, EventArgs e)
        {
            // Only the boolean result decides the status text. The return labels are filled
            // afterwards in any case.
            if (VenVariaveis.RetPoucoPapel())
                lblStatus.Text = "Pouco Papel";
            else
                lblStatus.Text = "Tem Bastante Papel";

            lblRetID.Text = VenVariaveis.RetNumero.ToString();
            lblRetTexto.Text = VenVariaveis.RetTexto;
        }

        private void btNumCupom_Click(object sender, EventArgs e)
        {
            // The coupon number goes to lblStatus. lblRetID still shows RetNumero from the same
            // call.
            lblStatus.Text = VenVariaveis.RetNumCupom().ToString();
            lblRetID.Text = VenVariaveis.RetNumero.ToString();
            lblRetTexto.Text = VenVariaveis.RetTexto;
        }

        private void btNumItem_Click(object sender, EventArgs e)
        {
            lblStatus.Text = VenVariaveis.RetNumItem().ToString();
            lblRetID.Text = VenVariaveis.RetNumero.ToString();
            lblRetTexto.Text = VenVariaveis.RetTexto;
        }

        private void btcancelaItem_Click(object sender, EventArgs e)
        {
            // Always asks to cancel item 2, whatever number of items has been sold.
            VenVariaveis.CancelaItem(2);
            lblRetID.Text = VenVariaveis.RetNumero.ToString();
            lblRetTexto.Text = VenVariaveis.RetTexto;
        }

        private void btStatus_Click(object sender, EventArgs e)
        {
            // StatusImpressor is read only after AtualizarStatus for ECF has returned.
            VenVariaveis.AtualizarStatus(clPropriedadesImpressor.TpImpressor.ECF);
            String T = VenVariaveis.StatusImpressor.ToString();
            lblStatus.Text = T;
            lblRetID.Text = VenVariaveis.RetNumero.ToString();
            lblRetTexto.Text = VenVariaveis.RetTexto;
        }

        private void btAtivar_Click(object sender, EventArgs e)
        {
            VenVariaveis.Impressor = cboModelo.Text;
            VenVariaveis.Porta = cboPorta.Text;
            // A baud item must be selected. SelectedItem is null otherwise and the ToString call
            // throws. The other combos read .Text, which is empty rather than null when nothing is
            // chosen.
            VenVariaveis.Baud = VenVariaveis.RetBaud(Converte.CInt(cboBaud.SelectedItem.ToString().Replace("Baud_", "")));
            VenVariaveis.Parity = Converte.CEnum<TpParity>(cmbParidade.Text);
            VenVariaveis.DataBits = Converte.CEnum<TpDataBits>(cmbDataBits.Text);
            VenVariaveis.StopBit = Converte.CEnum<TpStopBits>(cmbStopBits.Text);
            // The column count and the header and footer lines are fixed values. They are assigned
            // before Ativar is called.
            VenVariaveis.Colunas = 45;
            VenVariaveis.Cabecalho01 = "Zenlenex Tecnologia";
            VenVariaveis.Cabecalho02 = "Tecnologia em Software";
            VenVariaveis.Rodape01 = "Av. Exemplo, 100";
            VenVariaveis.Rodape02 = "Bairro Exemplo";
            
            VenVariaveis.Ativar(clPropriedadesImpressor.TpImpressor.ECF);

            lblRetID.Text = VenVariaveis.RetNumero.ToString();
            lblRetTexto.Text = VenVariaveis.RetTexto;
        }
        #endregion

        private void button1_Click(object sender, EventArgs e)
        {
            // The multiline text in textBox1 is sent as the report content unchanged.
            VenVariaveis.RelatorioGerencial(textBox1.Text);
            lblRetID.Text = VenVariaveis.RetNumero.ToString();
            lblRetTexto.Text = VenVariaveis.RetTexto;
        }
    }
}
