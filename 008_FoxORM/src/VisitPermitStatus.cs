/*
 * Same values and aliases as UserPermitStatus. Rejected is 2, between Created 1 and Submitted 10.
 */
namespace Fox.ORM
{
	public enum VisitPermitStatus
	{
		Cancelled=0,
		Created=1,
		Submitted=10,
		RequiresAuthorisation=11,
		Started=20,
		Authorised=21,
		Issued=31,
		HandedBack=41,
		Completed=51,
		Void = Cancelled,
		Active = Authorised,
		Pending = Completed,
		Requested = Submitted,
		Approved = Authorised,
		Rejected = 2,
		InPlace = Authorised,
		Queued = Submitted
	}
}
