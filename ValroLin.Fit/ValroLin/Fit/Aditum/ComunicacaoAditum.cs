/*
 * Runs card sales and cancellations through a local Aditum TEF HTTP service that drives a PinPad,
 * behind the IComunicacao contract. Each PinPad operation first calls Init, which builds a fresh
 * HttpClient with Basic authorization, checks GET status, and posts pinpad init only when the
 * static _iniciado flag is false or the PinPad reports NOTINITIALIZED. A sale or cancellation
 * sends one request and then hands off to a thread that polls the same endpoint until the reply
 * status is FINISHED. That thread fills a DadosRetornoTransacao, saves it through TefDados.Salvar
 * and reports through OnFinalizar, with code 0 on success and 1 on failure. Status, confirmation,
 * reversal, display and capture replies that carry error code -1000 clear _iniciado, so the next
 * Init reinitializes the PinPad. The shared EmTransacao flag lets CancelarTransacaoAtual send an
 * abort only while a polling thread is running.
 */
using static ValroLin.Fit.Aditum.ModelosAditum;
using Newtonsoft.Json;
using TorleRix.Util;
using ValroLin.Fit.Dados;
using ValroLin.Fit.Modelos;
using static ValroLin.Fit.PayGo.CustomObjects;
using static ValroLin.Fit.PayGo.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using static ValroLin.Fit.Modelos.DadosRetornoTransacao;

namespace ValroLin.Fit.Aditum
{
    /// <summary>
    /// Implements the sale, cancellation, display and PinPad data-capture parts of IComunicacao.
    /// The confirmation, administrative, reprint and parameter-based members only raise a "not
    /// implemented" status message.
    /// </summary>
    internal class ComunicacaoAditum : IComunicacao
    {
        /// <summary>
        /// Replaced by a new instance on every IniciarClient call, and so on every Init. Polling
        /// threads read this field on each iteration, so an Init made while a poll is running swaps
        /// the client they use.
        /// </summary>
        public HttpClient _client;
        /// <summary>
        /// Every relative path below is resolved against this base. Because the base ends with a
        /// slash and the paths have no leading slash, "status" becomes the "status" resource under
        /// the v2 segment.
        /// </summary>
        public string _urlBase = "https://localhost:4090/v2/";
        public string _urlPinPadInit = "pinpad/init";
        public string _urlStatus = "status";
        public string _urlAuthorization = "charge/authorization";
        /// <summary>
        /// The {nsu} placeholder is filled by string.Replace just before each request. The NSU text
        /// is inserted as given.
        /// </summary>
        public string _urlConfirmation = "charge/confirmation/{nsu}";
        public string _urlAbort = "abort";
        public string _urlCancellation = "charge/cancelation/by-nsu/{nsu}";
        public string _urlReversal = "charge/reversal/by-nsu/{nsu}";
        public string _urlPending = "charge/pending";

        /// <summary>
        /// MostrarNoPinPad substitutes {message} with string.Replace, so the display text goes into
        /// the query string exactly as passed.
        /// </summary>
        public string _urlDisplayMessage = "pinpad/display?message={message}";
        public string _urlCapturaDados = "pinpad/input/getcleardata";

        /// <summary>
        /// Used as the Basic credential: IniciarClient encodes it as ASCII bytes and then Base64
        /// before putting it in the Authorization header.
        /// </summary>
        public string _tokenAtual = "<AUTH_TOKEN>";

        /// <summary>
        /// Static, so one value is shared by every instance in the process. Init sets it only after
        /// a successful pinpad init, and any -1000 "tables needed" reply clears it.
        /// </summary>
        public static bool _iniciado = false;

        public string _activationCode;

        /// <summary>
        /// Builds a new client for each call, with a base address, connection close and Basic
        /// authorization. An exception while building the header is only logged, which leaves this
        /// client with no Authorization header.
        /// </summary>
        public void IniciarClient()
        {
            _client = new HttpClient();
            _client.BaseAddress = new Uri(_urlBase);
            // Sends "Connection: close", so each request opens its own connection instead of
            // reusing a pooled one.
            _client.DefaultRequestHeaders.ConnectionClose = true;
            try
            {
                // ASCII encoding turns any non-ASCII character into '?' before Base64. For
                // example, "ab" becomes the bytes 0x61 0x62, which encode to "YWI=".
                var authToken = Convert.ToBase64String(Encoding.ASCII.GetBytes(_tokenAtual));
                _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", authToken);
            }
            catch (Exception e)
            {
                Log.SalvarLogDia("AditumTef", " Erro (IniciarClient). Detalhe: " + e.Message);
            }
        }

        /// <summary>
        /// OnMudaStatus carries status text for the screen. OnFinalizar receives a result code, a
        /// message and the DadosRetornoTransacao, and ends every sale or cancellation flow.
        /// </summary>
        public override event MudaStatus OnMudaStatus;
        public override event AddParametros OnAddParametros;
        public override event Finalizar OnFinalizar;
        public override event GravarRetorno OnGravarRetorno;

        /// <summary>
        /// Does nothing unless a polling thread has set EmTransacao. It blocks on the abort GET and
        /// only updates the status text. The polling thread still ends the flow through OnFinalizar
        /// once the service reports a final state.
        /// </summary>
        public override void CancelarTransacaoAtual()
        {
            if (EmTransacao)
            {
                var resp = _client.GetAsync(_urlAbort).Result;
                if (!resp.IsSuccessStatusCode)
                {
                    AtualizaStatusTela("Cancelamento Indisponível");
                }
                else
                    AtualizaStatusTela("Abortando Transação...");
            }
        }

