using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalviVan.Fit.Code.Models;
using Newtonsoft.Json;
using TorleRix.Util;
using Xunit;

namespace JalviVan.Fit.Tests
{
    public class AtalhosTests
    {
        /// <summary>
        /// The sale window reads its keys from atalhos.json beside the program (clAtalhoTeclado.Iniciar("VENDA"))
        /// and hands the function of the pressed key to AcaoAtalhoFuncao. The shipped map holds one entry per
        /// function, all of the sale screen. (Iniciar itself reads the store settings, Configuracoes, which needs
        /// WPF and does not load here.)
        /// </summary>
        [Fact]
        public void The_shipped_key_map_gives_each_function_of_the_sale_screen_one_entry()
        {
            string arquivo = Path.Combine(Funcoes.CurrentDirectory, "atalhos.json");
            string enviado = File.ReadAllText(arquivo);
            List<AtalhoTeclado> mapa = JsonConvert.DeserializeObject<List<AtalhoTeclado>>(enviado);
            Assert.All(mapa, x => Assert.Equal("VENDA", x.Tela));
            Assert.Equal(mapa.Count, mapa.Select(x => x.Funcao).Distinct().Count());
            Assert.Equal("QTDE", mapa.Single(x => x.Atalho == "F2").Funcao);
        }
    }
}
