/*
 * Audit directions for issuable items, numbered from 1, so 0 matches none.
 */
using System.Data.Entity;

namespace Fox.ORM
{
    public enum IssuableItemAuditDirections { Issued = 1, Received = 2, Lost = 3, Found = 4 }

}
