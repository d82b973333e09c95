/*
 * Posts a ProductModel to /product and returns the Sku the API sends back. It returns null when
 * TratarErrosResponse rejects the status, and the reason then sits in the inherited error list.
 * The full request address is written to the daily log before the call.
 */
using JalviVan.Fit.Code.Integracoes.Yandeh.Helper;
using JalviVan.Fit.Code.Integracoes.Yandeh.Models;
using TorleRix.Util;
using System.Threading.Tasks;

namespace JalviVan.Fit.Code.Integracoes.Yandeh.Services
{
    public class ProductService : Service
    {
        private readonly System.Net.Http.HttpClient httpClient;
        private readonly string baseUrl = "https://integration.yandeh.com.br";
        public ProductService()
        {
            httpClient = new System.Net.Http.HttpClient();

            HttpClientHelper.ObterServico(httpClient, baseUrl, "");
        }
        public async Task<ProductResponse> Adicionar(ProductModel model)
        {
            Log.SalvarLogDia("-Yandeh", "POST - Endereço do request: " + this.baseUrl + "/product");

            var content = this.ObterConteudo(model);
            var response = await httpClient.PostAsync("/product", content);

            if (!await this.TratarErrosResponse(response))
                return null;

            return await this.DeserializarObjetoResponse<ProductResponse>(response);
        }
    }
}
