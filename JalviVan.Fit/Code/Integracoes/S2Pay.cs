/*
 * Talks to a payment-terminal web API: it links the point-of-sale terminal, queries it, builds and
 * posts payment orders from a stored sale, and queries or cancels payments. Every call goes
 * through InvokeApi, which builds a fresh HttpClient, blocks until the response arrives and
 * records the outcome in the inherited RetNumero, RetTexto and RetStatusCode before the caller
 * parses the JSON body. Callers then read RetNumero: 0 means success, 1 means an unexpected status
 * or a failed call, and 2 means an exception classified by ProcessarCatch.
 * Registro_ValidarParametrosApi caches the outcome of ConsultarTerminal in ApiConfigurada, and
 * Registro_IniciarAutenticacao uses that flag to decide whether VincularPDV must run.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Newtonsoft.Json;
using TorleRix;
using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using JalviVan.Fit.Classe.code.Integracoes.S2Pay;
using static JalviVan.Fit.Classe.code.Integracoes.S2Pay.ModelPedido;
using JalviVan.Fit.Classe.code.Integracoes;
using JalviVan.Fit.Code;
using JalviVan.Fit.Code.Integracoes;

namespace JalviVan.Fit.Code.Integracoes
{
	public class S2Pay : IntegracaoAPI
	{
		/// <summary>
		/// HTTP verb that InvokeApi's switch maps to the matching HttpClient call.
		/// </summary>
		private enum TpInvoke
		{
			GET,
			POST,
			PUT,
			DELETE
		}

		/// <summary>
		/// Pinpad count from the last parsed terminal response. It is set by the ConsultarTerminal
		/// overload that takes a response and is exposed through NumPinPads.
		/// </summary>
		private int numpinpads;

		private string _urlBase;

		/// <summary>
		/// The endpoints are absolute URLs built in the constructor, so the client's BaseAddress
		/// does not affect them.
		/// </summary>
		private readonly string _endPointFunctionPDV;

		private readonly string _endPointFunctionPedido;

		/// <summary>
		/// Format string: {0} takes the invoice-payment id and {1} the transaction type, both
		/// filled in ConsultarPagamentos.
		/// </summary>
		private readonly string _endPointFunctionPagamento;

		/// <summary>
		/// Built once in the constructor, so a later change to Configuracoes.ChavePublica does not
		/// reach this instance.
		/// </summary>
		private AuthenticationHeaderValue xAuthenticationHeaderValue;

		public int NumPinPads => Converte.ToInt(numpinpads);

		/// <summary>
		/// Sends one request and returns the body for 2xx and error-envelope statuses, or null
		/// otherwise. RetNumero and RetTexto tell the caller which case occurred.
		/// </summary>
		private string InvokeApi(TpInvoke Tp, string EndPoint, StringContent xContent)
		{
			try
			{
				ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

				var httpClient = retHttpClient(this._urlBase, this.xAuthenticationHeaderValue);

				HttpResponseMessage responseMessage = null;

				var stopwatch = Stopwatch.StartNew();

				switch (Tp)
				{
					case TpInvoke.GET:
						// .Result blocks the thread. A failed request surfaces as an
						// AggregateException whose InnerException holds the real cause, and
						// ProcessarCatch unwraps it.
						responseMessage = httpClient.GetAsync(EndPoint).Result;
						break;

					case TpInvoke.POST:
						responseMessage = httpClient.PostAsync(EndPoint, xContent).Result;
						break;

					case TpInvoke.PUT:
						responseMessage = httpClient.PutAsync(EndPoint, xContent).Result;
						break;

					case TpInvoke.DELETE:
						responseMessage = httpClient.DeleteAsync(EndPoint).Result;
						break;
				};

				stopwatch.Stop();
				this.RetStatusCode = responseMessage.StatusCode;

				Console.WriteLine($"{Tp}:{EndPoint} - Tempo de resposta da API: {stopwatch.ElapsedMilliseconds} ms - StatusCode: {this.RetStatusCode}");

				// For 303, 400, 404 and 500 the body is read as the API's error envelope.
				// RetNumero becomes 1, but the body is still returned below. For example, a 404
				// body with retTexto "X" gives RetTexto "X (NotFound)".
				switch (responseMessage.StatusCode)
				{
					case HttpStatusCode.SeeOther:
					case HttpStatusCode.BadRequest:
					case HttpStatusCode.NotFound:
					case HttpStatusCode.InternalServerError:
						var content = JsonConvert.DeserializeObject<S2PayResponse<object>>(responseMessage.Content.ReadAsStringAsync().Result);
						this.RetTexto = $"{content?.retTexto ?? "Retorno não esperado da Requisição"} ({responseMessage.StatusCode})";
						this.RetNumero = 1;
						break;

					// Only 200 and 201 count as success, and RetTexto is left untouched.
					case HttpStatusCode.OK:
					case HttpStatusCode.Created:
						this.RetNumero = 0;
						break;

					// Any other status, such as 401, returns null without reading the body.
					default:
						this.RetNumero = 1;
						this.RetTexto = $"Retorno não esperado da Requisição ({responseMessage.StatusCode})";
						return null;
				}

				return responseMessage.Content.ReadAsStringAsync().Result;
			}
			catch (Exception ex)
			{
				ProcessarCatch(ex);
				return null;
			}
		}

		/// <summary>
		/// Recurses to the innermost exception and sets RetNumero 2 in every branch. The type tests
		/// use exact GetType equality, so subclasses of WebException or SocketException fall into
		/// the generic message.
		/// </summary>
		private void ProcessarCatch(Exception ex)
		{
			if (ex.InnerException != null)
			{
				ProcessarCatch(ex.InnerException);
			}
			else if (ex.GetType() == typeof(System.Net.WebException))
			{
				this.RetNumero = 2;
				this.RetTexto = "Erro de conectividade com a API. Verifique sua conexão com a Internet.\nDetalhe: " + ex.Message;
			}
			else if (ex.GetType() == typeof(System.Net.Sockets.SocketException))
			{
				this.RetNumero = 2;
				this.RetTexto = "Erro ao comunicar com a API. Verifique o DNS ou aguarde alguns instantes.\nDetalhe: " + ex.Message;
			}
			else
			{
				this.RetTexto = "Erro de interpretação da API. Detalhe: " + ex.Message;
				this.RetNumero = 2;
			}
		}

		/// <summary>
		/// A null or whitespace base falls back to a fixed default. Endpoints are appended
		/// directly, so the base needs a trailing "/": base "h/" gives "h/api/FunctionPdv".
		/// </summary>
		public S2Pay(string xUrlBase)
		{
			if (string.IsNullOrWhiteSpace(xUrlBase))
				xUrlBase = "https://payments.example/";

			this._urlBase = xUrlBase;
			this._endPointFunctionPedido = this._urlBase + "api/FunctionPedido?substituir=1";
			this._endPointFunctionPDV = this._urlBase + "api/FunctionPdv";
			this._endPointFunctionPagamento = this._urlBase + "api/FunctionPagamento?idFaturaPag={0}&type={1}";
			// The header's scheme is the literal "Authorization" and its parameter is the public
			// key, so requests send "Authorization: Authorization <key>".
			this.xAuthenticationHeaderValue = new System.Net.Http.Headers.AuthenticationHeaderValue("Authorization",
				Configuracoes.ChavePublica);
		}

		/// <summary>
		/// Compares the terminal stored on the server with the local configuration and asks the
		/// user to confirm if they differ. It then posts the local configuration to the PDV
		/// endpoint.
		/// </summary>
		public (S2PayResponse<TerminalVenda>? data, bool status) VincularPDV()
		{
			this.RetNumero = 0;
			this.RetTexto = "";
			TerminalVenda terminalVenda = new TerminalVenda();
			try
			{
				// A failed lookup returns a null terminal and takes the else branch, so linking
				// goes ahead with the local configuration alone.
				var pintpadRecuperado = ConsultarTerminal();

				if (pintpadRecuperado.terminal != null)
				{
					bool hasDataEquals;
					(hasDataEquals, terminalVenda) = S2PayHelper.Registro_RetornaTerminalConfiguracao(pintpadRecuperado.terminal);

					if (!hasDataEquals)
					{
						string[] btnCancelar = { "Realizar Autenticação", "Cancelar" };
						// Any answer other than the first button's label cancels the link.
						if (Configuracoes.MostrarMensagem("Autorização de Pagamento", "Indentificamos alterações de credenciais de pagamento para continuar", Mensagem.TpMensagem.Pergunta, btnCancelar, "Realizar Autenticação") != btnCancelar[0])
						{
							RetTexto = "Pagamento Cancelado pois não foi possivel Verificar as Credenciais";
							return (null, false);
						}
					}
				}
				else
				{
					(_, terminalVenda) = S2PayHelper.Registro_RetornaTerminalConfiguracao();
				}

				var client = retHttpClient(_urlBase, this.xAuthenticationHeaderValue);
				var json = JsonConvert.SerializeObject(terminalVenda);

				var content = new StringContent(json, Encoding.UTF8, "application/json");
				var result = InvokeApi(TpInvoke.POST, _endPointFunctionPDV, content);

				if (string.IsNullOrWhiteSpace(result))
				{
					this.RetNumero = 1;
					return (null, false);
				}

				// RetNumero is checked after parsing because InvokeApi also returns bodies for
				// error statuses. RetTexto then carries the server's own message.
				S2PayResponse<TerminalVenda>? response = JsonConvert.DeserializeObject<S2PayResponse<TerminalVenda>>(result);
				this.RetTexto = response.retTexto;

				if (this.RetNumero == 1) return (null, false);
				if (this.RetNumero == 2) return (null, false);

				return (response, true);
			}
			catch (System.Net.HttpListenerException ex)
			{
				this.RetNumero = 1;
				this.RetTexto = ex.Message;
				return (null, false);
			}
			catch (Exception ex)
			{
				// When there is an inner exception, its message is reported with a connectivity
				// hint.
				if (ex.InnerException != null)
					this.RetTexto = ex.InnerException.Message + " Verificar a conexão com a internet.";
				else
					this.RetTexto = ex.Message;
				this.RetNumero = 1;
				return (null, false);
			}
		}

		/// <summary>
		/// Consulta o Terminal
		/// </summary>
		/// <returns>[Terminal, numpinpads]. numpinpads = Numero de Pinpads vinculados no terminal.</returns>
		public (TerminalVenda? terminal, int numPinpads, bool Status) ConsultarTerminal()
		{
			this.RetNumero = 0;
			this.RetTexto = "";

			try
			{
				var result = InvokeApi(TpInvoke.GET, _endPointFunctionPDV, null);

				// Promotes an empty body with RetNumero still 0 to 1, so an empty reply is never
				// reported as success.
				if (string.IsNullOrWhiteSpace(result))
				{
					if (this.RetNumero == 0) this.RetNumero = 1;
					return (null, 0, false);
				}

				// Rejects the non-empty error-envelope bodies that InvokeApi returns for 303, 400,
				// 404 and 500.
				if (this.RetNumero != 0)
					return (null, 0, false);

				S2PayResponse<TerminalVenda>? response = JsonConvert.DeserializeObject<S2PayResponse<TerminalVenda>>(result);
				return ConsultarTerminal(response);
			}
			catch (System.Net.HttpListenerException ex)
			{
				this.RetNumero = 1;
				this.RetTexto = ex.Message;
				return (null, 0, false);
			}
			catch (Exception ex)
			{
				if (ex.InnerException != null)
					this.RetTexto = ex.InnerException.Message + " Verificar a conexão com a internet.";
				else
					this.RetTexto = ex.Message;
				this.RetNumero = 1;
				return (null, 0, false);
			}

		}

		/// <summary>
		/// Extracts the terminal from an already fetched response. The pinpad count falls to 0 when
		/// the response or its list is missing.
		/// </summary>
		public (TerminalVenda? terminal, int numPinpads, bool Status) ConsultarTerminal(S2PayResponse<TerminalVenda> xTerminal)
		{
			this.RetNumero = 0;
			this.RetTexto = "";

			try
			{
				this.RetTexto = xTerminal.retTexto;

				if (xTerminal?.response?.PinPads != null)
					this.numpinpads = xTerminal.response.PinPads.Count();
				else
					this.numpinpads = 0;

				// RetNumero was reset above and nothing in between changes it, so reaching this
				// line marks the API as configured.
				this.ApiConfigurada = this.RetNumero == 0;

				return (xTerminal.response, this.numpinpads, true);
			}
			catch (System.Net.HttpListenerException ex)
			{
				this.RetNumero = 1;
				this.RetTexto = ex.Message;
				return (null, 0, false);
			}
			catch (Exception ex)
			{
				if (ex.InnerException != null)
					this.RetTexto = ex.InnerException.Message + " Verificar a conexão com a internet.";
				else
					this.RetTexto = ex.Message;
				this.RetNumero = 1;
				return (null, 0, false);
			}

		}

		/// <summary>
		/// The DELETE uses a relative path resolved against the client's BaseAddress, with the
		/// transaction type sent as its integer value. The server's boolean is returned only when
		/// RetNumero is 0.
		/// </summary>
		public bool CancelarPedidoAtual(S2PayEnums.TpTransacaoPagamento xTpTransacoeso)
		{
			try
			{
				var result = InvokeApi(TpInvoke.DELETE, $"api/FunctionPagamento?tpTransacao={Converte.ToInt(xTpTransacoeso)}", null);

				if (string.IsNullOrWhiteSpace(result))
				{
					this.RetNumero = 1;
					return false;
				}

				var response = JsonConvert.DeserializeObject<S2PayResponse<bool>>(result);

				this.RetTexto = response.retTexto;

				if (this.RetNumero != 0)
					return false;

				return response.response;
			}
			catch (System.Net.HttpListenerException ex)
			{
				this.RetNumero = 1;
				this.RetTexto = ex.Message;
				return false;
			}
			catch (Exception ex)
			{
				if (ex.InnerException != null)
					this.RetTexto = ex.InnerException.Message + " Verificar a conexão com a internet.";
				else
					this.RetTexto = ex.Message;
				this.RetNumero = 1;
				return false;
			}
		}

		/// <summary>
		/// Loads the stored sale for the invoice and maps its header, payment, customer and items
		/// into an order. A customer whose document equals the default customer document is sent
		/// with a null name and document.
		/// </summary>
		Pedido Inicializar_Pedido(Guid? xIdFatura, S2PayEnums.TpTransacaoPedido xTpTransacaoPedido, S2PayEnums.IndStatusPedido xStatus, S2PayEnums.TpTransacaoPagamento xTpTransacaoPagamento)
		{
			Pedido pedido = new Pedido();
			Movimentacao_PagProds movPagProds = new Movimentacao_PagProds()
			{
				StringConexao = Configuracoes.StringConexao
			};
			Movimentacao_PagProds movPagProds2 = movPagProds.Registro_LocalizarPagProds(xIdFatura);
			pedido.IdPedido = movPagProds2.MovDados.IdMov;
			pedido.NPedido = movPagProds2.MovDados.NroCupom;
			pedido.Vendedor = movPagProds2.MovDados.NomeOperador;
			pedido.ChavePDV = Configuracoes.Chave.Value;
			pedido.ChavePublica = Configuracoes.ChavePublica;
			pedido.FormaPagamento = new FormaDePagamento
			{
				IdFaturaPag = movPagProds2.MovPag.IdFaturaPag,
				QtdParcelas = movPagProds2.MovPag.QtdParcelas,
				ModPagamento = movPagProds2.MovPag.TpTransacao,
				ValorPagamento = movPagProds2.MovPag.VParc,
				TpTransacao = xTpTransacaoPagamento
			};
			pedido.Cliente = new Cliente
			{
				id = movPagProds2.MovDest.IdDest,
				XNome = ((Configuracoes.Doc_Cliente_Padrao == movPagProds2.MovDest.Documento) ? null : movPagProds2.MovDest.RazaoSocial),
				Documento = ((Configuracoes.Doc_Cliente_Padrao == movPagProds2.MovDest.Documento) ? null : movPagProds2.MovDest.Documento)
			};
			pedido.IndStatus = xStatus;
			pedido.Transacao = xTpTransacaoPedido;
			pedido.DInsert = DateTime.Now;
			pedido.DUpdate = DateTime.Now;
			pedido.Itens = new List<Item>();
			foreach (Movimentacao_PagProds.Prods mD in movPagProds2.MovProds)
			{
				pedido.Itens.Add(new Item
				{
					Id = mD.IdProd,
					Codigo = mD.Codigo,
					Descricao = mD.Descricao,
					Qtde = mD.QCom,
					VUnCom = mD.VUnCom,
					VOriginal = mD.VOrig,
					VFinal = (mD.VUnCom * mD.QCom + mD.VOutro - mD.VDesc),
					Unidade = mD.UCom
				});
			}
			return pedido;
		}

		/// <summary>
		/// Posts the order to the order endpoint, whose query carries substituir=1. A given
		/// External_id replaces the payment's value; null keeps the one built by
		/// Inicializar_Pedido.
		/// </summary>
		public PedidoResponse? CriarPreferencia(Guid? xIdFaturaPag, S2PayEnums.TpTransacaoPedido xTpTransacaoPedido, S2PayEnums.IndStatusPedido xIndStatusPedido,
			S2PayEnums.TpTransacaoPagamento xTpTransacaoPagamento, string External_id = null)
		{
			RetNumero = 0;
			RetTexto = "";
			try
			{
				Pedido pedido = Inicializar_Pedido(xIdFaturaPag, xTpTransacaoPedido, xIndStatusPedido, xTpTransacaoPagamento);
				if (External_id != null)
					pedido.FormaPagamento.External_id = External_id;
				string json = JsonConvert.SerializeObject(pedido);
				StringContent xContent = new StringContent(json, System.Text.Encoding.UTF8, "application/json");
				string result = InvokeApi(TpInvoke.POST, _endPointFunctionPedido, xContent);
				// Checked before the empty-body test so that error-status bodies return null
				// instead of being parsed.
				if (RetNumero != 0)
				{
					return null;
				}
				if (string.IsNullOrWhiteSpace(result))
				{
					RetNumero = 1;
					return null;
				}
				PedidoResponse? pedidoResponse = JsonConvert.DeserializeObject<PedidoResponse>(result);
				RetTexto = pedidoResponse.retTexto;
				return pedidoResponse;
			}
			catch (HttpListenerException ex)
			{
				RetNumero = 1;
				RetTexto = ex.Message;
				return null;
			}
			catch (Exception ex)
			{
				RetNumero = 1;
				RetTexto = ex.Message;
				return null;
			}
		}

		/// <summary>
		/// Sends a DELETE to the PDV endpoint with the transaction type as an integer query value.
		/// Success requires a 200 or 201 status and a non-empty body, and the body is not parsed.
		/// </summary>
		public bool DesvincularServicoTerminal(S2PayEnums.TpTransacaoPagamento xTpTransacao)
		{
			try
			{
				string xEndPoint = string.Format("{0}?tpTransacao={1}", _endPointFunctionPDV, Converte.ToInt(xTpTransacao));
				var result = InvokeApi(TpInvoke.DELETE, xEndPoint, null);

				if (this.RetNumero != 0)
					return false;

				if (string.IsNullOrWhiteSpace(result))
				{
					this.RetNumero = 1;
					return false;
				}

				return true;

			}
			catch (HttpListenerException ex)
			{
				this.RetNumero = 1;
				this.RetTexto = ex.Message;
				return false;

			}
			catch (Exception ex)
			{
				this.RetNumero = 1;
				this.RetTexto = ex.Message;
				return false;
			}
		}

		public TerminalVenda? ConsultarStatusPedido()
		{
			// Starts out pessimistic. InvokeApi replaces the 1 with 0 only on a 200 or 201 reply.
			RetNumero = 1;
			RetTexto = "Pagamento não importado para o PinPad";
			try
			{
				var result = InvokeApi(TpInvoke.GET, _endPointFunctionPDV, null);

				if (string.IsNullOrWhiteSpace(result))
				{
					this.RetNumero = 1;
					return null;
				}

				var response = JsonConvert.DeserializeObject<S2PayResponse<TerminalVenda>>(result);

				this.RetTexto = response.retTexto;

				if (this.RetNumero != 0) return null;

				return response.response;
			}
			catch (Exception ex)
			{
				this.RetNumero = 1;
				this.RetTexto = ex.Message;
				return null;
			}
		}

		public Pagamento ConsultarPagamentos(Guid? xIdMov, Guid? xIdFaturaPag, S2PayEnums.TpTransacaoPedido xTpTransacaoPedido)
		{
			RetNumero = 0;
			RetTexto = "Pagamento importado para o PinPad";
			try
			{
				// The transaction type is formatted with ToString, so the enum member's name is
				// sent rather than its number.
				var result = InvokeApi(TpInvoke.GET, string.Format(_endPointFunctionPagamento, xIdFaturaPag, xTpTransacaoPedido.ToString()), null);

				var response = JsonConvert.DeserializeObject<S2PayResponse<Pagamento>>(result);

				if (string.IsNullOrWhiteSpace(result))
				{
					this.RetNumero = 1;
					return null;
				}

				// The server's retTexto replaces the preset message whenever a body comes back.
				this.RetTexto = response.retTexto;

				return response.response;

			}
			catch (Exception ex)
			{
				this.RetNumero = 1;
				this.RetTexto = ex.Message;
				return null;
			}
		}

		/// <summary>
		/// Validation runs only while ApiConfigurada is still unset. After that, the terminal is
		/// linked only if the cached flag is false.
		/// </summary>
		public void Registro_IniciarAutenticacao()
		{
			if (!ApiConfigurada.HasValue)
				Registro_ValidarParametrosApi();

			if (ApiConfigurada.GetValueOrDefault())
				return;

			VincularPDV();
		}

		/// <summary>
		/// Maps RetNumero 1 and 2 to a reason. On success the previous reason is kept, and any
		/// nonzero outcome sets ApiConfigurada to false.
		/// </summary>
		public void Registro_ValidarParametrosApi()
		{
			ConsultarTerminal();

			if (this.RetNumero == 1)
				this.MotivoNaoConfiguracao = "Problemas na Autenticação";
			else if (this.RetNumero == 2)
				this.MotivoNaoConfiguracao = "Problemas de Comunicação (Internet)";

			this.ApiConfigurada = this.RetNumero == 0;
		}
	}
}
