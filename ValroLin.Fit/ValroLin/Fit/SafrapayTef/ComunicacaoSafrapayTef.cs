/*
 * Runs card sales and cancellations against a local HTTP payment API on behalf of the IComunicacao
 * abstraction. The public entry points that reach the service first call GarantirSessao, which
 * runs Init again when the client is missing, when the last Init did not finish, or when the token
 * or activation code has changed. Init reads the pin pad status and posts the activation request
 * only when the status is NOTINITIALIZED. Later requests go through Get and Post into
 * ExecutarRequisicao, which holds _authLock and, on a 401, reauthorizes and resends once. A sale
 * or cancellation is submitted, then polled on a new thread until the service reports FINISHED;
 * the result is saved with TefDados and reported through OnFinalizar, and EmTransacao marks the
 * polling so CancelarTransacaoAtual knows whether to send an abort.
 */
using Newtonsoft.Json;
using TorleRix.Util;
using ValroLin.Fit.Dados;
using ValroLin.Fit.Modelos;
using static ValroLin.Fit.SafrapayTef.ModelosSafrapay;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace ValroLin.Fit.SafrapayTef
{
    /// <summary>
    /// Comunicação com Safrapay TEF versão API
    /// </summary>
    internal class ComunicacaoSafrapayTef : IComunicacao
    {

        #region Variaveis

        /// <summary>
        /// Base address for every relative path below; IniciarClient assigns it to each new
        /// HttpClient it creates.
        /// </summary>
        public string _urlBase = "https://localhost:4090/v1/";

        public string _urlPinPadInit = "pinpad/init";
        public string _urlStatus = "status";

        public string _urlAuthorization = "charge/authorization";

        /// <summary>
        /// {nsu} is a literal placeholder that callers fill with string Replace before each
        /// request, so an NSU of "123" gives "charge/confirmation?nsu=123".
        /// </summary>
        public string _urlConfirmation = "charge/confirmation?nsu={nsu}";

        public string _urlAbort = "charge/authorization/abort";

        /// <summary>
        /// Filled the same way as the confirmation path; IniciarCancelamento and the cancellation
        /// polling loop both send this same GET with the original NSU.
        /// </summary>
        public string _urlCancellation = "charge/cancelation?nsu={nsu}";

        public string _urlReversal = "charge/reversal?nsu={nsu}";

        public string _urlPending = "charge/pending";

        /// <summary>
        /// MostrarNoPinPad puts the message text into the query string through a plain Replace of
        /// {message}.
        /// </summary>
        public string _urlDisplayMessage = "pinpad/display?message={message}";

        public string _urlGetDados = "pinpad/input/getcleardata";

        /// <summary>
        /// Replaced by IniciarClient on every Init; ExecutarRequisicao throws while it is null.
        /// </summary>
        public HttpClient _client;

        /// <summary>
        /// Kept without '/' characters, so GarantirSessao compares it with the normalized incoming
        /// token rather than with the raw one.
        /// </summary>
        public string _tokenAtual;
        public string _activationCode;
        private string _nomeLojista;
        /// <summary>
        /// Becomes true only on the last line of a successful Init. Init and ReautorizarSessao
        /// clear it first, so if Init throws, the next GarantirSessao call runs Init again.
        /// </summary>
        private bool _sessaoInicializada;
        /// <summary>
        /// Serializes the session check, Init and every gated request. ExecutarRequisicao holds it
        /// for the whole blocking round trip, so the caller's thread and the polling thread send
        /// requests one at a time.
        /// </summary>
        private readonly object _authLock = new object();
        /// <summary>
        /// True only while ExecutarRequisicao is reauthorizing and resending; during that window a
        /// further 401 is returned as is instead of starting another reauthorization.
        /// </summary>
        private bool _emReautorizacao;
        /// <summary>
        /// Set and cleared by the polling threads; CancelarTransacaoAtual reads it to decide
        /// whether an abort is sent.
        /// </summary>
        private bool EmTransacao;

        #endregion

        #region Client Safrapay

        /// <summary>
        /// Builds a fresh HttpClient with the base address, a Connection: close header and the bare
        /// token as the Authorization value, with no scheme prefix. Throws when no token is set.
        /// </summary>
        public void IniciarClient()
        {
            if (string.IsNullOrEmpty(_tokenAtual))
                throw new Exception("O Token não foi Informado");

            // Disposing the old client before replacing it keeps an earlier token's default
            // headers from carrying over.
            _client?.Dispose();
            _client = new HttpClient();
            _client.BaseAddress = new Uri(_urlBase);
            _client.DefaultRequestHeaders.ConnectionClose = true;
            try
            {
                // Strips '/' in the same way NormalizarToken does, for callers that set
                // _tokenAtual directly before calling this method.
                if (_tokenAtual.Contains("/"))
                {
                    Log.SalvarLogDia("SafrapayTef", "  O Token atual contem '/'. (IniciarClient)");
                    _tokenAtual = _tokenAtual.Replace("/", "");
                    Log.SalvarLogDia("SafrapayTef", "  Token Atualizado. (IniciarClient)");
                }

                // If the header value is rejected, the error is only logged and the client has no
                // Authorization header, so later requests would come back as 401.
                _client.DefaultRequestHeaders.Add("Authorization", _tokenAtual);
            }
            catch (Exception e)
            {
                Log.SalvarLogDia("SafrapayTef", $" Erro (IniciarClient). Detalhe: {e.Message}");
            }
        }

        /// <summary>
        /// Returns null or whitespace input unchanged and otherwise removes every '/'; for example
        /// "ab/c/d" becomes "abcd".
        /// </summary>
        private static string NormalizarToken(string token)
        {
            if (string.IsNullOrWhiteSpace(token))
                return token;

            if (!token.Contains("/"))
                return token;

            return token.Replace("/", "");
        }

        /// <summary>
        /// Validates outside the lock, then re-checks the session inside _authLock so that two
        /// threads cannot both run Init. The store name is not compared, so changing only
        /// nomeLojista does not trigger a new Init.
        /// </summary>
        private void GarantirSessao(string token, string activationCode, string nomeLojista)
        {
            if (string.IsNullOrWhiteSpace(token))
                throw new Exception("Token não Informado");
            if (string.IsNullOrWhiteSpace(activationCode))
                throw new Exception("ActivationCode não Informado");

            var tokenNormalizado = NormalizarToken(token);
            lock (_authLock)
            {
                // Ordinal comparison against the normalized token, because _tokenAtual is stored
                // normalized; a raw token containing '/' would otherwise never match.
                var sessaoOk = _client != null
                    && _sessaoInicializada
                    && string.Equals(_tokenAtual, tokenNormalizado, StringComparison.Ordinal)
                    && string.Equals(_activationCode, activationCode, StringComparison.Ordinal);

                if (!sessaoOk)
                    Init(token, activationCode, nomeLojista);
            }
        }

        /// <summary>
        /// Called only from ExecutarRequisicao while _authLock is held. It reruns Init with the
        /// stored credentials, which recreates the client and redoes the status check and
        /// activation.
        /// </summary>
        private void ReautorizarSessao()
        {
            if (string.IsNullOrWhiteSpace(_tokenAtual) || string.IsNullOrWhiteSpace(_activationCode))
                throw new Exception("Não é possível reautorizar: Token/ActivationCode ausentes.");

            Log.SalvarLogDia("SafrapayTef", "401 recebido. Reautorizando sessão (única tentativa).");
            // Cleared before Init, so that a throwing Init leaves the session marked unusable and
            // the next GarantirSessao call retries it.
            _sessaoInicializada = false;
            Init(_tokenAtual, _activationCode, _nomeLojista);
        }

        /// <summary>
        /// The request is passed as a delegate so that it can be built and sent a second time after
        /// reauthorizing. Responses other than 401 are returned directly. A 401 leads to one
        /// reauthorization and one resend, and exceptions from Init propagate to the caller.
        /// </summary>
        private HttpResponseMessage ExecutarRequisicao(Func<HttpResponseMessage> requisicao)
        {
            lock (_authLock)
            {
                if (_client == null)
                    throw new Exception("Client TEF não inicializado.");

                var response = requisicao();

                if (response.StatusCode != System.Net.HttpStatusCode.Unauthorized)
                    return response;

                if (_emReautorizacao)
                {
                    Log.SalvarLogDia("SafrapayTef", "401 durante reautorização/retry — abortando para evitar ciclo infinito.");
                    return response;
                }

                try
                {
                    // Releases the body of the first 401 response before the retry; any error from
                    // disposing it is swallowed.
                    response.Content?.Dispose();
                }
                catch { /* ignora */ }

                _emReautorizacao = true;
                try
                {
                    ReautorizarSessao();
                    // The delegate reads _client when it runs, so the retry uses the new client
                    // and token that Init just installed.
                    response = requisicao();
                    if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        Log.SalvarLogDia("SafrapayTef", "401 persistiu após reautorização — não haverá novo retry.");
                    return response;
                }
                finally
                {
                    // Reset in finally so that a throwing reauthorization does not leave every
                    // later 401 unretried.
                    _emReautorizacao = false;
                }
            }
        }

        private HttpResponseMessage Get(string url)
        {
            // Blocks on .Result while the lock is held. A transport failure surfaces as an
            // AggregateException, which RetornaException unwraps to the innermost message.
            return ExecutarRequisicao(() => _client.GetAsync(url).Result);
        }

        private HttpResponseMessage Post(string url, object body)
        {
            return ExecutarRequisicao(() =>
            {
                // The content is created inside the delegate, so the retry after a 401 serializes
                // the body again rather than reusing the first content. The body is sent as
                // "text/json".
                StringContent content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "text/json");
                return _client.PostAsync(url, content).Result;
            });
        }

        /// <summary>Sem gate de sessão — uso exclusivo dentro de Init.</summary>
        private HttpResponseMessage GetDireto(string url)
        {
            // Bypasses ExecutarRequisicao: it takes no lock and makes no 401 retry. Init needs
            // this, because reauthorizing on a 401 here would call Init again.
            return _client.GetAsync(url).Result;
        }

        private HttpResponseMessage PostDireto(string url, object body)
        {
            StringContent content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "text/json");
            return _client.PostAsync(url, content).Result;
        }

        #endregion

        #region Eventos
        /// <summary>
        /// This class raises OnFinalizar with code 0 on success and 1 on every failure, together
        /// with the message, retTransacao and null.
        /// </summary>
        public override event MudaStatus OnMudaStatus;
        public override event Finalizar OnFinalizar;
        public override event AddParametros OnAddParametros;
        public override event GravarRetorno OnGravarRetorno;

        #endregion

        #region Funcões

        /// <summary>
        /// Realizar o cancelamento de uma transação
        /// </summary>
        public override void CancelarTransacaoAtual()
        {
            // Does nothing unless a polling thread is active. The abort only asks the service to
            // stop, and the polling loop still reports the final outcome.
            if (!EmTransacao)
                return;

            if (!Get(_urlAbort).IsSuccessStatusCode)
            {
                AtualizaStatusTela("Cancelamento Indisponível");
                return;
            }

            AtualizaStatusTela($"Abortando Transação...");
        }

        /// <summary>
        /// Inicia o Client e Tela
        /// </summary>
        /// <param name="token">Token recebido na tela de configuração</param>
        public void Init(string token, string activationCode, string nomeLojista)
        {
            if (string.IsNullOrWhiteSpace(token))
                throw new Exception("Token não Informado");
            if (string.IsNullOrWhiteSpace(activationCode))
                throw new Exception("ActivationCode não Informado");

            // Credentials are stored before any request, so ReautorizarSessao and GarantirSessao
            // see them even if the steps below throw.
            _activationCode = activationCode;
            _tokenAtual = NormalizarToken(token);
            _nomeLojista = nomeLojista;
            _sessaoInicializada = false;
            IniciarClient();

            // GetStatus throws on a 401 or any other non-success status, and that exception ends
            // Init before activation.
            var status = GetStatus();

            // Only NOTINITIALIZED triggers activation; any other status is treated as a pin pad
            // that is already active.
            if (status.Status.ToUpper() == "NOTINITIALIZED")
            {
                InitRequest initRequest = new InitRequest()
                {
                    ActivationCode = activationCode,
                    ApplicationName = "SAFRAPAY_WIN",
                    ApplicationVersion = "1.0.0",
                    PinpadMessages = new PinPadMessages()
                    {
                        InitializationMessage = "Iniciando...",
                        MainMessage = nomeLojista,
                        ProcessingMessage = "Enviando..."
                    },
                };

                AtualizaStatusTela("Aguardando Ativação...");

                Log.SalvarLogDia("SafrapayTef", $"Init ({_urlPinPadInit})");
                // PostDireto has no 401 retry, so a 401 is turned into the explicit exception
                // below.
                var response = PostDireto(_urlPinPadInit, initRequest);
                var jsonString = response.Content.ReadAsStringAsync().Result;
                Log.SalvarLogDia("SafrapayTef", $"  Init ({_urlStatus}) - {response.StatusCode}");
                Log.SalvarLogDia("SafrapayTef", $"      {jsonString}");

                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    throw new Exception("Falha de Authorization no Init (401). Verifique o Token SafraPay.");

                if (!response.IsSuccessStatusCode)
                    throw new Exception("Erro na Inicialização do Client TEF (Init). Tente novamente em alguns instantes e se necessário avalie o Log.");

                var xResult = JsonConvert.DeserializeObject<InitResponse>(jsonString);

                // The first error becomes the exception text, message trimmed and code in
                // parentheses; " Falha " with code 12 gives "Falha(12)".
                if (xResult.Errors.Any())
                {
                    string retorno = "Transação Rejeitada";
                    if (xResult.Errors.Count > 0)
                        retorno = xResult.Errors[0].Message.Trim() + "(" + xResult.Errors[0].ErrorCode.ToString() + ")";
                    throw new Exception(retorno);
                }
            }

            // Reached either after a successful activation or when the status was anything other
            // than NOTINITIALIZED.
            _sessaoInicializada = true;
            Log.SalvarLogDia("SafrapayTef", "Sessão autorizada e pronta para uso.");
        }

        /// <summary>
        /// Obter Status Atual do Pin Pad
        /// </summary>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        private StatusResponse GetStatus()
        {
            // Also updates the on-screen status. It uses GetDireto because Init calls it while the
            // session is being rebuilt.
            AtualizaStatusTela("Inicializando...");

            Log.SalvarLogDia("SafrapayTef", $"GetStatus ({_urlStatus})");
            var response = GetDireto(_urlStatus);
            var jsonString = response.Content.ReadAsStringAsync().Result;
            Log.SalvarLogDia("SafrapayTef", $"  GetStatus ({_urlStatus}) - {response.StatusCode}");
            Log.SalvarLogDia("SafrapayTef", $"      {jsonString}");

            if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new Exception("Falha de Authorization no status (401). Verifique o Token SafraPay.");

            if (!response.IsSuccessStatusCode)
                throw new Exception("O Servidor não está Respondendo. Reative-o e tente novamente e se necessário avalie o Log.");

            var xResult = JsonConvert.DeserializeObject<StatusResponse>(jsonString);

            return xResult;
        }

        /// <summary>
        /// Sent through the gated Get. A non-success status throws, and in AguardarPagamento that
        /// throw starts a reversal attempt.
        /// </summary>
        private ConfirmationResponse ConfirmarTransacao(string nsu)
        {
            Log.SalvarLogDia("SafrapayTef", $"ConfirmarTransacao ({_urlConfirmation.Replace("{nsu}", nsu)})");
            var response = Get(_urlConfirmation.Replace("{nsu}", nsu));
            var jsonString = response.Content.ReadAsStringAsync().Result;
            Log.SalvarLogDia("SafrapayTef", $"  ConfirmarTransacao ({_urlConfirmation}) - {response.StatusCode}");
            Log.SalvarLogDia("SafrapayTef", $"      {jsonString}");

            if (!response.IsSuccessStatusCode)
                throw new Exception("O Servidor não está Respondendo. Reative-o e tente novamente e se necessário avalie o Log.");

            var xResult = JsonConvert.DeserializeObject<ConfirmationResponse>(jsonString);

            return xResult;
        }

        /// <summary>
        /// Throws on a non-success status; AguardarPagamento then saves the charge as
        /// ConfirmacaoPendente.
        /// </summary>
        private ReversalResponse ReverterTransacao(string nsu)
        {
            Log.SalvarLogDia("SafrapayTef", $"ReverterTransacao ({_urlReversal.Replace("{nsu}", nsu)})");
            var response = Get(_urlReversal.Replace("{nsu}", nsu));
            var jsonString = response.Content.ReadAsStringAsync().Result;
            Log.SalvarLogDia("SafrapayTef", $"  ReverterTransacao ({_urlReversal}) - {response.StatusCode}");
            Log.SalvarLogDia("SafrapayTef", $"      {jsonString}");

            if (!response.IsSuccessStatusCode)
                throw new Exception("O Servidor não está Respondendo. Reative-o e tente novamente e se necessário avalie o Log.");

            var xResult = JsonConvert.DeserializeObject<ReversalResponse>(jsonString);

            return xResult;
        }

        /// <summary>
        /// Iniciar uma Transação de Cancelamento
        /// </summary>
        /// <param name="dadosCancelamento"></param>
        public override void IniciarCancelamento(DadosCancelamento dadosCancelamento)
        {
            // retTransacao carries IdFaturaTef from the start, so even an early failure reports
            // which invoice it concerns. Failures here are reported through OnFinalizar with code
            // 1 rather than thrown.
            DadosRetornoTransacao retTransacao = new DadosRetornoTransacao();
            retTransacao.IdFaturaTef = dadosCancelamento.IdFaturaTef;

            try
            {
                GarantirSessao(dadosCancelamento.Token, dadosCancelamento.CodAtivacao, dadosCancelamento.NomeLoja);

                AtualizaStatusTela("Iniciando Estorno");
                Log.SalvarLogDia("SafrapayTef", $"IniciarCancelamento ({_urlCancellation.Replace("{nsu}", dadosCancelamento.NsuOriginal)})");
                var response = Get(_urlCancellation.Replace("{nsu}", dadosCancelamento.NsuOriginal));
                var jsonString = response.Content.ReadAsStringAsync().Result;
                Log.SalvarLogDia("SafrapayTef", $"  IniciarCancelamento ({_urlCancellation}) - {response.StatusCode}");
                Log.SalvarLogDia("SafrapayTef", $"      {jsonString}");

                if (!response.IsSuccessStatusCode)
                    throw new Exception("O Servidor não está Respondendo. Reative-o e tente novamente e se necessário avalie o Log.");

                var xResult = JsonConvert.DeserializeObject<CancellationResponse>(jsonString);

                string retorno = "Transação Em Andamento";

                // An error on the first request finishes the operation at once, and no polling
                // thread is started.
                if(xResult.Errors.Count > 0)
                {
                    retorno = xResult.Errors[0].Message.Trim() + "(" + xResult.Errors[0].ErrorCode.ToString() + ")";
                    OnFinalizar(1, retorno, retTransacao, null);
                    return;
                }

                AtualizaStatusTela($"Transação em Andamento");
                // Returns at once; the result arrives later through OnFinalizar from the polling
                // thread.
                AguardarCancelamento(dadosCancelamento.NsuOriginal, retTransacao);

            }
            catch (Exception exc)
            {
                OnFinalizar(1, $"Erro ao Iniciar a Transação. Detalhe: {RetornaException(exc)}", retTransacao, null);
            }
        }

        /// <summary>
        /// Iniciar uma Venda
        /// </summary>
        /// <param name="dadosVenda"></param>
        public override void IniciarVenda(DadosVenda dadosVenda)
        {
            DadosRetornoTransacao retTransacao = new DadosRetornoTransacao();
            retTransacao.IdFaturaTef = dadosVenda.IdFaturaTef;

            try
            {
                GarantirSessao(dadosVenda.Token, dadosVenda.CodAtivacao, dadosVenda.NomeLoja);

                // Values of 1 or less become null, and a null count stays null because the
                // comparison with null is false; 1 gives null and 3 gives 3.
                int? parc = dadosVenda.NumeroParcelas;
                if (parc <= 1)
                    parc = null;

                // Amount is ValorTotal times 100, so 12.34 becomes 1234 before Converte.ToInt.
                // Merchant installments are used only for credit with more than one installment.
                // Card types other than credit, debit or voucher send a null PaymentType.
                PaymentRequest pag = new PaymentRequest()
                {
                    Amount = Converte.ToInt(dadosVenda.ValorTotal * 100), // em centavos
                    InstallmentType = dadosVenda.CartaoTipo == PayGo.Enums.TipoCartao.Credito && dadosVenda.NumeroParcelas > 1 ? "Merchant" : "None", // Enums: None, Card, Merchant
                    InstallmentNumber = parc, // quantidade de parcelas, nulo neste caso
                    MerchantChargeId = dadosVenda.IdFaturaTef.ToString(), // ID proprio para identificar a cobrança
                    PaymentType = dadosVenda.CartaoTipo == PayGo.Enums.TipoCartao.Credito ? "Credit" : dadosVenda.CartaoTipo == PayGo.Enums.TipoCartao.Debito ? "Debit" : dadosVenda.CartaoTipo == PayGo.Enums.TipoCartao.Voucher ? "Voucher" : null // Enums: Credit, Debit, Voucher
                };

                AtualizaStatusTela("Iniciando Pagamento");

                Log.SalvarLogDia("SafrapayTef", $"IniciarVenda ({_urlAuthorization})");
                // The polling loop re-posts this same object, so pag must not change between the
                // first post and the polling.
                var response = Post(_urlAuthorization, pag);
                var jsonString = response.Content.ReadAsStringAsync().Result;
                Log.SalvarLogDia("SafrapayTef", $"  IniciarVenda ({_urlAuthorization}) - {response.StatusCode}");
                Log.SalvarLogDia("SafrapayTef", $"      {jsonString}");

                if (!response.IsSuccessStatusCode)
                    throw new Exception("O Servidor não está Respondendo. Reative-o e tente novamente e se necessário avalie o Log.");

                var xResult = JsonConvert.DeserializeObject<PaymentResponse>(jsonString);

                string retorno = "Transação Em Andamento";

                if (xResult.Errors.Count > 0)
                {
                    retorno = xResult.Errors[0].Message.Trim() + "(" + xResult.Errors[0].ErrorCode.ToString() + ")";
                    OnFinalizar(1, retorno, retTransacao, null);
                    return;
                }

                AtualizaStatusTela($"Transação em Andamento");
                AguardarPagamento(pag, retTransacao);

            }
            catch (Exception e)
            {
                OnFinalizar(1, $"Erro ao Iniciar a Transação. Detalhe: {RetornaException(e)}", retTransacao, null);
            }
        }

        /// <summary>
        /// Recursividade para obter detalhe de qual é o erro da exception
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public string RetornaException(Exception e)
        {
            // Follows InnerException down to the innermost exception. For an AggregateException
            // wrapping an HttpRequestException that wraps a socket error, the socket error's
            // message is returned.
            if (e.InnerException != null)
                return RetornaException(e.InnerException);
            else
                return e.Message;
        }

        /// <summary>
        /// Verifica se possui alguma transação pendente
        /// no caso de implementação das regras de PayGo
        /// é possivel que exista a confirmação pendente pelo S1 ou CNF
        /// </summary>
        public override void VerificaTransacaoPendente(DadosVenda dadosVenda)
        {

        }

        /// <summary>
        /// Eveto reponsável pela mudança de status da transação
        /// </summary>
        /// <param name="mensagem"></param>
        private void AtualizaStatusTela(string mensagem)
        {
            // The null-conditional call makes status updates a no-op when nothing is subscribed.
            OnMudaStatus?.Invoke(mensagem);
        }

        /// <summary>
        /// Responsável pela conversão do XResult atual
        /// </summary>
        /// <param name="xResult"></param>
        /// <returns></returns>
        private XElement SerializarPayment(PaymentResponse xResult)
        {
            // Serializes the runtime type. Mapping the empty prefix to the empty namespace drops
            // the xsi and xsd declarations from the root element, and the resulting XElement is
            // what TefDados.Salvar persists.
            XmlSerializer xSer = new XmlSerializer(xResult.GetType());

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            StringWriter sww = new StringWriter();
            xSer.Serialize(sww, xResult, ns);
            return XElement.Parse(sww.ToString());
        }

        /// <summary>
        /// Responsável pela conversão do XResult atual
        /// </summary>
        /// <param name="xResult"></param>
        /// <returns></returns>
        private XElement SerializarCancelamento(CancellationResponse xResult)
        {
            // Same XML conversion as SerializarPayment, for the cancellation response.
            XmlSerializer xSer = new XmlSerializer(xResult.GetType());

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            StringWriter sww = new StringWriter();
            xSer.Serialize(sww, xResult, ns);
            return XElement.Parse(sww.ToString());
        }

        /// <summary>
        /// Polls once per second on a new thread by re-posting the same PaymentRequest. The loop
        /// ends only on a non-success HTTP status, a FINISHED status, or a failure after FINISHED.
        /// Exceptions thrown before FINISHED are logged and the sale is finished as failed.
        /// </summary>
        private void AguardarPagamento(PaymentRequest pag, DadosRetornoTransacao retTransacao)
        {
            // A thread created this way is a foreground thread, so the process does not exit until
            // this loop breaks.
            new Thread(() =>
            {
                EmTransacao = true;
                while (true)
                {
                    // The sleep comes before each request, so the first poll goes out about one
                    // second after IniciarVenda's post.
                    Thread.Sleep(1000);
                    try
                    {

                        Log.SalvarLogDia("SafrapayTef", $"AguardarPagamento ({_urlAuthorization})");
                        // Goes through ExecutarRequisicao, so polling also gets the single
                        // reauthorize-and-retry on a 401 and waits for any request holding the
                        // lock.
                        var response = Post(_urlAuthorization, pag);
                        var jsonString = response.Content.ReadAsStringAsync().Result;
                        Log.SalvarLogDia("SafrapayTef", $"  AguardarPagamento ({_urlAuthorization}) - {response.StatusCode}");
                        Log.SalvarLogDia("SafrapayTef", $"      {jsonString}");

                        // A non-success HTTP status ends polling and reports the failure through OnFinalizar.
                        if (!response.IsSuccessStatusCode)
                        {
                            EmTransacao = false;
                            OnFinalizar?.Invoke(1, "O Servidor não está Respondendo. Reative-o e tente novamente e se necessário avalie o Log.", retTransacao, null);
                            break;
                        }

                        var xResult = JsonConvert.DeserializeObject<PaymentResponse>(jsonString);

                        // A missing Status throws here; that exception is caught below and the
                        // sale is finished as failed.
                        if (xResult.Status.ToUpper() != "FINISHED")
                        {
                            // Relays the service's operator message to the screen while the charge
                            // is still in progress.
                            AtualizaStatusTela(xResult.OperatorMessage ?? "Em Andamento");
                            continue;
                        }

                        // The inner try covers all handling after FINISHED, and its catch saves
                        // the charge as Ignorado. The outer catch therefore sees only failures
                        // that happen before FINISHED.
                        try
                        {
                            retTransacao.Xml = SerializarPayment(xResult);
                            string retorno = "";
                            // Both IsApproved, converted with Converte.ToBoolean, and Success must
                            // be true. A rejection message is chosen in this order: the first
                            // error as "message(code)", then the operator message, then "Transação
                            // Rejeitada".
                            if (!Converte.ToBoolean(xResult.IsApproved) || !xResult.Success)
                            {
                                retorno = "Transação Rejeitada";
                                if (xResult.Errors.Count > 0)
                                    retorno = xResult.Errors[0].Message.Trim() + "(" + xResult.Errors[0].ErrorCode.ToString() + ")";
                                else if (!string.IsNullOrWhiteSpace(xResult.OperatorMessage))
                                    retorno = xResult.OperatorMessage;

                                retTransacao.statusTransacao = StatusTransacao.Ignorado;
                                // No NSU exists for a rejected charge, so the invoice id text is
                                // passed in the slot where the later Salvar calls pass the NSU.
                                TefDados.Salvar(retTransacao?.IdFaturaTef, Converte.CString(retTransacao?.IdFaturaTef), retTransacao.Xml, StatusTransacao.Ignorado);

                                AtualizaStatusTela(retorno);
                                EmTransacao = false;
                                OnFinalizar?.Invoke(1, retorno, retTransacao, null);

                                break;
                            }

                            retTransacao.statusTransacao = StatusTransacao.Confirmada;
                            retTransacao.DataAutorizacao = DateTime.Now;
                            // If Charge is null, these reads throw and the inner catch saves the
                            // charge as Ignorado and reports failure.
                            retTransacao.Bandeira = xResult.Charge.Brand;
                            retTransacao.Recarga = null;
                            retTransacao.CodigoAutorizacao = xResult.Charge.AuthorizationCode;
                            retTransacao.CodigoControle = xResult.Charge.AuthorizationResponseCode;
                            retTransacao.Financiamento = "SAFRAPAYTEF_API";
                            // MerchantChargeId holds the IdFaturaTef text set in IniciarVenda, so
                            // parsing it back restores the same invoice id.
                            retTransacao.IdFaturaTef = Converte.CGuid(pag.MerchantChargeId);
                            retTransacao.NSU = xResult.Charge.Nsu;
                            retTransacao.NumeroCartao = xResult.Charge.CardNumber;
                            retTransacao.QuantidadeTransacoesPendentes = 0;
                            // Receipt lines from the response are joined with Environment.NewLine
                            // into a single printable string.
                            retTransacao.ReciboCliente = string.Join(Environment.NewLine, xResult.Charge.CardholderReceipt);
                            retTransacao.ReciboEstabelecimento = string.Join(Environment.NewLine, xResult.Charge.MerchantReceipt);
                            retTransacao.Rede = xResult.Charge.AcquirerName;
                            retTransacao.statusTransacao = StatusTransacao.ConfirmacaoPendente;
                            retTransacao.TipoComunicacao = DadosRetornoTransacao.TpComunicacao.Venda;

                            try
                            {
                                retorno = "Transação Aprovada";
                                if (!string.IsNullOrWhiteSpace(xResult.OperatorMessage))
                                    retorno = xResult.OperatorMessage;

                                // Any exception from confirming, including a non-success status,
                                // moves to the catch, which first tries to reverse the charge.
                                var _confirmacao = ConfirmarTransacao(xResult.Charge.Nsu);
                            }
                            catch (Exception e)
                            {
                                try
                                {
                                    // If the reversal itself throws, the charge is saved as pending
                                    // confirmation and reported as failed.
                                    var _reversal = ReverterTransacao(xResult.Charge.Nsu);
                                    
                                    // After a successful reversal the charge is saved as Ignorado,
                                    // and the sale is reported as failed and undone.
                                    TefDados.Salvar(retTransacao?.IdFaturaTef, retTransacao.NSU, retTransacao.Xml, StatusTransacao.Ignorado);

                                    AtualizaStatusTela(xResult.OperatorMessage ?? "Transação com Problemas");
                                    EmTransacao = false;
                                    OnFinalizar?.Invoke(1, "Ocorreu um erro ao confirmar a trasação e foi desfeita. Detalhe: " + e.Message, retTransacao, null);
                                    break;
                                }
                                catch (Exception)
                                {
                                    TefDados.Salvar(retTransacao?.IdFaturaTef, retTransacao.NSU, retTransacao.Xml, StatusTransacao.ConfirmacaoPendente);

                                    AtualizaStatusTela("Transação com Problemas");
                                    EmTransacao = false;
                                    OnFinalizar?.Invoke(1, "Ocorreu um erro ao confirmar a trasação. Detalhe: " + e.Message, retTransacao, null);
                                    break;
                                }
                            }

                            // This point is reached only after a successful confirmation.
                            TefDados.Salvar(retTransacao?.IdFaturaTef, retTransacao.NSU, retTransacao.Xml, StatusTransacao.Confirmada);

                            AtualizaStatusTela(xResult.OperatorMessage ?? "Transação Aprovada");
                            EmTransacao = false;
                            // Success is reported with code 0; the message is the operator message
                            // when present, otherwise "Transação Aprovada".
                            OnFinalizar?.Invoke(0, retorno, retTransacao, null);

                            break;
                        }
                        catch (Exception exc)
                        {
                            TefDados.Salvar(retTransacao?.IdFaturaTef, retTransacao.NSU, retTransacao.Xml, StatusTransacao.Ignorado);

                            AtualizaStatusTela(xResult.OperatorMessage ?? "Transação com Problemas");
                            EmTransacao = false;
                            OnFinalizar?.Invoke(1, "Ocorreu um erro ao concluir a transação.", retTransacao, null);

                            Log.SalvarLogDia("SafrapayTef", $"AguardarPagamento ({_urlAuthorization}) - Catch FINISH: {exc.Message}");
                            break;
                        }

                    }
                    catch (Exception e)
                    {
                        // Catches request, deserialization and missing-Status failures that happen
                        // before FINISHED; each of them ends polling with code 1.
                        Log.SalvarLogDia("SafrapayTef", $"AguardarPagamento ({_urlAuthorization}) - Catch NOT FINISHED: {e.Message}");
                        EmTransacao = false;
                        OnFinalizar?.Invoke(1, "Ocorreu um erro ao concluir a transação.", retTransacao, null);
                        break;
                    }

                }

            }).Start();
        }

        private void AguardarCancelamento(string nsu, DadosRetornoTransacao retTransacao)
        {
            new Thread(() =>
            {
                EmTransacao = true;
                // Waits five seconds before the loop and another five inside it, so the first poll
                // comes about ten seconds after the initial cancellation request.
                Thread.Sleep(5000);

                while (true)
                {
                    Thread.Sleep(5000);
                    try
                    {

                        Log.SalvarLogDia("SafrapayTef", $"AguardarCancelamento ({_urlCancellation.Replace("{nsu}", nsu)})");
                        // Polls by resending the same cancellation GET with the original NSU, not
                        // a separate status call.
                        var response = Get(_urlCancellation.Replace("{nsu}", nsu));
                        
                        var jsonString = response.Content.ReadAsStringAsync().Result;
                        Log.SalvarLogDia("SafrapayTef", $"  AguardarCancelamento ({_urlAuthorization}) - {response.StatusCode}");
                        Log.SalvarLogDia("SafrapayTef", $"      {jsonString}");

                        if (!response.IsSuccessStatusCode)
                        {
                            EmTransacao = false;
                            OnFinalizar?.Invoke(1, "O Servidor não está Respondendo. Reative-o e tente novamente e se necessário avalie o Log.", retTransacao, null);
                            break;
                        }

                        var xResult = JsonConvert.DeserializeObject<CancellationResponse>(jsonString);

                        if (xResult.Status.ToUpper() != "FINISHED")
                        {
                            // Maps the known in-progress states to pin pad prompts on the screen;
                            // any other state shows "Em Andamento".
                            switch (xResult.Status.ToUpper())
                            {
                                case "CHECK_CARD_EVENT":
                                    AtualizaStatusTela("APROXIME, INSIRA OU PASSE CARTÃO");
                                    break;
                                case "GETTING_PIN":
                                    AtualizaStatusTela("REALIZANDO LEITURA");
                                    break;
                                default:
                                    AtualizaStatusTela("Em Andamento");
                                    break;
                            }
                            
                            continue;
                        }

                        try
                        {
                            retTransacao.Xml = SerializarCancelamento(xResult);
                            string retorno = "";
                            // Both Canceled and Success must be true; otherwise the first error,
                            // if any, becomes "message(code)".
                            if (!Converte.ToBoolean(xResult.Canceled) || !xResult.Success)
                            {
                                retorno = "Transação Rejeitada";
                                if (xResult.Errors.Count > 0)
                                    retorno = xResult.Errors[0].Message.Trim() + "(" + xResult.Errors[0].ErrorCode.ToString() + ")";

                                retTransacao.statusTransacao = StatusTransacao.Ignorado;
                                TefDados.Salvar(retTransacao?.IdFaturaTef, Converte.CString(retTransacao?.IdFaturaTef), retTransacao.Xml, StatusTransacao.Ignorado);

                                AtualizaStatusTela(retorno);
                                EmTransacao = false;
                                OnFinalizar?.Invoke(1, retorno, retTransacao, null);

                                break;
                            }

                            // From here the fields are filled from Charge in the same way as a
                            // sale; a null Charge throws into the inner catch.
                            retTransacao.statusTransacao = StatusTransacao.Estornada;
                            retTransacao.DataAutorizacao = DateTime.Now;
                            retTransacao.Bandeira = xResult.Charge.Brand;
                            retTransacao.Recarga = null;
                            retTransacao.CodigoAutorizacao = xResult.Charge.AuthorizationCode;
                            retTransacao.CodigoControle = xResult.Charge.AuthorizationResponseCode;
                            retTransacao.Financiamento = "SAFRAPAYTEF_API";
                            retTransacao.NSU = xResult.Charge.Nsu;
                            retTransacao.NumeroCartao = xResult.Charge.CardNumber;
                            retTransacao.QuantidadeTransacoesPendentes = 0;
                            retTransacao.ReciboCliente = string.Join(Environment.NewLine, xResult.Charge.CardholderReceipt);
                            retTransacao.ReciboEstabelecimento = string.Join(Environment.NewLine, xResult.Charge.MerchantReceipt);
                            retTransacao.Rede = xResult.Charge.AcquirerName;
                            retTransacao.TipoComunicacao = DadosRetornoTransacao.TpComunicacao.Venda;

                            retorno = "Transação Estornada";

                            // The reversed charge is persisted with StatusTransacao.Confirmada and
                            // its own NSU.
                            TefDados.Salvar(retTransacao?.IdFaturaTef, retTransacao.NSU, retTransacao.Xml, StatusTransacao.Confirmada);

                            AtualizaStatusTela("Transação Estornada");
                            EmTransacao = false;
                            OnFinalizar?.Invoke(0, retorno, retTransacao, null);

                            break;
                        }
                        catch (Exception exc)
                        {
                            TefDados.Salvar(retTransacao?.IdFaturaTef, retTransacao.NSU, retTransacao.Xml, StatusTransacao.Ignorado);

                            AtualizaStatusTela("Transação com Problemas");
                            EmTransacao = false;
                            OnFinalizar?.Invoke(1, "Ocorreu um erro ao concluir a transação.", retTransacao, null);

                            Log.SalvarLogDia("SafrapayTef", $"AguardarPagamento ({_urlAuthorization}) - Catch FINISH: {exc.Message}");
                            break;
                        }

                    }
                    catch (Exception e)
                    {
                        Log.SalvarLogDia("SafrapayTef", $"AguardarPagamento ({_urlAuthorization}) - Catch NOT FINISHED: {e.Message}");
                        EmTransacao = false;
                        OnFinalizar?.Invoke(1, "Ocorreu um erro ao concluir a transação.", retTransacao, null);
                        break;
                    }

                }

            }).Start();
        }

        /// <summary>
        /// Errors are only logged and never thrown or reported through OnFinalizar. The status code
        /// is logged, but the response is otherwise ignored.
        /// </summary>
        public override void MostrarNoPinPad(DadosTef dados, string mensagem = "")
        {
            try
            {
                GarantirSessao(dados.Token, dados.CodAtivacao, dados.NomeLoja);

                Log.SalvarLogDia("SafrapayTef", $"MostrarNoPinPad ({_urlDisplayMessage}) Mensagem: {mensagem}");
                var response = Get(_urlDisplayMessage.Replace("{message}", mensagem));
                var jsonString = response.Content.ReadAsStringAsync().Result;
                Log.SalvarLogDia("SafrapayTef", $"  MostrarNoPinPad ({_urlStatus}) - {response.StatusCode}");
                Log.SalvarLogDia("SafrapayTef", $"      {jsonString}");
            }
            catch (Exception e)
            {
                Log.SalvarLogDia("SafrapayTef", $"  MostrarNoPinPad ({_urlStatus}) - Erro: {RetornaException(e)}");
            }
        }

        public override void ConfirmarTransacao(DadosTef dados, int Confirma, string CupomFiscal, string DataFiscal, string HoraFiscal)
        {
            // This and the following overrides only show a status message; none of them contacts
            // the service.
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
        }

        public override int ConfirmarTransacao(PayGo.Enums.E_PWCNF statusTransacao, List<PayGo.CustomObjects.PW_Parameter> parametrosTransacao)
        {
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
            // Always returns 1 for this connection type.
            return 1;
        }

        public override List<PayGo.CustomObjects.PW_Parameter> GetResultadoTransacao(out string mensagem)
        {
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
            // The out message and the returned list are both null.
            mensagem = null;
            return null;
        }

        public override void IniciarTransacao(PayGo.Enums.E_PWOPER operacao, List<PayGo.CustomObjects.PW_Parameter> listaParametros, bool salvaStatusTransacao = true)
        {
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
        }

        public override void ReimprimirUltimoCupom(DadosVenda dadosVenda)
        {
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
        }

        public override void TransacaoAdministrativa(DadosCancelamento dadosCancelamento)
        {
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
        }

        public override string SolicitarDocumento(DadosTef dados)
        {
            // Asks the pin pad for 11 to 14 characters of the CPF type, with a 60-second timeout;
            // the result is "" on any failure.
            string documento = SolicitarDados(dados, new ColetaDadosRequest()
            {
                Input = new ColetaDadosInputRequest()
                {
                    MaxSize = 14,
                    MinSize = 11,
                    MessageType = "CPF",
                },
                Timeout = 60
            });
            return documento;
        }

        public override string SolicitarNroCartao(DadosTef dados)
        {
            // Card number input with 0 to 20 characters and a 60-second timeout.
            string nroCartao = SolicitarDados(dados, new ColetaDadosRequest()
            {
                Input = new ColetaDadosInputRequest()
                {
                    MaxSize = 20,
                    MinSize = 0,
                    MessageType = "CARD_NUMBER",
                },
                Timeout = 60
            });
            return nroCartao;
        }

        public override string SolicitarSenha(DadosTef dados)
        {
            // TOKEN input with 0 to 12 characters and a 60-second timeout.
            string senha = SolicitarDados(dados, new ColetaDadosRequest()
            {
                Input = new ColetaDadosInputRequest()
                {
                    MaxSize = 12,
                    MinSize = 0,
                    MessageType = "TOKEN",
                },
                Timeout = 60
            });
            return senha;
        }

        /// <summary>
        /// Returns "" on any failure, including error code -1000, so to a caller an empty entry and
        /// an error look the same; only the log tells them apart.
        /// </summary>
        private string SolicitarDados(DadosTef dados, ColetaDadosRequest tipo)
        {
            try
            {
                GarantirSessao(dados.Token, dados.CodAtivacao, dados.NomeLoja);
                OnMudaStatus.Invoke("Solicitando Dados no PinPad");

                Log.SalvarLogDia("AditumTef", $"SolicitarDados {tipo.Input.MessageType} ({_urlGetDados})");
                var response = Post(_urlGetDados, tipo);
                var jsonString = response.Content.ReadAsStringAsync().Result;
                var xResult = JsonConvert.DeserializeObject<ColetaDadosResponse>(jsonString);
                // The null-conditional chain with ?? false means a null response or a null Errors
                // list does not throw here.
                if (xResult?.Errors?.Any(x => x.ErrorCode == -1000) ?? false)
                    throw new Exception("Carga de Tabelas necessária, refaça a operação.");
                Log.SalvarLogDia("AditumTef", $"  SolicitarDados {tipo.Input.MessageType} ({_urlGetDados}) - {response.StatusCode}");

                // The collected text from Output, converted with Converte.CString.
                return Converte.CString(xResult.Output);
            }
            catch (Exception e)
            {
                Log.SalvarLogDia("AditumTef", $"  SolicitarDados {tipo.Input.MessageType} ({_urlGetDados}) - Erro: {RetornaException(e)}");
                return "";
            }
        }

        /// <summary>
        /// Returns a constant false for this connection type.
        /// </summary>
        public override bool PermiteDigitacaoPinPad()
        {
            return false;
        }

        #endregion

    }
}
