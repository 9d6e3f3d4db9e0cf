using System;

namespace Fox.ORM
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="Visit")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class Visit : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Visit object.
        /// </summary>
        /// <param name="visitId">Initial value of the VisitId property.</param>
        /// <param name="arrivalEmailAlert">Initial value of the ArrivalEmailAlert property.</param>
        /// <param name="groupArrivalPercentage">Initial value of the GroupArrivalPercentage property.</param>
        /// <param name="skipDuringCheckinSlides">Initial value of the SkipDuringCheckinSlides property.</param>
        /// <param name="skipAfterCheckinSlides">Initial value of the SkipAfterCheckinSlides property.</param>
        public static Visit CreateVisit(global::System.Guid visitId, global::System.Boolean arrivalEmailAlert, global::System.Int32 groupArrivalPercentage, global::System.Boolean skipDuringCheckinSlides, global::System.Boolean skipAfterCheckinSlides)
        {
            Visit visit = new Visit();
            visit.VisitId = visitId;
            visit.ArrivalEmailAlert = arrivalEmailAlert;
            visit.GroupArrivalPercentage = groupArrivalPercentage;
            visit.SkipDuringCheckinSlides = skipDuringCheckinSlides;
            visit.SkipAfterCheckinSlides = skipAfterCheckinSlides;
            return visit;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid VisitId
        {
            get
            {
                return _VisitId;
            }
            set
            {
                if (_VisitId != value)
                {
                    OnVisitIdChanging(value);
                    ReportPropertyChanging("VisitId");
                    _VisitId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitId");
                    ReportPropertyChanged("VisitId");
                    OnVisitIdChanged();
                }
            }
        }
        private global::System.Guid _VisitId;
        partial void OnVisitIdChanging(global::System.Guid value);
        partial void OnVisitIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> VisitTypeId
        {
            get
            {
                return _VisitTypeId;
            }
            set
            {
                OnVisitTypeIdChanging(value);
                ReportPropertyChanging("VisitTypeId");
                _VisitTypeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitTypeId");
                ReportPropertyChanged("VisitTypeId");
                OnVisitTypeIdChanged();
            }
        }
        private Nullable<global::System.Guid> _VisitTypeId;
        partial void OnVisitTypeIdChanging(Nullable<global::System.Guid> value);
        partial void OnVisitTypeIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Int32> Status
        {
            get
            {
                return _Status;
            }
            set
            {
                OnStatusChanging(value);
                ReportPropertyChanging("Status");
                _Status = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "Status");
                ReportPropertyChanged("Status");
                OnStatusChanged();
            }
        }
        private Nullable<global::System.Int32> _Status;
        partial void OnStatusChanging(Nullable<global::System.Int32> value);
        partial void OnStatusChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Description");
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private global::System.String _Description;
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean ArrivalEmailAlert
        {
            get
            {
                return _ArrivalEmailAlert;
            }
            set
            {
                OnArrivalEmailAlertChanging(value);
                ReportPropertyChanging("ArrivalEmailAlert");
                _ArrivalEmailAlert = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "ArrivalEmailAlert");
                ReportPropertyChanged("ArrivalEmailAlert");
                OnArrivalEmailAlertChanged();
            }
        }
        private global::System.Boolean _ArrivalEmailAlert;
        partial void OnArrivalEmailAlertChanging(global::System.Boolean value);
        partial void OnArrivalEmailAlertChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 GroupArrivalPercentage
        {
            get
            {
                return _GroupArrivalPercentage;
            }
            set
            {
                OnGroupArrivalPercentageChanging(value);
                ReportPropertyChanging("GroupArrivalPercentage");
                _GroupArrivalPercentage = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "GroupArrivalPercentage");
                ReportPropertyChanged("GroupArrivalPercentage");
                OnGroupArrivalPercentageChanged();
            }
        }
        private global::System.Int32 _GroupArrivalPercentage;
        partial void OnGroupArrivalPercentageChanging(global::System.Int32 value);
        partial void OnGroupArrivalPercentageChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean SkipDuringCheckinSlides
        {
            get
            {
                return _SkipDuringCheckinSlides;
            }
            set
            {
                OnSkipDuringCheckinSlidesChanging(value);
                ReportPropertyChanging("SkipDuringCheckinSlides");
                _SkipDuringCheckinSlides = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "SkipDuringCheckinSlides");
                ReportPropertyChanged("SkipDuringCheckinSlides");
                OnSkipDuringCheckinSlidesChanged();
            }
        }
        private global::System.Boolean _SkipDuringCheckinSlides;
        partial void OnSkipDuringCheckinSlidesChanging(global::System.Boolean value);
        partial void OnSkipDuringCheckinSlidesChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean SkipAfterCheckinSlides
        {
            get
            {
                return _SkipAfterCheckinSlides;
            }
            set
            {
                OnSkipAfterCheckinSlidesChanging(value);
                ReportPropertyChanging("SkipAfterCheckinSlides");
                _SkipAfterCheckinSlides = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "SkipAfterCheckinSlides");
                ReportPropertyChanged("SkipAfterCheckinSlides");
                OnSkipAfterCheckinSlidesChanged();
            }
        }
        private global::System.Boolean _SkipAfterCheckinSlides;
        partial void OnSkipAfterCheckinSlidesChanging(global::System.Boolean value);
        partial void OnSkipAfterCheckinSlidesChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> Created
        {
            get
            {
                return _Created;
            }
            set
            {
                OnCreatedChanging(value);
                ReportPropertyChanging("Created");
                _Created = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "Created");
                ReportPropertyChanged("Created");
                OnCreatedChanged();
            }
        }
        private Nullable<global::System.DateTime> _Created;
        partial void OnCreatedChanging(Nullable<global::System.DateTime> value);
        partial void OnCreatedChanged();
    
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Visit_VisitType", "VisitType")]
        public VisitType VisitType
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitType>("FoxModel.FK_Visit_VisitType", "VisitType").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitType>("FoxModel.FK_Visit_VisitType", "VisitType").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<VisitType> VisitTypeReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitType>("FoxModel.FK_Visit_VisitType", "VisitType");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitType>("FoxModel.FK_Visit_VisitType", "VisitType", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUser_Visit", "VisitUser")]
        public global::System.Data.Objects.DataClasses.EntityCollection<VisitUser> VisitUsers
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitUser>("FoxModel.FK_VisitUser_Visit", "VisitUser");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitUser>("FoxModel.FK_VisitUser_Visit", "VisitUser", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "VisitLocation", "Location")]
        public global::System.Data.Objects.DataClasses.EntityCollection<Location> Locations
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Location>("FoxModel.VisitLocation", "Location");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Location>("FoxModel.VisitLocation", "Location", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompany_Visit", "VisitCompany")]
        public global::System.Data.Objects.DataClasses.EntityCollection<VisitCompany> VisitCompanies
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitCompany>("FoxModel.FK_VisitCompany_Visit", "VisitCompany");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitCompany>("FoxModel.FK_VisitCompany_Visit", "VisitCompany", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitDocument_Visit", "VisitDocument")]
        public global::System.Data.Objects.DataClasses.EntityCollection<VisitDocument> VisitDocuments
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitDocument>("FoxModel.FK_VisitDocument_Visit", "VisitDocument");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitDocument>("FoxModel.FK_VisitDocument_Visit", "VisitDocument", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitNote_Visit", "VisitNote")]
        public global::System.Data.Objects.DataClasses.EntityCollection<VisitNote> VisitNotes
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitNote>("FoxModel.FK_VisitNote_Visit", "VisitNote");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitNote>("FoxModel.FK_VisitNote_Visit", "VisitNote", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitPermit_Visit", "VisitPermit")]
        public global::System.Data.Objects.DataClasses.EntityCollection<VisitPermit> VisitPermits
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitPermit>("FoxModel.FK_VisitPermit_Visit", "VisitPermit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitPermit>("FoxModel.FK_VisitPermit_Visit", "VisitPermit", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Job_Visit", "Job")]
        public global::System.Data.Objects.DataClasses.EntityCollection<Job> Jobs
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Job>("FoxModel.FK_Job_Visit", "Job");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Job>("FoxModel.FK_Job_Visit", "Job", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermit_Visit", "CompanyPermit")]
        public global::System.Data.Objects.DataClasses.EntityCollection<CompanyPermit> CompanyPermits
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CompanyPermit>("FoxModel.FK_CompanyPermit_Visit", "CompanyPermit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CompanyPermit>("FoxModel.FK_CompanyPermit_Visit", "CompanyPermit", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CustomField_Visit", "CustomField")]
        public global::System.Data.Objects.DataClasses.EntityCollection<CustomField> CustomFields
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CustomField>("FoxModel.FK_CustomField_Visit", "CustomField");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CustomField>("FoxModel.FK_CustomField_Visit", "CustomField", value);
                }
            }
        }
    
        #endregion

    }
}
