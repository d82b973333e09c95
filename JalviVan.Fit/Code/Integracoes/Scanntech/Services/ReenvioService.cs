/*
 * Queries the two resend-request endpoints, one for sales movements and one for daily closings,
 * each answering with a list of day-and-till requests. Both calls block on the response, log the
 * request and body, and return null when status handling rejects it. Callers check
 * ValidarProcessamento afterwards.
 */
using TorleRix.Util;
using JalviVan.Fit.Code.Integracoes.Scanntech.Helper;
using JalviVan.Fit.Code.Integracoes.Scanntech.Models;
using System.Collections.Generic;
using System.Net.Http;

namespace JalviVan.Fit.Code.Integracoes.Scanntech.Services
{
    public class ReenvioService : Service
    {
        private readonly HttpClient httpClient;

        public ReenvioService(int empresaId, int localId, string usuario, string senha, string versaoPDV, string versaoDatabase)
            : base(empresaId, localId)
        {
            httpClient = new HttpClient();
            HttpClientHelper.ObterServico(httpClient, usuario, senha, versaoPDV, versaoDatabase);
        }

        public List<ReenvioModel> ObterMovimentos()
        {
            Log.SalvarLogDia("-Scanntech", $"ObterMovimentos-Envio: {{}}");
            // The endpoint already carries the store and local ids, so no query string is added.
            var response = httpClient.GetAsync($"{Configuracoes.Scanntech.EndpointReenvioMovimentos}").Result;
            Log.SalvarLogDia("-Scanntech", $"ObterMovimentos-Retorno ({response.StatusCode}): {response.Content.ReadAsStringAsync().Result}");
            if (!TratarErrosResponse(response)) return null;

            // Expects a JSON array; a body of any other shape makes the deserializer throw to the
            // caller.
            return DeserializarObjetoResponse<List<ReenvioModel>>(response);
        }

        public List<ReenvioModel> ObterFechamentos()
        {
            Log.SalvarLogDia("-Scanntech", $"ObterFechamentos-Envio: {{}}");
            var response = httpClient.GetAsync($"{Configuracoes.Scanntech.EndpointReenvioFechamentos}").Result;
            Log.SalvarLogDia("-Scanntech", $"ObterFechamentos-Retorno ({response.StatusCode}): {response.Content.ReadAsStringAsync().Result}");
            if (!TratarErrosResponse(response)) return null;

            return DeserializarObjetoResponse<List<ReenvioModel>>(response);
        }
    }
}
