/*
 * An Entity Framework entity recording when one visitor is expected on a visit, as a start time,
 * an optional end, an optional day-based recurrence, a status code and a last check-in time. Its
 * added members turn that schedule into today's times, into (start, end) pairs for each
 * recurrence, into display strings, and into summaries of the reserved and issued items attached
 * to the record. GetVisitList expands the schedule, and AddVisitsToList wraps each pair in a
 * DateTimeRange labelled with the visitor and host names, whose Intersects method tests overlap.
 * GetVisitVisibleFields fills a per-instance cache of field definitions once, and
 * VisibleFieldWithValue reads property values from this entity by reflection for such a list.
 */
namespace Fox.ORM
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using FenraFen;

    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitUserDate")]
    public partial class VisitUserDate : EntityObject, INotifyPropertyChanged
    {
        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VisitUserDateId
        {
            get
            {
                return _VisitUserDateId;
            }
            set
            {
                // Only the key property skips the change sequence when the value is unchanged;
                // every other scalar setter below runs it even when the same value is assigned.
                if (_VisitUserDateId != value)
                {
                    // The order is partial hook, change-tracking "changing" notice, store,
                    // "changed" notice, partial hook, so the hooks and the tracker see the old
                    // value before the store and the new one after it.
                    OnVisitUserDateIdChanging(value);
                    ReportPropertyChanging("VisitUserDateId");
                    _VisitUserDateId = StructuralObject.SetValidValue(value, "VisitUserDateId");
                    ReportPropertyChanged("VisitUserDateId");
                    OnVisitUserDateIdChanged();
                }
            }
        }
        private global::System.Guid _VisitUserDateId;
        /// <summary>
        /// If no other part of this partial class implements these hooks, the calls to them do
        /// nothing; the same holds for every On...Changing and On...Changed pair below.
        /// </summary>
        partial void OnVisitUserDateIdChanging(global::System.Guid value);
        partial void OnVisitUserDateIdChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VisitUserId
        {
            get
            {
                return _VisitUserId;
            }
            set
            {
                OnVisitUserIdChanging(value);
                ReportPropertyChanging("VisitUserId");
                _VisitUserId = StructuralObject.SetValidValue(value, "VisitUserId");
                ReportPropertyChanged("VisitUserId");
                OnVisitUserIdChanged();
            }
        }
        private global::System.Guid _VisitUserId;
        partial void OnVisitUserIdChanging(global::System.Guid value);
        partial void OnVisitUserIdChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime ExpectedTime
        {
            get
            {
                return _ExpectedTime;
            }
            set
            {
                OnExpectedTimeChanging(value);
                ReportPropertyChanging("ExpectedTime");
                _ExpectedTime = StructuralObject.SetValidValue(value, "ExpectedTime");
                ReportPropertyChanged("ExpectedTime");
                OnExpectedTimeChanged();
            }
        }
        private global::System.DateTime _ExpectedTime;
        partial void OnExpectedTimeChanging(global::System.DateTime value);
        partial void OnExpectedTimeChanged();
    
        /// <summary>
        /// Null means no end is set: RelativeEndTime then falls back to 23:45, and GetVisitList
        /// produces no pairs at all.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> EndTime
        {
            get
            {
                return _EndTime;
            }
            set
            {
                OnEndTimeChanging(value);
                ReportPropertyChanging("EndTime");
                _EndTime = StructuralObject.SetValidValue(value, "EndTime");
                ReportPropertyChanged("EndTime");
                OnEndTimeChanged();
            }
        }
        private Nullable<global::System.DateTime> _EndTime;
        partial void OnEndTimeChanging(Nullable<global::System.DateTime> value);
        partial void OnEndTimeChanged();
    
        /// <summary>
        /// Interval between recurrences, in days; null, zero or a negative value means no
        /// recurrence in NextRecurringDate and GetVisitList.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> RecurrenceDayFrequency
        {
            get
            {
                return _RecurrenceDayFrequency;
            }
            set
            {
                OnRecurrenceDayFrequencyChanging(value);
                ReportPropertyChanging("RecurrenceDayFrequency");
                _RecurrenceDayFrequency = StructuralObject.SetValidValue(value, "RecurrenceDayFrequency");
                ReportPropertyChanged("RecurrenceDayFrequency");
                OnRecurrenceDayFrequencyChanged();
            }
        }
        private Nullable<global::System.Int32> _RecurrenceDayFrequency;
        partial void OnRecurrenceDayFrequencyChanging(Nullable<global::System.Int32> value);
        partial void OnRecurrenceDayFrequencyChanged();
    
        /// <summary>
        /// Last date a recurrence may fall on; when null, NextRecurringDate is null,
        /// RecurrenceEndDateString shows "No Expiry" and a Roaming EndTimeOrRecurrance becomes
        /// DateTime.MaxValue.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> RecurrenceEndDate
        {
            get
            {
                return _RecurrenceEndDate;
            }
            set
            {
                OnRecurrenceEndDateChanging(value);
                ReportPropertyChanging("RecurrenceEndDate");
                _RecurrenceEndDate = StructuralObject.SetValidValue(value, "RecurrenceEndDate");
                ReportPropertyChanged("RecurrenceEndDate");
                OnRecurrenceEndDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _RecurrenceEndDate;
        partial void OnRecurrenceEndDateChanging(Nullable<global::System.DateTime> value);
        partial void OnRecurrenceEndDateChanged();
    
        /// <summary>
        /// Holds VUDStatus values as an int; the constructor starts it at Awaiting_Arrival and
        /// EndTimeOrRecurrance switches on it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Status
        {
            get
            {
                return _Status;
            }
            set
            {
                OnStatusChanging(value);
                ReportPropertyChanging("Status");
                _Status = StructuralObject.SetValidValue(value, "Status");
                ReportPropertyChanged("Status");
                OnStatusChanged();
            }
        }
        private global::System.Int32 _Status;
        partial void OnStatusChanging(global::System.Int32 value);
        partial void OnStatusChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<System.Guid> DateGroup
        {
            get
            {
                return _DateGroup;
            }
            set
            {
                OnDateGroupChanging(value);
                ReportPropertyChanging("DateGroup");
                _DateGroup = StructuralObject.SetValidValue(value, "DateGroup");
                ReportPropertyChanged("DateGroup");
                OnDateGroupChanged();
            }
        }
        private Nullable<System.Guid> _DateGroup;
        partial void OnDateGroupChanging(Nullable<System.Guid> value);
        partial void OnDateGroupChanged();

        /// <summary>
        /// Read by HasCheckedInToday; null counts as not checked in.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> LastCheckInTime
        {
            get
            {
                return _LastCheckInTime;
            }
            set
            {
                OnLastCheckInTimeChanging(value);
                ReportPropertyChanging("LastCheckInTime");
                _LastCheckInTime = StructuralObject.SetValidValue(value, "LastCheckInTime");
                ReportPropertyChanged("LastCheckInTime");
                OnLastCheckInTimeChanged();
            }
        }
        private Nullable<System.DateTime> _LastCheckInTime;
        partial void OnLastCheckInTimeChanging(Nullable<System.DateTime> value);
        partial void OnLastCheckInTimeChanged();

        #endregion
    
        #region Custom Members

        /// <summary>
        /// Per-instance cache filled by GetVisitVisibleFields; it carries none of the mapping or
        /// DataMember attributes that the stored properties have.
        /// </summary>
        private List<VisitUserField> _CachedVisibleFields;
        public List<VisitUserField> CachedVisibleFields { get { return _CachedVisibleFields; } set { _CachedVisibleFields = value; } }

        /// <summary>
        /// A new entity gets a fresh key and the Awaiting_Arrival status, both set through the
        /// tracked setters; CreateVisitUserDate then overwrites them.
        /// </summary>
        public VisitUserDate()
        {
            this.VisitUserDateId = Guid.NewGuid();
            this.Status = (int)VUDStatus.Awaiting_Arrival;
        }

        /// <summary>
        /// Builds (FriendlyName, value) pairs for display, using each field's Name to pick a
        /// property of this entity, so the result depends on which names the field list holds.
        /// </summary>
        public List<KeyValuePair<string, string>> VisibleFieldWithValue(List<VisitUserField> VisibleFields)
        {
            var VisibleFieldValues = new List<KeyValuePair<string, string>>();

            foreach (VisitUserField vuf in VisibleFields)
            {
                //Get the VisitUserDate Property Name from the VisitUserField's Visibility Declaration
                string[] VisiblePropertys = vuf.Name.Split('-');
                // Names with no '-' are skipped; with more than one dash only the second segment
                // is used, so "Visible-A-B" looks up property "A".
                if (VisiblePropertys.Length > 1)
                {
                    // GetProperty matches a public property by exact, case-sensitive name; an
                    // unknown name returns null and the field is skipped. Only string values are
                    // added, so "Visible-ExpectedDateString" yields the formatted date, while a
                    // DateTime or Guid property, or a null string, adds nothing.
                    System.Reflection.PropertyInfo prop = this.GetType().GetProperty(VisiblePropertys[1]);
                    if (prop != null)
                    {
                        //Get the @Property Value from the VisitUserDate
                        object o = prop.GetValue(this, null);

                        //If there is a value, and it is a string, add it
                        if (o is string)
                            VisibleFieldValues.Add(new KeyValuePair<string, string>(vuf.FriendlyName, o.ToString()));
                    }
                }
            }

            return VisibleFieldValues;
        }

        /// <summary>
        /// Runs the query only on the first call per instance and then returns the cached list. It
        /// reads VisitUser.Visit, so that relationship must be reachable before the call.
        /// </summary>
        public List<VisitUserField> GetVisitVisibleFields(BriroTo db)
        {
            try
            {
                if (_CachedVisibleFields == null)
                {
                    // Location ids of the visit's locations, searched in both the ancestor and
                    // descendant directions, so fields attached higher or lower in the location
                    // tree also match.
                    var LocationIds = VisitUser.Visit.GetLocationIds(db, null, HierarchicalDirection.AncestorDescendent);

                    // A field qualifies when it is linked to at least one of those locations, has
                    // an id strictly between 300 and 400, and has a name starting with "Visible-",
                    // the prefix VisibleFieldWithValue splits on.
                    var q = from vuf in db.VisitUserFields
                            where (from l in vuf.Locations where LocationIds.Contains(l.LocationId) select l).Any()
                            where vuf.VisitUserFieldId > 300 && vuf.VisitUserFieldId < 400
                            where vuf.Name.StartsWith("Visible-")
                            select vuf;

                    // ToList is where the query runs against the database, so database errors
                    // surface here and reach the catch below.
                    _CachedVisibleFields = q.Distinct().ToList();
                }
            }
            catch
            {
                // Any failure leaves an empty list in the cache, so later calls return empty
                // without retrying the query.
                _CachedVisibleFields = new List<VisitUserField>();
            }

            return _CachedVisibleFields;
        }

        /// <summary>
        /// Today's date with ExpectedTime's hour and minute; seconds and smaller parts are dropped,
        /// so an expected time of 09:15:40 becomes 09:15:00 today.
        /// </summary>
        public DateTime RelativeExpectedTime
        {
            get
            {
                DateTime t = DateTime.Today;
                t = t.AddHours(this.ExpectedTime.Hour);
                return t.AddMinutes(this.ExpectedTime.Minute);
            }
        }

        public DateTime RelativeEndTime
        {
            get
            {
                if(EndTime.HasValue)
                {
                    DateTime EndRelative = RelativeExpectedTime;
                    // Adding the stored duration keeps multi-day spans: expected 22:00 and end
                    // 02:00 the next day give today 22:00 plus 4 hours, which is 02:00 tomorrow.
                    DateTime t = EndRelative.Add(EndTime.Value - ExpectedTime); //Handles 'cross day' visits

                    // The smaller of the shifted end and the stored EndTime moved onto today is
                    // returned, so the result never passes that end.
                    DateTime StoredEndRelative = EndTime.Value.AddDays((DateTime.Today - ExpectedTime.Date).Days);
                    // The two candidates differ only by ExpectedTime's seconds and fraction, which
                    // RelativeExpectedTime drops: expected 09:00:30 and end 17:00:00 give t =
                    // 16:59:30 and the stored end moved onto today = 17:00:00, so 16:59:30 is
                    // returned.
                    return (t < StoredEndRelative) ? t : StoredEndRelative; //Stops end time going past midnight of ExpectedTime, via DateTime truncation.
                }
                else
                {

                    // Unlike the branch above, this stays on ExpectedTime's own date rather than
                    // moving onto today.
                    return ExpectedTime.Date.AddHours(23).AddMinutes(45); //When End Date is null default it to 23:45 of the same day
                }
            }
        }

        /// <summary>
        /// Picks the last moment the schedule covers according to Status; statuses other than the
        /// three handled give null.
        /// </summary>
        public DateTime? EndTimeOrRecurrance
        {
            get
            {
                switch (Status)
                {
                    case (int)VUDStatus.Awaiting_Arrival:
                        return EndTime; //Default value, assumes the event is scheduled
                    case (int)VUDStatus.Roaming://Recurring Dates
                        // With both values set, the recurrence end date gets EndTime's hour and
                        // minute added, so an end date at midnight of day R and an end time of
                        // 17:30 give R at 17:30. Otherwise the recurrence end date is used, or
                        // DateTime.MaxValue when it is null.
                        return (RecurrenceEndDate != null && EndTime != null) ? RecurrenceEndDate.Value.AddHours(EndTime.Value.Hour).AddMinutes(EndTime.Value.Minute) : (RecurrenceEndDate ?? DateTime.MaxValue);

                    case (int)VUDStatus.Completed:
                        // Same combination as Roaming, but when the recurrence end date is missing
                        // this falls back to EndTime, which can itself be null.
                        return (RecurrenceEndDate != null && EndTime != null) ? RecurrenceEndDate.Value.AddHours(EndTime.Value.Hour).AddMinutes(EndTime.Value.Minute) : (RecurrenceEndDate ?? EndTime);

                    default: return null;
                }
            }
        }

        public DateTime ExpectedDate
        {
            get { return ExpectedTime.Date; }
            // Replaces only the date part and keeps ExpectedTime's hour, minute and second;
            // milliseconds are lost and the result has Unspecified kind. Assigning through
            // ExpectedTime keeps change tracking.
            set { ExpectedTime = new DateTime(value.Year, value.Month, value.Day, ExpectedTime.Hour, ExpectedTime.Minute, ExpectedTime.Second); }
        }

        public DateTime? EndDate
        {
            get { return (EndTime.HasValue) ? EndTime.Value.Date : (DateTime?)null; }
            set
            {
                // With an existing EndTime the new date keeps its hour, minute and second; without
                // one the end becomes midnight of the given date; null clears EndTime. The time
                // part of the value is always ignored.
                if(value != null && EndTime != null)
                    EndTime = new DateTime(value.Value.Year, value.Value.Month, value.Value.Day, EndTime.Value.Hour, EndTime.Value.Minute, EndTime.Value.Second);
                else if (value != null)
                    EndTime = new DateTime(value.Value.Year, value.Value.Month, value.Value.Day);
                else
                    EndTime = null;
            }
        }

        public string ExpectedDateTimeString
        {
            get { return DateTimeHelper.ToNiceString(ExpectedTime); }
        }

        public string ExpectedDateString
        {
            get { return DateTimeHelper.ToNiceDateString(ExpectedTime); }
        }

        public string ExpectedTimeString
        {
            get { return DateTimeHelper.ToNiceTimeString(ExpectedTime, false); }
        }

        public string ExpectedPaddedDateTimeString
        {
            // With no culture given, '/' and ':' take the current culture's date and time
            // separators, unlike ExpectedPaddedDateString, which pins the invariant culture and so
            // always uses '/'.
            get { return ExpectedTime.ToString("dd/MM/yyyy HH:mm"); }
        }

        public string ExpectedPaddedDateString
        {
            get { return ExpectedTime.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture); }
        }

        public string EndDateTimeString
        {
            // EndDate has a value exactly when EndTime does, so EndTime.Value is safe to read;
            // with no end every End... string is empty.
            get { return (EndDate.HasValue) ? DateTimeHelper.ToNiceString(EndTime.Value) : string.Empty; }
        }

        public string EndDateString
        {
            get { return (EndDate.HasValue) ? DateTimeHelper.ToNiceDateString(EndTime.Value) : string.Empty; }
        }

        public string EndTimeString
        {
            get { return (EndDate.HasValue) ? DateTimeHelper.ToNiceTimeString(EndTime.Value, false) : string.Empty; }
        }

        public string EndPaddedDateTimeString
        {
            // Same current-culture separator behaviour as ExpectedPaddedDateTimeString.
            get { return (EndDate.HasValue) ? EndTime.Value.ToString("dd/MM/yyyy HH:mm") : string.Empty; }
        }

        public string EndPaddedDateString
        {
            get { return (EndDate.HasValue) ? EndTime.Value.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) : string.Empty; }
        }

        public string RecurrenceDayFrequencyString
        {
            // A null frequency displays as "0", the same text as a frequency of zero.
            get { return (RecurrenceDayFrequency.HasValue) ? RecurrenceDayFrequency.Value.ToString() : "0"; }
        }

        public string RecurrenceEndDateString
        {
            get { return (RecurrenceEndDate.HasValue) ? DateTimeHelper.ToNiceDateString(RecurrenceEndDate.Value) : ("No Expiry"); }
        }

        public string RecurrencePaddedEndDateString
        {
            get { return (RecurrenceEndDate.HasValue) ? RecurrenceEndDate.Value.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) : string.Empty; }
        }

        public DateTime? NextRecurringDate
        {
            get
            {
                // Both the interval and the recurrence end are needed to compute a next date.
                if ((RecurrenceDayFrequency == null) || (RecurrenceEndDate == null))
                    return null;

                //A frequency of none (0) or less has no next date
                if (RecurrenceDayFrequency.Value <= 0)
                    return null;

                //Predict the Current Cycle
                DateTime Today = DateTime.Now.Date;
                // Whole cycles elapsed since the start date, using integer division; a start still
                // in the future gives -1 so that the increment below yields the start date itself.
                int NumCyclesSinceExpectedTime = (Today < ExpectedTime.Date) ? -1 : (Today - ExpectedTime.Date).Days / RecurrenceDayFrequency.Value;

                // Prefix increment moves to the following cycle before multiplying. Start date D
                // and interval 7: today D+10 gives 10/7 = 1, then 2, so D+14; today D+7 also gives
                // D+14, so a cycle falling on today is passed over; today D gives D+7.
                DateTime NextDate = (ExpectedTime.Date.AddDays(++NumCyclesSinceExpectedTime * RecurrenceDayFrequency.Value));

                // NextDate is at midnight, so a cycle on the recurrence end date itself still
                // counts; any later one gives null.
                return (NextDate <= RecurrenceEndDate ? NextDate : (DateTime?)null);

            }
        }

        public string NextRecurringDateString
        {
            get
            {
                if ((RecurrenceDayFrequency == null) || (RecurrenceEndDate == null))
                    return (string.Empty);

                // Null from NextRecurringDate shows "Expired", including when the interval is zero
                // or less.
                return (NextRecurringDate != null) ? DateTimeHelper.ToNiceDateString(NextRecurringDate.Value) : "Expired";
            }
        }

        public bool HasCheckedInToday
        {
            get
            {
                DateTime todayStart = DateTime.Today; //Today at 00:00
                DateTime todayEnd = DateTime.Today.AddDays(1); //Tomorrow at 00:00

                // Lifted comparisons with a null LastCheckInTime are false, so no check-in gives
                // false. The window is local midnight to the next local midnight.
                return LastCheckInTime >= todayStart && LastCheckInTime < todayEnd;
            }
        }

        /// <summary>
        /// Comma-separated descriptions of Reserved issues, in collection order; each entry reads
        /// its IssuableItem.
        /// </summary>
        public string ReservedItemDescriptions
        {
            get
            {
                string s = string.Empty;
                foreach (IssuableItemIssue iii in IssuableItemIssues.Where(iii => iii.Status == (int)IssuableItemStatus.Reserved))
                {
                    // An empty string marks the start, so if an earlier description was itself
                    // empty, the next one is added without a leading separator.
                    if (s == string.Empty)
                        s = iii.IssuableItem.Description;
                    else
                        s = s + ", " + iii.IssuableItem.Description;
                }
                return s;
            }
        }

        public string IssuedItemDescriptions
        {
            get
            {
                string s = string.Empty;
                // Same joining as ReservedItemDescriptions, filtered to Issued entries.
                foreach (IssuableItemIssue iii in IssuableItemIssues.Where(iii => iii.Status == (int)IssuableItemStatus.Issued))
                {
                    if (s == string.Empty)
                        s = iii.IssuableItem.Description;
                    else
                        s = s + ", " + iii.IssuableItem.Description;
                }
                return s;
            }
        }

        public List<Guid> ReservedItemIds
        {
            get
            {
                // These are the ids of the issue records, not of the issuable items themselves.
                return IssuableItemIssues.Where(iii => iii.Status == (int)IssuableItemStatus.Reserved).Select(iii => iii.IssuableItemIssueId).ToList<Guid>();
            }
        }

        public List<Guid> IssuedItemIds
        {
            get
            {
                return IssuableItemIssues.Where(iii => iii.Status == (int)IssuableItemStatus.Issued).Select(iii => iii.IssuableItemIssueId).ToList<Guid>();
            }
        }

        /// <summary>
        /// Appends one entry per occurrence from GetVisitList to the caller's list, labelled with
        /// this visitor's full name and the distinct host names. Every entry added in one call
        /// shares the same host-name list instance, so changing it affects all of them.
        /// </summary>
        public void AddVisitsToList(ref List<Tuple<DateTimeRange, string, List<string>>> outputList, DateTime? dtFilterStart = null, DateTime? dtFilterEnd = null)
        {
            var relativeVisits = GetVisitList(dtFilterStart, dtFilterEnd);
            var hostsFullnames = (from h in VisitUser.Visit.Hosts select h).Select(h => h.User.FullName).Distinct().ToList();

            foreach (var relativeVisit in relativeVisits)
            {
                DateTimeRange range = new DateTimeRange();
                range.Start = relativeVisit.Item1;
                range.End = relativeVisit.Item2;

                outputList.Add(Tuple.Create<DateTimeRange, string, List<string>>(range, this.VisitUser.User.FullName, hostsFullnames));
            }
        }

        /// <summary>
        /// Expands the schedule into (start, end) pairs; the optional filters apply only to the
        /// recurring branch.
        /// </summary>
        public List<Tuple<DateTime, DateTime>> GetVisitList(DateTime? dtFilterStart = null, DateTime? dtFilterEnd = null)
        {
            List<Tuple<DateTime, DateTime>> VisitDateList = new List<Tuple<DateTime, DateTime>>();

            // With no EndTime the result is empty, even for a recurring record.
            if (EndTime != null)
            {
                // A frequency of zero or less would never advance the loop below, so it is handled
                // as a single visit.
                if (RecurrenceEndDate != null && RecurrenceDayFrequency != null && RecurrenceDayFrequency > 0) //Generate a date for each recurrence as long as Recurrence is valid and is not set to none (0)
                {
                    DateTime iDateTime = ExpectedTime;

                    //RecurrenceEndDate (if between given range)
                    DateTime effectiveRecurranceEndDate = RecurrenceEndDate.Value.Date;
                    // The filter end can only bring the cut-off earlier; a filter end later than
                    // the recurrence end is ignored.
                    if(dtFilterEnd.HasValue)
                    {
                        if (dtFilterEnd.Value.Date < RecurrenceEndDate.Value.Date)
                            effectiveRecurranceEndDate = dtFilterEnd.Value.Date;
                    }
                    // Cut-off is the effective end date at EndTime's time of day. Expected D
                    // 09:00, end 17:00, interval 7 and recurrence end D+14 give a cut-off of D+14
                    // 17:00, and so occurrences on D, D+7 and D+14.
                    DateTime effectiveRecurranceEndDate_Time = effectiveRecurranceEndDate.AddHours(EndTime.Value.Hour).AddMinutes(EndTime.Value.Minute).AddSeconds(EndTime.Value.Second);

                    // Stepping always starts at ExpectedTime, so earlier occurrences are walked
                    // and skipped instead of jumping to the filter start; a cut-off before
                    // ExpectedTime gives no pairs.
                    while (iDateTime < effectiveRecurranceEndDate_Time)
                    {
                        if (!dtFilterStart.HasValue || iDateTime.Date >= dtFilterStart.Value.Date)
                        {
                            // Each end is the occurrence's own date at EndTime's hour, minute and
                            // second, which the cut-off shares.
                            DateTime iDateEndTime = iDateTime.Date.AddHours(effectiveRecurranceEndDate_Time.Hour).AddMinutes(effectiveRecurranceEndDate_Time.Minute).AddSeconds(effectiveRecurranceEndDate_Time.Second);
                            VisitDateList.Add(Tuple.Create(iDateTime, iDateEndTime)); //i.e. End Time is the same as day.AddTime(EndTime), truncated at expiry (handles cross day visit)
                        }
                        iDateTime = iDateTime.AddDays(RecurrenceDayFrequency.Value);
                    }
                }
                else //Not a recurrence, so there is only one date to add
                {
                    // A single visit is returned whole; both filters are ignored here.
                    VisitDateList.Add(Tuple.Create(ExpectedTime, EndTime.Value)); //We can assume EndTime has a value from the check at the start of the method
                }
            }

            return VisitDateList;
        }

        public List<Tuple<DateTime, DateTime>> VisitList
        {
            get
            {
                // Unfiltered expansion, equivalent to GetVisitList with no bounds.
                return GetVisitList();
            }
        }

        #endregion

        #region Factory Method
    
        /// <summary>
        /// Create a new VisitUserDate object.
        /// </summary>
        /// <param name="visitUserDateId">Initial value of the VisitUserDateId property.</param>
        /// <param name="visitUserId">Initial value of the VisitUserId property.</param>
        /// <param name="expectedTime">Initial value of the ExpectedTime property.</param>
        /// <param name="status">Initial value of the Status property.</param>
        public static VisitUserDate CreateVisitUserDate(global::System.Guid visitUserDateId, global::System.Guid visitUserId, global::System.DateTime expectedTime, global::System.Int32 status)
        {
            // The constructor's generated key and default status are replaced by the arguments,
            // each through its tracked setter.
            VisitUserDate visitUserDate = new VisitUserDate();
            visitUserDate.VisitUserDateId = visitUserDateId;
            visitUserDate.VisitUserId = visitUserId;
            visitUserDate.ExpectedTime = expectedTime;
            visitUserDate.Status = status;
            return visitUserDate;
        }

        #endregion

        #region Navigation Properties
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUserDate_VisitUser", "VisitUser")]
        public VisitUser VisitUser
        {
            get
            {
                // Reads and writes go through the same relationship and role names as
                // VisitUserReference, so both properties work on one relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUser>("FoxModel.FK_VisitUserDate_VisitUser", "VisitUser").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUser>("FoxModel.FK_VisitUserDate_VisitUser", "VisitUser").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<VisitUser> VisitUserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUser>("FoxModel.FK_VisitUserDate_VisitUser", "VisitUser");
            }
            set
            {
                // Assigning null does nothing; a non-null reference is attached through
                // InitializeRelatedReference rather than replacing the related entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitUser>("FoxModel.FK_VisitUserDate_VisitUser", "VisitUser", value);
                }
            }
        }
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CustomField_VisitUserDate", "CustomField")]
        public EntityCollection<CustomField> CustomFields
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CustomField>("FoxModel.FK_CustomField_VisitUserDate", "CustomField");
            }
            set
            {
                // Null is ignored here as well; the same holds for IssuableItemIssues below.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CustomField>("FoxModel.FK_CustomField_VisitUserDate", "CustomField", value);
                }
            }
        }
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItemIssue_VisitUserDate", "IssuableItemIssue")]
        public EntityCollection<IssuableItemIssue> IssuableItemIssues
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<IssuableItemIssue>("FoxModel.FK_IssuableItemIssue_VisitUserDate", "IssuableItemIssue");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<IssuableItemIssue>("FoxModel.FK_IssuableItemIssue_VisitUserDate", "IssuableItemIssue", value);
                }
            }
        }

        #endregion
    }

    #region Helper

    /// <summary>
    /// Plain start and end pair; AddVisitsToList fills one per visit occurrence.
    /// </summary>
    public class DateTimeRange
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }

        /// <summary>
        /// Convenience overload that wraps the two times and applies the same rules.
        /// </summary>
        public bool Intersects(DateTime testStart, DateTime testEnd)
        {
            DateTimeRange test = new DateTimeRange();
            test.Start = testStart;
            test.End = testEnd;

            return Intersects(test);
        }

        /// <summary>
        /// Overlap test with strict bounds: ranges that only touch, such as 09:00-12:00 and
        /// 12:00-14:00, do not intersect.
        /// </summary>
        public bool Intersects(DateTimeRange test)
        {
            // A reversed range on either side throws instead of returning a result.
            if (this.Start > this.End || test.Start > test.End) // invalid dates
                throw new ArgumentException();

            // This check runs before the equality check, so a zero-length range returns false even
            // when it shares a start with the other.
            if (this.Start == this.End || test.Start == test.End) // empty dates, should be compensated for at db level
                return false;
            else if (this.Start == test.Start || this.End == test.End) // exact same dates, legacy intersection
                return true;
            else
            {
                // Start times are known to differ here. 09:00-12:00 against 11:00-14:00 overlaps
                // (12 lies strictly between 11 and 14); 09:00-17:00 against 10:00-11:00 encloses
                // it.
                if (this.Start < test.Start) // this is leftmost
                {
                    if (this.End > test.Start && this.End < test.End) // overlaps
                        return true;
                    if (this.End > test.End) // encompasses
                        return true;
                }
                else // test is leftmost
                {
                    // Mirror of the case above with the roles swapped, covering a test range that
                    // starts earlier.
                    if (test.End > this.Start && test.End < this.End) // overlaps
                        return true;
                    if (test.End > this.End) // encompasses
                        return true;
                }
            }

            return false; // all conditions exhausted, no intersection
        }
    }
    #endregion
}
