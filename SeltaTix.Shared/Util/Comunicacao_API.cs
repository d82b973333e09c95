/*
 * Sends GET, POST, PUT, PATCH and DELETE requests through HttpClient and returns the same six-part
 * tuple for every call. ComunicacaoApi builds each client with a base address, a two-minute
 * timeout and a JSON Accept header, and sets process-wide TLS and certificate-callback settings
 * while doing so. Each public verb in ComunicacoHelper first turns its input into content: JSON
 * through Registro_Serialize and Registro_GerarContent, or form fields through
 * Registro_Gerar_Form_Urlencoded. It then passes that content to a private send method and hands
 * the response to Registro_RetornaResultado or its async twin for parsing. Failures in the helper
 * are rethrown as ComunicacaoException with the inner exception attached, while ComunicacaoApi's
 * own methods throw ApplicationException.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using System.Collections.Generic;
using SeltaTix.Shared.Util.Exceptions;
using Newtonsoft.Json;

namespace SeltaTix.Shared.Util
{
    /// <summary>
    /// Holds the base address for the clients it builds; each call to Registro_GerarHttpCliente
    /// returns a new client.
    /// </summary>
    public class ComunicacaoApi
    {
        /// <summary>
        /// The base address given to every client this instance creates. It is set once in the
        /// constructor and never changed afterwards.
        /// </summary>
        private readonly Uri ApiUrl;

        /// <summary>
        /// The value is stored without any check, so a null here produces clients that have no
        /// BaseAddress.
        /// </summary>
        public ComunicacaoApi(Uri ApiUrl) => this.ApiUrl = ApiUrl;

        /// <summary>
        /// Each call sets the global protocol mask again and returns an independent HttpClient.
        /// Nothing here keeps a reference to it, so the caller owns the client and its disposal.
        /// </summary>
        public HttpClient Registro_GerarHttpCliente()
        {
            try
            {
                // ServicePointManager is process-wide, so this protocol set applies to every
                // connection in the application, not just this client.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                // Handlers are added with +=, so each call adds another copy of the same delegate
                // to the process-wide callback.
                ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(AllwaysGoodCertificate);

                // Requests are relative to ApiUrl and are cancelled after two minutes.
                var httpClient = new HttpClient { BaseAddress = ApiUrl, Timeout = TimeSpan.FromMinutes(2) };
                // Asks the server for JSON on every request from this client. The helper's result
                // methods parse reply bodies as JSON whatever this header says.
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                return httpClient;
            }
            catch (Exception ex)
            {
                // Only the inner message is kept in the new exception. The original exception and
                // its stack trace are not attached.
                throw new ApplicationException($"Ocorreu um problema ao Gerar Cliente de Comunicacao, Detalhe {ex.Message}");
            }
        }

        /// <summary>
        /// Header names and values are validated here, unlike the helper's Registro_InserirHeader;
        /// an invalid header throws ApplicationException.
        /// </summary>
        public bool Registro_InserirHeader(ref HttpClient HttpCliente, string Name, string Value)
        {
            // ref is not needed to add headers, because the client is changed in place. This
            // method never reassigns the caller's variable.
            try
            {
                HttpCliente.DefaultRequestHeaders.Add(Name, Value);
                // The only value this method returns is true. Failure is reported only through the
                // exception.
                return true;
            }
            catch (Exception e)
            {
                // As in the client builder above, only the message of the caught exception
                // survives. The inner exception is dropped.
                throw new ApplicationException($"Ocorreu um erro ao gerar o Header do Client, Detalhe: {e.Message}");
            }
        }

        /// <summary>
        /// Accepts a certificate only when the platform reports no policy errors.
        /// </summary>
        private static bool AllwaysGoodCertificate(
            object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors policyErrors) => policyErrors == SslPolicyErrors.None;
    }

    #region Comunicacao Helper
    /// <summary>
    /// Extension methods on HttpClient and HttpResponseMessage that hold no state of their own.
    /// Every setting they rely on, such as the base address and default headers, lives on the
    /// client passed in.
    /// </summary>
    public static class ComunicacoHelper
    {
        #region Public


        /// <summary>
        /// Result tuple: typed body, typed error, status, raw response, untyped parsed body, and
        /// whether the typed body was parsed. The sync forms block on the task with .Result.
        /// </summary>
        public static (Response, Error, HttpStatusCode, HttpResponseMessage, object, bool) Get<Response, Error>(this HttpClient httpClient, string endPoint) where Response : class where Error : class => httpClient.GetHttp(endPoint).Registro_RetornaResultado<Response, Error>();

        /// <summary>
        /// The first await sends the request. The second await unwraps the Task returned by
        /// Registro_RetornaResultadoAsync, so the caller gets the finished tuple.
        /// </summary>
        public async static Task<(Response, Error, HttpStatusCode, HttpResponseMessage, object, bool)> GetAsync<Response, Error>(this HttpClient httpClient, string endPoint) where Response : class where Error : class => await (await httpClient.GetHttpAsync(endPoint)).Registro_RetornaResultadoAsync<Response, Error>();

        /// <summary>
        /// A GET that carries a form-encoded body, sent through SendAsync because GetAsync takes no
        /// content.
        /// </summary>
        public static (Response, Error, HttpStatusCode, HttpResponseMessage, object, bool) Get<Response, Error>(this HttpClient httpClient, string endPoint, List<KeyValuePair<string, string>> urlEncodedObject) where Response : class where Error : class
        {
            // The content is built before any request is made. A null list therefore fails inside
            // Registro_Gerar_Form_Urlencoded and nothing is sent.
            var content = httpClient.Registro_Gerar_Form_Urlencoded(urlEncodedObject);
            return httpClient.GetHttp(endPoint, content).Registro_RetornaResultado<Response, Error>();
        }

        /// <summary>
        /// This is the async twin of the form-body GET. Only the send and the read of the reply are
        /// awaited.
        /// </summary>
        public async static Task<(Response, Error, HttpStatusCode, HttpResponseMessage, object, bool)> GetAsync<Response, Error>(this HttpClient httpClient, string endPoint, List<KeyValuePair<string, string>> urlEncodedObject) where Response : class where Error : class
        {
            var content = httpClient.Registro_Gerar_Form_Urlencoded(urlEncodedObject);
            return await (await httpClient.GetHttpAsync(endPoint, content)).Registro_RetornaResultadoAsync<Response, Error>();
        }

        /// <summary>
        /// With isSerializarNull false, a null objeto produces no content, and default-valued
        /// members are left out of the JSON.
        /// </summary>
        public static (Response, Error, HttpStatusCode, HttpResponseMessage, object, bool) Post<Response, Error>(this HttpClient httpClient, string endPoint, object objeto, bool isSerializarNull, string contentType = "application/json") where Response : class where Error : class
        {
            // Step one turns objeto into JSON text. The result is null when objeto is null and
            // isSerializarNull is false.
            string ResultSerialize = httpClient.Registro_Serialize(objeto, isSerializarNull);
            // Step two uses the same flag to decide whether blank text becomes an empty body or no
            // body at all.
            StringContent content = httpClient.Registro_GerarContent(ResultSerialize, contentType, isSerializarNull);
            // Step three sends the request with POST, blocks until the reply arrives, then parses
            // it.
            return httpClient.PostHttp(endPoint, content).Registro_RetornaResultado<Response, Error>();
        }

        /// <summary>
        /// Serialization and content building run synchronously before the first await. Only the
        /// network send and the read of the body are asynchronous.
        /// </summary>
        public async static Task<(Response, Error, HttpStatusCode, HttpResponseMessage, object, bool)> PostAsync<Response, Error>(this HttpClient httpClient, string endPoint, object objeto, bool isSerializarNull, string contentType = "application/json") where Response : class where Error : class
        {
            string ResultSerialize = httpClient.Registro_Serialize(objeto, isSerializarNull);
            StringContent content = httpClient.Registro_GerarContent(ResultSerialize, contentType, isSerializarNull);
            return await (await httpClient.PostHttpAsync(endPoint, content)).Registro_RetornaResultadoAsync<Response, Error>();
        }

        /// <summary>
        /// This form variant has no JSON step. For example, the list [("a","1"),("b","x y")]
        /// becomes the body a=1&amp;b=x+y, with the Content-Type application/x-www-form-urlencoded.
        /// </summary>
        public static (Response, Error, HttpStatusCode, HttpResponseMessage, object, bool) Post<Response, Error>(this HttpClient httpClient, string endPoint, List<KeyValuePair<string, string>> urlEncodedObject) where Response : class where Error : class
        {
            var content = httpClient.Registro_Gerar_Form_Urlencoded(urlEncodedObject);
            return httpClient.PostHttp(endPoint, content).Registro_RetornaResultado<Response, Error>();
        }
        /// <summary>
        /// This is the async twin of the form POST, with the same encoding of the list.
        /// </summary>
        public async static Task<(Response, Error, HttpStatusCode, HttpResponseMessage, object, bool)> PostAsync<Response, Error>(this HttpClient httpClient, string endPoint, List<KeyValuePair<string, string>> urlEncodedObject) where Response : class where Error : class
        {
            var content = httpClient.Registro_Gerar_Form_Urlencoded(urlEncodedObject);
            return await (await httpClient.PostHttpAsync(endPoint, content)).Registro_RetornaResultadoAsync<Response, Error>();
        }

        /// <summary>
        /// Follows the same three steps as the JSON Post, but the request is sent with PUT.
        /// </summary>
        public static (Response, Error, HttpStatusCode, HttpResponseMessage, object, bool) Put<Response, Error>(this HttpClient httpClient, string endPoint, object objeto, bool isSerializarNull, string contentType = "application/json") where Response : class where Error : class
        {
            string ResultSerialize = httpClient.Registro_Serialize(objeto, isSerializarNull);
            StringContent content = httpClient.Registro_GerarContent(ResultSerialize, contentType, isSerializarNull);
            return httpClient.PutHttp(endPoint, content).Registro_RetornaResultado<Response, Error>();
        }

        /// <summary>
        /// This is the async twin of the JSON Put. Serialization still happens before anything is
        /// awaited.
        /// </summary>
        public async static Task<(Response, Error, HttpStatusCode, HttpResponseMessage, object, bool)> PutAsync<Response, Error>(this HttpClient httpClient, string endPoint, object objeto, bool isSerializarNull, string contentType = "application/json") where Response : class where Error : class
        {
            string ResultSerialize = httpClient.Registro_Serialize(objeto, isSerializarNull);
            StringContent content = httpClient.Registro_GerarContent(ResultSerialize, contentType, isSerializarNull);
            return await (await httpClient.PutHttpAsync(endPoint, content)).Registro_RetornaResultadoAsync<Response, Error>();
        }

        /// <summary>
        /// Encodes the form exactly as the form Post does and sends it with PUT.
        /// </summary>
        public static (Response, Error, HttpStatusCode, HttpResponseMessage, object, bool) Put<Response, Error>(this HttpClient httpClient, string endPoint, List<KeyValuePair<string, string>> urlEncodedObject) where Response : class where Error : class
        {
            var content = httpClient.Registro_Gerar_Form_Urlencoded(urlEncodedObject);
            return httpClient.PutHttp(endPoint, content).Registro_RetornaResultado<Response, Error>();
        }
        public async static Task<(Response, Error, HttpStatusCode, HttpResponseMessage, object, bool)> PutAsync<Response, Error>(this HttpClient httpClient, string endPoint, List<KeyValuePair<string, string>> urlEncodedObject) where Response : class where Error : class
        {
            var content = httpClient.Registro_Gerar_Form_Urlencoded(urlEncodedObject);
            return await (await httpClient.PutHttpAsync(endPoint, content)).Registro_RetornaResultadoAsync<Response, Error>();
        }

        public static (Response, Error, HttpStatusCode, HttpResponseMessage, object, bool) Patch<Response, Error>(this HttpClient httpClient, string endPoint, object objeto, bool isSerializarNull, string contentType = "application/json") where Response : class where Error : class
        {
            string ResultSerialize = httpClient.Registro_Serialize(objeto, isSerializarNull);
            StringContent content = httpClient.Registro_GerarContent(ResultSerialize, contentType, isSerializarNull);
            return httpClient.PatchHttp(endPoint, content).Registro_RetornaResultado<Response, Error>();
        }

        /// <summary>
        /// This is the async twin of the JSON Patch. It follows the same string-joined URL rule
        /// through PatchHttpAsync.
        /// </summary>
        public async static Task<(Response, Error, HttpStatusCode, HttpResponseMessage, object, bool)> PatchAsync<Response, Error>(this HttpClient httpClient, string endPoint, object objeto, bool isSerializarNull, string contentType = "application/json") where Response : class where Error : class
        {
            string ResultSerialize = httpClient.Registro_Serialize(objeto, isSerializarNull);
            StringContent content = httpClient.Registro_GerarContent(ResultSerialize, contentType, isSerializarNull);
            return await (await httpClient.PatchHttpAsync(endPoint, content)).Registro_RetornaResultadoAsync<Response, Error>();
        }

        /// <summary>
        /// Sends a form body with PATCH, so the URL is joined by strings as in every PATCH path.
        /// </summary>
        public static (Response, Error, HttpStatusCode, HttpResponseMessage, object, bool) Patch<Response, Error>(this HttpClient httpClient, string endPoint, List<KeyValuePair<string, string>> urlEncodedObject) where Response : class where Error : class
        {
            var content = httpClient.Registro_Gerar_Form_Urlencoded(urlEncodedObject);
            return httpClient.PatchHttp(endPoint, content).Registro_RetornaResultado<Response, Error>();
        }
        public async static Task<(Response, Error, HttpStatusCode, HttpResponseMessage, object, bool)> PatchAsync<Response, Error>(this HttpClient httpClient, string endPoint, List<KeyValuePair<string, string>> urlEncodedObject) where Response : class where Error : class
        {
            var content = httpClient.Registro_Gerar_Form_Urlencoded(urlEncodedObject);
            return await (await httpClient.PatchHttpAsync(endPoint, content)).Registro_RetornaResultadoAsync<Response, Error>();
        }
        #region Delete
        /// <summary>
        /// No body is sent with DELETE. The reply is parsed exactly as for every other verb.
        /// </summary>
        public static (Response, Error, HttpStatusCode, HttpResponseMessage, object, bool) Delete<Response, Error>(this HttpClient httpClient, string endPoint) where Response : class where Error : class => httpClient.DeleteHttp(endPoint).Registro_RetornaResultado<Response, Error>();
        public async static Task<(Response, Error, HttpStatusCode, HttpResponseMessage, object, bool)> DeleteAsync<Response, Error>(this HttpClient httpClient, string endPoint) where Response : class where Error : class => await ((await httpClient.DeleteHttpAsync(endPoint)).Registro_RetornaResultadoAsync<Response, Error>());
        #endregion


        /// <summary>
        /// TryAddWithoutValidation returns false instead of throwing on a bad value, and that
        /// result is ignored; the call reports success either way.
        /// </summary>
        public static (bool, string) Registro_InserirAuthorization(this HttpClient httpCliente, string name = "Authorization", string value = "")
        {
            try
            {
                // Headers already on the client are kept, so calling this twice for Authorization
                // adds a second value rather than replacing the first. The header then goes out on
                // every later request from this client.
                httpCliente.DefaultRequestHeaders.TryAddWithoutValidation(name, value);
                // Whenever this method returns, the tuple is (true, "Sucesso").
                return (true, "Sucesso");
            }
            catch (Exception e)
            {
                throw new ComunicacaoException(HttpStatusCode.Continue, $"Problema ao tentar inserir o authorization na requisição, Detalhe: {e.Message}", "Registro_inserirAuthorization", "ComunicacaoApi", "", "", e);
            }
        }

        /// <summary>
        /// Works like Registro_InserirAuthorization but has no default header name, so the caller
        /// must name the header. The value is also added to every later request from this client.
        /// </summary>
        public static (bool, string) Registro_InserirHeader(this HttpClient httpCliente, string name = "", string value = "")
        {
            try
            {
                httpCliente.DefaultRequestHeaders.TryAddWithoutValidation(name, value);
                return (true, "Sucesso");
            }
            catch (Exception e)
            {
                throw new ComunicacaoException(HttpStatusCode.Continue, $"Problema ao tentar inserir os headers na requisição, {e.Message}", "Registro_InserirHeader", "ComunicacaoApi", "", "", e);
            }
        }

        /// <summary>
        /// Success replies fill the typed body and the untyped object; failure replies fill only
        /// the error, and the final flag is always false for them.
        /// </summary>
        public static (Response, Error, HttpStatusCode, HttpResponseMessage, object, bool) Registro_RetornaResultado<Response, Error>(this HttpResponseMessage Messge)
                                                where Response : class
                                                where Error : class
        {

            try
            {
                // IsSuccessStatusCode is true for 200 through 299. Any other status, including a
                // redirect the handler did not follow, takes the error branch.
                if (Messge.IsSuccessStatusCode)
                {
                    // .Result blocks the calling thread until the body is read.
                    var read = Messge.Content.ReadAsStringAsync().Result;
                    // The untyped parse runs first, so malformed JSON throws here before the typed
                    // parse is tried.
                    object dinamico = Registro_DeserializeDinamyc(read);
                    (Response resutado, bool conversao) objResponse = Registro_Deserialize<Response>(read);
                    // For a 200 reply with body {"id":5}, the tuple is (a Response whose id is 5,
                    // null, OK, the message, a Json.NET JObject, true).
                    return (objResponse.resutado, default, Messge.StatusCode, Messge, dinamico, objResponse.conversao);
                }
                else
                {
                    // The error body is read the same way, blocking the thread on .Result.
                    var read = Messge.Content.ReadAsStringAsync().Result;
                    // An empty error body returns no error object rather than trying to parse it.
                    if (string.IsNullOrWhiteSpace(read))
                        return (default, default, Messge.StatusCode, Messge, null, false);

                    (Error resutado, bool conversao) objError = Registro_Deserialize<Error>(read);
                    // The status code and the message are still returned, so callers can check the
                    // status and headers of a failed reply.
                    return (default, objError.resutado, Messge.StatusCode, Messge, null, false);
                }
            }
            catch (Exception e)
            {
                // A ComunicacaoException thrown by Registro_Deserialize is wrapped again here, so
                // the raw reply text sits on the inner exception. A failure of .Result arrives
                // first as an AggregateException.
                throw new ComunicacaoException(HttpStatusCode.Continue, $"Problema ao tentar obter resultado da comunicação, {e.Message}", "Registro_RetornaResultado", "ComunicacaoApi", "", "", e);
            }
        }

        /// <summary>
        /// Follows the same branches as Registro_RetornaResultado, but the body is awaited instead
        /// of blocked on.
        /// </summary>
        public static async Task<(Response, Error, HttpStatusCode, HttpResponseMessage, object, bool)> Registro_RetornaResultadoAsync<Response, Error>(this HttpResponseMessage Messge)
                                                 where Response : class
                                                 where Error : class
        {

            try
            {
                if (Messge.IsSuccessStatusCode)
                {
                    // Awaiting means a read failure arrives as the real exception, not wrapped in
                    // an AggregateException.
                    var read = await Messge.Content.ReadAsStringAsync();
                    // As in the sync form, malformed JSON is caught here before the typed parse.
                    object dinamico = Registro_DeserializeDinamyc(read);
                    (Response resutado, bool conversao) objResponse = Registro_Deserialize<Response>(read);
                    // The tuple has the same shape as the sync success branch. The final flag
                    // comes from Registro_Deserialize.
                    return (objResponse.resutado, default, Messge.StatusCode, Messge, dinamico, objResponse.conversao);
                }
                else
                {
                    // Unlike the sync form there is no empty-body check, so an empty error body
                    // reaches the parsers.
                    var read = await Messge.Content.ReadAsStringAsync();
                    // The parsed value is thrown away; this call only makes malformed JSON throw
                    // before the typed parse.
                    Registro_DeserializeDinamyc(read);
                    (Error resutado, bool conversao) objError = Registro_Deserialize<Error>(read);
                    // The Response slot and the untyped slot stay null for error replies.
                    return (default, objError.resutado, Messge.StatusCode, Messge, null, false);
                }
            }
            catch (Exception e)
            {
                // Only the method name given to the exception differs from the sync catch.
                throw new ComunicacaoException(HttpStatusCode.Continue, $"Problema ao tentar obter resultado da comunicação, {e.Message}", "Registro_RetornaResultadoAsync", "ComunicacaoApi", "", "", e);
            }
        }

        /// <summary>
        /// The flag is true whenever this returns, because any parse failure throws; an empty
        /// string yields (null, true).
        /// </summary>
        public static (T, bool) Registro_Deserialize<T>(string text) where T : class
        {
            try
            {
                // Json.NET by default ignores JSON properties that T lacks and leaves missing ones
                // at their defaults. A well-formed reply of the wrong shape therefore still parses
                // and reports true.
                return (JsonConvert.DeserializeObject<T>(text), true);
            }
            catch (Exception e)
            {
                // The raw text is passed to the exception so the reply that failed to parse can be
                // inspected.
                throw new ComunicacaoException(HttpStatusCode.InternalServerError, "Mensagem incompatível com a resposta esperada.", "Registro_Deserialize", "ComunicacaoApi", text, "", e);
            }
        }

        /// <summary>
        /// Returns Json.NET's token tree, or null for empty input.
        /// </summary>
        public static object Registro_DeserializeDinamyc(string json) => JsonConvert.DeserializeObject(json);
        #endregion

        #region Privados

        /// <summary>
        /// With serializarNull true, null members are written and a null objeto becomes the text
        /// "null".
        /// </summary>
        private static string Registro_Serialize(this HttpClient httpClient, object objeto, bool serializarNull)
        {
            try
            {
                // Default serializer settings apply on this path, so zero, false and null members
                // are all written.
                if (serializarNull)
                    return JsonConvert.SerializeObject(objeto, Formatting.Indented);

                // Returning null rather than the text "null" lets Registro_GerarContent choose to
                // send no body.
                if (objeto == null)
                    return null;

                // DefaultValueHandling.Ignore drops nulls and also zero, false and other default
                // values.
                var serializerSettings = new JsonSerializerSettings
                {
                    DefaultValueHandling = DefaultValueHandling.Ignore,
                    Formatting = Formatting.Indented
                };
                // For example, new { a = 0, b = "x" } serializes to only the b member, because 0
                // is a default value.
                return JsonConvert.SerializeObject(objeto, Formatting.Indented, serializerSettings);
            }
            catch (Exception e)
            {
                throw new ComunicacaoException(HttpStatusCode.Continue, $"Problema ao serializar o Objeto para envio. {e.Message}", "Registro_GerarContent", "Registro_Serialize", "", "", e);
            }
        }

        private static StringContent Registro_GerarContent(this HttpClient httpClient, string objetoJson, string contentTypeSerialize, bool IsSerializeNull)
        {
            try
            {
                // Any non-blank JSON becomes a UTF-8 body with the given media type.
                if (!Converte.IsNullOrWhiteSpace(objetoJson))
                    return new StringContent(objetoJson, Encoding.UTF8, contentTypeSerialize);

                // Reached only when the JSON text is blank. With the flag set, the result is an
                // empty body that still carries the Content-Type header.
                if (IsSerializeNull)
                    return new StringContent("", Encoding.UTF8, contentTypeSerialize);

                // When this returns null, the request is sent with no body.
                return null;

            }
            catch (Exception e)
            {
                throw new ComunicacaoException(HttpStatusCode.Continue, $"Problema ao tentar gerar o Content, {e.Message}", "Registro_GerarContent", "ComunicacaoApi", "", "", e);
            }
        }

        private static FormUrlEncodedContent Registro_Gerar_Form_Urlencoded(this HttpClient httpClient, List<KeyValuePair<string, string>> value)
        {
            // new FormUrlEncodedContent throws ArgumentNullException for a null list, and the
            // catch below wraps it.
            try
            {
                // Keys and values are URL-encoded in list order; duplicate keys are all kept.
                return new FormUrlEncodedContent(value);
            }
            catch (Exception e)
            {
                throw new ComunicacaoException(HttpStatusCode.Continue, $"Problema ao serializar a UrlEncode, {e.Message}", "Registro_Gerar_Form_Urlencoded", "ComunicacaoApi", "", "", e);
            }
        }

        #region Http Async

        private async static Task<HttpResponseMessage> GetHttpAsync(this HttpClient httpClient, string endPoint)
        {
            try
            {
                // HttpClient resolves endPoint against BaseAddress. A non-2xx status does not
                // throw; it comes back as the response and is classified by the result methods.
                return await httpClient.GetAsync(endPoint);
            }
            catch (Exception e)
            {
                throw new ComunicacaoException(HttpStatusCode.Continue, $"Erro ao realizar Get, {e.Message}", "GetHttp", "ComunicacaoApi", "", "", e);
            }
        }
        private async static Task<HttpResponseMessage> DeleteHttpAsync(this HttpClient httpClient, string endPoint)
        {
            try
            {
                // A DELETE is resolved against BaseAddress the same way. When the two-minute
                // Timeout expires, the cancellation also lands in the catch below.
                return await httpClient.DeleteAsync(endPoint);
            }
            catch (Exception e)
            {
                throw new ComunicacaoException(HttpStatusCode.Continue, $"Erro ao realizar Delete, {e.Message}", "GetHttp", "ComunicacaoApi", "", "", e);
            }
        }

        private async static Task<HttpResponseMessage> GetHttpAsync(this HttpClient httpClient, string endPoint, HttpContent obj)
        {
            try
            {
                // The URL is built by joining strings, so BaseAddress must end with a slash and
                // endPoint must not begin with one.
                var httpMessage = new HttpRequestMessage(new HttpMethod("GET"), $"{httpClient.BaseAddress?.ToString() }{endPoint}") { Content = obj };
                // Overrides the media type that FormUrlEncodedContent already set.
                httpMessage.Content.Headers.ContentType.MediaType = "application/x-www-form-urlencoded";
                // obj must not be null, because its Content-Type header is changed on the line
                // above. Registro_Gerar_Form_Urlencoded either returns an object or throws.
                return await httpClient.SendAsync(httpMessage);
            }
            catch (Exception e)
            {
                throw new ComunicacaoException(HttpStatusCode.Continue, $"Erro ao realizar Get, {e.Message}", "GetHttp", "ComunicacaoApi", "", "", e);
            }
        }

        private async static Task<HttpResponseMessage> PutHttpAsync(this HttpClient httpClient, string endPoint, HttpContent obj)
        {
            try
            {
                // PutAsync resolves endPoint against BaseAddress, unlike the string-joined PATCH
                // and GET-with-body paths.
                return await httpClient.PutAsync(endPoint, obj);
            }
            catch (Exception e)
            {
                throw new ComunicacaoException(HttpStatusCode.Continue, $"Erro ao realizar Put, {e.Message}", "PutHttp", "ComunicacaoApi", "", "", e);
            }
        }

        private async static Task<HttpResponseMessage> PostHttpAsync(this HttpClient httpClient, string endPoint, HttpContent obj)
        {
            try
            {
                // obj may be null when Registro_GerarContent returned null, and the POST is then
                // sent with no body.
                return await httpClient.PostAsync(endPoint, obj);
            }
            catch (Exception e)
            {
                throw new ComunicacaoException(HttpStatusCode.Continue, $"Erro ao realizar Post, {e.Message}", "PostHttp", "ComunicacaoApi", "", "", e);
            }
        }

        private async static Task<HttpResponseMessage> PatchHttpAsync(this HttpClient httpClient, string endPoint, HttpContent obj)
        {
            try
            {
                // PATCH goes through SendAsync with a hand-built method; the URL is joined as in
                // the GET-with-body form.
                var request = new HttpRequestMessage(new HttpMethod("PATCH"), $"{httpClient.BaseAddress?.ToString()}{endPoint}");
                // Content may be null here as well, which gives a PATCH with no body.
                request.Content = obj;
                // A non-2xx reply is returned, not thrown. Only transport failures and timeouts
                // reach the catch.
                return await httpClient.SendAsync(request);
            }
            catch (Exception e)
            {
                throw new ComunicacaoException(HttpStatusCode.Continue, $"Erro ao realizar Patch, {e.Message}", "PatchHttp", "ComunicacaoApi", "", "", e);
            }
        }
        #endregion

        #region Http Sync

        private static HttpResponseMessage GetHttp(this HttpClient httpClient, string endPoint)
        {
            try
            {
                // Blocks on the async call; an inner HttpRequestException reaches the catch
                // wrapped in AggregateException.
                return httpClient.GetAsync(endPoint).Result;
            }
            catch (Exception e)
            {
                throw new ComunicacaoException(HttpStatusCode.Continue, $"Erro ao realizar Get, {e.Message}", "GetHttp", "ComunicacaoApi", "", "", e);
            }
        }
        private static HttpResponseMessage DeleteHttp(this HttpClient httpClient, string endPoint)
        {
            try
            {
                // This uses the same blocking pattern as GetHttp, so the caught exception is
                // usually an AggregateException. Its own message, not the inner one, goes into the
                // new message.
                return httpClient.DeleteAsync(endPoint).Result;
            }
            catch (Exception e)
            {
                throw new ComunicacaoException(HttpStatusCode.Continue, $"Erro ao realizar Delete, {e.Message}", "GetHttp", "ComunicacaoApi", "", "", e);
            }
        }

        private static HttpResponseMessage GetHttp(this HttpClient httpClient, string endPoint, HttpContent obj)
        {
            try
            {
                // The URL is joined by strings exactly as in the async GET-with-body form.
                var httpMessage = new HttpRequestMessage(new HttpMethod("GET"), $"{httpClient.BaseAddress?.ToString() }{endPoint}") { Content = obj };
                // The same non-null requirement on obj applies as in the async form, since its
                // headers are read and changed.
                httpMessage.Content.Headers.ContentType.MediaType = "application/x-www-form-urlencoded";
                // Blocking on SendAsync; the same URL joining rule as the async form applies.
                return httpClient.SendAsync(httpMessage).Result;
            }
            catch (Exception e)
            {
                throw new ComunicacaoException(HttpStatusCode.Continue, $"Erro ao realizar Get, {e.Message}", "GetHttp", "ComunicacaoApi", "", "", e);
            }
        }

        private static HttpResponseMessage PutHttp(this HttpClient httpClient, string endPoint, HttpContent obj)
        {
            try
            {
                // This blocks on PutAsync. After the client's two-minute Timeout the task is
                // cancelled, and that cancellation is caught here inside an AggregateException.
                return httpClient.PutAsync(endPoint, obj).Result;
            }
            catch (Exception e)
            {
                throw new ComunicacaoException(HttpStatusCode.Continue, $"Erro ao Realizar Put, {e.Message}", "PutHttp", "ComunicacaoApi", "", "", e);
            }
        }

        private static HttpResponseMessage PostHttp(this HttpClient httpClient, string endPoint, HttpContent obj)
        {
            try
            {
                // This blocks on PostAsync. Rules about a null obj and about URL resolution are
                // the same as in the async PostHttpAsync.
                return httpClient.PostAsync(endPoint, obj).Result;
            }
            catch (Exception e)
            {
                throw new ComunicacaoException(HttpStatusCode.Continue, $"Erro ao Realizar Post, {e.Message}", "PostHttp", "ComunicacaoApi", "", "", e);
            }
        }

        private static HttpResponseMessage PatchHttp(this HttpClient httpClient, string endPoint, HttpContent obj)
        {
            try
            {
                // The PATCH URL is joined by strings here too, so the slash rules of the async
                // form still apply.
                var request = new HttpRequestMessage(new HttpMethod("PATCH"), $"{httpClient.BaseAddress?.ToString()}{endPoint}");
                request.Content = obj;
                // This blocks the calling thread until the PATCH reply arrives or the client's
                // timeout cancels it.
                return httpClient.SendAsync(request).Result;
            }
            catch (Exception e)
            {
                throw new ComunicacaoException(HttpStatusCode.Continue, $"Erro ao Realizar Patch, {e.Message}", "PatchHttp", "ComunicacaoApi", "", "", e);
            }
        }
        #endregion

        #endregion
    }

    #endregion
}
