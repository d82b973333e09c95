/*
 * Tests for the device classes in two groups. The printer tests point a non-fiscal printer's port
 * at a temporary file, so whatever the printer writes can be read back and searched. The serial
 * tests open a pseudo-terminal first, activate the display, code reader or scale on its slave
 * path, and let the test act as the device from the master side. Every check reads the outcome
 * from RetNumero, which is 0 on success and 1 in the error cases checked here, and from RetTexto.
 * Each serial test deactivates its device before the terminal is disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using JalviVan.Dispositivos;
using JalviVan.Dispositivos.Display;
using JalviVan.Dispositivos.Impressor;
using JalviVan.Dispositivos.Impressor.NF;
using JalviVan.Dispositivos.LerCod;
using JalviVan.Dispositivos.LerPeso;
using Xunit;

namespace JalviVan.Dispositivos.Tests
{
    /// <summary>Non-fiscal printer whose port is a file path: the receipt text lands in the file.</summary>
    public class ImpressoraNaoFiscalTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own output file, and
        /// Dispose removes that file afterwards.
        /// </summary>
        private readonly string arquivo = Path.Combine(Path.GetTempPath(), "impressora-" + Guid.NewGuid().ToString("N") + ".txt");

        /// <summary>
        /// Builds and activates the printer and asserts that activation succeeded, so a later
        /// failure points at the operation under test and not at setup.
        /// </summary>
        private clImpressor Impressora()
        {
            var imp = new clImpressor
            {
                Impressor = "Bematech MP-4200 TH",
                Porta = arquivo,
                Colunas = 48,
                Cabecalho01 = "MERCADO MODELO",
                Cabecalho02 = "Rua das Flores, 10",
                Rodape01 = "Obrigado",
                Rodape02 = ""
            };
            // Activation comes after the model, port and layout are set. The later tests that
            // change Porta call Ativar again before printing, so they rely on activation to pick
            // up the new port.
            imp.Ativar(clPropriedadesImpressor.TpImpressor.NAOFISCAL);
            Assert.Equal(0, imp.RetNumero);
            return imp;
        }

        /// <summary>
        /// ISO-8859-1 maps each byte to one character, so accented receipt text survives the read.
        /// A missing file gives an empty string, which makes the Contains assertions fail with a
        /// message rather than throw.
        /// </summary>
        private string Impresso() => File.Exists(arquivo) ? File.ReadAllText(arquivo, Encoding.GetEncoding("ISO-8859-1")) : "";

        [Fact]
        public void Abertura_ImprimeCabecalhoValorEOperador()
        {
            var imp = Impressora();
            // With sequence 7 and value 150m, the asserts expect "Sequencial : 007" (padded to
            // three digits) and "R$150,00" (comma as the decimal separator).
            imp.Abertura(clImpressorNaoFiscal.TpVersaoLayout.Pequeno, 7, 150m, "DINHEIRO", "12", "MARIA", "CX01", "JOSE", "", 1);

            Assert.Equal(0, imp.RetNumero);
            var texto = Impresso();
            Assert.Contains("MERCADO MODELO", texto);
            Assert.Contains("ABERTURA - R$150,00", texto);
            Assert.Contains("Sequencial : 007", texto);
            Assert.Contains("Operador: MARIA", texto);
            Assert.Contains("Responsavel - JOSE", texto);
        }

        /// <summary>
        /// The four cash movements share one parameter list, so a single theory calls each of them
        /// by name through reflection.
        /// </summary>
        [Theory]
        [InlineData("Sangria", "SANGRIA")]
        [InlineData("Suprimento", "SUPRIMENTO")]
        [InlineData("Despesa", "DESPESA")]
        [InlineData("Receita", "RECEITA")]
        public void MovimentosDoCaixa_ImprimemOTituloEOValor(string metodo, string titulo)
        {
            var imp = Impressora();
            // GetMethod with only a name finds the public instance method. It would throw
            // AmbiguousMatchException if that name were overloaded. The value 25.5m is expected to
            // print as "25,50".
            typeof(clImpressor).GetMethod(metodo).Invoke(imp, new object[] { clImpressorNaoFiscal.TpVersaoLayout.Pequeno, 1, 25.5m, "DINHEIRO", "3", "ANA", "CX02", "", "troco", 1 });

            Assert.Equal(0, imp.RetNumero);
            var texto = Impresso();
            Assert.Contains(titulo, texto);
            Assert.Contains("25,50", texto);
        }

        [Fact]
        public void Gaveta_ComandoVaiParaAPorta()
        {
            var imp = Impressora();
            // The drawer command goes to the same port file as the receipts. Only a non-empty file
            // is checked, not its bytes.
            imp.AbreGaveta();
            Assert.Equal(0, imp.RetNumero);
            Assert.True(new FileInfo(arquivo).Length > 0);
        }

        [Fact]
        public void RelatoriosDeImpressoraFiscal_NaNaoFiscal_NaoImprimem()
        {
            var imp = Impressora();
            // Reports that only a fiscal printer has are not printed here. Each one answers with
            // the same RetTexto.
            imp.LeituraX();
            Assert.Equal("Não Implementado", imp.RetTexto);
            imp.RelatorioGerencial("VENDAS DO DIA: 10");
            Assert.Equal("Não Implementado", imp.RetTexto);
        }

        [Fact]
        public void ComprovanteEmPastaInexistente_InformaOErro()
        {
            var imp = Impressora();
            // The new port sits under a path whose parent is a file, not a folder, so the next
            // write cannot create it and RetNumero is expected to be 1.
            imp.Porta = Path.Combine(arquivo, "impressora.txt");
            imp.Ativar(clPropriedadesImpressor.TpImpressor.NAOFISCAL);
            imp.Sangria(clImpressorNaoFiscal.TpVersaoLayout.Pequeno, 1, 25.5m, "DINHEIRO", "3", "ANA", "CX02", "", "troco", 1);
            Assert.Equal(1, imp.RetNumero);
        }

        [Fact]
        public void TrocaDeImpressoraFiscalParaNaoFiscal_AtivaSemErro()
        {
            // The printer is first activated as ECF on its own file, then switched to non-fiscal
            // on the test file. Passing RetTexto as the assert message shows why the second
            // activation failed, if it does.
            var imp = new clImpressor { Impressor = "F_Bematech", Porta = arquivo + ".ecf" };
            imp.Ativar(clPropriedadesImpressor.TpImpressor.ECF);

            imp.Impressor = "Bematech MP-4200 TH";
            imp.Porta = arquivo;
            imp.Ativar(clPropriedadesImpressor.TpImpressor.NAOFISCAL);
            Assert.True(imp.RetNumero == 0, imp.RetTexto);
        }

        [Fact]
        public void ImpressoraFiscalNaoAtivada_ConsultasInformamOErro()
        {
            // The printer is never activated. Both queries return 0 and set RetNumero to 1.
            var imp = new clImpressor { Impressor = "F_Bematech" };
            Assert.Equal(0, imp.RetNumCupom());
            Assert.Equal(1, imp.RetNumero);
            Assert.Equal(0, imp.RetNumItem());
            Assert.Equal(1, imp.RetNumero);
        }

        /// <summary>
        /// Runs after each test, so a failed test still leaves no file behind.
        /// </summary>
        public void Dispose() { if (File.Exists(arquivo)) File.Delete(arquivo); }
    }

    /// <summary>Serial devices, played by the test on the master side of a pseudo-terminal.</summary>
    public class DispositivosSeriaisTests
    {
        /// <summary>
        /// Writes one line to a serial display and waits until that text reaches the master side of
        /// the terminal.
        /// </summary>
        [Fact]
        public void Display_MostraALinhaEscrita()
        {
            // The terminal is created first because its slave path is the port the device opens.
            using (var pty = new Pty())
            {
                var dis = new clDisplay { ModeloDisplay = clDisplay.TpModeloDisplay.GertecSerial, Porta = pty.Porta };
                dis.Ativar();
                Assert.True(dis.RetNumero == 0, dis.RetTexto);
                // Clears the screen before the write, so the bytes that arrive come from
                // EscreverLinha and not from earlier content.
                dis.LimparTela();
                // As the keypad form writes what is typed: a short text is filled to the display's width.
                dis.EscreverLinha("TOTAL 10,00", 1, TorleRix.Util.Alinhamento.Orientacao.Marquee);
                // The display loop paints in the background; the wait only bounds a failure.
                var recebido = pty.Aguardar("TOTAL 10,00", 15000);
                // Deactivating before the assert stops the display's background painting while the
                // terminal's reader is still running.
                dis.Desativar();
                Assert.Contains("TOTAL 10,00", recebido);
            }
        }

        [Fact]
        public void Display_TextoLongoComCursorPertoDoFim_EhEscrito()
        {
            using (var pty = new Pty())
            {
                var dis = new clDisplay { ModeloDisplay = clDisplay.TpModeloDisplay.GertecSerial, Porta = pty.Porta };
                dis.Ativar();
                Assert.True(dis.RetNumero == 0, dis.RetTexto);
                // A little longer than the display, with the cursor (underscore) past the middle near the end.
                int colunas = dis.Colunas;
                dis.EscreverLinha(new string('A', colunas * 3 / 4) + "_" + new string('B', colunas / 4 + 4), 1);
                // Captured right after the write, so the assertion judges EscreverLinha and not
                // the Desativar that follows.
                int retorno = dis.RetNumero;
                string texto = dis.RetTexto;
                dis.Desativar();
                Assert.True(retorno == 0, texto);
            }
        }

        [Fact]
        public void LeitorDeCodigo_EntregaCadaCodigoUmaVezAoFimDaLinha()
        {
            using (var pty = new Pty())
            {
                // The handler records each delivered code and releases the semaphore once per
                // code. Each Wait below therefore consumes exactly one delivery.
                var leitor = new clLerCod { ModeloLeitor = clLerCod.TpModeloLeitor.Serial, Porta = pty.Porta };
                var lidos = new List<string>();
                var sinal = new SemaphoreSlim(0);
                leitor.onEfetuouLeitura += c => { lidos.Add(c); sinal.Release(); };
                // Activated again, as the POS does when it refreshes the device status.
                leitor.Ativar();
                leitor.Desativar();
                leitor.Ativar();
                Assert.True(leitor.RetNumero == 0, leitor.RetTexto);

                // Codes are read in order on one thread: once the second is in, every copy of the
                // first would be too.
                pty.Enviar("7891234567895\r\n");
                // Five seconds bounds a reader that never delivers, so the test fails instead of
                // hanging.
                Assert.True(sinal.Wait(5000));
                pty.Enviar("7891234567896\r\n");
                Assert.True(sinal.Wait(5000));
                // A read of several codes separated by ';' delivers each on its own, in order.
                pty.Enviar("7891234567897;7891234567898\r\n");
                // Two waits, because the line with ';' must produce two separate deliveries.
                Assert.True(sinal.Wait(5000));
                Assert.True(sinal.Wait(5000));
                leitor.Desativar();
                // The count catches the first code being delivered more than once, for example by
                // a listener left over from the earlier activation.
                Assert.Equal("7891234567895", lidos[0]);
                Assert.Equal(1, lidos.Count(c => c == "7891234567895"));
                // The last two deliveries must be the split codes, in the order they were sent.
                Assert.Equal(new[] { "7891234567897", "7891234567898" }, lidos.Skip(lidos.Count - 2));
            }
        }

        [Fact]
        public void LeitorDeCodigo_PortaInexistente_InformaOErro()
        {
            // The port path does not exist, so activation fails: RetNumero is 1 and Ativo reports
            // false.
            var leitor = new clLerCod { ModeloLeitor = clLerCod.TpModeloLeitor.Serial, Porta = "/dev/nao-existe" };
            leitor.Ativar();
            Assert.Equal(1, leitor.RetNumero);
            Assert.False(leitor.Ativo());
        }

        [Fact]
        public void Balanca_LeOPesoEnviado()
        {
            using (var pty = new Pty())
            {
                // Activation has to succeed before any reading is sent.
                var bal = new clLerPeso { ModeloBalanca = clLerPeso.TpModeloBal.Toledo, Porta = pty.Porta };
                bal.Ativar();
                Assert.True(bal.RetNumero == 0, bal.RetTexto);
                // What the scale sends before the reading waits for it; each weighing reads its own line.
                pty.Enviar("01.250\r\n");
                // "01.250" reads as 1.25m. The second line must give 2.5m rather than the earlier
                // value, which shows each PegarPeso takes a fresh line.
                Assert.Equal(1.25m, bal.PegarPeso());
                pty.Enviar("02.500\r\n");
                Assert.Equal(2.5m, bal.PegarPeso());
                bal.Desativar();
            }
        }
    }
}
