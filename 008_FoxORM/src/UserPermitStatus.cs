/*
 * Permit lifecycle runs from Cancelled 0 to Completed 51. The later names are aliases, so Pending
 * equals 51 and Approved, Active and InPlace equal 21.
 */
namespace Fox.ORM
{
	public enum UserPermitStatus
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
