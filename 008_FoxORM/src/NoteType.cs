/*
 * Defines the FoxModel NoteType entity, an integer-keyed record with an optional description. It
 * sits on the one side of four separate associations, to UserNote, VisitNote, VisitUserNote and
 * CompanyNote. Each collection property is resolved by its own association name through the
 * relationship manager, so a note added to one collection does not appear in the others. Scalar
 * setters raise change notifications around SetValidValue as in the other entities.
 */
namespace Fox.ORM
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="NoteType")]
    public partial class NoteType : EntityObject
    {
        /// <summary>
        /// Only the key is required; Description stays null and the four note collections hold no
        /// items until related notes are attached.
        /// </summary>
        public static NoteType CreateNoteType(global::System.Int32 noteTypeId)
        {
            NoteType noteType = new NoteType();
            noteType.NoteTypeId = noteTypeId;
            return noteType;
        }
        private global::System.Int32 _NoteTypeId;
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 NoteTypeId
        {
            get
            {
                return _NoteTypeId;
            }
            set
            {
                // The guard makes reassigning the same id a no-op; changing the key of an attached
                // entity is rejected by change tracking.
                if (_NoteTypeId != value)
                {
                    OnNoteTypeIdChanging(value);
                    ReportPropertyChanging("NoteTypeId");
                    _NoteTypeId = StructuralObject.SetValidValue(value, "NoteTypeId");
                    ReportPropertyChanged("NoteTypeId");
                    OnNoteTypeIdChanged();
                }
            }
        }
        #region Partial Method Hooks
        partial void OnNoteTypeIdChanging(global::System.Int32 value);
        partial void OnNoteTypeIdChanged();
        #endregion

        private global::System.String _Description;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                // The true argument makes this nullable, so null is accepted and stored as is.
                _Description = StructuralObject.SetValidValue(value, true, "Description");
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        #region Partial Method Hooks
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();
        #endregion

        /// <summary>
        /// Each collection getter asks the relationship manager for the end named by its
        /// association and role strings. Those strings must match the model exactly, or the lookup
        /// fails at run time.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Note_NoteType", "UserNote")]
        public EntityCollection<UserNote> UserNotes
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<UserNote>("FoxModel.FK_Note_NoteType", "UserNote");
            }
            set
            {
                // Null assignments are ignored here and in the three setters below; a non-null
                // collection becomes this end of the association.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<UserNote>("FoxModel.FK_Note_NoteType", "UserNote", value);
                }
            }
        }
        /// <summary>
        /// VisitNote rows link through FK_VisitNote_NoteType, an association distinct from the
        /// UserNote one above, though both end at NoteType.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitNote_NoteType", "VisitNote")]
        public EntityCollection<VisitNote> VisitNotes
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitNote>("FoxModel.FK_VisitNote_NoteType", "VisitNote");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitNote>("FoxModel.FK_VisitNote_NoteType", "VisitNote", value);
                }
            }
        }
        /// <summary>
        /// This collection uses its own FK_VisitUserNote_NoteType association; it is not a union of
        /// the UserNote and VisitNote collections.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUserNote_NoteType", "VisitUserNote")]
        public EntityCollection<VisitUserNote> VisitUserNotes
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitUserNote>("FoxModel.FK_VisitUserNote_NoteType", "VisitUserNote");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitUserNote>("FoxModel.FK_VisitUserNote_NoteType", "VisitUserNote", value);
                }
            }
        }
        /// <summary>
        /// CompanyNote rows use FK_CompanyNote_NoteType. As on the other collections, the ignore
        /// attributes keep this link out of XML serialization while DataMember keeps it in
        /// data-contract serialization.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyNote_NoteType", "CompanyNote")]
        public EntityCollection<CompanyNote> CompanyNotes
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CompanyNote>("FoxModel.FK_CompanyNote_NoteType", "CompanyNote");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CompanyNote>("FoxModel.FK_CompanyNote_NoteType", "CompanyNote", value);
                }
            }
        }
    }
}
