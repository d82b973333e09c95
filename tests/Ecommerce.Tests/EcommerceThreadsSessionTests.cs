/*
 * Checks that the e-commerce token thread renews the token again after its first renewal. The test
 * builds a SessionEcommerce without running its constructor and points it at an
 * IntegracaoEcommerce aimed at ServidorPedidos. It hooks the session's private token handler to
 * OnAtualizarToken through reflection, starts the thread with a nearly expired token, and waits
 * for two logins. Dispose stops the thread, closes the hub, and removes the token file if the test
 * created it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using JalviVan.Ecommerce.Controls.Ecommerce;
using JalviVan.Ecommerce.Controls.Session;
using SeltaTix.Code;
using SeltaTix.Models.Aplicacao;
using Xunit;

namespace Ecommerce.Tests
{
    /// <summary>The e-commerce session and its token renewal thread, against a hub on 127.0.0.1.</summary>
    public class EcommerceThreadsSessionTests : IDisposable
    {
        private static readonly Guid IdLoja = new Guid("11111111-1111-1111-1111-111111111111");
        /// <summary>
        /// Token file in the working directory that a renewal may write; it is deleted afterwards
        /// only if it was absent when the test began.
        /// </summary>
        private readonly string arquivoToken = Path.Combine(Directory.GetCurrentDirectory(), "AplicacaoApi.json");
        private readonly bool tinhaArquivoToken;
        private ServidorPedidos hub;

        public EcommerceThreadsSessionTests()
        {
            tinhaArquivoToken = File.Exists(arquivoToken);
        }

        /// <summary>The process-wide session, talking to the test hub and saving renewed tokens as at startup.</summary>
        private SessionEcommerce Sessao(Func<ServidorPedidos.Requisicao, (int, string)> rotas, string documento)
        {
            hub = new ServidorPedidos(rotas);
            var api = new IntegracaoEcommerce(new DadosIntegracao { Documento = documento, DadosAutenticacao = new DadosToken { Email = "loja@exemplo", Senha = "segredo" } }, hub.Url);
            // GetUninitializedObject skips the constructor, so only the two properties set below
            // are filled in on this session.
            var sessao = (SessionEcommerce)FormatterServices.GetUninitializedObject(typeof(SessionEcommerce));
            typeof(SessionEcommerce).GetProperty(nameof(SessionEcommerce.IntegracaoEcommerce)).SetValue(sessao, api);
            // ECommerce is static, hence the null target; it makes this instance the process-wide
            // session.
            typeof(SessionEcommerce).GetProperty(nameof(SessionEcommerce.ECommerce)).SetValue(null, sessao);
            var aoRenovar = typeof(SessionEcommerce).GetMethod("IntegracaoEcommerce_OnAtualizarToken", BindingFlags.Instance | BindingFlags.NonPublic);
            // Binds the private handler to this instance so that a renewed token goes through the
            // same path as at startup.
            api.OnAtualizarToken += (AtualizarToken)Delegate.CreateDelegate(typeof(AtualizarToken), sessao, aoRenovar);
            return sessao;
        }

        /// <summary>
        /// Builds the token JSON the hub returns, with a local-time expiry and no offset.
        /// </summary>
        private static string Token(string valor, DateTime expira) =>
            $"{{\"Token\":\"{valor}\",\"Type\":\"Bearer\",\"ExpirationDate\":\"{expira:yyyy-MM-ddTHH:mm:ss}\",\"TimeLifeMinutes\":1}}";

        [Fact]
        public void TokenRenovadoPelaThread_AgendaARenovacaoSeguinte()
        {
            int logins = 0;
            Sessao(r =>
            {
                if (r.Caminho != "/v1/autenticacao/token") return (404, "");
                // Interlocked and the Volatile.Read below are used because logins are counted on
                // the hub's listener thread and polled from the test thread.
                Interlocked.Increment(ref logins);
                // Each renewed token expires three seconds later, so the thread has to schedule
                // the next renewal soon.
                return (200, Token("renovado", DateTime.Now.AddSeconds(3)));
            }, "12345678000199");

            // The starting token expires in one second; a second login can only happen if the
            // thread rescheduled from the renewed token.
            EcommerceThreadsSession.Registro_Func_Thread_Token(new Token.TokenResponse { Token = "atual", Type = "Bearer", ExpirationDate = DateTime.Now.AddSeconds(1) });
            var limite = DateTime.Now.AddSeconds(20);
            while (Volatile.Read(ref logins) < 2 && DateTime.Now < limite) Thread.Sleep(100);
            EcommerceThreadsSession.Registro_PararThreadToken();

            Assert.True(logins >= 2, $"renovações feitas: {logins}");
        }

        public void Dispose()
        {
            EcommerceThreadsSession.Registro_PararThreadToken();
            hub?.Dispose();
            if (!tinhaArquivoToken && File.Exists(arquivoToken)) File.Delete(arquivoToken);
        }
    }
}
