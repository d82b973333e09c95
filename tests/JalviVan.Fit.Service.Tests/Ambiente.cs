using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using TorleRix.Util;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JalviVan.Fit.Service.Tests
{
    /// <summary>
    /// What the service needs around it here: its address setting on a free local port, the logs it
    /// writes beside the program, the way Main stops it (host closed, threads aborted), and a local
    /// proxy, so the back-office calls of the service's threads end on this machine.
    /// </summary>
    internal static class Ambiente
    {
        /// <summary>Every web request of the test run goes through it (loopback excepted).</summary>
        public static readonly ProxyLocal Proxy = new ProxyLocal();

        static Ambiente()
        {
            WebRequest.DefaultWebProxy = new WebProxy(Proxy.Endereco, true);
        }

        public static int PortaLivre()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int porta = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return porta;
        }

        /// <summary>Sets ipServidor, the address the service publishes at (not saved).</summary>
        public static string PublicarEmPortaLivre()
        {
            string url = "http://127.0.0.1:" + PortaLivre() + "/syncservice/";
            var tipo = typeof(SyncService).Assembly.GetType("JalviVan.Fit.Service.Properties.Settings");
            var settings = (ApplicationSettingsBase)tipo.GetProperty("Default").GetValue(null, null);
            settings["ipServidor"] = url;
            Assert.Equal(url, SyncService.UrlPublish);
            return url;
        }

        /// <summary>As Main does after the panel closes.</summary>
        public static void Parar()
        {
            SyncService.FinalizarServico();
            foreach (Thread xThread in new[] { SyncService.xthIntegracao, SyncService.xthEnvio, SyncService.xthRecebimento })
            {
                if (xThread == null) continue;
                xThread.Abort();
                xThread.Join(10000);
            }
        }

        /// <summary>
        /// First line of the error SQL Server's client gives for the connection string of
        /// JalviVan.xml (the service's database) on this machine, where no server answers.
        /// </summary>
        public static string ErroDoSqlServer()
        {
            var xDs = new DataSet("dsZenlenexConexao");
            xDs.ReadXml(Path.Combine(Funcoes.CurrentDirectory, "JalviVan.xml"));
            try
            {
                using (var xConexao = new SqlConnection(xDs.Tables["JalviVan"].Rows[0]["StringConexao"].ToString()))
                    xConexao.Open();
            }
            catch (SqlException ex)
            {
                return ex.Message.Split('\n')[0];
            }
            throw new InvalidOperationException("SQL Server answered");
        }

        public static string ArquivoLog(string xPrefixo)
        {
            return Path.Combine(Log.LocalLog, xPrefixo + DateTime.Now.ToString("yyyyMMdd") + ".log");
        }

        public static long Tamanho(string xArquivo)
        {
            return File.Exists(xArquivo) ? new FileInfo(xArquivo).Length : 0;
        }

        /// <summary>Text appended to a log since the given length, waiting until it holds xTexto.</summary>
        public static string AguardarLog(string xArquivo, long xDesde, string xTexto, int xSegundos = 90)
        {
            DateTime limite = DateTime.Now.AddSeconds(xSegundos);
            string xNovo = "";
            while (DateTime.Now < limite)
            {
                if (File.Exists(xArquivo))
                {
                    using (var fs = new FileStream(xArquivo, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        fs.Seek(Math.Min(xDesde, fs.Length), SeekOrigin.Begin);
                        xNovo = new StreamReader(fs, Encoding.UTF8).ReadToEnd();
                    }
                    if (xNovo.Contains(xTexto)) break;
                }
                Thread.Sleep(200);
            }
            return xNovo;
        }
    }

    /// <summary>
    /// A local HTTP proxy that answers every request with 502 and keeps the request lines, so a
    /// web-service call the service makes to the back office stops here, on this machine.
    /// </summary>
    internal sealed class ProxyLocal
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly List<string> pedidos = new List<string>();

        public ProxyLocal()
        {
            listener.Start();
            new Thread(Atender) { IsBackground = true }.Start();
        }

        public string Endereco => "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";

        public string[] Pedidos { get { lock (pedidos) return pedidos.ToArray(); } }

        private void Atender()
        {
            try
            {
                while (true)
                {
                    using (TcpClient cliente = listener.AcceptTcpClient())
                    {
                        NetworkStream ns = cliente.GetStream();
                        var leitor = new StreamReader(ns, Encoding.ASCII);
                        string linha = leitor.ReadLine();
                        lock (pedidos) pedidos.Add(linha);
                        while (!string.IsNullOrEmpty(leitor.ReadLine())) { }
                        byte[] resposta = Encoding.ASCII.GetBytes("HTTP/1.1 502 Bad Gateway\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                        ns.Write(resposta, 0, resposta.Length);
                    }
                }
            }
            catch
            {
                // listener closed with the test run
            }
        }
    }
}
