/*
 * Pairs a user with a PIN string and an optional expiry date, and fixes a FailureTimeout deadline
 * when it is constructed.
 */
using System;
using Fox.ORM;

namespace FoxGeneric.Classes
{
    public class UnprocessedPaxtonPIN
    {
        public User User { get; set; }
        public string PIN { get; set; }
        public DateTime? ExpiryDate { get; set; }

        public DateTime FailureTimeout;

        public UnprocessedPaxtonPIN(User User, string PIN, DateTime? ExpiryDate, int FailureTimeOutMinutes)
        {
            this.User = User;
            this.PIN = PIN;
            this.ExpiryDate = ExpiryDate;

            // The deadline uses local time; a negative minute count places it in the past.
            FailureTimeout = DateTime.Now.AddMinutes(FailureTimeOutMinutes);
        }
    }
}
