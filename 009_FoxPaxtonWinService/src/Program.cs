using System;
using System.Linq;
using System.ServiceProcess;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("BackEnd.Tests")]

namespace FoxPaxtonWinService
{
    class Program
    {
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern bool AllocConsole();
        static void Main(string[] args)
        {
            // "-C" shows the console menu; otherwise the process runs as a Windows service.
            if (args.Contains("-C") || args.Contains("-c"))
            {
                AllocConsole();
                PaxtonIntegrationApp app = new PaxtonIntegrationApp(false);

                if (app.ShowMenu())
                {
                    Console.Clear();
                    Console.WriteLine("Starting.... Press ESC to quit.");
                    // Only the service logs on when the app is made; the console run logs on here.
                    app.PaxtonLogin();
                    app.Start();

                    while (Console.ReadKey().Key != ConsoleKey.Escape)
                    {
                    }
                    Console.WriteLine();
                    Console.WriteLine("Stopping.... Press Wait.");
                    app.Stop();
                    if (app.ServiceStatus() == "Stopped")
                    {
                        Console.WriteLine("Restart service?");
                        char keyChar = Console.ReadKey().KeyChar;
                        if (keyChar != 'n' && keyChar != 'N')
                        {
                            app.RunService(true);
                        }
                    }
                }
                Environment.Exit(0);
            }
            else
            {
                ServiceBase.Run(new ServiceBase[] { new WindowsService() });
            }
        }
    }
}
