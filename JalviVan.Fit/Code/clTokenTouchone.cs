/*
 * Gets an access token from a remote authentication API and caches it in static fields shared by
 * the whole process, along with a company Id read from the token. GerarToken is the entry point:
 * it reuses the cached token unless asked for a new one, and otherwise runs one of two logins
 * depending on the configuration. Both logins post JSON to the configured base URL and hand failed
 * responses to TratarErro, which logs and throws. They then decode the returned JWT to choose the
 * company.
 */
using Newtonsoft.Json;
using JalviVan.Fit.Classe;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Classe.code.nfe.Models.EmissaoFiscal;
using JalviVan.Fit.Code.Integracoes.Touchone;
using JalviVan.Fit.Code.Integracoes.Touchone.Models;
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Net.Http;
using System.Reflection.Emit;
using System.Security.Claims;
using System.Text;
using System.Threading.Tasks;

namespace JalviVan.Fit.Code
{
    public class clTokenTouchone
    {
        /// <summary>
        /// Empty means no token is cached, so the next GerarToken call logs in again.
        /// </summary>
        public static string tokenAtual = string.Empty;
        /// <summary>
        /// Set only from a token carrying a non-empty empresa claim; a token without it leaves the
        /// previous value in place.
        /// </summary>
        public static Guid empresaId = Guid.Empty;
        /// <summary>
        /// Logs in when xGerarTokenNovo is true or nothing is cached. The email path runs only when
        /// both email and password are set; if either is empty, the token-key login runs instead.
        /// </summary>
        public static async Task<string> GerarToken(bool xGerarTokenNovo)
        {
            if (xGerarTokenNovo)
                tokenAtual = string.Empty;
            if (string.IsNullOrEmpty(tokenAtual))
            {
                if (string.IsNullOrEmpty(Configuracoes.Touchone_Email) || string.IsNullOrEmpty(Configuracoes.Touchone_Senha))
                    await GerarToken_TokenKey();
                else
                    await GerarToken_EmailSenha();
            }
            return tokenAtual;
        }
        private static async Task<string> GerarToken_TokenKey()
        {

            // Without the master key this login cannot proceed, so it fails before any network
            // call.
            if (string.IsNullOrEmpty(Configuracoes.Touchone_TokenKeyMaster))
                throw new Exception("Token de integração interna não informada, entre em contato com o administrador do sistema.");

            using (var httpClient = new HttpClient(new HttpClientHandler()))
            {
                httpClient.DefaultRequestHeaders.Clear();
                httpClient.DefaultRequestHeaders.ConnectionClose = true;
                httpClient.DefaultRequestHeaders.TryAddWithoutValidation("Domain", "app.plataforma-vendas.example");
                httpClient.DefaultRequestHeaders.TryAddWithoutValidation("accept", "text/plain");
                httpClient.BaseAddress = new Uri(Configuracoes.UrlAPITouchone);
                // Company documents below go through the same converter, so both sides of the
                // comparison are normalized alike.
                string lojaDoc = TorleRix.Util.Converte.ToAlphaNumericString(Configuracoes.Loja_Doc);
                var restServicePath = "api/v6/Auth/token-key";
                var content = new StringContent(JsonConvert.SerializeObject(new
                {
                    model = Configuracoes.Touchone_TokenKeyMaster,
                    company = new
                    {
                        cnpj = lojaDoc
                    }
                }), System.Text.Encoding.UTF8, "text/json");
                using (var response = httpClient.PostAsync(restServicePath, content).ConfigureAwait(false).GetAwaiter().GetResult())
                {
                    // TratarErro throws on every path, so a failed response never reaches the
                    // parsing below.
                    if (!response.IsSuccessStatusCode)
                        await TratarErro(response.Content);
                    string conteudoResposta = await response.Content.ReadAsStringAsync();
                    var objResposta = JsonConvert.DeserializeObject<ApiIntegracaoResponse>(conteudoResposta);
                    var handler = new JwtSecurityTokenHandler();
                    JwtSecurityToken jsonToken = handler.ReadJwtToken(objResposta.AccessToken);
                    var tmpClaim = jsonToken.Claims?.FirstOrDefault((p) => p.Type == "empresa");
                    if (!string.IsNullOrEmpty(tmpClaim?.Value))
                    {
                        List<TouchoneJWTContentEmpresa> empresas = JsonConvert.DeserializeObject<List<TouchoneJWTContentEmpresa>>(tmpClaim.Value);
                        // Prefers the company whose document matches the store's, then the first
                        // listed, then Guid.Empty. Example: with companies A and B and a store
                        // document matching B, B's Id is used; with no match, A's; with an empty
                        // list, Guid.Empty.
                        empresaId = (empresas.FirstOrDefault(x => TorleRix.Util.Converte.ToAlphaNumericString(x.Documento) == lojaDoc) ?? empresas.FirstOrDefault())?.Id ?? Guid.Empty;
                    }
                    // Cached only after parsing succeeded, so on any exception the cache stays
                    // empty and the next call tries again.
                    tokenAtual = objResposta.AccessToken;
                    return tokenAtual;
                }
            }
        }
        /// <summary>
        /// Same flow as GerarToken_TokenKey but sends the configured email and password; the
        /// company choice and caching are identical.
        /// </summary>
        private static async Task<string> GerarToken_EmailSenha()
        {
            using (var httpClient = new HttpClient(new HttpClientHandler()))
            {
                httpClient.DefaultRequestHeaders.Clear();
                httpClient.DefaultRequestHeaders.ConnectionClose = true;

                httpClient.DefaultRequestHeaders.TryAddWithoutValidation("Domain", "app.plataforma-vendas.example");
                httpClient.DefaultRequestHeaders.TryAddWithoutValidation("accept", "text/plain");
                httpClient.BaseAddress = new Uri(Configuracoes.UrlAPITouchone);
                string lojaDoc = TorleRix.Util.Converte.ToAlphaNumericString(Configuracoes.Loja_Doc);
                var restServicePath = "api/v6/Auth/token-email";
                var content = new StringContent(JsonConvert.SerializeObject(new
                {
                    email = Configuracoes.Touchone_Email,
                    password = Configuracoes.Touchone_Senha
                }), System.Text.Encoding.UTF8, "text/json");
                using (var response = httpClient.PostAsync(restServicePath, content).ConfigureAwait(false).GetAwaiter().GetResult())
                {
                    if (!response.IsSuccessStatusCode)
                        await TratarErro(response.Content);
                    string conteudoResposta = await response.Content.ReadAsStringAsync();
                    var objResposta = JsonConvert.DeserializeObject<ApiIntegracaoResponse>(conteudoResposta);
                    var handler = new JwtSecurityTokenHandler();
                    JwtSecurityToken jsonToken = handler.ReadJwtToken(objResposta.AccessToken);
                    var tmpClaim = jsonToken.Claims?.FirstOrDefault((p) => p.Type == "empresa");
                    if (!string.IsNullOrEmpty(tmpClaim?.Value))
                    {
                        List<TouchoneJWTContentEmpresa> empresas = JsonConvert.DeserializeObject<List<TouchoneJWTContentEmpresa>>(tmpClaim.Value);
                        empresaId = (empresas.FirstOrDefault(x => TorleRix.Util.Converte.ToAlphaNumericString(x.Documento) == lojaDoc) ?? empresas.FirstOrDefault())?.Id ?? Guid.Empty;
                    }
                    tokenAtual = objResposta.AccessToken;
                    return tokenAtual;
                }
            }
        }
        /// <summary>
        /// Turns an error response into an exception and throws on every path, after logging the
        /// raw body and the exception.
        /// </summary>
        public static async Task TratarErro(HttpContent content)
        {
            string conteudoResposta;
            conteudoResposta = await content.ReadAsStringAsync();

            bool enviarErroNaResposta = false;
            try
            {
                var erroResposta = JsonConvert.DeserializeObject<ErrorResponse>(conteudoResposta);
                enviarErroNaResposta = true;
                // Thrown inside the try, so the catch logs it too; the flag set just before makes
                // the catch rethrow it with the Title as its message.
                throw new Exception(erroResposta.Title);
            }
            catch (Exception ex)
            {
                TorleRix.Util.Log.SalvarLogDia("-Touchone", "TratarErro - CONTENT - " + conteudoResposta);
                TorleRix.Util.Log.SalvarLogDia("-Touchone", "TratarErro - EXCEPTION - " + ex.ToString());
                if (enviarErroNaResposta)
                    throw;
                // Reached when deserialization fails or returns null, since the flag is still
                // false then; a null result fails at the Title access.
                throw new Exception("Erro de Comunicação com a API. Detalhe: " + ex.Message);
            }


        }
    }
}
