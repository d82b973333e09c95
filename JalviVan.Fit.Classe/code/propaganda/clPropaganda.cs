/*
 * Fetches advertisements for a company and records read confirmations through a JSON web API. Each
 * Propaganda call builds a Comunicacao from its stored base URL plus a fixed endpoint. Each verb
 * on Comunicacao first polls for a network, returning null if none appears, and otherwise sends a
 * blocking request with a JSON Accept header. Replies are a clRetorno envelope whose response
 * field holds the payload, which is deserialized a second time into the target type. A null reply
 * is turned into RequestTimeout with no envelope.
 */
using Microsoft.VisualBasic.Devices;
using Newtonsoft.Json;
using JalviVan.Fit.Classe.code.propaganda.model;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;

namespace JalviVan.Fit.Classe.code.propaganda
{
    /// <summary>
    /// Client for the advertisement API: fetches ads and records that they were read.
    /// </summary>
    public class clPropaganda
    {
        public class Propaganda
        {
            /// <summary>
            /// The base URL is joined to endpoints by plain concatenation, and every endpoint here
            /// starts with a slash, so the base should not end with one.
            /// </summary>
            private string urlApi = string.Empty;

            public Propaganda(string xUrlApi)
            {
                this.urlApi = xUrlApi;
            }

            /// <summary>
            /// Returns the ads, the API envelope and the HTTP status; RequestTimeout with no
            /// envelope means no network was found.
            /// </summary>
            public (List<clHtml>, clRetorno, HttpStatusCode) BuscarPropaganda(string Cnpj)
            {
                // The whole query is built here, so Get is called with an empty suffix and the
                // request goes to exactly this address.
                Comunicacao comunicacao = new Comunicacao(urlApi, $"/api/Anuncio/Cliente?Cnpj={Cnpj}&Local=0,1");

                var resposta = comunicacao.Get("");

                // Comunicacao returns null only when the network check fails; an HTTP timeout
                // throws through Result instead of arriving here.
                if (resposta == null)
                    return (new List<clHtml>(), null, HttpStatusCode.RequestTimeout);

                if (resposta.IsSuccessStatusCode)
                {
                    // Result blocks the calling thread until the whole body has been read.
                    clRetorno json = JsonConvert.DeserializeObject<clRetorno>(resposta.Content.ReadAsStringAsync().Result);

                    // The ads are the envelope's response field, serialized again and read as a
                    // list.
                    return (JsonConvert.DeserializeObject<List<clHtml>>(json.response.ToString()), json, resposta.StatusCode);
                }
                else
                {
                    // The error body is expected to be the same envelope; a body that is not JSON
                    // makes DeserializeObject throw. This branch returns a null list, while the
                    // no-network branch returns an empty one, so callers must handle both.
                    clRetorno clretorno = JsonConvert.DeserializeObject<clRetorno>(resposta.Content.ReadAsStringAsync().Result);
                    return (null, clretorno, resposta.StatusCode);
                }
            }

            /// <summary>
            /// Records a read confirmation: an empty Id creates a new one (POST), otherwise that Id
            /// is updated (PUT).
            /// </summary>
            public (clAnuncioResposta, clRetorno, HttpStatusCode) ConfirmarLeitura(clAnuncioResposta Chekin)
            {
                // A null argument is answered locally with BadRequest, and no request is sent.
                if (Chekin == null)
                {
                    return (null, new clRetorno()
                    {
                        RetTexto = "Objeto esta nulo"
                    }, HttpStatusCode.BadRequest);
                }

                // The insert time is always set here, overwriting any value the caller passed.
                Chekin.Sys_dInsert = DateTime.Now;
                
                Comunicacao comunicacao = new Comunicacao(urlApi, "/api/Respostas");

                HttpResponseMessage retWebService;

                // Example: an Id of Guid.Empty POSTs to "/api/Respostas", while a set Id G PUTs to
                // "/api/Respostas/G".
                if (Chekin.Id == Guid.Empty)
                { retWebService = comunicacao.Post("", Chekin); }
                else
                { retWebService = comunicacao.Put("/" + Chekin.Id.ToString(), Chekin); }

                // Here the no-network case returns an empty object rather than null, unlike the
                // error branch below.
                if (retWebService == null)
                    return (new clAnuncioResposta(), null, HttpStatusCode.RequestTimeout);

                if (retWebService.IsSuccessStatusCode)
                {
                    clRetorno leituraWS = JsonConvert.DeserializeObject<clRetorno>(retWebService.Content.ReadAsStringAsync().Result);
                    // Chekin itself is not updated from the reply, so callers should use the
                    // returned object to see what the server stored.
                    return (JsonConvert.DeserializeObject<clAnuncioResposta>(leituraWS.response.ToString()), leituraWS, retWebService.StatusCode);
                }
                else
                {
                    clRetorno clretorno = JsonConvert.DeserializeObject<clRetorno>(retWebService.Content.ReadAsStringAsync().Result);
                    return (null, clretorno, retWebService.StatusCode);
                }
            }
        }
    }

