using System;
using System.Collections.Generic;
using System.Reflection;
using JalviVan.Ecommerce.Controls.Code;
using SeltaTix.Estrutura.Models.Itens;
using SeltaTix.Estrutura.Models.Pedido;
using Xunit;

namespace Ecommerce.Tests
{
    /// <summary>How an order import spreads the order discount over items and add-ons (020 Code/EcommercePedidoService.cs).</summary>
    public class EcommercePedidoServiceTests
    {
        private static readonly Type Servico = typeof(Alinhamento).Assembly.GetType("JalviVan.Ecommerce.Controls.Code.EcommercePedidoService");

        [Fact]
        public void RateioDoDesconto_ContaAQuantidadeDoAdicional()
        {
            // One burger at 16 with 2x bacon at 2 each: the platform's add-on total is 2 x 2 x 1 = 4.
            var bacon = new ItensZenlenex { Descricao = "Bacon", Valor = 2m, Quantidade = 2m, ValorTotal = 4m };
            var lanche = new ItensZenlenex { Descricao = "Lanche", Valor = 16m, Quantidade = 1m, ValorTotal = 16m, SubItens = new List<ItensZenlenex> { bacon } };
            var argumentos = new object[] { new PedidoZenlenex { Items = new List<ItensZenlenex> { lanche } }, 5m };

            Servico.GetMethod("Registro_Ratear_Desconto", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Activator.CreateInstance(Servico, true), argumentos);

            // 5 off 20 is 25%: the burger becomes 12 and each bacon 1.50, and nothing is left over.
            Assert.Equal(12m, lanche.Valor);
            Assert.Equal(1.5m, bacon.Valor);
            Assert.Equal(3m, bacon.ValorTotal);
        }
    }
}
