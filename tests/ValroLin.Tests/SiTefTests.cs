/*
 * Tests ComunicacaoSitef.MontaRetornoMock, which builds an XML element from (field code, value)
 * pairs, and the two code-to-name dictionaries. The first test traces each input field to its XML
 * element. The second covers inputs too short or malformed to convert. The last shows that the
 * dictionaries return unknown codes unchanged.
 */
using System;
using System.Collections.Generic;
using ValroLin.Fit.SiTef;
using Xunit;

namespace ValroLin.Tests
{
    public class SiTefTests
    {
        private static Tuple<string, string> C(string codigo, string valor)
        {
            // Shorthand for one (field code, value) pair.
            return new Tuple<string, string>(codigo, valor);
        }

        [Fact]
        public void MontaRetornoComBancoDoPagadorERedePeloCodigo()
        {
            var xml = new ComunicacaoSitef().MontaRetornoMock(new List<Tuple<string, string>>
            {
                C("4249", " E18236120202612131015s0123456789 "),
                C("105", "20261213101500"),
                C("134", "000123"),
                C("135", "654321"),
                C("158", "00005"),
                C("136", "5555"),
                C("136", "4444"),
                C("1190", "1234")
            });

            Assert.Equal("E18236120202612131015s0123456789", xml.Element("endtoendid").Value);
            Assert.Equal("18236120", xml.Element("ispbpagador").Value);
            Assert.Equal("NU PAGAMENTOS S.A. - INSTITUIÇÃO DE PAGAMENTO", xml.Element("bancopagador").Value);
            Assert.Equal("000123", xml.Element("autextref").Value);
            Assert.Equal("654321", xml.Element("authcode").Value);
            Assert.Equal("131226", xml.Element("autdate").Value);
            Assert.Equal("101500", xml.Element("auttime").Value);
            Assert.Equal("00005", xml.Element("virtmerch").Value);
            // Field 158 is kept as virtmerch and also looked up in DicionarioRede for authsyst.
            Assert.Equal("Redecard", xml.Element("authsyst").Value);
            Assert.Equal("4444******1234", xml.Element("cardparcpan").Value);
        }

        [Fact]
        public void IdentificadorCurtoNaoDaBancoEDataInvalidaNaoDaXml()
        {
            var sitef = new ComunicacaoSitef();

            var curto = sitef.MontaRetornoMock(new List<Tuple<string, string>> { C("4249", "E1823612") });
            // An identifier with too few characters leaves both payer elements empty rather than
            // failing.
            Assert.Equal("", curto.Element("ispbpagador").Value);
            Assert.Equal("", curto.Element("bancopagador").Value);

            // A date not in the 14-digit form makes the method return null instead of an element.
            Assert.Null(sitef.MontaRetornoMock(new List<Tuple<string, string>> { C("105", "13/12/2026") }));
        }

        [Fact]
        public void DicionariosDevolvemOCodigoQuandoNaoConhecem()
        {
            // Known codes map to names. An unknown code such as 5 is returned unchanged, and " 0"
            // with its leading space still finds an entry.
            Assert.Equal("Redecard", DicionarioRede.Retorno("00005"));
            Assert.Equal("5", DicionarioRede.Retorno("5"));
            Assert.Equal("Banco do Brasil S.A.", DicionarioISPB.Retorno(" 0"));
            Assert.Equal("99999998", DicionarioISPB.Retorno("99999998"));
        }
    }
}
