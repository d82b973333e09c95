using System;
using System.ServiceModel;
using JalviVan.Fit.Service.servicos;

namespace JalviVan.Tests
{
    /// <summary>
    /// The sync WCF service (010) hosted on 127.0.0.1 and a free port, with the binding that
    /// SyncService.IniciarServico gives it.
    /// </summary>
    public sealed class ServicoSincronizacao : IDisposable
    {
        private readonly ServiceHost _host;
        public readonly string Url;

        /// <summary>Connection file the service reads: a SQL Server on this machine that is not there.</summary>
        private const string Conexao = "<dsZenlenexConexao><JalviVan><StringConexao>Data Source=127.0.0.1,1;Initial Catalog=dbjalvivanfit;"
                                     + "Integrated Security=True;Connect Timeout=1</StringConexao></JalviVan></dsZenlenexConexao>";

        public ServicoSincronizacao()
        {
            // The same path string the service builds (folder + "\JalviVan.xml").
            System.IO.File.WriteAllText(TorleRix.Util.Funcoes.CurrentDirectory + @"\JalviVan.xml", Conexao);
            Url = "http://127.0.0.1:" + ServidorHttp.PortaLivre() + "/syncservice/";
            _host = new ServiceHost(typeof(SyncService), new Uri(Url));
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.MaxReceivedMessageSize = 2147483647;
            binding.MaxBufferSize = 2147483647;
            binding.Security.Mode = BasicHttpSecurityMode.None;
            _host.AddServiceEndpoint(typeof(ISyncService), binding, Url);
            _host.Open();
        }

        public void Dispose()
        {
            _host.Close();
        }
    }
}
