using System;


namespace Fox.ORM.Classes
{
    /// <summary>
    /// class for GPDR Permit
    /// </summary>
    public class GDPRPermit
    {
        // the permit guid
        Guid _PermitId = Guid.Empty;

        // the admin page
        GDPRAdmin _BaseAdmin = null;

        /// <summary>
        /// default constructor
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="PermitId"></param>
        public GDPRPermit(String connection, Guid PermitId)
        {
            _BaseAdmin = new GDPRAdmin(connection);
            _PermitId = PermitId;
        }

        /// <summary>
        /// gets / sets the privacy level
        /// </summary>
        public GDPRPrivacyLevelEnum PrivacyLevel
        {
            get
            {
                // A read failure comes back as Unspecified.
                return _BaseAdmin.GetPermitPrivacyLevelById(_PermitId);
            }
            set
            {
                // A failed write is not reported.
                _BaseAdmin.SetPermitPrivacyLevelById(_PermitId, value);
            }
        }
         /// <summary>
        /// gets / sets the rule id
        /// </summary>
        public Int32? RuleId
        {
            get
            {
                return _BaseAdmin.GetPermitRuleId(_PermitId);
            }
            set
            {
                // Null is passed to the stored procedure, and the result of the write is ignored.
                _BaseAdmin.SetPermitRuleId(_PermitId, value);
            }
        }
    }
}
