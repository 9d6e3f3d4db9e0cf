using System;

namespace Fox.ORM
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitCompanyUserPermit")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class VisitCompanyUserPermit : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new VisitCompanyUserPermit object.
        /// </summary>
        /// <param name="visitCompanyUserPermitId">Initial value of the VisitCompanyUserPermitId property.</param>
        /// <param name="visitCompanyId">Initial value of the VisitCompanyId property.</param>
        /// <param name="permitId">Initial value of the PermitId property.</param>
        /// <param name="isIssued">Initial value of the IsIssued property.</param>
        /// <param name="isHandedBack">Initial value of the IsHandedBack property.</param>
        /// <param name="status">Initial value of the Status property.</param>
        public static VisitCompanyUserPermit CreateVisitCompanyUserPermit(global::System.Guid visitCompanyUserPermitId, global::System.Guid visitCompanyId, global::System.Guid permitId, global::System.Boolean isIssued, global::System.Boolean isHandedBack, global::System.Int32 status)
        {
            VisitCompanyUserPermit visitCompanyUserPermit = new VisitCompanyUserPermit();
            visitCompanyUserPermit.VisitCompanyUserPermitId = visitCompanyUserPermitId;
            visitCompanyUserPermit.VisitCompanyId = visitCompanyId;
            visitCompanyUserPermit.PermitId = permitId;
            visitCompanyUserPermit.IsIssued = isIssued;
            visitCompanyUserPermit.IsHandedBack = isHandedBack;
            visitCompanyUserPermit.Status = status;
            return visitCompanyUserPermit;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid VisitCompanyUserPermitId
        {
            get
            {
                return _VisitCompanyUserPermitId;
            }
            set
            {
                if (_VisitCompanyUserPermitId != value)
                {
                    OnVisitCompanyUserPermitIdChanging(value);
                    ReportPropertyChanging("VisitCompanyUserPermitId");
                    _VisitCompanyUserPermitId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitCompanyUserPermitId");
                    ReportPropertyChanged("VisitCompanyUserPermitId");
                    OnVisitCompanyUserPermitIdChanged();
                }
            }
        }
        private global::System.Guid _VisitCompanyUserPermitId;
        partial void OnVisitCompanyUserPermitIdChanging(global::System.Guid value);
        partial void OnVisitCompanyUserPermitIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid VisitCompanyId
        {
            get
            {
                return _VisitCompanyId;
            }
            set
            {
                OnVisitCompanyIdChanging(value);
                ReportPropertyChanging("VisitCompanyId");
                _VisitCompanyId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitCompanyId");
                ReportPropertyChanged("VisitCompanyId");
                OnVisitCompanyIdChanged();
            }
        }
        private global::System.Guid _VisitCompanyId;
        partial void OnVisitCompanyIdChanging(global::System.Guid value);
        partial void OnVisitCompanyIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> VisitId
        {
            get
            {
                return _VisitId;
            }
            set
            {
                OnVisitIdChanging(value);
                ReportPropertyChanging("VisitId");
                _VisitId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitId");
                ReportPropertyChanged("VisitId");
                OnVisitIdChanged();
            }
        }
        private Nullable<global::System.Guid> _VisitId;
        partial void OnVisitIdChanging(Nullable<global::System.Guid> value);
        partial void OnVisitIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid PermitId
        {
            get
            {
                return _PermitId;
            }
            set
            {
                OnPermitIdChanging(value);
                ReportPropertyChanging("PermitId");
                _PermitId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "PermitId");
                ReportPropertyChanged("PermitId");
                OnPermitIdChanged();
            }
        }
        private global::System.Guid _PermitId;
        partial void OnPermitIdChanging(global::System.Guid value);
        partial void OnPermitIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> PermitVersionId
        {
            get
            {
                return _PermitVersionId;
            }
            set
            {
                OnPermitVersionIdChanging(value);
                ReportPropertyChanging("PermitVersionId");
                _PermitVersionId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "PermitVersionId");
                ReportPropertyChanged("PermitVersionId");
                OnPermitVersionIdChanged();
            }
        }
        private Nullable<global::System.Guid> _PermitVersionId;
        partial void OnPermitVersionIdChanging(Nullable<global::System.Guid> value);
        partial void OnPermitVersionIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String PermitNumber
        {
            get
            {
                return _PermitNumber;
            }
            set
            {
                OnPermitNumberChanging(value);
                ReportPropertyChanging("PermitNumber");
                _PermitNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "PermitNumber");
                ReportPropertyChanged("PermitNumber");
                OnPermitNumberChanged();
            }
        }
        private global::System.String _PermitNumber;
        partial void OnPermitNumberChanging(global::System.String value);
        partial void OnPermitNumberChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> SignatureId
        {
            get
            {
                return _SignatureId;
            }
            set
            {
                OnSignatureIdChanging(value);
                ReportPropertyChanging("SignatureId");
                _SignatureId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "SignatureId");
                ReportPropertyChanged("SignatureId");
                OnSignatureIdChanged();
            }
        }
        private Nullable<global::System.Guid> _SignatureId;
        partial void OnSignatureIdChanging(Nullable<global::System.Guid> value);
        partial void OnSignatureIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Double> Version
        {
            get
            {
                return _Version;
            }
            set
            {
                OnVersionChanging(value);
                ReportPropertyChanging("Version");
                _Version = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "Version");
                ReportPropertyChanged("Version");
                OnVersionChanged();
            }
        }
        private Nullable<global::System.Double> _Version;
        partial void OnVersionChanging(Nullable<global::System.Double> value);
        partial void OnVersionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> StartDate
        {
            get
            {
                return _StartDate;
            }
            set
            {
                OnStartDateChanging(value);
                ReportPropertyChanging("StartDate");
                _StartDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "StartDate");
                ReportPropertyChanged("StartDate");
                OnStartDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _StartDate;
        partial void OnStartDateChanging(Nullable<global::System.DateTime> value);
        partial void OnStartDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> EndDate
        {
            get
            {
                return _EndDate;
            }
            set
            {
                OnEndDateChanging(value);
                ReportPropertyChanging("EndDate");
                _EndDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "EndDate");
                ReportPropertyChanged("EndDate");
                OnEndDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _EndDate;
        partial void OnEndDateChanging(Nullable<global::System.DateTime> value);
        partial void OnEndDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> AuthoriserUserId
        {
            get
            {
                return _AuthoriserUserId;
            }
            set
            {
                OnAuthoriserUserIdChanging(value);
                ReportPropertyChanging("AuthoriserUserId");
                _AuthoriserUserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "AuthoriserUserId");
                ReportPropertyChanged("AuthoriserUserId");
                OnAuthoriserUserIdChanged();
            }
        }
        private Nullable<global::System.Guid> _AuthoriserUserId;
        partial void OnAuthoriserUserIdChanging(Nullable<global::System.Guid> value);
        partial void OnAuthoriserUserIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> AuthoriserSignatureId
        {
            get
            {
                return _AuthoriserSignatureId;
            }
            set
            {
                OnAuthoriserSignatureIdChanging(value);
                ReportPropertyChanging("AuthoriserSignatureId");
                _AuthoriserSignatureId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "AuthoriserSignatureId");
                ReportPropertyChanged("AuthoriserSignatureId");
                OnAuthoriserSignatureIdChanged();
            }
        }
        private Nullable<global::System.Guid> _AuthoriserSignatureId;
        partial void OnAuthoriserSignatureIdChanging(Nullable<global::System.Guid> value);
        partial void OnAuthoriserSignatureIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean IsIssued
        {
            get
            {
                return _IsIssued;
            }
            set
            {
                OnIsIssuedChanging(value);
                ReportPropertyChanging("IsIssued");
                _IsIssued = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsIssued");
                ReportPropertyChanged("IsIssued");
                OnIsIssuedChanged();
            }
        }
        private global::System.Boolean _IsIssued;
        partial void OnIsIssuedChanging(global::System.Boolean value);
        partial void OnIsIssuedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> LastIssuedDate
        {
            get
            {
                return _LastIssuedDate;
            }
            set
            {
                OnLastIssuedDateChanging(value);
                ReportPropertyChanging("LastIssuedDate");
                _LastIssuedDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "LastIssuedDate");
                ReportPropertyChanged("LastIssuedDate");
                OnLastIssuedDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _LastIssuedDate;
        partial void OnLastIssuedDateChanging(Nullable<global::System.DateTime> value);
        partial void OnLastIssuedDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean IsHandedBack
        {
            get
            {
                return _IsHandedBack;
            }
            set
            {
                OnIsHandedBackChanging(value);
                ReportPropertyChanging("IsHandedBack");
                _IsHandedBack = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsHandedBack");
                ReportPropertyChanged("IsHandedBack");
                OnIsHandedBackChanged();
            }
        }
        private global::System.Boolean _IsHandedBack;
        partial void OnIsHandedBackChanging(global::System.Boolean value);
        partial void OnIsHandedBackChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Int32> Notifications
        {
            get
            {
                return _Notifications;
            }
            set
            {
                OnNotificationsChanging(value);
                ReportPropertyChanging("Notifications");
                _Notifications = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "Notifications");
                ReportPropertyChanged("Notifications");
                OnNotificationsChanged();
            }
        }
        private Nullable<global::System.Int32> _Notifications;
        partial void OnNotificationsChanging(Nullable<global::System.Int32> value);
        partial void OnNotificationsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Info
        {
            get
            {
                return _Info;
            }
            set
            {
                OnInfoChanging(value);
                ReportPropertyChanging("Info");
                _Info = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Info");
                ReportPropertyChanged("Info");
                OnInfoChanged();
            }
        }
        private global::System.String _Info;
        partial void OnInfoChanging(global::System.String value);
        partial void OnInfoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Permit
        {
            get
            {
                return _Permit;
            }
            set
            {
                OnPermitChanging(value);
                ReportPropertyChanging("Permit");
                _Permit = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Permit");
                ReportPropertyChanged("Permit");
                OnPermitChanged();
            }
        }
        private global::System.String _Permit;
        partial void OnPermitChanging(global::System.String value);
        partial void OnPermitChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 Status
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
        private global::System.Int32 _Status;
        partial void OnStatusChanging(global::System.Int32 value);
        partial void OnStatusChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> LastHandbackDate
        {
            get
            {
                return _LastHandbackDate;
            }
            set
            {
                OnLastHandbackDateChanging(value);
                ReportPropertyChanging("LastHandbackDate");
                _LastHandbackDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "LastHandbackDate");
                ReportPropertyChanged("LastHandbackDate");
                OnLastHandbackDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _LastHandbackDate;
        partial void OnLastHandbackDateChanging(Nullable<global::System.DateTime> value);
        partial void OnLastHandbackDateChanged();
    
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermit_VisitCompany", "VisitCompany")]
        public VisitCompany VisitCompany
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitCompany>("FoxModel.FK_VisitCompanyUserPermit_VisitCompany", "VisitCompany").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitCompany>("FoxModel.FK_VisitCompanyUserPermit_VisitCompany", "VisitCompany").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<VisitCompany> VisitCompanyReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitCompany>("FoxModel.FK_VisitCompanyUserPermit_VisitCompany", "VisitCompany");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitCompany>("FoxModel.FK_VisitCompanyUserPermit_VisitCompany", "VisitCompany", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermit_User", "User")]
        public User User
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitCompanyUserPermit_User", "User").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitCompanyUserPermit_User", "User").Value = value;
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
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitCompanyUserPermit_User", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_VisitCompanyUserPermit_User", "User", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermit_Permit", "Permit")]
        public Permit PermitFK
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_VisitCompanyUserPermit_Permit", "Permit").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_VisitCompanyUserPermit_Permit", "Permit").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Permit> PermitFKReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_VisitCompanyUserPermit_Permit", "Permit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Permit>("FoxModel.FK_VisitCompanyUserPermit_Permit", "Permit", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermit_PermitVersion", "PermitVersion")]
        public PermitVersion PermitVersion
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PermitVersion>("FoxModel.FK_VisitCompanyUserPermit_PermitVersion", "PermitVersion").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PermitVersion>("FoxModel.FK_VisitCompanyUserPermit_PermitVersion", "PermitVersion").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<PermitVersion> PermitVersionReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PermitVersion>("FoxModel.FK_VisitCompanyUserPermit_PermitVersion", "PermitVersion");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PermitVersion>("FoxModel.FK_VisitCompanyUserPermit_PermitVersion", "PermitVersion", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermit_Signature", "Signature")]
        public Signature Signature
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_VisitCompanyUserPermit_Signature", "Signature").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_VisitCompanyUserPermit_Signature", "Signature").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Signature> SignatureReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_VisitCompanyUserPermit_Signature", "Signature");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Signature>("FoxModel.FK_VisitCompanyUserPermit_Signature", "Signature", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermit_AuthoriserSignature", "Signature")]
        public Signature AuthoriserSignature
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_VisitCompanyUserPermit_AuthoriserSignature", "Signature").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_VisitCompanyUserPermit_AuthoriserSignature", "Signature").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Signature> AuthoriserSignatureReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_VisitCompanyUserPermit_AuthoriserSignature", "Signature");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Signature>("FoxModel.FK_VisitCompanyUserPermit_AuthoriserSignature", "Signature", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "VisitCompanyUserPermitLocation", "Location")]
        public global::System.Data.Objects.DataClasses.EntityCollection<Location> Locations
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Location>("FoxModel.VisitCompanyUserPermitLocation", "Location");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Location>("FoxModel.VisitCompanyUserPermitLocation", "Location", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermitAudit_VisitCompanyUserPermit", "VisitCompanyUserPermitAudit")]
        public global::System.Data.Objects.DataClasses.EntityCollection<VisitCompanyUserPermitAudit> VisitCompanyUserPermitAudits
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitCompanyUserPermitAudit>("FoxModel.FK_VisitCompanyUserPermitAudit_VisitCompanyUserPermit", "VisitCompanyUserPermitAudit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitCompanyUserPermitAudit>("FoxModel.FK_VisitCompanyUserPermitAudit_VisitCompanyUserPermit", "VisitCompanyUserPermitAudit", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermitDocument_VisitCompanyUserPermit", "VisitCompanyUserPermitDocument")]
        public global::System.Data.Objects.DataClasses.EntityCollection<VisitCompanyUserPermitDocument> VisitCompanyUserPermitDocuments
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitCompanyUserPermitDocument>("FoxModel.FK_VisitCompanyUserPermitDocument_VisitCompanyUserPermit", "VisitCompanyUserPermitDocument");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitCompanyUserPermitDocument>("FoxModel.FK_VisitCompanyUserPermitDocument_VisitCompanyUserPermit", "VisitCompanyUserPermitDocument", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermitNote_VisitCompanyUserPermit", "VisitCompanyUserPermitNote")]
        public global::System.Data.Objects.DataClasses.EntityCollection<VisitCompanyUserPermitNote> VisitCompanyUserPermitNotes
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitCompanyUserPermitNote>("FoxModel.FK_VisitCompanyUserPermitNote_VisitCompanyUserPermit", "VisitCompanyUserPermitNote");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitCompanyUserPermitNote>("FoxModel.FK_VisitCompanyUserPermitNote_VisitCompanyUserPermit", "VisitCompanyUserPermitNote", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermitSignature_VisitCompanyUserPermit", "VisitCompanyUserPermitSignature")]
        public global::System.Data.Objects.DataClasses.EntityCollection<VisitCompanyUserPermitSignature> VisitCompanyUserPermitSignatures
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitCompanyUserPermitSignature>("FoxModel.FK_VisitCompanyUserPermitSignature_VisitCompanyUserPermit", "VisitCompanyUserPermitSignature");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitCompanyUserPermitSignature>("FoxModel.FK_VisitCompanyUserPermitSignature_VisitCompanyUserPermit", "VisitCompanyUserPermitSignature", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermitNotificationAudit_VisitCompanyUserPermit", "VisitCompanyUserPermitNotificationAudit")]
        public global::System.Data.Objects.DataClasses.EntityCollection<VisitCompanyUserPermitNotificationAudit> VisitCompanyUserPermitNotificationAudits
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitCompanyUserPermitNotificationAudit>("FoxModel.FK_VisitCompanyUserPermitNotificationAudit_VisitCompanyUserPermit", "VisitCompanyUserPermitNotificationAudit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitCompanyUserPermitNotificationAudit>("FoxModel.FK_VisitCompanyUserPermitNotificationAudit_VisitCompanyUserPermit", "VisitCompanyUserPermitNotificationAudit", value);
                }
            }
        }
    
        #endregion

    }
}
