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

        private List<UserPermit> cachedUserPermits;
        private List<CompanyPermit> cachedCompanyPermits;

        /// <summary>
        /// The number of the visitor's own notes of that note type.
        /// </summary>
        public int GetNoteCountByType(int NoteTypeId)
        {
            return VisitUserNotes.Count(n => n.NoteTypeId == NoteTypeId);
        }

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
