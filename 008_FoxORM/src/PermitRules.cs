using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using FenraFen;

namespace Fox.ORM
{
    /// <summary>
    /// One signature on a permit, as a template shows it.
    /// </summary>
    public class PermitSignature
    {
        public User User { get; set; }
        public Signature Signature { get; set; }
        public string Name { get; set; }
        public DateTime? DateCreated { get; set; }
    }

    /// <summary>
    /// The signature rules and template fields that user, visit and visit company user permits
    /// share with company permits.
    /// </summary>
    internal static class PermitRules
    {
        /// <summary>
        /// A Mandatory policy needs at least the minimum number of signatures, a OnceOnly policy one.
        /// </summary>
        internal static bool RequiresSignatures(int? Policy, int? Minimum, int Count)
        {
            if (Minimum == null || Minimum == (int)SignatureType.None)
                return false;
            if (Policy == (int)SignatureType.Mandatory)
                return Count < Minimum;
            if (Policy == (int)SignatureType.OnceOnly)
                return Count == 0;
            return false;
        }

        internal static bool HasRequired(int? Policy, int? Minimum, int Count)
        {
            if (Policy != null && Policy != (int)SignatureType.None && Minimum != (int)SignatureType.None)
                return !RequiresSignatures(Policy, Minimum, Count);
            return true;
        }

        /// <summary>
        /// The status's name as the screens show it.
        /// </summary>
        internal static string StatusString(int Status)
        {
            switch (Status)
            {
                case (int)CompanyPermitStatus.Cancelled: return "Cancelled";
                case (int)CompanyPermitStatus.Created: return "Created";
                case (int)CompanyPermitStatus.Submitted: return "Submitted";
                case (int)CompanyPermitStatus.RequiresAuthorisation: return "Requires Authorisation";
                case (int)CompanyPermitStatus.Started: return "Started";
                case (int)CompanyPermitStatus.Authorised: return "Authorised";
                case (int)CompanyPermitStatus.Issued: return "Issued";
                case (int)CompanyPermitStatus.HandedBack: return "Handed Back";
                case (int)CompanyPermitStatus.Completed: return "Completed";
                default: return string.Empty;
            }
        }

        internal static string Notes(IEnumerable<Tuple<DateTime?, string>> Notes)
        {
            string str = String.Empty;
            foreach (var note in Notes.OrderBy(n => n.Item1))
                str += String.Format("{0}: {1}\r\n", note.Item1.HasValue ? DateTimeHelper.ToNiceDateString(note.Item1.Value) : String.Empty, note.Item2);
            return str;
        }

