/*
 * Gathers the state of one visit booking: hosts, visitors, companies, locations, dates, notes,
 * documents and reserved issuable items. It keeps this state around a single data context and a
 * new Visit, and SaveData writes it all out. Derived properties recompute from these shared lists
 * on every read: the visit time window comes from the non-deleted default dates, and the permit
 * methods combine location rules, the visit type, visitor user types and job types for that
 * window. The Configure methods rebuild the type lists and the company filter from the chosen
 * locations and job types, so they must be called again after those inputs change. Conflict search
 * compares the window and its occurrence list against stored visit user dates. SaveData attaches
 * everything to the visit and saves, then Audit records the booking in a second save.
 */
using DDay.iCal;
using Fox;
using Fox.ORM;
using FenraFen;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Objects;
using System.Linq;
using System.Net.Mail;
using System.Windows;
using System.Windows.Controls;

namespace FoxGeneric.Classes
{
    /// <summary>
    /// An instance carries exactly one Visit object. Its id is fixed in the constructor, and
    /// SaveData adds that same object to the context.
    /// </summary>
    public class Prebooking
    {
        /// <summary>
        /// Every query, lookup and save in the class goes through this one context. SaveData relies
        /// on this when it links locations and items loaded here to the new visit, because entities
        /// read through the context are tracked by it.
        /// </summary>
        public BriroTo db;
        public List<Int32> LoggedInUserLocationIds = new List<int>();
        // Newly created Prebooking that will be added to the database
        private Visit currentVisit = new Visit(Fox.ORM.VisitStatus.Approved);
        // List of all locations, either already retrieved from the database when editing, or loaded from the Database for new visits.
        public List<Location> AllLocations = new List<Location>();
        // list of the job types selected for this visit
        public List<JobType> VisitJobTypes = new List<JobType>();
        // Collection of permits that the visit host has been issued either by request or those added by security as a matter of course
        public List<PermitVersion> VisitPermits = new List<PermitVersion>();
        // The same, but for visitors individually
        public List<VisitorPermit> VisitorPermits = new List<VisitorPermit>();
        /// <summary>
        /// Holds the ids of companies allowed by the chosen job types, and null means no filter
        /// applies. ConfigureCompanyFilter resets it and may leave it null or set a list. That list
        /// can be empty when the job types share no company, which is different from null.
        /// </summary>
        public List<Guid> CompanyFilterId = null;
        // A list of Updated permit records that are currently approved that are used in changing an already approved visit.
        public List<UpdatedUserPermit> UpdatedUserPermits = new List<UpdatedUserPermit>();
        /// <summary>
        /// Gives read access to the visit that SaveData fills and adds. The slide, arrival alert
        /// and group percentage properties below write straight through to this object rather than
        /// to fields of this class.
        /// </summary>
        public Visit Visit { get { return currentVisit; } }

        private List<VisitUser> _hosts = new List<VisitUser>();
        private List<CompaniesVisitors> _companiesVisitors = new List<CompaniesVisitors>();
        private List<VisitNote> _visitNotes = new List<VisitNote>();
        /// <summary>
        /// Stays null until a type is chosen. While null, IsOpenVisit reports false and
        /// GetRequiredVisitPermits returns an empty list, while the visitor and company permit
        /// methods only skip their visit type filter.
        /// </summary>
        private VisitType _visitType; // visit type
        /// <summary>
        /// Filled in the constructor with every row of the context's Documents set.
        /// </summary>
        private List<Document> _currentDocuments = new List<Document>();
        /// <summary>
        /// Drives EarliestExpectedTime, LatestEndTime and VisitList, which in turn feed the permit
        /// methods and the conflict search. All three properties ignore entries whose status is
        /// Deleted.
        /// </summary>
        private List<DefaultDate> _defaultDates = new List<DefaultDate>();
        private List<IssuableItemIssue> _reserveIssuableItem = new List<IssuableItemIssue>();
        /// <summary>
        /// Stays null until RecurrencyNumberOfDays is set. The getter casts it to int, so a value
        /// must be assigned before it is read, because casting null throws
        /// InvalidOperationException.
        /// </summary>
        private int? _numberOfDays = null;
        private string _visitName = "";
        /// <summary>
        /// Holds the locations chosen for the visit. Permit and type lookups expand them through
        /// FullLocationListFromTopLevel against AllLocations, while SaveData links only these
        /// entries to the visit.
        /// </summary>
        private List<Location> _visitLocations = new List<Location>();

        public Prebooking(string ConnectionString)
        {
            // The context is built from the given connection string. The visit receives a fresh id
            // before anything else, and Audit later records that same id. All documents are then
            // read into _currentDocuments.
            db = new BriroTo(ConnectionString);
            currentVisit.VisitId = Guid.NewGuid();
            _currentDocuments = db.Documents.Select((doc) => doc).ToList<Document>();
        }

        public VisitUserType DefaultVisitorType
        {
            get
            {
                // Passes the chosen locations together with every location read from the context.
                // The lookup runs again on every read, so a change to VisitLocations is reflected
                // at once.
                return VisitUserType.FindDefault(_visitLocations, Location.All(db));
            }
        }

        // Derived variables

        public List<VisitType> VisitTypes = new List<VisitType>();
        /// <summary>
        /// Replaced as a whole by ConfigureVisitVisitUserTypes, just as VisitTypes above is
        /// replaced by ConfigureVisitVisitTypes. Both stay empty until those methods run.
        /// </summary>
        public List<VisitUserType> VisitUserTypes = new List<VisitUserType>();
        public List<IssuableItem> ListOfIssuableItems = new List<IssuableItem>();
        public bool IsOpenVisit
        {
            get
            {
                // Without a chosen visit type the visit is reported as not open.
                if (_visitType != null)
                {
                    return _visitType.IsOpenVisit;
                }
                else
                {
                    return false;
                }
            }
        }
        public VisitType VisitType
        {
            get { return _visitType; }
            set { _visitType = value; }
        }

        public List<VisitUser> Hosts
        {
            get { return _hosts; }
            set { _hosts = value; }
        }

        public List<CompaniesVisitors> CompaniesVisitors
        {
            get { return _companiesVisitors; }
            set { _companiesVisitors = value; }
        }

        /// <summary>
        /// Builds a new list on each read, so adding to the returned list leaves CompaniesVisitors
        /// unchanged. Changes must be made through CompaniesVisitors.
        /// </summary>
        public List<VisitUser> Visitors
        {
            // return the list of CompaniesVisitors where the Visitor is not null
            get { return CompaniesVisitors.Where<CompaniesVisitors>((v) => v.Visitor != null).Select((v) => v.Visitor).ToList<VisitUser>(); }
        }

        /// <summary>
        /// Only Company is tested here, so an entry with both Visitor and Company set appears in
        /// this list and in Visitors. A new list is built on each read.
        /// </summary>
        public List<VisitCompany> Companies
        {
            // return the list of CompaniesVisitors where there is a company and no visitor (the visit is with a company representative)
            get { return CompaniesVisitors.Where<CompaniesVisitors>((v) => v.Company != null).Select((v) => v.Company).ToList<VisitCompany>(); }
        }

