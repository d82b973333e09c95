/*
 * Prints SAT receipts (extratos) of a sale and of a cancellation to a text file and checks the
 * formatted text. The test XML strings share one ide/emit/dest block. The sale string is internal
 * so that RetornosSatTests can use it as the decoded payload of a SAT return. Each test instance
 * gets its own temp folder, which Dispose removes with everything in it. The printer reports
 * through the out parameters ret and msg: 0 on success and 1 on failure. On failure no output file
 * is left behind.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using LorvaRix.v006;
using Xunit;

namespace LorvaRix.Tests
{
    /// <summary>
    /// SAT receipt (extrato) of an authorised and of a cancelled CF-e, printed to a file path.
    /// </summary>
    public class CupomSatTests : IDisposable
    {
        /// <summary>
        /// The access key of the sale. The sale's Id is "CFe" plus this key, and the cancellation's
        /// chCanc points to it.
        /// </summary>
        private const string Chave = "35170612345678000195599000012340001231234561";

        /// <summary>
        /// The identification, issuer and buyer blocks are shared by the sale and the cancellation,
        /// so both receipts print the same header data.
        /// </summary>
        private const string Ide = "<ide><cUF>35</cUF><cNF>123456</cNF><mod>59</mod><nserieSAT>900001234</nserieSAT><nCFe>000123</nCFe><dEmi>20170615</dEmi>"
            + "<hEmi>143015</hEmi><cDV>1</cDV><tpAmb>2</tpAmb><CNPJ>16716114000172</CNPJ><signAC>SGR-SAT</signAC><assinaturaQRCODE>QRSIG</assinaturaQRCODE>"
            + "<numeroCaixa>001</numeroCaixa></ide>"
            + "<emit><CNPJ>12345678000195</CNPJ><xNome>EMPRESA TESTE LTDA</xNome><xFant>LOJA TESTE</xFant><enderEmit><xLgr>RUA DAS FLORES</xLgr><nro>100</nro>"
            + "<xBairro>CENTRO</xBairro><xMun>SAO PAULO</xMun><CEP>01001000</CEP></enderEmit><IE>111111111111</IE><cRegTrib>3</cRegTrib><indRatISSQN>N</indRatISSQN></emit>"
            + "<dest><CPF>12345678909</CPF></dest>";

        /// <summary>
        /// The values are consistent: one item of 2 × 10.000 = 20.00, paid 50.00, which gives 30.00
        /// change.
        /// </summary>
        internal const string Venda = "<CFe><infCFe Id=\"CFe" + Chave + "\" versao=\"0.07\" versaoDadosEnt=\"0.07\" versaoSB=\"010000\">" + Ide
            + "<det nItem=\"1\"><prod><cProd>123</cProd><cEAN>7891234567895</cEAN><xProd>CAFE TORRADO 500G</xProd><NCM>09012100</NCM><CFOP>5102</CFOP><uCom>UN</uCom>"
            + "<qCom>2.0000</qCom><vUnCom>10.000</vUnCom><vProd>20.00</vProd><indRegra>A</indRegra><vItem>20.00</vItem></prod><imposto><vItem12741>3.50</vItem12741>"
            + "<ICMS><ICMS00><Orig>0</Orig><CST>00</CST><pICMS>18.00</pICMS><vICMS>3.60</vICMS></ICMS00></ICMS>"
            + "<PIS><PISAliq><CST>01</CST><vBC>20.00</vBC><pPIS>0.0165</pPIS><vPIS>0.33</vPIS></PISAliq></PIS>"
            + "<COFINS><COFINSAliq><CST>01</CST><vBC>20.00</vBC><pCOFINS>0.0760</pCOFINS><vCOFINS>1.52</vCOFINS></COFINSAliq></COFINS></imposto></det>"
            + "<total><ICMSTot><vICMS>3.60</vICMS><vProd>20.00</vProd><vDesc>0.00</vDesc><vPIS>0.33</vPIS><vCOFINS>1.52</vCOFINS><vPISST>0.00</vPISST>"
            + "<vCOFINSST>0.00</vCOFINSST><vOutro>0.00</vOutro></ICMSTot><vCFe>20.00</vCFe><vCFeLei12741>3.50</vCFeLei12741></total>"
            + "<pgto><MP><cMP>01</cMP><vMP>50.00</vMP></MP><vTroco>30.00</vTroco></pgto>"
            + "<infAdic><infCpl>Obrigado pela preferencia</infCpl></infAdic></infCFe></CFe>";

        /// <summary>
        /// The cancellation carries its own Id and points back to the sale through chCanc.
        /// </summary>
        private const string Cancelamento = "<CFeCanc><infCFe Id=\"CFe35170612345678000195599000012350001241234562\" chCanc=\"CFe" + Chave + "\" versao=\"0.07\">"
            + "<dEmi>20170615</dEmi><hEmi>150000</hEmi>" + Ide + "<total><vCFe>20.00</vCFe></total></infCFe></CFeCanc>";

        /// <summary>
        /// A GUID in the folder name keeps parallel or repeated runs from sharing files.
        /// </summary>
        private readonly string pasta = Path.Combine(Path.GetTempPath(), "LorvaRixTests_" + Guid.NewGuid().ToString("N"));

        public CupomSatTests()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            Directory.CreateDirectory(pasta);
        }

        public void Dispose()
        {
            // The recursive delete also removes the receipt files that the tests wrote.
            Directory.Delete(pasta, true);
        }

        [Fact]
        public void SaleReceiptIsPrintedToTheFilePath()
        {
            string arquivo = Path.Combine(pasta, "cupom.txt");
            int ret;
            string msg;
            // The output path goes in the place of a printer, so the generic model writes plain
            // text to that file.
            Estrutura.SatReceiptPrinter.ImprimeCupomSAT("GENERICO", Estrutura.SatReceiptPrinter.ModeloImpressora.Mini, 48, Venda, arquivo, 2, 2, out ret, out msg);

            Assert.True(ret == 0, msg);
            string cupom = File.ReadAllText(arquivo);
            // nCFe "000123" is printed without its leading zeros.
            Assert.Contains("Extrato No. 123", cupom);
            Assert.Contains("CUPOM FISCAL ELETRONICO - SAT", cupom);
            Assert.Contains("CAFE TORRADO", cupom);
            Assert.Contains("Troco R$", cupom);
            // The nine-digit SAT serial number is grouped as 900.001.234.
            Assert.Contains("SAT No. 900.001.234", cupom);
            // dEmi 20170615 and hEmi 143015 become day/month/year and hours:minutes:seconds.
            Assert.Contains("15/06/2017 - 14:30:15", cupom);
            // The 44-digit key is printed as eleven groups of four digits.
            Assert.Contains("3517 0612 3456 7800 0195 5990 0001 2340 0012 3123 4561", cupom);
            // The generic printer gets the text without the layout marks.
            Assert.DoesNotContain("<cond>", cupom);
        }

        [Fact]
        public void CancellationReceiptNamesTheCancelledCoupon()
        {
            string arquivo = Path.Combine(pasta, "cancelamento.txt");
            int ret;
            string msg;
            Estrutura.SatReceiptPrinter.ImprimeCupomSATCancelamento("GENERICO", Estrutura.SatReceiptPrinter.ModeloImpressora.Mini, 48, Cancelamento,
                "Cliente desistiu da compra", arquivo, out ret, out msg);

            Assert.True(ret == 0, msg);
            string cupom = File.ReadAllText(arquivo);
            Assert.Contains("CANCELAMENTO - CUPOM FISCAL No. 123", cupom);
            // Only the words up to "da" are checked, not the whole reason.
            Assert.Contains("Motivo do Cancelamento: Cliente desistiu da", cupom);
            // The eleven-digit CPF is printed with its dots and dash.
            Assert.Contains("CPF/CNPJ do Consumidor: 123.456.789-09", cupom);
            // The total uses the comma decimal mark of the pt-BR culture set in the constructor.
            Assert.Contains("TOTAL R$ 20,00", cupom);
        }

        [Fact]
        public void ReceiptToAFolderThatDoesNotExistReportsTheError()
        {
            int ret;
            string msg;
            // The subfolder was never created, so the write fails and the failure must come back
            // through ret and msg rather than as an exception.
            Estrutura.SatReceiptPrinter.ImprimeCupomSAT("GENERICO", Estrutura.SatReceiptPrinter.ModeloImpressora.Mini, 48, Venda, Path.Combine(pasta, "nao-existe", "cupom.txt"), 2, 2, out ret, out msg);

            Assert.Equal(1, ret);
            Assert.StartsWith("Erro ao Imprimir", msg);
        }

        [Fact]
        public void ReceiptOfAnXmlWithoutIssuerReportsItAndPrintsNothing()
        {
            string arquivo = Path.Combine(pasta, "erro.txt");
            int ret;
            string msg;
            // Cuts the whole emit element from the sale. The 7 is the length of "</emit>".
            string semEmitente = Venda.Substring(0, Venda.IndexOf("<emit>")) + Venda.Substring(Venda.IndexOf("</emit>") + 7);
            Estrutura.SatReceiptPrinter.ImprimeCupomSAT("GENERICO", Estrutura.SatReceiptPrinter.ModeloImpressora.Mini, 48, semEmitente, arquivo, 2, 2, out ret, out msg);

            Assert.Equal(1, ret);
            Assert.Equal("Os dados do emitente do SAT CF-e não foram localizados.", msg);
            // The missing issuer is found before anything is written, so the file is never
            // created.
            Assert.False(File.Exists(arquivo));
        }
    }
}
