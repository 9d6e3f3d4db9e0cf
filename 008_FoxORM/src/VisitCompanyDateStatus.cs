/*
 * Uses the same three values as VisitUserDateStatus, applied to visit company dates.
 */
using System;

namespace Fox.ORM
{
	public enum VisitCompanyDateStatus
	{
		Cancelled=0,
		Single=1,
		Recurring=2
	}
}
