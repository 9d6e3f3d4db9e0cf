/*
 * Exposes the BriroTo Entity Framework model as an ObjectContext. Each constructor picks where the
 * connection comes from and sets whether navigation properties load on demand. Every entity set
 * property builds its ObjectSet the first time it is read and keeps it in a private field, so
 * later reads on the same context return that same object. The AddTo methods hand a new entity to
 * the context under a named set, and nothing reaches the database until SaveChanges runs. Sets,
 * added entities and function calls all share this one context's connection and change tracker.
 */
namespace Fox.ORM
{
    using System.Data.EntityClient;
    using System.Data.Objects;
    
    public partial class BriroTo : ObjectContext
    {
        /// <summary>
        /// Lets the caller choose lazy loading per context, where the other constructors turn it
        /// on. With false, reading a navigation property that was never loaded gives null or an
        /// empty collection instead of running a query, so related data has to be loaded
        /// explicitly, for example with Include on the query or Load on the relationship.
        /// </summary>
        public BriroTo(string connectionString, bool LazyLoadingEnabled)
            : base(connectionString, "BriroTo")
        {
            // Runs after the base constructor has built the context. ContextOptions can still be
            // changed later, and the setting in force when a navigation property is first touched
            // is the one that applies.
            ContextOptions.LazyLoadingEnabled = LazyLoadingEnabled;
        }
        /// <summary>
        /// Resolves the connection string named BriroTo from the application config file. If
        /// that entry is missing or malformed, an exception is thrown instead of a context being
        /// returned. The second argument is the default container name. It must match the container
        /// in the model, because the unqualified entity set names used below ("Companies", "Users"
        /// and so on) are resolved against it.
        /// </summary>
        public BriroTo()
            : base("name=BriroTo", "BriroTo")
        {
            // With lazy loading on, touching an unloaded navigation property issues a query. That
            // needs the context to still be open, so doing it after Dispose throws.
            ContextOptions.LazyLoadingEnabled = true;
        }
        /// <summary>
        /// Accepts either a complete entity connection string, with its metadata and provider
        /// parts, or a "name=..." form that points at a config entry. Lazy loading is forced on
        /// here; the two-argument overload is the only constructor that can turn it off.
        /// </summary>
        public BriroTo(string connectionString)
            : base(connectionString, "BriroTo")
        {
            // Same default as the parameterless constructor: related entities load on first
            // access.
            ContextOptions.LazyLoadingEnabled = true;
        }
        /// <summary>
        /// Builds the context over an EntityConnection that the caller has already created, so the
        /// caller controls how that connection is set up. Its metadata must describe the BriroTo
        /// container, because that is the default container name passed to the base constructor.
        /// </summary>
        public BriroTo(EntityConnection connection)
            : base(connection, "BriroTo")
        {
            // Lazy loading is on, as in the other single-argument constructors.
            ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Backing field for Companies. It stays null until the property is first read, then holds
        /// the set for the life of this context instance. Every field below follows the same
        /// pattern with its own property.
        /// </summary>
        private ObjectSet<Company> _Companies;
        /// <summary>
        /// Trace: the first read finds _Companies null, so CreateObjectSet builds the set for
        /// entity set "Companies", and the assignment both stores it and yields it as the result. A
        /// second read returns the stored instance without calling CreateObjectSet. The string must
        /// equal a set in the BriroTo container whose entity type is Company, or CreateObjectSet
        /// throws on that first read.
        /// </summary>
        public ObjectSet<Company> Companies { get { return _Companies ?? (_Companies = CreateObjectSet<Company>("Companies")); } }
        private ObjectSet<ConnectedApplication> _ConnectedApplications;
        /// <summary>
        /// Reading an ObjectSet does not query anything. A query runs only when a LINQ expression
        /// over it is enumerated, for example by ToList, First or foreach.
        /// </summary>
        public ObjectSet<ConnectedApplication> ConnectedApplications { get { return _ConnectedApplications ?? (_ConnectedApplications = CreateObjectSet<ConnectedApplication>("ConnectedApplications")); } }
        private ObjectSet<DatabaseSetting> _DatabaseSettings;
        /// <summary>
        /// Queries against a set go to the database each time they are enumerated. Rows whose keys
        /// this context already tracks come back as the tracked objects, and under the default
        /// AppendOnly merge option their in-memory values are kept rather than overwritten.
        /// </summary>
        public ObjectSet<DatabaseSetting> DatabaseSettings { get { return _DatabaseSettings ?? (_DatabaseSettings = CreateObjectSet<DatabaseSetting>("DatabaseSettings")); } }
        private ObjectSet<Email> _Emails;
        public ObjectSet<Email> Emails { get { return _Emails ?? (_Emails = CreateObjectSet<Email>("Emails")); } }
        private ObjectSet<Error> _Errors;
        /// <summary>
        /// To read without tracking, set MergeOption to NoTracking on this set. The property
        /// returns the same ObjectSet instance on every read, so that setting then also applies to
        /// later LINQ queries built from it through this property.
        /// </summary>
        public ObjectSet<Error> Errors { get { return _Errors ?? (_Errors = CreateObjectSet<Error>("Errors")); } }
        private ObjectSet<Gender> _Genders;
        public ObjectSet<Gender> Genders { get { return _Genders ?? (_Genders = CreateObjectSet<Gender>("Genders")); } }
        private ObjectSet<IssuableItemAudit> _IssuableItemAudits;
        /// <summary>
        /// Attach puts an existing entity into the Unchanged state under this set without inserting
        /// it, whereas AddObject marks it Added. Using the wrong one either tries to insert a row
        /// that already exists or never inserts a new one.
        /// </summary>
        public ObjectSet<IssuableItemAudit> IssuableItemAudits { get { return _IssuableItemAudits ?? (_IssuableItemAudits = CreateObjectSet<IssuableItemAudit>("IssuableItemAudits")); } }
        private ObjectSet<IssuableItemAuditDirection> _IssuableItemAuditDirections;
        public ObjectSet<IssuableItemAuditDirection> IssuableItemAuditDirections { get { return _IssuableItemAuditDirections ?? (_IssuableItemAuditDirections = CreateObjectSet<IssuableItemAuditDirection>("IssuableItemAuditDirections")); } }
        private ObjectSet<IssuableItemCategoryType> _IssuableItemCategoryTypes;
        public ObjectSet<IssuableItemCategoryType> IssuableItemCategoryTypes { get { return _IssuableItemCategoryTypes ?? (_IssuableItemCategoryTypes = CreateObjectSet<IssuableItemCategoryType>("IssuableItemCategoryTypes")); } }
        private ObjectSet<Location> _Locations;
        /// <summary>
        /// Locations can also be reached through the composable udf_GetLocations and
        /// udf_GetUserLocations functions. Those yield nullable ints rather than Location objects,
        /// so to get entities the ids have to be matched against this set inside a query.
        /// </summary>
        public ObjectSet<Location> Locations { get { return _Locations ?? (_Locations = CreateObjectSet<Location>("Locations")); } }
        private ObjectSet<LocationDaySetting> _LocationDaySettings;
        public ObjectSet<LocationDaySetting> LocationDaySettings { get { return _LocationDaySettings ?? (_LocationDaySettings = CreateObjectSet<LocationDaySetting>("LocationDaySettings")); } }
        private ObjectSet<LoginAttempt> _LoginAttempts;
        public ObjectSet<LoginAttempt> LoginAttempts { get { return _LoginAttempts ?? (_LoginAttempts = CreateObjectSet<LoginAttempt>("LoginAttempts")); } }
        private ObjectSet<Message> _Messages;
        /// <summary>
        /// Include on a query from this set loads the named navigation properties in the same SQL
        /// statement. That is how related data arrives when lazy loading has been turned off in the
        /// constructor.
        /// </summary>
        public ObjectSet<Message> Messages { get { return _Messages ?? (_Messages = CreateObjectSet<Message>("Messages")); } }
        private ObjectSet<MessageAction> _MessageActions;
        public ObjectSet<MessageAction> MessageActions { get { return _MessageActions ?? (_MessageActions = CreateObjectSet<MessageAction>("MessageActions")); } }
        private ObjectSet<Nationality> _Nationalities;
        /// <summary>
        /// "Nationalities" is a compile-time literal taken from the model's set name, not something
        /// derived from the type name at run time; CreateObjectSet uses it exactly as given.
        /// </summary>
        public ObjectSet<Nationality> Nationalities { get { return _Nationalities ?? (_Nationalities = CreateObjectSet<Nationality>("Nationalities")); } }
        private ObjectSet<NoteType> _NoteTypes;
        public ObjectSet<NoteType> NoteTypes { get { return _NoteTypes ?? (_NoteTypes = CreateObjectSet<NoteType>("NoteTypes")); } }
        private ObjectSet<PhoneNumber> _PhoneNumbers;
        /// <summary>
        /// DeleteObject on this set marks a tracked entity as Deleted, and the row is removed on
        /// SaveChanges. If the DELETE is blocked, for example by a foreign key, SaveChanges throws
        /// and the entity stays marked Deleted.
        /// </summary>
        public ObjectSet<PhoneNumber> PhoneNumbers { get { return _PhoneNumbers ?? (_PhoneNumbers = CreateObjectSet<PhoneNumber>("PhoneNumbers")); } }
        private ObjectSet<PhoneType> _PhoneTypes;
        public ObjectSet<PhoneType> PhoneTypes { get { return _PhoneTypes ?? (_PhoneTypes = CreateObjectSet<PhoneType>("PhoneTypes")); } }
        private ObjectSet<ReportTemplate> _ReportTemplates;
        public ObjectSet<ReportTemplate> ReportTemplates { get { return _ReportTemplates ?? (_ReportTemplates = CreateObjectSet<ReportTemplate>("ReportTemplates")); } }
        private ObjectSet<Resource> _Resources;
        public ObjectSet<Resource> Resources { get { return _Resources ?? (_Resources = CreateObjectSet<Resource>("Resources")); } }
        private ObjectSet<Signature> _Signatures;
        public ObjectSet<Signature> Signatures { get { return _Signatures ?? (_Signatures = CreateObjectSet<Signature>("Signatures")); } }
        private ObjectSet<sysdiagram> _sysdiagrams;
        /// <summary>
        /// Both the type and the set keep the lowercase name they have in the model. The set name
        /// string must stay spelled and cased as the container declares it.
        /// </summary>
        public ObjectSet<sysdiagram> sysdiagrams { get { return _sysdiagrams ?? (_sysdiagrams = CreateObjectSet<sysdiagram>("sysdiagrams")); } }
        private ObjectSet<Title> _Titles;
        public ObjectSet<Title> Titles { get { return _Titles ?? (_Titles = CreateObjectSet<Title>("Titles")); } }
        private ObjectSet<UserField> _UserFields;
        public ObjectSet<UserField> UserFields { get { return _UserFields ?? (_UserFields = CreateObjectSet<UserField>("UserFields")); } }
        private ObjectSet<UserNote> _UserNotes;
        public ObjectSet<UserNote> UserNotes { get { return _UserNotes ?? (_UserNotes = CreateObjectSet<UserNote>("UserNotes")); } }
        private ObjectSet<UserPermission> _UserPermissions;
        public ObjectSet<UserPermission> UserPermissions { get { return _UserPermissions ?? (_UserPermissions = CreateObjectSet<UserPermission>("UserPermissions")); } }
        private ObjectSet<UserPhoto> _UserPhotoes;
        /// <summary>
        /// The set name uses the model's plural spelling "UserPhotoes". The property here and
        /// AddToUserPhotoes both depend on that exact string, so it has to stay in step with the
        /// container.
        /// </summary>
        public ObjectSet<UserPhoto> UserPhotoes { get { return _UserPhotoes ?? (_UserPhotoes = CreateObjectSet<UserPhoto>("UserPhotoes")); } }
        private ObjectSet<UserSetting> _UserSettings;
        public ObjectSet<UserSetting> UserSettings { get { return _UserSettings ?? (_UserSettings = CreateObjectSet<UserSetting>("UserSettings")); } }
        private ObjectSet<VisitAlterationAction> _VisitAlterationActions;
        public ObjectSet<VisitAlterationAction> VisitAlterationActions { get { return _VisitAlterationActions ?? (_VisitAlterationActions = CreateObjectSet<VisitAlterationAction>("VisitAlterationActions")); } }
        private ObjectSet<VisitEventType> _VisitEventTypes;
        public ObjectSet<VisitEventType> VisitEventTypes { get { return _VisitEventTypes ?? (_VisitEventTypes = CreateObjectSet<VisitEventType>("VisitEventTypes")); } }
        private ObjectSet<VisitNote> _VisitNotes;
        public ObjectSet<VisitNote> VisitNotes { get { return _VisitNotes ?? (_VisitNotes = CreateObjectSet<VisitNote>("VisitNotes")); } }
        private ObjectSet<VisitUserField> _VisitUserFields;
        /// <summary>
        /// ObjectSet&lt;T&gt; is also an IQueryable&lt;T&gt;, so it can be passed to code that
        /// accepts IQueryable. That code's LINQ operators are still translated to SQL, and any
        /// operator without a SQL translation makes enumeration throw NotSupportedException.
        /// </summary>
        public ObjectSet<VisitUserField> VisitUserFields { get { return _VisitUserFields ?? (_VisitUserFields = CreateObjectSet<VisitUserField>("VisitUserFields")); } }
        private ObjectSet<VisitUserTypeDaySetting> _VisitUserTypeDaySettings;
        public ObjectSet<VisitUserTypeDaySetting> VisitUserTypeDaySettings { get { return _VisitUserTypeDaySettings ?? (_VisitUserTypeDaySettings = CreateObjectSet<VisitUserTypeDaySetting>("VisitUserTypeDaySettings")); } }
        private ObjectSet<VisitAudit> _VisitAudits;
        public ObjectSet<VisitAudit> VisitAudits { get { return _VisitAudits ?? (_VisitAudits = CreateObjectSet<VisitAudit>("VisitAudits")); } }
        private ObjectSet<UserGroupPermission> _UserGroupPermissions;
        public ObjectSet<UserGroupPermission> UserGroupPermissions { get { return _UserGroupPermissions ?? (_UserGroupPermissions = CreateObjectSet<UserGroupPermission>("UserGroupPermissions")); } }
        private ObjectSet<VisitType> _VisitTypes;
        public ObjectSet<VisitType> VisitTypes { get { return _VisitTypes ?? (_VisitTypes = CreateObjectSet<VisitType>("VisitTypes")); } }
        private ObjectSet<UserNationality> _UserNationalities;
        public ObjectSet<UserNationality> UserNationalities { get { return _UserNationalities ?? (_UserNationalities = CreateObjectSet<UserNationality>("UserNationalities")); } }
        private ObjectSet<CustomField> _CustomFields;
        /// <summary>
        /// ApplyCurrentValues on this set copies the values from a detached object onto the tracked
        /// entity with the same key. It throws if this context tracks no entity with that key.
        /// </summary>
        public ObjectSet<CustomField> CustomFields { get { return _CustomFields ?? (_CustomFields = CreateObjectSet<CustomField>("CustomFields")); } }
        private ObjectSet<CustomFieldType> _CustomFieldTypes;
        public ObjectSet<CustomFieldType> CustomFieldTypes { get { return _CustomFieldTypes ?? (_CustomFieldTypes = CreateObjectSet<CustomFieldType>("CustomFieldTypes")); } }
        private ObjectSet<EmailTemplateType> _EmailTemplateTypes;
        public ObjectSet<EmailTemplateType> EmailTemplateTypes { get { return _EmailTemplateTypes ?? (_EmailTemplateTypes = CreateObjectSet<EmailTemplateType>("EmailTemplateTypes")); } }
        private ObjectSet<DocumentStore> _DocumentStores;
        /// <summary>
        /// Detach takes an entity out of tracking. After that, changes to it are not saved by this
        /// context and lazy loading on it no longer works.
        /// </summary>
        public ObjectSet<DocumentStore> DocumentStores { get { return _DocumentStores ?? (_DocumentStores = CreateObjectSet<DocumentStore>("DocumentStores")); } }
        private ObjectSet<EmailTemplateDocument> _EmailTemplateDocuments;
        public ObjectSet<EmailTemplateDocument> EmailTemplateDocuments { get { return _EmailTemplateDocuments ?? (_EmailTemplateDocuments = CreateObjectSet<EmailTemplateDocument>("EmailTemplateDocuments")); } }
        private ObjectSet<UserDocument> _UserDocuments;
        public ObjectSet<UserDocument> UserDocuments { get { return _UserDocuments ?? (_UserDocuments = CreateObjectSet<UserDocument>("UserDocuments")); } }
        private ObjectSet<DocumentType> _DocumentTypes;
        public ObjectSet<DocumentType> DocumentTypes { get { return _DocumentTypes ?? (_DocumentTypes = CreateObjectSet<DocumentType>("DocumentTypes")); } }
        private ObjectSet<Document> _Documents;
        /// <summary>
        /// A Select that projects to an anonymous type reads only the chosen columns. The objects
        /// it returns are not tracked by the context, so edits made to them are never saved.
        /// </summary>
        public ObjectSet<Document> Documents { get { return _Documents ?? (_Documents = CreateObjectSet<Document>("Documents")); } }
        private ObjectSet<EmailTemplateSmtp> _EmailTemplateSmtps;
        public ObjectSet<EmailTemplateSmtp> EmailTemplateSmtps { get { return _EmailTemplateSmtps ?? (_EmailTemplateSmtps = CreateObjectSet<EmailTemplateSmtp>("EmailTemplateSmtps")); } }
        private ObjectSet<VisitDocument> _VisitDocuments;
        public ObjectSet<VisitDocument> VisitDocuments { get { return _VisitDocuments ?? (_VisitDocuments = CreateObjectSet<VisitDocument>("VisitDocuments")); } }
        private ObjectSet<LocationEmail> _LocationEmails;
        public ObjectSet<LocationEmail> LocationEmails { get { return _LocationEmails ?? (_LocationEmails = CreateObjectSet<LocationEmail>("LocationEmails")); } }
        private ObjectSet<LocationPhoneNumber> _LocationPhoneNumbers;
        public ObjectSet<LocationPhoneNumber> LocationPhoneNumbers { get { return _LocationPhoneNumbers ?? (_LocationPhoneNumbers = CreateObjectSet<LocationPhoneNumber>("LocationPhoneNumbers")); } }
        private ObjectSet<LocationInfo> _LocationInfoes;
        /// <summary>
        /// Another model plural kept exactly as the model spells it. AddToLocationInfoes repeats
        /// the same string, and the two have to change together.
        /// </summary>
        public ObjectSet<LocationInfo> LocationInfoes { get { return _LocationInfoes ?? (_LocationInfoes = CreateObjectSet<LocationInfo>("LocationInfoes")); } }
        private ObjectSet<CompanyDocument> _CompanyDocuments;
        public ObjectSet<CompanyDocument> CompanyDocuments { get { return _CompanyDocuments ?? (_CompanyDocuments = CreateObjectSet<CompanyDocument>("CompanyDocuments")); } }
        private ObjectSet<LocationDocument> _LocationDocuments;
        public ObjectSet<LocationDocument> LocationDocuments { get { return _LocationDocuments ?? (_LocationDocuments = CreateObjectSet<LocationDocument>("LocationDocuments")); } }
        private ObjectSet<VisitUserNote> _VisitUserNotes;
        public ObjectSet<VisitUserNote> VisitUserNotes { get { return _VisitUserNotes ?? (_VisitUserNotes = CreateObjectSet<VisitUserNote>("VisitUserNotes")); } }
        private ObjectSet<VisitEvent> _VisitEvents;
        /// <summary>
        /// The cached sets belong to one context. A second BriroTo instance creates its own
        /// ObjectSet objects and tracks a separate copy of every entity it reads.
        /// </summary>
        public ObjectSet<VisitEvent> VisitEvents { get { return _VisitEvents ?? (_VisitEvents = CreateObjectSet<VisitEvent>("VisitEvents")); } }
        private ObjectSet<VisitUserPass> _VisitUserPasses;
        public ObjectSet<VisitUserPass> VisitUserPasses { get { return _VisitUserPasses ?? (_VisitUserPasses = CreateObjectSet<VisitUserPass>("VisitUserPasses")); } }
        private ObjectSet<VisitUserDate> _VisitUserDates;
        public ObjectSet<VisitUserDate> VisitUserDates { get { return _VisitUserDates ?? (_VisitUserDates = CreateObjectSet<VisitUserDate>("VisitUserDates")); } }
        private ObjectSet<Visit> _Visits;
        /// <summary>
        /// Visits and VisitUsers are separate sets, but adding a Visit whose navigation properties
        /// hold new, untracked VisitUser objects adds those too, because AddObject takes in the
        /// whole graph of untracked related entities.
        /// </summary>
        public ObjectSet<Visit> Visits { get { return _Visits ?? (_Visits = CreateObjectSet<Visit>("Visits")); } }
        private ObjectSet<VisitUser> _VisitUsers;
        public ObjectSet<VisitUser> VisitUsers { get { return _VisitUsers ?? (_VisitUsers = CreateObjectSet<VisitUser>("VisitUsers")); } }
        private ObjectSet<Screen> _Screens;
        public ObjectSet<Screen> Screens { get { return _Screens ?? (_Screens = CreateObjectSet<Screen>("Screens")); } }
        private ObjectSet<IssuableItemIssueAudit> _IssuableItemIssueAudits;
        public ObjectSet<IssuableItemIssueAudit> IssuableItemIssueAudits { get { return _IssuableItemIssueAudits ?? (_IssuableItemIssueAudits = CreateObjectSet<IssuableItemIssueAudit>("IssuableItemIssueAudits")); } }
        private ObjectSet<Configuration> _Configurations;
        /// <summary>
        /// A set is tied to the context that created it. Enumerating a query from a set after its
        /// context has been disposed throws ObjectDisposedException.
        /// </summary>
        public ObjectSet<Configuration> Configurations { get { return _Configurations ?? (_Configurations = CreateObjectSet<Configuration>("Configurations")); } }
        private ObjectSet<ConfigurationType> _ConfigurationTypes;
        public ObjectSet<ConfigurationType> ConfigurationTypes { get { return _ConfigurationTypes ?? (_ConfigurationTypes = CreateObjectSet<ConfigurationType>("ConfigurationTypes")); } }
        private ObjectSet<AccessLevel> _AccessLevels;
        public ObjectSet<AccessLevel> AccessLevels { get { return _AccessLevels ?? (_AccessLevels = CreateObjectSet<AccessLevel>("AccessLevels")); } }
        private ObjectSet<UserGroup> _UserGroups;
        public ObjectSet<UserGroup> UserGroups { get { return _UserGroups ?? (_UserGroups = CreateObjectSet<UserGroup>("UserGroups")); } }
        private ObjectSet<User> _Users;
        /// <summary>
        /// Stored procedures run through ExecuteFunction change rows directly. User objects already
        /// tracked here keep their old values until they are reloaded, for example with Refresh and
        /// RefreshMode.StoreWins; ClientWins keeps local edits and marks them to be saved.
        /// </summary>
        public ObjectSet<User> Users { get { return _Users ?? (_Users = CreateObjectSet<User>("Users")); } }
        private ObjectSet<SyncLog> _SyncLogs;
        public ObjectSet<SyncLog> SyncLogs { get { return _SyncLogs ?? (_SyncLogs = CreateObjectSet<SyncLog>("SyncLogs")); } }
        private ObjectSet<SyncLogData> _SyncLogDatas;
        public ObjectSet<SyncLogData> SyncLogDatas { get { return _SyncLogDatas ?? (_SyncLogDatas = CreateObjectSet<SyncLogData>("SyncLogDatas")); } }
        private ObjectSet<Machine> _Machines;
        public ObjectSet<Machine> Machines { get { return _Machines ?? (_Machines = CreateObjectSet<Machine>("Machines")); } }
        private ObjectSet<Language> _Languages;
        public ObjectSet<Language> Languages { get { return _Languages ?? (_Languages = CreateObjectSet<Language>("Languages")); } }
        private ObjectSet<MachineProfile> _MachineProfiles;
        /// <summary>
        /// A Where that calls Contains on an in-memory list of keys is turned into an IN list in
        /// the generated SQL, so a list with many keys produces a long statement.
        /// </summary>
        public ObjectSet<MachineProfile> MachineProfiles { get { return _MachineProfiles ?? (_MachineProfiles = CreateObjectSet<MachineProfile>("MachineProfiles")); } }
        private ObjectSet<MachineProfileHost> _MachineProfileHosts;
        public ObjectSet<MachineProfileHost> MachineProfileHosts { get { return _MachineProfileHosts ?? (_MachineProfileHosts = CreateObjectSet<MachineProfileHost>("MachineProfileHosts")); } }
        private ObjectSet<MachineProfileScreen> _MachineProfileScreens;
        public ObjectSet<MachineProfileScreen> MachineProfileScreens { get { return _MachineProfileScreens ?? (_MachineProfileScreens = CreateObjectSet<MachineProfileScreen>("MachineProfileScreens")); } }
        private ObjectSet<IssuableItemCategory> _IssuableItemCategories;
        public ObjectSet<IssuableItemCategory> IssuableItemCategories { get { return _IssuableItemCategories ?? (_IssuableItemCategories = CreateObjectSet<IssuableItemCategory>("IssuableItemCategories")); } }
        private ObjectSet<IssuableItem> _IssuableItems;
        /// <summary>
        /// First throws InvalidOperationException when the query finds no row, whereas
        /// FirstOrDefault returns null instead.
        /// </summary>
        public ObjectSet<IssuableItem> IssuableItems { get { return _IssuableItems ?? (_IssuableItems = CreateObjectSet<IssuableItem>("IssuableItems")); } }
        private ObjectSet<ScreenContent> _ScreenContents;
        public ObjectSet<ScreenContent> ScreenContents { get { return _ScreenContents ?? (_ScreenContents = CreateObjectSet<ScreenContent>("ScreenContents")); } }
        private ObjectSet<Permit> _Permits;
        /// <summary>
        /// Count and Any run in the database and return only a number or a bool, without building
        /// Permit objects.
        /// </summary>
        public ObjectSet<Permit> Permits { get { return _Permits ?? (_Permits = CreateObjectSet<Permit>("Permits")); } }
        private ObjectSet<CompanyPermitDocument> _CompanyPermitDocuments;
        public ObjectSet<CompanyPermitDocument> CompanyPermitDocuments { get { return _CompanyPermitDocuments ?? (_CompanyPermitDocuments = CreateObjectSet<CompanyPermitDocument>("CompanyPermitDocuments")); } }
        private ObjectSet<Equipment> _Equipments;
        public ObjectSet<Equipment> Equipments { get { return _Equipments ?? (_Equipments = CreateObjectSet<Equipment>("Equipments")); } }
        private ObjectSet<Hazard> _Hazards;
        public ObjectSet<Hazard> Hazards { get { return _Hazards ?? (_Hazards = CreateObjectSet<Hazard>("Hazards")); } }
        private ObjectSet<Job> _Jobs;
        public ObjectSet<Job> Jobs { get { return _Jobs ?? (_Jobs = CreateObjectSet<Job>("Jobs")); } }
        private ObjectSet<JobType> _JobTypes;
        public ObjectSet<JobType> JobTypes { get { return _JobTypes ?? (_JobTypes = CreateObjectSet<JobType>("JobTypes")); } }
        private ObjectSet<PPE> _PPEs;
        public ObjectSet<PPE> PPEs { get { return _PPEs ?? (_PPEs = CreateObjectSet<PPE>("PPEs")); } }
        private ObjectSet<Risk> _Risks;
        public ObjectSet<Risk> Risks { get { return _Risks ?? (_Risks = CreateObjectSet<Risk>("Risks")); } }
        private ObjectSet<UserPermit> _UserPermits;
        public ObjectSet<UserPermit> UserPermits { get { return _UserPermits ?? (_UserPermits = CreateObjectSet<UserPermit>("UserPermits")); } }
        private ObjectSet<UserPermitDocument> _UserPermitDocuments;
        public ObjectSet<UserPermitDocument> UserPermitDocuments { get { return _UserPermitDocuments ?? (_UserPermitDocuments = CreateObjectSet<UserPermitDocument>("UserPermitDocuments")); } }
        private ObjectSet<VisitPermit> _VisitPermits;
        public ObjectSet<VisitPermit> VisitPermits { get { return _VisitPermits ?? (_VisitPermits = CreateObjectSet<VisitPermit>("VisitPermits")); } }
        private ObjectSet<VisitPermitDocument> _VisitPermitDocuments;
        public ObjectSet<VisitPermitDocument> VisitPermitDocuments { get { return _VisitPermitDocuments ?? (_VisitPermitDocuments = CreateObjectSet<VisitPermitDocument>("VisitPermitDocuments")); } }
        private ObjectSet<VisitPermitNote> _VisitPermitNotes;
        /// <summary>
        /// ObjectContext is not meant for use from several threads at once, and the lazily created
        /// fields here add no locking of their own.
        /// </summary>
        public ObjectSet<VisitPermitNote> VisitPermitNotes { get { return _VisitPermitNotes ?? (_VisitPermitNotes = CreateObjectSet<VisitPermitNote>("VisitPermitNotes")); } }
        private ObjectSet<JobNote> _JobNotes;
        public ObjectSet<JobNote> JobNotes { get { return _JobNotes ?? (_JobNotes = CreateObjectSet<JobNote>("JobNotes")); } }
        private ObjectSet<JobTypeScreen> _JobTypeScreens;
        public ObjectSet<JobTypeScreen> JobTypeScreens { get { return _JobTypeScreens ?? (_JobTypeScreens = CreateObjectSet<JobTypeScreen>("JobTypeScreens")); } }
        private ObjectSet<PermitScreen> _PermitScreens;
        public ObjectSet<PermitScreen> PermitScreens { get { return _PermitScreens ?? (_PermitScreens = CreateObjectSet<PermitScreen>("PermitScreens")); } }
        private ObjectSet<CheckinStage> _CheckinStages;
        public ObjectSet<CheckinStage> CheckinStages { get { return _CheckinStages ?? (_CheckinStages = CreateObjectSet<CheckinStage>("CheckinStages")); } }
        private ObjectSet<LocationCheckinStage> _LocationCheckinStages;
        public ObjectSet<LocationCheckinStage> LocationCheckinStages { get { return _LocationCheckinStages ?? (_LocationCheckinStages = CreateObjectSet<LocationCheckinStage>("LocationCheckinStages")); } }
        private ObjectSet<PermitAudit> _PermitAudits;
        public ObjectSet<PermitAudit> PermitAudits { get { return _PermitAudits ?? (_PermitAudits = CreateObjectSet<PermitAudit>("PermitAudits")); } }
        private ObjectSet<UserPermitAudit> _UserPermitAudits;
        public ObjectSet<UserPermitAudit> UserPermitAudits { get { return _UserPermitAudits ?? (_UserPermitAudits = CreateObjectSet<UserPermitAudit>("UserPermitAudits")); } }
        private ObjectSet<UserPermitNote> _UserPermitNotes;
        /// <summary>
        /// AsEnumerable or ToList ends the database part of a query. Operators after it run in
        /// memory on the rows that have already been read.
        /// </summary>
        public ObjectSet<UserPermitNote> UserPermitNotes { get { return _UserPermitNotes ?? (_UserPermitNotes = CreateObjectSet<UserPermitNote>("UserPermitNotes")); } }
        private ObjectSet<PermitNotification> _PermitNotifications;
        public ObjectSet<PermitNotification> PermitNotifications { get { return _PermitNotifications ?? (_PermitNotifications = CreateObjectSet<PermitNotification>("PermitNotifications")); } }
        private ObjectSet<CompanyPermitAudit> _CompanyPermitAudits;
        public ObjectSet<CompanyPermitAudit> CompanyPermitAudits { get { return _CompanyPermitAudits ?? (_CompanyPermitAudits = CreateObjectSet<CompanyPermitAudit>("CompanyPermitAudits")); } }
        private ObjectSet<CompanyPermitNote> _CompanyPermitNotes;
        public ObjectSet<CompanyPermitNote> CompanyPermitNotes { get { return _CompanyPermitNotes ?? (_CompanyPermitNotes = CreateObjectSet<CompanyPermitNote>("CompanyPermitNotes")); } }
        private ObjectSet<CompanyEmail> _CompanyEmails;
        public ObjectSet<CompanyEmail> CompanyEmails { get { return _CompanyEmails ?? (_CompanyEmails = CreateObjectSet<CompanyEmail>("CompanyEmails")); } }
        private ObjectSet<CompanyNote> _CompanyNotes;
        public ObjectSet<CompanyNote> CompanyNotes { get { return _CompanyNotes ?? (_CompanyNotes = CreateObjectSet<CompanyNote>("CompanyNotes")); } }
        private ObjectSet<CompanyPhoneNumber> _CompanyPhoneNumbers;
        public ObjectSet<CompanyPhoneNumber> CompanyPhoneNumbers { get { return _CompanyPhoneNumbers ?? (_CompanyPhoneNumbers = CreateObjectSet<CompanyPhoneNumber>("CompanyPhoneNumbers")); } }
        private ObjectSet<VisitUserNotificationAudit> _VisitUserNotificationAudits;
        public ObjectSet<VisitUserNotificationAudit> VisitUserNotificationAudits { get { return _VisitUserNotificationAudits ?? (_VisitUserNotificationAudits = CreateObjectSet<VisitUserNotificationAudit>("VisitUserNotificationAudits")); } }
        private ObjectSet<VisitJob> _VisitJobs;
        public ObjectSet<VisitJob> VisitJobs { get { return _VisitJobs ?? (_VisitJobs = CreateObjectSet<VisitJob>("VisitJobs")); } }
        private ObjectSet<JobDocument> _JobDocuments;
        public ObjectSet<JobDocument> JobDocuments { get { return _JobDocuments ?? (_JobDocuments = CreateObjectSet<JobDocument>("JobDocuments")); } }
        private ObjectSet<VisitCompany> _VisitCompanies;
        public ObjectSet<VisitCompany> VisitCompanies { get { return _VisitCompanies ?? (_VisitCompanies = CreateObjectSet<VisitCompany>("VisitCompanies")); } }
        private ObjectSet<VisitCompanyDate> _VisitCompanyDates;
        /// <summary>
        /// OrderBy becomes a SQL ORDER BY. In LINQ to Entities, Skip needs an OrderBy before it, or
        /// enumeration throws.
        /// </summary>
        public ObjectSet<VisitCompanyDate> VisitCompanyDates { get { return _VisitCompanyDates ?? (_VisitCompanyDates = CreateObjectSet<VisitCompanyDate>("VisitCompanyDates")); } }
        private ObjectSet<VisitCompanyUserPermit> _VisitCompanyUserPermits;
        public ObjectSet<VisitCompanyUserPermit> VisitCompanyUserPermits { get { return _VisitCompanyUserPermits ?? (_VisitCompanyUserPermits = CreateObjectSet<VisitCompanyUserPermit>("VisitCompanyUserPermits")); } }
        private ObjectSet<IssuableItemIssue> _IssuableItemIssues;
        public ObjectSet<IssuableItemIssue> IssuableItemIssues { get { return _IssuableItemIssues ?? (_IssuableItemIssues = CreateObjectSet<IssuableItemIssue>("IssuableItemIssues")); } }
        private ObjectSet<LocationRequiredPermit> _LocationRequiredPermits;
        public ObjectSet<LocationRequiredPermit> LocationRequiredPermits { get { return _LocationRequiredPermits ?? (_LocationRequiredPermits = CreateObjectSet<LocationRequiredPermit>("LocationRequiredPermits")); } }
        private ObjectSet<VisitUserType> _VisitUserTypes;
        public ObjectSet<VisitUserType> VisitUserTypes { get { return _VisitUserTypes ?? (_VisitUserTypes = CreateObjectSet<VisitUserType>("VisitUserTypes")); } }
        private ObjectSet<CompanyLogo> _CompanyLogoes;
        /// <summary>
        /// If the model mapped "CompanyLogoes" to a type other than CompanyLogo, the mismatch would
        /// show only when this property is first read, not when the context is constructed.
        /// </summary>
        public ObjectSet<CompanyLogo> CompanyLogoes { get { return _CompanyLogoes ?? (_CompanyLogoes = CreateObjectSet<CompanyLogo>("CompanyLogoes")); } }
        private ObjectSet<PermitVersion> _PermitVersions;
        public ObjectSet<PermitVersion> PermitVersions { get { return _PermitVersions ?? (_PermitVersions = CreateObjectSet<PermitVersion>("PermitVersions")); } }
        private ObjectSet<PermitVersionScreen> _PermitVersionScreens;
        public ObjectSet<PermitVersionScreen> PermitVersionScreens { get { return _PermitVersionScreens ?? (_PermitVersionScreens = CreateObjectSet<PermitVersionScreen>("PermitVersionScreens")); } }
        private ObjectSet<LDAPHistory> _LDAPHistories;
        /// <summary>
        /// String comparisons in a Where run in the database, so whether case matters follows the
        /// column's collation rather than C# string rules.
        /// </summary>
        public ObjectSet<LDAPHistory> LDAPHistories { get { return _LDAPHistories ?? (_LDAPHistories = CreateObjectSet<LDAPHistory>("LDAPHistories")); } }
        private ObjectSet<PermitCreationStage> _PermitCreationStages;
        public ObjectSet<PermitCreationStage> PermitCreationStages { get { return _PermitCreationStages ?? (_PermitCreationStages = CreateObjectSet<PermitCreationStage>("PermitCreationStages")); } }
        private ObjectSet<UpdateScript> _UpdateScripts;
        public ObjectSet<UpdateScript> UpdateScripts { get { return _UpdateScripts ?? (_UpdateScripts = CreateObjectSet<UpdateScript>("UpdateScripts")); } }
        private ObjectSet<CompanyJobType> _CompanyJobTypes;
        public ObjectSet<CompanyJobType> CompanyJobTypes { get { return _CompanyJobTypes ?? (_CompanyJobTypes = CreateObjectSet<CompanyJobType>("CompanyJobTypes")); } }
        private ObjectSet<VisitCompanyUserPermitAudit> _VisitCompanyUserPermitAudits;
        public ObjectSet<VisitCompanyUserPermitAudit> VisitCompanyUserPermitAudits { get { return _VisitCompanyUserPermitAudits ?? (_VisitCompanyUserPermitAudits = CreateObjectSet<VisitCompanyUserPermitAudit>("VisitCompanyUserPermitAudits")); } }
        private ObjectSet<VisitCompanyUserPermitDocument> _VisitCompanyUserPermitDocuments;
        public ObjectSet<VisitCompanyUserPermitDocument> VisitCompanyUserPermitDocuments { get { return _VisitCompanyUserPermitDocuments ?? (_VisitCompanyUserPermitDocuments = CreateObjectSet<VisitCompanyUserPermitDocument>("VisitCompanyUserPermitDocuments")); } }
        private ObjectSet<VisitCompanyUserPermitNote> _VisitCompanyUserPermitNotes;
        public ObjectSet<VisitCompanyUserPermitNote> VisitCompanyUserPermitNotes { get { return _VisitCompanyUserPermitNotes ?? (_VisitCompanyUserPermitNotes = CreateObjectSet<VisitCompanyUserPermitNote>("VisitCompanyUserPermitNotes")); } }
        private ObjectSet<CompanyPermit> _CompanyPermits;
        /// <summary>
        /// DateTime.Now written inside a query expression is translated to the store's current-time
        /// function, so it uses the database server's clock. A DateTime captured in a local
        /// variable beforehand is sent as a parameter instead.
        /// </summary>
        public ObjectSet<CompanyPermit> CompanyPermits { get { return _CompanyPermits ?? (_CompanyPermits = CreateObjectSet<CompanyPermit>("CompanyPermits")); } }
        private ObjectSet<UserPermitSignature> _UserPermitSignatures;
        public ObjectSet<UserPermitSignature> UserPermitSignatures { get { return _UserPermitSignatures ?? (_UserPermitSignatures = CreateObjectSet<UserPermitSignature>("UserPermitSignatures")); } }
        private ObjectSet<VisitCompanyUserPermitSignature> _VisitCompanyUserPermitSignatures;
        public ObjectSet<VisitCompanyUserPermitSignature> VisitCompanyUserPermitSignatures { get { return _VisitCompanyUserPermitSignatures ?? (_VisitCompanyUserPermitSignatures = CreateObjectSet<VisitCompanyUserPermitSignature>("VisitCompanyUserPermitSignatures")); } }
        private ObjectSet<VisitPermitSignature> _VisitPermitSignatures;
        public ObjectSet<VisitPermitSignature> VisitPermitSignatures { get { return _VisitPermitSignatures ?? (_VisitPermitSignatures = CreateObjectSet<VisitPermitSignature>("VisitPermitSignatures")); } }
        private ObjectSet<CompanyPermitSignature> _CompanyPermitSignatures;
        public ObjectSet<CompanyPermitSignature> CompanyPermitSignatures { get { return _CompanyPermitSignatures ?? (_CompanyPermitSignatures = CreateObjectSet<CompanyPermitSignature>("CompanyPermitSignatures")); } }
        private ObjectSet<LocationRequiredDocumentType> _LocationRequiredDocumentTypes;
        public ObjectSet<LocationRequiredDocumentType> LocationRequiredDocumentTypes { get { return _LocationRequiredDocumentTypes ?? (_LocationRequiredDocumentTypes = CreateObjectSet<LocationRequiredDocumentType>("LocationRequiredDocumentTypes")); } }
        private ObjectSet<EmailTemplateField> _EmailTemplateFields;
        /// <summary>
        /// ObjectStateManager.GetObjectStateEntries lists what this context will write. Entities
        /// added through the matching AddTo method show up there as Added before SaveChanges.
        /// </summary>
        public ObjectSet<EmailTemplateField> EmailTemplateFields { get { return _EmailTemplateFields ?? (_EmailTemplateFields = CreateObjectSet<EmailTemplateField>("EmailTemplateFields")); } }
        private ObjectSet<EmailTemplate> _EmailTemplates;
        public ObjectSet<EmailTemplate> EmailTemplates { get { return _EmailTemplates ?? (_EmailTemplates = CreateObjectSet<EmailTemplate>("EmailTemplates")); } }
        private ObjectSet<VisitPermitAudit> _VisitPermitAudits;
        public ObjectSet<VisitPermitAudit> VisitPermitAudits { get { return _VisitPermitAudits ?? (_VisitPermitAudits = CreateObjectSet<VisitPermitAudit>("VisitPermitAudits")); } }
        private ObjectSet<CompanyNotificationAudit> _CompanyNotificationAudits;
        public ObjectSet<CompanyNotificationAudit> CompanyNotificationAudits { get { return _CompanyNotificationAudits ?? (_CompanyNotificationAudits = CreateObjectSet<CompanyNotificationAudit>("CompanyNotificationAudits")); } }
        private ObjectSet<CompanyPermitNotificationAudit> _CompanyPermitNotificationAudits;
        public ObjectSet<CompanyPermitNotificationAudit> CompanyPermitNotificationAudits { get { return _CompanyPermitNotificationAudits ?? (_CompanyPermitNotificationAudits = CreateObjectSet<CompanyPermitNotificationAudit>("CompanyPermitNotificationAudits")); } }
        private ObjectSet<UserNotificationAudit> _UserNotificationAudits;
        public ObjectSet<UserNotificationAudit> UserNotificationAudits { get { return _UserNotificationAudits ?? (_UserNotificationAudits = CreateObjectSet<UserNotificationAudit>("UserNotificationAudits")); } }
        private ObjectSet<UserPermitNotificationAudit> _UserPermitNotificationAudits;
        public ObjectSet<UserPermitNotificationAudit> UserPermitNotificationAudits { get { return _UserPermitNotificationAudits ?? (_UserPermitNotificationAudits = CreateObjectSet<UserPermitNotificationAudit>("UserPermitNotificationAudits")); } }
        private ObjectSet<VisitCompanyUserPermitNotificationAudit> _VisitCompanyUserPermitNotificationAudits;
        public ObjectSet<VisitCompanyUserPermitNotificationAudit> VisitCompanyUserPermitNotificationAudits { get { return _VisitCompanyUserPermitNotificationAudits ?? (_VisitCompanyUserPermitNotificationAudits = CreateObjectSet<VisitCompanyUserPermitNotificationAudit>("VisitCompanyUserPermitNotificationAudits")); } }
        private ObjectSet<VisitPermitNotificationAudit> _VisitPermitNotificationAudits;
        public ObjectSet<VisitPermitNotificationAudit> VisitPermitNotificationAudits { get { return _VisitPermitNotificationAudits ?? (_VisitPermitNotificationAudits = CreateObjectSet<VisitPermitNotificationAudit>("VisitPermitNotificationAudits")); } }
        private ObjectSet<ApplicationDetail> _ApplicationDetails;
        /// <summary>
        /// AcceptAllChanges clears pending states without writing anything. After it, added
        /// entities count as Unchanged and are no longer inserted.
        /// </summary>
        public ObjectSet<ApplicationDetail> ApplicationDetails { get { return _ApplicationDetails ?? (_ApplicationDetails = CreateObjectSet<ApplicationDetail>("ApplicationDetails")); } }
        private ObjectSet<DocumentTypeNotification> _DocumentTypeNotifications;
        public ObjectSet<DocumentTypeNotification> DocumentTypeNotifications { get { return _DocumentTypeNotifications ?? (_DocumentTypeNotifications = CreateObjectSet<DocumentTypeNotification>("DocumentTypeNotifications")); } }
        private ObjectSet<DocumentNotificationAudit> _DocumentNotificationAudits;
        public ObjectSet<DocumentNotificationAudit> DocumentNotificationAudits { get { return _DocumentNotificationAudits ?? (_DocumentNotificationAudits = CreateObjectSet<DocumentNotificationAudit>("DocumentNotificationAudits")); } }
        private ObjectSet<PermitConflict> _PermitConflicts;
        public ObjectSet<PermitConflict> PermitConflicts { get { return _PermitConflicts ?? (_PermitConflicts = CreateObjectSet<PermitConflict>("PermitConflicts")); } }
        private ObjectSet<Badge> _Badges;
        /// <summary>
        /// SaveChanges sends the pending inserts, updates and deletes from all sets in one
        /// transaction when no other transaction is active, so a failure in one set rolls back the
        /// rest.
        /// </summary>
        public ObjectSet<Badge> Badges { get { return _Badges ?? (_Badges = CreateObjectSet<Badge>("Badges")); } }
        private ObjectSet<BadgeLayout> _BadgeLayouts;
        public ObjectSet<BadgeLayout> BadgeLayouts { get { return _BadgeLayouts ?? (_BadgeLayouts = CreateObjectSet<BadgeLayout>("BadgeLayouts")); } }
        private ObjectSet<BadgeType> _BadgeTypes;
        public ObjectSet<BadgeType> BadgeTypes { get { return _BadgeTypes ?? (_BadgeTypes = CreateObjectSet<BadgeType>("BadgeTypes")); } }
        private ObjectSet<SingleSignOnMapping> _SingleSignOnMappings;
        public ObjectSet<SingleSignOnMapping> SingleSignOnMappings { get { return _SingleSignOnMappings ?? (_SingleSignOnMappings = CreateObjectSet<SingleSignOnMapping>("SingleSignOnMappings")); } }
        private ObjectSet<SingleSignOnUser> _SingleSignOnUsers;
        public ObjectSet<SingleSignOnUser> SingleSignOnUsers { get { return _SingleSignOnUsers ?? (_SingleSignOnUsers = CreateObjectSet<SingleSignOnUser>("SingleSignOnUsers")); } }
        private ObjectSet<SingleSignOn> _SingleSignOns;
        /// <summary>
        /// Within SaveChanges, the order of writes across sets follows the model's foreign-key
        /// dependencies, not the order in which the AddTo methods were called.
        /// </summary>
        public ObjectSet<SingleSignOn> SingleSignOns { get { return _SingleSignOns ?? (_SingleSignOns = CreateObjectSet<SingleSignOn>("SingleSignOns")); } }
        private ObjectSet<CompanyHost> _CompanyHosts;
        public ObjectSet<CompanyHost> CompanyHosts { get { return _CompanyHosts ?? (_CompanyHosts = CreateObjectSet<CompanyHost>("CompanyHosts")); } }
        private ObjectSet<UserHost> _UserHosts;
        public ObjectSet<UserHost> UserHosts { get { return _UserHosts ?? (_UserHosts = CreateObjectSet<UserHost>("UserHosts")); } }
        private ObjectSet<DeviceMediaMapping> _DeviceMediaMappings;
        public ObjectSet<DeviceMediaMapping> DeviceMediaMappings { get { return _DeviceMediaMappings ?? (_DeviceMediaMappings = CreateObjectSet<DeviceMediaMapping>("DeviceMediaMappings")); } }
        private ObjectSet<DeviceMediaType> _DeviceMediaTypes;
        /// <summary>
        /// DeviceMediaTypes rows can be read here as entities. The device media mapping procedure
        /// wrappers of this class take the media type as an int id or a string instead.
        /// </summary>
        public ObjectSet<DeviceMediaType> DeviceMediaTypes { get { return _DeviceMediaTypes ?? (_DeviceMediaTypes = CreateObjectSet<DeviceMediaType>("DeviceMediaTypes")); } }
    
        /// <summary>
        /// Same effect as Companies.AddObject(company): the object enters the Added state under the
        /// "Companies" set and is inserted on the next SaveChanges, and nothing is written now.
        /// </summary>
        public void AddToCompanies(Company company) { AddObject("Companies", company); }
        public void AddToConnectedApplications(ConnectedApplication connectedApplication) { AddObject("ConnectedApplications", connectedApplication); }
        public void AddToDatabaseSettings(DatabaseSetting databaseSetting) { AddObject("DatabaseSettings", databaseSetting); }
        /// <summary>
        /// AddObject here takes the set name as a string and does not go through the lazily built
        /// property, so the Emails property does not have to have been read first.
        /// </summary>
        public void AddToEmails(Email email) { AddObject("Emails", email); }
        public void AddToErrors(Error error) { AddObject("Errors", error); }
        public void AddToGenders(Gender gender) { AddObject("Genders", gender); }
        public void AddToIssuableItemAudits(IssuableItemAudit issuableItemAudit) { AddObject("IssuableItemAudits", issuableItemAudit); }
        public void AddToIssuableItemAuditDirections(IssuableItemAuditDirection issuableItemAuditDirection) { AddObject("IssuableItemAuditDirections", issuableItemAuditDirection); }
        public void AddToIssuableItemCategoryTypes(IssuableItemCategoryType issuableItemCategoryType) { AddObject("IssuableItemCategoryTypes", issuableItemCategoryType); }
        /// <summary>
        /// If the model declares a store-generated key, the value is filled in on the object only
        /// after SaveChanges. Until then the entity carries a temporary EntityKey.
        /// </summary>
        public void AddToLocations(Location location) { AddObject("Locations", location); }
        public void AddToLocationDaySettings(LocationDaySetting locationDaySetting) { AddObject("LocationDaySettings", locationDaySetting); }
        public void AddToLoginAttempts(LoginAttempt loginAttempt) { AddObject("LoginAttempts", loginAttempt); }
        public void AddToMessages(Message message) { AddObject("Messages", message); }
        public void AddToMessageActions(MessageAction messageAction) { AddObject("MessageActions", messageAction); }
        public void AddToNationalities(Nationality nationality) { AddObject("Nationalities", nationality); }
        public void AddToNoteTypes(NoteType noteType) { AddObject("NoteTypes", noteType); }
        public void AddToPhoneNumbers(PhoneNumber phoneNumber) { AddObject("PhoneNumbers", phoneNumber); }
        public void AddToPhoneTypes(PhoneType phoneType) { AddObject("PhoneTypes", phoneType); }
        public void AddToReportTemplates(ReportTemplate reportTemplate) { AddObject("ReportTemplates", reportTemplate); }
        public void AddToResources(Resource resource) { AddObject("Resources", resource); }
        public void AddToSignatures(Signature signature) { AddObject("Signatures", signature); }
        public void AddTosysdiagrams(sysdiagram sysdiagram) { AddObject("sysdiagrams", sysdiagram); }
        public void AddToTitles(Title title) { AddObject("Titles", title); }
        public void AddToUserFields(UserField userField) { AddObject("UserFields", userField); }
        public void AddToUserNotes(UserNote userNote) { AddObject("UserNotes", userNote); }
        public void AddToUserPermissions(UserPermission userPermission) { AddObject("UserPermissions", userPermission); }
        /// <summary>
        /// This string must stay identical to the one in the UserPhotoes property, because the
        /// compiler does not link the two.
        /// </summary>
        public void AddToUserPhotoes(UserPhoto userPhoto) { AddObject("UserPhotoes", userPhoto); }
        public void AddToUserSettings(UserSetting userSetting) { AddObject("UserSettings", userSetting); }
        public void AddToVisitAlterationActions(VisitAlterationAction visitAlterationAction) { AddObject("VisitAlterationActions", visitAlterationAction); }
        public void AddToVisitEventTypes(VisitEventType visitEventType) { AddObject("VisitEventTypes", visitEventType); }
        public void AddToVisitNotes(VisitNote visitNote) { AddObject("VisitNotes", visitNote); }
        public void AddToVisitUserFields(VisitUserField visitUserField) { AddObject("VisitUserFields", visitUserField); }
        public void AddToVisitUserTypeDaySettings(VisitUserTypeDaySetting visitUserTypeDaySetting) { AddObject("VisitUserTypeDaySettings", visitUserTypeDaySetting); }
        public void AddToVisitAudits(VisitAudit visitAudit) { AddObject("VisitAudits", visitAudit); }
        public void AddToUserGroupPermissions(UserGroupPermission userGroupPermission) { AddObject("UserGroupPermissions", userGroupPermission); }
        public void AddToVisitTypes(VisitType visitType) { AddObject("VisitTypes", visitType); }
        public void AddToUserNationalities(UserNationality userNationality) { AddObject("UserNationalities", userNationality); }
        public void AddToCustomFields(CustomField customField) { AddObject("CustomFields", customField); }
        public void AddToCustomFieldTypes(CustomFieldType customFieldType) { AddObject("CustomFieldTypes", customFieldType); }
        public void AddToEmailTemplateTypes(EmailTemplateType emailTemplateType) { AddObject("EmailTemplateTypes", emailTemplateType); }
        public void AddToDocumentStores(DocumentStore documentStore) { AddObject("DocumentStores", documentStore); }
        public void AddToEmailTemplateDocuments(EmailTemplateDocument emailTemplateDocument) { AddObject("EmailTemplateDocuments", emailTemplateDocument); }
        public void AddToUserDocuments(UserDocument userDocument) { AddObject("UserDocuments", userDocument); }
        public void AddToDocumentTypes(DocumentType documentType) { AddObject("DocumentTypes", documentType); }
        /// <summary>
        /// An entity can belong to only one ObjectContext at a time. Passing an object that another
        /// context still tracks fails until it is detached there.
        /// </summary>
        public void AddToDocuments(Document document) { AddObject("Documents", document); }
        public void AddToEmailTemplateSmtps(EmailTemplateSmtp emailTemplateSmtp) { AddObject("EmailTemplateSmtps", emailTemplateSmtp); }
        public void AddToVisitDocuments(VisitDocument visitDocument) { AddObject("VisitDocuments", visitDocument); }
        public void AddToLocationEmails(LocationEmail locationEmail) { AddObject("LocationEmails", locationEmail); }
        public void AddToLocationPhoneNumbers(LocationPhoneNumber locationPhoneNumber) { AddObject("LocationPhoneNumbers", locationPhoneNumber); }
        public void AddToLocationInfoes(LocationInfo locationInfo) { AddObject("LocationInfoes", locationInfo); }
        public void AddToCompanyDocuments(CompanyDocument companyDocument) { AddObject("CompanyDocuments", companyDocument); }
        public void AddToLocationDocuments(LocationDocument locationDocument) { AddObject("LocationDocuments", locationDocument); }
        public void AddToVisitUserNotes(VisitUserNote visitUserNote) { AddObject("VisitUserNotes", visitUserNote); }
        public void AddToVisitEvents(VisitEvent visitEvent) { AddObject("VisitEvents", visitEvent); }
        public void AddToVisitUserPasses(VisitUserPass visitUserPass) { AddObject("VisitUserPasses", visitUserPass); }
        public void AddToVisitUserDates(VisitUserDate visitUserDate) { AddObject("VisitUserDates", visitUserDate); }
        /// <summary>
        /// If SaveChanges fails, the added Visit stays in the Added state in this context, so a
        /// later SaveChanges on the same context sends the insert again.
        /// </summary>
        public void AddToVisits(Visit visit) { AddObject("Visits", visit); }
        public void AddToVisitUsers(VisitUser visitUser) { AddObject("VisitUsers", visitUser); }
        public void AddToScreens(Screen screen) { AddObject("Screens", screen); }
        public void AddToIssuableItemIssueAudits(IssuableItemIssueAudit issuableItemIssueAudit) { AddObject("IssuableItemIssueAudits", issuableItemIssueAudit); }
        public void AddToConfigurations(Configuration configuration) { AddObject("Configurations", configuration); }
        public void AddToConfigurationTypes(ConfigurationType configurationType) { AddObject("ConfigurationTypes", configurationType); }
        public void AddToAccessLevels(AccessLevel accessLevel) { AddObject("AccessLevels", accessLevel); }
        public void AddToUserGroups(UserGroup userGroup) { AddObject("UserGroups", userGroup); }
        /// <summary>
        /// A null argument makes AddObject throw ArgumentNullException, and nothing is added.
        /// </summary>
        public void AddToUsers(User user) { AddObject("Users", user); }
        public void AddToSyncLogs(SyncLog syncLog) { AddObject("SyncLogs", syncLog); }
        public void AddToSyncLogDatas(SyncLogData syncLogData) { AddObject("SyncLogDatas", syncLogData); }
        public void AddToMachines(Machine machine) { AddObject("Machines", machine); }
        public void AddToLanguages(Language language) { AddObject("Languages", language); }
        public void AddToMachineProfiles(MachineProfile machineProfile) { AddObject("MachineProfiles", machineProfile); }
        public void AddToMachineProfileHosts(MachineProfileHost machineProfileHost) { AddObject("MachineProfileHosts", machineProfileHost); }
        public void AddToMachineProfileScreens(MachineProfileScreen machineProfileScreen) { AddObject("MachineProfileScreens", machineProfileScreen); }
        public void AddToIssuableItemCategories(IssuableItemCategory issuableItemCategory) { AddObject("IssuableItemCategories", issuableItemCategory); }
        /// <summary>
        /// After a successful SaveChanges the added object becomes Unchanged, so saving again does
        /// not insert it a second time.
        /// </summary>
        public void AddToIssuableItems(IssuableItem issuableItem) { AddObject("IssuableItems", issuableItem); }
        public void AddToScreenContents(ScreenContent screenContent) { AddObject("ScreenContents", screenContent); }
        public void AddToPermits(Permit permit) { AddObject("Permits", permit); }
        public void AddToCompanyPermitDocuments(CompanyPermitDocument companyPermitDocument) { AddObject("CompanyPermitDocuments", companyPermitDocument); }
        public void AddToEquipments(Equipment equipment) { AddObject("Equipments", equipment); }
        public void AddToHazards(Hazard hazard) { AddObject("Hazards", hazard); }
        public void AddToJobs(Job job) { AddObject("Jobs", job); }
        public void AddToJobTypes(JobType jobType) { AddObject("JobTypes", jobType); }
        public void AddToPPEs(PPE pPE) { AddObject("PPEs", pPE); }
        public void AddToRisks(Risk risk) { AddObject("Risks", risk); }
        /// <summary>
        /// Nothing here checks the entity's values. A row the database rejects surfaces as an
        /// UpdateException from SaveChanges, not from this call.
        /// </summary>
        public void AddToUserPermits(UserPermit userPermit) { AddObject("UserPermits", userPermit); }
        public void AddToUserPermitDocuments(UserPermitDocument userPermitDocument) { AddObject("UserPermitDocuments", userPermitDocument); }
        public void AddToVisitPermits(VisitPermit visitPermit) { AddObject("VisitPermits", visitPermit); }
        public void AddToVisitPermitDocuments(VisitPermitDocument visitPermitDocument) { AddObject("VisitPermitDocuments", visitPermitDocument); }
        public void AddToVisitPermitNotes(VisitPermitNote visitPermitNote) { AddObject("VisitPermitNotes", visitPermitNote); }
        public void AddToJobNotes(JobNote jobNote) { AddObject("JobNotes", jobNote); }
        public void AddToJobTypeScreens(JobTypeScreen jobTypeScreen) { AddObject("JobTypeScreens", jobTypeScreen); }
        public void AddToPermitScreens(PermitScreen permitScreen) { AddObject("PermitScreens", permitScreen); }
        public void AddToCheckinStages(CheckinStage checkinStage) { AddObject("CheckinStages", checkinStage); }
        public void AddToLocationCheckinStages(LocationCheckinStage locationCheckinStage) { AddObject("LocationCheckinStages", locationCheckinStage); }
        public void AddToPermitAudits(PermitAudit permitAudit) { AddObject("PermitAudits", permitAudit); }
        public void AddToUserPermitAudits(UserPermitAudit userPermitAudit) { AddObject("UserPermitAudits", userPermitAudit); }
        public void AddToUserPermitNotes(UserPermitNote userPermitNote) { AddObject("UserPermitNotes", userPermitNote); }
        public void AddToPermitNotifications(PermitNotification permitNotification) { AddObject("PermitNotifications", permitNotification); }
        public void AddToCompanyPermitAudits(CompanyPermitAudit companyPermitAudit) { AddObject("CompanyPermitAudits", companyPermitAudit); }
        public void AddToCompanyPermitNotes(CompanyPermitNote companyPermitNote) { AddObject("CompanyPermitNotes", companyPermitNote); }
        public void AddToCompanyEmails(CompanyEmail companyEmail) { AddObject("CompanyEmails", companyEmail); }
        public void AddToCompanyNotes(CompanyNote companyNote) { AddObject("CompanyNotes", companyNote); }
        public void AddToCompanyPhoneNumbers(CompanyPhoneNumber companyPhoneNumber) { AddObject("CompanyPhoneNumbers", companyPhoneNumber); }
        public void AddToVisitUserNotificationAudits(VisitUserNotificationAudit visitUserNotificationAudit) { AddObject("VisitUserNotificationAudits", visitUserNotificationAudit); }
        public void AddToVisitJobs(VisitJob visitJob) { AddObject("VisitJobs", visitJob); }
        public void AddToJobDocuments(JobDocument jobDocument) { AddObject("JobDocuments", jobDocument); }
        public void AddToVisitCompanies(VisitCompany visitCompany) { AddObject("VisitCompanies", visitCompany); }
        public void AddToVisitCompanyDates(VisitCompanyDate visitCompanyDate) { AddObject("VisitCompanyDates", visitCompanyDate); }
        public void AddToVisitCompanyUserPermits(VisitCompanyUserPermit visitCompanyUserPermit) { AddObject("VisitCompanyUserPermits", visitCompanyUserPermit); }
        public void AddToIssuableItemIssues(IssuableItemIssue issuableItemIssue) { AddObject("IssuableItemIssues", issuableItemIssue); }
        public void AddToLocationRequiredPermits(LocationRequiredPermit locationRequiredPermit) { AddObject("LocationRequiredPermits", locationRequiredPermit); }
        public void AddToVisitUserTypes(VisitUserType visitUserType) { AddObject("VisitUserTypes", visitUserType); }
        public void AddToCompanyLogoes(CompanyLogo companyLogo) { AddObject("CompanyLogoes", companyLogo); }
        public void AddToPermitVersions(PermitVersion permitVersion) { AddObject("PermitVersions", permitVersion); }
        public void AddToPermitVersionScreens(PermitVersionScreen permitVersionScreen) { AddObject("PermitVersionScreens", permitVersionScreen); }
        public void AddToLDAPHistories(LDAPHistory lDAPHistory) { AddObject("LDAPHistories", lDAPHistory); }
        public void AddToPermitCreationStages(PermitCreationStage permitCreationStage) { AddObject("PermitCreationStages", permitCreationStage); }
        public void AddToUpdateScripts(UpdateScript updateScript) { AddObject("UpdateScripts", updateScript); }
        public void AddToCompanyJobTypes(CompanyJobType companyJobType) { AddObject("CompanyJobTypes", companyJobType); }
        public void AddToVisitCompanyUserPermitAudits(VisitCompanyUserPermitAudit visitCompanyUserPermitAudit) { AddObject("VisitCompanyUserPermitAudits", visitCompanyUserPermitAudit); }
        public void AddToVisitCompanyUserPermitDocuments(VisitCompanyUserPermitDocument visitCompanyUserPermitDocument) { AddObject("VisitCompanyUserPermitDocuments", visitCompanyUserPermitDocument); }
        public void AddToVisitCompanyUserPermitNotes(VisitCompanyUserPermitNote visitCompanyUserPermitNote) { AddObject("VisitCompanyUserPermitNotes", visitCompanyUserPermitNote); }
        public void AddToCompanyPermits(CompanyPermit companyPermit) { AddObject("CompanyPermits", companyPermit); }
        public void AddToUserPermitSignatures(UserPermitSignature userPermitSignature) { AddObject("UserPermitSignatures", userPermitSignature); }
        public void AddToVisitCompanyUserPermitSignatures(VisitCompanyUserPermitSignature visitCompanyUserPermitSignature) { AddObject("VisitCompanyUserPermitSignatures", visitCompanyUserPermitSignature); }
        public void AddToVisitPermitSignatures(VisitPermitSignature visitPermitSignature) { AddObject("VisitPermitSignatures", visitPermitSignature); }
        public void AddToCompanyPermitSignatures(CompanyPermitSignature companyPermitSignature) { AddObject("CompanyPermitSignatures", companyPermitSignature); }
        public void AddToLocationRequiredDocumentTypes(LocationRequiredDocumentType locationRequiredDocumentType) { AddObject("LocationRequiredDocumentTypes", locationRequiredDocumentType); }
        public void AddToEmailTemplateFields(EmailTemplateField emailTemplateField) { AddObject("EmailTemplateFields", emailTemplateField); }
        public void AddToEmailTemplates(EmailTemplate emailTemplate) { AddObject("EmailTemplates", emailTemplate); }
        public void AddToVisitPermitAudits(VisitPermitAudit visitPermitAudit) { AddObject("VisitPermitAudits", visitPermitAudit); }
        public void AddToCompanyNotificationAudits(CompanyNotificationAudit companyNotificationAudit) { AddObject("CompanyNotificationAudits", companyNotificationAudit); }
        public void AddToCompanyPermitNotificationAudits(CompanyPermitNotificationAudit companyPermitNotificationAudit) { AddObject("CompanyPermitNotificationAudits", companyPermitNotificationAudit); }
        public void AddToUserNotificationAudits(UserNotificationAudit userNotificationAudit) { AddObject("UserNotificationAudits", userNotificationAudit); }
        public void AddToUserPermitNotificationAudits(UserPermitNotificationAudit userPermitNotificationAudit) { AddObject("UserPermitNotificationAudits", userPermitNotificationAudit); }
        public void AddToVisitCompanyUserPermitNotificationAudits(VisitCompanyUserPermitNotificationAudit visitCompanyUserPermitNotificationAudit) { AddObject("VisitCompanyUserPermitNotificationAudits", visitCompanyUserPermitNotificationAudit); }
        public void AddToVisitPermitNotificationAudits(VisitPermitNotificationAudit visitPermitNotificationAudit) { AddObject("VisitPermitNotificationAudits", visitPermitNotificationAudit); }
        public void AddToApplicationDetails(ApplicationDetail applicationDetail) { AddObject("ApplicationDetails", applicationDetail); }
        public void AddToDocumentTypeNotifications(DocumentTypeNotification documentTypeNotification) { AddObject("DocumentTypeNotifications", documentTypeNotification); }
        public void AddToDocumentNotificationAudits(DocumentNotificationAudit documentNotificationAudit) { AddObject("DocumentNotificationAudits", documentNotificationAudit); }
        public void AddToPermitConflicts(PermitConflict permitConflict) { AddObject("PermitConflicts", permitConflict); }
        /// <summary>
        /// Calling DeleteObject on an entity that is still Added, before SaveChanges, simply
        /// detaches it, so neither an insert nor a delete is sent.
        /// </summary>
        public void AddToBadges(Badge badge) { AddObject("Badges", badge); }
        public void AddToBadgeLayouts(BadgeLayout badgeLayout) { AddObject("BadgeLayouts", badgeLayout); }
        public void AddToBadgeTypes(BadgeType badgeType) { AddObject("BadgeTypes", badgeType); }
        public void AddToSingleSignOnMappings(SingleSignOnMapping singleSignOnMapping) { AddObject("SingleSignOnMappings", singleSignOnMapping); }
        public void AddToSingleSignOnUsers(SingleSignOnUser singleSignOnUser) { AddObject("SingleSignOnUsers", singleSignOnUser); }
        public void AddToSingleSignOns(SingleSignOn singleSignOn) { AddObject("SingleSignOns", singleSignOn); }
        public void AddToCompanyHosts(CompanyHost companyHost) { AddObject("CompanyHosts", companyHost); }
        public void AddToUserHosts(UserHost userHost) { AddObject("UserHosts", userHost); }
        public void AddToDeviceMediaMappings(DeviceMediaMapping deviceMediaMapping) { AddObject("DeviceMediaMappings", deviceMediaMapping); }
        public void AddToDeviceMediaTypes(DeviceMediaType deviceMediaType) { AddObject("DeviceMediaTypes", deviceMediaType); }
    
        /// <summary>
        /// Runs the parameterless function import of this name in the default container straight
        /// away, with no deferred query.
        /// </summary>
        public int GetLocationRootTree()
        {
            // The int is the affected-row count that ExecuteFunction reports for an import with no
            // mapped result type.
            return ExecuteFunction("GetLocationRootTree");
        }
    }
}
