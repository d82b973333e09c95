/*
 * Exercises file-oriented helpers: compression round trips on byte arrays, a zip package with
 * several entries, and the daily log writer with its static enable switch. It also covers printing
 * to a port that is a plain file, for a generic model and an escape-code model. Last comes the
 * label script builder that pours data table rows into a template. Each test that writes to disk
 * uses GUID-based names under the temp or log folder and deletes them in finally blocks.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using TorleRix.Util;
using Xunit;

namespace TorleRix.Util.Tests;

public class ArquivosTests
{
    [Fact]
    public void CompressaoIdaEVolta()
    {
        // Repeating the same fragment 500 times, with a non-ASCII character in it, gives highly
        // repetitive input that compression must shrink.
        byte[] xOriginal = Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("<det nItem=\"1\"><xProd>CAFÉ</xProd></det>", 500)));

        byte[] xCompactado = Zip.ComprimirArquivo(xOriginal);

        Assert.True(xCompactado.Length < xOriginal.Length);
        Assert.Equal(xOriginal, Zip.DescomprimirArquivo(xCompactado));
        // An empty array survives the round trip. Bytes that were never compressed make the
        // decompressor throw an IOException.
        Assert.Empty(Zip.DescomprimirArquivo(Zip.ComprimirArquivo(new byte[0])));
        Assert.ThrowsAny<IOException>(() => Zip.DescomprimirArquivo(xOriginal));
    }

    [Fact]
    public void PacoteComVariosArquivos()
    {
        // The third array marks which contents are Base64 and must be decoded to raw bytes. The
        // first entry is stored as text, and the second becomes the three bytes 1, 2, 3.
        byte[] xPacote = Zip.ComprimirVariosArquivos(
            new[] { @"PDV - 1\Autorizadas\CFe1.xml", "logo.bin" },
            new[] { "<CFe/>", Convert.ToBase64String(new byte[] { 1, 2, 3 }) },
            new[] { false, true });

        using (ZipArchive xZip = new ZipArchive(new MemoryStream(xPacote)))
        {
            // Backslashes in entry names are written as forward slashes, and the entries keep the
            // order of the input arrays.
            Assert.Equal(new[] { "PDV - 1/Autorizadas/CFe1.xml", "logo.bin" }, xZip.Entries.Select(e => e.FullName).ToArray());
            using (StreamReader xLeitor = new StreamReader(xZip.Entries[0].Open()))
                Assert.Equal("<CFe/>", xLeitor.ReadToEnd());
            Assert.Equal(3, xZip.Entries[1].Length);
        }
    }

    [Fact]
    public void LogGravaSoQuandoHabilitado()
    {
        // A unique suffix keeps this file apart from any real daily log. The expected name is the
        // date from Converte.ToDateTimeUTCBR as yyyyMMdd, followed by the suffix.
        string xSufixo = "-Teste" + Guid.NewGuid().ToString("N");
        string xArquivo = Path.Combine(Log.LocalLog, Converte.ToDateTimeUTCBR(DateTime.Now).ToString("yyyyMMdd") + xSufixo + ".log");
        try
        {
            Log.HabilitarLog = false;
            // With logging disabled the call still reports success but creates no file.
            Assert.True(Log.SalvarLogDia(xSufixo, "desligado"));
            Assert.False(File.Exists(xArquivo));

            Log.HabilitarLog = true;
            Assert.True(Log.SalvarLogDia(xSufixo, "primeira"));
            // Both writers append to the same daily file. The plain one ends its line with ":
            // text"; the CSV one writes a date, a time with milliseconds, a semicolon and the
            // text.
            Assert.True(Log.SalvarLogDiaCSV(xSufixo, "segunda"));
            string[] xLinhas = File.ReadAllLines(xArquivo);
            Assert.Equal(2, xLinhas.Length);
            Assert.EndsWith(": primeira", xLinhas[0]);
            Assert.Matches(@"^\d{2}/\d{2}/\d{4} \d{2}:\d{2}:\d{2}\.\d{3};segunda$", xLinhas[1]);

            string xPasta = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // After success the temporary name given as the last argument no longer exists. A
            // second call fails because the final file is already there.
            Assert.True(Log.CriarArquivoTexto(xPasta, "final.txt", "conteudo", "parcial.tmp"));
            Assert.Equal("conteudo", File.ReadAllText(Path.Combine(xPasta, "final.txt")).Trim());
            Assert.False(File.Exists(Path.Combine(xPasta, "parcial.tmp")));
            Assert.False(Log.CriarArquivoTexto(xPasta, "final.txt", "de novo", "parcial.tmp"));
            Directory.Delete(xPasta, true);
        }
        finally
        {
            // HabilitarLog is static, so it is switched off even when an assertion fails, keeping
            // other tests from writing logs.
            Log.HabilitarLog = false;
            File.Delete(xArquivo);
        }
    }

    [Fact]
    public void ImpressaoNaPortaArquivo()
    {
        string xPorta = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".prn");
        try
        {
            // With the generic model the markup tags are stripped and the text is printed once per
            // copy. So 2 copies give CUPOM twice, each followed by a line break, and the cut tag
            // adds nothing.
            Impressao.ImprimirPortaErro("GENERICO", "<centro><n>CUPOM</n>" + Environment.NewLine + "<guilhotina>", xPorta, 2);
            Assert.Equal("CUPOM" + Environment.NewLine + "CUPOM" + Environment.NewLine, File.ReadAllText(xPorta));

            File.Delete(xPorta);
            Impressao.ImprimirPortaErro("N_EPSON", "<n>A</n><guilhotina>", xPorta, 1);
            byte[] xBytes = File.ReadAllBytes(xPorta);
            // The escape-code model writes raw control bytes for the tags instead of text. The
            // array is compared byte for byte, so any change in the emitted sequences shows up
            // here.
            Assert.Equal(new byte[] { 27, (byte)'@', 27, (byte)'E', 1, (byte)'A', 27, (byte)'E', 0, 10, 10, 10, 10, 29, (byte)'V', 1 }, xBytes);

            // The generic model prints barcode and QR contents as plain text. The escape-code
            // model emits a control sequence beginning with character 29 and "(k" for the QR code.
            Assert.Equal("789", Impressao.RetornaImpressao("GENERICO", "<barcode altura=\"25\" largura=\"0\">789</barcode>"));
            Assert.Equal("chave|123", Impressao.RetornaImpressao("GENERICO", "<qrCODE>chave|123</qrCODE>"));
            Assert.Contains((char)29 + "(k", Impressao.RetornaImpressao("N_EPSON", "<qrCODE>chave|123</qrCODE>"));

            string xPastaInexistente = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "imp.prn");
            // When the port path's folder does not exist, both printing entry points throw instead
            // of returning an error code.
            Assert.ThrowsAny<Exception>(() => Impressao.ImprimirPortaErro("GENERICO", "X", xPastaInexistente, 1));
            Assert.ThrowsAny<Exception>(() => Impressao.ImprimirPorta("GENERICO", "X", xPastaInexistente, 1));
        }
        finally
        {
            File.Delete(xPorta);
        }
    }

    [Fact]
    public void ScriptDeEtiquetasPorColuna()
    {
        DataTable xDados = new DataTable();
        xDados.Columns.Add("DESCRICAO");
        xDados.Columns.Add("PRECO");
        xDados.Columns.Add("qtde", typeof(int));
        xDados.Rows.Add("CAFE", "9,90", 2);
        xDados.Rows.Add("PAO", "0,50", 1);
        string xParametros = "";

        // Each row is repeated by its qtde value and placed into the template two labels per line.
        // CAFE with quantity 2 fills the first line, and PAO with quantity 1 leaves the second
        // slot of the next line as "[|]".
        string xScript = Impressao.Argox.Registro_RetornarScript(xDados, "[DESCRICAO1|PRECO1][DESCRICAO2|PRECO2]\n", 2, new[] { "DESCRICAO", "PRECO" }, ref xParametros);

        Assert.Equal(0, Impressao.Argox.RetNumero);
        Assert.Equal("[CAFE|9,90][CAFE|9,90]\n[PAO|0,50][|]\n", xScript);
        // The ref parameter comes back holding the field names joined with semicolons, and
        // RetNumero 0 marks success.
        Assert.Equal("DESCRICAO;PRECO", xParametros);
    }
}
