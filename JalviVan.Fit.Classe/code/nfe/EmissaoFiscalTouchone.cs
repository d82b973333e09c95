/*
 * Sends fiscal documents to a remote fiscal API and keeps the store's fiscal configuration there
 * up to date, using static settings that the caller fills in beforehand. Every request goes
 * through InitializeHttpClient, which prepares the client and, when no bearer token is cached,
 * first gets one from the token endpoint through GerarToken. EmissaoFiscalAsync posts the
 * document. On a 401 it renews the token, and on a 417 it builds the configuration from the
 * store's XML parameters and sends it with a PATCH; in both cases it then retries once. Outcomes
 * are reported through the shared RetNumero and RetTexto properties, which TratarErro fills from
 * error responses.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using TorleRix.Util;
using JalviVan.Fit.Classe.code.nfe.Models.EmissaoFiscal;
using JalviVan.Fit.Classe.code.touchone.promocoes.Models;

namespace JalviVan.Fit.Classe.code.nfe
{
    public class EmissaoFiscalTouchone
    {

        /// <summary>
        /// Sent in the token request body. When it is null or empty, GerarToken raises an error
        /// instead of calling the API, so no token is ever obtained.
        /// </summary>
        public static string TokenKeyMaster { get; set; }
        /// <summary>
        /// Base address used only for the token request in GerarToken.
        /// </summary>
        public static string UrlAPITouchone { get; set; }
        /// <summary>
        /// Base address for both the configuration PATCH and the emission POST.
        /// </summary>
        public static string UrlAPIFiscal { get; set; }
        /// <summary>
        /// Timeout in seconds, applied to every HttpClient this class creates.
        /// </summary>
        public static int TimeoutTransmissaoFiscal { get; set; }
        public static string CodCobranca { get; set; }
        public static string SistemaId { get; set; }
        /// <summary>
        /// When true, MontarOrigem reports a local origin and ignores Dominio.
        /// </summary>
        public static bool ContingenciaLocal { get; set; } = false;
        /// <summary>
        /// Used only in the origin string. Pipe characters are removed from it there so it cannot
        /// add extra fields.
        /// </summary>
        public static string Dominio { get; set; }
        /// <summary>
        /// Reduced to alphanumeric characters before use, both in the token body and as the store
        /// segment of the fiscal API paths.
        /// </summary>
        public static string LojaDoc { get; set; }
        public static bool AutorizarDigValDiferente { get; set; }
        /// <summary>
        /// Only the Nunca value is sent as Nunca. Every other value is sent to the API as
        /// Automatico.
        /// </summary>
        public static clNFe.Contingencia.TpAtivacaoContingencia TpAtivacaoContingencia { get; set; }



        /// <summary>
        /// Builds a pipe-separated origin tag from a prefix, the optional domain and the executable
        /// version. For example, with ContingenciaLocal false, Dominio " loja|a " and version
        /// 20503017, the result is "PDV-RETAGUARDA|lojaa|20503017". With ContingenciaLocal true,
        /// the result is "PDV-LOCAL|20503017".
        /// </summary>
        static string MontarOrigem()
        {
            int versao = VersaoExecutavel();

            if (ContingenciaLocal)
                return "PDV-LOCAL|" + versao;

            string domain = (Dominio ?? string.Empty).Trim().Replace("|", string.Empty);

            if (string.IsNullOrEmpty(domain))
                return "PDV-RETAGUARDA|" + versao;

            return "PDV-RETAGUARDA|" + domain + "|" + versao;
        }

        static int VersaoExecutavel()
        {
            Version v = System.Reflection.Assembly.GetEntryAssembly()?.GetName().Version;
            if (v == null)
                return 0;
            return Converte.CInt(v.Major.ToString("0") + v.Minor.ToString("00") + v.Build.ToString("00") + v.Revision.ToString("000"));
        }

        /// <summary>
        /// Accepts a server certificate only when there are no SSL policy errors, so any chain or
        /// name error rejects it.
        /// </summary>
        static bool AllwaysGoodCertificate(object sender, X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors policyErrors)
        {
            return policyErrors == System.Net.Security.SslPolicyErrors.None;
        }





        /// <summary>
        /// Cached bearer token shared by all calls. It stays empty until GerarToken succeeds and is
        /// cleared when a new token is forced.
        /// </summary>
        private static string tokenAtual = "";

        /// <summary>
        /// 0 : sem erro
        /// 1 : com erro
        /// </summary>
        public static int RetNumero { get; private set; } = 0;
        /// <summary>
        /// Error message that goes with RetNumero 1. Like RetNumero, it is shared by every call, so
        /// it reflects the most recent operation.
        /// </summary>
        public static string RetTexto { get; private set; } = "";


        /// <summary>
        /// Gets a bearer token into tokenAtual. It only calls the API when the cache is empty or
        /// xGerarTokenNovo forces a refresh, so an existing token is kept otherwise. Failures do
        /// not throw to the caller: they set RetNumero to 1 and leave tokenAtual empty.
        /// </summary>
        private static async Task GerarToken(bool xGerarTokenNovo)
        {
            // Resets the shared result first. Because callers check RetNumero right after
            // InitializeHttpClient, a failure here is what stops them.
            RetNumero = 0; RetTexto = "";

            try
            {
                if (xGerarTokenNovo)
                    tokenAtual = string.Empty;

                if (string.IsNullOrEmpty(tokenAtual))
                {
                    if (string.IsNullOrEmpty(TokenKeyMaster))
                        throw new Exception("Token de integração interna não informada, entre em contato com o administrador do sistema.");

                    // These two settings apply to the whole process, not just this request. The
                    // callback is added again on every token request.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(AllwaysGoodCertificate);

                    Log.SalvarLogDia("-ComunicacaoFiscalTouchone", "GerarToken - Inicio");

                    // The handler's own callback applies the same rule as AllwaysGoodCertificate,
                    // for this client only.
                    var handler = new HttpClientHandler()
                    {
                        ServerCertificateCustomValidationCallback = (sender, cert, chain, sslPolicyErrors) => { return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None; }
                    };
                    using (HttpClient cli = new HttpClient(handler))
                    {
                        cli.DefaultRequestHeaders.Clear();
                        // Asks the server to close the connection after each response, so no
                        // connection is reused between calls.
                        cli.DefaultRequestHeaders.ConnectionClose = true;
                        cli.DefaultRequestHeaders.TryAddWithoutValidation("Domain", "app.fiscal-api.example");
                        cli.DefaultRequestHeaders.TryAddWithoutValidation("accept", "text/plain");
                        cli.BaseAddress = new Uri(UrlAPITouchone);
                        cli.Timeout = TimeSpan.FromSeconds(TimeoutTransmissaoFiscal);
                        string request_uri = "api/v6/Auth/token-key";

                        // The body carries the master key plus the billing origin: billing code,
                        // system id and the store document reduced to alphanumerics.
                        using (var content = new StringContent(JsonConvert.SerializeObject(new
                        {
                            TokenKeyMaster = TokenKeyMaster,
                            OrigemCobrancaChavePadrao = new
                            {
                                CodCobranca = CodCobranca,
                                SistemaId = SistemaId,
                                DocLoja = Converte.ToAlphaNumericString(LojaDoc),
                            }
                        }), Encoding.UTF8, "text/json"))
                        {

                            Log.SalvarLogDia("-ComunicacaoFiscalTouchone", "GerarToken - Chamando API " + UrlAPITouchone);
                            // Waits synchronously for the POST to finish, and only then awaits the
                            // body read.
                            using (HttpResponseMessage ret = cli.PostAsync(request_uri, content).GetAwaiter().GetResult())
                            {
                                Log.SalvarLogDia("-ComunicacaoFiscalTouchone", "GerarToken - Chamada API finalizada - StatusCode" + ret.StatusCode.ToString());
                                if (!ret.IsSuccessStatusCode)
                                {
                                    // TratarErro sets RetNumero to 1 and RetTexto from the
                                    // response, and tokenAtual stays empty.
                                    await TratarErro(ret).ConfigureAwait(false);
                                    return;
                                }
                                ApiIntegracaoResponse tokenKeyView = JsonConvert.DeserializeObject<ApiIntegracaoResponse>(await ret.Content.ReadAsStringAsync().ConfigureAwait(false));
                                tokenAtual = tokenKeyView.AccessToken;
                                return;



                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Catches the missing-key exception as well as network or parsing errors, so
                // GerarToken never throws.
                RetNumero = 1; RetTexto = ex.Message;
                Log.SalvarLogDia("-ComunicacaoFiscalTouchone", "GerarToken - Erro Inesperado " + ex);
                return;
            }
            finally
            {
                Log.SalvarLogDia("-ComunicacaoFiscalTouchone", "GerarToken - Processo finalizado");
            }
        }




        /// <summary>
        /// Prepares a caller-owned client with base address, timeout and headers, then attaches the
        /// bearer token. If no token is cached it calls GerarToken(false) first. When that fails,
        /// the header still carries an empty token, so callers must check RetNumero before sending.
        /// </summary>
        private static async Task<HttpClient> InitializeHttpClient(HttpClient cli, string urlBase)
        {
            cli.DefaultRequestHeaders.Clear();
            cli.DefaultRequestHeaders.ConnectionClose = true;
            cli.BaseAddress = new Uri(urlBase);
            cli.Timeout = TimeSpan.FromSeconds(TimeoutTransmissaoFiscal);
            cli.DefaultRequestHeaders.TryAddWithoutValidation("Domain", "app.fiscal-api.example");
            if (string.IsNullOrWhiteSpace(tokenAtual))
            {
                await GerarToken(false).ConfigureAwait(false);
            }

            cli.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", tokenAtual);
            return cli;
        }

        /// <summary>
        /// Sends the fiscal configuration with a PATCH to the store's configuracao-fiscal path.
        /// Exceptions are not caught here, so they propagate to the caller, while HTTP errors are
        /// reported through RetNumero and RetTexto.
        /// </summary>
        public static async Task ManutencaoConfigsAsync(ConfiguracaoFiscalRequestModel configuracaoFiscalRequest, bool xRetentar = true)
        {
            RetNumero = 0; RetTexto = "";
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(AllwaysGoodCertificate);
            var handler = new HttpClientHandler()
            {
                ServerCertificateCustomValidationCallback = (sender, cert, chain, sslPolicyErrors) => { return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None; }
            };
            using (HttpClient cli = new HttpClient(handler))
            {
                await InitializeHttpClient(cli, UrlAPIFiscal).ConfigureAwait(false);
                if (RetNumero == 1) return;
                string request_uri = "api/v3/empresa/" + Converte.ToAlphaNumericString(LojaDoc) + "/configuracao-fiscal";

                using (var content = new StringContent(JsonConvert.SerializeObject(configuracaoFiscalRequest), Encoding.UTF8, "application/json"))
                {
                    using (var request = new HttpRequestMessage(new HttpMethod("PATCH"), request_uri))
                    {
                        request.Content = content;
                        using (HttpResponseMessage ret = cli.SendAsync(request, HttpCompletionOption.ResponseContentRead).GetAwaiter().GetResult())
                        {
                            // On a 401, a fresh token is forced and the call is repeated once with
                            // xRetentar false. A second 401 then goes to TratarErro instead of
                            // looping.
                            if ((ret.StatusCode == HttpStatusCode.Unauthorized) & xRetentar) // UNAUTHORIZED
                            {
                                await GerarToken(xRetentar).ConfigureAwait(false);
                                await ManutencaoConfigsAsync(configuracaoFiscalRequest, false).ConfigureAwait(false);
                                return;
                            }
                            if (!ret.IsSuccessStatusCode)
                            {
                                await TratarErro(ret).ConfigureAwait(false);
                            }

                            return;
                        }
                    }


                }
            }
        }
        /// <summary>
        /// Builds the configuration request from the store's XML parameters and sends it through
        /// the public overload. Each value is the vConfig of the first lojaConfig element under
        /// retParametros whose cod matches. A null XML or a missing entry yields a null value
        /// rather than an error.
        /// </summary>
        static async Task ManutencaoConfigsAsync(XElement xXmlConfigs, bool xRetentar = true)
        {
            var configs = xXmlConfigs?.Element("retParametros");
            var certificadoDigitalSenha = "CERTIFICADO_SENHA_PLACEHOLDER";
            var tokenIdRetorno = configs?.Elements("lojaConfig").Where(x => x.Attribute("cod").Value == "119").FirstOrDefault()?.Attribute("vConfig")?.Value; //IdToken ->recuperado da IdCSC119 
            var CSCRetorno = configs?.Elements("lojaConfig").Where(x => x.Attribute("cod").Value == "120").FirstOrDefault()?.Attribute("vConfig")?.Value;//CSC

            var certificado = new Certificado();
            System.Security.Cryptography.X509Certificates.X509Certificate2 certInstalado = null;
            // The certificate is looked up with one configuration value first and, if that throws,
            // with the other. When both fail, certInstalado remains null.
            try
            {
                certInstalado = certificado.RetornarCertificado(CSCRetorno);

            }
            catch (Exception ExCertificado)
            {
                Log.SalvarLogDia("-ComunicacaoFiscalTouchone", "ManutencaoConfigsAsync - Erro ao carregar certificado instalado 120 : " + CSCRetorno + "\n" + ExCertificado);
                try
                {
                    certInstalado = certificado.RetornarCertificado(tokenIdRetorno);
                }
                catch (Exception ExCertificadoAlternativo)
                {
                    Log.SalvarLogDia("-ComunicacaoFiscalTouchone", "ManutencaoConfigsAsync - Erro ao carregar certificado instalado 119 : " + tokenIdRetorno + "\n" + ExCertificadoAlternativo);
                }
            }

            byte[] certificadoDigital;
            try
            {
                // Exports the certificate with its private key as PFX, protected by the same
                // password that is sent as Senha. If no certificate was found, or its key is not
                // exportable, this step throws and ends in the exception below.
                certificadoDigital = certInstalado.Export(X509ContentType.Pfx, certificadoDigitalSenha);
            }
            catch (Exception ptfEx)
            {
                Log.SalvarLogDia("-ComunicacaoFiscalTouchone", "ManutencaoConfigsAsync - Erro ao exportar certificado: " + ptfEx);
                // This exception is not caught in this class. When the call comes from
                // EmissaoFiscalAsync, its message ends up in RetTexto.
                throw new Exception("Erro ao exportar o certificado digital. Verifique se o certificado está instalado corretamente com a opção de 'Marcar chave como exportável' habilitada.");
            }


            var CIdTokenRetorno = configs?.Elements("lojaConfig").Where(x => x.Attribute("cod").Value == "518").FirstOrDefault()?.Attribute("vConfig")?.Value; //CIdToken ->recuperado da IdCSC518 
            var CSCAlternativaRetorno = configs?.Elements("lojaConfig").Where(x => x.Attribute("cod").Value == "519").FirstOrDefault()?.Attribute("vConfig")?.Value;//CSC alternativa
            // Document and CNPJ values are reduced to alphanumerics. idCSRT is kept only as digits
            // and converted to a nullable int.
            var DocumentoContabilidadeRetorno = configs?.Elements("lojaConfig").Where(x => x.Attribute("cod").Value == "129").FirstOrDefault()?.Attribute("vConfig")?.Value.ToAlphaNumericString();
            var CNPJRetorno = configs?.Elements("lojaConfig").Where(x => x.Attribute("cod").Value == "180").FirstOrDefault()?.Attribute("vConfig")?.Value.ToAlphaNumericString();
            var contatoRetorno = configs?.Elements("lojaConfig").Where(x => x.Attribute("cod").Value == "181").FirstOrDefault()?.Attribute("vConfig")?.Value;
            var emailRetorno = configs?.Elements("lojaConfig").Where(x => x.Attribute("cod").Value == "182").FirstOrDefault()?.Attribute("vConfig")?.Value;
            var foneRetorno = configs?.Elements("lojaConfig").Where(x => x.Attribute("cod").Value == "183").FirstOrDefault()?.Attribute("vConfig")?.Value;
            var idCSRTRetorno = configs?.Elements("lojaConfig").Where(x => x.Attribute("cod").Value == "184").FirstOrDefault()?.Attribute("vConfig")?.Value.ToNumericString().ToIntNullable();
            var hashCSRTRetorno = configs?.Elements("lojaConfig").Where(x => x.Attribute("cod").Value == "185").FirstOrDefault()?.Attribute("vConfig")?.Value;
            // The environment is always production and the certificate type is always A1, whatever
            // the XML holds.
            ConfiguracaoFiscalRequestModel configuracaoFiscal = new ConfiguracaoFiscalRequestModel
            {
                PFXBase64 = Convert.ToBase64String(certificadoDigital),
                Senha = certificadoDigitalSenha,
                CIdToken = CIdTokenRetorno,
                CSC = CSCAlternativaRetorno,
                TpAmb = TipoAmbEnum.Producao,
                TpCertificado = TipoCertificadoEnum.A1,
                ManifestoAutomatico = false,
                AutorizarDigValDiferente = AutorizarDigValDiferente,
                DocumentoContabilidade = DocumentoContabilidadeRetorno,
                CNPJ = CNPJRetorno,
                xContato = contatoRetorno,
                email = emailRetorno,
                fone = foneRetorno,
                idCSRT = idCSRTRetorno,
                hashCSRT = hashCSRTRetorno,
            };


            await ManutencaoConfigsAsync(configuracaoFiscal, xRetentar).ConfigureAwait(false);
        }

        /// <summary>
        /// Posts the fiscal document and returns the API's parsed response, or null on any failure,
        /// with RetNumero and RetTexto set. The first attempt may recover once from a 401 by
        /// forcing a new token, or from a 417 by sending the configuration built from xXmlConfigs.
        /// The retry runs with xRetentar false, so it cannot recover again.
        /// </summary>
        public static async Task<NovaTransmissaoRetornoModel> EmissaoFiscalAsync(string xReferencia, string xXmlNFe, XElement xXmlConfigs, bool xRetentar = true)
        {
            RetNumero = 0; RetTexto = "";
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(AllwaysGoodCertificate);
                var handler = new HttpClientHandler()
                {
                    ServerCertificateCustomValidationCallback =
                     (sender, cert, chain, sslPolicyErrors) => { return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None; }
                };
                using (HttpClient cli = new HttpClient(handler))
                {
                    await InitializeHttpClient(cli, UrlAPIFiscal).ConfigureAwait(false);
                    // Stops when getting the token failed. RetTexto already holds the reason.
                    if (RetNumero == 1) return null;
                    string request_uri = "api/v3/empresa/" + Converte.ToAlphaNumericString(LojaDoc) + "/emissao-fiscal";

                    string origem = MontarOrigem();

                    string bodyParams = JsonConvert.SerializeObject(new
                    {
                        referencia = xReferencia,
                        xml = xXmlNFe,
                        Origem = origem,
                        AtivarContigenciaFsDaSefaz = TpAtivacaoContingencia == clNFe.Contingencia.TpAtivacaoContingencia.Nunca ? TipoAtivacaoContingenciaEnum.Nunca : TipoAtivacaoContingenciaEnum.Automatico,
                        destContato = xXmlConfigs.Element("destEmail")?.Value ?? xXmlConfigs.Element("destFone")?.Value,
                    });

                    Log.SalvarLogDia("-ComunicacaoFiscalTouchone", "EmissaoFiscalAsync - Inicio \nBody: " + bodyParams);
                    using (var content = new StringContent(bodyParams, Encoding.UTF8, "text/json"))
                    {

                        // Waits synchronously on the POST result, like the token request does.
                        using (HttpResponseMessage ret = cli.PostAsync(request_uri, content).Result)
                        {
                            Log.SalvarLogDia("-ComunicacaoFiscalTouchone", "EmissaoFiscalAsync - Chamada API finalizada - StatusCode " + ret.StatusCode.ToString());

                            if ((ret.StatusCode == HttpStatusCode.Unauthorized) & xRetentar) // UNAUTHORIZED
                            {
                                await GerarToken(xRetentar).ConfigureAwait(false);
                                return await EmissaoFiscalAsync(xReferencia: xReferencia, xXmlNFe: xXmlNFe, xXmlConfigs: xXmlConfigs, false).ConfigureAwait(false);
                            }
                            else
                            if ((ret.StatusCode == HttpStatusCode.ExpectationFailed) & xRetentar)
                            {
                                // Any failure in the configuration PATCH does not stop the retry.
                                // The retried call resets RetNumero, so its own outcome is what
                                // gets reported.
                                await ManutencaoConfigsAsync(xXmlConfigs, true).ConfigureAwait(false);
                                return await EmissaoFiscalAsync(xReferencia: xReferencia, xXmlNFe: xXmlNFe, xXmlConfigs: xXmlConfigs, false).ConfigureAwait(false);

                            }
                            // Reached on the first attempt for statuses other than 401 and 417,
                            // and on the retry for any status.
                            if (!ret.IsSuccessStatusCode)
                            {
                                await TratarErro(ret).ConfigureAwait(false);
                                return null;
                            }
                            else
                            {
                                var content_str = await ret.Content.ReadAsStringAsync().ConfigureAwait(false);
                                Log.SalvarLogDia("-ComunicacaoFiscalTouchone", "EmissaoFiscalAsync - Response " + content_str);
                                // Only a success response is parsed into the return model. The raw
                                // body is logged first.
                                return JsonConvert.DeserializeObject<NovaTransmissaoRetornoModel>(content_str);

                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches everything, including the certificate export exception raised while
                // rebuilding the configuration, so callers only see null plus RetNumero 1.
                RetNumero = 1; RetTexto = ex.Message;
                Log.SalvarLogDia("-ComunicacaoFiscalTouchone", "EmissaoFiscalAsync - Erro Inesperado " + ex);
                return null;
            }
            finally
            {
                Log.SalvarLogDia("-ComunicacaoFiscalTouchone", "EmissaoFiscalAsync - Processo finalizado");
            }
        }


        /// <summary>
        /// Marks the shared result as failed and fills RetTexto from the Title of the error body.
        /// If the body gives no title, for example an empty body on a 500, the text becomes "Erro
        /// de Comunicação com a API. Status Code: InternalServerError". If the body is not valid
        /// JSON, the parse error's message is used instead.
        /// </summary>
        private static async Task TratarErro(HttpResponseMessage responseMessage)
        {
            RetNumero = 1;

            var content_response = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);
            Log.SalvarLogDia("-ComunicacaoFiscalTouchone", "TratarErro - CONTENT - " + content_response);

            try
            {
                RetTexto = JsonConvert.DeserializeObject<ErrorResponse>(content_response)?.Title ??
                    ("Erro de Comunicação com a API. Status Code: " + responseMessage.StatusCode.ToString());
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia("-ComunicacaoFiscalTouchone", "TratarErro - EXCEPTION - " + ex.ToString());
                RetTexto = "Erro de Comunicação com a API. Detalhe: " + ex.Message;
            }
        }


    }
}
