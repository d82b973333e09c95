/*
 * Tests the IntegracaoEcommerce hub client against ServidorPedidos. It covers login, reusing a
 * stored token until it expires, order search and status change, hub refusals turned into null,
 * false or an exception, and a communication error when the hub is down. Each route function picks
 * a reply from the method and path, and assertions read hub.Recebidas in arrival order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SeltaTix.Code;
using SeltaTix.Estrutura.Models.Enums;
using SeltaTix.Estrutura.Models.InterfaceModels;
using SeltaTix.Estrutura.Models.Models.Importacao;
using SeltaTix.Models.Aplicacao;
using SeltaTix.Shared.Util.Exceptions;
using Xunit;

namespace Ecommerce.Tests
{
    /// <summary>The order hub client the e-commerce session and order screen call, against a hub on 127.0.0.1.</summary>
    public class IntegracaoEcommerceTests : IDisposable
    {
        /// <summary>
        /// Must equal the literal id in the processamento route below.
        /// </summary>
        private static readonly Guid IdLoja = new Guid("11111111-1111-1111-1111-111111111111");
        private static readonly Guid IdPedido = new Guid("22222222-2222-2222-2222-222222222222");
        private ServidorPedidos hub;

        private IntegracaoEcommerce Conectar(Func<ServidorPedidos.Requisicao, (int, string)> rotas)
        {
            hub = new ServidorPedidos(rotas);
            var dados = new DadosIntegracao
            {
                Documento = "12345678000199",
                DadosAutenticacao = new DadosToken { Email = "loja@exemplo", Senha = "segredo" }
            };
            return new IntegracaoEcommerce(dados, hub.Url);
        }

        /// <summary>
        /// TimeLifeMinutes 60 and an expiry one hour away keep the token valid for the whole test.
        /// </summary>
        private static string Token(string valor, DateTime expira) =>
            $"{{\"Token\":\"{valor}\",\"Type\":\"Bearer\",\"ExpirationDate\":\"{expira:yyyy-MM-ddTHH:mm:ss}\",\"TimeLifeMinutes\":60}}";

        /// <summary>
        /// The status is the enum's integer value, and the order has a single item.
        /// </summary>
        private static string Pedido(int status) =>
            $"{{\"Id\":\"{IdPedido}\",\"CodigoPedido\":\"A-77\",\"TpStatusPedido\":{status},\"ValorTotal\":31.5," +
            "\"Items\":[{\"Descricao\":\"Pizza\",\"Quantidade\":1,\"ValorTotal\":31.5}]}";

        [Fact]
        public void AbrirLoja_FazLoginEUsaOTokenNasChamadasDaLoja()
        {
            var api = Conectar(r =>
            {
                // Routes on "METHOD path", for example "POST /v1/autenticacao/token".
                switch (r.Metodo + " " + r.Caminho)
                {
                    case "POST /v1/autenticacao/token": return (200, Token("abc", DateTime.Now.AddHours(1)));
                    case "GET /v1/lojas": return (200, $"{{\"Id\":\"{IdLoja}\",\"Documento\":\"12345678000199\",\"TerminaisVinculado\":[]}}");
                    case "GET /v1/lojas/" + "11111111-1111-1111-1111-111111111111/processamento": return (200, "{\"Ativo\":false}");
                    // The default reply answers the abrir call.
                    default: return (200, $"{{\"Ativo\":true,\"LojaId\":\"{IdLoja}\"}}");
                }
            });
            ITokenZenlenex salvo = null;
            api.OnAtualizarToken += t => salvo = t;

            // A null stored token forces a login, whose token OnAtualizarToken passes to the
            // handler.
            api.Registro_GerarToken(null);
            var loja = api.LojaService.Registro_BuscarLoja("12345678000199", null);
            var processamento = api.LojaService.Registro_VerificarLoja(loja.Id.Value);
            var aberta = api.LojaService.Registro_AbrirLoja(loja.Id.Value);

            Assert.Equal("abc", salvo.Token);
            var login = hub.Recebidas[0];
            // The login body is indented JSON, hence the space after each colon in these checks.
            Assert.Contains("\"Email\": \"loja@exemplo\"", login.Corpo);
            Assert.Contains("\"Senha\": \"segredo\"", login.Corpo);
            Assert.Contains("\"Documento\": \"12345678000199\"", login.Corpo);
            // Consulta is the unescaped query string, including its leading "?".
            Assert.Equal("?documento=12345678000199", hub.Recebidas[1].Consulta);
            Assert.Equal(IdLoja, loja.Id);
            Assert.False(processamento.Ativo);
            Assert.True(aberta.Ativo);
            // Request order: login, store search, processamento, abrir, so index 3 is the open
            // call.
            Assert.Equal($"POST /v1/lojas/{IdLoja}/abrir", hub.Recebidas[3].Metodo + " " + hub.Recebidas[3].Caminho);
            // Skip(1) leaves out the login itself; every store call after it must carry the Bearer
            // token.
            Assert.All(hub.Recebidas.Skip(1), r => Assert.Equal("Bearer abc", r.Authorization));
        }

        [Fact]
        public void TokenGuardado_EUsadoAteVencer()
        {
            var api = Conectar(r => r.Caminho == "/v1/autenticacao/token" ? (200, Token("novo", DateTime.Now.AddHours(1))) : (200, "[]"));
            int renovacoes = 0;
            api.OnAtualizarToken += t => renovacoes++;

            // The stored token is valid for 30 more minutes, so the first search is made without a
            // login.
            api.Registro_GerarToken(new Token.TokenResponse { Token = "guardado", Type = "Bearer", ExpirationDate = DateTime.Now.AddMinutes(30) });
            api.AplicacaoService.BuscarAplicacao();
            // An already expired stored token makes the next call log in first.
            api.Registro_GerarToken(new Token.TokenResponse { Token = "velho", Type = "Bearer", ExpirationDate = DateTime.Now.AddMinutes(-1) });
            api.AplicacaoService.BuscarAplicacao();

            Assert.Equal(new[] { "GET /v1/aplicacoes", "POST /v1/autenticacao/token", "GET /v1/aplicacoes" }, hub.Recebidas.Select(r => r.Metodo + " " + r.Caminho));
            Assert.Equal("Bearer guardado", hub.Recebidas[0].Authorization);
            Assert.Equal("Bearer novo", hub.Recebidas[2].Authorization);
            // The event fires only for a real login; passing a stored token does not raise it.
            Assert.Equal(1, renovacoes);
        }

        [Fact]
        public void Pedidos_BuscaPorPeriodoEStatusEAlteraStatus()
        {
            // PUT, the status change, answers EmPreparo; every other request gets a one-order list
            // with status Novo.
            var api = Conectar(r => r.Metodo == "PUT" ? (200, Pedido((int)StatusPedidoEnum.EmPreparo)) : (200, "[" + Pedido((int)StatusPedidoEnum.Novo) + "]"));

            List<IPedidoZenlenex> pedidos = api.PedidoService.Registro_BuscarPedido(new DateTime(2026, 3, 1, 8, 0, 0), new DateTime(2026, 3, 8, 8, 0, 0), StatusPedidoEnum.Novo);
            var alterado = api.PedidoService.Registro_AlterarStatusPedido(IdPedido, StatusPedidoEnum.EmPreparo);

            // Dates go out in ISO form without an offset, and status=1 is Novo's numeric value.
            Assert.Equal("?dataInicial=2026-03-01T08:00:00&dataFinal=2026-03-08T08:00:00&status=1", hub.Recebidas[0].Consulta);
            var pedido = Assert.Single(pedidos);
            Assert.Equal(IdPedido, pedido.Id);
            Assert.Equal(StatusPedidoEnum.Novo, pedido.TpStatusPedido);
            Assert.Equal("Pizza", pedido.Items.Single().Descricao);
            Assert.Equal($"/v1/pedidos/{IdPedido}/status", hub.Recebidas[1].Caminho);
            // EmPreparo is sent as its number, 3.
            Assert.Contains("\"TpStatusPedido\": 3", hub.Recebidas[1].Corpo);
            Assert.Equal(StatusPedidoEnum.EmPreparo, alterado.TpStatusPedido);
        }

        [Fact]
        public void RecusasDoHub_ViramErroFalsoOuNulo()
        {
            // The store search gets a 404, and everything else gets a 400 whose Title is the hub's
            // message.
            var api = Conectar(r =>
            {
                if (r.Caminho == "/v1/lojas") return (404, "");
                return (400, "{\"Title\":\"Pedido já finalizado\",\"Status\":400}");
            });

            // A 404 on the store search becomes null rather than an error.
            Assert.Null(api.LojaService.Registro_BuscarLoja("000", null));
            // A 400 on the status change throws, with the Title as the exception message.
            var erro = Assert.Throws<TratamentoIntegracaoException>(() => api.PedidoService.Registro_AlterarStatusPedido(IdPedido, StatusPedidoEnum.Entregue));
            Assert.Equal("Pedido já finalizado", erro.Message);
            Assert.False(api.PedidoService.Registro_Sincronizar_Pedidos(IdLoja, StatusPedidoEnum.Todos, DateTime.Today, DateTime.Today));
            // The import save reports a refusal as false plus the Title, after sending the body
            // with VendaNota.
            var (salvo, falha) = api.PedidoService.Registro_SalvarImportacaoPedido(IdPedido, IdLoja, new DadosImportacao { VendaNota = 10 });
            Assert.False(salvo);
            Assert.Equal("Pedido já finalizado", falha);
            Assert.Contains("\"VendaNota\": 10", hub.Recebidas.Last().Corpo);
        }

        [Fact]
        public void HubForaDoAr_LevantaErroDeComunicacao()
        {
            var api = Conectar(r => (200, "{}"));
            // The hub is closed before the call, so the connection itself fails.
            hub.Dispose();

            var erro = Assert.Throws<TratamentoIntegracaoException>(() => api.PedidoService.Registro_Sincronizar_Pedidos(IdLoja, StatusPedidoEnum.Todos, DateTime.Today, DateTime.Today));
            // ErrorComunicaco marks a transport failure, as opposed to the hub refusals in the
            // test above.
            Assert.True(erro.ErrorComunicaco);
        }

        public void Dispose() => hub?.Dispose();
    }
}
