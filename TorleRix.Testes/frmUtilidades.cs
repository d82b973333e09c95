/*
 * Gives a technician one screen for trying out the library's helpers and a few system tools by
 * hand. Each click handler reads the current text of its own boxes, passes it to one helper
 * (Funcoes, Certificado, ZenlenexXml, Criptografia, clPropriedades, Email) or to a system tool
 * (ping, cmd.exe with NET USE, the registry, InstallUtil), and shows the outcome in a message box
 * or the Saída box. The handlers share no fields of their own. Their only shared state is the
 * form's controls and the static Criptografia.Chave, which both crypto buttons set before each
 * call. The constructor must build the controls before any handler can run.
 */
namespace TorleRix.Testes
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;
    using TorleRix;
    using TorleRix.Util;
    using Microsoft.Win32;
    using System.Net.NetworkInformation;
    using System.Diagnostics;
    using System.IO;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// Technician test screen. Each button runs one check or action on its own and reports through
    /// a message box or the output box.
    /// </summary>
    public class frmUtilidades : Form
    {
        private Button btnConectividadeTeste;
        private Button btnLeitorCodBarras;
        private Button btnTestarCertificado;
        private Button btnLiberarProxy;
        private Button btnAplicarConfiguracaoesUtilitario;
        private Button btnValidarChave;
        private Button btnPing;
        private Button btnDesisntalar;
        private Button btndecrip;
        private Button btncrip;
        private Button btnHorario;
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and the null check in Dispose
        /// skips it.
        /// </summary>
        private IContainer components;
        private GroupBox groupBox1;
        private GroupBox groupBox5;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Label label1;
        private Label label2;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label5;
        private Label label12;
        private Label label3;
        private Label label4;
        private Label label6;
        private TextBox txtUrlConectividade;
        /// <summary>
        /// The text is converted by Converte.CInt on every click, so an edit takes effect on the
        /// next test without reopening the form.
        /// </summary>
        private TextBox txtConectividadeTimeout;
        private TextBox txtUsuarioUtilitario;
        /// <summary>
        /// This is the share or device path handed to both NET USE commands. It is quoted first, so
        /// it may contain spaces.
        /// </summary>
        private TextBox txtCaminhoUtilitario;
        /// <summary>
        /// UseSystemPasswordChar masks this on screen only. Its text still goes into the NET USE
        /// command line.
        /// </summary>
        private TextBox txtSenhaUtilitario;
        /// <summary>
        /// This box sits in the uninstall group, and its text is the only non-empty value written
        /// to TerminalServer.xml.
        /// </summary>
        private TextBox txtDomServico;
        /// <summary>
        /// The typed web-service password that the Validar button checks.
        /// </summary>
        private TextBox txtChaveWS;
        /// <summary>
        /// Filled by the file picker when the box is clicked. It holds the assembly path given to
        /// InstallUtil /u.
        /// </summary>
        private TextBox txtCaminhoServico;
        /// <summary>
        /// Output box for both crypto buttons. Each call replaces its whole text.
        /// </summary>
        private TextBox txtCriptoSaida;
        /// <summary>
        /// Input box for both crypto buttons. To decrypt, paste ciphertext produced by Criptografar
        /// here.
        /// </summary>
        private TextBox txtCriptoEnt;

        public frmUtilidades()
        {
            // Builds every control and wires all Click and TextChanged handlers. Until it has run,
            // no handler can fire.
            this.InitializeComponent();
        }

        /// <summary>
        /// The URL text and the converted timeout go to Funcoes.ConectividadeInternet. The
        /// conversion also sits inside the try, so if Converte.CInt throws on the timeout text,
        /// that too ends as "Teste Negativo".
        /// </summary>
        private void btnConectividadeTeste_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception is reported as a negative result with its message, as is a false
                // return.
                bool conectado = Funcoes.ConectividadeInternet(this.txtUrlConectividade.Text, Converte.CInt(this.txtConectividadeTimeout.Text));
                MessageBox.Show(conectado ? "Teste Positivo" : "Teste Negativo");
            }
            catch (Exception exception)
            {
                MessageBox.Show("Teste Negativo. Erro: " + exception.Message);
            }
        }

        /// <summary>
        /// Shows the aligned text in a message box so the wrapping of the long line and the kept
        /// blank line can be checked by eye.
        /// </summary>
        private void btnTestarMultilinhas_Click(object sender, EventArgs e)
        {
            // Centres at a width of 40 padded with " ". The sample has a line longer than 40
            // characters and an empty line between paragraphs.
            MessageBox.Show(TorleRix.Util.Alinhamento.AlinhamentoMultiLinhasNovo(
                Alinhamento.Orientacao.Centro,
                "TESTE DE IMPRESSAO DE" + Environment.NewLine + "UM NEGOCIO QUE TEM BASTANTE CARACTERE PARA QUEBRAR A LINHA" + Environment.NewLine + "PORQUE PRECISAMOS DISSO" + Environment.NewLine + Environment.NewLine + "TESTE123",
                40, " "));
        }

        private void btnRetChave_Click(object sender, EventArgs e)
        {
            // The key returned by Funcoes.RetornarChave is shown unchanged.
            MessageBox.Show(Funcoes.RetornarChave());
        }

        private void btnPing_Click(object sender, EventArgs e)
        {
            // A new Ping is created on each click, so no state carries over between tests.
            Ping ping = new Ping();
            // The 32-byte payload is all zeros.
            byte[] buffer = new byte[0x20];
            Uri uri = new Uri(this.txtUrlConectividade.Text);
            // Default PingOptions use a TTL of 128 and allow fragmentation.
            PingOptions options = new PingOptions();
            // The timeout is in milliseconds and comes from the same box as the connectivity test,
            // 2000 by default.
            PingReply reply = ping.Send(uri.Host, Converte.CInt(this.txtConectividadeTimeout.Text), buffer, options);
            // Only Status is shown, for example Success or TimedOut. An expired timeout arrives as
            // a status rather than an exception.
            MessageBox.Show("Retorno: " + reply.Status.ToString());
        }

        private void btnLeitorCodBarras_Click(object sender, EventArgs e)
        {
            // ShowDialog is modal, so this handler and the tests form wait until the barcode form
            // closes.
            new frmTestesCodBarras().ShowDialog();
        }

        private void btnTestarCertificado_Click(object sender, EventArgs e)
        {
            // This instance is used only for the load check below.
            TorleRix.Util.Certificado certificado = new TorleRix.Util.Certificado();
            // The certificate location and its password travel in one string, split by '|'. The
            // same string goes to both RetornarCertificado and AssinarXML.
            string caminho = "https://armazenamento.example/certificados/certificado.pfx|SENHA_CERTIFICADO";

            // A load failure is only shown; the signing below still runs with the same string.
            try
            {
                // Loading is a separate check. Its result is not handed on, because AssinarXML
                // receives the same path string and resolves the certificate from it.
                X509Certificate2 certificado2 = certificado.RetornarCertificado(caminho);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // Sample NF-e whose totals add up: items 3 × 65.00 = 195.00, 3 × 7.50 = 22.50 twice,
            // and 1 × 175.00, giving vProd and vNF 415.00. The item vTotTrib values 79.56 + 8.57 +
            // 8.07 + 53.81 = 150.01 match the ICMSTot vTotTrib.
            string texto = "<NFe xmlns=\"http://www.portalfiscal.inf.br/nfe\"><infNFe Id=\"NFe35200413474607000155550010000003561119149930\" versao=\"4.00\"><ide><cUF>35</cUF><cNF>11914993</cNF><natOp>0 - VENDAS</natOp><mod>55</mod><serie>1</serie><nNF>356</nNF><dhEmi>2020-04-07T16:21:00-03:00</dhEmi><dhSaiEnt>2020-04-07T17:00:00-03:00</dhSaiEnt><tpNF>1</tpNF><idDest>1</idDest><cMunFG>3552502</cMunFG><tpImp>1</tpImp><tpEmis>1</tpEmis><cDV>0</cDV><tpAmb>1</tpAmb><finNFe>1</finNFe><indFinal>1</indFinal><indPres>1</indPres><procEmi>0</procEmi><verProc>4.00</verProc></ide><emit><CNPJ>13474607000155</CNPJ><xNome>EMPRESA EMITENTE LTDA - ME</xNome><xFant>EMPRESA EMITENTE LTDA - ME</xFant><enderEmit><xLgr>RUA EXEMPLO</xLgr><nro>100</nro><xCpl>SALA: 01;</xCpl><xBairro>BAIRRO EXEMPLO</xBairro><cMun>3552502</cMun><xMun>SUZANO</xMun><UF>SP</UF><CEP>08630000</CEP><cPais>1058</cPais><xPais>BRASIL</xPais><fone>1100000000</fone></enderEmit><IE>672112681113</IE><CRT>1</CRT></emit><dest><CNPJ>00245454000637</CNPJ><xNome>CLIENTE DESTINATARIO LTDA</xNome><enderDest><xLgr>RUA EXEMPLO</xLgr><nro>200</nro><xBairro>BAIRRO EXEMPLO</xBairro><cMun>3552502</cMun><xMun>SUZANO</xMun><UF>SP</UF><CEP>08620000</CEP><cPais>1058</cPais><xPais>Brasil</xPais></enderDest><indIEDest>1</indIEDest><IE>672428980116</IE></dest><det nItem=\"1\"><prod><cProd>14723</cProd><cEAN>SEM GTIN</cEAN><xProd>CAMERA AHD</xProd><NCM>85258019</NCM><CEST>2110700</CEST><indEscala>S</indEscala><CFOP>5102</CFOP><uCom>UN</uCom><qCom>3.0000</qCom><vUnCom>65.0000000000</vUnCom><vProd>195.00</vProd><cEANTrib>SEM GTIN</cEANTrib><uTrib>UN</uTrib><qTrib>3.0000</qTrib><vUnTrib>65.0000000000</vUnTrib><indTot>1</indTot><xPed>0</xPed></prod><imposto><vTotTrib>79.56</vTotTrib><ICMS><ICMSSN102><orig>0</orig><CSOSN>102</CSOSN></ICMSSN102></ICMS><IPI><cEnq>999</cEnq><IPINT><CST>53</CST></IPINT></IPI><II><vBC>0.00</vBC><vDespAdu>0.00</vDespAdu><vII>0.00</vII><vIOF>0.00</vIOF></II><PIS><PISNT><CST>07</CST></PISNT></PIS><COFINS><COFINSNT><CST>07</CST></COFINSNT></COFINS></imposto></det><det nItem=\"2\"><prod><cProd>72</cProd><cEAN>SEM GTIN</cEAN><xProd>FONTE 12V 1AP</xProd><NCM>85044040</NCM><CEST>2103800</CEST><CFOP>5102</CFOP><uCom>CX</uCom><qCom>3.0000</qCom><vUnCom>7.5000000000</vUnCom><vProd>22.50</vProd><cEANTrib>SEM GTIN</cEANTrib><uTrib>CX</uTrib><qTrib>3.0000</qTrib><vUnTrib>7.5000000000</vUnTrib><indTot>1</indTot><xPed>0</xPed></prod><imposto><vTotTrib>8.57</vTotTrib><ICMS><ICMSSN102><orig>0</orig><CSOSN>102</CSOSN></ICMSSN102></ICMS><IPI><cEnq>999</cEnq><IPINT><CST>53</CST></IPINT></IPI><II><vBC>0.00</vBC><vDespAdu>0.00</vDespAdu><vII>0.00</vII><vIOF>0.00</vIOF></II><PIS><PISNT><CST>07</CST></PISNT></PIS><COFINS><COFINSNT><CST>07</CST></COFINSNT></COFINS></imposto></det><det nItem=\"3\"><prod><cProd>73</cProd><cEAN>SEM GTIN</cEAN><xProd>BALUN AHD</xProd><NCM>85043199</NCM><CEST>2103600</CEST><CFOP>5102</CFOP><uCom>CX</uCom><qCom>3.0000</qCom><vUnCom>7.5000000000</vUnCom><vProd>22.50</vProd><cEANTrib>SEM GTIN</cEANTrib><uTrib>CX</uTrib><qTrib>3.0000</qTrib><vUnTrib>7.5000000000</vUnTrib><indTot>1</indTot><xPed>0</xPed></prod><imposto><vTotTrib>8.07</vTotTrib><ICMS><ICMSSN102><orig>0</orig><CSOSN>102</CSOSN></ICMSSN102></ICMS><IPI><cEnq>999</cEnq><IPINT><CST>53</CST></IPINT></IPI><II><vBC>0.00</vBC><vDespAdu>0.00</vDespAdu><vII>0.00</vII><vIOF>0.00</vIOF></II><PIS><PISNT><CST>07</CST></PISNT></PIS><COFINS><COFINSNT><CST>07</CST></COFINSNT></COFINS></imposto></det><det nItem=\"4\"><prod><cProd>87</cProd><cEAN>SEM GTIN</cEAN><xProd>CABO UTP</xProd><NCM>85444900</NCM><CEST>1200700</CEST><CFOP>5102</CFOP><uCom>CX</uCom><qCom>1.0000</qCom><vUnCom>175.0000000000</vUnCom><vProd>175.00</vProd><cEANTrib>SEM GTIN</cEANTrib><uTrib>CX</uTrib><qTrib>1.0000</qTrib><vUnTrib>175.0000000000</vUnTrib><indTot>1</indTot><xPed>0</xPed></prod><imposto><vTotTrib>53.81</vTotTrib><ICMS><ICMSSN102><orig>0</orig><CSOSN>102</CSOSN></ICMSSN102></ICMS><IPI><cEnq>999</cEnq><IPINT><CST>53</CST></IPINT></IPI><II><vBC>0.00</vBC><vDespAdu>0.00</vDespAdu><vII>0.00</vII><vIOF>0.00</vIOF></II><PIS><PISNT><CST>07</CST></PISNT></PIS><COFINS><COFINSNT><CST>07</CST></COFINSNT></COFINS></imposto></det><total><ICMSTot><vBC>0.00</vBC><vICMS>0.00</vICMS><vICMSDeson>0.00</vICMSDeson><vFCP>0.00</vFCP><vBCST>0.00</vBCST><vST>0.00</vST><vFCPST>0.00</vFCPST><vFCPSTRet>0.00</vFCPSTRet><vProd>415.00</vProd><vFrete>0.00</vFrete><vSeg>0.00</vSeg><vDesc>0.00</vDesc><vII>0.00</vII><vIPI>0.00</vIPI><vIPIDevol>0.00</vIPIDevol><vPIS>0.00</vPIS><vCOFINS>0.00</vCOFINS><vOutro>0.00</vOutro><vNF>415.00</vNF><vTotTrib>150.01</vTotTrib></ICMSTot></total><transp><modFrete>0</modFrete><transporta><CNPJ>99999999000191</CNPJ><xNome>CONSUMIDOR</xNome><IE>ISENTO</IE><xEnder>RUA EXEMPLO, 100 - SALA: 01;</xEnder><xMun>SUZANO</xMun><UF>SP</UF></transporta></transp><pag><detPag><tPag>90</tPag><vPag>0</vPag></detPag></pag><infRespTec><CNPJ>11914993000123</CNPJ><xContato>ZENLENEX</xContato><email>suporte@empresa.example</email><fone>11900000000</fone></infRespTec></infNFe></NFe>";
            // RetTexto on this instance holds the signing outcome after AssinarXML returns, so the
            // instance must stay alive until it is read.
            ZenlenexXml xml = new ZenlenexXml();
            // The third argument names the element to sign. The outcome is read from RetTexto, not
            // from the return value.
            string s = xml.AssinarXML(texto, caminho,"infNFe");
            // Whatever AssinarXML left in RetTexto is shown here, whether the signing succeeded or
            // failed.
            MessageBox.Show(xml.RetTexto);

        }

        private void btnAplicarConfiguracaoesUtilitario_Click(object sender, EventArgs e)
        {
            // Every box value is quoted before it is joined into a command line. For example, a
            // path typed as \\srv\print 1 becomes "\\srv\print 1", which NET USE sees as one
            // argument.
            string caminho = ArgumentoSeguro(this.txtCaminhoUtilitario.Text);
            string username = ArgumentoSeguro(this.txtUsuarioUtilitario.Text);
            string password = ArgumentoSeguro(this.txtSenhaUtilitario.Text);
            try
            {
                // Any existing mapping of the path is removed first, so the second NET USE opens
                // it again with the given user and password. Each step waits up to 0x1388 = 5000
                // ms, and the exit codes are not checked.
                string command = "NET USE " + caminho + " /delete";
                // If this first step throws, for instance because cmd.exe is still running when
                // the wait ends, control jumps to the catch and the second NET USE never runs.
                ExecuteCommand(command, 0x1388);
                command = "NET USE " + caminho + " /user:" + username + " " + password;
                ExecuteCommand(command, 0x1388);
            }
            catch (Exception exception)
            {
                // One message box covers both steps, so the text alone tells which step failed.
                MessageBox.Show(exception.Message, "Zenlenex Sync", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The quoting is used only for the NET USE arguments built in this class.
        /// </summary>
        private static string ArgumentoSeguro(string valor)
        {
            // Wraps the value in double quotes and strips any quotes inside it, so it reaches NET
            // USE as one argument; for example, `ab"c d` becomes `"abc d"` and null becomes `""`.
            return "\"" + (valor ?? "").Replace("\"", "") + "\"";
        }

        /// <summary>
        /// Runs the command through cmd.exe /C, so shell syntax works and the shell exits when the
        /// command ends. UseShellExecute must stay false or CreateNoWindow has no effect. The
        /// timeout is in milliseconds.
        /// </summary>
        public static int ExecuteCommand(string command, int timeout)
        {
            // With the working directory at C:\, any relative path inside the command resolves
            // from the root of that drive.
            ProcessStartInfo startInfo = new ProcessStartInfo("cmd.exe", "/C " + command)
            {
                CreateNoWindow = true,
                UseShellExecute = false,
                WorkingDirectory = @"C:\"
            };
            Process process = Process.Start(startInfo);
            // WaitForExit returns on exit or when the timeout elapses. If the process is still
            // running, reading ExitCode throws InvalidOperationException, which reaches the
            // caller's catch.
            process.WaitForExit(timeout);
            // Under /C, cmd.exe exits with the status of the last command it ran, so this is
            // effectively the NET USE exit code.
            int exitCode = process.ExitCode;
            // Close frees the process handle without stopping the process.
            process.Close();
            return exitCode;
        }

        /// <summary>
        /// Only HKEY_CURRENT_USER is touched, so the change applies to the signed-in user alone.
        /// </summary>
        private void btnLiberarProxy_Click(object sender, EventArgs e)
        {
            // Both keys are opened writable. OpenSubKey returns null when a key is absent, and the
            // next line then throws.
            RegistryKey chaveInternet = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings", true);
            // An int passed to SetValue is stored as a REG_DWORD, so ProxyEnable becomes the DWORD
            // 0.
            chaveInternet.SetValue("ProxyEnable", 0);
            // These values hold the stored connection and proxy data. Turning off ProxyEnable
            // alone would leave them in place. Passing false makes a missing value a no-op instead
            // of an exception.
            RegistryKey chaveConexoes = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Internet Settings\Connections", true);
            chaveConexoes.DeleteValue("DefaultConnectionSettings", false);
            chaveConexoes.DeleteValue("SavedLegacySettings", false);
        }

        /// <summary>
        /// The box text is passed on as it stands, with no trimming here, so any leading or
        /// trailing spaces count in the check.
        /// </summary>
        private void btnValidarChave_Click(object sender, EventArgs e)
        {
            string senha = clPropriedades.Registro_SenhaWS("", -1);
            // Only the typed password is checked; the result decides between the two messages.
            if (!clPropriedades.Registro_ValidarSenhaWS(this.txtChaveWS.Text, "", -1))
            {
                // An invalid password is shown with the Hand icon, and a valid one with the
                // Exclamation icon below.
                MessageBox.Show("Senha de Consumo do WebService Inválida", "Senha WS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                MessageBox.Show("Senha de Consumo do WebService Válida", "Senha WS", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Every argument is fixed in code. No box on the form feeds this test, so changing the
        /// sender, server or port means editing this line.
        /// </summary>
        private void btnTestaEmail_Click(object sender, EventArgs e)
        {
            string resultado;
            resultado = Email.EnviarEmail("remetente@empresa.example", "Remetente Exemplo", "destinatario@empresa.example", "", "Me deve 04 Bolos", "<h1>Agora são 04 Bolos.</h1>", "br338.hostgator.com.br", "remetente@empresa.example", "SENHA_EMAIL", 587, true, true, 20000);
            // EnviarEmail returns a string, which is shown unchanged.
            MessageBox.Show(resultado);
        }

        /// <summary>
        /// Wired to TextChanged but empty. The path is read only when Desinstalar is clicked.
        /// </summary>
        private void txtCaminhoServico_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes a fresh TerminalServer.xml into the .NET Framework v4.0.30319 folder, the same
        /// folder that holds INSTALLUTIL.exe, and then uninstalls the chosen assembly.
        /// </summary>
        private void btnDesisntalar_Click(object sender, EventArgs e)
        {
            // InstallUtil is only started for a file that exists.
            if (!File.Exists(this.txtCaminhoServico.Text))
            {
                // Nothing is written and nothing is started in this branch.
                MessageBox.Show("Arquivo não Encontrado");
            }
            else
            {
                // XmlWriter.Create overwrites any existing file. Every element is written empty
                // except cfgdominio, which takes the text of txtDomServico.
                string path = Path.Combine("C:\\Windows\\Microsoft.NET\\Framework\\v4.0.30319\\", "TerminalServer.xml");
                // Indent = true puts each element on its own indented line in the file.
                XmlWriter writer = XmlWriter.Create(path, new XmlWriterSettings
                {
                    Indent = true
                });
                // Root element. Every setting below is a direct child of sql, in this fixed order.
                writer.WriteStartElement("sql");
                writer.WriteElementString("cfgpgarcon", "");
                writer.WriteElementString("cfgcouvert", "");
                writer.WriteElementString("cfgmesamin", "");
                writer.WriteElementString("cfgmesamax", "");
                writer.WriteElementString("cfgconexao", "");
                writer.WriteElementString("cfgprefixo", "");
                writer.WriteElementString("cfgcodbal", "");
                writer.WriteElementString("cfgdominio", this.txtDomServico.Text);
                writer.WriteElementString("cfglocalbkp", "");
                writer.WriteElementString("cfgidloja", "");
                writer.WriteElementString("cfgimpsetor", "");
                writer.WriteElementString("cfgbeepsetor", "");
                writer.WriteElementString("cfgminutosinativo", "");
                writer.WriteElementString("cfgurl", "");
                writer.WriteElementString("sqlusuarios", "");
                writer.WriteElementString("sqlclientes", "");
                writer.WriteElementString("sqlprodutos", "");
                writer.WriteElementString("sqlcategoria", "");
                writer.WriteElementString("sqlsubcategoria", "");
                writer.WriteElementString("cabecalhoimpressao", "");
                writer.WriteElementString("rodapeimpressao", "");
                writer.WriteElementString("cabecalhosetor", "");
                writer.WriteElementString("rodapesetor", "");
                writer.WriteElementString("tconfirmacaoautomatica", "");
                writer.WriteElementString("separarcomandapedido", "");
                // Last child. The writer closes the root element sql when Close is called.
                writer.WriteElementString("caminhocatracaadvances", "");
                // Close flushes the document and releases the file before InstallUtil runs.
                writer.Close();
                // The path is quoted so one with spaces stays a single argument; /u makes
                // InstallUtil uninstall.
                string args = " /u \"" + this.txtCaminhoServico.Text + "\"";
                // WaitForExit has no timeout here, so the form stays blocked until InstallUtil
                // ends.
                Process.Start(@"C:\Windows\Microsoft.NET\Framework\v4.0.30319\INSTALLUTIL.exe", args).WaitForExit();
            }
        }

        /// <summary>
        /// Opening the picker on Click means a single click into the box shows the dialog, even
        /// when the user only wants to edit the text.
        /// </summary>
        private void txtCaminhoServico_Click(object sender, EventArgs e)
        {
            // Clicking the path box opens a file picker, and the box changes only when the dialog
            // returns OK.
            OpenFileDialog dialog = new OpenFileDialog();
            // No Filter is set, so a file of any type can be chosen.
            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                this.txtCaminhoServico.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// Wired to TextChanged but empty. The domain is read only when the XML is written.
        /// </summary>
        private void txtDomServico_TextChanged(object sender, EventArgs e)
        {
        }

        private void btncrip_Click(object sender, EventArgs e)
        {
            // Chave is static and shared, so both buttons set the same value before each call.
            // Text encrypted here decrypts only under that same key.
            Criptografia.Chave = "CHAVE_CRIPTO_16B";
            // Only Saída changes; Entrada keeps its text. To round-trip, copy the output back into
            // Entrada and press Descriptografar.
            this.txtCriptoSaida.Text = Criptografia.Criptografar(this.txtCriptoEnt.Text);
        }

        private void btndecrip_Click(object sender, EventArgs e)
        {
            Criptografia.Chave = "CHAVE_CRIPTO_16B";
            // Reads ciphertext from Entrada and puts the result in Saída, the same boxes that
            // encryption uses.
            this.txtCriptoSaida.Text = Criptografia.Descriptografar(this.txtCriptoEnt.Text);
        }

        private void btnHorario_Click(object sender, EventArgs e)
        {
            // A null return means no time was obtained. A value is shown in 24-hour dd/MM/yyyy
            // HH:mm:ss form.
            DateTime? WS = Funcoes.RetornaHorarioWS();
            if (WS != null)
            {
                // In a custom format string, "/" and ":" are the current culture's date and time
                // separators, so a culture with "." as date separator shows 07.04.2020.
                MessageBox.Show("Horario OK: " + WS.Value.ToString("dd/MM/yyyy HH:mm:ss"));
            }
            else
            {
                // Also shown when RetornaHorarioWS returns null for any reason, since this handler
                // cannot tell those cases apart.
                MessageBox.Show("Horario não Retornado");
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not when the finalizer
            // path runs.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base call disposes the child controls added to Controls, including the four
            // group boxes and their contents.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, places them in four group boxes and three loose buttons, and wires
        /// every button's Click. SuspendLayout and ResumeLayout batch the layout work so it runs
        /// once at the end. The icon is read from the form's resources under "$this.Icon", so that
        /// resource must exist. A FixedSingle border with no maximize or minimize box keeps the
        /// window at its designed size.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmUtilidades));
            this.label1 = new Label();
            this.groupBox1 = new GroupBox();
            this.btnValidarChave = new Button();
            this.txtChaveWS = new TextBox();
            this.label12 = new Label();
            this.btnPing = new Button();
            this.label2 = new Label();
            this.txtConectividadeTimeout = new TextBox();
            this.btnConectividadeTeste = new Button();
            this.txtUrlConectividade = new TextBox();
            this.btnLeitorCodBarras = new Button();
            this.btnTestarCertificado = new Button();
            this.groupBox5 = new GroupBox();
            this.btnAplicarConfiguracaoesUtilitario = new Button();
            this.txtUsuarioUtilitario = new TextBox();
            this.label8 = new Label();
            this.txtCaminhoUtilitario = new TextBox();
            this.label9 = new Label();
            this.txtSenhaUtilitario = new TextBox();
            this.label6 = new Label();
            this.txtDomServico = new TextBox();
            this.label10 = new Label();
            this.btnLiberarProxy = new Button();
            this.groupBox2 = new GroupBox();
            this.btnDesisntalar = new Button();
            this.txtCaminhoServico = new TextBox();
            this.label5 = new Label();
            this.groupBox3 = new GroupBox();
            this.btndecrip = new Button();
            this.btncrip = new Button();
            this.txtCriptoSaida = new TextBox();
            this.label3 = new Label();
            this.txtCriptoEnt = new TextBox();
            this.label4 = new Label();
            this.btnHorario = new Button();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 0x10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x41, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "URL do Site";
            this.groupBox1.Controls.Add(this.btnValidarChave);
            this.groupBox1.Controls.Add(this.txtChaveWS);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.btnPing);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtConectividadeTimeout);
            this.groupBox1.Controls.Add(this.btnConectividadeTeste);
            this.groupBox1.Controls.Add(this.txtUrlConectividade);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x21f, 0x73);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Conectividade Internet";
            this.btnValidarChave.Location = new Point(0x166, 0x51);
            this.btnValidarChave.Name = "btnValidarChave";
            this.btnValidarChave.Size = new Size(0xb3, 0x15);
            this.btnValidarChave.TabIndex = 13;
            this.btnValidarChave.Text = "Validar";
            this.btnValidarChave.UseVisualStyleBackColor = true;
            this.btnValidarChave.Click += new EventHandler(this.btnValidarChave_Click);
            this.txtChaveWS.Location = new Point(9, 0x52);
            this.txtChaveWS.Name = "txtChaveWS";
            this.txtChaveWS.Size = new Size(0x157, 20);
            this.txtChaveWS.TabIndex = 12;
            this.label12.AutoSize = true;
            this.label12.Location = new Point(6, 0x42);
            this.label12.Name = "label12";
            this.label12.Size = new Size(0x9c, 13);
            this.label12.TabIndex = 11;
            this.label12.Text = "Validar Senha de Consumo WS";
            this.btnPing.Location = new Point(0x1bf, 0x20);
            this.btnPing.Name = "btnPing";
            this.btnPing.Size = new Size(90, 20);
            this.btnPing.TabIndex = 10;
            this.btnPing.Text = "Retorno Ping";
            this.btnPing.UseVisualStyleBackColor = true;
            this.btnPing.Click += new EventHandler(this.btnPing_Click);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x124, 0x10);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x2d, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Timeout";
            this.txtConectividadeTimeout.Location = new Point(0x127, 0x20);
            this.txtConectividadeTimeout.Name = "txtConectividadeTimeout";
            this.txtConectividadeTimeout.Size = new Size(0x53, 20);
            this.txtConectividadeTimeout.TabIndex = 3;
            this.txtConectividadeTimeout.Text = "2000";
            this.btnConectividadeTeste.Location = new Point(0x180, 0x20);
            this.btnConectividadeTeste.Name = "btnConectividadeTeste";
            this.btnConectividadeTeste.Size = new Size(0x39, 20);
            this.btnConectividadeTeste.TabIndex = 2;
            this.btnConectividadeTeste.Text = "Testar";
            this.btnConectividadeTeste.UseVisualStyleBackColor = true;
            this.btnConectividadeTeste.Click += new EventHandler(this.btnConectividadeTeste_Click);
            this.txtUrlConectividade.Location = new Point(9, 0x20);
            this.txtUrlConectividade.Name = "txtUrlConectividade";
            this.txtUrlConectividade.Size = new Size(280, 20);
            this.txtUrlConectividade.TabIndex = 1;
            this.txtUrlConectividade.Text = "http://www.empresa.example";
            this.btnLeitorCodBarras.Location = new Point(12, 0x1bd);
            this.btnLeitorCodBarras.Name = "btnLeitorCodBarras";
            this.btnLeitorCodBarras.Size = new Size(0x7e, 0x2b);
            this.btnLeitorCodBarras.TabIndex = 7;
            this.btnLeitorCodBarras.Text = "Testar Leitor CodBarras";
            this.btnLeitorCodBarras.UseVisualStyleBackColor = true;
            this.btnLeitorCodBarras.Click += new EventHandler(this.btnLeitorCodBarras_Click);
            this.btnTestarCertificado.Location = new Point(0x90, 0x1bd);
            this.btnTestarCertificado.Name = "btnTestarCertificado";
            this.btnTestarCertificado.Size = new Size(0x6b, 0x2b);
            this.btnTestarCertificado.TabIndex = 8;
            this.btnTestarCertificado.Text = "Testar Certificado";
            this.btnTestarCertificado.UseVisualStyleBackColor = true;
            this.btnTestarCertificado.Click += new EventHandler(this.btnTestarCertificado_Click);
            this.groupBox5.Controls.Add(this.btnAplicarConfiguracaoesUtilitario);
            this.groupBox5.Controls.Add(this.txtUsuarioUtilitario);
            this.groupBox5.Controls.Add(this.label8);
            this.groupBox5.Controls.Add(this.txtCaminhoUtilitario);
            this.groupBox5.Controls.Add(this.label9);
            this.groupBox5.Controls.Add(this.txtSenhaUtilitario);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Location = new Point(12, 0x85);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(0x21f, 0x66);
            this.groupBox5.TabIndex = 11;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Configuração de Impressora de Rede";
            this.btnAplicarConfiguracaoesUtilitario.Location = new Point(9, 0x44);
            this.btnAplicarConfiguracaoesUtilitario.Name = "btnAplicarConfiguracaoesUtilitario";
            this.btnAplicarConfiguracaoesUtilitario.Size = new Size(0x210, 0x17);
            this.btnAplicarConfiguracaoesUtilitario.TabIndex = 14;
            this.btnAplicarConfiguracaoesUtilitario.Text = "Utilizar Configurações de Impressora";
            this.btnAplicarConfiguracaoesUtilitario.UseVisualStyleBackColor = true;
            this.btnAplicarConfiguracaoesUtilitario.Click += new EventHandler(this.btnAplicarConfiguracaoesUtilitario_Click);
            this.txtUsuarioUtilitario.Location = new Point(0x139, 0x2a);
            this.txtUsuarioUtilitario.Name = "txtUsuarioUtilitario";
            this.txtUsuarioUtilitario.Size = new Size(0x66, 20);
            this.txtUsuarioUtilitario.TabIndex = 11;
            this.label8.AutoSize = true;
            this.label8.Location = new Point(310, 0x1a);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x2b, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "Usuário";
            this.txtCaminhoUtilitario.Location = new Point(9, 0x2a);
            this.txtCaminhoUtilitario.Name = "txtCaminhoUtilitario";
            this.txtCaminhoUtilitario.Size = new Size(0x12a, 20);
            this.txtCaminhoUtilitario.TabIndex = 6;
            this.label9.AutoSize = true;
            this.label9.Location = new Point(6, 0x1a);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x30, 13);
            this.label9.TabIndex = 5;
            this.label9.Text = "Caminho";
            this.txtSenhaUtilitario.Location = new Point(0x1a5, 0x2a);
            this.txtSenhaUtilitario.Name = "txtSenhaUtilitario";
            this.txtSenhaUtilitario.Size = new Size(0x74, 20);
            this.txtSenhaUtilitario.TabIndex = 13;
            this.txtSenhaUtilitario.UseSystemPasswordChar = true;
            this.label6.AutoSize = true;
            this.label6.Location = new Point(0x1a2, 0x1a);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x26, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Senha";
            this.txtDomServico.Location = new Point(0x1a5, 0x25);
            this.txtDomServico.Name = "txtDomServico";
            this.txtDomServico.Size = new Size(0x74, 20);
            this.txtDomServico.TabIndex = 13;
            this.txtDomServico.TextChanged += new EventHandler(this.txtDomServico_TextChanged);
            this.label10.AutoSize = true;
            this.label10.Location = new Point(0x1a2, 0x17);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x2d, 13);
            this.label10.TabIndex = 12;
            this.label10.Text = "Dominio";
            this.btnLiberarProxy.Location = new Point(370, 0x1bd);
            this.btnLiberarProxy.Name = "btnLiberarProxy";
            this.btnLiberarProxy.Size = new Size(0xb9, 0x2b);
            this.btnLiberarProxy.TabIndex = 12;
            this.btnLiberarProxy.Text = "Liberar Proxy";
            this.btnLiberarProxy.UseVisualStyleBackColor = true;
            this.btnLiberarProxy.Click += new EventHandler(this.btnLiberarProxy_Click);
            this.groupBox2.Controls.Add(this.btnDesisntalar);
            this.groupBox2.Controls.Add(this.txtDomServico);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.txtCaminhoServico);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Location = new Point(12, 0xf1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(0x21f, 0x60);
            this.groupBox2.TabIndex = 15;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Desinstalar Serviço";
            this.btnDesisntalar.Location = new Point(9, 0x3f);
            this.btnDesisntalar.Name = "btnDesisntalar";
            this.btnDesisntalar.Size = new Size(0x210, 0x17);
            this.btnDesisntalar.TabIndex = 14;
            this.btnDesisntalar.Text = "Desinstalar";
            this.btnDesisntalar.UseVisualStyleBackColor = true;
            this.btnDesisntalar.Click += new EventHandler(this.btnDesisntalar_Click);
            this.txtCaminhoServico.Location = new Point(9, 0x25);
            this.txtCaminhoServico.Name = "txtCaminhoServico";
            this.txtCaminhoServico.Size = new Size(0x196, 20);
            this.txtCaminhoServico.TabIndex = 6;
            this.txtCaminhoServico.Click += new EventHandler(this.txtCaminhoServico_Click);
            this.txtCaminhoServico.TextChanged += new EventHandler(this.txtCaminhoServico_TextChanged);
            this.label5.AutoSize = true;
            this.label5.Location = new Point(6, 0x15);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x60, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Caminho do Arqivo";
            this.groupBox3.Controls.Add(this.btndecrip);
            this.groupBox3.Controls.Add(this.btncrip);
            this.groupBox3.Controls.Add(this.txtCriptoSaida);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.txtCriptoEnt);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Location = new Point(12, 0x157);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(0x21f, 0x60);
            this.groupBox3.TabIndex = 0x10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Criptografia";
            this.btndecrip.Location = new Point(0x127, 0x3f);
            this.btndecrip.Name = "btndecrip";
            this.btndecrip.Size = new Size(0xf2, 0x17);
            this.btndecrip.TabIndex = 15;
            this.btndecrip.Text = "Descriptografar";
            this.btndecrip.UseVisualStyleBackColor = true;
            this.btndecrip.Click += new EventHandler(this.btndecrip_Click);
            this.btncrip.Location = new Point(9, 0x3f);
            this.btncrip.Name = "btncrip";
            this.btncrip.Size = new Size(280, 0x17);
            this.btncrip.TabIndex = 14;
            this.btncrip.Text = "Criptografar";
            this.btncrip.UseVisualStyleBackColor = true;
            this.btncrip.Click += new EventHandler(this.btncrip_Click);
            this.txtCriptoSaida.Location = new Point(0x127, 0x25);
            this.txtCriptoSaida.Name = "txtCriptoSaida";
            this.txtCriptoSaida.Size = new Size(0xf2, 20);
            this.txtCriptoSaida.TabIndex = 13;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0x124, 0x15);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x24, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Saída";
            this.txtCriptoEnt.Location = new Point(9, 0x25);
            this.txtCriptoEnt.Name = "txtCriptoEnt";
            this.txtCriptoEnt.Size = new Size(280, 20);
            this.txtCriptoEnt.TabIndex = 6;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(6, 0x15);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x2c, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Entrada";
            this.btnHorario.Location = new Point(0x101, 0x1bc);
            this.btnHorario.Name = "btnHorario";
            this.btnHorario.Size = new Size(0x6b, 0x2b);
            this.btnHorario.TabIndex = 0x11;
            this.btnHorario.Text = "Testar Horario";
            this.btnHorario.UseVisualStyleBackColor = true;
            this.btnHorario.Click += new EventHandler(this.btnHorario_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(570, 0x1f3);
            base.Controls.Add(this.btnHorario);
            base.Controls.Add(this.groupBox3);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.btnLiberarProxy);
            base.Controls.Add(this.groupBox5);
            base.Controls.Add(this.btnTestarCertificado);
            base.Controls.Add(this.btnLeitorCodBarras);
            base.Controls.Add(this.groupBox1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmUtilidades";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "TorleRix - Teste de Utilidades";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
