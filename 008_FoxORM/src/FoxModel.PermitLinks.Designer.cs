namespace Fox.ORM
{
    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="PermitNotification")]
    public class PermitNotification : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new PermitNotification object.
        /// </summary>
        /// <param name="permitNotificationId">Initial value of the PermitNotificationId property.</param>
        public static PermitNotification CreatePermitNotification(global::System.Guid permitNotificationId)
        {
            PermitNotification permitNotification = new PermitNotification();
            permitNotification.PermitNotificationId = permitNotificationId;
            return permitNotification;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid PermitNotificationId
        {
            get
            {
                return _PermitNotificationId;
            }
            set
            {
                if (_PermitNotificationId != value)
                {
                    ReportPropertyChanging("PermitNotificationId");
                    _PermitNotificationId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "PermitNotificationId");
                    ReportPropertyChanged("PermitNotificationId");
                }
            }
        }
        private global::System.Guid _PermitNotificationId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Guid> PermitId
        {
            get
            {
                return _PermitId;
            }
            set
            {
                ReportPropertyChanging("PermitId");
                _PermitId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "PermitId");
                ReportPropertyChanged("PermitId");
            }
        }
        private global::System.Nullable<global::System.Guid> _PermitId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Guid> UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                ReportPropertyChanging("UserId");
                _UserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserId");
                ReportPropertyChanged("UserId");
            }
        }
        private global::System.Nullable<global::System.Guid> _UserId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<bool> OnCreation
        {
            get
            {
                return _OnCreation;
            }
            set
            {
                ReportPropertyChanging("OnCreation");
                _OnCreation = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "OnCreation");
                ReportPropertyChanged("OnCreation");
            }
        }
        private global::System.Nullable<bool> _OnCreation;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<bool> OnRequiresAuthorisation
        {
            get
            {
                return _OnRequiresAuthorisation;
            }
            set
            {
                ReportPropertyChanging("OnRequiresAuthorisation");
                _OnRequiresAuthorisation = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "OnRequiresAuthorisation");
                ReportPropertyChanged("OnRequiresAuthorisation");
            }
        }
        private global::System.Nullable<bool> _OnRequiresAuthorisation;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<bool> OnAuthorisation
        {
            get
            {
                return _OnAuthorisation;
            }
            set
            {
                ReportPropertyChanging("OnAuthorisation");
                _OnAuthorisation = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "OnAuthorisation");
                ReportPropertyChanged("OnAuthorisation");
            }
        }
        private global::System.Nullable<bool> _OnAuthorisation;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<bool> OnExpiry
        {
            get
            {
                return _OnExpiry;
            }
            set
            {
                ReportPropertyChanging("OnExpiry");
                _OnExpiry = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "OnExpiry");
                ReportPropertyChanged("OnExpiry");
            }
        }
        private global::System.Nullable<bool> _OnExpiry;

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_PermitNotification_Permit", "Permit")]
        public Permit Permit
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_PermitNotification_Permit", "Permit").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_PermitNotification_Permit", "Permit").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<Permit> PermitReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_PermitNotification_Permit", "Permit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Permit>("FoxModel.FK_PermitNotification_Permit", "Permit", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_PermitNotification_User", "User")]
        public User User
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_PermitNotification_User", "User").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_PermitNotification_User", "User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<User> UserReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_PermitNotification_User", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_PermitNotification_User", "User", value);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="PermitScreen")]
    public class PermitScreen : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new PermitScreen object.
        /// </summary>
        /// <param name="permitId">Initial value of the PermitId property.</param>
        /// <param name="screenId">Initial value of the ScreenId property.</param>
        public static PermitScreen CreatePermitScreen(global::System.Guid permitId, global::System.Guid screenId)
        {
            PermitScreen permitScreen = new PermitScreen();
            permitScreen.PermitId = permitId;
            permitScreen.ScreenId = screenId;
            return permitScreen;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid PermitId
        {
            get
            {
                return _PermitId;
            }
            set
            {
                if (_PermitId != value)
                {
                    ReportPropertyChanging("PermitId");
                    _PermitId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "PermitId");
                    ReportPropertyChanged("PermitId");
                }
            }
        }
        private global::System.Guid _PermitId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid ScreenId
        {
            get
            {
                return _ScreenId;
            }
            set
            {
                if (_ScreenId != value)
                {
                    ReportPropertyChanging("ScreenId");
                    _ScreenId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "ScreenId");
                    ReportPropertyChanged("ScreenId");
                }
            }
        }
        private global::System.Guid _ScreenId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<int> ScreenOrder
        {
            get
            {
                return _ScreenOrder;
            }
            set
            {
                ReportPropertyChanging("ScreenOrder");
                _ScreenOrder = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "ScreenOrder");
                ReportPropertyChanged("ScreenOrder");
            }
        }
        private global::System.Nullable<int> _ScreenOrder;

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_PermitScreen_Permit", "Permit")]
        public Permit Permit
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_PermitScreen_Permit", "Permit").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_PermitScreen_Permit", "Permit").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<Permit> PermitReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_PermitScreen_Permit", "Permit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Permit>("FoxModel.FK_PermitScreen_Permit", "Permit", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_PermitScreen_Screen", "Screen")]
        public Screen Screen
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Screen>("FoxModel.FK_PermitScreen_Screen", "Screen").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Screen>("FoxModel.FK_PermitScreen_Screen", "Screen").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<Screen> ScreenReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Screen>("FoxModel.FK_PermitScreen_Screen", "Screen");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Screen>("FoxModel.FK_PermitScreen_Screen", "Screen", value);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="PermitVersionScreen")]
    public class PermitVersionScreen : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new PermitVersionScreen object.
        /// </summary>
        /// <param name="permitVersionId">Initial value of the PermitVersionId property.</param>
        /// <param name="screenId">Initial value of the ScreenId property.</param>
        public static PermitVersionScreen CreatePermitVersionScreen(global::System.Guid permitVersionId, global::System.Guid screenId)
        {
            PermitVersionScreen permitVersionScreen = new PermitVersionScreen();
            permitVersionScreen.PermitVersionId = permitVersionId;
            permitVersionScreen.ScreenId = screenId;
            return permitVersionScreen;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid PermitVersionId
        {
            get
            {
                return _PermitVersionId;
            }
            set
            {
                if (_PermitVersionId != value)
                {
                    ReportPropertyChanging("PermitVersionId");
                    _PermitVersionId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "PermitVersionId");
                    ReportPropertyChanged("PermitVersionId");
                }
            }
        }
        private global::System.Guid _PermitVersionId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid ScreenId
        {
            get
            {
                return _ScreenId;
            }
            set
            {
                if (_ScreenId != value)
                {
                    ReportPropertyChanging("ScreenId");
                    _ScreenId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "ScreenId");
                    ReportPropertyChanged("ScreenId");
                }
            }
        }
        private global::System.Guid _ScreenId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<int> ScreenOrder
        {
            get
            {
                return _ScreenOrder;
            }
            set
            {
                ReportPropertyChanging("ScreenOrder");
                _ScreenOrder = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "ScreenOrder");
                ReportPropertyChanged("ScreenOrder");
            }
        }
        private global::System.Nullable<int> _ScreenOrder;

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_PermitVersionScreen_PermitVersion", "PermitVersion")]
        public PermitVersion PermitVersion
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PermitVersion>("FoxModel.FK_PermitVersionScreen_PermitVersion", "PermitVersion").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PermitVersion>("FoxModel.FK_PermitVersionScreen_PermitVersion", "PermitVersion").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<PermitVersion> PermitVersionReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PermitVersion>("FoxModel.FK_PermitVersionScreen_PermitVersion", "PermitVersion");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PermitVersion>("FoxModel.FK_PermitVersionScreen_PermitVersion", "PermitVersion", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_PermitVersionScreen_Screen", "Screen")]
        public Screen Screen
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Screen>("FoxModel.FK_PermitVersionScreen_Screen", "Screen").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Screen>("FoxModel.FK_PermitVersionScreen_Screen", "Screen").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<Screen> ScreenReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Screen>("FoxModel.FK_PermitVersionScreen_Screen", "Screen");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Screen>("FoxModel.FK_PermitVersionScreen_Screen", "Screen", value);
                }
            }
        }

        #endregion
    }

    #endregion
}
