/*
 * Models one visit time slot as a start, an optional end, an optional recurrence every N days and
 * a status, and expands it into concrete start/end pairs. Constructors build it blank, from a
 * start time and a visit type's default length, or by copying a VisitUserDate. The date-only
 * properties change the calendar day but keep the time of day. VisitList is rebuilt on every read.
 */
using Fox.ORM;
using System;
using System.Collections.Generic;

namespace FoxGeneric.Classes
{
	public class DefaultDate
	{
		public DefaultDate()
		{
			this.DateGroup = Guid.NewGuid();
			Status = VisitUserDateStatus.Scheduled;
			Updated = true;
		}
		public DefaultDate(DateTime ExpectedTime, VisitType VisitType)
		{
			this.DateGroup = Guid.NewGuid();
			Status = VisitUserDateStatus.Scheduled;
			Updated = true;
			this.ExpectedTime = ExpectedTime;
			// The end defaults to 23:59 on the start day and stays there when VisitType is null.
			this.EndTime = new DateTime(ExpectedTime.Year, ExpectedTime.Month, ExpectedTime.Day, 23, 59, 00);

			if (VisitType != null)
			{
				if (VisitType.DefaultLength > 0)
				{
					EndTime = ExpectedTime.AddMinutes(VisitType.DefaultLength);
				}
				else
				{
					// For a length of zero or less, this is the next midnight moved back by that
					// many minutes. A start at 10:00 with a length of -60 gives 23:00 on the same
					// day, and it is used only if it falls after the start.
					DateTime EndOfDay = ExpectedTime.Date.AddDays(1).AddMinutes(VisitType.DefaultLength);
					if (ExpectedTime < EndOfDay)
						EndTime = EndOfDay;

				}
			}
		}
		public DefaultDate(VisitUserDate VisitUserDate)
		{
			// If there is no group value, DateGroup keeps its default, and Updated stays false.
			if (VisitUserDate.DateGroup.HasValue)
				this.DateGroup = VisitUserDate.DateGroup.Value;
			this.ExpectedTime = VisitUserDate.ExpectedTime;
			this.EndTime = VisitUserDate.EndTime;
			this.RecurrenceDayFrequency = VisitUserDate.RecurrenceDayFrequency;
			this.RecurrenceEndDate = VisitUserDate.RecurrenceEndDate;
			this.Status = (VisitUserDateStatus)VisitUserDate.Status;
		}
		public Guid DateGroup { get; set; }
		public DateTime ExpectedTime { get; set; }
		public DateTime? EndTime { get; set; }
		public int? RecurrenceDayFrequency { get; set; }
		public DateTime? RecurrenceEndDate { get; set; }
		public VisitUserDateStatus Status { get; set; }
		public bool Updated { get; set; }

		public DateTime ExpectedDate {
			get
			{
				return ExpectedTime.Date;
			}
			set
			{
				// The new DateTime keeps the hour, minute and second but drops milliseconds.
				ExpectedTime = new DateTime(value.Year, value.Month, value.Day, ExpectedTime.Hour, ExpectedTime.Minute, ExpectedTime.Second);
			}
		}
		
		public DateTime? EndDate
		{
			get
			{
				if (EndTime.HasValue)
					return EndTime.Value.Date;
				else
					return null;
			}
			set
			{
				// Update time if possible
				if (value.HasValue && EndTime.HasValue)
				{
					EndTime = new DateTime(value.Value.Year, value.Value.Month, value.Value.Day, EndTime.Value.Hour, EndTime.Value.Minute, EndTime.Value.Second);
				}
				else if (value.HasValue)
					EndTime = new DateTime(value.Value.Year, value.Value.Month, value.Value.Day);
				else
					EndTime = null;
			}
		}

		public List<Tuple<DateTime, DateTime>> VisitList
		{
			get
			{
				List<Tuple<DateTime, DateTime>> _returnValues = new List<Tuple<DateTime, DateTime>>();
				// With no end time, the list is empty.
				if (EndTime != null)
				{
					// Recurrence needs both an end date and a positive frequency. Otherwise the
					// result is a single pair.
					if (RecurrenceEndDate != null && RecurrenceDayFrequency != null && RecurrenceDayFrequency > 0)
					{
						DateTime currentDate = ExpectedTime;

						DateTime exitStartDate = RecurrenceEndDate.Value.Date;
						DateTime lastEndDate = EndTime.Value;
						// For example, a RecurrenceEndDate of 5 Mar and an EndTime of 12:30 give 5
						// Mar 12:30.
						DateTime exitEndDate = exitStartDate.Date.AddHours(lastEndDate.Hour).AddMinutes(lastEndDate.Minute).AddSeconds(lastEndDate.Second);

						// A start of 1 Mar 09:00 repeating every 2 days yields 1, 3 and 5 Mar.
						while (currentDate < exitEndDate)
						{
							DateTime currentEndDate = currentDate.Date;
							// Each occurrence ends on its own start day at the end's clock time.
							currentEndDate = currentEndDate.Date.AddHours(exitEndDate.Hour).AddMinutes(exitEndDate.Minute).AddSeconds(exitEndDate.Second);

							_returnValues.Add(Tuple.Create(currentDate, currentEndDate));
							currentDate = currentDate.AddDays(RecurrenceDayFrequency.Value);
						}
					}
					else
					{
						_returnValues.Add(Tuple.Create(ExpectedTime, EndTime.Value));
					}
				}

				return _returnValues;
			}
		}
	}
}
