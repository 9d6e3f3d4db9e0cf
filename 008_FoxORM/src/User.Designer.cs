using System;

namespace Fox.ORM
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="User")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class User : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new User object.
        /// </summary>
        /// <param name="userId">Initial value of the UserId property.</param>
        /// <param name="created">Initial value of the Created property.</param>
        /// <param name="isBanned">Initial value of the IsBanned property.</param>
        /// <param name="isEnabled">Initial value of the IsEnabled property.</param>
        /// <param name="isHost">Initial value of the IsHost property.</param>
        /// <param name="isHostByOthers">Initial value of the IsHostByOthers property.</param>
        /// <param name="isHostWalkin">Initial value of the IsHostWalkin property.</param>
        /// <param name="isVIP">Initial value of the IsVIP property.</param>
        /// <param name="emailLoginDetails">Initial value of the EmailLoginDetails property.</param>
        /// <param name="autoCreatePassword">Initial value of the AutoCreatePassword property.</param>
        public static User CreateUser(global::System.Guid userId, global::System.DateTime created, global::System.Boolean isBanned, global::System.Boolean isEnabled, global::System.Boolean isHost, global::System.Boolean isHostByOthers, global::System.Boolean isHostWalkin, global::System.Boolean isVIP, global::System.Boolean emailLoginDetails, global::System.Boolean autoCreatePassword)
        {
            User user = new User();
            user.UserId = userId;
            user.Created = created;
            user.IsBanned = isBanned;
            user.IsEnabled = isEnabled;
            user.IsHost = isHost;
            user.IsHostByOthers = isHostByOthers;
            user.IsHostWalkin = isHostWalkin;
            user.IsVIP = isVIP;
            user.EmailLoginDetails = emailLoginDetails;
            user.AutoCreatePassword = autoCreatePassword;
            return user;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                if (_UserId != value)
                {
                    OnUserIdChanging(value);
                    ReportPropertyChanging("UserId");
                    _UserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserId");
                    ReportPropertyChanged("UserId");
                    OnUserIdChanged();
                }
            }
        }
        private global::System.Guid _UserId;
        partial void OnUserIdChanging(global::System.Guid value);
        partial void OnUserIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> CompanyId
        {
            get
            {
                return _CompanyId;
            }
            set
            {
                OnCompanyIdChanging(value);
                ReportPropertyChanging("CompanyId");
                _CompanyId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "CompanyId");
                ReportPropertyChanged("CompanyId");
                OnCompanyIdChanged();
            }
        }
        private Nullable<global::System.Guid> _CompanyId;
        partial void OnCompanyIdChanging(Nullable<global::System.Guid> value);
        partial void OnCompanyIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> TitleId
        {
            get
            {
                return _TitleId;
            }
            set
            {
                OnTitleIdChanging(value);
                ReportPropertyChanging("TitleId");
                _TitleId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "TitleId");
                ReportPropertyChanged("TitleId");
                OnTitleIdChanged();
            }
        }
        private Nullable<global::System.Guid> _TitleId;
        partial void OnTitleIdChanging(Nullable<global::System.Guid> value);
        partial void OnTitleIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Byte> GenderId
        {
            get
            {
                return _GenderId;
            }
            set
            {
                OnGenderIdChanging(value);
                ReportPropertyChanging("GenderId");
                _GenderId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "GenderId");
                ReportPropertyChanged("GenderId");
                OnGenderIdChanged();
            }
        }
        private Nullable<global::System.Byte> _GenderId;
        partial void OnGenderIdChanging(Nullable<global::System.Byte> value);
        partial void OnGenderIdChanged();
    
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
        public Nullable<global::System.Guid> DefaultVisitUserTypeId
        {
            get
            {
                return _DefaultVisitUserTypeId;
            }
            set
            {
                OnDefaultVisitUserTypeIdChanging(value);
                ReportPropertyChanging("DefaultVisitUserTypeId");
                _DefaultVisitUserTypeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "DefaultVisitUserTypeId");
                ReportPropertyChanged("DefaultVisitUserTypeId");
                OnDefaultVisitUserTypeIdChanged();
            }
        }
        private Nullable<global::System.Guid> _DefaultVisitUserTypeId;
        partial void OnDefaultVisitUserTypeIdChanging(Nullable<global::System.Guid> value);
        partial void OnDefaultVisitUserTypeIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String FirstName
        {
            get
            {
                return _FirstName;
            }
            set
            {
                OnFirstNameChanging(value);
                ReportPropertyChanging("FirstName");
                _FirstName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "FirstName");
                ReportPropertyChanged("FirstName");
                OnFirstNameChanged();
            }
        }
        private global::System.String _FirstName;
        partial void OnFirstNameChanging(global::System.String value);
        partial void OnFirstNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String LastName
        {
            get
            {
                return _LastName;
            }
            set
            {
                OnLastNameChanging(value);
                ReportPropertyChanging("LastName");
                _LastName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "LastName");
                ReportPropertyChanged("LastName");
                OnLastNameChanged();
            }
        }
        private global::System.String _LastName;
        partial void OnLastNameChanging(global::System.String value);
        partial void OnLastNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Login
        {
            get
            {
                return _Login;
            }
            set
            {
                OnLoginChanging(value);
                ReportPropertyChanging("Login");
                _Login = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Login");
                ReportPropertyChanged("Login");
                OnLoginChanged();
            }
        }
        private global::System.String _Login;
        partial void OnLoginChanging(global::System.String value);
        partial void OnLoginChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Password
        {
            get
            {
                return _Password;
            }
            set
            {
                OnPasswordChanging(value);
                ReportPropertyChanging("Password");
                _Password = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Password");
                ReportPropertyChanged("Password");
                OnPasswordChanged();
            }
        }
        private global::System.String _Password;
        partial void OnPasswordChanging(global::System.String value);
        partial void OnPasswordChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> LastPasswordChange
        {
            get
            {
                return _LastPasswordChange;
            }
            set
            {
                OnLastPasswordChangeChanging(value);
                ReportPropertyChanging("LastPasswordChange");
                _LastPasswordChange = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "LastPasswordChange");
                ReportPropertyChanged("LastPasswordChange");
                OnLastPasswordChangeChanged();
            }
        }
        private Nullable<global::System.DateTime> _LastPasswordChange;
        partial void OnLastPasswordChangeChanging(Nullable<global::System.DateTime> value);
        partial void OnLastPasswordChangeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Boolean> ChangePassword
        {
            get
            {
                return _ChangePassword;
            }
            set
            {
                OnChangePasswordChanging(value);
                ReportPropertyChanging("ChangePassword");
                _ChangePassword = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "ChangePassword");
                ReportPropertyChanged("ChangePassword");
                OnChangePasswordChanged();
            }
        }
        private Nullable<global::System.Boolean> _ChangePassword;
        partial void OnChangePasswordChanging(Nullable<global::System.Boolean> value);
        partial void OnChangePasswordChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.DateTime Created
        {
            get
            {
                return _Created;
            }
            set
            {
                OnCreatedChanging(value);
                ReportPropertyChanging("Created");
                _Created = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "Created");
                ReportPropertyChanged("Created");
                OnCreatedChanged();
            }
        }
        private global::System.DateTime _Created;
        partial void OnCreatedChanging(global::System.DateTime value);
        partial void OnCreatedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Boolean> IsTemplate
        {
            get
            {
                return _IsTemplate;
            }
            set
            {
                OnIsTemplateChanging(value);
                ReportPropertyChanging("IsTemplate");
                _IsTemplate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsTemplate");
                ReportPropertyChanged("IsTemplate");
                OnIsTemplateChanged();
            }
        }
        private Nullable<global::System.Boolean> _IsTemplate;
        partial void OnIsTemplateChanging(Nullable<global::System.Boolean> value);
        partial void OnIsTemplateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean IsBanned
        {
            get
            {
                return _IsBanned;
            }
            set
            {
                OnIsBannedChanging(value);
                ReportPropertyChanging("IsBanned");
                _IsBanned = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsBanned");
                ReportPropertyChanged("IsBanned");
                OnIsBannedChanged();
            }
        }
        private global::System.Boolean _IsBanned;
        partial void OnIsBannedChanging(global::System.Boolean value);
        partial void OnIsBannedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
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
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean IsHost
        {
            get
            {
                return _IsHost;
            }
            set
            {
                OnIsHostChanging(value);
                ReportPropertyChanging("IsHost");
                _IsHost = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsHost");
                ReportPropertyChanged("IsHost");
                OnIsHostChanged();
            }
        }
        private global::System.Boolean _IsHost;
        partial void OnIsHostChanging(global::System.Boolean value);
        partial void OnIsHostChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean IsHostByOthers
        {
            get
            {
                return _IsHostByOthers;
            }
            set
            {
                OnIsHostByOthersChanging(value);
                ReportPropertyChanging("IsHostByOthers");
                _IsHostByOthers = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsHostByOthers");
                ReportPropertyChanged("IsHostByOthers");
                OnIsHostByOthersChanged();
            }
        }
        private global::System.Boolean _IsHostByOthers;
        partial void OnIsHostByOthersChanging(global::System.Boolean value);
        partial void OnIsHostByOthersChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean IsHostWalkin
        {
            get
            {
                return _IsHostWalkin;
            }
            set
            {
                OnIsHostWalkinChanging(value);
                ReportPropertyChanging("IsHostWalkin");
                _IsHostWalkin = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsHostWalkin");
                ReportPropertyChanged("IsHostWalkin");
                OnIsHostWalkinChanged();
            }
        }
        private global::System.Boolean _IsHostWalkin;
        partial void OnIsHostWalkinChanging(global::System.Boolean value);
        partial void OnIsHostWalkinChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean IsVIP
        {
            get
            {
                return _IsVIP;
            }
            set
            {
                OnIsVIPChanging(value);
                ReportPropertyChanging("IsVIP");
                _IsVIP = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsVIP");
                ReportPropertyChanged("IsVIP");
                OnIsVIPChanged();
            }
        }
        private global::System.Boolean _IsVIP;
        partial void OnIsVIPChanging(global::System.Boolean value);
        partial void OnIsVIPChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean EmailLoginDetails
        {
            get
            {
                return _EmailLoginDetails;
            }
            set
            {
                OnEmailLoginDetailsChanging(value);
                ReportPropertyChanging("EmailLoginDetails");
                _EmailLoginDetails = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "EmailLoginDetails");
                ReportPropertyChanged("EmailLoginDetails");
                OnEmailLoginDetailsChanged();
            }
        }
        private global::System.Boolean _EmailLoginDetails;
        partial void OnEmailLoginDetailsChanging(global::System.Boolean value);
        partial void OnEmailLoginDetailsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean AutoCreatePassword
        {
            get
            {
                return _AutoCreatePassword;
            }
            set
            {
                OnAutoCreatePasswordChanging(value);
                ReportPropertyChanging("AutoCreatePassword");
                _AutoCreatePassword = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "AutoCreatePassword");
                ReportPropertyChanged("AutoCreatePassword");
                OnAutoCreatePasswordChanged();
            }
        }
        private global::System.Boolean _AutoCreatePassword;
        partial void OnAutoCreatePasswordChanging(global::System.Boolean value);
        partial void OnAutoCreatePasswordChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> HostAuthoriserUserID
        {
            get
            {
                return _HostAuthoriserUserID;
            }
            set
            {
                OnHostAuthoriserUserIDChanging(value);
                ReportPropertyChanging("HostAuthoriserUserID");
                _HostAuthoriserUserID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "HostAuthoriserUserID");
                ReportPropertyChanged("HostAuthoriserUserID");
                OnHostAuthoriserUserIDChanged();
            }
        }
        private Nullable<global::System.Guid> _HostAuthoriserUserID;
        partial void OnHostAuthoriserUserIDChanging(Nullable<global::System.Guid> value);
        partial void OnHostAuthoriserUserIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> VisitorAuthoriserUserID
        {
            get
            {
                return _VisitorAuthoriserUserID;
            }
            set
            {
                OnVisitorAuthoriserUserIDChanging(value);
                ReportPropertyChanging("VisitorAuthoriserUserID");
                _VisitorAuthoriserUserID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitorAuthoriserUserID");
                ReportPropertyChanged("VisitorAuthoriserUserID");
                OnVisitorAuthoriserUserIDChanged();
            }
        }
        private Nullable<global::System.Guid> _VisitorAuthoriserUserID;
        partial void OnVisitorAuthoriserUserIDChanging(Nullable<global::System.Guid> value);
        partial void OnVisitorAuthoriserUserIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String CurrentVehicleReg
        {
            get
            {
                return _CurrentVehicleReg;
            }
            set
            {
                OnCurrentVehicleRegChanging(value);
                ReportPropertyChanging("CurrentVehicleReg");
                _CurrentVehicleReg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "CurrentVehicleReg");
                ReportPropertyChanged("CurrentVehicleReg");
                OnCurrentVehicleRegChanged();
            }
        }
        private global::System.String _CurrentVehicleReg;
        partial void OnCurrentVehicleRegChanging(global::System.String value);
        partial void OnCurrentVehicleRegChanged();
    
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Users_Company", "Company")]
        public Company Company
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_Users_Company", "Company").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_Users_Company", "Company").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Company> CompanyReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_Users_Company", "Company");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Company>("FoxModel.FK_Users_Company", "Company", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_User_Title", "Title")]
        public Title Title
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Title>("FoxModel.FK_User_Title", "Title").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Title>("FoxModel.FK_User_Title", "Title").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Title> TitleReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Title>("FoxModel.FK_User_Title", "Title");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Title>("FoxModel.FK_User_Title", "Title", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_User_Signature", "Signature")]
        public Signature Signature
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_User_Signature", "Signature").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_User_Signature", "Signature").Value = value;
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
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_User_Signature", "Signature");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Signature>("FoxModel.FK_User_Signature", "Signature", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_User_Gender", "Gender")]
        public Gender Gender
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Gender>("FoxModel.FK_User_Gender", "Gender").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Gender>("FoxModel.FK_User_Gender", "Gender").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Gender> GenderReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Gender>("FoxModel.FK_User_Gender", "Gender");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Gender>("FoxModel.FK_User_Gender", "Gender", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_User_VisitUserType", "VisitUserType")]
        public VisitUserType VisitUserType
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUserType>("FoxModel.FK_User_VisitUserType", "VisitUserType").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUserType>("FoxModel.FK_User_VisitUserType", "VisitUserType").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<VisitUserType> VisitUserTypeReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUserType>("FoxModel.FK_User_VisitUserType", "VisitUserType");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitUserType>("FoxModel.FK_User_VisitUserType", "VisitUserType", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserPhoto_User", "UserPhoto")]
        public UserPhoto UserPhoto
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserPhoto>("FoxModel.FK_UserPhoto_User", "UserPhoto").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserPhoto>("FoxModel.FK_UserPhoto_User", "UserPhoto").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<UserPhoto> UserPhotoReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserPhoto>("FoxModel.FK_UserPhoto_User", "UserPhoto");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<UserPhoto>("FoxModel.FK_UserPhoto_User", "UserPhoto", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserSetting_User", "UserSetting")]
        public UserSetting UserSetting
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserSetting>("FoxModel.FK_UserSetting_User", "UserSetting").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserSetting>("FoxModel.FK_UserSetting_User", "UserSetting").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<UserSetting> UserSettingReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserSetting>("FoxModel.FK_UserSetting_User", "UserSetting");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<UserSetting>("FoxModel.FK_UserSetting_User", "UserSetting", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Email_User", "Email")]
        public global::System.Data.Objects.DataClasses.EntityCollection<Email> Emails
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Email>("FoxModel.FK_Email_User", "Email");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Email>("FoxModel.FK_Email_User", "Email", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_PhoneNumber_User", "PhoneNumber")]
        public global::System.Data.Objects.DataClasses.EntityCollection<PhoneNumber> PhoneNumbers
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PhoneNumber>("FoxModel.FK_PhoneNumber_User", "PhoneNumber");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PhoneNumber>("FoxModel.FK_PhoneNumber_User", "PhoneNumber", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "UserUserGroup", "UserGroup")]
        public global::System.Data.Objects.DataClasses.EntityCollection<UserGroup> UserGroups
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<UserGroup>("FoxModel.UserUserGroup", "UserGroup");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<UserGroup>("FoxModel.UserUserGroup", "UserGroup", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "UserHostLocation", "Location")]
        public global::System.Data.Objects.DataClasses.EntityCollection<Location> HostLocations
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Location>("FoxModel.UserHostLocation", "Location");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Location>("FoxModel.UserHostLocation", "Location", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "UserLocation", "Location")]
        public global::System.Data.Objects.DataClasses.EntityCollection<Location> UserLocations
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Location>("FoxModel.UserLocation", "Location");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Location>("FoxModel.UserLocation", "Location", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "UserSelfCheckinHostLocation", "Location")]
        public global::System.Data.Objects.DataClasses.EntityCollection<Location> SelfCheckinHostLocations
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Location>("FoxModel.UserSelfCheckinHostLocation", "Location");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Location>("FoxModel.UserSelfCheckinHostLocation", "Location", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "UserHomeLocation", "Location")]
        public global::System.Data.Objects.DataClasses.EntityCollection<Location> HomeLocations
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Location>("FoxModel.UserHomeLocation", "Location");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Location>("FoxModel.UserHomeLocation", "Location", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CustomField_User", "CustomField")]
        public global::System.Data.Objects.DataClasses.EntityCollection<CustomField> CustomFields
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CustomField>("FoxModel.FK_CustomField_User", "CustomField");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CustomField>("FoxModel.FK_CustomField_User", "CustomField", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserNationality_User", "UserNationality")]
        public global::System.Data.Objects.DataClasses.EntityCollection<UserNationality> UserNationalities
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<UserNationality>("FoxModel.FK_UserNationality_User", "UserNationality");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<UserNationality>("FoxModel.FK_UserNationality_User", "UserNationality", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Note_User", "UserNote")]
        public global::System.Data.Objects.DataClasses.EntityCollection<UserNote> UserNotes
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<UserNote>("FoxModel.FK_Note_User", "UserNote");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<UserNote>("FoxModel.FK_Note_User", "UserNote", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserNotificationAudit_User", "UserNotificationAudit")]
        public global::System.Data.Objects.DataClasses.EntityCollection<UserNotificationAudit> UserNotificationAudits
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<UserNotificationAudit>("FoxModel.FK_UserNotificationAudit_User", "UserNotificationAudit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<UserNotificationAudit>("FoxModel.FK_UserNotificationAudit_User", "UserNotificationAudit", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUserNotificationAudit_User", "VisitUserNotificationAudit")]
        public global::System.Data.Objects.DataClasses.EntityCollection<VisitUserNotificationAudit> VisitUserNotificationAudits
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitUserNotificationAudit>("FoxModel.FK_VisitUserNotificationAudit_User", "VisitUserNotificationAudit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitUserNotificationAudit>("FoxModel.FK_VisitUserNotificationAudit_User", "VisitUserNotificationAudit", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUser_User", "VisitUser")]
        public global::System.Data.Objects.DataClasses.EntityCollection<VisitUser> VisitUsers
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitUser>("FoxModel.FK_VisitUser_User", "VisitUser");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitUser>("FoxModel.FK_VisitUser_User", "VisitUser", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserPermit_User", "UserPermit")]
        public global::System.Data.Objects.DataClasses.EntityCollection<UserPermit> UserPermits
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<UserPermit>("FoxModel.FK_UserPermit_User", "UserPermit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<UserPermit>("FoxModel.FK_UserPermit_User", "UserPermit", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermit_LeadUser", "CompanyPermit")]
        public global::System.Data.Objects.DataClasses.EntityCollection<CompanyPermit> CompanyPermits
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CompanyPermit>("FoxModel.FK_CompanyPermit_LeadUser", "CompanyPermit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CompanyPermit>("FoxModel.FK_CompanyPermit_LeadUser", "CompanyPermit", value);
                }
            }
        }
    
        #endregion

    }
}
