namespace Fox.ORM
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="usp_CreateUpdateSingleCompanyDetails_Result")]
    [System.Serializable()]
    public class usp_CreateUpdateSingleCompanyDetails_Result : global::System.Data.Objects.DataClasses.ComplexObject
    {
        #region Properties
        private global::System.Nullable<global::System.Guid> _CompanyId;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> CompanyId
        {
            get
            {
                return _CompanyId;
            }
            set
            {
                this.ReportPropertyChanging("CompanyId");
                _CompanyId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "CompanyId");
                this.ReportPropertyChanged("CompanyId");
            }
        }
        private string _Name;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Name");
                this.ReportPropertyChanged("Name");
            }
        }
        #endregion
    }
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="usp_CreateUpdateSingleUserDetails_Result1")]
    [System.Serializable()]
    public class usp_CreateUpdateSingleUserDetails_Result1 : global::System.Data.Objects.DataClasses.ComplexObject
    {
        #region Properties
        private global::System.Nullable<global::System.Guid> _UserId;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                this.ReportPropertyChanging("UserId");
                _UserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserId");
                this.ReportPropertyChanged("UserId");
            }
        }
        private string _FirstName;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName
        {
            get
            {
                return _FirstName;
            }
            set
            {
                this.ReportPropertyChanging("FirstName");
                _FirstName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "FirstName");
                this.ReportPropertyChanged("FirstName");
            }
        }
        private string _LastName;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastName
        {
            get
            {
                return _LastName;
            }
            set
            {
                this.ReportPropertyChanging("LastName");
                _LastName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "LastName");
                this.ReportPropertyChanged("LastName");
            }
        }
        private string _Login;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Login
        {
            get
            {
                return _Login;
            }
            set
            {
                this.ReportPropertyChanging("Login");
                _Login = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Login");
                this.ReportPropertyChanged("Login");
            }
        }
        private string _Password;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password
        {
            get
            {
                return _Password;
            }
            set
            {
                this.ReportPropertyChanging("Password");
                _Password = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Password");
                this.ReportPropertyChanged("Password");
            }
        }
        private global::System.Nullable<bool> _IsBanned;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<bool> IsBanned
        {
            get
            {
                return _IsBanned;
            }
            set
            {
                this.ReportPropertyChanging("IsBanned");
                _IsBanned = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsBanned");
                this.ReportPropertyChanged("IsBanned");
            }
        }
        private byte[] _PhotoData;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] PhotoData
        {
            get
            {
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(_PhotoData);
            }
            set
            {
                this.ReportPropertyChanging("PhotoData");
                _PhotoData = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "PhotoData");
                this.ReportPropertyChanged("PhotoData");
            }
        }
        private string _EmailAddress;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailAddress
        {
            get
            {
                return _EmailAddress;
            }
            set
            {
                this.ReportPropertyChanging("EmailAddress");
                _EmailAddress = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "EmailAddress");
                this.ReportPropertyChanged("EmailAddress");
            }
        }
        private string _PhoneNumber;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhoneNumber
        {
            get
            {
                return _PhoneNumber;
            }
            set
            {
                this.ReportPropertyChanging("PhoneNumber");
                _PhoneNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "PhoneNumber");
                this.ReportPropertyChanged("PhoneNumber");
            }
        }
        private global::System.Nullable<global::System.Guid> _CompanyId;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> CompanyId
        {
            get
            {
                return _CompanyId;
            }
            set
            {
                this.ReportPropertyChanging("CompanyId");
                _CompanyId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "CompanyId");
                this.ReportPropertyChanged("CompanyId");
            }
        }
        private byte[] _SignatureData;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] SignatureData
        {
            get
            {
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(_SignatureData);
            }
            set
            {
                this.ReportPropertyChanging("SignatureData");
                _SignatureData = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "SignatureData");
                this.ReportPropertyChanged("SignatureData");
            }
        }
        private global::System.Nullable<byte> _GenderId;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<byte> GenderId
        {
            get
            {
                return _GenderId;
            }
            set
            {
                this.ReportPropertyChanging("GenderId");
                _GenderId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "GenderId");
                this.ReportPropertyChanged("GenderId");
            }
        }
        private global::System.Nullable<int> _NationalityId;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> NationalityId
        {
            get
            {
                return _NationalityId;
            }
            set
            {
                this.ReportPropertyChanging("NationalityId");
                _NationalityId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "NationalityId");
                this.ReportPropertyChanged("NationalityId");
            }
        }
        private global::System.Nullable<global::System.Guid> _DefaultVisitUserTypeId;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> DefaultVisitUserTypeId
        {
            get
            {
                return _DefaultVisitUserTypeId;
            }
            set
            {
                this.ReportPropertyChanging("DefaultVisitUserTypeId");
                _DefaultVisitUserTypeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "DefaultVisitUserTypeId");
                this.ReportPropertyChanged("DefaultVisitUserTypeId");
            }
        }
        private global::System.Nullable<global::System.Guid> _DefaultHostUserId;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> DefaultHostUserId
        {
            get
            {
                return _DefaultHostUserId;
            }
            set
            {
                this.ReportPropertyChanging("DefaultHostUserId");
                _DefaultHostUserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "DefaultHostUserId");
                this.ReportPropertyChanged("DefaultHostUserId");
            }
        }
        private global::System.Nullable<int> _LocationId;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> LocationId
        {
            get
            {
                return _LocationId;
            }
            set
            {
                this.ReportPropertyChanging("LocationId");
                _LocationId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "LocationId");
                this.ReportPropertyChanged("LocationId");
            }
        }
        #endregion
    }
    
}
