/*
 * Holds the JobType entity of the FoxModel entity model. It has scalar columns with
 * change-reporting setters, navigation properties resolved through the relationship manager, and
 * static query helpers that take a BriroTo instance as their data source. Each scalar setter
 * passes the value through StructuralObject.SetValidValue between ReportPropertyChanging and
 * ReportPropertyChanged, so change tracking sees the old value and then the new one. The helpers
 * filter on IsEnabled, LocationId and RecordType. GetFullCompanyIdList climbs the ParentJobTypeId
 * chain and gathers CompanyId values from the CompanyJobTypes of each level.
 */
namespace Fox.ORM
{
    using FenraFen;
    using System;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// IsReference = true makes DataContract serialization keep object identity, so cycles such as
    /// JobType to Jobs and back to JobType serialize without looping; EdmEntityType binds the class
    /// to the JobType type in FoxModel.
    /// </summary>
    [Serializable, DataContract(IsReference = true), EdmEntityType(NamespaceName = "FoxModel", Name = "JobType")]
    public class JobType : EntityObject
    {
        #region Factory Method

        /// <summary>
        /// Create a new JobType object.
        /// </summary>
        /// <param name="jobTypeId">Initial value of JobTypeId.</param>
        /// <param name="locationId">Initial value of LocationId.</param>
        /// <param name="description">Initial value of Description.</param>
        /// <param name="showEquipment">Initial value of ShowEquipment.</param>
        /// <param name="showHazard">Initial value of ShowHazard.</param>
        /// <param name="showPPE">Initial value of ShowPPE.</param>
        /// <param name="showRisk">Initial value of ShowRisk.</param>
        /// <param name="isEnabled">Initial value of IsEnabled.</param>
        public static JobType CreateJobType(global::System.Guid jobTypeId, global::System.Int32 locationId, global::System.String description, global::System.Boolean showEquipment, global::System.Boolean showHazard, global::System.Boolean showPPE, global::System.Boolean showRisk, global::System.Boolean isEnabled)
        {
            // Info, Job, ParentJobTypeId and RecordType are not parameters, so they stay null
            // until set separately.
            JobType jobType = new JobType();
            jobType.JobTypeId = jobTypeId;
            jobType.LocationId = locationId;
            jobType.Description = description;
            jobType.ShowEquipment = showEquipment;
            jobType.ShowHazard = showHazard;
            jobType.ShowPPE = showPPE;
            jobType.ShowRisk = showRisk;
            jobType.IsEnabled = isEnabled;
            return jobType;
        }

        #endregion
        #region Primitive Properties

        /// <summary>
        /// Entity key column; GetCompanyParent matches ParentJobTypeId against it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember]
        public Guid JobTypeId
        {
            get
            {
                return this._JobTypeId;
            }
            set
            {
                // Assigning the same Guid again does nothing, so no change notification is raised;
                // only a different value goes through the report and validate sequence.
                if (this._JobTypeId != value)
                {
                    this.ReportPropertyChanging("JobTypeId");
                    this._JobTypeId = StructuralObject.SetValidValue(value, "JobTypeId");
                    this.ReportPropertyChanged("JobTypeId");
                }
            }
        }
        private Guid _JobTypeId;

