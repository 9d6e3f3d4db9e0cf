/*
 * Maps one row of the FoxModel CompanyPermitNote entity onto an Entity Framework EntityObject: a
 * Guid key, an optional permit id, free-text details, an optional creation date and an optional
 * performer id, plus a navigation to a CompanyPermit. Each scalar setter follows the same
 * sequence: a partial Changing hook, ReportPropertyChanging, StructuralObject.SetValidValue,
 * ReportPropertyChanged, then a partial Changed hook. This lets the owning context and any
 * PropertyChanged listeners see each assignment. The two navigation members store nothing
 * themselves; they read and write one RelationshipManager reference named by the association.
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
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="CompanyPermitNote")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class CompanyPermitNote : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new CompanyPermitNote object.
        /// </summary>
        /// <param name="companyPermitNoteId">Initial value of the CompanyPermitNoteId property.</param>
        public static CompanyPermitNote CreateCompanyPermitNote(global::System.Guid companyPermitNoteId)
        {
            // Builds a detached instance with only the key set; CompanyPermitId, Details,
            // CreationDate and PerformerUserId stay null until assigned, which their
            // IsNullable=true mappings allow.
            CompanyPermitNote CompanyPermitNote = new CompanyPermitNote();
            CompanyPermitNote.CompanyPermitNoteId = companyPermitNoteId;
            return CompanyPermitNote;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CompanyPermitNoteId
        {
            get
            {
                return _CompanyPermitNoteId;
            }
            set
            {
                // Only the key setter skips equal values: reassigning the Guid already held raises
                // no notifications, so a tracked entity is not reported as changing its key, which
                // Entity Framework refuses for attached entities.
                if (_CompanyPermitNoteId != value)
                {
                    // The hook runs before the framework is notified and before the field changes,
                    // so an implementation in another part of the class can throw and leave the
                    // old value in place.
                    OnCompanyPermitNoteIdChanging(value);
                    ReportPropertyChanging("CompanyPermitNoteId");
                    _CompanyPermitNoteId = StructuralObject.SetValidValue(value, "CompanyPermitNoteId");
                    ReportPropertyChanged("CompanyPermitNoteId");
                    OnCompanyPermitNoteIdChanged();
                }
            }
        }
        /// <summary>
        /// Backing fields for the mapped columns; writing them directly would bypass change
        /// reporting, so the context would not mark the entity modified.
        /// </summary>
        private global::System.Guid _CompanyPermitNoteId;
        private global::System.Guid? _CompanyPermitId;
        private String _Details;
        private Nullable<global::System.DateTime> _CreationDate;
        private Nullable<global::System.Guid> _PerformerUserId;
        /// <summary>
        /// Partial hook declarations; another part of this partial class may implement any of them,
        /// and a hook with no implementation is dropped together with its calls.
        /// </summary>
        partial void OnCompanyPermitNoteIdChanging(global::System.Guid value);
        partial void OnCompanyPermitNoteIdChanged();
        partial void OnCompanyPermitIdChanging(Nullable<global::System.Guid> value);
        partial void OnCompanyPermitIdChanged();
        partial void OnDetailsChanging(String value);
        partial void OnDetailsChanged();
        partial void OnCreationDateChanging(Nullable<global::System.DateTime> value);
        partial void OnCreationDateChanged();
        partial void OnPerformerUserIdChanging(Nullable<global::System.Guid> value);
        partial void OnPerformerUserIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> CompanyPermitId
        {
            get
            {
                return _CompanyPermitId;
            }
            set
            {
                // Non-key setters have no equality guard, so assigning the current value still
                // raises both notifications and marks the property modified on a tracked entity.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public String Details
        {
            get
            {
                return _Details;
            }
            set
            {
                OnDetailsChanging(value);
                ReportPropertyChanging("Details");
                // The true argument declares the column nullable, so null is stored as given; with
                // false, SetValidValue would throw a ConstraintException on null.
                _Details = StructuralObject.SetValidValue(value, true, "Details");
                ReportPropertyChanged("Details");
                OnDetailsChanged();
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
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
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermitNote_CompanyPermit", "CompanyPermit")]
        public CompanyPermit CompanyPermit
        {
            // The relationship name joins the attribute's namespace and association with a dot:
            // "FoxModel" and "FK_CompanyPermitNote_CompanyPermit" give
            // "FoxModel.FK_CompanyPermitNote_CompanyPermit". The strings here must match the model
            // or the lookup fails.
            get
            {
                // Returns whatever permit the reference currently holds, which is null if it has
                // not been loaded. CompanyPermitReference.Load() fetches it explicitly.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CompanyPermit>("FoxModel.FK_CompanyPermitNote_CompanyPermit", "CompanyPermit").Value;
            }
            // Setting Value links this note to the given permit in the relationship manager;
            // assigning null removes the link.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CompanyPermit>("FoxModel.FK_CompanyPermitNote_CompanyPermit", "CompanyPermit").Value = value;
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
                // Exposes the EntityReference itself, so callers can call Load(), check IsLoaded
                // or read EntityKey without the permit entity being present.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CompanyPermit>("FoxModel.FK_CompanyPermitNote_CompanyPermit", "CompanyPermit");
            }
            set
            {
                // A null assignment is ignored rather than clearing the reference; a non-null one
                // is handed to InitializeRelatedReference, which attaches a reference built
                // elsewhere, such as by deserialization, to this entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<CompanyPermit>("FoxModel.FK_CompanyPermitNote_CompanyPermit", "CompanyPermit", value);
                }
            }
        }

        #endregion
    
    }
}
