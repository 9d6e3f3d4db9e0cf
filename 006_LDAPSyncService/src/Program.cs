/*
 * Chooses a run mode from command-line switches. With -C or -c it opens a console and runs
 * LDAPSyncApp interactively until Escape is pressed, with -S or -s it does nothing, and otherwise
 * it hands a WindowsService to the service control manager through ServiceBase.Run.
 */
using System;
using System.Linq;
using System.ServiceProcess;

namespace LDAPSyncService
{
    class Program
    {
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern bool AllocConsole();
        static void Main(string[] args)
        {
            // Each argument must equal the switch exactly, so only these two spellings start
            // console mode.
            if (args.Contains("-C") || args.Contains("-c"))
            {
                AllocConsole();
                LDAPSyncApp app = new LDAPSyncApp(false);

                if (app.ShowMenu())
                {
                    Console.Clear();
                    Console.WriteLine("Starting.... Press ESC to quit.");
                    app.Start();

                    // Blocks, discarding every other key, until Escape is pressed.
                    while (Console.ReadKey().Key != ConsoleKey.Escape)
                    {
                    }
                    Console.WriteLine();
                    Console.WriteLine("Stopping.... Press Wait.");
                    app.Stop();
                    if(app.ServiceStatus() == "Stopped")
                    {
                        Console.WriteLine("Restart service?");
                        char keyChar = Console.ReadKey().KeyChar;
                        // Any key except n or N restarts the service.
                        if (keyChar != 'n' && keyChar != 'N')
                        {
                            app.RunService(true);
                        }
                    }
                }
                Environment.Exit(0);
            }
            else if(args.Contains("-S") || args.Contains("-s"))
            {

            }
            else
            {
                ServiceBase[] ServicesToRun;
                ServicesToRun = new ServiceBase[] { new WindowsService() };
                ServiceBase.Run(ServicesToRun);
            }
        }
    }
}
