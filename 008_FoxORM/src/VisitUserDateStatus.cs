/*
 * Scheduled, Repeating, Accepted and Deleted are aliases of the first three values.
 * VisitStatus.Arrived takes its value 2 from Recurring.
 */
using System;

namespace Fox.ORM
{
	public enum VisitUserDateStatus
	{
		Cancelled=0,
		Single=1,
		Recurring=2,
		Scheduled = Single,
		Repeating = Recurring,
		Accepted = Single,
		Deleted = Cancelled
	}
}