    /// <summary>
    /// Blocking HTTP helper. Every verb first waits for a network and returns null if none is
    /// found.
    /// </summary>
    public sealed class Comunicacao
    {
        string xUrl;
        public Comunicacao(string urlApi, string endPoint)
        {
            // The endpoint is joined once here. Get and Put then append their urlParameters to
            // this address, while Post and Delete pass theirs as a relative URI.
            xUrl = urlApi + endPoint;
        }
        public HttpResponseMessage Get(string urlParameters)
        {
            {
                // Polls the network up to 7 times, 10 ms apart, giving up after roughly 70 ms.
                int xTentativas = 0;
                do
                {
                    Network network = new Network();
                    if (network.IsAvailable)
                        break;
                    xTentativas++;
                    Thread.Sleep(10);
                }
                while (xTentativas < 7);

                // The counter reaches 7 only when all seven checks failed; an available network
                // breaks out with a smaller count.
                if (xTentativas >= 7)
                {
                    return null;
                }
            }

            // A new client is built for each call, so the headers set below apply only to this
            // request.
            HttpClient client = new HttpClient();

            // The full address goes into BaseAddress, and the request below uses an empty relative
            // URI, so it targets that address itself.
            client.BaseAddress = new Uri(xUrl + urlParameters);
            // Three-second timeout; a timeout surfaces as an exception through Result.
            client.Timeout = new TimeSpan(0, 0, 3);
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            // Every request sends the web service password in the "pass" header.
            client.DefaultRequestHeaders.Add("pass", TorleRix.Util.clPropriedades.Registro_SenhaWS("", -1));

            return client.GetAsync("").Result;
        }

        public HttpResponseMessage Post(string urlParameters, Object xObject)
        {
            {
                int xTentativas = 0;
                // This is the same network wait as in Get, returning null after seven failed
                // checks.
                do
                {
                    Network network = new Network();
                    if (network.IsAvailable)
                        break;
                    xTentativas++;
                    Thread.Sleep(10);
                }
                while (xTentativas < 7);

                if (xTentativas >= 7)
                {
                    return null;
                }
            }
            HttpClient client = new HttpClient();

            // Only the joined address is the base here; Propaganda passes an empty string, so its
            // POST goes to that address.
            client.BaseAddress = new Uri(this.xUrl);
            client.Timeout = new TimeSpan(0, 0, 3);
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            client.DefaultRequestHeaders.Add("pass", TorleRix.Util.clPropriedades.Registro_SenhaWS("", -1));

            // The body is the object serialized with default Json.NET settings, sent as UTF-8
            // JSON.
            HttpContent content = new StringContent(JsonConvert.SerializeObject(xObject), Encoding.UTF8, "application/json");
            // urlParameters is resolved relative to the base address.
            return client.PostAsync(urlParameters, content).Result;

        }

        public HttpResponseMessage Put(string urlParameters, Object xObject)
        {
            {
                // This is the same network wait as the other verbs.
                int xTentativas = 0;
                do
                {
                    Network network = new Network();
                    if (network.IsAvailable)
                        break;
                    xTentativas++;
                    Thread.Sleep(10);
                }
                while (xTentativas < 7);

                if (xTentativas >= 7)
                {
                    return null;
                }
            }

            HttpClient client = new HttpClient();

            // For ConfirmarLeitura this appends "/" plus the Id, giving "/api/Respostas/G" when G
            // is the record's Id.
            client.BaseAddress = new Uri(this.xUrl + urlParameters);
            client.Timeout = new TimeSpan(0, 0, 3);
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            client.DefaultRequestHeaders.Add("pass", TorleRix.Util.clPropriedades.Registro_SenhaWS("", -1));

            HttpContent content = new StringContent(JsonConvert.SerializeObject(xObject), Encoding.UTF8, "application/json");
            // An empty relative URI sends the PUT to the BaseAddress built above.
            return client.PutAsync("", content).Result;
        }

        public HttpResponseMessage Delete(string urlParameters)
        {
            {
                // This is the same network wait as the other verbs.
                int xTentativas = 0;
                do
                {
                    Network network = new Network();
                    if (network.IsAvailable)
                        break;
                    xTentativas++;
                    Thread.Sleep(10);
                }
                while (xTentativas < 7);

                if (xTentativas >= 7)
                {
                    return null;
                }
            }
            HttpClient client = new HttpClient();
            // Unlike the other verbs, DELETE sets no timeout, so it uses the HttpClient default.
            client.BaseAddress = new Uri(this.xUrl);
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            client.DefaultRequestHeaders.Add("pass", TorleRix.Util.clPropriedades.Registro_SenhaWS("", -1));

            // urlParameters is resolved relative to the base, as in Post.
            return client.DeleteAsync(urlParameters).Result;
        }
    }
}
