/*
 * Holds the details of one Paxton user as plain settable properties; text fields start as empty
 * strings, while PaxtonId, UserId and ExpiryDate start as null, so an unset value can be told
 * apart from a real one.
 */
using System;

namespace FoxGeneric.Classes
{
    public class MatchedPaxtonUserDetails : IMatchedPaxtonUserDetails
    {
        public int? PaxtonId { get; set; } = null;
        public string FullName { get; set; } = "";
        public string FirstName { get; set; } = "";
        public string LastName { get; set; } = "";
        public string Department { get; set; } = "";
        public string EmailAddress { get; set; } = "";
        public Guid? UserId { get; set; } = null;
        public string CardNumber { get; set; } = "";
        public DateTime? ExpiryDate { get; set; } = null;
        public string AccessLevel { get; set; } = "";
    }
}
