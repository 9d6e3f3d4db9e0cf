namespace Fox.ORM
{
    public enum CustomFieldFieldAccess { Public = 0, Private = 1, AllInclHidden = 2, Everyone = Public, Restricted = Private, Visitor = 3 }
    public enum CustomFieldFunctionalArea { User = CustomFieldFieldType.Users, Visitor = CustomFieldFieldType.UserAndVisitors }
    /// <summary>
    /// Check-in and check-out each have a field type and an event type; treat them as separate
    /// values.
    /// </summary>
    public enum CustomFieldFieldType
    {
        Users = 1, UserAndVisitors = 2,
        Companies = 3,
        Locations = 4,
        Visits = 5,
        VisitVisitors = 6,
        IssuableItems = 7,
        CheckIn = 8, CheckOut = 9,
        CheckInEvent = 10, CheckOutEvent = 11,
        User = Users,
        UserAndUserAndNVisitEvents = UserAndVisitors,
        Company = Companies,
        Location = Locations,
        Visit = Visits,
        VisitUser = VisitVisitors,
        ACaS = 12,
        VisitEventPreProcessAction = 13,
        VisitEventAcceptAction = 14,
        VisitEventRejectAction = 15,
        VisitEventConfirmAction = 16
    }
}