        public List<VisitNote> VisitNotes
        {
            get { return _visitNotes; }
            set { _visitNotes = value; }
        }

        /// <summary>
        /// Takes the non-deleted default date with the earliest ExpectedTime. With no live dates it
        /// falls back to now.
        /// </summary>
        public DateTime EarliestExpectedTime
        {
            get
            {
                // Deleted entries are filtered out before ordering. Example: live dates expecting
                // 10:00 on day 2 and 08:00 on day 3, plus a Deleted one at 09:00 on day 1, give
                // 10:00 on day 2.
                DefaultDate result = _defaultDates.Where<DefaultDate>(d => d.Status != VisitUserDateStatus.Deleted).OrderBy<DefaultDate, DateTime>(d => d.ExpectedTime).FirstOrDefault();
                return (result != null) ? result.ExpectedTime : DateTime.Now;
            }
        }

        public DateTime LatestEndTime
        {
            get
            {
                // The live date with the latest EndTime sets the base end. If a Recurring date has
                // a RecurrenceEndDate, the end moves to that date instead, keeping the base end's
                // clock time.
                DefaultDate result = _defaultDates.Where<DefaultDate>(d => d.Status != VisitUserDateStatus.Deleted).OrderByDescending<DefaultDate, DateTime?>(d => d.EndTime).FirstOrDefault();
                // Only the first Recurring entry in list order is consulted, even if several
                // exist.
                DefaultDate recurRange = _defaultDates.Where<DefaultDate>(d => d.Status == VisitUserDateStatus.Recurring).FirstOrDefault();
                if (recurRange != null && recurRange.RecurrenceEndDate != null)
                {
                    // The hours and minutes are added to RecurrenceEndDate as stored. Example: a
                    // base end of 17:30 on day 3 and a recurrence end at midnight of day 10 give
                    // 17:30 on day 10. A recurrence end that is not later than the base end leaves
                    // the base end unchanged.
                    return (recurRange.RecurrenceEndDate.Value > result.EndTime.Value) ? recurRange.RecurrenceEndDate.Value.AddHours(result.EndTime.Value.Hour).AddMinutes(result.EndTime.Value.Minute) : result.EndTime.Value;
                }
                else
                {
                    // With no live dates, the window closes at the current time.
                    return (result != null) ? result.EndTime.Value : DateTime.Now;
                }
            }
        }

        public List<Tuple<DateTime, DateTime>> VisitList
        {
            get
            {
                List<Tuple<DateTime, DateTime>> result = new List<Tuple<DateTime, DateTime>>();
                // The occurrence list comes only from the live date with the latest end time;
                // other live dates add nothing. With no such date the list is empty, and
                // FindVisitConflicts then reports no clash, because each clash must intersect an
                // entry here.
                if (_defaultDates != null && _defaultDates.Count > 0)
                {
                    // This uses the same selection as the base end in LatestEndTime, so the
                    // occurrences and the window end come from the same date.
                    DefaultDate defaultDate = _defaultDates.Where<DefaultDate>(d => d.Status != VisitUserDateStatus.Deleted).OrderByDescending<DefaultDate, DateTime?>(d => d.EndTime).FirstOrDefault();
                    if (defaultDate != null)
                    {
                        result = defaultDate.VisitList;
                    }
                }
                return result;
            }
        }

        public List<DefaultDate> DefaultDates
        {
            get { return _defaultDates; }
            set { _defaultDates = value; }
        }

        public List<IssuableItemIssue> ReserveIssuableItem
        {
            get { return _reserveIssuableItem; }
            set { _reserveIssuableItem = value; }
        }

        public List<IssuableItemIssue> HostReserveIssuableItem
        {
            get
            {
                // Keeps reservations that are not Deleted and whose UserId belongs to a current
                // host. Company-only reservations, which have a null UserId, are left for
                // CompanyReserveIssuableItem.
                IEnumerable<Guid> hostIds = Hosts.Select<VisitUser, Guid>(u => u.UserId);
                return _reserveIssuableItem.Where((ri) => ri.Status != (int)DefaultDateIssuableItemStatus.Deleted && ri.UserId != null && hostIds.Contains((Guid)ri.UserId)).ToList<IssuableItemIssue>();
            }
        }

        public List<IssuableItemIssue> VisitorReserveIssuableItem
        {
            get
            {
                // Visitor ids come from Visitors, which is rebuilt from CompaniesVisitors, so the
                // filter follows the current visitor set.
                IEnumerable<Guid> visitorIds = Visitors.Select<VisitUser, Guid>(u => u.UserId);
                return _reserveIssuableItem.Where((ri) => ri.Status != (int)DefaultDateIssuableItemStatus.Deleted && ri.UserId != null && visitorIds.Contains((Guid)ri.UserId)).ToList<IssuableItemIssue>();
            }
        }

        public List<IssuableItemIssue> CompanyReserveIssuableItem
        {
            get
            {
                // Matches reservations on CompanyId against the VisitCompany entries. Reservations
                // tied to a user are excluded because their CompanyId test fails on null.
                IEnumerable<Guid> companyIds = Companies.Select<VisitCompany, Guid>(c => c.CompanyId);
                return _reserveIssuableItem.Where((ri) => ri.Status != (int)DefaultDateIssuableItemStatus.Deleted && ri.CompanyId != null && companyIds.Contains((Guid)ri.CompanyId)).ToList<IssuableItemIssue>();
            }
        }

        public string VisitName
        {
            get { return _visitName; }
            set
            {
                _visitName = value;
            }
        }

        public int RecurrencyNumberOfDays
        {
            // Throws InvalidOperationException when no value has been set yet, because it casts
            // the null field.
            get { return (int)_numberOfDays; }
            set
            {

                _numberOfDays = value;

            }
        }

        public List<Location> VisitLocations
        {
            get { return _visitLocations; }
            set { _visitLocations = value; }
        }

        public List<DocumentInfo> HostDocuments
        {
            get
            {
                // Joins the visit's document links with Documents to add description, type and
                // date text. A link whose DocumentId has no Documents row is dropped by the inner
                // join. The outer sequence is the in-memory VisitDocuments collection, so the join
                // runs in memory over the Documents set.
                return (from visitdoc in currentVisit.VisitDocuments
                        join doc in db.Documents on visitdoc.DocumentId equals doc.DocumentId
                        where visitdoc.SendTo == (int)VisitDocumentType.HostDocument
                        select new DocumentInfo
                        {
                            VisitDocumentId = visitdoc.VisitDocumentId,
                            DocumentId = visitdoc.DocumentId,
                            SendTo = visitdoc.SendTo,
                            Description = doc.Description,
                            DocumentTypeDescription = doc.DocumentType.Description,
                            DateString = doc.DateString
                        }).ToList<DocumentInfo>();
            }
        }

