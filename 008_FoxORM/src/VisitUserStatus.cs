/*
 * Groups visit user states by tens: 1 to 3 are entry kinds, 21 to 25 pending, 31 and 32 rejected,
 * 41 to 45 cancelled or declined, and 50 to 53 later states.
 */
namespace Fox.ORM
{
	public enum VisitUserStatus
	{
		WalkIn=1,
		Prebook=2,
    TouchWalkIn = 3,

		PendingWalkInAuthorisation=21,
        PendingPrebookAuthorisation=22,
        PendingTouch=23,

		RejectedWalkInAuthorisation=31,
		RejectedPrebookAuthorisation=32,

		CancelledWalkIn=41,
		CancelledPrebook=42,
        CancelledTouchWalkIn = 43,
        /// <summary>
        /// Aliases point back to the base values, so Authorised, Checkin and AutoAuthorised all
        /// equal 1. Enum.ToString on such a value may return any of its names.
        /// </summary>
        Authorised = WalkIn,
        Checkin = WalkIn,
        AuthorisationRequired = PendingWalkInAuthorisation,
        PendingCheckin = PendingWalkInAuthorisation,
        PrebookAuthorisationRequired = PendingPrebookAuthorisation,
        PendingPrebook = PendingPrebookAuthorisation,
        Rejected = RejectedWalkInAuthorisation,
        RejectedPrebook = RejectedPrebookAuthorisation,
        DRACheckin = 24,
        DRAPrebook = 25,
		Unauthorised = 50,
		Approved = 51,
		Issued = 52,
		Escorted = 53,
		AutoAuthorised = Authorised,
		CancelledByVisit = 44,
		DeclinedInvite = 45
    }
}
