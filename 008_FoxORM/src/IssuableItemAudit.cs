/*
 * Defines an Entity Framework entity that records one audit entry for an issuable item. It holds
 * its own key, optional ids for the item, the performing user and the user it went to or came
 * from, a direction id, and a transaction time. Every scalar setter wraps its write in
 * ReportPropertyChanging and ReportPropertyChanged so the ObjectContext change tracker sees the
 * change, and each value passes through StructuralObject.SetValidValue. The two associations, to a
 * direction record and to the item, are read and written through the RelationshipManager by
 * association and role name, so those strings must match the FoxModel conceptual model exactly.
 */
using System;
using System.Data.Objects.DataClasses;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Fox.ORM
{
    /// <summary>
    /// Maps the class to the FoxModel.IssuableItemAudit entity type. IsReference = true makes
    /// DataContractSerializer write a shared instance once and refer back to it, so object graphs
    /// with cycles through navigation properties can be serialized.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName = "FoxModel", Name = "IssuableItemAudit")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class IssuableItemAudit: EntityObject
    {
        /// <summary>
        /// A new audit gets a fresh random key and the local clock time, so the instance is ready
        /// to add without further setup. Both writes go through the property setters and so raise
        /// change notifications.
        /// </summary>
        public IssuableItemAudit()
        {
            IssuableItemAuditId = Guid.NewGuid();
            TransactionTime = DateTime.Now;
        }

        /// <summary>
        /// The constructor runs first and produces a random Guid and the current time. The key is
        /// then overwritten with the caller's value, while TransactionTime keeps the constructor's
        /// value.
        /// </summary>
        public static IssuableItemAudit CreateIssuableItemAudit(global::System.Guid issuableItemAuditId)
        {
            IssuableItemAudit issuableitemaudit = new IssuableItemAudit();
            issuableitemaudit.IssuableItemAuditId = issuableItemAuditId;
            return issuableitemaudit;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid IssuableItemAuditId
        {
            get
            {
                return _IssuableItemAuditId;
            }
            set
            {
                // Only the key setter skips equal values, so assigning the same Guid again raises
                // no notification. The other scalar setters below report a change on every
                // assignment, even when the value is unchanged.
                if (_IssuableItemAuditId != value)
                {
                    ReportPropertyChanging("IssuableItemAuditId");
                    _IssuableItemAuditId = StructuralObject.SetValidValue(value, "IssuableItemAuditId");
                    ReportPropertyChanged("IssuableItemAuditId");
                }
            }
        }
        private global::System.Guid _IssuableItemAuditId;
        /// <summary>
        /// Nullable foreign key value of the audited item. It is a separate field from the
        /// IssuableItem navigation property below, which is resolved through the relationship
        /// manager.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> IssuableItemId
        {
            get
            {
                return _IssuableItemId;
            }
            set
            {
                ReportPropertyChanging("IssuableItemId");
                _IssuableItemId = StructuralObject.SetValidValue(value, "IssuableItemId");
                ReportPropertyChanged("IssuableItemId");
            }
        }
        private Nullable<global::System.Guid> _IssuableItemId;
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> TransactionTime
        {
            get
            {
                return _TransactionTime;
            }
            set
            {
                ReportPropertyChanging("TransactionTime");
                _TransactionTime = StructuralObject.SetValidValue(value, "TransactionTime");
                ReportPropertyChanged("TransactionTime");
            }
        }
        private Nullable<global::System.DateTime> _TransactionTime;

        /// <summary>
        /// Raw integer id of the direction. The IssuableItemAuditDirection navigation property
        /// reaches the related entity through the FK_IssuableItemAudit_IssuableItemAuditDirection
        /// association, not through this field.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IssuableItemAuditDirectionId
        {
            get
            {
                return _IssuableItemAuditDirectionId;
            }
            set
            {
                ReportPropertyChanging("IssuableItemAuditDirectionId");
                _IssuableItemAuditDirectionId = StructuralObject.SetValidValue(value, "IssuableItemAuditDirectionId");
                ReportPropertyChanged("IssuableItemAuditDirectionId");
            }
        }
        private Nullable<global::System.Int32> _IssuableItemAuditDirectionId;
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> IssuedToFromUserId
        {
            get
            {
                return _IssuedToFromUserId;
            }
            set
            {
                ReportPropertyChanging("IssuedToFromUserId");
                _IssuedToFromUserId = StructuralObject.SetValidValue(value, "IssuedToFromUserId");
                ReportPropertyChanged("IssuedToFromUserId");
            }
        }
        private Nullable<global::System.Guid> _IssuedToFromUserId;
        /// <summary>
        /// XmlIgnore and SoapIgnore leave the related entity out of XML and SOAP serialization,
        /// while DataMember keeps it in the data contract. The getter returns the reference's
        /// Value, which is null when the related entity is not loaded or not set.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItemAudit_IssuableItemAuditDirection", "IssuableItemAuditDirection")]
        public IssuableItemAuditDirection IssuableItemAuditDirection
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IssuableItemAuditDirection>("FoxModel.FK_IssuableItemAudit_IssuableItemAuditDirection", "IssuableItemAuditDirection").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IssuableItemAuditDirection>("FoxModel.FK_IssuableItemAudit_IssuableItemAuditDirection", "IssuableItemAuditDirection").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself, for example to call Load or to check IsLoaded.
        /// Assigning null is ignored; a non-null value is attached under the same association and
        /// role names that IssuableItemAuditDirection uses.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<IssuableItemAuditDirection> IssuableItemAuditDirectionReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IssuableItemAuditDirection>("FoxModel.FK_IssuableItemAudit_IssuableItemAuditDirection", "IssuableItemAuditDirection");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<IssuableItemAuditDirection>("FoxModel.FK_IssuableItemAudit_IssuableItemAuditDirection", "IssuableItemAuditDirection", value);
                }
            }
        }
        /// <summary>
        /// Navigation to the audited item over FK_IssuableItemAudit_IssuableItem. The name and role
        /// strings here and in IssuableItemReference must stay identical, because both look up the
        /// same reference.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItemAudit_IssuableItem", "IssuableItem")]
        public IssuableItem IssuableItem
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IssuableItem>("FoxModel.FK_IssuableItemAudit_IssuableItem", "IssuableItem").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IssuableItem>("FoxModel.FK_IssuableItemAudit_IssuableItem", "IssuableItem").Value = value;
            }
        }
        /// <summary>
        /// As with IssuableItemAuditDirectionReference, a null assignment leaves the current
        /// reference in place instead of clearing it.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<IssuableItem> IssuableItemReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IssuableItem>("FoxModel.FK_IssuableItemAudit_IssuableItem", "IssuableItem");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<IssuableItem>("FoxModel.FK_IssuableItemAudit_IssuableItem", "IssuableItem", value);
                }
            }
        }
    
    }
}
