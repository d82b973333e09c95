/*
 * Checks the conversion helpers of Converte and a few model classes: enum display names, the
 * credential dictionary and the sync percentage. Converte accepts Brazilian and invariant number
 * text, treats DBNull and invalid input as zero, MinValue, empty or null, and turns a UTC time
 * into Brasília time.
 */
using System;
using System.Collections.Generic;
using SeltaTix.Estrutura.Models.Enums;
using SeltaTix.Models;
using SeltaTix.Models.Aplicacao;
using SeltaTix.Models.Model.Sincronizacao;
using SeltaTix.Shared.Util;
using Xunit;

namespace SeltaTix.Tests
{
    public class ConverteTests
    {
        [Fact]
        public void Numeros_DeTextoBrasileiroOuInvariante_DBNullEInvalido()
        {
            // "1.234,56" is read with the dot as the thousands separator and the comma as the
            // decimal mark, while "1.5" falls back to the dot as the decimal mark.
            Assert.Equal(1234.56m, Converte.ToDecimal("1.234,56"));
            Assert.Equal(1.5m, Converte.ToDecimal("1.5"));
            // Rounding 2.345 to two places gives 2.35, which is away from zero. Banker's rounding
            // would give 2.34.
            Assert.Equal(2.35m, Converte.ToDecimal(2.345m, 2));
            Assert.Equal(0m, Converte.ToDecimal(DBNull.Value));
            // "7,9" becomes 7, so the fraction is dropped rather than rounded up to 8.
            Assert.Equal(7, Converte.ToInt("7,9"));
            Assert.Null(Converte.ToIntNullable("abc"));
            Assert.Null(Converte.ToIntNullable(null));
        }

        [Fact]
        public void Datas_Logicos_E_Guids()
        {
            // The date text is read day first: 01/03/2024 is 1 March.
            Assert.Equal(new DateTime(2024, 3, 1), Converte.ToDate("01/03/2024"));
            Assert.Null("".ToDateNullable());
            Assert.Equal(DateTime.MinValue, Converte.ToDate(DBNull.Value));
            Assert.True(((bool?)true).ToBoolean());
            Assert.True(Converte.ToBoolean("1"));
            Assert.False(Converte.ToBoolean(null));
            var id = Guid.NewGuid();
            Assert.Equal(id, id.ToString().ToGuid());
            Assert.Equal(Guid.Empty, "x".ToGuid());
        }

        [Fact]
        public void Vazios_E_Padroes()
        {
            // An empty Guid counts as empty, the same as null.
            Assert.True(((Guid?)Guid.Empty).IsNullOrWhiteOrDefault());
            Assert.True(((Guid?)null).IsNullOrWhiteOrDefault());
            Assert.False(((Guid?)Guid.NewGuid()).IsNullOrWhiteOrDefault());
            Assert.True(new List<int>().IsNullOrEmpty());
            Assert.False(new List<int> { 1 }.IsNullOrEmpty());
            Assert.Equal("cba", Converte.Reverse("abc"));
        }

        [Fact]
        public void HorarioDeBrasilia_TresHorasAntesDoUtc()
        {
            var utc = new DateTime(2024, 1, 1, 12, 0, 0, DateTimeKind.Utc);
            // 12:00 UTC minus three hours is 09:00. DateTime equality compares ticks only, so the
            // Kind of the result does not affect this assertion.
            Assert.Equal(new DateTime(2024, 1, 1, 9, 0, 0), Converte.ToDateTimeUTCBR(utc));
        }

    }

    public class ModelosTests
    {
        [Fact]
        public void StatusDoPedido_NomeDaTelaVemDoNomeComDisplay()
        {
            // Novo is a second name of AguardandoConfirmacao: the name that has [Display] is shown.
            Assert.Equal("Aguardando Confirmação", Converte.ToDisplayName(StatusPedidoEnum.Novo));
        }

        [Fact]
        public void Credenciais_LocalizadasPeloNomeDoTipo()
        {
            // The key is stored as the upper-case display text of the credential type.
            var credenciais = new Credenciaisdicionario { { "SITE MERCADO CLIENT ID", "abc" } };
            // The indexer accepts the enum and finds the entry by that text.
            Assert.Equal("abc", credenciais[TipoCredencialEnum.SiteMercadoClientId]);
            // A credential that is missing gives an empty string, not an exception.
            Assert.Equal("", credenciais[TipoCredencialEnum.SiteMercadoLojaId]);
            // This name, in mixed case, was never added and was only read through the indexer
            // above, yet ContainsKey is expected to be true.
            Assert.True(credenciais.ContainsKey("Site Mercado Loja Id"));
        }

        [Fact]
        public void Sincronizacao_PorcentagemEhProcessadosSobreOTotal()
        {
            var sinc = new SincronizacaoProcessadaResponse { TotalProdutos = 1000, TotalProdutosProcessados = 250 };
            // 250 processed out of 1000 is 25 percent.
            sinc.Calcular();
            Assert.Equal(25m, sinc.Porcentagem);

            sinc.TotalProdutos = 400;
            sinc.TotalProdutosProcessados = 200;
            // Porcentagem changes only when Calcular runs: 200 out of 400 gives 50.
            sinc.Calcular();
            Assert.Equal(50m, sinc.Porcentagem);
        }
    }
}
