/*
 * Defines the IssuableItemCategory entity: scalar columns, relationship navigation to its category
 * type, location, badge and issued items, plus two static lookups that build category queries over
 * a BriroTo context. Every scalar setter follows one path: a partial Changing hook,
 * ReportPropertyChanging, a SetValidValue check, ReportPropertyChanged, then a partial Changed
 * hook, so the change tracker records each write. Navigation properties keep no fields of their
 * own; each reads and writes through the RelationshipManager under a fixed relationship name. Both
 * lookups return unexecuted queries, so the context passed in must still be open when the caller
 * enumerates them.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Serialization;
using Fox.ORM;

namespace Fox.ORM {
    [System.Serializable]
    [System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="IssuableItemCategory")]
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class IssuableItemCategory : System.Data.Objects.DataClasses.EntityObject {
        /// <summary>
        /// New instances start enabled; the factory below overwrites this with its own isEnabled
        /// argument, so a factory-made category is only enabled if asked to be.
        /// </summary>
        public IssuableItemCategory() {
            // Assigned through the property rather than the field, so the change reporting
            // sequence also runs during construction.
            this.IsEnabled = true;
        }
        #region Utilities
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification="For orm")]
        public static IEnumerable<IssuableItemCategory> GetReleventItemCategories(IEnumerable<int> LocationIds, BriroTo db) {
            // Filters categories directly: enabled ones whose LocationId is in LocationIds, sorted
            // by Description. An empty LocationIds matches nothing, so the result is empty.
            // Nothing runs until the result is enumerated, and LocationIds is read at that point,
            // not when this method is called.
            return (from iic in db.IssuableItemCategories
                    where iic.IsEnabled
                    where LocationIds.Contains(iic.LocationId)
                    orderby iic.Description
                    select iic);
        }
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification="For orm")]
        public static IEnumerable<IssuableItemCategory> GetReleventItemCategoriesContainingItems(IEnumerable<int> LocationIds, BriroTo db) {
            // Starts from items instead of categories, so a category appears only if it has at
            // least one enabled, not-lost item at one of the given locations. The location test is
            // on the item's LocationId, not the category's, so a category can be returned for a
            // location it does not belong to. The category's own IsEnabled flag is not checked
            // here.
            return (from ii in db.IssuableItems
                    where ii.IsEnabled
                    where !ii.IsLost
                    where LocationIds.Contains(ii.LocationId)
                    select ii.IssuableItemCategory).Distinct().OrderBy(iic => iic.Description);
        }
        #endregion
        #region Factory Method
    
        /// <summary>
        /// Create a new IssuableItemCategory object.
        /// </summary>
        /// <param name="issuableItemCategoryId">Initial value of the IssuableItemCategoryId property.</param>
        /// <param name="locationId">Initial value of the LocationId property.</param>
        /// <param name="isEnabled">Initial value of the IsEnabled property.</param>
        /// <param name="issuableItemCategoryTypeId">Initial value of the IssuableItemCategoryTypeId property.</param>
        public static IssuableItemCategory CreateIssuableItemCategory(global::System.Guid issuableItemCategoryId, global::System.Int32 locationId, global::System.Boolean isEnabled, global::System.Int32 issuableItemCategoryTypeId) {
            // The parameterless constructor runs first, so IsEnabled is briefly true before it is
            // reassigned below.
            IssuableItemCategory issuableItemCategory = new IssuableItemCategory();
            // The four values set here are exactly the properties marked IsNullable=false.
            // Description, TemplateType, BadgeId and Template stay null, and the navigation
            // properties are unset.
            issuableItemCategory.IssuableItemCategoryId = issuableItemCategoryId;
            issuableItemCategory.LocationId = locationId;
            issuableItemCategory.IsEnabled = isEnabled;
            issuableItemCategory.IssuableItemCategoryTypeId = issuableItemCategoryTypeId;
            return issuableItemCategory;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid IssuableItemCategoryId {
            get {
                return _IssuableItemCategoryId;
            }
            set {
                // Only the key property compares before writing, so assigning its current value
                // raises no change notifications. Every other setter below reports a change even
                // when the value is the same.
                if (_IssuableItemCategoryId != value) {
                    OnIssuableItemCategoryIdChanging(value);
                    // ReportPropertyChanging must come before the field is overwritten, so the
                    // change tracker can capture the original value. Reversing the order would
                    // record the new value as the original.
                    ReportPropertyChanging("IssuableItemCategoryId");
                    // For a non-nullable Guid, SetValidValue has no null to reject and returns the
                    // value as given.
                    _IssuableItemCategoryId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IssuableItemCategoryId");
                    ReportPropertyChanged("IssuableItemCategoryId");
                    OnIssuableItemCategoryIdChanged();
                }
            }
        }
        private global::System.Guid _IssuableItemCategoryId;
        /// <summary>
        /// Partial hooks for custom validation or reactions; with no implementing declaration, the
        /// calls in the setter do nothing.
        /// </summary>
        partial void OnIssuableItemCategoryIdChanging(global::System.Guid value);
        partial void OnIssuableItemCategoryIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Description {
            get {
                return _Description;
            }
            set {
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                // The true argument marks the string as nullable, so null is stored rather than
                // rejected. Length and format are not checked here.
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Description");
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private global::System.String _Description;
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 LocationId {
            get {
                return _LocationId;
            }
            set {
                OnLocationIdChanging(value);
                ReportPropertyChanging("LocationId");
                // Writing this foreign key value does not by itself load or replace the Location
                // navigation object below; the two are separate members over the same
                // relationship.
                _LocationId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "LocationId");
                ReportPropertyChanged("LocationId");
                OnLocationIdChanged();
            }
        }
        private global::System.Int32 _LocationId;
        partial void OnLocationIdChanging(global::System.Int32 value);
        partial void OnLocationIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean IsEnabled {
            get {
                return _IsEnabled;
            }
            set {
                OnIsEnabledChanging(value);
                ReportPropertyChanging("IsEnabled");
                // The constructor's default of true passes through this same path, so a change is
                // reported even on a freshly created object.
                _IsEnabled = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsEnabled");
                ReportPropertyChanged("IsEnabled");
                OnIsEnabledChanged();
            }
        }
        private global::System.Boolean _IsEnabled;
        partial void OnIsEnabledChanging(global::System.Boolean value);
        partial void OnIsEnabledChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 IssuableItemCategoryTypeId {
            get {
                return _IssuableItemCategoryTypeId;
            }
            set {
                OnIssuableItemCategoryTypeIdChanging(value);
                ReportPropertyChanging("IssuableItemCategoryTypeId");
                // Holds the key of the related IssuableItemCategoryType; the
                // IssuableItemCategoryType navigation property further down exposes the related
                // object itself.
                _IssuableItemCategoryTypeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IssuableItemCategoryTypeId");
                ReportPropertyChanged("IssuableItemCategoryTypeId");
                OnIssuableItemCategoryTypeIdChanged();
            }
        }
        private global::System.Int32 _IssuableItemCategoryTypeId;
        partial void OnIssuableItemCategoryTypeIdChanging(global::System.Int32 value);
        partial void OnIssuableItemCategoryTypeIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> TemplateType {
            get {
                return _TemplateType;
            }
            set {
                OnTemplateTypeChanging(value);
                ReportPropertyChanging("TemplateType");
                // Null is a valid value here because the type is Nullable<int> and the column is
                // declared nullable.
                _TemplateType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "TemplateType");
                ReportPropertyChanged("TemplateType");
                OnTemplateTypeChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _TemplateType;
        partial void OnTemplateTypeChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnTemplateTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> BadgeId {
            get {
                return _BadgeId;
            }
            set {
                OnBadgeIdChanging(value);
                ReportPropertyChanging("BadgeId");
                // Nullable key of the optional related Badge; null means no badge is assigned.
                _BadgeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "BadgeId");
                ReportPropertyChanged("BadgeId");
                OnBadgeIdChanged();
            }
        }
        private global::System.Nullable<global::System.Guid> _BadgeId;
        partial void OnBadgeIdChanging(global::System.Nullable<global::System.Guid> value);
        partial void OnBadgeIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Template {
            get {
                return _Template;
            }
            set {
                OnTemplateChanging(value);
                ReportPropertyChanging("Template");
                // Same nullable string handling as Description: null is accepted and stored as is.
                _Template = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Template");
                ReportPropertyChanged("Template");
                OnTemplateChanged();
            }
        }
        private global::System.String _Template;
        partial void OnTemplateChanging(global::System.String value);
        partial void OnTemplateChanged();
        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [System.Xml.Serialization.SoapIgnore]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItemCategory_IssuableItemCategoryType", "IssuableItemCategoryType")]
        public IssuableItemCategoryType IssuableItemCategoryType {
            get {
                // Returns the Value of the relationship reference. This is null when no related
                // type is attached or it has not been loaded; reading it does not load it.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IssuableItemCategoryType>("FoxModel.FK_IssuableItemCategory_IssuableItemCategoryType", "IssuableItemCategoryType").Value;
            }
            // Assigning Value changes the relationship through the RelationshipManager rather than
            // through a field on this class.
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IssuableItemCategoryType>("FoxModel.FK_IssuableItemCategory_IssuableItemCategoryType", "IssuableItemCategoryType").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<IssuableItemCategoryType> IssuableItemCategoryTypeReference {
            get {
                // Exposes the reference object itself, which callers can use to check or trigger
                // loading before reading IssuableItemCategoryType.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IssuableItemCategoryType>("FoxModel.FK_IssuableItemCategory_IssuableItemCategoryType", "IssuableItemCategoryType");
            }
            set {
                // A null assignment is ignored, leaving the existing reference in place; only a
                // non-null reference is initialized into the manager.
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<IssuableItemCategoryType>("FoxModel.FK_IssuableItemCategory_IssuableItemCategoryType", "IssuableItemCategoryType", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [System.Xml.Serialization.SoapIgnore]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItemCategory_Location", "Location")]
        public Location Location {
            get {
                // Same pattern as IssuableItemCategoryType: null until a Location is attached or
                // loaded. XmlIgnore and SoapIgnore keep XML and SOAP serializers from following
                // this link.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_IssuableItemCategory_Location", "Location").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_IssuableItemCategory_Location", "Location").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Location> LocationReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_IssuableItemCategory_Location", "Location");
            }
            set {
                // As with the other reference setters, null is skipped rather than clearing the
                // relationship.
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Location>("FoxModel.FK_IssuableItemCategory_Location", "Location", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [System.Xml.Serialization.SoapIgnore]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItem_IssuableItemCategory", "IssuableItem")]
        public global::System.Data.Objects.DataClasses.EntityCollection<IssuableItem> IssuableItems {
            get {
                // Returns the live collection of items in this category, which is the reverse side
                // of the item-to-category relationship. It may be empty until loaded, even if the
                // database holds items.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<IssuableItem>("FoxModel.FK_IssuableItem_IssuableItemCategory", "IssuableItem");
            }
            set {
                // Assigning null leaves the current collection untouched; a non-null collection is
                // initialized into the RelationshipManager under the same relationship name.
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<IssuableItem>("FoxModel.FK_IssuableItem_IssuableItemCategory", "IssuableItem", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [System.Xml.Serialization.SoapIgnore]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItemCategory_Badge", "Badge")]
        public Badge Badge {
            get {
                // Optional link to a Badge; it reads as null when BadgeId is null or when the
                // badge has not been loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Badge>("FoxModel.FK_IssuableItemCategory_Badge", "Badge").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Badge>("FoxModel.FK_IssuableItemCategory_Badge", "Badge").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Badge> BadgeReference {
            get {
                // Gives access to the Badge reference object for explicit loading or inspection,
                // separate from the Badge value itself.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Badge>("FoxModel.FK_IssuableItemCategory_Badge", "Badge");
            }
            set {
                // Null is ignored here too, so this property cannot be used to detach the badge;
                // assign null to Badge for that.
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Badge>("FoxModel.FK_IssuableItemCategory_Badge", "Badge", value);
                }
            }
        }
        #endregion

}

}
