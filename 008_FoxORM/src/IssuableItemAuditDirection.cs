/*
 * Defines the IssuableItemAuditDirection entity: an int key, an optional description, and the
 * IssuableItemAudit entities that refer to it through
 * FK_IssuableItemAudit_IssuableItemAuditDirection. Scalar setters notify the object context's
 * change tracker before and after each store. The audit collection lives in the
 * RelationshipManager, keyed by the qualified relationship name and the IssuableItemAudit role, so
 * both strings must match the FoxModel conceptual model.
 */
namespace Fox.ORM
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="IssuableItemAuditDirection")]
    public class IssuableItemAuditDirection : EntityObject
    {
        /// <summary>
        /// Only the required key is set; Description starts null because nothing assigns it here.
        /// </summary>
        public static IssuableItemAuditDirection CreateIssuableItemAuditDirection(int issuableItemAuditDirectionId)
        {
            IssuableItemAuditDirection issuableItemAuditDirection = new IssuableItemAuditDirection();
            issuableItemAuditDirection.IssuableItemAuditDirectionId = issuableItemAuditDirectionId;
            return issuableItemAuditDirection;
        }

        private global::System.Int32 _IssuableItemAuditDirectionId;
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 IssuableItemAuditDirectionId
        {
            get
            {
                return _IssuableItemAuditDirectionId;
            }
            set
            {
                // Because of the equality check, assigning the current key raises no change
                // notifications.
                if (_IssuableItemAuditDirectionId != value)
                {
                    ReportPropertyChanging("IssuableItemAuditDirectionId");
                    _IssuableItemAuditDirectionId = StructuralObject.SetValidValue(value, "IssuableItemAuditDirectionId");
                    ReportPropertyChanged("IssuableItemAuditDirectionId");
                }
            }
        }
    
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
                // Unlike the key setter, this one reports a change on every assignment, even when
                // the new text equals the old.
                ReportPropertyChanging("Description");
                // The true argument allows null, so clearing the description is accepted.
                _Description = StructuralObject.SetValidValue(value, true, "Description");
                ReportPropertyChanged("Description");
            }
        }
    
        
        /// <summary>
        /// XmlIgnore and SoapIgnore keep this collection out of XML and SOAP output. DataMember
        /// still includes it in data-contract serialization, where IsReference=true lets entries
        /// that point back to this object be written as references instead of copies.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItemAudit_IssuableItemAuditDirection", "IssuableItemAudit")]
        public EntityCollection<Fox.ORM.IssuableItemAudit> IssuableItemAudits
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Fox.ORM.IssuableItemAudit>("FoxModel.FK_IssuableItemAudit_IssuableItemAuditDirection", "IssuableItemAudit");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Fox.ORM.IssuableItemAudit>("FoxModel.FK_IssuableItemAudit_IssuableItemAuditDirection", "IssuableItemAudit", value);
                }
            }
        }
    }
}