        /// <summary>
        /// Exemplo: POST /v2/pinpad/init
        /// Inicializa ou reinicializa o PinPad e registra atributos do PDV no PinPad. Envia mensagens de configuração do PinPad.
        /// </summary>
        public void Init(string activationCode, string nomeLojista)
        {
            // A blank or whitespace code is rejected before any network call, so the client is not
            // rebuilt in that case.
            if (string.IsNullOrWhiteSpace(activationCode))
                throw new Exception("ActivationCode não Informado");
            _activationCode = activationCode;

            // The client is rebuilt even when the PinPad is already initialized, so every PinPad
            // operation starts with a new HttpClient.
            IniciarClient();

            // GetStatus throws on 401, on any other non-success code and on error -1000. Init lets
            // these propagate, and IniciarVenda and IniciarCancelamento turn them into an
            // OnFinalizar code 1.
            var pinPadStatus = GetStatus();

            // A status reply with Success false stops here. The message is the first error's text,
            // or a generic text when the Errors list is missing or empty.
            if (pinPadStatus.Success == false)
                throw new Exception(pinPadStatus.Errors?.FirstOrDefault()?.Message ?? "Erro não Identificado - Verifique o Log");

            // Init is posted when nothing has been initialized in this process yet, or when the
            // PinPad says it is not initialized; the comparison ignores case. For example, with
            // _iniciado true and Status "notInitialized", ToUpper gives "NOTINITIALIZED" and init
            // runs. A null Status yields null, which does not match.
            if (_iniciado == false || pinPadStatus.Status?.ToUpper() == "NOTINITIALIZED")
            {
                var request = new InitRequest
                {
                    ActivationCode = activationCode,
                    ApplicationName = "ADITUMWIN",
                    ApplicationVersion = "1.0.0",
                    Contactless = true,
                    PinpadMessages = new PinPadMessages
                    {
                        InitializationMessage = "Iniciando...",
                        ApprovedMessage = "Aprovado",
                        DeclinedMessage = "Transação Negada",
                        ProcessingMessage = "Enviando..."
                    }
                };

                AtualizaStatusTela("Aguardando Ativação...");

                Log.SalvarLogDia("AditumTef", "Init (" + _urlPinPadInit + ")");

                // Posts the init request as JSON with content type "text/json" in UTF-8, and
                // blocks on .Result until the service answers.
                var httpResponse = _client.PostAsync(_urlPinPadInit, new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "text/json")).Result;

                string sRetorno = httpResponse.Content.ReadAsStringAsync().Result;

                Log.SalvarLogDia("AditumTef", string.Format("  Init ({0}) - {1}", _urlStatus, httpResponse.StatusCode));
                Log.SalvarLogDia("AditumTef", "      " + sRetorno);

                // Checked after logging, so the response body is in the day log even when the init
                // fails.
                if (!httpResponse.IsSuccessStatusCode)
                    throw new Exception("Erro na Inicialização do Client TEF (Init). Tente novamente em alguns instantes e se necessário avalie o Log.");

                var retornoJson = JsonConvert.DeserializeObject<InitResponse>(sRetorno);

                // Any entry in Errors rejects the init even if the HTTP call succeeded. The
                // message is built as the error text followed by its code in parentheses, such as
                // "Invalid(-5)".
                if (retornoJson.Errors.Any())
                {
                    var erro = "Transação Rejeitada";
                    if (retornoJson.Errors.Count > 0)
                        erro = retornoJson.Errors[0].Message.Trim() + "(" + retornoJson.Errors[0].ErrorCode.ToString() + ")";
                    throw new Exception(erro);
                }
                // Set only after a fully successful init, so a failed attempt is retried on the
                // next Init.
                _iniciado = true;
            }
        }

        /// <summary>
        /// Exemplo: GET /v2/status
        /// Obtém o status atual do PinPad.
        /// O erro -1000 (Tables needed) exige nova carga de tabelas.
        /// </summary>
        private StatusResponse GetStatus()
        {
            // Shows "Inicializando..." before the blocking status request, so the screen changes
            // even when the service is slow.
            AtualizaStatusTela("Inicializando...");

            Log.SalvarLogDia("AditumTef", "GetStatus (" + _urlStatus + ")");

            var httpResponse = _client.GetAsync(_urlStatus).Result;
            string sRetorno = httpResponse.Content.ReadAsStringAsync().Result;

            Log.SalvarLogDia("AditumTef", string.Format("  GetStatus ({0}) - {1}", _urlStatus, httpResponse.StatusCode));
            Log.SalvarLogDia("AditumTef", "      " + sRetorno);

            // The 401 check comes before the general success check, so a credential mismatch with
            // the service gets its own message instead of the generic "not responding" one.
            if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                throw new Exception("Serviço Aditum não contem a mesma senha de autorização que este PDV. Reinstale o serviço Aditum para iniciar as operações.");

            if (!httpResponse.IsSuccessStatusCode)
                throw new Exception("O Servidor não está Respondendo. Reative-o e tente novamente e se necessário avalie o Log.");

            // The null-conditional chain makes a null body or missing Errors list count as "no
            // -1000". A -1000 error clears _iniciado and throws, so the caller's next Init posts
            // pinpad init again.
            var retornoJson = JsonConvert.DeserializeObject<StatusResponse>(sRetorno);

            if (retornoJson?.Errors?.Any(x => x.ErrorCode == -1000) == true)
            {
                _iniciado = false;
                throw new Exception("Carga de Tabelas necessária, refaça a operação.");
            }

            // Returns the parsed reply; Init then reads its Success, Errors and Status.
            return retornoJson;
        }

