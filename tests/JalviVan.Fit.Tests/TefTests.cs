/*
 * Tests card payments through clTef with a file-based TEF method. The constructor creates a
 * temporary folder holding the REQ and RESP folders and makes it the working directory. In the
 * first test, Gerenciador runs a thread that stands in for the TEF manager: it picks up each
 * request file, keeps its text, and writes the reply and status files. Each test then calls
 * FaturarTEF and checks the requests the manager received and the arguments of the events clTef
 * raises. Dispose restores the previous working directory and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using JalviVan.Fit.Code;
using ValroLin.Fit.Modelos;
using Xunit;
using static JalviVan.Fit.Classe.code.clMovimentacao;

namespace JalviVan.Fit.Tests
{
    /// <summary>
    /// clTef hands a card payment of the sale to 007. With the file-based methods (here Linx) the
    /// request goes to C:\TEF_DIAL\REQ under the working directory, which each test points at a
    /// temporary folder; a thread plays the TEF manager there.
    /// </summary>
    public class TefTests : IDisposable
    {
        /// <summary>
        /// Temporary folder for one test. It is removed in Dispose.
        /// </summary>
        private readonly string pasta;
        /// <summary>
        /// The working directory is process-wide, so the value from before the test is kept and put
        /// back.
        /// </summary>
        private readonly string diretorioAnterior;

        public TefTests()
        {
            diretorioAnterior = Environment.CurrentDirectory;
            pasta = Path.Combine(Path.GetTempPath(), "jalvivan-tef-" + Guid.NewGuid().ToString("N"));
            // Where backslash is not a directory separator, the backslash path stays a single
            // folder name inside pasta. clTef then reaches it through the working directory.
            Directory.CreateDirectory(Path.Combine(pasta, @"C:\TEF_DIAL\REQ"));
            Directory.CreateDirectory(Path.Combine(pasta, @"C:\TEF_DIAL\RESP"));
            // Every relative path that clTef opens now resolves inside this test's folder.
            Environment.CurrentDirectory = pasta;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = diretorioAnterior;
            // A failed delete is ignored, so a file still held open cannot fail a test that has
            // already passed.
            try { Directory.Delete(pasta, true); } catch { }
        }

        /// <summary>
        /// The request file clTef writes, which the manager thread polls for.
        /// </summary>
        private string Requisicao => Path.Combine(pasta, @"C:\TEF_DIAL\REQ", "intpos.001");

        private static void Gravar(string arquivo, params string[] linhas)
        {
            // The file is written under a .tmp name and then moved into place, so whoever polls
            // for the final name never sees a half-written reply.
            File.WriteAllText(arquivo + ".tmp", string.Join(Environment.NewLine, linhas) + Environment.NewLine);
            File.Move(arquivo + ".tmp", arquivo);
        }

        /// <summary>
        /// Answers each request: a sale (CRT) gets the reply, then every request its status.
        /// </summary>
        private List<string> Gerenciador(CancellationToken fim, params string[] resposta)
        {
            // The requests received, in order. The thread adds to the list under a lock, and the
            // test reads it after FaturarTEF returns.
            var pedidos = new List<string>();
            new Thread(() =>
            {
                while (!fim.IsCancellationRequested)
                {
                    Thread.Sleep(50);
                    if (!File.Exists(Requisicao))
                        continue;
                    // The short extra pause gives clTef time to finish writing the request before
                    // it is read and deleted.
                    Thread.Sleep(100);
                    string pedido = File.ReadAllText(Requisicao);
                    // Deleting the request lets the next request under the same name count as new.
                    File.Delete(Requisicao);
                    lock (pedidos) pedidos.Add(pedido);

                    // Only a sale request gets the full reply. Every request, including the undo
                    // that follows, gets a status file.
                    if (pedido.Contains("000-000 = CRT"))
                        Gravar(Path.Combine(pasta, @"C:\TEF_DIAL\RESP" + @"\IntPos.001"), resposta);
                    // The request begins "000-000 = ", which is 10 characters, so Substring(10, 3)
                    // is the operation. For a sale it yields "CRT", which is echoed back in the
                    // status file.
                    Gravar(Path.Combine(pasta, @"C:\TEF_DIAL\RESP" + @"\IntPos.Sts"), "000-000 = " + pedido.Substring(10, 3), "999-999 = 0");
                }
            }) { IsBackground = true }.Start();
            return pedidos;
        }

        /// <summary>
        /// A payment with no database reachable: the connection is refused at once.
        /// </summary>
        private static Movimentacao_Pagamento.Fatura_Tefs TefDoPagamento(Guid? xIdFaturaTef)
        {
            // Port 1 on loopback refuses the connection, and the one-second timeout keeps the
            // database step from slowing the test.
            return new Movimentacao_Pagamento.Fatura_Tefs
            {
                StringConexao = "Data Source=127.0.0.1,1;Initial Catalog=dbjalvivanfit;Connect Timeout=1",
                Id_Master = 1,
                Id_LojaMaster = 1,
                IdFaturaTef = xIdFaturaTef
            };
        }

        [Fact]
        public void PagamentoParceladoNoCreditoVaiAoGerenciadorEVoltaComORetorno()
        {
            var tef = new clTef(Configuracoes.TpMetodoTef.Linx, new DadosTef(), "CAIXA");
            // A paid value of 12.50m is expected in the request as 003-000 = 1250, the amount in
            // cents.
            var xPag = new Movimentacao_Pagamento { IdFaturaPag = Guid.NewGuid(), VPago = 12.50m, QParc = 3 };
            Guid xIdFaturaTef = Guid.NewGuid();

            DadosRetornoTransacao gravado = null, finalizado = null;
            int numero = 0;
            tef.OnGravarRetornoTransacao += r => gravado = r;
            tef.OnFinalizouTransacao += (t, n, texto, r, p) => { numero = n; finalizado = r; };

            using (var fim = new CancellationTokenSource())
            {
                // The reply carries the NSU in 012-000 and the authorization date and time in
                // 022-000 and 023-000. The asserts below expect these in gravado.
                var pedidos = Gerenciador(fim.Token,
                    "000-000 = CRT", "001-000 = 77", "009-000 = 0", "012-000 = 000999", "022-000 = 05032024", "023-000 = 140709",
                    "030-000 = APROVADA", "999-999 = 0");

                // FaturarTEF blocks while it exchanges files. Running it in a task with a
                // 60-second wait turns a hang into a failed assert.
                Assert.True(Task.Run(() => tef.FaturarTEF(xPag, TefDoPagamento(xIdFaturaTef), 3, "NENHUM")).Wait(TimeSpan.FromSeconds(60)));
                // Cancelling the token ends the manager thread's loop.
                fim.Cancel();

                // Payment mode 3 is credit; three instalments are financed by the store.
                Assert.Contains("003-000 = 1250" + Environment.NewLine, pedidos[0]);
                Assert.Contains("011-000 = 11", pedidos[0]);
                Assert.Contains("018-000 = 3", pedidos[0]);

                // No database holds the manager's sale, so it is undone and the payment is not
                // reported as paid; the reply still reaches the screen, on the payment's TEF row.
                Assert.StartsWith("000-000 = NCN", pedidos[1]);
                Assert.NotEqual(0, numero);
                // The same reply object reaches the save event and the finish event.
                Assert.Same(gravado, finalizado);
                Assert.Equal(xIdFaturaTef, gravado.IdFaturaTef);
                Assert.Equal(xPag.IdFaturaPag, gravado.IdFaturaPag);
                Assert.Equal("000999", gravado.NSU);
                Assert.Equal(new DateTime(2024, 3, 5, 14, 7, 9), gravado.DataAutorizacao);
                Assert.Equal("Outros", gravado.Bandeira);
            }
        }

        [Fact]
        public void SemGravarOTefDoPagamentoNaoCobraNoCartao()
        {
            var tef = new clTef(Configuracoes.TpMetodoTef.Linx, new DadosTef(), "CAIXA");
            var xPag = new Movimentacao_Pagamento { IdFaturaPag = Guid.NewGuid(), VPago = 10m, QParc = 1 };
            // The TEF row has no IdFaturaTef, so the payment cannot be recorded against it.
            var xTef = TefDoPagamento(null);

            Movimentacao_Pagamento.Fatura_Tefs finalizado = null;
            int numero = 0;
            string texto = null;
            tef.OnFinalizouTransacao += (t, n, m, r, p) => { finalizado = t; numero = n; texto = m; };

            // No manager thread runs in this test. The call has to return on its own, without
            // writing a request.
            tef.FaturarTEF(xPag, xTef, 4, null);

            Assert.Same(xTef, finalizado);
            Assert.Equal(1, numero);
            Assert.StartsWith("Não foi possível gravar o TEF.", texto);
            // No request file means the card was never charged.
            Assert.False(File.Exists(Requisicao));
        }
    }
}
