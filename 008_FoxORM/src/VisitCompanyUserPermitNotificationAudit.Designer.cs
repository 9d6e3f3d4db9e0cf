using System;

namespace Fox.ORM
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitCompanyUserPermitNotificationAudit")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class VisitCompanyUserPermitNotificationAudit : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new VisitCompanyUserPermitNotificationAudit object.
        /// </summary>
        /// <param name="visitCompanyUserPermitNotificationAuditId">Initial value of the VisitCompanyUserPermitNotificationAuditId property.</param>
        /// <param name="visitCompanyUserPermitId">Initial value of the VisitCompanyUserPermitId property.</param>
        /// <param name="userId">Initial value of the UserId property.</param>
        /// <param name="emailTemplateId">Initial value of the EmailTemplateId property.</param>
        /// <param name="emailTemplateTypeId">Initial value of the EmailTemplateTypeId property.</param>
        public static VisitCompanyUserPermitNotificationAudit CreateVisitCompanyUserPermitNotificationAudit(global::System.Guid visitCompanyUserPermitNotificationAuditId, global::System.Guid visitCompanyUserPermitId, global::System.Guid userId, global::System.Guid emailTemplateId, global::System.Int32 emailTemplateTypeId)
        {
            VisitCompanyUserPermitNotificationAudit visitCompanyUserPermitNotificationAudit = new VisitCompanyUserPermitNotificationAudit();
            visitCompanyUserPermitNotificationAudit.VisitCompanyUserPermitNotificationAuditId = visitCompanyUserPermitNotificationAuditId;
            visitCompanyUserPermitNotificationAudit.VisitCompanyUserPermitId = visitCompanyUserPermitId;
            visitCompanyUserPermitNotificationAudit.UserId = userId;
            visitCompanyUserPermitNotificationAudit.EmailTemplateId = emailTemplateId;
            visitCompanyUserPermitNotificationAudit.EmailTemplateTypeId = emailTemplateTypeId;
            return visitCompanyUserPermitNotificationAudit;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid VisitCompanyUserPermitNotificationAuditId
        {
            get
            {
                return _VisitCompanyUserPermitNotificationAuditId;
            }
            set
            {
                if (_VisitCompanyUserPermitNotificationAuditId != value)
                {
                    OnVisitCompanyUserPermitNotificationAuditIdChanging(value);
                    ReportPropertyChanging("VisitCompanyUserPermitNotificationAuditId");
                    _VisitCompanyUserPermitNotificationAuditId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitCompanyUserPermitNotificationAuditId");
                    ReportPropertyChanged("VisitCompanyUserPermitNotificationAuditId");
                    OnVisitCompanyUserPermitNotificationAuditIdChanged();
                }
            }
        }
        private global::System.Guid _VisitCompanyUserPermitNotificationAuditId;
        partial void OnVisitCompanyUserPermitNotificationAuditIdChanging(global::System.Guid value);
        partial void OnVisitCompanyUserPermitNotificationAuditIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid VisitCompanyUserPermitId
        {
            get
            {
                return _VisitCompanyUserPermitId;
            }
            set
            {
                OnVisitCompanyUserPermitIdChanging(value);
                ReportPropertyChanging("VisitCompanyUserPermitId");
                _VisitCompanyUserPermitId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitCompanyUserPermitId");
                ReportPropertyChanged("VisitCompanyUserPermitId");
                OnVisitCompanyUserPermitIdChanged();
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
        public global::System.Guid UserId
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
        private global::System.Guid _UserId;
        partial void OnUserIdChanging(global::System.Guid value);
        partial void OnUserIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid EmailTemplateId
        {
            get
            {
                return _EmailTemplateId;
            }
            set
            {
                OnEmailTemplateIdChanging(value);
                ReportPropertyChanging("EmailTemplateId");
                _EmailTemplateId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "EmailTemplateId");
                ReportPropertyChanged("EmailTemplateId");
                OnEmailTemplateIdChanged();
            }
        }
        private global::System.Guid _EmailTemplateId;
        partial void OnEmailTemplateIdChanging(global::System.Guid value);
        partial void OnEmailTemplateIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 EmailTemplateTypeId
        {
            get
            {
                return _EmailTemplateTypeId;
            }
            set
            {
                OnEmailTemplateTypeIdChanging(value);
                ReportPropertyChanging("EmailTemplateTypeId");
                _EmailTemplateTypeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "EmailTemplateTypeId");
                ReportPropertyChanged("EmailTemplateTypeId");
                OnEmailTemplateTypeIdChanged();
            }
        }
        private global::System.Int32 _EmailTemplateTypeId;
        partial void OnEmailTemplateTypeIdChanging(global::System.Int32 value);
        partial void OnEmailTemplateTypeIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> SentDateTime
        {
            get
            {
                return _SentDateTime;
            }
            set
            {
                OnSentDateTimeChanging(value);
                ReportPropertyChanging("SentDateTime");
                _SentDateTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "SentDateTime");
                ReportPropertyChanged("SentDateTime");
                OnSentDateTimeChanged();
            }
        }
        private Nullable<global::System.DateTime> _SentDateTime;
        partial void OnSentDateTimeChanging(Nullable<global::System.DateTime> value);
        partial void OnSentDateTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> PerformerUserId
        {
            get
            {
                return _PerformerUserId;
            }
            set
            {
                OnPerformerUserIdChanging(value);
                ReportPropertyChanging("PerformerUserId");
                _PerformerUserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "PerformerUserId");
                ReportPropertyChanged("PerformerUserId");
                OnPerformerUserIdChanged();
            }
        }
        private Nullable<global::System.Guid> _PerformerUserId;
        partial void OnPerformerUserIdChanging(Nullable<global::System.Guid> value);
        partial void OnPerformerUserIdChanged();
    
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermitNotificationAudit_VisitCompanyUserPermit", "VisitCompanyUserPermit")]
        public VisitCompanyUserPermit VisitCompanyUserPermit
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermitNotificationAudit_VisitCompanyUserPermit", "VisitCompanyUserPermit").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermitNotificationAudit_VisitCompanyUserPermit", "VisitCompanyUserPermit").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<VisitCompanyUserPermit> VisitCompanyUserPermitReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermitNotificationAudit_VisitCompanyUserPermit", "VisitCompanyUserPermit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermitNotificationAudit_VisitCompanyUserPermit", "VisitCompanyUserPermit", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermitNotificationAudit_EmailTemplate", "EmailTemplate")]
        public EmailTemplate EmailTemplate
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_VisitCompanyUserPermitNotificationAudit_EmailTemplate", "EmailTemplate").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_VisitCompanyUserPermitNotificationAudit_EmailTemplate", "EmailTemplate").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<EmailTemplate> EmailTemplateReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_VisitCompanyUserPermitNotificationAudit_EmailTemplate", "EmailTemplate");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EmailTemplate>("FoxModel.FK_VisitCompanyUserPermitNotificationAudit_EmailTemplate", "EmailTemplate", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermitNotificationAudit_EmailTemplateType", "EmailTemplateType")]
        public EmailTemplateType EmailTemplateType
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplateType>("FoxModel.FK_VisitCompanyUserPermitNotificationAudit_EmailTemplateType", "EmailTemplateType").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplateType>("FoxModel.FK_VisitCompanyUserPermitNotificationAudit_EmailTemplateType", "EmailTemplateType").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<EmailTemplateType> EmailTemplateTypeReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplateType>("FoxModel.FK_VisitCompanyUserPermitNotificationAudit_EmailTemplateType", "EmailTemplateType");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EmailTemplateType>("FoxModel.FK_VisitCompanyUserPermitNotificationAudit_EmailTemplateType", "EmailTemplateType", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermitNotificationAudit_PerformerUser", "User")]
        public User PerformerUser
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitCompanyUserPermitNotificationAudit_PerformerUser", "User").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitCompanyUserPermitNotificationAudit_PerformerUser", "User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<User> PerformerUserReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitCompanyUserPermitNotificationAudit_PerformerUser", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_VisitCompanyUserPermitNotificationAudit_PerformerUser", "User", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermitNotificationAudit_ReceiverUser", "User")]
        public User ReceiverUser
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitCompanyUserPermitNotificationAudit_ReceiverUser", "User").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitCompanyUserPermitNotificationAudit_ReceiverUser", "User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<User> ReceiverUserReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitCompanyUserPermitNotificationAudit_ReceiverUser", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_VisitCompanyUserPermitNotificationAudit_ReceiverUser", "User", value);
                }
            }
        }
    
        #endregion

    }
}
