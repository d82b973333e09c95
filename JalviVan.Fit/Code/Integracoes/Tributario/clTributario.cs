/*
 * Client for a tax-data API that looks up a product by EAN. The constructor builds its own
 * HttpClient bound to a base URL and asking for JSON. ConsultarEan then issues a blocking GET,
 * deserializes the envelope and returns its first product, or null.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using JalviVan.Fit.Code.Integracoes.Tributario.Models;

namespace JalviVan.Fit.Code.Integracoes.Tributario
{
    public class clTributario
    {
        public string Retorno { get; set; }
        private readonly HttpClient _httpClient;
        /// <summary>
        /// baseUrl must be an absolute URI, or new Uri throws here. It should end in "/", because
        /// otherwise HttpClient drops its last segment when it resolves the relative path below.
        /// </summary>
        public clTributario(string baseUrl)
        {
            _httpClient = new HttpClient
            {
                BaseAddress = new Uri(baseUrl)
            };

            _httpClient.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue("application/json"));
        }

        public ProdutosResponse ConsultarEan(string ean)
        {
            // The EAN is appended unescaped as the final path segment of a relative URL, which
            // resolves against BaseAddress.
            var url = $"api/integrador/consultar-ean/" + ean;
            
            try
            {
                // Blocks on the async call, so the calling thread waits for the whole response.
                var response = _httpClient.GetAsync(url).GetAwaiter().GetResult();
                // Throws on non-2xx. The catch below turns that into null, as it does network and
                // JSON errors.
                response.EnsureSuccessStatusCode();
                
                var json = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                var metadata = JsonSerializer.Deserialize<ConsultaEanResponse>(json);
                
                // Returns the first product or null. If "produtos" is missing, FirstOrDefault
                // throws on the null list and the catch yields null.
                return metadata?.Produtos.FirstOrDefault();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
