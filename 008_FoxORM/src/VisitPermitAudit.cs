/*
 * Defines an Entity Framework entity for one audit record tied to a visit permit, holding its own
 * Guid key, optional permit and performer ids, an integer action code, a timestamp and a free-text
 * detail. Each scalar setter passes the value through StructuralObject.SetValidValue between
 * ReportPropertyChanging and ReportPropertyChanged, so the object context's change tracker sees
 * the edit. The VisitPermit navigation properties have no backing fields; they go through the
 * RelationshipManager using the FK_VisitPermitAudit_VisitPermit association. New instances get a
 * fresh key and the current local time from the constructor, and the factory method then replaces
 * the key with one the caller supplies.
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
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitPermitAudit")]
    public class VisitPermitAudit : EntityObject
    {
        /// <summary>
        /// Create a new VisitPermitAudit object.
        /// </summary>
        /// <param name="visitPermitAuditId">Initial value of VisitPermitAuditId.</param>
        public static VisitPermitAudit CreateVisitPermitAudit(global::System.Guid visitPermitAuditId)
        {
            // The constructor has already assigned a random Guid and the current time; the next
            // line replaces only the key, so the Timestamp set during construction is kept.
            VisitPermitAudit visitPermitAudit = new VisitPermitAudit();
            visitPermitAudit.VisitPermitAuditId = visitPermitAuditId;
            return visitPermitAudit;
        }

        public VisitPermitAudit()
        {
            // Assigned through the property setter, so change notifications fire; because NewGuid
            // yields a random value rather than the field's default empty Guid, the setter's
            // equality guard lets the assignment through.
            this.VisitPermitAuditId = System.Guid.NewGuid();
            // DateTime.Now gives the machine's local time, not UTC, so stored timestamps follow
            // the server's clock and time zone.
            this.Timestamp = System.DateTime.Now;
        }

        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VisitPermitAuditId
        {
            get
            {
                return _VisitPermitAuditId;
            }
            set
            {
                // Only the key setter compares first, so reassigning the same Guid raises no
                // change events; the other setters report a change even when the new value equals
                // the old one.
                if (_VisitPermitAuditId != value)
                {
                    ReportPropertyChanging("VisitPermitAuditId");
                    _VisitPermitAuditId = StructuralObject.SetValidValue(value, "VisitPermitAuditId");
                    ReportPropertyChanged("VisitPermitAuditId");
                }
            }
        }
        private global::System.Guid _VisitPermitAuditId;
        /// <summary>
        /// No Metadata Documentation available.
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
                ReportPropertyChanging("VisitPermitId");
                _VisitPermitId = StructuralObject.SetValidValue(value, "VisitPermitId");
                ReportPropertyChanged("VisitPermitId");
            }
        }
        private Nullable<global::System.Guid> _VisitPermitId;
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
                ReportPropertyChanging("PerformerUserId");
                _PerformerUserId = StructuralObject.SetValidValue(value, "PerformerUserId");
                ReportPropertyChanged("PerformerUserId");
            }
        }
        private Nullable<global::System.Guid> _PerformerUserId;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> AuditAction
        {
            get
            {
                return _AuditAction;
            }
            set
            {
                ReportPropertyChanging("AuditAction");
                _AuditAction = StructuralObject.SetValidValue(value, "AuditAction");
                ReportPropertyChanged("AuditAction");
            }
        }
        private Nullable<int> _AuditAction;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> Timestamp
        {
            get
            {
                return _Timestamp;
            }
            set
            {
                ReportPropertyChanging("Timestamp");
                // Overwrites the value set in the constructor; null is accepted because the
                // property is declared nullable.
                _Timestamp = StructuralObject.SetValidValue(value, "Timestamp");
                ReportPropertyChanged("Timestamp");
            }
        }
        private Nullable<global::System.DateTime> _Timestamp;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Detail
        {
            get
            {
                return _Detail;
            }
            set
            {
                ReportPropertyChanging("Detail");
                // The true argument lets SetValidValue accept null for this string, matching
                // IsNullable=true on the attribute.
                _Detail = StructuralObject.SetValidValue(value, true, "Detail");
                ReportPropertyChanged("Detail");
            }
        }
        private global::System.String _Detail;
        #endregion

        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitPermitAudit_VisitPermit", "VisitPermit")]
        public VisitPermit VisitPermit
        {
            get
            {
                // Value is null when no related VisitPermit is loaded or attached for this audit
                // row.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitPermit>("FoxModel.FK_VisitPermitAudit_VisitPermit", "VisitPermit").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitPermit>("FoxModel.FK_VisitPermitAudit_VisitPermit", "VisitPermit").Value = value;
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
                // Returns the EntityReference itself, so callers can use members such as Load or
                // EntityKey without going through Value.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitPermit>("FoxModel.FK_VisitPermitAudit_VisitPermit", "VisitPermit");
            }
            set
            {
                // A null assignment is ignored and leaves the existing reference in place; a
                // non-null reference is passed to InitializeRelatedReference, for example when the
                // DataContract serializer restores this member.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitPermit>("FoxModel.FK_VisitPermitAudit_VisitPermit", "VisitPermit", value);
                }
            }
        }
        #endregion
    }
}
