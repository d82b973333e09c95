using SeltaTix.Estrutura.Models.Enums;
using SeltaTix.Estrutura.Models.InterfaceModels;
using SeltaTix.Estrutura.Models.Models.Importacao;
using SeltaTix.Estrutura.Models.Pedido;
using SeltaTix.Models.Aplicacao;
using SeltaTix.Models.interfaces;
using SeltaTix.Models.Loja;
using SeltaTix.Shared;
using SeltaTix.Shared.Util;
using SeltaTix.Shared.Util.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;

namespace SeltaTix.Code
{
    public delegate void AtualizarToken(ITokenZenlenex token);

    /// <summary>
    /// Client of the order hub REST API for one store. Every service shares one HttpClient that
    /// carries the bearer token set by Registro_GerarToken. Paths are relative to the base Uri:
    /// v1/autenticacao/token, v1/aplicacoes, v1/lojas, v1/lojas/{id}/..., v1/pedidos, v1/pedidos/{id}/status.
    /// A reply that is not a success throws TratamentoIntegracaoException with the API's message.
    /// </summary>
    public class IntegracaoEcommerce
    {
        internal const string Sistema = "IntegracaoEcommerce";

        private readonly DadosIntegracao dadosIntegracao;
        internal readonly HttpClient Http;

        /// <summary>Raised when a new token is issued, so the caller can store it.</summary>
        public event AtualizarToken OnAtualizarToken;

        public IntegracaoEcommerce(DadosIntegracao dadosIntegracao, Uri urlApi)
        {
            this.dadosIntegracao = dadosIntegracao;
            Http = new ComunicacaoApi(urlApi).Registro_GerarHttpCliente();

            AplicacaoService = new IntegracaoAplicacaoService(this);
            LojaService = new IntegracaoLojaService(this);
            TerminalService = new IntegracaoTerminalService(this);
            PedidoService = new IntegracaoPedidoService(this);
        }

        public IntegracaoAplicacaoService AplicacaoService { get; }
        public IntegracaoLojaService LojaService { get; }
        public IntegracaoTerminalService TerminalService { get; }
        public IntegracaoPedidoService PedidoService { get; }

        /// <summary>
        /// Uses the given token while it has not expired; otherwise logs in with the store's
        /// document, email and password, and raises OnAtualizarToken with the new token.
        /// </summary>
        public void Registro_GerarToken(ITokenZenlenex token)
        {
            if (token != null && !token.Token.IsNullOrWhiteSpace() && token.ExpirationDate > DateTime.Now)
            {
                AplicarToken(token);
                return;
            }

            var login = new
            {
                dadosIntegracao.Documento,
                dadosIntegracao.DadosAutenticacao?.Email,
                dadosIntegracao.DadosAutenticacao?.Senha
            };
            var novo = Enviar(() => Http.Post<Token.TokenResponse, ProblemDetails>("v1/autenticacao/token", login, true), nameof(Registro_GerarToken));

            AplicarToken(novo);
            OnAtualizarToken?.Invoke(novo);
        }

        private void AplicarToken(ITokenZenlenex token)
        {
            Http.DefaultRequestHeaders.Remove("Authorization");
            Http.Registro_InserirAuthorization("Authorization", (token.Type.IsNullOrWhiteSpace() ? "Bearer" : token.Type) + " " + token.Token);
        }

        /// <summary>
        /// Runs one call of ComunicacoHelper and returns its body. A reply that is not a success
        /// throws with the API's title (or the status code); a failure to reach the API throws
        /// with the communication error.
        /// </summary>
        internal T Enviar<T>(Func<(T, ProblemDetails, HttpStatusCode, HttpResponseMessage, object, bool)> chamada, string metodo, bool nuloSeNaoEncontrado = false) where T : class
        {
            (T, ProblemDetails, HttpStatusCode, HttpResponseMessage, object, bool) retorno;
            try
            {
                retorno = chamada();
            }
            catch (ComunicacaoException ex)
            {
                throw new TratamentoIntegracaoException(ex);
            }

            var (resposta, erro, status, mensagem, _, _) = retorno;
            if (mensagem.IsSuccessStatusCode)
                return resposta;
            if (nuloSeNaoEncontrado && status == HttpStatusCode.NotFound)
                return null;

            string texto = erro?.Title.IsNullOrWhiteSpace() == false ? erro.Title : $"A API de pedidos respondeu {(int)status} ({status}).";
            throw new TratamentoIntegracaoException(texto, metodo, Sistema);
        }

        internal static string Data(DateTime data) => Uri.EscapeDataString(data.ToString("yyyy-MM-ddTHH:mm:ss"));
    }

    public class IntegracaoAplicacaoService
    {
        private readonly IntegracaoEcommerce api;

        internal IntegracaoAplicacaoService(IntegracaoEcommerce api) => this.api = api;

        public List<AplicacaoZenlenex> BuscarAplicacao()
        {
            return api.Enviar(() => api.Http.Get<List<AplicacaoZenlenex>, ProblemDetails>("v1/aplicacoes"), nameof(BuscarAplicacao))
                ?? new List<AplicacaoZenlenex>();
        }
    }

    public class IntegracaoLojaService
    {
        private readonly IntegracaoEcommerce api;

        internal IntegracaoLojaService(IntegracaoEcommerce api) => this.api = api;

