/*
 * Renders an authorized NFC-e into a file given as the printer port and checks the decoded text.
 * It also checks that the mini receipt refuses to print without a movement and how printer model
 * names are resolved. The Nfce constant holds two items, a discount, a cash payment with change,
 * tax totals, a QR code and an authorization protocol, so each part of the layout has data to
 * show.
 */
using System;
using System.IO;
using JalviVan.Fit.Classe.code;
using Xunit;

namespace JalviVan.Tests
{
    public class ImpressaoTests
    {
        private const string Nfce =
            "<nfeProc xmlns=\"http://www.portalfiscal.inf.br/nfe\"><NFe><infNFe versao=\"4.00\" Id=\"NFe35261212345678000195650010000001231000000018\">"
          + "<ide><mod>65</mod><serie>1</serie><nNF>123</nNF><dhEmi>2026-12-13T10:00:00-03:00</dhEmi><tpEmis>1</tpEmis><tpAmb>2</tpAmb></ide>"
          + "<emit><CNPJ>12345678000195</CNPJ><xNome>Mercado Teste</xNome><enderEmit><xLgr>Rua A</xLgr><nro>10</nro><xBairro>Centro</xBairro><xMun>Campinas</xMun><UF>SP</UF></enderEmit><IE>123</IE></emit>"
          + "<det nItem=\"1\"><prod><cProd>001</cProd><xProd>ARROZ 5KG</xProd><uCom>UN</uCom><qCom>2.0000</qCom><vUnCom>10.00</vUnCom><vProd>20.00</vProd></prod></det>"
          + "<det nItem=\"2\"><prod><cProd>002</cProd><xProd>FEIJAO 1KG</xProd><uCom>UN</uCom><qCom>1.0000</qCom><vUnCom>8.50</vUnCom><vProd>8.50</vProd></prod></det>"
          + "<total><ICMSTot><vProd>28.50</vProd><vDesc>1.00</vDesc><vOutro>0.00</vOutro><vNF>27.50</vNF><vTotTrib>3.10</vTotTrib></ICMSTot></total>"
          + "<pag><detPag><tPag>01</tPag><vPag>30.00</vPag></detPag><vTroco>2.50</vTroco></pag></infNFe>"
          + "<infNFeSupl><qrCode>https://qr.sefaz.test/nfce?p=abc</qrCode><urlChave>https://chave.sefaz.test</urlChave></infNFeSupl></NFe>"
          + "<protNFe><infProt><nProt>135260000000001</nProt><dhRecbto>2026-12-13T10:00:05-03:00</dhRecbto><cStat>100</cStat></infProt></protNFe></nfeProc>";

        [Fact]
        public void DanfeNfceSaiNaPortaDaImpressora()
        {
            string arquivo = Path.Combine(Path.GetTempPath(), "nfce-" + Guid.NewGuid() + ".txt");
            try
            {
                // GMT -2 differs from the -03:00 offset in dhEmi, so the expected 10:00:00 shows
                // that the printed time is taken from dhEmi as written.
                EvlaTia.NFCeMini nfce = new EvlaTia.NFCeMini { GMT = -2 };
                nfce.GerarDanfeNFCe(EvlaTia.NFCeMini.TpSituacao.Autorizada, "N_GENERICO", EvlaTia.NFCeMini.Retorna_ModeloImpressora("mini_duaslinhas"), 48,
                                    Nfce, "Volte sempre", 3, 2, arquivo, "", "", true);

                Assert.Equal(0, nfce.RetNumero);
                // The port receives the printer code page (850).
                string texto = File.ReadAllText(arquivo, System.Text.Encoding.GetEncoding(850));
                Assert.Contains("Mercado Teste", texto);
                // The 14-digit CNPJ from emit is expected formatted as 12.345.678/0001-95.
                Assert.Contains("CNPJ: 12.345.678/0001-95", texto);
                Assert.Contains("001 ARROZ 5KG", texto);
                // qCom 2.0000 prints with three decimals and a comma, and the unit and line values
                // with two: 2 x 10.00 = 20.00.
                Assert.Contains("2,000 UN x 10,00   20,00", texto);
                Assert.Contains("VALOR A PAGAR R$", texto);
                Assert.Contains("Dinheiro", texto);
                // The 44-digit key is printed in groups of four; the next check strips spaces and
                // line breaks so the whole key is found even if the groups wrap.
                Assert.Contains("3526 1212 3456 7800 0195", texto);
                Assert.Contains("35261212345678000195650010000001231000000018", texto.Replace(" ", "").Replace("\r", "").Replace("\n", ""));
                Assert.Contains("Protocolo de Autorização: 135260000000001", texto);
                // The emission time is the one the document carries: neither the machine's zone nor GMT moves it.
                Assert.Contains("Série 001 13/12/2026 10:00:00", texto);
                // Lines wider than the paper wrap instead of being cut.
                string palavras = string.Join(" ", texto.Split(new[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
                // The text was rejoined with single spaces, so these long lines match even where
                // wrapping split them over several lines.
                Assert.Contains("EMITIDA EM AMBIENTE DE HOMOLOGAÇÃO - SEM VALOR FISCAL", palavras);
                Assert.Contains("Tributos Totais Incidentes (Lei 12.741/2012) 3,10", palavras);
                // Position 2 (QR Code) comes before position 3 (key lookup).
                Assert.True(texto.IndexOf("https://qr.sefaz.test/nfce?p=abc") < texto.IndexOf("Consulte pela Chave"));
                // No <n> marker is expected to be left in the printed text.
                Assert.DoesNotContain("<n>", texto);
            }
            finally
            {
                File.Delete(arquivo);
            }
        }

        [Fact]
        public void CupomMiniSemMovimentacaoNaoImprime()
        {
            clMovimentacao.Movimentacao_Dados.Impressao impressao = new clMovimentacao.Movimentacao_Dados.Impressao();
            // A null movement is passed, so the call is expected to return an empty string with
            // RetNumero 1 and the message checked below.
            string texto = impressao.Registro_ImprimirMini(null, "N_GENERICO", clMovimentacao.Movimentacao_Dados.Impressao.Retorna_ModeloImpressora("Mini_Orcamento"),
                                                           0, 1, 48, "/tmp/nao-usado.txt", "", "");
            Assert.Equal(string.Empty, texto);
            Assert.Equal(1, impressao.RetNumero);
            Assert.Equal("A Movimentação não foi Identificada.", impressao.RetTexto);
            // Retorna_ModeloImpressora matches names regardless of case and gives Mini for a name
            // it does not know.
            Assert.Equal(clMovimentacao.Movimentacao_Dados.Impressao.ModeloImpressora.Mini_Orcamento,
                         clMovimentacao.Movimentacao_Dados.Impressao.Retorna_ModeloImpressora("MINI_ORCAMENTO"));
            Assert.Equal(clMovimentacao.Movimentacao_Dados.Impressao.ModeloImpressora.Mini,
                         clMovimentacao.Movimentacao_Dados.Impressao.Retorna_ModeloImpressora("desconhecido"));
        }
    }
}
