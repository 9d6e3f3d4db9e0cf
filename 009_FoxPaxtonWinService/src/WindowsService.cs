using System.ServiceProcess;

namespace FoxPaxtonWinService
{
    public class WindowsService : ServiceBase
    {
        private PaxtonIntegrationApp _App;

        public WindowsService()
        {
            ServiceName = "SkyVisitorPaxtonIntegrationService";
        }

        protected override void OnStart(string[] args)
        {
            _App = new PaxtonIntegrationApp(true);
            _App.Start();
        }

        protected override void OnStop()
        {
            if (_App != null)
                _App.Stop();
        }
    }
}
