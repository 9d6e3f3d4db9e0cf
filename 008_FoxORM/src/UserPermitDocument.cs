/*
 * Represents the link between a user permit and a document as an Entity Framework EntityObject in
 * the FoxModel model. It holds its own key plus two nullable foreign-key Guids. Each scalar setter
 * notifies the change tracker around the field write and calls partial hooks before and after. The
 * Document and UserPermit navigation properties resolve through the RelationshipManager by
 * relationship and role names. CreateUserPermitDocument sets only the key, so both link ids start
 * null.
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
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="UserPermitDocument")]
    public partial class UserPermitDocument : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new UserPermitDocument object.
        /// </summary>
        /// <param name="userPermitDocumentId">Initial value of the UserPermitDocumentId property.</param>
        public static UserPermitDocument CreateUserPermitDocument(global::System.Guid userPermitDocumentId)
        {
            // Only the key is required, so the factory leaves UserPermitId and DocumentId null and
            // the instance links to nothing until those values or the navigation properties are
            // set.
            var userPermitDocument = new UserPermitDocument();
            userPermitDocument.UserPermitDocumentId = userPermitDocumentId;
            return userPermitDocument;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid UserPermitDocumentId
        {
            // Plain field read; no context work happens here.
            get
            {
                return _UserPermitDocumentId;
            }
            set
            {
                // The key setter proceeds only on a real change. Entity Framework rejects
                // modification of a key member once the entity is tracked, and this guard lets
                // same-value assignments pass silently.
                if (_UserPermitDocumentId != value)
                {
                    // The Changing hook runs first so a partial implementation can inspect or
                    // reject the new key before any notification is raised.
                    OnUserPermitDocumentIdChanging(value);
                    ReportPropertyChanging("UserPermitDocumentId");
                    // SetValidValue returns the Guid unchanged for this value type.
                    _UserPermitDocumentId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserPermitDocumentId");
                    ReportPropertyChanged("UserPermitDocumentId");
                    OnUserPermitDocumentIdChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the entity key.
        /// </summary>
        private global::System.Guid _UserPermitDocumentId;
        /// <summary>
        /// Partial hooks that do nothing unless another part of the partial class implements them.
        /// </summary>
        partial void OnUserPermitDocumentIdChanging(global::System.Guid value);
        partial void OnUserPermitDocumentIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> UserPermitId
        {
            get
            {
                return _UserPermitId;
            }
            set
            {
                // No equality check, so assigning the same UserPermitId still runs the hooks and
                // reports the property as changed.
                OnUserPermitIdChanging(value);
                ReportPropertyChanging("UserPermitId");
                // Null is accepted because the member is Nullable<Guid>.
                _UserPermitId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserPermitId");
                ReportPropertyChanged("UserPermitId");
                OnUserPermitIdChanged();
            }
        }
        private Nullable<global::System.Guid> _UserPermitId;
        partial void OnUserPermitIdChanging(Nullable<global::System.Guid> value);
        partial void OnUserPermitIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> DocumentId
        {
            get
            {
                return _DocumentId;
            }
            set
            {
                OnDocumentIdChanging(value);
                ReportPropertyChanging("DocumentId");
                // DocumentId is nullable like UserPermitId, so a row may exist with either link
                // empty.
                _DocumentId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "DocumentId");
                ReportPropertyChanged("DocumentId");
                OnDocumentIdChanged();
            }
        }
        private Nullable<global::System.Guid> _DocumentId;
        partial void OnDocumentIdChanging(Nullable<global::System.Guid> value);
        partial void OnDocumentIdChanged();

        #endregion

    #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserPermitDocument_Document", "Document")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Document Document
        {
            get
            {
                // Reads the related Document through relationship
                // FoxModel.FK_UserPermitDocument_Document and role Document; Value is null if
                // nothing is attached or loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_UserPermitDocument_Document", "Document").Value;
            }
            // Assigning null removes the relationship; assigning an entity replaces it, and both
            // changes are visible through DocumentReference.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_UserPermitDocument_Document", "Document").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Document> DocumentReference
        {
            get
            {
                // Returns the EntityReference itself for Load, IsLoaded or EntityKey access
                // without loading the Document.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_UserPermitDocument_Document", "Document");
            }
            set
            {
                // Null is ignored; a non-null reference is initialized under the same relationship
                // and role names the getter uses.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Document>("FoxModel.FK_UserPermitDocument_Document", "Document", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserPermitDocument_UserPermit", "UserPermit")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public UserPermit UserPermit
        {
            get
            {
                // Resolves the owning UserPermit through relationship
                // FoxModel.FK_UserPermitDocument_UserPermit; the getter does not consult the
                // UserPermitId field.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserPermit>("FoxModel.FK_UserPermitDocument_UserPermit", "UserPermit").Value;
            }
            // Setting this navigation property bypasses the UserPermitId setter, so that setter's
            // hooks do not run here.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserPermit>("FoxModel.FK_UserPermitDocument_UserPermit", "UserPermit").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<UserPermit> UserPermitReference
        {
            get
            {
                // Exposes the reference object for explicit loading or key access.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserPermit>("FoxModel.FK_UserPermitDocument_UserPermit", "UserPermit");
            }
            set
            {
                // Only a non-null reference is initialized; null leaves the current reference in
                // place.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<UserPermit>("FoxModel.FK_UserPermitDocument_UserPermit", "UserPermit", value);
                }
            }
        }

        #endregion

    }

    #endregion

}
