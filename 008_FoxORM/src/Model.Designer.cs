using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Fox.ORM
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="DocumentNotificationAudit")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class DocumentNotificationAudit : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new DocumentNotificationAudit object.
        /// </summary>
        /// <param name="documentNotificationAuditId">Initial value of the DocumentNotificationAuditId property.</param>
        /// <param name="documentId">Initial value of the DocumentId property.</param>
        /// <param name="emailTemplateId">Initial value of the EmailTemplateId property.</param>
        /// <param name="emailTemplateTypeId">Initial value of the EmailTemplateTypeId property.</param>
        public static DocumentNotificationAudit CreateDocumentNotificationAudit(global::System.Guid documentNotificationAuditId, global::System.Guid documentId, global::System.Guid emailTemplateId, global::System.Int32 emailTemplateTypeId)
        {
            DocumentNotificationAudit documentNotificationAudit = new DocumentNotificationAudit();
            documentNotificationAudit.DocumentNotificationAuditId = documentNotificationAuditId;
            documentNotificationAudit.DocumentId = documentId;
            documentNotificationAudit.EmailTemplateId = emailTemplateId;
            documentNotificationAudit.EmailTemplateTypeId = emailTemplateTypeId;
            return documentNotificationAudit;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid DocumentNotificationAuditId
        {
            get
            {
                return _DocumentNotificationAuditId;
            }
            set
            {
                if (_DocumentNotificationAuditId != value)
                {
                    ReportPropertyChanging("DocumentNotificationAuditId");
                    _DocumentNotificationAuditId = StructuralObject.SetValidValue(value, "DocumentNotificationAuditId");
                    ReportPropertyChanged("DocumentNotificationAuditId");
                }
            }
        }
        private global::System.Guid _DocumentNotificationAuditId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid DocumentId
        {
            get
            {
                return _DocumentId;
            }
            set
            {
                ReportPropertyChanging("DocumentId");
                _DocumentId = StructuralObject.SetValidValue(value, "DocumentId");
                ReportPropertyChanged("DocumentId");
            }
        }
        private global::System.Guid _DocumentId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                ReportPropertyChanging("UserId");
                _UserId = StructuralObject.SetValidValue(value, "UserId");
                ReportPropertyChanged("UserId");
            }
        }
        private Nullable<global::System.Guid> _UserId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> CompanyId
        {
            get
            {
                return _CompanyId;
            }
            set
            {
                ReportPropertyChanging("CompanyId");
                _CompanyId = StructuralObject.SetValidValue(value, "CompanyId");
                ReportPropertyChanged("CompanyId");
            }
        }
        private Nullable<global::System.Guid> _CompanyId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid EmailTemplateId
        {
            get
            {
                return _EmailTemplateId;
            }
            set
            {
                ReportPropertyChanging("EmailTemplateId");
                _EmailTemplateId = StructuralObject.SetValidValue(value, "EmailTemplateId");
                ReportPropertyChanged("EmailTemplateId");
            }
        }
        private global::System.Guid _EmailTemplateId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 EmailTemplateTypeId
        {
            get
            {
                return _EmailTemplateTypeId;
            }
            set
            {
                ReportPropertyChanging("EmailTemplateTypeId");
                _EmailTemplateTypeId = StructuralObject.SetValidValue(value, "EmailTemplateTypeId");
                ReportPropertyChanged("EmailTemplateTypeId");
            }
        }
        private global::System.Int32 _EmailTemplateTypeId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> SentDateTime
        {
            get
            {
                return _SentDateTime;
            }
            set
            {
                ReportPropertyChanging("SentDateTime");
                _SentDateTime = StructuralObject.SetValidValue(value, "SentDateTime");
                ReportPropertyChanged("SentDateTime");
            }
        }
        private Nullable<global::System.DateTime> _SentDateTime;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PerformerUserId
        {
            get
            {
                return _PerformerUserId;
            }
            set
            {
                ReportPropertyChanging("PerformerUserId");
                _PerformerUserId = StructuralObject.SetValidValue(value, "PerformerUserId");
                ReportPropertyChanged("PerformerUserId");
            }
        }
        private Nullable<global::System.Guid> _PerformerUserId;

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_DocumentNotificationAudit_ReceiverCompany", "Company")]
        public Company Company
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_DocumentNotificationAudit_ReceiverCompany", "Company").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_DocumentNotificationAudit_ReceiverCompany", "Company").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Company> CompanyReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_DocumentNotificationAudit_ReceiverCompany", "Company");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Company>("FoxModel.FK_DocumentNotificationAudit_ReceiverCompany", "Company", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_DocumentNotificationAudit_Document", "Document")]
        public Document Document
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_DocumentNotificationAudit_Document", "Document").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_DocumentNotificationAudit_Document", "Document").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Document> DocumentReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_DocumentNotificationAudit_Document", "Document");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Document>("FoxModel.FK_DocumentNotificationAudit_Document", "Document", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_DocumentNotificationAudit_EmailTemplate", "EmailTemplate")]
        public EmailTemplate EmailTemplate
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_DocumentNotificationAudit_EmailTemplate", "EmailTemplate").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_DocumentNotificationAudit_EmailTemplate", "EmailTemplate").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<EmailTemplate> EmailTemplateReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_DocumentNotificationAudit_EmailTemplate", "EmailTemplate");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EmailTemplate>("FoxModel.FK_DocumentNotificationAudit_EmailTemplate", "EmailTemplate", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_DocumentNotificationAudit_EmailTemplateType", "EmailTemplateType")]
        public EmailTemplateType EmailTemplateType
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplateType>("FoxModel.FK_DocumentNotificationAudit_EmailTemplateType", "EmailTemplateType").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplateType>("FoxModel.FK_DocumentNotificationAudit_EmailTemplateType", "EmailTemplateType").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<EmailTemplateType> EmailTemplateTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplateType>("FoxModel.FK_DocumentNotificationAudit_EmailTemplateType", "EmailTemplateType");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EmailTemplateType>("FoxModel.FK_DocumentNotificationAudit_EmailTemplateType", "EmailTemplateType", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_DocumentNotificationAudit_PerformerUser", "User")]
        public User User
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_DocumentNotificationAudit_PerformerUser", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_DocumentNotificationAudit_PerformerUser", "User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<User> UserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_DocumentNotificationAudit_PerformerUser", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_DocumentNotificationAudit_PerformerUser", "User", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_DocumentNotificationAudit_ReceiverUser", "User")]
        public User User1
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_DocumentNotificationAudit_ReceiverUser", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_DocumentNotificationAudit_ReceiverUser", "User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<User> User1Reference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_DocumentNotificationAudit_ReceiverUser", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_DocumentNotificationAudit_ReceiverUser", "User", value);
                }
            }
        }

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="DocumentStore")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class DocumentStore : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new DocumentStore object.
        /// </summary>
        /// <param name="documentStoreId">Initial value of the DocumentStoreId property.</param>
        /// <param name="documentId">Initial value of the DocumentId property.</param>
        /// <param name="documentName">Initial value of the DocumentName property.</param>
        /// <param name="isEnabled">Initial value of the IsEnabled property.</param>
        public static DocumentStore CreateDocumentStore(global::System.Guid documentStoreId, global::System.Guid documentId, global::System.String documentName, global::System.Boolean isEnabled)
        {
            DocumentStore documentStore = new DocumentStore();
            documentStore.DocumentStoreId = documentStoreId;
            documentStore.DocumentId = documentId;
            documentStore.DocumentName = documentName;
            documentStore.IsEnabled = isEnabled;
            return documentStore;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid DocumentStoreId
        {
            get
            {
                return _DocumentStoreId;
            }
            set
            {
                if (_DocumentStoreId != value)
                {
                    ReportPropertyChanging("DocumentStoreId");
                    _DocumentStoreId = StructuralObject.SetValidValue(value, "DocumentStoreId");
                    ReportPropertyChanged("DocumentStoreId");
                }
            }
        }
        private global::System.Guid _DocumentStoreId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid DocumentId
        {
            get
            {
                return _DocumentId;
            }
            set
            {
                ReportPropertyChanging("DocumentId");
                _DocumentId = StructuralObject.SetValidValue(value, "DocumentId");
                ReportPropertyChanged("DocumentId");
            }
        }
        private global::System.Guid _DocumentId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String DocumentName
        {
            get
            {
                return _DocumentName;
            }
            set
            {
                ReportPropertyChanging("DocumentName");
                _DocumentName = StructuralObject.SetValidValue(value, false, "DocumentName");
                ReportPropertyChanged("DocumentName");
            }
        }
        private global::System.String _DocumentName;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DocumentLink
        {
            get
            {
                return _DocumentLink;
            }
            set
            {
                ReportPropertyChanging("DocumentLink");
                _DocumentLink = StructuralObject.SetValidValue(value, true, "DocumentLink");
                ReportPropertyChanged("DocumentLink");
            }
        }
        private global::System.String _DocumentLink;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] DocumentContent
        {
            get
            {
                return StructuralObject.GetValidValue(_DocumentContent);
            }
            set
            {
                ReportPropertyChanging("DocumentContent");
                _DocumentContent = StructuralObject.SetValidValue(value, true, "DocumentContent");
                ReportPropertyChanged("DocumentContent");
            }
        }
        private global::System.Byte[] _DocumentContent;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsEnabled
        {
            get
            {
                return _IsEnabled;
            }
            set
            {
                ReportPropertyChanging("IsEnabled");
                _IsEnabled = StructuralObject.SetValidValue(value, "IsEnabled");
                ReportPropertyChanged("IsEnabled");
            }
        }
        private global::System.Boolean _IsEnabled;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CreatedDate
        {
            get
            {
                return _CreatedDate;
            }
            set
            {
                ReportPropertyChanging("CreatedDate");
                _CreatedDate = StructuralObject.SetValidValue(value, "CreatedDate");
                ReportPropertyChanged("CreatedDate");
            }
        }
        private Nullable<global::System.DateTime> _CreatedDate;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> ExpiryDate
        {
            get
            {
                return _ExpiryDate;
            }
            set
            {
                ReportPropertyChanging("ExpiryDate");
                _ExpiryDate = StructuralObject.SetValidValue(value, "ExpiryDate");
                ReportPropertyChanged("ExpiryDate");
            }
        }
        private Nullable<global::System.DateTime> _ExpiryDate;

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_DocumentStore_Document", "Document")]
        public Document Document
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_DocumentStore_Document", "Document").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_DocumentStore_Document", "Document").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Document> DocumentReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_DocumentStore_Document", "Document");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Document>("FoxModel.FK_DocumentStore_Document", "Document", value);
                }
            }
        }

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="EmailTemplateDocument")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class EmailTemplateDocument : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new EmailTemplateDocument object.
        /// </summary>
        /// <param name="emailTemplateDocumentId">Initial value of the EmailTemplateDocumentId property.</param>
        /// <param name="emailTemplateId">Initial value of the EmailTemplateId property.</param>
        /// <param name="documentId">Initial value of the DocumentId property.</param>
        public static EmailTemplateDocument CreateEmailTemplateDocument(global::System.Guid emailTemplateDocumentId, global::System.Guid emailTemplateId, global::System.Guid documentId)
        {
            EmailTemplateDocument emailTemplateDocument = new EmailTemplateDocument();
            emailTemplateDocument.EmailTemplateDocumentId = emailTemplateDocumentId;
            emailTemplateDocument.EmailTemplateId = emailTemplateId;
            emailTemplateDocument.DocumentId = documentId;
            return emailTemplateDocument;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid EmailTemplateDocumentId
        {
            get
            {
                return _EmailTemplateDocumentId;
            }
            set
            {
                if (_EmailTemplateDocumentId != value)
                {
                    ReportPropertyChanging("EmailTemplateDocumentId");
                    _EmailTemplateDocumentId = StructuralObject.SetValidValue(value, "EmailTemplateDocumentId");
                    ReportPropertyChanged("EmailTemplateDocumentId");
                }
            }
        }
        private global::System.Guid _EmailTemplateDocumentId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid EmailTemplateId
        {
            get
            {
                return _EmailTemplateId;
            }
            set
            {
                ReportPropertyChanging("EmailTemplateId");
                _EmailTemplateId = StructuralObject.SetValidValue(value, "EmailTemplateId");
                ReportPropertyChanged("EmailTemplateId");
            }
        }
        private global::System.Guid _EmailTemplateId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid DocumentId
        {
            get
            {
                return _DocumentId;
            }
            set
            {
                ReportPropertyChanging("DocumentId");
                _DocumentId = StructuralObject.SetValidValue(value, "DocumentId");
                ReportPropertyChanged("DocumentId");
            }
        }
        private global::System.Guid _DocumentId;

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_EmailTemplateDocument_EmailTemplateDocument", "Document")]
        public Document Document
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_EmailTemplateDocument_EmailTemplateDocument", "Document").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_EmailTemplateDocument_EmailTemplateDocument", "Document").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Document> DocumentReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_EmailTemplateDocument_EmailTemplateDocument", "Document");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Document>("FoxModel.FK_EmailTemplateDocument_EmailTemplateDocument", "Document", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_EmailTemplateDocument_EmailTemplate", "EmailTemplate")]
        public EmailTemplate EmailTemplate
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_EmailTemplateDocument_EmailTemplate", "EmailTemplate").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_EmailTemplateDocument_EmailTemplate", "EmailTemplate").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<EmailTemplate> EmailTemplateReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_EmailTemplateDocument_EmailTemplate", "EmailTemplate");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EmailTemplate>("FoxModel.FK_EmailTemplateDocument_EmailTemplate", "EmailTemplate", value);
                }
            }
        }

        #endregion

    }

    #endregion

}
