/*
 * Sends mail through Email.EnviarEmail to a minimal SMTP server that runs in-process on a loopback
 * port. The receiving task and the send run at the same time: the test starts the listener, then
 * the task that answers the protocol, and only then calls the sender. The body captured after DATA
 * is then searched for the attachment name and the copy recipient. A second test shows that
 * connection failures and missing recipients come back as message text.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using TorleRix.Util;
using Xunit;

namespace TorleRix.Util.Tests;

public class EmailTests
{
    /// <summary>Servidor SMTP mínimo em 127.0.0.1 que aceita uma mensagem e devolve o texto recebido.</summary>
    private static async Task<string> ReceberUmaMensagem(TcpListener xServidor)
    {
        // Accepts a single connection and answers commands line by line until QUIT or until the
        // client closes the stream.
        using (TcpClient xCliente = await xServidor.AcceptTcpClientAsync())
        using (NetworkStream xFluxo = xCliente.GetStream())
        using (StreamReader xLeitor = new StreamReader(xFluxo, Encoding.ASCII))
        using (StreamWriter xEscritor = new StreamWriter(xFluxo, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
        {
            StringBuilder xDados = new StringBuilder();
            // The greeting is written first, because the client waits for it before sending EHLO.
            await xEscritor.WriteLineAsync("220 teste");
            string xLinha;
            while ((xLinha = await xLeitor.ReadLineAsync()) != null)
            {
                // Commands are matched regardless of case. Any command not handled explicitly gets
                // 250 so the client keeps going.
                string xComando = xLinha.ToUpperInvariant();
                if (xComando.StartsWith("EHLO"))
                    await xEscritor.WriteLineAsync("250 teste");
                else if (xComando.StartsWith("DATA"))
                {
                    await xEscritor.WriteLineAsync("354 fim com .");
                    // Every line after 354, up to the lone dot, is the message including its
                    // headers, which is what the assertions search.
                    while ((xLinha = await xLeitor.ReadLineAsync()) != null && xLinha != ".")
                        xDados.AppendLine(xLinha);
                    await xEscritor.WriteLineAsync("250 ok");
                }
                else if (xComando.StartsWith("QUIT"))
                {
                    await xEscritor.WriteLineAsync("221 fim");
                    break;
                }
                else
                    await xEscritor.WriteLineAsync("250 ok");
            }
            return xDados.ToString();
        }
    }

    [Fact]
    public void EnviaComAnexoDeTextoEInformaOSucesso()
    {
        // Port 0 lets the system choose a free port, which is then read back from LocalEndpoint.
        TcpListener xServidor = new TcpListener(IPAddress.Loopback, 0);
        xServidor.Start();
        try
        {
            int xPorta = ((IPEndPoint)xServidor.LocalEndpoint).Port;
            // The server task starts before the send because EnviarEmail blocks until the whole
            // exchange ends.
            Task<string> xRecebido = ReceberUmaMensagem(xServidor);

            // The recipient text holds two addresses separated by a semicolon. Each text content
            // is attached under the file name at the same index.
            string xRetorno = Email.EnviarEmail("nfe@loja.example", "Loja", "cliente@loja.example; copia@loja.example", "",
                "Pedido de Venda - Nro. 1", "<h1>Pedido</h1>", new[] { "Conteudo do pedido" }, new[] { "Pedido1.txt" },
                "127.0.0.1", "nfe@loja.example", "senha", xPorta, false, true, 10000);

            Assert.Equal("Email(s) enviado(s) com Sucesso", xRetorno);
            Assert.True(xRecebido.Wait(10000));
            Assert.Contains("Pedido1.txt", xRecebido.Result);
            Assert.Contains("copia@loja.example", xRecebido.Result);
        }
        finally
        {
            xServidor.Stop();
        }
    }

    [Fact]
    public void FalhaDeEnvioVoltaComoTexto()
    {
        // A port is opened and closed again so that nothing listens on it and the connection is
        // refused.
        TcpListener xLivre = new TcpListener(IPAddress.Loopback, 0);
        xLivre.Start();
        int xPorta = ((IPEndPoint)xLivre.LocalEndpoint).Port;
        xLivre.Stop();

        string xRetorno = Email.EnviarEmail("nfe@loja.example", "Loja", "cliente@loja.example", "", "Assunto", "Corpo",
            "127.0.0.1", "nfe@loja.example", "senha", xPorta, false, true, 5000);

        // The failure comes back as text beginning with "Erro ao enviar o email" rather than as an
        // exception. An empty recipient list gives its own message.
        Assert.DoesNotContain("com Sucesso", xRetorno);
        Assert.StartsWith("Erro ao enviar o email", xRetorno);
        Assert.Equal("Nenhum destinatário informado", Email.EnviarEmail("nfe@loja.example", "Loja", "", "", "A", "B", null, null, "127.0.0.1", "u", "s", xPorta, false));
    }
}
