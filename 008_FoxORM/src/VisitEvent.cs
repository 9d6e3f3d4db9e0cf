/*
 * Maps one visit event row for the Entity Framework ObjectContext model "FoxModel". Each scalar
 * property keeps a private backing field, and on set it runs, in order, the partial Changing hook,
 * ReportPropertyChanging, StructuralObject.SetValidValue, ReportPropertyChanged and the partial
 * Changed hook, so change tracking sees the value both before and after the store. VisitEventId is
 * the entity key, VisitUserId is the only other non-nullable column, and the remaining columns
 * accept null. The navigation properties read and write the related VisitEventType, VisitUser and
 * CustomField entities through the RelationshipManager, which finds each one by its association
 * name and target role.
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
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitEvent")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class VisitEvent : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new VisitEvent object.
        /// </summary>
        /// <param name="visitEventId">Initial value of the VisitEventId property.</param>
        /// <param name="visitUserId">Initial value of the VisitUserId property.</param>
        public static VisitEvent CreateVisitEvent(global::System.Guid visitEventId, global::System.Guid visitUserId)
        {
            // The parameterless constructor in the extensions file has already given this object a
            // fresh VisitEventId, and the supplied id replaces it. Only the two non-nullable
            // columns are set here, so every nullable column starts as null.
            VisitEvent visitEvent = new VisitEvent();
            visitEvent.VisitEventId = visitEventId;
            visitEvent.VisitUserId = visitUserId;
            return visitEvent;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// EntityKeyProperty=true makes this the value ObjectContext uses to identify the entity.
        /// Once the entity is attached, the change tracker rejects edits to its key, so set the key
        /// before adding or attaching.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VisitEventId
        {
            get
            {
                return _VisitEventId;
            }
            set
            {
                // Only the key setters compare first, so assigning the current key again raises no
                // notifications. The non-key setters below report a change on every assignment.
                if (_VisitEventId != value)
                {
                    OnVisitEventIdChanging(value);
                    // ReportPropertyChanging must come before the store and ReportPropertyChanged
                    // after it. This lets the state manager capture the original value before it
                    // is overwritten.
                    ReportPropertyChanging("VisitEventId");
                    // For a non-nullable Guid, SetValidValue returns the value unchanged. Calling
                    // it keeps every setter on the same pattern.
                    _VisitEventId = StructuralObject.SetValidValue(value, "VisitEventId");
                    ReportPropertyChanged("VisitEventId");
                    OnVisitEventIdChanged();
                }
            }
        }
        private global::System.Guid _VisitEventId;
        /// <summary>
        /// A partial method that has no body in any part of the class is a no-op. These hooks
        /// therefore cost nothing unless another partial part implements them to validate or react.
        /// </summary>
        partial void OnVisitEventIdChanging(global::System.Guid value);
        partial void OnVisitEventIdChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VisitUserId
        {
            get
            {
                return _VisitUserId;
            }
            set
            {
                // This setter has no equality check, so assigning the current VisitUserId still
                // raises both notifications and runs both hooks.
                OnVisitUserIdChanging(value);
                ReportPropertyChanging("VisitUserId");
                _VisitUserId = StructuralObject.SetValidValue(value, "VisitUserId");
                ReportPropertyChanged("VisitUserId");
                OnVisitUserIdChanged();
            }
        }
        private global::System.Guid _VisitUserId;
        partial void OnVisitUserIdChanging(global::System.Guid value);
        partial void OnVisitUserIdChanged();
    
        /// <summary>
        /// Holds the event kind as a nullable int. TypeName casts it to VisitEventTypes, so a value
        /// that is not a member of that enum prints as the bare number.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Type
        {
            get
            {
                return _Type;
            }
            set
            {
                OnTypeChanging(value);
                ReportPropertyChanging("Type");
                // SetValidValue on a Nullable passes null through, which matches IsNullable=true
                // on the attribute.
                _Type = StructuralObject.SetValidValue(value, "Type");
                ReportPropertyChanged("Type");
                OnTypeChanged();
            }
        }
        private Nullable<global::System.Int32> _Type;
        partial void OnTypeChanging(Nullable<global::System.Int32> value);
        partial void OnTypeChanged();
    
        /// <summary>
        /// Source for every time string in the extensions file. Each of them falls back to empty or
        /// "No Time" when this is null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> Time
        {
            get
            {
                return _Time;
            }
            set
            {
                OnTimeChanging(value);
                ReportPropertyChanging("Time");
                _Time = StructuralObject.SetValidValue(value, "Time");
                ReportPropertyChanged("Time");
                OnTimeChanged();
            }
        }
        private Nullable<global::System.DateTime> _Time;
        partial void OnTimeChanging(Nullable<global::System.DateTime> value);
        partial void OnTimeChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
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
                _SignatureId = StructuralObject.SetValidValue(value, "SignatureId");
                ReportPropertyChanged("SignatureId");
                OnSignatureIdChanged();
            }
        }
        private Nullable<global::System.Guid> _SignatureId;
        partial void OnSignatureIdChanging(Nullable<global::System.Guid> value);
        partial void OnSignatureIdChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VehicleReg
        {
            get
            {
                return _VehicleReg;
            }
            set
            {
                OnVehicleRegChanging(value);
                ReportPropertyChanging("VehicleReg");
                // The true argument tells SetValidValue that null is allowed. With false it throws
                // a ConstraintException on null, as it would for a non-nullable string column.
                _VehicleReg = StructuralObject.SetValidValue(value, true, "VehicleReg");
                ReportPropertyChanged("VehicleReg");
                OnVehicleRegChanged();
            }
        }
        private global::System.String _VehicleReg;
        partial void OnVehicleRegChanging(global::System.String value);
        partial void OnVehicleRegChanged();
    
        /// <summary>
        /// ParseTemplate resolves the company name by querying db.Companies with this value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> CompanyId
        {
            get
            {
                return _CompanyId;
            }
            set
            {
                OnCompanyIdChanging(value);
                ReportPropertyChanging("CompanyId");
                _CompanyId = StructuralObject.SetValidValue(value, "CompanyId");
                ReportPropertyChanged("CompanyId");
                OnCompanyIdChanged();
            }
        }
        private Nullable<global::System.Guid> _CompanyId;
        partial void OnCompanyIdChanging(Nullable<global::System.Guid> value);
        partial void OnCompanyIdChanged();
    
        /// <summary>
        /// ParseTemplate resolves the visitor type description by querying db.VisitUserTypes with
        /// this value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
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
                _VisitUserTypeId = StructuralObject.SetValidValue(value, "VisitUserTypeId");
                ReportPropertyChanged("VisitUserTypeId");
                OnVisitUserTypeIdChanged();
            }
        }
        private Nullable<global::System.Guid> _VisitUserTypeId;
        partial void OnVisitUserTypeIdChanging(Nullable<global::System.Guid> value);
        partial void OnVisitUserTypeIdChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PassId
        {
            get
            {
                return _PassId;
            }
            set
            {
                OnPassIdChanging(value);
                ReportPropertyChanging("PassId");
                _PassId = StructuralObject.SetValidValue(value, "PassId");
                ReportPropertyChanged("PassId");
                OnPassIdChanged();
            }
        }
        private Nullable<global::System.Guid> _PassId;
        partial void OnPassIdChanging(Nullable<global::System.Guid> value);
        partial void OnPassIdChanged();
    
        /// <summary>
        /// ParseTemplate renders one fixed value as an automatic checkout. Any other value is
        /// looked up in db.Users to fill the performer placeholders.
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> ApplicationId
        {
            get
            {
                return _ApplicationId;
            }
            set
            {
                OnApplicationIdChanging(value);
                ReportPropertyChanging("ApplicationId");
                _ApplicationId = StructuralObject.SetValidValue(value, "ApplicationId");
                ReportPropertyChanged("ApplicationId");
                OnApplicationIdChanged();
            }
        }
        private Nullable<global::System.Guid> _ApplicationId;
        partial void OnApplicationIdChanging(Nullable<global::System.Guid> value);
        partial void OnApplicationIdChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// XmlIgnore and SoapIgnore stop the XML and SOAP serializers from walking into related
        /// entities. DataMember still includes them in data-contract serialization, where
        /// IsReference=true on the class lets shared and cyclic references round-trip.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitEvent_VisitEventType", "VisitEventType")]
        public VisitEventType VisitEventType
        {
            get
            {
                // The association name and role strings must match the model exactly, and they are
                // repeated in VisitEventTypeReference below. The getter returns the reference's
                // current Value.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitEventType>("FoxModel.FK_VisitEvent_VisitEventType", "VisitEventType").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitEventType>("FoxModel.FK_VisitEvent_VisitEventType", "VisitEventType").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself, for example to call Load or read its EntityKey.
        /// Browsable(false) hides it from designer property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<VisitEventType> VisitEventTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitEventType>("FoxModel.FK_VisitEvent_VisitEventType", "VisitEventType");
            }
            set
            {
                // A null assignment is ignored, and only a non-null reference is handed to
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitEventType>("FoxModel.FK_VisitEvent_VisitEventType", "VisitEventType", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitEvent_VisitUser", "VisitUser")]
        public VisitUser VisitUser
        {
            get
            {
                // ParseTemplate reads VisitUser.UserId and VisitUser.VisitId through this getter.
                // Those placeholders therefore depend on which VisitUser is currently related.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUser>("FoxModel.FK_VisitEvent_VisitUser", "VisitUser").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUser>("FoxModel.FK_VisitEvent_VisitUser", "VisitUser").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<VisitUser> VisitUserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUser>("FoxModel.FK_VisitEvent_VisitUser", "VisitUser");
            }
            set
            {
                // As with the other reference setters, null is ignored.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitUser>("FoxModel.FK_VisitEvent_VisitUser", "VisitUser", value);
                }
            }
        }
    
        /// <summary>
        /// The getter returns the live EntityCollection of CustomField rows related to this event,
        /// so add and remove through it. The setter only initializes the collection from a non-null
        /// value.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CustomField_VisitEvent", "CustomField")]
        public EntityCollection<CustomField> CustomFields
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CustomField>("FoxModel.FK_CustomField_VisitEvent", "CustomField");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CustomField>("FoxModel.FK_CustomField_VisitEvent", "CustomField", value);
                }
            }
        }

        #endregion

    }
}
