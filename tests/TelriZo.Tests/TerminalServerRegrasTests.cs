/*
 * Checks rules of the terminal server library: how a tab number is normalised, how a microterminal
 * entry is validated, how the manager report groups rows and turns an XML filter into SQL
 * conditions, how the turnstile folder reader deletes the files it has handled, and how a
 * product's stock is fetched from a back-office service. That last test hosts a WCF service on a
 * free local port, which exchanges compressed XML, and points the loaded configuration at it for
 * the length of the test.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Xml.Linq;
using TelriZo.TerminalServer.Classe.code;
using TelriZo.TerminalServer.Classe.wsSyncService;
using TorleRix.Util;
using Xunit;

namespace TelriZo.Tests
{
    /// <summary>
    /// Microterminal input, tab formatting, the manager report, turnstile files and the stock
    /// lookup at the back office.
    /// </summary>
    public class TerminalServerRegrasTests
    {
        public TerminalServerRegrasTests()
        {
            // The configuration is reloaded for each test because tests change fields of
            // Configuracoes.CfgTerminal and put back only the ones they set.
            Ambiente.CarregarConfiguracao();
        }

        [Fact]
        public void ComandaFormatadaComPrefixoEZeros()
        {
            // Input is upper-cased and the digits after the prefix are padded to three, so c7
            // becomes C007. Text with no digits, such as mesa, is only upper-cased.
            Assert.Equal("C007", PedidoDados.Registro_RetornaFormatadaComanda("c7"));
            Assert.Equal("C123", PedidoDados.Registro_RetornaFormatadaComanda("C123"));
            Assert.Equal("MESA", PedidoDados.Registro_RetornaFormatadaComanda("mesa"));
        }

        [Fact]
        public void MicroterminalValidaComandaAntesDoBanco()
        {
            var micro = new MicroTerminal();
            // Each rejection here still returns 0, and the reason comes back in the text; empty
            // input gives the prompt.
            int ret = micro.Registro_TrataDados("garcom", "", 0, 10, 0, "", out string texto, out int idItem, out decimal valor);
            Assert.Equal(0, ret);
            Assert.Equal("Passe a comanda ou Produto.", texto);

            // Six digits exceed the range 1-99999, and C0 falls below it.
            ret = micro.Registro_TrataDados("garcom", "C123456", 0, 10, 0, "", out texto, out idItem, out valor);
            Assert.Equal(0, ret);
            Assert.Equal("Comanda Inválida (1-99999)", texto);

            ret = micro.Registro_TrataDados("garcom", "C0", 0, 10, 0, "", out texto, out idItem, out valor);
            Assert.Equal("Comanda Inválida (1-99999)", texto);
        }

        [Fact]
        public void MicroterminalComandaEProdutoChegamAoBanco()
        {
            var micro = new MicroTerminal();
            int ret = micro.Registro_TrataDados("garcom", "C12", 0, 10, 0, "", out string texto, out int idItem, out decimal valor);
            // The tab passed the checks; its order is looked up in SQL Server, which is not here.
            Assert.True(ret == 0 && !string.IsNullOrEmpty(texto) && !texto.Contains("Inválida"), ret + " " + texto);

            // A quantity*code entry, in the form typed on the keypad, comes back as Produto
            // Inválido here.
            ret = micro.Registro_TrataDados("garcom", "2*7891", 5, 10, 0, "", out texto, out idItem, out valor);
            Assert.True(ret == 0 && texto == "Produto Inválido", ret + " " + texto);
        }

        [Fact]
        public void RelatorioDeVendedoresAgrupaPorSituacao()
        {
            // The table has one row per status and seller, with order count, item quantity and
            // order total. Two rows are under status 0 and one is under status 3.
            var dados = new DataTable();
            dados.Columns.Add("ped_indStatus", typeof(int));
            dados.Columns.Add("ped_codVendedor");
            dados.Columns.Add("ped_qPedido", typeof(int));
            dados.Columns.Add("ped_qItemPedido", typeof(decimal));
            dados.Columns.Add("ped_tPedido", typeof(decimal));
            dados.Rows.Add(0, "ANA", 2, 5m, 80m);
            dados.Rows.Add(0, "BIA<>", 1, 1m, 10m);
            dados.Rows.Add(3, "ANA", 1, 2m, 20m);

            string html = new EmissaoRelatorio().RetRelatorioVendedor(dados, " e Situacao: Em Abertos ", "loja", "terminal");

            Assert.Contains("Resumo de Vendedores", html);
            Assert.Contains("Situacao: Em Abertos", html);
            // Status 0 is grouped as open orders and 3 as cancelled, and the open group comes
            // first.
            Assert.True(html.IndexOf("Pedidos Em Aberto") < html.IndexOf("Pedidos Cancelados"));
            // Seller names are HTML-escaped, so BIA<> cannot add markup.
            Assert.Contains("BIA&lt;&gt;", html);
            // Splitting on the header class gives one more piece than there are matches, so two
            // status values give two headers.
            Assert.Equal(2, html.Split(new[] { "tdCabecalhoStatus" }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void FiltroDoRelatorioViraCondicaoSql()
        {
            var relatorio = new EmissaoRelatorio();
            // Each filter element becomes one condition. The apostrophe in O'Neil is doubled
            // inside the LIKE literal, and situacao 3 is named Cancelados in the readable text.
            string where = relatorio.RetRelatorioFiltro("<filtro><situacao>3</situacao><vendedor>O'Neil</vendedor><datainicio>2024-05-01</datainicio></filtro>", 0, out string formatado, out string whereLog);

            Assert.Contains("pd.ped_indStatus = 3", where);
            Assert.Contains("pdi.ped_codVendedor LIKE '%O''Neil%'", where);
            Assert.Contains("pd.sys_dInsert >= '2024-05-01'", where);
            Assert.Equal("", whereLog);
            Assert.Contains("Cancelados", formatado);

            // With 5 as the second argument, the date also lands in whereLog on the pl alias; with
            // 0, whereLog stays empty.
            relatorio.RetRelatorioFiltro("<filtro><datainicio>2024-05-01</datainicio></filtro>", 5, out formatado, out whereLog);
            Assert.Contains("pl.sys_dInsert >= '2024-05-01'", whereLog);
        }

        [Fact]
        public void RelatorioSemBancoNaoDevolveHtml()
        {
            var relatorio = new EmissaoRelatorio();
            string html = relatorio.Registro_GerarRelatorio("loja", "terminal", 0, "<filtro />");
            Assert.Equal("", html);
            Assert.Equal(1, relatorio.RetNumero);
        }

        [Fact]
        public void CatracaApagaArquivosProcessadosEMantemOsDemais()
        {
            string pasta = Ambiente.PastaTemporaria();
            string processado = Path.Combine(pasta, "D_0001.xml");
            string liberado = Path.Combine(pasta, "D_0002.xml");
            // Only the first file, whose row has EVENTO S, is expected to be deleted; the one with
            // EVENTO L must stay.
            File.WriteAllText(processado, "<DATAPACKET><ROWDATA><ROW ID_COMANDA=\"C001\" EVENTO=\"S\" /></ROWDATA></DATAPACKET>");
            File.WriteAllText(liberado, "<DATAPACKET><ROWDATA><ROW ID_COMANDA=\"C002\" EVENTO=\"L\" /></ROWDATA></DATAPACKET>");
            LerPastaDaCatraca(pasta, processado, () =>
            {
                Assert.False(File.Exists(processado));
                Assert.True(File.Exists(liberado));
            });
        }

        [Fact]
        public void CatracaSegueDepoisDeUmArquivoIncompleto()
        {
            string pasta = Ambiente.PastaTemporaria();
            string processado = Path.Combine(pasta, "D_0001.xml");
            // Files still being written by the turnstile, listed around the processed one.
            File.WriteAllText(Path.Combine(pasta, "D_0000.xml"), "<DATAPACKET><ROWDATA><ROW ID_COM");
            File.WriteAllText(Path.Combine(pasta, "D_0009.xml"), "<DATAPACKET><ROWDATA>");
            File.WriteAllText(processado, "<DATAPACKET><ROWDATA><ROW ID_COMANDA=\"C001\" EVENTO=\"S\" /></ROWDATA></DATAPACKET>");
            LerPastaDaCatraca(pasta, processado, () =>
            {
                Assert.False(File.Exists(processado));
                Assert.True(File.Exists(Path.Combine(pasta, "D_0000.xml")));
            });
        }

        // Reads the turnstile folder on its own thread until the processed file is gone (at most
        // 5 s), then runs the checks.
        private static void LerPastaDaCatraca(string pasta, string processado, Action verificar)
        {
            // The reader takes its folder from the shared configuration, which is cleared again at
            // the end.
            Configuracoes.CfgTerminal.CfgCaminhoCatracaAdvances = pasta;
            // As a background thread, it cannot keep the test process alive if the reader never
            // returns.
            var leitura = new Thread(CatracaIntegracao.VerificarPastaAdvances) { IsBackground = true };
            leitura.Start();
            try
            {
                for (int i = 0; i < 50 && File.Exists(processado); i++)
                    Thread.Sleep(100);

                verificar();
            }
            finally
            {
                Directory.Delete(pasta, true);
                // A folder that is gone ends the reading loop.
                Assert.True(leitura.Join(5000));
                Configuracoes.CfgTerminal.CfgCaminhoCatracaAdvances = "";
            }
        }

        /// <summary>
        /// The name, namespace and actions match the ISyncService operation that clWebService
        /// calls, so this one-method contract can answer it over basic HTTP.
        /// </summary>
        [ServiceContract(Name = "ISyncService", Namespace = "http://tempuri.org/")]
        public interface IEstoqueRetaguarda
        {
            [OperationContract(Action = "http://tempuri.org/ISyncService/retProdutoEstoque", ReplyAction = "http://tempuri.org/ISyncService/retProdutoEstoqueResponse")]
            retProdutoEstoqueResponse retProdutoEstoque(retProdutoEstoqueRequest request);
        }

        /// <summary>
        /// Back-office sync service answering the stock of the product asked for.
        /// </summary>
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
        public class Retaguarda : IEstoqueRetaguarda
        {
            /// <summary>
            /// Holds the last request as decompressed text so the test can inspect it.
            /// </summary>
            public string Pedido;

            public retProdutoEstoqueResponse retProdutoEstoque(retProdutoEstoqueRequest request)
            {
                // The request parameters arrive as UTF-8 XML compressed by Zip, carrying
                // CodProduto.
                Pedido = System.Text.Encoding.UTF8.GetString(Zip.DescomprimirArquivo(request.xBytesParametros));
                string codigo = XElement.Parse(Pedido).Element("CodProduto").Value;
                // Builds two shop rows for the requested code, one with 12.5 in stock and one with
                // 0, compressed the same way for the reply.
                var estoque = new XElement("root",
                    new XElement("EstoqueLoja", new XAttribute("idLoja", 1), new XAttribute("fant", "Centro"), new XAttribute("pro_codProduto", codigo), new XAttribute("qSaldo", "12.5")),
                    new XElement("EstoqueLoja", new XAttribute("idLoja", 2), new XAttribute("fant", "Praia"), new XAttribute("pro_codProduto", codigo), new XAttribute("qSaldo", "0")));
                return new retProdutoEstoqueResponse(Zip.ComprimirArquivo(System.Text.Encoding.UTF8.GetBytes(estoque.ToString())), 0, "");
            }
        }

        [Fact]
        public void EstoqueConsultadoNaRetaguarda()
        {
            var retaguarda = new Retaguarda();
            string url = "http://127.0.0.1:" + Ambiente.PortaLivre() + "/syncservice";
            // Hosting the instance itself, which its single-instance behaviour allows, lets the
            // test read Pedido from the object that served the call.
            var host = new ServiceHost(retaguarda, new Uri(url));
            host.AddServiceEndpoint(typeof(IEstoqueRetaguarda), new BasicHttpBinding(), url);
            // Open, and Close below, go through EmOutraThread, which rethrows any failure on this
            // thread.
            Ambiente.EmOutraThread(host.Open);
            try
            {
                // Points the client at the local host; the finally block clears it so later tests
                // do not reach it.
                Configuracoes.CfgTerminal.CfgWsRetaguarda = url;
                var ws = new clWebService();
                DataTable estoque = ws.Registro_RetornaProdutoEstoque("7891", 1);

                Assert.Equal(0, ws.RetNumero);
                Assert.Contains("<CodProduto>7891</CodProduto>", retaguarda.Pedido);
                Assert.Equal(2, estoque.Rows.Count);
                Assert.Equal("Centro", estoque.Rows[0]["fant"]);
                // qSaldo reaches the table as the decimal 12.5, and pro_codProduto comes back
                // under the column codProduto.
                Assert.Equal(12.5m, estoque.Rows[0]["qSaldo"]);
                Assert.Equal("7891", estoque.Rows[1]["codProduto"]);
            }
            finally
            {
                Configuracoes.CfgTerminal.CfgWsRetaguarda = "";
                Ambiente.EmOutraThread(host.Close);
            }
        }
    }
}
