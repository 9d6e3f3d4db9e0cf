/*
 * Pairs a permit with the visit user or visit company it belongs to, for display in a WPF view.
 * Permit values come from the first typed permit that is set, in the order VisitPermit,
 * UserPermit, CompanyPermit. When none is set, each property falls back to a default such as
 * Guid.Empty, null, an empty string or false. Person and company values come from VisitUser, and
 * VisitCompany is used only where a property names it.
 */
using Fox.ORM;
using System;
using System.Windows;

namespace FoxGeneric.Classes
{
    public class PermitObject
    {
        /// <summary>
        /// The states of a permit in the expected and on-site lists, by permit status.
        /// </summary>
        public enum ExpectedState
        {
            /// <summary>
            /// Each member takes its value from the matching CompanyPermitStatus constant, so
            /// numeric status values line up with these members.
            /// </summary>
            CANCELLED = CompanyPermitStatus.Cancelled,
            EXPECTED = CompanyPermitStatus.Created,
            DENIED = CompanyPermitStatus.Rejected,
            OnSite = CompanyPermitStatus.Issued,
            EXPIRED = CompanyPermitStatus.Completed
        }

        /// <summary>
        /// Follows the VisitPermit, UserPermit, CompanyPermit order; Guid.Empty means no permit is
        /// attached.
        /// </summary>
        public Guid PermitObjectId 
        { 
            get 
            {
                return  VisitPermit != null ? VisitPermit.VisitPermitId : 
                        UserPermit != null ? UserPermit.UserPermitId :
                        CompanyPermit != null ? CompanyPermit.CompanyPermitId
                        : Guid.Empty;
            }
        }

        public VisitUser VisitUser { get; set; }
        public VisitCompany VisitCompany { get; set; }

