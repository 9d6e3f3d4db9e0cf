using System;
namespace Fox.ORM
{
    /// <summary>
    /// Visit event types under the names the visit user's events use; the values are VisitEventTypes'.
    /// </summary>
    public static class VisitEventTypeDM
    {
        public enum VisitEventType
        {
            Departed = VisitEventTypes.CheckedOut,
            Arrived = VisitEventTypes.CheckedIn,
            Cancelled = VisitEventTypes.Cancelled,
            Pending = VisitEventTypes.Pending,
            FailedOnCheckin = VisitEventTypes.FailedOnCheckIn
        }
    }

    /// <summary>
    /// A new visit user's status before it is set, and a booked visit user date's status.
    /// </summary>
    public static class VisitUserDM
    {
        public enum Status
        {
            Undefined = 0,
            Booked = VisitStatus.Booked
        }
    }

    /// <summary>
    /// The status of a visit user date: awaiting arrival (a single date), roaming (a recurring
    /// date) or completed.
    /// </summary>
    public enum VUDStatus
    {
        Awaiting_Arrival = VisitUserDateStatus.Single,
        Roaming = VisitUserDateStatus.Recurring,
        Completed = 3
    }

    /// <summary>
    /// The status of a visit company date, as VisitCompanyDateStatus.
    /// </summary>
    public static class DateInproduction
    {
        public enum TheStatus
        {
            New = VisitCompanyDateStatus.Single,
            Recurring = VisitCompanyDateStatus.Recurring
        }
    }

    /// <summary>
    /// Issuable item issue statuses, as IssueIssuableItemStatus; Lost is an issued item that did not come back.
    /// </summary>
    public enum IssuableItemStatus
    {
        Reserved = IssueIssuableItemStatus.Reserved,
        Issued = IssueIssuableItemStatus.Issued
    }

    public enum AuditStatus
    {
        Cancel = IssueIssuableItemStatus.Cancelled,
        Complete = IssueIssuableItemStatus.Completed,
        Reserve = IssueIssuableItemStatus.Reserved,
        Issue = IssueIssuableItemStatus.Issued,
        New = IssueIssuableItemStatus.New,
        Lost = 6
    }

    public partial class IssuableItemIssue
    {
        public enum TheStatus
        {
            Reserved = IssueIssuableItemStatus.Reserved,
            Issued = IssueIssuableItemStatus.Issued
        }
    }
}

namespace Fox.ORM
{
    public partial class VisitAlterationAction
    {
        // The alteration action ids of the visit audit, as VisitAuditAlterationActions.
        public const int Created = (int)VisitAuditAlterationActions.Created;
        public const int Updated = (int)VisitAuditAlterationActions.Edited;
    }

    public partial class IssuableItemIssue
    {
        public enum Statuses
        {
            Requested = IssueIssuableItemStatus.New
        }
    }

    public partial class IssuableItem
    {
        /// <summary>Where an item is issued from: the site's own desk or a central store.</summary>
        public enum IssuePoints
        {
            Local = 0,
            Central = 1
        }
    }

    public partial class VisitUser
    {
        /// <summary>The visit event types that the visitor messages follow.</summary>
        public enum MessageState
        {
            StateCheckOut = VisitEventTypes.CheckedOut,
            StateCheckIn = VisitEventTypes.CheckedIn
        }
    }
}

namespace Fox.ORM
{
    public partial class IssuableItemCategoryType
    {
        /// <summary>The description of the category type of Paxton tokens.</summary>
        public const string PAXTON = "Paxton";
    }
}

namespace Fox.ORM
{
    public partial class CustomField
    {
        /// <summary>The id of the record the field belongs to (GuidId).</summary>
        public Guid? DetailId
        {
            get { return GuidId; }
        }
    }
}
