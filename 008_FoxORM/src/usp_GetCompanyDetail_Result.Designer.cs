namespace Fox.ORM
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="usp_GetCompanyDetail_Result")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public class usp_GetCompanyDetail_Result : ComplexObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new usp_GetCompanyDetail_Result object.
        /// </summary>
        /// <param name="companyId">Initial value of the CompanyId property.</param>
        public static usp_GetCompanyDetail_Result Createusp_GetCompanyDetail_Result(global::System.Guid companyId)
        {
            usp_GetCompanyDetail_Result usp_GetCompanyDetail_Result = new usp_GetCompanyDetail_Result();
            usp_GetCompanyDetail_Result.CompanyId = companyId;
            return usp_GetCompanyDetail_Result;
        }
        #endregion

        #region Primitive Properties
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CompanyId
        {
            get
            {
                return _CompanyId;
            }
            set
            {
                this.ReportPropertyChanging("CompanyId");
                this._CompanyId = StructuralObject.SetValidValue(value, "CompanyId");
                this.ReportPropertyChanged("CompanyId");
            }
        }
        private global::System.Guid _CompanyId;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                this._Name = StructuralObject.SetValidValue(value, true, "Name");
                this.ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> IsBanned
        {
            get
            {
                return _IsBanned;
            }
            set
            {
                this.ReportPropertyChanging("IsBanned");
                this._IsBanned = StructuralObject.SetValidValue(value, "IsBanned");
                this.ReportPropertyChanged("IsBanned");
            }
        }
        private Nullable<global::System.Boolean> _IsBanned;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> ParentCompanyId
        {
            get
            {
                return _ParentCompanyId;
            }
            set
            {
                this.ReportPropertyChanging("ParentCompanyId");
                this._ParentCompanyId = StructuralObject.SetValidValue(value, "ParentCompanyId");
                this.ReportPropertyChanged("ParentCompanyId");
            }
        }
        private Nullable<global::System.Guid> _ParentCompanyId;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ParentCompanyName
        {
            get
            {
                return _ParentCompanyName;
            }
            set
            {
                this.ReportPropertyChanging("ParentCompanyName");
                this._ParentCompanyName = StructuralObject.SetValidValue(value, true, "ParentCompanyName");
                this.ReportPropertyChanged("ParentCompanyName");
            }
        }
        private global::System.String _ParentCompanyName;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Address1
        {
            get
            {
                return _Address1;
            }
            set
            {
                this.ReportPropertyChanging("Address1");
                this._Address1 = StructuralObject.SetValidValue(value, true, "Address1");
                this.ReportPropertyChanged("Address1");
            }
        }
        private global::System.String _Address1;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Address2
        {
            get
            {
                return _Address2;
            }
            set
            {
                this.ReportPropertyChanging("Address2");
                this._Address2 = StructuralObject.SetValidValue(value, true, "Address2");
                this.ReportPropertyChanged("Address2");
            }
        }
        private global::System.String _Address2;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Address3
        {
            get
            {
                return _Address3;
            }
            set
            {
                this.ReportPropertyChanging("Address3");
                this._Address3 = StructuralObject.SetValidValue(value, true, "Address3");
                this.ReportPropertyChanged("Address3");
            }
        }
        private global::System.String _Address3;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String City
        {
            get
            {
                return _City;
            }
            set
            {
                this.ReportPropertyChanging("City");
                this._City = StructuralObject.SetValidValue(value, true, "City");
                this.ReportPropertyChanged("City");
            }
        }
        private global::System.String _City;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Postcode
        {
            get
            {
                return _Postcode;
            }
            set
            {
                this.ReportPropertyChanging("Postcode");
                this._Postcode = StructuralObject.SetValidValue(value, true, "Postcode");
                this.ReportPropertyChanged("Postcode");
            }
        }
        private global::System.String _Postcode;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Country
        {
            get
            {
                return _Country;
            }
            set
            {
                this.ReportPropertyChanging("Country");
                this._Country = StructuralObject.SetValidValue(value, true, "Country");
                this.ReportPropertyChanged("Country");
            }
        }
        private global::System.String _Country;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Website
        {
            get
            {
                return _Website;
            }
            set
            {
                this.ReportPropertyChanging("Website");
                this._Website = StructuralObject.SetValidValue(value, true, "Website");
                this.ReportPropertyChanged("Website");
            }
        }
        private global::System.String _Website;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EmailAddress
        {
            get
            {
                return _EmailAddress;
            }
            set
            {
                this.ReportPropertyChanging("EmailAddress");
                this._EmailAddress = StructuralObject.SetValidValue(value, true, "EmailAddress");
                this.ReportPropertyChanged("EmailAddress");
            }
        }
        private global::System.String _EmailAddress;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PhoneNumber
        {
            get
            {
                return _PhoneNumber;
            }
            set
            {
                this.ReportPropertyChanging("PhoneNumber");
                this._PhoneNumber = StructuralObject.SetValidValue(value, true, "PhoneNumber");
                this.ReportPropertyChanged("PhoneNumber");
            }
        }
        private global::System.String _PhoneNumber;
    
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
                this.ReportPropertyChanging("LocationId");
                this._LocationId = StructuralObject.SetValidValue(value, "LocationId");
                this.ReportPropertyChanged("LocationId");
            }
        }
        private Nullable<global::System.Int32> _LocationId;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LocationDescription
        {
            get
            {
                return _LocationDescription;
            }
            set
            {
                this.ReportPropertyChanging("LocationDescription");
                this._LocationDescription = StructuralObject.SetValidValue(value, true, "LocationDescription");
                this.ReportPropertyChanged("LocationDescription");
            }
        }
        private global::System.String _LocationDescription;

        #endregion

    }
}
