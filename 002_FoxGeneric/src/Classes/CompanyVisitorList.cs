/*
 * Plain holders that pair ORM entities for visitor and permit handling. CompaniesVisitors holds a
 * visit user or a visit company, with flags that report which one is set. VisitorPermit ties a
 * user, company and permit version to its own generated id.
 */
using System;
using System.Collections.Generic;

namespace FoxGeneric.Classes
{
    public class CompaniesVisitors
    {
        public Fox.ORM.VisitUser Visitor { get; set; }
        public Fox.ORM.VisitCompany Company { get; set; }

        /// <summary>
        /// IsVisitor and IsCompany each check only their own reference, so both are true when both
        /// are set and both are false when neither is.
        /// </summary>
        public bool IsVisitor
        {
            get
            {
                return Visitor != null;
            }
        }

        public bool IsCompany
        {
            get
            {
                return Company != null;
            }
        }
    }

    public class VisitorPermit
    {
        /// <summary>
        /// The id is created once per instance, and with no setter it stays fixed for the object's
        /// lifetime.
        /// </summary>
        private Guid _VisitorPermitId = Guid.NewGuid();

        public Guid VisitorPermitId
        {
            get{ return _VisitorPermitId; }
        }

        public Fox.ORM.User User { get; set; }
        public Fox.ORM.Company Company { get; set; }
        public Fox.ORM.PermitVersion PermitVersion { get; set; }

    }

    public class CompanyPermitList
    {
        public Fox.ORM.Company Company;
        public List<Fox.ORM.PermitVersion> PermitVersion;
    }

}
