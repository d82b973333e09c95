/*
 * Shared base for the integration services. ObterConteudo turns a model into UTF-8 JSON with
 * camel-cased names, and DeserializarObjetoResponse reads a body back with case-insensitive names.
 * TratarErrosResponse decides whether a response succeeded and appends each failure to Errors.
 * Errors lives as long as the service object, so ValidarProcessamento reports any failure since
 * construction, not only the last call.
 */
using JalviVan.Fit.Code.Integracoes.Yandeh.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace JalviVan.Fit.Code.Integracoes.Yandeh.Services
{
    public abstract class Service
    {
        /// <summary>
        /// Nothing in this class clears the list. ObterErros hands out this same list, so any
        /// change the caller makes to it shows here.
        /// </summary>
        protected List<string> Errors = new List<string>();

        protected StringContent ObterConteudo(object dado)
        {
            var opcoes = new JsonSerializerOptions
            {
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase
            };

            return new StringContent(JsonSerializer.Serialize(dado, opcoes), Encoding.UTF8, "application/json");
        }

        public String ObterJson(object dado)
        {
            // Null options mean default settings, so names keep their declared casing. This text
            // therefore differs from what ObterConteudo sends, for example Sku here versus sku
            // there.
            return JsonSerializer.Serialize(dado, (JsonSerializerOptions)null);
        }


        protected async Task<T> DeserializarObjetoResponse<T>(HttpResponseMessage responseMessage)
        {
            var options = new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true
            };

            return JsonSerializer.Deserialize<T>(await responseMessage.Content.ReadAsStringAsync(), options);
        }

        /// <summary>
        /// Expects an error body with a message field. An empty, non-JSON or null body falls
        /// back to the reason phrase.
        /// </summary>
        private async Task TratarErro(HttpResponseMessage response)
        {
            ResponseResult result = null;
            try
            {
                result = await this.DeserializarObjetoResponse<ResponseResult>(response);
            }
            catch (JsonException)
            {
            }

            // For example, a 400 response with body {"message":"invalid sku"} records "StatusCode:
            // 400. Motivo: invalid sku". Only JsonException is caught above, so a failure while
            // reading the content still propagates.
            Errors.Add($"StatusCode: {(int)response.StatusCode}. Motivo: {result?.Message ?? response.ReasonPhrase}");
        }

        /// <summary>
        /// Returns false for 401, 400, 405 and 500. Other failing statuses record the error
        /// and also return false.
        /// </summary>
        protected async Task<bool> TratarErrosResponse(HttpResponseMessage response)
        {
            switch ((int)response.StatusCode)
            {
                case 401:
                    this.AdicionarErro($"StatusCode: {(int)response.StatusCode}. Motivo: Usuário não autenticado");
                    return false;
                case 400:
                case 405:
                case 500:
                    await this.TratarErro(response);
                    return false;
                default:
                    try
                    {
                        // A 2xx status passes and returns true. A status such as 404 makes this
                        // throw HttpRequestException, and that exception's message becomes the
                        // recorded error.
                        response.EnsureSuccessStatusCode();
                    }
                    catch (Exception e)
                    {
                        Errors.Add(e.Message);
                        return false;
                    }
                    return true;
            }
        }

        protected void AdicionarErro(string erro)
        {
            Errors.Add(erro);
        }

        public bool ValidarProcessamento()
        {
            return !Errors.Any();
        }

        public List<string> ObterErros()
        {
            return Errors;
        }

    }
}
