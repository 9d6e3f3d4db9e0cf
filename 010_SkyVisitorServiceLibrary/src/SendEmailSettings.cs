namespace SkyVisitorServiceLibrary
{
    /// <summary>
    /// Send Email Service Settings
    /// </summary>
    public class SendEmailSettings
    {
        /// <summary>
        /// SkyVisitor Customer URL
        /// </summary>
        public string SkyVisitorURL { get; set; }

        /// <summary>
        /// Refresh Rate (in Seconds) to Check for Email
        /// </summary>
        public int RefreshRate { get; set; }

        /// <summary>
        /// 0=Minimal 1=Errors 2=Warning 3=Informational
        /// </summary>
        public int LogLevel { get; set; }

        /// <summary>
        /// Defaults apply until settings are loaded; RefreshRate is in seconds, so 30 means a
        /// mailbox check every half minute.
        /// </summary>
        public SendEmailSettings()
        {
            SkyVisitorURL = "https://www.visitorportal.example";
            RefreshRate = 30;
            // Minimal is the lowest level of the 0 to 3 scale, so only the least detailed logging
            // is written by default.
            LogLevel = (int)Log.LogMode.MINIMAL;
        }

    }
}
