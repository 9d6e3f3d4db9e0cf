using System;

namespace Fox.ORM
{
    /// <summary>
    /// The generated key, scalar and navigation properties of FoxModel.VisitUser.
    /// </summary>
    public partial class VisitUser
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new VisitUser object.
        /// </summary>
        /// <param name="visitUserId">Initial value of the VisitUserId property.</param>
        /// <param name="visitId">Initial value of the VisitId property.</param>
        /// <param name="userId">Initial value of the UserId property.</param>
        /// <param name="status">Initial value of the Status property.</param>
        /// <param name="isHost">Initial value of the IsHost property.</param>
        /// <param name="isMainHost">Initial value of the IsMainHost property.</param>
        /// <param name="isOnSite">Initial value of the IsOnSite property.</param>
        /// <param name="wasPreBookingEmailSent">Initial value of the WasPreBookingEmailSent property.</param>
        public static VisitUser CreateVisitUser(global::System.Guid visitUserId, global::System.Guid visitId, global::System.Guid userId, global::System.Int32 status, global::System.Boolean isHost, global::System.Boolean isMainHost, global::System.Boolean isOnSite, global::System.Boolean wasPreBookingEmailSent)
        {
            VisitUser visitUser = new VisitUser();
            visitUser.VisitUserId = visitUserId;
            visitUser.VisitId = visitId;
            visitUser.UserId = userId;
            visitUser.Status = status;
            visitUser.IsHost = isHost;
            visitUser.IsMainHost = isMainHost;
            visitUser.IsOnSite = isOnSite;
            visitUser.WasPreBookingEmailSent = wasPreBookingEmailSent;
            return visitUser;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid VisitUserId
        {
            get
            {
                return _VisitUserId;
            }
            set
            {
                if (_VisitUserId != value)
                {
                    OnVisitUserIdChanging(value);
                    ReportPropertyChanging("VisitUserId");
                    _VisitUserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitUserId");
                    ReportPropertyChanged("VisitUserId");
                    OnVisitUserIdChanged();
                }
            }
        }
        private global::System.Guid _VisitUserId;
        partial void OnVisitUserIdChanging(global::System.Guid value);
        partial void OnVisitUserIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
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
                _VisitId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitId");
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
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                OnUserIdChanging(value);
                ReportPropertyChanging("UserId");
                _UserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserId");
                ReportPropertyChanged("UserId");
                OnUserIdChanged();
            }
        }
        private global::System.Guid _UserId;
        partial void OnUserIdChanging(global::System.Guid value);
        partial void OnUserIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> VisitUserTypeId
        {
            get
            {
                return _VisitUserTypeId;
            }
            set
            {
                OnVisitUserTypeIdChanging(value);
                ReportPropertyChanging("VisitUserTypeId");
                _VisitUserTypeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitUserTypeId");
                ReportPropertyChanged("VisitUserTypeId");
                OnVisitUserTypeIdChanged();
            }
        }
        private Nullable<global::System.Guid> _VisitUserTypeId;
        partial void OnVisitUserTypeIdChanging(Nullable<global::System.Guid> value);
        partial void OnVisitUserTypeIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 Status
        {
            get
            {
                return _Status;
            }
            set
            {
                OnStatusChanging(value);
                ReportPropertyChanging("Status");
                _Status = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "Status");
                ReportPropertyChanged("Status");
                OnStatusChanged();
            }
        }
        private global::System.Int32 _Status;
        partial void OnStatusChanging(global::System.Int32 value);
        partial void OnStatusChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> AuthoriserUserId
        {
            get
            {
                return _AuthoriserUserId;
            }
            set
            {
                OnAuthoriserUserIdChanging(value);
                ReportPropertyChanging("AuthoriserUserId");
                _AuthoriserUserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "AuthoriserUserId");
                ReportPropertyChanged("AuthoriserUserId");
                OnAuthoriserUserIdChanged();
            }
        }
        private Nullable<global::System.Guid> _AuthoriserUserId;
        partial void OnAuthoriserUserIdChanging(Nullable<global::System.Guid> value);
        partial void OnAuthoriserUserIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean IsHost
        {
            get
            {
                return _IsHost;
            }
            set
            {
                OnIsHostChanging(value);
                ReportPropertyChanging("IsHost");
                _IsHost = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsHost");
                ReportPropertyChanged("IsHost");
                OnIsHostChanged();
            }
        }
        private global::System.Boolean _IsHost;
        partial void OnIsHostChanging(global::System.Boolean value);
        partial void OnIsHostChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean IsMainHost
        {
            get
            {
                return _IsMainHost;
            }
            set
            {
                OnIsMainHostChanging(value);
                ReportPropertyChanging("IsMainHost");
                _IsMainHost = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsMainHost");
                ReportPropertyChanged("IsMainHost");
                OnIsMainHostChanged();
            }
        }
        private global::System.Boolean _IsMainHost;
        partial void OnIsMainHostChanging(global::System.Boolean value);
        partial void OnIsMainHostChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean IsOnSite
        {
            get
            {
                return _IsOnSite;
            }
            set
            {
                OnIsOnSiteChanging(value);
                ReportPropertyChanging("IsOnSite");
                _IsOnSite = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsOnSite");
                ReportPropertyChanged("IsOnSite");
                OnIsOnSiteChanged();
            }
        }
        private global::System.Boolean _IsOnSite;
        partial void OnIsOnSiteChanging(global::System.Boolean value);
        partial void OnIsOnSiteChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String VehicleRegistration
        {
            get
            {
                return _VehicleRegistration;
            }
            set
            {
                OnVehicleRegistrationChanging(value);
                ReportPropertyChanging("VehicleRegistration");
                _VehicleRegistration = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VehicleRegistration");
                ReportPropertyChanged("VehicleRegistration");
                OnVehicleRegistrationChanged();
            }
        }
        private global::System.String _VehicleRegistration;
        partial void OnVehicleRegistrationChanging(global::System.String value);
        partial void OnVehicleRegistrationChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String ExpectedVehicleReg
        {
            get
            {
                return _ExpectedVehicleReg;
            }
            set
            {
                OnExpectedVehicleRegChanging(value);
                ReportPropertyChanging("ExpectedVehicleReg");
                _ExpectedVehicleReg = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "ExpectedVehicleReg");
                ReportPropertyChanged("ExpectedVehicleReg");
                OnExpectedVehicleRegChanged();
            }
        }
        private global::System.String _ExpectedVehicleReg;
        partial void OnExpectedVehicleRegChanging(global::System.String value);
        partial void OnExpectedVehicleRegChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Int32> RecurrenceDayFrequency
        {
            get
            {
                return _RecurrenceDayFrequency;
            }
            set
            {
                OnRecurrenceDayFrequencyChanging(value);
                ReportPropertyChanging("RecurrenceDayFrequency");
                _RecurrenceDayFrequency = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "RecurrenceDayFrequency");
                ReportPropertyChanged("RecurrenceDayFrequency");
                OnRecurrenceDayFrequencyChanged();
            }
        }
        private Nullable<global::System.Int32> _RecurrenceDayFrequency;
        partial void OnRecurrenceDayFrequencyChanging(Nullable<global::System.Int32> value);
        partial void OnRecurrenceDayFrequencyChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> RecurrenceEndDate
        {
            get
            {
                return _RecurrenceEndDate;
            }
            set
            {
                OnRecurrenceEndDateChanging(value);
                ReportPropertyChanging("RecurrenceEndDate");
                _RecurrenceEndDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "RecurrenceEndDate");
                ReportPropertyChanged("RecurrenceEndDate");
                OnRecurrenceEndDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _RecurrenceEndDate;
        partial void OnRecurrenceEndDateChanging(Nullable<global::System.DateTime> value);
        partial void OnRecurrenceEndDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> RecurrenceExpectedTime
        {
            get
            {
                return _RecurrenceExpectedTime;
            }
            set
            {
                OnRecurrenceExpectedTimeChanging(value);
                ReportPropertyChanging("RecurrenceExpectedTime");
                _RecurrenceExpectedTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "RecurrenceExpectedTime");
                ReportPropertyChanged("RecurrenceExpectedTime");
                OnRecurrenceExpectedTimeChanged();
            }
        }
        private Nullable<global::System.DateTime> _RecurrenceExpectedTime;
        partial void OnRecurrenceExpectedTimeChanging(Nullable<global::System.DateTime> value);
        partial void OnRecurrenceExpectedTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean WasPreBookingEmailSent
        {
            get
            {
                return _WasPreBookingEmailSent;
            }
            set
            {
                OnWasPreBookingEmailSentChanging(value);
                ReportPropertyChanging("WasPreBookingEmailSent");
                _WasPreBookingEmailSent = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "WasPreBookingEmailSent");
                ReportPropertyChanged("WasPreBookingEmailSent");
                OnWasPreBookingEmailSentChanged();
            }
        }
        private global::System.Boolean _WasPreBookingEmailSent;
        partial void OnWasPreBookingEmailSentChanging(global::System.Boolean value);
        partial void OnWasPreBookingEmailSentChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Int32> Order
        {
            get
            {
                return _Order;
            }
            set
            {
                OnOrderChanging(value);
                ReportPropertyChanging("Order");
                _Order = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "Order");
                ReportPropertyChanged("Order");
                OnOrderChanged();
            }
        }
        private Nullable<global::System.Int32> _Order;
        partial void OnOrderChanging(Nullable<global::System.Int32> value);
        partial void OnOrderChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Int32> CheckinStageId
        {
            get
            {
                return _CheckinStageId;
            }
            set
            {
                OnCheckinStageIdChanging(value);
                ReportPropertyChanging("CheckinStageId");
                _CheckinStageId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "CheckinStageId");
                ReportPropertyChanged("CheckinStageId");
                OnCheckinStageIdChanged();
            }
        }
        private Nullable<global::System.Int32> _CheckinStageId;
        partial void OnCheckinStageIdChanging(Nullable<global::System.Int32> value);
        partial void OnCheckinStageIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> SignatureId
        {
            get
            {
                return _SignatureId;
            }
            set
            {
                OnSignatureIdChanging(value);
                ReportPropertyChanging("SignatureId");
                _SignatureId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "SignatureId");
                ReportPropertyChanged("SignatureId");
                OnSignatureIdChanged();
            }
        }
        private Nullable<global::System.Guid> _SignatureId;
        partial void OnSignatureIdChanging(Nullable<global::System.Guid> value);
        partial void OnSignatureIdChanged();
    
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUser_Visit", "Visit")]
        public Visit Visit
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Visit>("FoxModel.FK_VisitUser_Visit", "Visit").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Visit>("FoxModel.FK_VisitUser_Visit", "Visit").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Visit> VisitReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Visit>("FoxModel.FK_VisitUser_Visit", "Visit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Visit>("FoxModel.FK_VisitUser_Visit", "Visit", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitEvent_VisitUser", "VisitEvent")]
        public global::System.Data.Objects.DataClasses.EntityCollection<VisitEvent> VisitEvents
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitEvent>("FoxModel.FK_VisitEvent_VisitUser", "VisitEvent");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitEvent>("FoxModel.FK_VisitEvent_VisitUser", "VisitEvent", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUserDate_VisitUser", "VisitUserDate")]
        public global::System.Data.Objects.DataClasses.EntityCollection<VisitUserDate> VisitUserDates
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitUserDate>("FoxModel.FK_VisitUserDate_VisitUser", "VisitUserDate");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitUserDate>("FoxModel.FK_VisitUserDate_VisitUser", "VisitUserDate", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUser_Signature", "Signature")]
        public Signature Signature
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_VisitUser_Signature", "Signature").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_VisitUser_Signature", "Signature").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Signature> SignatureReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_VisitUser_Signature", "Signature");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Signature>("FoxModel.FK_VisitUser_Signature", "Signature", value);
                }
            }
        }
    
        #endregion

    }
}
