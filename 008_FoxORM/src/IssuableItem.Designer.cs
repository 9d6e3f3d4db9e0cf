#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Xml.Serialization;
using FenraFen;
using MessagingToolkit.QRCode.Codec;

namespace Fox.ORM {
    
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="IssuableItem")]
    public partial class IssuableItem : EntityObject
    {
        public int AvailabilityCount { get; set; }
        public bool Available { get; set; }
        public List<Guid> AvailabilityDateId { get; set; }

        public IssuableItem()
        {
            Description = string.Empty;
            IsEnabled = true;
            IsLost = false;
            AvailabilityCount = 0;
            Available = true;
            AvailabilityDateId = new List<Guid>();
        }

        public string DescriptionLocation
        {
            get
            {
                if (IsLost)
                    return Description + " (" + Location.Description + ") - Item Lost ";
                else
                    return Description + " (" + Location.Description + ")";
            }
        }

        public List<User> IssuedToUsers
        {
            get
            {
                return IssuableItemIssues.Where(iii => iii.Status == 3).Select(iii => iii.User).ToList();
            }
        }

        public List<IssuableItemIssue> Issued
        {
            get
            {
                return IssuableItemIssues.Where(iii => iii.Status == 3).ToList();
            }
        }

        public static IEnumerable<IssuableItem> GetReleventIssuableItems(IEnumerable<int> LocationIds, Guid CategoryId, bool IncludeLost, BriroTo db)
        {
            if (IncludeLost)
            {
                return db.IssuableItems.Where(ii => ii.IsEnabled).Where(ii => ii.IssuableItemCategoryId == CategoryId).Where(ii => LocationIds.Contains(ii.LocationId)).OrderBy(ii => ii.Description);
            }
            else
            {
                return db.IssuableItems.Where(ii => ii.IsEnabled).Where(ii => !ii.IsLost).Where(ii => ii.IssuableItemCategoryId == CategoryId).Where(ii => LocationIds.Contains(ii.LocationId)).OrderBy(ii => ii.Description);
            }

        }

        
        public static IEnumerable<IssuableItem> GetReleventIssuableItems(IEnumerable<int> LocationIds, BriroTo db)
        {
                return db.IssuableItems.Where(ii => ii.IsEnabled).Where(ii => !ii.IsLost).Where(ii => LocationIds.Contains(ii.LocationId)).OrderBy(ii => ii.Description);

        }

        public System.Windows.Media.Imaging.BitmapImage QRCode
        {
            get
            {
                return ImageHelper.ConvertByteArrayToBitmapImage(ImageHelper.ConvertImageToByteArray(QRCodeHelper.GetQRCodeImage(string.Format("{0}I{1}", ".", IssuableItemId.ToString().ToUpper()), 2, 0, QRCodeEncoder.ENCODE_MODE.ALPHA_NUMERIC, QRCodeEncoder.ERROR_CORRECTION.M), System.Drawing.Imaging.ImageFormat.Png));

            }
        }

        /// <summary>
        /// Create a new IssuableItem object.
        /// </summary>
        /// <param name="issuableItemId">Initial value of IssuableItemId.</param>
        /// <param name="description">Initial value of Description.</param>
        /// <param name="issuableItemCategoryId">Initial value of IssuableItemCategoryId.</param>
        /// <param name="locationId">Initial value of LocationId.</param>
        /// <param name="quantity">Initial value of Quantity.</param>
        /// <param name="prefixIssueTime">Initial value of PrefixIssueTime.</param>
        /// <param name="suffixIssueTime">Initial value of SuffixIssueTime.</param>
        /// <param name="issuePoint">Initial value of IssuePoint.</param>
        /// <param name="isReturnable">Initial value of IsReturnable.</param>
        /// <param name="isLost">Initial value of IsLost.</param>
        /// <param name="isEnabled">Initial value of IsEnabled.</param>
        public static IssuableItem CreateIssuableItem(global::System.Guid issuableItemId, global::System.String description, global::System.Guid issuableItemCategoryId, global::System.Int32 locationId, global::System.Int32 quantity, global::System.Int32 prefixIssueTime, global::System.Int32 suffixIssueTime, global::System.Int32 issuePoint, global::System.Boolean isReturnable, global::System.Boolean isLost, global::System.Boolean isEnabled)
        {
            IssuableItem issuableItem = new IssuableItem();
            issuableItem.IssuableItemId = issuableItemId;
            issuableItem.Description = description;
            issuableItem.IssuableItemCategoryId = issuableItemCategoryId;
            issuableItem.LocationId = locationId;
            issuableItem.Quantity = quantity;
            issuableItem.PrefixIssueTime = prefixIssueTime;
            issuableItem.SuffixIssueTime = suffixIssueTime;
            issuableItem.IssuePoint = issuePoint;
            issuableItem.IsReturnable = isReturnable;
            issuableItem.IsLost = isLost;
            issuableItem.IsEnabled = isEnabled;
            return issuableItem;
        }
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid IssuableItemId
        {
            get
            {
                return _IssuableItemId;
            }
            set
            {
                if (_IssuableItemId != value)
                {
                    OnIssuableItemIdChanging(value);
                    ReportPropertyChanging("IssuableItemId");
                    _IssuableItemId = StructuralObject.SetValidValue(value, "IssuableItemId");
                    ReportPropertyChanged("IssuableItemId");
                    OnIssuableItemIdChanged();
                }
            }
        }
        private global::System.Guid _IssuableItemId;
        partial void OnIssuableItemIdChanging(global::System.Guid value);
        partial void OnIssuableItemIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, false, "Description");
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
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid IssuableItemCategoryId
        {
            get
            {
                return _IssuableItemCategoryId;
            }
            set
            {
                OnIssuableItemCategoryIdChanging(value);
                ReportPropertyChanging("IssuableItemCategoryId");
                _IssuableItemCategoryId = StructuralObject.SetValidValue(value, "IssuableItemCategoryId");
                ReportPropertyChanged("IssuableItemCategoryId");
                OnIssuableItemCategoryIdChanged();
            }
        }
        private global::System.Guid _IssuableItemCategoryId;
        partial void OnIssuableItemCategoryIdChanging(global::System.Guid value);
        partial void OnIssuableItemCategoryIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 LocationId
        {
            get
            {
                return _LocationId;
            }
            set
            {
                OnLocationIdChanging(value);
                ReportPropertyChanging("LocationId");
                _LocationId = StructuralObject.SetValidValue(value, "LocationId");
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
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 Quantity
        {
            get
            {
                return _Quantity;
            }
            set
            {
                OnQuantityChanging(value);
                ReportPropertyChanging("Quantity");
                _Quantity = StructuralObject.SetValidValue(value, "Quantity");
                ReportPropertyChanged("Quantity");
                OnQuantityChanged();
            }
        }
        private global::System.Int32 _Quantity;
        partial void OnQuantityChanging(global::System.Int32 value);
        partial void OnQuantityChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 PrefixIssueTime
        {
            get
            {
                return _PrefixIssueTime;
            }
            set
            {
                OnPrefixIssueTimeChanging(value);
                ReportPropertyChanging("PrefixIssueTime");
                _PrefixIssueTime = StructuralObject.SetValidValue(value, "PrefixIssueTime");
                ReportPropertyChanged("PrefixIssueTime");
                OnPrefixIssueTimeChanged();
            }
        }
        private global::System.Int32 _PrefixIssueTime;
        partial void OnPrefixIssueTimeChanging(global::System.Int32 value);
        partial void OnPrefixIssueTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 SuffixIssueTime
        {
            get
            {
                return _SuffixIssueTime;
            }
            set
            {
                OnSuffixIssueTimeChanging(value);
                ReportPropertyChanging("SuffixIssueTime");
                _SuffixIssueTime = StructuralObject.SetValidValue(value, "SuffixIssueTime");
                ReportPropertyChanged("SuffixIssueTime");
                OnSuffixIssueTimeChanged();
            }
        }
        private global::System.Int32 _SuffixIssueTime;
        partial void OnSuffixIssueTimeChanging(global::System.Int32 value);
        partial void OnSuffixIssueTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 IssuePoint
        {
            get
            {
                return _IssuePoint;
            }
            set
            {
                OnIssuePointChanging(value);
                ReportPropertyChanging("IssuePoint");
                _IssuePoint = StructuralObject.SetValidValue(value, "IssuePoint");
                ReportPropertyChanged("IssuePoint");
                OnIssuePointChanged();
            }
        }
        private global::System.Int32 _IssuePoint;
        partial void OnIssuePointChanging(global::System.Int32 value);
        partial void OnIssuePointChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean IsReturnable
        {
            get
            {
                return _IsReturnable;
            }
            set
            {
                OnIsReturnableChanging(value);
                ReportPropertyChanging("IsReturnable");
                _IsReturnable = StructuralObject.SetValidValue(value, "IsReturnable");
                ReportPropertyChanged("IsReturnable");
                OnIsReturnableChanged();
            }
        }
        private global::System.Boolean _IsReturnable;
        partial void OnIsReturnableChanging(global::System.Boolean value);
        partial void OnIsReturnableChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean IsLost
        {
            get
            {
                return _IsLost;
            }
            set
            {
                OnIsLostChanging(value);
                ReportPropertyChanging("IsLost");
                _IsLost = StructuralObject.SetValidValue(value, "IsLost");
                ReportPropertyChanged("IsLost");
                OnIsLostChanged();
            }
        }
        private global::System.Boolean _IsLost;
        partial void OnIsLostChanging(global::System.Boolean value);
        partial void OnIsLostChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean IsEnabled
        {
            get
            {
                return _IsEnabled;
            }
            set
            {
                OnIsEnabledChanging(value);
                ReportPropertyChanging("IsEnabled");
                _IsEnabled = StructuralObject.SetValidValue(value, "IsEnabled");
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
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> ParentIssuableItemId
        {
            get
            {
                return _ParentIssuableItemId;
            }
            set
            {
                OnParentIssuableItemIdChanging(value);
                ReportPropertyChanging("ParentIssuableItemId");
                _ParentIssuableItemId = StructuralObject.SetValidValue(value, "ParentIssuableItemId");
                ReportPropertyChanged("ParentIssuableItemId");
                OnParentIssuableItemIdChanged();
            }
        }
        private Nullable<global::System.Guid> _ParentIssuableItemId;
        partial void OnParentIssuableItemIdChanging(Nullable<global::System.Guid> value);
        partial void OnParentIssuableItemIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Int32> TemplateType
        {
            get
            {
                return _TemplateType;
            }
            set
            {
                OnTemplateTypeChanging(value);
                ReportPropertyChanging("TemplateType");
                _TemplateType = StructuralObject.SetValidValue(value, "TemplateType");
                ReportPropertyChanged("TemplateType");
                OnTemplateTypeChanged();
            }
        }
        private Nullable<global::System.Int32> _TemplateType;
        partial void OnTemplateTypeChanging(Nullable<global::System.Int32> value);
        partial void OnTemplateTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> BadgeId
        {
            get
            {
                return _BadgeId;
            }
            set
            {
                OnBadgeIdChanging(value);
                ReportPropertyChanging("BadgeId");
                _BadgeId = StructuralObject.SetValidValue(value, "BadgeId");
                ReportPropertyChanged("BadgeId");
                OnBadgeIdChanged();
            }
        }
        private Nullable<global::System.Guid> _BadgeId;
        partial void OnBadgeIdChanging(Nullable<global::System.Guid> value);
        partial void OnBadgeIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Template
        {
            get
            {
                return _Template;
            }
            set
            {
                OnTemplateChanging(value);
                ReportPropertyChanging("Template");
                _Template = StructuralObject.SetValidValue(value, true, "Template");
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
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItem_IssuableItemCategory", "IssuableItemCategory")]
        public IssuableItemCategory IssuableItemCategory
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IssuableItemCategory>("FoxModel.FK_IssuableItem_IssuableItemCategory", "IssuableItemCategory").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IssuableItemCategory>("FoxModel.FK_IssuableItem_IssuableItemCategory", "IssuableItemCategory").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public EntityReference<IssuableItemCategory> IssuableItemCategoryReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IssuableItemCategory>("FoxModel.FK_IssuableItem_IssuableItemCategory", "IssuableItemCategory");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<IssuableItemCategory>("FoxModel.FK_IssuableItem_IssuableItemCategory", "IssuableItemCategory", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItemAudit_IssuableItem", "IssuableItemAudit")]
        public EntityCollection<IssuableItemAudit> IssuableItemAudits
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<IssuableItemAudit>("FoxModel.FK_IssuableItemAudit_IssuableItem", "IssuableItemAudit");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<IssuableItemAudit>("FoxModel.FK_IssuableItemAudit_IssuableItem", "IssuableItemAudit", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItem_Location", "Location")]
        public Location Location
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_IssuableItem_Location", "Location").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_IssuableItem_Location", "Location").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public EntityReference<Location> LocationReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_IssuableItem_Location", "Location");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Location>("FoxModel.FK_IssuableItem_Location", "Location", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItem_IssuableItem", "IssuableItem1")]
        public EntityCollection<IssuableItem> IssuableItem1
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<IssuableItem>("FoxModel.FK_IssuableItem_IssuableItem", "IssuableItem1");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<IssuableItem>("FoxModel.FK_IssuableItem_IssuableItem", "IssuableItem1", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItem_IssuableItem", "IssuableItem")]
        public IssuableItem IssuableItem2
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IssuableItem>("FoxModel.FK_IssuableItem_IssuableItem", "IssuableItem").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IssuableItem>("FoxModel.FK_IssuableItem_IssuableItem", "IssuableItem").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public EntityReference<IssuableItem> IssuableItem2Reference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IssuableItem>("FoxModel.FK_IssuableItem_IssuableItem", "IssuableItem");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<IssuableItem>("FoxModel.FK_IssuableItem_IssuableItem", "IssuableItem", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItemIssue_IssuableItem", "IssuableItemIssue")]
        public EntityCollection<IssuableItemIssue> IssuableItemIssues
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<IssuableItemIssue>("FoxModel.FK_IssuableItemIssue_IssuableItem", "IssuableItemIssue");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<IssuableItemIssue>("FoxModel.FK_IssuableItemIssue_IssuableItem", "IssuableItemIssue", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItem_Badge", "Badge")]
        public Badge Badge
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Badge>("FoxModel.FK_IssuableItem_Badge", "Badge").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Badge>("FoxModel.FK_IssuableItem_Badge", "Badge").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public EntityReference<Badge> BadgeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Badge>("FoxModel.FK_IssuableItem_Badge", "Badge");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Badge>("FoxModel.FK_IssuableItem_Badge", "Badge", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_DeviceMediaMapping_IssuableItem", "DeviceMediaMapping")]
        public EntityCollection<DeviceMediaMapping> DeviceMediaMappings
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DeviceMediaMapping>("FoxModel.FK_DeviceMediaMapping_IssuableItem", "DeviceMediaMapping");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DeviceMediaMapping>("FoxModel.FK_DeviceMediaMapping_IssuableItem", "DeviceMediaMapping", value);
                }
            }
        }

        #endregion
    }

    #endregion

    
}

#pragma warning restore 1591
