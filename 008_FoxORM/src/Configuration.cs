/*
 * Defines an Entity Framework entity mapped to FoxModel's Configuration type. It holds a Guid key,
 * required integer LocationId and ConfigurationTypeId, an optional string DataValue, and
 * navigation pairs for its ConfigurationType and Location. The static factory fills the three
 * required values in one call, the scalar setters report each change to the change tracker, and
 * the navigation properties go through the RelationshipManager by the
 * FK_Configuration_ConfigurationType and FK_Configuration_Location relationship names.
 */
namespace Fox.ORM
{
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="Configuration")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Configuration : EntityObject
    {
        #region Factory Method
    	
        /// <summary>
        /// Create a new Configuration object.
        /// </summary>
        /// <param name="configurationId">Initial value of the ConfigurationId property.</param>
        /// <param name="locationId">Initial value of the LocationId property.</param>
        /// <param name="configurationTypeId">Initial value of the ConfigurationTypeId property.</param>
        public static Configuration CreateConfiguration(global::System.Guid configurationId, global::System.Int32 locationId, global::System.Int32 configurationTypeId)
        {
            // No constructor is declared here, so new leaves the key at the default Guid and both
            // ints at 0 until the next lines assign the caller's values.
            Configuration configuration = new Configuration();
            // The caller supplies the key; unlike CompanyPermitAudit, this class generates none.
            configuration.ConfigurationId = configurationId;
            // LocationId and ConfigurationTypeId are non-nullable, so the factory demands them
            // even though the Location and ConfigurationType navigation properties can stay unset.
            configuration.LocationId = locationId;
            configuration.ConfigurationTypeId = configurationTypeId;
            return configuration;
        }
        #endregion

        #region Primitive Properties
    	
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid ConfigurationId
        {
            get
            {
                return _ConfigurationId;
            }
            set
            {
                // Only the key setter compares first; assigning the key it already holds raises no
                // change events.
                if (_ConfigurationId != value)
                {
                    ReportPropertyChanging("ConfigurationId");
                    // SetValidValue returns the Guid it is given; the surrounding reports let
                    // tracking see the old and new values in order.
                    _ConfigurationId = StructuralObject.SetValidValue(value, "ConfigurationId");
                    ReportPropertyChanged("ConfigurationId");
                }
            }
        }
        private global::System.Guid _ConfigurationId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 LocationId
        {
            get
            {
                return _LocationId;
            }
            set
            {
                // Reports a change on every assignment, even of the current value, so each write
                // goes through change tracking.
                ReportPropertyChanging("LocationId");
                _LocationId = StructuralObject.SetValidValue(value, "LocationId");
                ReportPropertyChanged("LocationId");
            }
        }
        private global::System.Int32 _LocationId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ConfigurationTypeId
        {
            get
            {
                return _ConfigurationTypeId;
            }
            set
            {
                // Same pattern as LocationId: 0 is a valid int here and no range check is applied
                // by this setter.
                ReportPropertyChanging("ConfigurationTypeId");
                _ConfigurationTypeId = StructuralObject.SetValidValue(value, "ConfigurationTypeId");
                ReportPropertyChanged("ConfigurationTypeId");
            }
        }
        private global::System.Int32 _ConfigurationTypeId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DataValue
        {
            get
            {
                return _DataValue;
            }
            set
            {
                ReportPropertyChanging("DataValue");
                // The true argument permits null, matching IsNullable=true; the text is stored
                // unchanged, and any structure in it is left to callers.
                _DataValue = StructuralObject.SetValidValue(value, true, "DataValue");
                ReportPropertyChanged("DataValue");
            }
        }
        private global::System.String _DataValue;
        #endregion

    
        #region Navigation Properties
    	
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Configuration_ConfigurationType", "ConfigurationType")]
        public Fox.ORM.ConfigurationType ConfigurationType
        {
            get
            {
                // Fetches the reference by relationship and role name on each call and returns its
                // Value, which is null when no ConfigurationType is related or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.ConfigurationType>("FoxModel.FK_Configuration_ConfigurationType", "ConfigurationType").Value;
            }
            // Assigning a ConfigurationType relates it to this configuration; assigning null
            // removes the relation.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.ConfigurationType>("FoxModel.FK_Configuration_ConfigurationType", "ConfigurationType").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Fox.ORM.ConfigurationType> ConfigurationTypeReference
        {
            get
            {
                // Returns the EntityReference itself so callers can Load the related type or check
                // IsLoaded before reading ConfigurationType.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.ConfigurationType>("FoxModel.FK_Configuration_ConfigurationType", "ConfigurationType");
            }
            set
            {
                // A null reference is ignored; a non-null one is attached through
                // InitializeRelatedReference, which a deserializer reaches when it sets this
                // DataMember property.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Fox.ORM.ConfigurationType>("FoxModel.FK_Configuration_ConfigurationType", "ConfigurationType", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Configuration_Location", "Location")]
        public Fox.ORM.Location Location
        {
            get
            {
                // Reads the Location through the FK_Configuration_Location relationship; the
                // result is null when none is related or loaded, independent of the LocationId
                // value.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.Location>("FoxModel.FK_Configuration_Location", "Location").Value;
            }
            // Assigning a Location relates it through the same reference; assigning null removes
            // the relation.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.Location>("FoxModel.FK_Configuration_Location", "Location").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Fox.ORM.Location> LocationReference
        {
            get
            {
                // Gives access to the Location reference itself, for Load or IsLoaded checks
                // before reading Location.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.Location>("FoxModel.FK_Configuration_Location", "Location");
            }
            set
            {
                // Ignores null, so a deserialized null cannot clear an existing reference; a
                // non-null value is attached with InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Fox.ORM.Location>("FoxModel.FK_Configuration_Location", "Location", value);
                }
            }
        }

        #endregion

    }
}
