using System;

namespace FoxGeneric.Classes
{
    public enum PaxtonConnectionResult
    {
        Successful,
        Unsuccessful,
        Error,
        FailedOnConnection,
        FailedOnAuthenticationUsername,
        FailedOnAuthenticationPassword
    }

    /// <summary>
    /// What happens on the Paxton server to a user who leaves SkyVisitor.
    /// </summary>
    public enum PaxtonUserOption
    {
        RetainUser,
        Retain_Deprecated,
        ClearPin,
        ClearPinDeleteUser,
        DeleteUser,
        DeleteCard
    }

    /// <summary>
    /// A Net2 user matched to a SkyVisitor user.
    /// </summary>
    public interface IMatchedPaxtonUserDetails
    {
        int? PaxtonId { get; set; }
        string FullName { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string Department { get; set; }
        string EmailAddress { get; set; }
        Guid? UserId { get; set; }
        string CardNumber { get; set; }
        DateTime? ExpiryDate { get; set; }
        string AccessLevel { get; set; }
    }

    public enum BookingAction
    {
        None,
        ContinueFromDatabase
    }
}
