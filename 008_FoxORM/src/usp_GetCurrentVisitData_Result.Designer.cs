namespace Fox.ORM
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="usp_GetCurrentVisitData_Result")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public class usp_GetCurrentVisitData_Result : ComplexObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new usp_GetCurrentVisitData_Result object.
        /// </summary>
        /// <param name="userId">Initial value of the UserId property.</param>
        /// <param name="isHost">Initial value of the IsHost property.</param>
        /// <param name="isMainHost">Initial value of the IsMainHost property.</param>
        /// <param name="isOnSite">Initial value of the IsOnSite property.</param>
        /// <param name="expectedTime">Initial value of the ExpectedTime property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="company">Initial value of the Company property.</param>
        /// <param name="phoneNumber">Initial value of the PhoneNumber property.</param>
        /// <param name="emailAddress">Initial value of the EmailAddress property.</param>
        public static usp_GetCurrentVisitData_Result Createusp_GetCurrentVisitData_Result(global::System.Guid userId, global::System.Boolean isHost, global::System.Boolean isMainHost, global::System.Boolean isOnSite, global::System.DateTime expectedTime, global::System.String name, global::System.String company, global::System.String phoneNumber, global::System.String emailAddress)
        {
            usp_GetCurrentVisitData_Result usp_GetCurrentVisitData_Result = new usp_GetCurrentVisitData_Result();
            usp_GetCurrentVisitData_Result.UserId = userId;
            usp_GetCurrentVisitData_Result.IsHost = isHost;
            usp_GetCurrentVisitData_Result.IsMainHost = isMainHost;
            usp_GetCurrentVisitData_Result.IsOnSite = isOnSite;
            usp_GetCurrentVisitData_Result.ExpectedTime = expectedTime;
            usp_GetCurrentVisitData_Result.Name = name;
            usp_GetCurrentVisitData_Result.Company = company;
            usp_GetCurrentVisitData_Result.PhoneNumber = phoneNumber;
            usp_GetCurrentVisitData_Result.EmailAddress = emailAddress;
            return usp_GetCurrentVisitData_Result;
        }
        #endregion

        #region Primitive Properties
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                this.ReportPropertyChanging("UserId");
                this._UserId = StructuralObject.SetValidValue(value, "UserId");
                this.ReportPropertyChanged("UserId");
            }
        }
        private global::System.Guid _UserId;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsHost
        {
            get
            {
                return _IsHost;
            }
            set
            {
                this.ReportPropertyChanging("IsHost");
                this._IsHost = StructuralObject.SetValidValue(value, "IsHost");
                this.ReportPropertyChanged("IsHost");
            }
        }
        private global::System.Boolean _IsHost;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsMainHost
        {
            get
            {
                return _IsMainHost;
            }
            set
            {
                this.ReportPropertyChanging("IsMainHost");
                this._IsMainHost = StructuralObject.SetValidValue(value, "IsMainHost");
                this.ReportPropertyChanged("IsMainHost");
            }
        }
        private global::System.Boolean _IsMainHost;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsOnSite
        {
            get
            {
                return _IsOnSite;
            }
            set
            {
                this.ReportPropertyChanging("IsOnSite");
                this._IsOnSite = StructuralObject.SetValidValue(value, "IsOnSite");
                this.ReportPropertyChanged("IsOnSite");
            }
        }
        private global::System.Boolean _IsOnSite;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VisitDescription
        {
            get
            {
                return _VisitDescription;
            }
            set
            {
                this.ReportPropertyChanging("VisitDescription");
                this._VisitDescription = StructuralObject.SetValidValue(value, true, "VisitDescription");
                this.ReportPropertyChanged("VisitDescription");
            }
        }
        private global::System.String _VisitDescription;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime ExpectedTime
        {
            get
            {
                return _ExpectedTime;
            }
            set
            {
                this.ReportPropertyChanging("ExpectedTime");
                this._ExpectedTime = StructuralObject.SetValidValue(value, "ExpectedTime");
                this.ReportPropertyChanged("ExpectedTime");
            }
        }
        private global::System.DateTime _ExpectedTime;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> EndTime
        {
            get
            {
                return _EndTime;
            }
            set
            {
                this.ReportPropertyChanging("EndTime");
                this._EndTime = StructuralObject.SetValidValue(value, "EndTime");
                this.ReportPropertyChanged("EndTime");
            }
        }
        private Nullable<global::System.DateTime> _EndTime;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> LastCheckInTime
        {
            get
            {
                return _LastCheckInTime;
            }
            set
            {
                this.ReportPropertyChanging("LastCheckInTime");
                this._LastCheckInTime = StructuralObject.SetValidValue(value, "LastCheckInTime");
                this.ReportPropertyChanged("LastCheckInTime");
            }
        }
        private Nullable<global::System.DateTime> _LastCheckInTime;
    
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
                this.ReportPropertyChanging("Name");
                this._Name = StructuralObject.SetValidValue(value, false, "Name");
                this.ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Company
        {
            get
            {
                return _Company;
            }
            set
            {
                this.ReportPropertyChanging("Company");
                this._Company = StructuralObject.SetValidValue(value, false, "Company");
                this.ReportPropertyChanged("Company");
            }
        }
        private global::System.String _Company;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String FullName
        {
            get
            {
                return _FullName;
            }
            set
            {
                this.ReportPropertyChanging("FullName");
                this._FullName = StructuralObject.SetValidValue(value, true, "FullName");
                this.ReportPropertyChanged("FullName");
            }
        }
        private global::System.String _FullName;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] Photo
        {
            get
            {
                return StructuralObject.GetValidValue(_Photo);
            }
            set
            {
                this.ReportPropertyChanging("Photo");
                this._Photo = StructuralObject.SetValidValue(value, true, "Photo");
                this.ReportPropertyChanged("Photo");
            }
        }
        private global::System.Byte[] _Photo;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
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
                this._PhoneNumber = StructuralObject.SetValidValue(value, false, "PhoneNumber");
                this.ReportPropertyChanged("PhoneNumber");
            }
        }
        private global::System.String _PhoneNumber;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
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
                this._EmailAddress = StructuralObject.SetValidValue(value, false, "EmailAddress");
                this.ReportPropertyChanged("EmailAddress");
            }
        }
        private global::System.String _EmailAddress;
    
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
                this.ReportPropertyChanging("VisitLocation");
                this._VisitLocation = StructuralObject.SetValidValue(value, true, "VisitLocation");
                this.ReportPropertyChanged("VisitLocation");
            }
        }
        private global::System.String _VisitLocation;

        #endregion

    }
}
