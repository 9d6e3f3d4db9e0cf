#pragma warning disable 1591

namespace Fox.ORM
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using FenraFen;

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitUserType")]
    public partial class VisitUserType : EntityObject
    {
        /// <summary>
        /// Create a new VisitUserType object.
        /// </summary>
        public VisitUserType()
        {
            // The constructor gives the non-nullable flags a known starting state: every flag
            // assigned here is false except IsEnabled, which starts true, so a new type passes the
            // IsEnabled test in both GetReleventVisitUserTypes overloads. AllowNewVisitOnExpiry,
            // AutoCheckout and AutoCheckoutNotification are not assigned and keep their field
            // default of false. Each assignment goes through the property setter, so the partial
            // hooks and change reports run even on a brand new object.
            RequiresAuthorisation = false;
            UserMustHavePhoto = false;
            UserMustHaveSignature = false;
            AlwaysTakeSignature = false;
            PrintPass = false;
            IsDefault = false;
            IsEnabled = true;
            // UserMustHaveVehicleReg is a nullable bool, so starting it at false means a new
            // object holds a definite value; it is null only when null is assigned or stored.
            UserMustHaveVehicleReg = false;
        }
    
        /// <summary>
        /// Builds a label from Description and the related Location's Description, for example
        /// Description "Contractor" at a location described as "North Site" gives "Contractor
        /// (North Site)". The Location navigation property must return an object, because its
        /// Description is read directly. A null Description on either side is joined as an empty
        /// string by string concatenation, giving for example " (North Site)".
        /// </summary>
        public string NameLocation
        {
            get
            {
                return Description + " (" + this.Location.Description + ")";
            }
        }

        /// <summary>
        /// Formats DefaultPassExpiryTime as Hours and Minutes joined by a colon, with no zero
        /// padding and no days part. Worked values: 17 hours 30 minutes gives "17:30", 9 hours 5
        /// minutes gives "9:5", and 1 day 2 hours 30 minutes gives "2:30", because the TimeSpan
        /// Hours property holds only the hour component.
        /// </summary>
        public string NiceDefaultPassExpiryTime
        {
            get
            {
                if (DefaultPassExpiryTime.HasValue)
                {
                    return string.Format("{0}:{1}", DefaultPassExpiryTime.Value.Hours, DefaultPassExpiryTime.Value.Minutes);
                }
                else
                {
                    // A null DefaultPassExpiryTime yields this fixed text rather than an empty
                    // string, so the property never returns null.
                    return "No time entered";
                }
            }
        }

        /// <summary>
        /// This is the systems collection of Visit Users, that are relevent to the current user, and scoped to a single company. 
        /// </summary>
        /// <param name="LocationIds">a list of locations the user should have access to</param>
        /// <returns>List of VisitUsersTypes</returns>
        public static IEnumerable<VisitUserType> GetReleventVisitUserTypes(IEnumerable<int> LocationIds, BriroTo db)
        {
            // Builds a deferred query over db.VisitUserTypes. Nothing runs until the result is
            // enumerated, so db must still be usable then, and LocationIds is read at that moment
            // as well. Only enabled types whose LocationId is in LocationIds pass the filter. The
            // Include call names Location, the relation that the sort and NameLocation read.
            // Because the second OrderBy starts a new ordering instead of adding a secondary key,
            // Description is the primary sort key of the result.
            return db.VisitUserTypes
                .Include(vut => vut.Location)
                .Where(vut => vut.IsEnabled)
                .Where(vut => LocationIds.Contains(vut.LocationId.Value))
                .OrderBy(vut => vut.Location.Description)
                .OrderBy(vut => vut.Description);
        }

        /// <summary>
        /// This is the systems collection of Visit Users, that are relevent to the current user, and scoped to a single company. 
        /// </summary>
        /// <param name="LocationIds">a list of locations the user should have access to</param>
        /// <returns>List of VisitUsersTypes</returns>
        public static IEnumerable<VisitUserType> GetReleventVisitUserTypes(IEnumerable<int> LocationIds, IEnumerable<VisitUserType> AllVisitUserTypes)
        {
            
            // Applies the same filter and sort to a sequence already in memory, run lazily by LINQ
            // to Objects when the result is enumerated. IsEnabled is tested first, so only enabled
            // entries need a LocationId; an enabled entry with a null LocationId makes .Value
            // throw InvalidOperationException. Sort keys are taken from every entry that passes,
            // so each needs a non-null Location. The sort is stable, so equal Descriptions keep
            // the Location.Description order from the first sort: two "Visitor" types at "B Site"
            // and "A Site" come out with A Site first.
            return AllVisitUserTypes
            .Where(vut => vut.IsEnabled)
            .Where(vut => LocationIds.Contains(vut.LocationId.Value))
                .OrderBy(vut => vut.Location.Description)
                .OrderBy(vut => vut.Description);
        }

        /// <summary>
        /// Picks a default type for a group of locations in three steps.
        /// Location.GetAllCommonAncestors takes the given locations and the full location list.
        /// Location.YoungestLocation reduces its result to one location. That location goes to the
        /// single-location FindDefault, which can climb further upward from it.
        /// </summary>
        public static VisitUserType FindDefault(IEnumerable<Location> Locations, List<Location> AllLocations)
        {
            // Locations is copied into a list before the call, so a lazy sequence is enumerated
            // only once here.
            List<Location> CommonAncestorLocations = Location.GetAllCommonAncestors(Locations.ToList(), AllLocations);
            Location commonLocation = Location.YoungestLocation(CommonAncestorLocations);
            // If YoungestLocation yields null, the overload below returns null instead of
            // throwing.
            return FindDefault(commonLocation);
        }

        /// <summary>
        /// Returns the IsDefault type of the given location, or else that of its nearest ancestor
        /// that has one, or else null. Example: a room with no default, under a building with no
        /// default, under a site whose types include one default, returns the site's type after two
        /// steps up the chain.
        /// </summary>
        public static VisitUserType FindDefault(Location Location)
        {
            // A null location or a null VisitUserTypes collection on the starting location ends
            // the search with null. Ancestors reached later in the loop get no such null check.
            if (Location == null || Location.VisitUserTypes == null)
                return null;

            // SingleOrDefault enforces a rule: each location may hold at most one type with
            // IsDefault set. Two defaults at the same location throw InvalidOperationException
            // instead of one being picked, and zero defaults give null.
            VisitUserType result = Location.VisitUserTypes.SingleOrDefault(vut => vut.IsDefault);
            if (result != null)
                return result;

            // The loop climbs only while ParentLocationId has a value, so a location without one
            // is treated as the root. Each step needs Parent to return an object, because its
            // VisitUserTypes is read straight away.
            while (Location.ParentLocationId.HasValue)
            {
                // Reassigning the parameter moves the search one level up. The caller's own
                // variable is not changed, since the reference is passed by value.
                Location = Location.Parent;
                result = Location.VisitUserTypes.SingleOrDefault(vut => vut.IsDefault);
                // The first ancestor that has a default wins, so a nearer default hides any
                // default further up. If the root is reached without one, result still holds the
                // null from the last SingleOrDefault.
                if (result != null)
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns Description, so list controls and string formatting show the type's description;
        /// the result is null when Description is null.
        /// </summary>
        public override string ToString()
        {
            return this.Description;
        }

        /// <summary>
        /// Collects, across every Permit related to this type, the PermitVersions whose IsLatest
        /// equals true, in permit order. A new list is built on every read, so adding to or
        /// removing from the returned list does not change the entity, and each read repeats the
        /// walk over Permits.
        /// </summary>
        public List<PermitVersion> CurrentPermitVersions
        {
            get
            {
                return this.Permits
                    .SelectMany(p => p.PermitVersions)
                    .Where(pv => pv.IsLatest == true)
                    .ToList<PermitVersion>();
            }
        }

        /// <summary>
        /// Create a new VisitUserType object.
        /// </summary>
        /// <param name="visitUserTypeId">Initial value of the VisitUserTypeId property.</param>
        /// <param name="prebookCutoff">Initial value of the PrebookCutoff property.</param>
        /// <param name="requiresAuthorisation">Initial value of the RequiresAuthorisation property.</param>
        /// <param name="userMustHavePhoto">Initial value of the UserMustHavePhoto property.</param>
        /// <param name="userMustHaveSignature">Initial value of the UserMustHaveSignature property.</param>
        /// <param name="alwaysTakeSignature">Initial value of the AlwaysTakeSignature property.</param>
        /// <param name="printPass">Initial value of the PrintPass property.</param>
        /// <param name="allowNewVisitOnExpiry">Initial value of the AllowNewVisitOnExpiry property.</param>
        /// <param name="isEnabled">Initial value of the IsEnabled property.</param>
        /// <param name="isDefault">Initial value of the IsDefault property.</param>
        /// <param name="autoCheckout">Initial value of the AutoCheckout property.</param>
        /// <param name="autoCheckoutNotification">Initial value of the AutoCheckoutNotification property.</param>
        public static VisitUserType CreateVisitUserType(global::System.Guid visitUserTypeId, global::System.Int32 prebookCutoff, global::System.Boolean requiresAuthorisation, global::System.Boolean userMustHavePhoto, global::System.Boolean userMustHaveSignature, global::System.Boolean alwaysTakeSignature, global::System.Boolean printPass, global::System.Boolean allowNewVisitOnExpiry, global::System.Boolean isEnabled, global::System.Boolean isDefault, global::System.Boolean autoCheckout, global::System.Boolean autoCheckoutNotification)
        {
            // The factory starts from the parameterless constructor, so its defaults apply first
            // and the arguments then overwrite them. Properties that are not parameters keep the
            // constructor or field defaults: UserMustHaveVehicleReg stays false, while
            // Description, LocationId and the other nullable values stay null.
            VisitUserType visitUserType = new VisitUserType();
            // The key and every non-nullable scalar are passed in, and each assignment runs
            // through its property setter with the usual hooks and change reports.
            visitUserType.VisitUserTypeId = visitUserTypeId;
            visitUserType.PrebookCutoff = prebookCutoff;
            visitUserType.RequiresAuthorisation = requiresAuthorisation;
            visitUserType.UserMustHavePhoto = userMustHavePhoto;
            visitUserType.UserMustHaveSignature = userMustHaveSignature;
            visitUserType.AlwaysTakeSignature = alwaysTakeSignature;
            visitUserType.PrintPass = printPass;
            visitUserType.AllowNewVisitOnExpiry = allowNewVisitOnExpiry;
            visitUserType.IsEnabled = isEnabled;
            visitUserType.IsDefault = isDefault;
            visitUserType.AutoCheckout = autoCheckout;
            visitUserType.AutoCheckoutNotification = autoCheckoutNotification;
            return visitUserType;
        }
        /// <summary>
        /// No Metadata Documentation available.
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
                // This key setter, unlike every other scalar setter in the class, does nothing
                // when the new value equals the stored one. Reassigning the same Guid therefore
                // raises no hooks or change reports, while the other setters report on every
                // assignment even when the value is unchanged.
                if (_VisitUserTypeId != value)
                {
                    // The order of these steps matters. The Changing hook sees the incoming value
                    // while the old one is still stored. ReportPropertyChanging and
                    // ReportPropertyChanged bracket the write so that change tracking records it.
                    // The Changed hook runs last, with the new value in place.
                    OnVisitUserTypeIdChanging(value);
                    ReportPropertyChanging("VisitUserTypeId");
                    _VisitUserTypeId = StructuralObject.SetValidValue(value, "VisitUserTypeId");
                    ReportPropertyChanged("VisitUserTypeId");
                    OnVisitUserTypeIdChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the entity key; the EntityKeyProperty=true and IsNullable=false
        /// attribute values on the property mark it as the non-null key.
        /// </summary>
        private global::System.Guid _VisitUserTypeId;
        /// <summary>
        /// Partial hooks: if no other part of this partial class implements them, the calls in the
        /// setter do nothing. An implementation can inspect the incoming value or react once it is
        /// stored.
        /// </summary>
        partial void OnVisitUserTypeIdChanging(global::System.Guid value);
        partial void OnVisitUserTypeIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> LocationId
        {
            get
            {
                return _LocationId;
            }
            set
            {
                // LocationId may be null here, but the in-memory GetReleventVisitUserTypes reads
                // LocationId.Value for every enabled type, so an enabled type with a null
                // LocationId makes enumeration of that result throw.
                OnLocationIdChanging(value);
                ReportPropertyChanging("LocationId");
                _LocationId = StructuralObject.SetValidValue(value, "LocationId");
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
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
                // The extra true argument is SetValidValue's nullable flag, which lets Description
                // be set to null, matching IsNullable=true on the attribute. ToString then returns
                // null, and NameLocation joins the null as an empty string.
                _Description = StructuralObject.SetValidValue(value, true, "Description");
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> DefaultPassExpiryNoDays
        {
            get
            {
                return _DefaultPassExpiryNoDays;
            }
            set
            {
                OnDefaultPassExpiryNoDaysChanging(value);
                ReportPropertyChanging("DefaultPassExpiryNoDays");
                // The nullable day count is stored as given; nothing in this setter checks its
                // range, so zero or negative numbers are kept unchanged.
                _DefaultPassExpiryNoDays = StructuralObject.SetValidValue(value, "DefaultPassExpiryNoDays");
                ReportPropertyChanged("DefaultPassExpiryNoDays");
                OnDefaultPassExpiryNoDaysChanged();
            }
        }
        private Nullable<global::System.Int32> _DefaultPassExpiryNoDays;
        partial void OnDefaultPassExpiryNoDaysChanging(Nullable<global::System.Int32> value);
        partial void OnDefaultPassExpiryNoDaysChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.TimeSpan> DefaultPassExpiryTime
        {
            get
            {
                return _DefaultPassExpiryTime;
            }
            set
            {
                OnDefaultPassExpiryTimeChanging(value);
                ReportPropertyChanging("DefaultPassExpiryTime");
                // This TimeSpan is the value NiceDefaultPassExpiryTime formats. A Days part is
                // stored here but left out of that display string.
                _DefaultPassExpiryTime = StructuralObject.SetValidValue(value, "DefaultPassExpiryTime");
                ReportPropertyChanged("DefaultPassExpiryTime");
                OnDefaultPassExpiryTimeChanged();
            }
        }
        private Nullable<global::System.TimeSpan> _DefaultPassExpiryTime;
        partial void OnDefaultPassExpiryTimeChanging(Nullable<global::System.TimeSpan> value);
        partial void OnDefaultPassExpiryTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 PrebookCutoff
        {
            get
            {
                return _PrebookCutoff;
            }
            set
            {
                OnPrebookCutoffChanging(value);
                ReportPropertyChanging("PrebookCutoff");
                // PrebookCutoff is non-nullable, so every instance carries a value:
                // CreateVisitUserType takes it as an argument, and the parameterless constructor
                // leaves it at 0.
                _PrebookCutoff = StructuralObject.SetValidValue(value, "PrebookCutoff");
                ReportPropertyChanged("PrebookCutoff");
                OnPrebookCutoffChanged();
            }
        }
        private global::System.Int32 _PrebookCutoff;
        partial void OnPrebookCutoffChanging(global::System.Int32 value);
        partial void OnPrebookCutoffChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean RequiresAuthorisation
        {
            get
            {
                return _RequiresAuthorisation;
            }
            set
            {
                OnRequiresAuthorisationChanging(value);
                ReportPropertyChanging("RequiresAuthorisation");
                // RequiresAuthorisation starts false from the constructor, and the setter reports
                // a change on every assignment, including one that repeats the current value.
                _RequiresAuthorisation = StructuralObject.SetValidValue(value, "RequiresAuthorisation");
                ReportPropertyChanged("RequiresAuthorisation");
                OnRequiresAuthorisationChanged();
            }
        }
        private global::System.Boolean _RequiresAuthorisation;
        partial void OnRequiresAuthorisationChanging(global::System.Boolean value);
        partial void OnRequiresAuthorisationChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean UserMustHavePhoto
        {
            get
            {
                return _UserMustHavePhoto;
            }
            set
            {
                OnUserMustHavePhotoChanging(value);
                ReportPropertyChanging("UserMustHavePhoto");
                // UserMustHavePhoto, UserMustHaveSignature and AlwaysTakeSignature all start false
                // from the constructor and are stored exactly as assigned, with no link between
                // them in this class.
                _UserMustHavePhoto = StructuralObject.SetValidValue(value, "UserMustHavePhoto");
                ReportPropertyChanged("UserMustHavePhoto");
                OnUserMustHavePhotoChanged();
            }
        }
        private global::System.Boolean _UserMustHavePhoto;
        partial void OnUserMustHavePhotoChanging(global::System.Boolean value);
        partial void OnUserMustHavePhotoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean UserMustHaveSignature
        {
            get
            {
                return _UserMustHaveSignature;
            }
            set
            {
                OnUserMustHaveSignatureChanging(value);
                ReportPropertyChanging("UserMustHaveSignature");
                _UserMustHaveSignature = StructuralObject.SetValidValue(value, "UserMustHaveSignature");
                ReportPropertyChanged("UserMustHaveSignature");
                OnUserMustHaveSignatureChanged();
            }
        }
        private global::System.Boolean _UserMustHaveSignature;
        partial void OnUserMustHaveSignatureChanging(global::System.Boolean value);
        partial void OnUserMustHaveSignatureChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean AlwaysTakeSignature
        {
            get
            {
                return _AlwaysTakeSignature;
            }
            set
            {
                OnAlwaysTakeSignatureChanging(value);
                ReportPropertyChanging("AlwaysTakeSignature");
                _AlwaysTakeSignature = StructuralObject.SetValidValue(value, "AlwaysTakeSignature");
                ReportPropertyChanged("AlwaysTakeSignature");
                OnAlwaysTakeSignatureChanged();
            }
        }
        private global::System.Boolean _AlwaysTakeSignature;
        partial void OnAlwaysTakeSignatureChanging(global::System.Boolean value);
        partial void OnAlwaysTakeSignatureChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean PrintPass
        {
            get
            {
                return _PrintPass;
            }
            set
            {
                OnPrintPassChanging(value);
                ReportPropertyChanging("PrintPass");
                // PrintPass starts false from the constructor and is a required argument of
                // CreateVisitUserType.
                _PrintPass = StructuralObject.SetValidValue(value, "PrintPass");
                ReportPropertyChanged("PrintPass");
                OnPrintPassChanged();
            }
        }
        private global::System.Boolean _PrintPass;
        partial void OnPrintPassChanging(global::System.Boolean value);
        partial void OnPrintPassChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean AllowNewVisitOnExpiry
        {
            get
            {
                return _AllowNewVisitOnExpiry;
            }
            set
            {
                OnAllowNewVisitOnExpiryChanging(value);
                ReportPropertyChanging("AllowNewVisitOnExpiry");
                // The constructor does not assign AllowNewVisitOnExpiry, so it stays false from
                // the field default until set, for example by CreateVisitUserType.
                _AllowNewVisitOnExpiry = StructuralObject.SetValidValue(value, "AllowNewVisitOnExpiry");
                ReportPropertyChanged("AllowNewVisitOnExpiry");
                OnAllowNewVisitOnExpiryChanged();
            }
        }
        private global::System.Boolean _AllowNewVisitOnExpiry;
        partial void OnAllowNewVisitOnExpiryChanging(global::System.Boolean value);
        partial void OnAllowNewVisitOnExpiryChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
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
                // Both GetReleventVisitUserTypes overloads drop types whose IsEnabled is false.
                // The in-memory overload tests it before reading LocationId.Value, so disabled
                // types may have a null LocationId without breaking that filter.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsDefault
        {
            get
            {
                return _IsDefault;
            }
            set
            {
                OnIsDefaultChanging(value);
                ReportPropertyChanging("IsDefault");
                // FindDefault relies on at most one type per location having IsDefault set.
                // Setting it on a second type at the same location makes SingleOrDefault throw
                // whenever the lookup reaches that location.
                _IsDefault = StructuralObject.SetValidValue(value, "IsDefault");
                ReportPropertyChanged("IsDefault");
                OnIsDefaultChanged();
            }
        }
        private global::System.Boolean _IsDefault;
        partial void OnIsDefaultChanging(global::System.Boolean value);
        partial void OnIsDefaultChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> EmailTemplateId
        {
            get
            {
                return _EmailTemplateId;
            }
            set
            {
                OnEmailTemplateIdChanging(value);
                ReportPropertyChanging("EmailTemplateId");
                // The nullable Guid is stored as given; this setter does not read or change the
                // EmailTemplates collection.
                _EmailTemplateId = StructuralObject.SetValidValue(value, "EmailTemplateId");
                ReportPropertyChanged("EmailTemplateId");
                OnEmailTemplateIdChanged();
            }
        }
        private Nullable<global::System.Guid> _EmailTemplateId;
        partial void OnEmailTemplateIdChanging(Nullable<global::System.Guid> value);
        partial void OnEmailTemplateIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean AutoCheckout
        {
            get
            {
                return _AutoCheckout;
            }
            set
            {
                OnAutoCheckoutChanging(value);
                ReportPropertyChanging("AutoCheckout");
                // The constructor does not assign AutoCheckout, so it starts false.
                // AutoCheckoutTime, AutoCheckoutNotification and AutoCheckoutLengthHrs are
                // separate values, and this setter leaves them unchanged.
                _AutoCheckout = StructuralObject.SetValidValue(value, "AutoCheckout");
                ReportPropertyChanged("AutoCheckout");
                OnAutoCheckoutChanged();
            }
        }
        private global::System.Boolean _AutoCheckout;
        partial void OnAutoCheckoutChanging(global::System.Boolean value);
        partial void OnAutoCheckoutChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.TimeSpan> AutoCheckoutTime
        {
            get
            {
                return _AutoCheckoutTime;
            }
            set
            {
                OnAutoCheckoutTimeChanging(value);
                ReportPropertyChanging("AutoCheckoutTime");
                _AutoCheckoutTime = StructuralObject.SetValidValue(value, "AutoCheckoutTime");
                ReportPropertyChanged("AutoCheckoutTime");
                OnAutoCheckoutTimeChanged();
            }
        }
        private Nullable<global::System.TimeSpan> _AutoCheckoutTime;
        partial void OnAutoCheckoutTimeChanging(Nullable<global::System.TimeSpan> value);
        partial void OnAutoCheckoutTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean AutoCheckoutNotification
        {
            get
            {
                return _AutoCheckoutNotification;
            }
            set
            {
                OnAutoCheckoutNotificationChanging(value);
                ReportPropertyChanging("AutoCheckoutNotification");
                _AutoCheckoutNotification = StructuralObject.SetValidValue(value, "AutoCheckoutNotification");
                ReportPropertyChanged("AutoCheckoutNotification");
                OnAutoCheckoutNotificationChanged();
            }
        }
        private global::System.Boolean _AutoCheckoutNotification;
        partial void OnAutoCheckoutNotificationChanging(global::System.Boolean value);
        partial void OnAutoCheckoutNotificationChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> AutoCheckoutLengthHrs
        {
            get
            {
                return _AutoCheckoutLengthHrs;
            }
            set
            {
                OnAutoCheckoutLengthHrsChanging(value);
                ReportPropertyChanging("AutoCheckoutLengthHrs");
                // The nullable hour count is stored as given, with no range check in this setter.
                _AutoCheckoutLengthHrs = StructuralObject.SetValidValue(value, "AutoCheckoutLengthHrs");
                ReportPropertyChanged("AutoCheckoutLengthHrs");
                OnAutoCheckoutLengthHrsChanged();
            }
        }
        private Nullable<global::System.Int32> _AutoCheckoutLengthHrs;
        partial void OnAutoCheckoutLengthHrsChanging(Nullable<global::System.Int32> value);
        partial void OnAutoCheckoutLengthHrsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Int32? MaxVisits
        {
            get
            {
                return _MaxVisits;
            }
            set
            {
                OnMaxVisitsChanging(value);
                ReportPropertyChanging("MaxVisits");
                // MaxVisits uses the int? shorthand, the same type as the Nullable<int> written
                // out in the other properties. Null and any integer pass through this setter
                // unchecked.
                _MaxVisits = StructuralObject.SetValidValue(value, "MaxVisits");
                ReportPropertyChanged("MaxVisits");
                OnMaxVisitsChanged();
            }
        }
        private global::System.Int32? _MaxVisits;
        partial void OnMaxVisitsChanging(global::System.Int32? value);
        partial void OnMaxVisitsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Int32? MaxVisitsDays
        {
            get
            {
                return _MaxVisitsDays;
            }
            set
            {
                OnMaxVisitsDaysChanging(value);
                ReportPropertyChanging("MaxVisitsDays");
                // MaxVisitsDays follows the same rule as MaxVisits: a nullable int stored as
                // given.
                _MaxVisitsDays = StructuralObject.SetValidValue(value, "MaxVisitsDays");
                ReportPropertyChanged("MaxVisitsDays");
                OnMaxVisitsDaysChanged();
            }
        }
        private global::System.Int32? _MaxVisitsDays;
        partial void OnMaxVisitsDaysChanging(global::System.Int32? value);
        partial void OnMaxVisitsDaysChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Guid? DefaultUserTemplateId
        {
            get
            {
                return _DefaultUserTemplateId;
            }
            set
            {
                OnDefaultUserTemplateIdChanging(value);
                ReportPropertyChanging("DefaultUserTemplateId");
                // DefaultUserTemplateId and DefaultCompanyTemplateId are plain nullable Guids;
                // neither setter touches a navigation property.
                _DefaultUserTemplateId = StructuralObject.SetValidValue(value, "DefaultUserTemplateId");
                ReportPropertyChanged("DefaultUserTemplateId");
                OnDefaultUserTemplateIdChanged();
            }
        }
        private global::System.Guid? _DefaultUserTemplateId;
        partial void OnDefaultUserTemplateIdChanging(global::System.Guid? value);
        partial void OnDefaultUserTemplateIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Guid? DefaultCompanyTemplateId
        {
            get
            {
                return _DefaultCompanyTemplateId;
            }
            set
            {
                OnDefaultCompanyTemplateIdChanging(value);
                ReportPropertyChanging("DefaultCompanyTemplateId");
                _DefaultCompanyTemplateId = StructuralObject.SetValidValue(value, "DefaultCompanyTemplateId");
                ReportPropertyChanged("DefaultCompanyTemplateId");
                OnDefaultCompanyTemplateIdChanged();
            }
        }
        private global::System.Guid? _DefaultCompanyTemplateId;
        partial void OnDefaultCompanyTemplateIdChanging(global::System.Guid? value);
        partial void OnDefaultCompanyTemplateIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Boolean? UserMustHaveVehicleReg
        {
            get
            {
                return _UserMustHaveVehicleReg;
            }
            set
            {
                OnUserMustHaveVehicleRegChanging(value);
                ReportPropertyChanging("UserMustHaveVehicleReg");
                // The nullable flag has three states, false, true and null. The constructor sets
                // new objects to false, and null can come only from an assignment or from stored
                // data.
                _UserMustHaveVehicleReg = StructuralObject.SetValidValue(value, "UserMustHaveVehicleReg");
                ReportPropertyChanged("UserMustHaveVehicleReg");
                OnUserMustHaveVehicleRegChanged();
            }
        }
        private global::System.Boolean? _UserMustHaveVehicleReg;
        partial void OnUserMustHaveVehicleRegChanging(global::System.Boolean? value);
        partial void OnUserMustHaveVehicleRegChanged();

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUserType_Location", "Location")]
        public Location Location
        {
            get
            {
                // Reads the Value of the EntityReference for FK_VisitUserType_Location. It is null
                // when no Location is attached to that reference, and NameLocation, both sorting
                // filters and FindDefault's callers need it non-null.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_VisitUserType_Location", "Location").Value;
            }
            // Assigning Value replaces the related Location through the relationship manager;
            // assigning null removes the relation.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_VisitUserType_Location", "Location").Value = value;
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
                // Returns the EntityReference itself, on which callers can call Load or check
                // IsLoaded. Browsable(false) hides it from property grids.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_VisitUserType_Location", "Location");
            }
            set
            {
                // A null assignment is ignored. A non-null reference is attached with
                // InitializeRelatedReference, and the DataMember attribute lets serializers set it
                // through this setter.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Location>("FoxModel.FK_VisitUserType_Location", "Location", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationCheckinStage_VisitUserType", "LocationCheckinStage")]
        public EntityCollection<LocationCheckinStage> LocationCheckinStages
        {
            get
            {
                // Returns the relationship manager's collection for
                // FK_LocationCheckinStage_VisitUserType. Adding or removing items changes which
                // stages are related to this type.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<LocationCheckinStage>("FoxModel.FK_LocationCheckinStage_VisitUserType", "LocationCheckinStage");
            }
            set
            {
                // As in the reference setters, a null collection is ignored and a non-null one is
                // attached with InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<LocationCheckinStage>("FoxModel.FK_LocationCheckinStage_VisitUserType", "LocationCheckinStage", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationRequiredPermit_VisitUserType", "LocationRequiredPermit")]
        public EntityCollection<LocationRequiredPermit> LocationRequiredPermits
        {
            get
            {
                // Returns the collection for FK_LocationRequiredPermit_VisitUserType, read and
                // written the same way as the check-in stages.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<LocationRequiredPermit>("FoxModel.FK_LocationRequiredPermit_VisitUserType", "LocationRequiredPermit");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<LocationRequiredPermit>("FoxModel.FK_LocationRequiredPermit_VisitUserType", "LocationRequiredPermit", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_User_VisitUserType", "User")]
        public EntityCollection<User> Users
        {
            get
            {
                // Users comes from FK_User_VisitUserType, an association separate from the single
                // User reference further down.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<User>("FoxModel.FK_User_VisitUserType", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<User>("FoxModel.FK_User_VisitUserType", "User", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompany_VisitUserType", "VisitCompany")]
        public EntityCollection<VisitCompany> VisitCompanies
        {
            get
            {
                // Returns the VisitCompany collection for FK_VisitCompany_VisitUserType.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitCompany>("FoxModel.FK_VisitCompany_VisitUserType", "VisitCompany");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitCompany>("FoxModel.FK_VisitCompany_VisitUserType", "VisitCompany", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUser_VisitUserType", "VisitUser")]
        public EntityCollection<VisitUser> VisitUsers
        {
            get
            {
                // Returns the VisitUser collection for FK_VisitUser_VisitUserType.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitUser>("FoxModel.FK_VisitUser_VisitUserType", "VisitUser");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitUser>("FoxModel.FK_VisitUser_VisitUserType", "VisitUser", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUserTypeDaySetting_VisitUserType", "VisitUserTypeDaySetting")]
        public EntityCollection<VisitUserTypeDaySetting> VisitUserTypeDaySettings
        {
            get
            {
                // Returns the day-setting collection for FK_VisitUserTypeDaySetting_VisitUserType.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitUserTypeDaySetting>("FoxModel.FK_VisitUserTypeDaySetting_VisitUserType", "VisitUserTypeDaySetting");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitUserTypeDaySetting>("FoxModel.FK_VisitUserTypeDaySetting_VisitUserType", "VisitUserTypeDaySetting", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "CustomFieldTypeVisitUserType", "CustomFieldType")]
        public EntityCollection<CustomFieldType> CustomFieldTypes
        {
            get
            {
                // The CustomFieldType collection uses the CustomFieldTypeVisitUserType
                // association, whose name has no FK_ prefix, unlike most of the others.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CustomFieldType>("FoxModel.CustomFieldTypeVisitUserType", "CustomFieldType");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CustomFieldType>("FoxModel.CustomFieldTypeVisitUserType", "CustomFieldType", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "MachineProfileVisitUserType", "MachineProfile")]
        public EntityCollection<MachineProfile> MachineProfiles
        {
            get
            {
                // Returns the MachineProfile collection for the MachineProfileVisitUserType
                // association.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MachineProfile>("FoxModel.MachineProfileVisitUserType", "MachineProfile");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<MachineProfile>("FoxModel.MachineProfileVisitUserType", "MachineProfile", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "VisitUserTypePermit", "Permit")]
        public EntityCollection<Permit> Permits
        {
            get
            {
                // CurrentPermitVersions walks this collection, so it only finds versions of
                // permits that are present here when that property is read.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Permit>("FoxModel.VisitUserTypePermit", "Permit");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Permit>("FoxModel.VisitUserTypePermit", "Permit", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationRequiredDocumentType_VisitUserType", "LocationRequiredDocumentType")]
        public EntityCollection<LocationRequiredDocumentType> LocationRequiredDocumentTypes
        {
            get
            {
                // Returns the collection for FK_LocationRequiredDocumentType_VisitUserType.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<LocationRequiredDocumentType>("FoxModel.FK_LocationRequiredDocumentType_VisitUserType", "LocationRequiredDocumentType");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<LocationRequiredDocumentType>("FoxModel.FK_LocationRequiredDocumentType_VisitUserType", "LocationRequiredDocumentType", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "VisitUserTypeEmailTemplate", "EmailTemplate")]
        public EntityCollection<EmailTemplate> EmailTemplates
        {
            get
            {
                // EmailTemplates is a collection over VisitUserTypeEmailTemplate and is kept apart
                // from the scalar EmailTemplateId above.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EmailTemplate>("FoxModel.VisitUserTypeEmailTemplate", "EmailTemplate");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<EmailTemplate>("FoxModel.VisitUserTypeEmailTemplate", "EmailTemplate", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUserType_Company", "Company")]
        public Company Company
        {
            get
            {
                // Follows the same pattern as Location over FK_VisitUserType_Company; Value is
                // null when no Company is attached to the reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_VisitUserType_Company", "Company").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_VisitUserType_Company", "Company").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Company> CompanyReference
        {
            get
            {
                // Returns the Company EntityReference itself, so callers can Load it or check
                // IsLoaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_VisitUserType_Company", "Company");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Company>("FoxModel.FK_VisitUserType_Company", "Company", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUserType_User", "User")]
        public User User
        {
            get
            {
                // Reads the single User on FK_VisitUserType_User, which is a different association
                // from the one behind the Users collection.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitUserType_User", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitUserType_User", "User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<User> UserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitUserType_User", "User");
            }
            set
            {
                // As in the other reference setters, null is ignored and a non-null reference is
                // attached with InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_VisitUserType_User", "User", value);
                }
            }
        }

        #endregion
    }
}
