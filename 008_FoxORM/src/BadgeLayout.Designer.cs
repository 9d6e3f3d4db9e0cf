using System;

namespace Fox.ORM
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="BadgeLayout")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class BadgeLayout : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new BadgeLayout object.
        /// </summary>
        /// <param name="badgeLayoutId">Initial value of the BadgeLayoutId property.</param>
        public static BadgeLayout CreateBadgeLayout(global::System.Guid badgeLayoutId)
        {
            BadgeLayout badgeLayout = new BadgeLayout();
            badgeLayout.BadgeLayoutId = badgeLayoutId;
            return badgeLayout;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid BadgeLayoutId
        {
            get
            {
                return _BadgeLayoutId;
            }
            set
            {
                if (_BadgeLayoutId != value)
                {
                    OnBadgeLayoutIdChanging(value);
                    ReportPropertyChanging("BadgeLayoutId");
                    _BadgeLayoutId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "BadgeLayoutId");
                    ReportPropertyChanged("BadgeLayoutId");
                    OnBadgeLayoutIdChanged();
                }
            }
        }
        private global::System.Guid _BadgeLayoutId;
        partial void OnBadgeLayoutIdChanging(global::System.Guid value);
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
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Badge_BadgeLayout", "Badge")]
        public global::System.Data.Objects.DataClasses.EntityCollection<Badge> Badges
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Badge>("FoxModel.FK_Badge_BadgeLayout", "Badge");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Badge>("FoxModel.FK_Badge_BadgeLayout", "Badge", value);
                }
            }
        }
    
        #endregion

    }
}
