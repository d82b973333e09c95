/*
 * Fetches the promotions in a given state, logging the request and the raw response under
 * "-Scanntech". It returns the paged result, or null when status handling rejects the response,
 * and errors gather in the base class.
 */
using TorleRix.Util;
using JalviVan.Fit.Code.Integracoes.Scanntech.Helper;
using JalviVan.Fit.Code.Integracoes.Scanntech.Models;
using System.Net.Http;

namespace JalviVan.Fit.Code.Integracoes.Scanntech.Services
{
    public class PromocaoService : Service
    {
        private readonly HttpClient httpClient;

        public PromocaoService(int empresaId, int localId, string usuario, string senha, string versaoPDV, string versaoDatabase)
            : base(empresaId, localId)
        {
            httpClient = new HttpClient();
            // The client receives the credentials and the app and database versions from
            // HttpClientHelper before any request is made.
            HttpClientHelper.ObterServico(httpClient, usuario, senha, versaoPDV, versaoDatabase);
        }

        public PagedResult<PromocaoModel> ObterPromocoes(TpEstadoPromocao estado)
        {
            Log.SalvarLogDia("-Scanntech", $"Envio-PromocaoService: {{ Estado: {estado.ToString()}}}");
            // Blocks on Result; the state's enum name becomes the query value.
            var response = httpClient.GetAsync($"{Configuracoes.Scanntech.EndpointPromocoes}?estado={estado}").Result;
            Log.SalvarLogDia("-Scanntech", $"Retorno-PromocaoService ({response.StatusCode}): {response.Content.ReadAsStringAsync().Result}");
            if (!TratarErrosResponse(response)) return null;

            return DeserializarObjetoResponse<PagedResult<PromocaoModel>>(response);
        }
    }
}
