using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace LDAPSyncService
{
    /// <summary>
    /// Installs the program as the automatic service SkyVisitorLDAPImport (menu options 2 and 3).
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            Installers.Add(new ServiceProcessInstaller { Account = ServiceAccount.LocalSystem });
            Installers.Add(new ServiceInstaller { ServiceName = Settings.ServiceName, DisplayName = "SkyVisitor LDAP Import", StartType = ServiceStartMode.Automatic });
        }
    }
}
