using System;

namespace Fox.ORM
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="AccessLevel")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class AccessLevel : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new AccessLevel object.
        /// </summary>
        /// <param name="accessLevelId">Initial value of the AccessLevelId property.</param>
        /// <param name="isDefault">Initial value of the IsDefault property.</param>
        public static AccessLevel CreateAccessLevel(global::System.Int32 accessLevelId, global::System.Boolean isDefault)
        {
            AccessLevel accessLevel = new AccessLevel();
            accessLevel.AccessLevelId = accessLevelId;
            accessLevel.IsDefault = isDefault;
            return accessLevel;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int32 AccessLevelId
        {
            get
            {
                return _AccessLevelId;
            }
            set
            {
                if (_AccessLevelId != value)
                {
                    OnAccessLevelIdChanging(value);
                    ReportPropertyChanging("AccessLevelId");
                    _AccessLevelId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "AccessLevelId");
                    ReportPropertyChanged("AccessLevelId");
                    OnAccessLevelIdChanged();
                }
            }
        }
        private global::System.Int32 _AccessLevelId;
        partial void OnAccessLevelIdChanging(global::System.Int32 value);
        partial void OnAccessLevelIdChanged();
    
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
        public global::System.Boolean IsDefault
        {
            get
            {
                return _IsDefault;
            }
            set
            {
                OnIsDefaultChanging(value);
                ReportPropertyChanging("IsDefault");
                _IsDefault = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsDefault");
                ReportPropertyChanged("IsDefault");
                OnIsDefaultChanged();
            }
        }
        private global::System.Boolean _IsDefault;
        partial void OnIsDefaultChanging(global::System.Boolean value);
        partial void OnIsDefaultChanged();
    
        #endregion

    }
}
