using System;
using System.Collections.Generic;
using System.Linq;


namespace Fox.ORM.Classes
{
    /// <summary>
    /// class for GPDR Visit Type
    /// </summary>
    public class GDPRVisitType
    {
        // the visit user type guid
        Guid _VisitUserTypeId = Guid.Empty;

        // the admin page
        GDPRAdmin _BaseAdmin = null;

        /// <summary>
        /// default constructor
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="VisitUserTypeId"></param>
        public GDPRVisitType(String connection, Guid VisitUserTypeId)
        {
            // Each instance gets its own admin object, and every property access opens a new
            // database context.
            _BaseAdmin = new GDPRAdmin(connection);
            _VisitUserTypeId = VisitUserTypeId;

            // This second assignment replaces the admin object created above with an identical
            // one.
            _BaseAdmin = new GDPRAdmin(connection);
        }

        /// <summary>
        /// get the visit user rule details options (these are EXISTING in DB)
        /// </summary>
        /// <param name="ErrorMessage"></param>
        /// <returns></returns>
        public List<GDPRVisitTypeDetail> GetVisitUserRuleDetails(ref String ErrorMessage)
        {
            // The error message, if any, is passed back to the caller through the ref argument.
            List<RuleDetails> rdlist = _BaseAdmin.GetRuleDetails(ref ErrorMessage);

            List<GDPRVisitTypeDetail> rtn = new List<GDPRVisitTypeDetail>();

            if (rdlist != null)
            {
                foreach (RuleDetails rd in rdlist)
                    rtn.Add(new GDPRVisitTypeDetail { RuleId = rd.RuleId, Description = rd.Description });
            }

            // The result is ordered by rule id.
            List<GDPRVisitTypeDetail> orderlist = rtn.OrderBy(o => o.RuleId).ToList();

            return orderlist;
        }

         /// <summary>
        /// gets / sets the rule id
        /// </summary>
        public Int32? RuleId
        {
            get
            {
                // Every read goes to the database; nothing is cached.
                return _BaseAdmin.GetVisitTypeRuleId(_VisitUserTypeId);
            }
            set
            {
                // A failed write is silently ignored, and setting null passes null to the stored
                // procedure.
                _BaseAdmin.SetVisitTypeRuleId(_VisitUserTypeId, value);
            }
        }
    }
}
