/*
 * Represents one company's attendance on a visit as an Entity Framework entity, with scheduling,
 * warning, authorisation and template logic layered over the mapped columns and relationships.
 * Most computed members walk the VisitCompanyDates child rows and branch on each row's Status as
 * single, recurring or cancelled; this covers the date and time strings, the recurrence accessors,
 * FirstExpectedTime, LastEndTime and both cancel methods. GetDateWarnings and GetDocumentWarnings
 * combine location hierarchy lookups, custom field or required document rules and the company's
 * stored values into one plain-text warning string. UpdateStatus, AuthoriseApproved and
 * AuthoriseRejected move Status between prebook, check-in and their authorisation states. Scalar
 * setters report changes through the entity base class, and navigation properties read and write
 * through the relationship manager.
 */
using System;
using System.Linq;
using System.Text;
using System.Reflection;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Data.Objects.DataClasses;

using FenraFen;

using System.Collections.Generic;
using System.Data.Objects;
namespace Fox.ORM
{
    [EdmEntityType(NamespaceName = "FoxModel", Name = "VisitCompany")]
    [Serializable()]
    [DataContract(IsReference = true)]
    public class VisitCompany : EntityObject, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Wraps the same list that GetVisitVisibleFields fills. Setting it to null makes the next
        /// GetVisitVisibleFields call query again. Setting a list makes that call return the list
        /// without querying.
        /// </summary>
        public List<VisitUserField> CachedVisibleFields
        {
            get
            {
                return _CachedVisibleFields;
            }
            set
            {
                _CachedVisibleFields = value;
            }
        }

        #region Fields

        /// <summary>
        /// The property wrapping this field carries no EdmScalarProperty attribute, so the list
        /// lives only in memory on this instance.
        /// </summary>
        private List<VisitUserField> _CachedVisibleFields;

        /// <summary>
        /// Each backing field below is assigned only in its property's setter, between the
        /// ReportPropertyChanging and ReportPropertyChanged calls.
        /// </summary>
        private System.Guid _VisitCompanyId;
        private System.Guid _CompanyId;
        private System.Guid _VisitId;
        private Nullable<System.Guid> _VisitUserTypeId;
        private Nullable<int> _ExpectedQuantity;
        private Nullable<int> _CheckinStageId;
        private bool _WasPreBookingEmailSent;
        private Nullable<System.Guid> _AuthoriserUserId;
        private Nullable<int> _Status;
        #endregion

        #region Public Fields
        #endregion




        #region Constructors

        /// <summary>
        /// Gives a new instance a random key and starting values: one expected visitor, pre-booking
        /// email not sent, and check-in stage id 0. These go through the property setters, so each
        /// assignment also raises the change notifications. CreateVisitCompany later overwrites the
        /// key.
        /// </summary>
        public VisitCompany()
        {
            this.VisitCompanyId = Guid.NewGuid();
            this.ExpectedQuantity = 1;
            this.WasPreBookingEmailSent = false;
            this.CheckinStageId = 0;
        }
        #endregion


