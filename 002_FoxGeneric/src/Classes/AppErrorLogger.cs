using System;
using Fox.ORM;

namespace FoxGeneric.Classes
{
    public static class AppErrorLogger
    {
        /// <summary>
        /// Logs an application error in the database, with the values it was working on, and shows
        /// it to the user when asked.
        /// </summary>
        public static void LogFoxAppError(Exception e, bool ShowMessage, BriroTo db, string UserName = null, object Details = null)
        {
            Exception logged = Details == null ? e : new Exception(e.Message + " [" + Details + "]", e);
            Error.LogErrorInDatabase(db, logged, UserName ?? SessionVariables.LoggedInDomainUserName);
            if (ShowMessage)
                FoxMessage.MessageDialog.Show(e.Message, "Error", FoxMessage.DialogMode.Error, FoxMessage.DialogIcon.Error);
        }
    }
}
