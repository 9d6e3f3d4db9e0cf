/*
 * Status codes for issued items, with Cancelled at 0, and the screens an item can be issued from.
 */
using System.Data.Entity;

namespace Fox.ORM
{
    public enum IssueIssuableItemStatus { Cancelled = 0, Completed = 1, Reserved = 2, Issued = 3, New = 4, NewIssued = 5 }
    public enum IssueItemUsing { Prebooking = 1, User = 2, EditVisit = 3, Company = 4 }

}
