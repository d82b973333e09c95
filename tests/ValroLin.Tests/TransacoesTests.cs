/*
 * Drives Transacoes' file exchange with a terminal manager. Each test runs in a new temporary
 * working directory. Gerenciador starts a thread that polls for the request file, records and
 * deletes it, and writes replies through a temp file plus a rename. Tests run a Transacoes call,
 * on a Task when a manager answers so the wait can be bounded. They then cancel the manager and
 * check the returned values and the recorded requests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ValroLin.Fit;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValroLin.Tests
{
    /// <summary>
    /// The file-based exchange writes and reads the folders named in Administracao
    /// (C:\TEF_DIAL\REQ and RESP for Linx). Here those names resolve under the working directory,
    /// which each test points at a temporary folder; a thread plays the terminal manager there.
    /// </summary>
    public class TransacoesTests : IDisposable
    {
        private readonly string pasta;
        private readonly string diretorioAnterior;

        public TransacoesTests()
        {
            // Kept so Dispose can restore the directory for the next test.
            diretorioAnterior = Environment.CurrentDirectory;
            // A unique folder per test, so files left by one test are never seen by another.
            pasta = Path.Combine(Path.GetTempPath(), "valrolin-tef-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(pasta, @"C:\TEF_DIAL\REQ"));
            Directory.CreateDirectory(Path.Combine(pasta, @"C:\TEF_DIAL\RESP"));
            Environment.CurrentDirectory = pasta;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = diretorioAnterior;
            // Cleanup errors are ignored, so a locked file cannot fail a test that passed.
            try { Directory.Delete(pasta, true); } catch { }
        }

        /// <summary>
        /// The file names keep their exact case, which matters on case-sensitive file systems.
        /// </summary>
        private string Requisicao => Path.Combine(pasta, @"C:\TEF_DIAL\REQ", "intpos.001");
        private string Resposta => Path.Combine(pasta, @"C:\TEF_DIAL\RESP" + @"\IntPos.001");
        private string Status => Path.Combine(pasta, @"C:\TEF_DIAL\RESP" + @"\IntPos.Sts");

        private static void Gravar(string arquivo, params string[] linhas)
        {
            // The text is written under a .tmp name and then moved, so a reader polling for the
            // final name never sees a half-written file.
            string temp = arquivo + ".tmp";
            File.WriteAllText(temp, string.Join(Environment.NewLine, linhas) + Environment.NewLine);
            File.Move(temp, arquivo);
        }

        /// <summary>
        /// Answers each request file: a CRT gets its reply and then its status, any other command
        /// only its status. Returns the requests in the order they came.
        /// </summary>
        private List<string> Gerenciador(CancellationToken fim, params string[] resposta)
        {
            var pedidos = new List<string>();
            new Thread(() =>
            {
                while (!fim.IsCancellationRequested)
                {
                    // Polls every 50 ms. After the file appears, it waits another 100 ms before
                    // reading, to give the writer time to finish.
                    Thread.Sleep(50);
                    if (!File.Exists(Requisicao))
                        continue;
                    Thread.Sleep(100);
                    string pedido = File.ReadAllText(Requisicao);
                    File.Delete(Requisicao);
                    lock (pedidos) pedidos.Add(pedido);

                    // Only a CRT request gets a reply file; every request gets a status file.
                    if (pedido.Contains("000-000 = CRT"))
                        Gravar(Resposta, resposta);
                    // Characters 10 to 12 are the command after "000-000 = ". For "000-000 = NCN"
                    // the status starts "000-000 = NCN".
                    Gravar(Status, "000-000 = " + pedido.Substring(10, 3), "999-999 = 0");
                }
            }) { IsBackground = true }.Start();
            return pedidos;
        }

        [Fact]
        public void VendaLinxEnviaPedidoLeRespostaEDesfazQuandoNaoGrava()
        {
            using (var fim = new CancellationTokenSource())
            {
                var pedidos = Gerenciador(fim.Token,
                    "000-000 = CRT", "001-000 = 77", "009-000 = 0", "010-000 = REDECARD", "012-000 = 000999",
                    "027-000 = 555", "030-000 = APROVADA", "999-999 = 0");

                ResultadoComunicacao retorno = null;
                int numero = -1;
                string texto = null;
                // Linx exchange, identification 77, amount 1234.56, credit, single payment.
                var venda = Task.Run(() => Transacoes.Registro_SolicitaVenda((int)Transacoes.TpComunicacao.Linx, "77", 1234.56m, "NENHUM", 0,
                    Transacoes.Cartao.Crédito, Transacoes.Financiamento.À_Vista, out retorno, out numero, out texto));

                Assert.True(venda.Wait(TimeSpan.FromSeconds(60)));
                // Stops the manager thread once the sale has returned.
                fim.Cancel();

                // No database is reachable, so the approved sale cannot be stored and is undone.
                Assert.False(venda.Result);
                Assert.Equal("APROVADA", texto);
                Assert.Equal("000999", retorno._012_NSU);
                // Two requests: the CRT sale, then an NCN that undoes it.
                Assert.Equal(2, pedidos.Count);
                Assert.Contains("000-000 = CRT", pedidos[0]);
                Assert.Contains("001-000 = 77", pedidos[0]);
                // 1234.56 goes out as 123456. The trailing newline in the check keeps a longer
                // value from matching.
                Assert.Contains("003-000 = 123456" + Environment.NewLine, pedidos[0]);
                // Credit with À_Vista sends 10 in field 011; the debit sale in the next test sends
                // 20.
                Assert.Contains("011-000 = 10", pedidos[0]);
                Assert.Contains("018-000 = 1", pedidos[0]);
                Assert.DoesNotContain("010-000", pedidos[0]);
                Assert.StartsWith("000-000 = NCN", pedidos[1]);
                Assert.Contains("012-000 = 000999", pedidos[1]);
                // The NCN reuses the NSU and field 027 from the manager's reply.
                Assert.Contains("027-000 = 555", pedidos[1]);
            }
        }

        [Fact]
        public void VendaLinxSemGerenciadorDesisteDepoisDasTentativas()
        {
            ResultadoComunicacao retorno;
            int numero;
            string texto;

            // No manager thread runs here, so the call runs directly and returns after its tries
            // with no reply.
            bool ok = Transacoes.Registro_SolicitaVenda((int)Transacoes.TpComunicacao.Linx, "78", 1m, "", 1,
                Transacoes.Cartao.Débito, Transacoes.Financiamento.À_Vista, out retorno, out numero, out texto);

            Assert.False(ok);
            Assert.StartsWith("Retorno não identificado.", texto);
            // Nobody removed the request file, so the request can still be read after the call.
            Assert.Contains("011-000 = 20", File.ReadAllText(Requisicao));
        }

        [Fact]
        public void PendenciaDeixadaEmDiscoEDesfeita()
        {
            // A reply left on disk before the call, as an earlier exchange would leave it.
            Gravar(Resposta, "000-000 = CRT", "001-000 = 4321", "010-000 = CIELO", "027-000 = 9", "999-999 = 0");

            using (var fim = new CancellationTokenSource())
            {
                var pedidos = Gerenciador(fim.Token);

                // CorrigirPendencias answers the leftover reply with one NCN built from its
                // fields, and the reply file is gone afterwards.
                Assert.True(Task.Run(() => Transacoes.Registro_CorrigirPendencias((int)Transacoes.TpComunicacao.Linx)).Wait(TimeSpan.FromSeconds(60)));
                fim.Cancel();

                Assert.Single(pedidos);
                Assert.StartsWith("000-000 = NCN", pedidos[0]);
                Assert.Contains("001-000 = 4321", pedidos[0]);
                Assert.Contains("010-000 = CIELO", pedidos[0]);
                Assert.False(File.Exists(Resposta));
            }
        }

        [Fact]
        public void PedidosRecusadosAntesDeEscrever()
        {
            ResultadoComunicacao retorno;
            int numero;
            string texto;

            // Only the known communication types are accepted; type 3 is rejected with a message.
            Assert.False(Transacoes.Registro_SolicitaVenda(3, "1", 1m, "", 1, Transacoes.Cartao.Crédito, Transacoes.Financiamento.À_Vista, out retorno, out numero, out texto));
            Assert.Equal("Tipo de Comunicação inválida", texto);

            // PayGo needs its client program running.
            Assert.False(Transacoes.Registro_SolicitaVenda((int)Transacoes.TpComunicacao.PayGo, "1", 1m, "", 1, Transacoes.Cartao.Crédito, Transacoes.Financiamento.À_Vista, out retorno, out numero, out texto));
            Assert.Equal("Aplicativo client não inicializado.", texto);

            // A cancellation needs the stored sale.
            Assert.False(Transacoes.Registro_CancelaVenda((int)Transacoes.TpComunicacao.Linx, Guid.NewGuid(), out retorno, out numero, out texto));
            Assert.Equal("A transação informada não foi encontrada.", texto);

            // None of the three refused requests wrote a request file.
            Assert.False(File.Exists(Requisicao));
        }
    }
}
