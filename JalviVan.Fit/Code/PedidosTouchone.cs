/*
 * Calls the Touchone order, sector and configuration APIs over HTTP and turns a remote table order
 * into a local sale import. Each API call builds its own HttpClient through InitializeHttpClient.
 * That method logs in when needed and keeps the bearer token and company id in static fields that
 * every call shares. Endpoints are built only after that step, so the company id is already filled
 * in. A 401 answer causes one new login and one repeated call, and any other failure goes through
 * TratarErro, which always throws. Registro_ImportarPedido fetches and checks an order, asks the
 * user about conflicts, writes it as XML and passes it to Registro_ConfirmarImportacao, which
 * imports it locally and only then marks it as imported in the API.
 */
using Newtonsoft.Json;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Classe.code.nfe;
using JalviVan.Fit.Classe.code.nfe.Models.EmissaoFiscal;
using JalviVan.Fit.Code.Integracoes.Touchone.Enums;
using JalviVan.Fit.Code.Integracoes.Touchone.Models;
using TorleRix.Util;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Security.Claims;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using TorleRix;
using System.Text.Json;
using System.Net.Sockets;
using System.Xml.Linq;

namespace JalviVan.Fit.Code;

/// <summary>
/// All members are static, so the token and company id below are shared by every caller and every
/// thread in the process.
/// </summary>
public class PedidosTouchone
{
    /// <summary>
    /// Bearer token that InitializeHttpClient attaches to requests. It is empty until the first
    /// login and is replaced only after a login response has been parsed, so an expired token shows
    /// up only as a 401 answer from a later call.
    /// </summary>
    private static string tokenAtual = string.Empty;
    /// <summary>
    /// Company id placed in every endpoint path. It stays Guid.Empty until a login whose token
    /// carries an "empresa" claim, and keeps its old value when a later token lacks that claim.
    /// </summary>
    private static Guid empresaId = Guid.Empty;

    /// <summary>
    /// Tells callers whether a login has happened yet; it checks only that a token is present, not
    /// whether it has expired.
    /// </summary>
    public static bool TokenEmptyOrNull() => string.IsNullOrEmpty(tokenAtual);

    private static bool ValidarCertificado(HttpRequestMessage request, X509Certificate2 certificado, X509Chain cadeia, SslPolicyErrors erros)
    {
        // Accepts the server certificate when there are no SSL policy errors, or when the request
        // goes to a loopback address; a null request or URI counts as not loopback.
        return erros == SslPolicyErrors.None || (request?.RequestUri?.IsLoopback ?? false);
    }

    /// <summary>
    /// Every path through this method throws, so caller code placed after await TratarErro never
    /// runs on an error response. The body is read once as text and logged together with the
    /// exception under the "-Touchone" log name.
    /// </summary>
    private static async Task TratarErro(HttpContent content)
    {
        // Captura a exceção, porém, aciona a exceção customizada ao final caso a API retorne erro
        var result = await content.ReadAsStringAsync();

        // Set only after the body has parsed as an ErrorResponse, so the catch can tell the API's
        // own error, which is rethrown with its Title, apart from a body that failed to parse.
        var forceShowExceptionContent = false;

        try
        {
            // Ao tentar deserializar o conteúdo, o catch irá capturar caso a API retorne algum JSON genérico
            var contentErro = Newtonsoft.Json.JsonConvert.DeserializeObject<ErrorResponse>(result);

            forceShowExceptionContent = true;

            // A body that deserializes to null, such as an empty one, arrives here with
            // contentErro null and produces the fixed "Erro não identificado" message.
            throw new Exception(contentErro?.Title ?? "Erro não identificado");
        }
        catch (Exception error)
        {
            Log.SalvarLogDia("-Touchone", "TratarErro - CONTENT - " + result);
            Log.SalvarLogDia("-Touchone", "TratarErro - EXCEPTION - " + error.ToString());

            // The bare throw passes on the exception carrying the API's Title unchanged; without
            // the flag it would be wrapped like a parse failure.
            if (forceShowExceptionContent)
                throw;

            // Reached when the JSON parse itself failed, so the message carries the Newtonsoft
            // parsing error rather than the API's text.
            throw new Exception("Erro de Comunicação com a API. Detalhe: " + error.Message);
        }
    }

    private static async Task GerarToken()
    {
        // The login route comes from configuration. If either the e-mail or the password is empty,
        // the integration key route is used; the e-mail route needs both. Example: e-mail set and
        // password empty leads to the token-key route.
        if (string.IsNullOrEmpty(Configuracoes.Touchone_Email) || string.IsNullOrEmpty(Configuracoes.Touchone_Senha)) await GerarToken_TokenKey();
        else await GerarToken_EmailSenha();
    }

