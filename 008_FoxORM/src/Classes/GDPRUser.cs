/*
 * Wraps the GDPR state of one user. The constructor builds a GDPRAdmin from the connection string
 * and keeps the user id and the optional performer id. The properties pass those ids to GDPRAdmin
 * to read flags or to request a redaction.
 */
using System;
using Company = Fox.ORM.Company;

namespace Fox.ORM.Classes
{
    public class GDPRUser
    {
        private Guid _UserId = Guid.Empty;
        private Guid? _PerformerId = null;

        private GDPRAdmin _BaseAdmin = null;

        public GDPRUser(string connection, Guid UserId, Guid? PerformerId = null)
        {
            _BaseAdmin = new GDPRAdmin(connection);

            _UserId = UserId;
            _PerformerId = PerformerId;
        }

        /// <summary>
        /// Each get asks GDPRAdmin again rather than reading a value stored here, and assigning
        /// false is ignored.
        /// </summary>
        public bool Redacted
        {
            get { return _BaseAdmin.GetUserRedactionFlag(_UserId); }
            set
            {
                if (value) // cannot unredact a user
                {
                    _BaseAdmin.ManualUserRedaction(_UserId, _PerformerId);
                }
            }
        }

        public bool DataController { get { return _BaseAdmin.GetDataControllerFlagById(_UserId); } }
    }
}
