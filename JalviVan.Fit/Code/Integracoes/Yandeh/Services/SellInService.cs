/*
 * Sends purchase data: Adicionar posts one invoice to /sellin, and AdicionarDiaSumarizado posts a
 * daily total to /sellin/daily. Both record failures in the inherited error list. Only the daily
 * call also signals a failure by returning null. Exceptions from PostAsync are not caught here.
 */
using JalviVan.Fit.Code.Integracoes.Yandeh.Helper;
using JalviVan.Fit.Code.Integracoes.Yandeh.Models;
using TorleRix.Util;
using System.Threading.Tasks;

namespace JalviVan.Fit.Code.Integracoes.Yandeh.Services
{
    public class SellInService : Service
    {
        private readonly System.Net.Http.HttpClient httpClient;
        private readonly string baseUrl = "https://integration.yandeh.com.br";
        public SellInService()
        {
            httpClient = new System.Net.Http.HttpClient();

            HttpClientHelper.ObterServico(httpClient, baseUrl, "");
        }

        public async Task Adicionar(SellInModel model)
        {
            Log.SalvarLogDia("-Yandeh", "POST - Endereço do request: " + this.baseUrl + "/sellin");

            var content = this.ObterConteudo(model);
            var response = await httpClient.PostAsync("/sellin", content);

            // The bool result is dropped. A caller of Adicionar must check ValidarProcessamento or
            // ObterErros to learn whether the post failed, and the same instance keeps earlier
            // errors too.
            await this.TratarErrosResponse(response);
        }

        public async Task<SellInDailyResponse> AdicionarDiaSumarizado(SellInDailyModel model)
        {
            Log.SalvarLogDia("-Yandeh", "POST - Endereço do request: " + this.baseUrl + "/sellin/daily");
            var content = this.ObterConteudo(model);
            var response = await httpClient.PostAsync("/sellin/daily", content);

            if (!await this.TratarErrosResponse(response))
                return null;

            return await this.DeserializarObjetoResponse<SellInDailyResponse>(response);
        }
    }
}