    private static async Task GerarToken_TokenKey()
    {
        // The key route cannot work without the master key, so it fails here before any request is
        // sent.
        if (string.IsNullOrEmpty(Configuracoes.Touchone_TokenKeyMaster))
            throw new Exception("Token de integração interna não informada, entre em contato com o administrador do sistema.");

        // Headers are set by hand here instead of through InitializeHttpClient, because that
        // method would call GerarToken again while the token is still empty. No Authorization
        // header is sent on the login call.
        using (HttpClient cli = new HttpClient(new HttpClientHandler() { ServerCertificateCustomValidationCallback = ValidarCertificado }))
        {
            cli.DefaultRequestHeaders.Clear();
            // Asks the server to close the connection after the response, in line with the
            // one-client-per-call pattern used throughout this class.
            cli.DefaultRequestHeaders.ConnectionClose = true;
            cli.DefaultRequestHeaders.TryAddWithoutValidation("Domain", "app.pedidos.example");
            cli.DefaultRequestHeaders.TryAddWithoutValidation("accept", "text/plain");

            cli.BaseAddress = new Uri(Configuracoes.UrlAPITouchone);

            // The store document is normalized once and used twice: as the login sent to the API
            // and to pick the matching company out of the returned token.
            string lojaDoc = Configuracoes.Loja_Doc.ToAlphaNumericString();

            // Codifico dados de autenticação para envio (cnpj/cpf + chave master)
            string endpoint = "api/v6/Auth/token-key";

            // The body is {keyEmpresa, Usuario: {Login}}, sent as UTF-8 with the text/json media
            // type.
            var apiIntegracaoContent = new StringContent(JsonConvert.SerializeObject(new
            {
                keyEmpresa = Configuracoes.Touchone_TokenKeyMaster,
                Usuario = new
                {
                    Login = lojaDoc,
                }
            }), Encoding.UTF8, "text/json");

            // Gero chamada de geração de token
            using (HttpResponseMessage ret = cli.PostAsync(endpoint, apiIntegracaoContent).ConfigureAwait(continueOnCapturedContext: false).GetAwaiter().GetResult())
            {
                if (!ret.IsSuccessStatusCode)
                {
                    // TratarErro throws here, so the parsing below runs only for success status
                    // codes.
                    await TratarErro(ret.Content);
                }

                var contentReponse = await ret.Content.ReadAsStringAsync();
                // Only the AccessToken field of the login response is used.
                var retApiIntegracao = JsonConvert.DeserializeObject<ApiIntegracaoResponse>(contentReponse);

                var handler = new JwtSecurityTokenHandler();
                // ReadJwtToken only decodes the token; it does not check the signature or
                // lifetime.
                var leitorToken = handler.ReadJwtToken(retApiIntegracao.AccessToken);

                // The "empresa" claim holds a JSON array of companies. When the claim is absent,
                // the block below is skipped and empresaId keeps its previous value.
                var empresaDadosToken = leitorToken.Claims?.FirstOrDefault(p => p.Type == "empresa");

                if (!string.IsNullOrEmpty(empresaDadosToken?.Value))
                {
                    var empresas = JsonConvert.DeserializeObject<List<TouchoneJWTContentEmpresa>>(empresaDadosToken.Value);
                    // Picks the company whose document matches the store's, otherwise the first
                    // listed, otherwise Guid.Empty. Example: a claim listing A with another
                    // document and B with lojaDoc gives B's Id; only A gives A's Id; an empty
                    // array gives Guid.Empty.
                    empresaId = empresas.FirstOrDefault(x => x.Documento.ToAlphaNumericString() == lojaDoc)?.Id ?? empresas.FirstOrDefault()?.Id ?? Guid.Empty;
                }

                // The token is stored last, so an exception in any step above leaves the previous
                // token in place.
                tokenAtual = retApiIntegracao.AccessToken;
            }
        }
    }

    /// <summary>
    /// Follows the same flow as the key route; only the endpoint and the {Email, Senha} body
    /// differ.
    /// </summary>
    private static async Task GerarToken_EmailSenha()
    {
        using (HttpClient cli = new HttpClient(new HttpClientHandler() { ServerCertificateCustomValidationCallback = ValidarCertificado }))
        {
            cli.DefaultRequestHeaders.Clear();
            cli.DefaultRequestHeaders.ConnectionClose = true;

            cli.DefaultRequestHeaders.TryAddWithoutValidation("Domain", "app.pedidos.example");
            cli.DefaultRequestHeaders.TryAddWithoutValidation("accept", "text/plain");

            cli.BaseAddress = new Uri(Configuracoes.UrlAPITouchone);

            string lojaDoc = Configuracoes.Loja_Doc.ToAlphaNumericString();

            // Codifico dados de autenticação para envio (e-mail + senha)
            string endpoint = "api/v6/Auth/token-email";

            var apiIntegracaoContent = new StringContent(JsonConvert.SerializeObject(new
            {
                Email = Configuracoes.Touchone_Email,
                Senha = Configuracoes.Touchone_Senha
            }), Encoding.UTF8, "text/json");

            // Gero chamada de geração de token
            using (HttpResponseMessage ret = cli.PostAsync(endpoint, apiIntegracaoContent).ConfigureAwait(continueOnCapturedContext: false).GetAwaiter().GetResult())
            {
                if (!ret.IsSuccessStatusCode)
                {
                    await TratarErro(ret.Content);
                }

                var contentReponse = await ret.Content.ReadAsStringAsync();
                var retApiIntegracao = JsonConvert.DeserializeObject<ApiIntegracaoResponse>(contentReponse);

                var handler = new JwtSecurityTokenHandler();
                var leitorToken = handler.ReadJwtToken(retApiIntegracao.AccessToken);
                
                var empresaDadosToken = leitorToken.Claims?.FirstOrDefault(p => p.Type == "empresa");

                if (!string.IsNullOrEmpty(empresaDadosToken?.Value))
                {
                    var empresas = JsonConvert.DeserializeObject<List<TouchoneJWTContentEmpresa>>(empresaDadosToken.Value);
                    // Uses the same company selection as the key route: the matching document
                    // first, then the first company, then Guid.Empty.
                    empresaId = empresas.FirstOrDefault(x => x.Documento.ToAlphaNumericString() == lojaDoc)?.Id ?? empresas.FirstOrDefault()?.Id ?? Guid.Empty;
                }

                tokenAtual = retApiIntegracao.AccessToken;
            }
        }
    }


