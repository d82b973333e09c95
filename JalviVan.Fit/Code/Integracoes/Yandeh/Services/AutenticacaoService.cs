/*
 * Posts an AutenticacaoModel to /clients and reads back an AuthKey. Autenticar returns null when
 * TratarErrosResponse rejects the status, and the reason is left in the inherited error list.
 * Network failures and malformed success bodies are not caught and reach the caller as exceptions.
 */
using JalviVan.Fit.Code.Integracoes.Yandeh.Helper;
using JalviVan.Fit.Code.Integracoes.Yandeh.Models;
using TorleRix.Util;
using System.Threading.Tasks;

namespace JalviVan.Fit.Code.Integracoes.Yandeh.Services
{
    public class AutenticacaoService : Service
    {
        private readonly System.Net.Http.HttpClient httpClient;
        private readonly string baseUrl = "https://integration.yandeh.com.br";
        public AutenticacaoService()
        {
            // PostAsync with a relative path needs BaseAddress set on the client, and only
            // ObterServico gets the chance to set it.
            httpClient = new System.Net.Http.HttpClient();

            HttpClientHelper.ObterServico(httpClient, baseUrl, "");
        }


        public async Task<AutenticacaoResponse> Autenticar(AutenticacaoModel model)
        {
            Log.SalvarLogDia("-Yandeh", "POST - Endereço do request: " + this.baseUrl + "/clients");

            var content = this.ObterConteudo(model);
            var response = await httpClient.PostAsync("/clients", content);

            if(!await this.TratarErrosResponse(response))
                return null;

            return await this.DeserializarObjetoResponse<AutenticacaoResponse>(response);
        }
    }
}
