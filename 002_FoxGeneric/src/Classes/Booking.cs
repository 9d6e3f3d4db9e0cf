/*
 * Keeps one visit booking in memory against an entity context. It holds the current Visit plus
 * hosts, visitors, notes, default dates and item reservations that are staged in lists. SaveData
 * adds these to the visit and writes them in one SaveChanges call. Create or Find must run first,
 * because most properties read _currentVisit without a null check. Assigning VisitLocations
 * reloads the visit types, visitor types and required field lists through ConfigureLists. AddUser
 * builds VisitUser rows from DefaultDates and custom field templates. The check-in and check-out
 * methods validate, issue and print passes, export events, and either send emails or queue them
 * when no domain details are available.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenraFen;
using Fox.ORM;
using System.Windows;
using System.Windows.Controls;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.Objects.SqlClient;

namespace FoxGeneric.Classes
{
    public class Booking
    {
        /// <summary>
        /// Entity context used for every query and save in this class; it is also handed to Lookup,
        /// Location, PaxtonHelper and the VisitUser methods, so all of them work on the same
        /// tracked objects.
        /// </summary>
        private BriroTo _db;

        /// <summary>
        /// Used as the performer on notes, reservations and new-booking audits, and in AddUser for
        /// the DefaultToRootLocation configuration check; AutoCreate replaces it with the caller's
        /// user.
        /// </summary>
        public User LoggedInUser = new User();
        /// <summary>
        /// Assigned by AutoCreate from the caller's location id list.
        /// </summary>
        public List<int> LoggedInUserLocationIds = new List<int>();
        /// <summary>
        /// Visit being edited; null until Create runs or a Find succeeds. VisitDescription,
        /// ArrivalEmailAlert, VisitId and the document properties dereference it directly and throw
        /// a NullReferenceException before then.
        /// </summary>
        private Visit _currentVisit;

        /// <summary>
        /// Backing list for VisitLocations; LocationString reads it directly, and Create and Find
        /// clear it in place.
        /// </summary>
        private List<Location> _VisitLocations;

        /// <summary>
        /// Filled by ConfigureLists from the location hierarchy; AddUser only accepts a user's own
        /// default visitor type when it appears in VisitUserTypes.
        /// </summary>
        public List<VisitType> VisitTypes = new List<VisitType>();
        public List<VisitUserType> VisitUserTypes = new List<VisitUserType>();

        /// <summary>
        /// Staged hosts; AddUser appends to it, and Create and Find(Guid) clear it along with the
        /// other staged lists below.
        /// </summary>
        public List<VisitUser> Hosts { get; set; }
        public List<VisitUser> Visitors { get; set; }
        public List<VisitNote> VisitNotes { get; set; }
        public List<DefaultDate> DefaultDates { get; set; }
        /// <summary>
        /// Reservations for hosts and visitors alike; SaveData either inserts them or updates
        /// existing issues depending on their Status.
        /// </summary>
        public List<IssuableItemIssue> ReserveIssuableItem { get; set; }

        /// <summary>
        /// Passes through to the current visit; reads give null and writes do nothing while there
        /// is no visit.
        /// </summary>
        public VisitType VisitType 
        { 
            get
            {
                if (_currentVisit != null) return _currentVisit.VisitType; 
                return null;
            }
            set
            {
                if (_currentVisit != null) _currentVisit.VisitType = value;
            }
        }
        /// <summary>
        /// Screen-level visitor type. Find(VisitUser) copies it from the selected visitor, and
        /// AddUser falls back to it when no type is passed in.
        /// </summary>
        public VisitUserType VisitUserType { get; set; }

        /// <summary>
        /// Both required-field lists are replaced on each ConfigureLists run; RequiredUserField and
        /// RequiredVisitUserField query them.
        /// </summary>
        public List<UserField> UserRequiredFields;
        public List<VisitUserField> VisitUserRequiredFields;

        /// <summary>
        /// No null guard, so this needs a current visit.
        /// </summary>
        public string VisitDescription 
        {
            get
            {
                return _currentVisit.Description;
            }
            set
            {
                _currentVisit.Description = value;
            }
        }
        public List<CustomField> VisitUserCustomFields { get; set; }

        /// <summary>
        /// Comma-separated full names of the visitors that CheckInAllVisitors checked in; Create
        /// and Find reset it to empty.
        /// </summary>
        public string CheckedInVisitorNames = String.Empty;
        public Visit Visit
        {
            get
            {
                return _currentVisit;
            }
        }
        /// <summary>
        /// Assigning a new list triggers ConfigureLists. Create and Find only call Clear on the
        /// existing list, which does not trigger it, so VisitTypes and the required fields keep
        /// their last loaded values until a new list is assigned.
        /// </summary>
        public List<Location> VisitLocations 
        {
            get
            {
                return _VisitLocations;
            }
            set
            {
                _VisitLocations = value;
                ConfigureLists();
            }
        }

        /// <summary>
        /// Audit reads this: ContinueFromDatabase records an Updated action, and any other value
        /// records Created.
        /// </summary>
        public BookingAction Action = BookingAction.None;

        //Lists populated when user selected
        public List<IssuableItemIssue> HostReserveIssuableItem
        {
            get
            {
                // Filters reservations to those whose UserId belongs to a staged host; every
                // reservation must carry a UserId because .Value is read for each one.
                var HostUserIds = Hosts.Select(u => u.UserId);
                return ReserveIssuableItem.Where(ri => HostUserIds.Contains(ri.UserId.Value)).ToList();
            }
        }
        public List<IssuableItemIssue> VisitorReserveIssuableItem
        {
            get
            {
                // Same filter as above, applied to the staged visitors.
                var VisitorUserIds = Visitors.Select(u => u.UserId);
                return ReserveIssuableItem.Where(ri => VisitorUserIds.Contains(ri.UserId.Value)).ToList();
            }
        }

        /// <summary>
        /// Returns the live entity collection, so items added through it go straight into the
        /// visit's object graph; AddDocument adds to the same collection.
        /// </summary>
        public EntityCollection<VisitDocument> VisitDocuments
        {
            get
            {
                return _currentVisit.VisitDocuments;
            }
        }
        public List<DocumentInfo> HostDocuments
        {
            get
            {
                // The outer sequence is the in-memory EntityCollection, so this is a
                // LINQ-to-Objects join that enumerates _db.Documents. It keeps documents sent to
                // Host or Both and copies each document's Description into a DocumentInfo.
                return _currentVisit.VisitDocuments.Join(_db.Documents, visitdoc => visitdoc.DocumentId, doc => doc.DocumentId, (visitdoc, doc) => new { visitdoc, doc }).Where(a => a.visitdoc.SendTo == (int)VisitDocumentType.Host || a.visitdoc.SendTo == (int)VisitDocumentType.Both).Select(a => new DocumentInfo { VisitDocumentId = a.visitdoc.VisitDocumentId, DocumentId = a.visitdoc.DocumentId, SendTo = a.visitdoc.SendTo, Description = a.doc.Description }).ToList();
            }
        }
        public List<DocumentInfo> VisitorDocuments
        {
            get
            {
                // Same join as HostDocuments but keeps Visitor or Both, so a Both document appears
                // in both lists.
                return _currentVisit.VisitDocuments.Join(_db.Documents, visitdoc => visitdoc.DocumentId, doc => doc.DocumentId, (visitdoc, doc) => new { visitdoc, doc }).Where(a => a.visitdoc.SendTo == (int)VisitDocumentType.Visitor || a.visitdoc.SendTo == (int)VisitDocumentType.Both).Select(a => new DocumentInfo { VisitDocumentId = a.visitdoc.VisitDocumentId, DocumentId = a.visitdoc.DocumentId, SendTo = a.visitdoc.SendTo, Description = a.doc.Description }).ToList();
            }
        }
        public bool ArrivalEmailAlert
        {
            get
            {
                return _currentVisit.ArrivalEmailAlert;
            }
            set
            {
                _currentVisit.ArrivalEmailAlert = value;
            }
        }
        public int GroupArrivalPercentage
        {
            get
            {
                return _currentVisit.GroupArrivalPercentage;
            }
            set
            {
                _currentVisit.GroupArrivalPercentage = value;
            }
        }

        /// <summary>
        /// Identifier of the current visit; AddUser stamps it onto every new VisitUser.
        /// </summary>
        public Guid VisitId
        {
            get
            {
                return _currentVisit.VisitId;
            }
        }

        public VisitUserType DefaultVisitorType
        {
            get
            {
                // AddUser uses this as the last fallback when neither a passed type, the screen
                // type nor the user's own default applies.
                return VisitUserType.FindDefault(VisitLocations, Location.All(_db));
            }
        }

        public bool IsOpenVisit
        {
            get
            {
                // A visit without a type is treated as not open.
                if (VisitType != null) return VisitType.IsOpenVisit;
                return false;
            }
        }

        public string DefaultVisitDescription
        {
            // Example: one host and an earliest date give "<host full name> <date> at <time>".
            // With no hosts the prefix stays "New Visit ". A recurring date with frequency 7 and
            // an end date adds " recurring every 7 days until <end date>". A frequency of 1 or
            // less adds " recurring every day".
            get
            {
                string autoDescription = "New Visit ";
                if (DefaultDates.Count > 0)
                {
                    // The date and time come from the earliest ExpectedDate, while the recurrence
                    // text comes from the first date with Recurring status, which need not be the
                    // same entry.
                    var dt = DefaultDates.OrderBy(dates => dates.ExpectedDate).FirstOrDefault();
                    if (Hosts.Count > 0) autoDescription = Hosts[0].User.FullName + " ";

                    autoDescription += dt.ExpectedTime.ToNiceDateString() + " at " + dt.ExpectedTime.ToNiceTimeString();

                    var dtRec = DefaultDates.FirstOrDefault(dates => dates.Status == VisitUserDateStatus.Recurring);
                    if (dtRec != null && dtRec.RecurrenceDayFrequency != null)
                    {
                        if (System.Convert.ToInt32(dtRec.RecurrenceDayFrequency.Value) > 1) autoDescription += " recurring every " + dtRec.RecurrenceDayFrequency.Value.ToString() + " days";
                        else autoDescription += " recurring every day";

                        if (dtRec.RecurrenceEndDate != null)
                        {
                            autoDescription += " until " + dtRec.RecurrenceEndDate.Value.ToNiceDateString();
                        }
                    }

                }

                return autoDescription;
            }
        }

        public string HostString
        {
            get
            {
                // Lists saved host VisitUsers first and then staged Hosts, joined by ", " and
                // shown as NameCompany.
                string hostString = string.Empty;

                foreach (var host in _currentVisit.VisitUsers.Where(vu => vu.IsHost))
                {
                    if (hostString == string.Empty) hostString = host.User.NameCompany;
                    else hostString += ", " + host.User.NameCompany;
                }
                foreach (var host in Hosts)
                {
                    if (hostString == string.Empty) hostString = host.User.NameCompany;
                    else hostString += ", " + host.User.NameCompany; ;
                }

                return hostString;
            }
        }

        public string LocationString
        {
            get
            {
                string locationString = string.Empty;

                foreach (var location in _currentVisit.Locations)
                {
                    if (locationString == string.Empty) locationString = location.Description;
                    else locationString += ", " + location.Description;
                }
                // Staged locations are added only when their LocationId is not already on the
                // saved visit. Example: saved {A} and staged {A, B} give "A, B".
                var currentVisitLocationIds = _currentVisit.Locations.Select(l => l.LocationId);
                foreach (var location in _VisitLocations)
                {
                    if (!currentVisitLocationIds.Contains(location.LocationId))
                    {
                        if (locationString == string.Empty) locationString = location.Description;
                        else locationString += ", " + location.Description;
                    }
                }

                return locationString;
            }
        }

        public List<VisitUser> PrebookedHosts
        {
            get
            {
                // Host rows already on the visit entity, as opposed to the staged Hosts list.
                return _currentVisit.VisitUsers.Where(vu => vu.IsHost).ToList();
            }
        }
        public List<VisitUser> PrebookedVisitors
        {
            get
            {
                // Every saved VisitUser that is not a host.
                return _currentVisit.VisitUsers.Where(vu => !vu.IsHost).ToList();
            }
        }

        /// <summary>
        /// Staged only; SaveData moves the note onto the visit. The performer is LoggedInUser at
        /// the time of the call.
        /// </summary>
        public void AddNote(string text)
        {
            VisitNotes.Add(
                new VisitNote()
                {
                    VisitNoteId = Guid.NewGuid(),
                    Details = text,
                    NoteTypeId = Convert.ToInt32(VisitNoteType.Manual),
                    CreationDate = DateTime.Now,
                    PerformerUserId = LoggedInUser.UserId
                }
                );
        }

        /// <summary>
        /// Same as AddNote but with the Warning note type.
        /// </summary>
        public void AddWarning(string text)
        {

            VisitNotes.Add(
                new VisitNote()
                {
                    VisitNoteId = Guid.NewGuid(),
                    Details = text,
                    NoteTypeId = Convert.ToInt32(VisitNoteType.Warning),
                    CreationDate = DateTime.Now,
                    PerformerUserId = LoggedInUser.UserId
                }
                );
        }

        /// <summary>
        /// Assigning VisitLocations through the property runs ConfigureLists straight away, so the
        /// context must be usable during construction.
        /// </summary>
        public Booking(BriroTo db)
        {
            _db = db;
            Hosts = new List<VisitUser>();
            Visitors = new List<VisitUser>();
            VisitNotes = new List<VisitNote>();
            DefaultDates = new List<DefaultDate>();
            ReserveIssuableItem = new List<IssuableItemIssue>();
            UserRequiredFields = new List<UserField>();
            VisitUserRequiredFields = new List<VisitUserField>();
            VisitLocations = new List<Location>();
        }
        /// <summary>
        /// Drops all staged state and starts a new visit with a fresh id. Nothing is added to the
        /// context here; SaveData finds the visit missing from the database and inserts it.
        /// </summary>
        public Guid Create(VisitStatus VisitStatus)
        {
            Hosts.Clear();
            Visitors.Clear();
            VisitNotes.Clear();
            DefaultDates.Clear();
            ReserveIssuableItem.Clear();
            UserRequiredFields.Clear();
            VisitUserRequiredFields.Clear();
            VisitLocations.Clear();
            CheckedInVisitorNames = string.Empty;
            _currentVisit = new Visit(VisitStatus)
            {
                VisitId = Guid.NewGuid()
            };

            return _currentVisit.VisitId;
        }

        // used to create new booking for visitor checkin - e.g. used for excel report with pass scanning when new
        public bool AutoCreate(User user, User loggedInUser, List<int> loggedInUserAllLocationIds, ref VisitUser newVisitUser)
        {
            bool success = false;

            // Below function gets locations/hosts/purpose of visit. Also sets current user default visitor type.
            Location autoLocation = null;
            User autoHost = null;
            VisitUserType autoVisitUserType = null;
            VisitType autoVisitType = null;

            // Fills location, host, visitor type and visit type through the ref arguments; the
            // booking is built only when this reports success.
            bool foundDefaultValues = Lookup.GetUserDefaultVisitDetails(_db, user, ref autoLocation, ref autoHost, ref autoVisitUserType, ref autoVisitType, loggedInUserAllLocationIds);

            if (foundDefaultValues)
            {
                try
                {
                    // Order matters. VisitLocations is set before AddUser so users without
                    // locations receive it and ConfigureLists has loaded the types. DefaultDates
                    // is filled before AddUser because AddUser copies each date into
                    // VisitUserDates. The description is built while Hosts is still empty, so it
                    // starts with "New Visit " and the Replace call can change it.
                    Create(VisitStatus.Authorised);
                    ArrivalEmailAlert = false;
                    LoggedInUser = loggedInUser;
                    LoggedInUserLocationIds = loggedInUserAllLocationIds;
                    VisitLocations = new List<Location>() {autoLocation};
                    DefaultDates.Add(new DefaultDate(DateTime.Now, VisitType));
                    VisitDescription = DefaultVisitDescription.Replace("New Visit", "New Scanned Check-in");
                    VisitType = autoVisitType;
                    newVisitUser = AddUser(user, Guid.NewGuid(), VisitUserStatus.AutoAuthorised, autoVisitUserType);
                    // The host goes in last with IsHost true. Hosts is empty at this point, so
                    // this host becomes the main host.
                    AddUser(autoHost, Guid.NewGuid(), VisitUserStatus.AutoAuthorised, null, null, null, false, true);
                    success = true;
            
                }
                catch(Exception ex)
                {
                    // Any exception is written to the console and swallowed; the caller only sees
                    // false.
                    success = false;
                    Console.WriteLine("Booking:AutoCreate {0}", ex.Message);
                }
            }
            
            return success;
        }

        /// <summary>
        /// Rebuilds DefaultDates from the main host's saved dates so that users added later receive
        /// the same schedule. Returns false when no visit has that id, and _currentVisit is then
        /// null.
        /// </summary>
        public bool Find(Guid VisitId)
        {
            Hosts.Clear();
            Visitors.Clear();
            VisitNotes.Clear();
            DefaultDates.Clear();
            ReserveIssuableItem.Clear();
            UserRequiredFields.Clear();
            VisitUserRequiredFields.Clear();
            VisitLocations.Clear();
            CheckedInVisitorNames = string.Empty;
            _currentVisit = _db.Visits.Where(v => v.VisitId == VisitId).FirstOrDefault();

            if (_currentVisit != null && _currentVisit.MainHost != null)
            {
                foreach (var date in _currentVisit.MainHost.VisitUserDates)
                {
                    DefaultDates.Add(new DefaultDate(date));
                }
            }

            return (_currentVisit != null);
        }

        public bool Find(VisitUser VisitUser)
        {
            // Reloads only when the visitor belongs to a different visit, so staged lists for the
            // same visit survive repeated calls.
            if (_currentVisit == null || VisitUser.VisitId != _currentVisit.VisitId)
            {
                Hosts.Clear();
                Visitors.Clear();
                VisitNotes.Clear();
                DefaultDates.Clear();
                ReserveIssuableItem.Clear();
                UserRequiredFields.Clear();
                VisitUserRequiredFields.Clear();
                VisitLocations.Clear();
                CheckedInVisitorNames = string.Empty;
                _currentVisit = _db.Visits.Where(v => v.VisitId == VisitUser.VisitId).FirstOrDefault();
                if (_currentVisit != null && _currentVisit.MainHost != null)
                {
                    foreach (var date in _currentVisit.MainHost.VisitUserDates)
                    {
                        DefaultDates.Add(new DefaultDate(date));
                    }
                }
            }
            // Runs even when the visit is reloaded and not found.
            VisitUserType = VisitUser.VisitUserType;

            return (_currentVisit != null);
        }

        public bool RequiredUserField(string Name)
        {
            // Exact, case-sensitive name match against the fields loaded by ConfigureLists.
            return UserRequiredFields.Any(uf => uf.Name == Name);

        }

        public bool RequiredVisitUserField(string Name)
        {
            return VisitUserRequiredFields.Any(uf => uf.Name == Name);
        }

        public List<int> LoggedInUserAncestorAndDescendantLocationIds()
        {
            // Considers only enabled locations and walks both up and down the hierarchy from the
            // logged-in user's locations.
            var UserLocations = LoggedInUser.GetUserLocations(_db, _db.Locations.Where(l => l.IsEnabled).ToList(), LocationTypes.All, HierarchicalDirection.Both);
            return UserLocations.Select(l => l.LocationId).ToList();
        }

        /// <summary>
        /// Builds a new user marked IsNewUser. An empty company name leaves the user without a
        /// company. Otherwise the method looks for a non-template company by name when CompanyId is
        /// null or by id when it is given. If none matches, it creates a new company marked
        /// IsNewCompany under that name.
        /// </summary>
        public User CreateNewUser(string FullName, string CompanyName, Guid? CompanyId = null, Guid? TitleId = null, byte? GenderId = null, VisitUserType VisitUserType = null, UserPhoto UserPhoto = null, Signature Signature = null, bool IsVIP = false, bool IsHost = false, string EmailAddress = "")
        {
            Company c = null;
            if (CompanyName != String.Empty)
            {
                c = _db.Companies.Where(co => co.IsTemplate == null || co.IsTemplate == false).Where(co => CompanyId == null ? co.Name == CompanyName : co.CompanyId == CompanyId).FirstOrDefault();

                if (c == null)
                {
                    c = new Company()
                    {
                        IsNewCompany = true,
                        CompanyId = Guid.NewGuid(),
                        Name = CompanyName
                    };
                }
            }

            User u = new User()
            {
                IsNewUser = true,
                UserId = Guid.NewGuid(),
                FullName = FullName,
                TitleId = TitleId,
                GenderId = GenderId,
                Company = c,
                IsVIP = IsVIP,
                IsHost = IsHost
            };

            if (VisitUserType != null) u.DefaultVisitUserTypeId = VisitUserType.VisitUserTypeId;
            if (UserPhoto != null) u.UserPhoto = UserPhoto;
            if (Signature != null) u.Signature = Signature;
            // A given email address becomes the main address and receives notifications.
            if (EmailAddress != String.Empty) 
            {
                u.Emails.Add(
                    new Email() 
                    { 
                        EmailAddress = EmailAddress,
                        IsMain = true,
                        ReceivesNotifications = true,
                        EmailId = Guid.NewGuid()
                    }
                    );
            }
            return u;
        }

        /// <summary>
        /// Recalculates EndTime for each default date from VisitType.DefaultLength and sets Updated
        /// only when the value changes; nothing happens without a visit type. Each date must
        /// already have an EndTime, because .Value is read.
        /// </summary>
        public void UpdateEndTime()
        {
            if (VisitType != null)
            {
                foreach (DefaultDate d in DefaultDates)
                {
                    // Positive length counts minutes from the start. Example: start 09:00 with
                    // length 90 gives an end time of 10:30.
                    if (VisitType.DefaultLength > 0)
                    {
                        if (d.EndTime.Value != d.ExpectedTime.AddMinutes(VisitType.DefaultLength)) 
                        {
                            d.EndTime = d.ExpectedTime.AddMinutes(VisitType.DefaultLength);
                            d.Updated = true;
                        }
                    }
                    else if (VisitType.DefaultLength != 0)
                    {
                        // Negative length counts back from midnight after the start day. Example:
                        // length -120 gives 22:00 on the same day. The date is changed only if the
                        // start is earlier than that time, so a 23:00 start keeps its end.
                        DateTime dt = d.ExpectedTime.Date.AddDays(1).AddMinutes(VisitType.DefaultLength);

                        if (d.EndTime.Value != dt && d.ExpectedTime < dt)
                        {
                            d.EndTime = dt;
                            d.Updated = true;
                        }
                    } 
                    else
                    {
                        // Zero length means the visit ends at 23:59 on its start day.
                        if (d.EndTime.Value != new DateTime(d.ExpectedTime.Year, d.ExpectedTime.Month, d.ExpectedTime.Day, 23, 59, 00))
                        {
                            d.EndTime = new DateTime(d.ExpectedTime.Year, d.ExpectedTime.Month, d.ExpectedTime.Day, 23, 59, 00);
                            d.Updated = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for a null or banned user, or for a user already staged as a host or
        /// visitor. For visitors it also returns null when the company or a parent company is
        /// banned. Otherwise it reuses the user's existing VisitUser on the visit or builds a new
        /// one, sets its type, vehicle, order, photo, signature and permit warnings, stages it in
        /// Hosts or Visitors, and returns it.
        /// </summary>
        public VisitUser AddUser(User User, Guid VisitUserId, VisitUserStatus VisitUserStatus, VisitUserType VisitUserType = null, UserPhoto UserPhoto = null, Signature Signature = null, bool PermitSignatureOnly = false, bool IsHost = false)
        {
            if (User != null && !User.IsBanned)
            {
                // Location defaults and company checks apply to visitors only; hosts skip straight
                // to the staging step.
                if (!IsHost)
                {
                    var userLocations = User.UserLocations.ToList();
                    if (userLocations.Count == 0)
                    {
                        User.UserLocations.Clear();
                        // When the logged-in user has DefaultToRootLocation, a visitor with no
                        // locations gets the first enabled root location; First throws if none
                        // exists. Otherwise the visitor gets each current visit location.
                        if (LoggedInUser.HasConfiguration(ConfigurationTypes.DefaultToRootLocation, "Default To Root Location", _db))
                        {
                            User.UserLocations.Add(_db.Locations.First(l => l.ParentLocationId == null && l.IsEnabled));
                        }
                        else
                        {
                            foreach (var location in VisitLocations)
                            {
                                if (!userLocations.Any(l => l.LocationId == location.LocationId)) userLocations.Add(location);
                            }
                            foreach (var location in userLocations)
                            {
                                User.UserLocations.Add(_db.Locations.Where(l => l.LocationId == location.LocationId).SingleOrDefault());
                            }
                        }
                        
                    }

                    // Company bans are checked here, after the user's locations may already have
                    // been changed.
                    if (User.Company != null)
                    {
                        if (User.Company.IsBanned == true)
                        {
                            return null;
                        }

                        if(User.Company.IsParentCompanyBanned(_db))
                        {
                            return null;
                        }

                        var companyLocations = User.Company.Locations.ToList();
                        // A company with no locations gets defaults under the same rule as the
                        // user above.
                        if (companyLocations.Count == 0)
                        {
                            if (LoggedInUser.HasConfiguration(ConfigurationTypes.DefaultToRootLocation, "Default To Root Location", _db))
                            {
                                User.Company.Locations.Add(_db.Locations.First(l => l.ParentLocationId == null && l.IsEnabled));
                            }
                            else
                            {
                                foreach (var location in VisitLocations)
                                {
                                    if (!companyLocations.Any(l => l.LocationId == location.LocationId))companyLocations.Add(location);
                                }
                                foreach (var location in companyLocations)
                                {
                                    User.Company.Locations.Add(_db.Locations.Where(l => l.LocationId == location.LocationId).SingleOrDefault());
                                }
                            }
                        }
                    }
                }

                // Duplicates are detected by UserId against the staged lists only. A user already
                // saved on the visit is picked up below and reused instead of getting a second
                // row.
                if (!Visitors.Select(vu => vu.UserId).Contains(User.UserId) && !Hosts.Select(vh=>vh.UserId).Contains(User.UserId))
                {
                    var vu = _currentVisit.VisitUsers.Where(v => v.UserId == User.UserId).FirstOrDefault();

                    if (vu == null)
                    {                        
                        vu = new VisitUser()
                        {
                            VisitUserId = VisitUserId,
                            User = User,
                            VisitId = VisitId,
                            IsHost = IsHost,
                            IsMainHost = IsHost && Hosts.Count == 0 && !_currentVisit.VisitUsers.Any(v => v.IsHost),
                            WasPreBookingEmailSent = false
                        };

                        // A new VisitUser gets one VisitUserDate per default date, so DefaultDates
                        // must be filled before users are added; a reused row keeps its existing
                        // dates.
                        foreach (DefaultDate d in DefaultDates)
                        {
                            VisitUserDate vd = new VisitUserDate()
                            {
                                DateGroup = d.DateGroup,
                                ExpectedTime = d.ExpectedTime,
                                EndTime = d.EndTime,
                                RecurrenceDayFrequency = d.RecurrenceDayFrequency,
                                RecurrenceEndDate = d.RecurrenceEndDate,
                                Status = (int)d.Status
                            };

                            vu.VisitUserDates.Add(vd);
                        }

                        if (!IsHost)
                        {
                            if (VisitUserCustomFields != null)
                            {
                                foreach (CustomField field in VisitUserCustomFields)
                                {
                                    // Only template fields with no GuidId are copied. Each copy
                                    // gets a new id and is tied to this VisitUserId.
                                    if (field.GuidId == null || field.GuidId == Guid.Empty)
                                    {
                                        vu.CustomFields.Add(new CustomField { CustomFieldId = Guid.NewGuid(), GuidId = vu.VisitUserId, CustomFieldTypeId = field.CustomFieldTypeId, FieldType = field.FieldType, DataValue = field.DataValue });
                                    }
                                }

                            }
                        }
                    }

                    // Initial type: none for hosts, the passed type or else the user's default for
                    // visitors. For visitors the block below can overwrite it.
                    vu.VisitUserTypeId = IsHost ? null : VisitUserType == null ? User.DefaultVisitUserTypeId : VisitUserType.VisitUserTypeId;

                    if (!IsHost)
                    {
                        if (User.CurrentVehicleReg != null)
                        {
                            vu.ExpectedVehicleReg = User.CurrentVehicleReg;
                            vu.VehicleRegistration = User.CurrentVehicleReg;
                        }


                        // Priority for visitors: the passed type, then the screen VisitUserType.
                        // When neither is set, the user's default is used if VisitUserTypes
                        // contains it, otherwise DefaultVisitorType. An explicitly chosen type
                        // also becomes the user's default when the user had none.
                        if (VisitUserType == null && this.VisitUserType == null)
                        {
                            if (VisitUserTypes != null && User.DefaultVisitUserTypeId != null && VisitUserTypes.Select(vut => vut.VisitUserTypeId).Contains((Guid)User.DefaultVisitUserTypeId))
                                vu.VisitUserTypeId = User.DefaultVisitUserTypeId;
                            else
                                vu.VisitUserTypeId = DefaultVisitorType.VisitUserTypeId;
                        }
                        else
                        {
                            if (VisitUserType != null) vu.VisitUserTypeId = VisitUserType.VisitUserTypeId;
                            else
                                vu.VisitUserTypeId = this.VisitUserType.VisitUserTypeId;  // set visitor visit type to the screen visit type
                            if (User.DefaultVisitUserTypeId == null) User.DefaultVisitUserTypeId = vu.VisitUserTypeId;
                        }

                        try
                        {
                            // Places the visitor after the highest staged order, so orders 1 and 2
                            // give 3; any exception from Max falls back to 1.
                            vu.Order = Visitors.Max(v => v.Order) + 1;
                        }
                        catch
                        {
                            vu.Order = 1;
                        }


                        if (UserPhoto != null)
                        {
                            // A photo is attached only when the user has none, so it never
                            // replaces an existing one.
                            if (vu.User.UserPhoto == null) vu.User.UserPhoto = UserPhoto;
                        }
                        if (Signature != null)
                        {

                            //was a problem when repeat 3d check in as different processes with different memory data hence need to pull back from db first
                            if (!_db.Signatures.Any(s=>s.SignatureId == Signature.SignatureId))
                            {
                                _db.Signatures.AddObject(Signature);
                            }

                            // With PermitSignatureOnly the signature row is stored but linked to
                            // neither the user nor this visit.
                            if (!PermitSignatureOnly)
                            {
                                if (vu.User.Signature == null) vu.User.Signature = Signature;
                                vu.Signature = Signature;
                            }
                        }

                        if (SessionVariables.HasPermitOrJob(_db))
                        {
                            ScreenHelper sh = new ScreenHelper(_db, string.Empty);
                            // Warnings use vu.FirstExpectedTime and vu.LastEndTime, which depend
                            // on the VisitUserDates copied above.
                            RequiredPermitVersions rpv = sh.RequiredPermits(PermitCreation.CheckInCompleted, ScreenTypes.PreBooking, Visit, vu.User, VisitLocations, VisitType, vu.VisitUserType, vu.FirstExpectedTime, vu.LastEndTime);
                            vu.PermitWarning = rpv.WarningMessages;

                            if (vu.User.Company == null && rpv.CompanyMissingOnCheckin.Count > 0)
                            {
                                // CompanyMissingWarning builds up here; CheckInAllVisitors appends
                                // it to ErrorMessage when check-in fails and the user still has no
                                // company.
                                vu.CompanyMissingWarning += System.Environment.NewLine + vu.User.FullName + " required company and following permit(s) before check-in." + System.Environment.NewLine;
                                foreach (PermitVersion pv in rpv.CompanyMissingOnCheckin)
                                {
                                    vu.CompanyMissingWarning += "- " + pv.Description + "." + System.Environment.NewLine;
                                    
                                }
                            }
                        }

                    }

                    // Status moves only when the row is not already Authorised and has no
                    // authoriser, so a manual authorisation is not overwritten.
                    if ((vu.Status != (int)VisitUserStatus.Authorised && vu.AuthoriserUserId == null)) vu.UpdateStatus(VisitType, VisitUserStatus);

                    if (IsHost) Hosts.Add(vu);
                    else Visitors.Add(vu);
                    return vu;
                }
            }

            return null;
        }

        /// <summary>
        /// Adds the staged hosts, visitors and notes to the visit, applies status and authoriser
        /// changes, adds locations for new visits, and writes reservations, then saves everything
        /// with one SaveChanges. A new booking is detected by the visit id being absent from the
        /// database and is audited afterwards.
        /// </summary>
        public void SaveData(VisitUserStatus VisitUserStatus, User skyTouchLoggedInUser = null, Guid? AuthoriserUserId = null)
        {
            bool newBooking = !(_db.Visits.Any(v => v.VisitId == _currentVisit.VisitId));
            if (newBooking) _db.AddToVisits(_currentVisit);

            foreach (VisitUser h in Hosts)
            {
                if(!_currentVisit.VisitUsers.Contains(h)) _currentVisit.VisitUsers.Add(h);

                // Same rule as in AddUser: rows that are already Authorised or carry an authoriser
                // keep their status.
                if (h.Status != (int)VisitUserStatus.Authorised && h.AuthoriserUserId == null) h.UpdateStatus(VisitUserStatus);

                // With an authoriser, any status whose number lies from Unauthorised to Escorted
                // becomes the passed status, unless it is already Authorised, and records who
                // authorised it.
                if (AuthoriserUserId != null && h.Status >= (int)VisitUserStatus.Unauthorised && h.Status <= (int)VisitUserStatus.Escorted)
                {
                    h.Status = (h.Status == (int)VisitUserStatus.Authorised ? (int)VisitUserStatus.Authorised : (int)VisitUserStatus);
                    h.AuthoriserUserId = AuthoriserUserId;
                }
            }
            foreach (VisitUser v in Visitors)
            {
                if (!_currentVisit.VisitUsers.Contains(v)) _currentVisit.VisitUsers.Add(v);

                if (v.Status != (int)VisitUserStatus.Authorised && v.AuthoriserUserId == null) v.UpdateStatus(VisitUserStatus);

                if (AuthoriserUserId != null && v.Status >= (int)VisitUserStatus.Unauthorised && v.Status <= (int)VisitUserStatus.Escorted)
                {
                    v.Status = (v.Status == (int)VisitUserStatus.Authorised ? (int)VisitUserStatus.Authorised : (int)VisitUserStatus);
                    v.AuthoriserUserId = AuthoriserUserId;
                }
            }

            // Every staged note is added on each call.
            foreach (VisitNote vn in VisitNotes)
            {
                _currentVisit.VisitNotes.Add(vn);
            }

            // Locations are copied from the context only for new visits; changing VisitLocations
            // on an existing visit does not alter its saved locations here.
            if (newBooking)
            {
                foreach (Location location in VisitLocations)
                {
                    Location l = _db.Locations.First(l1 => l1.LocationId == location.LocationId);
                    _currentVisit.Locations.Add(l);
                }
            }

            foreach (IssuableItemIssue item in ReserveIssuableItem)
            {
                IssuableItem i = _db.IssuableItems.Where(ii => ii.IssuableItemId == item.IssuableItemId).SingleOrDefault();

                // New reservations are inserted only when Lookup reports availability for their
                // time range and quantity; unavailable ones are skipped without notice.
                // NewUnconfirmed is stored as Unconfirmed and NewConfirmed as Confirmed.
                if (item.Status == (int)VisitUserItemStatus.NewUnconfirmed || item.Status == (int)VisitUserItemStatus.NewConfirmed)
                {
                    //check for any expired items
                    if (Lookup.GetIssuableItemAvailability(_db, i, item.StartTime, item.EndTime, item.Quantity))
                    {
                        IssuableItemIssue visitItem = new IssuableItemIssue()
                        {
                            IssuableItemIssueId = item.IssuableItemIssueId,
                            IssuableItemId = item.IssuableItemId,
                            UserId = item.UserId,
                            VisitUserDateId = item.VisitUserDateId,
                            StartTime = item.StartTime,
                            EndTime = item.EndTime,
                            Quantity = item.Quantity,
                            AccessLevelId = item.AccessLevelId,
                            PerformerUserId = LoggedInUser.UserId,
                            Notes = item.Notes,
                            Status = item.Status == (int)VisitUserItemStatus.NewUnconfirmed ? (int)VisitUserItemStatus.Unconfirmed : (int)VisitUserItemStatus.Confirmed
                        };

                        _db.IssuableItemIssues.AddObject(visitItem);
                    }
                }
                else
                {
                    // Any other status refers to an existing issue, which is updated in place when
                    // found and otherwise left alone.
                    var sqlWhereIsPassIssued = Lookup.GetIssueableItemIssueByItemId(_db, item.IssuableItemIssueId);
                    
                    if (sqlWhereIsPassIssued != null)
                    {
                        sqlWhereIsPassIssued.StartTime = item.StartTime;
                        sqlWhereIsPassIssued.EndTime = item.EndTime;
                        sqlWhereIsPassIssued.Quantity = item.Quantity;
                        sqlWhereIsPassIssued.PerformerUserId = LoggedInUser.UserId;
                        sqlWhereIsPassIssued.Notes = item.Notes;
                        sqlWhereIsPassIssued.Status = item.Status.Value;
                    }
                }
            }

            if (newBooking) _db.Visits.AddObject(_currentVisit);

            // Single save for the whole booking; Audit then calls SaveChanges a second time for
            // the audit row.
            _db.SaveChanges();

            if (newBooking)
            {
                Audit(_currentVisit, skyTouchLoggedInUser);
            }
        }

        public void AddDocument (Guid DocumentId, VisitDocumentType VisitDocumentType)
        {
            // Deduplicates on both DocumentId and SendTo, so one document can be linked once as
            // Host and once as Visitor. SingleOrDefault throws if more than one match is already
            // present.
            VisitDocument d = _currentVisit.VisitDocuments.Where(doc => doc.DocumentId == DocumentId).Where(doc => doc.SendTo == (int)VisitDocumentType).SingleOrDefault();

            if (d == null)
            {
                VisitDocument vd = new VisitDocument()
                {
                    VisitDocumentId = Guid.NewGuid(),
                    DocumentId = DocumentId,
                    SendTo = (int)VisitDocumentType
                };
                _currentVisit.VisitDocuments.Add(vd);
            }
            
        }

        /// <summary>
        /// Writes a VisitAudit row and saves it. The performer is the passed user when given,
        /// otherwise LoggedInUser.
        /// </summary>
        private void Audit(Visit Booking, User skyTouchLoggedInUser = null)
        {
            if (skyTouchLoggedInUser == null)
            {
                VisitAudit a = new VisitAudit()
                {
                    VisitAuditId = Guid.NewGuid(),
                    PerformerUserId = LoggedInUser.UserId,
                    VisitId = Booking.VisitId,
                    VisitAlterationActionId = (Action == BookingAction.ContinueFromDatabase) ? (int)VisitAlterationAction.Updated : (int)VisitAlterationAction.Created,
                    Timestamp = DateTime.Now
                };
                _db.AddToVisitAudits(a);
            }
            else
            {
                VisitAudit va = new VisitAudit()
                {
                    VisitAuditId = Guid.NewGuid(),
                    PerformerUserId = skyTouchLoggedInUser.UserId,
                    VisitId = Booking.VisitId,
                    VisitAlterationActionId = (Action == BookingAction.ContinueFromDatabase) ? (int)VisitAlterationAction.Updated : (int)VisitAlterationAction.Created,
                    Timestamp = DateTime.Now
                };
                _db.AddToVisitAudits(va);
            }
            _db.SaveChanges();
        }

        /// <summary>
        /// Expands the visit locations to their full ancestor and descendant set and reloads visit
        /// types, visitor types and required fields for it. LocationIds is a lazy projection, so
        /// each of the four queries enumerates it again.
        /// </summary>
        private void ConfigureLists()
        {
            var LocationIds = Location.FullLocationListFromTopLevel(Location.All(_db), _VisitLocations, LocationTypes.All, HierarchicalDirection.Both).Select(l => l.LocationId);
            VisitTypes = VisitType.GetReleventVisitTypes(LocationIds, _db).ToList();
            VisitUserTypes = VisitUserType.GetReleventVisitUserTypes(LocationIds, _db).ToList();
            VisitUserRequiredFields = _db.VisitUserFields.Where(vuf => vuf.Locations.Any(l => (LocationIds.Contains(l.LocationId)))).Distinct().ToList();
            UserRequiredFields = _db.UserFields.Where(uf => uf.Locations.Any(l => LocationIds.Contains(l.LocationId))).Distinct().ToList();
        }

        public Dictionary<Guid, string> HostList(List<Location> Locations)
        {
            // Uses every location, not only enabled ones, and null location types.
            var AncestorAndDescendantLocationIds = Location.FullLocationListFromTopLevel(Location.All(_db), Locations, null, HierarchicalDirection.Both).Select(l => l.LocationId).ToList();

            // Returns enabled, non-template, non-banned hosts with a host location in the
            // hierarchy, ordered by first then last name. The display text is first and last name
            // joined without a space plus " (company)" when the company name is not empty; for
            // example "A", "B" and "C" give "AB (C)".
            var HostsWithLocation = _db.Users.Where(u => u.IsEnabled).Where(u => u.IsTemplate == null || u.IsTemplate == false).Where(u => u.IsHost).Where(u=>!u.IsBanned).Where(u => u.HostLocations.Any(l => AncestorAndDescendantLocationIds.Contains(l.LocationId))).OrderBy(u => u.FirstName).ThenBy(u => u.LastName).Select(u => new { UserId = u.UserId, FirstName = u.FirstName, LastName = u.LastName, CompanyName = u.Company.Name }).ToDictionary(t => t.UserId, t => t.FirstName + t.LastName + (t.CompanyName != String.Empty ? " (" + t.CompanyName + ")" : String.Empty));
            return HostsWithLocation;
            
        }
        public Dictionary<Guid, string> UsersList()
        {
            // Based on the logged-in user's own location hierarchy rather than a passed list.
            var AncestorAndDescendantLocationIds = LoggedInUser.GetUserLocations(_db, _db.Locations.ToList(), null, HierarchicalDirection.Both).Select(l => l.LocationId).ToList();

            // Same display rule as HostList, but it matches any user's UserLocations and does not
            // require IsHost.
            var UsersWithLocation = _db.Users.Where(u => u.IsEnabled).Where(u => u.IsTemplate == null || u.IsTemplate == false).Where(u=>!u.IsBanned).Where(u => u.UserLocations.Any(l => AncestorAndDescendantLocationIds.Contains(l.LocationId))).OrderBy(u => u.FirstName).ThenBy(u => u.LastName).Select(u => new { UserId = u.UserId, FirstName = u.FirstName, LastName = u.LastName, CompanyName = u.Company.Name }).ToDictionary(t => t.UserId, t => t.FirstName + t.LastName + (t.CompanyName != String.Empty ? " (" + t.CompanyName + ")" : String.Empty));
            return UsersWithLocation;

        }

        /// <summary>
        /// Resets the visit's ErrorMessage. It fails with a message when the visit has neither
        /// Hosts nor a VisitUser flagged IsHost.
        /// </summary>
        public bool ValidateVisit()
        {
            _currentVisit.ErrorMessage = String.Empty;

            if (_currentVisit.Hosts.Count == 0 && _currentVisit.VisitUsers.Where(vu => vu.IsHost).Count() == 0)
            {
                _currentVisit.ErrorMessage += "A visit must have at least one host";
                return false;
            }

            return true;
        }

        /// <summary>
        /// A banned user fails with a single message. Other failures list missing stipend or user
        /// data, custom fields and documents, then append permit messages; the result is still
        /// false whatever ValidatePermits returns. When CanCheckin passes, the result is
        /// ValidatePermits.
        /// </summary>
        public bool ValidateVisitor(VisitUser vu)
        {
            vu.ErrorMessage = String.Empty;

            if (!vu.CanCheckin(_db,SessionVariables.IsDatabaseFeature("1.2.53", false)))
            {
                var Issues = vu.CheckInIssueCategories;

                if (Issues.Contains(CheckinIssueCategory.Banned))
                {
                    vu.ErrorMessage = "User is Banned and should not be allowed on site!";
                    return false;
                }
                else
                {
                    vu.ErrorMessage = "\nThe following information is required before " + vu.User.FullName + " can be checked in:\n";
                    foreach (CheckinIssue c in vu.CheckInIssues.Where(ci => ci.Category == CheckinIssueCategory.Stipend || ci.Category == CheckinIssueCategory.User))
                    {
                        vu.ErrorMessage += "\n- " + c.FreindlyName;
                    }
                    foreach (CheckInCustomFieldIssue c in vu.CheckInCustomFieldIssue)
                    {
                        vu.ErrorMessage += "\n- " + c.CustomFieldType.DataCaption;
                    }
                    foreach (CheckInDocumentIssue c in vu.CheckInDocumentIssue)
                    {
                        vu.ErrorMessage += "\n- " + c.Reason;
                    }

                    ValidatePermits(vu);
                    return false;
                }
            }
            else
            {
                return ValidatePermits(vu);
            }
        }

        public bool ValidatePermits(VisitUser vu)
        {
            // Without the permit or job feature, every visitor passes.
            if (SessionVariables.HasPermitOrJob(_db))
            {
                ScreenHelper sh = new ScreenHelper(_db, SessionVariables.WebServerURL);
                // The closest visit date must exist, because its times feed the permit check
                // directly.
                var userVisitDate = vu.ClosestVisitUserDate;
                RequiredPermitVersions rpv = sh.RequiredPermits(PermitCreation.CheckInCompleted, ScreenTypes.PreBooking, Visit, vu.User, vu, VisitLocations, VisitType, VisitUserType, userVisitDate.RelativeExpectedTime, (DateTime)userVisitDate.EndTimeOrRecurrance);

                // Collects missing visit, user and company permits that are not required at
                // check-in and are not handback-only or checkout-only. These produce a message but
                // do not by themselves fail validation.
                List<string> MissingPermits = rpv.VisitMissing
                .Where(p => p.Permit.RequiredOnCheckin == false && !p.IsPermitHandbackOnly && !p.IsCheckoutQuestionOnly).Select(p => p.Permit.DescriptionLocation)
                .Concat(rpv.UserMissing.Where(p => p.Permit.RequiredOnCheckin == false && !p.IsPermitHandbackOnly && !p.IsCheckoutQuestionOnly).Select(p => p.Permit.DescriptionLocation))
                .Concat(rpv.CompanyMissing.Where(p => p.Permit.RequiredOnCheckin == false && !p.IsPermitHandbackOnly && !p.IsCheckoutQuestionOnly).Select(p => p.Permit.DescriptionLocation)).ToList();

                if (MissingPermits.Count > 0)
                {
                    if (vu.ErrorMessage != String.Empty) vu.ErrorMessage += "\n";
                    // Example: one missing permit gives "A is required."; two give "A, B are
                    // required."
                    vu.ErrorMessage += String.Join(", ", MissingPermits.ToArray()) + " " + (MissingPermits.Count == 1 ? "is" : "are") + " required.";
                }

                // Only rpv.CanCheckIn decides failure here; the messages above are added in either
                // case.
                if (!rpv.CanCheckIn)
                {
                    var Entities = new List<String>();

                    if (vu.ErrorMessage != String.Empty) vu.ErrorMessage += "\n";

                    if (rpv.VisitOnCheckin.Any(vp => vp.HasMandatoryError == true && vp.Status < (int)PermitStatus.Authorised) ||
                        rpv.UserOnCheckin.Any(up => up.HasMandatoryError == true && up.Status < (int)PermitStatus.Authorised) ||
                        rpv.CompanyOnCheckin.Any(cp => cp.HasMandatoryError == true && cp.Status < (int)PermitStatus.Authorised))
                    {
                        // Union removes duplicate descriptions, and they are joined with ","
                        // without a space, before " requires completion." is added.
                        Entities.Insert(0, String.Join(",", (rpv.VisitOnCheckin.Where(vp => vp.HasMandatoryError == true && vp.Status < (int)PermitStatus.Authorised).Select(vp => vp.PermitVersion.Permit.DescriptionLocation)
                        .Union(rpv.UserOnCheckin.Where(up => up.HasMandatoryError == true && up.Status < (int)PermitStatus.Authorised).Select(up => up.PermitVersion.Permit.DescriptionLocation))
                        .Union(rpv.CompanyOnCheckin.Where(cp => cp.HasMandatoryError == true && cp.Status < (int)PermitStatus.Authorised).Select(cp => cp.PermitVersion.Permit.DescriptionLocation))).ToArray()) + " requires completion.");
                    }

                    foreach (string s in Entities)
                    {
                        vu.ErrorMessage += s;
                    }
                    if (vu.ErrorMessage != String.Empty && rpv.SignatureMessages != String.Empty) vu.ErrorMessage += "\n";
                    vu.ErrorMessage += rpv.SignatureMessages;
                    return false;
                }

                else
                {
                    //Check for automatically issued permits
                    foreach (VisitPermit vp in rpv.VisitCreated.Where(p => p.PermitVersion.Permit.RequiredOnCheckin == true))
                    {
                        vp.Status = (int)PermitStatus.Authorised;
                    }
                    foreach (UserPermit up in rpv.UserCreated.Where(p => p.PermitVersion.Permit.RequiredOnCheckin == true))
                    {
                        up.Status = (int)PermitStatus.Authorised;
                    }
                    foreach (CompanyPermit cp in rpv.CompanyCreated.Where(p => p.PermitVersion.Permit.RequiredOnCheckin == true))
                    {
                        cp.Status = (int)PermitStatus.Authorised;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Checks in each staged visitor through the matching row in the visit's VisitUsers, so the
        /// visitors must already be on the visit, usually after SaveData. It continues past
        /// failures and returns false if any visitor failed.
        /// </summary>
        public bool CheckInAllVisitors(Window Owner)
        {
            bool result = true;

            foreach (VisitUser visitor in Visitors)
            {
                // SingleOrDefault throws if the visit holds two rows for the same user.
                var v = _currentVisit.VisitUsers.Where(vu => vu.UserId == visitor.UserId).SingleOrDefault();
                if (CheckInVisitor(Owner, v))
                {
                    if (CheckedInVisitorNames == String.Empty) CheckedInVisitorNames = v.User.FullName;
                    else CheckedInVisitorNames += ", " + v.User.FullName;
                }
                else
                {
                    // A failure records a failed check-in event and sends or queues the failure
                    // email, which carries the ErrorMessage built by CheckInVisitor.
                    VisitEvent Failed_On_CheckinEvent = v.GetFailedOnCheckInEvent();
                    v.FailedOnCheckin(_db, Failed_On_CheckinEvent, LoggedInUser.UserId);
                    if (visitor.User?.Company == null && visitor.CompanyMissingWarning != "") 
                    {
                        visitor.ErrorMessage += visitor.CompanyMissingWarning;
                    }
                    SendCheckInFailureEmail(visitor);
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// A visitor with no status, or one numbered Unauthorised or above, gets an authorisation
        /// message and nothing else happens. Otherwise, after ValidateVisitor passes, it may issue
        /// a pass, checks the visitor in, updates the Paxton PIN, prints, sends logins, exports,
        /// sends the arrival email and saves once at the end.
        /// </summary>
        public bool CheckInVisitor(Window Owner, VisitUser vu)
        {

            vu.ErrorMessage = string.Empty;

            if (vu.Status == null || vu.Status >= (int)VisitUserStatus.Unauthorised)
            {
                vu.ErrorMessage = vu.User.FullName + " requires authorisation before check-in can be completed\n";
            }
            else if (ValidateVisitor(vu))
            {

                //CREATE EVENT

                VisitEvent Event = vu.GetCheckinEvent(null);
                bool CreateNewPass = false;
                // Read before Checkin so it reflects whether the visitor had already checked in
                // earlier today; ExportData receives it.
                bool dontprinttemppasswhenrestating = vu.HasCheckedInToday;
                VisitUserPass newPass = null; ;
                VisitUserDate vud = vu.VisitUserDates.FirstOrDefault();
                // Passes are handled only when there is a first date and the visitor type prints
                // passes.
                if (vud != null && vu.VisitUserType != null && vu.VisitUserType.PrintPass)
                {
                    if (vud.Status == (int)VisitUserDateStatus.Recurring)
                    {
                        // A recurring visit reuses its first pass only when the type has zero
                        // expiry days and a zero expiry time and a pass exists. Otherwise each
                        // check-in issues and prints a new pass. DefaultPassExpiryTime must be
                        // set, because .Value is read.
                        if (vu.VisitUserType.DefaultPassExpiryNoDays == 0 && vu.VisitUserType.DefaultPassExpiryTime.Value.Ticks == 0 && vu.VisitUserPasses.Count > 0)
                        {
                            vu.TempPassID = vu.VisitUserPasses.First().VisitUserPassId;
                        }
                        else
                        {
                            vu.TempPassExpiry = vu.CalculateExpiry();
                            newPass = vu.CreatePass(_db);

                            vu.TempPassID = newPass.VisitUserPassId;
                            Event.PassId = vu.TempPassID;

                            CreateNewPass = true;
                        }
                    }
                    else
                    {
                        // A one-off visit gets a new pass only if it has none; otherwise the first
                        // existing pass id is reused and nothing is printed.
                        if (vu.VisitUserPasses.Count == 0)
                        {
                            vu.TempPassExpiry = vu.CalculateExpiry();
                            newPass = vu.CreatePass(_db);

                            vu.TempPassID = newPass.VisitUserPassId;
                            Event.PassId = vu.TempPassID;

                            CreateNewPass = true;
                        }
                        else if (vu.VisitUserPasses.Count > 0)
                        {
                            vu.TempPassID = vu.VisitUserPasses.First().VisitUserPassId;
                        }
                    }
                }

                //Set LastCheckInTime for VisitorOperationalReport
                VisitUserDate closestDate = vu.ClosestVisitUserDate;
                if (closestDate != null) closestDate.LastCheckInTime = DateTime.Now;   // used by visitor operational report 


                //Checkin
                vu.Checkin(_db, SettingsManager.VisitorPane2.Max(), Event, SessionVariables.LoggedInUserId);
                // PaxtonHelper.UpdatePin runs after Checkin so the visitor's checked-in state is
                // already set.
                PaxtonHelper.UpdatePin(_db, vu);

                // A print failure only writes to ErrorMessage; check-in still returns true, and
                // that message then goes into the arrival alert.
                if (CreateNewPass) PrintPass(Owner, newPass);
                SendLoginDetails(vu);
                ExportData.WriteCheckIn(Owner, Event, closestDate, dontprinttemppasswhenrestating);
                SendArrivalEmail(vu);
                // One save covers the check-in, the pass and any permits authorised during
                // validation.
                _db.SaveChanges();
                return true;
            }
            return false;
        }

        /// <summary>
        /// In the two Paxton modes tied to the temp pass id, it clears the visitor's Paxton token
        /// and PIN and, in SameAsTempId mode, deletes the Paxton user. It then records the
        /// checkout, saves, exports, and sends or queues the checkout emails.
        /// </summary>
        public void CheckOutVisitor(Window Owner, VisitUser vu)
        {
            if (SettingsManager.PaxtonUser == (int)PaxtonUserTypes.OnlyPinsSameAsTempId || SettingsManager.PaxtonUser == (int)PaxtonUserTypes.SameAsTempId)
            {
                //delete user pin and token, because they are same as the temp pass id in 3D
                var Locations = Location.FullLocationListFromTopLevel(Location.All(_db), vu.Visit.Locations, LocationTypes.All, HierarchicalDirection.Both).Select(l => l.LocationId).ToList();
                
                var customFieldTypes = CustomFieldType.GetReleventCustomFieldTypes(Locations, new List<int> { (int)CustomFieldTypeType.User, (int)CustomFieldTypeType.Visitor, (int)CustomFieldTypeType.Company }, vu.VisitUserTypeId, CustomFieldFieldAccess.Visitor, _db);
                CustomFieldType tempPassType = customFieldTypes.Where(cf => cf.DataType == (int)CustomFieldDataTypes.TempPassID).FirstOrDefault();
                
                PaxtonHelper.ClearPaxtonToken(_db, vu, Locations);

                string tempPassID = "";
                if (tempPassType != null) // should always find since PaxtonUser also needs temp pass yet need check so no exception.
                {
                    tempPassID = CustomField.GetVisitUserCustomFieldData((int)CustomFieldDataTypes.TempPassID, vu, _db);
                    int? paxtonUserId = null;
                    PaxtonHelper.ClearPaxtonPIN(_db, vu.User, tempPassID, ref paxtonUserId);
                }

                if (SettingsManager.PaxtonUser == (int)PaxtonUserTypes.SameAsTempId)
                {
                    PaxtonHelper.DeletePaxtonUser(_db, vu.User.UserId, true, vu.User.FirstName, vu.User.LastName, tempPassID);
                }
            }

            // Read before Checkout so it reflects earlier checkouts today.
            bool dontprinttemppasswhenrestating = vu.HasCheckedOutToday;
            VisitEvent Event = vu.GetCheckoutEvent();
            vu.Checkout(_db, 0, Event, vu.UserId);

            // Saved before export and email, so the checkout is stored even if those steps fail.
            _db.SaveChanges();

            ExportData.WriteCheckout(Owner, Event, vu, dontprinttemppasswhenrestating);

            if (SessionVariables.ActiveDomainDetails != null)
            {
                EmailSender e = new EmailSender();
                e.SendCheckoutEmail(SessionVariables.ActiveDomainDetails.Url, SessionVariables.ActiveDomainDetails.WebsiteAlias, vu, String.Empty, SettingsManager.EmailTimeOutLong, true);
                e.SendVisitorCheckoutEmail(SessionVariables.ActiveDomainDetails.Url, SessionVariables.ActiveDomainDetails.WebsiteAlias, vu, SettingsManager.EmailTimeOutLong, true);
            }
            else
            {
                // Without domain details, both checkout emails are queued with a "No Internet"
                // reason.
                EmailSender.QueuedCheckoutEmails.Add(new QueuedCheckoutEmail(vu.VisitId, vu.UserId, String.Empty, "No Internet", true, SettingsManager.EmailTimeOutLong, 0, -1,false,SessionVariables.LoggedInUserId));
                EmailSender.QueuedVisitorCheckoutEmails.Add(new QueuedVisitorCheckoutEmail(vu.VisitId, vu.UserId, "No Internet", true, SettingsManager.EmailTimeOutLong, 0, -1,false,SessionVariables.LoggedInUserId));
            }
        }

        /// <summary>
        /// Lays the badge canvas out inside a temporary Viewbox and then detaches it, because a WPF
        /// element can have only one parent. It then prints on the printer chosen for this pass. On
        /// failure the printer's result text becomes the visitor's ErrorMessage and the method
        /// returns false.
        /// </summary>
        private bool PrintPass(Window Owner, VisitUserPass Pass)
        {
            Canvas cv = Pass.AsDailyBadge(_db);
            cv.DataContext = Pass.VisitUser;
            Viewbox vb = new Viewbox();
            vb.Child = cv;
            // Sizes are cast to int, so fractional canvas sizes are truncated before measuring.
            vb.Measure(new Size((int)cv.Width, (int)cv.Height));
            vb.Arrange(new Rect(0, 0, (int)cv.Width, (int)cv.Height));
            vb.UpdateLayout();
            vb.Child = null;
            string returnResults;

            FenraFen.Printing.PrintResult printResult = FenraFen.Printing.PrintingHelper.Print(FenraFen.Printing.PrintingHelper.TransformForPrinting(cv), SettingsManager.SelectPassPrinter(Owner, Pass), Pass.VisitUser.User.FullName, out returnResults);

            if (printResult == FenraFen.Printing.PrintResult.Failed)
            {
                Pass.VisitUser.ErrorMessage = returnResults;
                return false;
            }
            return true;
                        
        }

        private void SendArrivalEmail(VisitUser vu)
        {
            // Online, the host alert is sent only when ArrivalEmailAlert is set, the visitor email
            // is always sent, and the group email is sent when GroupArrivalPercentage is above
            // zero.
            if (SessionVariables.ActiveDomainDetails != null)
            {
                EmailSender e = new EmailSender();
                if (vu.Visit.ArrivalEmailAlert) e.SendSingleCheckInEmail(SessionVariables.ActiveDomainDetails.Url, SessionVariables.ActiveDomainDetails.WebsiteAlias, vu, vu.ErrorMessage, SettingsManager.EmailTimeOutShort, true);
                e.SendVisitorCheckInEmail(SessionVariables.ActiveDomainDetails.Url, SessionVariables.ActiveDomainDetails.WebsiteAlias, vu, SettingsManager.EmailTimeOutShort, true);
                if (vu.Visit.GroupArrivalPercentage > 0) e.SendGroupCheckInEmail(SessionVariables.ActiveDomainDetails.Url, SessionVariables.ActiveDomainDetails.WebsiteAlias, vu.UserId, vu.VisitId, SettingsManager.EmailTimeOutShort, true);
            }
            else
            {
                // Offline, the host alert goes into the check-in queue and the visitor email into
                // the visitor check-in queue.
                if (vu.Visit.ArrivalEmailAlert) EmailSender.QueuedCheckInEmails.Add(new QueuedCheckInEmail(vu.VisitId, vu.UserId, vu.ErrorMessage, "No Internet", true, SettingsManager.EmailTimeOutShort, 0, -1,false,SessionVariables.LoggedInUserId));
                EmailSender.QueuedVisitorCheckInEmails.Add(new QueuedVisitorCheckInEmail(vu.VisitId, vu.UserId, "No Internet", true, SettingsManager.EmailTimeOutShort, 0, -1,false,SessionVariables.LoggedInUserId));
                // The group email follows the same percentage rule as online.
                if (vu.Visit.GroupArrivalPercentage > 0) EmailSender.QueuedGroupCheckInEmails.Add(new QueuedGroupCheckInEmail(vu.VisitId, "No Internet", true, SettingsManager.EmailTimeOutShort,0,-1,false));
            }
            
        }

        private void SendCheckInFailureEmail(VisitUser vu)
        {
            // Failure emails are sent or queued only when the visit has arrival alerts turned on.
            if (vu.Visit.ArrivalEmailAlert)
            {
               if(SessionVariables.ActiveDomainDetails != null)
                {
                    EmailSender e = new EmailSender();
                    e.SendSingleCheckInFailureEmail(SessionVariables.ActiveDomainDetails.Url, SessionVariables.ActiveDomainDetails.WebsiteAlias, vu.UserId, vu.VisitId, vu.ErrorMessage, SettingsManager.EmailTimeOutShort, true);
                }
                else
                {
                    EmailSender.QueuedCheckInFailureEmails.Add(new QueuedCheckInFailureEmail(vu.VisitId, vu.UserId, vu.ErrorMessage, "No Internet", true, SettingsManager.EmailTimeOutShort, 0, -1,false));
                }
            }
        }

        /// <summary>
        /// Runs on every successful check-in: it always sends the user's login details, and the
        /// company's as well when the user has a company.
        /// </summary>
        private void SendLoginDetails(VisitUser vu)
        {
            EmailSender e = new EmailSender();
            e.SendUserLogin(vu.User);
            if (vu.User.Company != null)
            {
                e.SendCompanyLogin(vu.User.Company);
            }
        }




    }
}