        public List<DocumentInfo> VisitorDocuments
        {
            get
            {
                // Uses the same join as HostDocuments, but keeps both the VisitorDocument and
                // VisitorDocumentStay kinds in one list.
                return (from visitdoc in currentVisit.VisitDocuments
                        join doc in db.Documents on visitdoc.DocumentId equals doc.DocumentId
                        where visitdoc.SendTo == (int)VisitDocumentType.VisitorDocument
                        || visitdoc.SendTo == (int)VisitDocumentType.VisitorDocumentStay
                        select new DocumentInfo
                        {
                            VisitDocumentId = visitdoc.VisitDocumentId,
                            DocumentId = visitdoc.DocumentId,
                            SendTo = visitdoc.SendTo,
                            Description = doc.Description,
                            DocumentTypeDescription = doc.DocumentType.Description,
                            DateString = doc.DateString
                        }).ToList<DocumentInfo>();
            }
        }
        /// <summary>
        /// Returns the visit's own collection, so items added through it go straight onto the
        /// visit, bypassing the duplicate check in AddDocument.
        /// </summary>
        public ICollection<VisitDocument> VisitDocuments
        {
            get
            {
                return currentVisit.VisitDocuments;
            }
        }

        public bool SkipDuringCheckinSlides
        {
            // This property and the three below it keep no state of their own; they read and write
            // the visit directly.
            get { return currentVisit.SkipDuringCheckinSlides; }
            set { currentVisit.SkipDuringCheckinSlides = value; }
        }

        public bool SkipAfterCheckinSlides
        {
            get { return currentVisit.SkipAfterCheckinSlides; }
            set { currentVisit.SkipAfterCheckinSlides = value; }
        }

        public bool ArrivalEmailAlert
        {
            get { return currentVisit.ArrivalEmailAlert; }
            set { currentVisit.ArrivalEmailAlert = value; }
        }

        public int GroupArrivalPercentage
        {
            get { return currentVisit.GroupArrivalPercentage; }
            set { currentVisit.GroupArrivalPercentage = value; }
        }

        // Action to decide whether we are creating or changing a prebooking
        public BookingAction Action = BookingAction.None;


        // Visit Security variables. This is a collection of permits required by the visit and the host (if a visit host has been selected)
        
        public List<PermitVersion> GetVisitPermits(ScreenTypes ScreenType)
        {
            // Merges permits already held on the visit with those required for this screen. Union
            // removes duplicates by PermitVersion equality, so a held permit that is also required
            // appears once.
            return VisitPermits.Union<PermitVersion>(GetRequiredVisitPermits(ScreenType)).Distinct<PermitVersion>().ToList<PermitVersion>();
        }

        // returns the visit required permits
        public List<PermitVersion> GetRequiredVisitPermits(ScreenTypes ScreenType, bool ShowAll = false)
        {
            // Returns an empty list until a visit type is set. Otherwise it gathers candidate
            // permits from location rules, job types, the visit type and each visitor's user type,
            // and keeps those of PermitType 3. It then keeps only those visible at the security
            // application stage, unless ShowAll is true.
            List<PermitVersion> requiredPermits = new List<PermitVersion>();
            List<Location> locations = Location.FullLocationListFromTopLevel(AllLocations, _visitLocations);
            // Expands the chosen locations through FullLocationListFromTopLevel against
            // AllLocations, then flattens every location's required permit rules into one
            // sequence.
            IEnumerable<LocationRequiredPermit> locationPermits = locations.Select((location) => location.LocationRequiredPermits).SelectMany((lrp) => lrp, (lrp, lp) => lp);

            if (_visitType != null)
            {
                // Drops location rules tied to another visit type; rules with no visit type apply
                // to every visit type.
                locationPermits = locationPermits.Where((lp) => lp.VisitTypeId == _visitType.VisitTypeId || lp.VisitTypeId == null);

                // gets all permits that are set against either the visit type or any of the job types selected.
                List<PermitVersion> visitPermits = locationPermits.Select((lp) => lp.Permit).SelectMany((Permit p) => p.PermitVersions).Where<PermitVersion>((pv) => pv.IsLatest == true).ToList<PermitVersion>();
                // Grows by union per job type, so a permit shared by two job types is kept once.
                // Job types whose Permits is null add nothing.
                List<PermitVersion> jtPermits = new List<PermitVersion>();
                // gets all permits against the job types
                foreach (JobType jt in VisitJobTypes)
                {
                    if (jt.Permits != null)
                    {
                        jtPermits = jtPermits.Union<PermitVersion>(jt.CurrentPermitVersions).ToList<PermitVersion>();
                    }
                }

                // Each source is filtered to PermitType 3 before the union, so entries of other
                // types are dropped even when a location rule lists them.
                List<PermitVersion> allPermits = jtPermits.Where<PermitVersion>((vp) => vp.Permit.PermitType == 3)
                    .Union<PermitVersion>(_visitType.CurrentPermitVersions.Where<PermitVersion>((vp) => vp.Permit.PermitType == 3))
                    .Union<PermitVersion>(visitPermits.Where<PermitVersion>((vp) => vp.Permit.PermitType == 3)).ToList<PermitVersion>();

                // Each visitor's user type adds its own PermitType 3 versions, merged by union so
                // that repeats across visitors collapse.
                foreach (VisitUser visitor in Visitors)
                {
                    allPermits = allPermits.Union(visitor.VisitUserType.CurrentPermitVersions.Where<PermitVersion>((vp) => vp.Permit.PermitType == 3).ToList<PermitVersion>()).ToList<PermitVersion>();
                }

                // check whether the permit is amongst the ones required
                foreach (PermitVersion permitVersion in allPermits)
                {
                    // note - we need to add permits to only those that we are allowed to view (i.e. host only gets Security Application). If they have none of those, they don't get any
                    if ((ShowAll || permitVersion.Permit.PermitCreationStages.Count == 0 || permitVersion.Permit.PermitCreationStages.Any((pcs) => pcs.Stage == (int)ScreenTypes.SecurityApplication)))
                    {
                        // Permits with no creation stages count as visible at every stage. The
                        // Contains check keeps the result free of duplicates, in the order they
                        // were first met.
                        if (!requiredPermits.Contains(permitVersion))
                        {
                            requiredPermits.Add(permitVersion);
                        }
                    }
                }
            }

            return requiredPermits;
        }

        // returns the visitor's individual permits - i.e. those issued specifically to them
        public List<PermitVersion> GetVisitorPermits(ScreenTypes ScreenType, VisitUser Visitor)
        {
            // Combines permits issued to this visitor in VisitorPermits, matched by UserId, with
            // the permits computed as required. The null User test drops company entries before
            // the id comparison reads User.
            return VisitorPermits.Where<VisitorPermit>(vp => vp.User != null).Where(vp => vp.User.UserId == Visitor.UserId).Select((vp) => vp.PermitVersion).Union(GetRequiredVisitorPermits(ScreenType, Visitor)).ToList<PermitVersion>();
        }

        // returns the Company Visitor's individual permits - i.e. those issued specifically to them
        public List<PermitVersion> GetCompanyVisitorPermits(VisitCompany Company)
        {
            // Returns only the entries issued to this company by CompanyId. Unlike
            // GetVisitorPermits, no computed required permits are added.
            return VisitorPermits.Where<VisitorPermit>(vp => vp.Company != null).Where(vp => vp.Company.CompanyId == Company.CompanyId).Select((vp) => vp.PermitVersion).ToList<PermitVersion>();
        }

