namespace Fox.ORM
{
  /// <summary>
  /// Zero means cancelled, and each value from 1 to 6 records where the visit was created.
  /// </summary>
  public enum VisitStatus
  {
		Cancelled=0,

		Visit=1,
		BookerPrebooking=2,
		BookerWalkin=3,
		WebsitePrebooking=4,
		TouchWalkin=5,
		ExternalPrebooking=6,
		// Status of a visit user date.
		Booked = 1,
		Arrived = VisitUserDateStatus.Recurring,
		Approved = 8,
		Authorised = 9
    }
}
