/*
 * Permit settings: where a permit is created, which notifications go out, and the rules for
 * external access, signatures and conflicts.
 */
namespace Fox.ORM
{
    public enum PermitCreation { Prebooking = 10, SkyTouch = 20, Checkin = 30, Checkout = 40, CheckInCompleted = 35, ManualOutsideInduction = 50, Visitor = 60 }

    /// <summary>
    /// Each value is a single bit, so values can be OR-ed together; for example, Created |
    /// Authorised gives 5.
    /// </summary>
    public enum PermitNotifications { Created = 1, Authorisation = 2, Authorised = 4, Expiring = 8, VisitorAuthorised = 1024, VisitorExpiring = 2048 }

    public enum PermitExternalAccess { None = 0, Full = 1, ReadOnly = 9, }

    public enum PermitSignatureType { None = 0, Required = 1, Signature = 2 }

    public enum PermitConflictAction { None = 0, Warning = 1, RequiresAuthorisation = 2, Prevent = 3 }

}
