/*
 * Maps one row of the FoxModel PermitConflict entity onto an Entity Framework EntityObject. The
 * row links a permit to another permit it conflicts with and carries an integer Action. Each
 * scalar setter wraps its write in ReportPropertyChanging and ReportPropertyChanged so the
 * ObjectContext change tracker sees it, and stores the value through
 * StructuralObject.SetValidValue. Both navigation properties point at Permit, but through separate
 * relationships: one for the owning permit and one for the conflicting permit. Both are read and
 * written through the entity's RelationshipManager.
 */
using System;
using System.ComponentModel;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Fox.ORM
{
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="PermitConflict")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class PermitConflict : EntityObject
    {
        public PermitConflict()
        {
             // Each new instance gets its own random key, so an object made with new already has a
             // PermitConflictId; CreatePermitConflict then replaces it with the caller's value.
             PermitConflictId=  Guid.NewGuid();    
        }
        /// <summary>
        /// Create a new PermitConflict object.
        /// </summary>
        /// <param name="permitConflictId">Initial value of the PermitConflictId property.</param>
        /// <param name="permitId">Initial value of the PermitId property.</param>
        /// <param name="conflictPermitId">Initial value of the ConflictPermitId property.</param>
        /// <param name="action">Initial value of the Action property.</param>
        public static PermitConflict CreatePermitConflict(global::System.Guid permitConflictId, global::System.Guid permitId, global::System.Guid conflictPermitId, global::System.Int32 action)
        {
            // Going through the constructor means a Guid is generated first and then replaced by
            // permitConflictId, which raises one change notification for the key when the two
            // differ.
            PermitConflict permitConflict = new PermitConflict();
            permitConflict.PermitConflictId = permitConflictId;
            permitConflict.PermitId = permitId;
            permitConflict.ConflictPermitId = conflictPermitId;
            permitConflict.Action = action;
            return permitConflict;
        }
        #region Primitive Properties

        private global::System.Guid _PermitConflictId;
        /// <summary>
        /// There are no comments for PermitConflictId in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Guid PermitConflictId
        {
            get
            {
                return _PermitConflictId;
            }
            set
            {
                // Only the key setter compares before writing, so assigning the value it already
                // holds raises no PermitConflictId change notification.
                if (_PermitConflictId != value)
                {
                    ReportPropertyChanging("PermitConflictId");
                    _PermitConflictId = StructuralObject.SetValidValue(value, "PermitConflictId");
                    ReportPropertyChanged("PermitConflictId");
                }
            }
        }

        private global::System.Guid _PermitId;
        /// <summary>
        /// There are no comments for PermitId in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Guid PermitId
        {
            get
            {
                return _PermitId;
            }
            set
            {
                // Unlike the key, this setter reports changing and changed even when the new value
                // equals the current one.
                ReportPropertyChanging("PermitId");
                _PermitId = StructuralObject.SetValidValue(value, "PermitId");
                ReportPropertyChanged("PermitId");
            }
        }

        private global::System.Guid _ConflictPermitId;
        /// <summary>
        /// There are no comments for ConflictPermitId in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Guid ConflictPermitId
        {
            get
            {
                return _ConflictPermitId;
            }
            set
            {
                ReportPropertyChanging("ConflictPermitId");
                _ConflictPermitId = StructuralObject.SetValidValue(value, "ConflictPermitId");
                ReportPropertyChanged("ConflictPermitId");
            }
        }

        private global::System.Int32 _Action;
        /// <summary>
        /// There are no comments for Action in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Int32 Action
        {
            get
            {
                return _Action;
            }
            set
            {
                // Action is stored as a plain Int32 with no range check; the attribute only marks
                // the column as non-nullable.
                ReportPropertyChanging("Action");
                _Action = StructuralObject.SetValidValue(value, "Action");
                ReportPropertyChanged("Action");
            }
        }

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>

        [XmlIgnore]

        [SoapIgnore]

        [DataMemberAttribute()]

        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_PermitConflict_ConflictingPermit", "Permit")]

        public Permit ConflictingPermit
        {
            get
            {
                // Returns the Permit on the conflicting side of the relationship, or null when no
                // related entity is attached or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_PermitConflict_ConflictingPermit", "Permit").Value;
            }
            // Assigning a Permit replaces the conflicting permit in this relationship, and
            // assigning null clears the link.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_PermitConflict_ConflictingPermit", "Permit").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Permit> ConflictingPermitReference
        {
            get
            {
                // Exposes the EntityReference itself, so callers can Load it or check IsLoaded
                // before reading ConflictingPermit.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_PermitConflict_ConflictingPermit", "Permit");
            }
            set
            {
                // A null value is ignored, so the current reference stays in place. A non-null
                // reference is initialized under this relationship name, for example when the
                // DataContract serializer sets this DataMember.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Permit>("FoxModel.FK_PermitConflict_ConflictingPermit", "Permit", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>

        [XmlIgnore]

        [SoapIgnore]

        [DataMemberAttribute()]

        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_PermitConflict_Permit", "Permit")]

        public Permit Permit
        {
            get
            {
                // Uses the same lookup as ConflictingPermit but through FK_PermitConflict_Permit,
                // so the two properties can return different Permit objects for one row.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_PermitConflict_Permit", "Permit").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_PermitConflict_Permit", "Permit").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Permit> PermitReference
        {
            get
            {
                // Gives access to the owning-permit reference for explicit loading, separate from
                // ConflictingPermitReference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_PermitConflict_Permit", "Permit");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Permit>("FoxModel.FK_PermitConflict_Permit", "Permit", value);
                }
            }
        }

        #endregion
    }
}
