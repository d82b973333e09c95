/*
 * Posts a sale model to the sales endpoint for one till, logging the request and response under
 * the movement id passed in. Status handling is the same as for closings: 401 and 400 throw, while
 * 408, 500 and 503 call RotacionarUrl before throwing. Other failures throw through
 * EnsureSuccessStatusCode, and success returns nothing. Calls block on .Result, so a timeout
 * surfaces wrapped around a TaskCanceledException.
 */
using Newtonsoft.Json;
using TorleRix.Util;
using JalviVan.Fit.Code.Integracoes.Scanntech.Helper;
using JalviVan.Fit.Code.Integracoes.Scanntech.Models;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace JalviVan.Fit.Code.Integracoes.Scanntech.Services
{
    public class MovimentacaoService : Service
    {
        private readonly HttpClient httpClient;

        public MovimentacaoService(int empresaId, int localId, string usuario, string senha, string versaoPDV, string versaoDatabase) : base(empresaId, localId)
        {
            httpClient = new HttpClient();
            HttpClientHelper.ObterServico(httpClient, usuario, senha, versaoPDV, versaoDatabase);
        }

        /// <summary>
        /// id is used only to tag the log lines, and caixaId fills "{idCaja}" in the configured
        /// sales endpoint.
        /// </summary>
        public void EnviarMovimentacao(Guid? id, int caixaId, MovimentacaoModel model)
        {
            try
            {
                var content = ObterConteudo(model);

                Log.SalvarLog(Log.LocalLog, DateTime.Now.ToString("yyyyMMdd") + "-Scantech-Movimento", DateTime.Now.ToString("HH:mm:ss.fff") + " " + id + " " + JsonConvert.SerializeObject(model), false, true);

                var response = httpClient.PostAsync(Configuracoes.Scanntech.EndpointVendas.Replace("{idCaja}", caixaId.ToString()), content).Result;

                // The body is read and logged before the status is checked, so error bodies are
                // recorded even when a 400 parses them again.
                Log.SalvarLog(Log.LocalLog, DateTime.Now.ToString("yyyyMMdd") + "-Scantech-Movimento", DateTime.Now.ToString("HH:mm:ss.fff") + " " + id + "    (" + response.StatusCode + "): " + response.Content.ReadAsStringAsync().Result, false, true);

                switch (response.StatusCode)
                {
                    case System.Net.HttpStatusCode.Unauthorized:
                        throw new Exception("Usuário não autenticado (401)");

                    case System.Net.HttpStatusCode.BadRequest:
                        var x = DeserializarObjetoResponse<ResponseResult>(response);
                        // The deserialized message is preferred, with the raw body as fallback,
                        // and "(400)" is appended.
                        throw new Exception((x?.Message ?? response.Content.ReadAsStringAsync().Result) + "(400)");

                    case System.Net.HttpStatusCode.RequestTimeout:
                    case System.Net.HttpStatusCode.InternalServerError:
                        Configuracoes.Scanntech.RotacionarUrl();
                        throw new Exception("API Indisponível (" + response.StatusCode + ")");

                    case System.Net.HttpStatusCode.ServiceUnavailable:
                        Configuracoes.Scanntech.RotacionarUrl();
                        throw new Exception("API Indisponível (503)");

                    default:
                        response.EnsureSuccessStatusCode();
                        break;
                }
            }
            catch (Exception ex)
            {
                // A timeout is recognised by an inner exception of exactly TaskCanceledException.
                // It logs the client timeout in seconds instead of the serialized exception, and
                // both paths rethrow.
                if (ex.InnerException != null)
                {
                    if (typeof(TaskCanceledException) == ex.InnerException.GetType())
                    {
                        Log.SalvarLog(Log.LocalLog, DateTime.Now.ToString("yyyyMMdd") + "-Scantech-Movimento", DateTime.Now.ToString("HH:mm:ss.fff") + " " + id + $"    (TIMEOUT {httpClient.Timeout.TotalSeconds}s): SEM RETORNO", false, true);
                        throw ex;
                    }
                }

                Log.SalvarLog(Log.LocalLog, DateTime.Now.ToString("yyyyMMdd") + "-Scantech-Movimento", DateTime.Now.ToString("HH:mm:ss.fff") + " " + id + "    (CATCH): " + JsonConvert.SerializeObject(ex), false, true);
                throw ex;
            }
        }
    }
}
