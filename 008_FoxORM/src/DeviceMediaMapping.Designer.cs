using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Fox.ORM
{
    #region Schema-defined complex types

    #region Context Classes
    #endregion
    #endregion
    #region Entities

    #region DeviceMediaMapping
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="DeviceMediaMapping")]
    public partial class DeviceMediaMapping : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new DeviceMediaMapping object.
        /// </summary>
        /// <param name="deviceMediaMappingId">Initial value of DeviceMediaMappingId.</param>
        /// <param name="deviceMediaTypeId">Initial value of DeviceMediaTypeId.</param>
        public static DeviceMediaMapping CreateDeviceMediaMapping(global::System.Guid deviceMediaMappingId, global::System.Int32 deviceMediaTypeId)
        {
            DeviceMediaMapping deviceMediaMapping = new DeviceMediaMapping();
            deviceMediaMapping.DeviceMediaMappingId = deviceMediaMappingId;
            deviceMediaMapping.DeviceMediaTypeId = deviceMediaTypeId;
            return deviceMediaMapping;
        }
        #endregion
        #region Primitive Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Guid DeviceMediaMappingId
        {
            get
            {
                return _DeviceMediaMappingId;
            }
            set
            {
                if (_DeviceMediaMappingId != value)
                {
                    OnDeviceMediaMappingIdChanging(value);
                    ReportPropertyChanging("DeviceMediaMappingId");
                    _DeviceMediaMappingId = StructuralObject.SetValidValue(value, "DeviceMediaMappingId");
                    ReportPropertyChanged("DeviceMediaMappingId");
                    OnDeviceMediaMappingIdChanged();
                }
            }
        }
        private global::System.Guid _DeviceMediaMappingId;
        partial void OnDeviceMediaMappingIdChanging(global::System.Guid value);
        partial void OnDeviceMediaMappingIdChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 DeviceMediaTypeId
        {
            get
            {
                return _DeviceMediaTypeId;
            }
            set
            {
                OnDeviceMediaTypeIdChanging(value);
                ReportPropertyChanging("DeviceMediaTypeId");
                _DeviceMediaTypeId = StructuralObject.SetValidValue(value, "DeviceMediaTypeId");
                ReportPropertyChanged("DeviceMediaTypeId");
                OnDeviceMediaTypeIdChanged();
            }
        }
        private global::System.Int32 _DeviceMediaTypeId;
        partial void OnDeviceMediaTypeIdChanging(global::System.Int32 value);
        partial void OnDeviceMediaTypeIdChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Guid> UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                OnUserIdChanging(value);
                ReportPropertyChanging("UserId");
                _UserId = StructuralObject.SetValidValue(value, "UserId");
                ReportPropertyChanged("UserId");
                OnUserIdChanged();
            }
        }
        private Nullable<global::System.Guid> _UserId;
        partial void OnUserIdChanging(Nullable<global::System.Guid> value);
        partial void OnUserIdChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Guid> IssuableItemId
        {
            get
            {
                return _IssuableItemId;
            }
            set
            {
                OnIssuableItemIdChanging(value);
                ReportPropertyChanging("IssuableItemId");
                _IssuableItemId = StructuralObject.SetValidValue(value, "IssuableItemId");
                ReportPropertyChanged("IssuableItemId");
                OnIssuableItemIdChanged();
            }
        }
        private Nullable<global::System.Guid> _IssuableItemId;
        partial void OnIssuableItemIdChanging(Nullable<global::System.Guid> value);
        partial void OnIssuableItemIdChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Byte[] MappingData
        {
            get
            {
                return StructuralObject.GetValidValue(_MappingData);
            }
            set
            {
                OnMappingDataChanging(value);
                ReportPropertyChanging("MappingData");
                _MappingData = StructuralObject.SetValidValue(value, true, "MappingData");
                ReportPropertyChanged("MappingData");
                OnMappingDataChanged();
            }
        }
        private global::System.Byte[] _MappingData;
        partial void OnMappingDataChanging(global::System.Byte[] value);
        partial void OnMappingDataChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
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
                _Description = StructuralObject.SetValidValue(value, true, "Description");
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private global::System.String _Description;
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.DateTime> CreatedDate
        {
            get
            {
                return _CreatedDate;
            }
            set
            {
                OnCreatedDateChanging(value);
                ReportPropertyChanging("CreatedDate");
                _CreatedDate = StructuralObject.SetValidValue(value, "CreatedDate");
                ReportPropertyChanged("CreatedDate");
                OnCreatedDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _CreatedDate;
        partial void OnCreatedDateChanging(Nullable<global::System.DateTime> value);
        partial void OnCreatedDateChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.DateTime> LastUsedDate
        {
            get
            {
                return _LastUsedDate;
            }
            set
            {
                OnLastUsedDateChanging(value);
                ReportPropertyChanging("LastUsedDate");
                _LastUsedDate = StructuralObject.SetValidValue(value, "LastUsedDate");
                ReportPropertyChanged("LastUsedDate");
                OnLastUsedDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _LastUsedDate;
        partial void OnLastUsedDateChanging(Nullable<global::System.DateTime> value);
        partial void OnLastUsedDateChanged();
        #endregion
    
        #region Navigation Properties
        
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_DeviceMediaMapping_IssuableItem", "IssuableItem")]
        public IssuableItem IssuableItem
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IssuableItem>("FoxModel.FK_DeviceMediaMapping_IssuableItem", "IssuableItem").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IssuableItem>("FoxModel.FK_DeviceMediaMapping_IssuableItem", "IssuableItem").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<IssuableItem> IssuableItemReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IssuableItem>("FoxModel.FK_DeviceMediaMapping_IssuableItem", "IssuableItem");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<IssuableItem>("FoxModel.FK_DeviceMediaMapping_IssuableItem", "IssuableItem", value);
                }
            }
        }
        
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_DeviceMediaMapping_User", "User")]
        public User User
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_DeviceMediaMapping_User", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_DeviceMediaMapping_User", "User").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<User> UserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_DeviceMediaMapping_User", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_DeviceMediaMapping_User", "User", value);
                }
            }
        }
        
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_DeviceMediaMapping_DeviceMediaType", "DeviceMediaType")]
        public DeviceMediaType DeviceMediaType
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DeviceMediaType>("FoxModel.FK_DeviceMediaMapping_DeviceMediaType", "DeviceMediaType").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DeviceMediaType>("FoxModel.FK_DeviceMediaMapping_DeviceMediaType", "DeviceMediaType").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<DeviceMediaType> DeviceMediaTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DeviceMediaType>("FoxModel.FK_DeviceMediaMapping_DeviceMediaType", "DeviceMediaType");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DeviceMediaType>("FoxModel.FK_DeviceMediaMapping_DeviceMediaType", "DeviceMediaType", value);
                }
            }
        }

        #endregion
    }
    #endregion
    
    #region DeviceMediaType
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="DeviceMediaType")]
    public partial class DeviceMediaType : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new DeviceMediaType object.
        /// </summary>
        /// <param name="deviceMediaTypeId">Initial value of DeviceMediaTypeId.</param>
        /// <param name="description">Initial value of Description.</param>
        public static DeviceMediaType CreateDeviceMediaType(global::System.Int32 deviceMediaTypeId, global::System.String description)
        {
            DeviceMediaType deviceMediaType = new DeviceMediaType();
            deviceMediaType.DeviceMediaTypeId = deviceMediaTypeId;
            deviceMediaType.Description = description;
            return deviceMediaType;
        }
        #endregion
        #region Primitive Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 DeviceMediaTypeId
        {
            get
            {
                return _DeviceMediaTypeId;
            }
            set
            {
                if (_DeviceMediaTypeId != value)
                {
                    OnDeviceMediaTypeIdChanging(value);
                    ReportPropertyChanging("DeviceMediaTypeId");
                    _DeviceMediaTypeId = StructuralObject.SetValidValue(value, "DeviceMediaTypeId");
                    ReportPropertyChanged("DeviceMediaTypeId");
                    OnDeviceMediaTypeIdChanged();
                }
            }
        }
        private global::System.Int32 _DeviceMediaTypeId;
        partial void OnDeviceMediaTypeIdChanging(global::System.Int32 value);
        partial void OnDeviceMediaTypeIdChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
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
                _Description = StructuralObject.SetValidValue(value, false, "Description");
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private global::System.String _Description;
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();
        #endregion
    
        #region Navigation Properties
        
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_DeviceMediaMapping_DeviceMediaType", "DeviceMediaMapping")]
        public EntityCollection<DeviceMediaMapping> DeviceMediaMappings
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DeviceMediaMapping>("FoxModel.FK_DeviceMediaMapping_DeviceMediaType", "DeviceMediaMapping");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DeviceMediaMapping>("FoxModel.FK_DeviceMediaMapping_DeviceMediaType", "DeviceMediaMapping", value);
                }
            }
        }

        #endregion
    }
    #endregion

    #endregion
}
