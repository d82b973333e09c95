/*
 * Gets a ViaPresente print template from the licensing API and keeps it as a text file in
 * Funcoes.CurrentDirectory, used as a one-day cache. Registro_RetornaModeloViaPresente returns the
 * cached text while the file is under a day old. Otherwise it calls the API with the store
 * document, rewrites the file and returns the new text, and on failure it logs and falls back to
 * any cached text. RetNumero and RetTexto report the outcome of the last call.
 */
using Newtonsoft.Json;
using TorleRix.Util;
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;

namespace JalviVan.Fit.Code
{
    public class clLicenciamento
    {
        /// <summary>
        /// Fixed parameter id placed at the end of the request path after "/parametro/".
        /// </summary>
        private const string IdParametroViaPresente = "bb58275d-c134-41ba-800d-8b2490620c07";
        private const string NomeArquivoViaPresente = "impressaoViaPresenteCustomizado.txt";

        public int RetNumero { get; private set; }
        public string RetTexto { get; private set; }

        public string Registro_RetornaModeloViaPresente(bool xForcarAtualizacao = false)
        {
            // Reset first so a result left by an earlier failed call does not carry over.
            RetNumero = 0;
            RetTexto = string.Empty;

            string caminhoArquivo = Path.Combine(Funcoes.CurrentDirectory, NomeArquivoViaPresente);
            string modeloCache = Registro_LerCache(caminhoArquivo);

            // The cache is returned only when the call is not forced, the text is not blank and
            // the file is under a day old; otherwise the API is tried, and the cache text is kept
            // for fallback.
            if (!xForcarAtualizacao &&
                !string.IsNullOrWhiteSpace(modeloCache) &&
                Registro_CacheValido(caminhoArquivo))
            {
                return modeloCache;
            }

            try
            {
                // Trailing slashes are trimmed so the base URL joins the fixed path with a single
                // slash.
                string apiLicenciamento =
                    (Configuracoes.UrlAPILicenciamento ?? string.Empty).TrimEnd('/');

                string documentoLoja = Converte.ToAlphaNumericString(
                    Configuracoes.Loja_Doc ?? string.Empty);

                if (string.IsNullOrWhiteSpace(apiLicenciamento))
                    throw new Exception("A URL da API de licenciamento não foi configurada.");

                if (string.IsNullOrWhiteSpace(documentoLoja))
                    throw new Exception("O documento da loja não foi configurado.");

                string url = apiLicenciamento +
                             "/api/v2/pessoa-cpf-cnpj/" +
                             documentoLoja +
                             "/parametro/" + IdParametroViaPresente;

                using (HttpClient httpClient = new HttpClient())
                {
                    // Five-second timeout; the request is waited on synchronously, so the calling
                    // thread blocks until the reply arrives or the timeout expires.
                    httpClient.Timeout = TimeSpan.FromSeconds(5);

                    httpClient.DefaultRequestHeaders.Accept.Clear();
                    httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("text/plain"));

                    var response = httpClient.GetAsync(url).GetAwaiter().GetResult();

                    if (!response.IsSuccessStatusCode)
                    {
                        throw new Exception("A API retornou HTTP " + ((int)response.StatusCode) + ".");
                    }

                    string jsonRetorno = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

                    ParametroLicenciamentoResponse retorno =
                        JsonConvert.DeserializeObject<ParametroLicenciamentoResponse>(jsonRetorno);

                    // A reply whose valor is missing or blank counts as a failure and goes to the
                    // catch, which may still return the cache.
                    if (string.IsNullOrWhiteSpace(retorno?.Valor))
                        throw new Exception("O parâmetro não possui um modelo de impressão.");

                    // Writing the file also resets its last write time, which restarts the one-day
                    // window.
                    File.WriteAllText(caminhoArquivo, retorno.Valor);

                    return retorno.Valor;
                }
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;

                Log.SalvarLog(
                    "ViaPresente",
                    "Falha ao obter modelo no licenciamento: " + ex.Message);

                // Any cached text, even one over a day old or bypassed by xForcarAtualizacao, is
                // returned with RetNumero reset to 0, so only the log records the failure.
                if (!string.IsNullOrWhiteSpace(modeloCache))
                {
                    RetNumero = 0;
                    RetTexto = string.Empty;
                    return modeloCache;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Deleting the file makes the next call go to the API; RetNumero and RetTexto are set only
        /// on a deletion error, never reset here.
        /// </summary>
        public void Registro_LimparCacheViaPresente()
        {
            try
            {
                string caminhoArquivo = Path.Combine(Funcoes.CurrentDirectory, NomeArquivoViaPresente);

                if (File.Exists(caminhoArquivo))
                    File.Delete(caminhoArquivo);
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
            }
        }

        private string Registro_LerCache(string xCaminhoArquivo)
        {
            try
            {
                return File.Exists(xCaminhoArquivo)
                    ? File.ReadAllText(xCaminhoArquivo)
                    : string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        private bool Registro_CacheValido(string xCaminhoArquivo)
        {
            try
            {
                // Valid while the last write time plus one day is later than now, both in local
                // time; a file written at 10:00 stays valid until 10:00 the next day.
                return File.Exists(xCaminhoArquivo) &&
                       File.GetLastWriteTime(xCaminhoArquivo).AddDays(1) > DateTime.Now;
            }
            catch
            {
                return false;
            }
        }

        private class ParametroLicenciamentoResponse
        {
            [JsonProperty("valor")]
            public string Valor { get; set; }
        }
    }
}
