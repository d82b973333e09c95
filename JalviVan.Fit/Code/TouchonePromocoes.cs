/*
 * Sends a sale's promotion data to a remote promotions API to process it, finalize it, or cancel
 * it by movement id. Each public method builds its own HttpClient and prepares it through
 * InitializeHttpClient, which sets base URL, timeout and a bearer token kept in a static field
 * shared by every instance. On a 401 response with retentar true, a method regenerates the token
 * and calls itself once with retentar false, so there is at most one retry. Processing and
 * finalizing throw on other failures, while cancelling returns false.
 */
using Newtonsoft.Json;
using SeltaTix.Shared.Util;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Classe.code.touchone;
using JalviVan.Fit.Classe.code.touchone.promocoes.Models;

namespace JalviVan.Fit.Code
{
    public class TouchonePromocoes
    {
        /// <summary>
        /// Bearer token shared across all instances and calls; empty means InitializeHttpClient
        /// must fetch one, and a 401 replaces it.
        /// </summary>
        static string tokenAtual = string.Empty;
        static Guid empresaId = Guid.Empty;

        internal struct Endpoints
        {
            public struct Post
            {
                public static string ProcessarPromocao() => "/api/v2/promocao/processamento";
                public static string FinalizarProcessamento() => "/api/v2/promocao/finalizar-venda";
                /// <summary>
                /// The movement id goes into the path, so a null id formats as empty and yields
                /// "api/v2/promocao/".
                /// </summary>
                public static string CancelarProcessamento(Guid? MovimentacaoId) => $"api/v2/promocao/{MovimentacaoId}";
            }
        }

        public async Task<bool> CancelarProcessamento(Guid? MovimentacaoId, bool retentar = true)
        {
            try
            {
                HttpClientHandler hch = new HttpClientHandler();
                using (var cli = new HttpClient(hch))
                {
                    await InitializeHttpClient(cli, Configuracoes.UrlAPIPromocoes);
                    ComunicacoHelper.Registro_InserirHeader(cli, "Content-Length", Encoding.UTF8.GetByteCount(JsonConvert.SerializeObject(MovimentacaoId)).ToString());
                    using (var ret = await cli.DeleteAsync(TouchonePromocoes.Endpoints.Post.CancelarProcessamento(MovimentacaoId)).ConfigureAwait(false))
                    {

                        // `&` evaluates both sides; the retry happens only while retentar is true,
                        // so a second 401 falls through to the success check and returns false.
                        if (ret.StatusCode == System.Net.HttpStatusCode.Unauthorized & retentar)
                        {
                            // Passes true to GerarToken, whereas InitializeHttpClient passes
                            // false, so the token that was just rejected is not simply reused.
                            tokenAtual = await clTokenTouchone.GerarToken(retentar);
                            return await CancelarProcessamento(MovimentacaoId, retentar: false);
                        }

                        // Any non-success status other than a retried 401 becomes false instead of
                        // an exception; transport errors still propagate through the rethrow.
                        if (!ret.IsSuccessStatusCode)
                        {
                            return false;
                        }

                        return true;


                    }

                }
            }
            catch (Exception ex)
            {
                throw;
            }

        }

        public async Task<List<MovProdTouchone>> ProcessarPromocao(clTouchonePromocoes xRequest, bool retentar = true)
        {
            HttpClientHandler hch = new HttpClientHandler();
            using (var cli = new HttpClient(hch))
            {
                await InitializeHttpClient(cli, Configuracoes.UrlAPIPromocoes);
                ComunicacoHelper.Registro_InserirHeader(cli, "Content-Length", Encoding.UTF8.GetByteCount(JsonConvert.SerializeObject(xRequest)).ToString());
                string jsonRequest = JsonConvert.SerializeObject(xRequest);
                // The JSON body is sent as UTF-8 with media type "text/json".
                StringContent content = new StringContent(jsonRequest, Encoding.UTF8, "text/json");

                using (var ret = await cli.PostAsync(TouchonePromocoes.Endpoints.Post.ProcessarPromocao(), content).ConfigureAwait(false))
                {

                    // Same single retry as in cancelling; the recursive call's result is returned
                    // directly, so this response is never read.
                    if (ret.StatusCode == System.Net.HttpStatusCode.Unauthorized & retentar)
                    {
                        tokenAtual = await clTokenTouchone.GerarToken(retentar);
                        return await ProcessarPromocao(xRequest, retentar: false);

                    }

                    clPDV xpdv = new clPDV { StringConexao = Configuracoes.StringConexao };
                    // Without a success status the body is not read and a generic exception is
                    // thrown, so callers get no list.
                    if (!ret.IsSuccessStatusCode)
                        throw new Exception("Não foi possivel finalizar a promoção");

                    var response = await ret.Content.ReadAsStringAsync();

                    // The response body is expected to be a JSON array of product movements.
                    return JsonConvert.DeserializeObject<List<MovProdTouchone>>(response);


                }

            }
        }

        public async Task FinalizarProcessamento(clTouchonePromocoes xRequest, bool retentar = true)
        {
            try
            {

                HttpClientHandler hch = new HttpClientHandler();
                using (var cli = new HttpClient(hch))
                {
                    await InitializeHttpClient(cli, Configuracoes.UrlAPIPromocoes);
                    ComunicacoHelper.Registro_InserirHeader(cli, "Content-Length", Encoding.UTF8.GetByteCount(JsonConvert.SerializeObject(xRequest)).ToString());
                    string jsonRequest = JsonConvert.SerializeObject(xRequest);
                    StringContent content = new StringContent(jsonRequest, Encoding.UTF8, "text/json");
                    using (var ret = await cli.PostAsync(TouchonePromocoes.Endpoints.Post.FinalizarProcessamento(), content).ConfigureAwait(false))
                    {

                        if (ret.StatusCode == System.Net.HttpStatusCode.Unauthorized & retentar)
                        {
                            tokenAtual = await clTokenTouchone.GerarToken(retentar);
                            // Returns after the retry so the rejected first response is not
                            // checked; a failure in the retry throws from the inner call.
                            await FinalizarProcessamento(xRequest, retentar: false);
                            return;
                        }

                        clPDV xpdv = new clPDV { StringConexao = Configuracoes.StringConexao };
                        if (!ret.IsSuccessStatusCode)
                            throw new Exception("Não foi possivel finalizar a promoção");
                    }

                }
            }
            catch (Exception ex)
            {

                throw;
            }
        }

        /// <summary>
        /// Must run before any per-request headers are added, because it clears every default
        /// header first.
        /// </summary>
        private static async Task<HttpClient> InitializeHttpClient(HttpClient cli, string urlBase)
        {
            cli.DefaultRequestHeaders.Clear();
            cli.DefaultRequestHeaders.ConnectionClose = true;
            cli.BaseAddress = new Uri(urlBase);
            // 0 hours, 1 minute, 30 seconds gives a 90-second timeout per request.
            cli.Timeout = new TimeSpan(0, 1, 30);
            // A token is fetched only when none is cached, so most calls reuse the shared token
            // until a 401 forces regeneration.
            if (string.IsNullOrWhiteSpace(tokenAtual))
                tokenAtual = await clTokenTouchone.GerarToken(xGerarTokenNovo: false);
            cli.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", tokenAtual);
            return cli;
        }

    }
}
