using System.ServiceProcess;

namespace LDAPSyncService
{
    public class WindowsService : ServiceBase
    {
        private LDAPSyncApp _App;

        public WindowsService()
        {
            ServiceName = Settings.ServiceName;
        }

        protected override void OnStart(string[] args)
        {
            _App = new LDAPSyncApp(true);
            _App.Start();
        }

        protected override void OnStop()
        {
            if (_App != null)
                _App.Stop();
        }
    }
}
