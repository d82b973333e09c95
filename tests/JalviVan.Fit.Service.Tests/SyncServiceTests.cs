/*
 * ServicoIniciado is an xUnit class fixture. It is built once before the tests of SyncServiceTests
 * and disposed after them. It moves the publish address to a free port, notes the current length
 * of the three logs, and starts the service and its threads. The tests call the published service
 * through the generated client, sending parameters as UTF-8 XML, mostly compressed, with the
 * password derived for the test domain. Calls that reach the database must fail with the first
 * line of SQL Server's own connection error. Parameter and password checks must answer before any
 * database access. The thread test reads the new log text and the local proxy's request lines.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Xml.Linq;
using TelriZo.TerminalServer.Classe.wsSyncService;
using TorleRix.Util;
using Xunit;

namespace JalviVan.Fit.Service.Tests
{
    /// <summary>
    /// The service started as OnStart starts it (SyncService.IniciarServico): the ISyncService host at
    /// the ipServidor address, on a free local port, and the integration, push and pull threads.
    /// </summary>
    public sealed class ServicoIniciado : IDisposable
    {
        public readonly string Url;
        /// <summary>
        /// Offsets taken before starting the service, so AguardarLog only looks at text this run
        /// appended; a missing log counts as length 0.
        /// </summary>
        public readonly long InicioProcessamento, InicioEnvio, InicioRecebimento;

        public ServicoIniciado()
        {
            Url = Ambiente.PublicarEmPortaLivre();
            InicioProcessamento = Ambiente.Tamanho(Ambiente.ArquivoLog("SyncProcessamento-"));
            InicioEnvio = Ambiente.Tamanho(Ambiente.ArquivoLog("SyncEnvio-"));
            InicioRecebimento = Ambiente.Tamanho(Ambiente.ArquivoLog("SyncRecebimento-"));
            // PublicarEmPortaLivre runs first so the host opens at the new address rather than the
            // saved one.
            SyncService.IniciarServico();
        }

        public SyncServiceClient Cliente()
        {
            // MaxReceivedMessageSize lifts the 65536-byte default so large answers are not
            // rejected; SendTimeout is raised to two minutes from one.
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, SendTimeout = TimeSpan.FromMinutes(2) };
            return new SyncServiceClient(binding, new EndpointAddress(Url));
        }

        public void Dispose()
        {
            Ambiente.Parar();
        }
    }

    public class SyncServiceTests : IClassFixture<ServicoIniciado>
    {
        /// <summary>
        /// Registro_SenhaWS derives the web-service password from this domain; a password for
        /// another domain is refused.
        /// </summary>
        private const string Dominio = "loja.exemplo";
        private readonly ServicoIniciado servico;

        public SyncServiceTests(ServicoIniciado xServico)
        {
            servico = xServico;
        }

        private static byte[] Comprimido(XElement xParametros)
        {
            // DisableFormatting sends the XML without indentation before it is compressed.
            return Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xParametros.ToString(SaveOptions.DisableFormatting)));
        }

        private static XElement Descomprimido(byte[] xBytes)
        {
            return XElement.Parse(Encoding.UTF8.GetString(Zip.DescomprimirArquivo(xBytes)));
        }

        [Fact]
        public void ServicoPublicadoRespondeSemBanco()
        {
            Assert.StartsWith("http://127.0.0.1:", SyncService.xServicoSync.BaseAddresses[0].ToString());
            using (SyncServiceClient cliente = servico.Cliente())
            {
                // Null parameters and an empty password still get revisions 1000 and 1001 with
                // number 0, so this call answers without a database.
                XElement revisoes = Descomprimido(cliente.evSalvarRevisoesCaixa(null, "", out int numero, out string texto));
                Assert.Equal(0, numero);
                Assert.Equal("1000", revisoes.Element("idCfgCad").Value);
                Assert.Equal("1001", revisoes.Element("idCfgPro").Value);

                // Number 1 with a null result is the refusal path; evSalvarMovStatus takes the
                // same path below.
                Assert.Null(cliente.retMovimentacoes(null, "", out numero, out texto));
                Assert.Equal(1, numero);
                Assert.Equal("Busca de Vendas Online não permitida para este tipo de Ponto de Venda", texto);
                Assert.Null(cliente.evSalvarMovStatus(null, "", out numero, out texto));
                Assert.Equal(1, numero);
            }
        }

        [Fact]
        public void OperacoesDeDadosChegamAoSqlServer()
        {
            // The matching password gets each call past the password check and on to the database.
            string senha = clPropriedades.Registro_SenhaWS(Dominio);
            using (SyncServiceClient cliente = servico.Cliente())
            {
                int numero;
                string texto;

                // sale number, stock, register file: each answers with the SQL Server error its class reports
                Assert.Null(cliente.retNNfMovimentacaoAtual(Comprimido(new XElement("xmlIntegracao",
                    new XElement("Dominio", Dominio), new XElement("IdLoja", 1), new XElement("TpMov", 65), new XElement("NumCaixa", 1))), senha, out numero, out texto));
                Assert.Equal(1, numero);
                string erroSql = Ambiente.ErroDoSqlServer();
                // StartsWith allows the service to add text after the SQL client's first line.
                Assert.StartsWith(erroSql, texto);

                Assert.Null(cliente.retProdutoEstoque(Comprimido(new XElement("xmlIntegracao",
                    new XElement("Dominio", Dominio), new XElement("IdProduto", 7))), senha, out numero, out texto));
                Assert.Equal(1, numero);
                Assert.StartsWith(erroSql, texto);

                Assert.Null(cliente.retCadastros(Comprimido(new XElement("xmlIntegracao",
                    new XElement("Dominio", Dominio), new XElement("TpArquivo", 50), new XElement("ChaveCaixa", Guid.NewGuid()),
                    new XElement("TpSync", 1))), senha, out numero, out texto));
                Assert.Equal(1, numero);
                Assert.StartsWith(erroSql, texto);

                // integration file: the reception is not recorded
                Assert.Null(cliente.envArqIntegracao(Comprimido(new XElement("xmlIntegracao",
                    new XElement("Dominio", Dominio), new XElement("IdLoja", 1), new XElement("IdCaixa", 1), new XElement("IdReg", Guid.NewGuid()),
                    new XElement("ArquivoXml", new XElement("mov", new XElement("nnf", 10))), new XElement("ChaveTerminal", "T1"),
                    new XElement("TpLanc", 0), new XElement("TpArqXml", 20))), senha, out numero, out texto));
                // Only the failure number is checked here; the text is not compared.
                Assert.Equal(1, numero);

                // loyalty and its payments
                Assert.Null(cliente.retFidelidadePendente(Comprimido(new XElement("xmlIntegracao",
                    new XElement("Dominio", Dominio), new XElement("IdCadastro", 3))), senha, out numero, out texto));
                Assert.Equal(1, numero);
                Assert.StartsWith(erroSql, texto);

                Assert.Null(cliente.evSalvarPagamentoFinanceiro(Comprimido(new XElement("xmlIntegracao",
                    new XElement("Dominio", Dominio), new XElement("IdMaster", 1), new XElement("IdLoja", 1), new XElement("IdPag", 2),
                    new XElement("DataPag", "2026-12-01"), new XElement("NumDoc", "D1"), new XElement("Historico", "H"),
                    new XElement("Valor", "10.00"), new XElement("DescAcresc", "0"), new XElement("XmlFinanceiro", new XElement("root")))), senha, out numero, out texto));
                Assert.Equal(1, numero);
                Assert.StartsWith(erroSql, texto);

                Assert.Null(cliente.evDeletarPagamentoFinanceiro(Comprimido(new XElement("xmlIntegracao",
                    new XElement("Dominio", Dominio), new XElement("IdFinPag", Guid.NewGuid()))), senha, out numero, out texto));
                Assert.Equal(1, numero);
                Assert.StartsWith(erroSql, texto);
            }
        }

        [Fact]
        public void ParametrosESenhaSaoConferidosAntesDoBanco()
        {
            string senha = clPropriedades.Registro_SenhaWS(Dominio);
            using (SyncServiceClient cliente = servico.Cliente())
            {
                int numero;
                string texto;
                XElement numeracao = new XElement("xmlIntegracao",
                    new XElement("Dominio", Dominio), new XElement("IdLoja", 1), new XElement("TpMov", 65));

                // Three bytes that are neither XML nor compressed data are rejected as an invalid
                // integration file.
                cliente.retNNfMovimentacaoAtual(new byte[] { 1, 2, 3 }, senha, out numero, out texto);
                Assert.Equal(1, numero);
                Assert.Equal("Arquivo de Integração Inválido.", texto);

                // plain and compressed parameters are both read; the password belongs to the domain
                cliente.retNNfMovimentacaoAtual(Encoding.UTF8.GetBytes(numeracao.ToString()), clPropriedades.Registro_SenhaWS("outra.loja"), out numero, out texto);
                Assert.Equal("Senha de Consumo de WebService informada é inválida", texto);
                cliente.retNNfMovimentacaoAtual(Comprimido(numeracao), "", out numero, out texto);
                Assert.Equal("Senha de Consumo de WebService informada é inválida", texto);

                // Domain is checked before the store id: each call drops one element to reach the
                // next message.
                cliente.retNNfMovimentacaoAtual(Comprimido(new XElement("xmlIntegracao", new XElement("IdLoja", 1), new XElement("TpMov", 65))), senha, out numero, out texto);
                Assert.Equal("Domínio não Informado", texto);
                cliente.retNNfMovimentacaoAtual(Comprimido(new XElement("xmlIntegracao", new XElement("Dominio", Dominio), new XElement("TpMov", 65))), senha, out numero, out texto);
                Assert.Equal("O Id da Loja não foi Informado", texto);

                cliente.retProdutoEstoque(Comprimido(new XElement("xmlIntegracao", new XElement("Dominio", Dominio))), senha, out numero, out texto);
                Assert.Equal("O Produto não foi Informado", texto);

                cliente.retCadastros(Comprimido(new XElement("xmlIntegracao", new XElement("Dominio", Dominio), new XElement("TpArquivo", 50))), senha, out numero, out texto);
                Assert.Equal("Chave do Caixa não Informada", texto);

                cliente.envArqIntegracao(Comprimido(new XElement("xmlIntegracao", new XElement("Dominio", Dominio), new XElement("ArquivoXml"))), senha, out numero, out texto);
                Assert.Equal("ArquivoXml não Informado", texto);

                cliente.evDeletarPagamentoFinanceiro(Comprimido(new XElement("xmlIntegracao", new XElement("Dominio", Dominio))), senha, out numero, out texto);
                Assert.Equal("Pagamento não Informado", texto);

                // loyalty processing takes compressed parameters only
                Assert.Null(cliente.evProcessarFidelidade(Encoding.UTF8.GetBytes(numeracao.ToString()), senha, out numero, out texto));
                Assert.Equal(1, numero);
                Assert.Equal("Arquivo de Integração Inválido.", texto);
            }
        }

        /// <summary>
        /// Each AguardarLog waits up to its default 90 seconds for the text, reading only what was
        /// appended since the fixture started.
        /// </summary>
        [Fact]
        public void ThreadsDeIntegracaoEnvioERecebimentoFazemUmCiclo()
        {
            // integration: the pending receptions are looked up in SQL Server
            Assert.Contains("ERRO NO PROCESSAMENTO", Ambiente.AguardarLog(Ambiente.ArquivoLog("SyncProcessamento-"), servico.InicioProcessamento, "ERRO NO PROCESSAMENTO"));

            // push: the till's type comes from the database; without it no sale is sent
            Assert.Contains("Envio de Vendas não Informado.", Ambiente.AguardarLog(Ambiente.ArquivoLog("SyncEnvio-"), servico.InicioEnvio, "Envio de Vendas não Informado."));

            // pull: the back office's register web service is called at the URL the parameters give
            // (the code's own default while tbCaixaMaster can't be read)
            string recebimento = Ambiente.AguardarLog(Ambiente.ArquivoLog("SyncRecebimento-"), servico.InicioRecebimento, "Final de Atualização");
            Assert.Contains("Retorna XML de Atualização (WebService)", recebimento);
            Assert.Contains("Não foi possível realizar a atualização", recebimento);
            // HTTPS through the proxy arrives as a CONNECT request line, which the proxy records
            // and answers with 502.
            Assert.Contains(Ambiente.Proxy.Pedidos, p => p.StartsWith("CONNECT pdv-sync.example:443 "));
            // The default proxy bypasses local addresses, so the tests' own calls to the service
            // never show up here.
            Assert.All(Ambiente.Proxy.Pedidos, p => Assert.DoesNotContain("127.0.0.1", p));
        }
    }
}
