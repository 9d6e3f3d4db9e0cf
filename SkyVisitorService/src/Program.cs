using System;
using System.Linq;
using System.ServiceProcess;

namespace SkyVisitorService
{
    class Program
    {
        static void Main(string[] args)
        {
            // "-C" runs the four jobs in this console until a key is pressed; otherwise the
            // process runs as a Windows service.
            if (args.Contains("-C") || args.Contains("-c"))
            {
                SkyVisitorWindowsService service = new SkyVisitorWindowsService();
                service.StartJobs(false);
                Console.WriteLine("Running.... Press any key to stop.");
                Console.ReadKey(true);
                service.StopJobs();
            }
            else
            {
                ServiceBase.Run(new ServiceBase[] { new SkyVisitorWindowsService() });
            }
        }
    }
}
