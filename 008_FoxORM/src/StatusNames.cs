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
