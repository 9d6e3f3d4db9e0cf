/*
 * Defines two Entity Framework complex types in the FoxModel conceptual model, each holding one
 * row of incident data as typed properties. The first carries one visitor's identity, host contact
 * details and report data; the second carries incident status and timing, the visit, and
 * verification details. Every property setter follows the same sequence: announce the change to
 * the ComplexObject base, pass the value through StructuralObject.SetValidValue, store it in a
 * private backing field, then announce completion. The static factory methods assign exactly the
 * properties marked non-nullable. Attributes bind each class and property to the model and to
 * data-contract and binary serialization.
 */
namespace Fox.ORM
{
    using System;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    
    #region Complex Types
    
    /// <summary>
    /// The EDM name and namespace in this attribute must match the complex type in the FoxModel
    /// conceptual model, or the mapping cannot find this class; renaming the C# class alone is
    /// fine, but changing Name here breaks that link.
    /// </summary>
    [EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="usp_GetIncidentUserDetails_Result")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public class usp_GetIncidentUserDetails_Result : ComplexObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new usp_GetIncidentUserDetails_Result object.
        /// </summary>
        /// <param name="incidentVisitUserId">Initial value of the IncidentVisitUserId property.</param>
        /// <param name="markedAsSafe">Initial value of the MarkedAsSafe property.</param>
        /// <param name="visitorName">Initial value of the VisitorName property.</param>
        /// <param name="visitorEmailAddress">Initial value of the VisitorEmailAddress property.</param>
        /// <param name="visitorPhoneNumber">Initial value of the VisitorPhoneNumber property.</param>
        /// <param name="hostName">Initial value of the HostName property.</param>
        /// <param name="hostEmailAddress">Initial value of the HostEmailAddress property.</param>
        /// <param name="hostPhoneNumber">Initial value of the HostPhoneNumber property.</param>
        public static usp_GetIncidentUserDetails_Result Createusp_GetIncidentUserDetails_Result(global::System.Guid incidentVisitUserId, global::System.Int32 markedAsSafe, global::System.String visitorName, global::System.String visitorEmailAddress, global::System.String visitorPhoneNumber, global::System.String hostName, global::System.String hostEmailAddress, global::System.String hostPhoneNumber)
        {
            // The object starts with every backing field at its default, so until the assignments
            // below run, the non-nullable string fields hold null without any check having fired.
            usp_GetIncidentUserDetails_Result usp_GetIncidentUserDetails_Result = new usp_GetIncidentUserDetails_Result();
            // Each assignment goes through the public setter rather than the field, so the null
            // check and change reporting apply to factory-built objects exactly as to later edits.
            usp_GetIncidentUserDetails_Result.IncidentVisitUserId = incidentVisitUserId;
            // A value type cannot be null, so MarkedAsSafe has no null check; for example, passing
            // 0 simply stores 0.
            usp_GetIncidentUserDetails_Result.MarkedAsSafe = markedAsSafe;
            // Five of the arguments are non-nullable strings; passing null for any of them, such
            // as visitorName, makes that setter throw and the factory returns nothing.
            usp_GetIncidentUserDetails_Result.VisitorName = visitorName;
            usp_GetIncidentUserDetails_Result.VisitorEmailAddress = visitorEmailAddress;
            usp_GetIncidentUserDetails_Result.VisitorPhoneNumber = visitorPhoneNumber;
            usp_GetIncidentUserDetails_Result.HostName = hostName;
            usp_GetIncidentUserDetails_Result.HostEmailAddress = hostEmailAddress;
            usp_GetIncidentUserDetails_Result.HostPhoneNumber = hostPhoneNumber;
            // The caller receives an object whose nullable properties, such as ReporterId,
            // ReportTime, Notes and VisitorCheckInTime, are still null and can be assigned
            // afterwards.
            return usp_GetIncidentUserDetails_Result;
        }
        #endregion
        #region Scalar Properties
    
        /// <summary>
        /// Backing fields are only written inside their setters, which keeps validation and change
        /// notification on every write made through this class.
        /// </summary>
        private global::System.Guid _IncidentVisitUserId;
        /// <summary>
        /// IsNullable=false here agrees with the value type: a Guid cannot hold null, so no null
        /// check is needed in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid IncidentVisitUserId
        {
            get
            {
                return _IncidentVisitUserId;
            }
            set
            {
                // The changing notice must come before the field is written, so the change
                // tracking in the ComplexObject base sees the old value first.
                ReportPropertyChanging("IncidentVisitUserId");
                // For a value type this overload takes no nullability flag and stores the value it
                // returns.
                _IncidentVisitUserId = StructuralObject.SetValidValue(value, "IncidentVisitUserId");
                // The changed notice comes last; if an earlier step throws, it is never raised and
                // the field keeps its previous value.
                ReportPropertyChanged("IncidentVisitUserId");
            }
        }
    
