/*
 * Maps one per-day setting row of a visitor type for the Entity Framework model "FoxModel". The
 * row is keyed by the pair VisitUserTypeId and Day and carries an optional BadgeId. The scalar
 * setters follow the ObjectContext notification sequence around each store. The two navigation
 * properties reach the owning VisitUserType and the Badge through the RelationshipManager, by
 * association name and role, and the extensions file hooks the Badge association to raise Badge
 * property notifications.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Fox.ORM
{
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitUserTypeDaySetting")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class VisitUserTypeDaySetting : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new VisitUserTypeDaySetting object.
        /// </summary>
        /// <param name="visitUserTypeId">Initial value of the VisitUserTypeId property.</param>
        /// <param name="day">Initial value of the Day property.</param>
        public static VisitUserTypeDaySetting CreateVisitUserTypeDaySetting(global::System.Guid visitUserTypeId, global::System.Int16 day)
        {
            // Sets both key parts, and BadgeId stays null until assigned. The constructor in the
            // extensions file runs first and subscribes to Badge association changes.
            VisitUserTypeDaySetting visitUserTypeDaySetting = new VisitUserTypeDaySetting();
            visitUserTypeDaySetting.VisitUserTypeId = visitUserTypeId;
            visitUserTypeDaySetting.Day = day;
            return visitUserTypeDaySetting;
        }

        #endregion

        #region Primitive Properties

        /// <summary>
        /// This is one half of a composite key. Two rows may share a VisitUserTypeId as long as
        /// their Day differs, and two rows may share a Day as long as their VisitUserTypeId
        /// differs.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VisitUserTypeId
        {
            get
            {
                return _VisitUserTypeId;
            }
            set
            {
                // Key setters skip notifications when the value is unchanged, while the BadgeId
                // setter below reports on every assignment.
                if (_VisitUserTypeId != value)
                {
                    OnVisitUserTypeIdChanging(value);
                    ReportPropertyChanging("VisitUserTypeId");
                    _VisitUserTypeId = StructuralObject.SetValidValue(value, "VisitUserTypeId");
                    ReportPropertyChanged("VisitUserTypeId");
                    OnVisitUserTypeIdChanged();
                }
            }
        }
        private global::System.Guid _VisitUserTypeId;
        partial void OnVisitUserTypeIdChanging(global::System.Guid value);
        partial void OnVisitUserTypeIdChanged();
    
        /// <summary>
        /// The other half of the key. ToString in the extensions file reads this Int16 as a
        /// DayOfWeek value, so 1 shows Monday and 6 shows Saturday.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int16 Day
        {
            get
            {
                return _Day;
            }
            set
            {
                if (_Day != value)
                {
                    OnDayChanging(value);
                    ReportPropertyChanging("Day");
                    _Day = StructuralObject.SetValidValue(value, "Day");
                    ReportPropertyChanged("Day");
                    OnDayChanged();
                }
            }
        }
        private global::System.Int16 _Day;
        partial void OnDayChanging(global::System.Int16 value);
        partial void OnDayChanged();
    
        /// <summary>
        /// Nullable, and SetValidValue lets null through unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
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

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// Shares its association name and role strings with VisitUserTypeReference, and both must
        /// match the model's association.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUserTypeDaySetting_VisitUserType", "VisitUserType")]
        public VisitUserType VisitUserType
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUserType>("FoxModel.FK_VisitUserTypeDaySetting_VisitUserType", "VisitUserType").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUserType>("FoxModel.FK_VisitUserTypeDaySetting_VisitUserType", "VisitUserType").Value = value;
            }
        }
        /// <summary>
        /// Null assignments are ignored, and only a non-null reference is initialized.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<VisitUserType> VisitUserTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUserType>("FoxModel.FK_VisitUserTypeDaySetting_VisitUserType", "VisitUserType");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitUserType>("FoxModel.FK_VisitUserTypeDaySetting_VisitUserType", "VisitUserType", value);
                }
            }
        }
    
        /// <summary>
        /// The Badge1 suffix is part of the association name in the model. It must stay exactly as
        /// written here and in BadgeReference.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUserTypeDaySetting_Badge1", "Badge")]
        public Badge Badge
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Badge>("FoxModel.FK_VisitUserTypeDaySetting_Badge1", "Badge").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Badge>("FoxModel.FK_VisitUserTypeDaySetting_Badge1", "Badge").Value = value;
            }
        }
        /// <summary>
        /// The constructor in the extensions file subscribes to this reference's AssociationChanged
        /// event to raise Badge change notifications.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Badge> BadgeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Badge>("FoxModel.FK_VisitUserTypeDaySetting_Badge1", "Badge");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Badge>("FoxModel.FK_VisitUserTypeDaySetting_Badge1", "Badge", value);
                }
            }
        }

        #endregion

    }
}