    /// <summary>
    /// Sends the request with somenteAtiva=true and returns only the List of the paged result,
    /// dropping the paging data.
    /// </summary>
    public static async Task<List<ComandaResponse>> GetComandas(bool retentar = true)
    {
        using (HttpClient cli = new HttpClient(new HttpClientHandler() {  ServerCertificateCustomValidationCallback = ValidarCertificado }))
        {
            // Must run before the endpoint is built. On first use it logs in and sets empresaId;
            // otherwise the path would carry whatever value empresaId held before.
            await InitializeHttpClient(cli, Configuracoes.UrlAPIPedidos);

            string endpoint = $"api/v2/empresa/{empresaId}/comanda?somenteAtiva=true";

            using (HttpResponseMessage ret = cli.GetAsync(endpoint).ConfigureAwait(continueOnCapturedContext: false).GetAwaiter().GetResult())
            {
                // The retry is made with retentar false, so each call does at most one new login
                // and one repeat. The non-short-circuit & evaluates both plain bools with the same
                // result as &&.
                if (ret.StatusCode == HttpStatusCode.Unauthorized & retentar)
                {
                    await GerarToken();
                    // The repeat opens its own client and request; this response is disposed once
                    // the repeat returns.
                    return await GetComandas(false);
                }

                if (!ret.IsSuccessStatusCode)
                {
                    await TratarErro(ret.Content);
                }

                var response = await ret.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<PaginacaoResult<ComandaResponse>>(response).List;
            }
        }
    }


    /// <summary>
    /// Builds the query by appending "name=value&amp;" pairs to a path ending in "?", which leaves
    /// a trailing "&amp;" or a bare "?". Example: salaoId null and status 2 give
    /// "…/processado?status=2&amp;"; both null give "…/processado?".
    /// </summary>
    public static async Task<PaginacaoResult<PedidoDadosProcessadoResponse>> GetMesas(Guid? salaoId, int? status = null, bool retentar = true)
    {
        try
        {
            using (HttpClient cli = new HttpClient(new HttpClientHandler() { ServerCertificateCustomValidationCallback = ValidarCertificado }))
            {
                await InitializeHttpClient(cli, Configuracoes.UrlAPIPedidos);

                string endpoint = $"api/v2/empresa/{empresaId}/pedido-salao/processado?";

                // A null id and Guid.Empty both mean "all salons", so no filter is added.
                if (salaoId != null && salaoId != Guid.Empty)
                    endpoint += $"salaoId={salaoId}&";

                // This is a lifted comparison: a null status compares false, so null, zero and
                // negative values add no filter.
                if (status > 0)
                    endpoint += $"status={status}&";

                using (HttpResponseMessage ret = cli.GetAsync(endpoint).ConfigureAwait(continueOnCapturedContext: false).GetAwaiter().GetResult())
                {
                    if (ret.StatusCode == HttpStatusCode.Unauthorized & retentar)
                    {
                        await GerarToken();
                        return await GetMesas(salaoId, status, false);
                    }

                    if (!ret.IsSuccessStatusCode)
                    {
                        await TratarErro(ret.Content);
                    }

                    var result = await ret.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<PaginacaoResult<PedidoDadosProcessadoResponse>>(result);
                }
            }
        }
        catch (Exception e)
        {
            // The exception is logged under "-t1" and rethrown, so callers still receive it.
            Log.SalvarLogDia("-t1",  "GetMesas EXCEPTION " + e.ToString());
            throw;
        }
    }

