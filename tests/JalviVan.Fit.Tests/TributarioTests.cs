/*
 * Checks the barcode tax lookup against a local fake server. The server answers only paths ending
 * in the known EAN, with a one-product JSON body, and answers every other path with 404 and an
 * empty object. The test verifies the fields read, the request path the client builds and that a
 * miss returns null.
 */
using Ecommerce.Tests;
using JalviVan.Fit.Code.Integracoes.Tributario;
using Xunit;

namespace JalviVan.Fit.Tests
{
    public class TributarioTests
    {
        [Fact]
        public void Barcode_lookup_reads_the_tax_data_of_the_first_product()
        {
            using (var api = new ServidorPedidos(r => r.Caminho.EndsWith("/7891000100103")
                ? (200, "{\"produtos\":[{\"ean\":\"7891000100103\",\"ncm\":\"04021010\",\"cest\":\"1700500\",\"descricao\":\"LEITE EM PO\"}]}")
                : (404, "{}")))
            {
                var tributario = new clTributario(api.Url.ToString());

                var produto = tributario.ConsultarEan("7891000100103");
                Assert.Equal("04021010", produto.Ncm);
                Assert.Equal("1700500", produto.Cest);
                Assert.Equal("LEITE EM PO", produto.Descricao);
                // The client places the code after /api/integrador/consultar-ean/ under the base
                // URL it was given.
                Assert.Equal("/api/integrador/consultar-ean/7891000100103", api.Recebidas[0].Caminho);

                Assert.Null(tributario.ConsultarEan("123"));
            }
        }
    }
}
