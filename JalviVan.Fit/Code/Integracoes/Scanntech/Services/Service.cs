/*
 * Base for the HTTP services: it serializes request objects as camel-case JSON, reads response
 * bodies case-insensitively, and turns bad status codes into messages in one error list shared by
 * every call on the instance. Callers run TratarErrosResponse right after each request, then
 * ValidarProcessamento and ObterErros. Nothing here clears the list, so errors pile up across
 * calls.
 */
using JalviVan.Fit.Code.Integracoes.Scanntech.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace JalviVan.Fit.Code.Integracoes.Scanntech.Services
{
    public abstract class Service
    {
        public int EmpresaId { get; private set; }
        public int LocalId { get; private set; }

        /// <summary>
        /// ObterErros hands out this same list rather than a copy.
        /// </summary>
        protected List<string> Errors = new List<string>();

        public Service(int empresaId, int localId)
        {
            EmpresaId = empresaId;
            LocalId = localId;
        }

        /// <summary>
        /// Camel case sends Numero as "numero"; ObterJson gives the same text without the content
        /// wrapper.
        /// </summary>
        protected StringContent ObterConteudo(object dado)
        {
            var jsonOptions = new JsonSerializerOptions
            {
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase
            };
            return new StringContent(JsonSerializer.Serialize(dado, jsonOptions), Encoding.UTF8, "application/json");
        }
        public string ObterJson(object dado)
        {
            var jsonOptions = new JsonSerializerOptions
            {
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase
            };
            return JsonSerializer.Serialize(dado, jsonOptions);
        }

        /// <summary>
        /// Blocks on reading the body; property names match regardless of case, so "total" fills
        /// Total.
        /// </summary>
        protected T DeserializarObjetoResponse<T>(HttpResponseMessage responseMessage)
        {
            var jsonOptions = new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true
            };
            return JsonSerializer.Deserialize<T>(responseMessage.Content.ReadAsStringAsync().Result, jsonOptions);
        }

        /// <summary>
        /// Expects the error body to be a ResponseResult; an empty, non-JSON or null body falls
        /// back to the reason phrase.
        /// </summary>
        private void TratarErro(HttpResponseMessage response)
        {
            ResponseResult content = null;
            try
            {
                content = DeserializarObjetoResponse<ResponseResult>(response);
            }
            catch (JsonException)
            {
            }
            Errors.Add($"StatusCode: {(int)response.StatusCode}. Motivo: {content?.Message ?? response.ReasonPhrase}");
        }

        /// <summary>
        /// Returns false only for 400, 401, 408, 500 and 503. Any other status returns true, with
        /// EnsureSuccessStatusCode's message recorded as an error when the status is not 2xx, so
        /// callers still deserialize such bodies and must check ValidarProcessamento.
        /// </summary>
        protected bool TratarErrosResponse(HttpResponseMessage response)
        {
            switch ((int)response.StatusCode)
            {
                case 401:
                    AdicionarErro($"StatusCode: {(int)response.StatusCode}. Motivo: Usuário não autenticado");
                    return false;
                case 400:
                    TratarErro(response);
                    return false;
                case 408:
                // Timeouts and server errors also switch the configured base URL to a random host;
                // this request is not repeated.
                case 500:
                    TratarErro(response);
                    Configuracoes.Scanntech.RotacionarUrl();
                    return false;
                case 503:
                    AdicionarErro($"StatusCode: {(int)response.StatusCode}. Motivo: Serviço indisponível");
                    Configuracoes.Scanntech.RotacionarUrl();
                    return false;
                default:
                    break;
            }
            try
            {
                response.EnsureSuccessStatusCode();
            }
            catch (Exception ex)
            {
                Errors.Add(ex.Message);
            }
            return true;
        }

        protected void AdicionarErro(string erro)
        {
            Errors.Add(erro);
        }

        /// <summary>
        /// True while no error has been recorded on this instance.
        /// </summary>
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
