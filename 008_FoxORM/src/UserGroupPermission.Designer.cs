namespace Fox.ORM
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="UserGroupPermission")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class UserGroupPermission : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new UserGroupPermission object.
        /// </summary>
        /// <param name="userGroupPermissionId">Initial value of the UserGroupPermissionId property.</param>
        /// <param name="userGroupId">Initial value of the UserGroupId property.</param>
        /// <param name="userPermissionId">Initial value of the UserPermissionId property.</param>
        /// <param name="isEnabled">Initial value of the IsEnabled property.</param>
        /// <param name="allowInheritance">Initial value of the AllowInheritance property.</param>
        public static UserGroupPermission CreateUserGroupPermission(global::System.Guid userGroupPermissionId, global::System.Guid userGroupId, global::System.Int32 userPermissionId, global::System.Boolean isEnabled, global::System.Boolean allowInheritance)
        {
            UserGroupPermission userGroupPermission = new UserGroupPermission();
            userGroupPermission.UserGroupPermissionId = userGroupPermissionId;
            userGroupPermission.UserGroupId = userGroupId;
            userGroupPermission.UserPermissionId = userPermissionId;
            userGroupPermission.IsEnabled = isEnabled;
            userGroupPermission.AllowInheritance = allowInheritance;
            return userGroupPermission;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid UserGroupPermissionId
        {
            get
            {
                return _UserGroupPermissionId;
            }
            set
            {
                if (_UserGroupPermissionId != value)
                {
                    OnUserGroupPermissionIdChanging(value);
                    ReportPropertyChanging("UserGroupPermissionId");
                    _UserGroupPermissionId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserGroupPermissionId");
                    ReportPropertyChanged("UserGroupPermissionId");
                    OnUserGroupPermissionIdChanged();
                }
            }
        }
        private global::System.Guid _UserGroupPermissionId;
        partial void OnUserGroupPermissionIdChanging(global::System.Guid value);
        partial void OnUserGroupPermissionIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid UserGroupId
        {
            get
            {
                return _UserGroupId;
            }
            set
            {
                OnUserGroupIdChanging(value);
                ReportPropertyChanging("UserGroupId");
                _UserGroupId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserGroupId");
                ReportPropertyChanged("UserGroupId");
                OnUserGroupIdChanged();
            }
        }
        private global::System.Guid _UserGroupId;
        partial void OnUserGroupIdChanging(global::System.Guid value);
        partial void OnUserGroupIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 UserPermissionId
        {
            get
            {
                return _UserPermissionId;
            }
            set
            {
                OnUserPermissionIdChanging(value);
                ReportPropertyChanging("UserPermissionId");
                _UserPermissionId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserPermissionId");
                ReportPropertyChanged("UserPermissionId");
                OnUserPermissionIdChanged();
            }
        }
        private global::System.Int32 _UserPermissionId;
        partial void OnUserPermissionIdChanging(global::System.Int32 value);
        partial void OnUserPermissionIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean IsEnabled
        {
            get
            {
                return _IsEnabled;
            }
            set
            {
                OnIsEnabledChanging(value);
                ReportPropertyChanging("IsEnabled");
                _IsEnabled = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsEnabled");
                ReportPropertyChanged("IsEnabled");
                OnIsEnabledChanged();
            }
        }
        private global::System.Boolean _IsEnabled;
        partial void OnIsEnabledChanging(global::System.Boolean value);
        partial void OnIsEnabledChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean AllowInheritance
        {
            get
            {
                return _AllowInheritance;
            }
            set
            {
                OnAllowInheritanceChanging(value);
                ReportPropertyChanging("AllowInheritance");
                _AllowInheritance = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "AllowInheritance");
                ReportPropertyChanged("AllowInheritance");
                OnAllowInheritanceChanged();
            }
        }
        private global::System.Boolean _AllowInheritance;
        partial void OnAllowInheritanceChanging(global::System.Boolean value);
        partial void OnAllowInheritanceChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserGroupPermission_UserPermission", "UserPermission")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public UserPermission UserPermission
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserPermission>("FoxModel.FK_UserGroupPermission_UserPermission", "UserPermission").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserPermission>("FoxModel.FK_UserGroupPermission_UserPermission", "UserPermission").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<UserPermission> UserPermissionReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserPermission>("FoxModel.FK_UserGroupPermission_UserPermission", "UserPermission");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<UserPermission>("FoxModel.FK_UserGroupPermission_UserPermission", "UserPermission", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserGroupPermission_UserGroup", "UserGroup")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public UserGroup UserGroup
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserGroup>("FoxModel.FK_UserGroupPermission_UserGroup", "UserGroup").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserGroup>("FoxModel.FK_UserGroupPermission_UserGroup", "UserGroup").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<UserGroup> UserGroupReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserGroup>("FoxModel.FK_UserGroupPermission_UserGroup", "UserGroup");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<UserGroup>("FoxModel.FK_UserGroupPermission_UserGroup", "UserGroup", value);
                }
            }
        }

        #endregion

    }
    
    #endregion

}