        // returns the visitor based permits - we only include those that are appropriate to the screen being viewed. Those earlier in the slides will see their visitor permits but those that are later will only
        // see any that were not added via slides
        public List<PermitVersion> GetRequiredVisitorPermits(ScreenTypes ScreenType, VisitUser Visitor, bool ShowAll = false)
        {
            // Unlike the visit version, this method works without a visit type; the visit type and
            // user type filters each apply only when that value is set. Candidates are limited to
            // PermitType 1 and passed, with the visit window, to the user's RequiredPermits, whose
            // answer is returned.
            List<PermitVersion> requiredPermits = new List<PermitVersion>();

            List<Location> locations = Location.FullLocationListFromTopLevel(AllLocations, _visitLocations);
            IEnumerable<LocationRequiredPermit> locationPermits = locations.Select((location) => location.LocationRequiredPermits).SelectMany((lrp) => lrp, (lrp, lp) => lp);

            if (_visitType != null)
            {
                locationPermits = locationPermits.Where((lp) => lp.VisitTypeId == _visitType.VisitTypeId || lp.VisitTypeId == null);
            }
            if (Visitor.VisitUserType != null)
            {
                // Drops location rules for other user types; rules with no user type apply to
                // every visitor.
                locationPermits = locationPermits.Where((lp) => lp.VisitUserTypeId == Visitor.VisitUserTypeId || lp.VisitUserTypeId == null);
            }
            // gets all permits that are set against either the visit type or any of the job types selected.
            List<PermitVersion> userPermits = locationPermits.Select((lp) => lp.Permit).SelectMany((Permit p) => p.PermitVersions).Where<PermitVersion>((pv) => pv.IsLatest == true).ToList<PermitVersion>();
            List<PermitVersion> jtPermits = new List<PermitVersion>();
            // gets all permits against the job types
            foreach (JobType jt in VisitJobTypes)
            {
                if (jt.Permits != null)
                    jtPermits = jtPermits.Union<PermitVersion>(jt.CurrentPermitVersions).ToList<PermitVersion>();
            }

            // Example: a PermitType 1 permit required both by a location rule and by the visitor's
            // user type enters once, because Union removes the repeat.
            List<PermitVersion> allPermits = userPermits.Where<PermitVersion>((up) => up.Permit.PermitType == 1)
                .Union<PermitVersion>(_visitType != null ? _visitType.CurrentPermitVersions.Where<PermitVersion>((up) => up.Permit.PermitType == 1) : Enumerable.Empty<PermitVersion>())
                .Union<PermitVersion>(Visitor.VisitUserType != null ? Visitor.VisitUserType.CurrentPermitVersions.Where<PermitVersion>((up) => up.Permit.PermitType == 1) : Enumerable.Empty<PermitVersion>())
                .Union<PermitVersion>(jtPermits.Where<PermitVersion>((up) => up.Permit.PermitType == 1)).ToList<PermitVersion>();

            List<String> adHocPermits = new List<string>();   // ignored

            // With ShowAll, every candidate goes to RequiredPermits; otherwise only permits with
            // no creation stages or one at the security application stage. EarliestExpectedTime
            // and LatestEndTime are recomputed from the default dates on each call.
            if (ShowAll)
                requiredPermits = Visitor.User.RequiredPermits(allPermits.ToList<PermitVersion>(), EarliestExpectedTime, LatestEndTime, false, null, false, ref adHocPermits);
            else
                requiredPermits = Visitor.User.RequiredPermits(allPermits.Where<PermitVersion>((up) => up.Permit.PermitCreationStages.Count == 0 || up.Permit.PermitCreationStages.Any((pcs) => pcs.Stage == (int)ScreenTypes.SecurityApplication)).ToList<PermitVersion>(), EarliestExpectedTime, LatestEndTime, false, null, false, ref adHocPermits);

             return requiredPermits;
        }

