/*
 * Audit actions on visitor records: 1 to 7 for visitors and visits, and 11 and 21 to 28 for
 * permits.
 */
using System.Data.Entity;

namespace Fox.ORM
{
    public enum VisitorRecordActions { VisitorCreated = 1, VisitorEdited = 2, VisitorDeleted = 3, VisitCreated = 5, VisitEdited = 6, VisitDeleted = 7,
        PermitApplied = 11, PermitCreated = 21, PermitSubmitted = 22, PermitCancelled = 23, PermitAuthorised = 24, PermitIssued = 25, PermitRejected = 26, PermitReturned = 27, PermitCompleted = 28
    }
}
