/*
 * Covers the fiscal emission client and the movement-type names used for archive folders. The
 * first test runs a local server that hands out numbered tokens and answers the first emission
 * with 401. It then checks that the client fetched a new token, resent once and built the request
 * from the static configuration. The second test checks the descriptions returned for type codes
 * with and without accents and prefix.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Classe.code.nfe;
using JalviVan.Fit.Classe.code.nfe.Models.EmissaoFiscal;
using Newtonsoft.Json.Linq;
using Xunit;

namespace JalviVan.Tests
{
    public class EmissaoFiscalTests
    {
        [Fact]
        public void EmissaoPelaApiFiscalRenovaOTokenRecusadoEReenviaUmaVez()
        {
            // Both counters are captured by the handler: tokens numbers each issued token, and
            // emissoes makes the first emission call the only one that fails.
            int tokens = 0, emissoes = 0;
            using (ServidorHttp api = new ServidorHttp(p =>
            {
                if (p.Caminho.EndsWith("/api/v6/Auth/token-key"))
                    return Tuple.Create(200, "{\"AccessToken\":\"token-" + (++tokens) + "\",\"ExpiresIn\":3600}", "application/json");
                if (++emissoes == 1)
                    return Tuple.Create(401, "", "application/json");
                return Tuple.Create(200, "{\"Referencia\":\"ref-1\",\"Chave\":\"35261212345678000195650010000001231000000018\",\"RetornoXml\":\"<nfeProc/>\",\"Status\":2}", "application/json");
            }))
            {
                // The configuration is static, so every setting is assigned before the call, and
                // both base URLs point at the same local server.
                EmissaoFiscalTouchone.UrlAPITouchone = api.Url;
                EmissaoFiscalTouchone.UrlAPIFiscal = api.Url;
                EmissaoFiscalTouchone.TokenKeyMaster = "chave-mestra";
                EmissaoFiscalTouchone.LojaDoc = "12.345.678/0001-95";
                EmissaoFiscalTouchone.Dominio = "loja|1";
                EmissaoFiscalTouchone.ContingenciaLocal = false;
                EmissaoFiscalTouchone.TimeoutTransmissaoFiscal = 10;
                EmissaoFiscalTouchone.TpAtivacaoContingencia = clNFe.Contingencia.TpAtivacaoContingencia.Nunca;

                NovaTransmissaoRetornoModel retorno = EmissaoFiscalTouchone.EmissaoFiscalAsync("ref-1", "<NFe/>",
                    new XElement("config", new XElement("destEmail", "cliente@loja.test"))).GetAwaiter().GetResult();

                Assert.Equal(0, EmissaoFiscalTouchone.RetNumero);
                Assert.Equal(EnumTransmissaoStatus.Autorizado, retorno.Status);
                Assert.Equal("35261212345678000195650010000001231000000018", retorno.Chave);

                Pedido[] pedidos = api.Recebidos.ToArray();
                // The last path segment of each request shows the order: the emission is retried
                // only after a second token fetch.
                Assert.Equal(new[] { "token-key", "emissao-fiscal", "token-key", "emissao-fiscal" }, pedidos.Select(x => x.Caminho.Split('/').Last()).ToArray());
                // The store document 12.345.678/0001-95 is expected in the path with its
                // punctuation removed, as 12345678000195.
                Assert.Equal("/api/v3/empresa/12345678000195/emissao-fiscal", pedidos[3].Caminho);
                // The resend carries token-2, not the refused token-1.
                Assert.Equal("Bearer token-2", pedidos[3].Cabecalhos["Authorization"]);
                JObject corpo = JObject.Parse(pedidos[3].Corpo);
                Assert.Equal("ref-1", (string)corpo["referencia"]);
                // Dominio loja|1 is expected to appear as loja1, without the pipe, after the
                // PDV-RETAGUARDA prefix in Origem.
                Assert.StartsWith("PDV-RETAGUARDA|loja1|", (string)corpo["Origem"]);
                Assert.Equal((int)TipoAtivacaoContingenciaEnum.Nunca, (int)corpo["AtivarContigenciaFsDaSefaz"]);
                Assert.Equal("cliente@loja.test", (string)corpo["destContato"]);
            }
        }

        [Fact]
        public void PastaDoDocumentoRetiradoVemDoTipoDaSituacaoSemAcentos()
        {
            // The document archive files each XML under the movement type taken from the first two
            // digits of its status (2032 gives 20), without accents and without the code prefix.
            Assert.Equal("NFC-e", clMovimentacao.RetornaDescricaoTipo(20, false, true, "semPrefixo"));
            Assert.Equal("Orcamento", clMovimentacao.RetornaDescricaoTipo(40, false, true, "semPrefixo"));
            // Called with the code alone, the description keeps the "80 - " prefix and the
            // accent-free forms are not applied.
            Assert.Equal("80 - Cupom Fiscal", clMovimentacao.RetornaDescricaoTipo(80));
        }
    }
}
