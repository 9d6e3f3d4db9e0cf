/*
 * Gathers a visit's permits, the visitor's and the company's, and decides whether check-in may go
 * ahead and which signatures are still needed. RequiredPermitVersions holds three groups of lists:
 * existing permits, the permit versions they use, and versions with no usable permit. Its computed
 * properties filter these lists again on every read. CanCheckIn reads RequiresSignatures, which
 * rebuilds SignatureMessage, and then inserts its own text into WarningMessage. The smaller
 * classes carry validation results, permit/status pairs and a style lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fox.ORM;

namespace FoxGeneric.Classes
{
    /// <summary>
    /// Callers fill the list properties, then read the flags and messages; the collections start
    /// empty, so the filters never meet a null list.
    /// </summary>
    public class RequiredPermitVersions
    {
        /// <summary>
        /// Filled by CanCheckIn, which inserts at index 0 and never clears, so earlier text stays
        /// behind the newer text.
        /// </summary>
        public List<string> WarningMessage;
        /// <summary>
        /// Cleared and rebuilt on each read of RequiresSignatures, so it is only current after that
        /// read.
        /// </summary>
        public List<string> SignatureMessage;

        public RequiredPermitVersions()
        {
            WarningMessage = new List<string>();
            SignatureMessage = new List<string>();
            Visit = new List<PermitVersion>();
            User = new List<PermitVersion>();
            Company = new List<PermitVersion>();
            VisitPermits = new List<VisitPermit>();
            UserPermits = new List<UserPermit>();
            CompanyPermits = new List<CompanyPermit>();
            VisitMissing = new List<PermitVersion>();
            UserMissing = new List<PermitVersion>();
            CompanyMissing = new List<PermitVersion>();
        }

        /// <summary>
        /// Joins with newlines and adds one final period: ["A needs visitor acceptance.", "B needs
        /// to be authorised"] gives "A needs visitor acceptance.\nB needs to be authorised.". An
        /// empty list gives an empty string.
        /// </summary>
        public string WarningMessages
        {
            get
            {
                return WarningMessage.Count > 0 ? string.Join("\n", WarningMessage) + "." : String.Empty;
            }
        }

        public string SignatureMessages
        {
            get
            {
                return SignatureMessage.Count > 0 ? string.Join("\n", SignatureMessage) + "." : String.Empty;
            }
        }

        public List<PermitVersion> Visit { get; set; }
        public List<PermitVersion> User { get; set; }
        public List<PermitVersion> Company { get; set; }

        /// <summary>
        /// Permit instances for the visit, the user and the company; the Created, OnCheckin and
        /// signature checks work from these lists.
        /// </summary>
        public List<VisitPermit> VisitPermits { get; set; }
        public List<UserPermit> UserPermits { get; set; }
        public List<CompanyPermit> CompanyPermits { get; set; }

        /// <summary>
        /// Compares the stored int Status with the enum value cast to int, and builds a new list on
        /// every read.
        /// </summary>
        public List<VisitPermit> VisitCreated { get { return VisitPermits.Where(vp => vp.Status == (int)VisitPermitStatus.Created).ToList(); } }
        public List<UserPermit> UserCreated { get { return UserPermits.Where(up => up.Status == (int)UserPermitStatus.Created).ToList(); } }
        public List<CompanyPermit> CompanyCreated { get { return CompanyPermits.Where(cp => cp.Status == (int)CompanyPermitStatus.Created).ToList(); } }

        /// <summary>
        /// Permit versions with no usable permit; CanCheckIn reports them as "not currently valid
        /// or needs creating".
        /// </summary>
        public List<PermitVersion> VisitMissing { get; set; }
        public List<PermitVersion> UserMissing { get; set; }
        public List<PermitVersion> CompanyMissing { get; set; }

        /// <summary>
        /// Reading PermitVersion.Permit needs both of those navigation values to be loaded on every
        /// item.
        /// </summary>
        public List<VisitPermit> VisitOnCheckin { get { return VisitPermits.Where(vp => vp.PermitVersion.Permit.RequiredOnCheckin == true).ToList(); } }
        public List<UserPermit> UserOnCheckin { get { return UserPermits.Where(up => up.PermitVersion.Permit.RequiredOnCheckin == true).ToList(); } }
        public List<CompanyPermit> CompanyOnCheckin { get { return CompanyPermits.Where(cp => cp.PermitVersion.Permit.RequiredOnCheckin == true).ToList(); } }

        public List<PermitVersion> VisitMissingOnCheckin { get { return VisitMissing.Where(pv => pv.Permit.RequiredOnCheckin == true).ToList(); } }
        public List<PermitVersion> UserMissingOnCheckin { get { return UserMissing.Where(pv => pv.Permit.RequiredOnCheckin == true).ToList(); } }
        public List<PermitVersion> CompanyMissingOnCheckin { get { return CompanyMissing.Where(pv => pv.Permit.RequiredOnCheckin == true).ToList(); } }

        /// <summary>
        /// True if any permit still in Created status is required on check-in and lacks its
        /// acceptance, or if any missing version is required on check-in and its permit does not
        /// waive acceptance.
        /// </summary>
        public bool OnCheckinRequiresSignature
        {
            get
            {
                return (
                    VisitCreated.Any(vp => vp.PermitVersion.Permit.RequiredOnCheckin == true && !vp.HasRequiredAcceptance) ||
                    UserCreated.Any(up => up.PermitVersion.Permit.RequiredOnCheckin == true && !up.HasRequiredAcceptance) ||
                    CompanyCreated.Any(up => up.PermitVersion.Permit.RequiredOnCheckin == true && !up.HasRequiredAcceptance) ||
                    VisitMissing.Any(pv => pv.Permit.RequiredOnCheckin == true && !pv.Permit.IsNoAcceptanceRequired) ||
                    UserMissing.Any(pv => pv.Permit.RequiredOnCheckin == true && !pv.Permit.IsNoAcceptanceRequired) ||
                    CompanyMissing.Any(pv => pv.Permit.RequiredOnCheckin == true && !pv.Permit.IsNoAcceptanceRequired));
            }
        }

        /// <summary>
        /// Same shape as the check-in test, but with no RequiredOnCheckin filter, so every Created
        /// permit and every missing version counts.
        /// </summary>
        public bool OnHandbackRequiresSignature
        {
            get
            {
                return (
                    VisitCreated.Any(vp => !vp.HasRequiredHandbackAcceptance) ||
                    UserCreated.Any(up => !up.HasRequiredHandbackAcceptance) ||
                    CompanyCreated.Any(cp => !cp.HasRequiredHandbackAcceptance) ||
                    VisitMissing.Any(pv => !pv.Permit.IsNoHandbackAcceptanceRequired) ||
                    UserMissing.Any(pv => !pv.Permit.IsNoHandbackAcceptanceRequired) ||
                    CompanyMissing.Any(cp => !cp.Permit.IsNoHandbackAcceptanceRequired));
            }
        }

        /// <summary>
        /// Each check runs even once result is false, so every applicable warning is recorded.
        /// Reading this also rebuilds SignatureMessage through RequiresSignatures.
        /// </summary>
        public bool CanCheckIn
        {
            get
            {
                bool result = true;

                if (RequiresSignatures)
                    result = false;

                // Relies on the numeric order of the status enums: any status below InPlace counts
                // as not yet in place.
                if (VisitOnCheckin.Any(vp => vp.HasMandatoryError == true && vp.Status < (int)VisitPermitStatus.InPlace) ||
                    UserOnCheckin.Any(up => up.HasMandatoryError == true && up.Status < (int)UserPermitStatus.InPlace) ||
                    CompanyOnCheckin.Any(cp => cp.HasMandatoryError == true && cp.Status < (int)CompanyPermitStatus.InPlace))
                {
                    // Union removes duplicate descriptions, so a permit location shared by a visit
                    // and a user permit is listed once, for example "Roof,Plant room requires
                    // completion.".
                    WarningMessage.Insert(0, string.Join(",", (VisitOnCheckin.Where(vp => vp.HasMandatoryError == true && vp.Status < (int)VisitPermitStatus.InPlace).Select(vp => vp.PermitVersion.Permit.DescriptionLocation))
                        .Union(UserOnCheckin.Where(up => up.HasMandatoryError == true && up.Status < (int)UserPermitStatus.InPlace).Select(up => up.PermitVersion.Permit.DescriptionLocation))
                        .Union(CompanyOnCheckin.Where(cp => cp.HasMandatoryError == true && cp.Status < (int)CompanyPermitStatus.InPlace).Select(cp => cp.PermitVersion.Permit.DescriptionLocation)).ToArray()) + " requires completion.");
                    result = false;
                }

                // Inserted at index 0 after the completion message, so this text comes before it
                // in WarningMessage.
                if (VisitMissingOnCheckin.Count > 0 || UserMissingOnCheckin.Count > 0 || CompanyMissingOnCheckin.Count > 0)
                {
                    // Uses the permit version's own DescriptionLocation, not
                    // Permit.DescriptionLocation as the lines above do.
                    WarningMessage.Insert(0, string.Join(",", VisitMissingOnCheckin.Select(pv => pv.DescriptionLocation).Union(UserMissingOnCheckin.Select(pv => pv.DescriptionLocation))
                        .Union(CompanyMissingOnCheckin.Select(pv => pv.DescriptionLocation)).ToArray()) + " are not currently valid or needs creating.");
                    result = false;
                }

                return result;
            }
        }

        /// <summary>
        /// Starts from an empty SignatureMessage and returns true only if at least one message was
        /// added.
        /// </summary>
        public bool RequiresSignatures
        {
            get
            {
                SignatureMessage.Clear();
                bool hasSignature = false;

                // This gate only asks whether any permit is required on check-in. Once it passes,
                // the two checks below look at every permit in the lists, whether required on
                // check-in or not.
                if (VisitPermits.Where(vp => vp.PermitVersion.Permit.RequiredOnCheckin == true).ToList().Count > 0 ||
                UserPermits.Where(vp => vp.PermitVersion.Permit.RequiredOnCheckin == true).ToList().Count > 0 ||
                CompanyPermits.Where(vp => vp.PermitVersion.Permit.RequiredOnCheckin == true).ToList().Count > 0)
                {
                    // Creator Signature Check (Visitor Acceptance)
                    AddSignatureMessages(VisitPermits.Where(vp => !vp.HasRequiredAcceptance), UserPermits.Where(up => !up.HasRequiredAcceptance),
                        CompanyPermits.Where(cp => !cp.HasRequiredAcceptance),  ref hasSignature, ref SignatureMessage, " needs visitor acceptance.");

                    // Authoriser Signature Check
                    AddSignatureMessages(VisitPermits.Where(vp => !vp.HasRequiredAuthorisation || vp.Status == (int)VisitPermitStatus.Queued),
                        UserPermits.Where(up => !up.HasRequiredAuthorisation || up.Status == (int)UserPermitStatus.Queued) ,
                        CompanyPermits.Where(cp => !cp.HasRequiredAuthorisation || cp.Status == (int)CompanyPermitStatus.Queued), 
                        ref hasSignature, ref SignatureMessage, " needs to be authorised");


                }
                return hasSignature;
            }
        }

        /// <summary>
        /// Narrows each sequence to permits whose StartDate is unset or after today. It joins their
        /// distinct descriptions with commas and, if any remain, adds one line with the suffix and
        /// sets result to true; otherwise result keeps its incoming value.
        /// </summary>
        private void AddSignatureMessages(IEnumerable<VisitPermit> arrVP, IEnumerable<UserPermit> arrUP, IEnumerable<CompanyPermit> arrCP,
            ref bool result, ref List<string> SignatureMessage, string szSuffix)
        {
            // Only the date part is kept, so a permit starting today has a StartDate equal to
            // currDate and is filtered out by the strict comparison.
            DateTime currDate = DateTime.Now.Date;
            arrVP = arrVP == null ? arrVP : arrVP.Where(vp => (vp.StartDate == null || vp.StartDate.Value > currDate));
            arrUP = arrUP == null ? arrUP : arrUP.Where(up => (up.StartDate == null || up.StartDate.Value > currDate));
            arrCP = arrCP == null ? arrCP : arrCP.Where(cp => (cp.StartDate == null || cp.StartDate.Value > currDate));
            // A null sequence counts as an empty list, so the Union chain always has three
            // operands.
            string szResult = String.Join(",", (arrVP == null ? new List<string>() : arrVP.Select(vp => vp.PermitVersion.Permit.DescriptionLocation))
                    .Union(arrUP == null ? new List<string>() : arrUP.Select(up => up.PermitVersion.Permit.DescriptionLocation))
                    .Union(arrCP == null ? new List<string>() : arrCP.Select(cp => cp.PermitVersion.Permit.DescriptionLocation)).ToArray());
            // An empty string here means no permit passed the filters, so no message is added.
            if (szResult != string.Empty)
            {
                this.SignatureMessage.Add(szResult + szSuffix);
                result = true;
            }
        }
    }

    public class Parameter
    {
        public string DataValue = String.Empty;
        public string DataScore = String.Empty;
    }

    /// <summary>
    /// Result of validating one screen. HasMandatoryErrors comes from the MandatoryErrors count and
    /// is not stored separately.
    /// </summary>
    public class ScreenValidation
    {
        public Guid VisitPermitId = Guid.Empty;
        public Guid UserPermitId = Guid.Empty;
        public Guid CompanyPermitId = Guid.Empty;
        /// <summary>
        /// Stays null until a rule sets an action.
        /// </summary>
        public RuleActions? RuleAction = null;
        public Guid NextScreenId = Guid.Empty;
        public bool HasMandatoryErrors { get { return MandatoryErrors.Count != 0; } }
        public List<Tuple<string, string>> MandatoryErrors = new List<Tuple<string, string>>();
        public List<string> MandatoryErrorFriendlyNames = new List<string>();
        public bool RequiresAuthorisation = false;
        public bool CanBeAuthorised = false;
        public bool CanBeIssued = false;
        public bool CanBeHandedBack = false;
        public int Score = 0;
        public int TotalScore = 0;
    }

    /// <summary>
    /// Pairs a visit permit with a status. The three classes below do the same for the other permit
    /// kinds.
    /// </summary>
    public class UpdatedVisitPermit
    {
        public VisitPermit VisitPermit { get; set; }
        public VisitPermitStatus VisitPermitStatus { get; set; }
    }

    public class UpdatedUserPermit
    {
        public UserPermit UserPermit { get; set; }
        public UserPermitStatus UserPermitStatus { get; set; }
    }

    public class UpdatedCompanyPermit
    {
        public CompanyPermit CompanyPermit { get; set; }
        public CompanyPermitStatus CompanyPermitStatus { get; set; }
    }

    public class UpdatedVisitCompanyUserPermit
    {
        public VisitCompanyUserPermit VisitCompanyUserPermit { get; set; }
        public VisitCompanyUserPermitStatus VisitCompanyUserPermitStatus { get; set; }
    }

    /// <summary>
    /// GetDefaultStyleResource returns an empty string on every call.
    /// </summary>
    public static class ResourceManager
    {
        public static string GetDefaultStyleResource()
        {
            return string.Empty;
        }
    }

}
