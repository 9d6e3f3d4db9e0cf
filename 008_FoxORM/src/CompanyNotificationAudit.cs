namespace Fox.ORM
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [Serializable()]
    [DataContract(IsReference = true)]
    [EdmEntityTypeAttribute(NamespaceName = "FoxModel", Name = "CompanyNotificationAudit")]
    public class CompanyNotificationAudit : EntityObject
    {
        /// <summary>
        /// Every parameter maps to a column declared IsNullable = false; SentDateTime and
        /// PerformerUserId are not parameters and stay null. Example:
        /// CreateCompanyNotificationAudit(id, companyId, userId, templateId, 3) yields an object
        /// with EmailTemplateTypeId 3 and SentDateTime null.
        /// </summary>
        public static CompanyNotificationAudit CreateCompanyNotificationAudit(Guid companyNotificationAuditId, Guid companyId, Guid userId, Guid emailTemplateId, int emailTemplateTypeId)
        {
            // Each assignment below goes through its property setter, so the same change
            // notification calls run for every value.
            CompanyNotificationAudit oCompanyNotificationAudit = new CompanyNotificationAudit();
            oCompanyNotificationAudit.CompanyNotificationAuditId = companyNotificationAuditId;
            oCompanyNotificationAudit.CompanyId = companyId;
            oCompanyNotificationAudit.UserId = userId;
            oCompanyNotificationAudit.EmailTemplateId = emailTemplateId;
            oCompanyNotificationAudit.EmailTemplateTypeId = emailTemplateTypeId;
            return oCompanyNotificationAudit;
        }

        private Guid _CompanyNotificationAuditId;
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public Guid CompanyNotificationAuditId
        {
            get
            {
                return _CompanyNotificationAuditId;
            }
            set
            {
                // Reassigning the same key does nothing; the other setters report a change even
                // when the value is equal.
                if ((_CompanyNotificationAuditId != value))
                {
                    ReportPropertyChanging("CompanyNotificationAuditId");
                    _CompanyNotificationAuditId = value;
                    ReportPropertyChanged("CompanyNotificationAuditId");
                }
            }
        }

        /// <summary>
        /// Unlike the nullable ids elsewhere, these required ids are plain Guid and int fields, so
        /// they always hold a value, matching IsNullable = false in the mapping.
        /// </summary>
        private Guid _CompanyId;
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public Guid CompanyId
        {
            get
            {
                return _CompanyId;
            }
            set
            {
                ReportPropertyChanging("CompanyId");
                _CompanyId = value;
                ReportPropertyChanged("CompanyId");
            }
        }

        /// <summary>
        /// UserId is the only user id here besides PerformerUserId; this class does not tie it to
        /// either User navigation property in code.
        /// </summary>
        private Guid _UserId;
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public Guid UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                ReportPropertyChanging("UserId");
                _UserId = value;
                ReportPropertyChanged("UserId");
            }
        }

        private Guid _EmailTemplateId;
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public Guid EmailTemplateId
        {
            get
            {
                return _EmailTemplateId;
            }
            set
            {
                ReportPropertyChanging("EmailTemplateId");
                _EmailTemplateId = value;
                ReportPropertyChanged("EmailTemplateId");
            }
        }

        private int _EmailTemplateTypeId;
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public int EmailTemplateTypeId
        {
            get
            {
                return _EmailTemplateTypeId;
            }
            set
            {
                ReportPropertyChanging("EmailTemplateTypeId");
                _EmailTemplateTypeId = value;
                ReportPropertyChanged("EmailTemplateTypeId");
            }
        }

        /// <summary>
        /// Left null by the factory and set only through this property.
        /// </summary>
        private Nullable<System.DateTime> _SentDateTime;
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> SentDateTime
        {
            get
            {
                return _SentDateTime;
            }
            set
            {
                ReportPropertyChanging("SentDateTime");
                _SentDateTime = value;
                ReportPropertyChanged("SentDateTime");
            }
        }

        /// <summary>
        /// Left null by the factory, like SentDateTime.
        /// </summary>
        private Nullable<Guid> _PerformerUserId;
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<Guid> PerformerUserId
        {
            get
            {
                return _PerformerUserId;
            }
            set
            {
                ReportPropertyChanging("PerformerUserId");
                _PerformerUserId = value;
                ReportPropertyChanged("PerformerUserId");
            }
        }

        /// <summary>
        /// The accessors use the qualified name FoxModel.FK_CompanyNotificationAudit_Company, built
        /// from this attribute's namespace and relationship name; the two must stay identical for
        /// the navigation to resolve.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyNotificationAudit_Company", "Company")]
        public Company Company
        {
            get
            {
                // Returns null when the reference has no related Company.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_CompanyNotificationAudit_Company", "Company").Value;
            }
            // Setting Value relinks the audit to another Company or, with null, drops the link;
            // CompanyReference sees the change because it is the same reference object.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_CompanyNotificationAudit_Company", "Company").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Company> CompanyReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_CompanyNotificationAudit_Company", "Company");
            }
            set
            {
                // A null assignment is ignored; a non-null value becomes this end's reference
                // object.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Company>("FoxModel.FK_CompanyNotificationAudit_Company", "Company", value);
                }
            }
        }

        /// <summary>
        /// XmlIgnore and SoapIgnore keep the EmailTemplate entity out of XML and SOAP output, while
        /// DataMember still includes it for the data contract serializer.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyNotificationAudit_EmailTemplate", "EmailTemplate")]
        public EmailTemplate EmailTemplate
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_CompanyNotificationAudit_EmailTemplate", "EmailTemplate").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_CompanyNotificationAudit_EmailTemplate", "EmailTemplate").Value = value;
            }
        }

        /// <summary>
        /// Hidden from designers by Browsable(false) but still a data member, so serializers carry
        /// the EmailTemplate reference object along with the entity.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<EmailTemplate> EmailTemplateReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_CompanyNotificationAudit_EmailTemplate", "EmailTemplate");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EmailTemplate>("FoxModel.FK_CompanyNotificationAudit_EmailTemplate", "EmailTemplate", value);
                }
            }
        }

        /// <summary>
        /// EmailTemplateTypeId and this navigation both refer to the template type, but the class
        /// keeps them as separate members and sets neither from the other.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyNotificationAudit_EmailTemplateType", "EmailTemplateType")]
        public EmailTemplateType EmailTemplateType
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplateType>("FoxModel.FK_CompanyNotificationAudit_EmailTemplateType", "EmailTemplateType").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplateType>("FoxModel.FK_CompanyNotificationAudit_EmailTemplateType", "EmailTemplateType").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<EmailTemplateType> EmailTemplateTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplateType>("FoxModel.FK_CompanyNotificationAudit_EmailTemplateType", "EmailTemplateType");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EmailTemplateType>("FoxModel.FK_CompanyNotificationAudit_EmailTemplateType", "EmailTemplateType", value);
                }
            }
        }

        /// <summary>
        /// PerformerUser and ReceiverUser both use the role name User; only the distinct
        /// relationship names FK_CompanyNotificationAudit_PerformerUser and
        /// FK_CompanyNotificationAudit_ReceiverUser keep the two links apart, so copying one
        /// accessor into the other without changing the name would merge them.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyNotificationAudit_PerformerUser", "User")]
        public User PerformerUser
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_CompanyNotificationAudit_PerformerUser", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_CompanyNotificationAudit_PerformerUser", "User").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<User> PerformerUserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_CompanyNotificationAudit_PerformerUser", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_CompanyNotificationAudit_PerformerUser", "User", value);
                }
            }
        }

        /// <summary>
        /// The ReceiverUser relationship string appears in every accessor of this property pair and
        /// must match in each; a mismatch would send reads and writes to different relationships.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyNotificationAudit_ReceiverUser", "User")]
        public User ReceiverUser
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_CompanyNotificationAudit_ReceiverUser", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_CompanyNotificationAudit_ReceiverUser", "User").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<User> ReceiverUserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_CompanyNotificationAudit_ReceiverUser", "User");
            }
            set
            {
                // Skipped for null, as with the other reference setters, so the ReceiverUser link
                // cannot be removed through this property; assigning ReceiverUser = null does
                // that.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_CompanyNotificationAudit_ReceiverUser", "User", value);
                }
            }
        }
    }
}
