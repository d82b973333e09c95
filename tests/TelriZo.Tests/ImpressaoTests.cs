/*
 * Builds receipt text from the layout parts that ImpressaoHelper.GetImpressao picks by type name,
 * over a fixed two-item order, and checks the totals, the service charge and the split per person.
 * It also prints sector tickets to a plain file through a template written beside the program, and
 * a callback records which items were confirmed. The expected totals come from the fixture: 2 × 20
 * + 1 × 10 = 50 in products, 10% service gives 5, and 55 over two people gives 27.5.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using TelriZo.TerminalServer.Classe.code;
using TelriZo.TerminalServer.Classe.code.Impressao;
using TelriZo.TerminalServer.Classe.linq;
using TorleRix.Util;
using Xunit;

namespace TelriZo.Tests
{
    /// <summary>
    /// Receipt layouts (ImpPrincipal, ImpAutoPecas) and sector tickets printed to a file path.
    /// </summary>
    public class ImpressaoTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so the embedded configuration is loaded again
        /// before every test.
        /// </summary>
        public ImpressaoTests()
        {
            Ambiente.CarregarConfiguracao();
        }

        /// <summary>
        /// PercGarcon 10 and NroClientes 2 are the figures from which the service and per-person
        /// totals below are derived.
        /// </summary>
        private static PedidoDados Pedido() => new PedidoDados
        {
            IdPedido = 42,
            NroComanda = "C007",
            NroMesa = 3,
            NroClientes = 2,
            PercGarcon = 10,
            VCouvert = 0,
            IndStatus = 0,
            CodVendedor = "ANA",
            NomeCliente = "Maria",
            DhEmi = new DateTime(2024, 5, 1, 20, 30, 0)
        };

        /// <summary>
        /// There are two sellers, so the seller list holds ANA and BIA; the ½ in the first
        /// description is expected to print as 1/2.
        /// </summary>
        private static List<vwPedidoItens> Itens() => new List<vwPedidoItens>
        {
            new vwPedidoItens { ped_idItem = 1, ped_idPedido = 42, ped_codProduto = "10", ped_descProduto = "PIZZA ½ CALABRESA", ped_codVendedor = "ANA", ped_uCom = "UN", ped_qCom = 2, ped_vUnCom = 20, ped_vOrig = 20, ped_vProd = 40 },
            new vwPedidoItens { ped_idItem = 2, ped_idPedido = 42, ped_codProduto = "20", ped_descProduto = "SUCO", ped_codVendedor = "BIA", ped_uCom = "UN", ped_qCom = 1, ped_vUnCom = 10, ped_vOrig = 10, ped_vProd = 10 }
        };

        /// <summary>
        /// RetProdutos runs first because it fills the seller list, total, quantity and item count
        /// through ref, and those values feed the seller and detail parts. Every part gets the same
        /// width of 48 and an empty payment list.
        /// </summary>
        private static string Layout(IImpressao impressao, PedidoDados pedido, bool cobrar)
        {
            var vendedores = new List<string>();
            decimal qtde = 0, total = 0;
            int itens = 0;
            var produtos = impressao.Produto.RetProdutos(Itens(), pedido, 48, ref vendedores, ref total, ref qtde, ref itens);
            var texto = new StringBuilder();
            texto.Append(impressao.Vendedor.RetVendedor(vendedores, pedido, 48));
            texto.Append(impressao.ComandaMesa.RetDadosComandaMesa(pedido, 48));
            // cobrar decides whether the service charge is added before the total is split by the
            // number of people.
            texto.Append(impressao.DetalhePedido.RetDetalhesPedido(pedido, produtos, new List<tbPedidoPagamentos>(), cobrar, 48, total, qtde, itens));
            return texto.ToString();
        }

        [Fact]
        public void ContaDoPedidoSomaServicoEDividePorPessoa()
        {
            string texto = Layout(ImpressaoHelper.GetImpressao(""), Pedido(), true);

            Assert.Contains("10 - PIZZA 1/2 CALABRESA", texto);
            Assert.Contains("ANA", texto);
            Assert.Contains("BIA", texto);
            Assert.Contains("Mesa: 3", texto);
            Assert.Contains("Valor SubTotal: R$ " + Converte.ToDecimal(50m, 2), texto);
            Assert.Contains("Servicos Opcionais: R$ " + Converte.ToDecimal(5m, 2), texto);
            Assert.Contains("Por Pessoa: R$ " + Converte.CStringDecimal(27.5m, 2), texto);
        }

        [Fact]
        public void SemCobrarServicoOTotalFicaNosProdutos()
        {
            string texto = Layout(ImpressaoHelper.GetImpressao(""), Pedido(), false);

            Assert.DoesNotContain("Servicos Opcionais", texto);
            // Without service, the per-person figure is just 50 / 2 = 25.
            Assert.Contains("Por Pessoa: R$ " + Converte.CStringDecimal(25m, 2), texto);
        }

        [Fact]
        public void LayoutAutoPecasEscolhidoPeloTipo()
        {
            // The AutoPecas name yields a different layout class, which gives the same 5 service
            // and 27.5 per person under its own labels.
            var impressao = ImpressaoHelper.GetImpressao("AutoPecas");
            Assert.NotEqual(ImpressaoHelper.GetImpressao("").GetType(), impressao.GetType());

            string texto = Layout(impressao, Pedido(), true);
            Assert.Contains("Servicos : R$ " + Converte.ToDecimal(5m, 2), texto);
            Assert.Contains("Total por Cliente: R$ " + Converte.CStringDecimal(27.5m, 2), texto);
        }

        [Fact]
        public void PedidoSemNumeroNaoGeraLayout()
        {
            // With no order and number 0, the call returns an empty layout, and its out parameters
            // carry 1 and the message.
            string texto = new clImpressao().Registro_RetornarLayoutImpressaoPedido(null, 0, 48, true, out string retTexto, out int retNumero);
            Assert.Equal("", texto);
            Assert.Equal(1, retNumero);
            Assert.Equal("Informe um Pedido para a Impressão", retTexto);
        }

        [Fact]
        public void ItensDoSetorImpressosNoArquivoEConfirmados()
        {
            string pasta = Ambiente.PastaTemporaria();
            // The sector template is read from this fixed file name in Funcoes.CurrentDirectory.
            // {Produtos} repeats per item, {SubItens} repeats per option text, and {Linha} ends
            // the ticket with the dashed rule.
            string modelo = Path.Combine(Funcoes.CurrentDirectory, "impressaoSetorCustomizado.txt");
            File.WriteAllText(modelo, "MESA {Mesa} COMANDA {Comanda}\n{Produtos}{Quantidade} X {Codigo} {Descricao}\n{SubItens}  + {Descricao}\n{/SubItens}{/Produtos}{Linha}\n");
            try
            {
                // The printer is a plain file named COM1 inside the temporary folder, so the
                // ticket can be read back. The assertion below expects a rule of 32 dashes, the
                // same 32 carried in the sector field.
                string impressora = Path.Combine(pasta, "COM1");
                var itens = new List<vwPedidoItensPendentesSetor>
                {
                    new vwPedidoItensPendentesSetor { ped_idItemInt = 7, ped_idPedido = 42, ped_nroComanda = "C7", ped_nroMesa = 3, ped_codProduto = "10", ped_descProduto = "PIZZA", ped_descOpcoes = "SEM CEBOLA", ped_qCom = 2, ped_vUnCom = 20, ped_indStatus = 0, ped_descsetor = impressora + "|32|GENERICO|1", sys_dInsert = DateTime.Now, ped_codVendedor = "ANA" },
                    new vwPedidoItensPendentesSetor { ped_idItemInt = 8, ped_idPedido = 42, ped_nroComanda = "C7", ped_nroMesa = 3, ped_codProduto = "20", ped_descProduto = "SUCO", ped_qCom = 1, ped_vUnCom = 10, ped_indStatus = 0, ped_descsetor = impressora + "|32|GENERICO|1", sys_dInsert = DateTime.Now.AddHours(-2), ped_codVendedor = "ANA" }
                };
                var confirmados = new List<string>();
                // The callback records each item id with the status it is confirmed with, and
                // reports success through its out values.
                ImpressaoSetor.ItemImpressoEvent confirmar = (object pi, string id, int status, out int numero, out string texto) =>
                {
                    confirmados.Add(id + ":" + status);
                    numero = 0;
                    texto = "";
                };

                ImpressaoSetor.Registro_ImprimirSetorList(itens, null, confirmar, "C", 1, pasta, true, 2, 3, 0, out string retTexto, out int retNumero);

                Assert.Equal(0, retNumero);
                string impresso = File.ReadAllText(impressora);
                // Tab C7 prints as 007, and the option text appears under its product with the
                // template's prefix.
                Assert.Contains("MESA 3 COMANDA 007", impresso);
                Assert.Contains("2 X 10 PIZZA", impresso);
                Assert.Contains("  + SEM CEBOLA", impresso);
                Assert.Contains(new string('-', 32), impresso);
                // The item older than an hour is confirmed without being printed.
                Assert.DoesNotContain("SUCO", impresso);
                // The list is sorted so the check does not depend on the order of confirmation.
                // The two-hour-old item is confirmed too, with the same status 2.
                Assert.Equal(new[] { "7:2", "8:2" }, confirmados.OrderBy(x => x));
            }
            finally
            {
                // The template sits in the program folder, which other tests share, so it is
                // removed even when an assertion fails.
                File.Delete(modelo);
                Directory.Delete(pasta, true);
            }
        }

        [Fact]
        public void ImpressoraDoSetorFalhandoDevolveOErro()
        {
            string pasta = Ambiente.PastaTemporaria();
            string modelo = Path.Combine(Funcoes.CurrentDirectory, "impressaoSetorCustomizado.txt");
            File.WriteAllText(modelo, "{Produtos}{Quantidade} X {Codigo} {Descricao}\n{/Produtos}");
            try
            {
                // The sector printer is a file in a folder that does not exist, so sending fails.
                string impressora = Path.Combine(pasta, "desligada", "COM1");
                var itens = new List<vwPedidoItensPendentesSetor>
                {
                    new vwPedidoItensPendentesSetor { ped_idItemInt = 7, ped_idPedido = 42, ped_nroComanda = "C7", ped_nroMesa = 3, ped_codProduto = "10", ped_descProduto = "PIZZA", ped_qCom = 2, ped_vUnCom = 20, ped_indStatus = 0, ped_descsetor = impressora + "|32|GENERICO|1", sys_dInsert = DateTime.Now, ped_codVendedor = "ANA" }
                };
                var confirmados = new List<string>();
                ImpressaoSetor.ItemImpressoEvent confirmar = (object pi, string id, int status, out int numero, out string texto) =>
                {
                    confirmados.Add(id);
                    numero = 0;
                    texto = "";
                };

                // Sending fails, so the call returns 1 with an EnviarImpressora error and no item
                // is confirmed.
                ImpressaoSetor.Registro_ImprimirSetorList(itens, null, confirmar, "C", 1, pasta, true, 2, 3, 0, out string retTexto, out int retNumero);

                Assert.Equal(1, retNumero);
                Assert.StartsWith("Erro: EnviarImpressora", retTexto);
                Assert.Empty(confirmados);
            }
            finally
            {
                File.Delete(modelo);
                Directory.Delete(pasta, true);
            }
        }
    }
}
