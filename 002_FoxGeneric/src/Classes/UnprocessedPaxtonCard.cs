/*
 * Bundles a user, an issuable item issue and an optional expiry date with an Issue flag and a
 * FailureTimeout deadline, which each constructor fixes at the local time of construction plus the
 * given minutes.
 */
using System;
using Fox.ORM;

namespace FoxGeneric.Classes
{
    public class UnprocessedPaxtonCard
    {
        public User User { get; set; }
        public IssuableItemIssue IssuableItemIssue { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public bool Issue { get; set; }

        public DateTime FailureTimeout;

        public UnprocessedPaxtonCard(User User, IssuableItemIssue IssuableItemIssue, DateTime? ExpiryDate, int FailureTimeOutMinutes)
        {
            this.User = User;
            this.IssuableItemIssue = IssuableItemIssue;
            this.ExpiryDate = ExpiryDate;
            Issue = true;

            // For example, 30 minutes at 10:00 gives a FailureTimeout of 10:30 local time.
            FailureTimeout = DateTime.Now.AddMinutes(FailureTimeOutMinutes);
        }
        /// <summary>
        /// Builds the non-issue case: Issue is false and ExpiryDate stays null.
        /// </summary>
        public UnprocessedPaxtonCard(User User, IssuableItemIssue IssuableItemIssue, int FailureTimeOutMinutes)
        {
            this.User = User;
            this.IssuableItemIssue = IssuableItemIssue;
            Issue = false;

            FailureTimeout = DateTime.Now.AddMinutes(FailureTimeOutMinutes);
        }
    }
}
