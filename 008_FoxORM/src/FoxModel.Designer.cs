namespace Fox.ORM
{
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
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="UserPermitAudit")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class UserPermitAudit : EntityObject
    {
        /// <summary>
        /// Creates a new UserPermitAudit with a fresh id, stamped with the current time.
        /// </summary>
        public UserPermitAudit()
        {
            UserPermitAuditId = global::System.Guid.NewGuid();
            Timestamp = global::System.DateTime.Now;
        }

        #region Factory Method
        
        /// <summary>
        /// Create a new UserPermitAudit object.
        /// </summary>
        public static UserPermitAudit CreateUserPermitAudit(global::System.Guid userPermitAuditId)
        {
            UserPermitAudit userPermitAudit = new UserPermitAudit();
            userPermitAudit.UserPermitAuditId = userPermitAuditId;
            return userPermitAudit;
        }

        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid UserPermitAuditId
        {
            get
            {
                return _UserPermitAuditId;
            }
            set
            {
                if (_UserPermitAuditId != value)
                {
                    OnUserPermitAuditIdChanging(value);
                    ReportPropertyChanging("UserPermitAuditId");
                    _UserPermitAuditId = StructuralObject.SetValidValue(value, "UserPermitAuditId");
                    ReportPropertyChanged("UserPermitAuditId");
                    OnUserPermitAuditIdChanged();
                }
            }
        }
        private global::System.Guid _UserPermitAuditId;
        partial void OnUserPermitAuditIdChanging(global::System.Guid value);
        partial void OnUserPermitAuditIdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> UserPermitId
        {
            get
            {
                return _UserPermitId;
            }
            set
            {
                OnUserPermitIdChanging(value);
                ReportPropertyChanging("UserPermitId");
                _UserPermitId = StructuralObject.SetValidValue(value, "UserPermitId");
                ReportPropertyChanged("UserPermitId");
                OnUserPermitIdChanged();
            }
        }
        private Nullable<global::System.Guid> _UserPermitId;
        partial void OnUserPermitIdChanging(Nullable<global::System.Guid> value);
        partial void OnUserPermitIdChanged();
        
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
                OnPerformerUserIdChanging(value);
                ReportPropertyChanging("PerformerUserId");
                _PerformerUserId = StructuralObject.SetValidValue(value, "PerformerUserId");
                ReportPropertyChanged("PerformerUserId");
                OnPerformerUserIdChanged();
            }
        }
        private Nullable<global::System.Guid> _PerformerUserId;
        partial void OnPerformerUserIdChanging(Nullable<global::System.Guid> value);
        partial void OnPerformerUserIdChanged();
        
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
                OnAuditActionChanging(value);
                ReportPropertyChanging("AuditAction");
                _AuditAction = StructuralObject.SetValidValue(value, "AuditAction");
                ReportPropertyChanged("AuditAction");
                OnAuditActionChanged();
            }
        }
        private Nullable<global::System.Int32> _AuditAction;
        partial void OnAuditActionChanging(Nullable<global::System.Int32> value);
        partial void OnAuditActionChanged();
        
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
                OnTimestampChanging(value);
                ReportPropertyChanging("Timestamp");
                _Timestamp = StructuralObject.SetValidValue(value, "Timestamp");
                ReportPropertyChanged("Timestamp");
                OnTimestampChanged();
            }
        }
        private Nullable<global::System.DateTime> _Timestamp;
        partial void OnTimestampChanging(Nullable<global::System.DateTime> value);
        partial void OnTimestampChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public String Detail
        {
            get
            {
                return _Detail;
            }
            set
            {
                OnDetailChanging(value);
                ReportPropertyChanging("Detail");
                _Detail = StructuralObject.SetValidValue(value, true, "Detail");
                ReportPropertyChanged("Detail");
                OnDetailChanged();
            }
        }
        private String _Detail;
        partial void OnDetailChanging(String value);
        partial void OnDetailChanged();

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserPermitAudit_UserPermit", "UserPermit")]
        public UserPermit UserPermit
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserPermit>("FoxModel.FK_UserPermitAudit_UserPermit", "UserPermit").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserPermit>("FoxModel.FK_UserPermitAudit_UserPermit", "UserPermit").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<UserPermit> UserPermitReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserPermit>("FoxModel.FK_UserPermitAudit_UserPermit", "UserPermit");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<UserPermit>("FoxModel.FK_UserPermitAudit_UserPermit", "UserPermit", value);
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitAudit")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class VisitAudit : EntityObject
    {
        /// <summary>
        /// Creates a new VisitAudit with a fresh id.
        /// </summary>
        public VisitAudit()
        {
            VisitAuditId = global::System.Guid.NewGuid();
        }

        #region Factory Method
        
        /// <summary>
        /// Create a new VisitAudit object.
        /// </summary>
        /// <param name="visitAuditId">Initial value of the VisitAuditId property.</param>
        /// <param name="performerUserId">Initial value of the PerformerUserId property.</param>
        /// <param name="visitId">Initial value of the VisitId property.</param>
        /// <param name="visitAlterationActionId">Initial value of the VisitAlterationActionId property.</param>
        /// <param name="timestamp">Initial value of the Timestamp property.</param>
        public static VisitAudit CreateVisitAudit(global::System.Guid visitAuditId, global::System.Guid performerUserId, global::System.Guid visitId, global::System.Int32 visitAlterationActionId, global::System.DateTime timestamp)
        {
            VisitAudit visitAudit = new VisitAudit();
            visitAudit.VisitAuditId = visitAuditId;
            visitAudit.PerformerUserId = performerUserId;
            visitAudit.VisitId = visitId;
            visitAudit.VisitAlterationActionId = visitAlterationActionId;
            visitAudit.Timestamp = timestamp;
            return visitAudit;
        }

        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VisitAuditId
        {
            get
            {
                return _VisitAuditId;
            }
            set
            {
                if (_VisitAuditId != value)
                {
                    OnVisitAuditIdChanging(value);
                    ReportPropertyChanging("VisitAuditId");
                    _VisitAuditId = StructuralObject.SetValidValue(value, "VisitAuditId");
                    ReportPropertyChanged("VisitAuditId");
                    OnVisitAuditIdChanged();
                }
            }
        }
        private global::System.Guid _VisitAuditId;
        partial void OnVisitAuditIdChanging(global::System.Guid value);
        partial void OnVisitAuditIdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PerformerUserId
        {
            get
            {
                return _PerformerUserId;
            }
            set
            {
                OnPerformerUserIdChanging(value);
                ReportPropertyChanging("PerformerUserId");
                _PerformerUserId = StructuralObject.SetValidValue(value, "PerformerUserId");
                ReportPropertyChanged("PerformerUserId");
                OnPerformerUserIdChanged();
            }
        }
        private global::System.Guid _PerformerUserId;
        partial void OnPerformerUserIdChanging(global::System.Guid value);
        partial void OnPerformerUserIdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VisitId
        {
            get
            {
                return _VisitId;
            }
            set
            {
                OnVisitIdChanging(value);
                ReportPropertyChanging("VisitId");
                _VisitId = StructuralObject.SetValidValue(value, "VisitId");
                ReportPropertyChanged("VisitId");
                OnVisitIdChanged();
            }
        }
        private global::System.Guid _VisitId;
        partial void OnVisitIdChanging(global::System.Guid value);
        partial void OnVisitIdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 VisitAlterationActionId
        {
            get
            {
                return _VisitAlterationActionId;
            }
            set
            {
                OnVisitAlterationActionIdChanging(value);
                ReportPropertyChanging("VisitAlterationActionId");
                _VisitAlterationActionId = StructuralObject.SetValidValue(value, "VisitAlterationActionId");
                ReportPropertyChanged("VisitAlterationActionId");
                OnVisitAlterationActionIdChanged();
            }
        }
        private global::System.Int32 _VisitAlterationActionId;
        partial void OnVisitAlterationActionIdChanging(global::System.Int32 value);
        partial void OnVisitAlterationActionIdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime Timestamp
        {
            get
            {
                return _Timestamp;
            }
            set
            {
                OnTimestampChanging(value);
                ReportPropertyChanging("Timestamp");
                _Timestamp = StructuralObject.SetValidValue(value, "Timestamp");
                ReportPropertyChanged("Timestamp");
                OnTimestampChanged();
            }
        }
        private global::System.DateTime _Timestamp;
        partial void OnTimestampChanging(global::System.DateTime value);
        partial void OnTimestampChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public String VisitChanges
        {
            get
            {
                return _VisitChanges;
            }
            set
            {
                OnVisitChangesChanging(value);
                ReportPropertyChanging("VisitChanges");
                _VisitChanges = StructuralObject.SetValidValue(value, true, "VisitChanges");
                ReportPropertyChanged("VisitChanges");
                OnVisitChangesChanged();
            }
        }
        private String _VisitChanges;
        partial void OnVisitChangesChanging(String value);
        partial void OnVisitChangesChanged();

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitAudit_VisitAlterationAction", "VisitAlterationAction")]
        public VisitAlterationAction VisitAlterationAction
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitAlterationAction>("FoxModel.FK_VisitAudit_VisitAlterationAction", "VisitAlterationAction").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitAlterationAction>("FoxModel.FK_VisitAudit_VisitAlterationAction", "VisitAlterationAction").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<VisitAlterationAction> VisitAlterationActionReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitAlterationAction>("FoxModel.FK_VisitAudit_VisitAlterationAction", "VisitAlterationAction");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitAlterationAction>("FoxModel.FK_VisitAudit_VisitAlterationAction", "VisitAlterationAction", value);
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="LocationDaySetting")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class LocationDaySetting : EntityObject
    {
        /// <summary>
        /// Gets a brush painted in this day's colour.
        /// </summary>
        public global::System.Windows.Media.SolidColorBrush SolidColorBrush
        {
            get
            {
                if (Color == null)
                {
                    return new global::System.Windows.Media.SolidColorBrush();
                }
                return new global::System.Windows.Media.SolidColorBrush((global::System.Windows.Media.Color)global::System.Windows.Media.ColorConverter.ConvertFromString(Color));
            }
        }

        #region Factory Method
        
        /// <summary>
        /// Create a new LocationDaySetting object.
        /// </summary>
        /// <param name="locationId">Initial value of the LocationId property.</param>
        /// <param name="day">Initial value of the Day property.</param>
        public static LocationDaySetting CreateLocationDaySetting(global::System.Int32 locationId, global::System.Byte day)
        {
            LocationDaySetting locationDaySetting = new LocationDaySetting();
            locationDaySetting.LocationId = locationId;
            locationDaySetting.Day = day;
            return locationDaySetting;
        }

        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 LocationId
        {
            get
            {
                return _LocationId;
            }
            set
            {
                if (_LocationId != value)
                {
                    OnLocationIdChanging(value);
                    ReportPropertyChanging("LocationId");
                    _LocationId = StructuralObject.SetValidValue(value, "LocationId");
                    ReportPropertyChanged("LocationId");
                    OnLocationIdChanged();
                }
            }
        }
        private global::System.Int32 _LocationId;
        partial void OnLocationIdChanging(global::System.Int32 value);
        partial void OnLocationIdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Byte Day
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
        private global::System.Byte _Day;
        partial void OnDayChanging(global::System.Byte value);
        partial void OnDayChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public String Color
        {
            get
            {
                return _Color;
            }
            set
            {
                OnColorChanging(value);
                ReportPropertyChanging("Color");
                _Color = StructuralObject.SetValidValue(value, true, "Color");
                ReportPropertyChanged("Color");
                OnColorChanged();
            }
        }
        private String _Color;
        partial void OnColorChanging(String value);
        partial void OnColorChanged();

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationDaySetting_Location", "Location")]
        public Location Location
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_LocationDaySetting_Location", "Location").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_LocationDaySetting_Location", "Location").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Location> LocationReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_LocationDaySetting_Location", "Location");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Location>("FoxModel.FK_LocationDaySetting_Location", "Location", value);
                }
            }
        }

        #endregion
    }
}
