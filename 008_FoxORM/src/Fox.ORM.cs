/*
 * Defines the Job entity of the FoxModel model for an Entity Framework object context. Its scalar
 * values live in private fields, and it reaches related entities through the relationship manager
 * it inherits from EntityObject. Each scalar setter brackets its assignment with
 * ReportPropertyChanging and ReportPropertyChanged so the change tracker can record the old value
 * and mark the property modified. Navigation properties look up their reference or collection by
 * relationship name and role on every access, so the relationship manager, not a Job field, holds
 * related objects. CreateJob fills the required scalars, and ParseTemplate substitutes this job's
 * values into a text template.
 */
namespace Fox.ORM {
    using FenraFen;
    using System.Data.EntityClient;
    using System.Data.Objects.DataClasses;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System;

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="Job")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Job : EntityObject {

        /// <summary>
        /// Entity key field. Its setter is the only one here that skips the change report when the
        /// new value equals the current one.
        /// </summary>
        private global::System.Guid _JobId;
        private int _LocationId;
        /// <summary>
        /// Nullable scalar kept beside the JobType navigation property, which is read separately
        /// through the FK_Job_JobType relationship rather than from this field.
        /// </summary>
        private global::System.Nullable<global::System.Guid> _JobTypeId;
        /// <summary>
        /// Declared non-nullable in the model, so the Description setter rejects null.
        /// </summary>
        private string _Description;
        private int _NumberInTeam;
        private string _Info;
        private string _JobFK;
        private int _Status;
        /// <summary>
        /// Nullable scalar kept beside the Visit navigation property, which is read through the
        /// FK_Job_Visit relationship rather than from this field.
        /// </summary>
        private global::System.Nullable<global::System.Guid> _VisitId;

        public string ParseTemplate(string Template) {
            // Each fixed +Job.Name+ token is replaced in turn with the result of Return, which
            // gets a selector and a fallback string. With NumberInTeam 3, "Team of
            // +Job.NumberInTeam+" becomes "Team of 3". A null Template throws on the first
            // Replace. If Return yields null, String.Replace removes the token. Replacements run
            // one after another, so a substituted value that contains a later token is expanded
            // too: a Description holding "+Job.NumberInTeam+" ends up as the team number.
            Template = Template.Replace("+Job.JobId+", this.Return<Job, string>(j => j.JobId.ToString(), "No Job Id"));
            Template = Template.Replace("+Job.Description+", this.Return<Job, string>(j => j.Description, "No Description"));
            // Reads through the JobType navigation property, not JobTypeId, so the result depends
            // on the JobType the relationship manager holds for this job.
            Template = Template.Replace("+Job.TypeDescription+", this.Return<Job, string>(j => j.JobType.Description, "No Service"));
            Template = Template.Replace("+Job.NumberInTeam+", this.Return<Job, string>(j => j.NumberInTeam.ToString(), "Unknown"));
            return Template;
        }

        /// <summary>
        /// Create a new Job object.
        /// </summary>
        public static Job CreateJob(global::System.Guid jobId, int locationId, string description, int numberInTeam, int status) {
            // Only the non-nullable scalars are set. JobTypeId, Info, JobFK, VisitId and all
            // relationships keep their defaults until assigned.
            Job job = new Job();
            job.JobId = jobId;
            job.LocationId = locationId;
            // Goes through the Description setter, so a null description throws from SetValidValue
            // and CreateJob returns nothing.
            job.Description = description;
            job.NumberInTeam = numberInTeam;
            job.Status = status;
            return job;
        }

        /// <summary>
        /// There are no comments for Property JobId in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid JobId {
            get {
                return this._JobId;
            }
            set {
                // Assigning the current key again does nothing and raises no notification.
                if ((this._JobId != value)) {
                    // Changing must be reported before the field is written so the state manager
                    // can capture the original value. Changed afterwards marks the property as
                    // modified.
                    this.ReportPropertyChanging("JobId");
                    // For a Guid, SetValidValue returns the value as given; the name argument only
                    // labels the property.
                    this._JobId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "JobId");
                    this.ReportPropertyChanged("JobId");
                }
            }
        }
        
        /// <summary>
        /// There are no comments for Property LocationId in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int LocationId {
            get {
                return this._LocationId;
            }
            set {
                // Unlike JobId, there is no equality check: every assignment raises both
                // notifications, even when the number is unchanged.
                this.ReportPropertyChanging("LocationId");
                this._LocationId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "LocationId");
                this.ReportPropertyChanged("LocationId");
            }
        }
        
        /// <summary>
        /// There are no comments for Property JobTypeId in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> JobTypeId {
            get {
                return this._JobTypeId;
            }
            set {
                this.ReportPropertyChanging("JobTypeId");
                // Null is accepted here, matching the IsNullable=true mapping.
                this._JobTypeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "JobTypeId");
                this.ReportPropertyChanged("JobTypeId");
            }
        }
        
        /// <summary>
        /// There are no comments for Property Description in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Description {
            get {
                return this._Description;
            }
            set {
                this.ReportPropertyChanging("Description");
                // The false argument marks the string as required. A null value throws here, after
                // ReportPropertyChanging has run but before the field is written or
                // ReportPropertyChanged is called.
                this._Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "Description");
                this.ReportPropertyChanged("Description");
            }
        }
        
        /// <summary>
        /// There are no comments for Property NumberInTeam in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int NumberInTeam {
            get {
                return this._NumberInTeam;
            }
            set {
                this.ReportPropertyChanging("NumberInTeam");
                this._NumberInTeam = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "NumberInTeam");
                this.ReportPropertyChanged("NumberInTeam");
            }
        }
        
        /// <summary>
        /// There are no comments for Property Info in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Info {
            get {
                return this._Info;
            }
            set {
                this.ReportPropertyChanging("Info");
                // The true argument lets Info be null, unlike Description.
                this._Info = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Info");
                this.ReportPropertyChanged("Info");
            }
        }
        
        /// <summary>
        /// There are no comments for Property JobFK in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string JobFK {
            get {
                return this._JobFK;
            }
            set {
                this.ReportPropertyChanging("JobFK");
                // The true argument lets JobFK be null.
                this._JobFK = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "JobFK");
                this.ReportPropertyChanged("JobFK");
            }
        }
        
        /// <summary>
        /// There are no comments for Property Status in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Status {
            get {
                return this._Status;
            }
            set {
                this.ReportPropertyChanging("Status");
                // Any int is accepted; the setter applies no range check.
                this._Status = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "Status");
                this.ReportPropertyChanged("Status");
            }
        }
        
        /// <summary>
        /// There are no comments for Property VisitId in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> VisitId {
            get {
                return this._VisitId;
            }
            set {
                this.ReportPropertyChanging("VisitId");
                // Null is accepted. This scalar is separate from the Visit navigation property
                // read below.
                this._VisitId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitId");
                this.ReportPropertyChanged("VisitId");
            }
        }
        
        /// <summary>
        /// There are no comments for JobType in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Job_JobType", "JobType")]
        public JobType JobType {
            get {
                // Each read asks the relationship manager for the FK_Job_JobType reference in the
                // JobType role and returns its Value.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<JobType>("FoxModel.FK_Job_JobType", "JobType").Value;
            }
            // Assigning null clears the relationship through the reference's Value. The
            // JobTypeReference setter, by contrast, ignores null.
            set {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<JobType>("FoxModel.FK_Job_JobType", "JobType").Value = value;
            }
        }
        
        /// <summary>
        /// There are no comments for JobType in the schema.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<JobType> JobTypeReference {
            get {
                // Returns the EntityReference itself, so callers can reach members such as Load
                // and EntityKey that the JobType property hides.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<JobType>("FoxModel.FK_Job_JobType", "JobType");
            }
            set {
                // A null value leaves the current reference untouched. A non-null one is handed to
                // InitializeRelatedReference rather than assigned to Value.
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<JobType>("FoxModel.FK_Job_JobType", "JobType", value);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for Location in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Job_Location", "Location")]
        public Location Location {
            get {
                // Uses the FK_Job_Location relationship, which is distinct from the JobLocation
                // relationship behind Locations. Setting one does not change the other.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_Job_Location", "Location").Value;
            }
            set {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_Job_Location", "Location").Value = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Location in the schema.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Location> LocationReference {
            get {
                // Returns the reference object for FK_Job_Location, so callers can use its own
                // members rather than only its Value.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_Job_Location", "Location");
            }
            set {
                // A null value is ignored, as in the other reference setters in this class.
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<Location>("FoxModel.FK_Job_Location", "Location", value);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for Equipment in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "JobEquipment", "Equipment")]
        public EntityCollection<Equipment> Equipments {
            get {
                // Returns the collection the relationship manager holds for JobEquipment. Adding
                // or removing items on it changes the relationship, so callers need not assign a
                // new collection.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<Equipment>("FoxModel.JobEquipment", "Equipment");
            }
            set {
                // A null value is ignored, as in every collection setter in this class. A non-null
                // one goes to InitializeRelatedCollection instead of replacing items.
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<Equipment>("FoxModel.JobEquipment", "Equipment", value);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for Hazard in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "JobHazard", "Hazard")]
        public EntityCollection<Hazard> Hazards {
            get {
                // The collection for the JobHazard relationship, obtained the same way as
                // Equipments.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<Hazard>("FoxModel.JobHazard", "Hazard");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<Hazard>("FoxModel.JobHazard", "Hazard", value);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for Permit in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "JobPermit", "Permit")]
        public EntityCollection<Permit> Permits {
            get {
                // The collection for the JobPermit relationship, obtained the same way as
                // Equipments.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<Permit>("FoxModel.JobPermit", "Permit");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<Permit>("FoxModel.JobPermit", "Permit", value);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for PPE in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "JobPPE", "PPE")]
        public EntityCollection<PPE> PPEs {
            get {
                // The collection for the JobPPE relationship, obtained the same way as Equipments.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<PPE>("FoxModel.JobPPE", "PPE");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<PPE>("FoxModel.JobPPE", "PPE", value);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for Risk in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "JobRisk", "Risk")]
        public EntityCollection<Risk> Risks {
            get {
                // The collection for the JobRisk relationship, obtained the same way as
                // Equipments.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<Risk>("FoxModel.JobRisk", "Risk");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<Risk>("FoxModel.JobRisk", "Risk", value);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for JobNote in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_JobNote_Job", "JobNote")]
        public EntityCollection<JobNote> JobNotes {
            get {
                // The JobNote entities joined to this job through FK_JobNote_Job. Adding a note
                // here links that note to this Job.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<JobNote>("FoxModel.FK_JobNote_Job", "JobNote");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<JobNote>("FoxModel.FK_JobNote_Job", "JobNote", value);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for Visit in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Job_Visit", "Visit")]
        public Visit Visit {
            get {
                // Reads the FK_Job_Visit reference. Its Value is independent of the VisitId field,
                // which this getter never consults.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Visit>("FoxModel.FK_Job_Visit", "Visit").Value;
            }
            // Assigning null clears the link, whereas the VisitReference setter ignores null.
            set {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Visit>("FoxModel.FK_Job_Visit", "Visit").Value = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Visit in the schema.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Visit> VisitReference {
            get {
                // Returns the FK_Job_Visit reference object for callers that need its own members.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Visit>("FoxModel.FK_Job_Visit", "Visit");
            }
            set {
                // Null is ignored, and a non-null reference goes to InitializeRelatedReference.
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<Visit>("FoxModel.FK_Job_Visit", "Visit", value);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for Location in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "JobLocation", "Location")]
        public EntityCollection<Location> Locations {
            get {
                // The collection side of JobLocation, separate from the single Location reference
                // of FK_Job_Location. A job can therefore hold one Location and a different set of
                // Locations.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<Location>("FoxModel.JobLocation", "Location");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<Location>("FoxModel.JobLocation", "Location", value);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for JobDocument in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_JobDocument_Job", "JobDocument")]
        public EntityCollection<JobDocument> JobDocuments {
            get {
                // The JobDocument entities linked through FK_JobDocument_Job, returned as the
                // collection the relationship manager holds.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<JobDocument>("FoxModel.FK_JobDocument_Job", "JobDocument");
            }
            set {
                // Null is ignored here, as in the other collection setters.
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<JobDocument>("FoxModel.FK_JobDocument_Job", "JobDocument", value);
                }
            }
        }
    }
}
