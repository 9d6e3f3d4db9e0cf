/*
 * Defines the IssuableItemCategoryType entity, a record with an int key and an optional
 * description, together with the IssuableItemCategory entities joined to it by
 * FK_IssuableItemCategory_IssuableItemCategoryType. Setters bracket each store with change
 * notifications so an attached object context can track edits. The category collection is
 * requested from the RelationshipManager on every read rather than cached in a field.
 */
namespace Fox.ORM
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="IssuableItemCategoryType")]
    public partial class IssuableItemCategoryType : EntityObject
    {
        /// <summary>
        /// Fills in just the key: for example, CreateIssuableItemCategoryType(5) yields an entity
        /// with key 5 and a null Description.
        /// </summary>
        public static IssuableItemCategoryType CreateIssuableItemCategoryType(int issuableItemCategoryTypeId)
        {
            IssuableItemCategoryType issuableItemCategoryType = new IssuableItemCategoryType();
            issuableItemCategoryType.IssuableItemCategoryTypeId = issuableItemCategoryTypeId;
            return issuableItemCategoryType;
        }

        private global::System.Int32 _IssuableItemCategoryTypeId;
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 IssuableItemCategoryTypeId
        {
            get
            {
                return _IssuableItemCategoryTypeId;
            }
            set
            {
                if (_IssuableItemCategoryTypeId != value)
                {
                    ReportPropertyChanging("IssuableItemCategoryTypeId");
                    // No nullable flag is passed because an Int32 key cannot be null.
                    _IssuableItemCategoryTypeId = StructuralObject.SetValidValue(value, "IssuableItemCategoryTypeId");
                    ReportPropertyChanged("IssuableItemCategoryTypeId");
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
                // Notifications fire on every assignment, including assigning the same string
                // again.
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true, "Description");
                ReportPropertyChanged("Description");
            }
        }
    
        
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItemCategory_IssuableItemCategoryType", "IssuableItemCategory")]
        public EntityCollection<Fox.ORM.IssuableItemCategory> IssuableItemCategories
        {
            get
            {
                // Each read looks up the collection by the qualified relationship name and the
                // IssuableItemCategory role, which must match the names declared in the FoxModel
                // model.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Fox.ORM.IssuableItemCategory>("FoxModel.FK_IssuableItemCategory_IssuableItemCategoryType", "IssuableItemCategory");
            }
            set
            {
                // Assigning null does nothing; a non-null collection is handed to
                // InitializeRelatedCollection to become this entity's related end.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Fox.ORM.IssuableItemCategory>("FoxModel.FK_IssuableItemCategory_IssuableItemCategoryType", "IssuableItemCategory", value);
                }
            }
        }
    }
}
