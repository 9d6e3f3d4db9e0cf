/*
 * Maps the DocumentType entity of the FoxModel model onto an Entity Framework EntityObject, with
 * change-tracked scalar properties, relationship-managed collections and a few hand-written
 * members. DescriptionType and TypeString render the RequiredBy integer through the
 * DocumentTypeTypes enum, and zero is treated as matching every requested type.
 * GetRequiredDocumentTypes builds a deferred LINQ query over the context's
 * LocationRequiredDocumentTypes rows and projects each matching row to its DocumentType. Each
 * scalar setter runs the same sequence of partial hook, change report, validation, store, change
 * report and hook, so the object context's change tracker sees the assignment.
 */
namespace Fox.ORM {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="DocumentType")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class DocumentType : EntityObject
    {
        #region Primitive Properties
        /// <summary>
        /// Display text built from Description and RequiredBy. With RequiredBy zero it is
        /// Description alone. Otherwise the enum name follows in parentheses. A RequiredBy value
        /// that has no named member in DocumentTypeTypes prints as its digits, because
        /// Enum.ToString falls back to the number, giving for example "Passport (7)".
        /// </summary>
        public string DescriptionType
        {
            get
            {
                // Zero is tested on the raw integer before casting, so zero never shows in
                // parentheses, even if the enum has a member named for zero.
                if (RequiredBy != 0)
                    return string.Format("{0} ({1})", Description, (DocumentTypeTypes)RequiredBy);
                else
                    return Description;
            }
        }

        /// <summary>
        /// The enum name of RequiredBy for display, or an empty string when RequiredBy is zero.
        /// This is the same zero rule as DescriptionType, without the description.
        /// </summary>
        public string TypeString
        {
            get
            {
                if (RequiredBy != 0)
                    return ((DocumentTypeTypes)RequiredBy).ToString();
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Convenience overload with no visit filters. It passes null for both visit ids, so the
        /// full overload below skips both optional Where clauses.
        /// </summary>
        public static IEnumerable<DocumentType> GetRequiredDocumentTypes(IEnumerable<int> LocationIds, DocumentTypeTypes DocumentType, BriroTo db)
        {
            return GetRequiredDocumentTypes(LocationIds, DocumentType, null, null, db);
        }

        /// <summary>
        /// Returns the document types required at any of the given locations for the requested
        /// DocumentTypeTypes value, optionally narrowed by visit type and visit user type. The
        /// result is an unexecuted query, so it runs against db only when enumerated, and db must
        /// still be usable at that point. No Distinct is applied, so a document type linked to
        /// several matching rows, for example at two of the given locations, appears once per row.
        /// </summary>
        public static IEnumerable<DocumentType> GetRequiredDocumentTypes(IEnumerable<int> LocationIds, DocumentTypeTypes DocumentType, Guid? VisitTypeId, Guid? VisitUserTypeId, BriroTo db)
        {
            // LocationIds.Contains becomes a membership test in the store query, and an empty
            // LocationIds matches no rows. Types with RequiredBy zero pass whatever value is
            // requested. For example, requesting value 2 keeps types with RequiredBy 0 or 2 and
            // drops those with 1.
            var query = (from lrdt in db.LocationRequiredDocumentTypes
                         where LocationIds.Contains(lrdt.LocationId)
                         where lrdt.DocumentType.RequiredBy == 0 || lrdt.DocumentType.RequiredBy == (int)DocumentType
                         select lrdt);

            // A row with a null VisitTypeId applies to every visit type, so it is kept alongside
            // rows whose id matches. When the argument itself is null, this filter is not added
            // and rows for all visit types pass.
            if (VisitTypeId != null)
                query = query.Where(lrdt => lrdt.VisitTypeId == null || lrdt.VisitTypeId == VisitTypeId);

            // Same rule for the visit user type. Null on the row means any, and a null argument
            // leaves this filter out entirely.
            if (VisitUserTypeId != null)
                query = query.Where(lrdt => lrdt.VisitUserTypeId == null || lrdt.VisitUserTypeId == VisitUserTypeId);

            // Projects through the navigation property inside the query, so the query provider
            // fetches the related DocumentType entities in the same store query instead of loading
            // each row first.
            return query.Select(lrdt => lrdt.DocumentType);
        }

        #endregion

        #region Factory Method
        /// <summary>
        /// Create a new DocumentType object.
        /// </summary>
        /// <param name="documentTypeId">Initial value of the DocumentTypeId property.</param>
        /// <param name="requiredBy">Initial value of the RequiredBy property.</param>
        /// <param name="description">Initial value of the Description property.</param>
        /// <param name="allowEmail">Initial value of the AllowEmail property.</param>
        /// <param name="isEnabled">Initial value of the IsEnabled property.</param>
        public static DocumentType CreateDocumentType(global::System.Guid documentTypeId, global::System.Int32 requiredBy, global::System.String description, global::System.Boolean allowEmail, global::System.Boolean isEnabled)
        {
            // Only the non-nullable properties are set. ExpiryWarning, NotifyUserOnExpiry,
            // RequiredExpiryDate and AllowDocumentLocation stay null until assigned, and the new
            // object is not attached to any context here.
            DocumentType documentType = new DocumentType();
            documentType.DocumentTypeId = documentTypeId;
            documentType.RequiredBy = requiredBy;
            documentType.Description = description;
            documentType.AllowEmail = allowEmail;
            documentType.IsEnabled = isEnabled;
            return documentType;
        }
        #endregion

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Guid DocumentTypeId
        {
            get
            {
                return _DocumentTypeId;
            }
            set
            {
                // Key setter. The inequality check makes assigning the current id a no-op that
                // raises no change events. The non-key setters below report a change on every
                // assignment, even of an unchanged value.
                if (_DocumentTypeId != value)
                {
                    // Order matters. The Changing hook and ReportPropertyChanging run before the
                    // field is written, so tracking can capture the old value.
                    // ReportPropertyChanged and the Changed hook run only after the new value is
                    // stored.
                    OnDocumentTypeIdChanging(value);
                    ReportPropertyChanging("DocumentTypeId");
                    _DocumentTypeId = StructuralObject.SetValidValue(value, "DocumentTypeId");
                    ReportPropertyChanged("DocumentTypeId");
                    OnDocumentTypeIdChanged();
                }
            }
        }
        private global::System.Guid _DocumentTypeId;
        /// <summary>
        /// Partial hooks. Calls to them do nothing unless another part of this partial class gives
        /// them a body, which is where custom checks or reactions to a change belong.
        /// </summary>
        partial void OnDocumentTypeIdChanging(global::System.Guid value);
        partial void OnDocumentTypeIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Int32 RequiredBy
        {
            get
            {
                return _RequiredBy;
            }
            set
            {
                // No equality check here, unlike the key, so assigning the same number still
                // raises both change notifications.
                OnRequiredByChanging(value);
                ReportPropertyChanging("RequiredBy");
                // RequiredBy is read by DescriptionType, TypeString and the
                // GetRequiredDocumentTypes filter, where zero has its special meaning.
                _RequiredBy = StructuralObject.SetValidValue(value, "RequiredBy");
                ReportPropertyChanged("RequiredBy");
                OnRequiredByChanged();
            }
        }
        private global::System.Int32 _RequiredBy;
        partial void OnRequiredByChanging(global::System.Int32 value);
        partial void OnRequiredByChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                // The false argument declares Description non-nullable, so SetValidValue throws
                // instead of storing null. This matches IsNullable = false on the attribute above.
                _Description = StructuralObject.SetValidValue(value, false, "Description");
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private global::System.String _Description;
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Boolean AllowEmail
        {
            get
            {
                return _AllowEmail;
            }
            set
            {
                OnAllowEmailChanging(value);
                ReportPropertyChanging("AllowEmail");
                _AllowEmail = StructuralObject.SetValidValue(value, "AllowEmail");
                ReportPropertyChanged("AllowEmail");
                OnAllowEmailChanged();
            }
        }
        private global::System.Boolean _AllowEmail;
        partial void OnAllowEmailChanging(global::System.Boolean value);
        partial void OnAllowEmailChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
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
                _IsEnabled = StructuralObject.SetValidValue(value, "IsEnabled");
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
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> ExpiryWarning
        {
            get
            {
                return _ExpiryWarning;
            }
            set
            {
                OnExpiryWarningChanging(value);
                ReportPropertyChanging("ExpiryWarning");
                // Nullable like the remaining scalar properties, so null is stored without
                // validation error and the factory never sets it.
                _ExpiryWarning = StructuralObject.SetValidValue(value, "ExpiryWarning");
                ReportPropertyChanged("ExpiryWarning");
                OnExpiryWarningChanged();
            }
        }
        private Nullable<global::System.Int32> _ExpiryWarning;
        partial void OnExpiryWarningChanging(Nullable<global::System.Int32> value);
        partial void OnExpiryWarningChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> NotifyUserOnExpiry
        {
            get
            {
                return _NotifyUserOnExpiry;
            }
            set
            {
                OnNotifyUserOnExpiryChanging(value);
                ReportPropertyChanging("NotifyUserOnExpiry");
                _NotifyUserOnExpiry = StructuralObject.SetValidValue(value, "NotifyUserOnExpiry");
                ReportPropertyChanged("NotifyUserOnExpiry");
                OnNotifyUserOnExpiryChanged();
            }
        }
        private Nullable<global::System.Boolean> _NotifyUserOnExpiry;
        partial void OnNotifyUserOnExpiryChanging(Nullable<global::System.Boolean> value);
        partial void OnNotifyUserOnExpiryChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> RequiredExpiryDate
        {
            get
            {
                return _RequiredExpiryDate;
            }
            set
            {
                OnRequiredExpiryDateChanging(value);
                ReportPropertyChanging("RequiredExpiryDate");
                _RequiredExpiryDate = StructuralObject.SetValidValue(value, "RequiredExpiryDate");
                ReportPropertyChanged("RequiredExpiryDate");
                OnRequiredExpiryDateChanged();
            }
        }
        private Nullable<global::System.Boolean> _RequiredExpiryDate;
        partial void OnRequiredExpiryDateChanging(Nullable<global::System.Boolean> value);
        partial void OnRequiredExpiryDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> AllowDocumentLocation
        {
            get
            {
                return _AllowDocumentLocation;
            }
            set
            {
                OnAllowDocumentLocationChanging(value);
                ReportPropertyChanging("AllowDocumentLocation");
                _AllowDocumentLocation = StructuralObject.SetValidValue(value, "AllowDocumentLocation");
                ReportPropertyChanged("AllowDocumentLocation");
                OnAllowDocumentLocationChanged();
            }
        }
        private Nullable<global::System.Boolean> _AllowDocumentLocation;
        partial void OnAllowDocumentLocationChanging(Nullable<global::System.Boolean> value);
        partial void OnAllowDocumentLocationChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Document_DocumentType", "Document")]
        public EntityCollection<Document> Documents
        {
            get
            {
                // The relationship manager supplies the collection for this relationship name and
                // target role. Adding or removing items changes the tracked relationship rather
                // than a plain list.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Document>("FoxModel.FK_Document_DocumentType", "Document");
            }
            set
            {
                // A null assignment is ignored and leaves the current collection in place. Only a
                // non-null collection is handed to InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Document>("FoxModel.FK_Document_DocumentType", "Document", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationRequiredDocumentType_DocumentType", "LocationRequiredDocumentType")]
        public EntityCollection<LocationRequiredDocumentType> LocationRequiredDocumentTypes
        {
            get
            {
                // Rows linking this document type to locations, through the same relationship that
                // GetRelatedCollection resolves here. GetRequiredDocumentTypes queries these rows
                // from the context side.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<LocationRequiredDocumentType>("FoxModel.FK_LocationRequiredDocumentType_DocumentType", "LocationRequiredDocumentType");
            }
            set
            {
                // Null is ignored here as well, and a non-null value initializes the related
                // collection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<LocationRequiredDocumentType>("FoxModel.FK_LocationRequiredDocumentType_DocumentType", "LocationRequiredDocumentType", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_DocumentTypeNotification_DocumentType", "DocumentTypeNotification")]
        public EntityCollection<DocumentTypeNotification> DocumentTypeNotifications
        {
            get
            {
                // Notification settings that point at this document type. It is the inverse side
                // of DocumentTypeNotification.DocumentType.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DocumentTypeNotification>("FoxModel.FK_DocumentTypeNotification_DocumentType", "DocumentTypeNotification");
            }
            set
            {
                // Null is ignored, as in the other collection setters.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DocumentTypeNotification>("FoxModel.FK_DocumentTypeNotification_DocumentType", "DocumentTypeNotification", value);
                }
            }
        }

        #endregion

    }
}
