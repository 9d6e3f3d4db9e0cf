/*
 * Defines three Entity Framework entity classes, LocationEmail, LocationPhoneNumber and
 * MachineProfileHost, each mapped by attributes to an entity type in the FoxModel conceptual model
 * and derived from EntityObject so an object context can track it. Each class offers a static
 * Create method that fills only the non-nullable columns. Every scalar setter runs a partial
 * Changing hook, then ReportPropertyChanging, then the field write through
 * StructuralObject.SetValidValue, then ReportPropertyChanged, then a partial Changed hook. Only
 * the key setters skip that sequence when the new value equals the current one. Navigation
 * properties read and write related entities through the RelationshipManager by association name
 * and role.
 */
namespace Fox.ORM
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="LocationEmail")]
    public partial class LocationEmail : EntityObject
    {
        /// <summary>
        /// Builds a LocationEmail with only its non-nullable values set, so EmailAddress and
        /// Notification1 through Notification5 stay null. Each value goes through its property
        /// setter, so hooks and change reporting run, but the new object is not attached to any
        /// context here. For example, CreateLocationEmail(id, 7, true, false) yields LocationId 7,
        /// ReceivesNotifications true, IsMain false and a null EmailAddress.
        /// </summary>
        public static LocationEmail CreateLocationEmail(global::System.Guid locationEmailId, global::System.Int32 locationId, global::System.Boolean receivesNotifications, global::System.Boolean isMain)
        {
            // A new instance starts with default field values, so each setter below sees those
            // defaults as the old value.
            LocationEmail locationEmail = new LocationEmail();
            locationEmail.LocationEmailId = locationEmailId;
            locationEmail.LocationId = locationId;
            locationEmail.ReceivesNotifications = receivesNotifications;
            locationEmail.IsMain = isMain;
            return locationEmail;
        }
    
        #region Primitive Properties
        /// <summary>
        /// EntityKeyProperty=true makes this Guid the entity key that identifies the row to the
        /// object context, and IsNullable=false means the model requires a value.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false, EntityKeyProperty=true)]
        [DataMemberAttribute()]
        public global::System.Guid LocationEmailId
        {
            get
            {
                return _LocationEmailId;
            }
            set
            {
                // The key setter does nothing when the value is unchanged, so reassigning the Guid
                // it already holds raises no hooks and no change reports, while any different Guid
                // runs the full sequence.
                if (_LocationEmailId != value)
                {
                    // The Changing hook runs before the field is written, so an implementation can
                    // compare the incoming value with _LocationEmailId, which still holds the old
                    // one.
                    LocationEmailIdChanging(value);
                    // ReportPropertyChanging and ReportPropertyChanged bracket the write so the
                    // EntityObject base class can record the change, and the names passed must
                    // match the property name in the model.
                    ReportPropertyChanging("LocationEmailId");
                    // For a non-nullable value type, this overload of SetValidValue hands back the
                    // value to be stored.
                    _LocationEmailId = StructuralObject.SetValidValue(value, "LocationEmailId");
                    ReportPropertyChanged("LocationEmailId");
                    LocationEmailIdChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the key. Writes made straight to it skip the hooks and change
        /// reporting that the setter performs.
        /// </summary>
        private global::System.Guid _LocationEmailId;
        /// <summary>
        /// Partial hooks for this property. Another part of the partial class may implement them,
        /// and with no implementation the calls in the setter do nothing.
        /// </summary>
        partial void LocationEmailIdChanging(global::System.Guid value);
        partial void LocationEmailIdChanged();
    
        /// <summary>
        /// Holds the numeric id of the owning location. It is required but not part of the key, and
        /// it sits alongside the Location navigation property below.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false, EntityKeyProperty=false)]
        [DataMemberAttribute()]
        public global::System.Int32 LocationId
        {
            get
            {
                return _LocationId;
            }
            set
            {
                // Unlike the key, this setter has no equality check, so assigning the value it
                // already holds still runs both hooks and both change reports.
                LocationIdChanging(value);
                ReportPropertyChanging("LocationId");
                _LocationId = StructuralObject.SetValidValue(value, "LocationId");
                ReportPropertyChanged("LocationId");
                LocationIdChanged();
            }
        }
        private global::System.Int32 _LocationId;
        partial void LocationIdChanging(global::System.Int32 value);
        partial void LocationIdChanged();
    
        /// <summary>
        /// Optional email text. IsNullable=true lets it stay null, which is its state after
        /// CreateLocationEmail.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=true, EntityKeyProperty=false)]
        [DataMemberAttribute()]
        public global::System.String EmailAddress
        {
            get
            {
                return _EmailAddress;
            }
            set
            {
                EmailAddressChanging(value);
                ReportPropertyChanging("EmailAddress");
                // The true argument tells SetValidValue that null is acceptable here, matching
                // IsNullable=true on the attribute, so null is stored rather than rejected.
                _EmailAddress = StructuralObject.SetValidValue(value, true, "EmailAddress");
                ReportPropertyChanged("EmailAddress");
                EmailAddressChanged();
            }
        }
        private global::System.String _EmailAddress;
        partial void EmailAddressChanging(global::System.String value);
        partial void EmailAddressChanged();
    
        /// <summary>
        /// Required flag passed through CreateLocationEmail. A new instance holds false until it is
        /// set.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false, EntityKeyProperty=false)]
        [DataMemberAttribute()]
        public global::System.Boolean ReceivesNotifications
        {
            get
            {
                return _ReceivesNotifications;
            }
            set
            {
                ReceivesNotificationsChanging(value);
                ReportPropertyChanging("ReceivesNotifications");
                _ReceivesNotifications = StructuralObject.SetValidValue(value, "ReceivesNotifications");
                ReportPropertyChanged("ReceivesNotifications");
                ReceivesNotificationsChanged();
            }
        }
        private global::System.Boolean _ReceivesNotifications;
        partial void ReceivesNotificationsChanging(global::System.Boolean value);
        partial void ReceivesNotificationsChanged();
    
        /// <summary>
        /// Required flag set by the factory alongside ReceivesNotifications. It reports a change on
        /// every assignment, even when the same value is written again.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false, EntityKeyProperty=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsMain
        {
            get
            {
                return _IsMain;
            }
            set
            {
                IsMainChanging(value);
                ReportPropertyChanging("IsMain");
                _IsMain = StructuralObject.SetValidValue(value, "IsMain");
                ReportPropertyChanged("IsMain");
                IsMainChanged();
            }
        }
        private global::System.Boolean _IsMain;
        partial void IsMainChanging(global::System.Boolean value);
        partial void IsMainChanged();
    
        /// <summary>
        /// Because the type is a nullable bool, each NotificationN property has three states: null
        /// when never set (as after CreateLocationEmail), or an explicit true or false.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=true, EntityKeyProperty=false)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> Notification1
        {
            get
            {
                return _Notification1;
            }
            set
            {
                Notification1Changing(value);
                ReportPropertyChanging("Notification1");
                // SetValidValue receives the Nullable value, so a null assignment is stored as
                // null rather than turned into false.
                _Notification1 = StructuralObject.SetValidValue(value, "Notification1");
                ReportPropertyChanged("Notification1");
                Notification1Changed();
            }
        }
        private Nullable<global::System.Boolean> _Notification1;
        partial void Notification1Changing(Nullable<global::System.Boolean> value);
        partial void Notification1Changed();
    
        /// <summary>
        /// Follows the same three-state pattern as Notification1, stored in its own field and
        /// reported under its own name.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=true, EntityKeyProperty=false)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> Notification2
        {
            get
            {
                return _Notification2;
            }
            set
            {
                Notification2Changing(value);
                ReportPropertyChanging("Notification2");
                _Notification2 = StructuralObject.SetValidValue(value, "Notification2");
                ReportPropertyChanged("Notification2");
                Notification2Changed();
            }
        }
        private Nullable<global::System.Boolean> _Notification2;
        partial void Notification2Changing(Nullable<global::System.Boolean> value);
        partial void Notification2Changed();
    
        /// <summary>
        /// Another optional flag that starts as null and is set only by direct assignment.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=true, EntityKeyProperty=false)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> Notification3
        {
            get
            {
                return _Notification3;
            }
            set
            {
                Notification3Changing(value);
                ReportPropertyChanging("Notification3");
                _Notification3 = StructuralObject.SetValidValue(value, "Notification3");
                ReportPropertyChanged("Notification3");
                Notification3Changed();
            }
        }
        private Nullable<global::System.Boolean> _Notification3;
        partial void Notification3Changing(Nullable<global::System.Boolean> value);
        partial void Notification3Changed();
    
        /// <summary>
        /// Same setter order as the other flags: the hook, the changing report, the write, the
        /// changed report and the hook.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=true, EntityKeyProperty=false)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> Notification4
        {
            get
            {
                return _Notification4;
            }
            set
            {
                Notification4Changing(value);
                ReportPropertyChanging("Notification4");
                _Notification4 = StructuralObject.SetValidValue(value, "Notification4");
                ReportPropertyChanged("Notification4");
                Notification4Changed();
            }
        }
        private Nullable<global::System.Boolean> _Notification4;
        partial void Notification4Changing(Nullable<global::System.Boolean> value);
        partial void Notification4Changed();
    
        /// <summary>
        /// The last of the five nullable flags. Like the others, the factory does not set it and it
        /// starts as null.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=true, EntityKeyProperty=false)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> Notification5
        {
            get
            {
                return _Notification5;
            }
            set
            {
                Notification5Changing(value);
                ReportPropertyChanging("Notification5");
                _Notification5 = StructuralObject.SetValidValue(value, "Notification5");
                ReportPropertyChanged("Notification5");
                Notification5Changed();
            }
        }
        private Nullable<global::System.Boolean> _Notification5;
        partial void Notification5Changing(Nullable<global::System.Boolean> value);
        partial void Notification5Changed();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// XmlIgnore and SoapIgnore keep the related Location out of XML and SOAP serialization.
        /// DataMember still includes it in data-contract serialization, where IsReference=true on
        /// the class writes a shared or cyclic object once and refers to it afterwards.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationEmail_Location", "Location")]
        public Location Location
        {
            get
            {
                // The reference is looked up through the RelationshipManager on each access, using
                // the association name and the target role. Value is null when no Location is
                // related or when it has not been loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_LocationEmail_Location", "Location").Value;
            }
            // Assigning Value relates this email to the given Location through the same
            // association, and assigning null removes the relationship.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_LocationEmail_Location", "Location").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself rather than its target, which is where callers reach
        /// members such as Load. Browsable(false) hides it from property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Location> LocationReference
        {
            get
            {
                // Uses the same association name and role as Location, so both properties work on
                // one reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_LocationEmail_Location", "Location");
            }
            set
            {
                // A null assignment is ignored and leaves the current reference in place. A
                // non-null one is handed to InitializeRelatedReference, which is how a reference
                // carried in data-contract serialization under DataMember is put back on the
                // entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Location>("FoxModel.FK_LocationEmail_Location", "Location", value);
                }
            }
        }

        #endregion

    }
    
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="LocationPhoneNumber")]
    public partial class LocationPhoneNumber : EntityObject
    {
        /// <summary>
        /// Builds a LocationPhoneNumber with its key, owning location id and IsMain flag set
        /// through the setters, while PhoneTypeId, Number and Ext stay null. For example,
        /// CreateLocationPhoneNumber(id, 12, true) gives LocationId 12 and IsMain true with no
        /// phone type.
        /// </summary>
        public static LocationPhoneNumber CreateLocationPhoneNumber(global::System.Guid locationPhoneNumberId, global::System.Int32 locationId, global::System.Boolean isMain)
        {
            LocationPhoneNumber locationPhoneNumber = new LocationPhoneNumber();
            locationPhoneNumber.LocationPhoneNumberId = locationPhoneNumberId;
            locationPhoneNumber.LocationId = locationId;
            locationPhoneNumber.IsMain = isMain;
            return locationPhoneNumber;
        }
    
        #region Primitive Properties
        [EdmScalarPropertyAttribute(IsNullable=false, EntityKeyProperty=true)]
        [DataMemberAttribute()]
        public global::System.Guid LocationPhoneNumberId
        {
            get
            {
                return _LocationPhoneNumberId;
            }
            set
            {
                // Same equality guard as on the other keys: setting the identical Guid skips the
                // hooks and reporting, and any other Guid runs them in order.
                if (_LocationPhoneNumberId != value)
                {
                    LocationPhoneNumberIdChanging(value);
                    ReportPropertyChanging("LocationPhoneNumberId");
                    _LocationPhoneNumberId = StructuralObject.SetValidValue(value, "LocationPhoneNumberId");
                    ReportPropertyChanged("LocationPhoneNumberId");
                    LocationPhoneNumberIdChanged();
                }
            }
        }
        private global::System.Guid _LocationPhoneNumberId;
        partial void LocationPhoneNumberIdChanging(global::System.Guid value);
        partial void LocationPhoneNumberIdChanged();
    
        /// <summary>
        /// Optional numeric link to a phone type, where null means no type. It sits next to the
        /// PhoneType navigation property further down, which is reached through its own
        /// association.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=true, EntityKeyProperty=false)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PhoneTypeId
        {
            get
            {
                return _PhoneTypeId;
            }
            set
            {
                PhoneTypeIdChanging(value);
                ReportPropertyChanging("PhoneTypeId");
                // For Nullable<int>, SetValidValue passes null through, so clearing the type
                // stores null.
                _PhoneTypeId = StructuralObject.SetValidValue(value, "PhoneTypeId");
                ReportPropertyChanged("PhoneTypeId");
                PhoneTypeIdChanged();
            }
        }
        private Nullable<global::System.Int32> _PhoneTypeId;
        partial void PhoneTypeIdChanging(Nullable<global::System.Int32> value);
        partial void PhoneTypeIdChanged();
    
        [EdmScalarPropertyAttribute(IsNullable=false, EntityKeyProperty=false)]
        [DataMemberAttribute()]
        public global::System.Int32 LocationId
        {
            get
            {
                return _LocationId;
            }
            set
            {
                LocationIdChanging(value);
                ReportPropertyChanging("LocationId");
                _LocationId = StructuralObject.SetValidValue(value, "LocationId");
                ReportPropertyChanged("LocationId");
                LocationIdChanged();
            }
        }
        private global::System.Int32 _LocationId;
        partial void LocationIdChanging(global::System.Int32 value);
        partial void LocationIdChanged();
    
        /// <summary>
        /// The phone number is held as text and may be null.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=true, EntityKeyProperty=false)]
        [DataMemberAttribute()]
        public global::System.String Number
        {
            get
            {
                return _Number;
            }
            set
            {
                NumberChanging(value);
                ReportPropertyChanging("Number");
                // Passing true accepts null, and this setter adds no format check of its own.
                _Number = StructuralObject.SetValidValue(value, true, "Number");
                ReportPropertyChanged("Number");
                NumberChanged();
            }
        }
        private global::System.String _Number;
        partial void NumberChanging(global::System.String value);
        partial void NumberChanged();
    
        /// <summary>
        /// Optional extension text, stored separately from Number. The factory also leaves it null.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=true, EntityKeyProperty=false)]
        [DataMemberAttribute()]
        public global::System.String Ext
        {
            get
            {
                return _Ext;
            }
            set
            {
                ExtChanging(value);
                ReportPropertyChanging("Ext");
                _Ext = StructuralObject.SetValidValue(value, true, "Ext");
                ReportPropertyChanged("Ext");
                ExtChanged();
            }
        }
        private global::System.String _Ext;
        partial void ExtChanging(global::System.String value);
        partial void ExtChanged();
    
        /// <summary>
        /// Required flag set by CreateLocationPhoneNumber. The setter reports a change on every
        /// assignment, even when true is written over true.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false, EntityKeyProperty=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsMain
        {
            get
            {
                return _IsMain;
            }
            set
            {
                IsMainChanging(value);
                ReportPropertyChanging("IsMain");
                _IsMain = StructuralObject.SetValidValue(value, "IsMain");
                ReportPropertyChanged("IsMain");
                IsMainChanged();
            }
        }
        private global::System.Boolean _IsMain;
        partial void IsMainChanging(global::System.Boolean value);
        partial void IsMainChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// Navigates to the owning Location over FK_LocationPhoneNumber_Location. This association
        /// is separate from the one LocationEmail uses, so the role name is the same but the
        /// relationship name differs.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationPhoneNumber_Location", "Location")]
        public Location Location
        {
            get
            {
                // Value reads the current target of the reference and is null when the Location is
                // neither related nor loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_LocationPhoneNumber_Location", "Location").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_LocationPhoneNumber_Location", "Location").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Location> LocationReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_LocationPhoneNumber_Location", "Location");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Location>("FoxModel.FK_LocationPhoneNumber_Location", "Location", value);
                }
            }
        }
    
        /// <summary>
        /// Navigates to the related PhoneType. Like Location, it is left out of XML and SOAP output
        /// but included in data-contract serialization.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationPhoneNumber_PhoneType", "PhoneType")]
        public PhoneType PhoneType
        {
            get
            {
                // The relationship name and role passed here must match the association named in
                // the attribute above, FK_LocationPhoneNumber_PhoneType with role PhoneType.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PhoneType>("FoxModel.FK_LocationPhoneNumber_PhoneType", "PhoneType").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PhoneType>("FoxModel.FK_LocationPhoneNumber_PhoneType", "PhoneType").Value = value;
            }
        }
        /// <summary>
        /// Exposes the PhoneType EntityReference for callers that need the reference object rather
        /// than its value.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<PhoneType> PhoneTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PhoneType>("FoxModel.FK_LocationPhoneNumber_PhoneType", "PhoneType");
            }
            set
            {
                // Null is ignored, so this setter cannot clear the phone type. Clearing goes
                // through the PhoneType property instead.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PhoneType>("FoxModel.FK_LocationPhoneNumber_PhoneType", "PhoneType", value);
                }
            }
        }

        #endregion

    }
    
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="MachineProfileHost")]
    public partial class MachineProfileHost : EntityObject
    {
        /// <summary>
        /// Builds a MachineProfileHost from three Guids: the key, the machine profile id and the
        /// user id. VisitUserTypeId stays null, and each assignment runs through its setter with
        /// hooks and change reporting.
        /// </summary>
        public static MachineProfileHost CreateMachineProfileHost(global::System.Guid machineProfileHostId, global::System.Guid machineProfileId, global::System.Guid userId)
        {
            MachineProfileHost machineProfileHost = new MachineProfileHost();
            machineProfileHost.MachineProfileHostId = machineProfileHostId;
            machineProfileHost.MachineProfileId = machineProfileId;
            machineProfileHost.UserId = userId;
            return machineProfileHost;
        }
    
        #region Primitive Properties
        [EdmScalarPropertyAttribute(IsNullable=false, EntityKeyProperty=true)]
        [DataMemberAttribute()]
        public global::System.Guid MachineProfileHostId
        {
            get
            {
                return _MachineProfileHostId;
            }
            set
            {
                // The key is guarded against a no-op assignment like the other entity keys, so
                // only a different Guid triggers the Changing hook and the change reports.
                if (_MachineProfileHostId != value)
                {
                    MachineProfileHostIdChanging(value);
                    ReportPropertyChanging("MachineProfileHostId");
                    _MachineProfileHostId = StructuralObject.SetValidValue(value, "MachineProfileHostId");
                    ReportPropertyChanged("MachineProfileHostId");
                    MachineProfileHostIdChanged();
                }
            }
        }
        private global::System.Guid _MachineProfileHostId;
        partial void MachineProfileHostIdChanging(global::System.Guid value);
        partial void MachineProfileHostIdChanged();
    
        /// <summary>
        /// Required Guid of the related machine profile. It is a plain property, separate from the
        /// MachineProfile navigation property below.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false, EntityKeyProperty=false)]
        [DataMemberAttribute()]
        public global::System.Guid MachineProfileId
        {
            get
            {
                return _MachineProfileId;
            }
            set
            {
                MachineProfileIdChanging(value);
                ReportPropertyChanging("MachineProfileId");
                _MachineProfileId = StructuralObject.SetValidValue(value, "MachineProfileId");
                ReportPropertyChanged("MachineProfileId");
                MachineProfileIdChanged();
            }
        }
        private global::System.Guid _MachineProfileId;
        partial void MachineProfileIdChanging(global::System.Guid value);
        partial void MachineProfileIdChanged();
    
        /// <summary>
        /// Optional Guid with no navigation property in this class. It is null after
        /// CreateMachineProfileHost.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=true, EntityKeyProperty=false)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> VisitUserTypeId
        {
            get
            {
                return _VisitUserTypeId;
            }
            set
            {
                VisitUserTypeIdChanging(value);
                ReportPropertyChanging("VisitUserTypeId");
                // The Nullable<Guid> overload of SetValidValue lets null through unchanged.
                _VisitUserTypeId = StructuralObject.SetValidValue(value, "VisitUserTypeId");
                ReportPropertyChanged("VisitUserTypeId");
                VisitUserTypeIdChanged();
            }
        }
        private Nullable<global::System.Guid> _VisitUserTypeId;
        partial void VisitUserTypeIdChanging(Nullable<global::System.Guid> value);
        partial void VisitUserTypeIdChanged();
    
        /// <summary>
        /// Required Guid of the associated user, set by the factory alongside MachineProfileId.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false, EntityKeyProperty=false)]
        [DataMemberAttribute()]
        public global::System.Guid UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                UserIdChanging(value);
                ReportPropertyChanging("UserId");
                _UserId = StructuralObject.SetValidValue(value, "UserId");
                ReportPropertyChanged("UserId");
                UserIdChanged();
            }
        }
        private global::System.Guid _UserId;
        partial void UserIdChanging(global::System.Guid value);
        partial void UserIdChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// Navigation to the MachineProfile over FK_MachineProfileHost_MachineProfile. Its Value is
        /// null when no profile is related, and assigning null removes the relationship.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_MachineProfileHost_MachineProfile", "MachineProfile")]
        public MachineProfile MachineProfile
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MachineProfile>("FoxModel.FK_MachineProfileHost_MachineProfile", "MachineProfile").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MachineProfile>("FoxModel.FK_MachineProfileHost_MachineProfile", "MachineProfile").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<MachineProfile> MachineProfileReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MachineProfile>("FoxModel.FK_MachineProfileHost_MachineProfile", "MachineProfile");
            }
            set
            {
                // Null is skipped, and a non-null reference is handed to
                // InitializeRelatedReference under the MachineProfile role.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<MachineProfile>("FoxModel.FK_MachineProfileHost_MachineProfile", "MachineProfile", value);
                }
            }
        }
    
        /// <summary>
        /// Navigation to the User over FK_MachineProfileHost_User. The getter returns null when no
        /// User is related, and the setter replaces the relationship or, with null, removes it.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_MachineProfileHost_User", "User")]
        public User User
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_MachineProfileHost_User", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_MachineProfileHost_User", "User").Value = value;
            }
        }
        /// <summary>
        /// Reference object for the User end. Its setter ignores null, so only a non-null reference
        /// is initialized on this entity.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<User> UserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_MachineProfileHost_User", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_MachineProfileHost_User", "User", value);
                }
            }
        }

        #endregion

    }
}