    /// <summary>
    /// Uses the same query rules as GetMesas against the route without "/processado", and does not
    /// log.
    /// </summary>
    public static async Task<PaginacaoResult<PedidoResponse>> GetPedidos(Guid? salaoId, int? status = null, bool retentar = true)
    {
        using (HttpClient cli = new HttpClient(new HttpClientHandler() { ServerCertificateCustomValidationCallback = ValidarCertificado }))
        {
            await InitializeHttpClient(cli, Configuracoes.UrlAPIPedidos);

            string endpoint = $"api/v2/empresa/{empresaId}/pedido-salao?";

            if (salaoId != null && salaoId != Guid.Empty)
                endpoint += $"salaoId={salaoId}&";

            if (status > 0)
                endpoint += $"status={status}&";

            using (HttpResponseMessage ret = cli.GetAsync(endpoint).ConfigureAwait(continueOnCapturedContext: false).GetAwaiter().GetResult())
            {
                if (ret.StatusCode == HttpStatusCode.Unauthorized & retentar)
                {
                    await GerarToken();
                    return await GetPedidos(salaoId, status, false);
                }

                if (!ret.IsSuccessStatusCode)
                {
                    await TratarErro(ret.Content);
                }

                var result = await ret.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<PaginacaoResult<PedidoResponse>>(result);
            }
        }
    }

    /// <summary>
    /// Returns the first order on the page, or null when the comanda has none;
    /// Registro_ImportarPedido depends on that null.
    /// </summary>
    public static async Task<PedidoResponse> GetPedidoViaComanda(Guid comandaId, bool retentar = true)
    {
        using (HttpClient cli = new HttpClient(new HttpClientHandler() { ServerCertificateCustomValidationCallback = ValidarCertificado }))
        {
            await InitializeHttpClient(cli, Configuracoes.UrlAPIPedidos);

            string endpoint = $"api/v2/empresa/{empresaId}/pedido-salao/?comandaId={comandaId}";

            using (HttpResponseMessage ret = cli.GetAsync(endpoint).ConfigureAwait(continueOnCapturedContext: false).GetAwaiter().GetResult())
            {
                if (ret.StatusCode == HttpStatusCode.Unauthorized & retentar)
                {
                    await GerarToken();
                    return await GetPedidoViaComanda(comandaId, false);
                }

                if (!ret.IsSuccessStatusCode)
                {
                    await TratarErro(ret.Content);
                }

                var response = await ret.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<PaginacaoResult<PedidoResponse>>(response).List.FirstOrDefault();
            }
        }
    }

    /// <summary>
    /// The route by order id returns a single object, not a page, so it is deserialized directly as
    /// PedidoResponse.
    /// </summary>
    public static async Task<PedidoResponse> GetPedido(Guid pedidoId, bool retentar = true)
    {
        using (HttpClient cli = new HttpClient(new HttpClientHandler() { ServerCertificateCustomValidationCallback = ValidarCertificado }))
        {
            await InitializeHttpClient(cli, Configuracoes.UrlAPIPedidos);

            string endpoint = $"api/v2/empresa/{empresaId}/pedido-salao/{pedidoId}";

            using (HttpResponseMessage ret = cli.GetAsync(endpoint).ConfigureAwait(continueOnCapturedContext: false).GetAwaiter().GetResult())
            {
                if (ret.StatusCode == HttpStatusCode.Unauthorized & retentar)
                {
                    await GerarToken();
                    return await GetPedido(pedidoId, false);
                }

                if (!ret.IsSuccessStatusCode)
                {
                    await TratarErro(ret.Content);
                }

                var response = await ret.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<PedidoResponse>(response);
            }
        }
    }

    public static async Task<PaginacaoResult<SalaoDto>> GetSaloes(bool retentar = true)
    {
        using (HttpClient cli = new HttpClient(new HttpClientHandler() { ServerCertificateCustomValidationCallback = ValidarCertificado }))
        {
            // Salons come from the sectors API base address and its v5 route, not from the orders
            // API.
            await InitializeHttpClient(cli, Configuracoes.UrlAPISetores);

            string endpoint = $"api/v5/empresa/{empresaId}/salao";

            using (HttpResponseMessage ret = cli.GetAsync(endpoint).ConfigureAwait(continueOnCapturedContext: false).GetAwaiter().GetResult())
            {
                if (ret.StatusCode == HttpStatusCode.Unauthorized & retentar)
                {
                    await GerarToken();
                    return await GetSaloes(false);
                }

                if (!ret.IsSuccessStatusCode)
                {
                    await TratarErro(ret.Content);
                }

                var response = await ret.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<PaginacaoResult<SalaoDto>>(response);
            }
        }
    }

    /// <summary>
    /// Reads configuration 812 from the main API as a dynamic object and returns its vConfig
    /// member. Any exception, including an API error raised by TratarErro, is logged and turned
    /// into null.
    /// </summary>
    public static async Task<string> GetConfiguracaoTempoInativo(bool retentar = true)
    {
        try
        {
            using (HttpClient cli = new HttpClient(new HttpClientHandler() { ServerCertificateCustomValidationCallback = ValidarCertificado }))
            {
                var apiTouchone = Configuracoes.UrlAPITouchone; 
                await InitializeHttpClient(cli, apiTouchone);

                string endpoint = $"api/v6/empresa/{empresaId}/configuracao/812";

                using (HttpResponseMessage ret = cli.GetAsync(endpoint).ConfigureAwait(continueOnCapturedContext: false).GetAwaiter().GetResult())
                {
                    if (ret.StatusCode == HttpStatusCode.Unauthorized & retentar)
                    {
                        await GerarToken();
                        // The repeat after a new login goes through GetConfiguracao with code 812,
                        // whose result is taken from its Valor field.
                        return await GetConfiguracao(812, false);
                    }

                    if (!ret.IsSuccessStatusCode)
                    {
                        await TratarErro(ret.Content);
                    }

                    var contentResponse = await ret.Content.ReadAsStringAsync();
                    var config = JsonConvert.DeserializeObject<dynamic>(contentResponse);
                    return config.vConfig;
                }
            }
        }
        catch (Exception e)
        {
            Log.SalvarLogDia("-t1", "GetConfiguracaoTempoInativo EXCEPTION " + e.ToString());
            return null;
        }
    }