        /// <summary>
        /// Confirmar a transação Aditum atual no host e libera o PinPad para próxima operação.
        /// </summary>
        private ConfirmationResponse ConfirmarTransacao(string nsu)
        {
            // Confirms an approved charge by NSU. AguardarPagamento calls this after a FINISHED,
            // approved reply. A throw here, from a non-success code or -1000, makes that thread
            // revert the charge.
            Log.SalvarLogDia("AditumTef", "ConfirmarTransacao (" + _urlConfirmation.Replace("{nsu}", nsu) + ")");

            var httpResponse = _client.GetAsync(_urlConfirmation.Replace("{nsu}", nsu)).Result;
            string sRetorno = httpResponse.Content.ReadAsStringAsync().Result;

            Log.SalvarLogDia("AditumTef", string.Format("  ConfirmarTransacao ({0}) - {1}", _urlConfirmation, httpResponse.StatusCode));
            Log.SalvarLogDia("AditumTef", "      " + sRetorno);

            if (!httpResponse.IsSuccessStatusCode)
                throw new Exception("O Servidor não está Respondendo. Reative-o e tente novamente e se necessário avalie o Log.");

            var retornoJson = JsonConvert.DeserializeObject<ConfirmationResponse>(sRetorno);

            if (retornoJson?.Errors?.Any(x => x.ErrorCode == -1000) == true)
            {
                _iniciado = false;
                throw new Exception("Carga de Tabelas necessária, refaça a operação.");
            }

            return retornoJson;
        }

        /// <summary>
        /// Reverte a transação Aditum atual no host e libera o PinPad para próxima operação.
        /// </summary>
        private ReversalResponse ReverterTransacao(string nsu)
        {
            // Reverts a charge by NSU. AguardarPagamento calls it only when the confirmation
            // throws. It throws on a non-success code or on -1000, and the caller's outer handler
            // then reports the sale as failed.
            Log.SalvarLogDia("AditumTef", "ReverterTransacao (" + _urlReversal.Replace("{nsu}", nsu) + ")");

            var httpResponse = _client.GetAsync(_urlReversal.Replace("{nsu}", nsu)).Result;
            string sRetorno = httpResponse.Content.ReadAsStringAsync().Result;

            Log.SalvarLogDia("AditumTef", string.Format("  ReverterTransacao ({0}) - {1}", _urlReversal, httpResponse.StatusCode));
            Log.SalvarLogDia("AditumTef", "      " + sRetorno);

            if (!httpResponse.IsSuccessStatusCode)
                throw new Exception("O Servidor não está Respondendo. Reative-o e tente novamente e se necessário avalie o Log.");

            var retornoJson = JsonConvert.DeserializeObject<ReversalResponse>(sRetorno);

            if (retornoJson?.Errors?.Any(x => x.ErrorCode == -1000) == true)
            {
                _iniciado = false;
                throw new Exception("Carga de Tabelas necessária, refaça a operação.");
            }

            return retornoJson;
        }

        /// <summary>
        /// Exemplo: GET /v2/charge/cancelation/by-nsu/{nsu}
        /// Inicia o processo de cancelamento.
        /// </summary>
        public override void IniciarCancelamento(DadosCancelamento dadosCancelamento)
        {
            // The result object is created before the try, so every failure path can still return
            // the invoice id through OnFinalizar.
            var retTransacao = new DadosRetornoTransacao();
            retTransacao.IdFaturaTef = dadosCancelamento.IdFaturaTef;
            try
            {
                // Any exception from Init falls into the catch below and is reported as code 1
                // with the innermost exception message.
                Init(dadosCancelamento.CodAtivacao, dadosCancelamento.NomeLoja);

                AtualizaStatusTela("Iniciando Estorno");

                Log.SalvarLogDia("AditumTef", "IniciarCancelamento (" + _urlCancellation.Replace("{nsu}", dadosCancelamento.NsuOriginal) + ")");

                // This first GET starts the cancellation. AguardarCancelamento then repeats the
                // same GET to follow its progress.
                var httpResponse = _client.GetAsync(_urlCancellation.Replace("{nsu}", dadosCancelamento.NsuOriginal)).Result;
                string sRetorno = httpResponse.Content.ReadAsStringAsync().Result;

                Log.SalvarLogDia("AditumTef", string.Format("  IniciarCancelamento ({0}) - {1}", _urlCancellation, httpResponse.StatusCode));
                Log.SalvarLogDia("AditumTef", "      " + sRetorno);

                if (!httpResponse.IsSuccessStatusCode)
                    throw new Exception("O Servidor não está Respondendo. Reative-o e tente novamente e se necessário avalie o Log.");

                var retornoJson = JsonConvert.DeserializeObject<CancellationResponse>(sRetorno);

                var mensagem = "Transação Em Andamento";
                // When the start reply has errors, the flow ends here with code 1 and no polling
                // thread is started.
                if (retornoJson.Errors.Count > 0)
                {
                    mensagem = retornoJson.Errors[0].Message.Trim() + "(" + retornoJson.Errors[0].ErrorCode.ToString() + ")";
                    OnFinalizar(1, mensagem, retTransacao);
                    return;
                }

                AtualizaStatusTela("Transação em Andamento");
                // Returns as soon as the thread starts. The final result of the cancellation
                // arrives later through OnFinalizar on that thread.
                AguardarCancelamento(dadosCancelamento.NsuOriginal, retTransacao);
            }
            catch (Exception e)
            {
                // RetornaException digs to the innermost exception. For example, an
                // AggregateException from .Result that wraps an HttpRequestException around a
                // WebException yields the WebException message.
                OnFinalizar(1, "Erro ao Iniciar a Transação. Detalhe: " + RetornaException(e), retTransacao);
                return;
            }
        }


