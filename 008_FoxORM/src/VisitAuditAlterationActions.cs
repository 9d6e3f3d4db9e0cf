/*
 * Records whether a visit was created, edited or deleted, as 1 to 3.
 */
namespace Fox.ORM
{
    public enum VisitAuditAlterationActions
    {
        Created = 1,
        Edited = 2,
        Deleted = 3
    }
}
