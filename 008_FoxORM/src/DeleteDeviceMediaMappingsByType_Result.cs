/*
 * Holds one result row of the FoxModel complex type DeleteDeviceMediaMappingsByType_Result as an
 * Entity Framework complex object, marked for both binary and data-contract serialization. Every
 * property setter runs the same sequence: a partial Changing hook, ReportPropertyChanging,
 * validation through StructuralObject.SetValidValue, ReportPropertyChanged, then a partial Changed
 * hook, so the ComplexObject base can record and announce each assignment. The factory method
 * fills only the two properties declared non-nullable; UserId and MappingData keep their default
 * null until a caller sets them.
 */
namespace Fox.ORM
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;

    /// <summary>
    /// There are no comments for Fox.ORM.DeleteDeviceMediaMappingsByType_Result in the schema.
    /// </summary>
    [Serializable]
    [EdmComplexType(NamespaceName = "FoxModel", Name = "DeleteDeviceMediaMappingsByType_Result")]
        [DataContract(IsReference = true)]
    public partial class DeleteDeviceMediaMappingsByType_Result: ComplexObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new DeleteDeviceMediaMappingsByType_Result object.
        /// </summary>
        /// <param name="deviceMediaMappingId">Initial value of the DeviceMediaMappingId property.</param>
        /// <param name="deviceMediaType">Initial value of the DeviceMediaType property.</param>
        public static DeleteDeviceMediaMappingsByType_Result CreateDeleteDeviceMediaMappingsByType_Result(global::System.Guid deviceMediaMappingId, global::System.String deviceMediaType)
        {
            // Assigning through the property setters rather than the backing fields runs the
            // change notifications and the required-value check on DeviceMediaType, so a null
            // deviceMediaType is rejected here instead of yielding an object that breaks its
            // IsNullable=false rule.
            DeleteDeviceMediaMappingsByType_Result deleteDeviceMediaMappingsByType_Result = new DeleteDeviceMediaMappingsByType_Result();
            deleteDeviceMediaMappingsByType_Result.DeviceMediaMappingId = deviceMediaMappingId;
            deleteDeviceMediaMappingsByType_Result.DeviceMediaType = deviceMediaType;
            return deleteDeviceMediaMappingsByType_Result;
        }

        #endregion
        #region Complex Type Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid DeviceMediaMappingId
        {
            get
            {
                return _DeviceMediaMappingId;
            }
            set
            {
                // Runs before any notification, so a body supplied in another part of this partial
                // class sees the incoming value while the field still holds the old one; with no
                // such body the call does nothing.
                OnDeviceMediaMappingIdChanging(value);
                // ReportPropertyChanging must come before the field write and
                // ReportPropertyChanged after it; reversing or dropping either call leaves change
                // tracking and property-changed listeners out of step with the stored value.
                ReportPropertyChanging("DeviceMediaMappingId");
                // A Guid is a value type and cannot be null, so this overload has no null case to
                // reject.
                _DeviceMediaMappingId = StructuralObject.SetValidValue(value, "DeviceMediaMappingId");
                ReportPropertyChanged("DeviceMediaMappingId");
                OnDeviceMediaMappingIdChanged();
            }
        }
        private global::System.Guid _DeviceMediaMappingId;
        partial void OnDeviceMediaMappingIdChanging(global::System.Guid value);
        partial void OnDeviceMediaMappingIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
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
                // UserId is declared nullable, so null is accepted here and clears the value.
                _UserId = StructuralObject.SetValidValue(value, "UserId");
                ReportPropertyChanged("UserId");
                OnUserIdChanged();
            }
        }
        private Nullable<global::System.Guid> _UserId;
        partial void OnUserIdChanging(Nullable<global::System.Guid> value);
        partial void OnUserIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String DeviceMediaType
        {
            get
            {
                return _DeviceMediaType;
            }
            set
            {
                OnDeviceMediaTypeChanging(value);
                ReportPropertyChanging("DeviceMediaType");
                // The false argument marks the string as required, matching IsNullable=false on
                // the attribute: a null value is rejected before the field changes. An empty
                // string is not null and passes.
                _DeviceMediaType = StructuralObject.SetValidValue(value, false, "DeviceMediaType");
                ReportPropertyChanged("DeviceMediaType");
                OnDeviceMediaTypeChanged();
            }
        }
        private global::System.String _DeviceMediaType;
        partial void OnDeviceMediaTypeChanging(global::System.String value);
        partial void OnDeviceMediaTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Byte[] MappingData
        {
            get
            {
                // Reads the field through StructuralObject.GetValidValue rather than returning it
                // directly, the getter counterpart to the helper the setter uses for byte arrays.
                return StructuralObject.GetValidValue(_MappingData);
            }
            set
            {
                OnMappingDataChanging(value);
                ReportPropertyChanging("MappingData");
                // The true argument permits null, matching IsNullable=true, so a row without
                // mapping data can hold null here.
                _MappingData = StructuralObject.SetValidValue(value, true, "MappingData");
                ReportPropertyChanged("MappingData");
                OnMappingDataChanged();
            }
        }
        private global::System.Byte[] _MappingData;
        partial void OnMappingDataChanging(global::System.Byte[] value);
        partial void OnMappingDataChanged();

        #endregion

    }
}
