using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using FenraFen;
using FenraFen.Cryptography;
using System.Windows;

namespace Fox.ORM
{
    /// <summary>
    /// A name split into its first and last parts.
    /// </summary>
    public class UserNamePart
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }

    public partial class User
    {
        /// <summary>
        /// Set on a user made in memory that has not been saved yet.
        /// </summary>
        public bool IsNewUser { get; set; }

        /// <summary>
        /// FirstName is stored with a trailing space when a last name follows, so the full name
        /// is the two parts joined as they are.
        /// </summary>
        public string FullName
        {
            get { return (FirstName ?? string.Empty) + (LastName ?? string.Empty); }
            set
            {
                UserNamePart name = SplitUserFullName(value);
                FirstName = name.LastName != string.Empty ? name.FirstName + " " : name.FirstName;
                LastName = name.LastName;
            }
        }

        public string NameCompany
        {
            get { return Company != null ? string.Format("{0} ({1})", FullName, Company.Name) : FullName; }
        }

        public override string ToString()
        {
            return FullName;
        }

        /// <summary>
        /// The last word of the name is the last name and the words before it the first name; a
        /// single word is a first name only.
        /// </summary>
        public static UserNamePart SplitUserFullName(string FullName)
        {
            string name = Regex.Replace((FullName ?? string.Empty).Trim(), @"\s+", " ");
            int space = name.LastIndexOf(' ');
            if (space < 0)
                return new UserNamePart { FirstName = name, LastName = string.Empty };
            return new UserNamePart { FirstName = name.Substring(0, space), LastName = name.Substring(space + 1) };
        }

        /// <summary>
        /// A login no user or company has yet, made from the seed.
        /// </summary>
        public static string GetUniqueLogin(string Seed, BriroTo db)
        {
            return Company.GetUniqueLogin(Seed, db);
        }

        public static string GetUniqueLogin(string Seed, BriroTo db, int MaxLength)
        {
            return Company.GetUniqueLogin(Seed, db, MaxLength);
        }

        #region Emails, phone numbers, nationalities and custom fields
        public Email MainEmail
        {
            get { return this.Emails.Where(e => e.IsMain == true).FirstOrDefault(); }
        }

        public void AddEmail(string EmailAddress)
        {
            if (EmailAddress != string.Empty && !this.Emails.Any(em => em.EmailAddress == EmailAddress))
                this.Emails.Add(new Email { EmailId = Guid.NewGuid(), EmailAddress = EmailAddress, ReceivesNotifications = true, IsMain = Emails.Count == 0 });
        }

        public void AddEmail(Email Email)
        {
            if (Email.EmailAddress != string.Empty && !this.Emails.Any(em => em.EmailAddress == Email.EmailAddress))
            {
                this.Emails.Add(new Email
                {
                    EmailId = Guid.NewGuid(),
                    EmailAddress = Email.EmailAddress,
                    ReceivesNotifications = Email.ReceivesNotifications,
                    Notification1 = Email.Notification1,
                    Notification2 = Email.Notification2,
                    Notification3 = Email.Notification3,
                    Notification4 = Email.Notification4,
                    Notification5 = Email.Notification5,
                    IsMain = Email.IsMain
                });
            }
        }

        public PhoneNumber MainPhoneNumber
        {
            get { return this.PhoneNumbers.Where(p => p.IsMain == true).FirstOrDefault(); }
        }

        public void AddPhoneNumber(string Number, string Ext)
        {
            if (Number != string.Empty && !this.PhoneNumbers.Any(ph => ph.Number == Number && ph.Ext == Ext))
                this.PhoneNumbers.Add(new PhoneNumber { PhoneNumberId = Guid.NewGuid(), Number = Number, Ext = Ext, IsMain = PhoneNumbers.Count == 0 });
        }

        public void AddPhoneNumber(PhoneNumber PhoneNumber)
        {
            if (PhoneNumber.Number != string.Empty && !this.PhoneNumbers.Any(ph => ph.Number == PhoneNumber.Number && ph.Ext == PhoneNumber.Ext))
                this.PhoneNumbers.Add(new PhoneNumber { PhoneNumberId = Guid.NewGuid(), PhoneTypeId = PhoneNumber.PhoneTypeId, Number = PhoneNumber.Number, Ext = PhoneNumber.Ext, IsMain = PhoneNumber.IsMain });
        }

        public UserNationality PrimaryNationality
        {
            get { return this.UserNationalities.Where(n => n.IsPrimary).FirstOrDefault(); }
        }

        public void AddNationality(UserNationality Nationality)
        {
            if (!this.UserNationalities.Any(n => n.NationalityId == Nationality.NationalityId))
                this.UserNationalities.Add(new UserNationality { UserNationalityId = Guid.NewGuid(), NationalityId = Nationality.NationalityId, IsPrimary = Nationality.IsPrimary });
        }

        public void AddCustomField(CustomField CustomField)
        {
            if (!CustomFields.Any(cf => cf.CustomFieldTypeId == CustomField.CustomFieldTypeId))
            {
                this.CustomFields.Add(new CustomField
                {
                    CustomFieldId = Guid.NewGuid(),
                    GuidId = this.UserId,
                    CustomFieldTypeId = CustomField.CustomFieldTypeId,
                    FieldType = CustomField.FieldType,
                    DataValue = CustomField.DataValue
                });
            }
        }
        #endregion

        /// <summary>
        /// Sets a new random password (6 to 9 letters and digits, with at least one of each) and
        /// returns it; the user keeps its hash.
        /// </summary>
        public string CreateRandomPassword(Random Random = null)
        {
            Company holder = new Company();
            string password = holder.CreateRandomPassword(Random);
            Password = holder.Password;
            LastPasswordChange = holder.LastPasswordChange;
            return password;
        }

        public string PhoneString
        {
            get
            {
                var numbers = this.PhoneNumbers.OrderByDescending(p => p.IsMain).ThenBy(p => p.PhoneTypeId).Select(p => new { number = p.Number, ext = p.Ext == null ? string.Empty : "(Ext:" + p.Ext + ")" });
                return string.Join(", ", numbers.Select(p => p.number + p.ext));
            }
        }

        public string NationalityString
        {
            get { return string.Join(", ", UserNationalities.OrderByDescending(n => n.IsPrimary).Where(n => n.Nationality != null).Select(n => n.Nationality.Description)); }
        }

        /// <summary>The user's custom fields (the name some screens use).</summary>
        public System.Data.Objects.DataClasses.EntityCollection<CustomField> CustomField
        {
            get { return CustomFields; }
        }

        #region Locations and configurations
        /// <summary>
        /// The user's locations, with their ancestors or descendants as asked.
        /// </summary>
        public List<Location> GetUserLocations(BriroTo db, List<Location> AllLocations = null, LocationTypes? LocationType = LocationTypes.Location, HierarchicalDirection Direction = HierarchicalDirection.Descendent)
        {
            if (AllLocations == null) AllLocations = Location.All(db);
            return Location.FullLocationListFromTopLevel(AllLocations, this.UserLocations, LocationType, Direction);
        }

        /// <summary>
        /// The locations the user hosts visits at, with their descendants.
        /// </summary>
        public List<Location> GetHostLocations(BriroTo db, List<Location> AllLocations = null, HierarchicalDirection Direction = HierarchicalDirection.Descendent)
        {
            if (AllLocations == null) AllLocations = Location.All(db);
            return Location.FullLocationListFromTopLevel(AllLocations, this.HostLocations, LocationTypes.Location, Direction);
        }

        public bool HasConfiguration(ConfigurationTypes ConfigurationType, string ConfigurationValue, BriroTo db)
        {
            return Location.HasConfiguration(this.UserLocations.ToList(), ConfigurationType, ConfigurationValue, db);
        }

        public Visibility HasVisibility(ConfigurationTypes ConfigurationType, string ConfigurationValue, BriroTo db)
        {
            return Location.HasVisibility(this.UserLocations.ToList(), ConfigurationType, ConfigurationValue, db);
        }

        /// <summary>
        /// The ids of GetUserLocations.
        /// </summary>
        public List<int> GetUserLocationIds(BriroTo db, List<Location> AllLocations = null, LocationTypes? LocationType = LocationTypes.Location, HierarchicalDirection Direction = HierarchicalDirection.Descendent)
        {
            return GetUserLocations(db, AllLocations, LocationType, Direction).Select(l => l.LocationId).ToList();
        }
        #endregion

        #region Permits
        /// <summary>
        /// The required permits the user holds no suitable permit for in the period (or now, or
        /// active, as asked); warnings are added for held permits that lack authorisation or do
        /// not cover the whole period.
        /// </summary>
        public List<PermitVersion> RequiredPermits(List<PermitVersion> RequiredPermits, DateTime StartDate, DateTime EndDate, bool IncludeCurrent, Guid? VisitUserId, bool IncludeActive, ref List<string> Warnings)
        {
            List<PermitVersion> MissingPermits = new List<PermitVersion>();
            foreach (PermitVersion permit in RequiredPermits)
            {
                var candidates = UserPermits
                    .Where(up => up.PermitVersionId == permit.PermitVersionId || (up.PermitId == permit.PermitId && up.PermitVersion.Permit.RenewOnVersion == false))
                    .Where(up => up.Status != (int)PermitStatuses.denied)
                    .Where(up => up.PermitVersion != null);
                UserPermit userPermit = null;
                if (VisitUserId.HasValue)
                    userPermit = candidates.Where(up => up.VisitUserId == VisitUserId).FirstOrDefault(up => Covers(up, StartDate, EndDate, IncludeCurrent, IncludeActive));
                if (userPermit == null)
                    userPermit = candidates.Where(up => Covers(up, StartDate, EndDate, IncludeCurrent, IncludeActive)).OrderByDescending(up => up.PermitVersion.Permit.RenewOnVersion).FirstOrDefault();

                if (userPermit != null && (!userPermit.HasRequiredAuthorisation || userPermit.Status == (int)PermitStatuses.revoked))
                    Warnings.Add(String.Format("{0} does not have the required authorisation. Current permit status: {1}", userPermit.PermitVersion.Description, userPermit.StatusString));
                if (userPermit != null && (userPermit.StartDate.Value.Date > StartDate.Date || userPermit.EndDate < EndDate))
                    Warnings.Add(userPermit.DescriptionDates);
                if (userPermit == null && !MissingPermits.Contains(permit))
                    MissingPermits.Add(permit);
            }
            return MissingPermits;
        }

        private static bool Covers(UserPermit Permit, DateTime StartDate, DateTime EndDate, bool IncludeCurrent, bool IncludeActive)
        {
            return Permit.StartDate <= EndDate && Permit.EndDate >= StartDate
                || IncludeCurrent && Permit.StartDate <= DateTime.Now && Permit.EndDate >= DateTime.Now
                || IncludeActive && Permit.Status >= (int)PermitStatuses.authorised && Permit.Status < (int)PermitStatuses.active;
        }

        /// <summary>
        /// The user's permits of the given permits that cover the period (or are active).
        /// </summary>
        public List<UserPermit> CurrentPermits(DateTime StartDate, DateTime EndDate, List<Guid> OnlyPermitIds, bool IncludeActive)
        {
            return UserPermits
                .Where(up => up.StartDate <= EndDate && up.EndDate >= StartDate || IncludeActive && up.Status >= (int)PermitStatuses.authorised && up.Status < (int)PermitStatuses.active)
                .Where(up => up.Status != (int)PermitStatuses.denied)
                .Where(up => up.PermitVersion != null)
                .Where(up => OnlyPermitIds.Contains(up.PermitId))
                .OrderByDescending(up => up.PermitVersion.Permit.RenewOnVersion)
                .ToList();
        }
        #endregion

        #region Permissions
        public bool HasPermission(UserPermissions Permission)
        {
            return this.HasPermission(new List<UserPermissions>() { Permission });
        }

        /// <summary>
        /// True when one of the user's groups has one of the permissions enabled.
        /// </summary>
        public bool HasPermission(List<UserPermissions> Permissions)
        {
            var RequestedPermissionIds = Permissions.Cast<int>();
            foreach (UserGroup userGroup in this.UserGroups)
            {
                if (userGroup.UserGroupPermissions.Where(ugp => ugp.IsEnabled == true).Any(ugp => RequestedPermissionIds.Contains(ugp.UserPermissionId)))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The user's groups with their permissions, read once so that many checks need no more
        /// queries.
        /// </summary>
        public List<UserGroup> GetUserPermissionGroups(BriroTo db)
        {
            return db.UserGroups.Include("UserGroupPermissions").Where(ug => ug.Users.Any(u => u.UserId == this.UserId)).ToList();
        }

        /// <summary>
        /// True when one of the given groups has the permission enabled.
        /// </summary>
        public bool HasPermission(UserPermissions Permission, List<UserGroup> PermissionGroups)
        {
            return PermissionGroups.Any(ug => ug.UserGroupPermissions.Any(ugp => ugp.IsEnabled == true && ugp.UserPermissionId == (int)Permission));
        }

        /// <summary>
        /// Visible with the permission; without it Collapsed, or Hidden (keeping its space) when
        /// Collapse is false.
        /// </summary>
        public Visibility HasVisibility(UserPermissions Permission, bool Collapse)
        {
            if (this.HasPermission(Permission))
                return Visibility.Visible;
            return Collapse ? Visibility.Collapsed : Visibility.Hidden;
        }
        #endregion

        #region Template Replacement
        public string ParseTemplate(string Template, string WebServerURL, string Domain)
        {
            Template = Template.Replace("+User.UserId+", this.Return(u => u.UserId.ToString(), "No User Id"));
            Template = Template.Replace("+User.FirstName+", this.Return(u => u.FirstName, "No First Name"));
            Template = Template.Replace("+User.LastName+", this.Return(u => u.LastName, "No Last Name"));
            Template = Template.Replace("+User.FullName+", this.Return(u => u.FullName, "No Full Name"));
            Template = Template.Replace("+User.NameCompany+", this.Return(u => u.NameCompany, "No Name Company"));
            Template = Template.Replace("+User.Company+", this.With(u => u.Company).Return(c => c.Name, "No Company"));
            Template = Template.Replace("+User.Title+", this.With(u => u.Title).Return(t => t.TitleName, "No Title"));
            Template = Template.Replace("+User.Gender+", this.With(u => u.Gender).Return(g => g.Description, "No Gender"));
            Template = Template.Replace("+User.Nationality+", this.With(u => u.PrimaryNationality).Return(n => n.Nationality != null ? n.Nationality.Description : null, "No Nationality"));
            Template = Template.Replace("+User.Login+", this.Return(u => u.Login, "No Login"));
            Template = Template.Replace("+User.DomainLogin+", !string.IsNullOrEmpty(Login) ? Domain + "." + Login : "");
            Template = Template.Replace("+User.MainEmail+", this.With(u => u.MainEmail).Return(me => me.EmailAddress, "No Main Email Address"));
            Template = Template.Replace("+User.MainPhoneNumber+", this.With(u => u.MainPhoneNumber).Return(mpn => mpn.Number, "No Main Phone Number"));
            Template = Template.Replace("+User.VehicleReg+", this.Return(u => u.CurrentVehicleReg, ""));
            Template = Template.Replace("+User.WebsiteURL+", WebServerURL ?? "");
            return Template;
        }
        #endregion
    }
}
