/*
 * Checks at logon whether the account is disabled in the database settings, exempting the SYSTEM
 * login, and passes through the licence days-left lookup.
 */
using System;

using Fox;
using Fox.ORM;

namespace FoxGeneric
{
    public class LogonHelper
    {
        #region CheckForKillSwitch
        /// <summary>
        /// The field is static, so the value set by a call with a user stays in force for later
        /// calls made without one.
        /// </summary>
        private static bool? _IsSystemUser = false;
        public static bool CheckForKillSwitch(BriroTo db, User loggedInUser = null)
        {
            bool retVal = false;
            // The login comparison ignores case, and any other login resets the flag to false.
            if (loggedInUser != null) _IsSystemUser = (String.Compare(loggedInUser.Login, "SYSTEM", true) != 0 ? false : true);
            if (_IsSystemUser != null && _IsSystemUser == true)
                return retVal;
            retVal = DatabaseSetting.GetAccountDisabledSetting(db);
            // The method only shows the warning and returns true; ending the application is left
            // to the caller.
            if (retVal == true)
            {
                string msg = "The account '" + FoxGeneric.Classes.SessionVariables.LoggedInDomain + "' is unlicensed.\n\nFor further assistance, please contact the Sales Team on:\n" +
                "Phone: 01632 960000 (Option 1)\n" +
                "Email: sales@vendor.example.\n\n" +
                "The application will now terminate.";


                FoxMessage.MessageDialog.Show(msg, "Unlicensed Account", FoxMessage.DialogMode.OK, FoxMessage.DialogIcon.Warning);
            }
            return retVal;
        }
        #endregion
        #region LiceneceSettings
        /// <summary>
        /// Delegates to the settings class, and dtContractEnd is passed by ref so that call can
        /// fill in the contract end.
        /// </summary>
        public static int? GetLicenceDaysLeft(BriroTo db, ref DateTime? dtContractEnd)
        {
            return DatabaseSetting.GetLicenceDaysLeft(db, ref dtContractEnd);
        }
        #endregion
    }
}