        public Visibility IsUserVisibility
        {
            get
            {
                return VisitUser != null ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Returns Collapsed regardless of VisitCompany.
        /// </summary>
        public Visibility IsCompanyVisibility
        {
            get
            {
                return Visibility.Collapsed;
            }
        }

        public string FullName
        {
            get
            {
                return VisitUser?.User != null ? VisitUser.User.FullName : "Unknown";
            }
        }

        /// <summary>
        /// The user's company wins. When it is absent and VisitCompany is set, VisitCompany.Company
        /// must be non-null.
        /// </summary>
        public string CompanyName
        {
            get
            {
                if (VisitUser?.User != null && VisitUser.User.Company != null)
                    return VisitUser.User.Company.Name;
                else if (VisitCompany != null)
                    return VisitCompany.Company.Name;
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Unlike the other VisitUser-based properties, there is no default here: if VisitUser is
        /// null, VisitCompany must be set.
        /// </summary>
        public Visit Visit
        {
            get
            {
                return VisitUser != null ? VisitUser.Visit : VisitCompany.Visit;
            }
        }

        /// <summary>
        /// Counts come only from VisitUser and are 0 for a company-only row.
        /// </summary>
        public int PermitRequireAuthorisationCount 
        { 
            get 
            {
                return VisitUser != null ? VisitUser.PermitRequireAuthorisationCount : 0;
            }
        }

        public int PermitApprovedCount
        {
            get
            {
                return VisitUser != null ? VisitUser.PermitApprovedCount : 0;
            }
        }

        public int PermitIssuedCount
        {
            get
            {
                return VisitUser != null ? VisitUser.PermitIssuedCount : 0;
            }
        }



        public Permit Permit { get; set; }
        public VisitPermit VisitPermit { get; set; }
        public UserPermit UserPermit { get; set; }
        public CompanyPermit CompanyPermit { get; set; }

        /// <summary>
        /// PermitVersion of the first non-null typed permit, or null when none is set.
        /// </summary>
        public PermitVersion PermitVerison 
        { 
            get 
            {
                return  VisitPermit != null ? VisitPermit.PermitVersion :
                        UserPermit != null ? UserPermit.PermitVersion :
                        CompanyPermit != null ? CompanyPermit.PermitVersion
                        : null;
            }
        }

        /// <summary>
        /// Only visit and company permits supply a lead user name; a row backed only by a
        /// UserPermit gets an empty string.
        /// </summary>
        public string LeadUserFullName
        {
            get
            {
                return  VisitPermit != null ? VisitPermit.LeadUserFullName :
                        CompanyPermit != null ? CompanyPermit.LeadUserFullName
                        : "";
            }
        }

        public DateTime? StartDate
        {
            get
            {
                // Reads inside-out: VisitPermit's date if present, else UserPermit's, else
                // CompanyPermit's, else null. The casts make every branch DateTime? so that null
                // can be returned.
                return VisitPermit == null ? UserPermit == null ? CompanyPermit ==null ? null : (DateTime?)CompanyPermit.StartDate : (DateTime?)UserPermit.StartDate : (DateTime?)VisitPermit.StartDate;
            }
        }

        public DateTime? EndDate
        {
            get
            {
                return VisitPermit == null ? UserPermit == null ? CompanyPermit == null ? null : (DateTime?)CompanyPermit.EndDate : (DateTime?)UserPermit.EndDate : (DateTime?)VisitPermit.EndDate;
            }
        }

        /// <summary>
        /// Empty when no permit supplies a date, otherwise formatted by ToNiceString.
        /// </summary>
        public string StartDateString  
        { 
            get
            {
                return StartDate.HasValue ? FenraFen.DateTimeHelper.ToNiceString(StartDate.Value) : "";
            }
        }

        public string EndDateString 
        { 
            get
            {
                return EndDate.HasValue ? FenraFen.DateTimeHelper.ToNiceString(EndDate.Value) : "";
            }
        }

        public string PermitLocationsString 
        { 
            get 
            {
                return  VisitPermit != null ? VisitPermit.PermitLocationsString :
                        UserPermit != null ? UserPermit.PermitLocationsString :
                        CompanyPermit != null ? CompanyPermit.PermitLocationsString
                        : null;
            }
        }

        public bool HasAuthorisation
        {
            get
            {
                return VisitPermit != null ? VisitPermit.HasAuthorisation :
                        UserPermit != null ? UserPermit.HasAuthorisation :
                        CompanyPermit != null ? CompanyPermit.HasAuthorisation
                        : false;
            }
        }

        /// <summary>
        /// Inverts HasRequiredAuthorisation on the chosen permit, so true means that flag is false.
        /// With no permit the result is false.
        /// </summary>
        public bool RequiresAuthorisation
        {
            get
            {
                return VisitPermit != null ? !VisitPermit.HasRequiredAuthorisation :
                        UserPermit != null ? !UserPermit.HasRequiredAuthorisation :
                        CompanyPermit != null ? !CompanyPermit.HasRequiredAuthorisation
                        : false;
            }
        }

        public bool IsIssued
        {
            get
            {
                return VisitPermit != null ? VisitPermit.IsIssued :
                        UserPermit != null ? UserPermit.IsIssued :
                        CompanyPermit != null ? CompanyPermit.IsIssued
                        : false;
            }
        }

        public bool IsOvedue
        {
            get
            {
                return VisitPermit != null ? VisitPermit.IsOverdue :
                        UserPermit != null ? UserPermit.IsOverdue :
                        CompanyPermit != null ? CompanyPermit.IsOverdue
                        : false;
            }
        }

        /// <summary>
        /// Null rather than an empty string when no permit is set, unlike LeadUserFullName.
        /// </summary>
        public string PermitStatus 
        { 
            get 
            {
                return VisitPermit != null ? VisitPermit.StatusString :
                        UserPermit != null ? UserPermit.StatusString :
                        CompanyPermit != null ? CompanyPermit.StatusString
                        : null;
            }
        }

    }
}
