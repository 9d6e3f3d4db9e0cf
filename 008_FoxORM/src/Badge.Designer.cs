using System;

namespace Fox.ORM
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="Badge")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class Badge : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Badge object.
        /// </summary>
        /// <param name="badgeId">Initial value of the BadgeId property.</param>
        public static Badge CreateBadge(global::System.Guid badgeId)
        {
            Badge badge = new Badge();
            badge.BadgeId = badgeId;
            return badge;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid BadgeId
        {
            get
            {
                return _BadgeId;
            }
            set
            {
                if (_BadgeId != value)
                {
                    OnBadgeIdChanging(value);
                    ReportPropertyChanging("BadgeId");
                    _BadgeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "BadgeId");
                    ReportPropertyChanged("BadgeId");
                    OnBadgeIdChanged();
                }
            }
        }
        private global::System.Guid _BadgeId;
        partial void OnBadgeIdChanging(global::System.Guid value);
        partial void OnBadgeIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Int32> LocationId
        {
            get
            {
                return _LocationId;
            }
            set
            {
                OnLocationIdChanging(value);
                ReportPropertyChanging("LocationId");
                _LocationId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "LocationId");
                ReportPropertyChanged("LocationId");
                OnLocationIdChanged();
            }
        }
        private Nullable<global::System.Int32> _LocationId;
        partial void OnLocationIdChanging(Nullable<global::System.Int32> value);
        partial void OnLocationIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Int32> BadgeTypeId
        {
            get
            {
                return _BadgeTypeId;
            }
            set
            {
                OnBadgeTypeIdChanging(value);
                ReportPropertyChanging("BadgeTypeId");
                _BadgeTypeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "BadgeTypeId");
                ReportPropertyChanged("BadgeTypeId");
                OnBadgeTypeIdChanged();
            }
        }
        private Nullable<global::System.Int32> _BadgeTypeId;
        partial void OnBadgeTypeIdChanging(Nullable<global::System.Int32> value);
        partial void OnBadgeTypeIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> BadgeLayoutId
        {
            get
            {
                return _BadgeLayoutId;
            }
            set
            {
                OnBadgeLayoutIdChanging(value);
                ReportPropertyChanging("BadgeLayoutId");
                _BadgeLayoutId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "BadgeLayoutId");
                ReportPropertyChanged("BadgeLayoutId");
                OnBadgeLayoutIdChanged();
            }
        }
        private Nullable<global::System.Guid> _BadgeLayoutId;
        partial void OnBadgeLayoutIdChanging(Nullable<global::System.Guid> value);
        partial void OnBadgeLayoutIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Layout
        {
            get
            {
                return _Layout;
            }
            set
            {
                OnLayoutChanging(value);
                ReportPropertyChanging("Layout");
                _Layout = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Layout");
                ReportPropertyChanged("Layout");
                OnLayoutChanged();
            }
        }
        private global::System.String _Layout;
        partial void OnLayoutChanging(global::System.String value);
        partial void OnLayoutChanged();
    
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Badge_Location", "Location")]
        public Location Location
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_Badge_Location", "Location").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_Badge_Location", "Location").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Location> LocationReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_Badge_Location", "Location");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Location>("FoxModel.FK_Badge_Location", "Location", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Badge_BadgeType", "BadgeType")]
        public BadgeType BadgeType
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BadgeType>("FoxModel.FK_Badge_BadgeType", "BadgeType").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BadgeType>("FoxModel.FK_Badge_BadgeType", "BadgeType").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<BadgeType> BadgeTypeReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BadgeType>("FoxModel.FK_Badge_BadgeType", "BadgeType");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<BadgeType>("FoxModel.FK_Badge_BadgeType", "BadgeType", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Badge_BadgeLayout", "BadgeLayout")]
        public BadgeLayout BadgeLayout
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BadgeLayout>("FoxModel.FK_Badge_BadgeLayout", "BadgeLayout").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BadgeLayout>("FoxModel.FK_Badge_BadgeLayout", "BadgeLayout").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<BadgeLayout> BadgeLayoutReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BadgeLayout>("FoxModel.FK_Badge_BadgeLayout", "BadgeLayout");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<BadgeLayout>("FoxModel.FK_Badge_BadgeLayout", "BadgeLayout", value);
                }
            }
        }
    
        #endregion

    }
}
