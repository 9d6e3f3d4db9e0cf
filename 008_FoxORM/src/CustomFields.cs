/*
 * Defines custom field codes: who may access a field, which field types the check-in,
 * suggested-visit and export screens use, and the base CustomFieldFieldType list that the other
 * sets borrow values from so that their numbers match.
 */
namespace Fox.ORM
{
    /// <summary>
    /// Everyone, Restricted and Visitors alias Public, Private and Visitor, so they compare equal
    /// and ToString may return either name.
    /// </summary>
    public enum CustomFieldFieldAccess { Public = 0, Private = 1, AllInclHidden = 2, Everyone = Public, Restricted = Private, Visitor = 3, Visitors = Visitor, Write = 4, Select = 5 }
    /// <summary>The field types (CustomFieldType.FieldType) that the check-in screens offer.</summary>
    public enum CustomFieldTypes { Host = CustomFieldFieldType.Users, Visitor = CustomFieldFieldType.UserAndVisitors, Appointment = CustomFieldFieldType.Visits, Vehicle = 17, HealthQuestion = 18 }
    /// <summary>The field types that the suggested-visit screen groups into user and visit fields.</summary>
    public enum CustomFieldCategories { User = CustomFieldFieldType.Users, Visit = CustomFieldFieldType.Visits, GuestManagementGDPR = 19, Generic = 20, Email = 21 }
    /// <summary>The field types that an export file may take its custom columns from.</summary>
    public static class CustomFieldInputType
    {
        /// <summary>
        /// These are plain int constants, so values cast from CustomFieldFieldType and
        /// CustomFieldTypes can sit beside the new combined codes 22 to 26. For example, Visit_User
        /// is (int)VisitVisitors, which is 6.
        /// </summary>
        public const int User = (int)CustomFieldFieldType.Users, Visit = (int)CustomFieldFieldType.Visits, Visit_User = (int)CustomFieldFieldType.VisitUser,
            Vehicle = (int)CustomFieldTypes.Vehicle, User_Vehicle = 22, Visit_Vehicle = 23, Visit_User_Vehicle = 24, Visit_UserDate = 25, Visit_UserDate_Vehicle = 26;
    }
    /// <summary>
    /// Reuses the field type values, so User is 1 and Visitor is 2.
    /// </summary>
    public enum CustomFieldFunctionalArea { User = CustomFieldFieldType.Users, Visitor = CustomFieldFieldType.UserAndVisitors }
    /// <summary>
    /// The distinct values run from 1 to 16. The singular names only alias the plural ones, so
    /// VisitUser equals VisitVisitors (6).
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
