/*
 * Defines five Entity Framework complex types for the FoxModel conceptual model: incident users
 * details, two user-name match results, permit rule details and rule details. Each type derives
 * from ComplexObject and keeps its values in private backing fields. Every property setter reports
 * the change as starting, validates the value through StructuralObject.SetValidValue, stores it,
 * then reports the change as finished. A static Create method on each type sets only the
 * properties the model marks non-nullable, so the instance it returns already passes the null
 * checks; every other property keeps its CLR default until assigned. The class attributes let the
 * model map these objects and let data-contract serializers and [Serializable]-based serializers
 * handle them.
 */
namespace Fox.ORM
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="IncidentUsersDetails")]
    [DataContractAttribute(IsReference=true)]
    [System.SerializableAttribute()]
    public class IncidentUsersDetails : ComplexObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new IncidentUsersDetails object.
        /// </summary>
        /// <param name="incidentStatus">Initial value of the IncidentStatus property.</param>
        /// <param name="incidentStarted">Initial value of the IncidentStarted property.</param>
        /// <param name="markedSafe">Initial value of the MarkedSafe property.</param>
        /// <param name="verifiedBy">Initial value of the VerifiedBy property.</param>
        public static IncidentUsersDetails CreateIncidentUsersDetails(global::System.String incidentStatus, global::System.DateTime incidentStarted, global::System.String markedSafe, global::System.String verifiedBy)
        {
            // The arguments go through the public setters, not the backing fields, so each one is
            // validated and reported. Passing null for incidentStatus, markedSafe or verifiedBy
            // throws from SetValidValue, because those properties are declared non-nullable. Every
            // property not listed here, such as IncidentEnded, the visitor and host strings and
            // the verification details other than VerifiedBy, stays null on the returned object.
            IncidentUsersDetails incidentUsersDetails = new IncidentUsersDetails();
            incidentUsersDetails.IncidentStatus = incidentStatus;
            incidentUsersDetails.IncidentStarted = incidentStarted;
            incidentUsersDetails.MarkedSafe = markedSafe;
            incidentUsersDetails.VerifiedBy = verifiedBy;
            return incidentUsersDetails;
        }
        #endregion
        #region Simple Properties
        
        /// <summary>
        /// EntityKeyProperty is false on every property in this file because a complex type has no
        /// key of its own. On string and byte[] members, IsNullable matches the flag the setter
        /// passes to SetValidValue, so a change to either must be mirrored in the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String IncidentStatus
        {
            get
            {
                return _IncidentStatus;
            }
            set
            {
                // ReportPropertyChanging must run before the field is overwritten and
                // ReportPropertyChanged after it, so whatever tracks the owning object is told
                // about the change before and after it happens. Both calls must pass this
                // property's model name exactly as declared.
                ReportPropertyChanging("IncidentStatus");
                // With the nullable flag set to false, SetValidValue throws on null instead of
                // storing it. Once this property has been assigned through the setter, it cannot
                // go back to null. The field is still null on an instance built with new and never
                // assigned.
                _IncidentStatus = StructuralObject.SetValidValue(value, false, "IncidentStatus");
                ReportPropertyChanged("IncidentStatus");
            }
        }
        /// <summary>
        /// Backing field; only the setter above writes it, so every change passes through the
        /// notification pair and the null check.
        /// </summary>
        private global::System.String _IncidentStatus;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime IncidentStarted
        {
            get
            {
                return _IncidentStarted;
            }
            set
            {
                ReportPropertyChanging("IncidentStarted");
                // The DateTime overload of SetValidValue takes no nullable flag because a DateTime
                // cannot be null. An instance built with new and never assigned holds
                // default(DateTime), which is DateTime.MinValue, not null.
                _IncidentStarted = StructuralObject.SetValidValue(value, "IncidentStarted");
                ReportPropertyChanged("IncidentStarted");
            }
        }
        /// <summary>
        /// Unlike the string fields, this field can never be null, so IsNullable=false on the
        /// attribute adds no runtime check here.
        /// </summary>
        private global::System.DateTime _IncidentStarted;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> IncidentEnded
        {
            get
            {
                return _IncidentEnded;
            }
            set
            {
                ReportPropertyChanging("IncidentEnded");
                // This is the Nullable<DateTime> overload, so null is stored as given. The factory
                // never sets this property, so it is null on every instance from
                // CreateIncidentUsersDetails.
                _IncidentEnded = StructuralObject.SetValidValue(value, "IncidentEnded");
                ReportPropertyChanged("IncidentEnded");
            }
        }
        /// <summary>
        /// Nullable&lt;DateTime&gt; is written here without global::. It still resolves through the
        /// using System directive because IncidentUsersDetails has no member named System.
        /// </summary>
        private Nullable<global::System.DateTime> _IncidentEnded;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String IncidentDescription
        {
            get
            {
                return _IncidentDescription;
            }
            set
            {
                ReportPropertyChanging("IncidentDescription");
                // Passing true lets SetValidValue store null, so this property may be absent.
                // Every optional string in this type uses the same flag together with
                // IsNullable=true on its attribute.
                _IncidentDescription = StructuralObject.SetValidValue(value, true, "IncidentDescription");
                ReportPropertyChanged("IncidentDescription");
            }
        }
        private global::System.String _IncidentDescription;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String IncidentLocation
        {
            get
            {
                return _IncidentLocation;
            }
            set
            {
                ReportPropertyChanging("IncidentLocation");
                // Same optional-string pattern as IncidentDescription: null and any text are
                // accepted, and no length or format is checked here.
                _IncidentLocation = StructuralObject.SetValidValue(value, true, "IncidentLocation");
                ReportPropertyChanged("IncidentLocation");
            }
        }
        private global::System.String _IncidentLocation;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VisitorName
        {
            get
            {
                return _VisitorName;
            }
            set
            {
                ReportPropertyChanging("VisitorName");
                // Visitor strings are optional. A null VisitorName is valid even on an instance
                // created through the factory.
                _VisitorName = StructuralObject.SetValidValue(value, true, "VisitorName");
                ReportPropertyChanged("VisitorName");
            }
        }
        private global::System.String _VisitorName;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VisitorCompany
        {
            get
            {
                return _VisitorCompany;
            }
            set
            {
                ReportPropertyChanging("VisitorCompany");
                _VisitorCompany = StructuralObject.SetValidValue(value, true, "VisitorCompany");
                ReportPropertyChanged("VisitorCompany");
            }
        }
        private global::System.String _VisitorCompany;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String MarkedSafe
        {
            get
            {
                return _MarkedSafe;
            }
            set
            {
                ReportPropertyChanging("MarkedSafe");
                // MarkedSafe is a string, not a Boolean, and is non-nullable. The setter rejects
                // only null and applies no check on what the text contains.
                _MarkedSafe = StructuralObject.SetValidValue(value, false, "MarkedSafe");
                ReportPropertyChanged("MarkedSafe");
            }
        }
        private global::System.String _MarkedSafe;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VisitLocation
        {
            get
            {
                return _VisitLocation;
            }
            set
            {
                ReportPropertyChanging("VisitLocation");
                // VisitLocation is a separate optional string from IncidentLocation; the setter
                // never copies or compares values between the two.
                _VisitLocation = StructuralObject.SetValidValue(value, true, "VisitLocation");
                ReportPropertyChanged("VisitLocation");
            }
        }
        private global::System.String _VisitLocation;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String HostName
        {
            get
            {
                return _HostName;
            }
            set
            {
                ReportPropertyChanging("HostName");
                // HostName and HostCompany follow the optional-string pattern, so a host may be
                // left unset while the visitor fields are filled, or the other way round.
                _HostName = StructuralObject.SetValidValue(value, true, "HostName");
                ReportPropertyChanged("HostName");
            }
        }
        private global::System.String _HostName;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String HostCompany
        {
            get
            {
                return _HostCompany;
            }
            set
            {
                ReportPropertyChanging("HostCompany");
                _HostCompany = StructuralObject.SetValidValue(value, true, "HostCompany");
                ReportPropertyChanged("HostCompany");
            }
        }
        private global::System.String _HostCompany;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> VisitorCheckInTime
        {
            get
            {
                return _VisitorCheckInTime;
            }
            set
            {
                ReportPropertyChanging("VisitorCheckInTime");
                // Nullable DateTime like IncidentEnded. Readers should test HasValue before
                // reading Value, since the factory leaves this null.
                _VisitorCheckInTime = StructuralObject.SetValidValue(value, "VisitorCheckInTime");
                ReportPropertyChanged("VisitorCheckInTime");
            }
        }
        private Nullable<global::System.DateTime> _VisitorCheckInTime;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String VerifiedBy
        {
            get
            {
                return _VerifiedBy;
            }
            set
            {
                ReportPropertyChanging("VerifiedBy");
                // VerifiedBy is the only non-nullable member among the verification properties,
                // which is why the factory takes it. VerifiedTime, VerifiedImage, the coordinates
                // and VerificationNotes stay null until set.
                _VerifiedBy = StructuralObject.SetValidValue(value, false, "VerifiedBy");
                ReportPropertyChanged("VerifiedBy");
            }
        }
        private global::System.String _VerifiedBy;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> VerifiedTime
        {
            get
            {
                return _VerifiedTime;
            }
            set
            {
                ReportPropertyChanging("VerifiedTime");
                // An instance can hold a VerifiedBy with no VerifiedTime; nothing in this type
                // requires the two to be set together.
                _VerifiedTime = StructuralObject.SetValidValue(value, "VerifiedTime");
                ReportPropertyChanged("VerifiedTime");
            }
        }
        private Nullable<global::System.DateTime> _VerifiedTime;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] VerifiedImage
        {
            get
            {
                // This is the only getter in the file that passes its field through a
                // StructuralObject helper instead of returning it directly. The binary value uses
                // the byte[] overload of GetValidValue, which pairs with the byte[] SetValidValue
                // in the setter.
                return StructuralObject.GetValidValue(_VerifiedImage);
            }
            set
            {
                ReportPropertyChanging("VerifiedImage");
                // The byte[] overload with true accepts a null image. A non-null array of any
                // length is stored through the helper rather than assigned straight to the field.
                _VerifiedImage = StructuralObject.SetValidValue(value, true, "VerifiedImage");
                ReportPropertyChanged("VerifiedImage");
            }
        }
        private global::System.Byte[] _VerifiedImage;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VerifiedLocationLat
        {
            get
            {
                return _VerifiedLocationLat;
            }
            set
            {
                ReportPropertyChanging("VerifiedLocationLat");
                // Latitude and longitude are stored as strings, so the setter checks only for
                // null, which is allowed. No numeric range is enforced here, and any conversion to
                // numbers happens outside this type.
                _VerifiedLocationLat = StructuralObject.SetValidValue(value, true, "VerifiedLocationLat");
                ReportPropertyChanged("VerifiedLocationLat");
            }
        }
        private global::System.String _VerifiedLocationLat;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VerifiedLocationLong
        {
            get
            {
                return _VerifiedLocationLong;
            }
            set
            {
                ReportPropertyChanging("VerifiedLocationLong");
                // Kept independent of VerifiedLocationLat. The type does not require both
                // coordinates to be present or both to be absent.
                _VerifiedLocationLong = StructuralObject.SetValidValue(value, true, "VerifiedLocationLong");
                ReportPropertyChanged("VerifiedLocationLong");
            }
        }
        private global::System.String _VerifiedLocationLong;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VerificationNotes
        {
            get
            {
                return _VerificationNotes;
            }
            set
            {
                ReportPropertyChanging("VerificationNotes");
                // The last optional string in IncidentUsersDetails; like the others, it has no
                // length check at this level.
                _VerificationNotes = StructuralObject.SetValidValue(value, true, "VerificationNotes");
                ReportPropertyChanged("VerificationNotes");
            }
        }
        private global::System.String _VerificationNotes;
        
        #endregion
    
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="OnlineUserAdmin_MatchUserName_Result")]
    [DataContractAttribute(IsReference=true)]
    [System.SerializableAttribute()]
    public class OnlineUserAdmin_MatchUserName_Result : ComplexObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new OnlineUserAdmin_MatchUserName_Result object.
        /// </summary>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="isBanned">Initial value of the IsBanned property.</param>
        public static OnlineUserAdmin_MatchUserName_Result CreateOnlineUserAdmin_MatchUserName_Result(global::System.String name, global::System.Int32 isBanned)
        {
            // Only Name and IsBanned are required. UserId is a nullable Guid that the factory
            // leaves null, so a result created here has no user id until one is assigned. A null
            // name throws from the Name setter.
            OnlineUserAdmin_MatchUserName_Result onlineUserAdmin_MatchUserName_Result = new OnlineUserAdmin_MatchUserName_Result();
            onlineUserAdmin_MatchUserName_Result.Name = name;
            onlineUserAdmin_MatchUserName_Result.IsBanned = isBanned;
            return onlineUserAdmin_MatchUserName_Result;
        }
        #endregion
        #region Simple Properties
        
        /// <summary>
        /// UserId is Nullable&lt;Guid&gt;, so its SetValidValue overload stores null without
        /// complaint. This fits the pattern in which factories take only non-nullable members.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                ReportPropertyChanging("UserId");
                // There is no nullable flag here because the Nullable<Guid> overload decides from
                // the type that null is allowed.
                _UserId = StructuralObject.SetValidValue(value, "UserId");
                ReportPropertyChanged("UserId");
            }
        }
        private Nullable<global::System.Guid> _UserId;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                // Name is non-nullable: false makes SetValidValue throw on null, so each stored
                // result carries a name.
                _Name = StructuralObject.SetValidValue(value, false, "Name");
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 IsBanned
        {
            get
            {
                return _IsBanned;
            }
            set
            {
                ReportPropertyChanging("IsBanned");
                // IsBanned is an Int32, not a Boolean. The setter stores any integer without a
                // range check, so callers must not assume only two values occur.
                _IsBanned = StructuralObject.SetValidValue(value, "IsBanned");
                ReportPropertyChanged("IsBanned");
            }
        }
        private global::System.Int32 _IsBanned;
        
        #endregion
    
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="OnlineUserAdmin_MatchUserNameByLocationId_Result")]
    [DataContractAttribute(IsReference=true)]
    [System.SerializableAttribute()]
    public class OnlineUserAdmin_MatchUserNameByLocationId_Result : ComplexObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new OnlineUserAdmin_MatchUserNameByLocationId_Result object.
        /// </summary>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="isBanned">Initial value of the IsBanned property.</param>
        public static OnlineUserAdmin_MatchUserNameByLocationId_Result CreateOnlineUserAdmin_MatchUserNameByLocationId_Result(global::System.String name, global::System.Int32 isBanned)
        {
            // Built the same way as OnlineUserAdmin_MatchUserName_Result, with identical members.
            // The two are separate classes with different model names, so an instance of one
            // cannot be passed where the other is expected.
            OnlineUserAdmin_MatchUserNameByLocationId_Result onlineUserAdmin_MatchUserNameByLocationId_Result = new OnlineUserAdmin_MatchUserNameByLocationId_Result();
            onlineUserAdmin_MatchUserNameByLocationId_Result.Name = name;
            onlineUserAdmin_MatchUserNameByLocationId_Result.IsBanned = isBanned;
            return onlineUserAdmin_MatchUserNameByLocationId_Result;
        }
        #endregion
        #region Simple Properties
        
        /// <summary>
        /// Same nullable Guid as in the previous type; it stays null on instances from the factory.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                ReportPropertyChanging("UserId");
                _UserId = StructuralObject.SetValidValue(value, "UserId");
                ReportPropertyChanged("UserId");
            }
        }
        private Nullable<global::System.Guid> _UserId;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                // Null check identical to the other result type; a null name throws before the
                // field is changed.
                _Name = StructuralObject.SetValidValue(value, false, "Name");
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 IsBanned
        {
            get
            {
                return _IsBanned;
            }
            set
            {
                ReportPropertyChanging("IsBanned");
                // Stored as any Int32, with no range check, exactly as in
                // OnlineUserAdmin_MatchUserName_Result.
                _IsBanned = StructuralObject.SetValidValue(value, "IsBanned");
                ReportPropertyChanged("IsBanned");
            }
        }
        private global::System.Int32 _IsBanned;
        
        #endregion
    
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="PermitRuleDetails")]
    [DataContractAttribute(IsReference=true)]
    [System.SerializableAttribute()]
    public class PermitRuleDetails : ComplexObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new PermitRuleDetails object.
        /// </summary>
        /// <param name="ruleId">Initial value of the RuleId property.</param>
        /// <param name="description">Initial value of the Description property.</param>
        public static PermitRuleDetails CreatePermitRuleDetails(global::System.Int32 ruleId, global::System.String description)
        {
            // Both PermitRuleDetails properties are non-nullable, so both are factory parameters.
            // A null description throws, while ruleId accepts any Int32, including 0 and negative
            // values.
            PermitRuleDetails permitRuleDetails = new PermitRuleDetails();
            permitRuleDetails.RuleId = ruleId;
            permitRuleDetails.Description = description;
            return permitRuleDetails;
        }
        #endregion
        #region Simple Properties
        
        /// <summary>
        /// RuleId is not a key: EntityKeyProperty is false, and nothing in this type stops two
        /// instances from carrying the same value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 RuleId
        {
            get
            {
                return _RuleId;
            }
            set
            {
                ReportPropertyChanging("RuleId");
                _RuleId = StructuralObject.SetValidValue(value, "RuleId");
                ReportPropertyChanged("RuleId");
            }
        }
        private global::System.Int32 _RuleId;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                // Non-nullable string: false makes SetValidValue throw on null, so Description is
                // always set on an instance built by the factory.
                _Description = StructuralObject.SetValidValue(value, false, "Description");
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
        
        #endregion
    
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="RuleDetails")]
    [DataContractAttribute(IsReference=true)]
    [System.SerializableAttribute()]
    public class RuleDetails : ComplexObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new RuleDetails object.
        /// </summary>
        /// <param name="ruleId">Initial value of the RuleId property.</param>
        /// <param name="description">Initial value of the Description property.</param>
        /// <param name="system">Initial value of the System property.</param>
        /// <param name="inUse">Initial value of the InUse property.</param>
        public static RuleDetails CreateRuleDetails(global::System.Int32 ruleId, global::System.String description, global::System.Boolean system, global::System.Int32 inUse)
        {
            // The factory takes the four non-nullable members. The eighteen Nullable<int> members,
            // from Name through Pass, are left null.
            RuleDetails ruleDetails = new RuleDetails();
            ruleDetails.RuleId = ruleId;
            ruleDetails.Description = description;
            // The parameter system is assigned to the property System. Inside this class the bare
            // identifier System refers to that Boolean property, which is why types are spelled
            // global::System.X.
            ruleDetails.System = system;
            ruleDetails.InUse = inUse;
            return ruleDetails;
        }
        #endregion
        #region Simple Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 RuleId
        {
            get
            {
                return _RuleId;
            }
            set
            {
                ReportPropertyChanging("RuleId");
                _RuleId = StructuralObject.SetValidValue(value, "RuleId");
                ReportPropertyChanged("RuleId");
            }
        }
        private global::System.Int32 _RuleId;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, false, "Description");
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
        
        /// <summary>
        /// A member named System hides the System namespace for code inside RuleDetails. Any new
        /// member added here must qualify framework types with global:: or use a name imported by
        /// the using directives, as the Nullable&lt;...&gt; declarations below do.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean System
        {
            get
            {
                return _System;
            }
            set
            {
                ReportPropertyChanging("System");
                // The Boolean overload of SetValidValue takes no nullable flag; an unassigned
                // instance holds false.
                _System = StructuralObject.SetValidValue(value, "System");
                ReportPropertyChanged("System");
            }
        }
        private global::System.Boolean _System;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 InUse
        {
            get
            {
                return _InUse;
            }
            set
            {
                ReportPropertyChanging("InUse");
                // InUse is an Int32, not a Boolean like System. The setter stores any value
                // without a range check.
                _InUse = StructuralObject.SetValidValue(value, "InUse");
                ReportPropertyChanged("InUse");
            }
        }
        private global::System.Int32 _InUse;
        
        /// <summary>
        /// From here to the end of RuleDetails, every member is a Nullable&lt;int&gt;. Each setter
        /// accepts null or any integer, and nothing in this type interprets the values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                // The Nullable<int> overload of SetValidValue takes no nullable flag, so a null
                // passes through and is stored as null.
                _Name = StructuralObject.SetValidValue(value, "Name");
                ReportPropertyChanged("Name");
            }
        }
        private Nullable<global::System.Int32> _Name;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Title
        {
            get
            {
                return _Title;
            }
            set
            {
                ReportPropertyChanging("Title");
                _Title = StructuralObject.SetValidValue(value, "Title");
                ReportPropertyChanged("Title");
            }
        }
        private Nullable<global::System.Int32> _Title;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Gender
        {
            get
            {
                return _Gender;
            }
            set
            {
                ReportPropertyChanging("Gender");
                // Same Nullable<int> pattern: a null Gender is a legal stored value, not an error.
                _Gender = StructuralObject.SetValidValue(value, "Gender");
                ReportPropertyChanged("Gender");
            }
        }
        private Nullable<global::System.Int32> _Gender;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Company
        {
            get
            {
                return _Company;
            }
            set
            {
                ReportPropertyChanging("Company");
                _Company = StructuralObject.SetValidValue(value, "Company");
                ReportPropertyChanged("Company");
            }
        }
        private Nullable<global::System.Int32> _Company;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Image
        {
            get
            {
                return _Image;
            }
            set
            {
                ReportPropertyChanging("Image");
                _Image = StructuralObject.SetValidValue(value, "Image");
                ReportPropertyChanged("Image");
            }
        }
        private Nullable<global::System.Int32> _Image;
        
        /// <summary>
        /// Signature is a Nullable&lt;int&gt; like its neighbours. Reading .Value without checking
        /// HasValue throws when it is null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Signature
        {
            get
            {
                return _Signature;
            }
            set
            {
                ReportPropertyChanging("Signature");
                _Signature = StructuralObject.SetValidValue(value, "Signature");
                ReportPropertyChanged("Signature");
            }
        }
        private Nullable<global::System.Int32> _Signature;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Email
        {
            get
            {
                return _Email;
            }
            set
            {
                ReportPropertyChanging("Email");
                // The model name "Email" passed to both notifications must stay in step with the
                // property name if either is renamed.
                _Email = StructuralObject.SetValidValue(value, "Email");
                ReportPropertyChanged("Email");
            }
        }
        private Nullable<global::System.Int32> _Email;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Phone
        {
            get
            {
                return _Phone;
            }
            set
            {
                ReportPropertyChanging("Phone");
                _Phone = StructuralObject.SetValidValue(value, "Phone");
                ReportPropertyChanged("Phone");
            }
        }
        private Nullable<global::System.Int32> _Phone;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Nationality
        {
            get
            {
                return _Nationality;
            }
            set
            {
                ReportPropertyChanging("Nationality");
                // Same pattern as the other Nullable<int> members; it is not set by
                // CreateRuleDetails.
                _Nationality = StructuralObject.SetValidValue(value, "Nationality");
                ReportPropertyChanged("Nationality");
            }
        }
        private Nullable<global::System.Int32> _Nationality;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Notes
        {
            get
            {
                return _Notes;
            }
            set
            {
                ReportPropertyChanging("Notes");
                _Notes = StructuralObject.SetValidValue(value, "Notes");
                ReportPropertyChanged("Notes");
            }
        }
        private Nullable<global::System.Int32> _Notes;
        
        /// <summary>
        /// The Sensitive members and the Personal members below each come as Custom, Permit and
        /// Document, all with the same type and nullability. A new one needs a backing field, a
        /// property and matching name strings in this same pattern.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CustomSensitive
        {
            get
            {
                return _CustomSensitive;
            }
            set
            {
                ReportPropertyChanging("CustomSensitive");
                _CustomSensitive = StructuralObject.SetValidValue(value, "CustomSensitive");
                ReportPropertyChanged("CustomSensitive");
            }
        }
        private Nullable<global::System.Int32> _CustomSensitive;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PermitSensitive
        {
            get
            {
                return _PermitSensitive;
            }
            set
            {
                ReportPropertyChanging("PermitSensitive");
                _PermitSensitive = StructuralObject.SetValidValue(value, "PermitSensitive");
                ReportPropertyChanged("PermitSensitive");
            }
        }
        private Nullable<global::System.Int32> _PermitSensitive;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> DocumentSensitive
        {
            get
            {
                return _DocumentSensitive;
            }
            set
            {
                ReportPropertyChanging("DocumentSensitive");
                _DocumentSensitive = StructuralObject.SetValidValue(value, "DocumentSensitive");
                ReportPropertyChanged("DocumentSensitive");
            }
        }
        private Nullable<global::System.Int32> _DocumentSensitive;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Archive
        {
            get
            {
                return _Archive;
            }
            set
            {
                ReportPropertyChanging("Archive");
                // Archive is a Nullable<int> like the rest. A never-assigned instance holds null,
                // not 0.
                _Archive = StructuralObject.SetValidValue(value, "Archive");
                ReportPropertyChanged("Archive");
            }
        }
        private Nullable<global::System.Int32> _Archive;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CustomPersonal
        {
            get
            {
                return _CustomPersonal;
            }
            set
            {
                ReportPropertyChanging("CustomPersonal");
                _CustomPersonal = StructuralObject.SetValidValue(value, "CustomPersonal");
                ReportPropertyChanged("CustomPersonal");
            }
        }
        private Nullable<global::System.Int32> _CustomPersonal;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PermitPersonal
        {
            get
            {
                return _PermitPersonal;
            }
            set
            {
                ReportPropertyChanging("PermitPersonal");
                // Same Nullable<int> pattern as the Sensitive members; null and any integer are
                // stored unchanged.
                _PermitPersonal = StructuralObject.SetValidValue(value, "PermitPersonal");
                ReportPropertyChanged("PermitPersonal");
            }
        }
        private Nullable<global::System.Int32> _PermitPersonal;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> DocumentPersonal
        {
            get
            {
                return _DocumentPersonal;
            }
            set
            {
                ReportPropertyChanging("DocumentPersonal");
                _DocumentPersonal = StructuralObject.SetValidValue(value, "DocumentPersonal");
                ReportPropertyChanged("DocumentPersonal");
            }
        }
        private Nullable<global::System.Int32> _DocumentPersonal;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Pass
        {
            get
            {
                return _Pass;
            }
            set
            {
                // Pass is the last member. As with the others in this group, null is a legal
                // stored value, so readers must check HasValue before using Value.
                ReportPropertyChanging("Pass");
                _Pass = StructuralObject.SetValidValue(value, "Pass");
                ReportPropertyChanged("Pass");
            }
        }
        private Nullable<global::System.Int32> _Pass;
        
        #endregion
    
    }
}
