using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace FenraFen.Peripherals.DeviceMedia
{
    /// <summary>
    /// Finds and starts a device maker's configuration program, given as "Folder|Program.exe"
    /// under Program Files.
    /// </summary>
    public class GenericAppLauncher
    {
        private readonly string _AdminAppPath = "";

        public GenericAppLauncher(string adminApp)
        {
            if (!string.IsNullOrEmpty(adminApp))
            {
                string folder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                _AdminAppPath = Path.Combine(new[] { folder }.Concat(adminApp.Split('|')).ToArray());
            }
        }

        public bool HasAdminApp
        {
            get { return !string.IsNullOrEmpty(_AdminAppPath) && File.Exists(_AdminAppPath); }
        }

        public string AdminAppPath
        {
            get { return _AdminAppPath; }
        }

        public bool LaunchAdminApp()
        {
            if (!HasAdminApp)
                return false;
            try
            {
                Process.Start(new ProcessStartInfo(_AdminAppPath) { WorkingDirectory = Path.GetDirectoryName(_AdminAppPath) });
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
