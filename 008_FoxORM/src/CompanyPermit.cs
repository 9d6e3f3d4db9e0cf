/*
 * Holds one company's instance of a permit as an Entity Framework entity and adds the workflow
 * rules around it. Scalar properties report each change to the object context, and navigation
 * properties reach related rows through the RelationshipManager. The computed members read the
 * permit definition at PermitVersion.Permit together with this entity's CompanyPermitSignatures to
 * decide whether acceptance, authorisation and their handback counterparts are satisfied, and
 * CanBeIssued and CanBeHandedBack combine those checks. ParseTemplate fills an HTML template from
 * the same data, while AddAudit and RestorePermitStatus write and read status history through
 * CompanyPermitAudits. The acceptance, authorisation and template members dereference
 * PermitVersion.Permit, so they need that relation present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects.DataClasses;
using System.Data.Objects;
using System.Runtime.Serialization;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.ComponentModel;
using FenraFen;
using System.Drawing.Imaging;
using Fox.ORM.Classes;

namespace Fox.ORM
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="CompanyPermit")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class CompanyPermit : EntityObject
    {

        /// <summary>
        /// Selected and the plain auto-properties down to CanUndelete have no DataMember or
        /// EdmScalarProperty attribute. DataContractSerializer therefore leaves them out, and
        /// assigning them raises no change notification, so the object context neither tracks nor
        /// saves them.
        /// </summary>
        public bool Selected { get; set; }

        /// <summary>
        /// Nullable bool, so besides true and false it can also be left unset as null.
        /// </summary>
        public bool? HasMandatoryError { get; set; }

        public bool ShowSignatureButton { get; set; }

        public string SignatureButtonImage { get; set; }

        public string SignatureTooltip { get; set; }

        public bool CanDelete { get; set; }

        public bool CanEdit { get; set; }

        public bool CanUndelete { get; set; }

        /// <summary>
        /// Gives each new instance its own key and a starting state: Version 0, not issued, not
        /// handed back, zero notifications, empty Info and status Created. These assignments go
        /// through the property setters, so they raise change notifications like any later edit.
        /// </summary>
        public CompanyPermit()
        {
            // A fresh Guid gives each new instance a distinct key. CreateCompanyPermit replaces it
            // with the id the caller supplies.
            CompanyPermitId = Guid.NewGuid();
            Version = 0;
            IsIssued = false;
            IsHandedBack = false;
            Notifications = 0;
            Info = String.Empty;
            // Status is stored as an int, so the enum value is cast. StatusString maps the int
            // back to text.
            Status = (int)CompanyPermitStatus.Created;
        }

        /// <summary>
        /// Appends an audit row to CompanyPermitAudits with a new key, the performer and the action
        /// cast to int. XElementData is wrapped in a new XDocument, and its string form is stored
        /// in Detail. RestorePermitStatus later parses Detail and reads a root element named
        /// Status, so StatusChange audits must be given an element of that name. The Timestamp that
        /// RestorePermitStatus sorts on is not assigned in this method.
        /// </summary>
        public void AddAudit(CompanyPermitAuditActions CompanyPermitAuditAction, Guid PerformerUserId, Object XElementData)
        {
            // Adding the audit to the EntityCollection relates it to this permit. It is written to
            // the store when the context saves.
            this.CompanyPermitAudits.Add(new CompanyPermitAudit
            {
                CompanyPermitAuditId = Guid.NewGuid(),
                PerformerUserId = PerformerUserId,
                AuditAction = ((int)CompanyPermitAuditAction),
                Detail = new XDocument(XElementData).ToString()
            });
        }

        /// <summary>
        /// Sets Status back to the value held in the newest StatusChange audit, found by sorting
        /// audits on Timestamp in descending order. If there is no such audit, or its Status text
        /// does not parse as an int, Status is left as it is. Example: a newest Detail of
        /// &lt;Status&gt;4&lt;/Status&gt; sets Status to 4.
        /// </summary>
        public void RestorePermitStatus()
        {
            var statusaudit = CompanyPermitAudits.Where(cpa => cpa.AuditAction == (int)CompanyPermitAuditActions.StatusChange).OrderByDescending(cpa => cpa.Timestamp).FirstOrDefault();
            if (statusaudit != null)
            {
                // XDocument.Parse throws on malformed XML. doc.Element("Status") only matches the
                // root element, so a root with any other name makes the .Value access below throw
                // NullReferenceException.
                var doc = XDocument.Parse(statusaudit.Detail);

                int status;
                // TryParse keeps non-numeric or empty text from throwing; in that case Status
                // simply keeps its current value.
                if (int.TryParse(doc.Element("Status").Value, out status))
                    Status = status;
            }
        }

        /// <summary>
        /// Turns the stored Status int into display text by checking it against the
        /// CompanyPermitStatus cases.
        /// </summary>
        public string StatusString
        {
            get
            {
                // Starting from string.Empty means a Status that matches none of the cases returns
                // an empty string rather than null.
                String str = string.Empty;
                switch (Status)
                {
                    case (int)CompanyPermitStatus.Cancelled:
                        str = "Cancelled"; break;
                    case (int)CompanyPermitStatus.Created:
                        str = "Created"; break;
                    case (int)CompanyPermitStatus.Submitted:
                        str = "Submitted"; break;
                    case (int)CompanyPermitStatus.RequiresAuthorisation:
                        str = "Requires Authorisation"; break;
                    case (int)CompanyPermitStatus.Started:
                        str = "Started"; break;
                    case (int)CompanyPermitStatus.Authorised:
                        str = "Authorised"; break;
                    case (int)CompanyPermitStatus.Issued:
                        str = "Issued"; break;
                    case (int)CompanyPermitStatus.HandedBack:
                        str = "Handed Back"; break;
                    case (int)CompanyPermitStatus.Completed:
                        str = "Completed"; break;
                }
                return str;
            }
        }

        /// <summary>
        /// Start date and end date for the permit
        /// </summary>
        public string DateString
        {
            // Both dates must be set, because StartDate.Value and EndDate.Value throw
            // InvalidOperationException when null. In dd/MM/yyyy HH:mm the slash is replaced by
            // the current culture's date separator, and HH gives a 24-hour clock.
            get { return "Valid from " + StartDate.Value.ToString("dd/MM/yyyy HH:mm") + " to " + EndDate.Value.ToString("dd/MM/yyyy HH:mm"); }
        }

        public string DescriptionDates
        {
            // Uses the same format as DateString, prefixed with the permit definition's
            // Description. It has the same null-date precondition and also needs PermitVersion and
            // its Permit to be present.
            get { return PermitVersion.Permit.Description + " valid from " + StartDate.Value.ToString("dd/MM/yyyy HH:mm") + " to " + EndDate.Value.ToString("dd/MM/yyyy HH:mm"); }
        }

        public string StartDateString {
            get
            {
                // Returns an empty string instead of throwing when StartDate is null. MMM gives
                // the current culture's abbreviated month name, so the output varies by culture.
                return StartDate.HasValue ? StartDate.Value.ToString("dd MMM yyyy HH:mm") : "";
            }
        }

        public string EndDateString
        {
            get
            {
                // Uses the same null handling and culture-dependent format as StartDateString.
                return EndDate.HasValue ? EndDate.Value.ToString("dd MMM yyyy HH:mm") : "";
            }
        }

        public string LeadUserFullName
        {
            get
            {
                // Returns an empty string when no lead user is related, so lists and templates
                // never receive null.
                return LeadUser != null ? LeadUser.FullName : "";
            }
        }

        /// <summary>
        /// Lists acceptance signers, separated by ", ". The FullName of every signature linked to a
        /// User comes first, followed by the typed Name of signatures that have no User. Signatures
        /// with neither are skipped. Example: user signatures X and Y plus a name-only signature Z
        /// give "X, Y, Z", even if Z was added first.
        /// </summary>
        public string AcceptanceFullNames
        {
            get
            {
                // Concat keeps the two groups apart, so user-linked names always precede typed
                // names. With no matching signatures, string.Join returns an empty string.
                return string.Join(", ", CompanyPermitSignatures
                    .Where(ps => ps.SignatureType == (int)CompanyPermitSignatureTypes.Acceptance && ps.User != null)
                    .Select(ps => ps.User.FullName)
                    .Concat(CompanyPermitSignatures
                    .Where(ps => ps.SignatureType == (int)CompanyPermitSignatureTypes.Acceptance && ps.User == null && ps.Name != null)
                    .Select(ps => ps.Name)));
            }
        }

        public string AuthoriserFullNames
        {
            get
            {
                // Built the same way as AcceptanceFullNames, but over Authorisation signatures.
                return string.Join(", ", CompanyPermitSignatures
                    .Where(ps => ps.SignatureType == (int)CompanyPermitSignatureTypes.Authorisation && ps.User != null)
                    .Select(ps => ps.User.FullName)
                    .Concat(CompanyPermitSignatures
                    .Where(ps => ps.SignatureType == (int)CompanyPermitSignatureTypes.Authorisation && ps.User == null && ps.Name != null)
                    .Select(ps => ps.Name)));
            }
        }

        /// <summary>
        /// True while more acceptance signatures are still needed under the definition's
        /// SignatureType. For Mandatory, the count of Acceptance signatures is compared with the
        /// int value of MinSignatureType: with that value at 2 and one signature, 1 &lt; 2 gives
        /// true. For OnceOnly, a single acceptance is enough. Any other SignatureType, or a
        /// MinSignatureType that is null or None, gives false.
        /// </summary>
        private Boolean RequiresAcceptance
        {
            get
            {
                // The signature count is recomputed on every read, so the result follows
                // signatures added to or removed from the collection since the last read.
                if (PermitVersion.Permit.SignatureType == (int)SignatureType.Mandatory && PermitVersion.Permit.MinSignatureType != null && PermitVersion.Permit.MinSignatureType != (int)SignatureType.None && CompanyPermitSignatures.Where(ps => ps.SignatureType == (int)CompanyPermitSignatureTypes.Acceptance).Count() < PermitVersion.Permit.MinSignatureType)
                    return true;
                else if (PermitVersion.Permit.SignatureType == (int)SignatureType.OnceOnly && PermitVersion.Permit.MinSignatureType != null && PermitVersion.Permit.MinSignatureType != (int)SignatureType.None && CompanyPermitSignatures.Where(ps => ps.SignatureType == (int)CompanyPermitSignatureTypes.Acceptance).Count() == 0)
                    return true;
                // Reaching this line means the setting is neither Mandatory nor OnceOnly, or the
                // threshold is unset, so nothing more is required.
                return false;
            }
        }
        
        /// <summary>
        /// Applies the RequiresAcceptance rule to the authorisation settings. AuthorisationType
        /// chooses Mandatory or OnceOnly, MinAuthorisationType gives the threshold, and only
        /// Authorisation signatures count. Example: OnceOnly with no Authorisation signature
        /// returns true, and adding one makes it false.
        /// </summary>
        private Boolean RequiresAuthoriser
        {
            get
            {
                if (PermitVersion.Permit.AuthorisationType == (int)SignatureType.Mandatory && PermitVersion.Permit.MinAuthorisationType != null && PermitVersion.Permit.MinAuthorisationType != (int)SignatureType.None && CompanyPermitSignatures.Where(ps => ps.SignatureType == (int)CompanyPermitSignatureTypes.Authorisation).Count() < PermitVersion.Permit.MinAuthorisationType)
                    return true;
                else if (PermitVersion.Permit.AuthorisationType == (int)SignatureType.OnceOnly && PermitVersion.Permit.MinAuthorisationType != null && PermitVersion.Permit.MinAuthorisationType != (int)SignatureType.None && CompanyPermitSignatures.Where(ps => ps.SignatureType == (int)CompanyPermitSignatureTypes.Authorisation).Count() == 0)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Handback counterpart of RequiresAcceptance. SignatureHandbackType and
        /// MinSignatureHandbackType are checked against HandbackAcceptance signatures only, so
        /// acceptance signatures gathered before issue do not count toward handback.
        /// </summary>
        private Boolean RequiresHandbackAcceptance
        {
            get
            {
                if (PermitVersion.Permit.SignatureHandbackType == (int)SignatureType.Mandatory && PermitVersion.Permit.MinSignatureHandbackType != null && PermitVersion.Permit.MinSignatureHandbackType != (int)SignatureType.None && CompanyPermitSignatures.Where(ps => ps.SignatureType == (int)CompanyPermitSignatureTypes.HandbackAcceptance).Count() < PermitVersion.Permit.MinSignatureHandbackType)
                    return true;
                else if (PermitVersion.Permit.SignatureHandbackType == (int)SignatureType.OnceOnly && PermitVersion.Permit.MinSignatureHandbackType != null && PermitVersion.Permit.MinSignatureHandbackType != (int)SignatureType.None && CompanyPermitSignatures.Where(ps => ps.SignatureType == (int)CompanyPermitSignatureTypes.HandbackAcceptance).Count() == 0)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Handback counterpart of RequiresAuthoriser. It counts HandbackAuthorisation signatures
        /// against MinAuthorisationHandbackType.
        /// </summary>
        private Boolean RequiresHandbackAuthoriser
        {
            get
            {
                if (PermitVersion.Permit.AuthorisationHandbackType == (int)SignatureType.Mandatory && PermitVersion.Permit.MinAuthorisationHandbackType != null && PermitVersion.Permit.MinAuthorisationHandbackType != (int)SignatureType.None && CompanyPermitSignatures.Where(ps => ps.SignatureType == (int)CompanyPermitSignatureTypes.HandbackAuthorisation).Count() < PermitVersion.Permit.MinAuthorisationHandbackType)
                    return true;
                else if (PermitVersion.Permit.AuthorisationHandbackType == (int)SignatureType.OnceOnly && PermitVersion.Permit.MinAuthorisationHandbackType != null && PermitVersion.Permit.MinAuthorisationHandbackType != (int)SignatureType.None && CompanyPermitSignatures.Where(ps => ps.SignatureType == (int)CompanyPermitSignatureTypes.HandbackAuthorisation).Count() == 0)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// True unless acceptance is configured and still short. The outer test skips the check
        /// when SignatureType is null or None, or when MinSignatureType is None. A null
        /// MinSignatureType passes the outer test, but RequiresAcceptance then returns false, so
        /// the result is still true.
        /// </summary>
        public bool HasRequiredAcceptance
        {
            get
            {
                if (PermitVersion.Permit.SignatureType != null && PermitVersion.Permit.SignatureType != (int)SignatureType.None && PermitVersion.Permit.MinSignatureType != (int)SignatureType.None)
                {
                    if (RequiresAcceptance)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Has the same shape as HasRequiredAcceptance, using the handback acceptance settings.
        /// CanBeHandedBack depends on it.
        /// </summary>
        public bool HasRequiredHandbackAcceptance
        {
            get
            {
                if (PermitVersion.Permit.SignatureHandbackType != null && PermitVersion.Permit.SignatureHandbackType != (int)SignatureType.None && PermitVersion.Permit.MinSignatureHandbackType != (int)SignatureType.None)
                {
                    if (RequiresHandbackAcceptance)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Has the same shape as HasRequiredAcceptance, using the authorisation settings.
        /// CanBeIssued depends on it.
        /// </summary>
        public bool HasRequiredAuthorisation
        {
            get
            {
                if (PermitVersion.Permit.AuthorisationType != null && PermitVersion.Permit.AuthorisationType != (int)SignatureType.None && PermitVersion.Permit.MinAuthorisationType != (int)SignatureType.None)
                {
                    if (RequiresAuthoriser)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Has the same shape as HasRequiredAcceptance, using the handback authorisation settings.
        /// CanBeHandedBack depends on it.
        /// </summary>
        public bool HasRequiredHandbackAuthorisation
        {
            get
            {
                if (PermitVersion.Permit.AuthorisationHandbackType != null && PermitVersion.Permit.AuthorisationHandbackType != (int)SignatureType.None && PermitVersion.Permit.MinAuthorisationHandbackType != (int)SignatureType.None)
                {
                    if (RequiresHandbackAuthoriser)
                        return false;
                }
                return true;
            }
        }

        public string DoesNotHaveRequiredAuthorisationString
        {
            get
            {
                // Builds the message from the version's own Description, not the definition's,
                // plus StatusString. An unmatched status therefore leaves the text after the final
                // colon empty.
                String str = String.Format("{0} does not have the required authorisation. Current permit status: {1}", PermitVersion.Description, StatusString);

                return str;
            }
        }

        /// <summary>
        /// True only for a permit not yet issued whose authorisation is either not configured or
        /// backed by at least one Authorisation signature, and for which RequiresAuthoriser reports
        /// nothing outstanding. Example: Mandatory with a threshold value of 2 and one signature
        /// passes the first test but fails RequiresAuthoriser, so the result is false. Once
        /// IsIssued is true, this always returns false.
        /// </summary>
        public bool IsAuthorised
        {
            get
            {
                if (!IsIssued && (PermitVersion.Permit.AuthorisationType == null || PermitVersion.Permit.AuthorisationType == (int)SignatureType.None || PermitVersion.Permit.MinAuthorisationType == (int)SignatureType.None || CompanyPermitSignatures.Count(ps => ps.SignatureType == (int)CompanyPermitSignatureTypes.Authorisation) > 0))
                {
                    if (!RequiresAuthoriser)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Mirrors IsAuthorised for the handback stage. It requires IsIssued to be true and uses
        /// the handback authorisation settings and HandbackAuthorisation signatures.
        /// </summary>
        public bool IsAuthorisedHandBack
        {
            get
            {
                if (IsIssued && (PermitVersion.Permit.AuthorisationHandbackType == null || PermitVersion.Permit.AuthorisationHandbackType == (int)SignatureType.None || PermitVersion.Permit.MinAuthorisationHandbackType == (int)SignatureType.None || CompanyPermitSignatures.Count(ps => ps.SignatureType == (int)CompanyPermitSignatureTypes.HandbackAuthorisation) > 0))
                {
                    if (!RequiresHandbackAuthoriser)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Unlike IsAuthorised, this ignores IsIssued and the configured-or-signed test. It only
        /// asks whether RequiresAuthoriser sees anything outstanding, so a permit with no
        /// authorisation configured reports true.
        /// </summary>
        public bool HasAuthorisation
	    {
            get
            {
                return !RequiresAuthoriser;
            }
        }

        public bool HasHandbackAuthorisation
        {
            get
            {
                // Counts HandbackAuthorisation signatures only and never consults the handback
                // settings. With no such signature it is false, even when none is required.
                return CompanyPermitSignatures.Where(ps => ps.SignatureType == (int)CompanyPermitSignatureTypes.HandbackAuthorisation).Count() > 0;
            }
        }

        public bool IsOverdue
        {
            get
            {
                // Compares EndDate with local DateTime.Now as stored, without converting its Kind.
                // A null EndDate is never overdue.
                return EndDate.HasValue ? EndDate.Value < DateTime.Now : false;
            }
        }

        public bool CanBeIssued
        {
            get
            {
                // Requires all of the following: a related PermitVersion, a definition whose
                // IsIssued flag is true, this permit not yet issued, acceptance and authorisation
                // requirements met, and Status not equal to RequiresAuthorisation. The
                // PermitVersion null test comes first so that && short-circuits before
                // PermitVersion.Permit is dereferenced.
                return PermitVersion != null && PermitVersion.Permit.IsIssued == true && !IsIssued && HasRequiredAcceptance && HasRequiredAuthorisation && Status != (int)CompanyPermitStatus.RequiresAuthorisation;
            }
        }

        public bool CanBeHandedBack
        {
            get
            {
                // Handback equivalent of CanBeIssued. It reads the definition's IsHandedBack flag,
                // not this entity's, and requires the permit to be issued and both handback
                // requirements to be met. Status is not checked.
                return PermitVersion != null && PermitVersion.Permit.IsHandedBack == true && IsIssued && HasRequiredHandbackAcceptance && HasRequiredHandbackAuthorisation;
            }
        }

        /// <summary>
        /// Builds plain text with one "date: details" line per note, each ending in CRLF.
        /// ParseTemplate HTML-encodes this text before inserting it.
        /// </summary>
        public String GetNotes
        {
            get
            {
                // With no notes, the result stays an empty string.
                String str = String.Empty;
                if (CompanyPermitNotes != null)
                {
                    // OrderBy on the nullable CreationDate sorts undated notes first, then the
                    // rest from oldest to newest.
                    foreach (var permitNote in CompanyPermitNotes.OrderBy(n => n.CreationDate))
                    {
                        // A note without a CreationDate gets an empty date part, so its line
                        // starts with ": ".
                        str += String.Format("{0}: {1}\r\n", permitNote.CreationDate.HasValue ? FenraFen.DateTimeHelper.ToNiceDateString(permitNote.CreationDate.Value) : String.Empty, permitNote.Details);
                    }
                }
                return str;
            }
        }

        /// <summary>
        /// Uses the locations linked to this company permit when there are any. Otherwise it
        /// returns a one-element list holding the definition's Location, so callers get at least
        /// one entry.
        /// </summary>
        public List<Location> PermitLocations
        {
            get
            {
                if (Locations.Count > 0)
                {
                    // ToList returns a new list, so callers can change it without altering the
                    // entity's collection.
                    return Locations.ToList();
                }
                else
                {
                    return new List<Location> { PermitVersion.Permit.Location };
                }
            }
        }

        public String PermitLocationsString
        {
            get
            {
                // Joins the Description of each entry in PermitLocations with ", ". Example:
                // linked locations A and B give "A, B"; with none linked, it gives the single
                // description of the definition's location.
                return String.Join(", ", PermitLocations.Select(l => l.Description).ToArray());
            }
        }

        /// <summary>
        /// Passes PermitLocations and the StartDate–EndDate range to the definition's
        /// CheckForConflict, forwarding ActiveOnly, db and PermitId unchanged. Without both dates,
        /// no check runs and the result is None with an empty message list.
        /// </summary>
        public Tuple<PermitConflictAction, List<String>> CheckForConflict(Boolean ActiveOnly, BriroTo db, Guid PermitId)
        {
            if (StartDate.HasValue && EndDate.HasValue)
            {
                var res = PermitVersion.Permit.CheckForConflict(PermitLocations, StartDate.Value, EndDate.Value, ActiveOnly, db, PermitId);
                // Softens a RequiresAuthorisation outcome to Warning, keeping its messages, once
                // Status is numerically past RequiresAuthorisation. This relies on the numeric
                // order of the CompanyPermitStatus values. A Status equal to RequiresAuthorisation
                // keeps the original result.
                if (res.Item1 == PermitConflictAction.RequiresAuthorisation && Status > (int)CompanyPermitStatus.RequiresAuthorisation)
                    return new Tuple<PermitConflictAction, List<String>>(PermitConflictAction.Warning, res.Item2);
                else
                    return res;
            }
            else
                return new Tuple<PermitConflictAction, List<String>>(PermitConflictAction.None, new List<String>());
        }

        /// <summary>
        /// Replaces placeholders in an HTML template with this permit's values and returns the new
        /// string. The visit, user and combined id placeholders are blanked, text values are
        /// HTML-encoded, dates are formatted with String.Format, a QR code is embedded as a base64
        /// PNG, and signature blocks go to SignatureHelper.ParseTemplate. A null Template throws on
        /// the first Replace, and String.Replace is case-sensitive, so placeholders must match
        /// exactly.
        /// </summary>
        public String ParseTemplate(String Template)
        {
            Template = Template.Replace("+Permit.VisitPermitId+", "");
            Template = Template.Replace("+Permit.UserPermitId+", "");
            Template = Template.Replace("+Permit.CompanyPermitId+", this.Return(p => p.CompanyPermitId.ToString(), "No Company Permit Id"));
            Template = Template.Replace("+Permit.VisitCompanyUserPermitId+", "");
            // PermitNumber and the location list are HTML-encoded, so characters such as < and &
            // in them become entities instead of markup.
            Template = Template.Replace("+Permit.PermitNumber+", System.Net.WebUtility.HtmlEncode(this.Return(p => p.PermitNumber, "No Permit Number")));
            // Version is a nullable double. ToString uses the current culture, so a fractional
            // version's decimal separator can vary.
            Template = Template.Replace("+Permit.Version+", this.Return(p => p.Version.ToString(), ""));
            Template = Template.Replace("+Permit.Location+", System.Net.WebUtility.HtmlEncode(this.Return(p => p.PermitLocationsString.ToString(), "")));

            // The MemoryStream holds the PNG only long enough for ToArray to copy it out; the
            // using block then disposes it.
            using (var ms = new System.IO.MemoryStream())
            {
                // The QR payload is formatted from PermitId, the definition's id rather than
                // CompanyPermitId, and encoded in alphanumeric mode with error-correction level M.
                var img = QRCodeHelper.GetQRCodeImage(String.Format("{0}M{1}", ".", PermitId), 2, 2, MessagingToolkit.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.ALPHA_NUMERIC, MessagingToolkit.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.M);

                // Saving as PNG matches the data:image/png URI built below.
                img.Save(ms, ImageFormat.Png);
                var buffer = ms.ToArray();

                // Inlining the image as a data URI means the rendered HTML needs no separate image
                // request.
                Template = Template.Replace("+QRCODE.PermitId+", "<img src=\"data:image/png;base64," + Convert.ToBase64String(buffer) + "\" />");
            }
            

            // String.Format writes an empty string for a null DateTime?, so a missing date blanks
            // its placeholders instead of throwing. Each placeholder ends in +, so
            // +Permit.StartDate+ never matches inside +Permit.StartDateTime+, and the order of
            // these replacements does not matter.
            Template = Template.Replace("+Permit.StartDate+", String.Format("{0:dd/MM/yyyy}", StartDate));
            Template = Template.Replace("+Permit.StartDateTime+", String.Format("{0:dd/MM/yyyy HH:mm}", StartDate));
            Template = Template.Replace("+Permit.StartDateYear+", String.Format("{0:yyyy}", StartDate));
            Template = Template.Replace("+Permit.StartDateMonth+", String.Format("{0:MM}", StartDate));
            Template = Template.Replace("+Permit.StartDateDay+", String.Format("{0:dd}", StartDate));
            Template = Template.Replace("+Permit.StartDateHour+", String.Format("{0:HH}", StartDate));
            Template = Template.Replace("+Permit.StartDateMinute+", String.Format("{0:mm}", StartDate));

            // EndDate placeholders follow the same formats and null handling as the StartDate
            // ones.
            Template = Template.Replace("+Permit.EndDate+", String.Format("{0:dd/MM/yyyy}", EndDate));
            Template = Template.Replace("+Permit.EndDateTime+", String.Format("{0:dd/MM/yyyy HH:mm}", EndDate));
            Template = Template.Replace("+Permit.EndDateYear+", String.Format("{0:yyyy}", EndDate));
            Template = Template.Replace("+Permit.EndDateMonth+", String.Format("{0:MM}", EndDate));
            Template = Template.Replace("+Permit.EndDateDay+", String.Format("{0:dd}", EndDate));
            Template = Template.Replace("+Permit.EndDateHour+", String.Format("{0:HH}", EndDate));
            Template = Template.Replace("+Permit.EndDateMinute+", String.Format("{0:mm}", EndDate));

            // When LastIssuedDate is null, each of these placeholders becomes empty.
            Template = Template.Replace("+Permit.LastIssuedDate+", String.Format("{0:dd/MM/yyyy}", LastIssuedDate));
            Template = Template.Replace("+Permit.LastIssuedDateTime+", String.Format("{0:dd/MM/yyyy HH:mm}", LastIssuedDate));
            Template = Template.Replace("+Permit.LastIssuedDateYear+", String.Format("{0:yyyy}", LastIssuedDate));
            Template = Template.Replace("+Permit.LastIssuedDateMonth+", String.Format("{0:MM}", LastIssuedDate));
            Template = Template.Replace("+Permit.LastIssuedDateDay+", String.Format("{0:dd}", LastIssuedDate));
            Template = Template.Replace("+Permit.LastIssuedDateHour+", String.Format("{0:HH}", LastIssuedDate));
            Template = Template.Replace("+Permit.LastIssuedDateMinute+", String.Format("{0:mm}", LastIssuedDate));

            // The lead block uses the first signature whose UserId equals LeadUserId, whatever its
            // SignatureType. With no lead user, or no signature from that user, a list holding one
            // empty PermitSignature is passed, so SignatureHelper gets one blank entry rather than
            // an empty list.
            if (LeadUserId.HasValue)
            {
                var li = CompanyPermitSignatures.Where(u => u.UserId == LeadUserId).FirstOrDefault();
                if (li != null)
                    Template = SignatureHelper.ParseTemplate(Template, "+PERMIT.LEAD", new List<PermitSignature>() { new PermitSignature() { User = li.User, Signature = li.Signature, Name = li.Name, DateCreated = li.DateCreated } });
                else
                    Template = SignatureHelper.ParseTemplate(Template, "+PERMIT.LEAD", new List<PermitSignature>() { new PermitSignature() { } });
            }
            else
                Template = SignatureHelper.ParseTemplate(Template, "+PERMIT.LEAD", new List<PermitSignature>() { new PermitSignature() { } });

            // Each signature type is copied into PermitSignature objects carrying User, Signature,
            // Name and DateCreated, and passed under its own upper-case +PERMIT prefix. A type
            // with no signatures passes an empty list, unlike the lead block.
            var sl = CompanyPermitSignatures.Where(cps => cps.SignatureType == (int)CompanyPermitSignatureTypes.Acceptance).Select(cps => new PermitSignature { User = cps.User, Signature = cps.Signature, Name = cps.Name, DateCreated = cps.DateCreated }).ToList();
            Template = SignatureHelper.ParseTemplate(Template, "+PERMIT.ACCEPTANCE", sl);
            sl = CompanyPermitSignatures.Where(cps => cps.SignatureType == (int)CompanyPermitSignatureTypes.HandbackAcceptance).Select(cps => new PermitSignature { User = cps.User, Signature = cps.Signature, Name = cps.Name, DateCreated = cps.DateCreated }).ToList();
            Template = SignatureHelper.ParseTemplate(Template, "+PERMIT.HANDBACKACCEPTANCE", sl);
            sl = CompanyPermitSignatures.Where(cps => cps.SignatureType == (int)CompanyPermitSignatureTypes.Authorisation).Select(cps => new PermitSignature { User = cps.User, Signature = cps.Signature, Name = cps.Name, DateCreated = cps.DateCreated }).ToList();
            Template = SignatureHelper.ParseTemplate(Template, "+PERMIT.AUTHORISER", sl);
            sl = CompanyPermitSignatures.Where(cps => cps.SignatureType == (int)CompanyPermitSignatureTypes.HandbackAuthorisation).Select(cps => new PermitSignature { User = cps.User, Signature = cps.Signature, Name = cps.Name, DateCreated = cps.DateCreated }).ToList();
            Template = SignatureHelper.ParseTemplate(Template, "+PERMIT.HANDBACKAUTHORISER", sl);

            // Notes are HTML-encoded before CRLF becomes <br />. In the reverse order, the tags
            // would be encoded into visible &lt;br /&gt; text.
            Template = Template.Replace("+Permit.Notes+", System.Net.WebUtility.HtmlEncode(GetNotes).Replace("\r\n", "<br />"));

            // Any placeholder not handled above is left in the output unchanged.
            return Template;
        }

        /// <summary>
        /// Create a new CompanyPermit object.
        /// </summary>
        /// <param name="companyPermitId">Initial value of the CompanyPermitId property.</param>
        /// <param name="companyId">Initial value of the CompanyId property.</param>
        /// <param name="permitId">Initial value of the PermitId property.</param>
        /// <param name="isIssued">Initial value of the IsIssued property.</param>
        /// <param name="isHandedBack">Initial value of the IsHandedBack property.</param>
        /// <param name="status">Initial value of the Status property.</param>
        public static CompanyPermit CreateCompanyPermit(global::System.Guid companyPermitId, global::System.Guid companyId, global::System.Guid permitId, global::System.Boolean isIssued, global::System.Boolean isHandedBack, global::System.Int32 status)
        {
            // Starts from the constructor, so Version, Notifications and Info keep their defaults.
            // The key, company, permit, issue and handback flags and status passed in overwrite
            // the constructor's values.
            CompanyPermit companyPermit = new CompanyPermit();
            // Replaces the Guid chosen by the constructor, so the caller's id becomes the key.
            companyPermit.CompanyPermitId = companyPermitId;
            companyPermit.CompanyId = companyId;
            companyPermit.PermitId = permitId;
            companyPermit.IsIssued = isIssued;
            companyPermit.IsHandedBack = isHandedBack;
            companyPermit.Status = status;
            return companyPermit;
        }
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CompanyPermitId
        {
            get
            {
                return _CompanyPermitId;
            }
            set
            {
                // The key setter skips the change notifications when the value is unchanged. The
                // other setters below report a change on every assignment, even with an equal
                // value.
                if (_CompanyPermitId != value)
                {
                    // Changing is reported before the field is written and Changed after it, so
                    // the object context can record the original value and mark the property
                    // modified. Every setter below keeps the same order.
                    this.ReportPropertyChanging("CompanyPermitId");
                    _CompanyPermitId = StructuralObject.SetValidValue(value, "CompanyPermitId");
                    this.ReportPropertyChanged("CompanyPermitId");
                }
            }
        }
        /// <summary>
        /// Backing field for the key. Assigning it directly bypasses the change notifications, so
        /// writes should go through the property.
        /// </summary>
        private global::System.Guid _CompanyPermitId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> ParentCompanyPermitId
        {
            get
            {
                return _ParentCompanyPermitId;
            }
            set
            {
                // A null value means no parent id is recorded for this permit.
                this.ReportPropertyChanging("ParentCompanyPermitId");
                _ParentCompanyPermitId = StructuralObject.SetValidValue(value, "ParentCompanyPermitId");
                this.ReportPropertyChanged("ParentCompanyPermitId");
            }
        }
        private Nullable<global::System.Guid> _ParentCompanyPermitId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CompanyId
        {
            get
            {
                return _CompanyId;
            }
            set
            {
                // Non-nullable Guid set by CreateCompanyPermit. The Company navigation property
                // below reaches the related entity.
                this.ReportPropertyChanging("CompanyId");
                _CompanyId = StructuralObject.SetValidValue(value, "CompanyId");
                this.ReportPropertyChanged("CompanyId");
            }
        }
        private global::System.Guid _CompanyId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PermitId
        {
            get
            {
                return _PermitId;
            }
            set
            {
                // ParseTemplate uses this value to build the QR code payload.
                this.ReportPropertyChanging("PermitId");
                _PermitId = StructuralObject.SetValidValue(value, "PermitId");
                this.ReportPropertyChanged("PermitId");
            }
        }
        private global::System.Guid _PermitId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PermitVersionId
        {
            get
            {
                return _PermitVersionId;
            }
            set
            {
                // Nullable. The workflow members read PermitVersion.Permit, which needs the
                // related PermitVersion to be present, not just this id.
                this.ReportPropertyChanging("PermitVersionId");
                _PermitVersionId = StructuralObject.SetValidValue(value, "PermitVersionId");
                this.ReportPropertyChanged("PermitVersionId");
            }
        }
        private Nullable<global::System.Guid> _PermitVersionId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> VisitId
        {
            get
            {
                return _VisitId;
            }
            set
            {
                this.ReportPropertyChanging("VisitId");
                _VisitId = StructuralObject.SetValidValue(value, "VisitId");
                this.ReportPropertyChanged("VisitId");
            }
        }
        private Nullable<global::System.Guid> _VisitId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PermitNumber
        {
            get
            {
                return _PermitNumber;
            }
            set
            {
                this.ReportPropertyChanging("PermitNumber");
                // The true argument marks the string as nullable, so SetValidValue accepts null
                // here. ParseTemplate HTML-encodes this value.
                _PermitNumber = StructuralObject.SetValidValue(value, true, "PermitNumber");
                this.ReportPropertyChanged("PermitNumber");
            }
        }
        private global::System.String _PermitNumber;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> LeadUserId
        {
            get
            {
                return _LeadUserId;
            }
            set
            {
                this.ReportPropertyChanging("LeadUserId");
                // ParseTemplate matches signatures against this id to fill the lead signature
                // block.
                _LeadUserId = StructuralObject.SetValidValue(value, "LeadUserId");
                this.ReportPropertyChanged("LeadUserId");
            }
        }
        private Nullable<global::System.Guid> _LeadUserId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> SignatureId
        {
            get
            {
                return _SignatureId;
            }
            set
            {
                this.ReportPropertyChanging("SignatureId");
                _SignatureId = StructuralObject.SetValidValue(value, "SignatureId");
                this.ReportPropertyChanged("SignatureId");
            }
        }
        private Nullable<global::System.Guid> _SignatureId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> Version
        {
            get
            {
                return _Version;
            }
            set
            {
                // Nullable double, set to 0 by the constructor and written into +Permit.Version+
                // by ParseTemplate.
                this.ReportPropertyChanging("Version");
                _Version = StructuralObject.SetValidValue(value, "Version");
                this.ReportPropertyChanged("Version");
            }
        }
        private Nullable<global::System.Double> _Version;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> StartDate
        {
            get
            {
                return _StartDate;
            }
            set
            {
                this.ReportPropertyChanging("StartDate");
                // CheckForConflict only runs when both StartDate and EndDate are set, and
                // DateString and DescriptionDates need both to be set.
                _StartDate = StructuralObject.SetValidValue(value, "StartDate");
                this.ReportPropertyChanged("StartDate");
            }
        }
        private Nullable<global::System.DateTime> _StartDate;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> EndDate
        {
            get
            {
                return _EndDate;
            }
            set
            {
                this.ReportPropertyChanging("EndDate");
                // IsOverdue compares this value with the current local time.
                _EndDate = StructuralObject.SetValidValue(value, "EndDate");
                this.ReportPropertyChanged("EndDate");
            }
        }
        private Nullable<global::System.DateTime> _EndDate;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> AuthoriserUserId
        {
            get
            {
                return _AuthoriserUserId;
            }
            set
            {
                this.ReportPropertyChanging("AuthoriserUserId");
                _AuthoriserUserId = StructuralObject.SetValidValue(value, "AuthoriserUserId");
                this.ReportPropertyChanged("AuthoriserUserId");
            }
        }
        private Nullable<global::System.Guid> _AuthoriserUserId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> AuthoriserSignatureId
        {
            get
            {
                return _AuthoriserSignatureId;
            }
            set
            {
                this.ReportPropertyChanging("AuthoriserSignatureId");
                _AuthoriserSignatureId = StructuralObject.SetValidValue(value, "AuthoriserSignatureId");
                this.ReportPropertyChanged("AuthoriserSignatureId");
            }
        }
        private Nullable<global::System.Guid> _AuthoriserSignatureId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsIssued
        {
            get
            {
                return _IsIssued;
            }
            set
            {
                this.ReportPropertyChanging("IsIssued");
                // Separates the pre-issue checks (IsAuthorised and CanBeIssued) from the handback
                // checks (IsAuthorisedHandBack and CanBeHandedBack).
                _IsIssued = StructuralObject.SetValidValue(value, "IsIssued");
                this.ReportPropertyChanged("IsIssued");
            }
        }
        private global::System.Boolean _IsIssued;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> LastIssuedDate
        {
            get
            {
                return _LastIssuedDate;
            }
            set
            {
                this.ReportPropertyChanging("LastIssuedDate");
                // Feeds the +Permit.LastIssuedDate...+ placeholders in ParseTemplate.
                _LastIssuedDate = StructuralObject.SetValidValue(value, "LastIssuedDate");
                this.ReportPropertyChanged("LastIssuedDate");
            }
        }
        private Nullable<global::System.DateTime> _LastIssuedDate;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsHandedBack
        {
            get
            {
                return _IsHandedBack;
            }
            set
            {
                this.ReportPropertyChanging("IsHandedBack");
                // Set to false by the constructor. CanBeHandedBack reads the definition's
                // IsHandedBack flag, not this one.
                _IsHandedBack = StructuralObject.SetValidValue(value, "IsHandedBack");
                this.ReportPropertyChanged("IsHandedBack");
            }
        }
        private global::System.Boolean _IsHandedBack;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Notifications
        {
            get
            {
                return _Notifications;
            }
            set
            {
                this.ReportPropertyChanging("Notifications");
                // Set to 0 by the constructor; nullable in the store.
                _Notifications = StructuralObject.SetValidValue(value, "Notifications");
                this.ReportPropertyChanged("Notifications");
            }
        }
        private Nullable<global::System.Int32> _Notifications;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Info
        {
            get
            {
                return _Info;
            }
            set
            {
                this.ReportPropertyChanging("Info");
                // The constructor sets this to an empty string rather than null. The true argument
                // lets SetValidValue accept null on later assignments.
                _Info = StructuralObject.SetValidValue(value, true, "Info");
                this.ReportPropertyChanged("Info");
            }
        }
        private global::System.String _Info;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Permit
        {
            get
            {
                return _Permit;
            }
            set
            {
                // This Permit is a string column, not the permit entity. Inside this class the
                // definition is reached through PermitVersion.Permit, and PermitFK navigates to
                // the Permit entity directly.
                this.ReportPropertyChanging("Permit");
                _Permit = StructuralObject.SetValidValue(value, true, "Permit");
                this.ReportPropertyChanged("Permit");
            }
        }
        private global::System.String _Permit;
    
        /// <summary>
        /// No Metadata Documentation available.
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
                this.ReportPropertyChanging("Status");
                // Stored as an int. Workflow members compare it with CompanyPermitStatus values
                // cast to int, and CheckForConflict depends on their numeric order.
                _Status = StructuralObject.SetValidValue(value, "Status");
                this.ReportPropertyChanged("Status");
            }
        }
        private global::System.Int32 _Status;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> LastHandbackDate
        {
            get
            {
                return _LastHandbackDate;
            }
            set
            {
                this.ReportPropertyChanging("LastHandbackDate");
                _LastHandbackDate = StructuralObject.SetValidValue(value, "LastHandbackDate");
                this.ReportPropertyChanged("LastHandbackDate");
            }
        }
        private Nullable<global::System.DateTime> _LastHandbackDate;

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermit_Company", "Company")]
        public Company Company
        {
            get
            {
                // Reads the related Company through the FK_CompanyPermit_Company association.
                // Value is null when the reference holds no entity.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_CompanyPermit_Company", "Company").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_CompanyPermit_Company", "Company").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Company> CompanyReference
        {
            get
            {
                // Exposes the EntityReference itself, so callers can Load it or read its EntityKey
                // without touching the Company entity.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_CompanyPermit_Company", "Company");
            }
            set
            {
                // A null assignment is ignored. A non-null reference, such as one restored through
                // the DataMember attribute, is attached with InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Company>("FoxModel.FK_CompanyPermit_Company", "Company", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermit_AuthoriserSignature", "Signature")]
        public Signature AuthoriserSignature
        {
            get
            {
                // Follows the same pattern as Company, over FK_CompanyPermit_AuthoriserSignature.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_CompanyPermit_AuthoriserSignature", "Signature").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_CompanyPermit_AuthoriserSignature", "Signature").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Signature> AuthoriserSignatureReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_CompanyPermit_AuthoriserSignature", "Signature");
            }
            set
            {
                // Null is ignored, as in the other reference setters.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Signature>("FoxModel.FK_CompanyPermit_AuthoriserSignature", "Signature", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermit_AuthoriserUser", "User")]
        public User AuthoriserUser
        {
            get
            {
                // Follows the same pattern as Company, over FK_CompanyPermit_AuthoriserUser.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_CompanyPermit_AuthoriserUser", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_CompanyPermit_AuthoriserUser", "User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<User> AuthoriserUserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_CompanyPermit_AuthoriserUser", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_CompanyPermit_AuthoriserUser", "User", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermit_CompanyPermit", "CompanyPermit1")]
        public EntityCollection<CompanyPermit> CompanyPermitParent
        {
            get
            {
                // Collection end, in role CompanyPermit1, of the self-association
                // FK_CompanyPermit_CompanyPermit. CompanyPermit2 below is the single end of the
                // same association.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CompanyPermit>("FoxModel.FK_CompanyPermit_CompanyPermit", "CompanyPermit1");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CompanyPermit>("FoxModel.FK_CompanyPermit_CompanyPermit", "CompanyPermit1", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermit_CompanyPermit", "CompanyPermit")]
        public CompanyPermit CompanyPermit2
        {
            get
            {
                // Single end, in role CompanyPermit, of the same self-association that
                // CompanyPermitParent reads as a collection.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CompanyPermit>("FoxModel.FK_CompanyPermit_CompanyPermit", "CompanyPermit").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CompanyPermit>("FoxModel.FK_CompanyPermit_CompanyPermit", "CompanyPermit").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<CompanyPermit> CompanyPermit2Reference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CompanyPermit>("FoxModel.FK_CompanyPermit_CompanyPermit", "CompanyPermit");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<CompanyPermit>("FoxModel.FK_CompanyPermit_CompanyPermit", "CompanyPermit", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermit_LeadSignature", "Signature")]
        public Signature LeadSignature
        {
            get
            {
                // Separate from the lead block in ParseTemplate, which finds the lead's signature
                // in CompanyPermitSignatures by LeadUserId rather than through this reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_CompanyPermit_LeadSignature", "Signature").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_CompanyPermit_LeadSignature", "Signature").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Signature> LeadSignatureReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_CompanyPermit_LeadSignature", "Signature");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Signature>("FoxModel.FK_CompanyPermit_LeadSignature", "Signature", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermit_LeadUser", "User")]
        public User LeadUser
        {
            get
            {
                // LeadUserFullName reads this reference and falls back to an empty string when it
                // is null.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_CompanyPermit_LeadUser", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_CompanyPermit_LeadUser", "User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<User> LeadUserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_CompanyPermit_LeadUser", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_CompanyPermit_LeadUser", "User", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermit_Permit", "Permit")]
        public Permit PermitFK
        {
            get
            {
                // Reaches the Permit entity over FK_CompanyPermit_Permit. The workflow rules in
                // this class read the definition through PermitVersion.Permit instead.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_CompanyPermit_Permit", "Permit").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_CompanyPermit_Permit", "Permit").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Permit> PermitFKReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_CompanyPermit_Permit", "Permit");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Permit>("FoxModel.FK_CompanyPermit_Permit", "Permit", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermit_PermitVersion", "PermitVersion")]
        public PermitVersion PermitVersion
        {
            get
            {
                // The acceptance, authorisation and template members dereference this property and
                // its Permit. They throw NullReferenceException when it is null; only CanBeIssued
                // and CanBeHandedBack test for null first.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PermitVersion>("FoxModel.FK_CompanyPermit_PermitVersion", "PermitVersion").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PermitVersion>("FoxModel.FK_CompanyPermit_PermitVersion", "PermitVersion").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<PermitVersion> PermitVersionReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PermitVersion>("FoxModel.FK_CompanyPermit_PermitVersion", "PermitVersion");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PermitVersion>("FoxModel.FK_CompanyPermit_PermitVersion", "PermitVersion", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermit_Visit", "Visit")]
        public Visit Visit
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Visit>("FoxModel.FK_CompanyPermit_Visit", "Visit").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Visit>("FoxModel.FK_CompanyPermit_Visit", "Visit").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Visit> VisitReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Visit>("FoxModel.FK_CompanyPermit_Visit", "Visit");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Visit>("FoxModel.FK_CompanyPermit_Visit", "Visit", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermitAudit_CompanyPermit", "CompanyPermitAudit")]
        public EntityCollection<CompanyPermitAudit> CompanyPermitAudits
        {
            get
            {
                // AddAudit writes to this collection and RestorePermitStatus searches it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CompanyPermitAudit>("FoxModel.FK_CompanyPermitAudit_CompanyPermit", "CompanyPermitAudit");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CompanyPermitAudit>("FoxModel.FK_CompanyPermitAudit_CompanyPermit", "CompanyPermitAudit", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermitDocument_CompanyPermit", "CompanyPermitDocument")]
        public EntityCollection<CompanyPermitDocument> CompanyPermitDocuments
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CompanyPermitDocument>("FoxModel.FK_CompanyPermitDocument_CompanyPermit", "CompanyPermitDocument");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CompanyPermitDocument>("FoxModel.FK_CompanyPermitDocument_CompanyPermit", "CompanyPermitDocument", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermitNote_CompanyPermit", "CompanyPermitNote")]
        public EntityCollection<CompanyPermitNote> CompanyPermitNotes
        {
            get
            {
                // GetNotes reads this collection, sorted by CreationDate.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CompanyPermitNote>("FoxModel.FK_CompanyPermitNote_CompanyPermit", "CompanyPermitNote");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CompanyPermitNote>("FoxModel.FK_CompanyPermitNote_CompanyPermit", "CompanyPermitNote", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermitSignature_CompanyPermit", "CompanyPermitSignature")]
        public EntityCollection<CompanyPermitSignature> CompanyPermitSignatures
        {
            get
            {
                // Each row's SignatureType decides which check and which template block it counts
                // toward: Acceptance, Authorisation, HandbackAcceptance or HandbackAuthorisation.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CompanyPermitSignature>("FoxModel.FK_CompanyPermitSignature_CompanyPermit", "CompanyPermitSignature");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CompanyPermitSignature>("FoxModel.FK_CompanyPermitSignature_CompanyPermit", "CompanyPermitSignature", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermitNotificationAudit_CompanyPermit", "CompanyPermitNotificationAudit")]
        public EntityCollection<CompanyPermitNotificationAudit> CompanyPermitNotificationAudits
        {
            get
            {
                // Follows the same collection pattern as CompanyPermitAudits, over
                // FK_CompanyPermitNotificationAudit_CompanyPermit.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CompanyPermitNotificationAudit>("FoxModel.FK_CompanyPermitNotificationAudit_CompanyPermit", "CompanyPermitNotificationAudit");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CompanyPermitNotificationAudit>("FoxModel.FK_CompanyPermitNotificationAudit_CompanyPermit", "CompanyPermitNotificationAudit", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "CompanyPermitLocation", "Location")]
        public EntityCollection<Location> Locations
        {
            get
            {
                // Locations linked through the CompanyPermitLocation association. When this is
                // empty, PermitLocations falls back to the definition's single Location.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Location>("FoxModel.CompanyPermitLocation", "Location");
            }
            set
            {
                // Null assignments are ignored, as in the other collection setters.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Location>("FoxModel.CompanyPermitLocation", "Location", value);
                }
            }
        }

        #endregion

    }
}
