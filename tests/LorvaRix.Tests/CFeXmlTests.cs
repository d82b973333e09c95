/*
 * Builds CF-e sale and cancellation XML through Estrutura and checks it with Validacao against the
 * embedded schemas, for the 0.06 and 0.07 layouts. The Venda helper builds one fixed sale and
 * returns its XML; most tests parse that XML and then validate it or read single elements.
 * SaleDocument reports failure through RetNumero and RetTexto and returns null XML, so tests check
 * those fields after each ToXml call. The same SaleDocument must build correctly again after a
 * failed call. Number formatting is checked under both the Brazilian and the en-US culture.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Xml.Linq;
using LorvaRix.v006;
using Xunit;

namespace LorvaRix.Tests
{
    /// <summary>
    /// Sale and cancellation XML built by Estrutura and checked by Validacao against the embedded schemas.
    /// </summary>
    public class CFeXmlTests
    {
        /// <summary>
        /// The constructor runs before each test, so every test starts under pt-BR even after
        /// another test has switched the thread to en-US.
        /// </summary>
        public CFeXmlTests()
        {
            // The program's machines run under the Brazilian culture, whose decimal mark is the comma.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        }

        /// <summary>
        /// Passing an existing cfe lets a test reuse a SaleDocument whose previous build failed.
        /// The other defaults give a sale that both layouts accept.
        /// </summary>
        internal static string Venda(string versao, string cnpjEmit = "12345678000195", string cstIcms = "00", Estrutura.SaleDocument cfe = null)
        {
            // A fresh document is made only when the caller passes none.
            cfe = cfe ?? new Estrutura.SaleDocument();
            var itens = new List<Estrutura.SaleDocument.LineItem>
            {
                new Estrutura.SaleDocument.LineItem
                {
                    // The decimals were picked so that formatting shows: qCom 2 with vUnCom 1234.5
                    // and vDesc 0.5 gives 2 × 1234.5 − 0.5 = 2468.5, the amount paid by card
                    // below.
                    nItem = 1, cProd = "123", cEan = "7891234567895", xProd = "CAFE TORRADO 500G", NCM = "09012100", CEST = 1234567,
                    CFOP = "5102", uCom = "UN", qCom = 2m, vUnCom = 1234.5m, indRegra = "A", vDesc = 0.5m,
                    Orig = 0, CST_CSOSN = cstIcms, pICMS = 18m,
                    CST_PIS = "01", vBC_PIS = 20m, pPIS = 1.65m,
                    CST_COFINS = "99", qBCProd_COFINS = 2m, vAliqProd_COFINS = 0.1m,
                    vItem12741 = 3.5m
                }
            };
            var pgto = new Estrutura.SaleDocument.Payments();
            pgto.MeiosDePagamento.Add(new Estrutura.SaleDocument.Payments.PaymentEntry { cMP = Estrutura.SaleDocument.Payments.TipoPagamento.Cartao_de_Credito, vMP = 2468.5m, cAdmC = 5 });

            string xml = cfe.ToXml(versao,
                new Estrutura.SaleDocument.Identification { CNPJ = "16716114000172", signAC = "SGR-SAT SISTEMA DE GESTAO E RETAGUARDA DO SAT", numeroCaixa = 1 },
                new Estrutura.SaleDocument.Issuer { CNPJ = cnpjEmit, IE = "111111111111", indRatISSQN = "N" },
                new Estrutura.SaleDocument.Recipient { CPF = "12345678909", xNome = "CONSUMIDOR" },
                null, itens,
                new Estrutura.SaleDocument.total { vDescSubtot = 1m, vCFeLei12741 = 3.5m },
                pgto,
                new Estrutura.SaleDocument.infAdic { infCpl = "Obrigado" });
            // RetTexto is passed as the assertion message, so a failed build shows its reason in
            // the test output.
            Assert.True(cfe.RetNumero == 0, cfe.RetTexto);
            return xml;
        }

        [Fact]
        public void SaleXmlOfBothLayoutsIsValid()
        {
            // The same sale must pass the schema of each layout.
            foreach (string versao in new[] { "0.06", "0.07" })
            {
                XElement xml = XElement.Parse(Venda(versao));
                string erros;
                Assert.True(Validacao.ValidaArq(Validacao.tpValidacao.EnviarDadosVenda, xml, out erros), versao + ": " + erros);
                // The payment value is expected as written, "2468.5", with no padding to fixed
                // decimals, while item fields such as vUnCom are padded.
                Assert.Equal("2468.5", xml.Element("infCFe").Element("pgto").Element("MP").Element("vMP").Value);
                // cAdmC is set to the integer 5 and must be written zero-padded to three digits.
                Assert.Equal("005", xml.Element("infCFe").Element("pgto").Element("MP").Element("cAdmC").Value);
            }
        }

        [Fact]
        public void SaleXmlWithPunctuatedIssuerCnpjIsRejectedWithTheSchemaMessage()
        {
            // The issuer CNPJ is cut to 14 characters, so a formatted one reaches the schema broken.
            XElement xml = XElement.Parse(Venda("0.07", "12.345.678/0001-95"));
            string erros;
            Assert.False(Validacao.ValidaArq(Validacao.tpValidacao.Venda, xml, out erros));
            // The validation message is expected to start with a line break and to name the
            // failing element.
            Assert.StartsWith("\n", erros);
            Assert.Contains("CNPJ", erros);
        }

        [Fact]
        public void IcmsSuspensionIsOnlyAcceptedByTheFirstLayout()
        {
            // CST 50 is written by the 0.06 layout only and its schema accepts it; the 0.07 build refuses it.
            string erros;
            // Under 0.06 the normal helper is enough. For 0.07 a bare item is used, because the
            // build is expected to refuse CST 50 before any other data matters.
            Assert.True(Validacao.ValidaArq(Validacao.tpValidacao.Venda, XElement.Parse(Venda("0.06", cstIcms: "50")), out erros), erros);

            var cfe = new Estrutura.SaleDocument();
            var itens = new List<Estrutura.SaleDocument.LineItem> { new Estrutura.SaleDocument.LineItem { nItem = 1, CST_CSOSN = "50", CST_PIS = "49", CST_COFINS = "49" } };
            Assert.Null(cfe.ToXml("0.07", new Estrutura.SaleDocument.Identification(), new Estrutura.SaleDocument.Issuer(), new Estrutura.SaleDocument.Recipient(),
                null, itens, new Estrutura.SaleDocument.total(), new Estrutura.SaleDocument.Payments(), new Estrutura.SaleDocument.infAdic()));
            // A refused build gives null XML, RetNumero 1 and a RetTexto naming the ICMS CST.
            Assert.Equal(1, cfe.RetNumero);
            Assert.Contains("ICMS 50", cfe.RetTexto);
        }

        [Fact]
        public void SaleXmlKeepsTheDecimalPointUnderADotCulture()
        {
            // The en-US culture uses the dot as its decimal mark. The expected values below must
            // come out the same as under pt-BR, which shows the XML formatting does not depend on
            // the thread culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            XElement xml = XElement.Parse(Venda("0.07"));
            string erros;
            Assert.True(Validacao.ValidaArq(Validacao.tpValidacao.EnviarDadosVenda, xml, out erros), erros);
            XElement det = xml.Element("infCFe").Element("det");
            // Each field has a fixed number of decimals: qCom four, vUnCom three, vDesc and
            // vItem12741 two.
            Assert.Equal("2.0000", det.Element("prod").Element("qCom").Value);
            Assert.Equal("1234.500", det.Element("prod").Element("vUnCom").Value);
            Assert.Equal("0.50", det.Element("prod").Element("vDesc").Value);
            Assert.Equal("3.50", det.Element("imposto").Element("vItem12741").Value);
            Assert.Equal("2468.5", xml.Element("infCFe").Element("pgto").Element("MP").Element("vMP").Value);
        }

        [Fact]
        public void SaleDocumentBuildsAgainAfterAFailedCall()
        {
            var cfe = new Estrutura.SaleDocument();
            // This first build fails because CST 50 is not accepted by 0.07.
            Assert.Null(cfe.ToXml("0.07", new Estrutura.SaleDocument.Identification(), new Estrutura.SaleDocument.Issuer(), new Estrutura.SaleDocument.Recipient(),
                null, new List<Estrutura.SaleDocument.LineItem> { new Estrutura.SaleDocument.LineItem { nItem = 1, CST_CSOSN = "50" } },
                new Estrutura.SaleDocument.total(), new Estrutura.SaleDocument.Payments(), new Estrutura.SaleDocument.infAdic()));

            // Venda asserts RetNumero 0, so this passes only if the failure state from the
            // previous call is cleared by the new build.
            Assert.NotNull(Venda("0.07", cfe: cfe));
        }

        [Fact]
        public void ServiceItemKeepsItsWholeMunicipalServiceCode()
        {
            var cfe = new Estrutura.SaleDocument();
            var itens = new List<Estrutura.SaleDocument.LineItem>
            {
                new Estrutura.SaleDocument.LineItem { nItem = 1, CST_CSOSN = "00", CST_PIS = "49", CST_COFINS = "49", vAliq_ISS = 5m, cServTribMun_ISS = "0107001234", cNatOp_ISS = "01", indIncFisc_ISS = "2" }
            };
            // The item carries only ISSQN service data. The ten-character municipal service code
            // must come through unchanged.
            string xml = cfe.ToXml("0.07", new Estrutura.SaleDocument.Identification(), new Estrutura.SaleDocument.Issuer(), new Estrutura.SaleDocument.Recipient(),
                null, itens, new Estrutura.SaleDocument.total(), new Estrutura.SaleDocument.Payments(), new Estrutura.SaleDocument.infAdic());
            Assert.True(cfe.RetNumero == 0, cfe.RetTexto);
            Assert.Equal("0107001234", XElement.Parse(xml).Element("infCFe").Element("det").Element("imposto").Element("ISSQN").Element("cServTribMun").Value);
        }

        [Fact]
        public void CancellationXmlIsValidAndABrokenKeyIsNot()
        {
            var canc = new Estrutura.CFeCanc();
            // The local function builds a cancellation that differs only in the key it cancels, so
            // the two checks below differ in that one field.
            string Xml(string chave) => canc.xmlCFeCanc("0.07",
                new Estrutura.CFeCanc.CancelInfo { chCanc = chave },
                new Estrutura.CFeCanc.CancelIdentification { CNPJ = "16716114000172", signAC = "SGR-SAT SISTEMA DE GESTAO E RETAGUARDA DO SAT", numeroCaixa = 1 },
                new Estrutura.CFeCanc.CancelRecipient { DocumentoCPF_CNPJ = "12345678909" });

            string erros;
            // The key is "CFe" followed by 44 digits. The shortened key further down must fail
            // validation, with an error that names chCanc.
            XElement valido = XElement.Parse(Xml("CFe35170612345678000195599000012340001231234561"));
            Assert.True(Validacao.ValidaArq(Validacao.tpValidacao.CancelarUltimaVenda, valido, out erros), erros);
            // From layout 0.07 on, the buyer document is not sent in the cancellation.
            Assert.False(valido.Element("infCFe").Element("dest").HasElements);

            XElement invalido = XElement.Parse(Xml("CFe3517061234"));
            Assert.False(Validacao.ValidaArq(Validacao.tpValidacao.Cancelamento, invalido, out erros));
            Assert.Contains("chCanc", erros);
        }
    }
}
