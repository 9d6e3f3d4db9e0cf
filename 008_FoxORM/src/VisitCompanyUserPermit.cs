using System;
using System.Collections.Generic;
using System.Linq;

namespace Fox.ORM
{
    public partial class VisitCompanyUserPermit
    {
        private int SignatureCount(CompanyPermitSignatureTypes Type)
        {
            return VisitCompanyUserPermitSignatures.Count(ps => ps.SignatureType == (int)Type);
        }

        public bool HasRequiredAcceptance { get { return PermitRules.HasRequired(PermitVersion.Permit.SignatureType, PermitVersion.Permit.MinSignatureType, SignatureCount(CompanyPermitSignatureTypes.Acceptance)); } }
        public bool HasRequiredHandbackAcceptance { get { return PermitRules.HasRequired(PermitVersion.Permit.SignatureHandbackType, PermitVersion.Permit.MinSignatureHandbackType, SignatureCount(CompanyPermitSignatureTypes.HandbackAcceptance)); } }
        public bool HasRequiredAuthorisation { get { return PermitRules.HasRequired(PermitVersion.Permit.AuthorisationType, PermitVersion.Permit.MinAuthorisationType, SignatureCount(CompanyPermitSignatureTypes.Authorisation)); } }
        public bool HasRequiredHandbackAuthorisation { get { return PermitRules.HasRequired(PermitVersion.Permit.AuthorisationHandbackType, PermitVersion.Permit.MinAuthorisationHandbackType, SignatureCount(CompanyPermitSignatureTypes.HandbackAuthorisation)); } }

        /// <summary>Set by the screens when a mandatory field of the permit is not filled in.</summary>
        public bool? HasMandatoryError { get; set; }

        public bool HasAuthorisation
        {
            get { return !PermitRules.RequiresSignatures(PermitVersion.Permit.AuthorisationType, PermitVersion.Permit.MinAuthorisationType, SignatureCount(CompanyPermitSignatureTypes.Authorisation)); }
        }

        public bool IsOverdue
        {
            get { return EndDate.HasValue ? EndDate.Value < DateTime.Now : false; }
        }

        public string StatusString
        {
            get { return PermitRules.StatusString(Status); }
        }

        public string DescriptionDates
        {
            get { return PermitVersion.Permit.Description + " valid from " + StartDate.Value.ToString("dd/MM/yyyy HH:mm") + " to " + EndDate.Value.ToString("dd/MM/yyyy HH:mm"); }
        }

        public List<Location> PermitLocations
        {
            get { return Locations.Count > 0 ? Locations.ToList() : new List<Location> { PermitVersion.Permit.Location }; }
        }

        public string PermitLocationsString
        {
            get { return String.Join(", ", PermitLocations.Select(l => l.Description).ToArray()); }
        }

        public string GetNotes
        {
            get { return PermitRules.Notes(VisitCompanyUserPermitNotes.Select(n => Tuple.Create(n.CreationDate, n.Details))); }
        }

        public string ParseTemplate(string Template)
        {
            var signatures = VisitCompanyUserPermitSignatures.ToLookup(s => s.SignatureType, s => new PermitSignature { User = s.User, Signature = s.Signature, Name = s.Name, DateCreated = s.DateCreated });
            return PermitRules.ParseTemplate(Template, "VisitCompanyUserPermitId", VisitCompanyUserPermitId, PermitNumber, Version, PermitLocationsString, PermitId,
                StartDate, EndDate, LastIssuedDate, new PermitSignature { User = User }, signatures, GetNotes);
        }
    }
}
