/*
 * Wraps either a visit-user date or a visit-company date as one read-only row for WPF data
 * binding. Its values look first at the user side and fall back to the company side. Most text and
 * count properties walk the user chain with null-conditional access and default to "Unknown", an
 * empty string, zero or false when a link is missing. The two visit counts build their own BriroTo
 * from the active session connection string each time they are read.
 */
using Fox.ORM;
using System;
using System.Windows;
using System.Linq;

namespace FoxGeneric.Classes
{
    public class ExpectedObject : BaseSiteObject
    {
         /// <summary>
         /// Backing field; the setter keeps the inherited VisitUserId in step with it.
         /// </summary>
         private VisitUserDate _VisitUserDate = null;

        public VisitUserDate VisitUserDate
        {
            get
            {
                return _VisitUserDate;
            }
            set
            {
                // Assigning the same instance again does nothing. Assigning null clears the
                // reference but leaves the last copied VisitUserId in place.
                if (_VisitUserDate != value)
                {
                    _VisitUserDate = value;
                    if (_VisitUserDate != null)
                    {
                         VisitUserId = _VisitUserDate.VisitUserId;
                    }
                }
            }
        }

        public VisitCompanyDate VisitCompanyDate { get; set; }
        public DateTime SelectedDate { get; set; }


        /// <summary>
        /// Visible only when a user date is attached; IsCompanyVisibility below returns Collapsed
        /// whatever is set.
        /// </summary>
        public Visibility IsUserVisibility
        {
            get
            {
                return VisitUserDate != null ? Visibility.Visible : Visibility.Collapsed;
            }
        }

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
                return FullUserName;

            }
        }

        /// <summary>
        /// When VisitUserDate is null, VisitCompanyDate must be set, because it is dereferenced
        /// without a null check; LastCheckInTime has the same requirement.
        /// </summary>
        public DateTime ExpectedTime
        {
            get
            {
                return VisitUserDate != null ? VisitUserDate.ExpectedTime : VisitCompanyDate.ExpectedTime;
            }
        }

        public DateTime? LastCheckInTime
        {
            get
            {
                return VisitUserDate != null ? VisitUserDate.LastCheckInTime : VisitCompanyDate.LastCheckInTime;
            }
        }

        public string CheckinStageDescription
        {
            get
            {
                // Each chain falls through on any null link. A user date whose VisitUser has no
                // CheckinStage still tries the company side before settling on "Unknown".
                return VisitUserDate?.VisitUser?.CheckinStage?.Description ?? VisitCompanyDate?.VisitCompany?.CheckinStage?.Description ?? "Unknown";
            }
        }

        public string VisitUserTypeDescription
        {
            get
            {
                return VisitUserDate?.VisitUser?.VisitUserType?.Description  ?? VisitCompanyDate?.VisitCompany?.VisitUserType?.Description ?? "";
            }
        }

        /// <summary>
        /// The note and permit counts come only from the user side, so a company-only row reports
        /// 0.
        /// </summary>
        public int NoteWarningCount
        { 
            get 
            {
                return VisitUserDate?.VisitUser?.NoteWarningCount ?? 0;
            }
        }

        public int NoteNormalCount
        { 
            get 
            {
                return VisitUserDate?.VisitUser?.NoteNormalCount ?? 0;
            }
        }

        public int PermitRequireAuthorisationCount 
        { 
            get 
            {
                return VisitUserDate?.VisitUser?.PermitRequireAuthorisationCount ?? 0;
            }
        }

        public int PermitApprovedCount 
        { 
            get 
            {
                return VisitUserDate?.VisitUser?.PermitApprovedCount ?? 0; ;
            }
        }

        public int PermitIssuedCount 
        { 
            get 
            {
                return VisitUserDate?.VisitUser?.PermitIssuedCount ?? 0; ;
            }        
        }

        public Visit Visit 
        { 
            get 
            {
                return VisitUserDate?.VisitUser?.Visit ?? VisitCompanyDate?.VisitCompany?.Visit; ;
            }        
        }



        /// <summary>
        /// Formats through ExpectedTime, so it carries the same requirement that one of the two
        /// dates is set.
        /// </summary>
        public string ExpectedTimeString
        {
            get
            {
                return FenraFen.DateTimeHelper.ToNiceTimeString(ExpectedTime);
            }
        }

        public bool IsVIP
        {
            get
            {                
                return VisitUserDate?.VisitUser?.User?.IsVIP ?? false;
            }
        }

        public string PhoneString
        {
            get
            {                
                return VisitUserDate?.VisitUser?.User?.PhoneString ?? VisitCompanyDate?.VisitCompany?.Company?.PhoneString ?? "";
            }
        }

        public string NationalityString
        {
            get
            {                
                return VisitUserDate?.VisitUser?.User?.NationalityString ?? "";
            }
        }

        public bool IsOnSite
        {
            get 
            {
                return VisitUserDate?.VisitUser?.IsOnSite ?? false;
            }
        }

        /// <summary>
        /// True when more than one of the visit's users are neither hosts nor on site: three such
        /// users give true, one gives false. Expects VisitUser.Visit and its VisitUsers to be
        /// present once VisitUser is set.
        /// </summary>
        public bool IsGroup
        {
            get 
            {
                if (VisitUserDate?.VisitUser != null)
                {                    
                    return VisitUserDate.VisitUser.Visit.VisitUsers.Where(x => !x.IsHost == true && !x.IsOnSite == true).Count() > 1;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Each read builds a new BriroTo from SessionVariables.ActiveConnectionString and counts
        /// across the logged-in user's location ids. The BriroTo is disposed before the value is
        /// returned. Gives null when there is no user date or its VisitUser has no VisitUserType.
        /// VisitUser itself must be non-null whenever a user date is present.
        /// </summary>
        public int? TotalVisitCount
        {
            get 
            {
                if (VisitUserDate != null && VisitUserDate.VisitUser.VisitUserType != null)
                {
                    using (BriroTo db = new BriroTo(SessionVariables.ActiveConnectionString))
                    {
                        var VisitCount = VisitUserDate.VisitUser.TotalVisitCount(SessionVariables.LoggedInUserAllUserLocationIds, db);
                        return VisitCount;
                    }
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Same pattern as TotalVisitCount, passing false as the second argument to
        /// VisitorTypeCount.
        /// </summary>
        public int? VisitorTypeCount
        {
            get
            {
                if (VisitUserDate != null && VisitUserDate.VisitUser.VisitUserType != null)
                {
                    using (BriroTo db = new BriroTo(SessionVariables.ActiveConnectionString))
                    {
                        var VisitorCount = VisitUserDate.VisitUser.VisitorTypeCount(SessionVariables.LoggedInUserAllUserLocationIds, false, db);
                        return VisitorCount;
                    }
                }
                else
                    return null;
            }
        }
    }
}
