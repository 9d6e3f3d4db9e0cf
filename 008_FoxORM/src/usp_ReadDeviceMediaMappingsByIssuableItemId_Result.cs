using System;

namespace Fox.ORM
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="usp_ReadDeviceMediaMappingsByIssuableItemId_Result")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class usp_ReadDeviceMediaMappingsByIssuableItemId_Result : global::System.Data.Objects.DataClasses.ComplexObject
    {
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 IsIssuableItem
        {
            get
            {
                return _IsIssuableItem;
            }
            set
            {
                OnIsIssuableItemChanging(value);
                ReportPropertyChanging("IsIssuableItem");
                _IsIssuableItem = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsIssuableItem");
                ReportPropertyChanged("IsIssuableItem");
                OnIsIssuableItemChanged();
            }
        }
        private global::System.Int32 _IsIssuableItem;
        partial void OnIsIssuableItemChanging(global::System.Int32 value);
        partial void OnIsIssuableItemChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> DeviceMediaMappingId
        {
            get
            {
                return _DeviceMediaMappingId;
            }
            set
            {
                OnDeviceMediaMappingIdChanging(value);
                ReportPropertyChanging("DeviceMediaMappingId");
                _DeviceMediaMappingId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "DeviceMediaMappingId");
                ReportPropertyChanged("DeviceMediaMappingId");
                OnDeviceMediaMappingIdChanged();
            }
        }
        private Nullable<global::System.Guid> _DeviceMediaMappingId;
        partial void OnDeviceMediaMappingIdChanging(Nullable<global::System.Guid> value);
        partial void OnDeviceMediaMappingIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Type
        {
            get
            {
                return _Type;
            }
            set
            {
                OnTypeChanging(value);
                ReportPropertyChanging("Type");
                _Type = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Type");
                ReportPropertyChanged("Type");
                OnTypeChanged();
            }
        }
        private global::System.String _Type;
        partial void OnTypeChanging(global::System.String value);
        partial void OnTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
                _CreatedDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "CreatedDate");
                ReportPropertyChanged("CreatedDate");
                OnCreatedDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _CreatedDate;
        partial void OnCreatedDateChanging(Nullable<global::System.DateTime> value);
        partial void OnCreatedDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
                _LastUsedDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "LastUsedDate");
                ReportPropertyChanged("LastUsedDate");
                OnLastUsedDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _LastUsedDate;
        partial void OnLastUsedDateChanging(Nullable<global::System.DateTime> value);
        partial void OnLastUsedDateChanged();
    
        #endregion
    }
}
