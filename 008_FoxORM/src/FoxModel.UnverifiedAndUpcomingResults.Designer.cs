namespace Fox.ORM {
    using System;
    
    
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="usp_GetUnverifiedUserDetails_Result")]
    public class usp_GetUnverifiedUserDetails_Result : global::System.Data.Objects.DataClasses.ComplexObject
    {
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Guid> IncidentVisitUserId
        {
            get
            {
                return _IncidentVisitUserId;
            }
            set
            {
                this.ReportPropertyChanging("IncidentVisitUserId");
                _IncidentVisitUserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IncidentVisitUserId");
                this.ReportPropertyChanged("IncidentVisitUserId");
            }
        }
    
        private global::System.Nullable<global::System.Guid> _IncidentVisitUserId;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string VisitLocation
        {
            get
            {
                return _VisitLocation;
            }
            set
            {
                this.ReportPropertyChanging("VisitLocation");
                _VisitLocation = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VisitLocation");
                this.ReportPropertyChanged("VisitLocation");
            }
        }
    
        private string _VisitLocation;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string VisitorName
        {
            get
            {
                return _VisitorName;
            }
            set
            {
                this.ReportPropertyChanging("VisitorName");
                _VisitorName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VisitorName");
                this.ReportPropertyChanged("VisitorName");
            }
        }
    
        private string _VisitorName;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string VisitorCompany
        {
            get
            {
                return _VisitorCompany;
            }
            set
            {
                this.ReportPropertyChanging("VisitorCompany");
                _VisitorCompany = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VisitorCompany");
                this.ReportPropertyChanged("VisitorCompany");
            }
        }
    
        private string _VisitorCompany;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> VisitorCheckInTime
        {
            get
            {
                return _VisitorCheckInTime;
            }
            set
            {
                this.ReportPropertyChanging("VisitorCheckInTime");
                _VisitorCheckInTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitorCheckInTime");
                this.ReportPropertyChanged("VisitorCheckInTime");
            }
        }
    
        private global::System.Nullable<global::System.DateTime> _VisitorCheckInTime;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string VisitorEmailAddress
        {
            get
            {
                return _VisitorEmailAddress;
            }
            set
            {
                this.ReportPropertyChanging("VisitorEmailAddress");
                _VisitorEmailAddress = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VisitorEmailAddress");
                this.ReportPropertyChanged("VisitorEmailAddress");
            }
        }
    
        private string _VisitorEmailAddress;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string VisitorPhoneNumber
        {
            get
            {
                return _VisitorPhoneNumber;
            }
            set
            {
                this.ReportPropertyChanging("VisitorPhoneNumber");
                _VisitorPhoneNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VisitorPhoneNumber");
                this.ReportPropertyChanged("VisitorPhoneNumber");
            }
        }
    
        private string _VisitorPhoneNumber;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string HostName
        {
            get
            {
                return _HostName;
            }
            set
            {
                this.ReportPropertyChanging("HostName");
                _HostName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "HostName");
                this.ReportPropertyChanged("HostName");
            }
        }
    
        private string _HostName;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string HostCompany
        {
            get
            {
                return _HostCompany;
            }
            set
            {
                this.ReportPropertyChanging("HostCompany");
                _HostCompany = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "HostCompany");
                this.ReportPropertyChanged("HostCompany");
            }
        }
    
        private string _HostCompany;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string HostEmailAddress
        {
            get
            {
                return _HostEmailAddress;
            }
            set
            {
                this.ReportPropertyChanging("HostEmailAddress");
                _HostEmailAddress = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "HostEmailAddress");
                this.ReportPropertyChanged("HostEmailAddress");
            }
        }
    
        private string _HostEmailAddress;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string HostPhoneNumber
        {
            get
            {
                return _HostPhoneNumber;
            }
            set
            {
                this.ReportPropertyChanging("HostPhoneNumber");
                _HostPhoneNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "HostPhoneNumber");
                this.ReportPropertyChanged("HostPhoneNumber");
            }
        }
    
        private string _HostPhoneNumber;
    }

    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="usp_GetUnverifiedUserDetails_Result1")]
    public class usp_GetUnverifiedUserDetails_Result1 : global::System.Data.Objects.DataClasses.ComplexObject
    {
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Guid> IncidentVisitUserId
        {
            get
            {
                return _IncidentVisitUserId;
            }
            set
            {
                this.ReportPropertyChanging("IncidentVisitUserId");
                _IncidentVisitUserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IncidentVisitUserId");
                this.ReportPropertyChanged("IncidentVisitUserId");
            }
        }
    
        private global::System.Nullable<global::System.Guid> _IncidentVisitUserId;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string VisitLocation
        {
            get
            {
                return _VisitLocation;
            }
            set
            {
                this.ReportPropertyChanging("VisitLocation");
                _VisitLocation = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VisitLocation");
                this.ReportPropertyChanged("VisitLocation");
            }
        }
    
        private string _VisitLocation;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string VisitorName
        {
            get
            {
                return _VisitorName;
            }
            set
            {
                this.ReportPropertyChanging("VisitorName");
                _VisitorName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VisitorName");
                this.ReportPropertyChanged("VisitorName");
            }
        }
    
        private string _VisitorName;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string VisitorCompany
        {
            get
            {
                return _VisitorCompany;
            }
            set
            {
                this.ReportPropertyChanging("VisitorCompany");
                _VisitorCompany = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VisitorCompany");
                this.ReportPropertyChanged("VisitorCompany");
            }
        }
    
        private string _VisitorCompany;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> VisitorCheckInTime
        {
            get
            {
                return _VisitorCheckInTime;
            }
            set
            {
                this.ReportPropertyChanging("VisitorCheckInTime");
                _VisitorCheckInTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitorCheckInTime");
                this.ReportPropertyChanged("VisitorCheckInTime");
            }
        }
    
        private global::System.Nullable<global::System.DateTime> _VisitorCheckInTime;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string VisitorEmailAddress
        {
            get
            {
                return _VisitorEmailAddress;
            }
            set
            {
                this.ReportPropertyChanging("VisitorEmailAddress");
                _VisitorEmailAddress = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VisitorEmailAddress");
                this.ReportPropertyChanged("VisitorEmailAddress");
            }
        }
    
        private string _VisitorEmailAddress;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string VisitorPhoneNumber
        {
            get
            {
                return _VisitorPhoneNumber;
            }
            set
            {
                this.ReportPropertyChanging("VisitorPhoneNumber");
                _VisitorPhoneNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VisitorPhoneNumber");
                this.ReportPropertyChanged("VisitorPhoneNumber");
            }
        }
    
        private string _VisitorPhoneNumber;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string HostName
        {
            get
            {
                return _HostName;
            }
            set
            {
                this.ReportPropertyChanging("HostName");
                _HostName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "HostName");
                this.ReportPropertyChanged("HostName");
            }
        }
    
        private string _HostName;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string HostCompany
        {
            get
            {
                return _HostCompany;
            }
            set
            {
                this.ReportPropertyChanging("HostCompany");
                _HostCompany = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "HostCompany");
                this.ReportPropertyChanged("HostCompany");
            }
        }
    
        private string _HostCompany;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string HostEmailAddress
        {
            get
            {
                return _HostEmailAddress;
            }
            set
            {
                this.ReportPropertyChanging("HostEmailAddress");
                _HostEmailAddress = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "HostEmailAddress");
                this.ReportPropertyChanged("HostEmailAddress");
            }
        }
    
        private string _HostEmailAddress;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string HostPhoneNumber
        {
            get
            {
                return _HostPhoneNumber;
            }
            set
            {
                this.ReportPropertyChanging("HostPhoneNumber");
                _HostPhoneNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "HostPhoneNumber");
                this.ReportPropertyChanged("HostPhoneNumber");
            }
        }
    
        private string _HostPhoneNumber;
    }

    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="usp_GetUpcomingHostedVisitData_Result")]
    public class usp_GetUpcomingHostedVisitData_Result : global::System.Data.Objects.DataClasses.ComplexObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new usp_GetUpcomingHostedVisitData_Result object.
        /// </summary>
        /// <param name="visitId">Initial value of the VisitId property.</param>
        /// <param name="expectedTime">Initial value of the ExpectedTime property.</param>
        /// <param name="isMainHost">Initial value of the IsMainHost property.</param>
        /// <param name="isHost">Initial value of the IsHost property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        public static global::Fox.ORM.usp_GetUpcomingHostedVisitData_Result Createusp_GetUpcomingHostedVisitData_Result(global::System.Guid visitId, global::System.DateTime expectedTime, bool isMainHost, bool isHost, string name)
        {
            global::Fox.ORM.usp_GetUpcomingHostedVisitData_Result usp_GetUpcomingHostedVisitData_Result = new global::Fox.ORM.usp_GetUpcomingHostedVisitData_Result();
            usp_GetUpcomingHostedVisitData_Result.VisitId = visitId;
            usp_GetUpcomingHostedVisitData_Result.ExpectedTime = expectedTime;
            usp_GetUpcomingHostedVisitData_Result.IsMainHost = isMainHost;
            usp_GetUpcomingHostedVisitData_Result.IsHost = isHost;
            usp_GetUpcomingHostedVisitData_Result.Name = name;
            return usp_GetUpcomingHostedVisitData_Result;
        }
        #endregion
    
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
                this.ReportPropertyChanging("VisitId");
                _VisitId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitId");
                this.ReportPropertyChanged("VisitId");
            }
        }
    
        private global::System.Guid _VisitId;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string VisitDescription
        {
            get
            {
                return _VisitDescription;
            }
            set
            {
                this.ReportPropertyChanging("VisitDescription");
                _VisitDescription = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VisitDescription");
                this.ReportPropertyChanged("VisitDescription");
            }
        }
    
        private string _VisitDescription;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string VisitLocation
        {
            get
            {
                return _VisitLocation;
            }
            set
            {
                this.ReportPropertyChanging("VisitLocation");
                _VisitLocation = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VisitLocation");
                this.ReportPropertyChanged("VisitLocation");
            }
        }
    
        private string _VisitLocation;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.DateTime ExpectedTime
        {
            get
            {
                return _ExpectedTime;
            }
            set
            {
                this.ReportPropertyChanging("ExpectedTime");
                _ExpectedTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "ExpectedTime");
                this.ReportPropertyChanged("ExpectedTime");
            }
        }
    
        private global::System.DateTime _ExpectedTime;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> EndTime
        {
            get
            {
                return _EndTime;
            }
            set
            {
                this.ReportPropertyChanging("EndTime");
                _EndTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "EndTime");
                this.ReportPropertyChanged("EndTime");
            }
        }
    
        private global::System.Nullable<global::System.DateTime> _EndTime;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> RecurrenceEndDate
        {
            get
            {
                return _RecurrenceEndDate;
            }
            set
            {
                this.ReportPropertyChanging("RecurrenceEndDate");
                _RecurrenceEndDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "RecurrenceEndDate");
                this.ReportPropertyChanged("RecurrenceEndDate");
            }
        }
    
        private global::System.Nullable<global::System.DateTime> _RecurrenceEndDate;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<int> RecurrenceDayFrequency
        {
            get
            {
                return _RecurrenceDayFrequency;
            }
            set
            {
                this.ReportPropertyChanging("RecurrenceDayFrequency");
                _RecurrenceDayFrequency = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "RecurrenceDayFrequency");
                this.ReportPropertyChanged("RecurrenceDayFrequency");
            }
        }
    
        private global::System.Nullable<int> _RecurrenceDayFrequency;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public bool IsMainHost
        {
            get
            {
                return _IsMainHost;
            }
            set
            {
                this.ReportPropertyChanging("IsMainHost");
                _IsMainHost = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsMainHost");
                this.ReportPropertyChanged("IsMainHost");
            }
        }
    
        private bool _IsMainHost;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public bool IsHost
        {
            get
            {
                return _IsHost;
            }
            set
            {
                this.ReportPropertyChanging("IsHost");
                _IsHost = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsHost");
                this.ReportPropertyChanged("IsHost");
            }
        }
    
        private bool _IsHost;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string Title
        {
            get
            {
                return _Title;
            }
            set
            {
                this.ReportPropertyChanging("Title");
                _Title = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Title");
                this.ReportPropertyChanged("Title");
            }
        }
    
        private string _Title;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "Name");
                this.ReportPropertyChanged("Name");
            }
        }
    
        private string _Name;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string Company
        {
            get
            {
                return _Company;
            }
            set
            {
                this.ReportPropertyChanging("Company");
                _Company = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Company");
                this.ReportPropertyChanged("Company");
            }
        }
    
        private string _Company;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public byte[] Photo
        {
            get
            {
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(_Photo);
            }
            set
            {
                this.ReportPropertyChanging("Photo");
                _Photo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Photo");
                this.ReportPropertyChanged("Photo");
            }
        }
        private byte[] _Photo;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
    
        private string _EmailAddress;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
    
        private string _PhoneNumber;
    }

    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="usp_GetUpcomingVisitData_Result")]
    public class usp_GetUpcomingVisitData_Result : global::System.Data.Objects.DataClasses.ComplexObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new usp_GetUpcomingVisitData_Result object.
        /// </summary>
        /// <param name="mainHostName">Initial value of the MainHostName property.</param>
        /// <param name="mainHostPhoneNumber">Initial value of the MainHostPhoneNumber property.</param>
        /// <param name="mainHostEmailAddress">Initial value of the MainHostEmailAddress property.</param>
        /// <param name="expectedTime">Initial value of the ExpectedTime property.</param>
        public static global::Fox.ORM.usp_GetUpcomingVisitData_Result Createusp_GetUpcomingVisitData_Result(string mainHostName, string mainHostPhoneNumber, string mainHostEmailAddress, global::System.DateTime expectedTime)
        {
            global::Fox.ORM.usp_GetUpcomingVisitData_Result usp_GetUpcomingVisitData_Result = new global::Fox.ORM.usp_GetUpcomingVisitData_Result();
            usp_GetUpcomingVisitData_Result.MainHostName = mainHostName;
            usp_GetUpcomingVisitData_Result.MainHostPhoneNumber = mainHostPhoneNumber;
            usp_GetUpcomingVisitData_Result.MainHostEmailAddress = mainHostEmailAddress;
            usp_GetUpcomingVisitData_Result.ExpectedTime = expectedTime;
            return usp_GetUpcomingVisitData_Result;
        }
        #endregion
    
                [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public string MainHostName
        {
            get
            {
                return _MainHostName;
            }
            set
            {
                this.ReportPropertyChanging("MainHostName");
                _MainHostName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "MainHostName");
                this.ReportPropertyChanged("MainHostName");
            }
        }
    
        private string _MainHostName;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string MainHostCompany
        {
            get
            {
                return _MainHostCompany;
            }
            set
            {
                this.ReportPropertyChanging("MainHostCompany");
                _MainHostCompany = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "MainHostCompany");
                this.ReportPropertyChanged("MainHostCompany");
            }
        }
    
        private string _MainHostCompany;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string MainHostFullName
        {
            get
            {
                return _MainHostFullName;
            }
            set
            {
                this.ReportPropertyChanging("MainHostFullName");
                _MainHostFullName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "MainHostFullName");
                this.ReportPropertyChanged("MainHostFullName");
            }
        }
    
        private string _MainHostFullName;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public byte[] MainHostPhoto
        {
            get
            {
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(_MainHostPhoto);
            }
            set
            {
                this.ReportPropertyChanging("MainHostPhoto");
                _MainHostPhoto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "MainHostPhoto");
                this.ReportPropertyChanged("MainHostPhoto");
            }
        }
        private byte[] _MainHostPhoto;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public string MainHostPhoneNumber
        {
            get
            {
                return _MainHostPhoneNumber;
            }
            set
            {
                this.ReportPropertyChanging("MainHostPhoneNumber");
                _MainHostPhoneNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "MainHostPhoneNumber");
                this.ReportPropertyChanged("MainHostPhoneNumber");
            }
        }
    
        private string _MainHostPhoneNumber;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public string MainHostEmailAddress
        {
            get
            {
                return _MainHostEmailAddress;
            }
            set
            {
                this.ReportPropertyChanging("MainHostEmailAddress");
                _MainHostEmailAddress = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "MainHostEmailAddress");
                this.ReportPropertyChanged("MainHostEmailAddress");
            }
        }
    
        private string _MainHostEmailAddress;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string VisitDescription
        {
            get
            {
                return _VisitDescription;
            }
            set
            {
                this.ReportPropertyChanging("VisitDescription");
                _VisitDescription = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VisitDescription");
                this.ReportPropertyChanged("VisitDescription");
            }
        }
    
        private string _VisitDescription;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string VisitLocation
        {
            get
            {
                return _VisitLocation;
            }
            set
            {
                this.ReportPropertyChanging("VisitLocation");
                _VisitLocation = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VisitLocation");
                this.ReportPropertyChanged("VisitLocation");
            }
        }
    
        private string _VisitLocation;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.DateTime ExpectedTime
        {
            get
            {
                return _ExpectedTime;
            }
            set
            {
                this.ReportPropertyChanging("ExpectedTime");
                _ExpectedTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "ExpectedTime");
                this.ReportPropertyChanged("ExpectedTime");
            }
        }
    
        private global::System.DateTime _ExpectedTime;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> EndTime
        {
            get
            {
                return _EndTime;
            }
            set
            {
                this.ReportPropertyChanging("EndTime");
                _EndTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "EndTime");
                this.ReportPropertyChanged("EndTime");
            }
        }
    
        private global::System.Nullable<global::System.DateTime> _EndTime;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> RecurrenceEndDate
        {
            get
            {
                return _RecurrenceEndDate;
            }
            set
            {
                this.ReportPropertyChanging("RecurrenceEndDate");
                _RecurrenceEndDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "RecurrenceEndDate");
                this.ReportPropertyChanged("RecurrenceEndDate");
            }
        }
    
        private global::System.Nullable<global::System.DateTime> _RecurrenceEndDate;
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<int> RecurrenceDayFrequency
        {
            get
            {
                return _RecurrenceDayFrequency;
            }
            set
            {
                this.ReportPropertyChanging("RecurrenceDayFrequency");
                _RecurrenceDayFrequency = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "RecurrenceDayFrequency");
                this.ReportPropertyChanged("RecurrenceDayFrequency");
            }
        }
    
        private global::System.Nullable<int> _RecurrenceDayFrequency;
    }
}
