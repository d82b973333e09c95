/*
 * Drives the SAT configuration form with no user, reaching its private fields and handlers by
 * reflection. Each test gets its own form and its own temporary folder, and Dispose puts the
 * working folder back and deletes that folder. The function tests fill text boxes, choose an
 * option with Button_Click, run it with ExecutarComando and read the response box. Handlers that
 * open dialogs go through Gravar, whose timer clicks the other windows' buttons while the handler
 * waits. The signing test makes a certificate with openssl and checks the form's signature with a
 * SignedXml subclass.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using LorvaRix.Manutencao;
using Xunit;

namespace LorvaRix.Tests
{
    /// <summary>
    /// The SAT maintenance form driven through its own handlers (needs an X display: xvfb-run).
    /// </summary>
    public class ManutencaoTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a fresh folder and a fresh
        /// form.
        /// </summary>
        private readonly string pasta = Path.Combine(Path.GetTempPath(), "LorvaRixManutencao_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Dispose can undo the working-folder change made by the signing test.
        /// </summary>
        private readonly string diretorioOriginal = Environment.CurrentDirectory;
        private readonly FrmConfiguracaoSAT frm = new FrmConfiguracaoSAT();

        public ManutencaoTests()
        {
            Directory.CreateDirectory(pasta);
        }

        public void Dispose()
        {
            frm.Dispose();
            // The working folder is restored before the delete, so later tests do not resolve
            // relative paths inside a deleted folder.
            Environment.CurrentDirectory = diretorioOriginal;
            Directory.Delete(pasta, true);
        }

        private T Campo<T>(string nome)
        {
            // A wrong name makes GetField return null and this line throw; a wrong T throws
            // InvalidCastException.
            return (T)typeof(FrmConfiguracaoSAT).GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
        }

        private void Texto(string nome, string valor)
        {
            Campo<Control>(nome).Text = valor;
        }

        private void Chamar(string nome, params object[] args)
        {
            // A handler's exception comes back wrapped in TargetInvocationException.
            typeof(FrmConfiguracaoSAT).GetMethod(nome, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, args);
        }

        [Fact]
        public void EachFunctionButtonReachesItsSatDllCall()
        {
            // The DLL path points into the empty test folder, so every SAT call below is expected
            // to fail with a communication error.
            Texto("txtInicial_DLL", Path.Combine(pasta, "SAT.dll"));
            Texto("txtAtivacao_CodAtivacao", "12345678");
            Texto("txtAtivacao_CNPJContribuinte", "12345678000195");
            Texto("txtAssociarAssinatura_CodAtivacao", "12345678");
            Texto("txtAssociarAssinatura_CNPJsh", "16716114000172");
            Texto("txtAssociarAssinatura_CNPJContribuinte", "12345678000195");
            Texto("txtAssociarAssinatura_AssinaturaAC", "SGR-SAT");
            Texto("txtRede_CodAtivacao", "12345678");
            Texto("txtTeste_CodAtivacao", "12345678");
            Texto("txtTeste_XML", CupomSatTests.Venda);
            Texto("txtCod_CodAtivacao", "12345678");
            Texto("txtSenha_CodAtivacao", "12345678");
            Texto("txtSenha_NovaSenha", "87654321");
            Texto("txtSenha_RedigitacaoSenha", "87654321");
            Texto("txtConsultaSessao_CodAtivacao", "12345678");
            Texto("txtConsultaSessao_Sessao", "123");

            // Each entry is "button:function". For example,
            // "ConfigurarRede:ConfigurarInterfaceDeRede" clicks btnConfigurarRede and expects
            // "(ConfigurarInterfaceDeRede)" in the error. With no colon, Split gives one element,
            // so both names are the same.
            var funcoes = new[]
            {
                "AtivarSAT", "AssociarAssinatura", "ConsultarSAT", "ConfigurarRede:ConfigurarInterfaceDeRede", "Teste:TesteFimAFim",
                "ConsultarStatus:ConsultarStatusOperacional", "TrocarSenha:TrocarCodigoDeAtivacao", "ExtrairLogs", "ConsultarSessao:ConsultarNumeroSessao",
                "BloquearSAT", "DesbloquearSAT", "AtualizarSoftwareSAT"
            };
            foreach (string f in funcoes)
            {
                string botao = "btn" + f.Split(':')[0];
                string funcao = f.Split(':').Last();
                Button b = Campo<Button>(botao);

                // Button_Click selects the option, which the label shows, and ExecutarComando runs
                // the selected one, so this order is needed.
                Chamar("Button_Click", b, EventArgs.Empty);
                Chamar("ExecutarComando");

                string resposta = Campo<RichTextBox>("rtfResposta").Text;
                Assert.Equal(b.Text, Campo<Label>("lblOpcaoSelecionada").Text);
                Assert.Contains("RetNumero : 1", resposta);
                Assert.Contains("Erro na comunicação com o SAT (" + funcao + ")", resposta);
            }
        }

        [Fact]
        public void InvalidInputIsReportedWithoutCallingTheSat()
        {
            // The fields are filled after the option is chosen, and the validation in
            // ExecutarComando sees these values.
            Chamar("Button_Click", Campo<Button>("btnTrocarSenha"), EventArgs.Empty);
            Texto("txtSenha_CodAtivacao", "1234");
            Texto("txtSenha_NovaSenha", "87654321");
            // The code has 4 characters, below the 8 to 32 range, and the confirmation has 7
            // against 8, so both checks fail in one run.
            Texto("txtSenha_RedigitacaoSenha", "8765432");

            Chamar("ExecutarComando");

            string resposta = Campo<RichTextBox>("rtfResposta").Text;
            Assert.Contains("Código de ativação deve ter entre 8 e 32 caracteres", resposta);
            Assert.Contains("A confirmação do código de ativação digitado é diferente do informado", resposta);
            // No RetNumero line means the SAT function was never called.
            Assert.DoesNotContain("RetNumero", resposta);
        }

        [Fact]
        public void CnpjWithALetterIsReportedInvalid()
        {
            Chamar("Button_Click", Campo<Button>("btnAtivarSAT"), EventArgs.Empty);
            Texto("txtInicial_DLL", Path.Combine(pasta, "SAT.dll"));
            Texto("txtAtivacao_CodAtivacao", "12345678");
            // The ninth character is a letter, which fails the CNPJ check before any call.
            Texto("txtAtivacao_CNPJContribuinte", "12345678A00195");

            Chamar("ExecutarComando");

            string resposta = Campo<RichTextBox>("rtfResposta").Text;
            Assert.Contains("CNPJ do Contribuinte inválido", resposta);
            Assert.DoesNotContain("RetNumero", resposta);
        }

        [Fact]
        public void TaxIdPairIsSignedWithTheCertificate()
        {
            // The form asks the certificate "xxx": a file of that name in the working folder.
            Environment.CurrentDirectory = pasta;
            // Creates a self-signed RSA-2048 certificate and an unencrypted key in the test
            // folder.
            Openssl("req -x509 -newkey rsa:2048 -nodes -keyout chave.pem -out cert.pem -days 2 -subj /CN=Teste");
            // Packs the key and certificate into a PKCS#12 file named xxx in the working folder,
            // where the form looks for it.
            Openssl("pkcs12 -export -out xxx -inkey chave.pem -in cert.pem -passout pass: -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1");
            Texto("txtAssociarAssinatura_CNPJsh", "16716114000172");
            Texto("txtAssociarAssinatura_CNPJContribuinte", "12345678000195");

            Chamar("btnGerarAssinatura_Click", null, EventArgs.Empty);

            var xml = new XmlDocument { PreserveWhitespace = true };
            xml.LoadXml(Campo<TextBox>("txtAssociarAssinatura_AssinaturaAC").Text);
            // The Id is the software-house CNPJ followed by the taxpayer CNPJ: 16716114000172 +
            // 12345678000195.
            Assert.Equal("1671611400017212345678000195", ((XmlElement)xml.GetElementsByTagName("campo")[0]).GetAttribute("Id"));
            var assinatura = new AssinaturaPorId(xml);
            assinatura.LoadXml((XmlElement)xml.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
            // Passing true checks only the signature, not the certificate chain, which a
            // self-signed certificate would not pass.
            Assert.True(assinatura.CheckSignature(new X509Certificate2(Path.Combine(pasta, "cert.pem")), true));
            // The SAT asks for RSA with SHA-256 (the NF-e's SHA-1 is refused).
            Assert.Equal(SignedXml.XmlDsigRSASHA256Url, assinatura.SignatureMethod);
            Assert.Equal(SignedXml.XmlDsigSHA256Url, ((Reference)assinatura.SignedInfo.References[0]).DigestMethod);
        }

        [Fact]
        public void SettingsAreWrittenToLorvaRixXmlInTheChosenFolder()
        {
            Texto("txtInicial_DLL", @"C:\SAT\SAT.dll");
            Texto("txtInicial_Porta", "COM1");
            Texto("txtInicial_QtdColunas", "48");
            Texto("txtInicial_NumSessao", "15");
            // Index 0 is stored as GENERICO and index 2 as Mini_DuasLinhas, as the asserts below
            // show.
            Campo<ComboBox>("cmbInicial_TpImpressora").SelectedIndex = 0;
            Campo<ComboBox>("cmbInicial_ModeloImp").SelectedIndex = 2;
            // The folder the save lands in when its dialog is answered with OK.
            Campo<FolderBrowserDialog>("fbdDll").SelectedPath = pasta;

            Gravar("OK");

            XElement config = XElement.Load(Path.Combine(pasta, "LorvaRix.xml"));
            Assert.Equal(@"C:\SAT\SAT.dll", config.Element("dllSAT").Value);
            Assert.Equal("GENERICO", config.Element("TipoImpressora").Value);
            Assert.Equal("Mini_DuasLinhas", config.Element("ModeloImpressora").Value);
            Assert.Equal("48", config.Element("QtdColunas").Value);
            Assert.Equal("15", config.Element("NumeroSessao").Value);
        }

        [Fact]
        public void CancelledFolderChoiceWritesNothingAndClaimsNoFile()
        {
            Campo<FolderBrowserDialog>("fbdDll").SelectedPath = pasta;

            // On cancel no message titled Configuração SAT is shown and no file is written.
            Assert.DoesNotContain("Configuração SAT", Gravar("Cancel"));
            Assert.False(File.Exists(Path.Combine(pasta, "LorvaRix.xml")));
        }

        [Fact]
        public void CancelledPrintTestShowsTheError()
        {
            // Unlike saving, cancelling the print test does show a Configuração SAT message.
            Assert.Contains("Configuração SAT", Gravar("Cancel", "btnTesteImpressao_Click"));
        }

        /// <summary>
        /// Saves the settings (or runs another tool button's handler), answering its dialogs with
        /// <paramref name="resposta"/> and any message that follows with OK, as a user would; returns the
        /// titles of the windows answered.
        /// </summary>
        private System.Collections.Generic.List<string> Gravar(string resposta, string manipulador = "btnInicial_Gravar_Click")
        {
            var titulos = new System.Collections.Generic.List<string>();
            // A Windows Forms timer ticks on the UI thread, so it still fires while the handler
            // blocks in a modal dialog's message loop.
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                // ToList takes a snapshot, because clicking a button can close a form and change
                // OpenForms mid-loop. Forms with no matching button are left alone and tried again
                // on the next tick.
                foreach (Form aberto in Application.OpenForms.Cast<Form>().Where(f => f != frm).ToList())
                {
                    // The requested answer comes first. If there is none, OK clears a message box
                    // that follows it.
                    Button botao = Botoes(aberto).FirstOrDefault(b => b.Text == resposta) ?? Botoes(aberto).FirstOrDefault(b => b.Text == "OK");
                    if (botao != null)
                    {
                        // The title is recorded before the click, while the form is still open.
                        titulos.Add(aberto.Text);
                        botao.PerformClick();
                    }
                }
            };
            timer.Start();
            Chamar(manipulador, null, EventArgs.Empty);
            // Stopped only after the handler returns, so every dialog it opened has been answered.
            timer.Stop();
            return titulos;
        }

        private static System.Collections.Generic.IEnumerable<Button> Botoes(Control c)
        {
            // Searches depth-first, yielding a control before its children, so buttons inside
            // panels and group boxes are found.
            foreach (Control filho in c.Controls)
            {
                if (filho is Button b)
                {
                    yield return b;
                }
                foreach (Button neto in Botoes(filho))
                {
                    yield return neto;
                }
            }
        }

        /// <summary>
        /// The reference is "#" + the tax-ID pair, which is not an XML name, so the element is looked up by its Id.
        /// </summary>
        private class AssinaturaPorId : SignedXml
        {
            public AssinaturaPorId(XmlDocument documento) : base(documento)
            {
            }

            public override XmlElement GetIdElement(XmlDocument document, string idValue)
            {
                // The default lookup refuses Ids that are not XML names, such as this all-digit
                // pair, so any element whose Id attribute matches is accepted.
                return document.SelectSingleNode("//*[@Id='" + idValue + "']") as XmlElement;
            }
        }

        private void Openssl(string argumentos)
        {
            var p = Process.Start(new ProcessStartInfo("openssl", argumentos) { WorkingDirectory = pasta, UseShellExecute = false, RedirectStandardError = true });
            // Standard error is read to the end before WaitForExit, so a full pipe cannot block
            // openssl.
            string erro = p.StandardError.ReadToEnd();
            p.WaitForExit();
            // On failure the openssl error text becomes the assertion message.
            Assert.True(p.ExitCode == 0, erro);
        }
    }
}
