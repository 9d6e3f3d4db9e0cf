/*
 * Maps one note record of the FoxModel entity model onto an Entity Framework EntityObject, with
 * its scalar columns and links to a NoteType and a User. Every scalar setter runs the same
 * sequence: a partial Changing hook, ReportPropertyChanging, StructuralObject.SetValidValue, the
 * field write, ReportPropertyChanged and a partial Changed hook. That sequence lets the object
 * context's change tracker and any PropertyChanged listener see each assignment. The navigation
 * properties hold no fields of their own. They read and write through the RelationshipManager,
 * keyed by relationship and role names that must match the model. CreateUserNote returns an
 * instance with the key and NoteTypeId set; every other scalar starts null.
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
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="UserNote")]
    public partial class UserNote : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new UserNote object.
        /// </summary>
        /// <param name="userNoteId">Initial value of the UserNoteId property.</param>
        /// <param name="noteTypeId">Initial value of the NoteTypeId property.</param>
        public static UserNote CreateUserNote(global::System.Guid userNoteId, global::System.Int32 noteTypeId)
        {
            // The factory assigns through the public setters, not the backing fields, so hooks and
            // change notifications fire during construction too; UserId, Details, CreationDate and
            // PerformerUserId stay null until a caller sets them.
            var userNote = new UserNote();
            userNote.UserNoteId = userNoteId;
            userNote.NoteTypeId = noteTypeId;
            return userNote;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid UserNoteId
        {
            // Returns the backing field directly; scalar getters never touch the context or
            // trigger any loading.
            get
            {
                return _UserNoteId;
            }
            set
            {
                // Only a value that differs from the current key goes through the reporting
                // sequence. Entity Framework rejects a change to a key member of an entity it is
                // tracking, so this check lets code reassign the same key to an attached entity
                // without hitting that rejection and without a spurious change report.
                if (_UserNoteId != value)
                {
                    // The Changing hook runs before any notification, so a partial implementation
                    // can inspect the incoming value or throw and leave the field untouched; the
                    // Changed hook runs last, after the field already holds the new value.
                    OnUserNoteIdChanging(value);
                    // ReportPropertyChanging and ReportPropertyChanged must bracket the field
                    // write and carry the same property name, and that name must match the model's
                    // member name, or the change tracker cannot map the notification to a
                    // property.
                    ReportPropertyChanging("UserNoteId");
                    // For a Guid, SetValidValue returns the value unchanged; the call keeps every
                    // scalar setter on the same pattern.
                    _UserNoteId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserNoteId");
                    ReportPropertyChanged("UserNoteId");
                    OnUserNoteIdChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the entity key; it holds the default Guid until the factory, a caller
        /// or the materializer assigns it.
        /// </summary>
        private global::System.Guid _UserNoteId;
        /// <summary>
        /// If no other part of this partial class gives these hooks a body, calls to them do
        /// nothing and the setter does only the notifications.
        /// </summary>
        partial void OnUserNoteIdChanging(global::System.Guid value);
        partial void OnUserNoteIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                // Unlike the key setter, this one has no equality check, so assigning the current
                // value still runs both hooks and both notifications.
                OnUserIdChanging(value);
                ReportPropertyChanging("UserId");
                // A null Nullable<Guid> is stored as is; SetValidValue does not reject it.
                _UserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserId");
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
                // The true argument tells SetValidValue the string may be null, matching
                // IsNullable=true on the property, so null is stored instead of raising a
                // constraint error.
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
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 NoteTypeId
        {
            get
            {
                return _NoteTypeId;
            }
            set
            {
                OnNoteTypeIdChanging(value);
                ReportPropertyChanging("NoteTypeId");
                // NoteTypeId is an Int32 and non-nullable in the model, so it always holds a
                // number; a new entity carries whatever value the factory received.
                _NoteTypeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "NoteTypeId");
                ReportPropertyChanged("NoteTypeId");
                OnNoteTypeIdChanged();
            }
        }
        private global::System.Int32 _NoteTypeId;
        partial void OnNoteTypeIdChanging(global::System.Int32 value);
        partial void OnNoteTypeIdChanged();
    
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
                // Nothing in this class sets CreationDate automatically; it stays null until
                // assigned.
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
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Note_NoteType", "NoteType")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public NoteType NoteType
        {
            get
            {
                // Looks up the EntityReference for relationship FoxModel.FK_Note_NoteType, target
                // role NoteType, and returns its Value, which is null when no related NoteType is
                // attached or loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NoteType>("FoxModel.FK_Note_NoteType", "NoteType").Value;
            }
            // Assigning an entity sets the relationship and assigning null removes it; either goes
            // through the same EntityReference that NoteTypeReference exposes, so both views stay
            // in step.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NoteType>("FoxModel.FK_Note_NoteType", "NoteType").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<NoteType> NoteTypeReference
        {
            get
            {
                // Returns the EntityReference itself rather than its Value, so callers can check
                // IsLoaded, call Load or read the EntityKey without fetching the NoteType entity.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NoteType>("FoxModel.FK_Note_NoteType", "NoteType");
            }
            set
            {
                // A null assignment is ignored. A non-null reference, such as one rebuilt by
                // DataContract deserialization, is attached under the same relationship and role
                // names the getter uses.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<NoteType>("FoxModel.FK_Note_NoteType", "NoteType", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Note_User", "User")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public User User
        {
            get
            {
                // Resolved through relationship FoxModel.FK_Note_User and role User. The getter
                // reads only the relationship and never the UserId field, so code that changes one
                // should keep the other consistent.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_Note_User", "User").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_Note_User", "User").Value = value;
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
                // Gives access to the underlying reference for explicit loading or key inspection,
                // in the same way NoteTypeReference does for NoteType.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_Note_User", "User");
            }
            set
            {
                // Null is skipped; otherwise the supplied reference is initialized on this
                // entity's RelationshipManager for the FK_Note_User relationship.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_Note_User", "User", value);
                }
            }
        }

        #endregion

    }

    #endregion

}