        // returns the list of permits required by the companies
        public List<CompanyPermitList> GetRequiredCompanyPermits(ScreenTypes ScreenType, bool ShowAll = false)
        {
            // Builds one CompanyPermitList per company. Companies come from two places: the
            // company of each visitor's user, and each VisitCompany entry. Candidates are limited
            // to PermitType 2 and narrowed by that company's RequiredPermits over the visit
            // window.
            List<CompanyPermitList> result = new List<CompanyPermitList>();
            
            List<Location> locations = Location.FullLocationListFromTopLevel(AllLocations, _visitLocations);
            IEnumerable<LocationRequiredPermit> locationPermits = locations.Select((location) => location.LocationRequiredPermits).SelectMany((lrp) => lrp, (lrp, lp) => lp);

            if (_visitType != null)
            {
                // The visit type filter is applied once here and shared by both loops below.
                locationPermits = locationPermits.Where((lp) => lp.VisitTypeId == _visitType.VisitTypeId || lp.VisitTypeId == null);
            }

            List<PermitVersion> jtPermits = new List<PermitVersion>();
            // gets all permits against the job types
            foreach (JobType jt in VisitJobTypes)
            {
                if (jt.Permits != null)
                    jtPermits = jtPermits.Union<PermitVersion>(jt.CurrentPermitVersions).ToList<PermitVersion>();
            }

            // for each visitor see if the company they belong to is on the list. If so, add the permit to it
            foreach (VisitUser visitor in Visitors)
            {
                // Visitors whose user has no company contribute nothing to the result.
                if (visitor.User.Company != null)
                {
                    List<PermitVersion> userPermits;
                            if (visitor.VisitUserType != null)
                            {
                                // Each visitor narrows the shared rules to its own user type into
                                // a separate sequence, leaving locationPermits untouched, so the
                                // next visitor starts again from the visit-level set.
                                IEnumerable<LocationRequiredPermit> visitorLocationPermits = locationPermits.Where((lp) => lp.VisitUserTypeId == visitor.VisitUserTypeId || lp.VisitUserTypeId == null);
                                userPermits = visitorLocationPermits.Select((lp) => lp.Permit).SelectMany((Permit p) => p.PermitVersions).Where<PermitVersion>((pv) => pv.IsLatest == true).ToList<PermitVersion>();
                            }
                            else
                            {
                                // With no user type, every location rule for the visit type
                                // applies. No user type permits are added in the next statement.
                                userPermits = locationPermits.Select((lp) => lp.Permit).SelectMany((Permit p) => p.PermitVersions).Where<PermitVersion>((pv) => pv.IsLatest == true).ToList<PermitVersion>();
                            }

                    // gets all permits that are set against either the visit type or any of the job types selected.
                    List<PermitVersion> allPermits = userPermits.Where<PermitVersion>((cp) => cp.Permit.PermitType == 2)
                        .Union<PermitVersion>(_visitType != null ? _visitType.CurrentPermitVersions.Where<PermitVersion>((cp) => cp.Permit.PermitType == 2) : Enumerable.Empty<PermitVersion>())
                        .Union<PermitVersion>(visitor.VisitUserType != null ? visitor.VisitUserType.CurrentPermitVersions.Where<PermitVersion>((cp) => cp.Permit.PermitType == 2) : Enumerable.Empty<PermitVersion>())
                        .Union<PermitVersion>(jtPermits.Where<PermitVersion>((cp) => cp.Permit.PermitType == 2)).ToList<PermitVersion>();


                    List<String> adHocPermits = new List<string>();   // ignored
                    // NOTE - we have to pass the prebooking db rather than use the company's own db, otherwise, it won't be able to read the prebooking permits!
                    List<PermitVersion> companyPermits = visitor.User.Company.RequiredPermits((ShowAll) ? allPermits : allPermits.Where<PermitVersion>((cp) => (cp.Permit.PermitCreationStages.Count == 0 || cp.Permit.PermitCreationStages.Any((pcs) => pcs.Stage == (int)ScreenTypes.SecurityApplication))).ToList<PermitVersion>(), EarliestExpectedTime, LatestEndTime, false, null, false, ref adHocPermits, db);

                    // A company left with no required permits gets no entry, so the result can be
                    // shorter than the number of companies seen.
                    if (companyPermits.Count > 0)
                    {
                        // this company's permits might not be in the list already, so we need to check that and if it isn't then add the list for that company to the list.
                        CompanyPermitList permitList = result.Where((c) => c.Company.CompanyId == visitor.User.Company.CompanyId).FirstOrDefault<CompanyPermitList>();
                        // Two visitors of the same company, or a visitor and a VisitCompany for
                        // it, share one entry. The first creates the entry with its own list, and
                        // later ones append only the versions missing from it. Example: {P1, P2}
                        // then {P2, P3} give {P1, P2, P3}.
                        if (permitList == null)
                        {
                            result.Add(new CompanyPermitList { Company = visitor.User.Company, PermitVersion = companyPermits });
                        }
                        else
                        {
                            // otherwise, we add the permits to it, leaving out the duplicates
                            foreach (PermitVersion permit in companyPermits)
                            {
                                if (!permitList.PermitVersion.Contains(permit))
                                    permitList.PermitVersion.Add(permit);
                            }
                        }
                    }
                }
            }

            // do the same but for VisitCompanies in in the VisitCompanies list
            if (Companies.Count() > 0)
            {
                foreach (VisitCompany visitCompany in Companies)
                {
                    // VisitCompany entries without a Company are skipped.
                    if (visitCompany.Company != null)
                    {
                        List<PermitVersion> visitorPermits;
                    
                            if (visitCompany.VisitUserType != null)
                            {
                                // Mirrors the visitor branch: rules are narrowed to this entry's
                                // user type, or all visit-level rules apply when it has none.
                                IEnumerable<LocationRequiredPermit> companyLocationPermits = locationPermits.Where((lp) => lp.VisitUserTypeId == visitCompany.VisitUserTypeId || lp.VisitUserTypeId == null);
                                visitorPermits = companyLocationPermits.Select((lp) => lp.Permit).SelectMany((Permit p) => p.PermitVersions).Where<PermitVersion>((pv) => pv.IsLatest == true).ToList<PermitVersion>();
                            }
                            else
                            {
                                visitorPermits = locationPermits.Select((lp) => lp.Permit).SelectMany((Permit p) => p.PermitVersions).Where<PermitVersion>((pv) => pv.IsLatest == true).ToList<PermitVersion>();
                            }

                        // gets all permits that are set against either the visit type or any of the job types selected.
                        List<PermitVersion> allPermits = visitorPermits.Where<PermitVersion>((cp) => cp.Permit.PermitType == 2)
                            .Union<PermitVersion>(_visitType != null ? _visitType.CurrentPermitVersions.Where<PermitVersion>((cp) => cp.Permit.PermitType == 2) : Enumerable.Empty<PermitVersion>())
                            .Union<PermitVersion>(visitCompany.VisitUserType != null ? visitCompany.VisitUserType.CurrentPermitVersions.Where<PermitVersion>((cp) => cp.Permit.PermitType == 2) : Enumerable.Empty<PermitVersion>())
                            .Union<PermitVersion>(jtPermits.Where<PermitVersion>((cp) => cp.Permit.PermitType == 2)).ToList<PermitVersion>();
                        
                        List<String> adHocPermits = new List<string>();   // ignored
                        // As in the visitor branch, this context is passed to RequiredPermits
                        // together with the filtered PermitType 2 candidates and the visit window.
                        List<PermitVersion> companyPermits = visitCompany.Company.RequiredPermits((ShowAll) ? allPermits : allPermits.Where<PermitVersion>((cp) => (cp.Permit.PermitCreationStages.Count == 0 || cp.Permit.PermitCreationStages.Any((pcs) => pcs.Stage == (int)ScreenTypes.SecurityApplication))).ToList<PermitVersion>(), EarliestExpectedTime, LatestEndTime, false, null, false, ref adHocPermits, db);

                        if (companyPermits.Count > 0)
                        {
                            // this company's permits might not be in the list already, so we need to check that and if it isn't then add the list for that company to the list.
                            CompanyPermitList permitList = result.Where((c) => c.Company.CompanyId == visitCompany.Company.CompanyId).FirstOrDefault<CompanyPermitList>();
                            if (permitList == null)
                            {
                                result.Add(new CompanyPermitList { Company = visitCompany.Company, PermitVersion = companyPermits });
                            }
                            else
                            {
                                // otherwise, we add the permits to it, leaving out the duplicates
                                foreach (PermitVersion permit in companyPermits)
                                {
                                    if (!permitList.PermitVersion.Contains(permit))
                                        permitList.PermitVersion.Add(permit);
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        public String VisitPermitDescriptions
        {
            get
            {
                // Produces text lines: one "Visit :" line for permits held on the visit, then one
                // line per person and one per company for individually issued permits. Example: P1
                // and P2 for visitor A and P3 for visitor B give "A : P1, P2" and "B : P3".
                String result = String.Empty;
                if (VisitPermits.Count > 0)
                    result = "Visit : " + String.Join(", ", VisitPermits.Select<PermitVersion, String>(p => p.Permit.DescriptionLocationStage).ToArray<String>());

                if (VisitorPermits.Count > 0)
                {
                    Guid prevId = Guid.Empty;
                    String visitors = String.Empty;

                    // Ordering by FullName keeps each visitor's entries next to each other, so a
                    // change of UserId starts a new line. The first line gets no leading newline
                    // because prevId is still empty.
                    foreach (VisitorPermit vp in VisitorPermits.Where<VisitorPermit>((vp) => vp.User != null).OrderBy<VisitorPermit, String>((vp) => vp.User.FullName))
                    {
                        // a null visitor permit is a placeholder for someone without any permits
                        if (vp.PermitVersion != null)
                        {
                            if (prevId != vp.User.UserId)
                            {
                                if (prevId != Guid.Empty)
                                    visitors += "\n";

                                visitors += vp.User.FullName + " : " + vp.PermitVersion.Permit.DescriptionLocationStage;
                                prevId = vp.User.UserId;
                            }
                            else
                            {
                                visitors += ", " + vp.PermitVersion.Permit.DescriptionLocationStage;
                            }
                        }
                    }
                    // Resetting prevId makes the company loop group by CompanyId the same way the
                    // user loop grouped by UserId.
                    prevId = Guid.Empty;
                    foreach (VisitorPermit vp in VisitorPermits.Where<VisitorPermit>((vp) => vp.Company != null).OrderBy<VisitorPermit, String>((vp) => vp.Company.Name))
                    {
                        // a null visitor permit is a placeholder for someone without any permits
                        if (vp.PermitVersion != null)
                        {
                            if (prevId != vp.Company.CompanyId)
                            {
                                if (prevId != Guid.Empty)
                                    visitors += "\n";

                                visitors += vp.Company.Name + " : " + vp.PermitVersion.Permit.DescriptionLocationStage;
                                prevId = vp.Company.CompanyId;
                            }
                            else
                            {
                                visitors += ", " + vp.PermitVersion.Permit.DescriptionLocationStage;
                            }
                        }

                    }
                    // The visitor text follows the visit line after a newline, or stands alone
                    // when the visit holds no permits.
                    if (result == String.Empty)
                        result = visitors;
                    else
                        result += "\n" + visitors;
                }

                return result;
            }
        }
        
        public String RequiredPermitDescription
        {
            // Recomputes the required permits with ScreenTypes.All and ShowAll set to true, so
            // stage visibility is ignored. The visit line comes first, then one line for each
            // visitor who needs any permit; the result is an empty string when nothing is
            // required.
            get
            {
                // get the list of all required permits

                List<PermitVersion> requiredPermits = GetRequiredVisitPermits(ScreenTypes.All, true);
                String visitors = String.Empty;

                foreach (VisitUser visitor in Visitors)
                {
                    List<PermitVersion> individual = GetRequiredVisitorPermits(ScreenTypes.All, visitor, true);
                    if (individual.Count > 0)
                    {
                        if (visitors == String.Empty)
                            visitors += visitor.User.FullName + " : " + String.Join(", ", individual.Select<PermitVersion, String>(p => p.Permit.DescriptionLocationStage).ToArray<String>());
                        else
                            visitors += "\n" + visitor.User.FullName + " : " + String.Join(", ", individual.Select<PermitVersion, String>(p => p.Permit.DescriptionLocationStage).ToArray<String>());
                    }
                }

                if (requiredPermits.Count > 0 && visitors != String.Empty)
                    return "Visit : " + String.Join(", ", requiredPermits.Select<PermitVersion, String>(p => p.Permit.DescriptionLocationStage).ToArray<String>()) + "\n" + visitors;
                else if (requiredPermits.Count > 0)
                    return "Visit : " + String.Join(", ", requiredPermits.Select<PermitVersion, String>(p => p.Permit.DescriptionLocationStage).ToArray<String>());
                else
                    return visitors;
            }
        }

        public String RequiredCompanyPermitDescription
        {
            get
            {
                String companies = String.Empty;
                // Produces one line per company from GetRequiredCompanyPermits with ShowAll, in
                // the order the companies were first met there. The result is empty when no
                // company needs anything.
                List<CompanyPermitList> requiredPermits = GetRequiredCompanyPermits(ScreenTypes.All, true);

                // create the string to display on screen - the Company name, then the permits required
                if (requiredPermits.Count > 0)
                {
                    foreach (CompanyPermitList cp in requiredPermits)
                    {
                        if (companies == String.Empty)
                            companies = cp.Company.Name + " : " + String.Join(", ", cp.PermitVersion.Select<PermitVersion, String>(p => p.Permit.DescriptionLocationStage).ToArray<String>());
                        else
                            companies += "\n" + cp.Company.Name + " : " + String.Join(", ", cp.PermitVersion.Select<PermitVersion, String>(p => p.Permit.DescriptionLocationStage).ToArray<String>());
                        
                    }

                }
                return companies;
            }
        }

        /// <summary>
        /// Checks one user against the stored visit user dates in this context, using this
        /// booking's window and occurrence list. The ref values are written only when a clash is
        /// found; otherwise they keep what the caller passed.
        /// </summary>
        public bool FindVisitConflicts(Guid? SelectedUserId, ref int ClashingVisits, ref String UserName, ref String szMinDate, ref String szMaxDate, ref String szHosts)
        {
            bool retVal = false;

            retVal = FindVisitConflicts(db.VisitUserDates, SelectedUserId, EarliestExpectedTime, LatestEndTime, VisitList, ref ClashingVisits, ref UserName, ref szMinDate, ref szMaxDate, ref szHosts);
            
            return retVal;
        }
        
        /// <summary>
        /// Collects stored dates of the given users that may overlap the window and expands each
        /// into dated entries through AddVisitsToList. It keeps the entries that meet an occurrence
        /// in VisitList and end in the future, then groups them by name. Each group appends one
        /// element to every ref list, so the lists stay aligned by index; they are appended to, not
        /// cleared.
        /// </summary>
        public static bool FindVisitConflicts(ObjectSet<VisitUserDate> vudSet, List<Guid?> UserIds, DateTime EarliestExpectedTime, DateTime LatestEndTime, List<Tuple<DateTime, DateTime>> VisitList, ref List<int> ClashingVisits, ref List<String> UserName, ref List<String> szMinDate, ref List<String> szMaxDate, ref List<String> szHosts)
        {
            bool FoundConflicts = false;

            if (vudSet != null)
            {
                // get the list of clashes that we currently have
                List<Tuple<DateTimeRange, String, List<String>>> errorMessages = new List<Tuple<DateTimeRange, string, List<String>>>();
                // Look to see if these intersect with any of the visitUserDates associated with this user
                // for recurring visits look for ones with a recurence end date that lies within the range. This will, for instance, capture daily, recurring visits that start before and end after our start time.
                IOrderedQueryable<VisitUserDate> vudList1 = vudSet.Where<VisitUserDate>(vud => UserIds.Contains((Guid?)vud.VisitUser.UserId) && vud.VisitUser.Status != (int)VisitUserStatus.CancelledByVisit && vud.VisitUser.Status != (int)VisitUserStatus.DeclinedInvite && vud.RecurrenceEndDate != null && vud.Status != (int)VisitUserDateStatus.Deleted && (vud.RecurrenceEndDate >= EarliestExpectedTime && vud.ExpectedTime <= LatestEndTime)).Distinct<VisitUserDate>().OrderBy(vud => vud.RecurrenceEndDate);
                // Single dates are matched from ExpectedTime to EndTime with inclusive bounds. An
                // existing 09:00 to 12:00 date is therefore fetched for a window starting at
                // 12:00; whether it counts is left to Intersects further on.
                IQueryable<VisitUserDate> vudList2 = vudSet.Where<VisitUserDate>(vud => UserIds.Contains((Guid?)vud.VisitUser.UserId) && vud.VisitUser.Status != (int)VisitUserStatus.CancelledByVisit && vud.VisitUser.Status != (int)VisitUserStatus.DeclinedInvite && vud.RecurrenceEndDate == null && vud.Status != (int)VisitUserDateStatus.Deleted && vud.ExpectedTime <= LatestEndTime && vud.EndTime >= EarliestExpectedTime).Distinct<VisitUserDate>();
                // Both queries are deferred and run only when the foreach below enumerates the
                // union.
                IEnumerable<VisitUserDate> foundClashes = vudList2.Union<VisitUserDate>(vudList1);

                if (foundClashes != null)
                {
                    // get all that we have retrieved that are not marked as deleted (Since we haven't converted out into our domain objects,
                    // we're relying on the ORM to remove clashes with deleted ones.
                    foreach (VisitUserDate foundClash in foundClashes)
                    {
                        // EntityState reflects this context's tracking, so rows marked deleted
                        // here but not yet saved are skipped.
                        if (foundClash.EntityState != EntityState.Deleted)
                        {
                            // Each tuple holds an entry's time range, the name used for grouping,
                            // and the host names that are later joined into one string.
                            foundClash.AddVisitsToList(ref errorMessages, EarliestExpectedTime, LatestEndTime);
                        }
                    }
                }
                // now get the list of conflict dates and read them - we use the DateTimeRange intersect method to check for conflicts - make sure we only accumulate them for
                // future dates
                var conflictClash = errorMessages.Where<Tuple<DateTimeRange, string, List<String>>>(e => VisitList.Any(c => e.Item1.Intersects(c.Item1, c.Item2))).Where<Tuple<DateTimeRange, string, List<String>>>(e => e.Item1.End > DateTime.Now);

                // Sorts by name, then by start, before grouping. The group key is an anonymous
                // object wrapping the name, which is why the output reads Name.Name.
                var conflictClashes = conflictClash.OrderBy<Tuple<DateTimeRange, string, List<String>>, string>(e => e.Item2).ThenBy<Tuple<DateTimeRange, string, List<String>>, DateTime>(e => e.Item1.Start).Select(e => new { Name = e.Item2, Start = e.Item1.Start, End = e.Item1.End, NewHosts = String.Join(", ", e.Item3) });

                // Example: three entries for one name, from 09:00 on day 4 to 17:00 on day 6, give
                // NumberClashes 3, MinDate of 09:00 on day 4 and MaxDate of 17:00 on day 6.
                var clashList = (from t in conflictClashes
                                group t by new { t.Name } into g
                                select new
                                {
                                    Name = g.Key,
                                    MinDate = g.Min(t2 => t2.Start),
                                    MaxDate = g.Max(t2 => t2.End),
                                    NumberClashes = g.Select(t2 => t2.Start).Count(),
                                    UniqueHosts = g.Select(t2 => t2.NewHosts).Distinct().ToList<String>()
                                }).ToList();
                if (clashList != null && clashList.Count() > 0)
                {
                    for (int i = 0; i < clashList.Count(); i++)
                    {
                        if (clashList.ElementAt(i).NumberClashes > 0)
                        {
                            FoundConflicts = true;
                            ClashingVisits.Add(clashList.ElementAt(i).NumberClashes);
                            UserName.Add(clashList.ElementAt(i).Name.Name);
                            szMinDate.Add(DateTimeHelper.ToNiceString(clashList.ElementAt(i).MinDate));
                            szMaxDate.Add(DateTimeHelper.ToNiceString(clashList.ElementAt(i).MaxDate));
                            // Only the first distinct host string of each group is reported.
                            szHosts.Add(clashList.ElementAt(i).UniqueHosts[0].ToString());
                        }
                    }
                }
            }
            return FoundConflicts;
        }
        /// <summary>
        /// Wraps the list version for a single user and copies back the values of the first group.
        /// With several groups, only the first in name order reaches the caller.
        /// </summary>
        public static bool FindVisitConflicts(ObjectSet<VisitUserDate> vudSet, Guid? SelectedUserId, DateTime EarliestExpectedTime, DateTime LatestEndTime, List<Tuple<DateTime, DateTime>> VisitList, ref int ClashingVisits, ref String UserName, ref String szMinDate, ref String szMaxDate, ref String szHosts)
        {
            bool FoundConflicts = false;
            List<Guid?> UserIds = new List<Guid?>();
            UserIds.Add(SelectedUserId);
            List<int> intClashingVisits = new List<int>();
            List<String> lstUserName = new List<String>();
            List<String> lstszMinDate = new List<String>();
            List<String> lstszMaxDate = new List<String>();
            List<String> lstszHosts = new List<String>();

            FoundConflicts = FindVisitConflicts(vudSet, UserIds, EarliestExpectedTime, LatestEndTime, VisitList, ref intClashingVisits, ref lstUserName, ref lstszMinDate, ref lstszMaxDate, ref lstszHosts);

            if (FoundConflicts)
            {
                ClashingVisits = intClashingVisits[0];
                UserName = lstUserName[0];
                szMinDate = lstszMinDate[0];
                szMaxDate = lstszMaxDate[0];
                szHosts = lstszHosts[0];
            }

            return FoundConflicts;
        }
   #region Configuration

        /// <summary>
        /// The visit type choices depend on the expanded location set, so this must be called again
        /// after VisitLocations or AllLocations change. VisitTypes is replaced, not merged.
        /// </summary>
        public void ConfigureVisitVisitTypes()
        {
            var l2 = Location.FullLocationListFromTopLevel(AllLocations, _visitLocations.ToList<Location>()).Select((l) => l.LocationId);
            VisitTypes = VisitType.GetReleventVisitTypes(l2, db).ToList<VisitType>();
        }

        public void ConfigureVisitVisitUserTypes()
        {
             // Uses the same location expansion as ConfigureVisitVisitTypes and replaces
             // VisitUserTypes entirely.
             var l2 = Location.FullLocationListFromTopLevel(AllLocations, _visitLocations.ToList<Location>()).Select((l) => l.LocationId);
            VisitUserTypes = VisitUserType.GetReleventVisitUserTypes(l2, db).ToList<VisitUserType>();
        }

        public void ConfigureCompanyFilter()
        {
            // Rebuilt from scratch on each call. The first job type with linked companies seeds
            // the filter, and each later one intersects with it; job types without CompanyJobTypes
            // are skipped. Example: {C1, C2, C3} then {C2, C3, C4} leave {C2, C3}. With no linked
            // job types, the filter stays null.
            CompanyFilterId = null;
            if (VisitJobTypes.Count > 0)
            {
                foreach (JobType jobType in VisitJobTypes)
                {
                    if (jobType.CompanyJobTypes.Count > 0)
                    {
                        if (CompanyFilterId == null)
                        {
                            CompanyFilterId = JobType.GetFullCompanyIdList(jobType, db);
                        }
                        else
                        {
                            // as we're on the prebookings, we take the common set - i.e. those companies that ALL the visiting personnel
                            // belong to if more than one is selected
                            CompanyFilterId = CompanyFilterId.Intersect<Guid>(JobType.GetFullCompanyIdList(jobType, db)).ToList<Guid>();
                        }
                    }
                }
            }
        }

        #endregion

        // Utilities
        public void  SaveData(Guid? AuthoriserUserId = null)
  {
            // Copies the booking state into the visit in a fixed order: name and type, hosts,
            // visitors, companies, notes, locations, then reserved items. Only then is the visit
            // added and saved. Audit writes its own row in a second save, so a failure there
            // leaves the visit already stored.
            currentVisit.Description = VisitName;
            if (VisitType != null)
                currentVisit.VisitType = VisitType;
            foreach (VisitUser host in Hosts)
            {
                currentVisit.VisitUsers.Add(host);
                host.UpdateStatus(VisitUserStatus.Approved);
                // UpdateStatus runs first. A host still Issued afterwards is forced to Approved
                // only when an authoriser is supplied, and that authoriser is then recorded on the
                // host.
                if (AuthoriserUserId != null && host.Status == (int)VisitUserStatus.Issued)
                {
                    host.Status = (int)VisitUserStatus.Approved;
                    host.AuthoriserUserId = AuthoriserUserId;
                }
            }
            // Visitors are read from CompaniesVisitors and get the same status and authoriser
            // handling as hosts.
            foreach (VisitUser visitor in Visitors)
            {
                currentVisit.VisitUsers.Add(visitor);
                visitor.UpdateStatus(VisitUserStatus.Approved);
                if (AuthoriserUserId != null && visitor.Status == (int)VisitUserStatus.Issued)
                {
                    visitor.Status = (int)VisitUserStatus.Approved;
                    visitor.AuthoriserUserId = AuthoriserUserId;
                }

            }
            // Company entries are added to VisitCompanies rather than VisitUsers, with the same
            // status handling.
            foreach (VisitCompany visitor in Companies)
            {
                currentVisit.VisitCompanies.Add(visitor);
                visitor.UpdateStatus(VisitUserStatus.Approved);
                if (AuthoriserUserId != null && visitor.Status == (int)VisitUserStatus.Issued)
                {
                    visitor.Status = (int)VisitUserStatus.Approved;
                    visitor.AuthoriserUserId = AuthoriserUserId;
                }
            }
            foreach (VisitNote note in VisitNotes)
            {
                currentVisit.VisitNotes.Add(note);
            }

            // Locations
            foreach (Location location in VisitLocations)
            {
                //  Find the location object in the new entity
                Location locationresult = db.Locations.First<Location>(l => l.LocationId == location.LocationId);
                // The location is fetched again by id from this context's Locations set, so the
                // visit links the copy this context tracks. First throws if the id is absent,
                // which stops the save before anything is written.
                currentVisit.Locations.Add(locationresult);
            }

            // Issuable Items

            foreach (IssuableItemIssue item in ReserveIssuableItem)
            {
                // Create a new IssuableItemIssue object which would be saved off
                IQueryable<IssuableItem> biset = db.IssuableItems;
                // Reads the item row that the availability check needs.
                IssuableItem biRef = biset.Where((ii) => ii.IssuableItemId == item.IssuableItemId).SingleOrDefault<IssuableItem>();
                // New and Approved reservations become new issue rows that keep the reservation's
                // own IssuableItemIssueId: New maps to With, and Approved maps to AwaitingIssue. A
                // reservation that fails the availability check is not saved, and no error is
                // raised.
                if (item.Status == (int)DefaultDateIssuableItemStatus.New || item.Status == (int)DefaultDateIssuableItemStatus.Approved)
                {
                    if (Lookup.GetIssuableItemAvailability(db, biRef, item.StartTime, item.EndTime, item.Quantity))
                    {
                        IssuableItemIssue newItem = new IssuableItemIssue()
                        {
                            IssuableItemIssueId = item.IssuableItemIssueId,
                            IssuableItemId = item.IssuableItemId,
                            UserId = item.UserId,

                            CompanyId = item.CompanyId,
                            VisitUserDateId = item.VisitUserDateId,
                            VisitCompanyDateId = item.VisitCompanyDateId,
                            StartTime = item.StartTime,
                            EndTime = item.EndTime,
                            Quantity = item.Quantity,
                            AccessLevelId = item.AccessLevelId,
                            PerformerUserId = SessionVariables.LoggedInUserId,
                            Notes = item.Notes,
                            Status = (item.Status == (int)DefaultDateIssuableItemStatus.New) ? (int)IssuableItemStatusTypes.With : (int)IssuableItemStatusTypes.AwaitingIssue
                        };
                        db.IssuableItemIssues.AddObject(newItem);
                    }
                }
                else
                {
                    // issue item already exists, so load and attach it
                    IssuableItemIssue itemRef = Lookup.GetIssueableItemIssueByItemId(db, item.IssuableItemIssueId);
                    // Any other status updates the stored issue row with the reservation's times,
                    // quantity, notes and status. When no row is found, the reservation is passed
                    // over.
                    if (itemRef != null)
                    {
                        itemRef.StartTime = item.StartTime;
                        itemRef.EndTime = item.EndTime;
                        itemRef.Quantity = item.Quantity;
                        itemRef.PerformerUserId = SessionVariables.LoggedInUserId;
                        itemRef.Notes = item.Notes;
                        itemRef.Status = (int?)item.Status;
                    }
                }
            }

            // Adding the visit after everything is attached lets one SaveChanges write the visit
            // together with the issue rows and the other changes tracked by the context.
            db.Visits.AddObject(currentVisit);

            db.SaveChanges();
            Audit(currentVisit);
        }

        public void AddDocument(Guid DocumentId, VisitDocumentType VisitDocumentType)
        {
            // Matches a document on both DocumentId and SendTo, so the same document can be linked
            // once per kind, for example once for hosts and once for visitors. A repeat of the
            // same pair is ignored.
            VisitDocument originalItem = (from d in currentVisit.VisitDocuments where d.DocumentId == DocumentId select d).Where<VisitDocument>(d => d.SendTo == (int)VisitDocumentType).SingleOrDefault<VisitDocument>();
            if (originalItem == null)
            {
                VisitDocument newItem = new VisitDocument() { VisitDocumentId = Guid.NewGuid(), DocumentId = DocumentId, SendTo = (int)VisitDocumentType };
                currentVisit.VisitDocuments.Add(newItem);
            }
        }

        private void Audit(Visit Prebooking)
        {
            // The action is Edited only when Action is ContinueFromDatabase, and Booked for every
            // other value, including None. The performer is the logged-in user taken from
            // SessionVariables.
            VisitAudit visitAudit = new VisitAudit()
            {
                VisitAuditId = Guid.NewGuid(),
                PerformerUserId = SessionVariables.LoggedInUserId,
                VisitId = Prebooking.VisitId,
                VisitAlterationActionId = (Action == BookingAction.ContinueFromDatabase) ? (int)VisitChangeAction.Edited : (int)VisitChangeAction.Booked,
                Timestamp = DateTime.Now,
            };

            db.VisitAudits.AddObject(visitAudit);
            db.SaveChanges();

        }

    }
}
