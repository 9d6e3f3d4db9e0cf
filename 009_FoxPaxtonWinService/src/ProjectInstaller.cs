using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace FoxPaxtonWinService
{
    /// <summary>
    /// Installs the program as the automatic service SkyVisitorPaxtonIntegrationService (menu
    /// options 4 and 5).
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            Installers.Add(new ServiceProcessInstaller { Account = ServiceAccount.LocalSystem });
            Installers.Add(new ServiceInstaller { ServiceName = "SkyVisitorPaxtonIntegrationService", DisplayName = "SkyVisitor Paxton Integration", StartType = ServiceStartMode.Automatic });
        }
    }
}
