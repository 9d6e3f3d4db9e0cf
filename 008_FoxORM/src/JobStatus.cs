/*
 * Job statuses. Cancelled is 0, so an uninitialised value reads as Cancelled.
 */
using System.Transactions;
using System.Data.Entity;

namespace Fox.ORM
{
    public enum JobStatus { Cancelled = 0, Created = 1 }
}
