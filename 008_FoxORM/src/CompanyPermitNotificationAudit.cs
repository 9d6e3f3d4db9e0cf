/*
 * Records one notification about a company permit as an Entity Framework EntityObject in the
 * FoxModel model. It holds a Guid key, a required permit id, user id, email template id and
 * integer template type id, plus an optional sent time and optional performer id. The factory
 * fills every non-nullable column. Each setter wraps the assignment in partial Changing/Changed
 * hooks around ReportPropertyChanging and ReportPropertyChanged, so the owning context tracks
 * edits. Five navigations (permit, template, template type, performer user and receiver user) are
 * each a pair of members over one RelationshipManager reference named by a FoxModel association.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Fox.ORM
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="CompanyPermitNotificationAudit")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class CompanyPermitNotificationAudit : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new CompanyPermitNotificationAudit object.
        /// </summary>
        /// <param name="companyPermitNotificationAuditId">Initial value of the CompanyPermitNotificationAuditId property.</param>
        /// <param name="companyPermitId">Initial value of the CompanyPermitId property.</param>
        /// <param name="userId">Initial value of the UserId property.</param>
        /// <param name="emailTemplateId">Initial value of the EmailTemplateId property.</param>
        /// <param name="emailTemplateTypeId">Initial value of the EmailTemplateTypeId property.</param>
        public static CompanyPermitNotificationAudit CreateCompanyPermitNotificationAudit(global::System.Guid companyPermitNotificationAuditId, global::System.Guid companyPermitId, global::System.Guid userId, global::System.Guid emailTemplateId, global::System.Int32 emailTemplateTypeId)
        {
            // Assigns through the setters, so hooks and notifications run even here; the key plus
            // all four IsNullable=false columns are set, while SentDateTime and PerformerUserId
            // stay null unless assigned afterwards.
            CompanyPermitNotificationAudit CompanyPermitNotificationAudit = new CompanyPermitNotificationAudit();
            CompanyPermitNotificationAudit.CompanyPermitNotificationAuditId = companyPermitNotificationAuditId;
            CompanyPermitNotificationAudit.CompanyPermitId = companyPermitId;
            CompanyPermitNotificationAudit.UserId = userId;
            CompanyPermitNotificationAudit.EmailTemplateId = emailTemplateId;
            CompanyPermitNotificationAudit.EmailTemplateTypeId = emailTemplateTypeId;
            return CompanyPermitNotificationAudit;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CompanyPermitNotificationAuditId
        {
            get
            {
                return _CompanyPermitNotificationAuditId;
            }
            set
            {
                // The equality guard applies only to the key: assigning the Guid already held is a
                // no-op, so no notifications fire and a tracked entity's key is never reported as
                // changing.
                if (_CompanyPermitNotificationAuditId != value)
                {
                    // The order is fixed: Changing hook with the incoming value, framework notice,
                    // assignment, framework completion, Changed hook. An exception thrown before
                    // the assignment leaves the previous key untouched.
                    OnCompanyPermitNotificationAuditIdChanging(value);
                    ReportPropertyChanging("CompanyPermitNotificationAuditId");
                    // For a Guid, SetValidValue has nothing to reject and returns the value
                    // unchanged.
                    _CompanyPermitNotificationAuditId = StructuralObject.SetValidValue(value, "CompanyPermitNotificationAuditId");
                    ReportPropertyChanged("CompanyPermitNotificationAuditId");
                    OnCompanyPermitNotificationAuditIdChanged();
                }
            }
        }
        /// <summary>
        /// Backing store for the seven mapped columns; writing these fields directly skips
        /// ReportPropertyChanging/ReportPropertyChanged, so the context would not record the edit.
        /// </summary>
        private global::System.Guid _CompanyPermitNotificationAuditId;
        /// <summary>
        /// Unlike CompanyPermitNote, the permit id here is a plain Guid rather than a nullable one,
        /// so this entity cannot hold a null permit id.
        /// </summary>
        private global::System.Guid _CompanyPermitId;
        private global::System.Guid _UserId;
        private global::System.Guid _EmailTemplateId;
        /// <summary>
        /// EmailTemplateTypeId is the only Int32 id on this entity; every other id is a Guid.
        /// </summary>
        private global::System.Int32 _EmailTemplateTypeId;
        private Nullable<global::System.DateTime> _SentDateTime;
        private Nullable<global::System.Guid> _PerformerUserId;
        /// <summary>
        /// Partial hooks for each column; any left without an implementation in another part of the
        /// class disappear along with their calls, so the setters then only notify and assign.
        /// </summary>
        partial void OnCompanyPermitNotificationAuditIdChanging(global::System.Guid value);
        partial void OnCompanyPermitNotificationAuditIdChanged();
        partial void OnCompanyPermitIdChanging(global::System.Guid value);
        partial void OnCompanyPermitIdChanged();
        partial void OnUserIdChanging(global::System.Guid value);
        partial void OnUserIdChanged();
        partial void OnEmailTemplateIdChanging(global::System.Guid value);
        partial void OnEmailTemplateIdChanged();
        partial void OnEmailTemplateTypeIdChanging(global::System.Int32 value);
        partial void OnEmailTemplateTypeIdChanged();
        partial void OnSentDateTimeChanging(Nullable<global::System.DateTime> value);
        partial void OnSentDateTimeChanged();
        partial void OnPerformerUserIdChanging(Nullable<global::System.Guid> value);
        partial void OnPerformerUserIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CompanyPermitId
        {
            get
            {
                return _CompanyPermitId;
            }
            set
            {
                // No equality guard here: reassigning the same permit id still raises
                // PropertyChanging and PropertyChanged and marks the column modified on a tracked
                // entity.
                OnCompanyPermitIdChanging(value);
                ReportPropertyChanging("CompanyPermitId");
                _CompanyPermitId = StructuralObject.SetValidValue(value, "CompanyPermitId");
                ReportPropertyChanged("CompanyPermitId");
                OnCompanyPermitIdChanged();
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                // UserId is a required scalar only; the PerformerUser and ReceiverUser navigations
                // below are read from the relationship manager, not from this field.
                OnUserIdChanging(value);
                ReportPropertyChanging("UserId");
                _UserId = StructuralObject.SetValidValue(value, "UserId");
                ReportPropertyChanged("UserId");
                OnUserIdChanged();
            }
        }
    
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
                // The Changing hook receives the new id before the field is overwritten, so an
                // implementation can still read the current EmailTemplateId for comparison.
                OnEmailTemplateIdChanging(value);
                ReportPropertyChanging("EmailTemplateId");
                _EmailTemplateId = StructuralObject.SetValidValue(value, "EmailTemplateId");
                ReportPropertyChanged("EmailTemplateId");
                OnEmailTemplateIdChanged();
            }
        }
    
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
                // An Int32 passes through the same hook and notification sequence as the Guid
                // columns, and SetValidValue returns it unchanged.
                OnEmailTemplateTypeIdChanging(value);
                ReportPropertyChanging("EmailTemplateTypeId");
                _EmailTemplateTypeId = StructuralObject.SetValidValue(value, "EmailTemplateTypeId");
                ReportPropertyChanged("EmailTemplateTypeId");
                OnEmailTemplateTypeIdChanged();
            }
        }
    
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
                // SentDateTime is nullable, so both null and a date are stored as given, with the
                // same notifications either way.
                OnSentDateTimeChanging(value);
                ReportPropertyChanging("SentDateTime");
                _SentDateTime = StructuralObject.SetValidValue(value, "SentDateTime");
                ReportPropertyChanged("SentDateTime");
                OnSentDateTimeChanged();
            }
        }
    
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
                // PerformerUserId is kept separately from the PerformerUser navigation, which
                // takes its value from the relationship manager rather than this field.
                OnPerformerUserIdChanging(value);
                ReportPropertyChanging("PerformerUserId");
                _PerformerUserId = StructuralObject.SetValidValue(value, "PerformerUserId");
                ReportPropertyChanged("PerformerUserId");
                OnPerformerUserIdChanged();
            }
        }

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermitNotificationAudit_CompanyPermit", "CompanyPermit")]
        public CompanyPermit CompanyPermit
        {
            // "FoxModel" plus "FK_CompanyPermitNotificationAudit_CompanyPermit" gives the full
            // relationship name used below; the second argument, "CompanyPermit", is the target
            // role at the other end.
            get
            {
                // Returns null when the reference holds no permit, for example on a fresh object
                // from the factory, or before Load() has been called.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CompanyPermit>("FoxModel.FK_CompanyPermitNotificationAudit_CompanyPermit", "CompanyPermit").Value;
            }
            // Assigning through Value adds or replaces the relationship entry for this audit;
            // assigning null removes it.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CompanyPermit>("FoxModel.FK_CompanyPermitNotificationAudit_CompanyPermit", "CompanyPermit").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<CompanyPermit> CompanyPermitReference
        {
            get
            {
                // Returns the EntityReference wrapper, giving access to Load(), IsLoaded and
                // EntityKey without needing the permit entity itself.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CompanyPermit>("FoxModel.FK_CompanyPermitNotificationAudit_CompanyPermit", "CompanyPermit");
            }
            set
            {
                // Null is ignored, so this setter never clears an existing reference; non-null
                // values are attached through InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<CompanyPermit>("FoxModel.FK_CompanyPermitNotificationAudit_CompanyPermit", "CompanyPermit", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermitNotificationAudit_EmailTemplate", "EmailTemplate")]
        public EmailTemplate EmailTemplate
        {
            // A renamed association must be updated in each of the four calls of this pair and in
            // the attribute, since every one repeats the relationship and role strings.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_CompanyPermitNotificationAudit_EmailTemplate", "EmailTemplate").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_CompanyPermitNotificationAudit_EmailTemplate", "EmailTemplate").Value = value;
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
                // Gives the EmailTemplate reference object, where Load() and EntityKey are
                // available.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_CompanyPermitNotificationAudit_EmailTemplate", "EmailTemplate");
            }
            set
            {
                // As with the other reference setters, only a non-null value is passed on to
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EmailTemplate>("FoxModel.FK_CompanyPermitNotificationAudit_EmailTemplate", "EmailTemplate", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermitNotificationAudit_EmailTemplateType", "EmailTemplateType")]
        public EmailTemplateType EmailTemplateType
        {
            // XmlIgnore and SoapIgnore keep the related template type out of XML and SOAP
            // serialization, while DataMember still includes it for the DataContract serializer,
            // where IsReference=true preserves shared instances.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplateType>("FoxModel.FK_CompanyPermitNotificationAudit_EmailTemplateType", "EmailTemplateType").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplateType>("FoxModel.FK_CompanyPermitNotificationAudit_EmailTemplateType", "EmailTemplateType").Value = value;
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
                // Returns the EmailTemplateType reference, from which the related type can be
                // loaded or its key read.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplateType>("FoxModel.FK_CompanyPermitNotificationAudit_EmailTemplateType", "EmailTemplateType");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EmailTemplateType>("FoxModel.FK_CompanyPermitNotificationAudit_EmailTemplateType", "EmailTemplateType", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermitNotificationAudit_PerformerUser", "User")]
        public User PerformerUser
        {
            // PerformerUser and ReceiverUser both target role "User"; only the association names
            // ending in _PerformerUser and _ReceiverUser tell them apart.
            get
            {
                // Returns null when this reference holds no User.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_CompanyPermitNotificationAudit_PerformerUser", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_CompanyPermitNotificationAudit_PerformerUser", "User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<User> PerformerUserReference
        {
            get
            {
                // Exposes the performer's EntityReference for explicit loading or key access.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_CompanyPermitNotificationAudit_PerformerUser", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_CompanyPermitNotificationAudit_PerformerUser", "User", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermitNotificationAudit_ReceiverUser", "User")]
        public User ReceiverUser
        {
            get
            {
                // Reads the receiver from its own association, so it can be a different User from
                // PerformerUser.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_CompanyPermitNotificationAudit_ReceiverUser", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_CompanyPermitNotificationAudit_ReceiverUser", "User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<User> ReceiverUserReference
        {
            get
            {
                // Exposes the receiver's EntityReference for explicit loading or key access.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_CompanyPermitNotificationAudit_ReceiverUser", "User");
            }
            set
            {
                // Null is ignored here too; only a non-null reference replaces the receiver's
                // entry through InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_CompanyPermitNotificationAudit_ReceiverUser", "User", value);
                }
            }
        }

        #endregion
    
    }
}
