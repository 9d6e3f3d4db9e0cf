using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Fox.ORM {
    
    #region Entities
    
    #region VisitUser
    
    /// <summary>
    /// The underlying entity type for 'VisitUser' entities.
    /// </summary>
    public partial class VisitUser : global::System.Data.Objects.DataClasses.EntityObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        #region ComplexProperty Funcs

        /// <summary>
        /// Property 'ExpectedTimeFullString' attribute.
        /// </summary>
        public string ExpectedTimeFullString
        {
            get
            {
                // The list is built from VisitUserDates on every read, so dates added to a new
                // visit before it is saved are included.
                var VUDDates = VisitUserDates.Select(vud => vud).ToList(); // Cached list not available due to newly created visits.

                StringBuilder sb = new StringBuilder();

                foreach (VisitUserDate vud in VUDDates)
                {
                    // Status 1 is a single travel date, printed as full date-times. Status 2 is
                    // recurring, printed as times only plus the recurrence rule. Any other status
                    // is left out of the string.
                    if (vud.Status == (int)VisitUserDateStatus.Single)
                    {
                        if (sb.ToString() != string.Empty)
                            sb.Append(", ");

                        // Single travel date - Print.
                        sb.Append(FenraFen.DateTimeHelper.ToNiceString(vud.ExpectedTime));
                        sb.Append(" to ");
                        // EndTime is nullable and is cast directly, so a date of either kind with
                        // no end time throws here.
                        sb.Append(FenraFen.DateTimeHelper.ToNiceString((DateTime)vud.EndTime));
                    }
                    if (vud.Status == (int)VisitUserDateStatus.Recurring)
                    {
                        if (sb.ToString() != string.Empty)
                            sb.Append(", ");

                        // Recurring travel date - Print.
                        sb.Append(FenraFen.DateTimeHelper.ToNiceTimeString(vud.ExpectedTime, false));
                        sb.Append(" to ");
                        sb.Append(FenraFen.DateTimeHelper.ToNiceTimeString((DateTime)vud.EndTime, false));
                        // A null or non-positive frequency prints only the time range, with no
                        // recurrence text and no end date.
                        if (vud.RecurrenceDayFrequency != null && vud.RecurrenceDayFrequency > 0)
                        {
                            if (vud.RecurrenceDayFrequency > 1)
                                sb.Append($" recurring every {vud.RecurrenceDayFrequency} days");
                            else
                                sb.Append(" recurring every day");
                            if (vud.RecurrenceEndDate.HasValue)
                            {
                                sb.Append(" until " + FenraFen.DateTimeHelper.ToNiceDateString(vud.RecurrenceEndDate.Value));
                            }
                        }
                    }
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Property 'RecurrenceDayFrequency' attribute.
        /// </summary>
        public string RecurrenceDayFrequencyString => RecurrenceDayFrequency.HasValue ? RecurrenceDayFrequency.Value.ToString() : "0";

        /// <summary>
        /// property 'RecurrenceEndDateString' attribute.
        /// </summary>
        public string RecurrenceEndDateString => RecurrenceEndDate.HasValue ? FenraFen.DateTimeHelper.ToVerboseDateString(RecurrenceEndDate.Value) : "No Expiry";

        /// <summary>
        /// Returned ordered list of visit events in Increasing date order.
        /// </summary>
        public IOrderedEnumerable<VisitEvent> AscendingTimeOrderedVisitEvents => VisitEvents.OrderBy(ve => ve.Time);

        /// <summary>
        /// Returns next date for recurring visits.
        /// </summary>
        public Nullable<System.DateTime> NextRecurringDate
        {
            get
            {
                // A missing RecurrenceExpectedTime or a frequency of zero or less gives null.
                if (RecurrenceDayFrequency == null || RecurrenceEndDate == null || RecurrenceDayFrequency <= 0 || RecurrenceExpectedTime == null)
                {
                    return null;
                }

                int AmtOfDays = 0;

                // Whole periods elapsed since the first occurrence, rounded down by integer
                // division. With a start of the 1st, a frequency of 7 and today the 16th: 15 / 7 =
                // 2 periods.
                AmtOfDays = (DateTime.Now.Date - RecurrenceExpectedTime.Value.Date).Days / RecurrenceDayFrequency.Value;
                if (DateTime.Now.Date < RecurrenceExpectedTime.Value.Date)
                    AmtOfDays = -1;

                // The pre-increment moves one period past the last elapsed one. From the example
                // above this is 1st + 3 * 7 = the 22nd. When today is itself an occurrence day,
                // the result is the following occurrence, not today.
                DateTime dtNewVisit = RecurrenceExpectedTime.Value.Date.AddDays((++AmtOfDays) * (double)RecurrenceDayFrequency.Value);

                // An occurrence that falls exactly on the end date still counts. A later one gives
                // null, which NextRecurringDateString shows as "Expired".
                if (dtNewVisit <= RecurrenceEndDate)
                    return dtNewVisit;
                else
                    return null;
            }
        }

        /// <summary>
        /// Property 'NextRecurrringDateString' attribute.
        /// </summary>
        public string NextRecurringDateString
        {
            get
            {
                // The same two fields are checked as in NextRecurringDate. An empty string means
                // there is no recurrence, and "Expired" means the recurrence has run past its end
                // date.
                if (RecurrenceDayFrequency.HasValue && RecurrenceEndDate.HasValue)
                    return NextRecurringDate != null ? FenraFen.DateTimeHelper.ToNiceDateString((DateTime)NextRecurringDate) : "Expired";
                else
                    return string.Empty;
            }
        }

        public bool IsPassRequired
        {
            get
            {
                // Default values are false. If the data does not exist, this will fail.
                return (VisitUserType != null && VisitUserType.PrintPass && VisitUserPasses.Count == 0);
            }
        }

        public bool IsPhotoRequired
        {
            get
            {
                // Default values are false. If the data does not exist, this will fail.
                return (VisitUserType != null && VisitUserType.UserMustHavePhoto && User.UserPhoto?.Photo == null);
            }
        }

        public bool IsMasterSignatureRequired
        {
            get
            {
                // Default values are false. If the data does not exist, this will fail.
                return (VisitUserType != null && VisitUserType.UserMustHaveSignature && User.Signature == null);
            }
        }

        public bool IsVisitSignatureRequired
        {
            get
            {
                // Default values are false. If the data does not exist, this will fail.
                return (VisitUserType != null && VisitUserType.AlwaysTakeSignature && Signature == null);
            }
        }

        public bool IsVehicleRegRequired
        {
            get
            {
                // Default values are false. If the data does not exist, this will fail.
                return (VisitUserType?.UserMustHaveVehicleReg == true && string.IsNullOrWhiteSpace(VehicleRegistration));
            }
        }
        #endregion

        /// <summary>
        /// Returns number of Normal/Instruction type notes associated with this visitor.
        /// </summary>
        public int NoteNormalCount
        {
            get
            {
                return GetNoteCountByType(NoteType.Normal) + GetNoteCountByType(NoteType.Instruction) + GetNoteCountByType(NoteType.Confidential);
            }
        }

        /// <summary>
        /// Returns number of Warning type notes associated with this visitor.
        /// </summary>
        public int NoteWarningCount
        {
            get
            {
                return GetNoteCountByType(NoteType.Warning);
            }
        }

        private List<UserPermit> CachedRelevantUserPermits()
        {
            List<UserPermit> result = new List<UserPermit>();

            // The first result is kept for the life of this object and is returned for every later
            // call, even if permits or dates change or the day rolls over.
            if (cachedUserPermits != null)
                return cachedUserPermits;

            DateTime dtToday = DateTime.Today;

            // Single dates are kept only if they start today or later, so permits that overlap
            // only past single dates are dropped.
            var singlePermitDates = VisitUserDates.Where(vud => vud.Status == (int)VisitUserDateStatus.Single).Where(vud => vud.ExpectedTime >= dtToday);
            var recurringPermitDates = VisitUserDates.Where(vud => vud.Status == (int)VisitUserDateStatus.Recurring);
            // A permit applies to a single date when the two ranges overlap. A null StartDate or
            // EndDate on the permit leaves that side open.
            var singlePermitQuery = from up in User.UserPermits
                          from vud in singlePermitDates
                          where (up.Status != UserPermit.Entitled)
                          where (up.StartDate == null || up.StartDate <= vud.EndTime) && (up.EndDate == null || up.EndDate >= vud.ExpectedTime)
                          select up;

            // For recurring dates a permit applies only if it is tied to this visit user, whatever
            // its dates are.
            var recurringPermitQuery = from up in User.UserPermits
                                where up.Status != UserPermit.Entitled
                                join vud in recurringPermitDates on up.VisitUserId equals (Guid?)vud.VisitUserId
                                select up;

            // Union removes the duplicates that arise when one permit matches several single
            // dates, or both queries.
            var query = singlePermitQuery.Union(recurringPermitQuery);

            result = query.ToList();

            cachedUserPermits = result;
            return result;
        }

        private List<CompanyPermit> CachedRelevantCompanyPermits()
        {
            List<CompanyPermit> result = new List<CompanyPermit>();

            if (cachedCompanyPermits != null)
                return cachedCompanyPermits;

            // Company permits are not filtered by visit dates at all. Every non-Entitled company
            // permit is relevant.
            result = User.CompanyPermits.Where(cp => cp.Status != UserPermit.Entitled).ToList();

            cachedCompanyPermits = result;
            return result;
        }

        /// <summary>
        /// Returns all user permits that are associated with this visit.
        /// </summary>
        /// <returns>List of permits associated with the visit</returns>
        public List<UserPermit> RelevantUserPermits(DateTime? StartDate = null, DateTime? EndDate = null)
        {
            var result = new List<UserPermit>();

            if (User != null)
            {
                // With no range given, the cached visit-date logic is used, so the StartDate ==
                // null && EndDate == null branch inside the loop below is never reached from here.
                if (StartDate == null && EndDate == null)
                    return CachedRelevantUserPermits();

                // Get all user permits that have PersonPermit.Status != Entitled
                var UserPermits = from up in User.UserPermits
                                    where (up.Status != UserPermit.Entitled)
                                    select up;

                foreach (UserPermit up in UserPermits.Where(x => x.Status != UserPermit.Entitled))
                {
                    if (StartDate == null && EndDate == null)
                    {
                        foreach (VisitUserDate vud in VisitUserDates)
                        {
							// Single travel date.
							if (vud.Status == (int)VisitUserDateStatus.Single)
                            {
                                // Check to see if the UserPermit's dates exist and contain the relevant travel date
                                if ((up.StartDate == null || up.StartDate <= vud.EndTime) && (up.EndDate == null || up.EndDate >= vud.ExpectedTime))
                                {
                                    result.Add(up);
                                    break;
                                }
                            }
                            else if (vud.Status == (int)VisitUserDateStatus.Recurring)
                            {
                                // Recurring travel date - Check to see if the UserPermit is valid for the recurring travel date.
                                if (up.VisitUserId == vud.VisitUserId)
                                    result.Add(up);
                                break;
                            }

                        }
                    }
                    else
                    {
                        // Overlap test between the permit and the requested range, with null
                        // bounds treated as open.
                        if (StartDate == null || up.StartDate == null || up.StartDate <= EndDate)
                        {
                            if (EndDate == null || up.EndDate == null || up.EndDate >= StartDate)
                            {
                                result.Add(up);
                                // Every permit that overlaps the given range is returned.
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns all company permits that are associated with this visit.
        /// </summary>
        /// <returns>List of company permits associated with the visit</returns>
        public List<CompanyPermit> RelevantCompanyPermits(DateTime? StartDate = null, DateTime? EndDate = null)
        {
            var result = new List<CompanyPermit>();

            // Without a company the result is always empty, even though company permits are read
            // from User.
            if (User != null && User.Company != null)
            {
                if (StartDate == null && EndDate == null)
                    return CachedRelevantCompanyPermits();

                // Get all company permits that have Status != Entitled
                var CompanyPermits = from up in User.CompanyPermits
                                     where (up.Status != UserPermit.Entitled)
                                     select up;

                foreach (CompanyPermit up in CompanyPermits.Where(x => x.Status != UserPermit.Entitled))
                {
                    if (StartDate == null && EndDate == null)
                    {
                        foreach (VisitUserDate vud in VisitUserDates)
                        {
                            // Single travel date.
                            if (vud.Status == (int)VisitUserDateStatus.Single)
                            {
                                // Check to see if the CompanyPermit's dates exist and contain the relevant travel date
                                if ((up.StartDate == null || up.StartDate <= vud.EndTime) && (up.EndDate == null || up.EndDate >= vud.ExpectedTime))
                                {
                                    result.Add(up);
                                    break;
                                }
                            }
                            else if (vud.Status == (int)VisitUserDateStatus.Recurring)
                            {
                                // Recurring travel date - Assume the company permit is valid.
                                result.Add(up);
                                break;
                            }

                        }
                    }
                    else
                    {
                        if (StartDate == null || up.StartDate == null || up.StartDate <= EndDate)
                        {
                            if (EndDate == null || up.EndDate == null || up.EndDate >= StartDate)
                            {
                                result.Add(up);
                                // Every company permit that overlaps the given range is returned.
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns number of Require Authorisation User/Visit/Company permits for visit.
        /// </summary>
        public int PermitRequireAuthorisationCount { get {
                int iPermitCount = 0;

                // Counts permits that need authorisation, meaning their permit has a non-zero
                // AuthorisationType or they were asked for, and are not yet authorised. Permits
                // with no PermitVersion are ignored.
                iPermitCount += RelevantUserPermits().Where(p => p.PermitVersion != null).Where(p => p.PermitVersion.Permit.AuthorisationType != 0 || p.Status == UserPermit.AskedForPermit).Where(p => !p.HasRequiredAuthorisation).Count();
                
                
                // Visit permits in Prebook status are left out of all three counts.
                if (Visit != null)
                    iPermitCount += Visit.VisitPermits.Where(p => p.PermitVersion != null).Where(p => p.PermitVersion.Permit.AuthorisationType != 0 || p.Status == VisitPermit.AskedForPermit).Where(p => p.Status != VisitPermit.Prebook).Where(p => !p.HasRequiredAuthorisation).Count();

                iPermitCount += RelevantCompanyPermits().Where(p => p.PermitVersion != null).Where(p => p.PermitVersion.Permit.AuthorisationType != 0 || p.Status == CompanyPermit.AskedForPermit).Where(p => !p.HasRequiredAuthorisation).Count();

                return iPermitCount;
            }
        }

        /// <summary>
        /// Returns number of permits that have been approved.
        /// </summary>
        public int PermitApprovedCount { get {
                int iUserPermitCount = 0;
                int iVisitPermitCount = 0;
                int iCompanyPermitCount = 0;

                // A permit counts as approved once it has its required authorisation, unless it is
                // still in the AskedForPermit state.
                iUserPermitCount += RelevantUserPermits().Where(p => p.PermitVersion != null).Where(p => p.HasRequiredAuthorisation).Where(p => p.Status != UserPermit.AskedForPermit).Count();
                
                if (Visit != null)
                    iVisitPermitCount += Visit.VisitPermits.Where(p => p.PermitVersion != null).Where(p => p.HasRequiredAuthorisation).Where(p => p.Status != VisitPermit.AskedForPermit).Where(p => p.Status != VisitPermit.Prebook).Count();

                iCompanyPermitCount += RelevantCompanyPermits().Where(p => p.PermitVersion != null).Where(p => p.HasRequiredAuthorisation).Where(p => p.Status != VisitPermit.AskedForPermit).Count();

                return iUserPermitCount + iVisitPermitCount + iCompanyPermitCount;
            }
        }

        /// <summary>
        /// Returns number of permits that have been issued.
        /// </summary>
        public int PermitIssuedCount { get
            {
                int iUserPermitCount = 0;
                int iVisitPermitCount = 0;
                int iCompanyPermitCount = 0;


                // User and company permits come from the same relevance filter used by the other
                // counts, so the three totals cover the same set.
                iUserPermitCount += RelevantUserPermits().Where(p => p.IsIssued).Count();

                if (Visit != null)
                    iVisitPermitCount += Visit.VisitPermits.Where(p => p.IsIssued).Where(p => p.Status != VisitPermit.Prebook).Count();

                iCompanyPermitCount += RelevantCompanyPermits().Where(p => p.IsIssued).Count();

                return iUserPermitCount + iVisitPermitCount + iCompanyPermitCount;
            } }

        public string VisitUserTypeString { get => (VisitUserType != null) ? VisitUserType.Description : ""; }

        public string ExpectedVehicleRegString { get => (ExpectedVehicleReg != null) ? ExpectedVehicleReg : ""; }

        /// <summary>
        /// Returns the visit users' authoriser name.
        /// </summary>
        /// <param name="db">db context</param>
        /// <returns>authoriser name. Returns empty string if fails or does not exist.</returns>
        public string AuthoriserName(BriroTo db)
        {
            // This is a database query on each call. A null AuthoriserUserId matches no user and
            // gives an empty string.
            User user = (from u in db.Users where u.UserId == AuthoriserUserId select u).FirstOrDefault();

            if (user != null)
                return user.FullName;

            return "";
        }

        /// <summary>
        /// Method returns a list of recurring DateTimes. 
        /// </summary>
        /// <param name="From">Datetime start of range.</param>
        /// <param name="To">Datetime end of range.</param>
        /// <returns></returns>
        public IEnumerable<DateTime> RecurringBetween(DateTime From, DateTime To)
        {
            // Gets the recurring VisitUserDate
            VisitUserDate recurrence = VisitUserDates.Where(vud => vud.Status == (int)VisitUserDateStatus.Recurring).FirstOrDefault();

            if (recurrence != null && !(recurrence.RecurrenceDayFrequency <= 0))
            {
                // The loop always starts from the first occurrence and steps through the whole
                // series, filtering to From..To. A null RecurrenceEndDate makes the comparison
                // false, so nothing is yielded. A null frequency throws on the cast. Only the
                // first recurring date is used.
                for (DateTime CurrentDate = recurrence.ExpectedTime;
                    CurrentDate <= recurrence.RecurrenceEndDate;
                    CurrentDate = CurrentDate.AddDays((double)recurrence.RecurrenceDayFrequency))
                {
                    if (CurrentDate >= From && CurrentDate <= To)
                        yield return CurrentDate;
                }
            }
        }

        /// <summary>
        /// Updates the status of the Visit User or Visit dependant on the Visit Type.
        /// </summary>
        /// <param name="DefaultStatus"></param>
        public void UpdateStatus(VisitUserStatus DefaultStatus)
        {
            // Resets to the default status and clears any earlier authoriser before the need for
            // authorisation is worked out again.
            Status = (int)DefaultStatus;
            AuthoriserUserId = null;

            // Visit is dereferenced without a null check. The overload that takes a VisitType
            // avoids this.
            if ((Visit.VisitType != null && Visit.VisitType.RequiresAuthorisation) || (VisitUserType != null && VisitUserType.RequiresAuthorisation))
            {

                // When the user has a matching authoriser assigned, the status stays at
                // DefaultStatus and only the authoriser is recorded. The AuthorisationRequired
                // states are used only when no authoriser is found.
                if (IsHost && User.HostAuthoriserUserID != null)
                    AuthoriserUserId = User.HostAuthoriserUserID;
                else if (!IsHost && User.VisitorAuthoriserUserID != null)
                    AuthoriserUserId = User.VisitorAuthoriserUserID;
                else if (DefaultStatus == VisitUserStatus.Prebook)
                    Status = (int)VisitUserStatus.PrebookAuthorisationRequired;
                else
                    Status = (int)VisitUserStatus.AuthorisationRequired;
            }
        }

        /// <summary>
        /// Updates the status of the Visit User or Visit dependant on the Visit Type.
        /// </summary>
        /// <param name="VisitType"></param>
        /// <param name="DefaultStatus"></param>
        public void UpdateStatus(VisitType VisitType, VisitUserStatus DefaultStatus)
        {
            Status = (int)DefaultStatus;
            AuthoriserUserId = null;

            if ((VisitType != null && VisitType.RequiresAuthorisation) || (VisitUserType != null && VisitUserType.RequiresAuthorisation))
            {

                if (IsHost && User.HostAuthoriserUserID != null)
                    AuthoriserUserId = User.HostAuthoriserUserID;
                else if (!IsHost && User.VisitorAuthoriserUserID != null)
                    AuthoriserUserId = User.VisitorAuthoriserUserID;
                else if (DefaultStatus == VisitUserStatus.Prebook)
                    Status = (int)VisitUserStatus.PrebookAuthorisationRequired;
                else
                    Status = (int)VisitUserStatus.AuthorisationRequired;
            }
        }

        public void AuthoriseApproved(Guid AuthoriserUserID)
        {
            AuthoriserUserId = AuthoriserUserID;

            // Approval moves Rejected and RejectedPrebook back to their approved states. Statuses
            // not listed here keep their value, but the authoriser is still recorded.
            if (Status == (int)VisitUserStatus.PrebookAuthorisationRequired || Status == (int)VisitUserStatus.RejectedPrebook)
                Status = (int)VisitUserStatus.Prebook;
            else if (Status == (int)VisitUserStatus.AuthorisationRequired || Status == (int)VisitUserStatus.Rejected)
                Status = (int)VisitUserStatus.Authorised;
        }

        public void AuthoriseRejected(Guid AuthoriserUserID)
        {
            AuthoriserUserId = AuthoriserUserID;

            // Rejection can also revoke an already approved Prebook or Authorised status.
            if (Status == (int)VisitUserStatus.PrebookAuthorisationRequired || Status == (int)VisitUserStatus.Prebook)
                Status = (int)VisitUserStatus.RejectedPrebook;
            else if (Status == (int)VisitUserStatus.AuthorisationRequired || Status == (int)VisitUserStatus.Authorised)
                Status = (int)VisitUserStatus.Rejected;
        }

        /// <summary>
        /// Returns any User/Company/Visit notes of type warning associated with the visitor. 
        /// Note: We can optionally not show other's warnings.
        /// </summary>
        /// <param name="ShowOtherVisitWarnings">Show warnings that other people create.</param>
        /// <param name="ShowOtherUserWarnings">Show warning that other people create.</param>
        /// <param name="LoggedInUserId">User ID of logged in user.</param>
        /// <returns>Warnings of visitor.</returns>
        public string GetVisitorAndUserWarnings(bool ShowOtherVisitWarnings, bool ShowOtherUserWarnings, Guid LoggedInUserId)
        {
            bool bCanView = false;
            StringBuilder visitorWarnings = new StringBuilder();

            // A warning the caller may not see sets bCanView. Despite its name, this flag adds the
            // notice that some warnings are hidden. Company notes are gated by
            // ShowOtherUserWarnings, the same flag as user notes.
            foreach (UserNote un in User.UserNotes)
                if (un.NoteTypeId == NoteType.Warning)
                    if (ShowOtherUserWarnings || (un.PerformerUserId != null && un.PerformerUserId == LoggedInUserId))
                        visitorWarnings.Append("\n" + un.Details);
                    else
                        bCanView = true;

            if (User.Company != null)
                foreach (CompanyNote cn in User.Company.CompanyNotes)
                    if (cn.NoteTypeId == NoteType.Warning)
                        if (ShowOtherUserWarnings || (cn.PerformerUserId != null && cn.PerformerUserId == LoggedInUserId))
                            visitorWarnings.Append("\n" + cn.Details);
                        else
                            bCanView = true;

            foreach (VisitUserNote vun in VisitUserNotes)
                if (vun.NoteTypeId == NoteType.Warning)
                    if (ShowOtherVisitWarnings || (vun.PerformerUserId != null && vun.PerformerUserId == LoggedInUserId))
                        visitorWarnings.Append("\n" + vun.Details);
                    else
                        bCanView = true;

            // The notice is appended after the warnings. Each warning is preceded by a newline.
            if (bCanView)
                visitorWarnings.Append("** You do not have permission to view all warnings **\n");

            return visitorWarnings.ToString();
        }

        /// <summary>
        /// Returns a list of all notes that are not of Storeman type
        /// </summary>
        public string GetNotes
        {
            get
            {
                StringBuilder visitorNotes = new StringBuilder();

                // Notes are ordered by creation date. A note without a date shows an empty date
                // before the colon.
                foreach (VisitUserNote vun in VisitUserNotes.Where(n => n.NoteTypeId != NoteType.Storeman).OrderBy(n => n.CreationDate))
                    visitorNotes.Append(String.Format("{0}: {1}\r\n", vun.CreationDate.HasValue ? FenraFen.DateTimeHelper.ToNiceDateString(vun.CreationDate.Value) : String.Empty, vun.Details));

                return visitorNotes.ToString();
            }
        }
    }

    #endregion

    #endregion

}