        /// <summary>
        /// Scalar location column; GetReleventJobTypes filters on it directly rather than through
        /// the Location navigation.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int LocationId
        {
            get
            {
                return this._LocationId;
            }
            set
            {
                this.ReportPropertyChanging("LocationId");
                this._LocationId = StructuralObject.SetValidValue(value, "LocationId");
                this.ReportPropertyChanged("LocationId");
            }
        }
        private int _LocationId;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this.ReportPropertyChanging("Description");
                // Passing false as the nullability flag makes SetValidValue reject null, matching
                // IsNullable = false on the attribute.
                this._Description = StructuralObject.SetValidValue(value, false, "Description");
                this.ReportPropertyChanged("Description");
            }
        }
        private string _Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowEquipment
        {
            get
            {
                return this._ShowEquipment;
            }
            set
            {
                this.ReportPropertyChanging("ShowEquipment");
                this._ShowEquipment = StructuralObject.SetValidValue(value, "ShowEquipment");
                this.ReportPropertyChanged("ShowEquipment");
            }
        }
        private bool _ShowEquipment;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowHazard
        {
            get
            {
                return this._ShowHazard;
            }
            set
            {
                this.ReportPropertyChanging("ShowHazard");
                this._ShowHazard = StructuralObject.SetValidValue(value, "ShowHazard");
                this.ReportPropertyChanged("ShowHazard");
            }
        }
        private bool _ShowHazard;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowPPE
        {
            get
            {
                return this._ShowPPE;
            }
            set
            {
                this.ReportPropertyChanging("ShowPPE");
                this._ShowPPE = StructuralObject.SetValidValue(value, "ShowPPE");
                this.ReportPropertyChanged("ShowPPE");
            }
        }
        private bool _ShowPPE;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowRisk
        {
            get
            {
                return this._ShowRisk;
            }
            set
            {
                this.ReportPropertyChanging("ShowRisk");
                this._ShowRisk = StructuralObject.SetValidValue(value, "ShowRisk");
                this.ReportPropertyChanged("ShowRisk");
            }
        }
        private bool _ShowRisk;

        /// <summary>
        /// Nullable text column; the true flag passed to SetValidValue lets null through.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Info
        {
            get
            {
                return this._Info;
            }
            set
            {
                this.ReportPropertyChanging("Info");
                this._Info = StructuralObject.SetValidValue(value, true, "Info");
                this.ReportPropertyChanged("Info");
            }
        }
        private string _Info;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Job
        {
            get
            {
                return this._Job;
            }
            set
            {
                this.ReportPropertyChanging("Job");
                this._Job = StructuralObject.SetValidValue(value, true, "Job");
                this.ReportPropertyChanged("Job");
            }
        }
        private string _Job;

        /// <summary>
        /// All and GetReleventJobTypes only return rows where this is true.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEnabled
        {
            get
            {
                return this._IsEnabled;
            }
            set
            {
                this.ReportPropertyChanging("IsEnabled");
                this._IsEnabled = StructuralObject.SetValidValue(value, "IsEnabled");
                this.ReportPropertyChanged("IsEnabled");
            }
        }
        private bool _IsEnabled;

        /// <summary>
        /// Link to another JobType; GetCompanyParent follows it upward while it is non-null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> ParentJobTypeId
        {
            get
            {
                return this._ParentJobTypeId;
            }
            set
            {
                this.ReportPropertyChanging("ParentJobTypeId");
                this._ParentJobTypeId = StructuralObject.SetValidValue(value, "ParentJobTypeId");
                this.ReportPropertyChanged("ParentJobTypeId");
            }
        }
        private Nullable<global::System.Guid> _ParentJobTypeId;
        /// <summary>
        /// GetReleventJobTypes treats 0 and null alike when IncludeFolders is false; any other
        /// value is left out.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> RecordType
        {
            get
            {
                return this._RecordType;
            }
            set
            {
                this.ReportPropertyChanging("RecordType");
                this._RecordType = StructuralObject.SetValidValue(value, "RecordType");
                this.ReportPropertyChanged("RecordType");
            }
        }
        private global::System.Nullable<int> _RecordType;
        #endregion

        #region Navigation Properties

        /// <summary>
        /// XmlIgnore and SoapIgnore keep this collection out of XML and SOAP serialization, while
        /// DataMember keeps it in DataContract output.
        /// </summary>
        [XmlIgnore, SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_Job_JobType", "Job")]
        public EntityCollection<Job> Jobs
        {
            get
            {
                // Looks up the collection by relationship name and target role; both strings must
                // match the FoxModel association.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Job>("FoxModel.FK_Job_JobType", "Job");
            }
            set
            {
                // A null assignment is ignored, so the existing related collection stays attached.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Job>("FoxModel.FK_Job_JobType", "Job", value);
                }
            }
        }

        [XmlIgnore, SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_JobType_Location", "Location")]
        public Location Location
        {
            get
            {
                // Reads the Value of the same reference that LocationReference exposes; it is null
                // when no Location is attached to this entity.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_JobType_Location", "Location").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_JobType_Location", "Location").Value = value;
            }
        }

        /// <summary>
        /// Exposes the reference object itself, for callers that need its loading or key members
        /// rather than just the related Location.
        /// </summary>
        [Browsable(false)]
        [DataMember]
        public EntityReference<Location> LocationReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_JobType_Location", "Location");
            }
            set
            {
                // As with the collection setters, a null assignment leaves the current reference
                // in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Location>("FoxModel.FK_JobType_Location", "Location", value);
                }
            }
        }

        [XmlIgnore, SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("FoxModel", "JobTypePermit", "Permit")]
        public EntityCollection<Permit> Permits
        {
            get
            {
                // Permits are reached through the JobTypePermit association; CurrentPermitVersions
                // walks this collection.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Permit>("FoxModel.JobTypePermit", "Permit");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Permit>("FoxModel.JobTypePermit", "Permit", value);
                }
            }
        }

        [XmlIgnore, SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_JobTypeScreen_JobType", "JobTypeScreen")]
        public EntityCollection<JobTypeScreen> JobTypeScreens
        {
            get
            {
                // Same pattern as Jobs, bound to the FK_JobTypeScreen_JobType association.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JobTypeScreen>("FoxModel.FK_JobTypeScreen_JobType", "JobTypeScreen");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<JobTypeScreen>("FoxModel.FK_JobTypeScreen_JobType", "JobTypeScreen", value);
                }
            }
        }

        [XmlIgnore, SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_CompanyJobType_JobType", "CompanyJobType")]
        public EntityCollection<CompanyJobType> CompanyJobTypes
        {
            get
            {
                // GetCompanyParent reads CompanyId from each item of this collection at every
                // level of the parent chain.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CompanyJobType>("FoxModel.FK_CompanyJobType_JobType", "CompanyJobType");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CompanyJobType>("FoxModel.FK_CompanyJobType_JobType", "CompanyJobType", value);
                }
            }
        }
        #endregion
        #region Additional Helpers

        /// <summary>
        /// Runs one query over db.JobTypes and materializes the enabled rows into a list; disabled
        /// job types are never returned.
        /// </summary>
        public static List<JobType> All(BriroTo db)
        {
            return db.JobTypes.Where(jt => jt.IsEnabled).ToList();
        }

        public string DescriptionLocation
        {
            // Example: Description "Welding" with a Location described as "North" gives "Welding
            // (North)". When Location is null, only Description is returned.
            get { return Location != null ? Description + " (" + Location.Description + ")" : Description; }
        }

        public List<PermitVersion> CurrentPermitVersions
        {
            get
            {
                // Flattens the PermitVersions of every Permit in memory and keeps the versions
                // whose IsLatest equals true. It yields an empty list when Permits or their
                // versions hold no items.
                return Permits.SelectMany(p => p.PermitVersions).Where(pv => pv.IsLatest == true).ToList();
            }
        }

        public static IEnumerable<JobType> GetReleventJobTypes(IEnumerable<int> LocationIds, bool IncludeFolders, BriroTo db) 
        {
            // The query is composed but not run here. The caller's enumeration executes it, and
            // LocationIds is read at that point. The Include call is given the Location
            // navigation.
            var jobTypes = db.JobTypes.Include(jt => jt.Location)
                .Where(jt => LocationIds.Contains(jt.LocationId))
                .Where(jt => jt.IsEnabled)
                .OrderBy(jt => jt.Description);
            // With IncludeFolders false, a further filter keeps rows whose RecordType is 0 or
            // null. For example, rows with RecordType 2 drop out, while with IncludeFolders true
            // the ordered query is returned unchanged.
            return !IncludeFolders ? (from jt in jobTypes where jt.RecordType == 0 || jt.RecordType == null select jt) : jobTypes;
        }

        /// <summary>
        /// Starts from an empty list and lets GetCompanyParent fill it from this job type and each
        /// of its ancestors.
        /// </summary>
        public static List<Guid> GetFullCompanyIdList(JobType JobType, BriroTo db)
        {
            List<Guid> CompanyIds = new List<Guid>();
            CompanyIds = GetCompanyParent(JobType, CompanyIds, db);
            return CompanyIds;
        }

        /// <summary>
        /// Recursive step that shares one list across all levels. Each level adds its
        /// CompanyJobTypes' CompanyId values first, then the parent's values follow.
        /// </summary>
        private static List<Guid> GetCompanyParent(JobType JobType, List<Guid> CompanyIds, BriroTo db)
        {
            foreach (var CompanyJobType in JobType.CompanyJobTypes)
            {
                // The Contains check skips Ids already gathered. Example: a child with companies A
                // and B and a parent with B and C produce A, B, C in that order.
                if (!CompanyIds.Contains(CompanyJobType.CompanyId))
                    CompanyIds.Add(CompanyJobType.CompanyId);
            }
            if (JobType.ParentJobTypeId != null)
            {
                // Fetches the parent row by ParentJobTypeId with one query per level and recurses
                // with the same list.
                CompanyIds = GetCompanyParent(db.JobTypes.Where(jt => jt.JobTypeId == JobType.ParentJobTypeId).FirstOrDefault(), CompanyIds, db);
            }
            return CompanyIds;
        }
        #endregion
    }
}
