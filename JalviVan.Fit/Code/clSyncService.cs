/*
 * Hosts a WCF sync service over HTTP on a background thread and keeps a second thread processing
 * receptions while the host exists. The static ServicoSync field is the shared state: non-null
 * means the host is running. Registro_InicarServico sets it, and Registro_FinalizarServico closes
 * and clears it, which also ends the processing loop. Starting is allowed only when the connection
 * string targets LocalDB.
 */
using System;
using System.Threading;
using System.Windows;
using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clSync;
using System.ServiceModel;
using JalviVan.Fit.Service.servicos;

namespace JalviVan.Fit.Code
{
    class clSyncService
    {
        /// <summary>
        /// Shared by all methods and both background threads; the reception loop runs only while it
        /// is non-null.
        /// </summary>
        private static ServiceHost ServicoSync;

        public static bool Registro_StatusServico()
        {
            // The host is assigned on a background thread, so this can still return false briefly
            // after Registro_InicarServico returns.
            return (ServicoSync != null);
        }

        public static void Registro_InicarServico()
        {
            // Only a connection string containing "(localdb)" passes; any other makes the method
            // throw below.
            bool isServer = (!Configuracoes.StringConexao.Contains("(localdb)"));
            if (isServer)
            {
                throw new Exception("Serviço Sync embutido apenas disponível para Servidores em LocalDB");
            }

            // Returns quietly when the sync server setting is off or a host already exists.
            if ((!Configuracoes.SyncService.ServidorSync) || (ServicoSync != null))
                return;

            // Opening runs off the caller's thread, so startup errors are logged in the catch
            // instead of reaching the caller.
            var thread = new Thread(() =>
            {
                try
                {
                    // The configured address serves as both base and endpoint address; a malformed
                    // value throws and ends in the catch.
                    var baseAddress = new Uri(Configuracoes.SyncService.IpServidorSync);
                    var listUri = new[] { baseAddress };

                    ServicoSync = new ServiceHost(typeof(JalviVan.Fit.Service.servicos.SyncService), listUri);
                    ServicoSync.Credentials.WindowsAuthentication.AllowAnonymousLogons = true;

                    // int.MaxValue quotas and sizes with one-hour timeouts let large sync payloads
                    // pass in one call.
                    var myBinding = new BasicHttpBinding
                    {
                        ReaderQuotas = { MaxStringContentLength = int.MaxValue, MaxArrayLength = int.MaxValue, MaxBytesPerRead = int.MaxValue, MaxDepth = int.MaxValue, MaxNameTableCharCount = int.MaxValue },
                        Security = { Mode = BasicHttpSecurityMode.None },
                        SendTimeout = new TimeSpan(1, 0, 0),
                        ReceiveTimeout = new TimeSpan(1, 0, 0),
                        MaxReceivedMessageSize = int.MaxValue,
                        MaxBufferSize = int.MaxValue
                    };
                    ServicoSync.AddServiceEndpoint(typeof(ISyncService), myBinding, Configuracoes.SyncService.IpServidorSync);

                    // "mex" is relative, so metadata is published under the base address.
                    ServicoSync.AddServiceEndpoint(typeof(System.ServiceModel.Description.IMetadataExchange), System.ServiceModel.Description.MetadataExchangeBindings.CreateMexHttpBinding(), "mex");
                    ServicoSync.Faulted += xServicoSync_Faulted;
                    ServicoSync.Closed += xServicoSync_Closed;
                    ServicoSync.Open();

                    // Faz o processamento das recepcoes em outro thread
                    var tProcessaRecepcoes = new Thread(() =>
                    {
                        JalviVan.Fit.Classe.code.clSync.SyncService.FazerLog("********************INICIANDO SERVIÇO********************");
                        // Each pass builds a fresh SyncService with the current connection string,
                        // and the loop ends once the field is set to null and the running call
                        // returns.
                        while (ServicoSync != null)
                        {
                            var Servico = new JalviVan.Fit.Classe.code.clSync.SyncService();
                            Servico.StringConexao = Configuracoes.StringConexao;

                            // isServer is always false here, since the earlier check throws for
                            // non-LocalDB strings.
                            Servico.ThreadProcessarRecepcoes(isServer);
                        }
                        JalviVan.Fit.Classe.code.clSync.SyncService.FazerLog("********************SERVIÇO FINALIZADO********************");
                    });
                    tProcessaRecepcoes.Start();
                }
                catch (Exception erro)
                {
                    // Clearing the field before Abort lets a later call to Registro_InicarServico
                    // try again.
                    var host = ServicoSync;
                    ServicoSync = null;
                    if (host != null)
                        host.Abort();
                    TorleRix.Util.Log.SalvarLog("SyncService", "Erro ao iniciar o servico de Recepções. " + erro.Message);
                }
            });
            thread.Start();
        }

        static void xServicoSync_Closed(object sender, EventArgs e)
        {
            Log.SalvarLogDia("SyncService", "O Serviço Web foi Desativado");
        }

        static void xServicoSync_Faulted(object sender, EventArgs e)
        {
            Log.SalvarLogDia("SyncService", "O Serviço Web retornou alguma Falha");
        }

        public static void Registro_FinalizarServico()
        {
            // Close errors are swallowed, but the finally still clears the field so the reception
            // loop stops and a restart is possible.
            if (ServicoSync != null)
            {
                try
                {
                    ServicoSync.Close();
                }
                catch
                {
                }
                finally
                {
                    ServicoSync = null;
                }
            }
        }

    }
}