    /// <summary>
    /// Unlike GetConfiguracaoTempoInativo, this method lets errors reach the caller.
    /// </summary>
    public static async Task<string> GetConfiguracao(int codigo, bool retentar = true)
    {
        using (HttpClient cli = new HttpClient(new HttpClientHandler() { ServerCertificateCustomValidationCallback = ValidarCertificado }))
        {
            await InitializeHttpClient(cli, Configuracoes.UrlAPITouchone);

            string endpoint = $"api/v6/Empresa/{empresaId}/Configuracao/{codigo}"; ;

            using (HttpResponseMessage ret = cli.GetAsync(endpoint).ConfigureAwait(continueOnCapturedContext: false).GetAwaiter().GetResult())
            {
                if (ret.StatusCode == HttpStatusCode.Unauthorized & retentar)
                {
                    await GerarToken();
                    return await GetConfiguracao(codigo, false);
                }

                if (!ret.IsSuccessStatusCode)
                {
                    await TratarErro(ret.Content);
                }

                var contentResponse = await ret.Content.ReadAsStringAsync();
                // Only the Valor field of the configuration is returned.
                return JsonConvert.DeserializeObject<ConfiguracaoTouchoneReponse>(contentResponse).Valor;
            }
        }
    }

    /// <summary>
    /// Any failure is logged and returns null, so a null result means the call or the parse failed.
    /// </summary>
    public static async Task<ConfiguracaoDisponibilidadeDto> GetConfiguracaoDisponibilidade(bool retentar = true)
    {
        try
        {
            using (HttpClient cli = new HttpClient(new HttpClientHandler() { ServerCertificateCustomValidationCallback = ValidarCertificado }))
            {
                await InitializeHttpClient(cli, Configuracoes.UrlAPIPedidos);

                string endpoint = $"api/v2/empresa/{empresaId}/configuracao/disponibilidade";

                using (HttpResponseMessage ret = cli.GetAsync(endpoint).ConfigureAwait(continueOnCapturedContext: false).GetAwaiter().GetResult())
                {
                    if (ret.StatusCode == HttpStatusCode.Unauthorized & retentar)
                    {
                        await GerarToken();
                        return await GetConfiguracaoDisponibilidade(false);
                    }

                    if (!ret.IsSuccessStatusCode)
                    {
                        await TratarErro(ret.Content);
                    }

                    var content = await ret.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<ConfiguracaoDisponibilidadeDto>(content);
                }
            }
        }
        catch (Exception e)
        {
            Log.SalvarLogDia("-t1", "GetConfiguracaoDisponibilidade EXCEPTION " + e.ToString());
            return null;
        }
    }

    /// <summary>
    /// This method and the two below map a user action to a status from TipoStatusPedidoEnum:
    /// import, finish and reopen.
    /// </summary>
    public static async Task ImportarPedido(Guid? pedidoId)
    {
        await AlterarStatusPedido(pedidoId, (int)TipoStatusPedidoEnum.Importado);
    }

    public static async Task FecharPedido(Guid? pedidoId)
    {
        await AlterarStatusPedido(pedidoId, (int)TipoStatusPedidoEnum.Finalizado);
    }

    public static async Task ReabrirPedido(Guid? pedidoId)
    {
        await AlterarStatusPedido(pedidoId, (int)TipoStatusPedidoEnum.Confirmado);
    }

    /// <summary>
    /// Sends a PUT to …/status/{status} with no body. The result is signaled only by exceptions,
    /// never by a return value.
    /// </summary>
    private static async Task AlterarStatusPedido(Guid? pedidoId, int status, bool retentar = true)
    {
        //Esta rota (pedido-salao/importado) não está atualizada na V6, por isso uso a rota de atualização de status
        using (HttpClient cli = new HttpClient(new HttpClientHandler() { ServerCertificateCustomValidationCallback = ValidarCertificado }))
        {
            await InitializeHttpClient(cli, Configuracoes.UrlAPIPedidos);

            // A null pedidoId becomes an empty segment, giving "pedido-salao//status/…".
            string endpoint = $"api/v2/empresa/{empresaId}/pedido-salao/{pedidoId}/status/{status}";

            using (HttpResponseMessage ret = cli.PutAsync(endpoint, null).ConfigureAwait(continueOnCapturedContext: false).GetAwaiter().GetResult())
            {
                if (ret.StatusCode == HttpStatusCode.Unauthorized & retentar)
                {
                    await GerarToken();
                    // Returns right after the repeat, so this 401 response is never passed to
                    // TratarErro.
                    await AlterarStatusPedido(pedidoId, status, false);
                    return;
                }

                if (!ret.IsSuccessStatusCode)
                {
                    await TratarErro(ret.Content);
                }
            }
        }
    }

