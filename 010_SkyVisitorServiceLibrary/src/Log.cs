namespace SkyVisitorServiceLibrary
{
    /// <summary>
    /// Log levels for Logging: 0=Minimal 1=Errors 2=Warning 3=Informational
    /// </summary>
    public static class Log
    {
        public static class LogMode
        {
            public const int MINIMAL = 0;
            public const int ERRORS = 1;
            public const int WARNING = 2;
            public const int INFORMATION = 3;
        }
    }
}
