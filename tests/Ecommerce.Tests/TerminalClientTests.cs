/*
 * Hosts a WCF service in the test process that has the shape of the terminal server's contract,
 * then drives TerminalClient against it over BasicHttpBinding on a loopback port with the three
 * calls an order import makes. The check runs both ways. The client must get back each return
 * value and out parameter the server set, and the server's recorded call lines must show every
 * argument arriving in contract order. The order id from the first call is passed into the next
 * two calls.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using JalviVan.Ecommerce.Controls.TerminalServerConnection;
using Xunit;

namespace Ecommerce.Tests
{
    /// <summary>The calls an order import makes, in the shape the terminal server's contract has (016 servicos.ITerminal).</summary>
    [ServiceContract(Name = "ITerminal", Namespace = "http://tempuri.org/")]
    public interface ITerminalServidor
    {
        /// <summary>
        /// Under BasicHttpBinding the operation and parameter names become element names in the
        /// SOAP body, so they must match the client's contract for values to arrive in the right
        /// parameters.
        /// </summary>
        [OperationContract]
        int PedidoSalvarV2(string xUsuario, string xComanda, bool xAplicGarcon, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        bool PedidoSalvarCliente(string xUsuario, int xIdPedido, string xDoc, string xNome, out string xRetTexto, out int xRetNumero);

        /// <summary>
        /// The nullable ints travel as nil elements when null, which is why the recorded line marks
        /// xIdProduto explicitly.
        /// </summary>
        [OperationContract]
        int PedidoItensSalvarMarket(string xUsuario, int xIdItem, int? xIdProduto, int xIdPedido, string xCodVendedor, string xCodigo, string xUCom, decimal xVOrig, decimal xVUnCom, decimal xQtde,
            string xInfAdic, string xDescProduto, string xCategoria, string xSubcategoria, string xSetor, string xLocalizacao, string xMarketCNPJ,
            int? xMarketTp, string xMarketLoja, string xMarketReferenciaId, string xVariavelSalaoSetor, out string xRetTexto, out int xRetNumero);
    }

    /// <summary>
    /// ServiceHost only accepts a ready-made service object when the instance mode is Single; the
    /// same object then serves every call, so the test can read its recorded calls afterwards.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class TerminalServidor : ITerminalServidor
    {
        /// <summary>
        /// One line per call, in arrival order; the list has no lock, so it relies on the test
        /// making its calls one after another.
        /// </summary>
        public readonly List<string> Chamadas = new List<string>();

        public int PedidoSalvarV2(string xUsuario, string xComanda, bool xAplicGarcon, out string xRetTexto, out int xRetNumero)
        {
            Chamadas.Add($"PedidoSalvarV2 {xUsuario} {xComanda} {xAplicGarcon}");
            xRetTexto = "Pedido salvo";
            xRetNumero = 0;
            // 501 is echoed back by the test as xIdPedido, so it reappears in the later recorded
            // lines.
            return 501;
        }

        public bool PedidoSalvarCliente(string xUsuario, int xIdPedido, string xDoc, string xNome, out string xRetTexto, out int xRetNumero)
        {
            Chamadas.Add($"PedidoSalvarCliente {xUsuario} {xIdPedido} {xDoc} {xNome}");
            xRetTexto = "Documento inválido";
            xRetNumero = 1;
            // A failing answer checks that false, the text and the non-zero number all cross the
            // wire intact.
            return false;
        }

        public int PedidoItensSalvarMarket(string xUsuario, int xIdItem, int? xIdProduto, int xIdPedido, string xCodVendedor, string xCodigo, string xUCom, decimal xVOrig, decimal xVUnCom, decimal xQtde,
            string xInfAdic, string xDescProduto, string xCategoria, string xSubcategoria, string xSetor, string xLocalizacao, string xMarketCNPJ,
            int? xMarketTp, string xMarketLoja, string xMarketReferenciaId, string xVariavelSalaoSetor, out string xRetTexto, out int xRetNumero)
        {
            // string.Join on objects writes a null xMarketTp as empty; xIdProduto gets "null" so
            // its absence is visible. Category, subcategory, sector and location are not recorded.
            Chamadas.Add(string.Join(" ", "PedidoItensSalvarMarket", xUsuario, xIdItem, xIdProduto?.ToString() ?? "null", xIdPedido, xCodVendedor, xCodigo, xUCom,
                Dec(xVOrig), Dec(xVUnCom), Dec(xQtde), xInfAdic, xDescProduto, xMarketCNPJ, xMarketTp, xMarketLoja, xMarketReferenciaId, xVariavelSalaoSetor));
            xRetTexto = "";
            xRetNumero = 0;
            return 9001;
        }

        /// <summary>
        /// Invariant culture keeps 10.5m as "10.5" whatever the machine's decimal separator is.
        /// </summary>
        private static string Dec(decimal valor) => valor.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    public class TerminalClientTests
    {
        [Fact]
        public void ImportacaoDoPedido_ChegaAoTerminalServerComOsArgumentosNaOrdemDoContrato()
        {
            // Port 0 makes the OS pick a free port; the listener is stopped at once so ServiceHost
            // can bind it.
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            int porta = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();
            var endereco = $"http://127.0.0.1:{porta}/terminal";
            var servidor = new TerminalServidor();
            var host = new ServiceHost(servidor);
            host.AddServiceEndpoint(typeof(ITerminalServidor), new BasicHttpBinding(), endereco);
            host.Open();
            try
            {
                // Binding and address are passed in, so the client needs no configuration file.
                var cliente = new TerminalClient(new BasicHttpBinding(), new EndpointAddress(endereco));

                int idPedido = cliente.PedidoSalvarV2("caixa1", "", false, out string texto, out int numero);
                bool clienteSalvo = cliente.PedidoSalvarCliente("caixa1", idPedido, "12345678909", "Ana", out string textoCliente, out int numeroCliente);
                // The free-text "sem cebola" and "Loja 1" contain spaces, so they show up as two
                // words each in the recorded line.
                int idItem = cliente.PedidoItensSalvarMarket("caixa1", 0, null, idPedido, "7", "789", "UN", 10.5m, 9.25m, 2m, "sem cebola", "Pizza", "", "", "", "",
                    "12345678000199", 3, "Loja 1", "ref-9", "SALAO", out string textoItem, out int numeroItem);

                Assert.Equal(501, idPedido);
                Assert.Equal("Pedido salvo", texto);
                Assert.Equal(0, numero);
                Assert.False(clienteSalvo);
                Assert.Equal("Documento inválido", textoCliente);
                Assert.Equal(1, numeroCliente);
                Assert.Equal(9001, idItem);
                // The empty comanda leaves two spaces after caixa1; 10.5m, 9.25m and 2m record as
                // 10.5, 9.25 and 2.
                Assert.Equal(new[]
                {
                    "PedidoSalvarV2 caixa1  False",
                    "PedidoSalvarCliente caixa1 501 12345678909 Ana",
                    "PedidoItensSalvarMarket caixa1 0 null 501 7 789 UN 10.5 9.25 2 sem cebola Pizza 12345678000199 3 Loja 1 ref-9 SALAO"
                }, servidor.Chamadas);
            }
            finally
            {
                // Closing in finally releases the port even when an assertion fails.
                host.Close();
            }
        }
    }
}
