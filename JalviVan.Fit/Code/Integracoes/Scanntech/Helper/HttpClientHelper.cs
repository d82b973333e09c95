/*
 * Extension that prepares an HttpClient for the Scanntech service. It sets the base address from
 * configuration, a timeout, HTTP Basic credentials and two version headers, then returns the same
 * client for chaining.
 */
using System;
using System.Net.Http.Headers;
using System.Text;
using JalviVan.Fit.Code.Integracoes.Scanntech;

namespace JalviVan.Fit.Code.Integracoes.Scanntech.Helper
{
    public static class HttpClientHelper
    {
        public static System.Net.Http.HttpClient ObterServico(this System.Net.Http.HttpClient httpClient, string usuario, string senha, string versaoPDV, string versaoDatabase)
        {
            // Call this once on a fresh client before any request. HttpClient rejects BaseAddress
            // and Timeout changes after its first send, and a second call would add the version
            // headers again.
            httpClient.BaseAddress = new Uri(Configuracoes.Scanntech.BaseUrl);
            httpClient.Timeout = new TimeSpan(0, 0, 10);
            // Basic credentials are "usuario:senha" encoded as ASCII bytes, then base64.
            httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.ASCII.GetBytes(usuario + ":" + senha)));
            httpClient.DefaultRequestHeaders.Add("backend-version", versaoDatabase);
            httpClient.DefaultRequestHeaders.Add("pdv-version", versaoPDV);
            return httpClient;

        }
    }
}
