/*
 * Registers the program as a Windows service for installer tools, which find this class through
 * the RunInstaller attribute. The constructor builds a process installer and a service installer,
 * then adds both to the Installers collection.
 */
using System.ServiceProcess;
using System.Configuration.Install;
using System.ComponentModel;

namespace TorsaNo.Service
{
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private ServiceProcessInstaller process;
        private ServiceInstaller service;

        public ProjectInstaller()
        {
            TorsaNoServer Servico = new TorsaNoServer();

            process = new ServiceProcessInstaller();
            // With ServiceAccount.User and no user name or password set, installing prompts for
            // the account credentials.
            process.Account = ServiceAccount.User;

            service = new ServiceInstaller();
            service.ServiceName = "TorsaNo Server";
            service.Description = "Serviço de AutoPostos - Zenlenex";
            service.StartType = ServiceStartMode.Automatic;

            Installers.Add(process);
            Installers.Add(service);
        }
    }
}