        /// <summary>
        /// Fills the +Permit.…+ fields: the id field of this kind of permit (the other kinds' ids
        /// are blanked), number, version, locations, the permit's QR code, the dates, the signatures
        /// by kind and the notes.
        /// </summary>
        internal static string ParseTemplate(string Template, string IdField, Guid Id, string PermitNumber, double? Version, string Locations, Guid PermitId,
            DateTime? StartDate, DateTime? EndDate, DateTime? LastIssuedDate, PermitSignature Lead, ILookup<int?, PermitSignature> Signatures, string Notes)
        {
            foreach (string field in new[] { "VisitPermitId", "UserPermitId", "CompanyPermitId", "VisitCompanyUserPermitId" })
                Template = Template.Replace("+Permit." + field + "+", field == IdField ? Id.ToString() : "");
            Template = Template.Replace("+Permit.PermitNumber+", System.Net.WebUtility.HtmlEncode(PermitNumber ?? "No Permit Number"));
            Template = Template.Replace("+Permit.Version+", Version.HasValue ? Version.ToString() : "");
            Template = Template.Replace("+Permit.Location+", System.Net.WebUtility.HtmlEncode(Locations ?? ""));

            using (var ms = new System.IO.MemoryStream())
            using (var img = QRCodeHelper.GetQRCodeImage(String.Format("{0}M{1}", ".", PermitId), 2, 2, MessagingToolkit.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.ALPHA_NUMERIC, MessagingToolkit.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.M))
            {
                img.Save(ms, ImageFormat.Png);
                Template = Template.Replace("+QRCODE.PermitId+", "<img src=\"data:image/png;base64," + Convert.ToBase64String(ms.ToArray()) + "\" />");
            }

            foreach (var date in new[] { Tuple.Create("StartDate", StartDate), Tuple.Create("EndDate", EndDate), Tuple.Create("LastIssuedDate", LastIssuedDate) })
            {
                Template = Template.Replace("+Permit." + date.Item1 + "+", String.Format("{0:dd/MM/yyyy}", date.Item2));
                Template = Template.Replace("+Permit." + date.Item1 + "Time+", String.Format("{0:dd/MM/yyyy HH:mm}", date.Item2));
                Template = Template.Replace("+Permit." + date.Item1 + "Year+", String.Format("{0:yyyy}", date.Item2));
                Template = Template.Replace("+Permit." + date.Item1 + "Month+", String.Format("{0:MM}", date.Item2));
                Template = Template.Replace("+Permit." + date.Item1 + "Day+", String.Format("{0:dd}", date.Item2));
                Template = Template.Replace("+Permit." + date.Item1 + "Hour+", String.Format("{0:HH}", date.Item2));
                Template = Template.Replace("+Permit." + date.Item1 + "Minute+", String.Format("{0:mm}", date.Item2));
            }

            Template = SignatureHelper.ParseTemplate(Template, "+PERMIT.LEAD", new List<PermitSignature>() { Lead ?? new PermitSignature() });
            Template = SignatureHelper.ParseTemplate(Template, "+PERMIT.ACCEPTANCE", Signatures[(int)CompanyPermitSignatureTypes.Acceptance].ToList());
            Template = SignatureHelper.ParseTemplate(Template, "+PERMIT.HANDBACKACCEPTANCE", Signatures[(int)CompanyPermitSignatureTypes.HandbackAcceptance].ToList());
            Template = SignatureHelper.ParseTemplate(Template, "+PERMIT.AUTHORISER", Signatures[(int)CompanyPermitSignatureTypes.Authorisation].ToList());
            Template = SignatureHelper.ParseTemplate(Template, "+PERMIT.HANDBACKAUTHORISER", Signatures[(int)CompanyPermitSignatureTypes.HandbackAuthorisation].ToList());

            Template = Template.Replace("+Permit.Notes+", System.Net.WebUtility.HtmlEncode(Notes).Replace("\r\n", "<br />"));
            return Template;
        }
    }

    /// <summary>
    /// Fills the signature fields of a template: for a prefix such as "+PERMIT.AUTHORISER" the
    /// fields are prefix + ".NAME+", ".DATE+", ".SIGNATURE+" (the signature as an image) and
    /// ".COUNT+"; with several signatures the names and dates are joined and the images follow each other.
    /// </summary>
    public static class SignatureHelper
    {
        public static string ParseTemplate(string Template, string Prefix, List<PermitSignature> Signatures)
        {
            Signatures = Signatures ?? new List<PermitSignature>();
            var named = Signatures.Where(s => s.User != null || s.Name != null).ToList();
            Template = Template.Replace(Prefix + ".NAME+", System.Net.WebUtility.HtmlEncode(string.Join(", ", named.Select(s => s.User != null ? s.User.FullName : s.Name))));
            Template = Template.Replace(Prefix + ".DATE+", string.Join(", ", named.Select(s => String.Format("{0:dd/MM/yyyy HH:mm}", s.DateCreated))));
            Template = Template.Replace(Prefix + ".COUNT+", named.Count.ToString());
            if (Template.Contains(Prefix + ".SIGNATURE+"))
            {
                string images = "";
                foreach (var signature in Signatures.Where(s => s.Signature != null))
                {
                    using (var bitmap = signature.Signature.PNGBitmap)
                    {
                        if (bitmap == null)
                            continue;
                        using (var ms = new System.IO.MemoryStream())
                        {
                            bitmap.Save(ms, ImageFormat.Png);
                            images += "<img src=\"data:image/png;base64," + Convert.ToBase64String(ms.ToArray()) + "\" />";
                        }
                    }
                }
                Template = Template.Replace(Prefix + ".SIGNATURE+", images);
            }
            return Template;
        }
    }
}

namespace Fox.ORM
{
    public partial class CompanyPermit
    {
        public const int AskedForPermit = UserPermit.AskedForPermit;
    }
}
