using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalviVan.Fit.Code;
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
        /// function; the sample below avoids the four functions whose entries depend on the store settings
        /// (Configuracoes needs WPF, which does not run here).
        /// </summary>
        [Fact]
        public void A_key_of_the_sale_screen_reaches_its_function_through_the_key_map()
        {
            string arquivo = Path.Combine(Funcoes.CurrentDirectory, "atalhos.json");
            string enviado = File.ReadAllText(arquivo);
            List<AtalhoTeclado> mapa = JsonConvert.DeserializeObject<List<AtalhoTeclado>>(enviado);
            Assert.All(mapa, x => Assert.Equal("VENDA", x.Tela));
            Assert.Equal(mapa.Count, mapa.Select(x => x.Funcao).Distinct().Count());
            Assert.Equal("QTDE", mapa.Single(x => x.Atalho == "F2").Funcao);

            try
            {
                File.WriteAllText(arquivo, "[{\"Atalho\":\"F2\",\"NroFuncao\":2,\"Funcao\":\"QTDE\",\"Tela\":\"VENDA\"}," +
                    "{\"Atalho\":\"Enter\",\"NroFuncao\":10,\"Funcao\":\"RECEBIMENTO\",\"Tela\":\"venda\"}," +
                    "{\"Atalho\":\"F3\",\"NroFuncao\":1,\"Funcao\":\"ENTRAR\",\"Tela\":\"LOGIN\"}," +
                    "{\"Atalho\":\"Ctrl\",\"NroFuncao\":3,\"Funcao\":\"QTDE;TECLA:F5\",\"Tela\":\"VENDA\"}]");
                var atalhos = new clAtalhoTeclado();
                atalhos.Iniciar("VENDA");

                Assert.Equal("QTDE", atalhos.RetornaFuncaoAtalho("F2").Funcao);
                Assert.Equal("RECEBIMENTO", atalhos.RetornaFuncaoAtalho("Return").Funcao);
                Assert.Equal("QTDE;TECLA:F5", atalhos.RetornaFuncaoAtalho("RightCtrl").Funcao);
                Assert.Null(atalhos.RetornaFuncaoAtalho("F3"));
                Assert.Equal("Enter", atalhos.RetornaFuncaoTexto("recebimento").Atalho);
                Assert.Equal("QTDE;TECLA:F5", atalhos.RetornaFuncaoNumero(3).Funcao);
            }
            finally
            {
                File.WriteAllText(arquivo, enviado);
            }
        }
    }
}
