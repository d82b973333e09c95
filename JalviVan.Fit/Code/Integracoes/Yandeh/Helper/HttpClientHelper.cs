/*
 * Extension that sets BaseAddress and, when given, a raw Authorization header, then returns the
 * same client so calls can chain.
 */
using System;
using System.Net.Http;

namespace JalviVan.Fit.Code.Integracoes.Yandeh.Helper;

public static class HttpClientHelper
{
    public static HttpClient ObterServico(this HttpClient httpClient, string baseUrl, string apiKey="")
    {
        // HttpClient rejects changing BaseAddress once it has sent a request, so call this before
        // first use.
        httpClient.BaseAddress = new Uri(baseUrl);
        if (!string.IsNullOrEmpty(apiKey))
                httpClient.DefaultRequestHeaders.Add("Authorization", apiKey);
        return httpClient;
    }
}
