/*
 * Same numbers as VisitPermitStatus, but without its Void, Active, Pending, InPlace and Queued
 * aliases.
 */
namespace Fox.ORM
{
		public enum VisitCompanyUserPermitStatus
		{
		Cancelled=0,
		Created=1,
		Submitted=10,
    RequiresAuthorisation =11,
		Started=20,
		Authorised=21,
		Issued=31,
		HandedBack=41,
		Completed=51,
		Requested = Submitted,
		Approved = Authorised,
		Rejected = 2
	}
}
