/*
 * Adds display and templating behaviour to the VisitEvent entity. The constructor gives every new
 * instance a fresh key, a few properties format Time and Type as text, and ParseTemplate
 * substitutes +VisitEvent.Name+ placeholders in a caller's template. ParseTemplate runs in stages:
 * first the database-backed fields, only when a BriroTo context is passed; then the time and
 * visit-user fields; then a performer section. That section fills names from db.Users or a fixed
 * automatic-checkout label, then blanks any performer placeholder still left.
 */
using System;
using System.Linq;
using FenraFen;

namespace Fox.ORM
{
    public partial class VisitEvent
    {


        /// <summary>
        /// Type must have a value here because TypeName reads Type.Value. A null Time becomes an
        /// empty string.
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0}: {1} {2}", GetType().FullName, TypeName, Time.HasValue ? Time.Value.ToNiceString() : string.Empty);
        }

        /// <summary>
        /// Every instance starts with a new random Guid key, including those made by
        /// CreateVisitEvent, which then overwrites it.
        /// </summary>
        public VisitEvent()
        {
            VisitEventId = Guid.NewGuid();
        }

        /// <summary>
        /// Casts the nullable Type to VisitEventTypes and passes the enum name through
        /// SpaceInfrontOfCaps. Check Type.HasValue first, as ParseTemplate does, because Type.Value
        /// throws InvalidOperationException when Type is null.
        /// </summary>
        public string TypeName
        {
            get
            {
                return ((VisitEventTypes)Type.Value).ToString().SpaceInfrontOfCaps();
            }
        }
        public string VerboseTimeString
        {
            get
            {
                return Time.HasValue ? Time.Value.ToVerboseString() : string.Empty;
            }
        }
        public string TimeString
        {
            get
            {
                return Time.HasValue ? Time.Value.ToNiceString() : string.Empty;
            }
        }
        /// <summary>
        /// Uses a fixed zero-padded day/month/year 24-hour layout. For example, hour 9 and minute 5
        /// end in "09:05".
        /// </summary>
        public string TimePaddedString
        {
            get
            {
                return Time.HasValue ? Time.Value.ToString("dd/MM/yyyy HH:mm") : string.Empty;
            }
        }

        /// <summary>
        /// Each Replace is literal and case-sensitive, replaces every occurrence and returns a new
        /// string, so placeholders must be spelled exactly as +VisitEvent.Name+. When db is null,
        /// the company, pass, signature, type, vehicle and visitor-type placeholders stay in the
        /// text as they are.
        /// </summary>
        public string ParseTemplate(string Template, BriroTo db)
        {
            if (db != null)
            {
                // SingleOrDefault expects at most one match and throws if several companies share
                // the id. No match gives "No company".
                var company = db.Companies.SingleOrDefault(c => c.CompanyId == this.CompanyId);
                Template = Template.Replace("+VisitEvent.CompanyName+", company != null ? company.Name : "No company");
                Template = Template.Replace("+VisitEvent.PassId+", this.Return(ve => ve.PassId.ToString(), "No Pass Id"));
                Template = Template.Replace("+VisitEvent.SignatureId+", this.Return(ve => ve.SignatureId.ToString(), "No Signature Id"));
                // Checked separately because TypeName reads Type.Value, which throws on a null
                // Type.
                Template = Template.Replace("+VisitEvent.Type+", this.Type.HasValue ? this.Return(ve => ve.TypeName, "No Type Name") : "No Type Name");
                Template = Template.Replace("+VisitEvent.VehicleReg+", this.Return(ve => ve.VehicleReg, "No Vehicle Reg"));
                var visitUserType = db.VisitUserTypes.SingleOrDefault(vut => vut.VisitUserTypeId == this.VisitUserTypeId);
                Template = Template.Replace("+VisitEvent.VisitUserType+", visitUserType != null ? visitUserType.Description : "No visitor type");
            }


            // These fields need no database. Year, Month, Day, Hour and Minute use plain ToString
            // without padding, so at 9:05 Hour gives "9" and Minute gives "5", while
            // +VisitEvent.Time+ gives "09:05".
            Template = Template.Replace("+VisitEvent.DateTime+", this.Return(ve => ve.VerboseTimeString, "No Time"));
            Template = Template.Replace("+VisitEvent.Time+", this.Time.HasValue ?  this.Time.Value.ToString("HH:mm") : "No Time");
            Template = Template.Replace("+VisitEvent.Year+", this.Time.HasValue ? this.Time.Value.Year.ToString() : string.Empty);
            Template = Template.Replace("+VisitEvent.Month+", this.Time.HasValue ? this.Time.Value.Month.ToString() : string.Empty);
            Template = Template.Replace("+VisitEvent.Day+", this.Time.HasValue ? this.Time.Value.Day.ToString() : string.Empty);
            Template = Template.Replace("+VisitEvent.Hour+", this.Time.HasValue ? this.Time.Value.Hour.ToString() : string.Empty);
            Template = Template.Replace("+VisitEvent.Minute+", this.Time.HasValue ? this.Time.Value.Minute.ToString() : string.Empty);
            // UserId and VisitId come through the VisitUser navigation property.
            Template = Template.Replace("+VisitEvent.UserId+", this.Return(ve => ve.VisitUser.UserId.ToString(),"No User Id"));
            Template = Template.Replace("+VisitEvent.VisitId+", this.Return(ve => ve.VisitUser.VisitId.ToString(),"No Visit Id"));

            // This is a prefix test: any placeholder that starts with +VisitEvent.Performer enters
            // this block. Templates without one skip the user lookup entirely.
            if (Template.Contains("+VisitEvent.Performer"))
            {
                if (PerformerUserId != null)
                {
                    // This one fixed id is rendered as an automatic checkout without a database
                    // lookup. Its PerformerUserId and the remaining performer placeholders are
                    // blanked below.
                    if (PerformerUserId == new Guid("10000000-0000-0000-0000-000000000000"))
                    {
                        Template = Template.Replace("+VisitEvent.PerformerFirstName+", "Auto");
                        Template = Template.Replace("+VisitEvent.PerformerLastName+", "Checkout");
                        Template = Template.Replace("+VisitEvent.PerformerFullName+", "Auto Checkout");
                    }
                    else
                    {
                        if (db != null)
                        {
                            // Where with FirstOrDefault takes the first match without throwing on
                            // duplicates, unlike the SingleOrDefault lookups above.
                            var user = db.Users.Where(u => u.UserId == (Guid)PerformerUserId).FirstOrDefault();
                            if (user != null)
                            {

                                Template = Template.Replace("+VisitEvent.PerformerUserId+", this.Return(ve => ve.PerformerUserId.ToString(),"No Performer Id"));
                                Template = Template.Replace("+VisitEvent.PerformerFirstName+", user.Return(u => u.FirstName, "No First Name"));
                                Template = Template.Replace("+VisitEvent.PerformerLastName+", user.Return(u => u.LastName, "No Last Name")); ;
                                Template = Template.Replace("+VisitEvent.PerformerFullName+", user.Return(u => u.FullName, "No Full Name")); ;
                                Template = Template.Replace("+VisitEvent.PerformerNameCompany+", user.Return(u => u.NameCompany, "No Name Company")); ;
                                // With steps into a related entity and Return then reads a field
                                // from it. Each call carries its own fallback text.
                                Template = Template.Replace("+VisitEvent.PerformerCompany+", user.With(u => u.Company).Return(c => c.Name,"No Company"));
                                Template = Template.Replace("+VisitEvent.PerformerGender+", user.With(u => u.Gender).Return(g => g.Description,"No Gender"));
                                Template = Template.Replace("+VisitEvent.PerformerMainEmail+", user.With(u => u.MainEmail).Return(me => me.EmailAddress,"No Main Email Address"));
                                Template = Template.Replace("+VisitEvent.PerformerMainPhoneNumber+", user.With(u => u.MainPhoneNumber).Return(mpn => mpn.Number,"No Main Phone Number"));
                                Template = Template.Replace("+VisitEvent.PerformerNationality+", user.With(u => u.PrimaryNationality).Return(n => n.Nationality?.Description,"No Nationality"));
                                Template = Template.Replace("+VisitEvent.PerformerTitle+", user.With(u => u.Title).Return(t => t.TitleName, "No Title"));
                            }
                        }
                    }
                }
                // This clean-up pass blanks every performer placeholder that survived: no
                // performer, no db, user not found, or the automatic-checkout case. No raw
                // performer placeholder reaches the output.
                Template = Template.Replace("+VisitEvent.PerformerUserId+", "");
                Template = Template.Replace("+VisitEvent.PerformerFirstName+", "");
                Template = Template.Replace("+VisitEvent.PerformerLastName+", "");
                Template = Template.Replace("+VisitEvent.PerformerFullName+", ""); ;
                Template = Template.Replace("+VisitEvent.PerformerNameCompany+", "");
                Template = Template.Replace("+VisitEvent.PerformerCompany+", "");
                Template = Template.Replace("+VisitEvent.PerformerGender+", "");
                Template = Template.Replace("+VisitEvent.PerformerMainEmail+", "");
                Template = Template.Replace("+VisitEvent.PerformerMainPhoneNumber+", "");
                Template = Template.Replace("+VisitEvent.PerformerNationality+", "");
                Template = Template.Replace("+VisitEvent.PerformerTitle+", "");

            }


            return Template;
        }
    }
}