        /// <summary>
        /// MarkedAsSafe is an Int32 here, while the second class's similar MarkedSafe property is a
        /// non-nullable string, so values cannot be copied between the two types without
        /// conversion.
        /// </summary>
        private global::System.Int32 _MarkedAsSafe;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 MarkedAsSafe
        {
            get
            {
                return _MarkedAsSafe;
            }
            set
            {
                ReportPropertyChanging("MarkedAsSafe");
                _MarkedAsSafe = StructuralObject.SetValidValue(value, "MarkedAsSafe");
                ReportPropertyChanged("MarkedAsSafe");
            }
        }
    
        /// <summary>
        /// Nullable&lt;Guid&gt; lets the row carry no reporter; the setter accepts null and stores
        /// it with no check.
        /// </summary>
        private Nullable<global::System.Guid> _ReporterId;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> ReporterId
        {
            get
            {
                return _ReporterId;
            }
            set
            {
                ReportPropertyChanging("ReporterId");
                _ReporterId = StructuralObject.SetValidValue(value, "ReporterId");
                ReportPropertyChanged("ReporterId");
            }
        }
    
        /// <summary>
        /// Like ReporterId, ReportTime may be null, and the factory never sets it.
        /// </summary>
        private Nullable<global::System.DateTime> _ReportTime;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> ReportTime
        {
            get
            {
                return _ReportTime;
            }
            set
            {
                ReportPropertyChanging("ReportTime");
                _ReportTime = StructuralObject.SetValidValue(value, "ReportTime");
                ReportPropertyChanged("ReportTime");
            }
        }
    
        /// <summary>
        /// Binary columns use byte[], which is nullable by reference, matching IsNullable=true.
        /// </summary>
        private byte[] _ReportImage;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public byte[] ReportImage
        {
            get
            {
                // Unlike the other getters, this one returns the field through
                // StructuralObject.GetValidValue rather than directly; any new binary property in
                // this file should follow the same pattern.
                return StructuralObject.GetValidValue(_ReportImage);
            }
            set
            {
                ReportPropertyChanging("ReportImage");
                // The true argument allows null, so clearing the image by assigning null is
                // accepted.
                _ReportImage = StructuralObject.SetValidValue(value, true, "ReportImage");
                ReportPropertyChanged("ReportImage");
            }
        }
    
        /// <summary>
        /// Notes accepts null through the true flag passed to SetValidValue, in agreement with
        /// IsNullable=true above.
        /// </summary>
        private string _Notes;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Notes
        {
            get
            {
                return _Notes;
            }
            set
            {
                ReportPropertyChanging("Notes");
                _Notes = StructuralObject.SetValidValue(value, true, "Notes");
                ReportPropertyChanged("Notes");
            }
        }
    
        /// <summary>
        /// Latitude and longitude are held as strings; nothing in this class parses them or checks
        /// their range, so any text is accepted, including null.
        /// </summary>
        private string _ReportLocationLat;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ReportLocationLat
        {
            get
            {
                return _ReportLocationLat;
            }
            set
            {
                ReportPropertyChanging("ReportLocationLat");
                _ReportLocationLat = StructuralObject.SetValidValue(value, true, "ReportLocationLat");
                ReportPropertyChanged("ReportLocationLat");
            }
        }
    
        /// <summary>
        /// Stored the same way as ReportLocationLat; the two values are independent, so one can be
        /// set while the other stays null.
        /// </summary>
        private string _ReportLocationLong;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ReportLocationLong
        {
            get
            {
                return _ReportLocationLong;
            }
            set
            {
                ReportPropertyChanging("ReportLocationLong");
                _ReportLocationLong = StructuralObject.SetValidValue(value, true, "ReportLocationLong");
                ReportPropertyChanged("ReportLocationLong");
            }
        }

        /// <summary>
        /// The flag passed to SetValidValue must match IsNullable in this attribute; here both
        /// allow null.
        /// </summary>
        private string _VisitLocation;
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string VisitLocation
        {
            get
            {
                return _VisitLocation;
            }
            set
            {
                ReportPropertyChanging("VisitLocation");
                _VisitLocation = StructuralObject.SetValidValue(value, true, "VisitLocation");
                ReportPropertyChanged("VisitLocation");
            }
        }