        /// <summary>Store with the given document (and domain, when given); null when the API does not know it.</summary>
        public ILoja Registro_BuscarLoja(string documento, string dominio)
        {
            string endPoint = "v1/lojas?documento=" + Uri.EscapeDataString(documento ?? string.Empty);
            if (!dominio.IsNullOrWhiteSpace())
                endPoint += "&dominio=" + Uri.EscapeDataString(dominio);

            return api.Enviar(() => api.Http.Get<LojaClienteZenlenex, ProblemDetails>(endPoint), nameof(Registro_BuscarLoja), true);
        }

        /// <summary>The store's current open period: whether it is open and until when.</summary>
        public ILojaProcessamento Registro_VerificarLoja(Guid idLoja)
        {
            return api.Enviar(() => api.Http.Get<LojaProcessamento, ProblemDetails>($"v1/lojas/{idLoja}/processamento"), nameof(Registro_VerificarLoja), true);
        }

        public ILojaProcessamento Registro_AbrirLoja(Guid idLoja)
        {
            return api.Enviar(() => api.Http.Post<LojaProcessamento, ProblemDetails>($"v1/lojas/{idLoja}/abrir", null, true), nameof(Registro_AbrirLoja));
        }

        public ILojaProcessamento Registro_FecharLoja(Guid idLoja)
        {
            return api.Enviar(() => api.Http.Post<LojaProcessamento, ProblemDetails>($"v1/lojas/{idLoja}/fechar", null, true), nameof(Registro_FecharLoja));
        }
    }

    public class IntegracaoTerminalService
    {
        private readonly IntegracaoEcommerce api;

        internal IntegracaoTerminalService(IntegracaoEcommerce api) => this.api = api;

        /// <summary>Links a terminal to the store, so the hub addresses its notifications to it.</summary>
        public ILoja Registro_VincularTerminal(Guid idLoja, Guid idTerminal)
        {
            return api.Enviar(() => api.Http.Post<LojaClienteZenlenex, ProblemDetails>($"v1/lojas/{idLoja}/terminais/{idTerminal}", null, true), nameof(Registro_VincularTerminal));
        }
    }

    public class IntegracaoPedidoService
    {
        private readonly IntegracaoEcommerce api;

        internal IntegracaoPedidoService(IntegracaoEcommerce api) => this.api = api;

        /// <summary>The store's orders created between the two dates with the given status.</summary>
        public List<IPedidoZenlenex> Registro_BuscarPedido(DateTime dataInicial, DateTime dataFinal, StatusPedidoEnum status)
        {
            string endPoint = $"v1/pedidos?dataInicial={IntegracaoEcommerce.Data(dataInicial)}&dataFinal={IntegracaoEcommerce.Data(dataFinal)}&status={(int)status}";
            var pedidos = api.Enviar(() => api.Http.Get<List<PedidoZenlenex>, ProblemDetails>(endPoint), nameof(Registro_BuscarPedido));
            return pedidos?.Cast<IPedidoZenlenex>().ToList() ?? new List<IPedidoZenlenex>();
        }

        /// <summary>The orders with the given ids.</summary>
        public List<IPedidoZenlenex> Registro_BuscarPedidos(List<Guid> idsPedidos)
        {
            var pedidos = api.Enviar(() => api.Http.Post<List<PedidoZenlenex>, ProblemDetails>("v1/pedidos/buscar", idsPedidos, true), nameof(Registro_BuscarPedidos));
            return pedidos?.Cast<IPedidoZenlenex>().ToList() ?? new List<IPedidoZenlenex>();
        }

        /// <summary>Moves the order to the given status and returns it as the hub now holds it.</summary>
        public IPedidoZenlenex Registro_AlterarStatusPedido(Guid idPedido, StatusPedidoEnum status)
        {
            return api.Enviar(() => api.Http.Put<PedidoZenlenex, ProblemDetails>($"v1/pedidos/{idPedido}/status", new { TpStatusPedido = (int)status }, true), nameof(Registro_AlterarStatusPedido));
        }

        /// <summary>
        /// Asks the hub to fetch again from the marketplaces the store's orders of the period; true
        /// when accepted, false when refused. Failing to reach the hub throws.
        /// </summary>
        public bool Registro_Sincronizar_Pedidos(Guid idLoja, StatusPedidoEnum status, DateTime dataInicial, DateTime dataFinal)
        {
            var corpo = new { TpStatusPedido = (int)status, DataInicial = dataInicial, DataFinal = dataFinal };
            try
            {
                api.Enviar(() => api.Http.Post<object, ProblemDetails>($"v1/lojas/{idLoja}/pedidos/sincronizar", corpo, true), nameof(Registro_Sincronizar_Pedidos));
                return true;
            }
            catch (TratamentoIntegracaoException ex) when (!ex.ErrorComunicaco)
            {
                return false;
            }
        }

        /// <summary>
        /// Records on the hub which sale imported the order; a refusal returns false with the
        /// API's message. Failing to reach the hub throws.
        /// </summary>
        public (bool, string) Registro_SalvarImportacaoPedido(Guid idPedido, Guid idLoja, DadosImportacao importacao)
        {
            try
            {
                api.Enviar(() => api.Http.Post<object, ProblemDetails>($"v1/lojas/{idLoja}/pedidos/{idPedido}/importacao", importacao, true), nameof(Registro_SalvarImportacaoPedido));
                return (true, string.Empty);
            }
            catch (TratamentoIntegracaoException ex) when (!ex.ErrorComunicaco)
            {
                return (false, ex.Message);
            }
        }
    }
}
