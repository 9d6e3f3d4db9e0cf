/*
 * Audit actions on visit permits, using the same 1 to 3 numbering as the other audit enums.
 */
namespace Fox.ORM
{
	public enum VisitPermitAuditActions
	{
		Created=1,
		Edited=2,
		Deleted=3
	}
}
