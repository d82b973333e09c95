/*
 * Checks that Converte.Between accepts 5511900000001, parsed by Converte.ToUlong, as lying within
 * 1 and Int64.MaxValue.
 */
using System;
using Xunit;
using TorleRix.Util;
namespace TorleRix.Testes.Testes
{
    public class TesteConvert
    {
        [Fact]
        public void TesteBetwen() {
            bool teste = Converte.Between(Converte.ToUlong("5511900000001"),Converte.ToUlong("1"), (ulong)Int64.MaxValue);
            Assert.True(teste);
        }
    }
}
