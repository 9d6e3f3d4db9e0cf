using System;
using System.Collections.Generic;
using System.Linq;
using FenraFen;

namespace Fox.ORM
{
    /// <summary>
    /// The visit user's working values that are not stored, and its template fields.
    /// </summary>
    public partial class VisitUser
    {
        /// <summary>The pass made by CreatePass, for the check-in event.</summary>
        public Guid? TempPassID { get; set; }
        public DateTime? TempPassExpiry { get; set; }
        /// <summary>The item issued with the pass by ParseBadge.</summary>
        public Guid TempIssuableItemId { get; set; }
        public Guid TempIssuableItemIssueId { get; set; }
        public List<string> CachedVehicleRegHistory { get; set; }
        /// <summary>Problems found while the visit user was being booked.</summary>
        public string ErrorMessage { get; set; }

        /// <summary>Set while booking when the visitor needs a company before check-in.</summary>
        public string CompanyMissingWarning { get; set; } = string.Empty;
        /// <summary>The permits the visitor still needs, as found while booking.</summary>
        public string PermitWarning { get; set; } = string.Empty;

        private List<UserPermit> cachedUserPermits;
        private List<CompanyPermit> cachedCompanyPermits;

        /// <summary>
        /// The number of the visitor's own notes of that note type.
        /// </summary>
        public int GetNoteCountByType(int NoteTypeId)
        {
            return VisitUserNotes.Count(n => n.NoteTypeId == NoteTypeId);
        }

        #region Dates and visits
        /// <summary>The visit date nearest to now.</summary>
        public VisitUserDate ClosestVisitUserDate
        {
            get
            {
                DateTime now = DateTime.Now;
                return VisitUserDates.OrderBy(vud => Math.Abs((vud.ExpectedTime - now).Ticks)).FirstOrDefault();
            }
        }

        public DateTime FirstExpectedTime
        {
            get { return VisitUserDates.Count > 0 ? VisitUserDates.Min(vud => vud.ExpectedTime) : DateTime.Now; }
        }

        public DateTime LastEndTime
        {
            get { return VisitUserDates.Count > 0 ? VisitUserDates.Max(vud => vud.EndTime ?? vud.ExpectedTime) : DateTime.Now; }
        }

        public bool HasCheckedInToday
        {
            get { return VisitEvents.Any(ve => ve.Type == (int)VisitEventTypes.CheckedIn && ve.Time.HasValue && ve.Time.Value.Date == DateTime.Today); }
        }

        public bool HasCheckedOutToday
        {
            get { return VisitEvents.Any(ve => ve.Type == (int)VisitEventTypes.CheckedOut && ve.Time.HasValue && ve.Time.Value.Date == DateTime.Today); }
        }

        /// <summary>
        /// How many visits the user has had at the locations.
        /// </summary>
        public int TotalVisitCount(List<int> LocationIds, BriroTo db)
        {
            return db.VisitUsers.Where(vu => vu.UserId == UserId).Count(vu => vu.Visit.Locations.Any(l => LocationIds.Contains(l.LocationId)));
        }

        /// <summary>
        /// How many visits the user has had at the locations as this visitor type; with
        /// IncludeThis false this visit is not counted.
        /// </summary>
        public int VisitorTypeCount(List<int> LocationIds, bool IncludeThis, BriroTo db)
        {
            Guid visitUserId = VisitUserId;
            Guid? visitUserTypeId = VisitUserTypeId;
            return db.VisitUsers.Where(vu => vu.UserId == UserId && vu.VisitUserTypeId == visitUserTypeId)
                .Where(vu => IncludeThis || vu.VisitUserId != visitUserId)
                .Count(vu => vu.Visit.Locations.Any(l => LocationIds.Contains(l.LocationId)));
        }
        #endregion

        #region Check in and out
        public List<CheckinIssue> CheckInIssues { get; private set; } = new List<CheckinIssue>();
        public List<CheckInCustomFieldIssue> CheckInCustomFieldIssue { get; private set; } = new List<CheckInCustomFieldIssue>();
        public List<CheckInDocumentIssue> CheckInDocumentIssue { get; private set; } = new List<CheckInDocumentIssue>();

        public List<CheckinIssueCategory> CheckInIssueCategories
        {
            get { return CheckInIssues.Select(i => i.Category).Distinct().ToList(); }
        }

