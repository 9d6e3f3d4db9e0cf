/*
 * Maps one FoxModel PermitAudit row for Entity Framework. The row is an audit record with an
 * optional permit id, an optional performer user id, an optional integer action, an optional
 * timestamp and optional detail text, plus a navigation reference to the related Permit. Every
 * scalar write goes through EntityObject's change notifications so an attached context tracks it.
 * The Permit end is reached through the inherited RelationshipManager rather than a field.
 */
using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
namespace Fox.ORM
{
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="PermitAudit")]
    [DataContractAttribute(IsReference=true)]
    public class PermitAudit : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Only the key is required, so every other column starts null; PermitId, PerformerUserId,
        /// AuditAction, Timestamp and Detail must be assigned afterwards if the record is to carry
        /// them.
        /// </summary>
        public static PermitAudit CreatePermitAudit(global::System.Guid permitAuditId)
        {
            PermitAudit permitAudit = new PermitAudit();
            permitAudit.PermitAuditId = permitAuditId;
            return permitAudit;
        }
        #endregion
        #region Primitive Properties
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PermitAuditId
        {
            get
            {
                return _PermitAuditId;
            }
            set
            {
                // Guarded by an equality check like the other keys: reassigning the same id does
                // nothing, while a different id goes through change tracking, which refuses key
                // changes on an entity the context is tracking.
                if (_PermitAuditId != value)
                {
                    this.ReportPropertyChanging("PermitAuditId");
                    this._PermitAuditId = StructuralObject.SetValidValue(value, "PermitAuditId");
                    this.ReportPropertyChanged("PermitAuditId");
                }
            }
        }
        private global::System.Guid _PermitAuditId;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PermitId
        {
            get
            {
                return _PermitId;
            }
            set
            {
                // No equality guard here, so each assignment raises the changing and changed
                // notifications even when the value is the same.
                this.ReportPropertyChanging("PermitId");
                this._PermitId = StructuralObject.SetValidValue(value, "PermitId");
                this.ReportPropertyChanged("PermitId");
            }
        }
        private Nullable<global::System.Guid> _PermitId;
    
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
                this.ReportPropertyChanging("PerformerUserId");
                this._PerformerUserId = StructuralObject.SetValidValue(value, "PerformerUserId");
                this.ReportPropertyChanged("PerformerUserId");
            }
        }
        private Nullable<global::System.Guid> _PerformerUserId;
    
        /// <summary>
        /// Stored as a nullable int with no range check in this class; SetValidValue accepts any
        /// value, including null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> AuditAction
        {
            get
            {
                return _AuditAction;
            }
            set
            {
                this.ReportPropertyChanging("AuditAction");
                this._AuditAction = StructuralObject.SetValidValue(value, "AuditAction");
                this.ReportPropertyChanged("AuditAction");
            }
        }
        private Nullable<global::System.Int32> _AuditAction;
    
        /// <summary>
        /// Passed through as given, with no conversion or defaulting, so a record built by the
        /// factory has no timestamp until one is set.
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
                this.ReportPropertyChanging("Timestamp");
                this._Timestamp = StructuralObject.SetValidValue(value, "Timestamp");
                this.ReportPropertyChanged("Timestamp");
            }
        }
        private Nullable<global::System.DateTime> _Timestamp;
    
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
                this.ReportPropertyChanging("Detail");
                // The true argument marks Detail as nullable, so null is accepted; with false,
                // SetValidValue throws a ConstraintException for null.
                this._Detail = StructuralObject.SetValidValue(value, true, "Detail");
                this.ReportPropertyChanged("Detail");
            }
        }
        private global::System.String _Detail;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// XML and SOAP serializers skip this related Permit, while the data contract serializer
        /// still writes it.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_PermitAudit_Permit", "Permit")]
        public Permit Permit
        {
            get
            {
                // Reads and writes go through the FK_PermitAudit_Permit association's Permit role;
                // setting Value to null removes the relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_PermitAudit_Permit", "Permit").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_PermitAudit_Permit", "Permit").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Permit> PermitReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Permit>("FoxModel.FK_PermitAudit_Permit", "Permit");
            }
            set
            {
                // Null is ignored so the existing reference survives; a non-null EntityReference
                // is attached with InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Permit>("FoxModel.FK_PermitAudit_Permit", "Permit", value);
                }
            }
        }

        #endregion

    }
}
