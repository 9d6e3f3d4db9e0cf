/*
 * Maps one row of the FoxModel UserPermitNotificationAudit entity set onto an Entity Framework
 * EntityObject. It holds seven scalar columns and five navigation properties, which lead to
 * EmailTemplate, EmailTemplateType, two User ends and UserPermit. Each scalar setter brackets its
 * write with ReportPropertyChanging and ReportPropertyChanged, so the object context's change
 * tracker records the edit for the next save. Each navigation pair reads and writes through the
 * RelationshipManager, keyed by a relationship name and a target role. The static factory fills
 * the non-nullable scalars before the object is attached anywhere.
 */
namespace Fox.ORM {
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// IsReference=true makes DataContractSerializer write shared entities once and refer back to
    /// them, so cycles between related entities do not recurse. Serializable and DataMember allow
    /// the object to cross WCF or binary boundaries.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference = true)]
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="UserPermitNotificationAudit")]
    public class UserPermitNotificationAudit : EntityObject {
        /// <summary>
        /// Backing field for the entity key, the only property marked EntityKeyProperty=true in
        /// this class.
        /// </summary>
        private System.Guid _UserPermitNotificationAuditId;

        private System.Guid _UserPermitId;

        private System.Guid _UserId;

        private System.Guid _EmailTemplateId;

        private int _EmailTemplateTypeId;

        /// <summary>
        /// Nullable and absent from the factory, so a freshly created audit has no value here until
        /// one is assigned.
        /// </summary>
        private Nullable<System.DateTime> _SentDateTime;

        private Nullable<System.Guid> _PerformerUserId;

        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public System.Guid UserPermitNotificationAuditId {
            get {
                return this._UserPermitNotificationAuditId;
            }
            set {
                // The equality guard turns re-assigning the same key into a no-op. Without it,
                // ReportPropertyChanging would run for a key member, which Entity Framework
                // rejects with an exception once the entity is tracked.
                if ((this._UserPermitNotificationAuditId != value)) {
                    this.ReportPropertyChanging("UserPermitNotificationAuditId");
                    this._UserPermitNotificationAuditId = StructuralObject.SetValidValue(value, "UserPermitNotificationAuditId");
                    this.ReportPropertyChanged("UserPermitNotificationAuditId");
                }
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public System.Guid UserPermitId {
            get {
                return this._UserPermitId;
            }
            set {
                // There is no equality check on non-key setters, so assigning an identical value
                // still reports a change and marks the property modified.
                this.ReportPropertyChanging("UserPermitId");
                this._UserPermitId = StructuralObject.SetValidValue(value, "UserPermitId");
                this.ReportPropertyChanged("UserPermitId");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public System.Guid UserId {
            get {
                return this._UserId;
            }
            set {
                this.ReportPropertyChanging("UserId");
                this._UserId = StructuralObject.SetValidValue(value, "UserId");
                this.ReportPropertyChanged("UserId");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public System.Guid EmailTemplateId {
            get {
                return this._EmailTemplateId;
            }
            set {
                this.ReportPropertyChanging("EmailTemplateId");
                this._EmailTemplateId = StructuralObject.SetValidValue(value, "EmailTemplateId");
                this.ReportPropertyChanged("EmailTemplateId");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int EmailTemplateTypeId {
            get {
                return this._EmailTemplateTypeId;
            }
            set {
                this.ReportPropertyChanging("EmailTemplateTypeId");
                // SetValidValue for a non-nullable value type has nothing to reject, and returns
                // the value to store.
                this._EmailTemplateTypeId = StructuralObject.SetValidValue(value, "EmailTemplateTypeId");
                this.ReportPropertyChanged("EmailTemplateTypeId");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<System.DateTime> SentDateTime {
            get {
                return this._SentDateTime;
            }
            set {
                this.ReportPropertyChanging("SentDateTime");
                this._SentDateTime = StructuralObject.SetValidValue(value, "SentDateTime");
                this.ReportPropertyChanged("SentDateTime");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<System.Guid> PerformerUserId {
            get {
                return this._PerformerUserId;
            }
            set {
                this.ReportPropertyChanging("PerformerUserId");
                // The nullable overload accepts null, matching IsNullable=true on the attribute.
                this._PerformerUserId = StructuralObject.SetValidValue(value, "PerformerUserId");
                this.ReportPropertyChanged("PerformerUserId");
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserPermitNotificationAudit_EmailTemplate", "EmailTemplate")]
        public EmailTemplate EmailTemplate {
            get {
                // Value is null when the related EmailTemplate is neither loaded nor attached.
                // Calling Load on EmailTemplateReference, or using an Include in the query, fills
                // it.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_UserPermitNotificationAudit_EmailTemplate", "EmailTemplate").Value;
            }
            set {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_UserPermitNotificationAudit_EmailTemplate", "EmailTemplate").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<EmailTemplate> EmailTemplateReference {
            get {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_UserPermitNotificationAudit_EmailTemplate", "EmailTemplate");
            }
            set {
                // A null assignment is silently ignored, and the existing reference stays in
                // place. A non-null reference is bound to this entity's relationship, which lets a
                // deserializer hand back the reference object it rebuilt.
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<EmailTemplate>("FoxModel.FK_UserPermitNotificationAudit_EmailTemplate", "EmailTemplate", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserPermitNotificationAudit_EmailTemplateType", "EmailTemplateType")]
        public EmailTemplateType EmailTemplateType {
            get {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<EmailTemplateType>("FoxModel.FK_UserPermitNotificationAudit_EmailTemplateType", "EmailTemplateType").Value;
            }
            set {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<EmailTemplateType>("FoxModel.FK_UserPermitNotificationAudit_EmailTemplateType", "EmailTemplateType").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<EmailTemplateType> EmailTemplateTypeReference {
            get {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<EmailTemplateType>("FoxModel.FK_UserPermitNotificationAudit_EmailTemplateType", "EmailTemplateType");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<EmailTemplateType>("FoxModel.FK_UserPermitNotificationAudit_EmailTemplateType", "EmailTemplateType", value);
                }
            }
        }

        /// <summary>
        /// PerformerUser and ReceiverUser both target the role "User". Only the relationship name
        /// (…_PerformerUser vs …_ReceiverUser) tells them apart, so copying one block to make
        /// another requires changing the name.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserPermitNotificationAudit_PerformerUser", "User")]
        public User PerformerUser {
            get {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_UserPermitNotificationAudit_PerformerUser", "User").Value;
            }
            set {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_UserPermitNotificationAudit_PerformerUser", "User").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<User> PerformerUserReference {
            get {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_UserPermitNotificationAudit_PerformerUser", "User");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_UserPermitNotificationAudit_PerformerUser", "User", value);
                }
            }
        }

        /// <summary>
        /// Setting Value here relates the given User through the ReceiverUser association. The
        /// UserId scalar is not updated by this code.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserPermitNotificationAudit_ReceiverUser", "User")]
        public User ReceiverUser {
            get {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_UserPermitNotificationAudit_ReceiverUser", "User").Value;
            }
            set {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_UserPermitNotificationAudit_ReceiverUser", "User").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<User> ReceiverUserReference {
            get {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_UserPermitNotificationAudit_ReceiverUser", "User");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_UserPermitNotificationAudit_ReceiverUser", "User", value);
                }
            }
        }

        /// <summary>
        /// XmlIgnore and SoapIgnore keep the XML and SOAP serializers from walking into the
        /// UserPermit graph. DataMember still exposes it to DataContractSerializer.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserPermitNotificationAudit_UserPermit", "UserPermit")]
        public UserPermit UserPermit {
            get {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<UserPermit>("FoxModel.FK_UserPermitNotificationAudit_UserPermit", "UserPermit").Value;
            }
            set {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<UserPermit>("FoxModel.FK_UserPermitNotificationAudit_UserPermit", "UserPermit").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<UserPermit> UserPermitReference {
            get {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<UserPermit>("FoxModel.FK_UserPermitNotificationAudit_UserPermit", "UserPermit");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<UserPermit>("FoxModel.FK_UserPermitNotificationAudit_UserPermit", "UserPermit", value);
                }
            }
        }

        /// <summary>
        /// Each argument goes through its property setter, so change notifications fire on an
        /// unattached object. SentDateTime and PerformerUserId stay null, and no navigation
        /// property is set. The caller still adds the result to a context to persist it.
        /// </summary>
        public static UserPermitNotificationAudit CreateUserPermitNotificationAudit(System.Guid userPermitNotificationAuditId, System.Guid userPermitId, System.Guid userId, System.Guid emailTemplateId, int emailTemplateTypeId) {
            UserPermitNotificationAudit userPermitNotificationAudit = new UserPermitNotificationAudit();
            userPermitNotificationAudit.UserPermitNotificationAuditId = userPermitNotificationAuditId;
            userPermitNotificationAudit.UserPermitId = userPermitId;
            userPermitNotificationAudit.UserId = userId;
            userPermitNotificationAudit.EmailTemplateId = emailTemplateId;
            userPermitNotificationAudit.EmailTemplateTypeId = emailTemplateTypeId;
            return userPermitNotificationAudit;
        }
    }
}
