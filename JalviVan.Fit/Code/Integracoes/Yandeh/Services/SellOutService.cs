/*
 * Sends sales data: Adicionar posts one sale to /sellout, and AdicionarDiaSumarizado posts a daily
 * total to /sellout/daily. Both record failures in the inherited error list. Only the daily call
 * also signals a failure by returning null. Exceptions from PostAsync are not caught here.
 */
using JalviVan.Fit.Code.Integracoes.Yandeh.Helper;
using JalviVan.Fit.Code.Integracoes.Yandeh.Models;
using TorleRix.Util;
using System.Threading.Tasks;

namespace JalviVan.Fit.Code.Integracoes.Yandeh.Services
{
    public class SellOutService : Service
    {
        private readonly System.Net.Http.HttpClient httpClient;
        private readonly string baseUrl = "https://integration.yandeh.com.br";

        public SellOutService()
        {
            httpClient = new System.Net.Http.HttpClient();

            HttpClientHelper.ObterServico(httpClient, baseUrl, "");
        }


        public async Task Adicionar(SellOutModel model)
        {
            Log.SalvarLogDia("-Yandeh", "POST - Endereço do request: " + this.baseUrl + "/sellout");

            var content = this.ObterConteudo(model);
            var response = await httpClient.PostAsync("/sellout", content);

            // The bool result is dropped. A caller of Adicionar must check ValidarProcessamento or
            // ObterErros to learn whether the post failed, and errors from earlier calls on this
            // instance still count.
            await this.TratarErrosResponse(response);
        }

        public async Task<SellOutDailyResponse> AdicionarDiaSumarizado(SellOutDailyModel model)
        {
            Log.SalvarLogDia("-Yandeh", "POST - Endereço do request: " + this.baseUrl + "/sellout/daily");

            var content = this.ObterConteudo(model);
            var response = await httpClient.PostAsync("/sellout/daily", content);

            if (!await this.TratarErrosResponse(response))
                return null;

            return await this.DeserializarObjetoResponse<SellOutDailyResponse>(response);
        }
    }
}
