using System;

namespace Fox.ORM
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="BadgeType")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class BadgeType : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new BadgeType object.
        /// </summary>
        /// <param name="badgeTypeId">Initial value of the BadgeTypeId property.</param>
        public static BadgeType CreateBadgeType(global::System.Int32 badgeTypeId)
        {
            BadgeType badgeType = new BadgeType();
            badgeType.BadgeTypeId = badgeTypeId;
            return badgeType;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int32 BadgeTypeId
        {
            get
            {
                return _BadgeTypeId;
            }
            set
            {
                if (_BadgeTypeId != value)
                {
                    OnBadgeTypeIdChanging(value);
                    ReportPropertyChanging("BadgeTypeId");
                    _BadgeTypeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "BadgeTypeId");
                    ReportPropertyChanged("BadgeTypeId");
                    OnBadgeTypeIdChanged();
                }
            }
        }
        private global::System.Int32 _BadgeTypeId;
        partial void OnBadgeTypeIdChanging(global::System.Int32 value);
        partial void OnBadgeTypeIdChanged();
    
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
    
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Badge_BadgeType", "Badge")]
        public global::System.Data.Objects.DataClasses.EntityCollection<Badge> Badges
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Badge>("FoxModel.FK_Badge_BadgeType", "Badge");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Badge>("FoxModel.FK_Badge_BadgeType", "Badge", value);
                }
            }
        }
    
        #endregion

    }
}
