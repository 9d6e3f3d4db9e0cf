using System;
using System.Linq;
using System.Collections.Generic;

namespace Fox.ORM
{
    public partial class EmailTemplate
    {
        public string DescriptionLocation
        {
            // Reads the Location navigation, so the related location must be loaded or loadable.
            get{return Description + " (" + Location.Description + ")" ; }
        }

        public EmailTemplate()
        {
            // Description is mapped as non-nullable, so it starts empty rather than null.
            this.Description = string.Empty;
            this.SenderAddress = string.Empty;
            this.CC = string.Empty;
            this.BCC = string.Empty;
            this.ReplyAddress = string.Empty;
            this.Subject = string.Empty;
            this.Template = string.Empty;
            this.Importance = 1;
            this.Notification = 0;
            this.NotificationType = 0;
            this.AttachICS = true;
            this.IsBodyHTML = true;
            this.PKPassStyle = 1;
            this.BackgroundColour = string.Empty;
            this.ForegroundColour = string.Empty;
            this.LabelColour = string.Empty;
            this.Barcode = 0;
            this.BarcodeFormat = 1;
            this.UseBackgroundLocation = false;
            this.UseLogoLocation = false;
            this.UseThumbnailLocation = false;
            this.UseIconLocation = false;
            this.BackgroundImageType = 0;
            this.LogoImageType = 0;
            this.ThumbnailImageType = 0;
            this.IconImageType = 0;
            this.StripImageType = 0;
            this.FooterImageType = 0;
            this.IsDefault = false;
            this.IsEnabled = true;
        }


        /// <summary>
        /// Starts at the youngest location common to all given locations and walks up the parent
        /// chain. It returns the first default template of the type, or null if none exists up to
        /// the root.
        /// </summary>
        public static EmailTemplate GetTemplate(BriroTo db, List<Location> Locations, EmailTemplateTypes TemplateType, List<Location> AllLocations)
        {
            List<Location> CommonAncestors = Location.GetAllCommonAncestors(Locations, AllLocations);

            Location currentLocation = Location.YoungestLocation(CommonAncestors);

            EmailTemplate et = null;

            // With no common ancestor the result is null.
            if (currentLocation != null)
            {
                // at this location?
                et = GetTemplate(db, currentLocation.LocationId, (int)TemplateType);

                if (et != null) return et;

                // go up the parents chain to pick up a suitable template
                while (currentLocation.ParentLocationId.HasValue)
                {
                    currentLocation = currentLocation.Parent;
                    et = GetTemplate(db, currentLocation.LocationId, (int)TemplateType);
                    if (et != null)
                    {
                        break;
                    }
                }
            }
           
            return et;
        }

        private static EmailTemplate GetTemplate(BriroTo db, int LocationId, int EmailTemplateTypeId)
        {
            EmailTemplate template = null;
            // Take(1) with no ordering, so if one location holds several defaults of a type, which
            // one comes back is not fixed.
            IEnumerable<EmailTemplate> lest = db.EmailTemplates.Where(et => et.LocationId == LocationId && et.EmailTemplateTypeId == EmailTemplateTypeId && et.IsDefault).Take(1);

            if (lest != null)
            {
                List<EmailTemplate> lse = lest.ToList();

                if (lse != null && lse.Count() > 0) template = lse[0];
            }

            return template;
        }

        // this version does not override the template - the guest has a say in the template
        public static EmailTemplate GetTemplate(List<Location> Locations, EmailTemplateTypes TemplateType, List<Location> AllLocations)
        {
            // Unlike the database overload, this reads each location's EmailTemplates collection
            // in memory. It needs a common ancestor to exist.
            List<Location> CommonAncestors = Location.GetAllCommonAncestors(Locations, AllLocations);

            Location currentLocation = Location.YoungestLocation(CommonAncestors);

            EmailTemplate e = currentLocation.EmailTemplates.FirstOrDefault(et => et.EmailTemplateTypeId == (int)TemplateType && et.IsDefault);

            if (e != null) return e;

            while (currentLocation.ParentLocationId.HasValue)
            {
                currentLocation = currentLocation.Parent;
                e = currentLocation.EmailTemplates.FirstOrDefault(et => et.EmailTemplateTypeId == (int)TemplateType && et.IsDefault);
                if (e != null)
                {
                    break;
                }
            }

            return e;
        }

        // this version will prefer an overridden template. nb: you can use this with or without a visit user template given it checks for one being null or empty in effect
        public static EmailTemplate GetTemplate(List<Location> Locations, EmailTemplateTypes TemplateType, VisitUserType VisitUserType, BriroTo db)
        {
            // A visitor type's own template wins when it matches the type and is enabled, whether
            // or not it is marked default. The location fallback below requires IsDefault and
            // ignores IsEnabled. A null visitor type or a null collection goes straight to the
            // location lookup.
            if (VisitUserType!=null && VisitUserType.EmailTemplates!=null)
            {
                // Matches through the EmailTemplateType navigation rather than the foreign key, so
                // that reference must be loaded.
                EmailTemplate template = VisitUserType.EmailTemplates.Where(et => et.EmailTemplateType.EmailTemplateTypeId == (int)TemplateType).Where(et => et.IsEnabled).FirstOrDefault();

                if (template != null) return template;
            }

            // Loads every location so the ancestor search can see the whole tree.
            return GetTemplate(db, Locations, TemplateType, Location.All(db));
        }

        #region Factory Method
        
        /// <summary>
        /// Create a new EmailTemplate object.
        /// </summary>
        /// <param name="emailTemplateId">Initial value of the EmailTemplateId property.</param>
        /// <param name="emailTemplateTypeId">Initial value of the EmailTemplateTypeId property.</param>
        /// <param name="locationId">Initial value of the LocationId property.</param>
        /// <param name="description">Initial value of the Description property.</param>
        /// <param name="attachICS">Initial value of the AttachICS property.</param>
        /// <param name="isBodyHTML">Initial value of the IsBodyHTML property.</param>
        /// <param name="isDefault">Initial value of the IsDefault property.</param>
        /// <param name="isEnabled">Initial value of the IsEnabled property.</param>
        public static EmailTemplate CreateEmailTemplate(global::System.Guid emailTemplateId, global::System.Int32 emailTemplateTypeId, global::System.Int32 locationId, global::System.String description, global::System.Boolean attachICS, global::System.Boolean isBodyHTML, global::System.Boolean isDefault, global::System.Boolean isEnabled)
        {
            // Goes through the constructor, so any field not passed here keeps the defaults set
            // there.
            EmailTemplate emailTemplate = new EmailTemplate();
            emailTemplate.EmailTemplateId = emailTemplateId;
            emailTemplate.EmailTemplateTypeId = emailTemplateTypeId;
            emailTemplate.LocationId = locationId;
            emailTemplate.Description = description;
            emailTemplate.AttachICS = attachICS;
            emailTemplate.IsBodyHTML = isBodyHTML;
            emailTemplate.IsDefault = isDefault;
            emailTemplate.IsEnabled = isEnabled;
            return emailTemplate;
        }
        #endregion
    }
}