        /// <summary>
        /// Exemplo: POST /v2/charge/authorization
        /// Inicia o processo de venda.
        /// </summary>
        public override void IniciarVenda(DadosVenda dadosVenda)
        {
            var retTransacao = new DadosRetornoTransacao();
            retTransacao.IdFaturaTef = dadosVenda.IdFaturaTef;
            try
            {
                Init(dadosVenda.CodAtivacao, dadosVenda.NomeLoja);

                // One installment or fewer is sent as null. A null NumeroParcelas stays null
                // because the comparison with null is false.
                int? numeroParcelas = dadosVenda.NumeroParcelas;
                if (numeroParcelas <= 1)
                {
                    numeroParcelas = null;
                }

                // Amount is sent in hundredths: a ValorTotal of 12.34 × 100 gives 1234 before
                // Converte.ToInt. InstallmentType is "Merchant" only for credit with more than one
                // installment. A debit sale with 3 installments still sends InstallmentNumber 3,
                // with type "None". Card types other than credit, debit or voucher send a null
                // PaymentType. MerchantChargeId carries the invoice Guid as text, and
                // AguardarPagamento parses it back into IdFaturaTef.
                var request = new PaymentRequest
                {
                    Amount = Converte.ToInt(dadosVenda.ValorTotal * 100),
                    InstallmentType = dadosVenda.CartaoTipo == TipoCartao.Credito && dadosVenda.NumeroParcelas > 1 ? "Merchant" : "None",
                    InstallmentNumber = numeroParcelas,
                    MerchantChargeId = dadosVenda.IdFaturaTef.ToString(),
                    PaymentType = dadosVenda.CartaoTipo == TipoCartao.Credito ? "Credit" : (dadosVenda.CartaoTipo == TipoCartao.Debito ? "Debit" : (dadosVenda.CartaoTipo == TipoCartao.Voucher ? "Voucher" : null))
                };

                AtualizaStatusTela("Iniciando Pagamento");

                Log.SalvarLogDia("AditumTef", "IniciarVenda (" + _urlAuthorization + ")");
                var httpResponse = _client.PostAsync(_urlAuthorization, new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "text/json")).Result;
                string sRetorno = httpResponse.Content.ReadAsStringAsync().Result;

                Log.SalvarLogDia("AditumTef", string.Format("  IniciarVenda ({0}) - {1}", _urlAuthorization, httpResponse.StatusCode));
                Log.SalvarLogDia("AditumTef", "      " + sRetorno);

                if (!httpResponse.IsSuccessStatusCode)
                    throw new Exception("O Servidor não está Respondendo. Reative-o e tente novamente e se necessário avalie o Log.");

                var retornoJson = JsonConvert.DeserializeObject<PaymentResponse>(sRetorno);

                var mensagem = "Transação Em Andamento";
                // Errors in the first authorization reply end the sale with code 1 before any
                // polling starts.
                if (retornoJson.Errors.Count > 0)
                {
                    mensagem = retornoJson.Errors[0].Message.Trim() + "(" + retornoJson.Errors[0].ErrorCode.ToString() + ")";
                    OnFinalizar(1, mensagem, retTransacao);
                    return;
                }

                AtualizaStatusTela("Transação em Andamento");
                // The same request object is posted again by every poll, so it must not change
                // after this call.
                AguardarPagamento(request, retTransacao);
            }
            catch (Exception e)
            {
                OnFinalizar(1, "Erro ao Iniciar a Transação. Detalhe: " + RetornaException(e), retTransacao);
                return;
            }
        }

        /// <summary>
        /// Recurses down the InnerException chain and returns the message of the deepest exception.
        /// An exception with no inner exception returns its own message.
        /// </summary>
        public string RetornaException(Exception e)
        {
            if (e.InnerException != null)
                return RetornaException(e.InnerException);
            return e.Message;
        }

        /// <summary>
        /// Left empty, so no pending-transaction check is made for this service.
        /// </summary>
        public override void VerificaTransacaoPendente(DadosVenda dadosVenda) { }

        /// <summary>
        /// Every status update in this class goes through here except the not-implemented members
        /// and CapturarDados, which raise OnMudaStatus directly.
        /// </summary>
        private void AtualizaStatusTela(string mensagem)
        {
            // The event is read once, so a handler removed between the null check and the call
            // does no harm.
            OnMudaStatus?.Invoke(mensagem);
        }

        /// <summary>
        /// Serializes the reply with XmlSerializer for its runtime type. The namespace set with one
        /// empty prefix and URI keeps the xsi and xsd declarations off the root element. The result
        /// becomes retTransacao.Xml, which TefDados.Salvar stores.
        /// </summary>
        private XElement SerializarPayment(PaymentResponse xResult)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(xResult.GetType());
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");
            StringWriter textWriter = new StringWriter();
            xmlSerializer.Serialize(textWriter, xResult, ns);
            return XElement.Parse(textWriter.ToString());
        }

        /// <summary>
        /// Same XML serialization as SerializarPayment, applied to a cancellation reply.
        /// </summary>
        private XElement SerializarCancelamento(CancellationResponse xResult)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(xResult.GetType());
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");
            StringWriter textWriter = new StringWriter();
            xmlSerializer.Serialize(textWriter, xResult, ns);
            return XElement.Parse(textWriter.ToString());
        }

        /// <summary>
        /// Instance flag shared between the polling threads, which write it, and
        /// CancelarTransacaoAtual, which reads it. It goes true when a thread starts and false
        /// before each OnFinalizar raised by a thread.
        /// </summary>
        private bool EmTransacao = false;

        /// <summary>
        /// Exemplo: POST /v2/charge/authorization
        /// Aguarda as finalização do processo de pagamento.
        /// </summary>
        private void AguardarPagamento(PaymentRequest pag, DadosRetornoTransacao retTransacao)
        {
            //cria uma thread para atualizar o status do pedido.
            var t = new Thread(delegate ()
            {
                // Marks a transaction as running, so CancelarTransacaoAtual will send an abort
                // request.
                EmTransacao = true;

                // Polling re-posts the same PaymentRequest to the authorization endpoint every
                // second and reads Status from the reply; the loop only ends on a FINISHED status,
                // on a non-success HTTP code, or on a failed poll, each reported through OnFinalizar.
                while (true)
                {
                    // The sleep comes before every poll, including the first, so the first status
                    // post happens about one second after the authorization request.
                    Thread.Sleep(1000);
                    try
                    {
                        Log.SalvarLogDia("AditumTef", "AguardarPagamento (" + _urlAuthorization + ")");

                        var httpResponse = _client.PostAsync(_urlAuthorization, new StringContent(JsonConvert.SerializeObject(pag), Encoding.UTF8, "text/json")).Result;
                        string sRetorno = httpResponse.Content.ReadAsStringAsync().Result;

                        Log.SalvarLogDia("AditumTef", string.Format("  AguardarPagamento ({0}) - {1}", _urlAuthorization, httpResponse.StatusCode));
                        Log.SalvarLogDia("AditumTef", "      " + sRetorno);

                        // On a non-success HTTP status while polling, the thread exits after
                        // raising OnFinalizar with code 1, so the caller gets a final result for
                        // this sale from this path.
                        if (!httpResponse.IsSuccessStatusCode)
                        {
                            EmTransacao = false;
                            OnFinalizar?.Invoke(1, "O Servidor não está Respondendo. Reative-o e tente novamente e se necessário avalie o Log.", retTransacao);
                            return;
                        }

                        var retornoJson = JsonConvert.DeserializeObject<PaymentResponse>(sRetorno);

                        // A reply that is not FINISHED only updates the screen with the operator
                        // message, or with "Em Andamento", and the loop continues. A missing
                        // Status throws here and lands in the outer catch, which ends the poll
                        // with code 1.
                        if (retornoJson.Status.ToUpper() != "FINISHED")
                        {
                            AtualizaStatusTela(retornoJson.OperatorMessage ?? "Em Andamento");
                            continue;
                        }

                        try
                        {
                            // The XML is captured before the approval check, so rejected replies
                            // are stored with their full content as well.
                            retTransacao.Xml = SerializarPayment(retornoJson);

                            var mensagem = "";
                            // A sale counts as rejected when IsApproved is not true or Success is
                            // false. The message is taken from the first error as "text(code)",
                            // otherwise from OperatorMessage, otherwise the default text. The
                            // record is saved as Ignorado.
                            if (!retornoJson.IsApproved.ToBoolean() || retornoJson.Success == false)
                            {
                                mensagem = "Transação Rejeitada";
                                if (retornoJson.Errors.Count > 0)
                                    mensagem = retornoJson.Errors[0].Message.Trim() + "(" + retornoJson.Errors[0].ErrorCode.ToString() + ")";
                                else if (!string.IsNullOrWhiteSpace(retornoJson.OperatorMessage))
                                    mensagem = retornoJson.OperatorMessage;
                                retTransacao.statusTransacao = StatusTransacao.Ignorado;
                                // No NSU exists for a rejected sale, so the invoice id, in string
                                // form, is stored in the NSU slot.
                                TefDados.Salvar(retTransacao?.IdFaturaTef, retTransacao?.IdFaturaTef.CString(), retTransacao.Xml, StatusTransacao.Ignorado);
                                AtualizaStatusTela(mensagem);
                                EmTransacao = false;
                                OnFinalizar?.Invoke(1, mensagem, retTransacao);
                                break;
                            }

                            retTransacao.statusTransacao = StatusTransacao.Confirmada;
                            retTransacao.DataAutorizacao = DateTime.Now;
                            retTransacao.Bandeira = retornoJson.Charge.Brand;
                            retTransacao.Recarga = null;
                            retTransacao.CodigoAutorizacao = retornoJson.Charge.AuthorizationCode;
                            retTransacao.CodigoControle = retornoJson.Charge.AuthorizationResponseCode;
                            retTransacao.Financiamento = "AditumTef_API";
                            // The id is parsed back from the MerchantChargeId that IniciarVenda
                            // built with ToString, so it matches the original invoice Guid.
                            retTransacao.IdFaturaTef = pag.MerchantChargeId.CGuid();
                            retTransacao.NSU = retornoJson.Charge.Nsu;
                            retTransacao.NumeroCartao = retornoJson.Charge.CardNumber;
                            retTransacao.QuantidadeTransacoesPendentes = 0;
                            // The receipt lines are joined with the platform newline. For example,
                            // the lines ["A", "B"] become "A\r\nB" on Windows.
                            retTransacao.ReciboCliente = string.Join(Environment.NewLine, retornoJson.Charge.CardholderReceipt);
                            retTransacao.ReciboEstabelecimento = string.Join(Environment.NewLine, retornoJson.Charge.MerchantReceipt);
                            retTransacao.Rede = retornoJson.Charge.AcquirerName;
                            retTransacao.statusTransacao = StatusTransacao.ConfirmacaoPendente;
                            retTransacao.TipoComunicacao = TpComunicacao.Venda;

                            //Enviar Confirmação
                            mensagem = "Transação Aprovada";
                            if (!string.IsNullOrWhiteSpace(retornoJson.OperatorMessage))
                                mensagem = retornoJson.OperatorMessage;

                            // The service must confirm the charge before the sale is saved as
                            // Confirmada. If confirmation throws, the charge is reverted, saved as
                            // Ignorado, and reported with code 1 together with the confirmation
                            // error text.
                            try
                            {
                                ConfirmarTransacao(retornoJson.Charge.Nsu);
                            }
                            catch (Exception ex)
                            {
                                try
                                {
                                    ReverterTransacao(retornoJson.Charge.Nsu);
                                    TefDados.Salvar(retTransacao?.IdFaturaTef, retTransacao.NSU, retTransacao.Xml, StatusTransacao.Ignorado);
                                    AtualizaStatusTela(retornoJson.OperatorMessage ?? "Transação com Problemas");
                                    EmTransacao = false;
                                    OnFinalizar?.Invoke(1, "Ocorreu um erro ao confirmar a trasação e foi desfeita. Detalhe: " + ex.Message, retTransacao);
                                    break;
                                }
                                catch (Exception)
                                {
                                    // A failed reversal is rethrown to the catch around the
                                    // FINISHED handling below. That catch saves the record as
                                    // Ignorado and reports the generic error with code 1.
                                    throw;
                                }
                            }

                            // Reached only after a successful confirmation. The record is keyed by
                            // the NSU from the charge and saved as Confirmada.
                            TefDados.Salvar(retTransacao?.IdFaturaTef, retTransacao.NSU, retTransacao.Xml, StatusTransacao.Confirmada);
                            AtualizaStatusTela(retornoJson.OperatorMessage ?? "Transação Aprovada");

                            EmTransacao = false;

                            // This is the only place in the sale flow that raises OnFinalizar with
                            // code 0.
                            OnFinalizar?.Invoke(0, mensagem, retTransacao);

                            break;
                        }
                        catch (Exception e)
                        {
                            // Catches failures after a FINISHED reply, such as a missing Charge, a
                            // serialization error or a failed reversal. NSU and Xml may still be
                            // unset here if the failure came before they were assigned.
                            TefDados.Salvar(retTransacao?.IdFaturaTef, retTransacao.NSU, retTransacao.Xml, StatusTransacao.Ignorado);
                            AtualizaStatusTela(retornoJson.OperatorMessage ?? "Transação com Problemas");
                            EmTransacao = false;

                            OnFinalizar?.Invoke(1, "Ocorreu um erro ao concluir a transação.", retTransacao);

                            Log.SalvarLogDia("AditumTef", "AguardarPagamento (" + _urlAuthorization + ") - Catch FINISH: " + e.Message);
                            break;
                        }
                    }
                    catch (Exception e)
                    {
                        // Catches failures before a FINISHED reply is handled: network errors
                        // surfacing from .Result, JSON errors and a missing Status. Each one ends
                        // the poll with code 1.
                        Log.SalvarLogDia("AditumTef", "AguardarPagamento (" + _urlAuthorization + ") - Catch NOT FINISHED: " + e.Message);
                        EmTransacao = false;
                        OnFinalizar?.Invoke(1, "Ocorreu um erro ao concluir a transação.", retTransacao);
                        break;
                    }
                }
            });
            // Start returns at once. The thread is a foreground thread by default, so it keeps the
            // process alive until its loop ends.
            t.Start();
        }

        /// <summary>
        /// Exemplo: GET /v2/charge/cancelation/by-nsu/{nsu}
        /// Aguarda as finalização do processo de cancelamento.
        /// </summary>
        private void AguardarCancelamento(string nsu, DadosRetornoTransacao retTransacao)
        {
            //cria uma thread para atualizar o status do pedido.
            var t = new Thread(delegate ()
            {
                // Cancellation polling waits 5 seconds here and 5 more before each poll. The first
                // status GET is therefore made about 10 seconds after the call that started the
                // cancellation.
                EmTransacao = true;

                //No primeiro momento, espera 5 segundos para poder começar a fazer as consultas no status
                Thread.Sleep(5000);

                while (true)
                {
                    //Segundo o manual, as consultas devem ter o delay mínimo de 5 segundos
                    Thread.Sleep(5000);
                    try
                    {
                        Log.SalvarLogDia("AditumTef", "AguardarCancelamento (" + _urlCancellation.Replace("{nsu}", nsu) + ")");

                        // Each poll issues the same cancellation GET by NSU and reads the progress
                        // from its reply.
                        var httpResponse = _client.GetAsync(_urlCancellation.Replace("{nsu}", nsu)).Result;
                        string sRetorno = httpResponse.Content.ReadAsStringAsync().Result;

                        Log.SalvarLogDia("AditumTef", string.Format("  AguardarCancelamento ({0}) - {1}", _urlAuthorization, httpResponse.StatusCode));
                        Log.SalvarLogDia("AditumTef", "      " + sRetorno);

                        if (!httpResponse.IsSuccessStatusCode)
                        {
                            EmTransacao = false;
                            OnFinalizar?.Invoke(1, "O Servidor não está Respondendo. Reative-o e tente novamente e se necessário avalie o Log.", retTransacao);
                            return;
                        }

                        var retornoJson = JsonConvert.DeserializeObject<CancellationResponse>(sRetorno);
                        if (retornoJson.Status.ToUpper() != "FINISHED")
                        {
                            // Two card-reading states get their own prompt, and every other
                            // unfinished state shows "Em Andamento". The status is compared in
                            // upper case, so "getting_pin" matches too.
                            switch (retornoJson.Status.ToUpper())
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
                            retTransacao.Xml = SerializarCancelamento(retornoJson);

                            var mensagem = "";
                            // A cancellation counts as failed when Canceled is not true or Success
                            // is false. The message comes only from the first error, or else the
                            // default text. Unlike the sale flow, OperatorMessage is not used as a
                            // fallback.
                            if (!retornoJson.Canceled.ToBoolean() || retornoJson.Success == false)
                            {
                                mensagem = "Transação Rejeitada";
                                if (retornoJson.Errors.Count > 0)
                                    mensagem = retornoJson.Errors[0].Message.Trim() + "(" + retornoJson.Errors[0].ErrorCode.ToString() + ")";
                                retTransacao.statusTransacao = StatusTransacao.Ignorado;
                                TefDados.Salvar(retTransacao?.IdFaturaTef, retTransacao?.IdFaturaTef.CString(), retTransacao.Xml, StatusTransacao.Ignorado);
                                AtualizaStatusTela(mensagem);
                                EmTransacao = false;
                                OnFinalizar?.Invoke(1, mensagem, retTransacao);
                                break;
                            }

                            // The in-memory result is marked Estornada, while the stored record
                            // below is written with StatusTransacao.Confirmada and keyed by the
                            // NSU returned in the reply.
                            retTransacao.statusTransacao = StatusTransacao.Estornada;
                            retTransacao.DataAutorizacao = DateTime.Now;
                            retTransacao.Bandeira = retornoJson.Charge.Brand;
                            retTransacao.Recarga = null;
                            retTransacao.CodigoAutorizacao = retornoJson.Charge.AuthorizationCode;
                            retTransacao.CodigoControle = retornoJson.Charge.AuthorizationResponseCode;
                            retTransacao.Financiamento = "AditumTef_API";
                            retTransacao.NSU = retornoJson.Charge.Nsu;
                            retTransacao.NumeroCartao = retornoJson.Charge.CardNumber;
                            retTransacao.QuantidadeTransacoesPendentes = 0;
                            retTransacao.ReciboCliente = string.Join(Environment.NewLine, retornoJson.Charge.CardholderReceipt);
                            retTransacao.ReciboEstabelecimento = string.Join(Environment.NewLine, retornoJson.Charge.MerchantReceipt);
                            retTransacao.Rede = retornoJson.Charge.AcquirerName;
                            retTransacao.TipoComunicacao = TpComunicacao.Venda;
                            mensagem = "Transação Estornada";
                            TefDados.Salvar(retTransacao?.IdFaturaTef, retTransacao.NSU, retTransacao.Xml, StatusTransacao.Confirmada);

                            AtualizaStatusTela("Transação Estornada");

                            EmTransacao = false;

                            // This is the only place in the cancellation flow that raises
                            // OnFinalizar with code 0.
                            OnFinalizar?.Invoke(0, mensagem, retTransacao);

                            break;
                        }
                        catch (Exception e)
                        {
                            // Catches failures after a FINISHED cancellation reply, such as a
                            // missing Charge. The record is saved as Ignorado and the flow ends
                            // with code 1.
                            TefDados.Salvar(retTransacao?.IdFaturaTef, retTransacao.NSU, retTransacao.Xml, StatusTransacao.Ignorado);
                            AtualizaStatusTela("Transação com Problemas");
                            EmTransacao = false;

                            OnFinalizar?.Invoke(1, "Ocorreu um erro ao concluir a transação.", retTransacao);

                            Log.SalvarLogDia("AditumTef", "AguardarPagamento (" + _urlAuthorization + ") - Catch FINISH: " + e.Message);
                            break;
                        }
                    }
                    catch (Exception e)
                    {
                        // Catches network, JSON or missing-Status failures during cancellation
                        // polling and ends the flow with code 1.
                        Log.SalvarLogDia("AditumTef", "AguardarPagamento (" + _urlAuthorization + ") - Catch NOT FINISHED: " + e.Message);
                        EmTransacao = false;
                        OnFinalizar?.Invoke(1, "Ocorreu um erro ao concluir a transação.", retTransacao);
                        break;
                    }
                }
            });
            t.Start();
        }

        /// <summary>
        /// Initializes the PinPad and sends display text. Every failure, including Init errors, is
        /// only logged, and the HTTP status code is not checked before the body is parsed.
        /// </summary>
        public override void MostrarNoPinPad(DadosTef dados, string mensagem = "")
        {
            try
            {
                Init(dados.CodAtivacao, dados.NomeLoja);

                Log.SalvarLogDia("AditumTef", "MostrarNoPinPad (" + _urlDisplayMessage + ") Mensagem: " + mensagem);

                var httpResponse = _client.GetAsync(_urlDisplayMessage.Replace("{message}", mensagem)).Result;
                string sRetorno = httpResponse.Content.ReadAsStringAsync().Result;

                //Aqui é apenas para ver se o response tem a falta dos dados do Aditum (evento Tables needed)
                var retornoJson = JsonConvert.DeserializeObject<GenericResponse>(sRetorno);
                // The -1000 exception is caught a few lines below and only logged. Its lasting
                // effect is the cleared _iniciado flag, which forces pinpad init on the next
                // operation.
                if (retornoJson?.Errors?.Any(x => x.ErrorCode == -1000) == true)
                {
                    _iniciado = false;
                    throw new Exception("Carga de Tabelas necessária, refaça a operação.");
                }

                Log.SalvarLogDia("AditumTef", string.Format("  MostrarNoPinPad ({0}) - {1}", _urlStatus, httpResponse.StatusCode));
                Log.SalvarLogDia("AditumTef", "      " + sRetorno);
            }
            catch (Exception e)
            {
                Log.SalvarLogDia("AditumTef", "  MostrarNoPinPad (" + _urlStatus + ") - Erro: " + RetornaException(e));
                return;
            }
        }

        /// <summary>
        /// Not supported by this service: the method only raises a status message and returns.
        /// </summary>
        public override void ConfirmarTransacao(DadosTef dados, int Confirma, string CupomFiscal, string DataFiscal, string HoraFiscal)
        {
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
            return;
        }

        /// <summary>
        /// Not supported here: it raises a status message and returns 1.
        /// </summary>
        public override int ConfirmarTransacao(E_PWCNF statusTransacao, List<PW_Parameter> parametrosTransacao)
        {
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
            return 1;
        }

        /// <summary>
        /// Not supported here: it raises a status message and returns null for both the list and
        /// the out message.
        /// </summary>
        public override List<PW_Parameter> GetResultadoTransacao(out string mensagem)
        {
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
            mensagem = null;
            return null;
        }

        public override void IniciarTransacao(E_PWOPER operacao, List<PW_Parameter> listaParametros, bool salvaStatusTransacao = true)
        {
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
            return;
        }

        public override void ReimprimirUltimoCupom(DadosVenda dadosVenda)
        {
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
            return;
        }

        public override void TransacaoAdministrativa(DadosCancelamento dadosCancelamento)
        {
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
            return;
        }

        /// <summary>
        /// Asks the PinPad for an ID entry of 11 to 14 characters, using the "ENTER_ID" prompt and
        /// a timeout value of 60.
        /// </summary>
        public override string SolicitarDocumento(DadosTef dados)
        {
            return CapturarDados(dados, new ColetaDadosRequest
            {
                Input = new ColetaDadosInputRequest
                {
                    MaxSize = 14,
                    MinSize = 11,
                    MessageType = "ENTER_ID"
                },
                Timeout = 60
            });
        }

        /// <summary>
        /// Asks for a card number of up to 20 characters, with no minimum length, using the
        /// "CARD_NUMBER" prompt.
        /// </summary>
        public override string SolicitarNroCartao(DadosTef dados)
        {
            return CapturarDados(dados, new ColetaDadosRequest
            {
                Input = new ColetaDadosInputRequest
                {
                    MaxSize = 20,
                    MinSize = 0,
                    MessageType = "CARD_NUMBER"
                },
                Timeout = 60
            });
        }

        /// <summary>
        /// Asks for up to 12 characters, with no minimum length, using the "CVV" prompt.
        /// </summary>
        public override string SolicitarSenha(DadosTef dados)
        {
            return CapturarDados(dados, new ColetaDadosRequest
            {
                Input = new ColetaDadosInputRequest
                {
                    MaxSize = 12,
                    MinSize = 0,
                    MessageType = "CVV"
                },
                Timeout = 60
            });
        }

        /// <summary>
        /// Initializes the PinPad, posts the capture request and returns the Output field converted
        /// with CString. The HTTP status is not checked before parsing. Any exception, including
        /// the -1000 "tables needed" case, is logged and turned into an empty string, so callers
        /// see a failure the same way as an empty entry.
        /// </summary>
        private string CapturarDados(DadosTef dados, ColetaDadosRequest tipo)
        {
            try
            {
                Init(dados.CodAtivacao, dados.NomeLoja);

                OnMudaStatus("Solicitando Dados no PinPad");

                Log.SalvarLogDia("AditumTef", "CapturarDados " + tipo.Input.MessageType + " (" + _urlCapturaDados + ")");

                var httpResponse = _client.PostAsync(_urlCapturaDados, new StringContent(JsonConvert.SerializeObject(tipo), Encoding.UTF8, "text/json")).Result;
                string sRetorno = httpResponse.Content.ReadAsStringAsync().Result;

                var retornoJson = JsonConvert.DeserializeObject<ColetaDadosResponse>(sRetorno);
                if (retornoJson?.Errors?.Any(x => x.ErrorCode == -1000) == true)
                {
                    _iniciado = false;
                    throw new Exception("Carga de Tabelas necessária, refaça a operação.");
                }

                Log.SalvarLogDia("AditumTef", string.Format("  CapturarDados {0} ({1}) - {2}", tipo.Input.MessageType, _urlCapturaDados, httpResponse.StatusCode));

                return retornoJson.Output.CString();
            }
            catch (Exception e)
            {
                Log.SalvarLogDia("AditumTef", "  CapturarDados " + tipo.Input.MessageType + " (" + _urlCapturaDados + ") - Erro: " + RetornaException(e));
                return "";
            }
        }

        /// <summary>
        /// Tells callers that data may be typed on the PinPad with this service. The data-capture
        /// methods above depend on that.
        /// </summary>
        public override bool PermiteDigitacaoPinPad()
        {
            return true;
        }
    }
}
