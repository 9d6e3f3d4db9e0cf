using System;

namespace Fox.ORM
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="EmailTemplateSmtp")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class EmailTemplateSmtp : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new EmailTemplateSmtp object.
        /// </summary>
        /// <param name="emailTemplateSmtpId">Initial value of the EmailTemplateSmtpId property.</param>
        /// <param name="useSSL">Initial value of the UseSSL property.</param>
        public static EmailTemplateSmtp CreateEmailTemplateSmtp(global::System.Guid emailTemplateSmtpId, global::System.Boolean useSSL)
        {
            EmailTemplateSmtp emailTemplateSmtp = new EmailTemplateSmtp();
            emailTemplateSmtp.EmailTemplateSmtpId = emailTemplateSmtpId;
            emailTemplateSmtp.UseSSL = useSSL;
            return emailTemplateSmtp;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid EmailTemplateSmtpId
        {
            get
            {
                return _EmailTemplateSmtpId;
            }
            set
            {
                if (_EmailTemplateSmtpId != value)
                {
                    OnEmailTemplateSmtpIdChanging(value);
                    ReportPropertyChanging("EmailTemplateSmtpId");
                    _EmailTemplateSmtpId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "EmailTemplateSmtpId");
                    ReportPropertyChanged("EmailTemplateSmtpId");
                    OnEmailTemplateSmtpIdChanged();
                }
            }
        }
        private global::System.Guid _EmailTemplateSmtpId;
        partial void OnEmailTemplateSmtpIdChanging(global::System.Guid value);
        partial void OnEmailTemplateSmtpIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Server
        {
            get
            {
                return _Server;
            }
            set
            {
                OnServerChanging(value);
                ReportPropertyChanging("Server");
                _Server = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Server");
                ReportPropertyChanged("Server");
                OnServerChanged();
            }
        }
        private global::System.String _Server;
        partial void OnServerChanging(global::System.String value);
        partial void OnServerChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Int32> Port
        {
            get
            {
                return _Port;
            }
            set
            {
                OnPortChanging(value);
                ReportPropertyChanging("Port");
                _Port = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "Port");
                ReportPropertyChanged("Port");
                OnPortChanged();
            }
        }
        private Nullable<global::System.Int32> _Port;
        partial void OnPortChanging(Nullable<global::System.Int32> value);
        partial void OnPortChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String UserName
        {
            get
            {
                return _UserName;
            }
            set
            {
                OnUserNameChanging(value);
                ReportPropertyChanging("UserName");
                _UserName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "UserName");
                ReportPropertyChanged("UserName");
                OnUserNameChanged();
            }
        }
        private global::System.String _UserName;
        partial void OnUserNameChanging(global::System.String value);
        partial void OnUserNameChanged();
    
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
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean UseSSL
        {
            get
            {
                return _UseSSL;
            }
            set
            {
                OnUseSSLChanging(value);
                ReportPropertyChanging("UseSSL");
                _UseSSL = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UseSSL");
                ReportPropertyChanged("UseSSL");
                OnUseSSLChanged();
            }
        }
        private global::System.Boolean _UseSSL;
        partial void OnUseSSLChanging(global::System.Boolean value);
        partial void OnUseSSLChanged();
    
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_EmailTemplate_EmailTemplateSmtp", "EmailTemplate")]
        public global::System.Data.Objects.DataClasses.EntityCollection<EmailTemplate> EmailTemplates
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EmailTemplate>("FoxModel.FK_EmailTemplate_EmailTemplateSmtp", "EmailTemplate");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<EmailTemplate>("FoxModel.FK_EmailTemplate_EmailTemplateSmtp", "EmailTemplate", value);
                }
            }
        }
    
        #endregion

    }
}
