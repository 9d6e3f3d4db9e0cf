/*
 * Audit actions on user permits, numbered 1 to 3 from creation.
 */
namespace Fox.ORM
{
    public enum UserPermitAuditActions
    {
        Created = 1,
        Edited = 2,
        Deleted = 3
    }
}
