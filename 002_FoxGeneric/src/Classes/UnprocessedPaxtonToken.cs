/*
 * Pairs a user with a card string and an optional expiry date, and fixes a FailureTimeout deadline
 * when it is constructed.
 */
using System;
using Fox.ORM;

namespace FoxGeneric.Classes
{
    public class UnprocessedPaxtonToken
    {
        public User User { get; set; }
        public string Card { get; set; }
        public DateTime? ExpiryDate { get; set; }

        public DateTime FailureTimeout;

        public UnprocessedPaxtonToken(User User, string Card, DateTime? ExpiryDate, int FailureTimeOutMinutes)
        {
            this.User = User;
            this.Card = Card;
            this.ExpiryDate = ExpiryDate;

            // The deadline uses local time; a zero minute count makes it the moment of
            // construction.
            FailureTimeout = DateTime.Now.AddMinutes(FailureTimeOutMinutes);
        }
    }
}
