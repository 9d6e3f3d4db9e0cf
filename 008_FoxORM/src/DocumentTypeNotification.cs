/*
 * Maps the DocumentTypeNotification entity, which links an optional DocumentType and an optional
 * User and keeps flags in the nullable integer NotificationValue. The hand-written OnExpiry
 * property reads and writes the lowest bit of that integer. It goes through the tracked
 * NotificationValue setter, so each change is reported to the context. Scalar setters follow the
 * partial hook, report, validate and store sequence. The navigation properties resolve related
 * entities through the relationship manager by relationship name and role, and each Reference
 * property exposes the underlying EntityReference.
 */
namespace Fox.ORM {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="DocumentTypeNotification")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class DocumentTypeNotification : EntityObject
    {
        #region Primitive Properties
        /// <summary>
        /// True only when NotificationValue is non-null and its lowest bit is set, and null reads
        /// as false. For example, 3 reads true and 2 reads false.
        /// </summary>
        public bool OnExpiry
        {
            get
            {
                if (NotificationValue != null)
                    return (NotificationValue & 1) == 1;
                else return false;
            }
            set
            {
                // Setting true ORs in bit 0, turning null into 1 and 4 into 5. Setting false masks
                // with 65534, which clears bit 0 and every bit from 16 upward, so 5 becomes 4 and
                // null becomes 0. Both branches store a non-null value, so any assignment leaves
                // NotificationValue set.
                if (value)
                    NotificationValue = (NotificationValue == null ? 1 : NotificationValue | 1);
                else
                    NotificationValue = (NotificationValue == null ? 0 : NotificationValue & 65534);
            }
        }
        #endregion

        #region Factory Method
        /// <summary>
        /// Create a new DocumentTypeNotification object.
        /// </summary>
        /// <param name="documentTypeNotificationId">Initial value of the DocumentTypeNotificationId property.</param>
        public static DocumentTypeNotification CreateDocumentTypeNotification(global::System.Guid documentTypeNotificationId)
        {
            // Only the key is set. DocumentTypeId, UserId and NotificationValue stay null, so
            // OnExpiry reads false until a value is assigned.
            DocumentTypeNotification documentTypeNotification = new DocumentTypeNotification();
            documentTypeNotification.DocumentTypeNotificationId = documentTypeNotificationId;
            return documentTypeNotification;
        }
        #endregion
        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Guid DocumentTypeNotificationId
        {
            get
            {
                return _DocumentTypeNotificationId;
            }
            set
            {
                // Key setter. Assigning the current id is a no-op and raises no change events,
                // while the other setters report every assignment.
                if (_DocumentTypeNotificationId != value)
                {
                    OnDocumentTypeNotificationIdChanging(value);
                    ReportPropertyChanging("DocumentTypeNotificationId");
                    _DocumentTypeNotificationId = StructuralObject.SetValidValue(value, "DocumentTypeNotificationId");
                    ReportPropertyChanged("DocumentTypeNotificationId");
                    OnDocumentTypeNotificationIdChanged();
                }
            }
        }
        private global::System.Guid _DocumentTypeNotificationId;
        partial void OnDocumentTypeNotificationIdChanging(global::System.Guid value);
        partial void OnDocumentTypeNotificationIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> DocumentTypeId
        {
            get
            {
                return _DocumentTypeId;
            }
            set
            {
                // Nullable, so a notification can hold no document type id. Like all non-key
                // setters, it reports a change on every assignment.
                OnDocumentTypeIdChanging(value);
                ReportPropertyChanging("DocumentTypeId");
                _DocumentTypeId = StructuralObject.SetValidValue(value, "DocumentTypeId");
                ReportPropertyChanged("DocumentTypeId");
                OnDocumentTypeIdChanged();
            }
        }
        private Nullable<global::System.Guid> _DocumentTypeId;
        partial void OnDocumentTypeIdChanging(Nullable<global::System.Guid> value);
        partial void OnDocumentTypeIdChanged();
    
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
                // Nullable user id, assigned with the same hook and report sequence as
                // DocumentTypeId.
                OnUserIdChanging(value);
                ReportPropertyChanging("UserId");
                _UserId = StructuralObject.SetValidValue(value, "UserId");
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> NotificationValue
        {
            get
            {
                return _NotificationValue;
            }
            set
            {
                // Every write passes through here, including those made by OnExpiry, so the
                // partial hooks see flag changes from both paths.
                OnNotificationValueChanging(value);
                ReportPropertyChanging("NotificationValue");
                _NotificationValue = StructuralObject.SetValidValue(value, "NotificationValue");
                ReportPropertyChanged("NotificationValue");
                OnNotificationValueChanged();
            }
        }
        private Nullable<global::System.Int32> _NotificationValue;
        partial void OnNotificationValueChanging(Nullable<global::System.Int32> value);
        partial void OnNotificationValueChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_DocumentTypeNotification_DocumentType", "DocumentType")]
        public DocumentType DocumentType
        {
            get
            {
                // Returns Value of the EntityReference for this relationship and role. It is null
                // when the reference currently holds no DocumentType.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DocumentType>("FoxModel.FK_DocumentTypeNotification_DocumentType", "DocumentType").Value;
            }
            // Assigns the reference's Value, so the relationship manager updates both ends.
            // Assigning null clears the link.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DocumentType>("FoxModel.FK_DocumentTypeNotification_DocumentType", "DocumentType").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<DocumentType> DocumentTypeReference
        {
            get
            {
                // Exposes the EntityReference itself, so callers can work with the reference
                // object rather than only its Value.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DocumentType>("FoxModel.FK_DocumentTypeNotification_DocumentType", "DocumentType");
            }
            set
            {
                // A null assignment is ignored. A non-null reference is passed to
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DocumentType>("FoxModel.FK_DocumentTypeNotification_DocumentType", "DocumentType", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_DocumentTypeNotification_User", "User")]
        public User User
        {
            get
            {
                // Same pattern as DocumentType above, for the User relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_DocumentTypeNotification_User", "User").Value;
            }
            // Writes through the reference's Value, so null removes the link to the user.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_DocumentTypeNotification_User", "User").Value = value;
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
                // The raw EntityReference for the User relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_DocumentTypeNotification_User", "User");
            }
            set
            {
                // Null is ignored, as in the other reference setters.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_DocumentTypeNotification_User", "User", value);
                }
            }
        }

        #endregion
    }
}
