/*
 * Defines an Entity Framework entity mapped to FoxModel's CompanyPermitAudit type. Each record
 * holds a Guid key, an optional permit id, performer id, integer action code, time and detail
 * text, and it is linked to a CompanyPermit through the FK_CompanyPermitAudit_CompanyPermit
 * relationship. Building an instance assigns a fresh key and the current local time, and the
 * factory then replaces the key with the caller's. Scalar setters wrap each store in
 * ReportPropertyChanging and ReportPropertyChanged so an attached ObjectContext can track edits,
 * and the navigation pair reads and writes the related permit through the entity's
 * RelationshipManager.
 */
namespace Fox.ORM
{
    using Fox;
    using Fox.ORM;
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="CompanyPermitAudit")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class CompanyPermitAudit : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new CompanyPermitAudit object.
        /// </summary>
        /// <param name="companyPermitAuditId">Initial value of the CompanyPermitAuditId property.</param>
        public static CompanyPermitAudit CreateCompanyPermitAudit(global::System.Guid companyPermitAuditId)
        {
            // Goes through the parameterless constructor, so the object first holds a generated
            // Guid and the current time; the key is then overwritten, while Timestamp keeps the
            // constructor's value.
            CompanyPermitAudit companyPermitAudit = new CompanyPermitAudit();
            companyPermitAudit.CompanyPermitAuditId = companyPermitAuditId;
            return companyPermitAudit;
        }
        #endregion

        /// <summary>
        /// Every instance made with new starts with its own key and a creation time, factory-built
        /// ones included; values assigned afterwards replace them.
        /// </summary>
        public CompanyPermitAudit() : base()
        {
            // Guid.NewGuid gives each new audit a distinct key without asking the database for
            // one.
            this.CompanyPermitAuditId = Guid.NewGuid();
            // DateTime.Now is local machine time, not UTC, so audits written on machines in
            // different time zones are not directly comparable.
            this.Timestamp = DateTime.Now;
        }

        #region Primitive Properties
    	
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CompanyPermitAuditId
        {
            get
            {
                return _CompanyPermitAuditId;
            }
            set
            {
                // Only the key setter skips equal values, so assigning the Guid it already holds
                // goes through no change reporting.
                if (_CompanyPermitAuditId != value)
                {
                    ReportPropertyChanging("CompanyPermitAuditId");
                    // The call sits between the two reports so tracking sees the old value before
                    // the change and the new value after it.
                    _CompanyPermitAuditId = StructuralObject.SetValidValue(value, "CompanyPermitAuditId");
                    ReportPropertyChanged("CompanyPermitAuditId");
                }
            }
        }
        private global::System.Guid _CompanyPermitAuditId;
        #endregion

    
        #region Primitive Properties
    	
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
                // Unlike the key, this setter reports a change even when the new value equals the
                // current one; null is accepted.
                ReportPropertyChanging("CompanyPermitId");
                _CompanyPermitId = StructuralObject.SetValidValue(value, "CompanyPermitId");
                ReportPropertyChanged("CompanyPermitId");
            }
        }
        private Nullable<global::System.Guid> _CompanyPermitId;
    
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
        public Nullable<global::System.Int32> AuditAction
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
        private Nullable<global::System.Int32> _AuditAction;
    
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
                // The true argument lets SetValidValue accept null for Detail, matching
                // IsNullable=true in the attribute.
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
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermitAudit_CompanyPermit", "CompanyPermit")]
        public Fox.ORM.CompanyPermit CompanyPermit
        {
            get
            {
                // Looks up the EntityReference by relationship and role name on each call and
                // returns its Value, which is null when no permit is related or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.CompanyPermit>("FoxModel.FK_CompanyPermitAudit_CompanyPermit", "CompanyPermit").Value;
            }
            // Setting a permit relates it to this audit through the same reference; setting null
            // removes the relation.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.CompanyPermit>("FoxModel.FK_CompanyPermitAudit_CompanyPermit", "CompanyPermit").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Fox.ORM.CompanyPermit> CompanyPermitReference
        {
            get
            {
                // Returns the EntityReference itself, so callers can call Load or check IsLoaded
                // before reading CompanyPermit.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.CompanyPermit>("FoxModel.FK_CompanyPermitAudit_CompanyPermit", "CompanyPermit");
            }
            set
            {
                // A null assignment is ignored; a non-null reference is attached through
                // InitializeRelatedReference, which is what a deserializer reaches when it sets
                // this DataMember property.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Fox.ORM.CompanyPermit>("FoxModel.FK_CompanyPermitAudit_CompanyPermit", "CompanyPermit", value);
                }
            }
        }

        #endregion

    }
}
