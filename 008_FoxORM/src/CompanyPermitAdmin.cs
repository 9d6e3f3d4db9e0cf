/*
 * Defines company permit statuses and audit actions. Many status names alias others, so Active,
 * Approved and InPlace all equal Authorised (21).
 */
using System.Data.Entity;

namespace Fox.ORM
{
    public enum CompanyPermitStatus { Cancelled = 0, Created = 1, Submitted = 10, RequiresAuthorisation = 11, Started = 20, Authorised = 21, Issued = 31, HandedBack = 41, Completed = 51, Void = Cancelled, Active = Authorised, Pending = Completed, Requested = Submitted, Approved = Authorised, Rejected = 2, InPlace = Authorised, Queued = Submitted }
    public enum CompanyPermitAuditActions { Created = 1, Edited = 2, Deleted = 3, StatusChange = 4 }
}
