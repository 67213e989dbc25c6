/*
 * Describes how the service is registered with Windows. It runs under the LocalService account and
 * starts automatically. Its service and display names come from the service class constants.
 * Program runs this installer through a TransactedInstaller for its install and uninstall
 * switches.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace AldaNor
{
    [RunInstaller(true)]
    public class AldaNorInstaller : Installer
    {
        public AldaNorInstaller()
        {
            var processInstaller = new ServiceProcessInstaller();
            var serviceInstaller = new ServiceInstaller();

            processInstaller.Account = ServiceAccount.LocalService;
            processInstaller.Username = null;
            processInstaller.Password = null;

            serviceInstaller.ServiceName = AldaNor.DefaultServiceName;
            serviceInstaller.DisplayName = AldaNor.DefaultDisplayName;
            serviceInstaller.StartType = ServiceStartMode.Automatic;

            Installers.Add(processInstaller);
            Installers.Add(serviceInstaller);
        }
    }
}
