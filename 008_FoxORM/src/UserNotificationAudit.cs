/*
 * Records one notification sent to a user as an Entity Framework EntityObject in the FoxModel
 * model. It holds the recipient, the email template and template type, the send time and the user
 * who performed the action. Scalars live in private fields behind setters that call partial hooks
 * and report changes to the change tracker in a fixed order. Four navigation properties resolve
 * related entities through the RelationshipManager by relationship and role name. Two of them,
 * User and PerformerUser, both target the User type and are told apart only by their relationship
 * names. CreateUserNotificationAudit fills the two non-nullable Guids and leaves the rest null.
 */
using System;

namespace Fox.ORM
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="UserNotificationAudit")]
    public partial class UserNotificationAudit : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new UserNotificationAudit object.
        /// </summary>
        /// <param name="userNotificationAuditId">Initial value of the UserNotificationAuditId property.</param>
        /// <param name="userId">Initial value of the UserId property.</param>
        public static UserNotificationAudit CreateUserNotificationAudit(global::System.Guid userNotificationAuditId, global::System.Guid userId)
        {
            // Both required values go through the property setters, so change hooks and
            // notifications fire while the object is being built; EmailTemplateId,
            // EmailTemplateTypeId, SentDateTime and PerformerUserId remain null.
            var userNotificationAudit = new UserNotificationAudit();
            userNotificationAudit.UserNotificationAuditId = userNotificationAuditId;
            userNotificationAudit.UserId = userId;
            return userNotificationAudit;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid UserNotificationAuditId
        {
            // Returns the stored key without any context access.
            get
            {
                return _UserNotificationAuditId;
            }
            set
            {
                // The equality guard skips the whole sequence when the key is unchanged. The
                // change tracker refuses edits to key members of an attached entity, so without
                // the guard even a same-value assignment on a tracked audit row would be reported
                // as a key change.
                if (_UserNotificationAuditId != value)
                {
                    // Order matters: the Changing hook sees the new value while the field still
                    // holds the old one, then ReportPropertyChanging, the write,
                    // ReportPropertyChanged and the Changed hook follow, so listeners observe
                    // consistent before and after states.
                    OnUserNotificationAuditIdChanging(value);
                    ReportPropertyChanging("UserNotificationAuditId");
                    // For Guid values SetValidValue returns its input; the property name argument
                    // is used only for error reporting.
                    _UserNotificationAuditId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserNotificationAuditId");
                    ReportPropertyChanged("UserNotificationAuditId");
                    OnUserNotificationAuditIdChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the entity key.
        /// </summary>
        private global::System.Guid _UserNotificationAuditId;
        /// <summary>
        /// Partial hook declarations; without a body elsewhere in the partial class, calls to them
        /// do nothing.
        /// </summary>
        partial void OnUserNotificationAuditIdChanging(global::System.Guid value);
        partial void OnUserNotificationAuditIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid UserId
        {
            get
            {
                // This UserId is a non-nullable Guid here, unlike the nullable UserId on the note
                // entities, so every audit row names a recipient value.
                return _UserId;
            }
            set
            {
                // No equality check: writing the current value still fires both hooks and both
                // change notifications.
                OnUserIdChanging(value);
                ReportPropertyChanging("UserId");
                // SetValidValue returns the Guid unchanged.
                _UserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserId");
                ReportPropertyChanged("UserId");
                OnUserIdChanged();
            }
        }
        /// <summary>
        /// Backing field for the recipient id; the getter and setter use it without conversion.
        /// </summary>
        private global::System.Guid _UserId;
        partial void OnUserIdChanging(global::System.Guid value);
        partial void OnUserIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> EmailTemplateId
        {
            get
            {
                return _EmailTemplateId;
            }
            set
            {
                // EmailTemplateId is nullable, so an audit row can exist with no template
                // recorded; null is passed through SetValidValue without error.
                OnEmailTemplateIdChanging(value);
                ReportPropertyChanging("EmailTemplateId");
                _EmailTemplateId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "EmailTemplateId");
                ReportPropertyChanged("EmailTemplateId");
                OnEmailTemplateIdChanged();
            }
        }
        private Nullable<global::System.Guid> _EmailTemplateId;
        partial void OnEmailTemplateIdChanging(Nullable<global::System.Guid> value);
        partial void OnEmailTemplateIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Int32> EmailTemplateTypeId
        {
            get
            {
                return _EmailTemplateTypeId;
            }
            set
            {
                // EmailTemplateTypeId is a nullable Int32, separate from EmailTemplateId; setting
                // one does not touch the other.
                OnEmailTemplateTypeIdChanging(value);
                ReportPropertyChanging("EmailTemplateTypeId");
                _EmailTemplateTypeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "EmailTemplateTypeId");
                ReportPropertyChanged("EmailTemplateTypeId");
                OnEmailTemplateTypeIdChanged();
            }
        }
        private Nullable<global::System.Int32> _EmailTemplateTypeId;
        partial void OnEmailTemplateTypeIdChanging(Nullable<global::System.Int32> value);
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
                // SentDateTime is never set inside this class; it stays null until a caller or the
                // materializer supplies a value.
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
                // Only the scalar id is stored here; the PerformerUser navigation property reaches
                // the related entity through its own relationship.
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
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserNotificationAudit_EmailTemplate", "EmailTemplate")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public EmailTemplate EmailTemplate
        {
            get
            {
                // Resolves the EmailTemplate through relationship
                // FoxModel.FK_UserNotificationAudit_EmailTemplate and role EmailTemplate; Value is
                // null when nothing is attached or loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_UserNotificationAudit_EmailTemplate", "EmailTemplate").Value;
            }
            // Setting the entity or null changes the relationship in the RelationshipManager, so
            // EmailTemplateReference observes the same change.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_UserNotificationAudit_EmailTemplate", "EmailTemplate").Value = value;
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
                // Exposes the reference object so callers can load the template on demand or read
                // its key without materializing it.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_UserNotificationAudit_EmailTemplate", "EmailTemplate");
            }
            set
            {
                // A null value is ignored; a non-null reference, such as one produced by
                // deserialization, is initialized under the same relationship and role names as
                // the getter.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EmailTemplate>("FoxModel.FK_UserNotificationAudit_EmailTemplate", "EmailTemplate", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserNotificationAudit_EmailTemplateType", "EmailTemplateType")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public EmailTemplateType EmailTemplateType
        {
            get
            {
                // Uses relationship FoxModel.FK_UserNotificationAudit_EmailTemplateType and role
                // EmailTemplateType; this relationship is independent of the EmailTemplate one, so
                // the two related entities are read separately.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplateType>("FoxModel.FK_UserNotificationAudit_EmailTemplateType", "EmailTemplateType").Value;
            }
            // Assigning null detaches the template type from this audit entry without touching
            // EmailTemplate.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplateType>("FoxModel.FK_UserNotificationAudit_EmailTemplateType", "EmailTemplateType").Value = value;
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
                // Returns the underlying reference for explicit loading or key inspection.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplateType>("FoxModel.FK_UserNotificationAudit_EmailTemplateType", "EmailTemplateType");
            }
            set
            {
                // Skips null and initializes non-null references in the RelationshipManager.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EmailTemplateType>("FoxModel.FK_UserNotificationAudit_EmailTemplateType", "EmailTemplateType", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserNotificationAudit_PerformerUser", "User")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public User PerformerUser
        {
            get
            {
                // PerformerUser and User both resolve to the User type with role name User. Only
                // the relationship name, here FoxModel.FK_UserNotificationAudit_PerformerUser,
                // separates them, so copying a line between the two properties without changing
                // that string would point both at the same link.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_UserNotificationAudit_PerformerUser", "User").Value;
            }
            // Assignment goes through the PerformerUser relationship only and leaves the User
            // navigation property unchanged.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_UserNotificationAudit_PerformerUser", "User").Value = value;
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
                // The reference returned here is distinct from UserReference even though both are
                // typed EntityReference<User>.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_UserNotificationAudit_PerformerUser", "User");
            }
            set
            {
                // Null is ignored; otherwise the reference is attached under the
                // FK_UserNotificationAudit_PerformerUser relationship.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_UserNotificationAudit_PerformerUser", "User", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserNotificationAudit_User", "User")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public User User
        {
            get
            {
                // Resolves the recipient through relationship
                // FoxModel.FK_UserNotificationAudit_User; the getter never reads the UserId field.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_UserNotificationAudit_User", "User").Value;
            }
            // Changing the related User here does not go through the UserId setter, so its hooks
            // do not run for this assignment.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_UserNotificationAudit_User", "User").Value = value;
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
                // Gives the recipient's reference object for loading or key access.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_UserNotificationAudit_User", "User");
            }
            set
            {
                // Null is skipped; a non-null reference is initialized for the
                // FK_UserNotificationAudit_User relationship.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_UserNotificationAudit_User", "User", value);
                }
            }
        }

        #endregion

    }

    #endregion

}