    /// <summary>
    /// Configures the client it receives and returns that same instance; every caller here ignores
    /// the return value.
    /// </summary>
    private static async Task<HttpClient> InitializeHttpClient(HttpClient cli, string urlBase)
    {
        // Clearing first means earlier headers never carry over into the request.
        cli.DefaultRequestHeaders.Clear();
        
        cli.DefaultRequestHeaders.ConnectionClose = true;

        cli.BaseAddress = new Uri(urlBase);

        // The timeout is 90 seconds: TimeSpan(0 hours, 1 minute, 30 seconds).
        cli.Timeout = new TimeSpan(0, 1, 30);

        cli.DefaultRequestHeaders.TryAddWithoutValidation("Domain", "app.pedidos.example");
        
        // Logs in only when no token is stored. An expired token still passes this check and is
        // renewed by the callers' 401 handling.
        if(string.IsNullOrWhiteSpace(tokenAtual))
            await GerarToken();

        // The header is set after any login above, so the first request already carries the new
        // token.
        cli.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", tokenAtual);
        
        return cli;
    }

    /// <summary>
    /// Runs an import for the UI. RetNumero 1 means a reported stop, with the message in RetTexto.
    /// An order that is not found, or the user declining at the customer or service fee prompt,
    /// returns with RetNumero 0, an empty RetTexto and a null RetXml. Exceptions are caught and
    /// reported with RetNumero 1.
    /// </summary>
    public static void Registro_ImportarPedido(PedidoResponse dadosPedido, Guid? ComandaId, Guid? IdMov, int IdCadastro, string Documento, int IdTransportadora, int IdTabPreco, int IdVendedor, out XElement RetXml, out int RetNumero, out string RetTexto)
    {
        // The out values are set first so every early return leaves them defined.
        RetNumero = 0;
        RetTexto = string.Empty;
        RetXml = null;

        try
        {
            if (dadosPedido == null)
            {
                if (!ComandaId.HasValue)
                {
                    RetTexto = "Comanda não informada para importação.";
                    RetNumero = 1;
                    return;
                }

                // Blocks on the async lookup. A comanda with no order gives null, and the method
                // then returns silently below.
                dadosPedido = GetPedidoViaComanda(comandaId: ComandaId.Value).GetAwaiter().GetResult();
            }

            if (dadosPedido == null)
                return;

            //Caso o pedido tenha sido importado, ignora
            if (dadosPedido.StatusPedido.Codigo == TipoStatusPedidoEnum.Importado)
            {
                // The already-imported check uses the status the API reports.
                // Registro_ConfirmarImportacao sets that status after a successful local import,
                // so a second import of the same order is refused.
                RetTexto = "ATENÇÃO: O pedido já foi importado anteriormente. Importação cancelada.";
                RetNumero = 1;
                return;
            }

            var dadosMov = new clMovimentacao.Movimentacao_Dados()
            {
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja,
                StringConexao = Configuracoes.StringConexao,
                IdSessao = Configuracoes.Id_Sessao
            };

            // A found open movement leads to a yes/no prompt whose default is "Não"; answering no
            // cancels with RetNumero 1.
            var idMovimentoOrigem = dadosMov.Registro_LocalizarMovEmAberto();

            if (idMovimentoOrigem != null && Configuracoes.MostrarMensagem("Importar Pedido", "Existe um cupom em aberto. Deseja importar o pedido mesmo assim?", Mensagem.TpMensagem.Pergunta, new[] { "Sim", "Não" }, "Não", null, true) == "Não")
            {
                RetTexto = "Operação cancelada pelo usuário";
                RetNumero = 1;
                return;
            }

            //Caso já exista um cadastro informado/selecionado, verifica se ele é diferente do pedido atual
            if (IdMov != null && !string.IsNullOrEmpty(dadosPedido.Cliente?.CpfCnpj) && Documento != Converte.CString(dadosPedido.Cliente.CpfCnpj))
            {
                //Caso possua caracteres especiais na string original, indica que não é cpf/cnpj e sim uma identificação da comanda/pedido, como exemplo={DL4445}
                if (dadosPedido.Cliente.CpfCnpj.ToAlphaNumericString().Length < dadosPedido.Cliente.CpfCnpj.Replace(" ", string.Empty).Length)
                {
                    // Reached only when there is a current movement, the order has a non-empty
                    // document that differs from Documento, and ToAlphaNumericString returns a
                    // shorter string than the document without spaces. A plain document that
                    // differs passes with no prompt.
                    var retClienteMesmoIdentificador = Configuracoes.MostrarMensagem("Cliente Diferente", "O Cliente do Pedido Selecionado é Diferente do Atual (O Cliente não será Alterado). O Que deseja Fazer?", Mensagem.TpMensagem.Pergunta, new[] { "Importar Pedido", "Não Importar" }, "Não Importar", null, true);

                    if (retClienteMesmoIdentificador == "Não Importar")
                    {
                        return;
                    }
                }

            }

            // Prompts only when the service fee product code is not configured and the order has a
            // positive TxServico; a null TxServico compares false.
            if (string.IsNullOrEmpty(Configuracoes.CodigoProdutoPercentualGarcon) && (dadosPedido.TxServico > 0 && dadosPedido.TxServico != null))
            {
                var retTaxaServico = Configuracoes.MostrarMensagem("Taxa de Serviço", "O pedido tem taxa de serviço porém no PDV o produto 'Taxa de Serviço' não está configurado. O que deseja fazer?", Mensagem.TpMensagem.Pergunta, new[] { "Importar Pedido sem Taxa", "Não Importar" }, "Não Importar", null, true);
                if (retTaxaServico == "Importar Pedido sem Taxa")
                {
                    // The chosen option clears TaxaDeServico before the XML is built; the other
                    // option stops the import.
                    dadosPedido.TaxaDeServico = 0;
                }
                else
                {
                    return;
                }
            }

            // Uses the same filter as the product list in the XML. Only items with IndFin set and
            // status Disponivel count, so an order whose items are all in other states is treated
            // as empty.
            if (dadosPedido.Produtos.Where(x => x.IndFin && x.Status.Codigo == TipoMotivoCancelamentoEnum.Disponivel).Count() == 0)
            {
                RetTexto = "A comanda está vazia. Importação cancelada.";
                RetNumero = 1;
                return;
            }

            // The "touchone" XML is passed as text to the business layer. Null customer and
            // address fields become empty elements rather than missing ones. Product codes use
            // CodigoBarra unless NullIfDefault returns null, in which case Plu is used.
            // referenciaId is left out when blank, because LINQ to XML ignores null content.
            // nroclientes defaults to 1. Payments carry tpMod, desc and vPag as attributes.
            var xmlPedido = new XElement("touchone",
                                         new XElement("id", dadosPedido.Id),
                                         new XElement("numcupom", dadosPedido.CodigoPedido),
                                         new XElement("doc", dadosPedido.Cliente?.CpfCnpj ?? ""),
                                         new XElement("xnome", (dadosPedido.Cliente?.RazaoSocial ?? "")),
                                         new XElement("tel", dadosPedido.Cliente?.Telefone ?? ""),
                                         new XElement("xoperador", (dadosPedido.Operador ?? "")),
                                         new XElement("endereco",
                                                      new XElement("cep", (dadosPedido.EnderecoEntrega?.Cep ?? "")),
                                                      new XElement("xlgr", (dadosPedido.EnderecoEntrega?.Logradouro ?? "")),
                                                      new XElement("nro", (dadosPedido.EnderecoEntrega?.Numero ?? "")),
                                                      new XElement("xcpl", (dadosPedido.EnderecoEntrega?.Complemento ?? "")),
                                                      new XElement("xbairro", (dadosPedido.EnderecoEntrega?.Bairro ?? "")),
                                                      new XElement("cmun", (dadosPedido.EnderecoEntrega?.CodigoMunicipio ?? "")),
                                                      new XElement("xmun", (dadosPedido.EnderecoEntrega?.Municipio ?? "")),
                                                      new XElement("uf", (dadosPedido.EnderecoEntrega?.Uf ?? ""))),
                                         new XElement("produtos",
                                                      from x in dadosPedido.Produtos.Where(x => x.IndFin && x.Status.Codigo == TipoMotivoCancelamentoEnum.Disponivel) select
                                                          new XElement("prod",
                                                          new XElement("nitem", x.NItem),
                                                          new XElement("xvendedor", x.Vendedor),
                                                          new XElement("codprod", TrartarString.NullIfDefault(x.CodigoBarra) ?? x.Plu),
                                                          new XElement("descprod", x.Descricao),
                                                          new XElement("qcom", x.Quantidade),
                                                          new XElement("vprod", x.ValorTotal),
                                                          new XElement("vdesc", x.ValorTotalDesconto),
                                                          new XElement("voutro", x.ValorTotalAdicional),
                                                          new XElement("indstatus", x.Status.Codigo == TipoMotivoCancelamentoEnum.Disponivel ? 0 : 1),
                                                          new XElement("integracao",
                                                                      new XElement("tipo", dadosPedido.DadosIntegracao?.CodigoAplicacao),
                                                                      new XElement("cnpj", dadosPedido.DadosIntegracao?.CnpjIntegrador),
                                                                      new XElement("idCadIntTran", dadosPedido.DadosIntegracao?.CredencialCliente),
                                                                      new XElement("xNome", dadosPedido.DadosIntegracao?.NomeIntegrador),
                                                                      string.IsNullOrWhiteSpace(dadosPedido.CodigoReferencia) ? null : new XElement("referenciaId", dadosPedido.CodigoReferencia),
                                                                      new XElement("descLoja", dadosPedido.DadosIntegracao?.CredencialCliente),
                                                                      new XElement("integracaoRef", dadosPedido.DadosIntegracao?.NomeIntegrador)
                                                          ))), //Fim da linha Prod
                                         new XElement("pagamentos",
                                                      from x in dadosPedido.Pagamentos select
                                                          new XElement("pag",
                                                          new XAttribute("tpMod", x.TpMod.Codigo.ToInt()),
                                                          new XAttribute("desc", x.PagamentoDescricao),
                                                          new XAttribute("vPag", x.ValorPago))), //Fim da Pag

                                         new XElement("infadic",
                                                      new XElement("nrocomanda", dadosPedido.CodigoComanda ?? ""),
                                                      new XElement("nroclientes", dadosPedido.QuantidadePessoas.GetValueOrDefault(1)),
                                                      new XElement("vgarcon", dadosPedido.ValorTotalServico),
                                                      new XElement("pgarcon", dadosPedido.TxServico))
                        );


            // The out values come from the confirmation step and replace the defaults set above.
            RetXml = Registro_ConfirmarImportacao(IdMov, IdCadastro, Documento, IdTransportadora, IdTabPreco, IdVendedor, xmlPedido, out RetNumero, out RetTexto);

        }
        catch (Exception erro)
        {
            // Any exception while fetching or building ends here with RetNumero 1 and RetXml still
            // null.
            RetTexto = "Erro ao gerar os dados para importação do pedido. Detalhe: " + erro.Message;
            RetNumero = 1;
        }

    }

