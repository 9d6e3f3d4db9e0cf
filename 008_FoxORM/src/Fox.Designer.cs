using System;

namespace Fox.ORM
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="PPE")]
    [global::System.Runtime.Serialization.DataContract(IsReference=true)]
    [global::System.Serializable()]
    public partial class PPE : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new PPE object.
        /// </summary>
        /// <param name="pPEId">Initial value of the PPEId property.</param>
        /// <param name="description">Initial value of the Description property.</param>
        /// <param name="isEnabled">Initial value of the IsEnabled property.</param>
        public static PPE CreatePPE(global::System.Guid pPEId, global::System.String description, global::System.Boolean isEnabled)
        {
            PPE pPE = new PPE();
            pPE.PPEId = pPEId;
            pPE.Description = description;
            pPE.IsEnabled = isEnabled;
            return pPE;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Guid PPEId
        {
            get
            {
                return _PPEId;
            }
            set
            {
                if (_PPEId != value)
                {
                    this.ReportPropertyChanging("PPEId");
                    _PPEId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "PPEId");
                    this.ReportPropertyChanged("PPEId");
                }
            }
        }
        private global::System.Guid _PPEId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                this.ReportPropertyChanging("Description");
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "Description");
                this.ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Boolean IsEnabled
        {
            get
            {
                return _IsEnabled;
            }
            set
            {
                this.ReportPropertyChanging("IsEnabled");
                _IsEnabled = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsEnabled");
                this.ReportPropertyChanged("IsEnabled");
            }
        }
        private global::System.Boolean _IsEnabled;
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "JobPPE", "Job")]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::Fox.ORM.Job> Jobs
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::Fox.ORM.Job>("FoxModel.JobPPE", "Job");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::Fox.ORM.Job>("FoxModel.JobPPE", "Job", value);
                }
            }
    	}

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="Resource")]
    [global::System.Runtime.Serialization.DataContract(IsReference=true)]
    [global::System.Serializable()]
    public partial class Resource : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Resource object.
        /// </summary>
        /// <param name="resourceId">Initial value of the ResourceId property.</param>
        public static Resource CreateResource(global::System.Guid resourceId)
        {
            Resource resource = new Resource();
            resource.ResourceId = resourceId;
            return resource;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Guid ResourceId
        {
            get
            {
                return _ResourceId;
            }
            set
            {
                if (_ResourceId != value)
                {
                    this.ReportPropertyChanging("ResourceId");
                    _ResourceId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "ResourceId");
                    this.ReportPropertyChanged("ResourceId");
                }
            }
        }
        private global::System.Guid _ResourceId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Int32> LocationId
        {
            get
            {
                return _LocationId;
            }
            set
            {
                this.ReportPropertyChanging("LocationId");
                _LocationId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "LocationId");
                this.ReportPropertyChanged("LocationId");
            }
        }
        private Nullable<global::System.Int32> _LocationId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Byte[] Content
        {
            get
            {
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(_Content);
            }
            set
            {
                this.ReportPropertyChanging("Content");
                _Content = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Content");
                this.ReportPropertyChanged("Content");
            }
        }
        private global::System.Byte[] _Content;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                this.ReportPropertyChanging("Description");
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Description");
                this.ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Resource_Location", "Location")]
        [global::System.Runtime.Serialization.DataMember()]
        public global::Fox.ORM.Location Location
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Fox.ORM.Location>("FoxModel.FK_Resource_Location", "Location").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Fox.ORM.Location>("FoxModel.FK_Resource_Location", "Location").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::Fox.ORM.Location> LocationReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Fox.ORM.Location>("FoxModel.FK_Resource_Location", "Location");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::Fox.ORM.Location>("FoxModel.FK_Resource_Location", "Location", value);
                }
            }
        }
        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="Risk")]
    [global::System.Runtime.Serialization.DataContract(IsReference=true)]
    [global::System.Serializable()]
    public partial class Risk : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Risk object.
        /// </summary>
        /// <param name="riskId">Initial value of the RiskId property.</param>
        /// <param name="description">Initial value of the Description property.</param>
        /// <param name="isEnabled">Initial value of the IsEnabled property.</param>
        public static Risk CreateRisk(global::System.Guid riskId, global::System.String description, global::System.Boolean isEnabled)
        {
            Risk risk = new Risk();
            risk.RiskId = riskId;
            risk.Description = description;
            risk.IsEnabled = isEnabled;
            return risk;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Guid RiskId
        {
            get
            {
                return _RiskId;
            }
            set
            {
                if (_RiskId != value)
                {
                    this.ReportPropertyChanging("RiskId");
                    _RiskId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "RiskId");
                    this.ReportPropertyChanged("RiskId");
                }
            }
        }
        private global::System.Guid _RiskId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                this.ReportPropertyChanging("Description");
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "Description");
                this.ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Boolean IsEnabled
        {
            get
            {
                return _IsEnabled;
            }
            set
            {
                this.ReportPropertyChanging("IsEnabled");
                _IsEnabled = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsEnabled");
                this.ReportPropertyChanged("IsEnabled");
            }
        }
        private global::System.Boolean _IsEnabled;
    
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "JobRisk", "Job")]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::Fox.ORM.Job> Jobs
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::Fox.ORM.Job>("FoxModel.JobRisk", "Job");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::Fox.ORM.Job>("FoxModel.JobRisk", "Job", value);
                }
            }
        }
        #endregion
    }

    #endregion
    
}
