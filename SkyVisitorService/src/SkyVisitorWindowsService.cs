using System.ServiceProcess;
using SkyVisitorServiceLibrary;

namespace SkyVisitorService
{
    /// <summary>
    /// Hosts the auto-checkout, calendar receiver, email sender and central sync jobs; each reads
    /// its own settings when it starts.
    /// </summary>
    public class SkyVisitorWindowsService : ServiceBase
    {
        private AutoCheckout _AutoCheckout;
        private CalendarReceiver _CalendarReceiver;
        private SendEmail _SendEmail;
        private CentralSync _CentralSync;

        public SkyVisitorWindowsService()
        {
            ServiceName = "SkyVisitorService";
        }

        protected override void OnStart(string[] args)
        {
            StartJobs(true);
        }

        protected override void OnStop()
        {
            StopJobs();
        }

        internal void StartJobs(bool RunningAsService)
        {
            _AutoCheckout = new AutoCheckout();
            _AutoCheckout.Start(RunningAsService);
            _CalendarReceiver = new CalendarReceiver();
            _CalendarReceiver.Start(RunningAsService);
            _SendEmail = new SendEmail();
            _SendEmail.Start(RunningAsService);
            _CentralSync = new CentralSync();
            _CentralSync.Start(RunningAsService);
        }

        internal void StopJobs()
        {
            _AutoCheckout.Stop();
            _CalendarReceiver.Stop();
            _SendEmail.Stop();
            _CentralSync.Stop();
        }
    }
}