    /// <summary>
    /// Imports the XML locally and then confirms it on the remote side. It can also be called
    /// directly with an XML built earlier.
    /// </summary>
    public static XElement Registro_ConfirmarImportacao(Guid? IdMov, int IdCadastro, string Documento, int IdTransportadora, int IdTabPreco, int IdVendedor, XElement xmlPedido, out int RetNumero, out string RetTexto)
    {
        try
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            // This exception is caught by the outer catch, so a null XML ends with RetNumero 1 and
            // a null result instead of escaping to the caller.
            if (xmlPedido == null)
                throw new Exception("Xml do Pedido para importação nula, operação abortada.");

            // Checked before the local import, so nothing is written when the remote confirmation
            // could not be sent.
            if (!CheckForInternetConnection())
            {
                RetTexto = "Sem conectividade com a internet. Ação cancelada.";
                RetNumero = 1;
                return null;
            }

            // The business object receives the current movement, customer, carrier, price table
            // and salesperson chosen in the UI along with the session settings.
            var BLL = new clMovimentacao.Movimentacao_Importacoes()
            {
                StringConexao = Configuracoes.StringConexao,
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja,
                IdSessao = Configuracoes.Id_Sessao,
                IdMov = IdMov,
                IdDest = IdCadastro,
                DocDest = Documento,
                IdTransp = IdTransportadora,
                TabPreco = IdTabPreco,
                IdVendedor = IdVendedor
            };

            // The business layer gets the XML as text and reports back through RetNumero,
            // RetTexto, RetXml and IdMov.
            BLL.Registro_ImportacaoPedidoTouchone(xmlPedido.ToString());

            // A local failure returns before the remote order is touched, so that order can still
            // be imported later.
            if (BLL.RetNumero == 1)
            {
                RetTexto = BLL.RetTexto;
                RetNumero = BLL.RetNumero;
                return BLL.RetXml;
            }

            try
            {
                //Realiza a confirmação da importação do pedido na Touchone
                PedidosTouchone.ImportarPedido(pedidoId: Converte.ToGuid(xmlPedido.Element("id").Value)).GetAwaiter().GetResult();
                // The remote status change comes first, and the sale origin is stored only if it
                // succeeded. The "id" element holds the remote order id written by
                // Registro_ImportarPedido.
                Configuracoes.Registro_GuardarOrigemVenda(BLL.IdMov, Converte.ToGuid(xmlPedido.Element("id").Value));
            }
            catch (Exception ex)
            {
                // The local import has already happened at this point, so RetXml is returned with
                // the error flag while the remote order stays unmarked.
                RetTexto = "Não foi possível realizar a Confirmação de Importação do Pedido. Detalhe: " + ex.Message;
                RetNumero = 1;
                return BLL.RetXml;
            }

            // On success, whatever the business layer reported is passed back unchanged.
            RetTexto = BLL.RetTexto;
            RetNumero = BLL.RetNumero;
            return BLL.RetXml;
        }
        catch (Exception ex)
        {
            RetTexto = "Não foi possível realizar a Confirmação de Importação do Pedido. Detalhe: " + ex.Message;
            RetNumero = 1;
            return null;
        }
    }

    public static bool CheckForInternetConnection(int timeoutMs = 10000)
    {
        // Passes a fixed probe URL and the timeout (10000 ms, 10 seconds, by default) to clv400
        // and returns its answer as is.
        return clv400.CheckForInternetConnection("http://www.gstatic.com/generate_204", timeoutMs);
    }
}
