/*
 * Part of a Windows Forms SAT configuration form. When shown, it loops on VerificarSenha until the
 * password check passes. Its buttons save the entered settings as an XML file in a folder the user
 * picks, sign a small XML built from two CNPJ fields, and run a print test on an XML file the user
 * selects. The handlers share only the form's controls.
 */
using System;
using System.Windows.Forms;
using LorvaRix.v006;
using System.Security.Cryptography.X509Certificates;
using TorleRix.Util;
using System.Xml.Linq;
using System.IO;

namespace LorvaRix.Manutencao
{
    public partial class FrmConfiguracaoSAT : Form
    {
        private void FrmConfiguracaoSAT_Shown(object sender, EventArgs e)
        {
            cmbInicial_TpImpressora.Text = string.Empty;
            cmbInicial_ModeloImp.Text = string.Empty;

            // Counts failed checks. From the third failure on, every further failure asks whether
            // to quit, and answering No keeps the loop asking for the password.
            byte tentativasLogin = 0;

            while (!this.VerificarSenha())
            {
                tentativasLogin += 1;

                if (tentativasLogin >= 3)
                {
                    if (MessageBox.Show("Deseja encerrar a aplicação?", "LorvaRix", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Application.Exit does not return from this method, so the break is what
                        // ends the loop.
                        Application.Exit();

                        break;
                    }
                }
            }
        }

        private void btnInicial_Gravar_Click(object sender, EventArgs e)
        {
            try
            {
                // Control text and the combo SelectedValue go into the elements as they are, while
                // QtdColunas and NumeroSessao first pass through Converte.CInt. The string is
                // built before the folder dialog opens.
                string xmlConfigs = "<configSAT>" +
                                       "<dllSAT>" + txtInicial_DLL.Text + "</dllSAT>" +
                                       "<Porta>" + txtInicial_Porta.Text + "</Porta>" +
                                       "<TipoImpressora>" + cmbInicial_TpImpressora.SelectedValue + "</TipoImpressora>" +
                                       "<ModeloImpressora>" + cmbInicial_ModeloImp.SelectedValue + "</ModeloImpressora>" +
                                       "<QtdColunas>" + Converte.CInt(txtInicial_QtdColunas.Text) + "</QtdColunas>" +
                                       "<NumeroSessao>" + Converte.CInt(txtInicial_NumSessao.Text) + "</NumeroSessao>" +
                                   "</configSAT>";

                // The file is written only when the dialog returns OK with a non-blank path.
                // Cancelling writes nothing and shows no message.
                if (fbdDll.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(fbdDll.SelectedPath))
                {
                    // The file is always named LorvaRix.xml in the chosen folder, and WriteAllText
                    // replaces any file already there.
                    File.WriteAllText(Path.Combine(fbdDll.SelectedPath, "LorvaRix.xml"), xmlConfigs);
                    MessageBox.Show("Arquivo 'LorvaRix.xml' gerado com sucesso.", "Configuração SAT", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Any exception from building or writing the file lands here, with its message
                // appended after the fixed text.
                MessageBox.Show("Ocorreu um erro na geração do arquivo 'LorvaRix.xml. \n\n" + ex.Message, "Configuração SAT", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnGerarAssinatura_Click(object sender, EventArgs e)
        {
            Certificado oCert = new Certificado();
            X509Certificate2 certificado = oCert.RetornarCertificado("xxx");

            AssinaturaDigital assinar = new AssinaturaDigital();
            // The Id attribute is the SomenteDigitosCNPJ result for the first CNPJ box followed
            // directly by the one for the second.
            string xml = "<xml><campo Id=\"" + (SomenteDigitosCNPJ(txtAssociarAssinatura_CNPJsh.Text) + SomenteDigitosCNPJ(txtAssociarAssinatura_CNPJContribuinte.Text)) + "\"></campo></xml>";
            // Signs the element named "campo" with the SHA-256 option set. The signed text is then
            // read from XMLStringAssinado.
            assinar.Assinar(xml, "campo", certificado, xSha256: true);

            txtAssociarAssinatura_AssinaturaAC.Text = assinar.XMLStringAssinado;
        }

        private void btnTesteImpressao_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog TesteCFe = new OpenFileDialog();
                TesteCFe.ShowDialog();

                // The value typed as the column count is what reaches ImprimeCupomSAT as its third
                // argument.
                int iLinhasImpressao = Converte.CInt(Microsoft.VisualBasic.Interaction.InputBox("Quantidade de Colunas", "", "", -1, -1));
                string arqLogImp = Microsoft.VisualBasic.Interaction.InputBox("Local de Impressão", "", "C:\\Zenlenex\\teste.txt", -1, -1);
                // If the file dialog is cancelled, FileName stays empty, Load throws, and the
                // catch shows the error.
                XElement arquivo = XElement.Load(TesteCFe.FileName);

                int ErroLib = 0;
                string MsgErro = "";
                // Printer name and model are fixed here. Library failures come back through
                // ErroLib and MsgErro rather than as exceptions.
                Estrutura.SatReceiptPrinter.ImprimeCupomSAT("SWEDA_SI150", Estrutura.SatReceiptPrinter.ModeloImpressora.Mini, iLinhasImpressao, arquivo.ToString(), arqLogImp, 2, 2, out ErroLib, out MsgErro, "", "");
                if (ErroLib != 0) MessageBox.Show("Ocorreu um erro no teste de impressão. \n\n" + MsgErro, "Configuração SAT", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocorreu um erro no teste de impressão. \n\n" + ex.Message, "Configuração SAT", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
