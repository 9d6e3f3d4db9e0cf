/*
 * Holds one note attached to a user permit as an Entity Framework EntityObject in the FoxModel
 * model. It stores text, a creation time and the acting user's id. Every scalar setter wraps its
 * field write in change-tracker notifications and optional partial hooks. A single UserPermit
 * navigation property resolves the owning permit through the RelationshipManager.
 * CreateUserPermitNote requires both the note key and the permit id, so a new note always carries
 * a permit id value.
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
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="UserPermitNote")]
    public partial class UserPermitNote : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new UserPermitNote object.
        /// </summary>
        /// <param name="userPermitNoteId">Initial value of the UserPermitNoteId property.</param>
        /// <param name="userPermitId">Initial value of the UserPermitId property.</param>
        public static UserPermitNote CreateUserPermitNote(global::System.Guid userPermitNoteId, global::System.Guid userPermitId)
        {
            // The factory sets the key and the required permit id through the setters, so hooks
            // and notifications fire; Details, CreationDate and PerformerUserId stay null.
            var userPermitNote = new UserPermitNote();
            userPermitNote.UserPermitNoteId = userPermitNoteId;
            userPermitNote.UserPermitId = userPermitId;
            return userPermitNote;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid UserPermitNoteId
        {
            // Returns the backing field without any context access.
            get
            {
                return _UserPermitNoteId;
            }
            set
            {
                // Skips the reporting sequence when the key is unchanged, because the change
                // tracker does not accept key changes on a tracked entity and a same-value write
                // would otherwise be reported as one.
                if (_UserPermitNoteId != value)
                {
                    // The Changing hook sees the incoming value while the field still holds the
                    // old key; the Changed hook runs after the write.
                    OnUserPermitNoteIdChanging(value);
                    ReportPropertyChanging("UserPermitNoteId");
                    // SetValidValue returns a Guid as given.
                    _UserPermitNoteId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserPermitNoteId");
                    ReportPropertyChanged("UserPermitNoteId");
                    OnUserPermitNoteIdChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the entity key.
        /// </summary>
        private global::System.Guid _UserPermitNoteId;
        /// <summary>
        /// These partial methods do nothing unless another part of the class supplies a body.
        /// </summary>
        partial void OnUserPermitNoteIdChanging(global::System.Guid value);
        partial void OnUserPermitNoteIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid UserPermitId
        {
            get
            {
                // UserPermitId is a non-nullable Guid here, unlike the nullable UserPermitId on
                // UserPermitDocument.
                return _UserPermitId;
            }
            set
            {
                // No equality guard, so reassigning the same permit id still raises both
                // notifications.
                OnUserPermitIdChanging(value);
                ReportPropertyChanging("UserPermitId");
                _UserPermitId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserPermitId");
                ReportPropertyChanged("UserPermitId");
                OnUserPermitIdChanged();
            }
        }
        private global::System.Guid _UserPermitId;
        partial void OnUserPermitIdChanging(global::System.Guid value);
        partial void OnUserPermitIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Details
        {
            get
            {
                return _Details;
            }
            set
            {
                OnDetailsChanging(value);
                ReportPropertyChanging("Details");
                // The true argument allows null, in line with IsNullable=true on Details, so
                // clearing the text does not raise a constraint error.
                _Details = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Details");
                ReportPropertyChanged("Details");
                OnDetailsChanged();
            }
        }
        private global::System.String _Details;
        partial void OnDetailsChanging(global::System.String value);
        partial void OnDetailsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> CreationDate
        {
            get
            {
                return _CreationDate;
            }
            set
            {
                OnCreationDateChanging(value);
                ReportPropertyChanging("CreationDate");
                // No code in this class fills CreationDate; it stays null until assigned.
                _CreationDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "CreationDate");
                ReportPropertyChanged("CreationDate");
                OnCreationDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _CreationDate;
        partial void OnCreationDateChanging(Nullable<global::System.DateTime> value);
        partial void OnCreationDateChanged();
    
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
                // Only the id is stored; this entity has no navigation property for the performing
                // user.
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
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserPermitNote_UserPermit", "UserPermit")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public UserPermit UserPermit
        {
            get
            {
                // Reads the owning UserPermit through relationship
                // FoxModel.FK_UserPermitNote_UserPermit and role UserPermit, independently of the
                // UserPermitId field.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserPermit>("FoxModel.FK_UserPermitNote_UserPermit", "UserPermit").Value;
            }
            // Assigning an entity or null changes the relationship through the RelationshipManager
            // without calling the UserPermitId setter.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserPermit>("FoxModel.FK_UserPermitNote_UserPermit", "UserPermit").Value = value;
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
                // Returns the reference object so callers can load the permit explicitly or read
                // its key.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserPermit>("FoxModel.FK_UserPermitNote_UserPermit", "UserPermit");
            }
            set
            {
                // Null is ignored; a non-null reference, such as a deserialized one, is
                // initialized under the FK_UserPermitNote_UserPermit relationship.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<UserPermit>("FoxModel.FK_UserPermitNote_UserPermit", "UserPermit", value);
                }
            }
        }

        #endregion

    }

    #endregion

}
