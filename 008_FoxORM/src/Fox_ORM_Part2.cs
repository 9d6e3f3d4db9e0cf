/*
 * Defines four persistence entities for an Entity Framework model namespace: a visit-to-job link
 * with a two-part key, notes on a visit, links from a visit permit to documents, and notes on a
 * visit permit. Each class derives from EntityObject. Every scalar setter calls its partial
 * "Changing" hook, then ReportPropertyChanging, stores the value through
 * StructuralObject.SetValidValue, then calls ReportPropertyChanged and the partial "Changed" hook,
 * so the object context's change tracking stays in step with the fields. Navigation properties
 * keep no fields of their own. They read and write through the entity's RelationshipManager, using
 * a relationship name and a target role name.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Fox.ORM
{
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitJob")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class VisitJob : EntityObject
    {
        # region Factory Method
        
        /// <summary>
        /// Create a new VisitJob object.
        /// </summary>
        /// <param name="visitId">Initial value of the VisitId property.</param>
        /// <param name="jobId">Initial value of the JobId property.</param>
        public static VisitJob CreateVisitJob(global::System.Guid visitId, global::System.Guid jobId)
        {
            // The factory uses the parameterless constructor and then assigns the keys through the
            // public setters, not the fields, so each assignment runs the hooks and change
            // notifications. The returned object is not attached to any context; the caller still
            // has to add it to one.
            VisitJob visitJob = new VisitJob();
            // Both key parts are required by the factory because VisitId and JobId together form
            // the entity key; neither one identifies a VisitJob on its own.
            visitJob.VisitId = visitId;
            visitJob.JobId = jobId;
            return visitJob;
        }
        
        # endregion
        # region Primitive Properties
        
        /// <summary>
        /// EntityKeyProperty=true makes VisitId one half of the composite key with JobId. The key
        /// is marked non-nullable, so the plain Guid type is used.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VisitId
        {
            get
            {
                return _VisitId;
            }
            set
            {
                // Key setters compare first and return early on an equal value, so no notification
                // is raised. For example, setting VisitId to the same Guid twice raises the events
                // only on the first call.
                if (_VisitId != value)
                {
                    // The Changing hook runs before ReportPropertyChanging and before the field is
                    // replaced, so a partial implementation can compare the incoming value with
                    // the old _VisitId. Moving the assignment above these calls would hide the old
                    // value from both.
                    OnVisitIdChanging(value);
                    ReportPropertyChanging("VisitId");
                    // SetValidValue with a Guid argument returns the value as given. The call is
                    // kept for consistency with nullable and string properties, where the
                    // overloads can enforce nullability.
                    _VisitId = StructuralObject.SetValidValue(value, "VisitId");
                    // ReportPropertyChanged must follow the assignment, because the tracking it
                    // drives reads the new field value.
                    ReportPropertyChanged("VisitId");
                    OnVisitIdChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the first key part. It is written only through the VisitId setter, so
        /// notifications are never bypassed.
        /// </summary>
        private global::System.Guid _VisitId;
        /// <summary>
        /// Partial method declarations. If no other part of VisitJob supplies a body, the compiler
        /// drops these declarations and every call to them.
        /// </summary>
        partial void OnVisitIdChanging(global::System.Guid value);
        partial void OnVisitIdChanged();
        
        /// <summary>
        /// Second half of the composite key; it follows the same guarded change sequence as
        /// VisitId.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid JobId
        {
            get
            {
                return _JobId;
            }
            set
            {
                // The same equality guard as VisitId: an unchanged JobId raises neither the hooks
                // nor the change reports.
                if (_JobId != value)
                {
                    OnJobIdChanging(value);
                    ReportPropertyChanging("JobId");
                    _JobId = StructuralObject.SetValidValue(value, "JobId");
                    ReportPropertyChanged("JobId");
                    OnJobIdChanged();
                }
            }
        }
        private global::System.Guid _JobId;
        partial void OnJobIdChanging(global::System.Guid value);
        partial void OnJobIdChanged();
        
        # endregion
    
    }

    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitNote")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class VisitNote : EntityObject
    {
        # region Factory Method
        
        /// <summary>
        /// Create a new VisitNote object.
        /// </summary>
        /// <param name="visitNoteId">Initial value of the VisitNoteId property.</param>
        public static VisitNote CreateVisitNote(global::System.Guid visitNoteId)
        {
            // A VisitNote needs only its own key to be created. The visit, note type, text, date
            // and performer are all optional and are left at their defaults until set.
            VisitNote visitNote = new VisitNote();
            visitNote.VisitNoteId = visitNoteId;
            return visitNote;
        }
        
        # endregion
        # region Primitive Properties
        
        /// <summary>
        /// VisitNoteId is the single-column key of VisitNote and cannot be null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VisitNoteId
        {
            get
            {
                return _VisitNoteId;
            }
            set
            {
                // The guard skips notification when the key is reassigned to the value it already
                // holds.
                if (_VisitNoteId != value)
                {
                    OnVisitNoteIdChanging(value);
                    ReportPropertyChanging("VisitNoteId");
                    _VisitNoteId = StructuralObject.SetValidValue(value, "VisitNoteId");
                    ReportPropertyChanged("VisitNoteId");
                    OnVisitNoteIdChanged();
                }
            }
        }
        private global::System.Guid _VisitNoteId;
        partial void OnVisitNoteIdChanging(global::System.Guid value);
        partial void OnVisitNoteIdChanged();
        
        /// <summary>
        /// Non-key, nullable Guid that stores the foreign key value beside the Visit navigation
        /// property below. Null means the note has no visit value stored here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> VisitId
        {
            get
            {
                return _VisitId;
            }
            set
            {
                // Non-key setters have no equality check. Assigning the current value still raises
                // both hooks and both reports, which can mark the property as modified in the
                // tracking context.
                OnVisitIdChanging(value);
                ReportPropertyChanging("VisitId");
                _VisitId = StructuralObject.SetValidValue(value, "VisitId");
                ReportPropertyChanged("VisitId");
                OnVisitIdChanged();
            }
        }
        private Nullable<global::System.Guid> _VisitId;
        partial void OnVisitIdChanging(Nullable<global::System.Guid> value);
        partial void OnVisitIdChanged();
        
        /// <summary>
        /// Free-text body of the note. It allows null and has no length check at this level.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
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
                // The true argument tells SetValidValue that the property accepts null, so a null
                // string is stored as-is instead of being rejected.
                _Details = StructuralObject.SetValidValue(value, true, "Details");
                ReportPropertyChanged("Details");
                OnDetailsChanged();
            }
        }
        private global::System.String _Details;
        partial void OnDetailsChanging(global::System.String value);
        partial void OnDetailsChanged();
        
        /// <summary>
        /// Nullable integer that holds the note type's key, next to the NoteType navigation
        /// property. A null value is passed through SetValidValue unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> NoteTypeId
        {
            get
            {
                return _NoteTypeId;
            }
            set
            {
                OnNoteTypeIdChanging(value);
                ReportPropertyChanging("NoteTypeId");
                _NoteTypeId = StructuralObject.SetValidValue(value, "NoteTypeId");
                ReportPropertyChanged("NoteTypeId");
                OnNoteTypeIdChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _NoteTypeId;
        partial void OnNoteTypeIdChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnNoteTypeIdChanged();
        
        /// <summary>
        /// Nothing in this class fills CreationDate automatically; it stays null unless a caller or
        /// a partial hook assigns it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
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
                _CreationDate = StructuralObject.SetValidValue(value, "CreationDate");
                ReportPropertyChanged("CreationDate");
                OnCreationDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _CreationDate;
        partial void OnCreationDateChanging(Nullable<global::System.DateTime> value);
        partial void OnCreationDateChanged();
        
        /// <summary>
        /// Optional Guid of a user, stored as a plain value. No navigation property in this class
        /// is tied to it.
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
                OnPerformerUserIdChanging(value);
                ReportPropertyChanging("PerformerUserId");
                _PerformerUserId = StructuralObject.SetValidValue(value, "PerformerUserId");
                ReportPropertyChanged("PerformerUserId");
                OnPerformerUserIdChanged();
            }
        }
        private Nullable<global::System.Guid> _PerformerUserId;
        partial void OnPerformerUserIdChanging(Nullable<global::System.Guid> value);
        partial void OnPerformerUserIdChanged();
        
        # endregion
        # region Navigation Properties
        
        /// <summary>
        /// XmlIgnore and SoapIgnore keep the related NoteType out of XML and SOAP serialization.
        /// DataMember still includes it in data-contract serialization, where IsReference=true on
        /// the class allows shared and cyclic references.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitNote_NoteType", "NoteType")]
        public NoteType NoteType
        {
            get
            {
                // GetRelatedReference returns the reference object for the FK_VisitNote_NoteType
                // relationship toward the NoteType role, and Value is the related entity itself.
                // It is null when none is loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NoteType>("FoxModel.FK_VisitNote_NoteType", "NoteType").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NoteType>("FoxModel.FK_VisitNote_NoteType", "NoteType").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<NoteType> NoteTypeReference
        {
            get
            {
                // Exposes the EntityReference itself rather than the related entity, so callers
                // can use its Load and IsLoaded members or attach an entity through it.
                // Browsable(false) hides it from designer property grids.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NoteType>("FoxModel.FK_VisitNote_NoteType", "NoteType");
            }
            set
            {
                // A null assignment is ignored, so the existing reference stays in place. A
                // non-null reference is handed to InitializeRelatedReference, which serves
                // deserialization: the reference read from the stream is wired into this entity's
                // RelationshipManager.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<NoteType>("FoxModel.FK_VisitNote_NoteType", "NoteType", value);
                }
            }
        }
        
        /// <summary>
        /// Navigation to the owning Visit over FK_VisitNote_Visit. The same serialization
        /// attributes apply as for NoteType.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitNote_Visit", "Visit")]
        public Visit Visit
        {
            get
            {
                // Reads the Visit at the "Visit" role of the relationship. Setting the Visit
                // property assigns Value on the same reference object.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Visit>("FoxModel.FK_VisitNote_Visit", "Visit").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Visit>("FoxModel.FK_VisitNote_Visit", "Visit").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Visit> VisitReference
        {
            get
            {
                // Returns the underlying EntityReference for the Visit relationship, mainly so
                // callers can load it on demand or inspect it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Visit>("FoxModel.FK_VisitNote_Visit", "Visit");
            }
            set
            {
                // Null is ignored here too. Only a real reference replaces the relationship's
                // reference during initialization.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Visit>("FoxModel.FK_VisitNote_Visit", "Visit", value);
                }
            }
        }
        
        # endregion
    }

    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitPermitDocument")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class VisitPermitDocument : EntityObject
    {
        # region Factory Method
        
        /// <summary>
        /// Create a new VisitPermitDocument object.
        /// </summary>
        /// <param name="visitPermitDocumentId">Initial value of the VisitPermitDocumentId property.</param>
        public static VisitPermitDocument CreateVisitPermitDocument(global::System.Guid visitPermitDocumentId)
        {
            // Creates a document link with only its key set. The permit and document identifiers
            // start out null.
            VisitPermitDocument visitPermitDocument = new VisitPermitDocument();
            visitPermitDocument.VisitPermitDocumentId = visitPermitDocumentId;
            return visitPermitDocument;
        }
        
        # endregion
        # region Primitive Properties
        
        /// <summary>
        /// VisitPermitDocumentId is the only key column of this link entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VisitPermitDocumentId
        {
            get
            {
                return _VisitPermitDocumentId;
            }
            set
            {
                // An unchanged key value is ignored without raising any notification.
                if (_VisitPermitDocumentId != value)
                {
                    OnVisitPermitDocumentIdChanging(value);
                    ReportPropertyChanging("VisitPermitDocumentId");
                    _VisitPermitDocumentId = StructuralObject.SetValidValue(value, "VisitPermitDocumentId");
                    ReportPropertyChanged("VisitPermitDocumentId");
                    OnVisitPermitDocumentIdChanged();
                }
            }
        }
        private global::System.Guid _VisitPermitDocumentId;
        partial void OnVisitPermitDocumentIdChanging(global::System.Guid value);
        partial void OnVisitPermitDocumentIdChanged();
        
        /// <summary>
        /// Nullable foreign key value for the permit side of the link. It sits beside the
        /// VisitPermit navigation property and is not a key, so it has no equality guard.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> VisitPermitId
        {
            get
            {
                return _VisitPermitId;
            }
            set
            {
                // As with the other non-key properties, every assignment reports a change, even
                // one that leaves the value the same.
                OnVisitPermitIdChanging(value);
                ReportPropertyChanging("VisitPermitId");
                _VisitPermitId = StructuralObject.SetValidValue(value, "VisitPermitId");
                ReportPropertyChanged("VisitPermitId");
                OnVisitPermitIdChanged();
            }
        }
        private Nullable<global::System.Guid> _VisitPermitId;
        partial void OnVisitPermitIdChanging(Nullable<global::System.Guid> value);
        partial void OnVisitPermitIdChanged();
        
        /// <summary>
        /// Nullable foreign key value for the document side of the link, paired with the Document
        /// navigation property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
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
                _DocumentId = StructuralObject.SetValidValue(value, "DocumentId");
                ReportPropertyChanged("DocumentId");
                OnDocumentIdChanged();
            }
        }
        private Nullable<global::System.Guid> _DocumentId;
        partial void OnDocumentIdChanging(Nullable<global::System.Guid> value);
        partial void OnDocumentIdChanged();
        
        # endregion
        # region Navigation Properties
        
        /// <summary>
        /// Navigation to the linked Document over FK_VisitPermitDocument_Document. It is excluded
        /// from XML and SOAP output but kept for data-contract serialization.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitPermitDocument_Document", "Document")]
        public Document Document
        {
            get
            {
                // Resolves the related Document through the relationship manager. The result is
                // null until a Document is loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_VisitPermitDocument_Document", "Document").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_VisitPermitDocument_Document", "Document").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Document> DocumentReference
        {
            get
            {
                // The returned EntityReference is the same object the Document property reads and
                // writes through, so loading it also fills that property.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_VisitPermitDocument_Document", "Document");
            }
            set
            {
                // Setting DocumentReference to null is ignored. Only a non-null reference is
                // passed to InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Document>("FoxModel.FK_VisitPermitDocument_Document", "Document", value);
                }
            }
        }
        
        /// <summary>
        /// Navigation to the VisitPermit this document link belongs to, through
        /// FK_VisitPermitDocument_VisitPermit. This relationship name differs from the one
        /// VisitPermitNote uses for its own permit link.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitPermitDocument_VisitPermit", "VisitPermit")]
        public VisitPermit VisitPermit
        {
            get
            {
                // Reads the VisitPermit at the "VisitPermit" role of the relationship. It returns
                // null when that end is not loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitPermit>("FoxModel.FK_VisitPermitDocument_VisitPermit", "VisitPermit").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitPermit>("FoxModel.FK_VisitPermitDocument_VisitPermit", "VisitPermit").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<VisitPermit> VisitPermitReference
        {
            get
            {
                // Returns the EntityReference for the permit end, so the permit can be loaded
                // explicitly.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitPermit>("FoxModel.FK_VisitPermitDocument_VisitPermit", "VisitPermit");
            }
            set
            {
                // A null reference is ignored. A non-null one initializes the permit end of the
                // relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitPermit>("FoxModel.FK_VisitPermitDocument_VisitPermit", "VisitPermit", value);
                }
            }
        }
        
        # endregion
    }

    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitPermitNote")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class VisitPermitNote : EntityObject
    {
        # region Factory Method
        
        /// <summary>
        /// Create a new VisitPermitNote object.
        /// </summary>
        /// <param name="visitPermitNoteId">Initial value of the VisitPermitNoteId property.</param>
        /// <param name="visitPermitId">Initial value of the VisitPermitId property.</param>
        public static VisitPermitNote CreateVisitPermitNote(global::System.Guid visitPermitNoteId, global::System.Guid visitPermitId)
        {
            // Unlike the other note and link factories here, this one requires the permit
            // identifier, because VisitPermitId on this class is non-nullable.
            VisitPermitNote visitPermitNote = new VisitPermitNote();
            visitPermitNote.VisitPermitNoteId = visitPermitNoteId;
            // Because VisitPermitId is set through its setter, the hooks and change reports run
            // for it as well as for the key.
            visitPermitNote.VisitPermitId = visitPermitId;
            return visitPermitNote;
        }
        
        # endregion
        # region Primitive Properties
        
        /// <summary>
        /// VisitPermitNoteId is the single key column of VisitPermitNote and cannot be null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VisitPermitNoteId
        {
            get
            {
                return _VisitPermitNoteId;
            }
            set
            {
                // The equality guard suppresses hooks and notifications when the key does not
                // change.
                if (_VisitPermitNoteId != value)
                {
                    OnVisitPermitNoteIdChanging(value);
                    ReportPropertyChanging("VisitPermitNoteId");
                    _VisitPermitNoteId = StructuralObject.SetValidValue(value, "VisitPermitNoteId");
                    ReportPropertyChanged("VisitPermitNoteId");
                    OnVisitPermitNoteIdChanged();
                }
            }
        }
        private global::System.Guid _VisitPermitNoteId;
        partial void OnVisitPermitNoteIdChanging(global::System.Guid value);
        partial void OnVisitPermitNoteIdChanged();
        
        /// <summary>
        /// Required but not part of the key: IsNullable=false makes it a plain Guid. A note created
        /// without the factory keeps the default Guid until this is assigned.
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
                // There is no equality guard, since this is not a key property; each assignment
                // raises the full change sequence.
                OnVisitPermitIdChanging(value);
                ReportPropertyChanging("VisitPermitId");
                _VisitPermitId = StructuralObject.SetValidValue(value, "VisitPermitId");
                ReportPropertyChanged("VisitPermitId");
                OnVisitPermitIdChanged();
            }
        }
        private global::System.Guid _VisitPermitId;
        partial void OnVisitPermitIdChanging(global::System.Guid value);
        partial void OnVisitPermitIdChanged();
        
        /// <summary>
        /// Optional note text, which accepts null just like VisitNote.Details.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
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
                // Passing true as the nullability flag means SetValidValue accepts null and does
                // not throw for it.
                _Details = StructuralObject.SetValidValue(value, true, "Details");
                ReportPropertyChanged("Details");
                OnDetailsChanged();
            }
        }
        private global::System.String _Details;
        partial void OnDetailsChanging(global::System.String value);
        partial void OnDetailsChanged();
        
        /// <summary>
        /// Optional timestamp that this class never fills in by itself.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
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
                _CreationDate = StructuralObject.SetValidValue(value, "CreationDate");
                ReportPropertyChanged("CreationDate");
                OnCreationDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _CreationDate;
        partial void OnCreationDateChanging(Nullable<global::System.DateTime> value);
        partial void OnCreationDateChanged();
        
        /// <summary>
        /// Optional user identifier, stored only as a scalar. No relationship in this class refers
        /// to it.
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
                OnPerformerUserIdChanging(value);
                ReportPropertyChanging("PerformerUserId");
                _PerformerUserId = StructuralObject.SetValidValue(value, "PerformerUserId");
                ReportPropertyChanged("PerformerUserId");
                OnPerformerUserIdChanged();
            }
        }
        private Nullable<global::System.Guid> _PerformerUserId;
        partial void OnPerformerUserIdChanging(Nullable<global::System.Guid> value);
        partial void OnPerformerUserIdChanged();
        
        # endregion
        # region Navigation Properties
        
        /// <summary>
        /// Navigation to the owning VisitPermit over FK_VisitPermitNote_VisitPermit. It is hidden
        /// from XML and SOAP serialization but kept as a data member.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitPermitNote_VisitPermit", "VisitPermit")]
        public VisitPermit VisitPermit
        {
            get
            {
                // Returns the related VisitPermit from the relationship manager, or null when that
                // end is not loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitPermit>("FoxModel.FK_VisitPermitNote_VisitPermit", "VisitPermit").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitPermit>("FoxModel.FK_VisitPermitNote_VisitPermit", "VisitPermit").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<VisitPermit> VisitPermitReference
        {
            get
            {
                // Gives direct access to the EntityReference, for explicit loading or for checking
                // whether the permit has been loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitPermit>("FoxModel.FK_VisitPermitNote_VisitPermit", "VisitPermit");
            }
            set
            {
                // A null value leaves the relationship untouched. Only a non-null reference goes
                // to InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitPermit>("FoxModel.FK_VisitPermitNote_VisitPermit", "VisitPermit", value);
                }
            }
        }
        
        # endregion
    }
}