        /// <summary>
        /// Checks what stops the visitor checking in: a ban, a missing photo, signature, host or
        /// vehicle registration, a mandatory custom field left empty, and (with CheckDocuments) a
        /// document the visit's locations make mandatory at check-in that the user lacks.
        /// </summary>
        public bool CanCheckin(BriroTo db, bool CheckDocuments)
        {
            CheckInIssues = new List<CheckinIssue>();
            CheckInCustomFieldIssue = new List<CheckInCustomFieldIssue>();
            CheckInDocumentIssue = new List<CheckInDocumentIssue>();

            if (User != null && User.IsBanned) CheckInIssues.Add(CheckinIssue.Banned);
            if (IsPhotoRequired) CheckInIssues.Add(CheckinIssue.Photo);
            if (IsMasterSignatureRequired) CheckInIssues.Add(CheckinIssue.MasterSignature);
            if (IsVisitSignatureRequired) CheckInIssues.Add(CheckinIssue.VisitSignature);
            if (IsVehicleRegRequired && string.IsNullOrEmpty(VehicleRegistration)) CheckInIssues.Add(CheckinIssue.VehicleRegistration);
            if (!IsHost && Visit != null && !Visit.Hosts.Any()) CheckInIssues.Add(CheckinIssue.MissingHost);

            List<int> locationIds = Visit != null ? Visit.GetLocationIds(db, null, HierarchicalDirection.AncestorDescendent).ToList() : new List<int>();
            foreach (CustomFieldType cft in db.CustomFieldTypes.Where(c => c.IsEnabled && c.IsMandatoryCheckIn && locationIds.Contains(c.LocationId)).ToList())
            {
                bool filled = CustomFields.Any(cf => cf.CustomFieldTypeId == cft.CustomFieldTypeId && !string.IsNullOrEmpty(cf.DataValue))
                    || (User != null && User.CustomFields.Any(cf => cf.CustomFieldTypeId == cft.CustomFieldTypeId && !string.IsNullOrEmpty(cf.DataValue)));
                if (!filled)
                    CheckInCustomFieldIssue.Add(new CheckInCustomFieldIssue { CustomFieldType = cft, Reason = cft.DataCaption + " is required" });
            }

            if (CheckDocuments && User != null)
            {
                Guid userId = UserId;
                List<Guid> held = db.UserDocuments.Where(ud => ud.UserId == userId).Select(ud => ud.Document).Where(d => d.IsEnabled && (d.ExpiryDate == null || d.ExpiryDate > DateTime.Now)).Select(d => d.DocumentTypeId).ToList();
                foreach (LocationRequiredDocumentType required in db.LocationRequiredDocumentTypes.Where(r => r.IsMandatoryCheckIn && locationIds.Contains(r.LocationId)).ToList())
                {
                    if (!held.Contains(required.DocumentTypeId))
                        CheckInDocumentIssue.Add(new CheckInDocumentIssue { LocationRequiredDocumentType = required, Reason = (required.DocumentType != null ? required.DocumentType.Description : "A document") + " is required" });
                }
            }

            return CheckInIssues.Count == 0 && CheckInCustomFieldIssue.Count == 0 && CheckInDocumentIssue.Count == 0;
        }

        /// <summary>
        /// Records the arrival: the visitor is on site at the check-in stage given.
        /// </summary>
        public void Checkin(BriroTo db, int CheckinStageId, VisitEvent Event, Guid? PerformerUserId)
        {
            IsOnSite = true;
            this.CheckinStageId = CheckinStageId;
            Event.PerformerUserId = PerformerUserId;
            VisitEvents.Add(Event);
        }

        /// <summary>
        /// Records the departure: the visitor is off site; a stage of 0 clears the stage.
        /// </summary>
        public void Checkout(BriroTo db, int CheckinStageId, VisitEvent Event, Guid? PerformerUserId)
        {
            IsOnSite = false;
            this.CheckinStageId = CheckinStageId == 0 ? (int?)null : CheckinStageId;
            Event.PerformerUserId = PerformerUserId;
            VisitEvents.Add(Event);
        }

        public void FailedOnCheckin(BriroTo db, VisitEvent Event, Guid? PerformerUserId)
        {
            Event.PerformerUserId = PerformerUserId;
            VisitEvents.Add(Event);
        }
        #endregion

        #region Template Replacement
        public string ParseTemplate(string Template, BriroTo db)
        {
            Template = Template.Replace("+VisitUser.VisitUserId+", this.Return(vu => vu.VisitUserId.ToString(), "No Visit User Id"));
            Template = Template.Replace("+VisitUser.VisitUserType+", this.Return(vu => vu.VisitUserTypeString, "No Visitor Type"));
            Template = Template.Replace("+VisitUser.ExpectedTime+", this.Return(vu => vu.ExpectedTimeFullString, "No Expected Time"));
            Template = Template.Replace("+VisitUser.VehicleRegistration+", this.Return(vu => vu.ExpectedVehicleRegString, ""));
            Template = Template.Replace("+VisitUser.Authoriser+", AuthoriserUserId.HasValue ? AuthoriserName(db) : "");
            Template = Template.Replace("+VisitUser.Notes+", System.Net.WebUtility.HtmlEncode(GetNotes).Replace("\r\n", "<br />"));
            return Template;
        }

        public static string RemoveTemplatePlaceHolders(string Template)
        {
            foreach (string field in new[] { "VisitUserId", "VisitUserType", "ExpectedTime", "VehicleRegistration", "Authoriser", "Notes" })
                Template = Template.Replace("+VisitUser." + field + "+", "");
            return Template;
        }
        #endregion
    }

    public partial class NoteType
    {
        // The note type ids that visitor, user and company notes are written with.
        public const int Normal = 1;
        public const int Warning = 2;
        public const int Instruction = 3;
        public const int Confidential = 4;
        public const int Storeman = 5;
    }

    public enum VisitUserPermitStatus
    {
        Deleted = VisitCompanyUserPermitStatus.Cancelled
    }
}
