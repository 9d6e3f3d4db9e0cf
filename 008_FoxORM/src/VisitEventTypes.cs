/*
 * CheckedOut takes 0, so a default value of this type reads as checked out.
 */
namespace Fox.ORM
{
	public enum VisitEventTypes
	{
		CheckedOut=0,
		CheckedIn=1,
		Cancelled=2,
		Pending=3,
		FailedOnCheckIn=4
	}
}