        /// <summary>
        /// VisitorName is required in this class but nullable in the second one, so code that fills
        /// both must handle null differently for each.
        /// </summary>
        private string _VisitorName;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string VisitorName
        {
            get
            {
                return _VisitorName;
            }
            set
            {
                ReportPropertyChanging("VisitorName");
                // The false argument rejects null: assigning null throws, and since the changed
                // notice never runs, the old value remains.
                _VisitorName = StructuralObject.SetValidValue(value, false, "VisitorName");
                ReportPropertyChanged("VisitorName");
            }
        }
    
        /// <summary>
        /// Optional, unlike VisitorName; the factory does not set it.
        /// </summary>
        private string _VisitorCompany;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string VisitorCompany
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
    
        /// <summary>
        /// A nullable check-in time allows rows whose visitor has not checked in; the setter
        /// accepts null.
        /// </summary>
        private Nullable<global::System.DateTime> _VisitorCheckInTime;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> VisitorCheckInTime
        {
            get
            {
                return _VisitorCheckInTime;
            }
            set
            {
                ReportPropertyChanging("VisitorCheckInTime");
                _VisitorCheckInTime = StructuralObject.SetValidValue(value, "VisitorCheckInTime");
                ReportPropertyChanged("VisitorCheckInTime");
            }
        }
    
        /// <summary>
        /// Required: the factory sets it and the setter rejects null, though an empty string passes
        /// because only null is checked.
        /// </summary>
        private string _VisitorEmailAddress;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string VisitorEmailAddress
        {
            get
            {
                return _VisitorEmailAddress;
            }
            set
            {
                ReportPropertyChanging("VisitorEmailAddress");
                // Same null rule as VisitorName; the exception stops the write before
                // ReportPropertyChanged.
                _VisitorEmailAddress = StructuralObject.SetValidValue(value, false, "VisitorEmailAddress");
                ReportPropertyChanged("VisitorEmailAddress");
            }
        }
    
        /// <summary>
        /// Required like the email address; the value is held as text, not checked for a
        /// phone-number format.
        /// </summary>
        private string _VisitorPhoneNumber;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string VisitorPhoneNumber
        {
            get
            {
                return _VisitorPhoneNumber;
            }
            set
            {
                ReportPropertyChanging("VisitorPhoneNumber");
                _VisitorPhoneNumber = StructuralObject.SetValidValue(value, false, "VisitorPhoneNumber");
                ReportPropertyChanged("VisitorPhoneNumber");
            }
        }
    
        /// <summary>
        /// In this class HostName is required, while in the second class the same name is nullable.
        /// </summary>
        private string _HostName;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string HostName
        {
            get
            {
                return _HostName;
            }
            set
            {
                ReportPropertyChanging("HostName");
                _HostName = StructuralObject.SetValidValue(value, false, "HostName");
                ReportPropertyChanged("HostName");
            }
        }
    
        /// <summary>
        /// HostCompany is optional and is not a factory parameter.
        /// </summary>
        private string _HostCompany;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string HostCompany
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
    
        /// <summary>
        /// Required host contact; assigning null throws at the setter.
        /// </summary>
        private string _HostEmailAddress;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string HostEmailAddress
        {
            get
            {
                return _HostEmailAddress;
            }
            set
            {
                ReportPropertyChanging("HostEmailAddress");
                _HostEmailAddress = StructuralObject.SetValidValue(value, false, "HostEmailAddress");
                ReportPropertyChanged("HostEmailAddress");
            }
        }
    
