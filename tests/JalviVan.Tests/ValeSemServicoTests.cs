/*
 * Checks that a ZenlenexVale built with an empty URL finds no pending vouchers for any reference
 * and leaves its return number at zero.
 */
using System;
using JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex;
using Xunit;

namespace JalviVan.Tests
{
    public class ValeSemServicoTests
    {
        [Fact]
        public void LojaSemUrlDeValesNaoTemValesPendentes()
        {
            ZenlenexVale servico = new ZenlenexVale(string.Empty);
            Assert.Empty(servico.LocalizarValePendenteReferecia(Guid.NewGuid()));
            Assert.Equal(0, servico.RetNumero);
        }
    }
}
