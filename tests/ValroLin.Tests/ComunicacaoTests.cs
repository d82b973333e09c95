/*
 * Checks the card-payment front end Comunicacao. It picks a provider class for each TipoTEF value
 * and reports each outcome through four handlers given to its constructor. It also checks how sale
 * and cancellation data become provider parameters. Operations end asynchronously, so the tests
 * wait on the finalization handler, with a 20-second limit. In the test environment the calls into
 * the native payment libraries end with an error, and the tests check that this error and the
 * transaction data reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using ValroLin.Fit;
using ValroLin.Fit.Modelos;
using Xunit;
using static ValroLin.Fit.PayGo.CustomObjects;
using static ValroLin.Fit.PayGo.Enums;

namespace ValroLin.Tests
{
    public class ComunicacaoTests
    {
        /// <summary>
        /// Collects what a provider reports through the handlers the caller hands to Comunicacao.
        /// </summary>
        internal class Retornos
        {
            /// <summary>
            /// Set by the finalization handler. Tests wait on it and reset it before starting
            /// another operation with the same object.
            /// </summary>
            public readonly ManualResetEventSlim Finalizou = new ManualResetEventSlim();
            public readonly List<string> Status = new List<string>();
            public int Retorno;
            public string Mensagem;
            public DadosRetornoTransacao Dados;

            public Comunicacao Criar(Comunicacao.TipoTEF tipo)
            {
                // The first handler may run on another thread, so list access is locked. The
                // second and fourth handlers are ignored. The third records the result code,
                // message and transaction data, and then releases Finalizou.
                return new Comunicacao(m => { lock (Status) Status.Add(m); }, (t, titulo, menu) => { },
                    (r, m, d, l) => { Retorno = r; Mensagem = m; Dados = d; Finalizou.Set(); }, d => { }, tipo);
            }
        }

        [Theory]
        [InlineData(Comunicacao.TipoTEF.PayGo, "ComunicacaoPayGo")]
        [InlineData(Comunicacao.TipoTEF.SiTef, "ComunicacaoSitef")]
        [InlineData(Comunicacao.TipoTEF.PagSeguro, "ComunicacaoPagSeguro")]
        [InlineData(Comunicacao.TipoTEF.SafrapayTef, "ComunicacaoSafrapayTef")]
        [InlineData(Comunicacao.TipoTEF.Aditum, "ComunicacaoAditum")]
        [InlineData(Comunicacao.TipoTEF.PayTef, "ComunicacaoPayTef")]
        [InlineData(Comunicacao.TipoTEF.Scope, "ComunicacaoPadrao")]
        public void EscolheOProvedorPeloTipoDeTef(Comunicacao.TipoTEF tipo, string provedor)
        {
            var comunicacao = new Retornos().Criar(tipo);

            // The chosen provider is held only in the private tef field, so it is read by
            // reflection.
            var tef = typeof(Comunicacao).GetField("tef", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(comunicacao);

            Assert.Equal(provedor, tef.GetType().Name);
        }

        [Fact]
        public void VendaPixSiTefChegaABibliotecaEFinalizaComOErro()
        {
            var retornos = new Retornos();
            var tef = retornos.Criar(Comunicacao.TipoTEF.SiTef);

            tef.IniciarVenda(new DadosVenda
            {
                IdFaturaTef = Guid.NewGuid(),
                ValorTotal = 1.00m,
                Financiamento = TipoFinanciamento.AVista,
                Operador = "1",
                NumeroTef = 1,
                DataTransacao = DateTime.Now,
                IPServer = "127.0.0.1",
                IdLoja = "00000000",
                IdTerminal = "1",
                CNPJ = "12345678000199",
                CNPJSoftwareHouse = ""
            });

            Assert.True(retornos.Finalizou.Wait(TimeSpan.FromSeconds(20)));
            // A result of 1 means an error. The message names the native library the provider
            // calls.
            Assert.Equal(1, retornos.Retorno);
            Assert.Contains("CliSiTef32I", retornos.Mensagem);
            Assert.NotNull(retornos.Dados);
        }

        [Fact]
        public void SiTefSemEnderecoOuLojaNaoChamaABiblioteca()
        {
            var retornos = new Retornos();
            var tef = retornos.Criar(Comunicacao.TipoTEF.SiTef);

            // A blank store id counts as missing, so the sale ends before the library is called
            // and no transaction data is returned.
            tef.IniciarVenda(new DadosVenda { IPServer = "127.0.0.1", IdLoja = " ", IdTerminal = "1", CNPJ = "1", CNPJSoftwareHouse = "" });

            Assert.True(retornos.Finalizou.Wait(TimeSpan.FromSeconds(20)));
            Assert.Equal(1, retornos.Retorno);
            Assert.Equal("TEF não configurado.", retornos.Mensagem);
            Assert.Null(retornos.Dados);
        }

        [Fact]
        public void VendaPayGoMontaOsParametrosEFinalizaComOErroDaBiblioteca()
        {
            var venda = new DadosVenda
            {
                ValorTotal = 12.50m,
                Financiamento = TipoFinanciamento.AVista,
                NumeroParcelas = 3,
                CartaoTipo = TipoCartao.Todos
            };

            List<PW_Parameter> parametros = venda.getListaParametros();

            // 12.50 is sent in cents as 1250.
            Assert.Equal("1250", parametros.Single(p => p.parameterCode == (ushort)E_PWINFO.PWINFO_TOTAMNT).parameterValue);
            Assert.Equal("1", parametros.Single(p => p.parameterName == E_PWINFO.PWINFO_INSTALLMENTS.ToString()).parameterValue);
            Assert.DoesNotContain(parametros, p => p.parameterName == E_PWINFO.PWINFO_CARDTYPE.ToString());

            venda.Financiamento = TipoFinanciamento.ParceladoPeloEmissor;
            venda.CartaoTipo = TipoCartao.Credito;
            parametros = venda.getListaParametros();
            // Issuer-financed installments send the real installment count, along with a
            // financing-type value and a card-type value.
            Assert.Equal("3", parametros.Single(p => p.parameterName == E_PWINFO.PWINFO_INSTALLMENTS.ToString()).parameterValue);
            Assert.Equal("2", parametros.Single(p => p.parameterName == E_PWINFO.PWINFO_FINTYPE.ToString()).parameterValue);
            Assert.Equal("1", parametros.Single(p => p.parameterName == E_PWINFO.PWINFO_CARDTYPE.ToString()).parameterValue);

            var retornos = new Retornos();
            retornos.Criar(Comunicacao.TipoTEF.PayGo).IniciarVenda(venda);

            Assert.True(retornos.Finalizou.Wait(TimeSpan.FromSeconds(20)));
            Assert.Equal(1, retornos.Retorno);
            Assert.Contains("PGWebLib", retornos.Mensagem);
        }

        [Fact]
        public void CancelamentoPayGoLevaDataEHoraOriginais()
        {
            var cancelamento = new DadosCancelamento
            {
                ValorTotal = 7.05m,
                DataTransacao = new DateTime(2024, 3, 5, 14, 7, 9),
                NsuOriginal = "000123",
                CodigoAutorizacao = "654321"
            };

            var parametros = cancelamento.getListaParametros().ToDictionary(p => p.parameterName, p => p.parameterValue);

            // The original date is sent as day, month and two-digit year. The time is sent as
            // hours, minutes and seconds, each with two digits.
            Assert.Equal("050324", parametros[E_PWINFO.PWINFO_TRNORIGDATE.ToString()]);
            Assert.Equal("140709", parametros[E_PWINFO.PWINFO_TRNORIGTIME.ToString()]);
            // 7.05 becomes 705 cents, without padding.
            Assert.Equal("705", parametros[E_PWINFO.PWINFO_TRNORIGAMNT.ToString()]);
            Assert.Equal("000123", parametros[E_PWINFO.PWINFO_TRNORIGNSU.ToString()]);
        }

        [Fact]
        public void ValorSemCentavosVaiEmCentavosNaVendaENoCancelamento()
        {
            var venda = new DadosVenda { ValorTotal = 10m, Financiamento = TipoFinanciamento.AVista };
            // Whole and one-decimal values still get two cent digits: 10 becomes 1000, and 7.5
            // becomes 750, both in the amount and in the original amount.
            Assert.Equal("1000", venda.getListaParametros().Single(p => p.parameterCode == (ushort)E_PWINFO.PWINFO_TOTAMNT).parameterValue);

            var parametros = new DadosCancelamento { ValorTotal = 7.5m, NsuOriginal = "1", CodigoAutorizacao = "1" }
                .getListaParametros().ToDictionary(p => p.parameterName, p => p.parameterValue);
            Assert.Equal("750", parametros[E_PWINFO.PWINFO_TOTAMNT.ToString()]);
            Assert.Equal("750", parametros[E_PWINFO.PWINFO_TRNORIGAMNT.ToString()]);
        }

        [Fact]
        public void CancelamentoSiTefDepoisDeUmaVendaVoltaComoCancelamento()
        {
            var retornos = new Retornos();
            var tef = retornos.Criar(Comunicacao.TipoTEF.SiTef);
            var venda = new DadosVenda { IdFaturaTef = Guid.NewGuid(), Operador = "1", IPServer = "127.0.0.1", IdLoja = "00000000", IdTerminal = "1", CNPJ = "12345678000199", CNPJSoftwareHouse = "" };
            var cancelamento = new DadosCancelamento { IdFaturaTef = Guid.NewGuid(), ValorTotal = 1.00m, Operador = "1", IPServer = "127.0.0.1", IdLoja = "00000000", IdTerminal = "1", CNPJ = "12345678000199", CNPJSoftwareHouse = "" };

            tef.IniciarVenda(venda);
            Assert.True(retornos.Finalizou.Wait(TimeSpan.FromSeconds(20)));
            // The sale is expected to come back confirmed here, with no amount set.
            Assert.Equal(StatusTransacao.PagamentoConfirmado, retornos.Dados.statusTransacao);
            // Reset so the wait below sees only the cancellation's finalization.
            retornos.Finalizou.Reset();

            // The library is not here, so the cancellation ends with its error, reported as such.
            tef.IniciarCancelamento(cancelamento);
            Assert.True(retornos.Finalizou.Wait(TimeSpan.FromSeconds(20)));
            Assert.Equal(1, retornos.Retorno);
            // Even with result 1, the data is marked as a cancellation and carries the
            // cancellation's own invoice id, not the sale's.
            Assert.Equal(StatusTransacao.CancelamentoConfirmado, retornos.Dados.statusTransacao);
            Assert.Equal(cancelamento.IdFaturaTef, retornos.Dados.IdFaturaTef);
        }
    }
}
