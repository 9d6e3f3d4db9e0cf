namespace Fox.ORM {
    #region Workspace
    
    /// <summary>
    /// Complex type  "usp_GetVerifiedUserDetails_Result" for function import  "usp_GetVerifiedUserDetails"
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="usp_GetVerifiedUserDetails_Result1")]
    [global::System.Serializable()]
    public partial class usp_GetVerifiedUserDetails_Result1 : global::System.Data.Objects.DataClasses.ComplexObject {
        #region Factory Method
        
        /// <summary>
        /// Create a new "usp_GetVerifiedUserDetails_Result1" object.
        /// </summary>
        /// <param name="verifiedBy">Initial value of the "VerifiedBy" property.</param>
        public static usp_GetVerifiedUserDetails_Result1 Createusp_GetVerifiedUserDetails_Result1(global::System.String verifiedBy) {
            usp_GetVerifiedUserDetails_Result1 usp_GetVerifiedUserDetails_Result = new usp_GetVerifiedUserDetails_Result1();
            usp_GetVerifiedUserDetails_Result.VerifiedBy = verifiedBy;
            return usp_GetVerifiedUserDetails_Result;
        }

        #endregion

        #region Simple Properties

        private global::System.Nullable<global::System.Guid> _IncidentVisitUserId;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> IncidentVisitUserId {
            get {
                return _IncidentVisitUserId;
            }
            set {
                OnIncidentVisitUserIdChanging(value);
                ReportPropertyChanging("IncidentVisitUserId");
                _IncidentVisitUserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IncidentVisitUserId");
                ReportPropertyChanged("IncidentVisitUserId");
                OnIncidentVisitUserIdChanged();
            }
        }
        partial void OnIncidentVisitUserIdChanging(global::System.Nullable<global::System.Guid> value);
        partial void OnIncidentVisitUserIdChanged();

        private global::System.String _VisitLocation;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String VisitLocation {
            get {
                return _VisitLocation;
            }
            set {
                OnVisitLocationChanging(value);
                ReportPropertyChanging("VisitLocation");
                _VisitLocation = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VisitLocation");
                ReportPropertyChanged("VisitLocation");
                OnVisitLocationChanged();
            }
        }
        partial void OnVisitLocationChanging(global::System.String value);
        partial void OnVisitLocationChanged();

        private global::System.String _VisitorName;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String VisitorName {
            get {
                return _VisitorName;
            }
            set {
                OnVisitorNameChanging(value);
                ReportPropertyChanging("VisitorName");
                _VisitorName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VisitorName");
                ReportPropertyChanged("VisitorName");
                OnVisitorNameChanged();
            }
        }
        partial void OnVisitorNameChanging(global::System.String value);
        partial void OnVisitorNameChanged();

        private global::System.String _VisitorCompany;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String VisitorCompany {
            get {
                return _VisitorCompany;
            }
            set {
                OnVisitorCompanyChanging(value);
                ReportPropertyChanging("VisitorCompany");
                _VisitorCompany = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VisitorCompany");
                ReportPropertyChanged("VisitorCompany");
                OnVisitorCompanyChanged();
            }
        }
        partial void OnVisitorCompanyChanging(global::System.String value);
        partial void OnVisitorCompanyChanged();

        private global::System.Nullable<global::System.DateTime> _VisitorCheckInTime;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> VisitorCheckInTime {
            get {
                return _VisitorCheckInTime;
            }
            set {
                OnVisitorCheckInTimeChanging(value);
                ReportPropertyChanging("VisitorCheckInTime");
                _VisitorCheckInTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitorCheckInTime");
                ReportPropertyChanged("VisitorCheckInTime");
                OnVisitorCheckInTimeChanged();
            }
        }
        partial void OnVisitorCheckInTimeChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnVisitorCheckInTimeChanged();

        private global::System.String _VisitorEmailAddress;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String VisitorEmailAddress {
            get {
                return _VisitorEmailAddress;
            }
            set {
                OnVisitorEmailAddressChanging(value);
                ReportPropertyChanging("VisitorEmailAddress");
                _VisitorEmailAddress = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VisitorEmailAddress");
                ReportPropertyChanged("VisitorEmailAddress");
                OnVisitorEmailAddressChanged();
            }
        }
        partial void OnVisitorEmailAddressChanging(global::System.String value);
        partial void OnVisitorEmailAddressChanged();

        private global::System.String _VisitorPhoneNumber;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String VisitorPhoneNumber {
            get {
                return _VisitorPhoneNumber;
            }
            set {
                OnVisitorPhoneNumberChanging(value);
                ReportPropertyChanging("VisitorPhoneNumber");
                _VisitorPhoneNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VisitorPhoneNumber");
                ReportPropertyChanged("VisitorPhoneNumber");
                OnVisitorPhoneNumberChanged();
            }
        }
        partial void OnVisitorPhoneNumberChanging(global::System.String value);
        partial void OnVisitorPhoneNumberChanged();

        private global::System.String _HostName;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String HostName {
            get {
                return _HostName;
            }
            set {
                OnHostNameChanging(value);
                ReportPropertyChanging("HostName");
                _HostName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "HostName");
                ReportPropertyChanged("HostName");
                OnHostNameChanged();
            }
        }
        partial void OnHostNameChanging(global::System.String value);
        partial void OnHostNameChanged();

        private global::System.String _HostCompany;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String HostCompany {
            get {
                return _HostCompany;
            }
            set {
                OnHostCompanyChanging(value);
                ReportPropertyChanging("HostCompany");
                _HostCompany = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "HostCompany");
                ReportPropertyChanged("HostCompany");
                OnHostCompanyChanged();
            }
        }
        partial void OnHostCompanyChanging(global::System.String value);
        partial void OnHostCompanyChanged();

        private global::System.String _HostEmailAddress;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String HostEmailAddress {
            get {
                return _HostEmailAddress;
            }
            set {
                OnHostEmailAddressChanging(value);
                ReportPropertyChanging("HostEmailAddress");
                _HostEmailAddress = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "HostEmailAddress");
                ReportPropertyChanged("HostEmailAddress");
                OnHostEmailAddressChanged();
            }
        }
        partial void OnHostEmailAddressChanging(global::System.String value);
        partial void OnHostEmailAddressChanged();

        private global::System.String _HostPhoneNumber;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String HostPhoneNumber {
            get {
                return _HostPhoneNumber;
            }
            set {
                OnHostPhoneNumberChanging(value);
                ReportPropertyChanging("HostPhoneNumber");
                _HostPhoneNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "HostPhoneNumber");
                ReportPropertyChanged("HostPhoneNumber");
                OnHostPhoneNumberChanged();
            }
        }
        partial void OnHostPhoneNumberChanging(global::System.String value);
        partial void OnHostPhoneNumberChanged();

        private global::System.String _VerifiedBy;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String VerifiedBy {
            get {
                return _VerifiedBy;
            }
            set {
                OnVerifiedByChanging(value);
                ReportPropertyChanging("VerifiedBy");
                _VerifiedBy = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "VerifiedBy");
                ReportPropertyChanged("VerifiedBy");
                OnVerifiedByChanged();
            }
        }
        partial void OnVerifiedByChanging(global::System.String value);
        partial void OnVerifiedByChanged();

        private global::System.Nullable<global::System.DateTime> _VerifiedTime;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> VerifiedTime {
            get {
                return _VerifiedTime;
            }
            set {
                OnVerifiedTimeChanging(value);
                ReportPropertyChanging("VerifiedTime");
                _VerifiedTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VerifiedTime");
                ReportPropertyChanged("VerifiedTime");
                OnVerifiedTimeChanged();
            }
        }
        partial void OnVerifiedTimeChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnVerifiedTimeChanged();

        private byte[] _VerifiedImage;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] VerifiedImage {
            get {
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(_VerifiedImage);
            }
            set {
                OnVerifiedImageChanging(value);
                ReportPropertyChanging("VerifiedImage");
                _VerifiedImage = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VerifiedImage");
                ReportPropertyChanged("VerifiedImage");
                OnVerifiedImageChanged();
            }
        }
        partial void OnVerifiedImageChanging(byte[] value);
        partial void OnVerifiedImageChanged();

        private global::System.String _VerifiedLocationLat;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String VerifiedLocationLat {
            get {
                return _VerifiedLocationLat;
            }
            set {
                OnVerifiedLocationLatChanging(value);
                ReportPropertyChanging("VerifiedLocationLat");
                _VerifiedLocationLat = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VerifiedLocationLat");
                ReportPropertyChanged("VerifiedLocationLat");
                OnVerifiedLocationLatChanged();
            }
        }
        partial void OnVerifiedLocationLatChanging(global::System.String value);
        partial void OnVerifiedLocationLatChanged();

        private global::System.String _VerifiedLocationLong;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String VerifiedLocationLong {
            get {
                return _VerifiedLocationLong;
            }
            set {
                OnVerifiedLocationLongChanging(value);
                ReportPropertyChanging("VerifiedLocationLong");
                _VerifiedLocationLong = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VerifiedLocationLong");
                ReportPropertyChanged("VerifiedLocationLong");
                OnVerifiedLocationLongChanged();
            }
        }
        partial void OnVerifiedLocationLongChanging(global::System.String value);
        partial void OnVerifiedLocationLongChanged();

        private global::System.String _VerificationNotes;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String VerificationNotes {
            get {
                return _VerificationNotes;
            }
            set {
                OnVerificationNotesChanging(value);
                ReportPropertyChanging("VerificationNotes");
                _VerificationNotes = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VerificationNotes");
                ReportPropertyChanged("VerificationNotes");
                OnVerificationNotesChanged();
            }
        }
        partial void OnVerificationNotesChanging(global::System.String value);
        partial void OnVerificationNotesChanged();

        #endregion

    }
    
    /// <summary>
    /// Complex type  "usp_GetVisitData_Result" for function import  "usp_GetVisitData"
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="usp_GetVisitData_Result")]
    [global::System.Serializable()]
    public partial class usp_GetVisitData_Result : global::System.Data.Objects.DataClasses.ComplexObject {
        #region Factory Method
        
        /// <summary>
        /// Create a new "usp_GetVisitData_Result" object.
        /// </summary>
        /// <param name="isHost">Initial value of the "IsHost" property.</param>
        /// <param name="isMainHost">Initial value of the "IsMainHost" property.</param>
        /// <param name="expectedTime">Initial value of the "ExpectedTime" property.</param>
        /// <param name="name">Initial value of the "Name" property.</param>
        /// <param name="company">Initial value of the "Company" property.</param>
        /// <param name="phoneNumber">Initial value of the "PhoneNumber" property.</param>
        /// <param name="emailAddress">Initial value of the "EmailAddress" property.</param>
        public static usp_GetVisitData_Result Createusp_GetVisitData_Result(global::System.Boolean isHost, global::System.Boolean isMainHost, global::System.DateTime expectedTime, global::System.String name, global::System.String company, global::System.String phoneNumber, global::System.String emailAddress) {
            usp_GetVisitData_Result usp_GetVisitData_Result = new usp_GetVisitData_Result();
            usp_GetVisitData_Result.IsHost = isHost;
            usp_GetVisitData_Result.IsMainHost = isMainHost;
            usp_GetVisitData_Result.ExpectedTime = expectedTime;
            usp_GetVisitData_Result.Name = name;
            usp_GetVisitData_Result.Company = company;
            usp_GetVisitData_Result.PhoneNumber = phoneNumber;
            usp_GetVisitData_Result.EmailAddress = emailAddress;
            return usp_GetVisitData_Result;
        }

        #endregion

        #region Simple Properties

        private global::System.Boolean _IsHost;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean IsHost {
            get {
                return _IsHost;
            }
            set {
                OnIsHostChanging(value);
                ReportPropertyChanging("IsHost");
                _IsHost = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsHost");
                ReportPropertyChanged("IsHost");
                OnIsHostChanged();
            }
        }
        partial void OnIsHostChanging(global::System.Boolean value);
        partial void OnIsHostChanged();

        private global::System.Boolean _IsMainHost;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean IsMainHost {
            get {
                return _IsMainHost;
            }
            set {
                OnIsMainHostChanging(value);
                ReportPropertyChanging("IsMainHost");
                _IsMainHost = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsMainHost");
                ReportPropertyChanged("IsMainHost");
                OnIsMainHostChanged();
            }
        }
        partial void OnIsMainHostChanging(global::System.Boolean value);
        partial void OnIsMainHostChanged();

        private global::System.String _VisitDescription;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String VisitDescription {
            get {
                return _VisitDescription;
            }
            set {
                OnVisitDescriptionChanging(value);
                ReportPropertyChanging("VisitDescription");
                _VisitDescription = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VisitDescription");
                ReportPropertyChanged("VisitDescription");
                OnVisitDescriptionChanged();
            }
        }
        partial void OnVisitDescriptionChanging(global::System.String value);
        partial void OnVisitDescriptionChanged();

        private global::System.DateTime _ExpectedTime;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime ExpectedTime {
            get {
                return _ExpectedTime;
            }
            set {
                OnExpectedTimeChanging(value);
                ReportPropertyChanging("ExpectedTime");
                _ExpectedTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "ExpectedTime");
                ReportPropertyChanged("ExpectedTime");
                OnExpectedTimeChanged();
            }
        }
        partial void OnExpectedTimeChanging(global::System.DateTime value);
        partial void OnExpectedTimeChanged();

        private global::System.Nullable<global::System.DateTime> _EndTime;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> EndTime {
            get {
                return _EndTime;
            }
            set {
                OnEndTimeChanging(value);
                ReportPropertyChanging("EndTime");
                _EndTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "EndTime");
                ReportPropertyChanged("EndTime");
                OnEndTimeChanged();
            }
        }
        partial void OnEndTimeChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnEndTimeChanged();

        private global::System.Nullable<global::System.DateTime> _LastCheckInTime;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> LastCheckInTime {
            get {
                return _LastCheckInTime;
            }
            set {
                OnLastCheckInTimeChanging(value);
                ReportPropertyChanging("LastCheckInTime");
                _LastCheckInTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "LastCheckInTime");
                ReportPropertyChanged("LastCheckInTime");
                OnLastCheckInTimeChanged();
            }
        }
        partial void OnLastCheckInTimeChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnLastCheckInTimeChanged();

        private global::System.String _Name;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Name {
            get {
                return _Name;
            }
            set {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "Name");
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();

        private global::System.String _Company;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Company {
            get {
                return _Company;
            }
            set {
                OnCompanyChanging(value);
                ReportPropertyChanging("Company");
                _Company = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "Company");
                ReportPropertyChanged("Company");
                OnCompanyChanged();
            }
        }
        partial void OnCompanyChanging(global::System.String value);
        partial void OnCompanyChanged();

        private global::System.String _FullName;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String FullName {
            get {
                return _FullName;
            }
            set {
                OnFullNameChanging(value);
                ReportPropertyChanging("FullName");
                _FullName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "FullName");
                ReportPropertyChanged("FullName");
                OnFullNameChanged();
            }
        }
        partial void OnFullNameChanging(global::System.String value);
        partial void OnFullNameChanged();

        private byte[] _Photo;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Photo {
            get {
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(_Photo);
            }
            set {
                OnPhotoChanging(value);
                ReportPropertyChanging("Photo");
                _Photo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Photo");
                ReportPropertyChanged("Photo");
                OnPhotoChanged();
            }
        }
        partial void OnPhotoChanging(byte[] value);
        partial void OnPhotoChanged();

        private global::System.String _PhoneNumber;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String PhoneNumber {
            get {
                return _PhoneNumber;
            }
            set {
                OnPhoneNumberChanging(value);
                ReportPropertyChanging("PhoneNumber");
                _PhoneNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "PhoneNumber");
                ReportPropertyChanged("PhoneNumber");
                OnPhoneNumberChanged();
            }
        }
        partial void OnPhoneNumberChanging(global::System.String value);
        partial void OnPhoneNumberChanged();

        private global::System.String _EmailAddress;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String EmailAddress {
            get {
                return _EmailAddress;
            }
            set {
                OnEmailAddressChanging(value);
                ReportPropertyChanging("EmailAddress");
                _EmailAddress = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "EmailAddress");
                ReportPropertyChanged("EmailAddress");
                OnEmailAddressChanged();
            }
        }
        partial void OnEmailAddressChanging(global::System.String value);
        partial void OnEmailAddressChanged();

        #endregion

    }
    
    /// <summary>
    /// Complex type  "usp_GetVisitUserTypes_Result" for function import  "usp_GetVisitUserTypes"
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="usp_GetVisitUserTypes_Result")]
    [global::System.Serializable()]
    public partial class usp_GetVisitUserTypes_Result : global::System.Data.Objects.DataClasses.ComplexObject {
        #region Factory Method
        
        /// <summary>
        /// Create a new "usp_GetVisitUserTypes_Result" object.
        /// </summary>
        /// <param name="itemId">Initial value of the "ItemId" property.</param>
        /// <param name="isBanned">Initial value of the "IsBanned" property.</param>
        public static usp_GetVisitUserTypes_Result Createusp_GetVisitUserTypes_Result(global::System.Guid itemId, global::System.Int32 isBanned) {
            usp_GetVisitUserTypes_Result usp_GetVisitUserTypes_Result = new usp_GetVisitUserTypes_Result();
            usp_GetVisitUserTypes_Result.ItemId = itemId;
            usp_GetVisitUserTypes_Result.IsBanned = isBanned;
            return usp_GetVisitUserTypes_Result;
        }

        #endregion

        #region Simple Properties

        private global::System.Guid _ItemId;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid ItemId {
            get {
                return _ItemId;
            }
            set {
                OnItemIdChanging(value);
                ReportPropertyChanging("ItemId");
                _ItemId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "ItemId");
                ReportPropertyChanged("ItemId");
                OnItemIdChanged();
            }
        }
        partial void OnItemIdChanging(global::System.Guid value);
        partial void OnItemIdChanged();

        private global::System.String _Name;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Name {
            get {
                return _Name;
            }
            set {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Name");
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();

        private global::System.Int32 _IsBanned;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 IsBanned {
            get {
                return _IsBanned;
            }
            set {
                OnIsBannedChanging(value);
                ReportPropertyChanging("IsBanned");
                _IsBanned = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsBanned");
                ReportPropertyChanged("IsBanned");
                OnIsBannedChanged();
            }
        }
        partial void OnIsBannedChanging(global::System.Int32 value);
        partial void OnIsBannedChanged();

        #endregion

    }
    
    /// <summary>
    /// Complex type  "usp_MatchCompanyName_Result" for function import  "usp_MatchCompanyName"
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="usp_MatchCompanyName_Result")]
    [global::System.Serializable()]
    public partial class usp_MatchCompanyName_Result : global::System.Data.Objects.DataClasses.ComplexObject {
        #region Factory Method
        
        /// <summary>
        /// Create a new "usp_MatchCompanyName_Result" object.
        /// </summary>
        /// <param name="companyId">Initial value of the "CompanyId" property.</param>
        public static usp_MatchCompanyName_Result Createusp_MatchCompanyName_Result(global::System.Guid companyId) {
            usp_MatchCompanyName_Result usp_MatchCompanyName_Result = new usp_MatchCompanyName_Result();
            usp_MatchCompanyName_Result.CompanyId = companyId;
            return usp_MatchCompanyName_Result;
        }

        #endregion

        #region Simple Properties

        private global::System.Guid _CompanyId;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid CompanyId {
            get {
                return _CompanyId;
            }
            set {
                OnCompanyIdChanging(value);
                ReportPropertyChanging("CompanyId");
                _CompanyId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "CompanyId");
                ReportPropertyChanged("CompanyId");
                OnCompanyIdChanged();
            }
        }
        partial void OnCompanyIdChanging(global::System.Guid value);
        partial void OnCompanyIdChanged();

        private global::System.String _Name;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Name {
            get {
                return _Name;
            }
            set {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Name");
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();

        private global::System.Nullable<global::System.Boolean> _IsBanned;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> IsBanned {
            get {
                return _IsBanned;
            }
            set {
                OnIsBannedChanging(value);
                ReportPropertyChanging("IsBanned");
                _IsBanned = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsBanned");
                ReportPropertyChanged("IsBanned");
                OnIsBannedChanged();
            }
        }
        partial void OnIsBannedChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnIsBannedChanged();

        #endregion

    }
    
    /// <summary>
    /// Complex type  "usp_MatchCompanyNameByLocationId_Result" for function import  "usp_MatchCompanyNameByLocationId"
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="usp_MatchCompanyNameByLocationId_Result")]
    [global::System.Serializable()]
    public partial class usp_MatchCompanyNameByLocationId_Result : global::System.Data.Objects.DataClasses.ComplexObject {
        #region Factory Method
        
        /// <summary>
        /// Create a new "usp_MatchCompanyNameByLocationId_Result" object.
        /// </summary>
        /// <param name="companyId">Initial value of the "CompanyId" property.</param>
        public static usp_MatchCompanyNameByLocationId_Result Createusp_MatchCompanyNameByLocationId_Result(global::System.Guid companyId) {
            usp_MatchCompanyNameByLocationId_Result usp_MatchCompanyNameByLocationId_Result = new usp_MatchCompanyNameByLocationId_Result();
            usp_MatchCompanyNameByLocationId_Result.CompanyId = companyId;
            return usp_MatchCompanyNameByLocationId_Result;
        }

        #endregion

        #region Simple Properties

        private global::System.Guid _CompanyId;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid CompanyId {
            get {
                return _CompanyId;
            }
            set {
                OnCompanyIdChanging(value);
                ReportPropertyChanging("CompanyId");
                _CompanyId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "CompanyId");
                ReportPropertyChanged("CompanyId");
                OnCompanyIdChanged();
            }
        }
        partial void OnCompanyIdChanging(global::System.Guid value);
        partial void OnCompanyIdChanged();

        private global::System.String _Name;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Name {
            get {
                return _Name;
            }
            set {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Name");
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();

        private global::System.Nullable<global::System.Boolean> _IsBanned;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> IsBanned {
            get {
                return _IsBanned;
            }
            set {
                OnIsBannedChanging(value);
                ReportPropertyChanging("IsBanned");
                _IsBanned = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsBanned");
                ReportPropertyChanged("IsBanned");
                OnIsBannedChanged();
            }
        }
        partial void OnIsBannedChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnIsBannedChanged();

        #endregion

    }
    
    /// <summary>
    /// Complex type  "usp_MatchHostName_Result" for function import  "usp_MatchHostName"
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="usp_MatchHostName_Result")]
    [global::System.Serializable()]
    public partial class usp_MatchHostName_Result : global::System.Data.Objects.DataClasses.ComplexObject {
        #region Factory Method
        
        /// <summary>
        /// Create a new "usp_MatchHostName_Result" object.
        /// </summary>
        /// <param name="isBanned">Initial value of the "IsBanned" property.</param>
        public static usp_MatchHostName_Result Createusp_MatchHostName_Result(global::System.Int32 isBanned) {
            usp_MatchHostName_Result usp_MatchHostName_Result = new usp_MatchHostName_Result();
            usp_MatchHostName_Result.IsBanned = isBanned;
            return usp_MatchHostName_Result;
        }

        #endregion

        #region Simple Properties

        private global::System.Nullable<global::System.Guid> _UserId;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> UserId {
            get {
                return _UserId;
            }
            set {
                OnUserIdChanging(value);
                ReportPropertyChanging("UserId");
                _UserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserId");
                ReportPropertyChanged("UserId");
                OnUserIdChanged();
            }
        }
        partial void OnUserIdChanging(global::System.Nullable<global::System.Guid> value);
        partial void OnUserIdChanged();

        private global::System.String _Name;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Name {
            get {
                return _Name;
            }
            set {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Name");
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();

        private global::System.Int32 _IsBanned;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 IsBanned {
            get {
                return _IsBanned;
            }
            set {
                OnIsBannedChanging(value);
                ReportPropertyChanging("IsBanned");
                _IsBanned = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsBanned");
                ReportPropertyChanged("IsBanned");
                OnIsBannedChanged();
            }
        }
        partial void OnIsBannedChanging(global::System.Int32 value);
        partial void OnIsBannedChanged();

        #endregion

    }
    
    /// <summary>
    /// Complex type  "usp_MatchHostNameByLocationId_Result" for function import  "usp_MatchHostNameByLocationId"
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="usp_MatchHostNameByLocationId_Result")]
    [global::System.Serializable()]
    public partial class usp_MatchHostNameByLocationId_Result : global::System.Data.Objects.DataClasses.ComplexObject {
        #region Factory Method
        
        /// <summary>
        /// Create a new "usp_MatchHostNameByLocationId_Result" object.
        /// </summary>
        /// <param name="isBanned">Initial value of the "IsBanned" property.</param>
        public static usp_MatchHostNameByLocationId_Result Createusp_MatchHostNameByLocationId_Result(global::System.Int32 isBanned) {
            usp_MatchHostNameByLocationId_Result usp_MatchHostNameByLocationId_Result = new usp_MatchHostNameByLocationId_Result();
            usp_MatchHostNameByLocationId_Result.IsBanned = isBanned;
            return usp_MatchHostNameByLocationId_Result;
        }

        #endregion

        #region Simple Properties

        private global::System.Nullable<global::System.Guid> _UserId;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> UserId {
            get {
                return _UserId;
            }
            set {
                OnUserIdChanging(value);
                ReportPropertyChanging("UserId");
                _UserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserId");
                ReportPropertyChanged("UserId");
                OnUserIdChanged();
            }
        }
        partial void OnUserIdChanging(global::System.Nullable<global::System.Guid> value);
        partial void OnUserIdChanged();

        private global::System.String _Name;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Name {
            get {
                return _Name;
            }
            set {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Name");
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();

        private global::System.Int32 _IsBanned;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 IsBanned {
            get {
                return _IsBanned;
            }
            set {
                OnIsBannedChanging(value);
                ReportPropertyChanging("IsBanned");
                _IsBanned = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsBanned");
                ReportPropertyChanged("IsBanned");
                OnIsBannedChanged();
            }
        }
        partial void OnIsBannedChanging(global::System.Int32 value);
        partial void OnIsBannedChanged();

        #endregion

    }
    
    #endregion
    
}
