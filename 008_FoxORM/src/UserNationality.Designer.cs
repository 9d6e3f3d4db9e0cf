using System;

namespace Fox.ORM
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="UserNationality")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class UserNationality : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new UserNationality object.
        /// </summary>
        /// <param name="userNationalityId">Initial value of the UserNationalityId property.</param>
        /// <param name="isPrimary">Initial value of the IsPrimary property.</param>
        public static UserNationality CreateUserNationality(global::System.Guid userNationalityId, global::System.Boolean isPrimary)
        {
            UserNationality userNationality = new UserNationality();
            userNationality.UserNationalityId = userNationalityId;
            userNationality.IsPrimary = isPrimary;
            return userNationality;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid UserNationalityId
        {
            get
            {
                return _UserNationalityId;
            }
            set
            {
                if (_UserNationalityId != value)
                {
                    OnUserNationalityIdChanging(value);
                    ReportPropertyChanging("UserNationalityId");
                    _UserNationalityId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserNationalityId");
                    ReportPropertyChanged("UserNationalityId");
                    OnUserNationalityIdChanged();
                }
            }
        }
        private global::System.Guid _UserNationalityId;
        partial void OnUserNationalityIdChanging(global::System.Guid value);
        partial void OnUserNationalityIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
                _UserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserId");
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
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> NationalityId
        {
            get
            {
                return _NationalityId;
            }
            set
            {
                OnNationalityIdChanging(value);
                ReportPropertyChanging("NationalityId");
                _NationalityId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "NationalityId");
                ReportPropertyChanged("NationalityId");
                OnNationalityIdChanged();
            }
        }
        private Nullable<global::System.Int32> _NationalityId;
        partial void OnNationalityIdChanging(Nullable<global::System.Int32> value);
        partial void OnNationalityIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean IsPrimary
        {
            get
            {
                return _IsPrimary;
            }
            set
            {
                OnIsPrimaryChanging(value);
                ReportPropertyChanging("IsPrimary");
                _IsPrimary = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsPrimary");
                ReportPropertyChanged("IsPrimary");
                OnIsPrimaryChanged();
            }
        }
        private global::System.Boolean _IsPrimary;
        partial void OnIsPrimaryChanging(global::System.Boolean value);
        partial void OnIsPrimaryChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserNationality_Nationality", "Nationality")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nationality Nationality
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Nationality>("FoxModel.FK_UserNationality_Nationality", "Nationality").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Nationality>("FoxModel.FK_UserNationality_Nationality", "Nationality").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Nationality> NationalityReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Nationality>("FoxModel.FK_UserNationality_Nationality", "Nationality");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Nationality>("FoxModel.FK_UserNationality_Nationality", "Nationality", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserNationality_User", "User")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public User User
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_UserNationality_User", "User").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_UserNationality_User", "User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<User> UserReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_UserNationality_User", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_UserNationality_User", "User", value);
                }
            }
        }

        #endregion

    }
    
    #endregion

}
