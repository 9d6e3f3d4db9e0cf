using System;

namespace Fox.ORM {
    /// <summary>
    /// There are no comments for JobNote in the schema.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="JobNote")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class JobNote : global::System.Data.Objects.DataClasses.EntityObject {
        /// <summary>
        /// Create a new JobNote object.
        /// </summary>
        /// <param name="jobNoteId">Initial value of the JobNoteId property.</param>
        /// <param name="jobId">Initial value of the JobId property.</param>
        public static JobNote CreateJobNote(global::System.Guid jobNoteId, global::System.Guid jobId) {
            JobNote jobNote = new JobNote();
            jobNote.JobNoteId = jobNoteId;
            jobNote.JobId = jobId;
            return jobNote;
        }
        /// <summary>
        /// There are no comments for Property JobNoteId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid JobNoteId {
            get {
                return _JobNoteId;
            }
            set {
                if ((_JobNoteId != value)) {
                    OnJobNoteIdChanging(value);
                    ReportPropertyChanging("JobNoteId");
                    _JobNoteId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "JobNoteId");
                    ReportPropertyChanged("JobNoteId");
                    OnJobNoteIdChanged();
                }
            }
        }
        private global::System.Guid _JobNoteId;
        partial void OnJobNoteIdChanging(global::System.Guid value);
        partial void OnJobNoteIdChanged();
        /// <summary>
        /// There are no comments for Property JobId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid JobId {
            get {
                return _JobId;
            }
            set {
                OnJobIdChanging(value);
                ReportPropertyChanging("JobId");
                _JobId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "JobId");
                ReportPropertyChanged("JobId");
                OnJobIdChanged();
            }
        }
        private global::System.Guid _JobId;
        partial void OnJobIdChanging(global::System.Guid value);
        partial void OnJobIdChanged();
        /// <summary>
        /// There are no comments for Property Details in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Details {
            get {
                return _Details;
            }
            set {
                OnDetailsChanging(value);
                ReportPropertyChanging("Details");
                _Details = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Details");
                ReportPropertyChanged("Details");
                OnDetailsChanged();
            }
        }
        private global::System.String _Details;
        partial void OnDetailsChanging(global::System.String value);
        partial void OnDetailsChanged();
        /// <summary>
        /// There are no comments for Property CreationDate in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> CreationDate {
            get {
                return _CreationDate;
            }
            set {
                OnCreationDateChanging(value);
                ReportPropertyChanging("CreationDate");
                _CreationDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "CreationDate");
                ReportPropertyChanged("CreationDate");
                OnCreationDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _CreationDate;
        partial void OnCreationDateChanging(Nullable<global::System.DateTime> value);
        partial void OnCreationDateChanged();
        /// <summary>
        /// There are no comments for Property PerformerUserId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> PerformerUserId {
            get {
                return _PerformerUserId;
            }
            set {
                OnPerformerUserIdChanging(value);
                ReportPropertyChanging("PerformerUserId");
                _PerformerUserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "PerformerUserId");
                ReportPropertyChanged("PerformerUserId");
                OnPerformerUserIdChanged();
            }
        }
        private Nullable<global::System.Guid> _PerformerUserId;
        partial void OnPerformerUserIdChanging(Nullable<global::System.Guid> value);
        partial void OnPerformerUserIdChanged();

        /// <summary>
        /// There are no comments for Job in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_JobNote_Job", "Job")]
        public Job Job {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Job>("FoxModel.FK_JobNote_Job", "Job").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Job>("FoxModel.FK_JobNote_Job", "Job").Value = value;
            }
        }
        /// <summary>
        /// Deprecated Method for adding a new Related object to the Job in the schema.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Job> JobReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Job>("FoxModel.FK_JobNote_Job", "Job");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<Job>("FoxModel.FK_JobNote_Job", "Job", value);
                }
            }
        }
    }
    /// <summary>
    /// There are no comments for JobTypeScreen in the schema.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="JobTypeScreen")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class JobTypeScreen : global::System.Data.Objects.DataClasses.EntityObject {
        /// <summary>
        /// Create a new JobTypeScreen object.
        /// </summary>
        /// <param name="jobTypeId">Initial value of the JobTypeId property.</param>
        /// <param name="screenId">Initial value of the ScreenId property.</param>
        public static JobTypeScreen CreateJobTypeScreen(global::System.Guid jobTypeId, global::System.Guid screenId) {
            JobTypeScreen jobTypeScreen = new JobTypeScreen();
            jobTypeScreen.JobTypeId = jobTypeId;
            jobTypeScreen.ScreenId = screenId;
            return jobTypeScreen;
        }
        /// <summary>
        /// There are no comments for Property JobTypeId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid JobTypeId {
            get {
                return _JobTypeId;
            }
            set {
                if ((_JobTypeId != value)) {
                    OnJobTypeIdChanging(value);
                    ReportPropertyChanging("JobTypeId");
                    _JobTypeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "JobTypeId");
                    ReportPropertyChanged("JobTypeId");
                    OnJobTypeIdChanged();
                }
            }
        }
        private global::System.Guid _JobTypeId;
        partial void OnJobTypeIdChanging(global::System.Guid value);
        partial void OnJobTypeIdChanged();
        /// <summary>
        /// There are no comments for Property ScreenId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid ScreenId {
            get {
                return _ScreenId;
            }
            set {
                if ((_ScreenId != value)) {
                    OnScreenIdChanging(value);
                    ReportPropertyChanging("ScreenId");
                    _ScreenId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "ScreenId");
                    ReportPropertyChanged("ScreenId");
                    OnScreenIdChanged();
                }
            }
        }
        private global::System.Guid _ScreenId;
        partial void OnScreenIdChanging(global::System.Guid value);
        partial void OnScreenIdChanged();
        /// <summary>
        /// There are no comments for Property ScreenOrder in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> ScreenOrder {
            get {
                return _ScreenOrder;
            }
            set {
                OnScreenOrderChanging(value);
                ReportPropertyChanging("ScreenOrder");
                _ScreenOrder = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "ScreenOrder");
                ReportPropertyChanged("ScreenOrder");
                OnScreenOrderChanged();
            }
        }
        private Nullable<global::System.Int32> _ScreenOrder;
        partial void OnScreenOrderChanging(Nullable<global::System.Int32> value);
        partial void OnScreenOrderChanged();

        /// <summary>
        /// There are no comments for JobType in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_JobTypeScreen_JobType", "JobType")]
        public JobType JobType {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<JobType>("FoxModel.FK_JobTypeScreen_JobType", "JobType").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<JobType>("FoxModel.FK_JobTypeScreen_JobType", "JobType").Value = value;
            }
        }
        /// <summary>
        /// Deprecated Method for adding a new Related object to the JobType in the schema.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<JobType> JobTypeReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<JobType>("FoxModel.FK_JobTypeScreen_JobType", "JobType");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<JobType>("FoxModel.FK_JobTypeScreen_JobType", "JobType", value);
                }
            }
        }
        /// <summary>
        /// There are no comments for Screen in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_JobTypeScreen_Screen", "Screen")]
        public Screen Screen {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Screen>("FoxModel.FK_JobTypeScreen_Screen", "Screen").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Screen>("FoxModel.FK_JobTypeScreen_Screen", "Screen").Value = value;
            }
        }
        /// <summary>
        /// Deprecated Method for adding a new Related object to the Screen in the schema.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Screen> ScreenReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Screen>("FoxModel.FK_JobTypeScreen_Screen", "Screen");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<Screen>("FoxModel.FK_JobTypeScreen_Screen", "Screen", value);
                }
            }
        }
    }
    /// <summary>
    /// There are no comments for LDAPHistory in the schema.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="LDAPHistory")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class LDAPHistory : global::System.Data.Objects.DataClasses.EntityObject {
        /// <summary>
        /// Create a new LDAPHistory object.
        /// </summary>
        /// <param name="lDAPHistoryID">Initial value of the LDAPHistoryID property.</param>
        /// <param name="userID">Initial value of the UserID property.</param>
        /// <param name="dateCreated">Initial value of the DateCreated property.</param>
        /// <param name="lastUpdated">Initial value of the LastUpdated property.</param>
        public static LDAPHistory CreateLDAPHistory(global::System.Guid lDAPHistoryID, global::System.Guid userID, global::System.DateTime dateCreated, global::System.DateTime lastUpdated) {
            LDAPHistory lDAPHistory = new LDAPHistory();
            lDAPHistory.LDAPHistoryID = lDAPHistoryID;
            lDAPHistory.UserID = userID;
            lDAPHistory.DateCreated = dateCreated;
            lDAPHistory.LastUpdated = lastUpdated;
            return lDAPHistory;
        }
        /// <summary>
        /// There are no comments for Property LDAPHistoryID in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid LDAPHistoryID {
            get {
                return _LDAPHistoryID;
            }
            set {
                if ((_LDAPHistoryID != value)) {
                    OnLDAPHistoryIDChanging(value);
                    ReportPropertyChanging("LDAPHistoryID");
                    _LDAPHistoryID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "LDAPHistoryID");
                    ReportPropertyChanged("LDAPHistoryID");
                    OnLDAPHistoryIDChanged();
                }
            }
        }
        private global::System.Guid _LDAPHistoryID;
        partial void OnLDAPHistoryIDChanging(global::System.Guid value);
        partial void OnLDAPHistoryIDChanged();
        /// <summary>
        /// There are no comments for Property UserID in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid UserID {
            get {
                return _UserID;
            }
            set {
                OnUserIDChanging(value);
                ReportPropertyChanging("UserID");
                _UserID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserID");
                ReportPropertyChanged("UserID");
                OnUserIDChanged();
            }
        }
        private global::System.Guid _UserID;
        partial void OnUserIDChanging(global::System.Guid value);
        partial void OnUserIDChanged();
        /// <summary>
        /// There are no comments for Property LDAPDN in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String LDAPDN {
            get {
                return _LDAPDN;
            }
            set {
                OnLDAPDNChanging(value);
                ReportPropertyChanging("LDAPDN");
                _LDAPDN = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "LDAPDN");
                ReportPropertyChanged("LDAPDN");
                OnLDAPDNChanged();
            }
        }
        private global::System.String _LDAPDN;
        partial void OnLDAPDNChanging(global::System.String value);
        partial void OnLDAPDNChanged();
        /// <summary>
        /// There are no comments for Property CommonName in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String CommonName {
            get {
                return _CommonName;
            }
            set {
                OnCommonNameChanging(value);
                ReportPropertyChanging("CommonName");
                _CommonName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "CommonName");
                ReportPropertyChanged("CommonName");
                OnCommonNameChanged();
            }
        }
        private global::System.String _CommonName;
        partial void OnCommonNameChanging(global::System.String value);
        partial void OnCommonNameChanged();
        /// <summary>
        /// There are no comments for Property LastAction in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> LastAction {
            get {
                return _LastAction;
            }
            set {
                OnLastActionChanging(value);
                ReportPropertyChanging("LastAction");
                _LastAction = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "LastAction");
                ReportPropertyChanged("LastAction");
                OnLastActionChanged();
            }
        }
        private Nullable<global::System.Int32> _LastAction;
        partial void OnLastActionChanging(Nullable<global::System.Int32> value);
        partial void OnLastActionChanged();
        /// <summary>
        /// There are no comments for Property DateCreated in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime DateCreated {
            get {
                return _DateCreated;
            }
            set {
                OnDateCreatedChanging(value);
                ReportPropertyChanging("DateCreated");
                _DateCreated = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "DateCreated");
                ReportPropertyChanged("DateCreated");
                OnDateCreatedChanged();
            }
        }
        private global::System.DateTime _DateCreated;
        partial void OnDateCreatedChanging(global::System.DateTime value);
        partial void OnDateCreatedChanged();
        /// <summary>
        /// There are no comments for Property LastUpdated in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime LastUpdated {
            get {
                return _LastUpdated;
            }
            set {
                OnLastUpdatedChanging(value);
                ReportPropertyChanging("LastUpdated");
                _LastUpdated = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "LastUpdated");
                ReportPropertyChanged("LastUpdated");
                OnLastUpdatedChanged();
            }
        }
        private global::System.DateTime _LastUpdated;
        partial void OnLastUpdatedChanging(global::System.DateTime value);
        partial void OnLastUpdatedChanged();
        /// <summary>
        /// There are no comments for Property Notes in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Notes {
            get {
                return _Notes;
            }
            set {
                OnNotesChanging(value);
                ReportPropertyChanging("Notes");
                _Notes = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Notes");
                ReportPropertyChanged("Notes");
                OnNotesChanged();
            }
        }
        private global::System.String _Notes;
        partial void OnNotesChanging(global::System.String value);
        partial void OnNotesChanged();
    }
    /// <summary>
    /// There are no comments for LocationCheckinStage in the schema.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="LocationCheckinStage")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class LocationCheckinStage : global::System.Data.Objects.DataClasses.EntityObject {
        /// <summary>
        /// Create a new LocationCheckinStage object.
        /// </summary>
        /// <param name="locationCheckinStageId">Initial value of the LocationCheckinStageId property.</param>
        /// <param name="locationId">Initial value of the LocationId property.</param>
        /// <param name="onCheckin">Initial value of the OnCheckin property.</param>
        /// <param name="currentCheckinStageId">Initial value of the CurrentCheckinStageId property.</param>
        /// <param name="nextCheckinStageId">Initial value of the NextCheckinStageId property.</param>
        /// <param name="offSite">Initial value of the OffSite property.</param>
        public static LocationCheckinStage CreateLocationCheckinStage(global::System.Guid locationCheckinStageId, int locationId, bool onCheckin, int currentCheckinStageId, int nextCheckinStageId, bool offSite) {
            LocationCheckinStage locationCheckinStage = new LocationCheckinStage();
            locationCheckinStage.LocationCheckinStageId = locationCheckinStageId;
            locationCheckinStage.LocationId = locationId;
            locationCheckinStage.OnCheckin = onCheckin;
            locationCheckinStage.CurrentCheckinStageId = currentCheckinStageId;
            locationCheckinStage.NextCheckinStageId = nextCheckinStageId;
            locationCheckinStage.OffSite = offSite;
            return locationCheckinStage;
        }
        /// <summary>
        /// There are no comments for Property LocationCheckinStageId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid LocationCheckinStageId {
            get {
                return _LocationCheckinStageId;
            }
            set {
                if ((_LocationCheckinStageId != value)) {
                    OnLocationCheckinStageIdChanging(value);
                    ReportPropertyChanging("LocationCheckinStageId");
                    _LocationCheckinStageId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "LocationCheckinStageId");
                    ReportPropertyChanged("LocationCheckinStageId");
                    OnLocationCheckinStageIdChanged();
                }
            }
        }
        private global::System.Guid _LocationCheckinStageId;
        partial void OnLocationCheckinStageIdChanging(global::System.Guid value);
        partial void OnLocationCheckinStageIdChanged();
        /// <summary>
        /// There are no comments for Property LocationId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int LocationId {
            get {
                return _LocationId;
            }
            set {
                OnLocationIdChanging(value);
                ReportPropertyChanging("LocationId");
                _LocationId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "LocationId");
                ReportPropertyChanged("LocationId");
                OnLocationIdChanged();
            }
        }
        private int _LocationId;
        partial void OnLocationIdChanging(int value);
        partial void OnLocationIdChanged();
        /// <summary>
        /// There are no comments for Property OnCheckin in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool OnCheckin {
            get {
                return _OnCheckin;
            }
            set {
                OnOnCheckinChanging(value);
                ReportPropertyChanging("OnCheckin");
                _OnCheckin = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "OnCheckin");
                ReportPropertyChanged("OnCheckin");
                OnOnCheckinChanged();
            }
        }
        private bool _OnCheckin;
        partial void OnOnCheckinChanging(bool value);
        partial void OnOnCheckinChanged();
        /// <summary>
        /// There are no comments for Property CurrentCheckinStageId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CurrentCheckinStageId {
            get {
                return _CurrentCheckinStageId;
            }
            set {
                OnCurrentCheckinStageIdChanging(value);
                ReportPropertyChanging("CurrentCheckinStageId");
                _CurrentCheckinStageId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "CurrentCheckinStageId");
                ReportPropertyChanged("CurrentCheckinStageId");
                OnCurrentCheckinStageIdChanged();
            }
        }
        private int _CurrentCheckinStageId;
        partial void OnCurrentCheckinStageIdChanging(int value);
        partial void OnCurrentCheckinStageIdChanged();
        /// <summary>
        /// There are no comments for Property NextCheckinStageId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NextCheckinStageId {
            get {
                return _NextCheckinStageId;
            }
            set {
                OnNextCheckinStageIdChanging(value);
                ReportPropertyChanging("NextCheckinStageId");
                _NextCheckinStageId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "NextCheckinStageId");
                ReportPropertyChanged("NextCheckinStageId");
                OnNextCheckinStageIdChanged();
            }
        }
        private int _NextCheckinStageId;
        partial void OnNextCheckinStageIdChanging(int value);
        partial void OnNextCheckinStageIdChanged();
        /// <summary>
        /// There are no comments for Property VisitUserTypeId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> VisitUserTypeId {
            get {
                return _VisitUserTypeId;
            }
            set {
                OnVisitUserTypeIdChanging(value);
                ReportPropertyChanging("VisitUserTypeId");
                _VisitUserTypeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitUserTypeId");
                ReportPropertyChanged("VisitUserTypeId");
                OnVisitUserTypeIdChanged();
            }
        }
        private Nullable<global::System.Guid> _VisitUserTypeId;
        partial void OnVisitUserTypeIdChanging(Nullable<global::System.Guid> value);
        partial void OnVisitUserTypeIdChanged();
        /// <summary>
        /// There are no comments for Property OffSite in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool OffSite {
            get {
                return _OffSite;
            }
            set {
                OnOffSiteChanging(value);
                ReportPropertyChanging("OffSite");
                _OffSite = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "OffSite");
                ReportPropertyChanged("OffSite");
                OnOffSiteChanged();
            }
        }
        private bool _OffSite;
        partial void OnOffSiteChanging(bool value);
        partial void OnOffSiteChanged();

        /// <summary>
        /// There are no comments for CheckinStage in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationCheckinStageCurrent_CheckinStage", "CheckinStage")]
        public CheckinStage CheckinStageCurrent {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<CheckinStage>("FoxModel.FK_LocationCheckinStageCurrent_CheckinStage", "CheckinStage").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<CheckinStage>("FoxModel.FK_LocationCheckinStageCurrent_CheckinStage", "CheckinStage").Value = value;
            }
        }
        /// <summary>
        /// Deprecated Method for adding a new Related object to the CheckinStage in the schema.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<CheckinStage> CheckinStageCurrentReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<CheckinStage>("FoxModel.FK_LocationCheckinStageCurrent_CheckinStage", "CheckinStage");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<CheckinStage>("FoxModel.FK_LocationCheckinStageCurrent_CheckinStage", "CheckinStage", value);
                }
            }
        }
        /// <summary>
        /// There are no comments for CheckinStage in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationCheckinStageNext_CheckinStage", "CheckinStage")]
        public CheckinStage CheckinStageNext {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<CheckinStage>("FoxModel.FK_LocationCheckinStageNext_CheckinStage", "CheckinStage").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<CheckinStage>("FoxModel.FK_LocationCheckinStageNext_CheckinStage", "CheckinStage").Value = value;
            }
        }
        /// <summary>
        /// Deprecated Method for adding a new Related object to the CheckinStage in the schema.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<CheckinStage> CheckinStageNextReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<CheckinStage>("FoxModel.FK_LocationCheckinStageNext_CheckinStage", "CheckinStage");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<CheckinStage>("FoxModel.FK_LocationCheckinStageNext_CheckinStage", "CheckinStage", value);
                }
            }
        }
        /// <summary>
        /// There are no comments for Location in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationCheckinStage_Location", "Location")]
        public Location Location {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_LocationCheckinStage_Location", "Location").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_LocationCheckinStage_Location", "Location").Value = value;
            }
        }
        /// <summary>
        /// Deprecated Method for adding a new Related object to the Location in the schema.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Location> LocationReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_LocationCheckinStage_Location", "Location");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<Location>("FoxModel.FK_LocationCheckinStage_Location", "Location", value);
                }
            }
        }
        /// <summary>
        /// There are no comments for VisitUserType in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationCheckinStage_VisitUserType", "VisitUserType")]
        public VisitUserType VisitUserType {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<VisitUserType>("FoxModel.FK_LocationCheckinStage_VisitUserType", "VisitUserType").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<VisitUserType>("FoxModel.FK_LocationCheckinStage_VisitUserType", "VisitUserType").Value = value;
            }
        }
        /// <summary>
        /// Deprecated Method for adding a new Related object to the VisitUserType in the schema.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<VisitUserType> VisitUserTypeReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<VisitUserType>("FoxModel.FK_LocationCheckinStage_VisitUserType", "VisitUserType");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<VisitUserType>("FoxModel.FK_LocationCheckinStage_VisitUserType", "VisitUserType", value);
                }
            }
        }
    }
    /// <summary>
    /// There are no comments for LocationDocument in the schema.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="LocationDocument")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class LocationDocument : global::System.Data.Objects.DataClasses.EntityObject {
        /// <summary>
        /// Create a new LocationDocument object.
        /// </summary>
        /// <param name="locationDocumentId">Initial value of the LocationDocumentId property.</param>
        /// <param name="locationId">Initial value of the LocationId property.</param>
        /// <param name="documentId">Initial value of the DocumentId property.</param>
        public static LocationDocument CreateLocationDocument(global::System.Guid locationDocumentId, int locationId, global::System.Guid documentId) {
            LocationDocument locationDocument = new LocationDocument();
            locationDocument.LocationDocumentId = locationDocumentId;
            locationDocument.LocationId = locationId;
            locationDocument.DocumentId = documentId;
            return locationDocument;
        }
        /// <summary>
        /// There are no comments for Property LocationDocumentId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid LocationDocumentId {
            get {
                return _LocationDocumentId;
            }
            set {
                if ((_LocationDocumentId != value)) {
                    OnLocationDocumentIdChanging(value);
                    ReportPropertyChanging("LocationDocumentId");
                    _LocationDocumentId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "LocationDocumentId");
                    ReportPropertyChanged("LocationDocumentId");
                    OnLocationDocumentIdChanged();
                }
            }
        }
        private global::System.Guid _LocationDocumentId;
        partial void OnLocationDocumentIdChanging(global::System.Guid value);
        partial void OnLocationDocumentIdChanged();
        /// <summary>
        /// There are no comments for Property LocationId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int LocationId {
            get {
                return _LocationId;
            }
            set {
                OnLocationIdChanging(value);
                ReportPropertyChanging("LocationId");
                _LocationId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "LocationId");
                ReportPropertyChanged("LocationId");
                OnLocationIdChanged();
            }
        }
        private int _LocationId;
        partial void OnLocationIdChanging(int value);
        partial void OnLocationIdChanged();
        /// <summary>
        /// There are no comments for Property DocumentId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid DocumentId {
            get {
                return _DocumentId;
            }
            set {
                OnDocumentIdChanging(value);
                ReportPropertyChanging("DocumentId");
                _DocumentId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "DocumentId");
                ReportPropertyChanged("DocumentId");
                OnDocumentIdChanged();
            }
        }
        private global::System.Guid _DocumentId;
        partial void OnDocumentIdChanging(global::System.Guid value);
        partial void OnDocumentIdChanged();

        /// <summary>
        /// There are no comments for Document in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationDocument_Document", "Document")]
        public Document Document {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_LocationDocument_Document", "Document").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_LocationDocument_Document", "Document").Value = value;
            }
        }
        /// <summary>
        /// Deprecated Method for adding a new Related object to the Document in the schema.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Document> DocumentReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_LocationDocument_Document", "Document");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<Document>("FoxModel.FK_LocationDocument_Document", "Document", value);
                }
            }
        }
        /// <summary>
        /// There are no comments for Location in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationDocument_Location", "Location")]
        public Location Location {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_LocationDocument_Location", "Location").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_LocationDocument_Location", "Location").Value = value;
            }
        }
        /// <summary>
        /// Deprecated Method for adding a new Related object to the Location in the schema.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Location> LocationReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_LocationDocument_Location", "Location");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<Location>("FoxModel.FK_LocationDocument_Location", "Location", value);
                }
            }
        }
    }
}
