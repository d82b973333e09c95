/*
 * Posts a cash-closing model to the closing endpoint for one till and turns the HTTP status into
 * an outcome. The request and the response body are logged under one generated run id, which is
 * returned on success so the entries can be traced. A 401 or 400 throws at once, while 408, 500
 * and 503 call RotacionarUrl on the configuration before throwing. Any other failure code throws
 * through EnsureSuccessStatusCode. Every HTTP call blocks on .Result.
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
    public class FechamentoService : Service
    {
        private readonly HttpClient httpClient;

        /// <summary>
        /// Each service owns its own client, which is passed to HttpClientHelper.ObterServico with
        /// the credentials and version strings before any request. Its Timeout is the value
        /// reported in the timeout log.
        /// </summary>
        public FechamentoService(int empresaId, int localId, string usuario, string senha, string versaoPDV, string versaoDatabase) : base(empresaId, localId)
        {
            httpClient = new HttpClient();
            HttpClientHelper.ObterServico(httpClient, usuario, senha, versaoPDV, versaoDatabase);
        }

        public Guid EnviarFechamento(int caixaId, FechamentoModel model)
        {
            var idExecucao = Guid.NewGuid();
            try
            {
                var content = ObterConteudo(model);

                Log.SalvarLog(Log.LocalLog, DateTime.Now.ToString("yyyyMMdd") + "-Scantech-Fechamento", DateTime.Now.ToString("HH:mm:ss.fff") + " " + idExecucao + " " + JsonConvert.SerializeObject(model), false, true);

                // "{idCaja}" in the configured endpoint is replaced by the till id, so till 7
                // posts to the path containing "7".
                var response = httpClient.PostAsync(Configuracoes.Scanntech.EndpointFechamentos.Replace("{idCaja}", caixaId.ToString()), content).Result;

                Log.SalvarLog(Log.LocalLog, DateTime.Now.ToString("yyyyMMdd") + "-Scantech-Fechamento", DateTime.Now.ToString("HH:mm:ss.fff") + " " + idExecucao + "    (" + response.StatusCode + "): " + response.Content.ReadAsStringAsync().Result, false, true);

                switch (response.StatusCode)
                {
                    case System.Net.HttpStatusCode.Unauthorized:
                        throw new Exception("Usuário não autenticado (401)");

                    case System.Net.HttpStatusCode.BadRequest:
                        // For 400, the message deserialized from the response is preferred. If
                        // there is none, the raw body is used instead, and "(400)" is appended
                        // either way.
                        var x = DeserializarObjetoResponse<ResponseResult>(response);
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

                return idExecucao;
            }
            catch (Exception ex)
            {
                // Because .Result wraps failures, a timeout arrives as an exception whose inner
                // exception is exactly a TaskCanceledException. That case logs the timeout in
                // seconds instead of the serialized exception, and both paths rethrow.
                if (ex.InnerException != null)
                {
                    if (typeof(TaskCanceledException) == ex.InnerException.GetType())
                    {
                        Log.SalvarLog(Log.LocalLog, DateTime.Now.ToString("yyyyMMdd") + "-Scantech-Movimento", DateTime.Now.ToString("HH:mm:ss.fff") + " " + idExecucao + $"    (TIMEOUT {httpClient.Timeout.TotalSeconds}s): SEM RETORNO", false, true);
                        throw ex;
                    }
                }

                Log.SalvarLog(Log.LocalLog, DateTime.Now.ToString("yyyyMMdd") + "-Scantech-Movimento", DateTime.Now.ToString("HH:mm:ss.fff") + idExecucao + "    (CATCH): " + JsonConvert.SerializeObject(ex), false, true);
                throw ex;
            }
        }
    }
}