        #region Public Properties
        /// <summary>
        /// ErrorMessage, DocumentWarning and PermitWarning start empty and are not mapped columns.
        /// Nothing in this class assigns them except their own setters.
        /// </summary>
        string _errorMessage = string.Empty;
        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                _errorMessage = value;
            }
        }

        string _documentWarning = string.Empty;
        public string DocumentWarning
        {
            get
            {
                return _documentWarning;
            }
            set
            {
                _documentWarning = value;
            }
        }

        string _permitWarning = string.Empty;
        public string PermitWarning
        {
            get
            {
                return _permitWarning;
            }
            set
            {
                _permitWarning = value;
            }
        }

        /// <summary>
        /// Builds a warning string from the private custom field types that apply to this company's
        /// visitor type and to the given locations expanded through the hierarchy. Two passes run
        /// over those field types: the query with 6 tests the stored date against the first
        /// expected day, and the query with 7 tests it against the last end day. Each failing field
        /// appends one sentence, and an empty result means no warnings.
        /// </summary>
        public string GetDateWarnings(IEnumerable<Location> Locations, BriroTo db)
        {
            string retStr = string.Empty;

            // Expands the given locations against the full list from db using
            // HierarchicalDirection.AncestorDescendent, then keeps only the ids. Those ids scope
            // both custom field type lookups.
            List<int> relevantLocationIds = Location.FullLocationListFromTopLevel(Location.All(db), Locations,
                                        LocationTypes.Location, HierarchicalDirection.AncestorDescendent)
                                    .Select(l => l.LocationId).ToList();

            //custom date
            List<CustomFieldType> customfieldsDate = CustomFieldType.GetReleventCustomFieldTypes(relevantLocationIds, 6, VisitUserTypeId, CustomFieldFieldAccess.Private, db).ToList();
            // First pass. A field produces the warning when it has no stored value or when its
            // stored date is later than the day of FirstExpectedTime.
            foreach (CustomFieldType customFieldType in customfieldsDate)
            {
                try
                {
                    CustomField cf = null;
                    // Only field types with FieldType 3 look up a value on the company. For every
                    // other FieldType, cf stays null, which the check below treats as missing and
                    // reports.
                    switch (customFieldType.FieldType)
                    {
                        case 3:
                            // Company is dereferenced here without a null check. With no company,
                            // the exception lands in the catch and the field is reported as an
                            // invalid date.
                            cf = Company.CustomFields.Where(cfs => cfs.CustomFieldTypeId == customFieldType.CustomFieldTypeId).FirstOrDefault();
                            break;
                    }

                    // Example: FirstExpectedTime on day 10 at 09:00 becomes day 10 at 00:00. A
                    // stored value of day 12 gives 00:00 on day 10 < day 12, so the sentence is
                    // added. A stored value of day 10 adds nothing.
                    if (cf == null || FirstExpectedTime.Date < Convert.ToDateTime(cf.DataValue))
                    {
                        retStr += customFieldType.DataCaption + " date is before visit. ";
                    }
                }
                catch
                {
                    // Any exception is reported as an invalid date for that field, and the loop
                    // moves on. This includes Convert.ToDateTime failing on a value that does not
                    // parse as a date.
                    retStr += customFieldType.DataCaption + " invalid date. ";
                }
            }


            //custom expiry
            List<CustomFieldType> customfieldsExpiry = CustomFieldType.GetReleventCustomFieldTypes(relevantLocationIds, 7, VisitUserTypeId, CustomFieldFieldAccess.Private, db).ToList();
            // Second pass. A field produces the expiry warning when it has no stored value or when
            // its stored date falls before the day of LastEndTime.
            foreach (CustomFieldType customFieldType in customfieldsExpiry)
            {
                try
                {
                    CustomField cf = null;
                    switch (customFieldType.FieldType)
                    {
                        case 3:
                            // Unlike the first pass, a missing company leaves cf null here, so the
                            // field is reported as expiring rather than as an invalid date.
                            if (Company != null)
                            {
                                cf = Company.CustomFields.Where(cfs => cfs.CustomFieldTypeId == customFieldType.CustomFieldTypeId).FirstOrDefault();
                            }
                            break;
                    }

                    // Example: LastEndTime on day 20 at 17:00 becomes day 20 at 00:00. A stored
                    // day 19 warns; a stored day 20 does not. When LastEndTime is
                    // DateTime.MaxValue (an open recurrence), its day exceeds any ordinary stored
                    // date, so each such field warns.
                    if (cf == null || LastEndTime.Date > Convert.ToDateTime(cf.DataValue))
                    {
                        retStr += customFieldType.DataCaption + " expires before end of visit. ";
                    }
                }
                catch (Exception)
                {
                    retStr += customFieldType.DataCaption + " invalid date. ";
                }
            }

            return retStr;
        }

        /// <summary>
        /// Checks each company document type required at the locations against the company's
        /// documents for every non-cancelled date, and returns the combined sentences. The
        /// VisitUserTypeId parameter shadows the property of the same name. The lookup therefore
        /// uses the caller's value, not this entity's.
        /// </summary>
        public string GetDocumentWarnings(IEnumerable<Location> Locations, Guid? VisitTypeId, Guid? VisitUserTypeId, BriroTo db)
        {
            string retStr = string.Empty;

            // Holds document type ids already handled, so a type required through several location
            // rules is checked only once.
            List<Guid> actions = new List<Guid>();
            IEnumerable<int> relevantLocationIds = Location.FullLocationListFromTopLevel(Location.All(db), Locations,
                                        LocationTypes.Location, HierarchicalDirection.AncestorDescendent)
                                    .Select(l => l.LocationId);

            // Rules are filtered by DocumentTypeTypes.Company, the given visit and visitor types,
            // and the expanded location ids. Here relevantLocationIds is a deferred LINQ sequence,
            // not a materialised list.
            List<LocationRequiredDocumentType> locationRequiredDocumentTypes = LocationRequiredDocumentType.GetRequiredDocumentTypes(relevantLocationIds, (DocumentTypeTypes.Company), VisitTypeId, VisitUserTypeId, db).ToList();
            foreach (LocationRequiredDocumentType lrdt in locationRequiredDocumentTypes)
            {
                if (!actions.Contains(lrdt.DocumentTypeId))
                {
                    // Each non-cancelled date is checked on its own. A document that fails for
                    // several dates can therefore add one sentence per failing date.
                    foreach (VisitCompanyDate visitCompanyDate in VisitCompanyDates.Where(vcd => vcd.Status != (int)VisitCompanyDateStatus.Cancelled))
                    {
                        // Asks the company for its document of this type, passing the date's
                        // ExpectedDate and end. The cast throws if EndTimeOrRecurrance is null,
                        // and no catch in this method stops that exception from reaching the
                        // caller.
                        CompanyDocument cd = Company.GetDocumentType(lrdt.DocumentTypeId, visitCompanyDate.ExpectedDate, (DateTime)visitCompanyDate.EndTimeOrRecurrance, db);
                        if (cd != null)
                        {
                            // A document created after the date starts is not yet valid for it.
                            // Example: created on day 5 for a date starting on day 1 gives
                            // "<description> is not valid until 05/…", formatted dd/MM/yyyy.
                            if (cd.Document.CreatedDate.HasValue && cd.Document.CreatedDate.Value > visitCompanyDate.ExpectedDate)
                            {
                                retStr += String.Format("{0} is not valid until {1:dd/MM/yyyy}. ", lrdt.DocumentType.Description, cd.Document.CreatedDate);
                            }
                            // Expiry is compared with the day of the end. A document expiring at
                            // midnight on that same day passes; one expiring the day before adds
                            // the expiry sentence.
                            if (cd.Document.ExpiryDate.HasValue && cd.Document.ExpiryDate.Value < visitCompanyDate.EndTimeOrRecurrance.Value.Date)
                            {
                                retStr += String.Format("{0} expires {1:dd/MM/yyyy}. ", lrdt.DocumentType.Description, cd.Document.ExpiryDate);
                            }
                        }
                        else
                        {
                            // With no matching document, the sentence depends on the rule's flags,
                            // tested in this order: IsMandatory first, then check-in together with
                            // prebooking, then prebooking alone, then check-in alone. A rule with
                            // none of these flags adds nothing.
                            if (lrdt.IsMandatory)
                                retStr = retStr + lrdt.DocumentType.Description + " required. ";
                            else if (lrdt.IsMandatoryCheckIn && lrdt.IsMandatoryPrebooking == true)
                                retStr = retStr + lrdt.DocumentType.Description + " required before prebooking and check-in. ";
                            else if (lrdt.IsMandatoryPrebooking == true)
                                retStr = retStr + lrdt.DocumentType.Description + " required before prebooking. ";
                            else if (lrdt.IsMandatoryCheckIn)
                                retStr = retStr + lrdt.DocumentType.Description + " required before check-in. ";

                            // Stops checking further dates for this document type after the first
                            // date with no document. A missing document is therefore reported
                            // once, not once per date.
                            break;
                        }
                    }
                    // The type is marked handled whether or not a warning was produced, so later
                    // rules for the same document type are skipped.
                    actions.Add(lrdt.DocumentTypeId);

                }
            }


            return retStr;
        }

        /// <summary>
        /// Joins the dates of single and recurring entries with ", " in collection order, adding a
        /// recurrence phrase after recurring ones. Cancelled entries and any other status are left
        /// out. Example: a single entry followed by a recurring one with frequency 3 and an end
        /// date gives "d1, d2 recurring every 3 days until e".
        /// </summary>
        private string GetExpectedDateString(bool UseVerboseDateString = false)
        {
            List<VisitCompanyDate> visitUserDates = VisitCompanyDates.Select(vcd => vcd).ToList();

            StringBuilder retStr = new StringBuilder();
            foreach (VisitCompanyDate vcd in visitUserDates)
            {
                // The verbose flag replaces the short form with the verbose form of the same
                // expected date.
                string lastDate = vcd.ExpectedTime.ToNiceDateString();
                if (UseVerboseDateString)
                    lastDate = vcd.ExpectedTime.ToVerboseDateString();

                if (UseVerboseDateString)
                    lastDate = vcd.ExpectedTime.ToVerboseDateString();

                // Checking retStr for emptiness decides whether a separator is needed. The first
                // entry kept gets no leading comma, wherever it sits in the collection.
                if (vcd.Status == (int)VisitCompanyDateStatus.Single)
                    if (retStr.ToString() == String.Empty)
                        retStr.Append(lastDate);
                    else
                        retStr.Append(", " + lastDate);
                if (vcd.Status == (int)VisitCompanyDateStatus.Recurring)
                {
                    if (retStr.ToString() == String.Empty)
                        retStr.Append(lastDate);
                    else
                        retStr.Append(", " + lastDate);

                    // A frequency of 1 reads "every day"; greater values read "every N days". A
                    // null, zero or negative frequency adds no phrase. In that case the end date
                    // is not printed either, because it is appended only inside this branch.
                    if (vcd.RecurrenceDayFrequency != null && vcd.RecurrenceDayFrequency > 0)
                    {
                        if (vcd.RecurrenceDayFrequency > 1)
                            retStr.Append(" recurring every " + vcd.RecurrenceDayFrequency + " days");
                        else
                            retStr.Append(" recurring every day");

                        if (vcd.RecurrenceEndDate.HasValue)
                        {
                            string endDate = vcd.RecurrenceEndDate.Value.ToNiceDateString();
                            if (UseVerboseDateString)
                                endDate = vcd.RecurrenceEndDate.Value.ToVerboseDateString();
                            retStr.Append(" until " + endDate);
                        }
                    }
                }
            }

            return retStr.ToString();
        }

        /// <summary>
        /// Follows the same walk and joining rules as GetExpectedDateString, but each entry shows
        /// its time of day. Recurring entries still append the frequency phrase, and their end date
        /// is formatted as a date, not a time.
        /// </summary>
        private string GetExpectedTimeString(bool UseVerboseDateString = false)
        {
            List<VisitCompanyDate> visitUserDates = VisitCompanyDates.Select(vcd => vcd).ToList();

            StringBuilder retStr = new StringBuilder();
            foreach (VisitCompanyDate vcd in visitUserDates)
            {
                string lastTime = vcd.ExpectedTime.ToNiceTimeString(false);
                if (UseVerboseDateString)
                    lastTime = vcd.ExpectedTime.ToVerboseTimeString(false);

                if (vcd.Status == (int)VisitCompanyDateStatus.Single)
                    if (retStr.ToString() == String.Empty)
                        retStr.Append(lastTime);
                    else
                        retStr.Append(", " + lastTime);
                if (vcd.Status == (int)VisitCompanyDateStatus.Recurring)
                {
                    if (retStr.ToString() == String.Empty)
                        retStr.Append(lastTime);
                    else
                        retStr.Append(", " + lastTime);

                    if (vcd.RecurrenceDayFrequency != null && vcd.RecurrenceDayFrequency > 0)
                    {
                        if (vcd.RecurrenceDayFrequency > 1)
                            retStr.Append(" recurring every " + vcd.RecurrenceDayFrequency + " days");
                        else
                            retStr.Append(" recurring every day");

                        if (vcd.RecurrenceEndDate.HasValue)
                        {
                            string endDate = vcd.RecurrenceEndDate.Value.ToNiceDateString();
                            if (UseVerboseDateString)
                                endDate = vcd.RecurrenceEndDate.Value.ToVerboseDateString();
                            retStr.Append(" until " + endDate);
                        }
                    }
                }
            }

            return retStr.ToString();
        }

        /// <summary>
        /// Shows the full date and time of every entry, cancelled ones included. Entries are first
        /// ordered by their Status number, so they come out grouped by status rather than in
        /// collection order.
        /// </summary>
        private string GetExpectedDateTimeString(bool UseVerboseDateString = false)
        {
            List<VisitCompanyDate> visitUserDates = VisitCompanyDates.OrderBy(vcd => vcd.Status).ToList();

            StringBuilder retStr = new StringBuilder();
            foreach (VisitCompanyDate vcd in visitUserDates)
            {
                string lastTime = vcd.ExpectedTime.ToNiceString();
                if (UseVerboseDateString)
                    lastTime = vcd.ExpectedTime.ToVerboseString();

                // Cancelled entries are listed here with a " (Cancelled)" suffix. The date-only
                // and time-only strings drop them instead.
                if (vcd.Status == (int)VisitCompanyDateStatus.Cancelled)
                    if (retStr.ToString() == String.Empty)
                        retStr.Append(lastTime + " (Cancelled)");
                    else
                        retStr.Append(", " + lastTime + " (Cancelled)");

                if (vcd.Status == (int)VisitCompanyDateStatus.Single)
                    if (retStr.ToString() == String.Empty)
                        retStr.Append(lastTime);
                    else
                        retStr.Append(", " + lastTime);
                if (vcd.Status == (int)VisitCompanyDateStatus.Recurring)
                {
                    if (retStr.ToString() == String.Empty)
                        retStr.Append(lastTime);
                    else
                        retStr.Append(", " + lastTime);

                    if (vcd.RecurrenceDayFrequency != null && vcd.RecurrenceDayFrequency > 0)
                    {
                        if (vcd.RecurrenceDayFrequency > 1)
                            retStr.Append(" recurring every " + vcd.RecurrenceDayFrequency + " days");
                        else
                            retStr.Append(" recurring every day");

                        if (vcd.RecurrenceEndDate.HasValue)
                        {
                            string endDate = vcd.RecurrenceEndDate.Value.ToNiceDateString();
                            if (UseVerboseDateString)
                                endDate = vcd.RecurrenceEndDate.Value.ToVerboseDateString();
                            retStr.Append(" until " + endDate);
                        }
                    }
                }
            }

            return retStr.ToString();
        }



        /// <summary>
        /// These read-only wrappers rebuild their string on every access. ParseTemplate uses the
        /// three verbose ones.
        /// </summary>
        public string ExpectedDateString { get { return GetExpectedDateString(); } }
        public string VerboseExpectedDateString { get { return GetExpectedDateString(true); } }
        public string ExpectedTimeString { get { return GetExpectedTimeString(); } }
        public string VerboseExpectedTimeString { get { return GetExpectedTimeString(true); } }
        public string ExpectedDateTimeString { get { return GetExpectedDateTimeString(); } }
        public string VerboseExpectedDateTimeString { get { return GetExpectedDateTimeString(true); } }




        /// <summary>
        /// Returns the frequency as text, or "0" when there is no recurring entry or its frequency
        /// is null.
        /// </summary>
        public string RecurrenceDayFrequencyString { get { return RecurrenceDayFrequency.HasValue ? RecurrenceDayFrequency.Value.ToString() : "0"; } }
        /// <summary>
        /// Reads the frequency of the first recurring entry, or null when none exists.
        /// </summary>
        public int? RecurrenceDayFrequency
        {
            get
            {
                VisitCompanyDate vud = VisitCompanyDates.Where(vud2 => vud2.Status == (int)VisitCompanyDateStatus.Recurring).FirstOrDefault();

                if (vud != null)
                    return vud.RecurrenceDayFrequency;
                else
                    return null;
            }
            // Writes to the first recurring entry, or failing that to the latest single entry by
            // ExpectedTime. It also sets that entry's status. With neither kind of entry, the
            // value is dropped.
            set
            {
                VisitCompanyDate vud = VisitCompanyDates.Where(vud2 => vud2.Status == (int)VisitCompanyDateStatus.Recurring).FirstOrDefault();

                // Falling back to the latest single entry means setting a frequency can turn a
                // one-off date into a recurring one.
                if (vud == null)//no recurrence so last user date
                    vud = VisitCompanyDates.Where(vud2 => vud2.Status == (int)VisitCompanyDateStatus.Single).OrderByDescending(vud2 => vud2.ExpectedTime).FirstOrDefault();

                if (vud != null)
                {
                    vud.RecurrenceDayFrequency = value;

                    // Example: setting 7 stores 7 and marks the entry Recurring. Setting 0 or null
                    // stores that value and turns the entry back into Single, which removes it
                    // from the recurring lookups above.
                    if (value.HasValue && value != 0)
                        vud.Status = (int)VisitCompanyDateStatus.Recurring;
                    else
                        vud.Status = (int)VisitCompanyDateStatus.Single;
                }
            }
        }



        /// <summary>
        /// Reads the end date of the first recurring entry, or null when none exists.
        /// </summary>
        public DateTime? RecurrenceEndDate
        {
            get
            {
                VisitCompanyDate vud = VisitCompanyDates.Where(vud2 => vud2.Status == (int)VisitCompanyDateStatus.Recurring).FirstOrDefault();

                if (vud != null)
                    return vud.RecurrenceEndDate;
                else
                    return null;
            }
            // Picks the target entry the same way as the frequency setter, but always marks it
            // Recurring, even for a null value or a missing frequency. The date strings then show
            // the entry with no recurrence phrase until a positive frequency is set.
            set
            {
                VisitCompanyDate vud = VisitCompanyDates.Where(vud2 => vud2.Status == (int)VisitCompanyDateStatus.Recurring).FirstOrDefault();

                if (vud == null)//no recurrence so last user date
                    vud = VisitCompanyDates.Where(vud2 => vud2.Status == (int)VisitCompanyDateStatus.Single).OrderByDescending(vud2 => vud2.ExpectedTime).FirstOrDefault();

                if (vud != null)
                {
                    vud.RecurrenceEndDate = value;
                    vud.Status = (int)VisitCompanyDateStatus.Recurring;
                }
            }
        }

        /// <summary>
        /// True only when a recurring entry exists with a frequency that is neither null nor zero.
        /// An end date is not required, since both later branches return true.
        /// </summary>
        public bool HasValidRecurrenceSchedule
        {
            get
            {
                VisitCompanyDate vud = VisitCompanyDates.Where(vud2 => vud2.Status == (int)VisitCompanyDateStatus.Recurring).FirstOrDefault();

                if (vud == null || vud.RecurrenceDayFrequency == null || vud.RecurrenceDayFrequency == 0)
                    return false;
                else if (vud.RecurrenceEndDate == null && vud.RecurrenceDayFrequency != null && vud.RecurrenceDayFrequency != 0)
                    return true;
                else
                    return true;
            }
        }

        /// <summary>
        /// Earliest ExpectedTime across all entries, cancelled ones included. With no entries,
        /// FirstOrDefault yields DateTime.MinValue, which the first pass of GetDateWarnings then
        /// compares against.
        /// </summary>
        public DateTime FirstExpectedTime
        {
            get
            {
                return VisitCompanyDates.OrderBy(vcd => vcd.ExpectedTime).Select(vcd => vcd.ExpectedTime).FirstOrDefault();
            }
        }

        /// <summary>
        /// Latest ExpectedTime across all entries, cancelled ones included, or DateTime.MinValue
        /// when there are none.
        /// </summary>
        public DateTime LastExpectedTime
        {
            get
            {
                return VisitCompanyDates.OrderByDescending(vcd => vcd.ExpectedTime).Select(vcd => vcd.ExpectedTime).FirstOrDefault();
            }
        }

        /// <summary>
        /// Gives the latest moment the visit can run to. If the first recurring entry has no end
        /// date, the visit is open-ended and the result is DateTime.MaxValue. Otherwise the result
        /// is the later of that recurrence end (with the entry's end time of day added) and the
        /// latest EndTime of any entry. Without a recurring entry, it is the latest EndTime, or
        /// MaxValue if none is set.
        /// </summary>
        public DateTime LastEndTime
        {
            get
            {
                // Ordering a nullable value descending puts nulls last. FirstOrDefault therefore
                // returns the largest EndTime that is set, or null when every entry lacks one or
                // there are no entries.
                DateTime? lastEndDate = VisitCompanyDates.OrderByDescending(vud => vud.EndTime).Select(vud => vud.EndTime).FirstOrDefault();
                VisitCompanyDate vcd = VisitCompanyDates.Where(vud => vud.Status == (int)VisitCompanyDateStatus.Recurring).FirstOrDefault();

                if (vcd != null)
                {
                    if (vcd.RecurrenceEndDate.HasValue)
                    {
                        if (!lastEndDate.HasValue || lastEndDate.Value < vcd.RecurrenceEndDate)
                        {
                            // Example: latest EndTime on day 10 at 17:00, a midnight recurrence
                            // end on day 20, and a recurring EndTime of 16:30 give day 20 at
                            // 16:30. A null EndTime adds 0 hours and 0 minutes.
                            return ((DateTime)vcd.RecurrenceEndDate).AddHours(vcd.EndTime.GetValueOrDefault().Hour).AddMinutes(vcd.EndTime.GetValueOrDefault().Minute);
                        }
                        else
                        {
                            return lastEndDate.Value;
                        }
                    }
                    else
                    {
                        return DateTime.MaxValue;
                    }
                }
                else
                {
                    return lastEndDate.HasValue ? lastEndDate.Value : DateTime.MaxValue;
                }
            }
        }

        /// <summary>
        /// Cancels this company's attendance on one day. Single entries whose ExpectedDate day
        /// equals CancelDate become Cancelled; CancelDate must be a midnight value to match. When
        /// CancelRecurrence is true, every entry that is not Single has its recurrence ended the
        /// day before CancelDate. Returns false if anything throws; changes made before the
        /// exception remain on the entities.
        /// </summary>
        public bool CancelVisit(BriroTo db, Guid performerId, DateTime CancelDate, bool CancelRecurrence = false, bool SaveChanges = false)
        {
            try
            {
                // Iterates a copied list instead of the live collection, so the entries modified
                // and saved inside the loop form a fixed set.
                foreach (VisitCompanyDate vcd in VisitCompanyDates.ToList())
                {
                    if (vcd.Status == (int)VisitCompanyDateStatus.Single)
                    {
                        if (vcd.ExpectedDate.Date == CancelDate)
                            vcd.Status = (int)VisitCompanyDateStatus.Cancelled;
                    }
                    else
                    {
                        if (CancelRecurrence)
                        {
                            // Counts who still shares this entry's DateGroup on the same visit
                            // after CancelDate. That is non-host user dates plus company dates
                            // whose recurrence has no end or ends after CancelDate; this entry
                            // counts too when its queried recurrence qualifies.
                            int companyUsersCnt = db.VisitUserDates.Where(vud => vud.DateGroup == vcd.DateGroup && vud.VisitUser.VisitId == vcd.VisitCompany.VisitId && !vud.VisitUser.IsHost && (vud.RecurrenceEndDate == null || vud.RecurrenceEndDate > CancelDate)).Count();
                            int otherCompanyCnt = db.VisitCompanyDates.Where(vcd2 => vcd2.DateGroup == vcd.DateGroup && vcd2.VisitCompany.VisitId == vcd.VisitCompany.VisitId && (vcd2.RecurrenceEndDate == null || vcd2.RecurrenceEndDate > CancelDate)).Count();

                            // A total of 1 or less means no other non-host participant remains in
                            // the group, so the hosts' recurrences there are ended the day before
                            // CancelDate as well. Example: this company alone gives 0 + 1 = 1, so
                            // hosts are ended. A second company gives 2, and the hosts keep
                            // running.
                            if (companyUsersCnt + otherCompanyCnt <= 1)
                            {
                                List<VisitUserDate> hostVudToEnd = db.VisitUserDates.Where(vud => vud.DateGroup == vcd.DateGroup && vud.VisitUser.VisitId == vcd.VisitCompany.VisitId && vud.VisitUser.IsHost && (vud.RecurrenceEndDate == null || vud.RecurrenceEndDate > CancelDate)).ToList();
                                foreach (VisitUserDate vud in hostVudToEnd)
                                {
                                    vud.RecurrenceEndDate = CancelDate.AddDays(-1);
                                }
                            }

                            // Sets the recurrence end to the day before CancelDate, so CancelDate
                            // itself lies after the new end.
                            vcd.RecurrenceEndDate = CancelDate.AddDays(-1);
                        }
                    }

                    // With SaveChanges set, changes are saved after each entry rather than once at
                    // the end. An exception on a later entry leaves earlier entries already saved.
                    if (SaveChanges)
                        db.SaveChanges();

                }
                return true;
            }
            catch
            { }

            return false;
        }

        /// <summary>
        /// Applies the same cancellation to one entry chosen by VisitCompanyDateId. A single entry
        /// is cancelled whatever its date; any other entry has its recurrence ended only when
        /// CancelRecurrence is true. Returns false when no entry has that id or anything throws.
        /// SingleOrDefault throws on a duplicate id, which is caught and also gives false.
        /// </summary>
        public bool CancelVisit(BriroTo db, Guid performerId, Guid VisitCompanyDateId, DateTime CancelDate, bool CancelRecurrence = false, bool SaveChanges = false)
        {
            try
            {
                VisitCompanyDate vcd = this.VisitCompanyDates.Where(vud => vud.VisitCompanyDateId == VisitCompanyDateId).SingleOrDefault();
                if (vcd != null)
                {
                    if (vcd.Status == (int)VisitCompanyDateStatus.Single)
                    {
                        vcd.Status = (int)VisitCompanyDateStatus.Cancelled;
                    }
                    else
                    {
                        if (CancelRecurrence)
                        {
                            int companyUsersCnt = db.VisitUserDates.Where(vud => vud.DateGroup == vcd.DateGroup && vud.VisitUser.VisitId == vcd.VisitCompany.VisitId && !vud.VisitUser.IsHost && (vud.RecurrenceEndDate == null || vud.RecurrenceEndDate > CancelDate)).Count();
                            int otherCompanyCnt = db.VisitCompanyDates.Where(vcd2 => vcd2.DateGroup == vcd.DateGroup && vcd2.VisitCompany.VisitId == vcd.VisitCompany.VisitId && (vcd2.RecurrenceEndDate == null || vcd2.RecurrenceEndDate > CancelDate)).Count();

                            if (companyUsersCnt + otherCompanyCnt <= 1)
                            {
                                List<VisitUserDate> hostVudToEnd = db.VisitUserDates.Where(vud => vud.DateGroup == vcd.DateGroup && vud.VisitUser.VisitId == vcd.VisitCompany.VisitId && vud.VisitUser.IsHost && (vud.RecurrenceEndDate == null || vud.RecurrenceEndDate > CancelDate)).ToList();
                                foreach (VisitUserDate vud in hostVudToEnd)
                                {
                                    vud.RecurrenceEndDate = CancelDate.AddDays(-1);
                                }
                            }

                            vcd.RecurrenceEndDate = CancelDate.AddDays(-1);
                        }
                    }

                    if (SaveChanges)
                        db.SaveChanges();

                    return true;
                }
            }
            catch
            { }

            return false;
        }

        /// <summary>
        /// Picks the entry whose ExpectedTime is nearest to the current local time, before or
        /// after, cancelled entries included. A tie keeps the earlier entry because the comparison
        /// is strict. An empty collection returns null.
        /// </summary>
        public VisitCompanyDate ClosestVisitCompanyDate
        {
            get
            {
                DateTime now = DateTime.Now;
                double? timeDiff = null;
                VisitCompanyDate closestVisitCompanyDate = null;
                foreach (VisitCompanyDate vcd in this.VisitCompanyDates)
                {
                    // The first entry is always taken, because timeDiff starts null. Example: at
                    // 12:00, entries at 09:00 and 14:00 give 180 and 120 minutes, so the 14:00
                    // entry wins.
                    if (!timeDiff.HasValue || Math.Abs(now.Subtract(vcd.ExpectedTime).TotalMinutes) < timeDiff)
                    {
                        closestVisitCompanyDate = vcd;
                        timeDiff = Math.Abs(now.Subtract(vcd.ExpectedTime).TotalMinutes);
                    }
                }
                return closestVisitCompanyDate;
            }
        }

        /// <summary>
        /// Resets Status to the given default and clears any earlier authoriser. If the visit's
        /// type or this company's visitor type requires authorisation, it then moves to a pending
        /// state: Prebook maps to DRAPrebook, and every other default maps to DRACheckin.
        /// this.Visit is dereferenced without a null check.
        /// </summary>
        public void UpdateStatus(VisitUserStatus DefaultStatus)
        {
            this.Status = (int)DefaultStatus;
            this.AuthoriserUserId = null;

            if ((this.Visit.VisitType != null && this.Visit.VisitType.RequiresAuthorisation) ||
                (this.VisitUserType != null && this.VisitUserType.RequiresAuthorisation))
            {
                if (DefaultStatus == VisitUserStatus.Prebook)
                    this.Status = (int)VisitUserStatus.DRAPrebook;
                else
                    this.Status = (int)VisitUserStatus.DRACheckin;
            }
        }

        /// <summary>
        /// Works like the overload above but takes the visit type from the caller, so it never
        /// reads this.Visit. A null VisitType leaves only the visitor type to decide.
        /// </summary>
        public void UpdateStatus(VisitType VisitType, VisitUserStatus DefaultStatus)
        {
            this.Status = (int)DefaultStatus;
            this.AuthoriserUserId = null;

            if ((VisitType != null && VisitType.RequiresAuthorisation) ||
                (this.VisitUserType != null && this.VisitUserType.RequiresAuthorisation))
            {
                if (DefaultStatus == VisitUserStatus.Prebook)
                    this.Status = (int)VisitUserStatus.DRAPrebook;
                else
                    this.Status = (int)VisitUserStatus.DRACheckin;
            }
        }

        /// <summary>
        /// Records the authoriser, then moves DRAPrebook or PendingPrebook to Prebook, and
        /// DRACheckin or PendingCheckin to Checkin. Any other status, null included, is left as it
        /// was, but the authoriser is still recorded.
        /// </summary>
        public void AuthoriseApproved(Guid AuthoriserUserID)
        {
            this.AuthoriserUserId = AuthoriserUserID;

            if (this.Status == (int)VisitUserStatus.DRAPrebook || this.Status == (int)VisitUserStatus.PendingPrebook)
                this.Status = (int)VisitUserStatus.Prebook;
            else if (this.Status == (int)VisitUserStatus.DRACheckin || this.Status == (int)VisitUserStatus.PendingCheckin)
                this.Status = (int)VisitUserStatus.Checkin;
        }

        /// <summary>
        /// Records the authoriser, then moves DRAPrebook or Prebook to PendingPrebook, and
        /// DRACheckin or Checkin to PendingCheckin. The pending states and any other status stay
        /// unchanged.
        /// </summary>
        public void AuthoriseRejected(Guid AuthoriserUserID)
        {
            this.AuthoriserUserId = AuthoriserUserID;

            if (this.Status == (int)VisitUserStatus.DRAPrebook || this.Status == (int)VisitUserStatus.Prebook)
                this.Status = (int)VisitUserStatus.PendingPrebook;
            else if (this.Status == (int)VisitUserStatus.DRACheckin || this.Status == (int)VisitUserStatus.Checkin)
                this.Status = (int)VisitUserStatus.PendingCheckin;
        }
        #endregion

        #region Private Properties
        /// <summary>
        /// An in-memory ordering value, default 0, with no mapping attribute on its property.
        /// Nothing in this class reads it.
        /// </summary>
        int _order = 0;
        public int Order
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;
            }
        }
        #endregion



        /// <summary>
        /// Returns the visit user fields that are linked to any of the visit's locations (with
        /// ancestors and descendants), have an id from 201 to 299, and have a name starting
        /// "Visible-". The query runs once and its result is cached on this instance. Any exception
        /// caches an empty list, and later calls return it until CachedVisibleFields is reset to
        /// null.
        /// </summary>
        public List<VisitUserField> GetVisitVisibleFields(BriroTo db)
        {
            try
            {
                if (_CachedVisibleFields == null)
                {
                    IEnumerable<int> LocationIds = Visit.GetLocationIds(db, null, HierarchicalDirection.AncestorDescendent);
                    // Distinct removes fields that match through more than one of the visit's
                    // locations.
                    IQueryable<VisitUserField> retVal = (from vuf in db.VisitUserFields
                                                         where vuf.Locations.Any(l => LocationIds.Contains(l.LocationId))
                                                         where vuf.VisitUserFieldId > 200 && vuf.VisitUserFieldId < 300
                                                         where vuf.Name.StartsWith("Visible-")
                                                         select vuf).Distinct();



                    // ToList executes the query, so the cache is filled from a completed result
                    // or, on failure, by the catch below.
                    _CachedVisibleFields = retVal.ToList();
                }
            }
            catch
            {
                _CachedVisibleFields = new List<VisitUserField>();
            }

            return _CachedVisibleFields;
        }

        /// <summary>
        /// Maps each field named "Visible-X" to this entity's public property X, read by
        /// reflection, and pairs the field's FriendlyName with that value. Fields with no "-",
        /// naming no property, or whose value is not a string (null included) are skipped. Example:
        /// "Visible-VisitUserTypeString" pairs the friendly name with the visitor type description.
        /// </summary>
        public List<KeyValuePair<string, string>> VisibleFieldWithValue(List<VisitUserField> VisibleFields)
        {
            List<KeyValuePair<string, string>> retVal = new List<KeyValuePair<string, string>>();

            foreach (VisitUserField vuf in VisibleFields)
            {
                // Only the second part is used, so "Visible-A-B" looks up a property named A.
                // GetProperty matches the name case-sensitively.
                string[] parts = vuf.Name.Split('-');
                if (parts.Length > 1)
                {
                    PropertyInfo pi = this.GetType().GetProperty(parts[1]);
                    if (pi != null)
                    {
                        object val = pi.GetValue(this, null);
                        if (val is string)
                            retVal.Add(new KeyValuePair<string, string>(vuf.FriendlyName, val.ToString()));
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns an empty string when no visitor type is related.
        /// </summary>
        public string VisitUserTypeString { get { return VisitUserType != null ? VisitUserType.Description : String.Empty; } }
        /// <summary>
        /// Shows "1" when ExpectedQuantity is null, the same value the constructor sets.
        /// </summary>
        public string CompanyExpectedQuantityString { get { return ExpectedQuantity.HasValue ? ExpectedQuantity.ToString() : "1"; } }


        /// <summary>
        /// Joins each entry's own ReservedItemDescriptions with ", " in collection order, cancelled
        /// entries included. The first entry is assigned, not appended.
        /// </summary>
        public string ReservedItemDescriptions
        {
            get
            {
                string retVal = string.Empty;
                foreach (VisitCompanyDate vcd in VisitCompanyDates)
                {
                    if (retVal == string.Empty)
                        retVal = vcd.ReservedItemDescriptions;
                    else
                        retVal += ", " + vcd.ReservedItemDescriptions;
                }
                return retVal;
            }
        }

        /// <summary>
        /// Concatenates every entry's reserved item ids into one new list, keeping duplicates and
        /// collection order. ParseTemplate joins this list with commas.
        /// </summary>
        public List<Guid> ReservedItemIds
        {
            get
            {
                List<Guid> retVal = new List<Guid>();
                foreach (VisitCompanyDate vcd in VisitCompanyDates)
                {
                    retVal = retVal.Concat(vcd.ReservedItemIds).ToList();
                }
                return retVal;
            }
        }

        /// <summary>
        /// Returns this company's permits that are not marked Deleted and whose VisitId equals this
        /// entity's VisitId.
        /// </summary>
        public List<VisitCompanyUserPermit> RelevantVisitCompanyUserPermits
        {
            get
            {
                return VisitCompanyUserPermits.Where(up => up.VisitId == VisitId && up.Status != (int)VisitUserPermitStatus.Deleted).ToList();
            }
        }

        /// <summary>
        /// Replaces each "+VisitCompany.Name+" placeholder in the template with a value from this
        /// entity, one Replace per placeholder, and returns the result; unknown placeholders stay
        /// in the text. Company, email, phone and visitor type go through With/Return chains, with
        /// the quoted text as Return's second argument. A null Template throws on the first
        /// Replace.
        /// </summary>
        public string ParseTemplate(string Template)
        {
            Template = Template.Replace("+VisitCompany.Company+", this.With(vc => vc.Company).Return(c => c.Name, "No Company"));
            Template = Template.Replace("+VisitCompany.MainEmail+", this.With(vc => vc.Company).With(u => u.MainEmail).Return(me => me.EmailAddress, "No Main Email Address"));
            Template = Template.Replace("+VisitCompany.MainPhoneNumber+", this.With(vc => vc.Company).With(u => u.MainPhoneNumber).Return(mpn => mpn.Number, "No Main Phone Number"));
            Template = Template.Replace("+VisitCompany.VisitUserType+", this.With(vc => vc.VisitUserType).Return(vut => vut.Description, "No Visitor Type"));

            // The expected date and time placeholders use the verbose strings, so each builds its
            // text from the full date collection.
            Template = Template.Replace("+VisitCompany.ExpectedDate+", this.Return(vc => vc.VerboseExpectedDateString, "No Expected Date"));
            Template = Template.Replace("+VisitCompany.ExpectedTime+", this.Return(vc => vc.VerboseExpectedTimeString, "No Expected Time"));
            Template = Template.Replace("+VisitCompany.ExpectedDateTime+", this.Return(vc => vc.VerboseExpectedDateTimeString, "No Expected Date Time"));
            // ExpectedQuantity.ToString() on a null nullable int gives an empty string.
            Template = Template.Replace("+VisitCompany.VisitorsExpected+", this.Return(vc => vc.ExpectedQuantity.ToString(), ""));

            Template = Template.Replace("+VisitCompany.VisitId+", this.Return(vc => vc.VisitId.ToString(), "No Visit Id"));
            Template = Template.Replace("+VisitCompany.ReservedItems+", this.Return(vc => vc.ReservedItemDescriptions, "No Reserved Items"));
            // The ids are joined with commas and no spaces. Like every line here, the value is
            // computed even when the placeholder does not occur in the template.
            Template = Template.Replace("+VisitCompany.ReservedItemIds+", string.Join(",", this.ReservedItemIds.Select(s => s.ToString()).ToArray()));

            return Template;
        }

        /// <summary>
        /// Collects the company notes with NoteTypeId 2, each prefixed by a newline. All of them
        /// are shown when ShowCompanyWarnings is set; otherwise only notes whose PerformerUserId is
        /// the logged-in user are shown. Company is read without a null check.
        /// </summary>
        public string GetVisitCompanyWarnings(bool ShowCompanyWarnings, Guid LoggedInUserId)
        {
            bool hiddenCompanyWarning = false;


            StringBuilder html = new StringBuilder();
            foreach (CompanyNote cn in Company.CompanyNotes)
            {
                if (cn.NoteTypeId == 2)
                {
                    if (ShowCompanyWarnings || (cn.PerformerUserId.HasValue && cn.PerformerUserId == LoggedInUserId))
                        html.Append("\n" + cn.Details);
                    else
                        hiddenCompanyWarning = true;
                }
            }

            // If any note was withheld, a permission line is appended after the shown notes.
            // Callers can see from it that the list is incomplete.
            if (hiddenCompanyWarning)
                html.Append("** You do not have permission to view all warnings **\n");

            return html.ToString();
        }

        #region Public Methods
        /// <summary>
        /// Builds an instance from the required values. visitCompanyId overwrites the constructor's
        /// random key, while the constructor's ExpectedQuantity of 1 and CheckinStageId of 0
        /// remain.
        /// </summary>
        public static VisitCompany CreateVisitCompany(global::System.Guid visitCompanyId, global::System.Guid companyId, global::System.Guid visitId, global::System.Boolean wasPreBookingEmailSent)
        {
            VisitCompany visitCompany = new VisitCompany();
            visitCompany.VisitCompanyId = visitCompanyId;
            visitCompany.CompanyId = companyId;
            visitCompany.VisitId = visitId;
            visitCompany.WasPreBookingEmailSent = wasPreBookingEmailSent;
            return visitCompany;
        }
        #endregion



        #region Primitive Properties

        /// <summary>
        /// Entity key. Unlike the other scalar setters, this one reports changes only when the
        /// value differs, so assigning the same key again raises no notifications.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember()]
        public global::System.Guid VisitCompanyId
        {
            get
            {
                return _VisitCompanyId;
            }
            set
            {
                if (_VisitCompanyId != value)
                {
                    ReportPropertyChanging("VisitCompanyId");
                    _VisitCompanyId = StructuralObject.SetValidValue(value, "VisitCompanyId");
                    ReportPropertyChanged("VisitCompanyId");
                }
            }
        }


        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public global::System.Guid CompanyId
        {
            get
            {
                return _CompanyId;
            }
            set
            {
                // This setter and the other non-key setters report changing and changed on every
                // assignment, even when the new value equals the old one.
                ReportPropertyChanging("CompanyId");
                _CompanyId = StructuralObject.SetValidValue(value, "CompanyId");
                ReportPropertyChanged("CompanyId");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public global::System.Guid VisitId
        {
            get
            {
                return _VisitId;
            }
            set
            {
                ReportPropertyChanging("VisitId");
                _VisitId = StructuralObject.SetValidValue(value, "VisitId");
                ReportPropertyChanged("VisitId");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public global::System.Nullable<global::System.Guid> VisitUserTypeId
        {
            get
            {
                return _VisitUserTypeId;
            }
            set
            {
                ReportPropertyChanging("VisitUserTypeId");
                _VisitUserTypeId = StructuralObject.SetValidValue(value, "VisitUserTypeId");
                ReportPropertyChanged("VisitUserTypeId");
            }
        }


        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public global::System.Nullable<int> ExpectedQuantity
        {
            get
            {
                return _ExpectedQuantity;
            }
            set
            {
                ReportPropertyChanging("ExpectedQuantity");
                _ExpectedQuantity = StructuralObject.SetValidValue(value, "ExpectedQuantity");
                ReportPropertyChanged("ExpectedQuantity");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public global::System.Nullable<int> CheckinStageId
        {
            get
            {
                return _CheckinStageId;
            }
            set
            {
                ReportPropertyChanging("CheckinStageId");
                _CheckinStageId = StructuralObject.SetValidValue(value, "CheckinStageId");
                ReportPropertyChanged("CheckinStageId");
            }
        }


        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public global::System.Boolean WasPreBookingEmailSent
        {
            get
            {
                return _WasPreBookingEmailSent;
            }
            set
            {
                ReportPropertyChanging("WasPreBookingEmailSent");
                _WasPreBookingEmailSent = StructuralObject.SetValidValue(value, "WasPreBookingEmailSent");
                ReportPropertyChanged("WasPreBookingEmailSent");
            }
        }
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public global::System.Nullable<global::System.Guid> AuthoriserUserId
        {
            get
            {
                return _AuthoriserUserId;
            }
            set
            {
                ReportPropertyChanging("AuthoriserUserId");
                _AuthoriserUserId = StructuralObject.SetValidValue(value, "AuthoriserUserId");
                ReportPropertyChanged("AuthoriserUserId");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public global::System.Nullable<int> Status
        {
            get
            {
                return _Status;
            }
            set
            {
                ReportPropertyChanging("Status");
                _Status = StructuralObject.SetValidValue(value, "Status");
                ReportPropertyChanged("Status");
            }
        }
        #endregion

        #region Navigation Properties

        /// <summary>
        /// Reads and writes go through the relationship manager by relationship name and role, and
        /// those strings must match the FoxModel mapping. The property is excluded from XML and
        /// SOAP serialization but marked as a DataMember.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_VisitCompany_CheckinStage", "CheckinStage")]
        public CheckinStage CheckinStage
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CheckinStage>("FoxModel.FK_VisitCompany_CheckinStage", "CheckinStage").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CheckinStage>("FoxModel.FK_VisitCompany_CheckinStage", "CheckinStage").Value = value;
            }
        }

        /// <summary>
        /// Gives access to the same relationship as a reference object. A null assignment is
        /// ignored; a non-null one initializes the relationship from the given reference.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<CheckinStage> CheckinStageReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CheckinStage>("FoxModel.FK_VisitCompany_CheckinStage", "CheckinStage");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<CheckinStage>("FoxModel.FK_VisitCompany_CheckinStage", "CheckinStage", value);
                }
            }
        }

        /// <summary>
        /// The expiry pass of GetDateWarnings tests Company for null. Its first pass,
        /// GetDocumentWarnings and GetVisitCompanyWarnings use it directly.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_VisitCompany_Company", "Company")]
        public Company Company
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_VisitCompany_Company", "Company").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_VisitCompany_Company", "Company").Value = value;
            }
        }

        /// <summary>
        /// A null assignment is ignored. A non-null one initializes the company relationship from
        /// the given reference.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<Company> CompanyReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_VisitCompany_Company", "Company");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Company>("FoxModel.FK_VisitCompany_Company", "Company", value);
                }
            }
        }

        /// <summary>
        /// Read by UpdateStatus(VisitUserStatus) and GetVisitVisibleFields. In
        /// GetVisitVisibleFields, a failure while reading it is caught and cached as an empty field
        /// list.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_VisitCompany_Visit", "Visit")]
        public Visit Visit
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Visit>("FoxModel.FK_VisitCompany_Visit", "Visit").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Visit>("FoxModel.FK_VisitCompany_Visit", "Visit").Value = value;
            }
        }

        /// <summary>
        /// A null assignment is ignored. A non-null one initializes the visit relationship from the
        /// given reference.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<Visit> VisitReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Visit>("FoxModel.FK_VisitCompany_Visit", "Visit");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Visit>("FoxModel.FK_VisitCompany_Visit", "Visit", value);
                }
            }
        }

        /// <summary>
        /// The child date entries that nearly every computed member above reads and modifies. A
        /// null assignment is ignored.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_VisitCompanyDate_VisitCompany", "VisitCompanyDate")]
        public EntityCollection<VisitCompanyDate> VisitCompanyDates
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitCompanyDate>("FoxModel.FK_VisitCompanyDate_VisitCompany", "VisitCompanyDate");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitCompanyDate>("FoxModel.FK_VisitCompanyDate_VisitCompany", "VisitCompanyDate", value);
                }
            }
        }

        /// <summary>
        /// The permit collection that RelevantVisitCompanyUserPermits filters. A null assignment is
        /// ignored.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_VisitCompanyUserPermit_VisitCompany", "VisitCompanyUserPermit")]
        public EntityCollection<VisitCompanyUserPermit> VisitCompanyUserPermits
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermit_VisitCompany", "VisitCompanyUserPermit");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermit_VisitCompany", "VisitCompanyUserPermit", value);
                }
            }
        }

        /// <summary>
        /// Consulted by both UpdateStatus overloads for RequiresAuthorisation, and read by
        /// VisitUserTypeString and ParseTemplate.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_VisitCompany_VisitUserType", "VisitUserType")]
        public VisitUserType VisitUserType
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUserType>("FoxModel.FK_VisitCompany_VisitUserType", "VisitUserType").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUserType>("FoxModel.FK_VisitCompany_VisitUserType", "VisitUserType").Value = value;
            }
        }

        /// <summary>
        /// A null assignment is ignored. A non-null one initializes the visitor type relationship
        /// from the given reference.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<VisitUserType> VisitUserTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUserType>("FoxModel.FK_VisitCompany_VisitUserType", "VisitUserType");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitUserType>("FoxModel.FK_VisitCompany_VisitUserType", "VisitUserType", value);
                }
            }
        }

        #endregion
    }
}
