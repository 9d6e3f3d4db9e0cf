/*
 * Defines an Entity Framework entity, mapped to "VisitPermitNotificationAudit" in the FoxModel
 * model, that links a visit permit, a user and an email template, with an optional sent time and
 * performer. Each scalar property stores its value in a private backing field. Its setter wraps
 * every write in ReportPropertyChanging and ReportPropertyChanged so the entity's change tracker
 * sees the old and new values. Navigation properties keep no fields of their own: they ask the
 * RelationshipManager for the EntityReference named by an association and role string, and read or
 * write its Value. The static factory fills only the five non-nullable scalars and leaves
 * relationships and optional values unset.
 */
namespace Fox.ORM
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Serializable allows binary serialization, and DataContract with IsReference=true makes
    /// data-contract serialization keep object identity, so an entity reached twice through
    /// navigation properties is written once rather than duplicated.
    /// </summary>
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitPermitNotificationAudit")]
    [DataContractAttribute(IsReference=true)]
    public class VisitPermitNotificationAudit : EntityObject
    {
        /// <summary>
        /// Builds a detached instance with the five non-nullable values; SentDateTime and
        /// PerformerUserId stay null and no navigation reference is set, so a caller that needs
        /// them must assign them after the call, e.g. passing Guid.Empty for visitPermitId stores
        /// Guid.Empty unchanged.
        /// </summary>
        public static VisitPermitNotificationAudit CreateVisitPermitNotificationAudit(global::System.Guid visitPermitNotificationAuditId, global::System.Guid visitPermitId, global::System.Guid userId, global::System.Guid emailTemplateId, global::System.Int32 emailTemplateTypeId)
        {
            VisitPermitNotificationAudit visitPermitNotificationAudit = new VisitPermitNotificationAudit();
            // Each assignment goes through the property setter, not the backing field, so change
            // notifications are raised for every value even on a brand-new object.
            visitPermitNotificationAudit.VisitPermitNotificationAuditId = visitPermitNotificationAuditId;
            visitPermitNotificationAudit.VisitPermitId = visitPermitId;
            visitPermitNotificationAudit.UserId = userId;
            visitPermitNotificationAudit.EmailTemplateId = emailTemplateId;
            visitPermitNotificationAudit.EmailTemplateTypeId = emailTemplateTypeId;
            return visitPermitNotificationAudit;
        }
        /// <summary>
        /// Entity key of the row; EntityKeyProperty=true marks it as the identity the object
        /// context uses to track this instance.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VisitPermitNotificationAuditId
        {
            get
            {
                return _VisitPermitNotificationAuditId;
            }
            set
            {
                // Only this setter compares before writing, so assigning the Guid it already holds
                // raises no notifications at all.
                if (_VisitPermitNotificationAuditId != value)
                {
                    // Changing must be reported before the field is overwritten and Changed after
                    // it, so the tracker can capture the original value first; swapping the order
                    // would record the new value as the old one.
                    ReportPropertyChanging("VisitPermitNotificationAuditId");
                    // SetValidValue passes the value through the framework's check for the named
                    // property before it is stored.
                    _VisitPermitNotificationAuditId = StructuralObject.SetValidValue(value, "VisitPermitNotificationAuditId");
                    ReportPropertyChanged("VisitPermitNotificationAuditId");
                }
            }
        }
        private global::System.Guid _VisitPermitNotificationAuditId;
        
        /// <summary>
        /// Scalar counterpart of the VisitPermit navigation property further down; both exist side
        /// by side on the entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VisitPermitId
        {
            get
            {
                return _VisitPermitId;
            }
            set
            {
                // Unlike the key setter, there is no equality check, so writing the current value
                // still reports a change.
                ReportPropertyChanging("VisitPermitId");
                _VisitPermitId = StructuralObject.SetValidValue(value, "VisitPermitId");
                ReportPropertyChanged("VisitPermitId");
            }
        }
        private global::System.Guid _VisitPermitId;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid UserId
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
        private global::System.Guid _UserId;
        
        /// <summary>
        /// Non-nullable Guid, so an unset template is stored as Guid.Empty rather than null.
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
        /// Int32 identifier held next to the EmailTemplateType navigation property;
        /// IsNullable=false means it always holds a number, with 0 when never assigned.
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
        /// Nullable, so null is a valid value and is what the factory leaves in place.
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
        /// Optional Guid kept separate from UserId; null is allowed and is the default after the
        /// factory runs.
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
        
        /// <summary>
        /// XmlIgnore and SoapIgnore keep this related object out of XML and SOAP output, while
        /// DataMember still includes it in data-contract serialization.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitPermitNotificationAudit_EmailTemplate", "EmailTemplate")]
        public EmailTemplate EmailTemplate
        {
            get
            {
                // Returns the Value of the EntityReference, which is null when the related entity
                // has not been loaded or attached; the association and role strings must match the
                // model metadata exactly.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_VisitPermitNotificationAudit_EmailTemplate", "EmailTemplate").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_VisitPermitNotificationAudit_EmailTemplate", "EmailTemplate").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself so callers can inspect or load the related
        /// EmailTemplate; Browsable(false) hides it from designer property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<EmailTemplate> EmailTemplateReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_VisitPermitNotificationAudit_EmailTemplate", "EmailTemplate");
            }
            set
            {
                // A null assignment is ignored and leaves the existing reference untouched; a
                // non-null one is handed to InitializeRelatedReference, which attaches that
                // reference object to this entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EmailTemplate>("FoxModel.FK_VisitPermitNotificationAudit_EmailTemplate", "EmailTemplate", value);
                }
            }
        }
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitPermitNotificationAudit_EmailTemplateType", "EmailTemplateType")]
        public EmailTemplateType EmailTemplateType
        {
            get
            {
                // Same pattern as EmailTemplate, but through the EmailTemplateType association.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplateType>("FoxModel.FK_VisitPermitNotificationAudit_EmailTemplateType", "EmailTemplateType").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplateType>("FoxModel.FK_VisitPermitNotificationAudit_EmailTemplateType", "EmailTemplateType").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<EmailTemplateType> EmailTemplateTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplateType>("FoxModel.FK_VisitPermitNotificationAudit_EmailTemplateType", "EmailTemplateType");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EmailTemplateType>("FoxModel.FK_VisitPermitNotificationAudit_EmailTemplateType", "EmailTemplateType", value);
                }
            }
        }
        /// <summary>
        /// PerformerUser and ReceiverUser both point at the User type under the same role name
        /// "User"; only the association name string tells the two relationships apart, so copying
        /// one property into the other must change that string too.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitPermitNotificationAudit_PerformerUser", "User")]
        public User PerformerUser
        {
            get
            {
                // Null until a User is loaded or assigned for the performer association;
                // PerformerUserId is stored as a separate scalar.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitPermitNotificationAudit_PerformerUser", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitPermitNotificationAudit_PerformerUser", "User").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<User> PerformerUserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitPermitNotificationAudit_PerformerUser", "User");
            }
            set
            {
                // Guarding against null keeps a deserializer or caller from clearing the reference
                // by passing null.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_VisitPermitNotificationAudit_PerformerUser", "User", value);
                }
            }
        }
        /// <summary>
        /// Receiver side of the two User relationships, resolved through its own association name.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitPermitNotificationAudit_ReceiverUser", "User")]
        public User ReceiverUser
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitPermitNotificationAudit_ReceiverUser", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitPermitNotificationAudit_ReceiverUser", "User").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<User> ReceiverUserReference
        {
            get
            {
                // Returns the reference object for the receiver association, from which the
                // related User can be loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitPermitNotificationAudit_ReceiverUser", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_VisitPermitNotificationAudit_ReceiverUser", "User", value);
                }
            }
        }

        /// <summary>
        /// Navigation to the owning visit permit; assigning Value here changes the relationship
        /// through the RelationshipManager.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitPermitNotificationAudit_VisitPermit", "VisitPermit")]
        public VisitPermit VisitPermit
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitPermit>("FoxModel.FK_VisitPermitNotificationAudit_VisitPermit", "VisitPermit").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitPermit>("FoxModel.FK_VisitPermitNotificationAudit_VisitPermit", "VisitPermit").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<VisitPermit> VisitPermitReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitPermit>("FoxModel.FK_VisitPermitNotificationAudit_VisitPermit", "VisitPermit");
            }
            set
            {
                // As with the other reference setters, null is skipped so an existing VisitPermit
                // reference is never replaced by nothing.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitPermit>("FoxModel.FK_VisitPermitNotificationAudit_VisitPermit", "VisitPermit", value);
                }
            }
        }
    }
}
