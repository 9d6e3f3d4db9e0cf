using Fox.ORM;

namespace FoxGeneric.Classes
{
    /// <summary>The custom field lists that Paxton fields are kept in.</summary>
    public enum CustomFieldTypeTypes
    {
        Host_Visit = CustomFieldFieldType.UserAndVisitors,
        Visit_Mobile = CustomFieldFieldType.VisitVisitors,
        Host_Visit_Mobile = CustomFieldFieldType.Users
    }

    /// <summary>The custom field lists of a visitor's details.</summary>
    public enum CustomFieldTypeType
    {
        User = CustomFieldFieldType.Users,
        Visitor = CustomFieldFieldType.UserAndVisitors,
        Company = CustomFieldFieldType.Companies
    }

    /// <summary>The data types of the custom fields that carry Paxton values.</summary>
    public enum CustomFieldDataType
    {
        PaxtonToken = 21,
        AccessLevel = ConfigurationDataTypes.Dropdown,
        ExpiryDate = ConfigurationDataTypes.Date,
        ReuseablePaxtonTokenAccess = 104,
        PaxtonCustomFieldDynamic = 105,
        PaxtonCustomFieldStatic = 106
    }

    public enum CustomFieldDataTypes
    {
        TempPassID = 107
    }

    /// <summary>How Net2 users are made from SkyVisitor passes (the PaxtonUser setting).</summary>
    public enum PaxtonUserTypes
    {
        SameAsTempId = 0,
        OnlyPinsSameAsTempId = 1
    }

    public enum PermitStatus
    {
        Authorised = CompanyPermitStatus.Authorised
    }

    public enum VisitNoteType
    {
        Manual = NoteType.Normal,
        Warning = NoteType.Warning
    }

    public enum VisitChangeAction
    {
        Booked = VisitAuditAlterationActions.Created,
        Edited = VisitAuditAlterationActions.Edited
    }

    // The statuses of issuable item issues, under the names each screen gives them; the values
    // are IssueIssuableItemStatus's.
    public enum IssuableItemIssueStatusTypes
    {
        Reserved = IssueIssuableItemStatus.Reserved,
        New = IssueIssuableItemStatus.New,
        PrepareRelease = IssueIssuableItemStatus.NewIssued
    }

    public enum IssuableItemStatusTypes
    {
        AwaitingIssue = IssueIssuableItemStatus.Reserved,
        With = IssueIssuableItemStatus.Issued
    }

    public enum ItemIssueStatus
    {
        Deleted = IssueIssuableItemStatus.Cancelled,
        Reserved = IssueIssuableItemStatus.Reserved,
        Expected = IssueIssuableItemStatus.Issued
    }

    public enum DefaultDateIssuableItemStatus
    {
        Deleted = IssueIssuableItemStatus.Cancelled,
        New = IssueIssuableItemStatus.New,
        Approved = IssueIssuableItemStatus.NewIssued
    }

    public enum VisitUserItemStatus
    {
        Unconfirmed = IssueIssuableItemStatus.Reserved,
        Confirmed = IssueIssuableItemStatus.Issued,
        NewUnconfirmed = IssueIssuableItemStatus.New,
        NewConfirmed = IssueIssuableItemStatus.NewIssued
    }

    public enum IssuableItemAuditDirectionTypes
    {
        CheckOut = IssuableItemAuditDirections.Issued
    }
}
