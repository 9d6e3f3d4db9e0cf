/*
 * Maps the FoxModel PermitVersion entity, one dated version of a permit, onto an Entity Framework
 * EntityObject. On top of the scalar and navigation properties it adds display,
 * screen-classification, query and templating helpers. The description helpers and ParseTemplate
 * read through the Permit navigation property, so the related Permit must be loaded first, and for
 * DescriptionLocation its Location as well; the GetReleventPermitVersions overloads eager-load
 * these with Include. The screen checks inspect the ScreenType of each Screen reached through
 * PermitVersionScreens, and ParseTemplate substitutes version fields into a template string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using FenraFen;
namespace Fox.ORM
{
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="PermitVersion")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class PermitVersion : EntityObject
    {
        /// <summary>
        /// The defaults give a new version an empty prefix, suffix and version text, a start of
        /// today at local midnight, no end date, IsLatest false, enabled, TemplateStyle 0 and
        /// SaveHtml off. PermitVersionId is not set here, so callers assign it, as
        /// CreatePermitVersion does.
        /// </summary>
        public PermitVersion()
        {
            PermitNumberPrefix = string.Empty;
            PermitNumberSuffix = string.Empty;
            IsLatest = false;
            Version = string.Empty;
            StartDate = DateTime.Now.Date;
            SaveHtml = false;
            TemplateStyle = 0;
            IsEnabled = true;
        }
        public string Description
        {
            get { 
                // Throws NullReferenceException when Permit has not been loaded or attached, as do
                // DescriptionVersion and DescriptionLocation below.
                return Permit.Description;
            }
        }
        public string DescriptionVersion {
             get
            {
                // For example, Description "Hot Work" and Version "2" give "Hot Work 2"; a null
                // Version concatenates as empty, leaving a trailing space.
                return Permit.Description + " " + Version;
            }
        }
        public string DescriptionLocation
        {
            get
            {
                // Location is optional; without it the result is the same text as
                // DescriptionVersion.
                if (Permit.Location != null)
                {
                    // With a Location described as "Site A", the example above becomes "Hot Work 2
                    // (Site A)".
                    return Permit.Description + " " + Version + " (" + Permit.Location.Description +")";
                }
                return Permit.Description + " " + Version;
            }
        }
        public Boolean HasPermitScreens
        {
            get
            {
                // Runs in memory over the PermitVersionScreens collection as it stands when
                // enumerated, and each Screen must be loaded for ScreenType to be read. The enum
                // is cast to Int32 because ScreenType is stored as an integer.
                return this.PermitVersionScreens.Any(pvs => pvs.Screen.ScreenType == (Int32)ScreenTypes.PermitTakeOverConfirmation);
            }
        }
        public Boolean HasPermitHandbackScreens
        {
            get
            {
                // Same check as HasPermitScreens, but for handback confirmation screens.
                return this.PermitVersionScreens.Any(pvs => pvs.Screen.ScreenType == (Int32)ScreenTypes.PermitHandbackConfirmation);
            }
        }
        public Boolean HasCheckoutQuestionScreens
        {
            get
            {
                // Same check again, for checkout question screens.
                return this.PermitVersionScreens.Any(pvs => pvs.Screen.ScreenType == (Int32)ScreenTypes.CheckoutQuestion);
            }
        }
        public Boolean IsPermitHandbackOnly
        {
            get 
            {
                // True only when every screen is a handback confirmation: {Handback, Handback}
                // gives true and {Handback, CheckoutQuestion} gives false. The Count check makes
                // an empty collection false, because !Any alone returns true when there is nothing
                // to test.
                return PermitVersionScreens.Count > 0 && !this.PermitVersionScreens.Any(pvs => pvs.Screen.ScreenType != (Int32)ScreenTypes.PermitHandbackConfirmation);
            }
        }
        public Boolean IsCheckoutQuestionOnly
        {
            get
            {
                // Applies the same all-or-nothing rule to checkout questions; an empty collection
                // again gives false.
                return PermitVersionScreens.Count > 0 && !this.PermitVersionScreens.Any(pvs => pvs.Screen.ScreenType != (Int32)ScreenTypes.CheckoutQuestion);
            }
        }
        /// <summary>
        /// Builds a query for versions whose Permit is enabled and whose LocationId is in
        /// LocationIds. It eager-loads Permit and Permit.Location so the description properties
        /// work on the results. Execution is deferred until the caller enumerates the result, so db
        /// must still be usable then; an empty LocationIds yields no versions.
        /// </summary>
        public static IEnumerable<PermitVersion> GetReleventPermitVersions(IEnumerable<Int32> LocationIds, Boolean ActiveOnly, BriroTo db)
        {
            var pvs = db.PermitVersions.Include(pv => pv.Permit).Include(pv => pv.Permit.Location).Where(pv => LocationIds.Contains(pv.Permit.LocationId)).Where(pv => pv.Permit.IsEnabled);

            // ActiveOnly narrows the query to enabled versions; the filter on the permit's own
            // IsEnabled applies either way.
            if (ActiveOnly)
                pvs = pvs.Where(pv => pv.IsEnabled);

            // Version is text, so ThenBy follows string ordering, in which "10" sorts before "2".
            return pvs.OrderBy(pv => pv.Permit.Description).ThenBy(pv => pv.Version);
        }

        /// <summary>
        /// Runs the same query as the first overload, with an extra filter on Permit.PermitType
        /// compared against the Int32 value of the PermitTypes enum.
        /// </summary>
        public static IEnumerable<PermitVersion> GetReleventPermitVersions(IEnumerable<Int32> LocationIds, PermitTypes PermitType, Boolean ActiveOnly, BriroTo db)
        {
            var pvs = db.PermitVersions.Include(pv => pv.Permit).Include(pv => pv.Permit.Location).Where(pv => LocationIds.Contains(pv.Permit.LocationId)).Where(pv => pv.Permit.PermitType == (Int32)PermitType).Where(pv => pv.Permit.IsEnabled);

            if (ActiveOnly)
                pvs = pvs.Where(pv => pv.IsEnabled);

            return pvs.OrderBy(pv => pv.Permit.Description).ThenBy(pv => pv.Version);
        }

        /// <summary>
        /// Filters like the PermitType overload, but eager-loads each Permit together with its full
        /// PermitVersions collection instead of the Permit alone.
        /// </summary>
        public static IEnumerable<PermitVersion> GetReleventPermitVersions(IEnumerable<Int32> LocationIds, ScreenTypes ScreenType, PermitTypes PermitType, Boolean ActiveOnly, BriroTo db)
        {
            var pvs = db.PermitVersions.Include(pv => pv.Permit.PermitVersions).Include(pv => pv.Permit.Location).Where(pv => LocationIds.Contains(pv.Permit.LocationId)).Where(pv => pv.Permit.PermitType == (Int32)PermitType).Where(pv => pv.Permit.IsEnabled);

            if (ActiveOnly)
                pvs = pvs.Where(pv => pv.IsEnabled);

            return pvs.OrderBy(pv => pv.Permit.Description).ThenBy(pv => pv.Version);
        }

        /// <summary>
        /// Replaces each +Permit.X+ token in Template with a value from this version and returns
        /// the new string; Template must not be null. Every token ends in '+', so
        /// "+Permit.VersionStartDate+" never matches inside "+Permit.VersionStartDateTime+", and
        /// the order of these two replacements does not change the result.
        /// </summary>
        public String ParseTemplate(String Template)
        {
            Template = Template.Replace("+Permit.PermitVersionId+", this.Return(p => p.PermitVersionId.ToString(), "No Permit Version Id"));
                            
            // The '/' and ':' in these custom formats are the current culture's date and time
            // separators, so the rendered text follows the thread culture.
            Template = Template.Replace("+Permit.VersionStartDate+", String.Format("{0:dd/MM/yyyy}", this.StartDate));
            Template = Template.Replace("+Permit.VersionStartDateTime+", String.Format("{0:dd/MM/yyyy HH:mm}", this.StartDate));
            Template = Template.Replace("+Permit.VersionStartDateYear+", String.Format("{0:yyyy}", this.StartDate));
            Template = Template.Replace("+Permit.VersionStartDateMonth+", String.Format("{0:MM}", this.StartDate));
            Template = Template.Replace("+Permit.VersionStartDateDay+", String.Format("{0:dd}", this.StartDate));
            // HH is the 24-hour hour, and MM is the month while mm is minutes. With the
            // constructor's default StartDate at midnight, the hour and minute tokens come out as
            // "00".
            Template = Template.Replace("+Permit.VersionStartDateHour+", String.Format("{0:HH}", this.StartDate));
            Template = Template.Replace("+Permit.VersionStartDateMinute+", String.Format("{0:mm}", this.StartDate));

            // EndDate is nullable, and String.Format renders a null argument as an empty string,
            // so for a version with no end date these tokens are removed rather than filled; a
            // null StartDate behaves the same way.
            Template = Template.Replace("+Permit.VersionEndDate+", String.Format("{0:dd/MM/yyyy}", this.EndDate));
            Template = Template.Replace("+Permit.VersionEndDateTime+", String.Format("{0:dd/MM/yyyy HH:mm}", this.EndDate));
            Template = Template.Replace("+Permit.VersionEndDateYear+", String.Format("{0:yyyy}", this.EndDate));
            Template = Template.Replace("+Permit.VersionEndDateMonth+", String.Format("{0:MM}", this.EndDate));
            Template = Template.Replace("+Permit.VersionEndDateDay+", String.Format("{0:dd}", this.EndDate));
            Template = Template.Replace("+Permit.VersionEndDateHour+", String.Format("{0:HH}", this.EndDate));
            Template = Template.Replace("+Permit.VersionEndDateMinute+", String.Format("{0:mm}", this.EndDate));

            // A null Version makes String.Replace remove the token instead of inserting text.
            Template = Template.Replace("+Permit.Version+", this.Version);
            // Both of these read Permit.Description and need the Permit loaded, and the second
            // also reads Permit.Location when present.
            Template = Template.Replace("+Permit.DescriptionVersion+", this.DescriptionVersion.ToString());
            Template = Template.Replace("+Permit.DescriptionVersionLocation+", this.DescriptionLocation.ToString());
            return Template;
        }
        /// <summary>
        /// Create a new PermitVersion object.
        /// </summary>
        /// <param name="permitVersionId">Initial value of the PermitVersionId property.</param>
        /// <param name="permitId">Initial value of the PermitId property.</param>
        /// <param name="isEnabled">Initial value of the IsEnabled property.</param>
        public static PermitVersion CreatePermitVersion(global::System.Guid permitVersionId, global::System.Guid permitId, global::System.Boolean isEnabled)
        {
            // Fields not set here keep the constructor defaults, so a version made by this factory
            // starts today with an empty prefix, suffix and Version text.
            PermitVersion permitVersion = new PermitVersion();
            permitVersion.PermitVersionId = permitVersionId;
            permitVersion.PermitId = permitId;
            permitVersion.IsEnabled = isEnabled;
            return permitVersion;
        }
        #region Primitive Properties

        private global::System.Guid _PermitVersionId;
        /// <summary>
        /// There are no comments for PermitVersionId in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Guid PermitVersionId
        {
            get
            {
                return _PermitVersionId;
            }
            set
            {
                // As with the PermitConflict key, only this key setter skips notifications when
                // the value is unchanged.
                if (_PermitVersionId != value)
                {
                    ReportPropertyChanging("PermitVersionId");
                    _PermitVersionId = StructuralObject.SetValidValue(value, "PermitVersionId");
                    ReportPropertyChanged("PermitVersionId");
                }
            }
        }

        private global::System.Guid _PermitId;
        /// <summary>
        /// There are no comments for PermitId in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Guid PermitId
        {
            get
            {
                return _PermitId;
            }
            set
            {
                // Non-key setters notify on every assignment, including an assignment of the same
                // value.
                ReportPropertyChanging("PermitId");
                _PermitId = StructuralObject.SetValidValue(value, "PermitId");
                ReportPropertyChanged("PermitId");
            }
        }

        private global::System.String _PermitNumberPrefix;
        /// <summary>
        /// There are no comments for PermitNumberPrefix in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public global::System.String PermitNumberPrefix
        {
            get
            {
                return _PermitNumberPrefix;
            }
            set
            {
                ReportPropertyChanging("PermitNumberPrefix");
                // The true argument lets null through, matching IsNullable = true. The constructor
                // still starts these strings as empty rather than null.
                _PermitNumberPrefix = StructuralObject.SetValidValue(value, true, "PermitNumberPrefix");
                ReportPropertyChanged("PermitNumberPrefix");
            }
        }

        private global::System.String _PermitNumberSuffix;
        /// <summary>
        /// There are no comments for PermitNumberSuffix in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public global::System.String PermitNumberSuffix
        {
            get
            {
                return _PermitNumberSuffix;
            }
            set
            {
                ReportPropertyChanging("PermitNumberSuffix");
                _PermitNumberSuffix = StructuralObject.SetValidValue(value, true, "PermitNumberSuffix");
                ReportPropertyChanged("PermitNumberSuffix");
            }
        }

        private global::System.String _Version;
        /// <summary>
        /// There are no comments for Version in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public global::System.String Version
        {
            get
            {
                return _Version;
            }
            set
            {
                ReportPropertyChanging("Version");
                _Version = StructuralObject.SetValidValue(value, true, "Version");
                ReportPropertyChanged("Version");
            }
        }

        /// <summary>
        /// Nullable; the constructor sets it to today's date with a zero time part.
        /// </summary>
        private Nullable<global::System.DateTime> _StartDate;
        /// <summary>
        /// There are no comments for StartDate in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> StartDate
        {
            get
            {
                return _StartDate;
            }
            set
            {
                ReportPropertyChanging("StartDate");
                _StartDate = StructuralObject.SetValidValue(value, "StartDate");
                ReportPropertyChanged("StartDate");
            }
        }

        /// <summary>
        /// Has no default in the constructor, so EndDate starts null and ParseTemplate renders its
        /// tokens as empty.
        /// </summary>
        private Nullable<global::System.DateTime> _EndDate;
        /// <summary>
        /// There are no comments for EndDate in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> EndDate
        {
            get
            {
                return _EndDate;
            }
            set
            {
                ReportPropertyChanging("EndDate");
                _EndDate = StructuralObject.SetValidValue(value, "EndDate");
                ReportPropertyChanged("EndDate");
            }
        }

        /// <summary>
        /// Nullable; the constructor sets it to false.
        /// </summary>
        private Nullable<global::System.Boolean> _SaveHtml;
        /// <summary>
        /// There are no comments for SaveHtml in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> SaveHtml
        {
            get
            {
                return _SaveHtml;
            }
            set
            {
                ReportPropertyChanging("SaveHtml");
                _SaveHtml = StructuralObject.SetValidValue(value, "SaveHtml");
                ReportPropertyChanged("SaveHtml");
            }
        }

        private global::System.String _Info;
        /// <summary>
        /// There are no comments for Info in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public global::System.String Info
        {
            get
            {
                return _Info;
            }
            set
            {
                ReportPropertyChanging("Info");
                _Info = StructuralObject.SetValidValue(value, true, "Info");
                ReportPropertyChanged("Info");
            }
        }

        private global::System.String _Template;
        /// <summary>
        /// There are no comments for Template in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public global::System.String Template
        {
            get
            {
                return _Template;
            }
            set
            {
                ReportPropertyChanging("Template");
                _Template = StructuralObject.SetValidValue(value, true, "Template");
                ReportPropertyChanged("Template");
            }
        }

        /// <summary>
        /// The constructor sets 0; this class places no range check on the value.
        /// </summary>
        private Nullable<global::System.Int32> _TemplateStyle;
        /// <summary>
        /// There are no comments for TemplateStyle in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> TemplateStyle
        {
            get
            {
                return _TemplateStyle;
            }
            set
            {
                ReportPropertyChanging("TemplateStyle");
                _TemplateStyle = StructuralObject.SetValidValue(value, "TemplateStyle");
                ReportPropertyChanged("TemplateStyle");
            }
        }

        /// <summary>
        /// Non-nullable. The constructor starts it true, and CreatePermitVersion overwrites it with
        /// its isEnabled argument.
        /// </summary>
        private global::System.Boolean _IsEnabled;
        /// <summary>
        /// There are no comments for IsEnabled in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsEnabled
        {
            get
            {
                return _IsEnabled;
            }
            set
            {
                ReportPropertyChanging("IsEnabled");
                _IsEnabled = StructuralObject.SetValidValue(value, "IsEnabled");
                ReportPropertyChanged("IsEnabled");
            }
        }

        /// <summary>
        /// Nullable; a new instance starts false.
        /// </summary>
        private Nullable<global::System.Boolean> _IsLatest;
        /// <summary>
        /// There are no comments for IsLatest in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> IsLatest
        {
            get
            {
                return _IsLatest;
            }
            set
            {
                ReportPropertyChanging("IsLatest");
                _IsLatest = StructuralObject.SetValidValue(value, "IsLatest");
                ReportPropertyChanged("IsLatest");
            }
        }

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>

        [XmlIgnore]

        [SoapIgnore]

        [DataMemberAttribute()]

        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_PermitVersion_Permit", "Permit")]

        public Permit Permit
        {
            get
            {
                // Returns the owning Permit, or null when the reference is neither attached nor
                // loaded. The description properties, ParseTemplate and the Include calls in
                // GetReleventPermitVersions all depend on this link.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_PermitVersion_Permit", "Permit").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_PermitVersion_Permit", "Permit").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Permit> PermitReference
        {
            get
            {
                // Exposes the reference object so callers can Load the Permit explicitly before
                // reading the description properties.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_PermitVersion_Permit", "Permit");
            }
            set
            {
                // A null value is ignored; a non-null EntityReference, for example one produced by
                // DataContract deserialization, is initialized under FK_PermitVersion_Permit.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Permit>("FoxModel.FK_PermitVersion_Permit", "Permit", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>

        [XmlIgnore]

        [SoapIgnore]

        [DataMemberAttribute()]

        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_PermitVersionScreen_PermitVersion", "PermitVersionScreen")]

        public EntityCollection<PermitVersionScreen> PermitVersionScreens
        {
            get
            {
                // Returns the live EntityCollection of this version's screens; HasPermitScreens,
                // IsPermitHandbackOnly and the related properties enumerate it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PermitVersionScreen>("FoxModel.FK_PermitVersionScreen_PermitVersion", "PermitVersionScreen");
            }
            set
            {
                // A null assignment leaves the existing collection untouched; the remaining
                // collection setters follow the same rule.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PermitVersionScreen>("FoxModel.FK_PermitVersionScreen_PermitVersion", "PermitVersionScreen", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>

        [XmlIgnore]

        [SoapIgnore]

        [DataMemberAttribute()]

        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserPermit_PermitVersion", "UserPermit")]

        public EntityCollection<UserPermit> UserPermits
        {
            get
            {
                // Each of UserPermits, VisitPermits, VisitCompanyUserPermits and CompanyPermits
                // points back at this version through its own foreign-key relationship, named in
                // its lookup string.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<UserPermit>("FoxModel.FK_UserPermit_PermitVersion", "UserPermit");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<UserPermit>("FoxModel.FK_UserPermit_PermitVersion", "UserPermit", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>

        [XmlIgnore]

        [SoapIgnore]

        [DataMemberAttribute()]

        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitPermit_PermitVersion", "VisitPermit")]

        public EntityCollection<VisitPermit> VisitPermits
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitPermit>("FoxModel.FK_VisitPermit_PermitVersion", "VisitPermit");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitPermit>("FoxModel.FK_VisitPermit_PermitVersion", "VisitPermit", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>

        [XmlIgnore]

        [SoapIgnore]

        [DataMemberAttribute()]

        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermit_PermitVersion", "VisitCompanyUserPermit")]

        public EntityCollection<VisitCompanyUserPermit> VisitCompanyUserPermits
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermit_PermitVersion", "VisitCompanyUserPermit");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermit_PermitVersion", "VisitCompanyUserPermit", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>

        [XmlIgnore]

        [SoapIgnore]

        [DataMemberAttribute()]

        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermit_PermitVersion", "CompanyPermit")]

        public EntityCollection<CompanyPermit> CompanyPermits
        {
            get
            {
                // Like the other collections, this one holds only the related rows present in the
                // context; nothing in this class loads it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CompanyPermit>("FoxModel.FK_CompanyPermit_PermitVersion", "CompanyPermit");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CompanyPermit>("FoxModel.FK_CompanyPermit_PermitVersion", "CompanyPermit", value);
                }
            }
        }

        #endregion
    }
}