        /// <summary>
        /// The last of the eight non-nullable properties, each of which the factory assigns.
        /// </summary>
        private string _HostPhoneNumber;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string HostPhoneNumber
        {
            get
            {
                return _HostPhoneNumber;
            }
            set
            {
                ReportPropertyChanging("HostPhoneNumber");
                _HostPhoneNumber = StructuralObject.SetValidValue(value, false, "HostPhoneNumber");
                ReportPropertyChanged("HostPhoneNumber");
            }
        }
        #endregion
    
    }
    
    /// <summary>
    /// A separate complex type with its own EDM name; its property set overlaps the first class's,
    /// but several shared names use different nullability.
    /// </summary>
    [EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="usp_GetIncidentUsersDetails_Result")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public class usp_GetIncidentUsersDetails_Result : ComplexObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new usp_GetIncidentUsersDetails_Result object.
        /// </summary>
        /// <param name="incidentStatus">Initial value of the IncidentStatus property.</param>
        /// <param name="incidentStarted">Initial value of the IncidentStarted property.</param>
        /// <param name="markedSafe">Initial value of the MarkedSafe property.</param>
        /// <param name="verifiedBy">Initial value of the VerifiedBy property.</param>
        public static usp_GetIncidentUsersDetails_Result Createusp_GetIncidentUsersDetails_Result(global::System.String incidentStatus, global::System.DateTime incidentStarted, global::System.String markedSafe, global::System.String verifiedBy)
        {
            // Only the four non-nullable properties are set; the twelve nullable ones stay null
            // until assigned.
            usp_GetIncidentUsersDetails_Result usp_GetIncidentUsersDetails_Result = new usp_GetIncidentUsersDetails_Result();
            usp_GetIncidentUsersDetails_Result.IncidentStatus = incidentStatus;
            usp_GetIncidentUsersDetails_Result.IncidentStarted = incidentStarted;
            // markedSafe is a string here, and a null value makes this setter throw before the
            // object is returned.
            usp_GetIncidentUsersDetails_Result.MarkedSafe = markedSafe;
            usp_GetIncidentUsersDetails_Result.VerifiedBy = verifiedBy;
            return usp_GetIncidentUsersDetails_Result;
        }
        #endregion
        #region Scalar Properties
    
        /// <summary>
        /// IncidentStatus is required; the status is free text, with no fixed set of values
        /// enforced in this class.
        /// </summary>
        private global::System.String _IncidentStatus;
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
                ReportPropertyChanging("IncidentStatus");
                // Passing false makes null an error, so the factory caller must supply a status.
                _IncidentStatus = StructuralObject.SetValidValue(value, false, "IncidentStatus");
                ReportPropertyChanged("IncidentStatus");
            }
        }
    
        /// <summary>
        /// A non-nullable DateTime; an object made with new instead of the factory holds
        /// DateTime.MinValue here until assigned.
        /// </summary>
        private global::System.DateTime _IncidentStarted;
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
                // No null check is possible for a DateTime, so any date, including default values,
                // is stored unchanged.
                _IncidentStarted = StructuralObject.SetValidValue(value, "IncidentStarted");
                ReportPropertyChanged("IncidentStarted");
            }
        }
    
        /// <summary>
        /// IncidentEnded is nullable, so an incident with no end time is represented by null rather
        /// than a placeholder date.
        /// </summary>
        private Nullable<global::System.DateTime> _IncidentEnded;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> IncidentEnded
        {
            get
            {
                return _IncidentEnded;
            }
            set
            {
                ReportPropertyChanging("IncidentEnded");
                _IncidentEnded = StructuralObject.SetValidValue(value, "IncidentEnded");
                ReportPropertyChanged("IncidentEnded");
            }
        }

        /// <summary>
        /// Optional free text; null is accepted.
        /// </summary>
        private string _IncidentDescription;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string IncidentDescription
        {
            get
            {
                return _IncidentDescription;
            }
            set
            {
                ReportPropertyChanging("IncidentDescription");
                _IncidentDescription = StructuralObject.SetValidValue(value, true, "IncidentDescription");
                ReportPropertyChanged("IncidentDescription");
            }
        }
    
        private string _IncidentLocation;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string IncidentLocation
        {
            get
            {
                return _IncidentLocation;
            }
            set
            {
                ReportPropertyChanging("IncidentLocation");
                _IncidentLocation = StructuralObject.SetValidValue(value, true, "IncidentLocation");
                ReportPropertyChanged("IncidentLocation");
            }
        }
    
        /// <summary>
        /// Nullable here, unlike VisitorName in the first class, so this type can hold rows with no
        /// visitor name.
        /// </summary>
        private string _VisitorName;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string VisitorName
        {
            get
            {
                return _VisitorName;
            }
            set
            {
                ReportPropertyChanging("VisitorName");
                _VisitorName = StructuralObject.SetValidValue(value, true, "VisitorName");
                ReportPropertyChanged("VisitorName");
            }
        }

        private string _VisitorCompany;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string VisitorCompany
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

        /// <summary>
        /// The only required string among the visit fields; null raises an exception in the setter.
        /// </summary>
        private string _MarkedSafe;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string MarkedSafe
        {
            get
            {
                return _MarkedSafe;
            }
            set
            {
                ReportPropertyChanging("MarkedSafe");
                _MarkedSafe = StructuralObject.SetValidValue(value, false, "MarkedSafe");
                ReportPropertyChanged("MarkedSafe");
            }
        }

        /// <summary>
        /// Shares its name and nullability with the first class's VisitLocation.
        /// </summary>
        private string _VisitLocation;
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string VisitLocation
        {
            get
            {
                return _VisitLocation;
            }
            set
            {
                ReportPropertyChanging("VisitLocation");
                _VisitLocation = StructuralObject.SetValidValue(value, true, "VisitLocation");
                ReportPropertyChanged("VisitLocation");
            }
        }
    
        /// <summary>
        /// Host fields are all nullable in this class, so none of them is a factory parameter.
        /// </summary>
        private string _HostName;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string HostName
        {
            get
            {
                return _HostName;
            }
            set
            {
                ReportPropertyChanging("HostName");
                _HostName = StructuralObject.SetValidValue(value, true, "HostName");
                ReportPropertyChanged("HostName");
            }
        }

        private string _HostCompany;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string HostCompany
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

        /// <summary>
        /// Nullable, matching the first class's VisitorCheckInTime.
        /// </summary>
        private Nullable<global::System.DateTime> _VisitorCheckInTime;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> VisitorCheckInTime
        {
            get
            {
                return _VisitorCheckInTime;
            }
            set
            {
                ReportPropertyChanging("VisitorCheckInTime");
                _VisitorCheckInTime = StructuralObject.SetValidValue(value, "VisitorCheckInTime");
                ReportPropertyChanged("VisitorCheckInTime");
            }
        }
    
        /// <summary>
        /// Required although the verification time, image, location and notes are all nullable, so
        /// a row can name a verifier with no verification details.
        /// </summary>
        private string _VerifiedBy;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string VerifiedBy
        {
            get
            {
                return _VerifiedBy;
            }
            set
            {
                ReportPropertyChanging("VerifiedBy");
                _VerifiedBy = StructuralObject.SetValidValue(value, false, "VerifiedBy");
                ReportPropertyChanged("VerifiedBy");
            }
        }
    
        /// <summary>
        /// Null when no verification time is present; the setter stores null without complaint.
        /// </summary>
        private Nullable<global::System.DateTime> _VerifiedTime;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> VerifiedTime
        {
            get
            {
                return _VerifiedTime;
            }
            set
            {
                ReportPropertyChanging("VerifiedTime");
                _VerifiedTime = StructuralObject.SetValidValue(value, "VerifiedTime");
                ReportPropertyChanged("VerifiedTime");
            }
        }
    
        /// <summary>
        /// Second binary property, handled like ReportImage on both get and set.
        /// </summary>
        private byte[] _VerifiedImage;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public byte[] VerifiedImage
        {
            get
            {
                // Read through GetValidValue like ReportImage, rather than returning the field
                // directly.
                return StructuralObject.GetValidValue(_VerifiedImage);
            }
            set
            {
                ReportPropertyChanging("VerifiedImage");
                _VerifiedImage = StructuralObject.SetValidValue(value, true, "VerifiedImage");
                ReportPropertyChanged("VerifiedImage");
            }
        }
    
        /// <summary>
        /// Stored as text with no parsing, like the report coordinates in the first class.
        /// </summary>
        private string _VerifiedLocationLat;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string VerifiedLocationLat
        {
            get
            {
                return _VerifiedLocationLat;
            }
            set
            {
                ReportPropertyChanging("VerifiedLocationLat");
                _VerifiedLocationLat = StructuralObject.SetValidValue(value, true, "VerifiedLocationLat");
                ReportPropertyChanged("VerifiedLocationLat");
            }
        }
    
        private string _VerifiedLocationLong;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string VerifiedLocationLong
        {
            get
            {
                return _VerifiedLocationLong;
            }
            set
            {
                ReportPropertyChanging("VerifiedLocationLong");
                _VerifiedLocationLong = StructuralObject.SetValidValue(value, true, "VerifiedLocationLong");
                ReportPropertyChanged("VerifiedLocationLong");
            }
        }
    
        /// <summary>
        /// The last nullable property; like the rest, it is filled only by direct assignment, since
        /// the factory does not set it.
        /// </summary>
        private string _VerificationNotes;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string VerificationNotes
        {
            get
            {
                return _VerificationNotes;
            }
            set
            {
                ReportPropertyChanging("VerificationNotes");
                _VerificationNotes = StructuralObject.SetValidValue(value, true, "VerificationNotes");
                ReportPropertyChanged("VerificationNotes");
            }
        }
        #endregion
    
    }
    
    #endregion
    
}
